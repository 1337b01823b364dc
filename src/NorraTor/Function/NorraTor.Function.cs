/*
 * JaldeTia turns a string into TripleDES ciphertext, using a key and IV derived from a fixed
 * passphrase, and writes it as a byte count followed by one dot-separated two-character pair per
 * byte. Its string Decrypt overload reverses that text form and then decrypts with a key derived
 * from the caller's passphrase, while the byte-array overload decrypts raw ciphertext. WSLog reads
 * the logupload app setting once and builds a per-instance log4net logger that writes bare
 * messages to its own file through a named appender in a shared repository. It forwards Debug
 * calls only when that setting is true.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Diagnostics;
using log4net;

namespace NorraTor.Function
{
    public class JaldeTia
    {
        /// <summary>
        /// Lookup table of 26 characters: a byte b is written as cmap[b / 26] followed by cmap[b %
        /// 26], so the first index never exceeds 9 for any byte value while the second spans all
        /// 26.
        /// </summary>
        static char[] cmap = new char[] { (char)97, (char)98, (char)99, (char)100, 
            (char)101, (char)102, (char)111, (char)112, (char)113, (char)114,
        (char)115, (char)116, (char)48, (char)49, (char)50, 
        (char)120, (char)52,
        (char)51, (char)103, (char)104, (char)105, (char)106, 
        (char)107, (char)108, (char)109, (char)110 
        };
        public JaldeTia() { }

        /// <summary>
        /// Reverse lookup for cmap that returns the index of the first matching entry; a character
        /// not in the table returns 0, the same result as cmap[0], so it decodes silently instead
        /// of failing.
        /// </summary>
        private byte GetMapping(char gc)
        {
            for (byte i = 0; i < 26; ++i)
            {
                if (cmap[i] == gc)
                    return i;
            }

            return 0;
        }
        public static string Encrypt(string encryptStr)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes("ENCRYPTION_PASSPHRASE_PLACEHOLDER", null);
            // The 24-byte key is read before the 8-byte IV, and successive GetBytes calls continue
            // one derived stream, so decryption must repeat this order with the same passphrase to
            // get the same key and IV.
            byte[] keyBytes = pdb.GetBytes(24);
            byte[] IV = pdb.GetBytes(8);
            Encoding coding = new UTF8Encoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            ICryptoTransform transform = des.CreateEncryptor(keyBytes, IV);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            byte[] data = coding.GetBytes(encryptStr);
            cryptoStream.Write(data, 0, data.Length);
            // FlushFinalBlock pads the last block, so the output is a whole number of 8-byte
            // TripleDES blocks; reading memoryStream before this call would miss the final block.
            cryptoStream.FlushFinalBlock();
            memoryStream.Position = 0;
            byte[] encryptedBytes = new byte[memoryStream.Length];
            memoryStream.Read(encryptedBytes, 0, (int)memoryStream.Length);
            cryptoStream.Close();
            // Example: a 5-byte UTF-8 input pads to 8 ciphertext bytes, giving "8" followed by
            // eight ".xy" pairs; a byte of 200 becomes cmap[7] then cmap[18], since 200 = 7*26 +
            // 18.
            string rtn = encryptedBytes.Length.ToString();
            for (int i = 0; i < encryptedBytes.Length; ++i)
            {
                rtn += string.Format(".{0}{1}", 
                    cmap[encryptedBytes[i] / 26], 
                    cmap[encryptedBytes[i] % 26]);
            }

            return rtn;
        }
        /// <summary>
        /// Takes raw ciphertext bytes rather than the dotted text form, and derives key and IV from
        /// input the same way Encrypt derives them from its passphrase; it yields the original text
        /// only when input matches that passphrase.
        /// </summary>
        public string Decrypt(byte[] encryptedBytes, string input)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] keyBytes = pdb.GetBytes(24);
            byte[] IV = pdb.GetBytes(8);
            Encoding coding = new UTF8Encoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            ICryptoTransform transform = des.CreateDecryptor(keyBytes, IV);
            MemoryStream memoryStream = new MemoryStream();

            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);

            cryptoStream.Write(encryptedBytes, 0, encryptedBytes.Length);
            cryptoStream.FlushFinalBlock();
            memoryStream.Position = 0;
            byte[] data = new byte[memoryStream.Length];
            memoryStream.Read(data, 0, (int)memoryStream.Length);
            cryptoStream.Close();
            return coding.GetString(data);
        }

        public string Decrypt(string encryptedStr, string input)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(input, null);
            byte[] keyBytes = pdb.GetBytes(24);
            byte[] IV = pdb.GetBytes(8);
            byte[] encryptedBytes;

            // RemoveEmptyEntries drops empty pieces, so the result is the count followed by the
            // pairs, and doubled dots are ignored.
            var segs = encryptedStr.Split(new char[]{'.'}, StringSplitOptions.RemoveEmptyEntries);
            int cnt;
            // The leading number must equal the number of pairs; a mismatch or a non-numeric count
            // returns null rather than throwing.
            if(!int.TryParse(segs[0], out cnt)
                || cnt != segs.Length - 1)
                return null;

            encryptedBytes = new byte[cnt];
            for (int i = 0; i < cnt; ++i)
            {
                if (segs[i+1].Length!=2)
                    return null;
                // Each pair rebuilds one byte as high index * 26 + low index; if the sum exceeds
                // 255, the byte cast keeps only its low eight bits.
                encryptedBytes[i] = (byte)(GetMapping(segs[i+1][0])*26 + GetMapping(segs[i+1][1]));
            }

            Encoding coding = new UTF8Encoding();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            ICryptoTransform transform = des.CreateDecryptor(keyBytes, IV);
            MemoryStream memoryStream = new MemoryStream();

            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);

            cryptoStream.Write(encryptedBytes, 0, encryptedBytes.Length);
            cryptoStream.FlushFinalBlock();
            memoryStream.Position = 0;
            byte[] data = new byte[memoryStream.Length];
            memoryStream.Read(data, 0, (int)memoryStream.Length);
            cryptoStream.Close();
            return coding.GetString(data);
        }
    }


    public class WSLog
    {
        /// <summary>
        /// Stays false unless the logupload setting is present and equals true, compared
        /// case-insensitively, so Debug writes nothing by default.
        /// </summary>
        static bool AllowRecord = false;

        /// <summary>
        /// Runs once per AppDomain before WSLog is first used, so later changes to the setting have
        /// no effect.
        /// </summary>
        static WSLog()
        {
            string[] keys = System.Configuration.ConfigurationSettings.AppSettings.AllKeys;

            if (keys != null && keys.Contains("logupload"))
            {
                var val = System.Configuration.ConfigurationSettings.AppSettings["logupload"];
                AllowRecord = val.ToLower() == "true";
                CLLog.Info("AllowRecord:" + val);
            }
        }

        ILog logger = null;
        /// <summary>
        /// All instances share the customRep repository and get one file per appender name; if
        /// setup fails, the error goes to CLLog and logger stays null.
        /// </summary>
        public WSLog(string appenderName, string filename, string loggername, string firstMessage)
        {
            try
            {
                logger = GetFileLog("customRep", appenderName, filename, loggername, firstMessage);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        public void Debug(string msg)
        {
            if (AllowRecord)
                logger.Debug(msg);
        }

        /// <summary>
        ///  查找 指定名称的appender对象
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static log4net.Appender.IAppender FindAppender(log4net.Repository.ILoggerRepository repository, string appenderName)
        {
            // Keeps the last appender whose name matches, or returns null when none does.
            log4net.Appender.IAppender[] appenders = repository.GetAppenders();
            log4net.Appender.IAppender returnAppender = null;
            foreach (log4net.Appender.IAppender appender in appenders)
            {
                if (appender.Name == appenderName)
                {
                    returnAppender = appender;
                }
            }
            return returnAppender;
        }

        /// <summary>
        ///  获取动态日志监听器
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="loggername"></param>
        /// <returns></returns>
        public static ILog GetFileLog(string repName, string appenderName, string filename, string loggername, string firstMessage)
        {
            //判断当前文件是否存在 存在后 的动作为不写入首行信息
            bool fileExit = System.IO.File.Exists(filename);
            log4net.Repository.ILoggerRepository repository = null;
            var reps = log4net.LogManager.GetAllRepositories();

            bool repExit = false;
            if ((reps != null) || (reps.Length > 0))
            {
                foreach (var rep in reps)
                {
                    if (rep.Name == repName)
                    {
                        repExit = true;
                    }
                }
            }
            // Reuses a repository of this name if one exists, so only the first caller creates it.
            if (repExit)
            {
                repository = log4net.Core.LoggerManager.GetRepository(repName);

            }
            else
            {
                repository = log4net.LogManager.CreateRepository(repName);
            }
            bool appenderNameExit = (FindAppender(repository, appenderName) != null);
            log4net.Appender.FileAppender loFileAppender;
            if (!appenderNameExit)
            {
                // The file's existence is checked before this appender is activated, because
                // activation with AppendToFile creates the file and would make every file look
                // pre-existing.
                loFileAppender = CreateFileAppender(filename, appenderName);
                // BasicConfigurator attaches the new appender to the repository's root logger, so
                // without the additivity change below each logger would also write to every other
                // instance's file.
                log4net.Config.BasicConfigurator.Configure(repository, loFileAppender);
            }

            ILog loLoggerLogger = log4net.LogManager.GetLogger(repository.Name, loggername);
            //动态添加 appender
            var currentLoggers = repository.GetCurrentLoggers();
            foreach (var oLogger in currentLoggers)
            {
                var log = oLogger as log4net.Repository.Hierarchy.Logger;
                if (oLogger.Name == loggername)
                {
                    //判断logger 是否存在次名称的appender
                    log.Additivity = false; // 此黑科技隔掉root的appender     
                    // The appender is attached only when it is missing, so building a second WSLog
                    // with the same names does not write each message twice.
                    bool appenderExit = false;
                    foreach (var addAppender in log.Appenders)
                    {
                        if (addAppender.Name == appenderName)
                        {
                            appenderExit = true;
                        }
                    }
                    if (!appenderExit)
                    {
                        log.AddAppender(FindAppender(repository, appenderName));
                    }
                }
            }
            // The first message is written only to a brand-new file and only when it is non-empty;
            // it goes to the logger directly, so AllowRecord does not gate it.
            if ((fileExit == false) && (!string.IsNullOrEmpty(firstMessage)))
            {
                loLoggerLogger.Debug(firstMessage);
            }
            return loLoggerLogger;
        }

        /// <summary>
        /// 动态创建 一个文件 appender对象
        /// </summary>
        /// <param name="filename"></param>
        ///  <param name="name"></param>
        /// <returns></returns>
        private static log4net.Appender.FileAppender CreateFileAppender(string filename, string name)
        {
            log4net.Appender.FileAppender loFileAppender = new log4net.Appender.FileAppender();
            loFileAppender.File = filename;
            loFileAppender.Name = name;
            loFileAppender.AppendToFile = true;
            loFileAppender.ImmediateFlush = true;
            // MinimalLock opens the file only for each write, which lets other processes share it;
            // with ImmediateFlush each line reaches disk at once, and %m%n writes just the message
            // and a newline.
            loFileAppender.LockingModel = new log4net.Appender.FileAppender.MinimalLock();
            loFileAppender.Layout = new log4net.Layout.PatternLayout("%m%n");
            loFileAppender.Threshold = log4net.Core.Level.Debug;
            // ActivateOptions must run after all settings are assigned so that they take effect
            // before the appender is used.
            loFileAppender.ActivateOptions();
            return loFileAppender;
        }

    }
}
