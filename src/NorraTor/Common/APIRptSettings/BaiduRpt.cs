/*
 * Static lookup tables for Baidu report settings: two dictionaries map integer codes to Chinese
 * labels for the statistic period and the report grain, two helpers return the label for a code,
 * and a DataTable describes each report type. Each property builds its structure on first read and
 * then returns that same instance. The DataTable's reportType values repeat the ReportGrain keys
 * (2, 10, 11, 14, 12) with the same names, so a row can be matched to a grain code.
 */
using System.Collections.Generic;

namespace NorraTor.Common.APIRptSettings
{
    public class BaiduRpt
    {
        /// <summary>
        /// Backing cache for UnitOfTime, null until the property is first read.
        /// </summary>
        private static Dictionary<int, string> unitOfTime = null;

        private static Dictionary<int, string> reportGrain = null;

        #region 获取Dictionary形式的百度报告的统计时间: unitOfTime

        public static Dictionary<int, string> UnitOfTime
        {
            get
            {
                // The map is filled only on the first read, and every caller shares the returned
                // instance, so a caller that changes it changes it for all later readers.
                if (unitOfTime == null)
                {
                    unitOfTime = new Dictionary<int, string>();
                    unitOfTime.Add(5, "日报");
                    unitOfTime.Add(4, "周报");
                    unitOfTime.Add(3, "月报");
                    unitOfTime.Add(1, "年报");
                    unitOfTime.Add(8, "请求时间段汇总");
                }

                return unitOfTime;
            }
        }
        #endregion

        #region 获取Dictionary形式的百度报告的粒度: grain
        public static Dictionary<int, string> ReportGrain
        {
            get
            {
                if (reportGrain == null)
                {

                    // These keys are the same values as the reportType column in
                    // BaiduReportTypeSettings.
                    reportGrain = new Dictionary<int, string>();
                    reportGrain.Add(2, "账户");
                    reportGrain.Add(10, "计划");
                    reportGrain.Add(11, "单元");
                    reportGrain.Add(14, "关键词");
                    reportGrain.Add(12, "创意");




                }

                return reportGrain;
            }
        }
        #endregion

        /// <summary>
        /// 报告对象: ACCOUNT(账户), ADPLANID(计划),..., refer ReportGrain to get the Dictionary
        /// </summary>
        public static string GetReportGrainName(int grain)
        {
            string grainName = string.Empty;

            // TryGetValue overwrites the initial string.Empty with null when the code is absent,
            // so an unknown grain such as 3 returns null rather than an empty string.
            ReportGrain.TryGetValue(grain, out grainName);

            return grainName;
        }

        /// <summary>
        /// 获取报告的统计时间名称: 日报, 周报,...refer UnitOfTime to get the Dictionary
        /// </summary>
        /// <param name="unitOfTime">百度的报告的统计时间</param>
        public static string GetUnitOfTimeName(int unitOfTime)
        {
            string unitOfTimeName = string.Empty;

            // The lookup works like GetReportGrainName: 5 returns "日报", and a code not in the map,
            // such as 2, returns null.
            UnitOfTime.TryGetValue(unitOfTime, out unitOfTimeName);

            return unitOfTimeName;
        }

        private static System.Data.DataTable dtBaiduReportTypeSettings = null;

        /// <summary>
        /// 百度各种报告类型的设置,报告类型由度量层次(如: 账户, 计划等)
        /// </summary>
      
        public static System.Data.DataTable BaiduReportTypeSettings
        {
            get
            {
                if (dtBaiduReportTypeSettings == null)
                {
                    initDTBaiduReportSettings();
                }
                return dtBaiduReportTypeSettings;
            }
        }

        /// <summary>
        /// The columns are added without a type, so every cell holds a string, including the
        /// numeric reportType and levelofDetails values.
        /// </summary>
        private static void initDTBaiduReportSettings()
        {
            dtBaiduReportTypeSettings = new System.Data.DataTable();
            dtBaiduReportTypeSettings.Columns.Add("reportType"); //度量层次:例如"账户","计划","单元"...
            dtBaiduReportTypeSettings.Columns.Add("reportTypeName"); //报告类型名称
            dtBaiduReportTypeSettings.Columns.Add("levelofDetails"); //Level of Details 层次详细度(值越大越详细), 该值与百度API的levelOfDetails有一定的对应关系
            dtBaiduReportTypeSettings.Columns.Add("performanceData"); //绩效数据默认设置
            dtBaiduReportTypeSettings.Columns.Add("reportStatus");

            // Row values follow the column order above; only the keyword and creative rows add
            // position to the default metrics list.
            dtBaiduReportTypeSettings.Rows.Add("2", "账户", "2", "cost,cpc,click,impression,ctr,cpm", "Account");
            dtBaiduReportTypeSettings.Rows.Add("10", "计划", "3", "cost,cpc,click,impression,ctr,cpm", "Plan");
            dtBaiduReportTypeSettings.Rows.Add("11", "单元", "5", "cost,cpc,click,impression,ctr,cpm", "Unit");
            dtBaiduReportTypeSettings.Rows.Add("14", "关键词", "11", "cost,cpc,click,impression,ctr,cpm,position", "Keyword");
            dtBaiduReportTypeSettings.Rows.Add("12", "创意", "7", "cost,cpc,click,impression,ctr,cpm,position", "Creative");



        }


    }
}
