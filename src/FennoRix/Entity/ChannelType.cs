/*
 * A serializable holder for a channel type's id, name and create and update times.
 */
using System;

namespace FennoRix.Entity
{
    [Serializable]
    public class ChannelType
    {
        public int ChannelTpyeId { get; set; }
        public string ChannelTypeName { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
