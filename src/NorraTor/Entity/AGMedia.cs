using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A medium (search engine) known to the account service.
    /// </summary>
    public class AGMedia
    {
        public int Id { get; set; }
        public int MediaId { get; set; }
        public string MeidaName { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
