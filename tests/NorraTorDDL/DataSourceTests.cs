/*
 * Each test gives a local SoapListener the body it answers for an action, then checks what
 * DataReader sends and how it maps the answer. The plan test swaps the shared UserInfoHelper
 * account for its own and restores the old one in finally, so later tests see the singleton
 * unchanged. The keyword test builds its answer in the shape the client unpacks: a
 * binary-serialized list, gzip-compressed, then base64.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using Xunit;

namespace Tests.NorraTorDDL
{
    /// <summary>
    /// A data source's SOAP call (DataReader.GetPlan through PlanServiceDataSource) and its error
    /// paths: a status other than 1000 and a failing service both give null.
    /// </summary>
    [Collection("DDL app settings")]
    public class DataSourceTests
    {
        [Fact]
        public void GetPlanSendsTheUsersCredentialsAndMapsThePlans()
        {
            UserAccount account = UserInfoHelper.GetInstance().Account;
            // These credentials are what the request must carry: UserCID 77 is sent as <cid>,
            // Token "tok" as <Token>, beside the accid 5 passed to GetPlan.
            UserInfoHelper.GetInstance().Account = new UserAccount() { UserCID = 77, AuthHeader = new AGAuthHeader() { UserID = "agent", ProductID = 12, Token = "tok" } };
            try
            {
                using (SoapListener service = new SoapListener())
                {
                    service.Answer("PlanServiceAddr");
                    service.Bodies["GetPlanByAccid"] = "<GetPlanByAccidResult><status>1000</status><value>"
                        + "<Plan><Accid>5</Accid><Cid>77</Cid><Des1>春季推广</Des1><Pause>1</Pause><SeId>1</SeId><Status>2</Status><UpdateTime>2030-01-02T03:04:05</UpdateTime></Plan>"
                        + "</value></GetPlanByAccidResult>";

                    AGDescription[] plans = new DataReader().GetPlan(5);

                    Assert.Contains("<cid>77</cid>", service.Requests[0]);
                    Assert.Contains("<accid>5</accid>", service.Requests[0]);
                    Assert.Contains("<Token>tok</Token>", service.Requests[0]);
                    AGDescription plan = Assert.Single(plans);
                    // The plan's name comes back in Des1 but ends up in Des3, leaving Des1 null;
                    // SeId 1 becomes the string "1".
                    Assert.Equal("春季推广", plan.Des3);
                    Assert.Null(plan.Des1);
                    Assert.Equal(5, plan.Accid);
                    Assert.Equal(1, plan.Pause);
                    Assert.Equal("1", plan.Seid);

                    // Status 1001 with an error list is not 1000, so GetPlan gives null just as it
                    // does for the fault below.
                    service.Bodies["GetPlanByAccid"] = "<GetPlanByAccidResult><status>1001</status><errors><WebServiceError><errorCode>9</errorCode><errmsg>no</errmsg></WebServiceError></errors></GetPlanByAccidResult>";
                    Assert.Null(new DataReader().GetPlan(5));

                    service.Fault = true;
                    Assert.Null(new DataReader().GetPlan(5));
                }
            }
            finally
            {
                UserInfoHelper.GetInstance().Account = account;
            }
        }

        [Fact]
        public void RecommendedSearchWordsKeepTheirHourApartFromTheirEpv()
        {
            NorraTor.DDL.MongoDBWebService.BaiduSearchKeyword word = new NorraTor.DDL.MongoDBWebService.BaiduSearchKeyword() { query = "跑步鞋", epv = 40, hour = 9 };
            // The gzip stream is closed by its using block before zipped is read, so its last
            // compressed block is written; ToArray still works on the closed MemoryStream.
            MemoryStream zipped = new MemoryStream();
            using (GZipStream gzip = new GZipStream(zipped, CompressionMode.Compress))
            {
                new BinaryFormatter().Serialize(gzip, new List<NorraTor.DDL.MongoDBWebService.BaiduSearchKeyword>() { word });
            }
            using (SoapListener service = new SoapListener())
            {
                service.Answer("WordsegmentationWebserviceAddr");
                service.Bodies["GetSolrZipKeywordsByModeOrderLimit"] = "<GetSolrZipKeywordsByModeOrderLimitResult>" + Convert.ToBase64String(zipped.ToArray()) + "</GetSolrZipKeywordsByModeOrderLimitResult>";

                BaiduSearchKeyword keyword = Assert.Single(new DataReader().GetKeywordsByModeOrderLimit(new string[] { "跑步鞋" }, 1, 10, 2));

                // The values 40 and 9 are distinct, so swapping EPV and Hour in the mapping would
                // fail these checks.
                Assert.Equal(40, keyword.EPV);
                Assert.Equal(9, keyword.Hour);
            }
        }
    }
}
