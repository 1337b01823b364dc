namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// 电话（搜索引擎API的电话对象）
    /// </summary>
    public class SEPhoneType
    {
    }
}
