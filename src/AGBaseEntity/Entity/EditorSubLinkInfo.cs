namespace AGBaseEntity.Entity
{
	/// <summary>
	/// 推广子链类
	/// </summary>
	public class EditorSubLinkInfo : SEAPICommons.common.Entity.SESublinkType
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
		/// PrePlanId
		/// </summary>
		public long PrePlanId
		{
			get { return prePlanId; }
			set { prePlanId = value; }
		}
		/// <summary>
		/// 推广子链的原始推广组Id
		/// </summary>
		public long PreUnitId
		{
			get { return preUnitId; }
			set { preUnitId = value; }
		}
		/// <summary>
		/// 原始创意Id
		/// </summary>
		public long PreSublinkId
		{
			get { return preSublinkId; }
			set { preSublinkId = value; }
		}

        string opResult = null;
        string opMsg = null;
        /// <summary>
        /// Device defaults to 0.
        /// </summary>
        int device = 0;

        /// <summary>
        /// A value of -1 means the original plan, unit or sublink id is unknown.
        /// </summary>
        long prePlanId = -1;
        long preUnitId = -1;
        long preSublinkId = -1;
	}
}
