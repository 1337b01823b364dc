namespace SEAPICommons.common
{
    /// <summary>
    /// Engine ids as the account data carries them (ZallaBexInfo.MediaId).
    /// </summary>
    public enum SearchEngine
    {
        Baidu = 1,
        Google = 2,
        Sogou = 3,
        Qihoo = 10,
        Shenma = 15
    }
}
