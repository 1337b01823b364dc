// Stand-in for the SpreadsheetGear library, which no registry here serves. Not the maker's code: written from
// the project's callers, with only the members they use.
using System;

namespace SpreadsheetGear.Data
{
    /// <summary>How IRange.CopyFromDataTable writes a table. NoColumnHeaders leaves out the row of column names.</summary>
    [Flags]
    public enum SetDataFlags
    {
        None = 0,
        NoColumnHeaders = 1
    }
}
