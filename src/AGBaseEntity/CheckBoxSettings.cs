/*
 * Holds one configured check box option: its name, the column it acts on, its caption, its checked
 * state and its size. All of it is plain get/set storage with no validation and no links between
 * the fields.
 */
namespace AGBaseEntity
{
    /// <summary>
    /// 选项框设置（应用配置中的一个选项）
    /// </summary>
    public class CheckBoxSettings
    {
        private string name;
        private string target;
        private string text;
        /// <summary>
        /// Backs the Checked property and starts false until set.
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// Width and height start at 0 and accept any int, including negative values; this class
        /// gives them no unit.
        /// </summary>
        private int width;
        private int height;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 作用的列
        /// </summary>
        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// 显示文字
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return height; }
            set { height = value; }
        }
    }
}

