/*
 * Holds one node of the account tree as read-only values set by the constructor, and maps its
 * level and status to an image index.
 */
namespace GalbeRo.entitys
{
    /// <summary>
    /// 账户树的节点信息(账户-》推广计划-》推广组)
    /// </summary>
    public class NodeInfo
    {
        /// <summary>
        /// GetAccTreeDataSource sets Level to 0 for the account root, 1 for AD1 rows and 2 for AD2
        /// rows.
        /// </summary>
        public int Level { get { return level; } }
        public long ParentId { get { return parentId; } }
        public long NodeId { get { return nodeId; } }
        public string Des { get { return des; } }
        public int Status { get { return status; } }

        private int level = -1;
        private long parentId = -1;
        private long nodeId = -1;
        private string des = null;
        private int status = -1;
        public NodeInfo(int level, long parentId, long nodeId, string des, int status)
        {
            this.level = level;
            this.parentId = parentId;
            this.nodeId = nodeId;
            this.des = des;
            this.status = status;
        }

        /// <summary>
        /// 每个节点前小方框对应的图片
        /// </summary>
        public int ImageIndex
        {
            get
            {
                // Status 0 picks the first image of each pair: level 0 gives 0 or 1, level 1 gives
                // 2 or 4, level 2 gives 3 or 5, and any other level gives -1. For example a
                // level-2 node with status 1 gets 5.
                if (level == 0)
                {
                    if (status == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (level == 1)
                {
                    if (status == 0)
                    {
                        return 2;
                    }
                    else
                    {
                        return 4;
                    }
                }
                else if (level == 2)
                {
                    if (status == 0)
                    {
                        return 3;
                    }
                    else
                    {
                        return 5;
                    }
                }
                else
                    return -1;
            }
        }
    }
}
