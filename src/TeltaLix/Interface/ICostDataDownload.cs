/*
 * Describes a downloader of cost data for one account. It holds the account info, a user-cancel
 * flag and ten read-only tables, a PC and a mobile one for each of the account, plan, group,
 * keyword and creative levels. Callers can check whether a date range is covered, download a
 * range, then add cost figures into tables of plans, units, keywords, ideas and sublinks.
 */
using System;
using System.Data;

using NorraTor.Entity;

namespace TeltaLix.Interface
{
    public interface ICostDataDownload
    {
        ZallaBexInfo AccountInfo { get; set; }
        bool IsUserCancel { get; set; }         //是否由用户取消下载

        DataTable AccountCostData_PC { get; }
        DataTable AccountCostData_Mobile { get; }
        DataTable PlanCostData_PC { get; }
        DataTable PlanCostData_Mobile { get; }
        DataTable GroupCostData_PC { get; }
        DataTable GroupCostData_Mobile { get; }
        DataTable KeywordCostData_PC { get; }
        DataTable KeywordCostData_Mobile { get; }
        DataTable CreativeCostData_PC { get; }
        DataTable CreativeCostData_Mobile { get; }

        /// <summary>
        /// Both dates are passed by ref, so the implementation can write a date range back to the
        /// caller.
        /// </summary>
        bool GetLatestCostData(ref DateTime startDate, ref DateTime endDate);
        bool IsContainsCostData(DateTime startDate, DateTime endDate);
        int DownloadCostData(DateTime startDate, DateTime endDate);         //数据部分请求

        //向系列中的数据表中添加花费信息
        void PlanDataTableAddCostData(DataTable dt);
        /// <summary>
        /// Units, ideas and sublinks here pair with the group and creative names used for the
        /// tables above.
        /// </summary>
        void UnitDataTableAddCostData(DataTable dt);
        void KeywordDataTableAddCostData(DataTable dt);
        void IdeaDataTableAddCostData(DataTable dt);
        void SublinkDataTableAddCostData(DataTable dt);

    }
}
