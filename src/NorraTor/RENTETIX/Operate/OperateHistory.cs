namespace NorraTor.RENTETIX.Operate
{
    /// <summary>
    /// The history of the batch operations of this process (BaseOperate.operateHistory).
    /// </summary>
    public class OperateHistory
    {
    }
}
