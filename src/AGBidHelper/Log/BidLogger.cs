/*
 * Sets up a log4net logger of its own that writes error messages to hourly, size-limited files
 * under bidlogs, then exposes a static Error method. Error drops messages until InitBidLogger has
 * run.
 */
using NorraTor.Common;
using NorraTor.Function;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using log4net.Repository;
using System.Text;

namespace AGBidHelper.Log
{
    public class BidLogger
    {
        static ILog log = null;
        public static void InitBidLogger()
        {
            // Repeat calls do nothing, so the named repository below is created once by this path.
            if(log == null)
            {
                string logPath = "bidlogs\\bid-";
                RollingFileAppender logAppender = new RollingFileAppender();
                logAppender.Name = "bidLog";
                logAppender.File = logPath;
                logAppender.Encoding = Encoding.UTF8;
                // StaticLogFileName is false, so the file name is the bid- prefix plus this hour
                // stamp, and a new file starts each hour.
                logAppender.DatePattern = "yyyy-MM-dd-HH'.log'";
                logAppender.RollingStyle = RollingFileAppender.RollingMode.Composite;
                PatternLayout filePatternLayout = new PatternLayout("%date{yyyy-MM-dd HH:mm:ss}|~|%message%newline");

                logAppender.Layout = filePatternLayout;
                logAppender.MaxSizeRollBackups = 20;
                logAppender.MaximumFileSize = "15000KB";
                logAppender.StaticLogFileName = false;
                logAppender.ActivateOptions();
                logAppender.Threshold = log4net.Core.Level.Error;  // FATAL > ERROR > WARN > INFO > DEBUG       
                // A separate repository keeps this appender apart from other log4net setups.
                ILoggerRepository repository = LogManager.CreateRepository("MyRepository_bid");
                BasicConfigurator.Configure(repository, logAppender);
                log = LogManager.GetLogger(repository.Name, "bidLog");
            }
        }

        public static void Error(string message)
        {
            if (log != null)
                log.Error(message);
        }

    }
}
