/*
 * A private subclass of BaseOperationControl exposes its protected specialList and
 * getSuccessPerKWOperateData. The test passes three keyword rows through and expects only the two
 * rows marked 成功 to come back. Their match types and pause flags should be rewritten to engine
 * values, and their URLs should be replaced by the real and mobile URLs.
 */
using System.Collections.Generic;
using System.Linq;
using NorraTor.Controls;
using NorraTor.Entity;
using Xunit;

namespace Tests.NorraTorControls
{
    /// <summary>
    /// What a batch keyword operation built on BaseOperationControl hands on after a chunk: only
    /// the rows that succeeded, in the engine's terms.
    /// </summary>
    public class BaseOperationControlTests
    {
        /// <summary>
        /// Exists only to reach the protected members from the test.
        /// </summary>
        private class KeywordBatch : BaseOperationControl
        {
            public string[] SpecialChars { get { return specialList; } }

            public List<OperateInfo> Succeeded(List<OperateInfo> rows, bool isTracking)
            {
                return getSuccessPerKWOperateData(rows, isTracking);
            }
        }

        [Fact]
        public void OnlySucceededRowsGoOnWithEngineMatchTypesPauseFlagsAndTheirRealUrls()
        {
            using (KeywordBatch batch = new KeywordBatch())
            {
                // The list of URL-encoded characters stripped before URLs are checked is embedded.
                Assert.Contains("%D5%CC%C8%B4", batch.SpecialChars);

                List<OperateInfo> rows = new List<OperateInfo> {
                    new KeyWordInfo { Name = "鲜花", MatchType = " 短语匹配", Pause = "暂停", URL = "http://t/?a", RealURL = "http://a", MobileURL = "http://m", OperateResult = "成功" },
                    new KeyWordInfo { Name = "蛋糕", MatchType = "broad", Pause = "启用", OperateResult = "失败" },
                    new KeyWordInfo { Name = "礼品", MatchType = "其他", Pause = "TRUE", RealURL = "http://b", OperateResult = "成功" } };

                // isTracking is false here; the filtered rows are cast back to KeyWordInfo to read
                // the rewritten fields.
                List<KeyWordInfo> kept = batch.Succeeded(rows, false).Cast<KeyWordInfo>().ToList();

                Assert.Equal(new[] { "鲜花", "礼品" }, kept.Select(k => k.Name));
                // " 短语匹配", with its leading space, becomes PHRASE, and "其他" becomes EXACT.
                Assert.Equal(new[] { "PHRASE", "EXACT" }, kept.Select(k => k.MatchType));
                // Both "暂停" and "TRUE" come out as "true".
                Assert.Equal(new[] { "true", "true" }, kept.Select(k => k.Pause));
                Assert.Equal("http://a", kept[0].URL);
                Assert.Equal("http://m", kept[0].MobileDestinationUrl);
            }
        }
    }
}
