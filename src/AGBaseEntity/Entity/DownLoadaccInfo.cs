/*
 * Mutable record of one download account's state: its ID, when it was downloaded, an integer
 * status code and a message, each held in a field behind a plain get/set property with no
 * validation.
 */
using System;

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 下载账户状态信息类
    /// </summary>
    public class DownLoadaccInfo
    {
        //账户ID
        private int accid = 0;
        //账户下载时间
        private DateTime downLoadTime = DateTime.MinValue;
        //账户人物状态
        private int status = 0;
        //消息内容
        private string msg = null;


        public DownLoadaccInfo() { }
        /// <summary>
        /// 下载账户ID
        /// </summary>
        public int Accid
        {
            get { return accid; }
            set { accid = value; }
        }
        /// <summary>
        /// 账户下载时间
        /// </summary>
        public DateTime DownLoadTime
        {
            // Returns DateTime.MinValue until a download time has been assigned.
            get { return downLoadTime; }
            set { downLoadTime = value; }
        }
        /// <summary>
        /// 账户报告状态
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }
    }
}
