namespace AGBaseEntity.Entity
{
	/// <summary>
	/// Domain which is the parameter of the api interface getwebinfo which is supported by the class ApiParser.
	/// domain包含了需要获取哪些帐户的搜索排名数据里
	/// </summary>
	public class DomainItem
	{
		/// <summary>
		/// No copy is made on set or get, so the caller shares the Domains array with this object.
		/// </summary>
		private string accName;
		private string[] domains;

		/// <summary>
		/// AccName为帐户名称
		/// </summary>
		public string AccName
		{
			set { accName = value; }
			get { return accName; }
		}

		/// <summary>
		/// Domains为网站域名数组
		/// </summary>
		public string[] Domains
		{
			set { domains = value; }
			get { return domains; }
		}
	}
}
