namespace NorraTor.Common
{
    /// <summary>
    /// 媒体：the media ids of the engines (1 Baidu, 3 Sogou, 10 360).
    /// </summary>
    public enum MediatypeEnum
    {
        BAIDU = 1,
        SOGOU = 3,
        QIHOO = 10
    }
}
