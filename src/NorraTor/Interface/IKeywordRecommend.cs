/*
 * Declares how a keyword recommendation source is driven: a settable progress bar for progress,
 * and one call per seed word.
 */
using System.Collections.Generic;
using System.Data;
using ProgressBar = NorraTor.Controls.SuperProgressBar;

namespace NorraTor.Interface
{
    /// <summary>
    /// 关键词推荐来源：为一个种子词取推荐词，行加入 retData，返回提示信息
    /// （KeywordRecommendFactory 按 KeywordRecommendType 创建）
    /// </summary>
    public interface IKeywordRecommend
    {
        ProgressBar AGProgressBar { get; set; }

        /// <summary>
        /// Recommended rows go into the caller's retData list, while the returned string is only a
        /// message.
        /// </summary>
        string GetKeywordRecommend(string seedword, float step, DataRow row, List<string[]> retData);
    }
}
