/*
 * Reads and writes account data through a remote account SOAP service, converting between the
 * service's Account, Media, Channel and CustomerSetting types and NorraTor entity types. Every
 * remote call goes through GetInstance, which builds a new proxy from the AccountServiceAddr
 * setting and attaches a SOAP header. Most callers fill that header from the signed-in user's
 * AuthHeader held by UserInfoHelper, while GetAGDefaultAccount logs in with DDLUtil credentials
 * through GetAGAdminToken instead. GetAllAccount first loads all media and channels into id-keyed
 * dictionaries, then fetches the customer's accounts and resolves names and channel types from
 * them. Failures are logged and returned as null or -1 rather than thrown.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DDL.zallaBexService;

namespace NorraTor.DDL
{
    internal class ZallaBexServiceDataSource
    {
        /// <summary>
        /// 获取所有媒体信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, NorraTor.Entity.AGMedia> GetAllMedia()
        {
            // The result stays null, not empty, when the service returns no media or the call
            // throws, so callers must handle null. GetMediaName does.
            Dictionary<int, NorraTor.Entity.AGMedia> ret = null;

            try
            {
                // The header carries the signed-in user's UserID, Token and ProductID. A null
                // proxy from GetInstance makes the next call throw into the catch below.
                AccountService instance = this.GetInstance(NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);

                Media[] mediaArr = instance.GetAllMedia();
                if (null != mediaArr && mediaArr.Length > 0)
                {
                    ret = new Dictionary<int, Entity.AGMedia>();
                    NorraTor.Entity.AGMedia agMedia = null;
                    foreach (Media media in mediaArr)
                    {
                        agMedia = new NorraTor.Entity.AGMedia();
                        agMedia.Id = media.Id;
                        agMedia.MediaId = media.MediaId;
                        agMedia.MeidaName = media.MediaName;
                        agMedia.CreateTime = media.CreateTime;
                        agMedia.UpdateTime = media.UpdateTime;

                        // Entries are keyed by MediaId, not by the row Id. When rows share a
                        // MediaId, the first is kept and each later one is only logged as an
                        // error. For example, rows (Id 1, MediaId 3) and (Id 2, MediaId 3) yield
                        // one entry, key 3, holding Id 1.
                        if (!ret.ContainsKey(agMedia.MediaId))
                        {
                            ret.Add(agMedia.MediaId, agMedia);
                        }
                        else
                        {
                            CLLog.Error("There is something wrong with mediaId. MediaId:" + agMedia.MediaId, new Exception("Wrong mediaId."));
                        }

                        CLLog.Debug(string.Format("media {0},MediaId:{1},MeidaName:{2}", media.Id, media.MediaId, media.MediaName));
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAllMedia()时发生错误！", ex);
            }

            return ret;
        }

        /// <summary>
        /// 获取所有渠道信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, NorraTor.Entity.AGChannel> GetAllChannel()
        {
            // The same rule as GetAllMedia applies: null on an empty result or a failure.
            // GetChannelTypeID checks for that null.
            Dictionary<int, NorraTor.Entity.AGChannel> ret = null;

            try
            {
                AccountService instance = this.GetInstance(NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);

                Channel[] channelArr = instance.GetAllChannel();
                if (null != channelArr && channelArr.Length > 0)
                {
                    ret = new Dictionary<int, Entity.AGChannel>();
                    NorraTor.Entity.AGChannel agChannel = null;
                    foreach (Channel channel in channelArr)
                    {
                        agChannel = new NorraTor.Entity.AGChannel();
                        agChannel.Id = channel.Id;
                        agChannel.ChannelId = channel.ChannelId;
                        agChannel.ChannelTypeId = channel.ChannelTypeId;
                        agChannel.MediaId = channel.MediaId;
                        agChannel.ChannelName = channel.ChannelName;
                        agChannel.CreateTime = channel.CreateTime;
                        agChannel.UpdateTime = channel.UpdateTime;
                        // Channels are keyed by ChannelId, and the first entry wins on duplicates,
                        // as for media. The channel's MediaId is copied but not checked against
                        // the media dictionary.
                        if (!ret.ContainsKey(channel.ChannelId))
                        {
                            ret.Add(channel.ChannelId, agChannel);
                        }
                        else
                        {
                            CLLog.Error("There is something wrong with channelid. ChannelId:" + channel.ChannelId, new Exception("Wrong channelId."));
                        }

                        CLLog.Debug(string.Format("channel {0},ChannelId:{1},MediaId:{2},ChannelTypeId:{3},ChannelName:{4}", channel.Id,channel.ChannelId,channel.MediaId,channel.ChannelTypeId,channel.ChannelName));
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAllChannel()时发生错误！", ex);
            }

            return ret;
        }

        /// <summary>
        /// 获取客户的所有账户信息(取出的密文，已解密)
        /// </summary>
        /// <param name="cid">客户编号</param>
        /// <returns></returns>
        public NorraTor.Entity.ZallaBexInfo[] GetAllAccount(int cid)
        {   
            // Both lookups run before the try, on every call. Each catches its own errors and may
            // return null. In that case every account gets an empty media or channel name and a
            // ChannelTypeId of -1.
            Dictionary<int, NorraTor.Entity.AGMedia> allMediaDic = this.GetAllMedia();
            Dictionary<int, NorraTor.Entity.AGChannel> allChannelDic = this.GetAllChannel();
            
            try
            {
                NorraTor.DDL.zallaBexService.Account[] accs = this.getAllAccount(cid);
                
                // An empty array, not null, is returned when the service yields no accounts or
                // getAllAccount fails. Null comes back only when an exception is thrown inside
                // this try.
                NorraTor.Entity.ZallaBexInfo[] infos = new NorraTor.Entity.ZallaBexInfo[0];
                if (accs != null && accs.Length > 0)
                {
                    infos = new NorraTor.Entity.ZallaBexInfo[accs.Length];

                    // This variable is reused across iterations. Each GetChannelTypeID call resets
                    // it through its out parameter, so no name carries over from the previous
                    // account.
                    string channelName = string.Empty;
                    for (int i = 0; i < accs.Length; i++)
                    {
                        NorraTor.Entity.ZallaBexInfo info = new NorraTor.Entity.ZallaBexInfo();
                        info.Accid = accs[i].Accid;
                        // Only AccName is trimmed. The password, tokens and other fields are
                        // copied exactly as the service returned them.
                        info.Accname = accs[i].AccName.Trim();
                        info.Accpass = accs[i].AccPass;
                        info.Cid = accs[i].Cid;
                        info.DelFlag = accs[i].DeleteFlag;
                        info.Token = accs[i].Token;
                        info.DeveloperToken = accs[i].DevToken;
                        info.ClientID = accs[i].ClientId;
                        info.Mcc = accs[i].MccName;
                        info.Mccpwd = accs[i].MccPass;
                        info.Mccid = accs[i].MccClientId;
                        // The service's Pause value is stored in Status without conversion.
                        info.Status = accs[i].Pause;
                        info.MediaId = accs[i].MediaId;
                        info.MediaName = this.GetMediaName(accs[i].MediaId, allMediaDic);
                        info.ChannelId = accs[i].ChannelId;
                        info.ChannelTypeId = this.GetChannelTypeID(accs[i].ChannelId, allChannelDic, out channelName);
                        info.ChannelName = channelName;
                        info.PwdAnswer = accs[i].PwdAnswer;
                        info.PwdMobile = accs[i].PwdMobile;
                        info.PwdQuestion = accs[i].PwdQuestion;
                        infos[i] = (info);

                        CLLog.Debug(string.Format("AccInfo {0},ChannelId:{1},MediaId:{2},SE:{3},Status:{4},IsPaused:{5},Accid:{6},ChannelTypeId:{7},MediaName:{8},ChannelName:{9}", info.Accname, info.ChannelId, info.MediaId, info.SE, info.Status, info.IsPaused, info.Accid, info.ChannelTypeId, info.MediaName, info.ChannelName));
                    }
                }

                return infos;
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行GetAllAccount()时发生错误！", ex);
                return null;
            }

        }

        /// <summary>
        /// 根据媒体Id获取媒体名称
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="allMediaDic"></param>
        /// <returns></returns>
        private string GetMediaName(int mediaId, Dictionary<int, NorraTor.Entity.AGMedia> allMediaDic)
        {
            // An empty string is returned both for a null dictionary and for an unknown mediaId. A
            // missing name therefore cannot be told apart from a failed media load.
            if (null == allMediaDic) return string.Empty;

            string mediaName = string.Empty;
            if (allMediaDic.ContainsKey(mediaId))
            {
                mediaName = allMediaDic[mediaId].MeidaName;
            }

            return mediaName;
        }

        /// <summary>
        /// 根据渠道Id获取渠道类型标识
        /// </summary>
        /// <param name="channelId"></param>
        /// <param name="allChannelDic"></param>
        /// <param name="channelName"></param>
        /// <returns></returns>
        private int GetChannelTypeID(int channelId, Dictionary<int, NorraTor.Entity.AGChannel> allChannelDic, out string channelName)
        {
            // The defaults, -1 and an empty name, are returned for a null dictionary or an unknown
            // channelId. For example, an entry 5 with ChannelTypeId 2 and name "N" gives 2 and
            // "N"; an absent channelId 6 gives -1 and "".
            int ret = -1;
            channelName = string.Empty;

            if (null == allChannelDic)
                return ret;

            if (allChannelDic.ContainsKey(channelId))
            {
                ret = allChannelDic[channelId].ChannelTypeId;
                channelName = allChannelDic[channelId].ChannelName;
            }

            return ret;
        }

        /// <summary>
        /// 通过调用远程服务接口取账户数据（密文，未解密）
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        private NorraTor.DDL.zallaBexService.Account[] getAllAccount(int cid)
        {
            try
            {
                NorraTor.DDL.zallaBexService.AccountService accountService = this.GetInstance(NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);

                // The status and errors are logged but not checked. Any non-null value is returned
                // even when the status reports a failure.
                AccountListResponse resp = accountService.GetAllAccountEncrypted(cid);
                NorraTor.Function.CLLog.Debug("[ZallaBexServiceDataSource.getAllAccount] - RetCode=" + resp.status.ToString() + ", ErrorMessage=" + GetErrorMessage(resp.errors));
                if (null != resp.value)
                {
                    return resp.value;
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行getAllAccount()时发生错误！", ex);
            }

            return null;
        }

        /// <summary>
        /// debug 添加搜索和推广账户
        /// </summary>
        /// <param name="zallaBexInfo"></param>
        /// <returns></returns>
        public NorraTor.Entity.ZallaBexInfo AddSearchAndNetWorkAccount(NorraTor.Entity.ZallaBexInfo zallaBexInfo)
        {
            try
            {
                if (null != zallaBexInfo)
                {
                    NorraTor.DDL.zallaBexService.Account account = new NorraTor.DDL.zallaBexService.Account();
                    // The customer id comes from the signed-in user, not from zallaBexInfo.
                    account.Cid = NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID;
                    account.AccName = zallaBexInfo.Accname;
                    // Realaccname is sent the same value as AccName. Pause becomes 1 when IsPaused
                    // is true, otherwise 0.
                    account.Realaccname = zallaBexInfo.Accname;
                    account.AccPass = zallaBexInfo.Accpass;
                    account.MediaId = zallaBexInfo.MediaId;
                    account.ChannelId = zallaBexInfo.ChannelId;
                    account.Token = zallaBexInfo.Token;
                    account.ClientId = zallaBexInfo.ClientID;
                    account.MccName = zallaBexInfo.Mcc;
                    account.MccPass = zallaBexInfo.Mccpwd;
                    account.DevToken = zallaBexInfo.DeveloperToken;
                    account.MccClientId = zallaBexInfo.Mccid;
                    account.Pause = zallaBexInfo.IsPaused ? 1 : 0;

                    NorraTor.DDL.zallaBexService.AccountService accountService = this.GetInstance(NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                    NorraTor.DDL.zallaBexService.AccountListResponse resp = accountService.AddSearchAndNetWorkAccount(account);
                    // Only status 1000 counts as success. The first element of value is then taken
                    // and accepted only if its Accid and Cid are both positive. A success whose
                    // first account fails those checks returns null without logging.
                    if (resp.status == 1000)
                    {
                        account = resp.value[0];
                        if (null != account && account.Accid > 0 && account.Cid > 0)
                        {
                            // The server's values overwrite fields of the caller's own object,
                            // which is also the return value. Unlike in AddAccountV2, Cid is not
                            // copied back here.
                            zallaBexInfo.Accid = account.Accid;
                            zallaBexInfo.Accname = account.AccName;
                            zallaBexInfo.Accpass = account.AccPass;
                            zallaBexInfo.MediaId = account.MediaId;
                            zallaBexInfo.ChannelId = account.ChannelId;
                            zallaBexInfo.Token = account.Token;
                            zallaBexInfo.ClientID = account.ClientId;
                            zallaBexInfo.Mcc = account.MccName;
                            zallaBexInfo.Mccpwd = account.MccPass;
                            zallaBexInfo.DeveloperToken = account.DevToken;
                            zallaBexInfo.Mccid = account.MccClientId;
                            return zallaBexInfo;
                        }
                    }
                    else
                    {
                        CLLog.Debug(string.Format("执行AddSearchAndNetWorkAccount()时失败！status={0} ErrorMessage={1}", resp.status, GetErrorMessage(resp.errors)));
                    }
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行AddSearchAndNetWorkAccount()时发生错误！", ex);
            }

            return null;
        }

        /// <summary>
        /// Builds the same Account as AddSearchAndNetWorkAccount, with Cid taken from the signed-in
        /// user, but calls AddAccountV2 on the service. Null input, a non-1000 status, a rejected
        /// first account or an exception all return null.
        /// </summary>
        public NorraTor.Entity.ZallaBexInfo AddAccountV2(NorraTor.Entity.ZallaBexInfo zallaBexInfo)
        {
            try
            {
                if (null != zallaBexInfo)
                {
                    NorraTor.DDL.zallaBexService.Account account = new NorraTor.DDL.zallaBexService.Account();
                    account.Cid = NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID;
                    account.AccName = zallaBexInfo.Accname;
                    account.Realaccname = zallaBexInfo.Accname;
                    account.AccPass = zallaBexInfo.Accpass;
                    account.MediaId = zallaBexInfo.MediaId;
                    account.ChannelId = zallaBexInfo.ChannelId;
                    account.Token = zallaBexInfo.Token;
                    account.ClientId = zallaBexInfo.ClientID;
                    account.MccName = zallaBexInfo.Mcc;
                    account.MccPass = zallaBexInfo.Mccpwd;
                    account.DevToken = zallaBexInfo.DeveloperToken;
                    account.MccClientId = zallaBexInfo.Mccid;
                    account.Pause = zallaBexInfo.IsPaused ? 1 : 0;

                    NorraTor.DDL.zallaBexService.AccountService accountService = this.GetInstance(NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                    NorraTor.DDL.zallaBexService.AccountListResponse resp = accountService.AddAccountV2(account);
                    if (resp.status == 1000)
                    {
                        account = resp.value[0];
                        if (null != account && account.Accid > 0 && account.Cid > 0)
                        {
                            zallaBexInfo.Accid = account.Accid;
                            // Here the Cid from the service result is also written back into the
                            // caller's object.
                            zallaBexInfo.Cid = account.Cid;
                            zallaBexInfo.Accname = account.AccName;
                            zallaBexInfo.Accpass = account.AccPass;
                            zallaBexInfo.MediaId = account.MediaId;
                            zallaBexInfo.ChannelId = account.ChannelId;
                            zallaBexInfo.Token = account.Token;
                            zallaBexInfo.ClientID = account.ClientId;
                            zallaBexInfo.Mcc = account.MccName;
                            zallaBexInfo.Mccpwd = account.MccPass;
                            zallaBexInfo.DeveloperToken = account.DevToken;
                            zallaBexInfo.Mccid = account.MccClientId;
                            return zallaBexInfo;
                        }
                    }
                    else
                    {
                        CLLog.Debug(string.Format("执行AddSearchAndNetWorkAccount()时失败！status={0} ErrorMessage={1}", resp.status, GetErrorMessage(resp.errors)));
                    }
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行AddSearchAndNetWorkAccount()时发生错误！", ex);
            }

            return null;
        }

        public NorraTor.Entity.AGCustomerSetting GetCustomerSettings()
        {
            try
            {
                NorraTor.DDL.zallaBexService.CustomerSetting cs = this.getCustomerSettings();
                // Null from getCustomerSettings, or an exception, makes this method return null.
                // Otherwise the cid and the four entry and flag fields are copied into a new
                // AGCustomerSetting.
                if (null != cs)
                {
                    return new AGCustomerSetting()
                    {
                        CID = cs.cid,
                        AGTrackingEntry = cs.agTrackingEntry,
                        UseAgTracking = cs.useAgTracking,
                        UseLocalAccount = cs.useLocalAccount,
                        UseClickMode = cs.useClickMode
                    };
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行GetCustomerSettings()时发生错误！", ex);
            }

            return null;
        }

        /// <summary>
        /// 取当前客户设置信息
        /// </summary>
        /// <returns></returns>
        private NorraTor.DDL.zallaBexService.CustomerSetting getCustomerSettings()
        {
            try
            {
                NorraTor.DDL.zallaBexService.AccountService accountService = this.GetInstance(NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                // Settings are requested for the signed-in user's UserCID. The status is only
                // logged, and value is returned as it is, which may be null.
                NorraTor.DDL.zallaBexService.CustomerSettingResponse resp = accountService.GetCustomerSettings(NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
                NorraTor.Function.CLLog.Debug("[ZallaBexServiceDataSource.getCustomerSettings] - RetCode=" + resp.status.ToString() + ", ErrorMessage=" + GetErrorMessage(resp.errors));
                return resp.value;
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行getCustomerSettings()时发生错误！", ex);
            }

            return null;
        }


        /// <summary>
        /// 获取默认账户
        /// </summary>
        /// <returns></returns>
        public List<NorraTor.Entity.ZallaBexInfo> GetAGDefaultAccount(int mediaId, int channelId)
        {
            try
            {
                List<NorraTor.Entity.ZallaBexInfo> lsAcc = null;
                // The token comes from a fresh login on each call. An empty token skips the
                // service entirely, and the method returns null.
                string token = this.GetAGAdminToken();
                if (!string.IsNullOrEmpty(token))
                {
                    // The header combines the DDLUtil user name and the admin token with the
                    // signed-in user's ProductID.
                    NorraTor.DDL.zallaBexService.AccountService accountService = this.GetInstance(DDLUtil.Un, token, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                    NorraTor.DDL.zallaBexService.AccountListResponse resp = accountService.GetAGDefaultAccountEncrypted(mediaId, channelId, 12421);
                    NorraTor.Function.CLLog.Debug("[ZallaBexServiceDataSource.GetAGDefaultAccount] - RetCode=" + resp.status.ToString() + ", ErrorMessage=" + GetErrorMessage(resp.errors));
                    // A list is built only when value has elements. Null entries are skipped, so
                    // an array holding only nulls gives an empty list rather than null. Null is
                    // returned when value is null or empty, when the token is empty, or when an
                    // exception is thrown.
                    if (null != resp.value && resp.value.Length > 0)
                    {
                        lsAcc = new List<NorraTor.Entity.ZallaBexInfo>();
                        foreach (var account in resp.value)
                        {
                            if (null != account)
                            {
                                NorraTor.Entity.ZallaBexInfo zallaBexInfo = new NorraTor.Entity.ZallaBexInfo();
                                zallaBexInfo.Accname = account.AccName;
                                zallaBexInfo.Accpass = account.AccPass;
                                zallaBexInfo.MediaId = account.MediaId;
                                zallaBexInfo.ChannelId = account.ChannelId;
                                zallaBexInfo.Token = account.Token;
                                // The account token fills both Token and AuthToken. Accid, Cid and
                                // Status are not assigned here.
                                zallaBexInfo.AuthToken = account.Token;
                                zallaBexInfo.DeveloperToken = account.DevToken;
                                zallaBexInfo.ClientID = account.ClientId;
                                zallaBexInfo.Mcc = account.MccName;
                                zallaBexInfo.Mccpwd = account.MccPass;
                                zallaBexInfo.Mccid = account.MccClientId;
                                lsAcc.Add(zallaBexInfo);
                            }
                        }
                        return lsAcc;
                    }
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行GetAGDefaultAccount()时发生错误！", ex);
            }
            return null;
        }
        private string GetAGAdminToken()
        {
            string adminToken = string.Empty;
            UserWebServiceDataSource userWebServiceDataSource = new UserWebServiceDataSource();
            // The login uses the DDLUtil credentials and the signed-in user's product. ErrMsg
            // holds the token when StatusCode is OK; otherwise an empty string is returned.
            NorraTor.Entity.LoginStatus ls = userWebServiceDataSource.GetAccessToken(DDLUtil.Un, DDLUtil.Ps, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
            if (ls.StatusCode == NorraTor.Entity.StatusCode.OK)
            {
                adminToken = ls.ErrMsg;
            }
            return adminToken;
        }


        /// <summary>
        /// Each error is joined in array order as "[errorCode:C,errmsg:M];", and null gives an
        /// empty string. For example, one error with code 4 and message "x" gives
        /// "[errorCode:4,errmsg:x];".
        /// </summary>
        private string GetErrorMessage(WebServiceError[] errors)
        {
            if (errors == null) return string.Empty;
            string ret = string.Empty;
            foreach (WebServiceError error in errors)
            {
                ret += "[" + "errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }
            return ret;

        }

        private zallaBexService.AccountService GetInstance(string userName, string token, int productId)
        {
            zallaBexService.AccountService instance = null;

            try
            {
                // A missing key makes ToString throw into the catch, and an empty value takes the
                // else branch. Both cases return null. A new proxy is created on every call, and
                // nothing is kept between calls.
                string strURL = System.Configuration.ConfigurationSettings.AppSettings["AccountServiceAddr"].ToString();

                if (!string.IsNullOrEmpty(strURL))
                {
                    instance = new zallaBexService.AccountService();
                    instance.Url = strURL;

                    zallaBexService.MySoapHeader header = new zallaBexService.MySoapHeader();
                    header.Username = userName;
                    header.ProductId = productId;
                    header.Token = token;
                    instance.MySoapHeaderValue = header;
                }
                else
                {
                    NorraTor.Function.CLLog.Info("AccountService is null.");
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }

            return instance;
        }

        /// <summary>
        /// debug 更新账户
        /// </summary>
        /// <param name="zallaBexInfo"></param>
        /// <returns></returns>
        public int UpdateAccountInfo(NorraTor.Entity.ZallaBexInfo zallaBexInfo)
        {

            try
            {
                if (null != zallaBexInfo)
                {
                    NorraTor.DDL.zallaBexService.Account account = new NorraTor.DDL.zallaBexService.Account();
                    // The account is identified by the entity's own Cid and Accid, not by the
                    // signed-in user's UserCID as in the add methods. Realaccname is not sent.
                    account.Cid = zallaBexInfo.Cid;
                    account.Accid = zallaBexInfo.Accid;
                    account.AccName = zallaBexInfo.Accname;
                    account.AccPass = zallaBexInfo.Accpass;
                    // MediaId is taken from SE here, while the add methods use
                    // zallaBexInfo.MediaId.
                    account.MediaId = zallaBexInfo.SE;
                    account.Pause = zallaBexInfo.IsPaused ? 1 : 0;
                    account.Token = zallaBexInfo.Token;
                    account.ClientId = zallaBexInfo.ClientID;
                    account.ChannelId = zallaBexInfo.ChannelId;
                    account.MccName = zallaBexInfo.Mcc;
                    account.MccPass = zallaBexInfo.Mccpwd;
                    account.DevToken = zallaBexInfo.DeveloperToken;
                    account.MccClientId = zallaBexInfo.Mccid;

                    NorraTor.DDL.zallaBexService.AccountService accountService = this.GetInstance(NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token, NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                    NorraTor.DDL.zallaBexService.IntResponse resp = accountService.UpdateAccount(account);

                    // The service's integer result is returned without a status check. The -1
                    // below is reached only for null input or an exception.
                    return resp.value;
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行UpdateAccountInfo()时发生错误！", ex);
            }

            return -1;
        }

    }
}
