namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// 子链（搜索引擎API的子链对象）
    /// </summary>
    public class SESublinkType
    {
    }
}
