namespace QualaTor.Common
{
    /// <summary>
    /// The engine APIs by the media id the accounts carry.
    /// </summary>
    public enum APIType
    {
        BaiDu_V3 = 1
    }
}
