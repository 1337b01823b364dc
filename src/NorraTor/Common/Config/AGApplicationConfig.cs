/*
 * Writes the shared AppInfo as XML into its own DataPath.
 */
using System.IO;
using System.Xml.Serialization;

namespace NorraTor.Common.Config
{
    /// <summary>
    /// 应用程序信息配置: AGApplicationInfo kept in DataPath\AGApplicationInfo.xml.
    /// </summary>
    public class AGApplicationConfig
    {
        public void SaveAGApplicationInfoToXml()
        {
            AGApplicationInfo appInfo = UserInfoHelper.GetInstance().Custom.AppInfo;
            // StreamWriter replaces any earlier file. It throws when DataPath is unset or its
            // directory does not exist.
            using (StreamWriter writer = new StreamWriter(Path.Combine(appInfo.DataPath, "AGApplicationInfo.xml")))
            {
                new XmlSerializer(typeof(AGApplicationInfo)).Serialize(writer, appInfo);
            }
        }
    }
}
