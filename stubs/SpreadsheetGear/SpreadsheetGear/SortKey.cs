// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use.
namespace SpreadsheetGear
{
    /// <summary>One key of IRange.Sort: the column, as an offset from the range's first column, and its order.</summary>
    public class SortKey
    {
        public SortKey(int key, SortOrder order, SortDataOption dataOption)
        {
            this.Key = key;
            this.Order = order;
            this.DataOption = dataOption;
        }

        public int Key { get; private set; }

        public SortOrder Order { get; private set; }

        public SortDataOption DataOption { get; private set; }
    }
}
