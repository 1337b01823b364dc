namespace AGBaseEntity.Entity
{
	/// <summary>
	/// 来自搜索蜘蛛的推广子链对象
	/// </summary>
	public class SMB_SubLinkInfo : SEAPICommons.common.Entity.SESublinkType
	{
		/// <summary>
		/// URL列表，主URL在前，备用URL在后
		/// </summary>
		public string[] Urls
		{
			// Index 0 holds the main URL and any later entries are backups; the array may be null.
			get { return urls; }
			set { urls = value; }
		}
        /// <summary>
        /// 无线URL列表
        /// </summary>
        public string[] Urls_Mobile
        {
            get { return urls_Mobile; }
            set { urls_Mobile = value; }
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
        /// 行号：the sublink's line in the local file, which failures are matched by
        /// </summary>
        public int LineNo { get; set; }

        string[] urls = null;
        string[] urls_Mobile = null;
        int device = 0;
	}
}
