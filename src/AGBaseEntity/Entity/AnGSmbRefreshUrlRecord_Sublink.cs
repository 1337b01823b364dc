/*
 * Holds one sublink tracking refresh result: the account, the plan and unit by both numeric ID and
 * name, the sublink's ID, text and URL, the device, and the outcome of the refresh with its reason
 * and time. It carries both a numeric Result and a text IsRefreshSuccess, which are set
 * independently and are not kept in step by this class. Each property only reads or writes its
 * backing field, with no checks or conversions.
 */
using System;

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 子链追踪（监控地址刷新）记录
    /// </summary>
    public class AnGSmbRefreshUrlRecord_Sublink
    {
        private string accName;
        /// <summary>
        /// The long ID fields read 0 when never set, and that cannot be told apart from a real 0
        /// because this class has no Specified flags like the image and phone classes.
        /// </summary>
        private long src1;
        private long src2;
        private long sublinkId;
        private string planName;
        private string unitName;
        private string subdes1;
        private string sublink1;
        /// <summary>
        /// Device is a plain int with no range enforced here; an unset record reads 0.
        /// </summary>
        private int device;
        /// <summary>
        /// Result starts at 0 on a new record, which by its own comment reads as failure until it
        /// is set to 1.
        /// </summary>
        private int result;
        private string resultInfo;
        private string status;
        private string isRefreshSuccess;
        /// <summary>
        /// A record whose refresh time was never set reads DateTime.MinValue.
        /// </summary>
        private DateTime refreshTime;

        /// <summary>
        /// 账户
        /// </summary>
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }

        /// <summary>
        /// 计划ID
        /// </summary>
        public long Src1
        {
            get { return src1; }
            set { src1 = value; }
        }

        /// <summary>
        /// 单元ID
        /// </summary>
        public long Src2
        {
            get { return src2; }
            set { src2 = value; }
        }

        /// <summary>
        /// 子链ID
        /// </summary>
        public long SublinkId
        {
            get { return sublinkId; }
            set { sublinkId = value; }
        }

        /// <summary>
        /// 计划
        /// </summary>
        public string PlanName
        {
            get { return planName; }
            set { planName = value; }
        }

        /// <summary>
        /// 单元
        /// </summary>
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        /// <summary>
        /// 子链文字
        /// </summary>
        public string Subdes1
        {
            get { return subdes1; }
            set { subdes1 = value; }
        }

        /// <summary>
        /// 访问URL
        /// </summary>
        public string Sublink1
        {
            get { return sublink1; }
            set { sublink1 = value; }
        }

        /// <summary>
        /// 设备
        /// </summary>
        public int Device
        {
            get { return device; }
            set { device = value; }
        }

        /// <summary>
        /// 1成功，0失败
        /// </summary>
        public int Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// 失败原因
        /// </summary>
        public string ResultInfo
        {
            get { return resultInfo; }
            set { resultInfo = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 刷新结果
        /// </summary>
        public string IsRefreshSuccess
        {
            get { return isRefreshSuccess; }
            set { isRefreshSuccess = value; }
        }

        /// <summary>
        /// 刷新时间
        /// </summary>
        public DateTime RefreshTime
        {
            get { return refreshTime; }
            set { refreshTime = value; }
        }
    }
}

