namespace NorraTor.Entity
{
    /// <summary>
    /// A keyword and the account, plan and unit the keyword grouping (NorraTor.DataController.SEMTool.BaseSEMKeywordGroup)
    /// puts it in, with the confidence in percent.
    /// </summary>
    public class WordGroup
    {
        public string Keyword { get; set; }
        public string TargetAccount { get; set; }
        public string TargetPlan { get; set; }
        public string TargetUnit { get; set; }
        public int TargetPos { get; set; }
    }
}
