/*
 * Holds the working state of one bid pass on one side: the best page record and price kept for two
 * outcomes, a comparison result, a break flag, and two parallel lists of tried prices and page
 * records. SetContext files a bid record under one of the two outcomes by the sign of a comparison
 * value. AddPriceAndRecord grows both lists together, so one index reads a price and its page
 * record.
 */
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using GarraVia.Entity;
using System.Collections.Generic;
namespace TeltaLix.Bid.Sogou.Util
{
    public class TempBidContext
    {
        private SmbPageRecord lastSuccessPageRecord = null;
        private double lastSucessPrice = 0;
        private SmbPageRecord lowestSurpassPageRecord = null;
        private double lowestSurpassPrice = 0;
        private int compareValue = 0;
        private bool isBreak = false;
        private Side_Context bidSide = Side_Context.LeftTopSide;
        private SogouStrategy strategy = null;
        /// <summary>
        /// Parallel to pageList: entry i of each list belongs to the same attempt, so both lists
        /// should grow only through AddPriceAndRecord.
        /// </summary>
        private List<double> priceList = null;
        private List<PageRecord> pageList = null;

        public TempBidContext(SogouStrategy strategy, Side_Context side)
        {
            this.strategy = strategy;
            bidSide = side;
            priceList = new List<double>();
            pageList = new List<PageRecord>();
        }
        public SmbPageRecord LastSuccessPageRecord
        {
            get { return lastSuccessPageRecord; }
            set { lastSuccessPageRecord = value; }
        }
        public double LastSucessPrice
        {
            get { return lastSucessPrice; }
            set { lastSucessPrice = value; }
        }
        public SmbPageRecord LowestSurpassPageRecord
        {
            get { return lowestSurpassPageRecord; }
            set { lowestSurpassPageRecord = value; }
        }

        public double LowestSurpassPrice
        {
            get { return lowestSurpassPrice; }
            set { lowestSurpassPrice = value; }
        }

        /// <summary>
        /// A positive compareValue stores the record and its current bid as the lowest surpass
        /// pair, zero stores them as the last success pair, and a negative value changes nothing.
        /// The parameter hides the field, so the CompareValue property is not updated here.
        /// CurrentBid is read through a cast to BidKeywordRecord.
        /// </summary>
        public void SetContext(SmbBidRuleKeywordRecord bidRecord, int compareValue)
        {
            if (compareValue > 0)
            {
                lowestSurpassPageRecord = bidRecord.CurrentPageRecord;
                lowestSurpassPrice = ((BidKeywordRecord)bidRecord).CurrentBid;
            }
            else if (compareValue == 0)
            {
                lastSucessPrice = ((BidKeywordRecord)bidRecord).CurrentBid;
                lastSuccessPageRecord = bidRecord.CurrentPageRecord;
            }
        }
        public int CompareValue
        {
            get { return compareValue; }
            set { compareValue = value; }
        }

        public bool IsBreak
        {
            get { return isBreak; }
            set { isBreak = value; }
        }

        public Side_Context BidSide
        {
            get { return bidSide; }
            set { bidSide = value; }
        }

        public List<double> PriceList
        {
            get { return priceList; }
            // Assigning a new list here, or on PageList, without the matching one breaks the
            // shared index that GetPrice and GetPageRecord rely on.
            set { priceList = value; }
        }

        public List<PageRecord> PageList
        {
            get { return pageList; }
            set { pageList = value; }
        }
        /// <summary>
        /// 确保price和RankResult的index一致，可以用index代替获取准确的result
        /// </summary>
        /// <param name="price"></param>
        /// <param name="pr"></param>
        public void AddPriceAndRecord(double price, PageRecord pr)
        {
            priceList.Add(price);
            pageList.Add(pr);
        }
        /// <summary>
        /// The index must be below the number of added entries, or List throws
        /// ArgumentOutOfRangeException. The same index passed to GetPageRecord returns the record
        /// added with this price.
        /// </summary>
        public double GetPrice(int index)
        {
            return priceList[index];
        }
        public PageRecord GetPageRecord(int index)
        {
            return pageList[index];
        }
        /// <summary>
        /// Read-only: the strategy is fixed by the constructor, while the side can still be changed
        /// through BidSide.
        /// </summary>
        public SogouStrategy Strategy
        {
            get { return strategy; }
        }
    }
}
