/*
 * Describes one region in a tree: an id, a parent id, a display name and a list of child regions,
 * all plain read-write properties. Parent links and child lists are both stored, but nothing here
 * keeps them consistent.
 */
using System.Collections.Generic;

namespace NorraTor.Entity.Config
{
    /// <summary>
    /// 地域节点
    /// </summary>
    public class RegionNode
    {
        private int id;

        private int pid;

        private string des;

        /// <summary>
        /// Null until assigned; a leaf may have null or an empty list, and the getter returns the
        /// live list.
        /// </summary>
        private List<RegionNode> children;

        /// <summary>ID</summary>
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public int Pid
        {
            get
            {
                return this.pid;
            }
            set
            {
                this.pid = value;
            }
        }

        /// <summary>地域名称</summary>
        public string Des
        {
            get
            {
                return this.des;
            }
            set
            {
                this.des = value;
            }
        }
        

        /// <summary>子节点</summary>
        public List<RegionNode> Children
        {
            get
            {
                return this.children;
            }
            set
            {
                this.children = value;
            }
        }
    }
}
