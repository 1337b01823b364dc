/*
 * Runs FrmLoginSmb's auto-login against FakeUserService answers, or with no service at all. Each
 * test checks the error text the dialog reports. Afterwards it checks that the shared account got
 * no LoginStatus or AuthHeader and that Const.DB_AGDATA kept its value. The login is expected to
 * call AGSmbUserValid first and AGUserValid second.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Login;
using Xunit;

namespace Tests.NorraTorCommon
{
    public class LoginTests : IDisposable
    {
        private readonly LocalDataFixture _local = new LocalDataFixture();
        /// <summary>
        /// Field initializers run in textual order before the constructor body, so this captures
        /// the static path after the fixture is built and before any login; AssertNothingHandedOn
        /// compares against it.
        /// </summary>
        private readonly string _dbAgdata = Const.DB_AGDATA;

        public LoginTests()
        {
            FakeUserService.KeepTestSettings();
        }

        public void Dispose()
        {
            _local.Dispose();
        }

        /// <summary>
        /// WelleTro's auto-login (LoginFromAppAuto) hands user and password to the dialog, which
        /// asks the service at once when shown.
        /// </summary>
        private static FrmLoginSmb ShowLogin()
        {
            FrmLoginSmb login = new FrmLoginSmb();
            login.Username = "user01";
            login.Password = "secret";
            login.AllowMedias = new List<int> { 1 };
            // A refused login is still expected to close the dialog with OK; the refusal is read
            // from ErrorMsg, not from the dialog result.
            Assert.Equal(DialogResult.OK, login.ShowDialog());
            return login;
        }

        private void AssertNothingHandedOn()
        {
            Assert.Null(UserInfoHelper.GetInstance().Account.LoginStatus);
            Assert.Null(UserInfoHelper.GetInstance().Account.AuthHeader);
            Assert.Equal(_dbAgdata, Const.DB_AGDATA);
        }

        [Fact]
        public void WelleTroLoginIsRefusedByTheUserService()
        {
            string refused = FakeUserService.Status("FAIL", "用户名或密码错误");
            // Every answer carries the same FAIL status, including the loginStatus12 and
            // loginStatus13 elements of the SMB reply.
            using (FakeUserService service = new FakeUserService(new Dictionary<string, string> {
                { "AGSmbUserValid", "<AGSmbUserValidResult>" + refused + "</AGSmbUserValidResult><loginStatus12>" + refused
                    + "</loginStatus12><loginStatus13>" + refused + "</loginStatus13>" },
                { "AGUserValid", "<AGUserValidResult>" + refused + "</AGUserValidResult>" } }))
            {
                FrmLoginSmb login = ShowLogin();

                Assert.Equal("用户名或密码错误", login.ErrorMsg);
                // Actions holds both calls in order, so the plain login is asked even after the
                // SMB login fails.
                Assert.Equal(new[] { "AGSmbUserValid", "AGUserValid" }, service.Actions);
            }
            // Checked after the service is disposed, once the dialog has finished with the shared
            // state.
            AssertNothingHandedOn();
        }

        [Fact]
        public void WelleTroLoginOfAnExpiredTrialIsRefusedWithItsEndDate()
        {
            // The status is OK, but the only licence, for Cid 5 (the Cid that Status writes), is
            // not effective and ended 2020-01-31, so the expected message cites that date in
            // yyyy-MM-dd form.
            string trial = FakeUserService.Status("OK", "token", "<CusRoleLicensList><CusRoleLicense><Cid>5</Cid><LicenseInfo>"
                + "<Effective>false</Effective><EndDatetime>2020-01-31T00:00:00</EndDatetime></LicenseInfo></CusRoleLicense></CusRoleLicensList>");
            string none = FakeUserService.Status("FAIL", "");
            using (new FakeUserService(new Dictionary<string, string> {
                { "AGSmbUserValid", "<AGSmbUserValidResult>" + trial + "</AGSmbUserValidResult><loginStatus12>" + none
                    + "</loginStatus12><loginStatus13>" + none + "</loginStatus13>" },
                { "AGUserValid", "<AGUserValidResult>" + none + "</AGUserValidResult>" } }))
            {
                Assert.Equal("您的试用期已于2020-01-31到期。", ShowLogin().ErrorMsg);
            }
            AssertNothingHandedOn();
        }

        [Fact]
        public void WelleTroLoginIsRefusedWhenTheServiceCannotBeReached()
        {
            // Nothing listens on the configured address here, so both calls fail to connect.
            Assert.Equal("无法连接用户服务，登录失败。", ShowLogin().ErrorMsg);
            AssertNothingHandedOn();
        }
    }
}
