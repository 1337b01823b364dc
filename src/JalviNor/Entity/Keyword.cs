using SEAPICommons.common;

namespace JalviNor.Entity
{
    /// <summary>
    /// A 360 关键词 as the local store takes it (BaseDBCommand).
    /// </summary>
    public class Keyword : SEKeyword
    {
    }
}
