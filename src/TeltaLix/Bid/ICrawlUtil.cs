/*
 * Sets the operations a search-engine crawl helper must offer, and the delegates raised around
 * bidding. A caller queues a keyword record with Put, runs the crawler with Start, and can then
 * fetch the page result with GetResult. The price calls read or set a keyword's price through the
 * same record type.
 */
using AGBaseEntity.Entity;
using AGBidHelper.Entity;

namespace TeltaLix.Bid
{
	/// <summary>
	/// 爬虫操作的接口类, 主要为了规范baidu, sogou的接口类
	/// </summary>
	public interface ICrawlUtil
	{
		// 将需要爬取的信息放置到爬虫队列里
		void Put(SmbBidRuleKeywordRecord keywordRecord);

		// 爬取完成后, 一步获取相关结果, 在不方便使用事件返回的情况下可以调用此接口
		SmbPageRecord GetResult(SmbBidRuleKeywordRecord keywordRecord, ref bool isBreak);

		// 启动爬虫
		void Start();

		/// <summary>
		/// Passes isBreak by ref, like GetResult, so the implementation can write a flag back to
		/// the caller while also returning the KwServer reply.
		/// </summary>
		AGBidHelper.Entity.KwServer GetKwPriceAndStatus(SmbBidRuleKeywordRecord bidRecord, ref bool isBreak);
		/// <summary>
		/// Takes the new price as a double and returns the same KwServer type as the read call, so
		/// both replies can be handled alike.
		/// </summary>
		AGBidHelper.Entity.KwServer SetKwPrice(SmbBidRuleKeywordRecord bidRecord, double price, ref bool isBreak);
	}

	//--------------------------------- Delegate区 ------------------------------
	// 每次需要进行出价时, 触发此委托
	public delegate void BidEvent(SmbBidRuleKeywordRecord bidRecord);

	// 出价开始时会调用委托
	public delegate void ExecutionStarted(AGEnterpriseKeywordInfo keywordInfo);

	// 出价结束后会调用委托
	public delegate void ExecutionCompleted(AGEnterpriseKeywordInfo keywordInfo, BidResult result);  
}
