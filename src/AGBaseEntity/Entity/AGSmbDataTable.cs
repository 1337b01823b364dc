using System.Collections.Generic;
using System.Data;

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 读入的数据表，以及读入时共享相同文本值的字符串缓存（大账户中状态、匹配方式等文本大量重复）。
    /// The cache is only needed while the table is built; ClearStringCache drops it.
    /// </summary>
    public class AGSmbDataTable
    {
        private DataTable table = null;
        private Dictionary<string, string> stringCache = new Dictionary<string, string>();

        public DataTable Table
        {
            get { return table; }
            set { table = value; }
        }

        /// <summary>
        /// 返回与value相等的已缓存字符串
        /// </summary>
        public string GetCachedString(string value)
        {
            string cached;
            if (!stringCache.TryGetValue(value, out cached))
            {
                stringCache.Add(value, value);
                cached = value;
            }
            return cached;
        }

        public void ClearStringCache()
        {
            stringCache.Clear();
        }
    }
}
