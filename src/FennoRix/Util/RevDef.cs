using System;

namespace FennoRix.Util
{
    /// <summary>
    /// A calculated revenue item of RevConfig (type 2 row): its formula in cal.
    /// </summary>
    [Serializable]
    public class RevDef
    {
        public int eid;
        public string evtName;
        public int revIndex;
        public string name;
        public string valtype;
        public string cal;
    }
}
