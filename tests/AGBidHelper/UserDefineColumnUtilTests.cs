/*
 * Checks that the singleton column store starts empty, returns the tags it was given in order, and
 * deletes its XML file beside the program and goes back to null when given null.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AGBidHelper.Utils;
using Xunit;

namespace Tests.AGBidHelper
{
    public class UserDefineColumnUtilTests
    {
        [Fact]
        public void ChosenColumnsAreSavedBesideTheProgramUntilCleared()
        {
            string file = Application.StartupPath + "\\userdefinecolumns.xml";
            // Deleting the file first keeps the opening null check independent of earlier runs;
            // File.Delete does not throw when the file is absent.
            File.Delete(file);
            try
            {
                Assert.Null(UserDefineColumnUtil.Instance().ColumnTags);

                UserDefineColumnUtil.Instance().SaveToLocal(new List<string> { "cost", "cpc", "averagerank" });
                Assert.Equal(new[] { "cost", "cpc", "averagerank" }, UserDefineColumnUtil.Instance().ColumnTags);

                UserDefineColumnUtil.Instance().SaveToLocal(null);
                Assert.False(File.Exists(file));
                Assert.Null(UserDefineColumnUtil.Instance().ColumnTags);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
