using System;

namespace NorraTor.Entity
{
    /// <summary>
    /// A licence's period; Effective is false once it has ended or before it starts.
    /// </summary>
    public class LicenseInfo
    {
        public bool Effective { get; set; }
        public DateTime StartDatetime { get; set; }
        public DateTime EndDatetime { get; set; }
    }
}
