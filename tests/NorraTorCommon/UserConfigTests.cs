/*
 * LocalDataFixture gives each test its own temporary data folder with agsetting.db. It puts a
 * fresh account and Custom into the UserInfoHelper singleton. LogIn fills that account the way a
 * login would, and Dispose resets the singleton and deletes the folder. xUnit builds a new
 * UserConfigTests per test, so each test gets its own fixture. The tests cover remembered users,
 * saved SEM settings, domains, and finding table configurations by database file name.
 */
using System;
using System.Data;
using System.IO;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using Xunit;

namespace Tests.NorraTorCommon
{
    /// <summary>
    /// The local state a login sets up (data folder, agsetting.db from the AGDB schema, the user),
    /// in a folder of its own.
    /// </summary>
    public class LocalDataFixture : IDisposable
    {
        /// <summary>
        /// The "N" format writes the Guid as 32 hex digits without hyphens, so each fixture gets a
        /// distinct folder name under the temp path.
        /// </summary>
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "agdata-" + Guid.NewGuid().ToString("N"));

        public LocalDataFixture()
        {
            Directory.CreateDirectory(DataPath);
            UserInfoHelper.GetInstance().Account = new UserAccount();
            UserInfoHelper.GetInstance().Custom = new Custom();
            UserInfoHelper.GetInstance().Custom.AppInfo = new AGApplicationInfo { DataPath = DataPath };
            // Const.DB_AGSETTING is static: it keeps pointing at this fixture's file until another
            // fixture sets it.
            Const.DB_AGSETTING = Path.Combine(DataPath, "agsetting.db");
            UserInfoHelper.GetInstance().Custom.DBConfig = new AGDBConfig();
            UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGSettingDB();
        }

        /// <summary>
        /// Sets the AuthHeader, LoginStatus and UserCID that UserConfig reads; UserCID takes the
        /// same value as the user ID.
        /// </summary>
        public void LogIn(int userId, string userName, string password, bool savePassword)
        {
            UserAccount account = UserInfoHelper.GetInstance().Account;
            account.AuthHeader = new AGAuthHeader { UserID = userName, PassWord = password, IsSavedPassword = savePassword };
            account.LoginStatus = new LoginStatus { UserId = userId };
            account.UserCID = userId;
        }

        public void Dispose()
        {
            UserInfoHelper.GetInstance().Account = new UserAccount();
            UserInfoHelper.GetInstance().Custom = new Custom();
            // The recursive delete also removes the database files made inside the folder.
            Directory.Delete(DataPath, true);
        }
    }

    public class UserConfigTests : IDisposable
    {
        private readonly LocalDataFixture _local = new LocalDataFixture();

        public void Dispose()
        {
            _local.Dispose();
        }

        [Fact]
        public void RememberedUserIsAddedOnceAndUpdatedOnTheNextLogin()
        {
            _local.LogIn(7, "user01", "secret", true);
            new UserConfig().UpdateUserInfo();
            // Same user 7 again, now with a new password and without saving it, so the second
            // UpdateUserInfo has to update the stored row.
            _local.LogIn(7, "user01", "secret2", false);
            new UserConfig().UpdateUserInfo();

            UserConfig read = new UserConfig();
            read.GetUserInfo();

            // Assert.Single shows the second login replaced the first entry instead of adding a
            // second one.
            User user = Assert.Single(read.AllUsers);
            Assert.Equal(7, user.UserID);
            Assert.Equal("secret2", user.Password);
            Assert.False(user.IsSavedPassword);
            // Looking up a user name that was never stored is expected to give null rather than
            // throw.
            Assert.Null(read.AllUsers["user02"]);
        }

        [Fact]
        public void SettingsOfTheCurrentUserRoundTripAndDroppedCompetitorsAreDeleted()
        {
            _local.LogIn(7, "user01", "secret", true);
            UserConfig config = new UserConfig();
            User user = new User { UserID = 7, UserName = "user01", SEMSettings = new SEMSettings() };
            user.SEMSettings.CorpName = "鲜花网";
            user.SEMSettings.CorpSite = "www.flower.example";
            user.SEMSettings.CompetitorSite = "a.example|b.example|c.example";
            user.SEMSettings.BidStep = 0.5;
            user.SEMSettings.LeftOnly = true;
            user.SEMSettings.RuleNO = 2;
            user.SEMSettings.MonitorDesDetailYn = true;
            user.SEMSettings.Domains.Add("flower.example");
            user.SEMSettings.Domains.Add("m.flower.example");
            config.AllUsers.Add(user);
            config.SaveConfig();
            // Three competitor sites become one before the second save; reading back must give
            // only "d.example", so the dropped sites were deleted.
            user.SEMSettings.CompetitorSite = "d.example";
            config.SaveConfig();

            UserConfig read = new UserConfig();
            // The reader gets the logged-in user 7 before GetConfig, and the loaded settings are
            // then read through CurrentUser.
            read.AllUsers.Add(new User { UserID = 7, UserName = "user01" });
            read.GetConfig();

            SEMSettings settings = read.CurrentUser.SEMSettings;
            Assert.Equal("鲜花网", settings.CorpName);
            Assert.Equal("www.flower.example", settings.CorpSite);
            Assert.Equal("d.example", settings.CompetitorSite);
            Assert.Equal(0.5, settings.BidStep);
            Assert.True(settings.LeftOnly);
            Assert.Equal(2, settings.RuleNO);
            Assert.True(settings.MonitorDesDetailYn);
            // Domains come back in the order they were added.
            Assert.Equal(new[] { "flower.example", "m.flower.example" }, settings.Domains);
        }

        [Fact]
        public void ADomainRemovedFromTheListStaysRemovedAfterTheNextLoad()
        {
            _local.LogIn(7, "user01", "secret", true);
            UserConfig config = new UserConfig();
            User user = new User { UserID = 7, UserName = "user01", SEMSettings = new SEMSettings() };
            user.SEMSettings.Domains.Add("flower.example");
            user.SEMSettings.Domains.Add("m.flower.example");
            config.AllUsers.Add(user);
            config.SaveConfig();
            // Removes "flower.example"; the second save must delete it, and a new load must not
            // bring it back.
            user.SEMSettings.Domains.RemoveAt(0);
            config.SaveConfig();

            UserConfig read = new UserConfig();
            read.AllUsers.Add(new User { UserID = 7, UserName = "user01" });
            read.GetConfig();

            Assert.Equal(new[] { "m.flower.example" }, read.CurrentUser.SEMSettings.Domains);
        }

        [Fact]
        public void TablesOfAUsersDatabaseAreFoundFromItsFileName()
        {
            AGDBConfig dbConfig = UserInfoHelper.GetInstance().Custom.DBConfig;
            // Points the static data path at agdata_7.db in the fixture folder, and the SQLite
            // check below opens that same path.
            Const.DB_AGDATA = Path.Combine(_local.DataPath, "agdata_7.db");
            dbConfig.CreateAGDataDB();

            // The code's own paths use backslashes; the file name decides the database.
            Assert.NotNull(dbConfig.GetAGTableConfig("C:\\AG\\BatchData\\agdata_7.db", " GeneralSign "));
            // Same user number, but agreportdata is a different database, and its configuration is
            // not expected to contain GeneralSign.
            Assert.Null(dbConfig.GetAGTableConfig("C:\\AG\\BatchData\\agreportdata_7.db", "GeneralSign"));
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            Assert.True(sqlite.IsTableExisted("GeneralSign"));
            // The new user database is expected to hold GeneralSign but not UserInfo.
            Assert.False(sqlite.IsTableExisted("UserInfo"));
            sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }
    }
}
