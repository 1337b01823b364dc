/*
 * A protobuf-net contract for one record: its ids and name, a start and an end DateTime, and its
 * LevelRev entries. Tags 1 to 7 fix the wire layout; the nested LevelRev entries keep their own
 * tag numbers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 转化路径数据（报表服务以protobuf压缩返回）
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class RevLevelDataRes
    {
        [ProtoMember(1)]
        public int cid { get; set; }

        [ProtoMember(2)]
        public int uid { get; set; }

        [ProtoMember(3)]
        public string uname { get; set; }

        [ProtoMember(4)]
        public string src3 { get; set; }

        /// <summary>
        /// startdiff and enddiff are typed DateTime despite their names; nothing here orders or
        /// checks them.
        /// </summary>
        [ProtoMember(5)]
        public DateTime startdiff { get; set; }

        [ProtoMember(6)]
        public DateTime enddiff { get; set; }

        [ProtoMember(7)]
        public List<LevelRev> LevelRevList { get; set; }
    }
}
