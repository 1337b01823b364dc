/*
 * Keeps one account's structure in memory as string-keyed dictionaries of plans, units, keywords
 * and creatives, plus three parent-to-children maps that link plans to units and units to keywords
 * and creatives. Derived importers call createDBCommand before writing, and all their writes then
 * go through the protected accDBCommand. ClearCache first empties and drops that command, then
 * replaces every map with a fresh empty dictionary. A caller that took a map reference before the
 * clear still holds the old object and does not see the reset.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using System.Windows.Forms;

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// 账户结构数据基类
    /// 
    /// 说明：这个类的走向是  1.从API获取数据
    ///     2.数据转换 转换为RT想要的数据模型
    ///     3.store到本地的一个临时隔离化的数据库
    ///     
    /// eg, 本地数据库可以理解为RT服务端的数据库句柄  
    /// </summary>
    class BaseAccData
    {
        string accName = string.Empty;
        List<string> isSelected = new List<string>();
        Dictionary<string, PlanInfo> planMap = new Dictionary<string, PlanInfo>();//将计划数据存到字典
        Dictionary<string, UnitInfo> unitMap = new Dictionary<string, UnitInfo>();//将单元数据存到字典
        Dictionary<string, KeyWordInfo> keywordMap = new Dictionary<string, KeyWordInfo>();//将关键词数据存到字典
        Dictionary<string, CreativeInfo> creativeMap = new Dictionary<string, CreativeInfo>();//将创意数据存到字典
        Dictionary<string, List<string>> planUnitMap = new Dictionary<string, List<string>>();//计划单元，一个计划包含多个单元
        Dictionary<string, List<string>> unitKeywordMap = new Dictionary<string, List<string>>();//单元关键词，一个单元包含多个关键词
        Dictionary<string, List<string>> unitCreativeMap = new Dictionary<string, List<string>>();//单元创意，一个单元包含多个创意
        /// <summary>
        /// Stays null until createDBCommand runs. ClearCache sets it back to null, so the next
        /// createDBCommand builds a new instance.
        /// </summary>
        protected AGAccDBCommand accDBCommand = null;//数据库操作对象

        #region 构造
        public BaseAccData()
        { 
        }
        #endregion

        #region 数据传递
        /// <summary>
        /// 账户名
        /// </summary>
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }

        public List<string> IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        /// <summary>
        /// 存放计划的集合
        /// </summary>
        public Dictionary<string, PlanInfo> PlanMap
        {
            get { return planMap; }
            // The map setters replace the whole dictionary. Assigning null leaves the map null
            // until ClearCache builds new ones.
            set { planMap = value; }
        }
        /// <summary>
        /// 存放分组的集合
        /// </summary>
        public Dictionary<string, UnitInfo> UnitMap
        {
            get { return unitMap; }
            set { unitMap = value; }
        }
        /// <summary>
        /// 存放关键词的集合
        /// </summary>
        public Dictionary<string, KeyWordInfo> KeywordMap
        {
            get { return keywordMap; }
            set { keywordMap = value; }
        }
        /// <summary>
        /// 存放创意的集合
        /// </summary>
        public Dictionary<string, CreativeInfo> CreativeMap
        {
            get { return creativeMap; }
            set { creativeMap = value; }
        }

        /// <summary>
        /// 计划下包含分组关系
        /// </summary>
        public Dictionary<string, List<string>> PlanUnitMap
        {
            get { return planUnitMap; }
            set { planUnitMap = value; }
        }
        /// <summary>
        /// 组下包含关键词关系
        /// </summary>
        public Dictionary<string, List<string>> UnitKeywordMap
        {
            get { return unitKeywordMap; }
            set { unitKeywordMap = value; }
        }
        /// <summary>
        /// 组下包含创意关系
        /// </summary>
        public Dictionary<string, List<string>> UnitCreativeMap
        {
            get { return unitCreativeMap; }
            set { unitCreativeMap = value; }
        }
        #endregion

        #region 数据操作
        /// <summary>
        /// 创建数据库操作对象
        /// </summary>
        protected void createDBCommand()
        {
            // Builds the command only when none exists, so repeated imports share one command
            // object until ClearCache drops it.
            if (accDBCommand == null)
            {
                accDBCommand = new AGAccDBCommand();
            }
        }

        public void ClearCache()
        {
            //首先释放accdb内存
            if (accDBCommand != null)
            {
                // The command is told to clear its data before the reference is dropped. Once the
                // field is null there is no way left to reach that object.
                accDBCommand.delDataToDic();
                accDBCommand = null;
            }

            // Nulling every field before GC.Collect lets the collector reclaim the old maps if
            // nothing else holds them. The maps are then rebuilt empty, so the getters never
            // return null after a clear.
            planMap = null;
            unitMap = null;
            keywordMap = null;
            creativeMap = null;
            planUnitMap = null;
            unitKeywordMap = null;
            unitCreativeMap = null;
            //回收内存
            System.GC.Collect();

            //重新初始化
            planMap = new Dictionary<string, PlanInfo>();
            unitMap = new Dictionary<string, UnitInfo>();
            keywordMap = new Dictionary<string, KeyWordInfo>();
            creativeMap = new Dictionary<string, CreativeInfo>();
            planUnitMap = new Dictionary<string, List<string>>();
            unitKeywordMap = new Dictionary<string, List<string>>();
            unitCreativeMap = new Dictionary<string, List<string>>();
        }
        #endregion
    }
}
