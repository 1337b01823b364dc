namespace NorraTor.Entity
{
    /// <summary>
    /// Media ids of the account list (as NorraTor.Common.Function.GetMediaTag names them) that
    /// the account tree leaves out for some of their channels.
    /// </summary>
    public enum MediaType
    {
        淘宝 = 4,
        网易 = 8,
        // The 360 accounts of the JalviNor program (AG360Utility).
        Qihoo = 10
    }

    /// <summary>Channel ids of NetEase (网易) accounts.</summary>
    public enum wangYiPromoteType
    {
        网盟 = 2
    }

    /// <summary>Channel ids of Taobao (淘宝) accounts.</summary>
    public enum tanPromoteType
    {
        商品推广 = 2
    }
}
