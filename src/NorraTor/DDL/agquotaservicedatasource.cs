/*
 * Wraps the remote quota web service. Each public method builds a fresh proxy through GetInstance,
 * makes one call, logs the reply's RetCode and messages at debug level, and hands back only
 * ResultValue. GetInstance reads the service address from app settings and attaches a header
 * carrying the current user's name, product id and token from UserInfoHelper. Failures are logged
 * and turned into a sentinel return value instead of propagating.
 */
using System;
using NorraTor.Function;
using NorraTor.DDL.agQuotaService;
using System.Configuration;
using NorraTor.Entity;
using NorraTor.Common;

namespace NorraTor.DDL
{
    class AGQuotaServiceDataSource
    {
        public int AddQuota(int cid, string accname, int quota)
        {
            int retVal = 0;

            try
            {
                AGQuotaService target = GetInstance();
                // If GetInstance returned null (empty address or its own failure), this call
                // throws and the catch below supplies -1.
                AGWebSerivceResponseOfInt response = target.AddQuota(cid, accname, quota);
                CLLog.Debug("[AGQuotaServiceDataSource.AddQuota] - RetCode=" + response.RetCode + ", RetMessage=" + response.RetMessage + ", ErrorMessage=" + response.ErrorMessage);

                // RetCode is only logged, not checked, so a reply flagged as an error still
                // returns whatever ResultValue it carries.
                retVal = response.ResultValue;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddQuota()时发生错误！", ex);
                // ExpendQuota and InitQuota use this same -1 sentinel for any exception.
                retVal = -1;
            }

            return retVal;
        }

        public int ExpendQuota(int cid, string accname, int quota)
        {
            int retVal = 0;

            try
            {
                AGQuotaService target = GetInstance();
                AGWebSerivceResponseOfInt response = target.ExpendQuota(cid, accname, quota);
                CLLog.Debug("[AGQuotaServiceDataSource.ExpendQuota] - RetCode=" + response.RetCode + ", RetMessage=" + response.RetMessage + ", ErrorMessage=" + response.ErrorMessage);

                retVal = response.ResultValue;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行ExpendQuota()时发生错误！", ex);
                retVal = -1;
            }

            return retVal;
        }

        public int InitQuota(int cid, int mediaId, string accname, int quota)
        {
            int retVal = 0;

            try
            {
                AGQuotaService target = GetInstance();
                AGWebSerivceResponseOfInt response = target.InitQuota(cid, mediaId, accname, quota);
                CLLog.Debug("[AGQuotaServiceDataSource.InitQuota] - RetCode=" + response.RetCode + ", RetMessage=" + response.RetMessage + ", ErrorMessage=" + response.ErrorMessage);

                retVal = response.ResultValue;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行InitQuota()时发生错误！", ex);
                retVal = -1;
            }

            return retVal;
        }

        public int GetQuota(string accname)
        {
            int retVal = 0;

            try
            {
                AGQuotaService target = GetInstance();
                AGWebSerivceResponseOfInt response = target.GetQuota(accname);
                CLLog.Debug("[AGQuotaServiceDataSource.GetQuota] - RetCode=" + response.RetCode + ", RetMessage=" + response.RetMessage + ", ErrorMessage=" + response.ErrorMessage);

                retVal = response.ResultValue;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetQuota()时发生错误！", ex);
                // GetQuota reports failure as -100 rather than the -1 used by the other three
                // methods, so callers must test for this value specifically.
                retVal = -100;
            }

            return retVal;
        }

       
        /// <summary>
        /// Builds a new proxy on every call with no caching, so the header always reflects the
        /// account's current AuthHeader. Returns null when the address setting is empty or when
        /// anything throws; a missing setting key makes ToString throw and also ends in null.
        /// </summary>
        private AGQuotaService GetInstance()
        {
            AGQuotaService webservice = null;
            try
            {
                string addr = ConfigurationSettings.AppSettings["AGQuotaServiceAddr"].ToString();

                if (!string.IsNullOrEmpty(addr))
                {
                    webservice = new AGQuotaService();
                    webservice.Url = addr;

                    // The header carries the identity sent with every call made through this
                    // proxy; all three fields come from the same AuthHeader.
                    MySoapHeader mySoapHeader = new MySoapHeader();
                    mySoapHeader.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    mySoapHeader.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    mySoapHeader.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;

                    webservice.MySoapHeaderValue = mySoapHeader;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.agQuotaService.AGQuotaService URL is null.");
                }

                
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return webservice;
        }

       
    }

}
