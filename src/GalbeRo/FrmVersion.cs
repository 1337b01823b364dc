/*
 * Fills a read-only memo with either release notes or a "latest version" message on load, and on
 * confirmation downloads and starts an updater executable. The load handler compares the local
 * Version_SogouBidder against a server version, stores the outcome in _needUpdate and sets the
 * button text. The button handler reads that flag to choose between closing and updating. Both
 * release-note retrieval and the updater download go through Download, which retries once after a
 * failure.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;

namespace GalbeRo
{
    public partial class FrmVersion : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set only in FrmVersion_Load and read only by btnOK_Click, so its value reflects the
        /// comparison made when the form loaded.
        /// </summary>
        private bool _needUpdate = false;

        public FrmVersion()
        {
            InitializeComponent();
        }

        private void FrmVersion_Load(object sender, EventArgs e)
        {
            //取当前版本
            float version = 0;
            //取服务器的版本
            float serverVersion = 0;
            string releaseDate = string.Empty;
            // GetUpdateInfo fills the three locals by ref; only serverVersion is read afterwards.
            GalbeRo.forms.login.Function.GetUpdateInfo(ref serverVersion, ref version, ref releaseDate);

            //判断是否有更新
            _needUpdate = TeltaLix.Bid.Sogou.SogouGlobalData.GetInstance().Version_SogouBidder < serverVersion;
            // Strict less-than, so equal versions count as current: local 2.1 against server 2.1
            // gives false.
            if (_needUpdate == true)
            {
                int releaseNotesCount = 0;

                this.txtVersionInfo.Text = "\r\n  AG搜狗竞价助手"
                                            + NorraTor.Login.Function.GetVersion(serverVersion)
                                            + "版本已发布，新版本特性如下：\r\n"
                                            + this.GetReleaseNotes(ref releaseNotesCount);

                // The memo is created with ScrollBars.None, so scrollbars appear only for five or
                // more notes; four notes leave them off.
                if (releaseNotesCount > 4)
                {
                    this.txtVersionInfo.Properties.ScrollBars = ScrollBars.Both;
                }

                this.btnOK.Text = "立刻升级";
            }
            else
            {
                this.txtVersionInfo.Text = "\r\n  您当前的版本为V"
                                        + NorraTor.Login.Function.GetVersion(TeltaLix.Bid.Sogou.SogouGlobalData.GetInstance().Version_SogouBidder)
                                        + "，已经是最新版本！";

                this.btnOK.Text = "确定";
            }
        }

        /// <summary>
        /// 升级
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_needUpdate)
            {
                JaldaTix.Forms.BizForms.Common.SmbMessageBox msgbox = new JaldaTix.Forms.BizForms.Common.SmbMessageBox();
                // Only Yes proceeds; any other answer closes the form without updating.
                if (msgbox.Show("升级程序时将先关闭当前竞价助手，是否继续？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The update below blocks the UI thread with sleeps and downloads, and the
                    // disabled button keeps it from being started twice.
                    this.btnOK.Enabled = false;

                    this.ExecuteUpdateProcess();

                    // Assigning DialogResult closes a modal form and reports OK to its caller,
                    // whatever ExecuteUpdateProcess did.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        /*取版本更新说明*/
        private string GetReleaseNotes(ref int releaseNotesCount)
        {
            string result = string.Empty;
            releaseNotesCount = 0;

            string localFilename = System.IO.Path.GetTempPath() + "\\AGSmbUpdateReleaseNotes.xml";
            string remoteFilename = TeltaLix.BaseGlobalData.GetInstance().HOST + "/Update/ReleaseNotes.xml";
            // On download failure the result is empty and the count stays 0, so the memo shows
            // only its header line.
            if (!this.Download(remoteFilename, localFilename))
            {
                return result;
            }
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(localFilename);
            System.Xml.XmlNode releaseNotesNode = xDoc.SelectSingleNode("ReleaseNotes");
            System.Xml.XmlNodeList versionNodeList = releaseNotesNode.ChildNodes;
            // Only the first child named VERSION, matched case-insensitively, is read; each of its
            // children becomes a numbered line from its Text attribute, e.g. the second child
            // gives "  2.<text>".
            foreach (System.Xml.XmlNode versionNode in versionNodeList)
            {
                if (versionNode.Name.ToUpper() == "VERSION")
                {
                    releaseNotesCount = versionNode.ChildNodes.Count;
                    for (int indx = 0; indx < releaseNotesCount; indx++)
                    {
                        result += "\r\n";
                        result += string.Format("  {0}.{1}\r\n", indx + 1, versionNode.ChildNodes[indx].Attributes["Text"].Value);
                    }
                    break;
                }
            }
            // The temporary file is removed only after parsing has finished.
            System.IO.File.Delete(localFilename);

            return result;
        }

        /// <summary>
        /// 执行更新进程
        /// </summary>
        private void ExecuteUpdateProcess()
        {
            // Any running process with this name is ended and its exe removed from the startup
            // directory before the new file is downloaded; the one-second sleep comes between the
            // two.
            this.KillUpdateProcess("galberosmbupdate");

            System.Threading.Thread.Sleep(1000);
            //1.将galberosmbupdate.exe文件下载到到客户端程序所在目录
            string downloadFilename = TeltaLix.BaseGlobalData.GetInstance().HOST
                                        + "/Update/galberosmbupdate.exe";
            // The download is saved as agsogousmbupdate.exe; on failure nothing is started.
            if (!this.Download(downloadFilename, System.Windows.Forms.Application.StartupPath + "\\agsogousmbupdate.exe"))
            {
                return;
            }

            //2.执行galberosmbupdate.exe自动升级程序
            ProcessStartInfo startInfo = new ProcessStartInfo(System.Windows.Forms.Application.StartupPath + "\\agsogousmbupdate.exe");
            Process.Start(startInfo);
            System.Threading.Thread.Sleep(300);
        }

        /*杀掉更新进程*/
        private void KillUpdateProcess(string processName)
        {
            // GetProcessesByName takes the name without ".exe"; the HasExited check skips
            // processes that ended after being listed.
            Process[] myProcess = Process.GetProcessesByName(processName);
            if (myProcess != null && myProcess.Length > 0)
            {
                foreach (Process process in myProcess)
                {
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }

            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\" + processName + ".exe"))
            {
                System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\" + processName + ".exe");
            }
        }

        /*下载文件*/
        private bool Download(string url, string filename)
        {
            int numofretry = 0;
            // At most two attempts: success returns at once, each failure is logged with its
            // attempt index (0, then 1) and followed by a five-second sleep, so a total failure
            // returns false after about ten seconds.
            while (numofretry < 2)
            {
                try
                {
                    // A new WebClient is made per attempt, and DownloadFile blocks until the file
                    // is written or an exception is thrown.
                    System.Net.WebClient newWebClient = new System.Net.WebClient();
                    newWebClient.DownloadFile(url, filename);

                    return true;
                }
                catch (Exception ex)
                {
                    NorraTor.Function.CLLog.Error("执行Download(" + url + ")时发生错误！numofretry=" + numofretry.ToString(), ex);
                    numofretry++;
                }
                System.Threading.Thread.Sleep(5 * 1000);
            }
            return false;
        }
    }
}
