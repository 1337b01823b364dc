// Stand-in for DevExpress.Utils.FormatInfo (not the maker's code; written from the project's callers):
// how a value is turned into display text.
using System;

namespace DevExpress.Utils
{
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                var formattable = value as IFormattable;
                if (formattable != null)
                {
                    try
                    {
                        // a composite format ("{0:N2}") or a plain one ("N2")
                        return FormatString.Contains("{")
                            ? string.Format(Format, FormatString, value)
                            : formattable.ToString(FormatString, Format);
                    }
                    catch (FormatException)
                    {
                    }
                }
            }
            return value.ToString();
        }
    }
}
