/*
 * Queries bidding data through two data-access objects, one built on Const.DB_AGDATA and one on
 * Const.DB_AGBIDDINGRANKDATA, both created in the constructor with Const.DB_PASSWORD. GetPause
 * combines the plan and unit pause flags, and the other methods pass their arguments straight to
 * one of the two objects.
 */
using System;
using System.Collections.Generic;
using NorraTor.Common;
using System.Data;
using NorraTor.Login;
using AGBaseDao.agdata;
using AGBaseDao.agbiddingrankdata;
using AGBaseEntity;

namespace TeltaLix.Bid
{
    public class BidStrategyController
    {
        private BaseAgdata agdataDao = null;
        private BaseAgbiddingrankdata bidDao = null;

        public BidStrategyController()
        {
            agdataDao = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            bidDao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
        }

        /// <summary>
        /// Returns the plan's pause flag. The unit's flag is checked only when the plan is not
        /// paused. A lookup that does not return exactly one row leaves the flag at 0.
        /// </summary>
        public int GetPause(int accid, long src1, long src2) {
            int pause = 0;

            PlanInfo pinfo = new PlanInfo();
            pinfo.Src1=src1;

            UnitInfo uinfo = new UnitInfo();
            uinfo.Src1 = src1;
            uinfo.Src2 = src2;

            // The plan is matched on src1 alone, while the unit lookup below uses both src1 and
            // src2.
            DataTable tableInfo = agdataDao.GetPlanO(accid, new List<PlanInfo>() { pinfo });
            if (tableInfo != null && tableInfo.Rows.Count == 1)
            {
                // Convert.ToInt32 throws on a DBNull value, so an empty pause column raises an
                // exception instead of reading as 0.
                pause = Convert.ToInt32(tableInfo.Rows[0]["pause"]);
            }

            if (pause == 0) {
                DataTable tableUInfo = agdataDao.GetUnitO(accid, new List<UnitInfo>() { uinfo });
                if (tableUInfo != null && tableUInfo.Rows.Count == 1)
                {
                    pause = Convert.ToInt32(tableUInfo.Rows[0]["pause"]);
                }
            }

            return pause;
        }

        public DataTable GetStrategyTable(int accid, int scheme) {
            return bidDao.GetStrategyTable(accid,scheme);
        }

        /// <summary>
        /// Row counts go to the agdata object, while the strategy and history queries go to the
        /// rank-data object.
        /// </summary>
        public int GetTableRowCnt(string table) {
            return agdataDao.GetTableRowCnt(table);
        }

        public DataTable GetLocalExcutionHistoryByKeyword(int accid, long src1, long src2, long src3)
        {
            return bidDao.GetLocalExcutionHistoryByKeyword(accid, src1,src2,src3);
        }
    }
}
