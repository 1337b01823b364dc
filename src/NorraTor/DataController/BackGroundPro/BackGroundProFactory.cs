/*
 * Singleton factory that turns a numeric type code into a background-processing implementation.
 * Code 0 selects the EV report processor and 1 the tracking report processor. Every other code
 * returns null, so callers must check the result.
 */
using System.Windows.Forms;
using NorraTor.Interface;

namespace NorraTor.DataController.BackGroundPro
{
    public class BackGroundProFactory
    {
        private static BackGroundProFactory instance = null;
        public static BackGroundProFactory GetInstance()
        {
            if (instance == null)
            {
                instance = new BackGroundProFactory();
            }
            return instance;
        }

        public IBackGroundPro CreateBackGroundPro(int type)
        {
            if (type == 0)
            {
                return new AGREVReportBackGroundPro();
            }
            else if (type == 1)
            {
                return new AGTrackingReportBackGroundPro();
            }
            return null;
        }
    }
}
