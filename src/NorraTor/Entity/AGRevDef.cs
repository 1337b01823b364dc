namespace NorraTor.Entity
{
    /// <summary>
    /// A custom revenue column of the customer's report (from the rev service).
    /// </summary>
    public class AGRevDef
    {
        public int Eid { get; set; }
        public int RevIndex { get; set; }
        public string Name { get; set; }
        public string Cal { get; set; }
        public string ValType { get; set; }
    }
}
