/*
 * Extends SEPhoneType with the result and message of an operation and the plan, unit and phone ids
 * the item had before; each property only reads or writes its private field.
 */
using SEAPICommons.common.Entity;

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 创意对象
    /// </summary>
    public class EditorPhoneInfo : SEPhoneType
    {
        #region 公开属性

        /// <summary>
        /// 操作结果
        /// </summary>
        public string OpResult
        {
            get { return opResult; }
            set { opResult = value; }
        }


        /// <summary>
        /// 操作消息
        /// </summary>
        public string OpMsg
        {
            get { return opMsg; }
            set { opMsg = value; }
        }


        /// <summary>
        /// PrePlanId
        /// </summary>
        public long PrePlanId
        {
            get { return prePlanId; }
            set { prePlanId = value; }
        }

        /// <summary>
        /// 创意的原始推广组Id
        /// </summary>
        public long PreUnitId
        {
            get { return preUnitId; }
            set { preUnitId = value; }
        }

        /// <summary>
        /// 原始创意Id
        /// </summary>
        public long PrePhoneId
        {
            get { return prePhoneId; }
            set { prePhoneId = value; }
        }

        #endregion

        /// <summary>
        /// Result and message stay null until an operation sets them.
        /// </summary>
        private string opResult = null;
        private string opMsg = null;

        /// <summary>
        /// The earlier ids read -1 until assigned, rather than 0.
        /// </summary>
        private long prePlanId = -1;
        private long preUnitId = -1;
        private long prePhoneId = -1;
    }
}
