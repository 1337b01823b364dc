using System;

namespace FennoRix.Util
{
    /// <summary>
    /// One parameter of a tracked event (type 1 row of RevConfig).
    /// </summary>
    [Serializable]
    public class RevDetailDef
    {
        public int eid;
        public string evtName;
        public int paramIndex;
        public string name;
        public string pname;
        public string valtype;
    }
}
