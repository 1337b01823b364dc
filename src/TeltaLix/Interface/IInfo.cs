/*
 * Validation and conversion contract for campaign editing. Most checks take the raw input text and
 * return a bool, writing a reason into a ref errMsg, while overloads without errMsg give only a
 * yes or no. Name checks for plans, units and keywords also take the existing rows as a DataTable,
 * or a dictionary for keywords, so a duplicate can be found. The rest turns match types and status
 * strings into display text and converts between a list of region codes and one region string.
 */
using System.Collections.Generic;
using System.Data;

namespace TeltaLix.Interface
{
    public interface IInfo
    {
        #region 系统信息验证
        bool ValidUser();       //验证用户

        #region 检查是否有相同名称的计划/单元/词组
        //检查是否已经存在相同名称的计划
        bool CheckInputInfo_PlanName(string planName, DataTable dtPlan, ref string errMsg);
        //检查预算
        bool CheckInputInfo_PlanBudget(string budget, ref string errMsg);
        //检查出价比例
        bool CheckInputInfo_PlanPriceRatio(string priceRatio, ref string errMsg);
        /// <summary>
        /// This overload takes only the name and reports no message, unlike the one above that also
        /// compares against existing plans.
        /// </summary>
        bool CheckInputInfo_PlanName(string planName);
        //检查推广时段
        bool CheckInputInfo_PlanTime(string startTime, string endTime, ref string errMsg);

        //检查是否已经存在相同名称的单元
        bool CheckInputInfo_GroupName(string groupName, string src1, DataTable dtGroup, ref string errMsg);
        //检查出价
        bool CheckInputInfo_GroupMaxPrice(string groupMaxPrice, ref string errMsg);
        /// <summary>
        /// Name-only form, like the plan check, without src1, the existing-unit table or a message.
        /// </summary>
        bool CheckInputInfo_GroupName(string groupName);
        //检查是否已经存在相同匹配方式相同名称的词组
        bool CheckInputInfo_KeywordName(string keyword, string src1, string src2, DataTable dtKeyword, ref string errMsg);
        /// <summary>
        /// Dictionary overload of the duplicate check, for callers that hold keyword names in a
        /// string map instead of a DataTable.
        /// </summary>
        bool CheckInputInfo_KeywordName(string keyword, string src1, string src2, Dictionary<string, string> nameDic, ref string errMsg);
        //检验出价
        bool CheckInputInfo_KeywordPrice(string price, ref string errMsg);
        /// <summary>
        /// PC and mobile destination URLs get separate checks, the same split used for idea display
        /// and destination URLs below.
        /// </summary>
        bool CheckInputInfo_KeywordPCDestinationURL(string url, ref string errMsg);
        bool CheckInputInfo_KeywordMobileDestinationURL(string url, ref string errMsg);
        bool CheckInputInfo_KeywordName(string keyword);
        bool InvalidKeyword(string keyword);
        #endregion

        #region 检查创意数据有效性
        bool CheckInputInfo_IdeaTitle(string title, ref string errMsg);
        bool CheckInputInfo_IdeaDes1(string ideaDes, ref string errMsg);
        bool CheckInputInfo_IdeaDes2(string ideaDes, ref string errMsg);
        bool CheckInputInfo_IdeaPCDisplayURL(string url, ref string errMsg);
        bool CheckInputInfo_IdeaPCDestinationURL(string url, ref string errMsg);
        bool CheckInputInfo_IdeaMobileDisplayURL(string url, ref string errMsg);
        bool CheckInputInfo_IdeaMobileDestinationURL(string url, ref string errMsg);
        bool InvalidIdeaTitle(string title);
        bool InvalidIdeaDes(string des);
        #endregion

        #region 检查子链有效性
        bool CheckInputInfo_SublinkUrl(string sublink, ref string errMsg);
        /// <summary>
        /// The device value is passed in, so the result of the description check can depend on the
        /// device.
        /// </summary>
        bool CheckInputInfo_SublinkDes(string words, int device, ref string errMsg);
        bool CheckInputInfo_SublinkDevice(int device, ref string errMsg);
        #endregion

        #region 检查电话有效性
        bool CheckInputInfo_PhoneNum(string phoneNum, ref string errMsg);
        #endregion

        #region 检查图片有效性
        bool CheckInputInfo_ImageLink(string link, ref string msg);
        /// <summary>
        /// Like the sublink checks, image checks take the device as an int and report through a ref
        /// message.
        /// </summary>
        bool CheckInputInfo_ImageUrl(string imgUrl, int device, ref string msg);
        bool CheckInputInfo_ImageDevice(int device, ref string msg);
        #endregion

        #endregion

        #region 信息转换
        string TransMatchToCHS(string matchType);       //转换词匹配方式为中文
        string TransMatchToENG(string matchType);       //转换词匹配方式为英文

        string GetUnitStatus(string seStatus);          //计算显示单元的状态
        string GetKeywordStatus(string seStatus);       //计算显示词语的状态
        string GetCreativeStatus(string seStatus);      //计算显示创意的状态
        #endregion

        string AllRegionTag { get; }
        string GetRegionTarget(List<string> codeList);          //将区域编码集字符串转换为区域标示字符串
        List<string> GetRegionCodeList(string regionTarget);    //将区域标示字符串转换为区域编码集字符串


        bool IsSystemError(string str);  
    }
}
