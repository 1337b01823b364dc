/*
 * Turns a media id and account name into a working AGAPI instance and keeps it in per-process
 * caches. Account details come from the current user's account list, which is indexed once into
 * accInfoDic by media and by trimmed, lowercased name. The supported media come from MediaList,
 * which is fixed by the registered product name. GetAPIPro first checks the cache of working APIs,
 * then the record of failed accounts; otherwise it authenticates a new AGAPI, moving through
 * proxies until one reports quota, and caches the result. ClearAPIsCache drops all three caches so
 * that later calls rebuild them.
 */
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;
using System;
using System.Collections.Generic;
using NorraTor.Common;
namespace NorraTor.RENTETIX
{
    public class AGAPICache
    {
        /// <summary>
        /// GetAPIPro holds this lock for its whole check-then-create step, so two callers asking
        /// for the same account get the same cached AGAPI instead of each building one.
        /// </summary>
        private static object _lock = new object();
        /// <summary>
        /// Maps media id to account name to an AGAPI that passed authentication with positive
        /// quota. The account name is used exactly as the caller passed it, so "Shop" and "shop"
        /// get separate entries that resolve to the same account.
        /// </summary>
        private static Dictionary<int, Dictionary<string, AGAPI>> agAPIs = new Dictionary<int, Dictionary<string, AGAPI>>();
        /// <summary>
        /// Holds failure messages keyed "seId|accName", for example "2|shop". Once a key is here,
        /// GetAPIPro returns null with the stored message and does not authenticate again.
        /// </summary>
        private static Dictionary<string, string> ignoreAGAPIs = new Dictionary<string, string>();
        /// <summary>
        /// Stays null until InitAccInfoDic can read a non-null account list. It maps media id to
        /// trimmed, lowercased account name to that account's info.
        /// </summary>
        private static Dictionary<int, Dictionary<string, ZallaBexInfo>> accInfoDic = null;
        /// <summary>
        /// 在精简版中不需要
        /// </summary>
        private static bool needSecureLogin = true;
        /// <summary>
        /// 在精简版中不需要
        /// </summary>
        public static bool NeedSecureLogin
        {
            // When set to false, GetAPIPro skips SetSessionId and calls GetAccountInfo right after
            // SetAuthHead.
            get
            {
                return needSecureLogin;
            }
            set
            {
                needSecureLogin = value;
            }
        }

        #region 公开方法

        /// <summary>
        /// 验证账户
        /// </summary>
        /// <param name="seId">媒体ID</param>
        /// <param name="accName">账户名</param>
        /// <returns></returns>
        public static bool AccountValidate(int seId, string accName)
        {
            string msg = string.Empty;
            return AccountValidate(seId, accName, ref msg);
        }

        /// <summary>
        /// 验证账户
        /// </summary>
        /// <param name="seId">媒体ID</param>
        /// <param name="accName">账户名</param>
        /// <param name="msg">返回错误信息</param>
        /// <returns></returns>
        public static bool AccountValidate(int seId, string accName, ref string msg)
        {
            // The placeholder prompt text is treated the same as an empty name, so no lookup or
            // authentication is tried.
            if (string.IsNullOrEmpty(accName) || accName == "请选择账户")
            {
                msg = "请选择帐户！";
                return false;
            }
            //APIPro 为APi主体，如果不为null，也就意味着AccountInfo等也不为空(AccountInfo并未赋值了)
            AGAPI APIPro = GetAPIPro(seId, accName, ref msg);
            // Success means GetAPIPro either found an API in the cache or built one that reported
            // quota. On a cache hit, msg is left as it came in.
            if (APIPro == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Scans the current user's account list directly rather than accInfoDic, so it also finds
        /// accounts whose media the index filters out. Returns "" when the list is null or nothing
        /// matches.
        /// </summary>
        public static string GetAccName(int accid)
        {
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo == null) return "";
            for (int i = 0; i < UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Count; i++)
            {
                if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Accid == accid)
                {
                    return UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Accname;
                }
            }
            return "";
        }

        /// <summary>
        /// 获取AccId，如果不存在则返回-1
        /// </summary>
        /// <param name="seId">媒体ID</param>
        /// <param name="accName">账户名</param>
        /// <returns></returns>
        public static int GetAccID(int seId,string accName)
        {
            InitAccInfoDic();
            if (accInfoDic==null) return -1;
            // Trimmed and lowercased to match the keys InitAccInfoDic stores. For example, " Shop
            // " looks up "shop".
            accName = accName.Trim().ToLower();
            if (accInfoDic.ContainsKey(seId))
            {
                if (accInfoDic[seId].ContainsKey(accName))
                {
                    return accInfoDic[seId][accName].Accid;
                }
            }
            return -1;
        }

        /// <summary>
        /// 获取AccId：账户名在任一媒体下的账户，如果不存在则返回-1
        /// </summary>
        public static int GetAccID(string accName)
        {
            // When no media holds the name, -1 is passed on as the media id.
            return GetAccID(GetMediaIdByAccName(accName), accName);
        }

        /// <summary>
        /// The media of the user's account of that name (the first media of MediaList holding
        /// it), or -1.
        /// </summary>
        private static int GetMediaIdByAccName(string accName)
        {
            InitAccInfoDic();
            if (accInfoDic == null || accName == null) return -1;
            string name = accName.Trim().ToLower();
            // Walks MediaList in its stored order, so a name held under several media resolves to
            // the first one listed. InitAccInfoDic has already built MediaList by this point.
            foreach (int seId in MediaList)
            {
                if (accInfoDic.ContainsKey(seId) && accInfoDic[seId].ContainsKey(name)) return seId;
            }
            return -1;
        }

        /// <summary>
        /// 清空账户缓存
        /// </summary>
        public static void ClearAPIsCache()
        {
            // Lets each cached API clear its own service cache before the dictionaries are
            // replaced. MediaList is kept, because it depends only on the registered name.
            foreach (int key in agAPIs.Keys)
            {
                foreach (AGAPI api in agAPIs[key].Values)
                {
                    api.clService.ClearCache();
                }
            }
            agAPIs = new Dictionary<int, Dictionary<string, AGAPI>>();
            ignoreAGAPIs = new Dictionary<string, string>();
            accInfoDic = null;
        }
        #endregion 

        #region 私有方法


        /// <summary>
        /// 通过媒体Id和账户名获取API实例
        /// </summary>
        /// <param name="seId">媒体Id</param>
        /// <param name="accName">账户名</param>
        /// <returns>没有找到匹配的API实例则返回null</returns>
        public static AGAPI GetAPIPro(int seId, string accName, ref string msg)
        {

            // Known results come first. A cached working API is returned as is, and a recorded
            // failure returns its stored message without contacting the service.
            lock (_lock)
            {
                #region 判断已经存在的API实例

                if (agAPIs.ContainsKey(seId) && agAPIs[seId].ContainsKey(accName))
                {
                    return agAPIs[seId][accName];
                }
                else if (ignoreAGAPIs.ContainsKey(seId + "|" + accName))
                {
                    msg = ignoreAGAPIs[seId + "|" + accName];
                    return null;
                }
                #endregion

                // MediaList is built on first use (the program's first download comes here first).
                InitMediaList();
                // A media outside MediaList gets the unsupported-media message. That message is
                // not stored in ignoreAGAPIs, so the next call checks again.
                if (MediaList.Contains(seId))
                {
                    #region 创建AGAPI实例

                    ZallaBexInfo accInfo = null;
                    // CheckAccount matches the name trimmed and lowercased, while the caches below
                    // key on accName exactly as passed.
                    if (CheckAccount(seId, accName, out accInfo))
                    {
                        AGAPI api1024 = null;
                        AGAPI agapi = new AGAPI();
                        //当最后一个代理返回认证失败时
                        while (true)
                        {
                            #region 设置 Session Id

                            // Each pass of the loop rebuilds the auth header from the same account
                            // info before trying the session and the account query again.
                            agapi.SetAuthHead(accInfo);

                            if (needSecureLogin)
                                agapi.SetSessionId(ref msg);

                            #endregion

                            #region SEAccountInfo 初始化

                            //仅在配额足够时才返回
                            SEAccountInfo apiAccInfo = null;
                            // msg must be empty on entry, because any non-empty value here is
                            // treated as a session failure. The public overloads pass string.Empty
                            // for this reason.
                            if (string.IsNullOrEmpty(msg))
                            {
                                //检查API 是否验证通过
                                apiAccInfo = agapi.GetAccountInfo(ref msg);
                            }
                            else
                            {
                                msg = String.Format("账户{0}验证失败，失败原因：【{1}】", accInfo.Accname, msg);
                                #region 更新ingoreAGAPIs


                                // The failure is recorded permanently until ClearAPIsCache runs,
                                // so later calls for this key return the message at once.
                                if (!ignoreAGAPIs.ContainsKey(seId + "|" + accName))
                                {
                                    ignoreAGAPIs.Add(seId + "|" + accName, msg);
                                }
                                else
                                {
                                    ignoreAGAPIs[seId + "|" + accName] = msg;
                                }

                                #endregion
                                // Leaving here with api1024 still null makes the method return
                                // null with the formatted message.
                                break;
                            }

                            #endregion

                            //推广评估版不处理，直接break
                            if (apiAccInfo == null || ((SEAccountInfoBaiduV2)apiAccInfo).Rquota <= 0)
                            {
                                // For SE 3, a missing account or zero quota returns null at once.
                                // Neither the cache nor ignoreAGAPIs is updated, so the next call
                                // tries again.
                                if (agapi.SE == 3)
                                {
                                    return null;
                                }
                                if (api1024 == null && apiAccInfo != null && ((SEAccountInfoBaiduV2)apiAccInfo).Rquota > 0)
                                {
                                    api1024 = agapi;
                                    CLLog.Debug(String.Format("account:{0}---rquota:{1}", accInfo.Accname, ((SEAccountInfoBaiduV2)apiAccInfo).Rquota));
                                }

                                #region 选择代理
                                // Advances to the next proxy. GetNextProxy's result is only tested
                                // for null, and a non-null result clears msg so the retry does not
                                // take the failure branch.
                                agapi.NextProxyIndex = agapi.NextProxyIndex + 1;
                                ZallaBexInfo temp = agapi.GetNextProxy(accInfo);
                                //不存在可用的AGProxy的时候break;
                                if (temp == null)
                                {
                                    // When the proxies run out, the loop ends without recording a
                                    // failure, so the account is retried on a later call.
                                    break;
                                }
                                else
                                {
                                    //清空错误信息
                                    msg = string.Empty;
                                }
                                #endregion
                            }
                            else
                            {
                                // Positive quota ends the search. The open domains and user id
                                // from the account query are copied onto the API before it is
                                // cached.
                                api1024 = agapi;
                                api1024.OpenDomains = ((SEAccountInfoBaiduV2)apiAccInfo).OpenDomains;
                                api1024.AccLevelUserId = ((SEAccountInfoBaiduV2)apiAccInfo).Userid;
                                CLLog.Debug(String.Format("account:{0}---rquota:{1}", accInfo.Accname, ((SEAccountInfoBaiduV2)apiAccInfo).Rquota));
                                break;
                            }
                        }
                        #region 添加到API实例缓存

                        // Under the lock the key was confirmed absent at the start, so the add
                        // below runs and the stored instance is the one returned.
                        if (api1024 != null)
                        {
                            if (!agAPIs.ContainsKey(seId))
                            {
                                agAPIs.Add(seId, new Dictionary<string, AGAPI>());
                            }

                            if (!agAPIs[seId].ContainsKey(accName))
                            {
                                agAPIs[seId].Add(accName, api1024);
                            }

                            return agAPIs[seId][accName];
                        }

                        #endregion
                    }
                    else
                    {
                        // The account is not in the user's indexed list for this media. This case
                        // is not recorded in ignoreAGAPIs either.
                        msg = "填写的账户不在您AG系统链接的账户列表里。如需添加该账户请先至“设置-我的账户-媒体账号”";
                    }

                    #endregion
                }
                else
                {
                    msg = "暂不支持该媒体批量操作";
                }
                return null;
            }
        }

        /// <summary>
        /// 通过媒体Id和账户名获取API实例
        /// </summary>
        /// <param name="seId">媒体Id</param>
        /// <param name="accName">账户名</param>
        /// <returns>没有找到匹配的API实例则返回null</returns>
        public static AGAPI GetAPIPro(int seId, string accName)
        {

            string msg = string.Empty;
            // Starts with an empty msg, which GetAPIPro needs for its session check, and discards
            // the message.
            return GetAPIPro(seId, accName, ref msg);
            
            
        }

        /// <summary>
        /// 通过账户名获取API实例（账户所在的媒体）
        /// </summary>
        public static AGAPI GetAPIPro(string accName)
        {
            string msg = string.Empty;
            // If no supported media holds the name, -1 is passed, which is not in MediaList, so
            // the unsupported-media path returns null.
            return GetAPIPro(GetMediaIdByAccName(accName), accName, ref msg);
        }

        /// <summary>
        /// 通过AccId获取公司客户端媒体Id
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public static int GetMediaIDByAccid(int accid)
        {
            // Same linear scan as GetAccName, returning the first match's MediaId, or -1 when the
            // list is null or has no match.
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo == null) return -1;
            for (int i = 0; i < UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Count; i++)
            {
                if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Accid == accid)
                {
                    return UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].MediaId;
                }
            }
            return -1;
        }

        /// <summary>
        /// 判断账户是否存在
        /// </summary>
        /// <param name="seId">媒体Id</param>
        /// <param name="accName">账户名</param>
        /// <param name="accInfo">获取匹配的账户</param>
        /// <returns>账户存在返回true，反之false</returns>
        private static bool CheckAccount(int seId, string accName, out ZallaBexInfo accInfo)
        {
            accInfo = null;
            InitAccInfoDic();
            if (accInfoDic == null) return false;
            // Gives the same key normalization as GetAccID, so both methods agree on whether an
            // account exists.
            accName = accName.Trim().ToLower();
            if (accInfoDic.ContainsKey(seId))
            {
                if (accInfoDic[seId].ContainsKey(accName))
                {
                    accInfo = accInfoDic[seId][accName];
                    return true;
                }
            }
            return false;
        }

        private static List<int> mediaList = null;

        /// <summary>
        /// 提供对共享服务中心支持媒体的访问
        /// </summary>
        /// <returns></returns>
        public static List<int> MediaList
        {
            get
            {
                return mediaList;
            }

        }
        public static void InitMediaList()
        {
            // Built once per process. ClearAPIsCache does not reset it.
            if (mediaList != null) return;
            mediaList = new List<int>();
            string regName = Const.REGNAME.ToUpper();
            // The registered name is uppercased before comparing. The two NorraTor names get media
            // 1, 2, 3 and 10, three other names get one media each, and any other name leaves the
            // list empty, so every media is reported unsupported.
            if (regName == "NORRATOR" || regName == "NorraTorEnterprise".ToUpper())
            {
                mediaList.Add(1);
                mediaList.Add(2);
                mediaList.Add(3);
                mediaList.Add(10);
            }
            else if (regName == "JALVINOR")
            {
                mediaList.Add(10);
            }
            else if (regName == "GALBERO")
            {
                mediaList.Add(3);
            }
            else if (regName == "AGSHENMA")
            {
                mediaList.Add(15);
            }            
        }
        //初始化账户信息词典组
        private static void InitAccInfoDic()
        {
            // The index is built once. It is rebuilt only after ClearAPIsCache sets it back to
            // null.
            if (accInfoDic != null) return;
            InitMediaList();
            // With no account list, accInfoDic stays null and lookups return -1 or false until a
            // later call finds the list loaded.
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo == null) return;
            accInfoDic = new Dictionary<int, Dictionary<string, ZallaBexInfo>>();
            List<ZallaBexInfo> accs = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            
            string accname = string.Empty ;
            for (int i = 0; i < accs.Count; i++)
            {

                ZallaBexInfo acc = accs[i];
                string regName = Const.REGNAME.ToUpper();
                // Only the exact name NORRATOR filters by excluding media 15, which keeps accounts
                // of media outside MediaList. Every other name keeps only the media in MediaList.
                if (regName == "NORRATOR")
                {
                    if (acc.MediaId == 15) continue;
                }
                else
                {
                    if (!mediaList.Contains(acc.MediaId)) continue;
                }
                accname = acc.Accname.ToLower().Trim();
                if (!accInfoDic.ContainsKey(acc.MediaId))
                {
                    accInfoDic.Add(acc.MediaId, new Dictionary<string, ZallaBexInfo>());
                }
                // When names repeat within one media after trimming and lowercasing, the first
                // account in list order is kept.
                if (!accInfoDic[acc.MediaId].ContainsKey(accname))
                {
                    accInfoDic[acc.MediaId].Add(accname, accs[i]);
                }
            }
        }
        #endregion
    }
}
