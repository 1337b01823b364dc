/*
 * Caches a list of user-chosen column tags, saved as an XML-serialised List<string> in a file
 * beside the executable. The list loads lazily on the first ColumnTags read, and SaveToLocal
 * replaces both the cache and the file in full. One shared instance comes from Instance(), which
 * creates it without locking.
 */
using System.Collections.Generic;

using System.IO;
using System.Xml.Serialization;

using System.Windows.Forms;

namespace AGBidHelper.Utils
{
    public class UserDefineColumnUtil
    {
        private const string LocalFileTag = "userdefinecolumns.xml";

        private List<string> columntags = null;

        private UserDefineColumnUtil() { }

        public static UserDefineColumnUtil Instance()
        {
            if (null == _instance) _instance = new UserDefineColumnUtil();
            return _instance;
        }

        public List<string> ColumnTags
        {
            get
            {
                // When the file is missing, columntags stays null, so each read tries the file
                // again and returns null.
                if (null == columntags) GetFromLocal();
                return columntags;
            }
        }

        private void GetFromLocal()
        {
            string localPath = Application.StartupPath + "\\" + LocalFileTag;
            if (File.Exists(localPath))
            {
                XmlSerializer xmlser = new XmlSerializer(typeof(List<string>));
                using (FileStream fs = File.OpenRead(localPath))
                {
                    columntags = (List<string>)xmlser.Deserialize(fs);
                }
            }
        }

        public void SaveToLocal(List<string> coltags)
        {
            string localPath = Application.StartupPath + "\\" + LocalFileTag;
            if (File.Exists(localPath))
            {
                // Deleting first means null clears both cache and file. It also gives OpenWrite,
                // which does not truncate, a fresh file with no leftover bytes.
                File.Delete(localPath);
            }

            columntags = coltags;
            if (null == coltags) return;

            XmlSerializer xmlser = new XmlSerializer(typeof(List<string>));
            using (FileStream fs = File.OpenWrite(localPath))
            {
                xmlser.Serialize(fs, coltags);
            }
        }

        private static UserDefineColumnUtil _instance = null;

    }
}
