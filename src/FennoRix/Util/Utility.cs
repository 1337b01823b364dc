using log4net;

namespace FennoRix.Util
{
    public class Utility
    {
        public static readonly ILog log = LogManager.GetLogger("FennoRix");

        /// <summary>
        /// Escapes a text value for a quoted MySQL string literal.
        /// </summary>
        public static string SqlFormat(string value)
        {
            if (value == null) return string.Empty;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Ukey: 帐户ID_推广计划名_推广组名_关键词文本_匹配方式.
        /// </summary>
        public static string GenUKey(int cid, int accid, string planName, string unitName, string keyword, int matchType)
        {
            return string.Format("{0}_{1}_{2}_{3}_{4}", accid, planName, unitName, keyword, matchType);
        }

        /// <summary>
        /// Tid: 客户号_账户号_Ukey (CID_Accid_UKey).
        /// </summary>
        public static string GenTid(int cid, int accid, string ukey)
        {
            return string.Format("{0}_{1}_{2}", cid, accid, ukey);
        }
    }
}
