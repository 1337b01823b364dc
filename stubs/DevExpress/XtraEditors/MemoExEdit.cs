// Stand-in for DevExpress.XtraEditors.MemoExEdit and RepositoryItemMemoExEdit (not the maker's code; written from
// the project's callers): a one-line text editor whose combo button drops down a multi-line box for the whole text.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public bool ShowIcon { get; set; } = true;
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;

        protected override BaseEdit CreateEditorInstance()
        {
            return new MemoExEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemMemoExEdit;
            if (source != null)
            {
                ShowIcon = source.ShowIcon;
                ScrollBars = source.ScrollBars;
                WordWrap = source.WordWrap;
            }
            base.Assign(item);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class MemoExEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoExEdit();
        }

        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }

        protected override ToolStripDropDown CreatePopup()
        {
            var size = Properties.PopupFormSize.IsEmpty ? new Size(System.Math.Max(Width, 200), 120) : Properties.PopupFormSize;
            var memo = new TextBox
            {
                Multiline = true,
                AcceptsReturn = true,
                ScrollBars = Properties.ScrollBars,
                WordWrap = Properties.WordWrap,
                Text = Text,
                Size = size,
                Font = Font,
            };
            var host = new ToolStripControlHost(memo) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = size };
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            // This stub keeps the edited text on any close, even Escape, unlike DevExpress, whose
            // popup discards it on Cancel.
            dropDown.Closed += (s, e) => { if (!Properties.ReadOnly) Text = memo.Text; };
            return dropDown;
        }
    }
}
