namespace NorraTor.Entity
{
    /// <summary>
    /// Search engines by media id.
    /// </summary>
    public enum SearchEngineType
    {
        BaiDu = 1,
        GoogleCN = 2,
        Yahoo = 3
    }
}
