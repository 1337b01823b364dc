/*
 * Maps an integer platform code to a new account-tree data object. Callers get the shared factory
 * from GetInstance, which creates it on first use, and then call CreateAccountTreeData. That
 * method returns a new object on each call.
 */
using System.Windows.Forms;
using NorraTor.Interface;
namespace NorraTor.DataController.AccData
{
    public class AccDataFactory
    {
        /// <summary>
        /// Single shared instance, created on the first call to GetInstance and reused afterwards.
        /// </summary>
        private static AccDataFactory instance = null;
        public static AccDataFactory GetInstance()
        {
            if (instance == null)
            {
                instance = new AccDataFactory();
            }
            return instance;
        }

        /// <summary>
        /// 创建树形账户管理器
        /// type：1-百度，2-Google，3-搜狗SEM，10-360推广，15-神马推广，1000-搜狗Web
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IAccountTreeData CreateAccountTreeData(int type)
        {
            // The codes are tested one after another. For example, 1000 fails the tests for 1, 2
            // and 3 and returns a SogouAccDataWeb.
            if (type == 1)
            {
                return new BaiduAccData();
            }
            else if (type == 2)
            {
                return new GoogleAccData();
            }
            else if (type == 3)
            {
                return new SogouAccData();
            }
            else if (type == 1000)
            {
                return new SogouAccDataWeb();
            }
            else if (type == 15)
            {
                return new ShenmaAccData();
            }
            else if (type == 10)
            {
                return new QihooAccData();
            }
            // Any code not listed, such as 0 or 4, returns null, so callers must check the result
            // before using it.
            return null;
        }

    }
}
