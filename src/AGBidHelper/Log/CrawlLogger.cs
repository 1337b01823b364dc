/*
 * Builds a log4net logger that writes error messages to hourly crawl- files under bidlogs, with
 * the same layout and limits as the bid logger. Error writes nothing until InitLogger has run.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using log4net.Repository;
using System.Text;

namespace AGBidHelper.Log
{
    public class CrawlLogger
    {
        static ILog log = null;
        public static void InitLogger()
        {
            if (log == null)
            {
                string logPath = "bidlogs\\crawl-";
                RollingFileAppender logAppender = new RollingFileAppender();
                logAppender.Name = "crawlLog";
                logAppender.File = logPath;
                logAppender.Encoding = Encoding.UTF8;
                logAppender.DatePattern = "yyyy-MM-dd-HH'.log'";
                // Composite rolling starts a file on each new hour and also when a file passes
                // 15000KB, keeping up to 20 size backups.
                logAppender.RollingStyle = RollingFileAppender.RollingMode.Composite;
                PatternLayout filePatternLayout = new PatternLayout("%date{yyyy-MM-dd HH:mm:ss}|~|%message%newline");

                logAppender.Layout = filePatternLayout;
                logAppender.MaxSizeRollBackups = 20;
                logAppender.MaximumFileSize = "15000KB";
                logAppender.StaticLogFileName = false;
                logAppender.ActivateOptions();
                // The appender drops anything below Error, so only Error calls reach the file.
                logAppender.Threshold = log4net.Core.Level.Error;  // FATAL > ERROR > WARN > INFO > DEBUG       
                // The repository name differs from the bid logger's, so the two stay separate.
                ILoggerRepository repository = LogManager.CreateRepository("MyRepository_crawl");
                BasicConfigurator.Configure(repository, logAppender);
                log = LogManager.GetLogger(repository.Name, "crawlLog");
            }
        }

        public static void Error(string message)
        {
            if (log != null)
                log.Error(message);
        }
    }
}
