/*
 * Baidu v3 report row that adds device fields to the shared SEReport.
 */
using SEAPICommons.common.Entity;

namespace SEAPICommons.common.Entity.baiduV3
{
    public class SEReportBaiduV3:SEReport
    {
        #region 百度特色字段

        public int device { get;set; }

      
        /// <summary>
        /// Reads as -1 until a value is assigned.
        /// </summary>
        private int deviceStatus = -1;
        public int DeviceStatus
        {
            set {              
                this.deviceStatus = value;
            }
            get
            {
                return this.deviceStatus;
            }
        }

        #endregion
    }
}
