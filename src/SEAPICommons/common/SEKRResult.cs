namespace SEAPICommons.common
{
    /// <summary>
    /// One recommended keyword with its monthly searches (overall, per match type and per device),
    /// its competition (0-100), hottest month and group.
    /// </summary>
    public class SEKRResult
    {
        public string Word { get; set; }

        public long PV { get; set; }

        public long PcPV { get; set; }

        public long MobilePV { get; set; }

        public long ExactPV { get; set; }

        public long PhrasePV { get; set; }

        public long BroadPV { get; set; }

        public int Competition { get; set; }

        public int HotMonth { get; set; }

        public long HotMonthPV { get; set; }

        public string Group { get; set; }

        public int Flag1 { get; set; }

        public int Flag2 { get; set; }
    }

    /// <summary>
    /// Conditions of a keyword recommendation: match type, words to leave out, search and
    /// competition ranges, region, the number of words wanted and duplicates to drop.
    /// </summary>
    public class SESeedFilter
    {
        public int MatchType { get; set; }

        public string[] NegativeWord { get; set; }

        public long PvLow { get; set; }

        public long PvHigh { get; set; }

        public int CompeteLow { get; set; }

        public int CompeteHigh { get; set; }

        public string SearchRegion { get; set; }

        public bool RegionExtend { get; set; }

        public int MaxNum { get; set; }

        public int HotMonth { get; set; }

        public int MonthFilter { get; set; }

        public bool RemoveDuplicate { get; set; }

        public long[] DuplicateUIds { get; set; }
    }
}
