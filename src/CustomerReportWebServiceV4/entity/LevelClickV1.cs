/*
 * A protobuf-net contract for one level of a click record, held in ClickLevelDataResV1's list.
 * Tags 1 to 8 identify the fields when serialized, so renaming a property keeps stored data
 * readable but renumbering a tag does not.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 点击流向中的一层（protobuf）
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class LevelClickV1
    {
        [ProtoMember(1)]
        public int level { get; set; }

        [ProtoMember(2)]
        public DateTime indatetime { get; set; }

        [ProtoMember(3)]
        public string accname { get; set; }

        [ProtoMember(4)]
        public string media { get; set; }

        [ProtoMember(5)]
        public string des1 { get; set; }

        [ProtoMember(6)]
        public string des2 { get; set; }

        [ProtoMember(7)]
        public string des3 { get; set; }

        /// <summary>
        /// uname is tag 8 here but tag 15 in TrackEvtDataRes; tags belong to each class, so the
        /// same name need not share a number.
        /// </summary>
        [ProtoMember(8)]
        public string uname { get; set; }
    }
}
