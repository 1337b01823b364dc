namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// 图片（搜索引擎API的图片对象）
    /// </summary>
    public class SEImageType
    {
    }
}
