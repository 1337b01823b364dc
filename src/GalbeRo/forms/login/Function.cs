using System;
using System.Configuration;
using System.Net;
using System.Text;
using NorraTor.Function;

namespace GalbeRo.forms.login
{
    /// <summary>
    /// 搜狗竞价助手的登录、升级公共方法
    /// </summary>
    public class Function
    {
        /// <summary>
        /// 从版本服务（app setting VersionServiceAddr）取得升级信息。The service answers four
        /// comma-separated fields, the newest version first, then the version and the release
        /// date; the values are left as they were when it cannot be reached or answers otherwise.
        /// </summary>
        public static void GetUpdateInfo(ref float serverVersion, ref float version, ref string releaseDate)
        {
            string host = ConfigurationManager.AppSettings["VersionServiceAddr"];
            try
            {
                string updateInfo = null;
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    updateInfo = client.DownloadString(host);
                }
                string[] array = updateInfo.Split(',');
                if (array.Length == 4)
                {
                    float.TryParse(array[0], out serverVersion);
                    float.TryParse(array[1], out version);
                    releaseDate = array[2];
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetUpdateInfo(" + host + ")时发生错误！", ex);
            }
        }
    }
}
