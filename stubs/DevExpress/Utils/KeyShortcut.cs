// Stand-in for DevExpress.Utils.KeyShortcut (not the maker's code; written from the project's callers).
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);

        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }

        public bool IsExist { get { return Key != Keys.None; } }
    }
}
