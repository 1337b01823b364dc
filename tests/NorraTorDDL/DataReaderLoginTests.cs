using System;
using System.Linq;
using NorraTor.DDL;
using NorraTor.Entity;
using Xunit;

namespace Tests.NorraTorDDL
{
    /// <summary>
    /// DataReader.AGSmbUserValid: the SMB login asks the user web service once for the login with
    /// its suite (12) and all-products (13) answers, then once more with a plain login, and merges
    /// the role licences of all four by Cid.
    /// </summary>
    [Collection("DDL app settings")]
    public class DataReaderLoginTests
    {
        private static string Licence(int cid, bool effective, int startDay, int endDay)
        {
            return "<CusRoleLicense><Cid>" + cid + "</Cid><LicenseInfo><Effective>" + (effective ? "true" : "false")
                + "</Effective><StartDatetime>2030-01-" + startDay.ToString("00") + "T00:00:00</StartDatetime><EndDatetime>2030-01-"
                + endDay.ToString("00") + "T00:00:00</EndDatetime></LicenseInfo></CusRoleLicense>";
        }

        private static string Status(string element, string code, params string[] licences)
        {
            return "<" + element + "><StatusCode>" + code + "</StatusCode><CusRoleLicensList>" + string.Concat(licences)
                + "</CusRoleLicensList></" + element + ">";
        }

        [Fact]
        public void SmbLoginMergesTheRoleLicencesOfAllAnswersAndKeepsTheTrialList()
        {
            using (SoapListener service = new SoapListener())
            {
                service.Answer("UserWebServiceAddr");
                service.Bodies["AGSmbUserValid"] =
                    Status("AGSmbUserValidResult", "FAIL", Licence(1, true, 1, 10), Licence(4, true, 2, 25))
                    + Status("loginStatus12", "FAIL", Licence(1, true, 1, 20), Licence(2, false, 1, 5))
                    + Status("loginStatus13", "FAIL", Licence(3, true, 1, 30), Licence(4, true, 1, 5));
                service.Bodies["AGUserValid"] = Status("AGUserValidResult", "OK", Licence(2, true, 3, 15));

                LoginStatus ls = new DataReader().AGSmbUserValid("user", "pass", 12, "1.0");

                Assert.Equal(2, service.Requests.Count);
                Assert.Contains("<userName>user</userName>", service.Requests[0]);
                // The plain login's OK makes the merged login OK.
                Assert.Equal(StatusCode.OK, ls.StatusCode);
                // All-products licences first, then those only in the SMB and suite answers.
                Assert.Equal(new[] { 3, 4, 1, 2 }, ls.CusRoleLicensList.Select(l => l.Cid).ToArray());
                CusRoleLicense c1 = ls.CusRoleLicensList.Single(l => l.Cid == 1);
                CusRoleLicense c2 = ls.CusRoleLicensList.Single(l => l.Cid == 2);
                CusRoleLicense c4 = ls.CusRoleLicensList.Single(l => l.Cid == 4);
                // Both effective: the SMB licence runs to the suite's later end.
                Assert.Equal(new DateTime(2030, 1, 20), c1.LicenseInfo.EndDatetime);
                // An effective licence wins over a non-effective one.
                Assert.True(c2.LicenseInfo.Effective);
                Assert.Equal(new DateTime(2030, 1, 15), c2.LicenseInfo.EndDatetime);
                // Both effective: the licence with the later end replaces the other whole.
                Assert.Equal(new DateTime(2030, 1, 25), c4.LicenseInfo.EndDatetime);
                Assert.Equal(new DateTime(2030, 1, 2), c4.LicenseInfo.StartDatetime);
                // The trial list: the SMB, suite and all-products licences, each Cid once.
                Assert.Equal(new[] { 1, 4, 2, 3 }, ls.SmbLicensList.Select(l => l.Cid).ToArray());
                Assert.Equal(new DateTime(2030, 1, 20), ls.SmbLicensList[0].LicenseInfo.EndDatetime);
                Assert.Equal(new DateTime(2030, 1, 30), ls.SmbLicensList[3].LicenseInfo.EndDatetime);
            }
        }

        [Fact]
        public void ARefusingServiceLeavesTheLoginRefusedAndNoServiceGivesNoLogin()
        {
            using (SoapListener service = new SoapListener())
            {
                service.Answer("UserWebServiceAddr");
                service.Bodies["AGSmbUserValid"] = Status("AGSmbUserValidResult", "FAIL")
                    + Status("loginStatus12", "FAIL") + Status("loginStatus13", "FAIL");
                service.Bodies["AGUserValid"] = Status("AGUserValidResult", "FAIL");

                LoginStatus ls = new DataReader().AGSmbUserValid("user", "pass", 12, "1.0");

                Assert.Equal(StatusCode.FAIL, ls.StatusCode);
                Assert.Empty(ls.SmbLicensList);

                service.Fault = true;
                Assert.Null(new DataReader().AGSmbUserValid("user", "pass", 12, "1.0"));
                Assert.Null(new DataReader().AGUserValid("user", "pass", 12, "1.0"));
            }
        }
    }
}
