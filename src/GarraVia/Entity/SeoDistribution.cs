/*
 * Holds five search-result counts as public fields, filled in order by the constructor without
 * checks, so negative or inconsistent values pass through unchanged.
 */
namespace GarraVia.Entity
{
    /// <summary>
    /// Seo分布情况 总搜索结果数 首页前3搜索结果个数 首页搜索结果个数 第二页搜索结果个数 第三页搜索结果个数
    /// </summary>
    public class SeoDistribution
    {
        public int totalCnt = 0;
        public int firstPageTop3Cnt = 0;
        public int firstPageSeoCnt = 0;
        public int secondPageSeoCnt = 0;
        public int thirdPageSeoCnt = 0;
        public SeoDistribution(int totalCnt, int firstPageTop3Cnt, int firstPageSeoCnt, int secondPageSeoCnt, int thirdPageSeoCnt)
        {
            this.totalCnt = totalCnt;
            this.firstPageTop3Cnt = firstPageTop3Cnt;
            this.firstPageSeoCnt = firstPageSeoCnt;
            this.secondPageSeoCnt = secondPageSeoCnt;
            this.thirdPageSeoCnt = thirdPageSeoCnt;
        }
    }
}
