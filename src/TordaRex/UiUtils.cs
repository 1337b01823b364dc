using System.Collections.Generic;
using System.Data;
using GarraVia.Entity;
using TeltaLix;

namespace TordaRex
{
    /// <summary>
    /// The bid regions as the bid page shows them, built from the crawler's area list
    /// (BaseAppSetting.AreaDic, code to name) and its grouping (AreaMapping, code to the codes
    /// under it).
    /// </summary>
    public static class UiUtils
    {
        /// <summary>
        /// Fills BaseAppSetting.RemoteRegionList with one region per crawler area code.
        /// </summary>
        public static void InitRemoteRegionList()
        {
            List<RemoteRegion> regions = new List<RemoteRegion>();
            foreach (KeyValuePair<int, string> area in BaseAppSetting.GetInstance().AreaDic)
            {
                regions.Add(new RemoteRegion(area.Key, area.Value));
            }
            BaseAppSetting.GetInstance().RemoteRegionList = regions;
        }

        /// <summary>
        /// The region tree of FrmRegion: columns id, pid (-1 at the top) and regionName.
        /// </summary>
        public static DataTable GetBidRegionTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("pid", typeof(int));
            table.Columns.Add("regionName", typeof(string));
            Dictionary<int, string> areaDic = BaseAppSetting.GetInstance().AreaDic;
            Dictionary<int, int> parentOf = new Dictionary<int, int>();
            foreach (KeyValuePair<int, List<int>> group in BaseAppSetting.GetInstance().AreaMapping)
            {
                foreach (int child in group.Value)
                {
                    if (child != group.Key && !parentOf.ContainsKey(child))
                        parentOf.Add(child, group.Key);
                }
            }
            foreach (KeyValuePair<int, string> area in areaDic)
            {
                int pid;
                if (!parentOf.TryGetValue(area.Key, out pid))
                    pid = -1;
                table.Rows.Add(area.Key, pid, area.Value);
            }
            return table;
        }
    }
}
