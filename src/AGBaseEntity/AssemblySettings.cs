/*
 * Holds two strings naming an assembly file and a full class name, as plain get/set storage with
 * no checks.
 */
namespace AGBaseEntity
{
    /// <summary>
    /// 按配置加载的程序集及其中的类
    /// </summary>
    public class AssemblySettings
    {
        /// <summary>
        /// Both fields stay null until set, and the setters accept any value, including null or
        /// empty.
        /// </summary>
        private string assemblyName;
        private string instanceName;

        /// <summary>
        /// 程序集文件名
        /// </summary>
        public string AssemblyName
        {
            get { return assemblyName; }
            set { assemblyName = value; }
        }

        /// <summary>
        /// 类的完整名称
        /// </summary>
        public string InstanceName
        {
            get { return instanceName; }
            set { instanceName = value; }
        }
    }
}

