using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Tests.NorraTorCommon;
using Xunit;

namespace Tests.RemoteJobs
{
    /// <summary>
    /// The stand-in for the remote services (stubs/ServiceStandIn) started as a process of its own
    /// on a copy of its data, for the tests whose jobs reach the remote services, and stopped after
    /// them. It listens where the clients' settings point (127.0.0.1:18090); the GarraVia tests' own
    /// listener uses that port too, so the two never run at the same time (tests run one by one).
    /// </summary>
    public class StandInProcess : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;
        public readonly string DataFile;

        public StandInProcess() : this(18090)
        {
        }

        protected StandInProcess(int port)
        {
            FakeUserService.KeepTestSettings();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceStandIn.exe");
            Directory.CreateDirectory(dir);
            DataFile = Path.Combine(dir, "standin-data.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data.xml"), DataFile);
            // It ends with its input: when this process ends, however it ends, it does too.
            string args = port + " \"" + DataFile + "\" --stop-with-input";
            ProcessStartInfo start = Type.GetType("Mono.Runtime") != null ? new ProcessStartInfo("mono", "\"" + exe + "\" " + args) : new ProcessStartInfo(exe, args);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardInput = true;
            process = Process.Start(start);
            // It says where it listens once it does (and ends at once when the port is taken).
            ManualResetEvent listening = new ManualResetEvent(false);
            process.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("ServiceStandIn:")) listening.Set(); };
            process.BeginOutputReadLine();
            Assert.True(listening.WaitOne(20000) && !process.HasExited, "the stand-in did not start on port " + port);
            // The Baidu API's addresses, as the shipped settings give them (other tests point them elsewhere).
            SettingsBase baidu = (SettingsBase)Type.GetType("BaiduAPIV3.Properties.Settings, Parts").GetProperty("Default").GetValue(null, null);
            foreach (string service in new[] { "BulkJobService", "KeywordService", "CreativeService", "AccountService", "CampaignService", "AdgroupService", "ReportService", "FolderService", "RankService" })
            {
                baidu["BaiduAPIV3_" + service + "V3_" + service] = "http://127.0.0.1:" + port + "/sem/sms/v3/" + service;
            }
        }

        /// <summary>The stand-in's data as it is now.</summary>
        public XElement Data
        {
            get
            {
                // The stand-in may be writing the file at the moment: read again.
                for (int tries = 0; ; tries++)
                {
                    try { return XDocument.Load(DataFile).Root; }
                    catch (System.Xml.XmlException) when (tries < 20) { }
                    catch (IOException) when (tries < 20) { }
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        public void Dispose()
        {
            process.StandardInput.Close();
            if (!process.WaitForExit(10000)) process.Kill();
            process.WaitForExit();
            Directory.Delete(dir, true);
        }
    }

    /// <summary>The stand-in where the tests' configuration puts the user service.</summary>
    public class UserServiceStandIn : StandInProcess
    {
        public UserServiceStandIn() : base(UserServicePort())
        {
        }

        private static int UserServicePort()
        {
            FakeUserService.KeepTestSettings();
            return new Uri(ConfigurationManager.AppSettings["UserWebServiceAddr"]).Port;
        }
    }

    [CollectionDefinition("Service stand-in")]
    public class StandInCollection : ICollectionFixture<StandInProcess>
    {
    }
}
