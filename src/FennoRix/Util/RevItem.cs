using System;

namespace FennoRix.Util
{
    /// <summary>
    /// A revenue item as shown in the basic settings: event, item name and parameter, formula.
    /// </summary>
    [Serializable]
    public class RevItem
    {
        public int eid;
        public string evtName;
        public string revItemName;
        public string revItemParm;
        public string cal;
        public string parm;
        public string parmName;
    }
}
