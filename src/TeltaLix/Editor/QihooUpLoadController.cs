namespace TeltaLix.Editor
{
    /// <summary>
    /// Uploads the pending local edits of a 360 account (SE 10): the rows are checked by the 360
    /// rules (QihooInfo) and sent through the account's 360 client.
    /// </summary>
    public class QihooUpLoadController : BaseUpLoadController
    {
        public QihooUpLoadController()
        {
            SE = 10;
            infoService = AppCommonSettingsHelper.GetInstance().GetInfoService(SE);
        }
    }
}
