/*
 * Hands out one shared factory that builds a keyword recommender for a KeywordRecommendType; each
 * call to CreateKeywordRecommend returns a new instance.
 */
using NorraTor.Interface;
namespace NorraTor.DataController.SEMTool.KeywordRecommend
{
    /// <summary>
    /// 关键词推荐工厂类
    /// </summary>
    public class KeywordRecommendFactory
    {
        private static KeywordRecommendFactory instance = null;
        /// <summary>
        /// 获取单件
        /// </summary>
        public static KeywordRecommendFactory GetInstance()
        {
            // The single instance is created on the first call and reused after that.
            if (instance == null)
            {
                instance = new KeywordRecommendFactory();
            }
            return instance;
        }

        /// <summary>
        /// 创建关键词推荐
        /// </summary>
        public IKeywordRecommend CreateKeywordRecommend(KeywordRecommendType type)
        {
            // Any type other than FromBaidu or FromAG gets null, so callers must check the result.
            if (type == KeywordRecommendType.FromBaidu)
            {
                return new KeywordRecommendFromBaidu();
            }
            else if (type == KeywordRecommendType.FromAG)
            {
                return new KeywordRecommendFromAG();
            }

            return null;

        }
    }

}
