/*
 * Turns editor idea edits into BaseAgdata writes. Each public write method first resolves an
 * account id with AGAPICache.GetAccID from the media id and account name, and writes nothing
 * unless that id is positive. AddIdea returns AddIdeaA's result. UpdateIdea, DeleteIdea and
 * RestoreIdea split their input on Src3: entries above zero go to the M calls and the rest to the
 * A calls, and these three return true on every path. TransEntity builds the IdeaInfo these
 * methods take from three ids and a loose name/value map. The class holds no fields, and every
 * call opens its own BaseAgdata.
 */
using System;
using System.Collections.Generic;

using AGBaseEntity;
using AGBaseDao.agdata;
using NorraTor.Common;
using NorraTor.RENTETIX;
using NorraTor.DataController;

namespace TeltaLix.Editor
{
    /// <summary>
    /// 编辑器创意管理器
    /// </summary>
    public class IdeaController
    {
        /// <summary>
        /// 添加创意
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="curAccname">当前账户名</param>
        /// <param name="ideaInfo">添加的创意</param>
        /// <returns></returns>
        public bool AddIdea(int mediaId, string curAccname, IdeaInfo ideaInfo)
        {
            // Stays false when the account id is not positive, so no write is attempted and the
            // caller gets false.
            bool res = false;
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            if (accId > 0)
            {
                // AddIdeaA takes a list, so the single idea is wrapped in a one-element list.
                List<IdeaInfo> infoList = new List<IdeaInfo>();
                infoList.Add(ideaInfo);
                BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                res = agData.AddIdeaA(accId, infoList);
            }

            return res;
        }
        /// <summary>
        /// 更新创意
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="curAccname">当前账户名</param>
        /// <param name="ideaInfos">更新的创意</param>
        /// <returns></returns>
        public bool UpdateIdea(int mediaId, string curAccname, List<IdeaInfo> ideaInfos)
        {
            // Starts and stays true on every path; neither an unresolved account nor the outcome
            // of the update calls changes it.
            bool res = true;
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            if (accId > 0)
            {
                List<IdeaInfo> yIdeaList = new List<IdeaInfo>();
                List<IdeaInfo> wIdeaList = new List<IdeaInfo>();

                // Src3 alone picks the target call. For example, ideas with Src3 of 0, 7 and -1
                // send 0 and -1 to yIdeaList and 7 to wIdeaList, so UpdateIdeaA gets two entries
                // and UpdateIdeaM gets one. A null ideaInfos throws here once the account id is
                // positive.
                foreach (IdeaInfo ideaInfo in ideaInfos)
                {
                    if (ideaInfo.Src3 > 0)
                    {
                        wIdeaList.Add(ideaInfo);
                    }
                    else
                    {
                        yIdeaList.Add(ideaInfo);
                    }
                }

                BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                // Each call runs only for a non-empty list, and the A call runs first. With no
                // try/catch, an exception from UpdateIdeaA propagates before UpdateIdeaM is
                // reached.
                if (yIdeaList.Count > 0)
                {
                    agData.UpdateIdeaA(accId, yIdeaList);
                }
                if (wIdeaList.Count > 0)
                {
                    agData.UpdateIdeaM(accId, wIdeaList);
                }
            }
            return res;
        }
        /// <summary>
        /// 删除创意
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="curAccname">当前账户名</param>
        /// <param name="ideaInfos">更新的创意</param>
        /// <returns></returns>
        public bool DeleteIdea(int mediaId, string curAccname, List<IdeaInfo> ideaInfos)
        {
            bool result = true;
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            if (accId > 0)
            {
                List<IdeaInfo> yIdeaInfoList = new List<IdeaInfo>();
                List<IdeaInfo> wIdeaInfoList = new List<IdeaInfo>();

                // Same Src3 split as UpdateIdea: Src3 above zero goes to wIdeaInfoList, and zero
                // or negative goes to yIdeaInfoList.
                foreach (IdeaInfo info in ideaInfos)
                {
                    if (info.Src3 > 0)
                    {
                        wIdeaInfoList.Add(info);
                    }
                    else
                    {
                        yIdeaInfoList.Add(info);
                    }
                }

                BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                if (yIdeaInfoList.Count > 0)
                {
                    agData.DeleteIdeaA(accId, yIdeaInfoList);
                }
                if (wIdeaInfoList.Count > 0)
                {
                    // For Src3-positive entries, the M delete is followed by AddIdeaD on the same
                    // list, while the A list gets only DeleteIdeaA.
                    agData.DeleteIdeaM(accId, wIdeaInfoList);
                    agData.AddIdeaD(accId, wIdeaInfoList);
                }
            }
            return result;
        }
        /// <summary>
        /// 恢复创意
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="curAccname">当前账户名</param>
        /// <param name="IdeaInfos">更新的创意</param>
        /// <returns></returns>
        public bool RestoreIdea(int mediaId, string curAccname, List<IdeaInfo> IdeaInfos)
        {
            bool result = true;
            int accId = AGAPICache.GetAccID(mediaId, curAccname);
            if (accId > 0)
            {
                List<IdeaInfo> yIdeaInfoList = new List<IdeaInfo>();
                List<IdeaInfo> wIdeaInfoList = new List<IdeaInfo>();

                foreach (IdeaInfo info in IdeaInfos)
                {
                    if (info.Src3 > 0)
                    {
                        wIdeaInfoList.Add(info);
                    }
                    else
                    {
                        yIdeaInfoList.Add(info);
                    }
                }

                BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                if (yIdeaInfoList.Count > 0)
                {
                    agData.DeleteIdeaA(accId, yIdeaInfoList);
                }
                if (wIdeaInfoList.Count > 0)
                {
                    // Same A and M deletes as DeleteIdea; here the second call on the
                    // Src3-positive list is DeleteIdeaD where DeleteIdea calls AddIdeaD.
                    agData.DeleteIdeaM(accId, wIdeaInfoList);
                    agData.DeleteIdeaD(accId, wIdeaInfoList);
                }
            }
            return result;
        }
        /// <summary>
        /// 转换创意实体
        /// </summary>
        /// <param name="src1">源1</param>
        /// <param name="src2">源2</param>
        /// <param name="src3">源3</param>
        /// <param name="ideaValues">所有字段值</param>
        /// <returns></returns>
        public IdeaInfo TransEntity(long src1, long src2, long src3, Dictionary<string, string> ideaValues)
        {
            // Src1, Src2 and Src3 are always copied from the arguments, even when ideaValues is
            // null. Src3 later decides which list the idea joins in the update, delete and restore
            // methods.
            IdeaInfo ideaInfo = new IdeaInfo();
            ideaInfo.Src1 = src1;
            ideaInfo.Src2 = src2;
            ideaInfo.Src3 = src3;

            if (ideaValues != null)
            {
                string proper = string.Empty;

                foreach (string key in ideaValues.Keys)
                {
                    // Keys are lowered before matching, so "URL" and "Url" both set Url. Keys
                    // outside the cases are ignored, and if two keys lower to the same name, the
                    // one enumerated later overwrites the first.
                    proper = key.ToLower();
                    switch (proper)
                    {
                        case "des3":
                            ideaInfo.Des3 = ideaValues[key];
                            break;
                        case "des4":
                            ideaInfo.Des4 = ideaValues[key];
                            break;
                        case "des5":
                            ideaInfo.Des5 = ideaValues[key];
                            break;
                        case "pause":
                            int pause = 0;
                            // An unparsable value leaves pause at 0 instead of failing: "abc"
                            // gives Pause 0, and "2" gives 2.
                            int.TryParse(ideaValues[key], out pause);
                            ideaInfo.Pause = pause;
                            break;
                        case "url":
                            ideaInfo.Url = ideaValues[key];
                            break;
                        case "displayurl":
                            ideaInfo.DisplayUrl = ideaValues[key];
                            break;
                        case "mobiledisplayurl":
                            ideaInfo.MobileDisplayUrl = ideaValues[key];
                            break;
                        case "mobiledestinationurl":
                            ideaInfo.MobileDestinationUrl = ideaValues[key];
                            break;
                    }
                }
            }

            // Only matched properties are assigned; the others keep what IdeaInfo's constructor
            // gives them.
            return ideaInfo;
        }

    }
}
