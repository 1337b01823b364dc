/*
 * Gives DevExpress message boxes replacement button captions and shows them. Constructing an
 * SmbMessageBox installs LocalizationCHS as the active localizer, and Show then passes text and
 * title, with nulls replaced, to XtraMessageBox with an asterisk icon.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
namespace JaldaTix.Forms.BizForms.Common
{
	public class SmbMessageBox
	{
		public class LocalizationCHS : Localizer
		{
			public override string GetLocalizedString(StringId id)
			{
				switch (id)
				{
				case StringId.XtraMessageBoxCancelButtonText:
					return "取消";
				case StringId.XtraMessageBoxOkButtonText:
					return "确定";
				case StringId.XtraMessageBoxYesButtonText:
					return "是";
				case StringId.XtraMessageBoxNoButtonText:
					return "否";
				case StringId.XtraMessageBoxIgnoreButtonText:
					return "忽略";
				case StringId.XtraMessageBoxAbortButtonText:
					return "中止";
				case StringId.XtraMessageBoxRetryButtonText:
					return "重试";
				}
				// Any string ID not handled above falls back to the base localizer's text.
				return base.GetLocalizedString(id);
			}
		}
		public SmbMessageBox()
		{
			// Localizer.Active is static, so these captions apply to every later XtraMessageBox in
			// the process, not just this instance.
			Localizer.Active = new SmbMessageBox.LocalizationCHS();
		}
		public DialogResult Show(string text, string title, MessageBoxButtons buttons)
		{
			// Null text or title becomes an empty string before reaching XtraMessageBox.
			if (text == null)
			{
				text = string.Empty;
			}
			if (title == null)
			{
				title = string.Empty;
			}
			return DevExpress.XtraEditors.XtraMessageBox.Show(UserLookAndFeel.Default, text, title, buttons, MessageBoxIcon.Asterisk);
		}
	}
}
