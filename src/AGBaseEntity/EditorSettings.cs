/*
 * Pairs a grid layout file name with the assembly and class settings for the editor's info panel,
 * as plain get/set storage.
 */
namespace AGBaseEntity
{
    /// <summary>
    /// 编辑页面的设置：表格布局文件和信息面板
    /// </summary>
    public class EditorSettings
    {
        private string gridLayoutFileName;
        /// <summary>
        /// Holds a reference to the settings object, not a copy, so changes made through that
        /// shared object show here; null until set.
        /// </summary>
        private AssemblySettings infoPanelSettings;

        /// <summary>
        /// 表格布局文件名
        /// </summary>
        public string GridLayoutFileName
        {
            get { return gridLayoutFileName; }
            set { gridLayoutFileName = value; }
        }

        /// <summary>
        /// 信息面板所在的程序集和类
        /// </summary>
        public AssemblySettings InfoPanelSettings
        {
            get { return infoPanelSettings; }
            set { infoPanelSettings = value; }
        }
    }
}

