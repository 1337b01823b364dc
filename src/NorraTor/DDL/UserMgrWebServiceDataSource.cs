/*
 * Wraps a SOAP user-management service that looks up users by name, adds users, creates a user
 * together with a customer record, and resets passwords, mapping to or from the AGUserInfo entity.
 * Every public method first calls GetInstance. It builds a fresh proxy from the
 * UserMgrWebServiceAddr app setting and a SOAP header whose token comes from a login through
 * UserWebServiceDataSource, so each operation costs a token request as well as its own call.
 * Exceptions are logged and turned into null or false results.
 */
using System;
using NorraTor.DDL.userMgrWebService;
using NorraTor.Entity;
using NorraTor.Common;
using System.Configuration;
using NorraTor.Function;
using NorraTor.Interface;

namespace NorraTor.DDL
{
    internal class UserMgrWebServiceDataSource
    {
        /// <summary>
        /// Returns null when the setting is empty or when reading it throws. A missing key makes
        /// AppSettings return null, so ToString throws and the catch logs it. Callers use the proxy
        /// without a null check inside their own try blocks, so a missing address ends as their
        /// logged null or false result.
        /// </summary>
        private NorraTor.DDL.userMgrWebService.UserMgrWebService GetInstance(int productId)
        {
            NorraTor.DDL.userMgrWebService.UserMgrWebService userMgrWebService = null;

            try
            {
                string addr = System.Configuration.ConfigurationSettings.AppSettings["UserMgrWebServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(addr))
                {
                    userMgrWebService = new NorraTor.DDL.userMgrWebService.UserMgrWebService();
                    userMgrWebService.Url = addr;

                    NorraTor.DDL.userMgrWebService.MySoapHeader header = new NorraTor.DDL.userMgrWebService.MySoapHeader();
                    header.Username = DDLUtil.Un;
                    header.ProductId = productId;
                    // The header carries DDLUtil.Un and a token fetched for the same product id.
                    // If that login fails, the token is an empty string and the header is still
                    // attached.
                    header.Token = GetAGAdminToken(productId);

                    userMgrWebService.MySoapHeaderValue = header;

                }
                else
                {
                    CLLog.Info("UserWebService is null.");
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
            }

            return userMgrWebService;
        }

        private string GetAGAdminToken(int productId)
        {
            string token = string.Empty;

            //请求WebService，并获取返回结果
            UserWebServiceDataSource ws = new UserWebServiceDataSource();
            LoginStatus result = ws.GetAccessToken(DDLUtil.Un, DDLUtil.Ps, productId);

            // On an OK status the token is read from the ErrMsg field of the login result. Any
            // other status leaves the empty string.
            if (result.StatusCode == StatusCode.OK)
            {
                token = result.ErrMsg;
            }

            return token;
        }

        public AGUserInfo GetAGUser(string username, int productId)
        {
            try
            {
                NorraTor.DDL.userMgrWebService.UserMgrWebService userMgrWebService = GetInstance(productId);

                //请求WebService，并获取返回结果
                UserAGWebserviceResp userAGWebserviceResp = userMgrWebService.GetUserInfoByUserNameM(username);
                NorraTor.DDL.userMgrWebService.UserInfo userInfo = null;
                AGUserInfo agUserInfo = null;

                // Any OperateCode other than FAIL counts as success here. A success with a null
                // Value still returns null, so null covers both a missing user and a failed call.
                if (userAGWebserviceResp != null && userAGWebserviceResp.OperateCode != OperateCode.FAIL)
                {
                    userInfo = userAGWebserviceResp.Value;

                    if (userInfo != null)
                    {
                        agUserInfo = new AGUserInfo();

                        agUserInfo.UserID = userInfo.userid;
                        agUserInfo.UserName = userInfo.username;
                        agUserInfo.Password = userInfo.password;
                        agUserInfo.Telephone = userInfo.telephone;
                        agUserInfo.Contact = userInfo.contact;
                        agUserInfo.Email = userInfo.email;
                        agUserInfo.LastLogin = userInfo.lastlogin;
                        agUserInfo.Createtime = userInfo.createtime;
                        agUserInfo.Updatetime = userInfo.updatetime;
                        agUserInfo.Modifier = userInfo.modifier;
                    }
                }
                else
                {
                    if (userAGWebserviceResp != null)
                    {
                        CLLog.Debug("userAGWebserviceResp.OperateCode=" + userAGWebserviceResp.OperateCode);
                    }
                    else
                    {
                        CLLog.Debug("userAGWebserviceResp is null");
                    }
                    CLLog.Debug("执行GetAGUser()时发生错误！未获取到原始UserInfo.");
                }

                return agUserInfo;
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                return null;
            }

        }

        public AGUserInfo AddAGUser(AGUserInfo agUserInfo, int productId)
        {
            try
            {
                NorraTor.DDL.userMgrWebService.UserMgrWebService userMgrWebService = GetInstance(productId);

                // The existence check goes through GetAGUser, which builds its own proxy and
                // token. An existing user returns null without calling AddUserM, so null means
                // either a duplicate name or a failed add.
                if (null == GetAGUser(agUserInfo.UserName, productId))
                {

                    NorraTor.DDL.userMgrWebService.UserInfo userInfo = new NorraTor.DDL.userMgrWebService.UserInfo();
                    userInfo.username = agUserInfo.UserName;
                    userInfo.password = agUserInfo.Password;
                    userInfo.telephone = agUserInfo.Telephone;
                    userInfo.contact = agUserInfo.Contact;
                    userInfo.email = agUserInfo.Email;

                    //请求WebService，并获取返回结果
                    UserAGWebserviceResp userAGWebserviceResp = userMgrWebService.AddUserM(userInfo);

                    // On success the id assigned by the service is written into the caller's
                    // agUserInfo, and that same object is returned.
                    if (userAGWebserviceResp != null && userAGWebserviceResp.OperateCode != OperateCode.FAIL)
                    {
                        NorraTor.DDL.userMgrWebService.UserInfo addUserInfo = userAGWebserviceResp.Value;

                        agUserInfo.UserID = addUserInfo.userid;
                        return agUserInfo;
                    }
                    else
                    {
                        CLLog.Debug("添加用户失败！~");
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                return null;
            }
        }

        public AGUserInfo CreateSogouUserCustomerM(AGUserInfo userInfo, string cname, int productId)
        {
            try
            {
                // The result carries only UserID; the other fields of the returned AGUserInfo keep
                // their defaults.
                AGUserInfo newUserInfo = new AGUserInfo();

                NorraTor.DDL.userMgrWebService.UserMgrWebService userMgrWebService = GetInstance(productId);

                CreateSogouUserCustomerMV1Req request = new CreateSogouUserCustomerMV1Req();
                request.customerInfoV2 = new CustomerInfoV2();
                request.customerInfoV2.cname = cname;
                request.customerInfoV2.username = userInfo.UserName;
                request.customerInfoV2.userpass = userInfo.Password;
                request.customerInfoV2.telephone = userInfo.Telephone;
                request.customerInfoV2.email = userInfo.Email;
                request.customerInfoV2.company = userInfo.CompanyName; 
                // Contact is sent in the address field. cname and productId come from the
                // arguments rather than from userInfo.
                request.customerInfoV2.address = userInfo.Contact; 
                request.customerInfoV2.productId = productId; 

                CreateSogouUserCustomerMV1Resp response = userMgrWebService.CreateSogouUserCustomerMV1(request);

                // Success is a status of exactly 1000; any other status or a null response returns
                // null.
                if (response != null && response.status == 1000)
                {
                    NorraTor.DDL.userMgrWebService.UserInfo addUserInfo = response.value;
                    newUserInfo.UserID = addUserInfo.userid;
                    return newUserInfo;
                }
                else
                {
                    CLLog.Debug("UserMgrWebServiceDataSource.CreateSogouUserCustomerM()失败！~");
                    return null;
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                return null;
            }
        }


        public bool ResetUserPasswordM(string username, string password, int productId)
        {
            try
            {
                NorraTor.DDL.userMgrWebService.UserMgrWebService userMgrWebService = GetInstance(productId);

                //请求WebService，并获取返回结果
                BoolAGWebserviceResp boolAGWebserviceResp = userMgrWebService.ResetUserPasswordM(username, password);

                // Only OperateCode SUCCESS counts here, stricter than the not-FAIL test used for
                // lookups and adds. A SUCCESS response passes its Value through, so false can come
                // from the service as well as from a failure.
                if (boolAGWebserviceResp != null && boolAGWebserviceResp.OperateCode == OperateCode.SUCCESS)
                {
                    return boolAGWebserviceResp.Value;
                }
                else
                {
                    CLLog.Debug("重置密码失败！~" + boolAGWebserviceResp.ErrorMessage);
                    return false;
                }
            }
            catch (Exception exp)
            {
                CLLog.Error(exp.Message, exp);
                return false;
            }

        }

    }
}
