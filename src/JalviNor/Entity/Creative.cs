using SEAPICommons.common;

namespace JalviNor.Entity
{
    /// <summary>
    /// A 360 创意 as the local store takes it (BaseDBCommand).
    /// </summary>
    public class Creative : SECreative
    {
    }
}
