/*
 * Fetches the units of a plan from a SOAP unit service and turns them into AGDescription objects.
 * GetGroup gets a client from GetInstance, which reads the service address from app settings and
 * attaches the current account's user ID, product ID and token as a SOAP header. It then calls
 * GetUnitByPlanId with the account's user CID and copies each returned unit through
 * transGetUnitData. GetErrorMessage flattens service errors into one log string, and failures are
 * logged and returned as null rather than thrown.
 */
using System;
using NorraTor.Function;
using NorraTor.Entity;
using NorraTor.Common;

namespace NorraTor.DDL
{
    class UnitServiceDataSource
    {
        /// <summary>
        /// 获取单元
        /// </summary>
        /// <param name="plan">计划ID，默认为-1</param>
        public AGDescription[] GetGroup(int accid, string plan)
        {
            try
            {
                // When GetInstance returns null, the next call throws, and the catch below turns
                // that into a null result.
                unitService.UnitService service = GetInstance();

                unitService.UnitListResponse result = service.GetUnitByPlanId(UserInfoHelper.GetInstance().Account.UserCID, accid, plan);
                CLLog.Debug("[UnitServiceDataSource.GetGroup] - RetCode=" + result.status + ", ErrorMessage=" + GetErrorMessage(result.errors));

                // Only status 1000 counts as success; any other status falls through to null once
                // the status and errors have been logged.
                if (result.status == 1000)
                {
                    int size = result.value.Length;

                    AGDescription[] ag_descriptions = new AGDescription[size];
                    // The output array matches the service array in length and order, and a unit
                    // whose copy fails leaves a null at its index.
                    for (int i = 0; i < size; i++)
                    {
                        AGDescription ag_description = transGetUnitData(result.value[i]);
                        ag_descriptions[i] = ag_description;
                    }
                    return ag_descriptions;
                }
            }
            catch (Exception e)
            {
                CLLog.Error("执行GetGroup()时发生错误！", e);
            }
            return null;
        }

        private AGDescription transGetUnitData(unitService.Unit unit)
        {
            try
            {
                AGDescription ag =
                new AGDescription()
                {
                    Accid = unit.Accid,
                    Cid = unit.Cid,
                    Des4 = unit.Des2,
                    Pause = unit.Pause,
                    Seid = unit.SeId,
                    Status = unit.Status,
                    UpdateTime = unit.UpdateTime
                };
                return ag;
            }
            catch (Exception e)
            {
                CLLog.Error("执行transGetUnitData()时发生错误！", e);
            }
            return null;
        }

        private string GetErrorMessage(unitService.WebServiceError[] errors)
        {
            if (errors == null)
                return string.Empty;

            string returnString = string.Empty;

            foreach (unitService.WebServiceError error in errors)
            {
                // Each error adds one bracketed entry, so two errors give two
                // "[errorCode:..,errmsg:..];" pieces joined in order.
                returnString = returnString + "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }

            return returnString;
        }

        private unitService.UnitService GetInstance()
        {
            unitService.UnitService service = null;
            try
            {
                // A missing key makes ToString throw, and the catch logs it, so the method returns
                // null just as it does for an empty address.
                string url = System.Configuration.ConfigurationSettings.AppSettings["UnitServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(url))
                {
                    service = new unitService.UnitService();
                    service.Url = url;

                    unitService.MySoapHeader myHSV = new unitService.MySoapHeader();
                    myHSV.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    myHSV.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    myHSV.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    service.MySoapHeaderValue = myHSV;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.unitService.UnitService URL is null.");
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return service;
        }
    }


}
