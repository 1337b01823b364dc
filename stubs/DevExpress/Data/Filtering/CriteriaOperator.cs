// Stand-in for DevExpress.Data.Filtering.CriteriaOperator (not the maker's code): a filter condition held as the
// text it was parsed from; views filter with that text.
namespace DevExpress.Data.Filtering
{
    public class CriteriaOperator
    {
        private readonly string text;

        private CriteriaOperator(string text)
        {
            this.text = text ?? "";
        }

        public static CriteriaOperator Parse(string text)
        {
            return string.IsNullOrEmpty(text) ? null : new CriteriaOperator(text);
        }

        public static string ToString(CriteriaOperator criteria)
        {
            return criteria == null ? "" : criteria.text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
