/*
 * Tests SchemeUtil, a singleton that holds the current user's bid schemes, against databases in a
 * private temporary folder. The constructor points the global Const paths there, creates the
 * setting and data databases, and logs in a user by replacing the UserInfoHelper account. It then
 * calls ClearAllDatas so that GetInstance rebuilds from the files. Dispose clears the singleton
 * again and resets the account, so no state carries into other tests. Reloading after
 * ClearAllDatas is how the tests show that schemes and per-user names were saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AGBidHelper.Utils;
using NorraTor.Common;
using NorraTor.Common.Config;
using Xunit;

namespace Tests.AGBidHelper
{
    /// <summary>
    /// The bid schemes of one customer, in the agbiddingrankdata and agsetting databases that a
    /// login sets up from the AGDB schema, in a folder of their own.
    /// </summary>
    public class SchemeUtilTests : IDisposable
    {
        /// <summary>
        /// A new GUID folder per test instance keeps each test's database files apart.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "agbid-" + Guid.NewGuid().ToString("N"));

        public SchemeUtilTests()
        {
            Directory.CreateDirectory(_dir);
            Const.DB_AGSETTING = Path.Combine(_dir, "agsetting.db");
            Const.DB_AGDATA = Path.Combine(_dir, "agdata.db");
            Const.DB_AGBIDDINGRANKDATA = Path.Combine(_dir, "agbiddingrankdata.db");
            AGDBConfig config = new AGDBConfig();
            config.CreateAGSettingDB();
            config.CreateAGDataDB();
            LogIn("user01");
            // The static flag is set before ClearAllDatas, so the next GetInstance builds with it.
            SchemeUtil.IsBaiduUtil = true;
            SchemeUtil.ClearAllDatas();
        }

        private static void LogIn(string userName)
        {
            // Only the user name changes between logins. The fixed CID 42 puts both users under
            // one customer.
            UserInfoHelper.GetInstance().Account = new UserAccount { UserCID = 42, AuthHeader = new AGAuthHeader { UserID = userName } };
        }

        public void Dispose()
        {
            SchemeUtil.ClearAllDatas();
            UserInfoHelper.GetInstance().Account = new UserAccount();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void SchemesAreStoredWithTheLowestFreeIdAndReloaded()
        {
            SchemeUtil util = SchemeUtil.GetInstance();
            // Ids start at 1 and each add takes the lowest free id, so the second add gets 2.
            Assert.Equal(1, util.AddScheme(0));
            Assert.Equal(2, util.AddScheme(1, "移动方案"));
            util.RemoveScheme(util[1]);
            // Removing scheme 1 frees id 1, so the next add reuses it instead of taking 3.
            Assert.Equal(1, util.AddScheme(0, "PC方案"));
            util.ModifySchemeName(2, "无线");

            SchemeUtil.ClearAllDatas();
            SchemeUtil reloaded = SchemeUtil.GetInstance();

            Assert.NotSame(util, reloaded);
            // The reloaded list starts with two built-in entries, followed by the saved schemes in
            // id order with their latest names.
            Assert.Equal(new[] { "账户树", "监控文件夹", "PC方案", "无线" }, reloaded.SchemeList.ConvertAll(s => s.SchemeName));
            // Scheme 1 was added with device 0, which the test expects to count as PC.
            Assert.True(reloaded.IsPcDevice(1));
            Assert.False(reloaded.IsPcDevice(2));
            // The count covers only the two user schemes, not the two built-in entries.
            Assert.Equal(2, reloaded.GetSchemeCount());
            // After a reload, the current scheme is the tree entry.
            Assert.Equal(SchemeUtil.SchemeId4Tree, reloaded.Scheme);
        }

        [Fact]
        public void EachUserKeepsTheSchemeNamesSavedAtClosing()
        {
            SchemeUtil util = SchemeUtil.GetInstance();
            util.AddScheme(0);
            util.AddScheme(1);
            util[1].SchemeName = "品牌词";
            Assert.True(util.SaveUserSchemeConfiguration());
            LogIn("user02");
            util[1].SchemeName = "通用词";
            // Saved while user02 is logged in, so this name is stored under user02. Scheme 2 keeps
            // its default name there.
            Assert.True(util.SaveUserSchemeConfiguration());
            LogIn("user01");
            util[1].SchemeName = "品牌词";
            util[2].SchemeName = "竞品词";
            // A second save for user01 replaces that user's earlier names instead of adding a
            // third entry.
            Assert.True(util.SaveUserSchemeConfiguration());

            SchemeUtil.ClearAllDatas();
            Dictionary<string, Dictionary<int, string>> configuration = SchemeUtil.GetInstance().GetUserSchemeConfiguration();

            Assert.Equal(2, configuration.Count);
            Assert.Equal(new Dictionary<int, string> { { 1, "品牌词" }, { 2, "竞品词" } }, configuration["user01"]);
            Assert.Equal(new Dictionary<int, string> { { 1, "通用词" }, { 2, "方案2" } }, configuration["user02"]);
        }

        [Fact]
        public void SchemeNamesAreNotSavedWithoutTheSettingsTable()
        {
            SchemeUtil util = SchemeUtil.GetInstance();
            util.AddScheme(0);
            // Points the settings path at a file without the settings table.
            Const.DB_AGSETTING = Path.Combine(_dir, "empty.db");

            // The save must report false, and the read must return an empty result instead of
            // failing.
            Assert.False(util.SaveUserSchemeConfiguration());
            Assert.Empty(util.GetUserSchemeConfiguration());
        }
    }
}
