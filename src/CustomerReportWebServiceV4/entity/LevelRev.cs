/*
 * One level's figures in RevLevelDataRes's list, as a protobuf-net contract: a level number, a
 * single orev value and a rev array, with tags 1 to 3 fixing the layout.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 转化路径中一层的转化数据（protobuf）
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class LevelRev
    {
        [ProtoMember(1)]
        public int level { get; set; }

        [ProtoMember(2)]
        public double orev { get; set; }

        [ProtoMember(3)]
        public double[] rev { get; set; }
    }
}
