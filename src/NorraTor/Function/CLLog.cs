using System;
using log4net;
using log4net.Config;

namespace NorraTor.Function
{
    /// <summary>
    /// The programs' log, on log4net: one logger, configured once from the log4net section of the
    /// running program's config file.
    /// </summary>
    public class CLLog
    {
        public static readonly ILog log;

        static CLLog()
        {
            XmlConfigurator.Configure();
            log = LogManager.GetLogger(typeof(CLLog));
        }

        public static void Debug(object message)
        {
            log.Debug(message);
        }

        public static void Debug(object message, Exception e)
        {
            log.Debug(message, e);
        }

        public static void Info(object message)
        {
            log.Info(message);
        }

        public static void Error(object message)
        {
            log.Error(message);
        }

        public static void Error(object message, Exception e)
        {
            log.Error(message, e);
        }
    }
}
