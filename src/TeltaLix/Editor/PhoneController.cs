/*
 * Turns edited phone columns into PhoneInfo entities and writes phone add, update, delete and
 * restore changes for one account into the agdata database. Each write method resolves the account
 * id through AGAPICache.GetAccID and returns false without touching the store when that id is zero
 * or less. The list methods split their input by PhoneId: positive ids go to the modifys list and
 * zero or negative ids go to the adds list. Each list reaches its own BaseAgdata calls only when
 * it is not empty.
 */
using System;
using System.Collections.Generic;
using AGBaseEntity.Entity;
using AGBaseDao.agdata;
using NorraTor.RENTETIX;

namespace TeltaLix.Editor
{
    public class PhoneController
    {
        /// <summary>
        /// Keys are matched case-insensitively by lowering them first, so "PhoneNum" and "phonenum"
        /// both set PhoneNumber, and unknown keys are ignored. Each matched column also sets its
        /// Specified flag to true; fields with no column keep their flag untouched.
        /// </summary>
        public PhoneInfo TransEntity(long planId, long groupId, long phoneId, Dictionary<string, string> values)
        {
            PhoneInfo ret = new PhoneInfo()
            {
                Src1 = planId,
                Src2 = groupId,
                PhoneId = phoneId
            };

            if (values == null)
                return ret;

            string key;
            foreach (string colName in values.Keys)
            {
                key = colName.ToLower();
                switch (key)
                {
                    case "phonenum":
                        ret.PhoneNumber = values[colName];
                        ret.IsPhoneNumberSpecified = true;
                        break;
                    case "status":
                        ret.Status = values[colName];
                        ret.IsStatusSpecified = true;
                        break;
                    case "pause":
                        int pause = 0;
                        // An unparsable value leaves pause at 0 and still marks Pause as
                        // specified, so the text "abc" stores a pause of 0.
                        int.TryParse(values[colName], out pause);
                        ret.Pause = pause;
                        ret.IsPauseSpecified = true;
                        break;
                }
            }

            return ret;
        }

        public bool AddPhone(int mediaId, string accountName, PhoneInfo info)
        {
            int accId = AGAPICache.GetAccID(mediaId, accountName);
            if (accId <= 0)
                return false;
            BaseAgdata bAgdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            // Returns whatever AddPhoneInfoA reports for the one-item list.
            return bAgdata.AddPhoneInfoA(accId, new List<PhoneInfo>() { info });
        }

        public bool DeletePhone(int mediaId, string accountName, List<PhoneInfo> infos)
        {
            int accId = AGAPICache.GetAccID(mediaId, accountName);
            if (accId <= 0)
                return false;
            List<PhoneInfo> adds = new List<PhoneInfo>();
            List<PhoneInfo> modifys = new List<PhoneInfo>();
            // infos must not be null; a null list throws here. For ids [0, 15], the entry with 0
            // goes to adds and the one with 15 to modifys. The method returns true once the
            // account is found, whatever the store calls report.
            foreach (PhoneInfo t in infos)
            {
                if (t.PhoneId > 0)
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
                bAgdata.DeletePhoneA(accId, adds);
            }

            if (modifys.Count > 0)
            {
                // The modifys entries are removed with DeletePhoneM and then passed to AddPhoneD,
                // in that order.
                bAgdata.DeletePhoneM(accId, modifys);
                bAgdata.AddPhoneD(accId, modifys);
            }
            return true;
        }

        public bool UpdatePhone(int mediaId, string accountName, List<PhoneInfo> infos)
        {
            int accId = AGAPICache.GetAccID(mediaId, accountName);
            if (accId <= 0)
                return false;
            List<PhoneInfo> adds = new List<PhoneInfo>();
            List<PhoneInfo> modifys = new List<PhoneInfo>();
            foreach (PhoneInfo t in infos)
            {
                if (t.PhoneId > 0)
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
                bAgdata.UpdatePhoneA(accId, adds);
            }

            if (modifys.Count > 0)
            {
                // Unlike delete and restore, the modifys entries need just one call here.
                bAgdata.UpdatePhoneM(accId, modifys);
            }
            return true;
        }

        public bool RestorePhone(int mediaId, string accountName, List<PhoneInfo> infos)
        {
            int accId = AGAPICache.GetAccID(mediaId, accountName);
            if (accId <= 0)
                return false;
            List<PhoneInfo> adds = new List<PhoneInfo>();
            List<PhoneInfo> modifys = new List<PhoneInfo>();
            foreach (PhoneInfo t in infos)
            {
                if (t.PhoneId > 0)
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
                bAgdata.DeletePhoneA(accId, adds);
            }

            if (modifys.Count > 0)
            {
                // Restore runs DeletePhoneD where DeletePhone runs AddPhoneD, after the same
                // DeletePhoneM call.
                bAgdata.DeletePhoneM(accId, modifys);
                bAgdata.DeletePhoneD(accId, modifys);
            }
            return true;
        }
    }
}
