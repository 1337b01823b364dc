/*
 * Reads and updates the account through the SogouAPIV2 AccountService SOAP proxy. Each call builds
 * a fresh proxy that carries the header's user, password and token, and invokes one method. It
 * then reads the proxy's response header through Result. An exception from the call becomes the
 * error text instead.
 */
using System;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SogouAPIV2.SogouAccountServiceClient;

namespace SEAPICommons.API.sogou
{
    /// <summary>
    /// The calls of a Sogou account, through the AccountService SOAP proxy of SogouAPIV2: the
    /// account's figures, budget, regions and excluded IPs. The other Sogou services are not in
    /// the program; their calls answer that the engine does not serve them.
    /// </summary>
    public class SogouService : SogouAPIInfoService
    {
        public SogouService(SEAuthHeader header)
            : base(header)
        {
        }

        /// <summary>
        /// A new proxy per call, so Result never sees a response header left by an earlier call.
        /// </summary>
        private AccountService Proxy()
        {
            AccountService proxy = new AccountService();
            proxy.AuthHeaderValue = new AuthHeader { username = header.User, password = header.Password, token = header.Token };
            return proxy;
        }

        /// <summary>
        /// Reads the response header left by the proxy's last call, so it runs after that call;
        /// with no header it answers failed. The status number is cast straight to AGSTATUS, and
        /// failures carry only code and message, with no FailureObj.
        /// </summary>
        private static OperResult Result(AccountService proxy)
        {
            OperResult result = new OperResult();
            ResHeader res = proxy.ResHeaderValue;
            if (res == null) return Failed("服务器没有返回结果");
            result.Code = (AGSTATUS)res.status;
            result.Rquota = res.rquota;
            result.Message = res.desc;
            if (res.failures != null)
            {
                foreach (Failure f in res.failures)
                {
                    result.FailureCollection.Add(new OperFailure { FailureCode = f.code, FailureMessage = f.message });
                }
            }
            return result;
        }

        public override SEAccountInfo GetAccountInfo()
        {
            SEAccountInfoBaiduV2 account = new SEAccountInfoBaiduV2();
            // Set first, so that even an account returned with an error names the user.
            account.Username = header.User;
            AccountService proxy = Proxy();
            AccountInfoType info;
            try
            {
                info = proxy.getAccountInfo();
            }
            catch (Exception ex)
            {
                // A thrown call leaves Rquota and the figures unset.
                account.Error = ex.Message;
                return account;
            }
            OperResult result = Result(proxy);
            account.Rquota = result.Rquota;
            if (result.Code != AGSTATUS.SUCCESS || info == null)
            {
                account.Error = string.IsNullOrEmpty(result.Message) ? "获取账户信息失败" : result.Message;
                return account;
            }
            account.Userid = info.accountid;
            account.Balance = info.balance;
            account.Budget = info.budget;
            account.BudgetType = info.budgetType;
            account.RegionTarget = info.regions;
            account.ExcludeIp = info.excludeIps;
            account.OpenDomains = info.domains;
            return account;
        }

        public override OperResult UpdateAccountInfo(SEAccountInfo info)
        {
            AccountInfoType type = new AccountInfoType();
            // Budget and budget type are sent only when BudgetTypeStatus is 1. Otherwise their
            // Specified flags stay false, and the SOAP serializer leaves those elements out.
            if (info.BudgetTypeStatus == 1)
            {
                type.budget = info.Budget;
                type.budgetSpecified = true;
                type.budgetType = info.BudgetType;
                type.budgetTypeSpecified = true;
            }
            // Regions and excluded IPs are set from info whatever BudgetTypeStatus is.
            type.regions = info.RegionTarget;
            type.excludeIps = info.ExcludeIp;
            AccountService proxy = Proxy();
            try
            {
                proxy.updateAccountInfo(ref type);
            }
            catch (Exception ex)
            {
                return Failed(ex.Message);
            }
            // The outcome comes from the response header, not from the type passed by ref.
            return Result(proxy);
        }
    }
}
