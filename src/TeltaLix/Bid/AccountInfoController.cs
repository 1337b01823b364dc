/*
 * Thin wrappers that create a new CustomDao on each call and return the table it gives for an
 * account ID.
 */
using System;
using System.Data;
using NorraTor.Entity;
using TeltaLix.Bid;
using NorraTor.DataController;
using NorraTor.Function;
using TeltaLix.Interface;
using AGBaseDao.Utils;

namespace TeltaLix.Bid
{
    /// <summary>
    /// 账户信息器，分别初始化账户、计划、单元、关键词的下拉框构成
    /// </summary>
    public class AccountInfoController
    {
        public DataTable GetCustomKeywordTable(int accid, out bool uniqueError)
        {
            DataTable dt = null;
            uniqueError = false;

            try
            {
                CustomDao dao = new CustomDao();

                dt = dao.GetCustomAccKeywords1(accid);

            }
            catch (Exception e)
            {
                // Only an exception whose message matches this exact text sets uniqueError. Every
                // exception is swallowed, so on any failure the method returns null.
                if (e.Message == "这些列当前不具有唯一值。")
                    uniqueError = true;
            }
            return dt;
        }

        public DataTable GetCustomUnitTable(int accid)
        {
            var customdao = new CustomDao();
            var dt = customdao.GetCustomUnitTable(accid);

            return dt;

        }

        public DataTable GetSogouKeywordTable(int accid)
        {
            var customdao = new CustomDao();
            return customdao.GetSogouAccKeywords(accid);
        }


    }
}
