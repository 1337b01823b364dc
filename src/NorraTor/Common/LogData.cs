namespace NorraTor.Common
{
    /// <summary>
    /// One row of the operation log written by Function.SaveLog.
    /// </summary>
    public class LogData
    {
        public string GUID { get; set; }
        public int CID { get; set; }
        public string IP { get; set; }
        public string OpName { get; set; }
        public string Text { get; set; }
        public string OpResult { get; set; }
    }
}
