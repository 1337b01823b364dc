using System;
using System.Collections.Generic;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    /// <summary>
    /// Base of the engine services. It holds the account's header and the log, translates the
    /// engine's match types and states into the program's (each engine names its own in the
    /// tables it overrides), and declares every call CLService forwards: an engine service
    /// overrides the calls its engine serves, the others answer that the engine does not serve
    /// them.
    /// </summary>
    public class BaseService
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger("SEAPICommons");

        protected SEAuthHeader header = null;

        /// <summary>How long to wait between two questions about an account file being ready.</summary>
        public static int FileStatePollInterval = 2000;

        /// <summary>How many times to ask before giving up on an account file.</summary>
        public static int FileStatePollCount = 150;

        public BaseService()
        {
        }

        public BaseService(SEAuthHeader header)
        {
            this.header = header;
        }

        /// <summary>The engine id (SEAuthHeader.Se) this service translates for.</summary>
        public virtual int SE
        {
            get { return header != null ? header.Se : 0; }
        }

        #region 登录

        /// <summary>
        /// Logs the account in where the engine hands out access tokens (360): on success the
        /// header carries the token (Token) and the API key (DeveloperToken). Other engines have
        /// none and answer false.
        /// </summary>
        public virtual bool GetAccessToken(SEAuthHeader header)
        {
            if (header != null && header.Se == (int)SearchEngine.Qihoo)
                return new API.qihoo.QihooBaseService(header).GetAccessToken(header);
            return false;
        }

        /// <summary>
        /// Logs a manager (service provider) in and lists the client accounts it may act for.
        /// Returns the error text, empty on success.
        /// </summary>
        public virtual string GetClientsByManagerLogin(SEAuthHeader header, ref List<ClientInfo> clients)
        {
            if (header != null && header.Se == (int)SearchEngine.Qihoo)
                return new API.qihoo.QihooBaseService(header).GetClientsByManagerLogin(header, ref clients);
            return "该媒体不支持服务商登录";
        }

        #endregion

        #region 状态与匹配方式

        /// <summary>The engine's plan states by code, in Chinese.</summary>
        protected virtual Dictionary<string, string> PlanStatusNames { get { return null; } }

        protected virtual Dictionary<string, string> UnitStatusNames { get { return null; } }

        protected virtual Dictionary<string, string> KeywordStatusNames { get { return null; } }

        protected virtual Dictionary<string, string> CreativeStatusNames { get { return null; } }

        /// <summary>
        /// The engine's match types: the program's name, the Chinese name, the engine's code and
        /// sub-code (-1 for none).
        /// </summary>
        protected virtual MatchTypeItem[] MatchTypes { get { return new MatchTypeItem[0]; } }

        /// <summary>The Chinese name of the state, or the code itself when it is unknown.</summary>
        protected static string TransStatus(Dictionary<string, string> names, string seStatus)
        {
            if (seStatus == null) return null;
            string name;
            if (names != null && names.TryGetValue(seStatus.Trim(), out name)) return name;
            return seStatus;
        }

        public string GetPlanStatus(string seStatus)
        {
            return TransStatus(PlanStatusNames, seStatus);
        }

        public string GetUnitStatus(string seStatus)
        {
            return TransStatus(UnitStatusNames, seStatus);
        }

        public string GetKeywordStatus(string seStatus)
        {
            return TransStatus(KeywordStatusNames, seStatus);
        }

        public string GetCreativeStatus(string seStatus)
        {
            return TransStatus(CreativeStatusNames, seStatus);
        }

        /// <summary>The match type named by the program's name, its number or its Chinese name.</summary>
        protected MatchTypeItem FindMatchType(string matchType)
        {
            if (string.IsNullOrEmpty(matchType)) return null;
            string m = matchType.Trim();
            foreach (MatchTypeItem item in MatchTypes)
            {
                if (string.Equals(item.AGName, m, StringComparison.OrdinalIgnoreCase) || item.AGCode.ToString() == m || item.ChineseName == m)
                    return item;
            }
            return null;
        }

        public virtual string TransMatchType_CN(string agMatchType)
        {
            MatchTypeItem item = FindMatchType(agMatchType);
            return item != null ? item.ChineseName : agMatchType;
        }

        public virtual bool CheckMatchType(string matchType)
        {
            return FindMatchType(matchType) != null;
        }

        /// <summary>The engine's code of the match type (-1 when unknown), with its sub-code.</summary>
        public int GetSEMatchType(string agMatchType, out int subType)
        {
            MatchTypeItem item = FindMatchType(agMatchType);
            subType = item != null ? item.SESubType : -1;
            return item != null ? item.SEType : -1;
        }

        public int GetSEMatchType(string agMatchType)
        {
            int subType;
            return GetSEMatchType(agMatchType, out subType);
        }

        /// <summary>
        /// The program's name of the engine's match type. A sub-code the engine does not use for
        /// that type is ignored; an unknown type gives "UNKNOWN".
        /// </summary>
        public string GetAGMatchType(int seMatchType, int subType)
        {
            MatchTypeItem first = null;
            foreach (MatchTypeItem item in MatchTypes)
            {
                if (item.SEType != seMatchType) continue;
                if (item.SESubType == subType) return item.AGName;
                if (first == null) first = item;
            }
            return first != null ? first.AGName : "UNKNOWN";
        }

        public string GetAGMatchType(int seMatchType)
        {
            return GetAGMatchType(seMatchType, -1);
        }

        #endregion

        #region 引擎操作

        /// <summary>The answer of a call the engine does not serve.</summary>
        protected OperResult Unsupported(string operation)
        {
            return Failed(string.Format("该媒体不支持此操作（{0}）", operation));
        }

        /// <summary>A failed call with one failure carrying the message.</summary>
        protected static OperResult Failed(string message)
        {
            OperResult result = new OperResult();
            result.Code = AGSTATUS.ERROR;
            result.Message = message;
            OperFailure failure = new OperFailure();
            failure.FailureMessage = message;
            result.FailureCollection.Add(failure);
            return result;
        }

        /// <summary>Forgets the names and ids looked up so far.</summary>
        public virtual void ClearCache()
        {
        }

        public virtual SEAccountInfo GetAccountInfo()
        {
            SEAccountInfoBaiduV2 info = new SEAccountInfoBaiduV2();
            info.Error = Unsupported("GetAccountInfo").Message;
            return info;
        }

        public virtual OperResult UpdateAccountInfo(SEAccountInfo info) { return Unsupported("UpdateAccountInfo"); }

        public virtual OperResult GetAllStatusReportFile(ref string[] urls, DateTime startDate, DateTime endDate, long[] planIds) { return Unsupported("GetAllStatusReportFile"); }

        public virtual SEPlan[] GetPlanByName(string[] planNames) { return null; }

        public virtual OperResult AddPlan(SEPlan[] plans) { return Unsupported("AddPlan"); }

        public virtual OperResult UpdatePlan(SEPlan[] plans) { return Unsupported("UpdatePlan"); }

        public virtual OperResult DeletePlan(SEPlan[] plans) { return Unsupported("DeletePlan"); }

        public virtual SEUnit[] GetUnitByPlanId(long planId) { return null; }

        public virtual OperResult AddUnit(SEUnit[] units) { return Unsupported("AddUnit"); }

        public virtual OperResult UpdateUnit(SEUnit[] units) { return Unsupported("UpdateUnit"); }

        public virtual OperResult DeleteUnit(SEUnit[] units) { return Unsupported("DeleteUnit"); }

        public virtual SEKeyword[] GetKeywordByUnitId(long unitId) { return null; }

        public virtual SEKeyword[] GetKeywordById(long[] keywordIds) { return null; }

        public virtual OperResult AddKeyword(SEKeyword[] keywords) { return Unsupported("AddKeyword"); }

        public virtual OperResult UpdateKeyword(SEKeyword[] keywords) { return Unsupported("UpdateKeyword"); }

        public virtual OperResult DeleteKeyword(SEKeyword[] keywords) { return Unsupported("DeleteKeyword"); }

        public virtual SECreative[] GetCreativeByUnitId(long unitId) { return null; }

        public virtual SECreative[] GetCreativeByCreativeId(long[] creativeIds) { return null; }

        public virtual OperResult AddCreative(SECreative[] creatives) { return Unsupported("AddCreative"); }

        public virtual OperResult UpdateCreative(SECreative[] creatives) { return Unsupported("UpdateCreative"); }

        public virtual OperResult DeleteCreative(SECreative[] creatives) { return Unsupported("DeleteCreative"); }

        public virtual OperResult UpdateSublink(SESublinkType[] sublinks, int device) { return Unsupported("UpdateSublink"); }

        public virtual OperResult AddSublink(SESublinkType[] sublinks, int device) { return Unsupported("AddSublink"); }

        public virtual OperResult DeleteSublink(SESublinkType[] sublinks, int device) { return Unsupported("DeleteSublink"); }

        public virtual OperResult AddPhone(SEPhoneType[] phones) { return Unsupported("AddPhone"); }

        public virtual OperResult UpdatePhone(SEPhoneType[] phones) { return Unsupported("UpdatePhone"); }

        public virtual OperResult DeletePhone(SEPhoneType[] phones) { return Unsupported("DeletePhone"); }

        public virtual OperResult AddImage(SEImageType[] images, int device) { return Unsupported("AddImage"); }

        public virtual OperResult UpdateImage(SEImageType[] images, int device) { return Unsupported("UpdateImage"); }

        public virtual OperResult DeleteImage(SEImageType[] images, int device) { return Unsupported("DeleteImage"); }

        public virtual OperResult GetProfessionalReportId(SEReport report) { return Unsupported("GetProfessionalReportId"); }

        public virtual OperResult GetReportState(string reportId) { return Unsupported("GetReportState"); }

        public virtual OperResult GetReportFileUrl(string reportId) { return Unsupported("GetReportFileUrl"); }

        public virtual OperResult GetFolder(long[] folderIds) { return Unsupported("GetFolder"); }

        public virtual OperResult GetMonitorWordByFolderId(long[] folderIds) { return Unsupported("GetMonitorWordByFolderId"); }

        public virtual SEKRResult[] GetKRByseedWord(string seedWord, SESeedFilter seedFilter) { return null; }

        /// <summary>The service that downloads this engine's reports, or null.</summary>
        public virtual object ReportService { get { return null; } }

        /// <summary>The engine's numeric state of an object as the program codes it.</summary>
        public virtual int GetSEStatus(int status) { return status; }

        #endregion
    }

    /// <summary>
    /// One match type of an engine: the program's name and number, the Chinese name, and the
    /// engine's code and sub-code.
    /// </summary>
    public class MatchTypeItem
    {
        public MatchTypeItem(string agName, int agCode, string chineseName, int seType, int seSubType)
        {
            AGName = agName;
            AGCode = agCode;
            ChineseName = chineseName;
            SEType = seType;
            SESubType = seSubType;
        }

        public string AGName { get; private set; }

        public int AGCode { get; private set; }

        public string ChineseName { get; private set; }

        public int SEType { get; private set; }

        public int SESubType { get; private set; }
    }
}
