/*
 * Runs BaiduUpLoadController against an EngineListener for the LocalStore account (accid 7, cid 5)
 * and checks the requests sent and what is left afterwards. The constructor seeds one downloaded
 * plan, unit, keyword and creative. It then queues four pending edits through BaseAgdata: an added
 * plan, an added unit under it, a keyword price change and a creative deletion. Each test scripts
 * the engine's answers, calls Upload, and inspects the captured requests, the returned counts, the
 * pending tables and the result file under the store's Hist folder.
 */
using System;
using System.IO;
using System.Linq;
using AGBaseDao.agdata;
using AGBaseEntity;
using AGBaseEntity.Entity;
using NorraTor.Common;
using NorraTor.RENTETIX;
using TeltaLix.Editor;
using Tests.SEAPICommons;
using Xunit;

namespace Tests.TeltaLix
{
    /// <summary>
    /// 上传更新: the account's pending local rows (A added, M modified, D deleted) go to the engine
    /// through the account's client, against a test's own Baidu v3 endpoint; what the engine took
    /// leaves the pending tables, what it refused stays for the next upload.
    /// </summary>
    public class UploadTests : IDisposable
    {
        /// <summary>
        /// Scripted for getAccountInfo in every test, before the answers for each operation are
        /// set.
        /// </summary>
        private const string AccountInfo = "<accountInfoType xmlns=\"\"><userid>99</userid><balance>10.5</balance></accountInfoType>";
        private readonly LocalStore store = new LocalStore();
        private readonly EngineListener engine = new EngineListener();
        private readonly BaseAgdata agdata = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

        public UploadTests()
        {
            AGAPICache.ClearAPIsCache();
            // Starts from an empty API cache and registers Acc1 with id 1.
            AGAPICache.GetAccID(1, "Acc1");
            // The downloaded account: plan 11, its unit 22 with keyword 33 and creative 44.
            store.Exec("insert into AD1_7 (cid, accid, src1, des1, budget, pause, priceRatio, showProb) values (5, 7, 11, '老计划', 100, 0, 1, 1)",
                "insert into AD2_7 (cid, accid, src1, src2, des1, des2, maxPrice, pause) values (5, 7, 11, 22, '老计划', '老单元', 1, 0)",
                "insert into AD3_7 (cid, accid, src1, src2, src3, des1, des2, des3, price, pause, matchType) values (5, 7, 11, 22, 33, '老计划', '老单元', '鲜花', 1, 0, 'EXACT')",
                "insert into Idea_7 (cid, accid, src1, src2, src3, des1, des2, des3, des4, des5, pause) values (5, 7, 11, 22, 44, '老计划', '老单元', '标题', '描述一', '描述二', 0)");
            // Local edits: a new plan with a new unit under it, a new price, a deleted creative.
            agdata.AddPlanA(7, new[] { new PlanInfo { Src1 = -1, Des1 = "新计划", Budget = 50, Pause = 0, PriceRatio = 1, ShowProb = 1 } }.ToList());
            // Src1 -1 ties the new unit to the new plan's local id. Neither has an engine id yet,
            // so the unit is sent only after the plan's add returns one.
            agdata.AddUnitA(7, new[] { new UnitInfo { Src1 = -1, Src2 = -2, Des2 = "新单元", MaxPrice = 1.5, Pause = 0 } }.ToList());
            // Ids 11/22/33 point at the seeded keyword, so this changes an existing row to the new
            // price 2.5.
            agdata.AddKeywordM(7, new[] { new KeywordInfo { Src1 = 11, Src2 = 22, Src3 = 33, Price = 2.5 } }.ToList());
            agdata.AddIdeaD(7, new[] { new IdeaInfo { Src1 = 11, Src2 = 22, Src3 = 44 } }.ToList());
            engine.Answer("getAccountInfo", AccountInfo);
        }

        public void Dispose()
        {
            AGAPICache.ClearAPIsCache();
            engine.Dispose();
            store.Dispose();
        }

        private UpLoadOperateInfo Upload()
        {
            BaiduUpLoadController controller = new BaiduUpLoadController();
            // The counts the upload dialog reads from the pending tables before it starts.
            UpLoadOperateInfoCollection pending = new UpLoadOperateInfoCollection();
            // Only the four tables the constructor filled are counted. Each holds one row here,
            // and these counts are passed to the controller as the work to do.
            pending.Amount.PlanC_Add = controller.GetTableRowCnt("AD1_OpInfo_Add_7");
            pending.Amount.GroupC_Add = controller.GetTableRowCnt("AD2_OpInfo_Add_7");
            pending.Amount.KWC_Modify = controller.GetTableRowCnt("AD3_OpInfo_Update_7");
            pending.Amount.IdeaC_Del = controller.GetTableRowCnt("Idea_OpInfo_Delete_7");
            UpLoadOperateInfo done = new UpLoadOperateInfo();
            // The fixed start time becomes the digit run in the result file name that ResultFile
            // reads, so the name is known in advance.
            controller.UpLoad(store.Account, pending, done, UpLoadStatus.NORMAL, new DateTime(2024, 1, 5, 10, 30, 0));
            return done;
        }

        private string ResultFile()
        {
            // Path parts 5 and 7 are the account's cid and accid, matching the leading 5_7 of the
            // file name.
            return File.ReadAllText(Path.Combine(store.Dir, "Hist", "5", "7", "5_7_20240105103000.result"));
        }

        [Fact]
        public void PendingRows_AreSent_AndTheOnesTheEngineTookLeaveThePendingTables()
        {
            engine.Answer("addCampaign", "<campaignTypes xmlns=\"\"><campaignId>901</campaignId><campaignName>新计划</campaignName></campaignTypes>");
            engine.Answer("addAdgroup", "<adgroupTypes xmlns=\"\"><adgroupId>902</adgroupId><campaignId>901</campaignId><adgroupName>新单元</adgroupName></adgroupTypes>");
            engine.Answer("updateKeyword", "<keywordTypes xmlns=\"\"><keywordId>33</keywordId><price>2.5</price></keywordTypes>");
            engine.Answer("deleteCreative", "<result xmlns=\"\">1</result>");

            UpLoadOperateInfo done = Upload();

            Assert.Contains("新计划", engine.Requests.Single(r => r.Contains("addCampaignRequest")));
            // The new unit goes under the id the engine gave the new plan.
            string addUnit = engine.Requests.Single(r => r.Contains("addAdgroupRequest"));
            // 901 is the id from the scripted addCampaign answer, so the local -1 was replaced
            // before the unit was sent.
            Assert.Contains(">901</campaignId>", addUnit);
            Assert.Contains("新单元", addUnit);
            string price = engine.Requests.Single(r => r.Contains("updateKeywordRequest"));
            Assert.Contains(">33</keywordId>", price);
            Assert.Contains(">2.5</price>", price);
            Assert.Contains(">44</creativeIds>", engine.Requests.Single(r => r.Contains("deleteCreativeRequest")));
            // Each pending kind reports one completed operation, and every pending table is then
            // empty.
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { done.PlanC_Add, done.GroupC_Add, done.KWC_Modify, done.IdeaC_Del });
            foreach (string table in new[] { "AD1_OpInfo_Add_7", "AD2_OpInfo_Add_7", "AD3_OpInfo_Update_7", "Idea_OpInfo_Delete_7" })
            {
                Assert.Equal(0, agdata.GetTableRowCnt(table));
            }
            // One success line for each operation: plan, unit, keyword and creative.
            Assert.Equal(4, ResultFile().Split('\n').Count(line => line.Contains("成功")));
        }

        [Fact]
        public void APlanTheEngineRefuses_StaysPending_WithTheUnitUnderIt()
        {
            // The campaign answer carries no campaign and one failure at position
            // campaignTypes[0], so the only plan in the request is refused.
            engine.Answer("addCampaign", "<campaignTypes xmlns=\"\"></campaignTypes>", 1,
                "<failures xmlns=\"\"><code>901</code><message>计划名称重复</message><position>campaignTypes[0]</position></failures>");
            engine.Answer("updateKeyword", "<keywordTypes xmlns=\"\"><keywordId>33</keywordId><price>2.5</price></keywordTypes>");
            engine.Answer("deleteCreative", "<result xmlns=\"\">1</result>");

            UpLoadOperateInfo done = Upload();

            Assert.Equal(0, done.PlanC_Add);
            // The unit's plan never got an engine id, so no unit add is attempted.
            Assert.DoesNotContain(engine.Requests, r => r.Contains("addAdgroupRequest"));
            Assert.Equal(1, agdata.GetTableRowCnt("AD1_OpInfo_Add_7"));
            Assert.Equal(1, agdata.GetTableRowCnt("AD2_OpInfo_Add_7"));
            // The keyword change still goes through, so one refused add does not stop the other
            // pending kinds.
            Assert.Equal(0, agdata.GetTableRowCnt("AD3_OpInfo_Update_7"));
            string result = ResultFile();
            // Both refusals are written to the result file as tab-separated name, status and
            // message. The unit's message comes from the controller, since the engine was never
            // asked about the unit.
            Assert.Contains("新计划\t失败\t计划名称重复", result);
            Assert.Contains("新单元\t失败\t未找到对应的推广计划", result);
        }
    }
}
