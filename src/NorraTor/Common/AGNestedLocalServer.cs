namespace NorraTor.Common
{
    /// <summary>
    /// Held by Const.Custom.AGLocalServer; nothing of the programs sets or reads it further.
    /// </summary>
    public class AGNestedLocalServer
    {
    }
}
