namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// A rank monitor task (TaskType RankTask): the keywords of its scope are looked up on the
    /// engines SE in one region, over PageCount result pages, for our domain and the competitors'.
    /// </summary>
    public class GarraViaTask : AGTask
    {
        public string OurDomain { get; set; }
        /// <summary>Competitor domains, comma separated.</summary>
        public string CompetitorDomains { get; set; }
        public int PageCount { get; set; }
        /// <summary>Engine codes, e.g. {"1","3"}.</summary>
        public string[] SE { get; set; }
        public int RegionCode { get; set; }
        public string RegionName { get; set; }
        public string UserName { get; set; }
    }
}
