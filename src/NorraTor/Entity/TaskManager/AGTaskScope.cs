namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// One item a task works on: an account, plan, unit, keyword or creative (by Grain), named by
    /// its account and parents, as the task's scope file holds it.
    /// </summary>
    public class AGTaskScope
    {
        public GrainLevel Grain { get; set; }
        public string AccName { get; set; }
        public string PlanName { get; set; }
        public string UnitName { get; set; }
        public string Keyword { get; set; }
        public string MatchType { get; set; }
        public long IdeaId { get; set; }
        public string IdeaTitle { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Url { get; set; }
    }
}
