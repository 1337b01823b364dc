/*
 * Plain holder for one region entry from the application settings: a numeric code, the code of its
 * parent region and a display name, with no checks on any of them.
 */
namespace AGBaseEntity
{
    /// <summary>
    /// 地域设置（应用配置中的Region节点）
    /// </summary>
    public class RegionSetting
    {
        private int code;
        private int parentCode;
        /// <summary>
        /// Null until set; the two numeric fields start at 0.
        /// </summary>
        private string regionName;

        /// <summary>
        /// 地域代码
        /// </summary>
        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 上级地域代码，0为顶级
        /// </summary>
        public int ParentCode
        {
            get { return parentCode; }
            set { parentCode = value; }
        }

        /// <summary>
        /// 地域名称
        /// </summary>
        public string RegionName
        {
            get { return regionName; }
            set { regionName = value; }
        }
    }
}

