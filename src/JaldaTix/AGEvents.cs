using System.Collections.Generic;
using System;
using AGBidHelper.Entity;

namespace JaldaTix
{
    /// <summary>
    /// 账户信息变动事件参数
    /// </summary>
    public class BaseInfoChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Level, ID and ParentID all start at -1, which is the value a handler sees when the
        /// sender does not set the field.
        /// </summary>
        private int level = -1;

        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// The ID property below reads this field; ParentID reads parentid, which is declared after
        /// its property.
        /// </summary>
        private long id = -1;

        public long ParentID
        {
            get { return parentid; }
            set { parentid = value; }
        }
        private long parentid = -1;

        public long ID
        {
            get { return id; }
            set { id = value; }
        }

    }

    /// <summary>
    /// 编辑界面字段信息变动事件参数
    /// </summary>
    public class InfoChangedEventArgs : BaseInfoChangedEventArgs
    {
        /// <summary>
        /// Stays -1 unless the sender sets an operation type; this class gives no meaning to other
        /// values.
        /// </summary>
        private int opType = -1;

        public int OpType
        {
            get { return opType; }
            set { opType = value; }
        }

        /// <summary>
        /// Null until assigned, so handlers must check Info before reading keys.
        /// </summary>
        private Dictionary<string, string> infoDic = null;

        public Dictionary<string, string> Info
        {
            get { return infoDic; }
            set { infoDic = value; }
        }
    }

    /// <summary>
    /// 描述：用于向编辑界面传递信息，让编辑界面灵活改变 例如当关键词点选时 传入数据包含后期优化 排名状况等 以在编辑界面进行展示
    /// </summary>
    namespace AGEvents
    {
        /// <summary>
        /// 左边树形节点被鼠标点击触发委托
        /// </summary>
        /// <param name="sender">事件</param>
        /// <param name="e">账户类型</param>
        public delegate void AccTreeNodeClickEventHandler(object sender, AccTreeClickEventArgs e);

        /// <summary>
        /// 右边表格标题项被选择
        /// </summary>
        /// <param name="sender">事件</param>
        /// <param name="e">参数</param>
        public delegate void EditNodeInfoChangedEventHandler(object sender, InfoChangedEventArgs e);

        /// <summary>
        /// 右边表格的某一行被选择 结束以后查看树形节点之类的有是不是选择有误
        /// </summary>
        /// <param name="sender">事件</param>
        /// <param name="e">参数</param>
        public delegate void EditFocusedNodeChangedEventHandler(object sender, BaseInfoChangedEventArgs e);


        /// <summary>
        /// 账户树初始化完成后（尤其是添加节点后）触发
        /// </summary>
        public delegate void AccTreeEventHandler();


        /// <summary>
        /// 下载配置数据完成后触发
        /// </summary>
        public delegate void DownLoadFinishedEventHandler();


        /// <summary>
        /// 右侧编辑区域数据修改后执行
        /// </summary>
        public delegate void OnDataModifiedEventHandler();

        /// <summary>
        /// 输入长度发生变化
        /// </summary>
        /// <param name="len">长度</param>
        public delegate void OnInputLengthChangedEventHandler(int len);

        /// <summary>
        /// 工具锁定事件
        /// </summary>
        /// <param name="isLocked">是否锁定</param>
        public delegate void OnLockedEventHandler(bool isLocked);

        /// <summary>
        /// 撤销当前页
        /// </summary>
        public delegate void CancelCurrentEventHandler();

        /// <summary>
        /// 完成时执行
        /// </summary>
        public delegate void FinishedEventHandler(bool isDownLoadAccount);
        /// <summary>
        /// 触发无参数事件
        /// </summary>
        public delegate void NoArgsEvent();

        /// <summary>
        /// 当表格控件某列双击触发事件
        /// </summary>
        /// <param name="data">行数据</param>
        public delegate void OnGridColDoubleClickedEventHandler(BaseInfoChangedEventArgs data);
        /// <summary>
        /// 当拷贝数据时
        /// </summary>
        /// <param name="dataList"></param>
        public delegate void OnInfoChangedEventHandler(List<InfoChangedEventArgs> dataList);

    }
    /// <summary>
    /// 描述：进行关键词搜索推荐 后用户进行选词后触发事件
    /// </summary>
    public class BidCompleteEventArgs : EventArgs
    {
        List<AGEnterpriseKeywordInfo> keywordList = null;


        /// <summary>
        /// The list reference is kept as passed, so later changes by the caller show through
        /// KeywordList; null is accepted.
        /// </summary>
        public BidCompleteEventArgs(List<AGEnterpriseKeywordInfo> keywordList)
        {
            this.keywordList = keywordList;
        }

        /// <summary>
        /// The property is read-only, but handlers can still modify the list it returns.
        /// </summary>
        public List<AGEnterpriseKeywordInfo> KeywordList
        {
            get { return keywordList; }
        }
    }
}
