/*
 * Describes a sublink record for a unit, extending OperateInfo with account, media, plan and unit
 * identifiers, a sublink ID, pause and status strings and an array of SubLink entries. Each
 * SubLink pairs a description with a destination URL. Properties pass straight through to fields,
 * so the fields' starting values decide what an untouched object reports.
 */
namespace NorraTor.Entity
{
    /// <summary>
    /// sublink 信息
    /// </summary>
    public class IdeaSubLinkInfo:OperateInfo
    {
        #region 自定义的属性
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }

        public int MediaId
        {
            get { return mediaId; }
            set { mediaId = value; }
        }

        public string PlanID
        {
            get { return planID; }
            set { planID = value; }
        }

        public string PlanName
        {
            get { return planName; }
            set { planName = value; }
        }

        public string UnitID
        {
            get { return unitID; }
            set { unitID = value; }
        }

        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        public string SublinkId
        {
            get { return sublinkId; }
            set { sublinkId = value; }
        }

        /// <summary>
        /// The array is returned and stored by reference, so changing an element through this
        /// property changes this object's own sublinks.
        /// </summary>
        public SubLink[] Sublinks
        {
            get { return sublinks; }
            set { sublinks = value; }
        }

        public string Pause
        {
            get { return pause; }
            set { pause = value; }
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        #endregion

        #region 属性、字段
        private string accName = string.Empty;
        private string planName = string.Empty;
        private string unitName = string.Empty;
        private string planID = string.Empty;
        private string unitID = string.Empty;
        private string sublinkId = string.Empty;
        /// <summary>
        /// Unlike the string fields, which start empty, sublinks starts as null, so code reading
        /// Sublinks must handle null before indexing or iterating.
        /// </summary>
        private SubLink[] sublinks = null;
        private string pause = string.Empty;
        private string status = string.Empty;
        /// <summary>
        /// Like the phone record, mediaId defaults to -1 rather than 0.
        /// </summary>
        private int mediaId = -1;
        #endregion

    }

    /// <summary>
    /// 附加链接
    /// </summary>
    public class SubLink
    {
        #region 属性
        /// <summary>
        /// SubLink's text fields also start empty, so a new entry reports empty strings rather than
        /// null.
        /// </summary>
        private string description=string.Empty;
        private string destinationUrl = string.Empty;

        /// <summary>
        /// 描述 对应于API中的 description字符串
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// 目标url 对应于API中的 destinationUrl字符串
        /// </summary>
        public string DestinationUrl
        {
            get { return destinationUrl; }
            set { destinationUrl = value; }
        }

        #endregion
    }
}
