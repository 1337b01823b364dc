/*
 * Extends the SEImageType creative with fields that carry an edit through: the result and message
 * of an operation, a device value, three flags saying whether device, link and pause were
 * specified, and the plan, unit and image ids the creative had before. Each property only reads or
 * writes its private field, with no checks.
 */
namespace AGBaseEntity.Entity
{
	/// <summary>
	/// 创意对象
	/// </summary>
	public class EditorImageInfo :  SEAPICommons.common.Entity.SEImageType
	{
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
		/// 设备
		/// </summary>
		public int Device
		{
			get { return device; }
			set { device = value; }
		}

		/// <summary>
		/// 是否指定了关键词投放平台
		/// </summary>
		public bool IsDeviceSpecified
		{
            get { return isDeviceSpecified; }
            set { isDeviceSpecified = value; }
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
		/// 是否同步创意的URL
		/// </summary>
		public bool IsLinkSpecified
		{
			set { isLinkSpecified = value; }
			get { return isLinkSpecified; }
		}
		/// <summary>
		/// 是否要求暂停创意
		/// </summary>
		public bool IsPauseSpecified
		{
			set { isPauseSpecified = value; }
			get { return isPauseSpecified; }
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
		public long PreImageId
		{
			get { return preImageId; }
			set { preImageId = value; }
		}

        /// <summary>
        /// Result and message stay null until an operation records them.
        /// </summary>
        private string opResult = null;
        private string opMsg = null;
        private int device = 0;

        bool isLinkSpecified = false;
        bool isPauseSpecified = false;
        bool isDeviceSpecified = false;

        /// <summary>
        /// The earlier plan, unit and image ids read -1 until assigned, not 0; the flags start
        /// false and device starts at 0.
        /// </summary>
        long prePlanId = -1;
        long preUnitId = -1;
        long preImageId = -1;
	}
}
