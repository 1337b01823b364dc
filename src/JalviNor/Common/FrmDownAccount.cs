using JaldaTix.BizForms;

namespace JalviNor.Common
{
    /// <summary>
    /// 下载账户 of the 360 editor: the account download dialog (FrmDownloadAccountInfo) for the
    /// account list of the login; StartDate and EndDate give the cost period it downloaded.
    /// </summary>
    public class FrmDownAccount : FrmDownloadAccountInfo
    {
    }
}
