namespace TeltaLix.Editor
{
    /// <summary>
    /// 上传操作信息汇总：Amount holds the counts of pending rows of the account being uploaded.
    /// </summary>
    public class UpLoadOperateInfoCollection
    {
        public UpLoadOperateInfo Amount = new UpLoadOperateInfo();
    }
}
