namespace NorraTor.Entity
{
    /// <summary>
    /// 树节点信息
    /// </summary>
    public class NodeInfo
    {
        public NodeInfo()
        {
        }

        public NodeInfo(int level, long parentId, long nodeId, string des, int pause, int opType)
        {
            _Level = level;
            _ParentId = parentId;
            _NodeId = nodeId;
            _Des = des;
            Pause = pause;
            OPType = opType;
        }

        #region 属性
        private long _ParentId;
        /// <summary>
        /// 父节点ID
        /// </summary>
        public long ParentId
        {
            get { return _ParentId; }
            set { _ParentId = value; }
        }

        private long _NodeId;
        /// <summary>
        /// 节点ID
        /// </summary>
        public long NodeId
        {
            get { return _NodeId; }
            set { _NodeId = value; }
        }

        private string _Des;
        /// <summary>
        /// 节点描述
        /// </summary>
        public string Des
        {
            get { return _Des; }
            set { _Des = value; }
        }

        private int? _Level;
        /// <summary>
        /// 节点等级
        /// </summary>
        public int Level
        {
            // The tree views set it (0 account, 1 plan, 2 unit). Until set, only a ParentId of
            // exactly -1 marks a top-level node (level 0); every other value, including 0, yields
            // level 1, so a root must be given -1 explicitly.
            get { return _Level ?? (_ParentId == -1 ? 0 : 1); }
            set { _Level = value; }
        }

        /// <summary>
        /// 暂停状态（1 暂停）
        /// </summary>
        public int Pause { get; set; }

        /// <summary>
        /// 本地操作类型（1 新增、2 修改、3 删除；0 未改）
        /// </summary>
        public int OPType { get; set; }

        /// <summary>
        /// 搜索引擎
        /// </summary>
        public int SE { get; set; }

        private int _Media;
        /// <summary>
        /// 媒体
        /// </summary>
        public int Media
        {
            get { return _Media; }
            set { _Media = value; }
        }

        /// <summary>
        /// 节点图标的索引
        /// </summary>
        public int ImageIndex
        {
            get
            {
                // Only level-0 nodes get a per-medium icon; level-1 nodes always use index 13, the
                // same index as an unrecognised medium.
                switch (this.Level)
                {
                    case 0:
                        // Media values 1, 2, 3 and 10 map to icon indexes 0, 1, 2 and 7; any other
                        // value, including the default 0, falls back to 13.
                        switch (this.Media)
                        {
                            case 1:
                                return 0;
                            case 2:
                                return 1;
                            case 3:
                                return 2;
                            case 10:
                                return 7;
                            default:
                                return 13;
                        }
                    case 1:

                        // Level can only be 0 or 1, so this branch and the default below both
                        // return 13.
                        return 13;
                    default:
                        return 13;
                }
            }
        }
        /// <summary>
        /// Not read by Level or ImageIndex, so it has no effect on the icon.
        /// </summary>
        private bool _IsLocalAccount;

        public bool IsLocalAccount
        {
            get { return _IsLocalAccount; }
            set { _IsLocalAccount = value; }
        }
        #endregion
    }
}
