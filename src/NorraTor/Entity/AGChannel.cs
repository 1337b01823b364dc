using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A channel of a medium known to the account service.
    /// </summary>
    public class AGChannel
    {
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int ChannelTypeId { get; set; }
        public int MediaId { get; set; }
        public string ChannelName { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
