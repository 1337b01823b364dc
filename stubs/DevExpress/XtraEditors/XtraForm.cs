// Stand-in for DevExpress.XtraEditors.XtraForm, XtraUserControl and XtraScrollableControl (not the maker's code;
// written from the project's callers): the Windows Forms Form, UserControl and scrolling panel with a
// look-and-feel and an appearance.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        // Mono raises Load while it maps a window made visible, before the form records its thread, so a
        // thread started in Load may find no Invoke needed and make controls on itself (never painted). The
        // handle is made hidden first: Load then comes once the form knows its thread.
        protected override void SetVisibleCore(bool value)
        {
            if (value && !IsHandleCreated) CreateHandle();
            base.SetVisibleCore(value);
        }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}
