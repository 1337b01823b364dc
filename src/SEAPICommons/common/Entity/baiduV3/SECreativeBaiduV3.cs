namespace SEAPICommons.common.Entity.baiduV3
{
    /// <summary>
    /// A creative as the Baidu v3 services return it.
    /// </summary>
    public class SECreativeBaiduV3 : SECreativeBaiduV2
    {
    }
}
