namespace AGBaseEntity.Entity
{
	/// <summary>
	/// 来自搜索蜘蛛的关键词对象：the keyword as the engine API takes it, with the URLs it had before
	/// the tracking code was added (Url for PC, Url_Mobile for mobile).
	/// </summary>
	public class SMB_SEKeyword : SEAPICommons.common.SEKeyword
	{
		public string Url { get; set; }

		public string Url_Mobile { get; set; }
	}
}
