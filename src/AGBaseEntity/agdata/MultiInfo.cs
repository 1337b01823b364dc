/*
 * Bundles related records for one item: a plan, a unit, a keyword, an idea, a list of sublinks, an
 * image and a phone entry. Each slot is a plain reference property that starts as null, so a
 * producer can fill only the parts it has, and a consumer must check each slot for null before
 * using it.
 */
using System.Collections.Generic;
using AGBaseEntity.Entity;

namespace AGBaseEntity.agdata
{
    public class MultiInfo
    {
        /// <summary>
        /// No constructor fills these, so every slot stays null until its setter is called.
        /// </summary>
        private PlanInfo plan = null;
        private UnitInfo unit = null;
        private KeywordInfo keyword = null;
        private IdeaInfo idea = null;
        private List<SublinkInfo> sublinkList = null;
        private ImageInfo imgInfo = null;
        private PhoneInfo phone = null;
        /// <summary>
        /// 推广计划
        /// </summary>
        public PlanInfo Plan
        {
            get { return plan; }
            set { plan = value; }
        }
        /// <summary>
        /// 推广组
        /// </summary>
        public UnitInfo Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        /// <summary>
        /// 关键字
        /// </summary>
        public KeywordInfo Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }
        /// <summary>
        /// 创意
        /// </summary>
        public IdeaInfo Idea
        {
            get { return idea; }
            set { idea = value; }
        }
        /// <summary>
        /// 创意组件链接
        /// </summary>
        public List<SublinkInfo> SublinkList
        {
            // SublinkList starts as null, not as an empty list. The setter keeps the caller's list
            // object, so later changes to that list are visible here.
            get { return sublinkList; }
            set { sublinkList = value; }
        }
        /// <summary>
        /// 图片创意,AddImageCreativeUnit 返回值
        /// </summary>
        public ImageInfo ImgInfo
        {
            get { return imgInfo; }
            set { imgInfo = value; }
        }
        /// <summary>
        /// 电话组件
        /// </summary>
        public PhoneInfo Phone
        {
            get { return phone; }
            set { phone = value; }
        }
    }
}
