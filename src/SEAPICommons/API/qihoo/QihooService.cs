/*
 * Maps the account's operations onto single calls of the inherited Post, which sends this
 * instance's header as apiKey and accessToken. Reads go through Read, which turns the answer's
 * list into an array, or gives null when the call does not fully succeed. Changes go through
 * Change, which sends the array as the JSON field list and also hands it to Post, so failures
 * point back to the objects sent. The account file takes three steps in order: request it, poll
 * until it is ready, then fetch its path.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// The calls of a 360 account over the 360 API (QihooBaseService). Plans (campaign), groups
    /// (group), keywords, creatives, sublinks, phones and images travel as the JSON of the
    /// program's objects (SEPlan, SEUnit, SEKeyword, SECreative, SESublinkType, SEPhoneType,
    /// SEImageType): reads answer {"list": [...]}, changes send the form field
    /// list=[...] and answer the saved objects the same way, with "failures" for the ones that
    /// failed.
    /// </summary>
    public class QihooService : QihooAPIInfoService
    {
        public QihooService(SEAuthHeader header)
            : base(header)
        {
        }

        /// <summary>
        /// Builds the one-field form most calls send. Post skips null values, so a null argument,
        /// such as Json of a null id array, means the field is not sent at all.
        /// </summary>
        private static Dictionary<string, string> Field(string name, string value)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields[name] = value;
            return fields;
        }

        /// <summary>The list of the answer, null when the call fails.</summary>
        private T[] Read<T>(string service, string method, Dictionary<string, string> fields)
        {
            JObject answer;
            OperResult result = Post(service, method, fields, null, out answer);
            // A partial failure counts as failure here too, so callers get null rather than part
            // of a list. An answer with an empty list gives an empty array, which keeps "no match"
            // apart from a failed call.
            if (result.Code != AGSTATUS.SUCCESS || answer["list"] == null) return null;
            return answer["list"].ToObject<T[]>();
        }

        /// <summary>Sends the objects; the saved ones come back in Obj.</summary>
        private OperResult Change<T>(string service, string method, T[] items)
        {
            JObject answer;
            // items is also the sent list, so a failure at position list[1] gets items[1] as its
            // FailureObj. Sending three keywords with one failure gives FAILURE_PART. With three
            // failures the sent count is no longer above the failure count, and the code becomes
            // ERROR.
            OperResult result = Post(service, method, Field("list", Json(items)), items, out answer);
            // The saved objects are read whatever the code, so after a partial failure Obj still
            // holds the ones that came back.
            if (answer != null && answer["list"] != null)
                result.Obj = answer["list"].ToObject<T[]>();
            return result;
        }

        public override SEAccountInfo GetAccountInfo()
        {
            JObject answer;
            OperResult result = Post("account", "getInfo", null, null, out answer);
            SEAccountInfoBaiduV2 info = null;
            if (result.Code == AGSTATUS.SUCCESS && answer["account"] != null)
                info = answer["account"].ToObject<SEAccountInfoBaiduV2>();
            // When the call fails or the answer has no account object, a blank info carries the
            // error text, so callers always get an object and check its Error.
            if (info == null)
            {
                info = new SEAccountInfoBaiduV2();
                info.Error = string.IsNullOrEmpty(result.Message) ? "获取账户信息失败" : result.Message;
            }
            // Rquota is copied in both cases, and the user name falls back to the header's when
            // the answer gives none.
            info.Rquota = result.Rquota;
            if (string.IsNullOrEmpty(info.Username)) info.Username = header.User;
            return info;
        }

        public override OperResult UpdateAccountInfo(SEAccountInfo info)
        {
            JObject answer;
            return Post("account", "update", Field("account", Json(info)), null, out answer);
        }

        /// <summary>
        /// Asks for the account file (account/getAllObjects answers {"fileId"}), waits until
        /// account/getFileState answers {"isGenerated": 3} and gives the address account/getFilePath
        /// answers ({"filePath"}): one CSV file of plans, groups, keywords and creatives.
        /// </summary>
        public override OperResult GetAllStatusReportFile(ref string[] urls, DateTime startDate, DateTime endDate, long[] planIds)
        {
            JObject answer;
            OperResult result = Post("account", "getAllObjects", Field("campaignIds", Json(planIds)), null, out answer);
            // Any code but SUCCESS, a partial failure included, ends the flow with that result and
            // leaves urls as passed.
            if (result.Code != AGSTATUS.SUCCESS) return result;
            string fileId = (string)answer["fileId"];
            // Makes at most FileStatePollCount getFileState calls, sleeping FileStatePollInterval
            // between them but not after the last. With a count of 3 and answers 1, 1, 1, the
            // third answer reaches i + 1 = 3 and returns the timeout error. The state is checked
            // before the count, so a ready answer on the last call still succeeds.
            for (int i = 0; ; i++)
            {
                result = Post("account", "getFileState", Field("fileId", fileId), null, out answer);
                if (result.Code != AGSTATUS.SUCCESS) return result;
                int state = (int)answer["isGenerated"];
                if (state == 3) break;
                if (state > 3) return Failed("账户文件生成失败");
                if (i + 1 >= FileStatePollCount) return Failed("账户文件生成超时");
                Thread.Sleep(FileStatePollInterval);
            }
            result = Post("account", "getFilePath", Field("fileId", fileId), null, out answer);
            if (result.Code != AGSTATUS.SUCCESS) return result;
            // urls is replaced by a one-element array holding the file path.
            urls = new string[] { (string)answer["filePath"] };
            return result;
        }

        public override SEPlan[] GetPlanByName(string[] planNames)
        {
            // campaign/getAll fetches every plan and the names are filtered locally; a failed
            // read's null passes straight through.
            SEPlan[] plans = Read<SEPlan>("campaign", "getAll", null);
            if (plans == null || planNames == null) return plans;
            // Names match by exact, case-sensitive string equality. A null planNames returns all
            // plans.
            return Array.FindAll(plans, p => Array.IndexOf(planNames, p.PlanName) >= 0);
        }

        /// <summary>
        /// The add, update and delete calls of plans, groups, keywords, creatives, sublinks, phones
        /// and images differ only in the service and method names given to Change.
        /// </summary>
        public override OperResult AddPlan(SEPlan[] plans) { return Change("campaign", "add", plans); }

        public override OperResult UpdatePlan(SEPlan[] plans) { return Change("campaign", "update", plans); }

        public override OperResult DeletePlan(SEPlan[] plans) { return Change("campaign", "delete", plans); }

        public override SEUnit[] GetUnitByPlanId(long planId)
        {
            return Read<SEUnit>("group", "getByCampaignId", Field("campaignId", planId.ToString()));
        }

        public override OperResult AddUnit(SEUnit[] units) { return Change("group", "add", units); }

        public override OperResult UpdateUnit(SEUnit[] units) { return Change("group", "update", units); }

        public override OperResult DeleteUnit(SEUnit[] units) { return Change("group", "delete", units); }

        public override SEKeyword[] GetKeywordByUnitId(long unitId)
        {
            return Read<SEKeyword>("keyword", "getByGroupId", Field("groupId", unitId.ToString()));
        }

        public override SEKeyword[] GetKeywordById(long[] keywordIds)
        {
            // The ids go as one JSON array in the idList field, for example [12,34].
            return Read<SEKeyword>("keyword", "getByIdList", Field("idList", Json(keywordIds)));
        }

        public override OperResult AddKeyword(SEKeyword[] keywords) { return Change("keyword", "add", keywords); }

        public override OperResult UpdateKeyword(SEKeyword[] keywords) { return Change("keyword", "update", keywords); }

        public override OperResult DeleteKeyword(SEKeyword[] keywords) { return Change("keyword", "delete", keywords); }

        public override SECreative[] GetCreativeByUnitId(long unitId)
        {
            return Read<SECreative>("creative", "getByGroupId", Field("groupId", unitId.ToString()));
        }

        public override SECreative[] GetCreativeByCreativeId(long[] creativeIds)
        {
            return Read<SECreative>("creative", "getByIdList", Field("idList", Json(creativeIds)));
        }

        public override OperResult AddCreative(SECreative[] creatives) { return Change("creative", "add", creatives); }

        public override OperResult UpdateCreative(SECreative[] creatives) { return Change("creative", "update", creatives); }

        public override OperResult DeleteCreative(SECreative[] creatives) { return Change("creative", "delete", creatives); }

        // A sublink's or an image's device travels in the object the program sends.

        public override OperResult AddSublink(SESublinkType[] sublinks, int device) { return Change("sublink", "add", sublinks); }

        public override OperResult UpdateSublink(SESublinkType[] sublinks, int device) { return Change("sublink", "update", sublinks); }

        public override OperResult DeleteSublink(SESublinkType[] sublinks, int device) { return Change("sublink", "delete", sublinks); }

        public override OperResult AddPhone(SEPhoneType[] phones) { return Change("phone", "add", phones); }

        public override OperResult UpdatePhone(SEPhoneType[] phones) { return Change("phone", "update", phones); }

        public override OperResult DeletePhone(SEPhoneType[] phones) { return Change("phone", "delete", phones); }

        public override OperResult AddImage(SEImageType[] images, int device) { return Change("image", "add", images); }

        public override OperResult UpdateImage(SEImageType[] images, int device) { return Change("image", "update", images); }

        public override OperResult DeleteImage(SEImageType[] images, int device) { return Change("image", "delete", images); }

        /// <summary>The 360 reports (QihooReportService) of the account.</summary>
        public override object ReportService
        {
            // Each read of the property builds a new QihooReportService over this service's
            // header.
            get { return new QihooReportService(header); }
        }
    }
}
