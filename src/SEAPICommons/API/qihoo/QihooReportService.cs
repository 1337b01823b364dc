using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// The 360 reports, page by page: report/{type}Count answers {"totalNumber", "totalPage"},
    /// report/{type} answers the rows of one page (page 1 first) as {"list": [ReportData]}. The
    /// types are keyword, creative, sublink, region and queryword (search queries); level is the
    /// scope of the report (account, campaign or group, narrowed to idList).
    /// </summary>
    public class QihooReportService : QihooBaseService
    {
        public QihooReportService(SEAuthHeader header)
            : base(header)
        {
        }

        private static Dictionary<string, string> Fields(DateTime startDate, DateTime endDate, string level, long[] idList, string scope)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["startDate"] = startDate.ToString("yyyy-MM-dd");
            fields["endDate"] = (endDate == DateTime.MinValue ? startDate : endDate).ToString("yyyy-MM-dd");
            fields["level"] = level;
            fields["idList"] = Json(idList);
            fields["scope"] = scope;
            return fields;
        }

        /// <summary>The number of rows and of pages of the report; false when the call fails.</summary>
        private bool Count(string type, Dictionary<string, string> fields, out int totalNumber, out int totalPage)
        {
            JObject answer;
            OperResult result = Post("report", type + "Count", fields, null, out answer);
            totalNumber = -1;
            totalPage = -1;
            if (result.Code != AGSTATUS.SUCCESS) return false;
            totalNumber = (int)answer["totalNumber"];
            totalPage = (int)answer["totalPage"];
            return true;
        }

        /// <summary>One page of the report, as List&lt;ReportData&gt; in Obj.</summary>
        private OperResult Page(string type, Dictionary<string, string> fields, int page)
        {
            fields["page"] = page.ToString();
            JObject answer;
            OperResult result = Post("report", type, fields, null, out answer);
            if (result.Code == AGSTATUS.SUCCESS && answer["list"] != null)
                result.Obj = answer["list"].ToObject<List<ReportData>>();
            return result;
        }

        public bool GetKeywordCount(DateTime date, string level, long[] idList, out int totalNumber, out int totalPage)
        {
            return Count("keyword", Fields(date, date, level, idList, null), out totalNumber, out totalPage);
        }

        public OperResult GetKeywordReportData(DateTime date, string level, long[] idList, int page)
        {
            return Page("keyword", Fields(date, date, level, idList, null), page);
        }

        public bool GetCreativeCount(DateTime date, string level, long[] idList, out int totalNumber, out int totalPage)
        {
            return Count("creative", Fields(date, date, level, idList, null), out totalNumber, out totalPage);
        }

        public OperResult GetCreativeReportData(DateTime date, string level, long[] idList, int page)
        {
            return Page("creative", Fields(date, date, level, idList, null), page);
        }

        /// <summary>The sublink report of the range (endDate DateTime.MinValue: the start day only).</summary>
        public bool GetSublinkCount(DateTime startDate, DateTime endDate, string level, long[] idList, out int totalNumber, out int totalPage)
        {
            return Count("sublink", Fields(startDate, endDate, level, idList, null), out totalNumber, out totalPage);
        }

        public OperResult GetSublinkReportData(DateTime date, string level, long[] idList, int page)
        {
            return Page("sublink", Fields(date, date, level, idList, null), page);
        }

        /// <summary>The region report of the day, by province or city (scope; null for provinces).</summary>
        public bool GetRegionCount(DateTime date, string level, long[] idList, string scope, out int totalNumber, out int totalPage)
        {
            return Count("region", Fields(date, date, level, idList, scope), out totalNumber, out totalPage);
        }

        public OperResult GetRegionReportData(DateTime date, string level, long[] idList, string scope, int page)
        {
            return Page("region", Fields(date, date, level, idList, scope), page);
        }

        /// <summary>The search-query report's number of pages and of rows, as int[] { pages, rows } in Obj.</summary>
        public OperResult GetQuerywordCount(DateTime startDate, DateTime endDate)
        {
            int totalNumber, totalPage;
            Dictionary<string, string> fields = Fields(startDate, endDate, "account", null, null);
            JObject answer;
            OperResult result = Post("report", "querywordCount", fields, null, out answer);
            if (result.Code == AGSTATUS.SUCCESS)
            {
                totalNumber = (int)answer["totalNumber"];
                totalPage = (int)answer["totalPage"];
                result.Obj = new int[] { totalPage, totalNumber };
            }
            return result;
        }

        public OperResult GetQueryword(int page, DateTime startDate, DateTime endDate)
        {
            return Page("queryword", Fields(startDate, endDate, "account", null, null), page);
        }
    }
}
