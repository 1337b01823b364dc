namespace NorraTor.Entity
{
    /// <summary>
    /// How often a segmented word occurs with a seed word in the keyword recommendations
    /// (NorraTor.DataController.SEMTool.BaseSEMKR), with the keyword of the highest search volume (KeywordPV) it came from.
    /// </summary>
    public class WordTermFrequency
    {
        public string Seed { get; set; }
        public string Word { get; set; }
        public string Keyword { get; set; }
        public float KeywordPV { get; set; }
        public float Frequency { get; set; }
    }
}
