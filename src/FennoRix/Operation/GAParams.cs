namespace FennoRix.Operation
{
    /// <summary>
    /// Google Analytics campaign parameters (utm_*) added to a tracking URL.
    /// </summary>
    public class GAParams
    {
        public string UTM_Source { get; set; }
        public string UTM_Medium { get; set; }
        public string UTM_Term { get; set; }
        public string UTM_Content { get; set; }
        public string UTM_Campaign { get; set; }
    }
}
