/*
 * One round trip through FrmAppSetting: the test types a rival list, a domain, a budget and a
 * maximum price, then clicks OK by reflection. It then clears the BaseAppSetting singleton and
 * reloads it with SettingController.InitSettings, so the asserted values must come from the saved
 * settings. Because the singleton is shared by the whole process, its earlier values are copied
 * first and put back in finally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JaldaTix.Forms.BizForms.Common;
using TeltaLix;
using TeltaLix.Common;
using Xunit;

namespace Tests.JaldaTix
{
    /// <summary>
    /// 设置 as the edit page's settings button opens it: what the pages hold is saved for the user
    /// and comes back when the settings are read at the next start.
    /// </summary>
    public class SettingsDialogTests
    {
        [Fact]
        public void SavedSettingsComeBackFromTheSettingsStore()
        {
            BaseAppSetting setting = BaseAppSetting.GetInstance();
            // The list is copied, because this same list instance is cleared later and would
            // otherwise lose the snapshot.
            List<string> rivals = new List<string>(setting.RivalList);
            double budget = setting.DefaultBudget, maxPrice = setting.DefaultMaxPrice;
            string zhDomain = setting.ZHDomain;
            try
            {
                // The store provides the user and data path that the settings are saved under.
                using (new JaldaTixStore())
                using (FrmAppSetting form = new FrmAppSetting(FrmAppSetting.Option.MethubPro))
                {
                    form.Show();
                    Application.DoEvents();
                    JaldaTixStore.Find<TextBox>(form, "txt_rivalList").Text = "http://www.rival-a.example\r\nrival-b.example\r\nrival-b.example";
                    JaldaTixStore.Find<TextEdit>(form, "txt_zhDomain").Text = "花店.中国";
                    JaldaTixStore.Find<TextEdit>(form, "txt_defaultBudget").Text = "88";
                    JaldaTixStore.Find<TextEdit>(form, "txt_defaultMaxPrice").Text = "1.2";
                    JaldaTixStore.Call(form, "btnOK_Click", form, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, form.DialogResult);

                    // Clearing every field before the reload shows the asserted values were read
                    // back, not left over from the dialog.
                    setting.RivalList.Clear();
                    setting.DefaultBudget = setting.DefaultMaxPrice = 0;
                    setting.ZHDomain = null;
                    new SettingController().InitSettings();
                    Assert.Equal(new[] { "rival-a.example", "rival-b.example" }, setting.RivalList);
                    Assert.Equal("花店.中国", setting.ZHDomain);
                    Assert.Equal(88, setting.DefaultBudget);
                    Assert.Equal(1.2, setting.DefaultMaxPrice);
                }
            }
            finally
            {
                // Clear plus AddRange restores the values into the same list instance rather than
                // replacing it.
                setting.RivalList.Clear();
                setting.RivalList.AddRange(rivals);
                setting.DefaultBudget = budget;
                setting.DefaultMaxPrice = maxPrice;
                setting.ZHDomain = zhDomain;
            }
        }
    }
}
