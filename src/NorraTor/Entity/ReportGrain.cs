/*
 * Holds report-grain and time-grain codes as string constants inside structs rather than enums, so
 * they can be compared or passed as text with no conversion.
 */
namespace NorraTor.Entity
{
    public struct ReportGrain
    {
        /// <summary>
        /// The codes are text and do not rise with depth: Creative is "12" while Keyword is "14".
        /// </summary>
        public const string Account = "2";
        public const string Plan = "10";
        public const string Unit = "11";
        public const string Keyword = "14";
        public const string Creative = "12";
        public const string AD = "99";

        public const string CreativeKeywordSearch = "999";
        public const string QihooCreativeKeywordSearch = "9991";
        public const string CreativeSearch = "7";
        /*
         * 以下5项为联盟 report
         */
        public const string AccountWebsite = "15";
        public const string PlanWebsite = "16";
        public const string UnitWebsite = "17";
        public const string CreativeUnion = "18";
        public const string CreativeWebsite = "19";

        /**
         * UID 报告
         */
        public const string UidKeyword = "4";
        public const string UidIdea = "5";

    }


    /// <summary>
    /// Coarser periods get smaller codes here: Day is 5, Week 4 and Month 3, while Sum stands apart
    /// at 8.
    /// </summary>
    public struct TimeGrain
    {
        public const string Day = "5";
        public const string Week = "4";
        public const string Month = "3";
        public const string Sum = "8";
    }
}
