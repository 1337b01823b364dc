using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// One row of an SEM tool task (NorraTor.DataController.SEMTool.BaseSEMTool: rank check, bid by rule, invalid-search
    /// check) as read from the task sheet: the keyword (with its account, plan and unit), the
    /// engine, its run state and messages, and for a rank check the positions found per website
    /// and result page.
    /// </summary>
    public class AGSEMTool
    {
        public int LineNo { get; set; }
        public string AccountName { get; set; }
        public string Plan { get; set; }
        public string Unit { get; set; }
        public string KeyWord { get; set; }
        public int SeType { get; set; }
        public string Agent { get; set; }
        public int PageNO { get; set; }
        public int RunNo { get; set; }
        public string Status { get; set; }
        public string Msg { get; set; }
        public string OutputMsg { get; set; }
        public string Details { get; set; }
        public string LinkDetail { get; set; }
        public Dictionary<string, List<CatchWebSiteInfoOnePage>> AllWebSiteInfo { get; set; } = new Dictionary<string, List<CatchWebSiteInfoOnePage>>();
    }
}
