using System.Collections.Generic;

namespace BaiduServerCrawler.Util
{
    /// <summary>
    /// The areas the back office previews keywords in: 0 is all of the country, the others are
    /// provinces, numbered as the promotion API numbers its regions, divided by 1000.
    /// </summary>
    public class AreaUtil
    {
        private static readonly string[] provinces = new string[] {
            "北京", "上海", "天津", "广东", "福建", null, null, "海南", "安徽", "贵州", "甘肃", "广西", "河北",
            "河南", "黑龙江", "湖北", "湖南", "吉林", "江苏", "江西", "辽宁", "内蒙古", "宁夏", "青海", "山东",
            "山西", "陕西", "四川", "西藏", "新疆", "云南", "浙江", "重庆", "香港", "台湾", "澳门" };

        /// <summary>
        /// Area code to area name.
        /// </summary>
        public static Dictionary<int, string> GetCrawlAreaDic()
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            dic.Add(0, "全国");
            for (int i = 0; i < provinces.Length; i++)
            {
                if (provinces[i] != null)
                    dic.Add(i + 1, provinces[i]);
            }
            return dic;
        }

        /// <summary>
        /// Each area that holds others, with the codes it holds: the country, with its provinces.
        /// </summary>
        public static Dictionary<int, List<int>> GetCrawlAreaMapping()
        {
            Dictionary<int, List<int>> mapping = new Dictionary<int, List<int>>();
            List<int> country = new List<int>();
            foreach (int code in GetCrawlAreaDic().Keys)
            {
                if (code != 0)
                    country.Add(code);
            }
            mapping.Add(0, country);
            return mapping;
        }
    }
}
