/*
 * Declares what an account tree holder exposes: flat maps of plans, units, keywords and creatives
 * by string key, and three maps that list child keys per plan or unit. It also declares a download
 * call that hands back file URLs and one method per level that writes a file's data for an account
 * and date.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;

namespace NorraTor.Interface
{
    /// <summary>
    /// 账户树数据：一个媒体账户的计划、单元、关键词、创意缓存，从媒体下载账户文件并存入本地数据库
    /// （AccDataFactory 按媒体创建，AccTreeData 按媒体和账户名保存）
    /// </summary>
    public interface IAccountTreeData
    {
        string AccName { get; set; }
        int SE { get; set; }

        Dictionary<string, PlanInfo> PlanMap { get; set; }
        Dictionary<string, UnitInfo> UnitMap { get; set; }
        Dictionary<string, KeyWordInfo> KeywordMap { get; set; }
        Dictionary<string, CreativeInfo> CreativeMap { get; set; }
        /// <summary>
        /// These three maps hold only string lists, not info objects; the child objects themselves
        /// sit in the flat maps above.
        /// </summary>
        Dictionary<string, List<string>> PlanUnitMap { get; set; }
        Dictionary<string, List<string>> UnitKeywordMap { get; set; }
        Dictionary<string, List<string>> UnitCreativeMap { get; set; }

        /// <summary>
        /// 向媒体请求账户文件的下载地址（计划、单元、关键词、创意）
        /// </summary>
        bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate);

        void ClearCache();

        /// <summary>
        /// All four take the same date, account name and file path, one method per tree level.
        /// </summary>
        void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath);
        void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath);
    }
}
