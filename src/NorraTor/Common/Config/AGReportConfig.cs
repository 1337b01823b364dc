using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using NorraTor.Entity;

namespace NorraTor.Common.Config
{
    /// <summary>
    /// The user's AG report download tasks (NorraTor.DataController.Report.BaseAGReport's grid), kept between sessions in the
    /// XML file FileName under the data path.
    /// </summary>
    public class AGReportConfig
    {
        public string FileName { get; set; }

        public BindingList<AGReportDownloadTask> DataSourceList { get; set; } = new BindingList<AGReportDownloadTask>();

        private string FilePath
        {
            get { return Path.Combine(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath, FileName); }
        }

        // A selected data item's value is a report column.
        private static XmlSerializer Serializer()
        {
            return new XmlSerializer(typeof(List<AGReportDownloadTask>), new[] { typeof(Column) });
        }

        /// <summary>Reads the tasks; none when the file does not exist yet.</summary>
        public void GetAGReportFromXml()
        {
            DataSourceList = new BindingList<AGReportDownloadTask>();
            if (!File.Exists(FilePath))
            {
                return;
            }
            using (StreamReader reader = new StreamReader(FilePath))
            {
                DataSourceList = new BindingList<AGReportDownloadTask>((List<AGReportDownloadTask>)Serializer().Deserialize(reader));
            }
        }

        public void SaveAGReportToXml()
        {
            using (StreamWriter writer = new StreamWriter(FilePath))
            {
                Serializer().Serialize(writer, new List<AGReportDownloadTask>(DataSourceList));
            }
        }
    }
}
