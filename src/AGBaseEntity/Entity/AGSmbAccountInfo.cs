namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 账户下载/上传结果（DOWNLOAD_INFO表的一行），与DownLoadaccInfo相同
    /// </summary>
    public class AGSmbAccountInfo : DownLoadaccInfo
    {
    }
}
