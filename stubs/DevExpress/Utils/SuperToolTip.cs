// Stand-in for DevExpress.Utils.SuperToolTip (not the maker's code; written from the project's callers):
// a tool tip made of a title and text lines.
using System.Collections.Generic;

namespace DevExpress.Utils
{
    public class SuperToolTip
    {
        public List<string> Items { get; } = new List<string>();

        public override string ToString()
        {
            return string.Join("\n", Items);
        }
    }
}
