/*
 * Converts edited sublink columns into SublinkInfo entities and records sublink adds, updates,
 * deletes and restores for one account in the agdata database. The flow matches the phone
 * controller: resolve the account with AGAPICache.GetAccID, stop with false if it is zero or less,
 * split the input on SublinkId (positive to modifys, otherwise adds), and send each non-empty list
 * to its BaseAgdata calls.
 */
using System;
using System.Collections.Generic;
using NorraTor.RENTETIX;
using AGBaseDao.agdata;

namespace TeltaLix.Editor
{
    public class SublinkController
    {
        /// <summary>
        /// Column names are lowered before matching, so "SubDes1" sets Subdes1. Five columns are
        /// recognised and each sets its Specified flag; other keys are ignored. A null values map
        /// returns an entity holding only the three ids.
        /// </summary>
        public AGBaseEntity.SublinkInfo TransEntity(long planId, long groupId, long sublinkId, Dictionary<string, string> values)
        {
            AGBaseEntity.SublinkInfo ret = new AGBaseEntity.SublinkInfo()
            {
                Src1 = planId,
                Src2 = groupId,
                SublinkId = sublinkId
            };

            if (values == null)
                return ret;

            string key;
            foreach(string colName in values.Keys)
            {
                key = colName.ToLower();
                switch (key)
                {
                    case "subdes1":
                        ret.Subdes1 = values[colName];
                        ret.IsSubdes1Specified = true;
                        break;
                    case "sublink1":
                        ret.Sublink1 = values[colName];
                        ret.IsSublink1Specified = true;
                        break;
                    case "status":
                        ret.Status = values[colName];
                        ret.IsStatusSpecified = true;
                        break;
                    case "device":
                        int device = 0;
                        // Device and pause fall back to 0 on text that is not an integer, yet are
                        // still flagged as specified.
                        int.TryParse(values[colName], out device);
                        ret.Device = device;
                        ret.IsDeviceSpecified = true;
                        break;
                    case "pause":
                        int pause = 0;
                        int.TryParse(values[colName], out pause);
                        ret.Pause = pause;
                        ret.IsPauseSpecified = true;
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns false if the account is not found, otherwise the result of AddSubLinkA for a
        /// one-item list.
        /// </summary>
        public bool AddSublink(int mediaId, string accountName, AGBaseEntity.SublinkInfo info)
        {
            int accId = AGAPICache.GetAccID(mediaId, accountName);
            if (accId > 0)
            {
                BaseAgdata bAgdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
                return bAgdata.AddSubLinkA(accId, new List<AGBaseEntity.SublinkInfo>() { info });
            }

            return false;
        }

        public bool DeleteSublink(int mediaId, string accountName, List<AGBaseEntity.SublinkInfo> infos)
        {
            int accId = AGAPICache.GetAccID(mediaId, accountName);
            if (accId <= 0)
                return false;
            List<AGBaseEntity.SublinkInfo> adds = new List<AGBaseEntity.SublinkInfo>();
            List<AGBaseEntity.SublinkInfo> modifys = new List<AGBaseEntity.SublinkInfo>();
            // infos must not be null. With ids [0, 21], the entry with 0 goes to adds and the one
            // with 21 to modifys; the method then returns true without reading any store results.
            foreach (AGBaseEntity.SublinkInfo t in infos)
            {
                if (t.SublinkId > 0)
                {
                    modifys.Add(t);
                }
                else
                {
                    adds.Add(t);
                }
            }

            BaseAgdata bAgdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            if (adds.Count > 0)
            {
                bAgdata.DeleteSubLinkA(accId, adds);
            }

            if (modifys.Count > 0)
            {
                // Positive-id sublinks are removed with DeleteSubLinkM and then passed to
                // AddSubLinkD, in that order.
                bAgdata.DeleteSubLinkM(accId, modifys);
                bAgdata.AddSubLinkD(accId, modifys);
            }
            return true;
        }

        /// <summary>
        /// Sublinks with ids of zero or less go to UpdateSubLinkA and positive ids go to
        /// UpdateSubLinkM, one call per non-empty list.
        /// </summary>
        public bool UpdateSublink(int mediaID, string accountName, List<AGBaseEntity.SublinkInfo> infos)
        {
            int accId = AGAPICache.GetAccID(mediaID, accountName);
            if (accId <= 0)
                return false;
            List<AGBaseEntity.SublinkInfo> adds = new List<AGBaseEntity.SublinkInfo>();
            List<AGBaseEntity.SublinkInfo> modifys = new List<AGBaseEntity.SublinkInfo>();
            foreach (AGBaseEntity.SublinkInfo t in infos)
            {
                if (t.SublinkId > 0)
                {
                    modifys.Add(t);
                }
                else
                {
                    adds.Add(t);
                }
            }

            BaseAgdata bAgdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            if (adds.Count > 0)
            {
                bAgdata.UpdateSubLinkA(accId, adds);
            }

            if (modifys.Count > 0)
            {
                bAgdata.UpdateSubLinkM(accId, modifys);
            }

            return true;
        }

        /// <summary>
        /// Differs from DeleteSublink only in the second call for positive ids, which is
        /// DeleteSubLinkD in place of AddSubLinkD.
        /// </summary>
        public bool RestoreSublink(int mediaId, string accountName, List<AGBaseEntity.SublinkInfo> infos)
        {
            int accId = AGAPICache.GetAccID(mediaId, accountName);
            if (accId <= 0)
                return false;
            List<AGBaseEntity.SublinkInfo> adds = new List<AGBaseEntity.SublinkInfo>();
            List<AGBaseEntity.SublinkInfo> modifys = new List<AGBaseEntity.SublinkInfo>();
            foreach (AGBaseEntity.SublinkInfo t in infos)
            {
                if (t.SublinkId > 0)
                {
                    modifys.Add(t);
                }
                else
                {
                    adds.Add(t);
                }
            }

            BaseAgdata bAgdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            // Each list is written only when non-empty, so an empty infos list makes no store
            // calls but still returns true once the account is found.
            if (adds.Count > 0)
            {
                bAgdata.DeleteSubLinkA(accId, adds);
            }

            if (modifys.Count > 0)
            {
                bAgdata.DeleteSubLinkM(accId, modifys);
                bAgdata.DeleteSubLinkD(accId, modifys);
            }
            return true;
        }
    }
}
