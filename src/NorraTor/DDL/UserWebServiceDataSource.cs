/*
 * Wraps the user SOAP service so that login checks, token requests and user-info lookups do not
 * throw to the caller. Each public method builds a fresh client through GetInstance and forwards
 * the call. If anything fails, it logs the exception and returns null. GetInstance reads the
 * UserWebServiceAddr app setting on every call and yields null when the address is empty or
 * unreadable. A null client makes the forwarded call fail, and the catch then turns that failure
 * into a null result. Only GetUserInfo attaches a header, copying user, product and token from the
 * current account held by UserInfoHelper.
 */
using System;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// 用户WebService数据源：用户验证、访问令牌、用户信息
    /// </summary>
    internal class UserWebServiceDataSource
    {
        /// <summary>
        /// 验证用户。服务不可用或出错时返回null。
        /// </summary>
        public LoginStatus AGUserValid(string userName, string password, int systemID, string version)
        {
            // A missing address, a network error and a SOAP fault all end in this catch, so a null
            // result does not tell the caller which of them happened.
            try
            {
                return GetInstance().AGUserValid(userName, password, systemID, version);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AGUserValid()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 按产品验证用户。服务不可用或出错时返回null。
        /// </summary>
        public LoginStatus AGUserValid(string userName, string password, int systemID, string version, int productId)
        {
            try
            {
                return GetInstance().AGUserValid(userName, password, systemID, version, productId);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AGUserValid()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 验证SMB用户；服务同时返回套装(12)与全部(13)的登录状态。出错时返回null，两个ref参数不变。
        /// </summary>
        public LoginStatus AGSmbUserValid(string userName, string password, int systemID, string version, ref LoginStatus loginStatus12, ref LoginStatus loginStatus13)
        {
            try
            {
                // The current values of both ref arguments are also sent to the service as inputs
                // before being replaced by the reply values.
                return GetInstance().AGSmbUserValid(userName, password, systemID, version, ref loginStatus12, ref loginStatus13);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AGSmbUserValid()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 获取访问令牌；成功时令牌在ErrMsg中。出错时返回null。
        /// </summary>
        public LoginStatus GetAccessToken(string userName, string password, int productId)
        {
            try
            {
                return GetInstance().GetAccessToken(userName, password, productId);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAccessToken()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 获取当前登录用户的信息。出错时返回null。
        /// </summary>
        public AGUserInfo GetUserInfo()
        {
            try
            {
                // A new client is built on each call, so the header set below applies to this one
                // request only.
                agUserWebService.UserWebService service = GetInstance();
                agUserWebService.MySoapHeader header = new agUserWebService.MySoapHeader();
                // If the account or its AuthHeader is null, the property access throws; the catch
                // below logs it and null is returned.
                header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                // GetUserInfo is the only operation of that client marked to send this header, so
                // it is the only call in this class that sets one.
                service.MySoapHeaderValue = header;
                return service.GetUserInfo();
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetUserInfo()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Returns a client pointed at the configured address, or null when the address is empty or
        /// the setting cannot be read.
        /// </summary>
        private agUserWebService.UserWebService GetInstance()
        {
            agUserWebService.UserWebService service = null;
            try
            {
                // A missing key makes the AppSettings indexer return null and ToString throw; the
                // catch below logs that and null is returned.
                string addr = System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(addr))
                {
                    service = new agUserWebService.UserWebService();
                    // Replaces the default URL that the proxy constructor took from project
                    // settings.
                    service.Url = addr;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.agUserWebService.UserWebService URL is null.");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return service;
        }
    }
}
