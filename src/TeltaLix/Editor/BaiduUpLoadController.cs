namespace TeltaLix.Editor
{
    /// <summary>
    /// Uploads the pending local edits of a Baidu account (SE 1): the rows are checked by the
    /// Baidu rules (BaiduInfo) and sent through the account's Baidu client.
    /// </summary>
    public class BaiduUpLoadController : BaseUpLoadController
    {
        public BaiduUpLoadController()
        {
            SE = 1;
            infoService = AppCommonSettingsHelper.GetInstance().GetInfoService(SE);
        }
    }
}
