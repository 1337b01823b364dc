/*
 * Checks that settings written through SettingController survive a save and a later InitSettings,
 * working on the shared BaseAppSetting instance over a LocalStore. Each field below records a
 * setting before a test changes it, and Dispose writes every recorded value back before disposing
 * the store, so one test's values do not reach another. The second test skips the save path and
 * writes a raw RegionMapping string straight into the settings database, to show how malformed
 * pairs are read.
 */
using System;
using System.Collections.Generic;
using AGBaseDao.agsetting;
using NorraTor.Common;
using TeltaLix;
using TeltaLix.Common;
using Xunit;

namespace Tests.TeltaLix
{
    /// <summary>
    /// 设置: the application settings the settings dialog and the bid pages change are saved for the
    /// user in the local settings store and read back at the next start (SettingController).
    /// </summary>
    public class SettingControllerTests : IDisposable
    {
        private readonly LocalStore store = new LocalStore();
        private readonly BaseAppSetting setting = BaseAppSetting.GetInstance();
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the previous CID, not
        /// the 5 set below.
        /// </summary>
        private readonly int userCid = UserInfoHelper.GetInstance().Account.UserCID;
        private readonly string domain, zhDomain, keepTime;
        private readonly float maxBid, maxMobileBid;
        private readonly List<string> rivals;
        private readonly bool caseSensitive;
        private readonly Dictionary<int, int> regionMapping;

        public SettingControllerTests()
        {
            // Set to 5, the Cid of the LocalStore account.
            UserInfoHelper.GetInstance().Account.UserCID = 5;
            domain = setting.Domain;
            zhDomain = setting.ZHDomain;
            keepTime = setting.KeepHistroyFileLimitedTime;
            maxBid = setting.DefaultMaxBid;
            maxMobileBid = setting.DefaultMaxMobileBid;
            rivals = setting.RivalList;
            caseSensitive = setting.IsUrlCaseSensitive;
            regionMapping = setting.RegionMapping;
        }

        public void Dispose()
        {
            setting.Domain = domain;
            setting.ZHDomain = zhDomain;
            setting.KeepHistroyFileLimitedTime = keepTime;
            setting.DefaultMaxBid = maxBid;
            setting.DefaultMaxMobileBid = maxMobileBid;
            setting.RivalList = rivals;
            setting.IsUrlCaseSensitive = caseSensitive;
            setting.RegionMapping = regionMapping;
            UserInfoHelper.GetInstance().Account.UserCID = userCid;
            store.Dispose();
        }

        [Fact]
        public void SavedSettings_AreReadBackAtTheNextStart()
        {
            setting.Domain = "www.flower.example";
            setting.ZHDomain = "鲜花.中国";
            setting.KeepHistroyFileLimitedTime = "3";
            setting.DefaultMaxBid = 12.5f;
            setting.DefaultMaxMobileBid = 8f;
            setting.RivalList = new List<string> { "a.example", "b.example" };
            setting.IsUrlCaseSensitive = true;
            new SettingController().SaveSettingInfos();

            // Every saved value is overwritten with a different one, so the assertions below pass
            // only if InitSettings reads the stored values back.
            setting.Domain = null;
            setting.ZHDomain = null;
            setting.KeepHistroyFileLimitedTime = "0";
            setting.DefaultMaxBid = 20;
            setting.DefaultMaxMobileBid = 15;
            setting.RivalList = new List<string> { "c.example" };
            setting.IsUrlCaseSensitive = false;
            new SettingController().InitSettings();

            Assert.Equal("www.flower.example", setting.Domain);
            Assert.Equal("鲜花.中国", setting.ZHDomain);
            Assert.Equal("3", setting.KeepHistroyFileLimitedTime);
            Assert.Equal(12.5f, setting.DefaultMaxBid);
            Assert.Equal(8f, setting.DefaultMaxMobileBid);
            Assert.Equal(new[] { "a.example", "b.example" }, setting.RivalList);
            Assert.True(setting.IsUrlCaseSensitive);
        }

        [Fact]
        public void AStoredRegionMapping_IsReadPairByPair_SkippingUnreadablePairs()
        {
            AgSetting store = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
            // The raw string holds four pairs: 1:110000 and 3:310000 are kept, while x:3 (a key
            // that is not a number) and 2: (no value) are skipped. The store is closed before
            // InitSettings opens the settings database again.
            store.SetSettingInfo(new SettingController().GetSettingsInfo("RegionMapping", "1:110000|x:3|2:|3:310000"));
            store.Close();
            // Key 1 is preset to 0 so the assertion shows that the stored 110000 replaces it.
            setting.RegionMapping = new Dictionary<int, int> { { 1, 0 } };

            new SettingController().InitSettings();

            Assert.Equal(new Dictionary<int, int> { { 1, 110000 }, { 3, 310000 } }, setting.RegionMapping);
        }
    }
}
