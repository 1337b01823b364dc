/*
 * Creates customers through a remote customer-management SOAP service and returns the new customer
 * id. Both public methods call GetInstance, which reads the service address from app settings. It
 * then attaches a SOAP header whose token comes from GetAGAdminToken, a fresh login through
 * UserWebServiceDataSource with the DDLUtil credentials for the given product. No proxy or token
 * is kept between calls, so every create call logs in again. Errors are logged and turned into -1
 * rather than thrown to the caller.
 */
using System;

using NorraTor.Function;

using NorraTor.DDL.customerMgrWebService;

namespace NorraTor.DDL
{
    internal class CustomerMgrWebServiceDataSource
    {
        private customerMgrWebService.CustomerMgrWebService GetInstance(int productId)
        {
            customerMgrWebService.CustomerMgrWebService instance = null;

            try
            {
                // A missing key makes ToString throw, and the catch below logs it and returns
                // null. An empty value also returns null, through the else branch. In both cases
                // the caller's own catch turns the exception from its first service call into -1.
                string strURL = System.Configuration.ConfigurationSettings.AppSettings["CustomerMgrWebServiceAddr"].ToString();

                if (!string.IsNullOrEmpty(strURL))
                {
                    instance = new customerMgrWebService.CustomerMgrWebService();
                    instance.Url = strURL;

                    customerMgrWebService.MySoapHeader header = new customerMgrWebService.MySoapHeader();
                    header.Username = DDLUtil.Un;
                    header.ProductId = productId;
                    // The header is filled before it is attached to the proxy. An empty token from
                    // a failed login is still sent as the token.
                    header.Token = this.GetAGAdminToken(productId);

                    instance.MySoapHeaderValue = header;
                }
                else
                {
                    NorraTor.Function.CLLog.Info("UserWebService is null.");
                }
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }

            return instance;
        }

        private string GetAGAdminToken(int productId)
        {
            string adminToken = string.Empty;

            UserWebServiceDataSource userWebServiceDataSource = new UserWebServiceDataSource();
            // The token is requested for the productId passed in, the one the header names.
            NorraTor.Entity.LoginStatus ls = userWebServiceDataSource.GetAccessToken(DDLUtil.Un, DDLUtil.Ps, productId);
            // The token is read from ErrMsg only when the login status is OK. Any other status
            // returns an empty string.
            if (ls.StatusCode == NorraTor.Entity.StatusCode.OK)
            {
                adminToken = ls.ErrMsg;
            }

            return adminToken;
        }

        public int CreateCustomerInfo(string cname, int productId)
        {
            try
            {
                customerMgrWebService.CustomerMgrWebService service = this.GetInstance(productId);
                // Only cname is set on the customer record. The MV1 request object is passed to
                // CreateCustomerMV2.
                customerMgrWebService.CreateCustomerMV1Request createCustomerMV1Request = new customerMgrWebService.CreateCustomerMV1Request();
                customerMgrWebService.CustomerInfoV1 resultCustomerInfoV1 = null;
                createCustomerMV1Request.customerInfoV1 = new customerMgrWebService.CustomerInfoV1();
                createCustomerMV1Request.customerInfoV1.cname = cname;


                customerMgrWebService.CreateCustomerMV1Response createCustomerMV1Response = service.CreateCustomerMV2(createCustomerMV1Request);
                // A non-null response with a null value returns -1 without logging. Only a null
                // response reaches the debug log.
                if (null != createCustomerMV1Response)
                {
                    resultCustomerInfoV1 = createCustomerMV1Response.value;
                    if (null != resultCustomerInfoV1)
                    {
                        return resultCustomerInfoV1.cid;
                    }
                }
                else
                {
                    NorraTor.Function.CLLog.Debug("执行CreateCustomerInfo()时发生错误！未获取到原始UserInfo.");
                }

                return -1;
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                return -1;
            }

        }

        public int CreateSogouCustomerM(string cname, int userid, int productId)
        {
            try
            {
                customerMgrWebService.CustomerMgrWebService service = this.GetInstance(productId);
                customerMgrWebService.CreateSogouCustomerMV1Req req = new customerMgrWebService.CreateSogouCustomerMV1Req();
                customerMgrWebService.CustomerInfoV1 resultCustomerInfoV1 = null;
                req.customerInfoV2 = new customerMgrWebService.CustomerInfoV2();
                req.customerInfoV2.cname = cname;
                req.customerInfoV2.userId = userid;
                req.customerInfoV2.productId = productId;


                customerMgrWebService.CreateSogouCustomerMV1Resp resp = service.CreateSogouCustomerMV1(req);
                // Success needs a non-null response whose status is exactly 1000. The result is
                // then the cid of the returned customer.
                if (null != resp && resp.status == 1000)
                {
                    resultCustomerInfoV1 = resp.value;
                    if (null != resultCustomerInfoV1)
                    {
                        return resultCustomerInfoV1.cid;
                    }
                }
                else
                {
                    NorraTor.Function.CLLog.Debug("执行CreateSogouCustomerM()失败！ - status=" + resp.status.ToString() + ", ErrorMessage=" + GetErrorMessage(resp.errors));
                }

                return -1;
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                return -1;
            }

        }

        /// <summary>
        /// Each error is appended in array order as "[errorCode:C,errmsg:M];". For example, errors
        /// (7, "a") and (9, "b") give "[errorCode:7,errmsg:a];[errorCode:9,errmsg:b];". A null or
        /// empty array gives an empty string.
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
    }
}
