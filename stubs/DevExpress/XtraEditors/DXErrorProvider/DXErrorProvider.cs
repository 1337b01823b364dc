// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider and ErrorType (not the maker's code;
// written from the project's callers): shows an error icon and text beside a control, through the Windows Forms
// ErrorProvider.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class DXErrorProvider : Component, ISupportInitialize
    {
        /// <summary>
        /// Every error is drawn by the Windows Forms ErrorProvider with one icon and no blinking,
        /// whatever its ErrorType, unlike DevExpress, which shows a different icon for each error
        /// type.
        /// </summary>
        private readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<Control, ErrorType> errorTypes = new Dictionary<Control, ErrorType>();

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container) : this()
        {
            container?.Add(this);
        }

        public ContainerControl ContainerControl
        {
            get { return provider.ContainerControl; }
            set { provider.ContainerControl = value; }
        }

        public bool HasErrors
        {
            get
            {
                foreach (var type in errorTypes.Values)
                    if (type != ErrorType.None) return true;
                return false;
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        public void SetError(Control control, string errorText)
        {
            SetError(control, errorText, ErrorType.Default);
        }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (string.IsNullOrEmpty(errorText)) errorType = ErrorType.None;
            errorTypes[control] = errorType;
            provider.SetError(control, errorType == ErrorType.None ? "" : errorText);
        }

        public string GetError(Control control)
        {
            return provider.GetError(control);
        }

        public ErrorType GetErrorType(Control control)
        {
            ErrorType type;
            return errorTypes.TryGetValue(control, out type) ? type : ErrorType.None;
        }

        public void ClearErrors()
        {
            foreach (var control in new List<Control>(errorTypes.Keys)) provider.SetError(control, "");
            errorTypes.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) provider.Dispose();
            base.Dispose(disposing);
        }
    }
}
