// Stand-in for DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition and its collection (not the maker's
// code; written from the project's callers): an appearance the tree list gives the nodes whose values meet a
// condition, e.g. the expression "[OPType] == 3".
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.StyleFormatConditions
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

        public AppearanceObject Appearance { get; private set; }
        public TreeListColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public string Expression { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// The tree list here draws one text per node, so a matching condition colours that whole
        /// text whether or not ApplyToRow is set; in DevExpress, without ApplyToRow only the
        /// Column's cells take the appearance.
        /// </summary>
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; }

        internal bool Fits(object value, Func<string, object> field)
        {
            return DevExpress.XtraGrid.StyleFormatCondition.Fits(Condition, Expression, Value1, Value2, value, field, ref parsed, ref parsedText);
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

        IEnumerator<StyleFormatCondition> IEnumerable<StyleFormatCondition>.GetEnumerator()
        {
            foreach (StyleFormatCondition c in List) yield return c;
        }
    }
}
