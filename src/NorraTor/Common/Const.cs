/*
 * Holds process-wide settings as static fields of Const and a property container named Custom.
 * Const's fields are public, static and writable: batch and limit counts, two colours, database
 * strings that start empty, version numbers, and an empty account-to-media map. Custom stores
 * objects handed to its setters without copying them, and each field is null, zero or false until
 * set.
 */
using System.Collections.Generic;
using System.Data;
using NorraTor.Entity;
using System.Windows.Forms;
using System.Drawing;
using NorraTor.Common.Config;

namespace NorraTor.Common
{
    /// <summary>
    /// Every member is static, so the empty instance constructor has no effect on them.
    /// </summary>
    public class Const
    {
        public Const()
        {
        }

        /// <summary>
        /// 每次操作数量
        /// </summary>
        public static int CountPerOperation = 100;

        /// <summary>
        /// 检查是否超过最大count数
        /// </summary>
        public static int MaxCount = 1000;

        /// <summary>
        /// Color.FromArgb with three arguments gives a fully opaque colour.
        /// </summary>
        public static Color WarningColor = Color.FromArgb(242, 242, 242);

        public static Color FailColor = Color.FromArgb(178, 217, 255);

        public static string REGNAME = "NorraTor";
        public static string DB_PASSWORD = string.Empty;
        public static string DB_AGSETTING = string.Empty;
        public static string DB_AGDATA = string.Empty;
        public static string DB_AGREPORTDATA = string.Empty;
        public static string DB_AGTRACKINGDATA = string.Empty;
        public static string DB_AGBIDDINGRANKDATA = string.Empty;
        public static float CurrentVersion = 3.23f; //如果版本号连续数值后为0，则需写成X.X0格式，如3.10，因为版本为3.1
        public static float CurrentDBVersion = 1.65F;


        /// <summary>
        /// AccountID到媒体账号类型的转换表，
        /// 格式: KEY-AccountID VALUE-Media
        /// </summary>
        public static Dictionary<int, int> AccidToMediaId = new Dictionary<int, int>();
    }


    /// <summary>
    /// Each property is a plain get/set over its field, and nothing is checked on assignment.
    /// </summary>
    public class Custom
    {
        /// <summary>
        /// Lists, DataTable and other objects set here are shared references, so edits made through
        /// the caller's reference show up here too.
        /// </summary>
        private List<AGRevDef> customCols = null;
        private List<AGNewRevDetailDef> eidCols = null;
        private AGDBConfig dbConfig = null;
        private UserConfig userConfig = null;
        private AGApplicationInfo appInfo = null;
        /// <summary>
        /// Starts at 0 until assigned.
        /// </summary>
        private int numlimit = 0;
        private AGCustomerSetting customerSetting = null;
        private DataTable dtCustomerCID = null;
        private AGNestedLocalServer agLocalServer = null;
        private bool isContainOptGroup = false;

        public Custom()
        {
        }

        public AGNestedLocalServer AGLocalServer
        {
            get { return agLocalServer; }
            set { agLocalServer = value; }
        }

        /// <summary>
        /// 应用程序Index等信息
        /// </summary>
        public AGApplicationInfo AppInfo
        {
            get { return appInfo; }
            set { appInfo = value; }
        }

        public AGDBConfig DBConfig
        {
            get { return dbConfig; }
            set { dbConfig = value; }
        }

        public UserConfig UserConfig
        {
            get { return userConfig; }
            set { userConfig = value; }
        }

        /// <summary>
        /// 自定义报表
        /// </summary>
        public List<AGRevDef> CustomCols
        {
            get { return customCols; }
            set { customCols = value; }
        }

        public List<AGNewRevDetailDef> EidCols
        {
            get { return eidCols; }
            set { eidCols = value; }
        }

        public int Numlimit
        {
            get { return numlimit; }
            set { numlimit = value; }
        }

        public AGCustomerSetting CustomerSetting
        {
            get { return customerSetting; }
            set { customerSetting = value; }
        }

        public DataTable DTCustomerCID
        {
            get { return dtCustomerCID; }
            set { dtCustomerCID = value; }
        }

        public bool IsContainOptGroup
        {
            get { return isContainOptGroup; }
            set { isContainOptGroup = value; }
        }
    }
}
