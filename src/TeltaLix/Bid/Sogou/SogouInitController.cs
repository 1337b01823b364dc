/*
 * Reads the crawler version from the first line of the file named by CrawlerVersionFile, returning
 * 0 when the file is missing, empty, unparsable or unreadable.
 */
using System;
using AGBaseEntity;
using NorraTor.Common;
using System.IO;
using NorraTor.Function;

namespace TeltaLix.Bid.Sogou
{
    public class SogouInitController
    {
       
        public static float GetCrawlerVersion()
        {
            float r = 0;
            try
            {
                if (File.Exists(SogouGlobalData.CrawlerVersionFile))
                {
                    StreamReader sr = new StreamReader(SogouGlobalData.CrawlerVersionFile);
                    if (!sr.EndOfStream)
                    {
                        string readline = sr.ReadLine();
                        float.TryParse(readline, out r);
                    }
                }
                // Logs the value through the error channel whether or not the file was found, so
                // "0.00" here means no usable version was read.
                CLLog.Error("crawlerversion:" + r.ToString("f2"));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return r;
        }

    }
}
