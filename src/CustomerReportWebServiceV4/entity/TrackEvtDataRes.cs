/*
 * A flat protobuf-net contract for one tracked event: its two keys, event id and time, four
 * free-form string parameters (evtp1 to evtp4), then a second timestamp with account, media and
 * description strings. Tags 1 to 15 fix the wire layout, so a new field needs a new number.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 跟踪事件数据（报表服务以protobuf压缩返回）
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TrackEvtDataRes
    {
        [ProtoMember(1)]
        public string rkey { get; set; }

        [ProtoMember(2)]
        public string ukey { get; set; }

        [ProtoMember(3)]
        public int eventid { get; set; }

        [ProtoMember(4)]
        public DateTime evtdatetime { get; set; }

        [ProtoMember(5)]
        public string evtp1 { get; set; }

        [ProtoMember(6)]
        public string evtp2 { get; set; }

        [ProtoMember(7)]
        public string evtp3 { get; set; }

        [ProtoMember(8)]
        public string evtp4 { get; set; }

        /// <summary>
        /// indatetime through uname (tags 9 to 15) reuse the names of LevelClickV1's tags 2 to 8,
        /// but they are separate properties of a separate contract; nothing copies between the two.
        /// </summary>
        [ProtoMember(9)]
        public DateTime indatetime { get; set; }

        [ProtoMember(10)]
        public string accname { get; set; }

        [ProtoMember(11)]
        public string media { get; set; }

        [ProtoMember(12)]
        public string des1 { get; set; }

        [ProtoMember(13)]
        public string des2 { get; set; }

        [ProtoMember(14)]
        public string des3 { get; set; }

        [ProtoMember(15)]
        public string uname { get; set; }
    }
}
