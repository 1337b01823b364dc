// Stand-in for DevExpress.XtraGrid.StyleFormatCondition and StyleFormatConditionCollection (not the maker's code;
// written from the project's callers): an appearance a view gives the cells of a column (or whole rows, with
// ApplyToRow) whose values meet a condition, e.g. the expression "[BidStatus] == '已达目标'".
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class StyleFormatCondition
    {
        private CriteriaFilter parsed;
        private string parsedText;

        public StyleFormatCondition()
        {
            Appearance = new AppearanceObject();
            Enabled = true;
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1)
            : this()
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = value1;
        }

        public AppearanceObject Appearance { get; private set; }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public string Expression { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public object Tag { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; }

        /// <summary>Whether the condition holds for a cell value, in a row whose fields <paramref name="field"/> reads.</summary>
        internal bool Fits(object value, Func<string, object> field)
        {
            return Fits(Condition, Expression, Value1, Value2, value, field, ref parsed, ref parsedText);
        }

        internal static bool Fits(FormatConditionEnum condition, string expression, object value1, object value2,
            object value, Func<string, object> field, ref CriteriaFilter parsed, ref string parsedText)
        {
            switch (condition)
            {
                case FormatConditionEnum.Expression:
                    if (parsedText != expression)
                    {
                        parsed = CriteriaFilter.Parse(expression);
                        parsedText = expression;
                    }
                    return parsed != null && parsed.Fit(field);
                case FormatConditionEnum.Equal: return CriteriaFilter.Compare(value, value1) == 0;
                case FormatConditionEnum.NotEqual: return CriteriaFilter.Compare(value, value1) != 0;
                case FormatConditionEnum.Less: return CriteriaFilter.Compare(value, value1) < 0;
                case FormatConditionEnum.Greater: return CriteriaFilter.Compare(value, value1) > 0;
                case FormatConditionEnum.LessOrEqual: return CriteriaFilter.Compare(value, value1) <= 0;
                case FormatConditionEnum.GreaterOrEqual: return CriteriaFilter.Compare(value, value1) >= 0;
                case FormatConditionEnum.Between:
                case FormatConditionEnum.NotBetween:
                    bool inside = CriteriaFilter.Compare(value, value1) >= 0 && CriteriaFilter.Compare(value, value2) <= 0;
                    return inside == (condition == FormatConditionEnum.Between);
            }
            return false;
        }
    }

    public class StyleFormatConditionCollection : CollectionBase, IEnumerable<StyleFormatCondition>
    {
        public StyleFormatCondition this[int index] { get { return (StyleFormatCondition)List[index]; } }

        public int Add(StyleFormatCondition condition) { return List.Add(condition); }

        public void AddRange(StyleFormatCondition[] conditions)
        {
            foreach (StyleFormatCondition c in conditions) Add(c);
        }

        public void Remove(StyleFormatCondition condition) { List.Remove(condition); }

        IEnumerator<StyleFormatCondition> IEnumerable<StyleFormatCondition>.GetEnumerator()
        {
            foreach (StyleFormatCondition c in List) yield return c;
        }
    }
}
