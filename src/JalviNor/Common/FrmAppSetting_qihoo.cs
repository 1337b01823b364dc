using JaldaTix.Forms.BizForms.Common;

namespace JalviNor.Common
{
    /// <summary>
    /// 设置 of the 360 editor: the settings dialog (FrmAppSetting) opened on its edit settings.
    /// </summary>
    public class FrmAppSetting_qihoo : FrmAppSetting
    {
        public FrmAppSetting_qihoo()
            : base(Option.Edit)
        {
        }
    }
}
