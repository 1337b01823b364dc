/*
 * Describes one keyword request: the keyword, an area label with a numeric area code, and a device
 * type, each given a default by the constructor.
 */
namespace IServerCrawler
{
    public class GrabWordRq
    {
        private string kwd;
        private string area;
        private int areaCode;
        private int deviceType;

        public GrabWordRq()
        {
            kwd = "";
            area = "当前地域";
            areaCode = 0;
            deviceType = 1;
        }

        //关键词
        public string Kwd
        {
            set { kwd = value; }
            get { return kwd; }
        }
        //看看PC移动
        public int DeviceType
        {
            set { deviceType = value;
            // Values outside 0 to 2 fall back to 1, the constructor's default, so setting 5 or -1
            // stores 1.
            if (deviceType < 0 || deviceType > 2)
            {
                deviceType = 1;
            }
            }
            get { return deviceType; }
        }
        //预留
        public string Area
        {
            set { area = value; }
            get { return area; }
        }
        public int AreaCode
        {
            set { areaCode = value; }
            get { return areaCode; }
        }

       
    }

}
