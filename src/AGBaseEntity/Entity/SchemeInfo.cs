namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 竞价方案（SchemeInfo表的一行）。The two fixed entries of the scheme list, the account tree
    /// (id 11) and the monitor folder (id 12), cannot be renamed.
    /// </summary>
    public class SchemeInfo
    {
        private static readonly int SchemeId4Tree = 11;
        private static readonly int SchemeId4MonitorFolder = 12;

        private string schemeName;
        private int schemeId;
        private bool isPcDevice;
        private int accid = -1;
        private bool hasTimingTask;

        public SchemeInfo(string schemeName, int schemeId, bool isPcDevice)
        {
            this.schemeName = schemeName;
            this.schemeId = schemeId;
            this.isPcDevice = isPcDevice;
        }

        public SchemeInfo(string schemeName, int schemeId, bool isPcDevice, int accid)
            : this(schemeName, schemeId, isPcDevice)
        {
            this.accid = accid;
        }

        /// <summary>
        /// hasTimingTask: at least one timing task uses the scheme.
        /// </summary>
        public SchemeInfo(string schemeName, int schemeId, bool isPcDevice, bool hasTimingTask)
            : this(schemeName, schemeId, isPcDevice)
        {
            this.hasTimingTask = hasTimingTask;
        }

        /// <summary>
        /// 方案名称
        /// </summary>
        public string SchemeName
        {
            get { return schemeName; }
            set { schemeName = value; }
        }

        /// <summary>
        /// 方案ID
        /// </summary>
        public int SchemeId
        {
            get { return schemeId; }
            set { schemeId = value; }
        }

        /// <summary>
        /// PC方案（数据库device列为0）
        /// </summary>
        public bool IsPcDevice
        {
            get { return isPcDevice; }
            set { isPcDevice = value; }
        }

        /// <summary>
        /// 所属账户，-1为不区分账户
        /// </summary>
        public int Accid
        {
            get { return accid; }
            set { accid = value; }
        }

        public bool HasTimingTask
        {
            get { return hasTimingTask; }
        }

        /// <summary>
        /// 方案是否可以改名
        /// </summary>
        public bool CanModified
        {
            get { return schemeId != SchemeId4Tree && schemeId != SchemeId4MonitorFolder; }
        }
    }
}
