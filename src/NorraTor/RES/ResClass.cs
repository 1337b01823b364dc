namespace NorraTor.RES
{
    /// <summary>
    /// Marks the assembly that holds the embedded text resources named NorraTor.RES.KR.*; callers
    /// create one and read its type's assembly with GetManifestResourceStream.
    /// </summary>
    public class ResClass
    {
    }
}
