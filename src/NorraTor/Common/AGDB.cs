namespace NorraTor.Common
{
    /// <summary>
    /// An index of a table in AGDB.xml: its name and CREATE INDEX text.
    /// </summary>
    public class AGDB
    {
        public string Name { get; set; }
        public string SQLText { get; set; }
    }
}
