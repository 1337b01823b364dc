namespace SEAPICommons.common
{
    /// <summary>
    /// 创意（搜索引擎API的创意对象）
    /// </summary>
    public class SECreative
    {
    }
}
