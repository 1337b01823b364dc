namespace NorraTor.Common
{
    /// <summary>
    /// Where the application keeps its data: DataPath holds agsetting.db and BatchData\.
    /// </summary>
    public class AGApplicationInfo
    {
        public string DataPath { get; set; }
    }
}
