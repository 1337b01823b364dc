/*
 * Builds PlanInfo entities from edited column values and records plan adds, updates, deletes and
 * restores for one account in the agdata database. The list methods split plans on Src1: a
 * positive Src1 goes to modifys and zero or less to adds, and each list reaches its own BaseAgdata
 * calls only when non-empty. Delete and restore also reach every child kind (units, keywords,
 * ideas, sublinks, images, phones) by building one stub per plan that carries only the plan's Src1
 * and handing those stubs to the child delete calls. Every method that writes resolves the account
 * through AGAPICache.GetAccID first.
 */
using System;
using System.Collections.Generic;
using NorraTor.RENTETIX;
using AGBaseDao.agdata;
using AGBaseEntity;

namespace TeltaLix.Editor
{
    /// <summary>
    /// Has no fields; every method creates its own BaseAgdata, so instances keep no state between
    /// calls.
    /// </summary>
    public class PlanController
    {
        /// <summary>
        /// Returns false when the account id is zero or less; otherwise returns AddPlanA's result
        /// for a one-item list holding pi.
        /// </summary>
        public bool AddPlan(int mediaId, string accName, PlanInfo pi)
        {
            bool success = false;
            int accId = AGAPICache.GetAccID(mediaId, accName);
            if (accId > 0)
            {
                List<PlanInfo> addOList = new List<PlanInfo>();
                addOList.Add(pi);
                BaseAgdata bagdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
                success = bagdata.AddPlanA(accId, addOList);
            }

            return success;
        }

        /// <summary>
        /// Plans with a positive Src1 are sent to AddPlanM and the rest to UpdatePlanA. pilist must
        /// not be null when the account is found. The returned value is the initial true; the store
        /// calls' results are not read.
        /// </summary>
        public bool UpdatePlan(int mediaId, string accName, List<PlanInfo> pilist)
        {
            bool success = true;
            int accId = AGAPICache.GetAccID(mediaId, accName);
            if (accId > 0)
            {
                List<PlanInfo> addslist = new List<PlanInfo>();
                List<PlanInfo> modifiyslist = new List<PlanInfo>();
                foreach (PlanInfo pi in pilist)
                {
                     // For pilist Src1 values [0, 4], the plan with 0 goes to UpdatePlanA and the
                     // plan with 4 to AddPlanM.
                     if(pi.Src1>0)
                         modifiyslist.Add(pi);
                     else
                         addslist.Add(pi);
                }
                BaseAgdata bagdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
                if (addslist.Count>0)
                     bagdata.UpdatePlanA(accId, addslist);
                if (modifiyslist.Count > 0)
                {
                    bagdata.AddPlanM(accId, modifiyslist);
                }
                            
            }

            return success;
        }

        public bool DeletePlan(int mediaId, string accName, List<PlanInfo> pilist)
        {
            bool success = true;
            int accId = AGAPICache.GetAccID(mediaId, accName);
            if (accId > 0)
            {
                List<PlanInfo> adds = new List<PlanInfo>();
                List<PlanInfo> modifys = new List<PlanInfo>();
                List<UnitInfo> delUnitlist = new List<UnitInfo>();
                List<KeywordInfo> delKeywordlist = new List<KeywordInfo>();
                List<IdeaInfo> delIdealist = new List<IdeaInfo>();
                List<SublinkInfo> delSublist = new List<SublinkInfo>();
                List<AGBaseEntity.Entity.ImageInfo> delImagelist = new List<AGBaseEntity.Entity.ImageInfo>();
                List<AGBaseEntity.Entity.PhoneInfo> delPhonelist = new List<AGBaseEntity.Entity.PhoneInfo>();
                UnitInfo delUnit;
                KeywordInfo delKeyword;
                IdeaInfo delIdea;
                SublinkInfo delSublink;
                AGBaseEntity.Entity.ImageInfo delImage;
                AGBaseEntity.Entity.PhoneInfo delPhone;

                foreach (PlanInfo pi in pilist)
                {
                    if (pi.Src1 > 0)
                        modifys.Add(pi);
                    else 
                    {
                        adds.Add(pi);
                    }

                    // Each plan yields six stub children whose only set field is Src1; a plan with
                    // Src1 7 produces a UnitInfo, KeywordInfo, IdeaInfo, SublinkInfo, ImageInfo
                    // and PhoneInfo each holding Src1 7. Stubs are built for every plan, whether
                    // its Src1 is positive or not.
                    delUnit = new UnitInfo();
                    delUnit.Src1 = pi.Src1;
                    delUnitlist.Add(delUnit);
                    delKeyword = new KeywordInfo();
                    delKeyword.Src1 = pi.Src1;
                    delKeywordlist.Add(delKeyword);
                    delIdea = new IdeaInfo();
                    delIdea.Src1 = pi.Src1;
                    delIdealist.Add(delIdea);
                    delSublink = new SublinkInfo();
                    delSublink.Src1 = pi.Src1;
                    delSublist.Add(delSublink);
                    delImage = new AGBaseEntity.Entity.ImageInfo();
                    delImage.Src1 = pi.Src1;
                    delImagelist.Add(delImage);
                    delPhone = new AGBaseEntity.Entity.PhoneInfo();
                    delPhone.Src1 = pi.Src1;
                    delPhonelist.Add(delPhone);
                }
                // The DAO is constructed fresh for this call from the DB_AGDATA and DB_PASSWORD
                // constants; no connection object is kept on the controller.
                BaseAgdata bagdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
                if (adds.Count > 0)
                {
                    bagdata.DeletePlanA(accId, adds);
                }

                // Positive-Src1 plans are first removed with DeletePlanM and then passed to
                // AddPlanD.
                if (modifys.Count > 0)
                {
                    bagdata.DeletePlanM(accId, modifys);
                    bagdata.AddPlanD(accId, modifys);
                }

                // The six child deletes run after the plan calls, on every call where the account
                // is found, even when pilist is empty, in which case they receive empty lists.
                bagdata.DeleteUnitA(accId, delUnitlist);
                bagdata.DeleteKeywordA(accId, delKeywordlist);
                bagdata.DeleteIdeaA(accId, delIdealist);

                bagdata.DeleteSubLinkA(accId, delSublist);
                bagdata.DeleteImageA(accId, delImagelist);
                bagdata.DeletePhoneA(accId, delPhonelist);
            }

            return success;
        }

        /// <summary>
        /// Same split and stub building as DeletePlan, but positive-Src1 plans get DeletePlanD
        /// rather than AddPlanD, and the child deletes run only inside the adds branch.
        /// </summary>
        public bool RestorePlan(int mediaId, string accName, List<PlanInfo> pilist)
        {
            bool success = true;
            int accId = AGAPICache.GetAccID(mediaId, accName);
            if (accId > 0)
            {
                List<PlanInfo> adds = new List<PlanInfo>();
                List<PlanInfo> modifys = new List<PlanInfo>();
                List<UnitInfo> delUnitlist = new List<UnitInfo>();
                List<KeywordInfo> delKeywordlist = new List<KeywordInfo>();
                List<IdeaInfo> delIdealist = new List<IdeaInfo>();
                List<SublinkInfo> delSublist = new List<SublinkInfo>();
                List<AGBaseEntity.Entity.ImageInfo> delImagelist = new List<AGBaseEntity.Entity.ImageInfo>();
                List<AGBaseEntity.Entity.PhoneInfo> delPhonelist = new List<AGBaseEntity.Entity.PhoneInfo>();
                UnitInfo delUnit;
                KeywordInfo delKeyword;
                IdeaInfo delIdea;
                SublinkInfo delSublink;
                AGBaseEntity.Entity.ImageInfo delImage;
                AGBaseEntity.Entity.PhoneInfo delPhone;

                foreach (PlanInfo pi in pilist)
                {
                    if (pi.Src1 > 0)
                        modifys.Add(pi);
                    else 
                    {
                        adds.Add(pi);
                    }

                    delUnit = new UnitInfo();
                    delUnit.Src1 = pi.Src1;
                    delUnitlist.Add(delUnit);
                    delKeyword = new KeywordInfo();
                    delKeyword.Src1 = pi.Src1;
                    delKeywordlist.Add(delKeyword);
                    delIdea = new IdeaInfo();
                    delIdea.Src1 = pi.Src1;
                    delIdealist.Add(delIdea);
                    delSublink = new SublinkInfo();
                    delSublink.Src1 = pi.Src1;
                    delSublist.Add(delSublink);
                    delImage = new AGBaseEntity.Entity.ImageInfo();
                    delImage.Src1 = pi.Src1;
                    delImagelist.Add(delImage);
                    delPhone = new AGBaseEntity.Entity.PhoneInfo();
                    delPhone.Src1 = pi.Src1;
                    delPhonelist.Add(delPhone);
                }

                BaseAgdata bagdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
                // Child deletes run only when at least one plan has Src1 of zero or less, yet the
                // stub lists hold entries for every plan, so a mixed list such as Src1 [0, 9] also
                // sends stubs with Src1 9 to the child deletes. A list of only positive-Src1 plans
                // triggers no child deletes.
                if (adds.Count > 0)
                {
                    bagdata.DeletePlanA(accId, adds);
                    bagdata.DeleteUnitA(accId, delUnitlist);
                    bagdata.DeleteKeywordA(accId, delKeywordlist);
                    bagdata.DeleteIdeaA(accId, delIdealist);
                    bagdata.DeleteSubLinkA(accId, delSublist);
                    bagdata.DeleteImageA(accId, delImagelist);
                    bagdata.DeletePhoneA(accId, delPhonelist);
                }

                if (modifys.Count > 0)
                {
                    bagdata.DeletePlanM(accId, modifys);
                    bagdata.DeletePlanD(accId, modifys);
                }
            }

            return success;
        }

        /// <summary>
        /// Maps column names to PlanInfo fields with case-sensitive matching, unlike the phone and
        /// sublink converters, which lower keys first; a key "Budget" is ignored here. Unknown keys
        /// are ignored, and a null columndic gives a plan with only Src1 set.
        /// </summary>
        public PlanInfo NewPlanInfoOBJ(long src1, Dictionary<string, string> columndic)
        {
            PlanInfo planInfo = new PlanInfo();
            planInfo.Src1 = src1;
            if (columndic != null)
            {

                foreach (string s in columndic.Keys)
                {
                    switch (s)
                    {
                        case "des1":
                            planInfo.Des1 = columndic[s];
                            break;
                        case "budget":
                            // Numeric fields use TryParse, so unparsable text leaves 0: a budget
                            // of "12.5" gives 12.5, while "n/a" gives 0. This double.TryParse
                            // overload reads the number in the current culture's format.
                            double budget = 0;
                            double.TryParse(columndic[s], out budget);
                            planInfo.Budget = budget;
                            break;
                        case "pause":
                            int pause = 0;
                            int.TryParse(columndic[s], out pause);
                            planInfo.Pause = pause;

                            break;
                        case "negativeWords":
                            planInfo.NegativeWords = columndic[s];
                            break;
                        case "exactNegativeWords":
                            planInfo.ExactNegativeWords = columndic[s];
                            break;
                        case "excludeIp":
                            planInfo.ExcludeIp = columndic[s];
                            break;
                        case "regionTarget":
                            planInfo.RegionTarget = columndic[s];
                            break;
                        case "schedule":
                            planInfo.Schedule = columndic[s];
                            break;
                        case "device":
                            int device = 0;
                            int.TryParse(columndic[s], out device);
                            planInfo.Device = device;
                            break;
                        case "priceRatio":
                            double ratio = 0;
                            double.TryParse(columndic[s], out ratio);
                            planInfo.PriceRatio = ratio;
                            break;
                        case "showProb":
                            int prob = 0;
                            int.TryParse(columndic[s], out prob);
                            planInfo.ShowProb = prob;
                            break;
                        case "budgetOffLineTime":
                            planInfo.BudgetOffLineTime = columndic[s];
                            break;
                        case "beginTime":
                            // A failed DateTime.TryParse sets its output to DateTime.MinValue, so
                            // unreadable text gives MinValue for BeginTime and EndTime.
                            DateTime begin = DateTime.MinValue;
                            DateTime.TryParse(columndic[s], out begin);
                            planInfo.BeginTime = begin;
                            break;
                        case "endTime":
                            DateTime end = DateTime.MinValue;
                            DateTime.TryParse(columndic[s], out end);
                            planInfo.EndTime = end;
                            break;
                        case "searchIntention":
                            // Only the exact text "0" gives 0; any other value, such as "1", "2"
                            // or "no", gives 1. This is the one plan column that also sets a
                            // Specified flag.
                            planInfo.SearchIntetion = (columndic[s] == "0") ? 0 : 1;
                            planInfo.IsSearchIntentionSpecified = true;
                            break;

                    }                
                }
            
            }

            return planInfo;

        }

        /// <summary>
        /// Writes the given list through AddPlanM without the split used by UpdatePlan and without
        /// checking the account id, so whatever GetAccID returns, including zero or less, is passed
        /// on.
        /// </summary>
        public void UpdatePlanM(int mediaId, string accname, List<PlanInfo> updatesOList)
        {
            int accid = AGAPICache.GetAccID(mediaId, accname);
            BaseAgdata bagdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            bagdata.AddPlanM(accid, updatesOList);
        }

        /// <summary>
        /// Same pattern as UpdatePlanM, but forwards the list unchanged to UpdatePlanA.
        /// </summary>
        public void UpdatePlanA(int mediaId, string accname, List<PlanInfo> updateAList)
        {
            int accid = AGAPICache.GetAccID(mediaId, accname);
            BaseAgdata bagdata = new BaseAgdata(NorraTor.Common.Const.DB_AGDATA, NorraTor.Common.Const.DB_PASSWORD);
            bagdata.UpdatePlanA(accid, updateAList);
        }
    }
}
