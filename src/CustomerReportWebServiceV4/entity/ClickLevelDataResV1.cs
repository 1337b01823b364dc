/*
 * A protobuf-net contract that pairs a key string with its list of LevelClickV1 levels; tags 1 and
 * 2, not the names, identify the fields on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 点击流向数据（报表服务以protobuf压缩返回）
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ClickLevelDataResV1
    {
        [ProtoMember(1)]
        public string rkey { get; set; }

        [ProtoMember(2)]
        public List<LevelClickV1> LevelClicklist { get; set; }
    }
}
