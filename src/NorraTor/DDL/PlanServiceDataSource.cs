/*
 * Loads the plans of one account from the plan SOAP service and turns them into AGDescription
 * objects. GetPlan builds an authenticated client through GetInstance and calls the service with
 * the current user's CID. On status 1000 it maps each plan with transGetPlanData, and any failure
 * is logged and returned as null.
 */
namespace NorraTor.DDL
{
    using NorraTor.Common;
    using NorraTor.DDL.planService;
    using NorraTor.Entity;
    using NorraTor.Function;
    using System;
    using System.Configuration;

    internal class PlanServiceDataSource
    {
        /// <summary>
        /// The result array has the same length and order as the service's value array, and an
        /// entry is null if mapping that plan failed. Only the status is checked before value is
        /// read, so a missing array throws, is logged, and makes the method return null.
        /// </summary>
        public AGDescription[] GetPlan(int accid)
        {
            try
            {
                PlanService planService = GetInstance();
                PlanListResponse plan = planService.GetPlanByAccid(UserInfoHelper.GetInstance().Account.UserCID, accid);

                CLLog.Debug("[PlanServiceDataSource.GetPlan] - RetCode=" + plan.status + ", ErrorMessage=" + GetErrorMessage(plan.errors));

                if (plan.status == 1000)
                {
                    int count = plan.value.Length;
                    AGDescription[] agDescription = new AGDescription[count];
                    for (int i = 0; i < count; i++)
                    {
                        var agp = transGetPlanData(plan.value[i]);
                        agDescription[i] = agp;

                    }
                    return agDescription;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetPlan()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Copies the plan fields into a new AGDescription. The plan's Des1 goes into Des3, the
        /// same slot the report mapping uses for des1.
        /// </summary>
        private AGDescription transGetPlanData(Plan plan)
        {
            try
            {
                AGDescription des = new AGDescription()
                {
                    Accid = plan.Accid,
                    Cid = plan.Cid,
                    Des3 = plan.Des1,
                    Pause = plan.Pause,
                    Seid = plan.SeId,
                    Status = plan.Status,
                    UpdateTime = plan.UpdateTime
                };
                return des;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transGetPlanData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Uses the same error formatting as the report data source: one
        /// "[errorCode:..,errmsg:..];" entry per error, and an empty string for null.
        /// </summary>
        private string GetErrorMessage(WebServiceError[] errors)
        {
            if (errors == null)
                return string.Empty;

            string strErrorMessage = string.Empty;
            foreach (var error in errors)
            {
                strErrorMessage += "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }
            return strErrorMessage;
        }

        /// <summary>
        /// Builds a new plan service client per call from the PlanServiceAddr app setting, with the
        /// user's auth header. Unlike the report client it sets no timeout, so the proxy's default
        /// applies. It returns null on an empty setting or any exception.
        /// </summary>
        private PlanService GetInstance()
        {
            PlanService ps = null;
            try
            {
                string Url = ConfigurationSettings.AppSettings["PlanServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(Url))
                {
                    ps = new PlanService();
                    ps.Url = Url;

                    MySoapHeader authentication = new MySoapHeader();
                    authentication.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    authentication.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    authentication.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;

                    ps.MySoapHeaderValue = authentication;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.planService.PlanService URL is null.");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return ps;
        }
    }
}
