/*
 * Defines the keyword recommendation sources, FromBaidu and FromAG, with fixed values 0 and 1.
 */
namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// 关键词推荐的来源。
    /// </summary>
    public enum KeywordRecommendType
    {
        FromBaidu=0,
        FromAG=1
    }
}
