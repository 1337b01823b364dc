/*
 * Turns unit edits for one account into calls on the BaseAgdata data layer, after resolving the
 * account id from the media id and account name through AGAPICache.GetAccID. Units are sorted by
 * Src2: those with Src2 greater than zero go to the methods ending in M or D, and the rest go to
 * those ending in A. Deleting and restoring also build Keyword, Idea, Sublink, Image and Phone
 * records that carry only a unit's Src1 and Src2, so the related rows are removed along with the
 * units. Every method opens its own BaseAgdata, so no state is shared between calls. TransEntity
 * builds a UnitInfo from a loose key/value map.
 */
using System;
using System.Collections.Generic;

namespace TeltaLix.Editor
{
    public class UnitController
    {
        /// <summary>
        /// 修改推广组
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="list"></param>
        public void UpdateUnitM(int mediaId, string curAccname, List<AGBaseEntity.UnitInfo> list)
        {
            // The returned id is passed on without the greater-than-zero check that the other
            // methods use, so the whole list reaches AddUnitM whatever GetAccID returns.
            int curAccid = NorraTor.RENTETIX.AGAPICache.GetAccID(mediaId, curAccname);
            AGBaseDao.agdata.BaseAgdata _editorDal = new AGBaseDao.agdata.BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            // The list goes to AddUnitM as given, without the Src2 split that UpdateUnit performs.
            _editorDal.AddUnitM(curAccid, list);
        }

        /// <summary>
        /// 修改推广组
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="list"></param>
        public void UpdateUnitA(int mediaId, string curAccname, List<AGBaseEntity.UnitInfo> list)
        {
            int curAccid = NorraTor.RENTETIX.AGAPICache.GetAccID(mediaId, curAccname);
            AGBaseDao.agdata.BaseAgdata _editorDal = new AGBaseDao.agdata.BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            // Every unit goes through UpdateUnitA whatever its Src2, and as in UpdateUnitM the
            // account id is not checked.
            _editorDal.UpdateUnitA(curAccid, list);
        }

        public bool AddUnit(int mediaId, string curAccname, AGBaseEntity.UnitInfo ui)
        {
            bool result = false;
            int curAccid = NorraTor.RENTETIX.AGAPICache.GetAccID(mediaId, curAccname);
            // A non-positive id means the account was not resolved, and the method then returns
            // false without touching the database.
            if (curAccid > 0)
            {
                // AddUnitA takes a list, so the single unit is wrapped in a one-element list.
                List < AGBaseEntity.UnitInfo > lstUI=new List<AGBaseEntity.UnitInfo>();
                lstUI.Add(ui);
                
                AGBaseDao.agdata.BaseAgdata _editorDal = new AGBaseDao.agdata.BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            // This is the only bool-returning method here whose result comes from the data layer.
            result= _editorDal.AddUnitA(curAccid, lstUI);
                
            }
            return result;
        }

        public bool UpdateUnit(int mediaId, string curAccname, List<AGBaseEntity.UnitInfo> uiInfos)
        {
            // result is never changed, so the method returns true whether or not anything was
            // written, including when the account is unresolved or the list is null or empty.
            bool result = true;

            int curAccid = NorraTor.RENTETIX.AGAPICache.GetAccID(mediaId, curAccname);
            if (curAccid > 0 && uiInfos != null && uiInfos.Count > 0)
            {
                List<AGBaseEntity.UnitInfo> uiTInfos = new List<AGBaseEntity.UnitInfo>();
                List<AGBaseEntity.UnitInfo> uiMInfos = new List<AGBaseEntity.UnitInfo>();

                foreach (AGBaseEntity.UnitInfo ui in uiInfos)
                {
                    // The split decides the write path: a unit with Src2 = 5 is handed to
                    // AddUnitM, while one with Src2 = 0 is updated through UpdateUnitA.
                    if (ui.Src2 > 0)
                    {
                        uiMInfos.Add(ui);
                    }
                    else
                    {
                        uiTInfos.Add(ui);
                    }
                }

                AGBaseDao.agdata.BaseAgdata _editorDal = new AGBaseDao.agdata.BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
                // Each batch call is made only when its partition is non-empty, so a list holding
                // only Src2 > 0 units never reaches UpdateUnitA.
                if (uiTInfos.Count > 0)
                {
                    _editorDal.UpdateUnitA(curAccid, uiTInfos);
                }

                if (uiMInfos.Count > 0)
                {
                    _editorDal.AddUnitM(curAccid, uiMInfos);
                }
                return result;
            }
            else
                return result;
        }
        
        public bool DeleteUnit(int mediaId, string curAccname, List<AGBaseEntity.UnitInfo> uiInfos)
        {
            // result stays true whenever the method returns normally. Only curAccid is checked
            // before the loop, so an empty list still reaches the related-record deletes with
            // empty lists.
            bool result = true;
            
            int curAccid = NorraTor.RENTETIX.AGAPICache.GetAccID(mediaId, curAccname);
            if (curAccid > 0)            
            {
                List<AGBaseEntity.UnitInfo> uiTInfos = new List<AGBaseEntity.UnitInfo>();
                List<AGBaseEntity.UnitInfo> uiMInfos = new List<AGBaseEntity.UnitInfo>();

                List<AGBaseEntity.KeywordInfo> uiWInfos = new List<AGBaseEntity.KeywordInfo>();
                List<AGBaseEntity.IdeaInfo> uiIInfos = new List<AGBaseEntity.IdeaInfo>();
                List<AGBaseEntity.SublinkInfo> uiLInfos = new List<AGBaseEntity.SublinkInfo>();
                List<AGBaseEntity.Entity.ImageInfo> uiPInfos = new List<AGBaseEntity.Entity.ImageInfo>();
                List<AGBaseEntity.Entity.PhoneInfo> uiCInfos = new List<AGBaseEntity.Entity.PhoneInfo>();

                foreach (AGBaseEntity.UnitInfo ui in uiInfos)
                {
                    if (ui.Src2 > 0)
                    {
                        uiMInfos.Add(ui);
                    }
                    else
                    {
                        uiTInfos.Add(ui);
                    }


                    // A stub of each related kind is built for every unit, whichever partition it
                    // joins, and Src1 and Src2 are the only fields set on it.
                    AGBaseEntity.KeywordInfo uiW = new AGBaseEntity.KeywordInfo();
                    uiW.Src1 = ui.Src1;
                    uiW.Src2 = ui.Src2;
                    uiWInfos.Add(uiW);

                    AGBaseEntity.IdeaInfo uiI = new AGBaseEntity.IdeaInfo();
                    uiI.Src1 = ui.Src1;
                    uiI.Src2 = ui.Src2;
                    uiIInfos.Add(uiI);

                    AGBaseEntity.SublinkInfo uiL = new AGBaseEntity.SublinkInfo();
                    uiL.Src1 = ui.Src1;
                    uiL.Src2 = ui.Src2;
                    uiLInfos.Add(uiL);

                    AGBaseEntity.Entity.ImageInfo uiP = new AGBaseEntity.Entity.ImageInfo();
                    uiP.Src1 = ui.Src1;
                    uiP.Src2 = ui.Src2;
                    uiPInfos.Add(uiP);

                    AGBaseEntity.Entity.PhoneInfo uiC = new AGBaseEntity.Entity.PhoneInfo();
                    uiC.Src1 = ui.Src1;
                    uiC.Src2 = ui.Src2;
                    uiCInfos.Add(uiC);
                }

                AGBaseDao.agdata.BaseAgdata _editorDal = new AGBaseDao.agdata.BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
                // Unit rows are removed per partition first, and the related-record deletes for
                // all units follow after both.
                if (uiTInfos.Count > 0)
                {
                    // Units with Src2 of zero or less are removed only through DeleteUnitA.
                    _editorDal.DeleteUnitA(curAccid, uiTInfos);                    
                }

                if (uiMInfos.Count > 0)
                {
                    // For Src2 > 0 units the same list is passed first to DeleteUnitM and then to
                    // AddUnitD, while RestoreUnit pairs DeleteUnitM with DeleteUnitD for such
                    // units.
                    _editorDal.DeleteUnitM(curAccid, uiMInfos);
                    _editorDal.AddUnitD(curAccid, uiMInfos);
                }

                //<以下处理关联关系>
                _editorDal.DeleteKeywordA(curAccid, uiWInfos);
                _editorDal.DeleteIdeaA(curAccid, uiIInfos);
                _editorDal.DeleteSubLinkA(curAccid, uiLInfos);
                _editorDal.DeleteImageA(curAccid, uiPInfos);
                _editorDal.DeletePhoneA(curAccid, uiCInfos);
            }
            return result;
        }

        public bool RestoreUnit(int mediaId, string curAccname, List<AGBaseEntity.UnitInfo> uiInfos)
        {
            // Like DeleteUnit, this returns true whenever it returns normally.
            bool result = true;

            int curAccid = NorraTor.RENTETIX.AGAPICache.GetAccID(mediaId, curAccname);
            if (curAccid > 0)
            {
                List<AGBaseEntity.UnitInfo> uiTInfos = new List<AGBaseEntity.UnitInfo>();
                List<AGBaseEntity.UnitInfo> uiMInfos = new List<AGBaseEntity.UnitInfo>();
                
                List<AGBaseEntity.KeywordInfo> uiWInfos = new List<AGBaseEntity.KeywordInfo>();
                List<AGBaseEntity.IdeaInfo> uiIInfos = new List<AGBaseEntity.IdeaInfo>();
                List<AGBaseEntity.SublinkInfo> uiLInfos = new List<AGBaseEntity.SublinkInfo>();
                List<AGBaseEntity.Entity.ImageInfo> uiPInfos = new List<AGBaseEntity.Entity.ImageInfo>();
                List<AGBaseEntity.Entity.PhoneInfo> uiCInfos = new List<AGBaseEntity.Entity.PhoneInfo>();

                foreach (AGBaseEntity.UnitInfo ui in uiInfos)
                {
                   // Unlike DeleteUnit, this builds related-record stubs only for units with Src2
                   // of zero or less. Units with Src2 > 0 get no keyword, idea, sublink, image or
                   // phone deletes here.
                   if(ui.Src2>0)
                   {
                       uiMInfos.Add(ui);
                   }
                   else
                   {
                       uiTInfos.Add(ui);

                       AGBaseEntity.KeywordInfo uiW = new AGBaseEntity.KeywordInfo();
                       uiW.Src1 = ui.Src1;
                       uiW.Src2 = ui.Src2;
                       uiWInfos.Add(uiW);

                       AGBaseEntity.IdeaInfo uiI = new AGBaseEntity.IdeaInfo();
                       uiI.Src1 = ui.Src1;
                       uiI.Src2 = ui.Src2;
                       uiIInfos.Add(uiI);

                       AGBaseEntity.SublinkInfo uiL = new AGBaseEntity.SublinkInfo();
                       uiL.Src1 = ui.Src1;
                       uiL.Src2 = ui.Src2;
                       uiLInfos.Add(uiL);

                       AGBaseEntity.Entity.ImageInfo uiP = new AGBaseEntity.Entity.ImageInfo();
                       uiP.Src1 = ui.Src1;
                       uiP.Src2 = ui.Src2;
                       uiPInfos.Add(uiP);

                       AGBaseEntity.Entity.PhoneInfo uiC = new AGBaseEntity.Entity.PhoneInfo();
                       uiC.Src1 = ui.Src1;
                       uiC.Src2 = ui.Src2;
                       uiCInfos.Add(uiC);
                   }
                }

                AGBaseDao.agdata.BaseAgdata _editorDal = new AGBaseDao.agdata.BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
                // For Src2 <= 0 units, the unit rows and their related rows are all deleted
                // through the A methods, and only when at least one such unit exists.
                if (uiTInfos.Count > 0)
                {
                    _editorDal.DeleteUnitA(curAccid, uiTInfos);
                    _editorDal.DeleteKeywordA(curAccid, uiWInfos);
                    _editorDal.DeleteIdeaA(curAccid, uiIInfos);
                    _editorDal.DeleteSubLinkA(curAccid, uiLInfos);
                    _editorDal.DeleteImageA(curAccid, uiPInfos);
                    _editorDal.DeletePhoneA(curAccid, uiCInfos);
                }

                if (uiMInfos.Count > 0)
                {
                    // For Src2 > 0 units the same list goes to DeleteUnitM and then DeleteUnitD,
                    // where DeleteUnit followed DeleteUnitM with AddUnitD.
                    _editorDal.DeleteUnitM(curAccid, uiMInfos);
                    _editorDal.DeleteUnitD(curAccid, uiMInfos);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a UnitInfo from the given Src1 and Src2 and a map of field names to string
        /// values. With a null map, only Src1 and Src2 are set.
        /// </summary>
        public AGBaseEntity.UnitInfo TransEntity(long src1, long src2, Dictionary<string, string> unitValues)
        {
            AGBaseEntity.UnitInfo result = new AGBaseEntity.UnitInfo();
            result.Src1 = src1;
            result.Src2 = src2;

            if (unitValues != null)
            {
                string key = string.Empty;
                foreach (string item in unitValues.Keys)
                {
                    // Keys are lowered before matching, so "MaxPrice" and "maxprice" both set
                    // MaxPrice. If the map holds two keys that differ only in case, the one
                    // enumerated last wins.
                    key = item.ToLower();
                    switch (key)
                    {
                        // Des2, both negative-word fields and Status are copied as given, with no
                        // trimming or validation.
                        case "des2":
                            result.Des2 = unitValues[item];
                            break;
                        case "maxprice":
                            double maxp=0;
                            // A value that fails to parse leaves 0, so "abc" yields MaxPrice 0
                            // while "1.5" yields 1.5. The parse uses the current culture, which
                            // decides the decimal separator.
                            double.TryParse(unitValues[item], out maxp);
                            result.MaxPrice =maxp;
                            break;
                        case "pause":
                            int temp = 0;
                            // Pause is parsed the same way: "1" gives 1, while "yes" or "1.0"
                            // gives 0.
                            int.TryParse(unitValues[item], out temp);
                            result.Pause = temp;
                            break;
                        case "negativewords":
                            result.NegativeWords =unitValues[item];
                            break;
                        case "exactnegativewords":
                            result.ExactNegativeWords =unitValues[item];
                            break;
                        case "status":
                            result.Status = unitValues[item];
                            break;
                        // Keys not listed above are silently ignored, so a misspelled field name
                        // leaves its property at the default.
                        default: 
                            break;
                    }
                }
            }

            return result;
        }
    }
}
