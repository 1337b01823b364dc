namespace NorraTor.Entity
{
    /// <summary>
    /// A tracked event (Eid) with its up to four parameters and their value types.
    /// </summary>
    public class AGNewRevDetailDef
    {
        public int Eid { get; set; }
        public string Ename { get; set; }
        public string Evtp1 { get; set; }
        public string Evtp2 { get; set; }
        public string Evtp3 { get; set; }
        public string Evtp4 { get; set; }
        public string ValType1 { get; set; }
        public string ValType2 { get; set; }
        public string ValType3 { get; set; }
        public string ValType4 { get; set; }
    }
}
