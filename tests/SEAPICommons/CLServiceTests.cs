/*
 * Tests the Baidu v3 client (CLService) against an EngineListener that each test fills with queued
 * SOAP answers and files, then checks what the client saved or returned and what envelopes it
 * sent. A new listener and temporary folder are made for each test through the constructor and
 * removed in Dispose. The client's account download asks for the bulk job, polls the file state
 * until an answer ends the wait, gets the file paths and fetches each file. Changes report their
 * refused objects through the header failures. A call with no queued answer gets a SOAP fault,
 * which the client must turn into an error result.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using SEAPICommons.API.baiduV3;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace Tests.SEAPICommons
{
    /// <summary>
    /// The client rules the account download and the uploads rest on, against a test's own Baidu
    /// v3 endpoint.
    /// </summary>
    public class CLServiceTests : IDisposable
    {
        /// <summary>
        /// Built before the constructor body runs, so the Baidu service addresses already point at
        /// this listener when a test makes its client.
        /// </summary>
        private readonly EngineListener engine = new EngineListener();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "clservice-" + Guid.NewGuid().ToString("N"));

        public CLServiceTests()
        {
            Directory.CreateDirectory(dir);
            // A static setting, so the short poll wait also holds for every later test in the
            // process that polls a file state.
            BaiduV3Service.FileStatePollInterval = 10;
        }

        public void Dispose()
        {
            engine.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Each test's calls and its checks of the first request rest on this header: its User and
        /// Token show up in the envelope's username and token elements.
        /// </summary>
        private static CLService Client()
        {
            return new CLService(new SEAuthHeader { Se = 1, User = "acc1", Password = "pw", Token = "tk" });
        }

        private static byte[] Gzip(string text)
        {
            // The GZipStream is closed by its own using before ToArray, so the compressed data and
            // its trailer are written to the stream first; ToArray still works on the closed
            // MemoryStream.
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    gz.Write(bytes, 0, bytes.Length);
                }
                return ms.ToArray();
            }
        }

        [Fact]
        public void AccountDownload_WaitsForTheBulkFiles_AndSavesThemUnpacked()
        {
            // The two state answers are handed out in turn: the first makes the client poll again,
            // and the second stays queued for any later call, which is why exactly two state
            // requests are expected.
            engine.Answer("getAllObjects", "<fileId xmlns=\"\">f-1</fileId>");
            engine.Answer("getFileState", "<isGenerated xmlns=\"\">1</isGenerated>");
            engine.Answer("getFileState", "<isGenerated xmlns=\"\">3</isGenerated>");
            engine.Answer("getFilePath", "<filePaths xmlns=\"\"><campaignFilePath>" + engine.BaseUrl + "f/plan.gz</campaignFilePath>"
                + "<adgroupFilePath>" + engine.BaseUrl + "f/unit.gz</adgroupFilePath><keywordFilePath>" + engine.BaseUrl + "f/keyword.txt</keywordFilePath>"
                + "<creativeFilePath>" + engine.BaseUrl + "f/creative.gz</creativeFilePath></filePaths>");
            engine.Files["/f/plan.gz"] = Gzip("campaignid\tcampaignname\n1\t计划一\n");
            engine.Files["/f/unit.gz"] = Gzip("adgroupid\tadgroupname\n2\t单元一\n");
            // The keyword file is served without compression, and the test expects its text saved
            // as it came, beside the unpacked others.
            engine.Files["/f/keyword.txt"] = Encoding.UTF8.GetBytes("keywordid\tkeyword\n3\t鲜花\n");
            engine.Files["/f/creative.gz"] = Gzip("creativeid\ttitle\n4\t送花上门\n");
            string[] files = new[] { "plan", "unit", "keyword", "creative" }.Select(n => Path.Combine(dir, n + ".txt")).ToArray();

            OperResult result = Client().GetAllStatusReportFile(files, DateTime.Now, DateTime.Now);

            Assert.Equal(AGSTATUS.SUCCESS, result.Code);
            Assert.Equal("campaignid\tcampaignname\n1\t计划一\n", File.ReadAllText(files[0], Encoding.UTF8));
            Assert.Equal("adgroupid\tadgroupname\n2\t单元一\n", File.ReadAllText(files[1], Encoding.UTF8));
            Assert.Equal("keywordid\tkeyword\n3\t鲜花\n", File.ReadAllText(files[2], Encoding.UTF8));
            Assert.Equal("creativeid\ttitle\n4\t送花上门\n", File.ReadAllText(files[3], Encoding.UTF8));
            // Requests keeps only SOAP envelopes, because the listener does not record file
            // downloads.
            Assert.Equal(2, engine.Requests.Count(r => r.Contains("getFileStateRequest")));
            // The first request is the getAllObjects call, so the account's name and token travel
            // in the header of the first call.
            Assert.Contains(">acc1</username>", engine.Requests[0]);
            Assert.Contains(">tk</token>", engine.Requests[0]);
        }

        [Fact]
        public void AccountDownload_FailsWhenAFileCannotBeFetched()
        {
            engine.Answer("getAllObjects", "<fileId xmlns=\"\">f-2</fileId>");
            engine.Answer("getFileState", "<isGenerated xmlns=\"\">3</isGenerated>");
            // No file is registered under /f/missing.gz, so the listener treats the fetch as a
            // SOAP call with no SOAPAction and answers with a 500 fault.
            engine.Answer("getFilePath", "<filePaths xmlns=\"\"><campaignFilePath>" + engine.BaseUrl + "f/missing.gz</campaignFilePath></filePaths>");

            OperResult result = Client().GetAllStatusReportFile(new[] { Path.Combine(dir, "plan.txt") }, DateTime.Now, DateTime.Now);

            Assert.Equal(AGSTATUS.ERROR, result.Code);
            // The failure message must name the file that could not be fetched.
            Assert.Contains("missing.gz", result.FailureCollection[0].FailureMessage);
        }

        [Fact]
        public void FailedItems_PointAtTheObjectsSent_AndTheRestComeBackSaved()
        {
            // Status 1 marks the header as failed, and the position keywordTypes[1] counts from
            // zero, so it points at the second keyword sent; the body returns only keyword 11.
            engine.Answer("updateKeyword", "<keywordTypes xmlns=\"\"><keywordId>11</keywordId><price>1.5</price></keywordTypes>", 1,
                "<failures xmlns=\"\"><code>901</code><message>出价超出范围</message><position>keywordTypes[1]</position></failures>");
            SEKeyword first = new SEKeyword { KeywordId = 11, UnitId = 5, Price = 1.5, PriceSpecified = true };
            SEKeyword second = new SEKeyword { KeywordId = 12, UnitId = 5, Price = 999, PriceSpecified = true };

            OperResult result = Client().UpdateKeyword(new[] { first, second });

            Assert.Equal(AGSTATUS.FAILURE_PART, result.Code);
            Assert.Single(result.FailureCollection);
            // The failure carries the caller's own object, not a copy built from the answer.
            Assert.Same(second, result.FailureCollection[0].FailureObj);
            Assert.Equal("出价超出范围", result.FailureCollection[0].FailureMessage);
            SEKeyword[] saved = (SEKeyword[])result.Obj;
            Assert.Equal(11, saved.Single().KeywordId);
            // Both keywords were sent in one call, including the refused price of 999.
            Assert.Contains(">999</price>", engine.Requests.Single());
        }

        [Fact]
        public void ACallTheEngineRefuses_EndsInAnErrorResult_NotAnException()
        {
            // No answers are queued here, so both calls get SOAP faults with status 500; neither
            // call may throw.
            SEAccountInfo info = Client().GetAccountInfo();
            OperResult result = Client().UpdateAccountInfo(new SEAccountInfo { ExcludeIp = new[] { "1.2.3.4" } });

            Assert.False(string.IsNullOrEmpty(info.Error));
            Assert.Equal(AGSTATUS.ERROR, result.Code);
            Assert.NotEmpty(result.FailureCollection);
        }
    }
}
