/*
 * Extends the SECreative type with the outcome of an edit operation: a result string and message,
 * plus the plan, unit and creative IDs the item had before the operation.
 */
using SEAPICommons.common;

namespace AGBaseEntity.Entity
{
    public class EditorCreative:SECreative
    {
        private string opResult = null;
        private string opMsg = null;
        /// <summary>
        /// The three previous-ID fields start at -1 and keep it until a caller assigns an ID, so a
        /// value of -1 shows that no earlier ID has been set on this object.
        /// </summary>
        private long prePlanId = -1;
        private long preUnitId = -1;
        private long preCreativeId = -1;

        /// <summary>
        /// 执行结果
        /// </summary>
        public string OpResult
        {
            get { return opResult; }
            set { opResult = value; }
        }
        /// <summary>
        /// 执行消息
        /// </summary>
        public string OpMsg
        {
            get { return opMsg; }
            set { opMsg = value; }
        }
        /// <summary>
        /// 操作前计划ID
        /// </summary>
        public long PrePlanId
        {
            get { return prePlanId; }
            set { prePlanId= value; }
        }

        /// <summary>
        /// 操作前单元ID
        /// </summary>
        public long PreUnitId
        {
            get { return preUnitId; }
            set { preUnitId = value; }
        }

        /// <summary>
        /// 操作前CreativeID
        /// </summary>
        public long PreCreativeId
        {
            get { return preCreativeId; }
            set { preCreativeId= value; }
        }
    }
}
