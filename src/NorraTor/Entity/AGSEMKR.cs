namespace NorraTor.Entity
{
    /// <summary>
    /// One recommended keyword of a seed word (NorraTor.DataController.SEMTool.BaseSEMKR): its searches, heat, group label,
    /// source and average click price.
    /// </summary>
    public class AGSEMKR
    {
        public string SeedWords { get; set; }
        public string KeyWord { get; set; }
        public int Searches { get; set; }
        public decimal Hot { get; set; }
        public string GroupLable { get; set; }
        public string Source { get; set; }
        public string AVGCPC { get; set; }
    }
}
