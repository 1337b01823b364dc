using System;
using NorraTor.Interface;

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// 谷歌账户对象. No engine client of this program serves Google (media 2): a download fails
    /// with that message, and there is no account file to load.
    /// </summary>
    class GoogleAccData : BaseAccData, IAccountTreeData
    {
        public int SE
        {
            get { return 2; }
            set { }
        }

        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate)
        {
            errMsg = "不支持的媒体";
            return false;
        }

        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }
    }
}
