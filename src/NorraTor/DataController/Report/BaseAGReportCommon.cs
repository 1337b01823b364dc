using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Interface;
using NorraTor.Function;
using System.Net.Mail;
using NorraTor.Controls;
using System.Windows.Forms;


namespace NorraTor.DataController.Report
{
   /// <summary>
   /// Report报表工具类
   /// </summary>
    public class BaseAGReportCommon
    {
        /// <summary>
        /// 是否继续下载
        /// </summary>
        public static bool ContinueDownloadFlag = true;
    }
}
