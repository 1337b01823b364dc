using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// The time an account's report data of one day was last updated on the server.
    /// </summary>
    public class AGUpdateTimeInfo
    {
        public int Cid { get; set; }
        public int Accid { get; set; }
        public DateTime RptDate { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
