/*
 * A static wrapper over a log4net ILog. InitLog stores the instance; until then, or if it is given
 * null, every Error and Info call is silently dropped.
 */
using System;
using log4net;

namespace GarraVia
{
    public class Logger
    {
        private static ILog logger;

        /// <summary>
        /// A later call replaces the stored logger for all callers.
        /// </summary>
        public static void InitLog(ILog logger)
        {
            Logger.logger = logger;
        }

        public static void Error(string message, Exception e)
        {
            if (logger != null)
                logger.Error(message, e);
        }
        public static void Error(string message)
        {
            if (logger != null)
                logger.Error(message);
        }
        public static void Info(string message)
        {
            if (logger != null)
                logger.Info(message);
        }
    }
}
