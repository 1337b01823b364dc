/*
 * Holds one keyword-analysis record as plain settable properties: ids, a date, match-type and
 * quality counters, a double qs and the traffic figures. It has [Serializable] but, unlike the
 * classes beside it, no protobuf-net contract.
 */
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 关键词分析数据（报表服务压缩返回的序列化对象）
    /// </summary>
    [Serializable]
    public class AnalysisDataRes
    {
        public int cid { get; set; }
        public int accid { get; set; }
        public DateTime dateline { get; set; }
        public int matchtype { get; set; }
        public int matchtype1 { get; set; }
        public int matchtype2 { get; set; }
        public int matchtype3 { get; set; }
        public int quality1 { get; set; }
        public int quality2 { get; set; }
        public int quality3 { get; set; }
        public double qs { get; set; }
        public int valid { get; set; }
        public int intvalid { get; set; }
        /// <summary>
        /// The figures come in pairs, each plain name beside a kw-suffixed one (imp/impkw,
        /// click/clickkw, cost/costkw, orev/orevkw); nothing here links or checks the two.
        /// </summary>
        public int imp { get; set; }
        public int impkw { get; set; }
        public int click { get; set; }
        public int clickkw { get; set; }
        public double cost { get; set; }
        public double costkw { get; set; }
        public double orev { get; set; }
        public double orevkw { get; set; }
    }
}
