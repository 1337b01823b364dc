using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// An attribute of an optimizing group.
    /// </summary>
    public class AGOptAttrib
    {
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
    }
}
