/*
 * Checks whether a newer program version exists and offers to run the updater. On load, it reads a
 * comma-separated reply from a version service and takes the first of four fields as a float. If
 * that float is above the running version, it downloads an XML release-notes file and lists the
 * items of its first VERSION entry. After the user confirms, the button stops any running updater
 * processes, deletes their executables, downloads a fresh smbupdate.exe into the startup folder
 * and starts it. The _needUpdate flag set on load decides whether the button updates or just
 * closes.
 */
using NorraTor.Function;
using NorraTor.Login;
using TeltaLix;
using Function = NorraTor.Login.Function;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using JaldaTix.Forms.BizForms.Common;

namespace JaldaTix.Forms.Tools
{
    public class FrmVersion : XtraForm
    {
        private Panel backgroundPanel;
        private SimpleButton btnOK;
        private MemoEdit txtVersionInfo;
        /// <summary>
        /// Set once in FrmVersion_Load and read by btnOK_Click to choose between updating and
        /// closing.
        /// </summary>
        private bool _needUpdate = false;
        private IContainer components = null;

        public FrmVersion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A failed or malformed version lookup gives 0, so the comparison offers an update only
        /// when the server returns a parseable version above the current one.
        /// </summary>
        private void FrmVersion_Load(object sender, EventArgs e)
        {
            float updateVersion = GetUpdateVersion();
            _needUpdate = BaseGlobalData.GetInstance().Version_BaiduEditor < updateVersion;
            if (_needUpdate)
            {
                int releaseNotesCount = 0;
                // GetReleaseNotes fills releaseNotesCount through ref, and the scroll-bar check
                // below reads it.
                this.txtVersionInfo.Text = "\r\n  AG竞价助手" + Function.GetVersion(updateVersion) + "版本已发布，新版本特性如下：\r\n" + GetReleaseNotes(ref releaseNotesCount);
                // The memo is created without scroll bars, and they are turned on only for more
                // than four notes, for example five.
                if (releaseNotesCount > 4)
                {
                    txtVersionInfo.Properties.ScrollBars = ScrollBars.Both;
                }
                this.btnOK.Text = "立刻升级";
            }
            else
            {
                this.txtVersionInfo.Text = "\r\n  您当前的版本为V" + Function.GetVersion(BaseGlobalData.GetInstance().Version_BaiduEditor) + "，已经是最新版本！";
                this.btnOK.Text = "确定";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_needUpdate)
            {
                var smbBox = new SmbMessageBox();
                // If the user declines the prompt, the form closes without setting a DialogResult.
                if(smbBox.Show("升级程序时将先关闭当前竞价助手，是否继续？", "提示", MessageBoxButtons.YesNo)==DialogResult.Yes)
                {
                    // The button is disabled before the blocking update call, which runs on the UI
                    // thread together with its downloads and sleeps.
                    this.btnOK.Enabled = false;
                    // A failed download keeps the program open, with the button enabled again.
                    if (ExecuteUpdateProcess())
                        this.DialogResult = DialogResult.OK;
                    else
                        this.btnOK.Enabled = true;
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

        /// <summary>
        /// Expects exactly four comma-separated fields. For example, "3.2,a,b,c" gives 3.2, while
        /// an empty reply, any other field count or an unparsable first field leaves 0.
        /// </summary>
        private float GetUpdateVersion()
        {
            float result = 0f;
            string updateInfo = GetUpdateInfo();
            if (!string.IsNullOrEmpty(updateInfo))
            {
                string[] parts = updateInfo.Split(new char[]
				{
					','
				});
                if (parts != null && parts.Length == 4)
                {
                    float.TryParse(parts[0], out result);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the whole reply body as UTF-8 from the configured address. On any exception,
        /// including a null host when the setting is absent, it logs the error and returns an empty
        /// string.
        /// </summary>
        private string GetUpdateInfo()
        {
            string result = string.Empty;
            string host = null;
            // IsTestHost selects the test address key instead of the normal one.
            if (!BaseGlobalData.GetInstance().IsTestHost)
            {
                host = ConfigurationManager.AppSettings["VersionServiceAddr"];
            }
            else {
                host = ConfigurationManager.AppSettings["VersionServiceTestAddr"];
            }
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(host);
                WebResponse response = httpWebRequest.GetResponse();
                Stream responseStream = response.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    result = streamReader.ReadToEnd();
                }
                httpWebRequest.Abort();
                response.Close();
                responseStream.Close();
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetUpdateInfo(" + host + ")时发生错误！", ex);
            }
            return result;
        }

        /// <summary>
        /// Downloads ReleaseNotes.xml from the global HOST into the temp folder, formats the first
        /// VERSION element's children as numbered lines and then deletes the temp file. If the
        /// download fails, it returns an empty string with the count left at 0.
        /// </summary>
        private string GetReleaseNotes(ref int releaseNotesCount)
        {
            string result = string.Empty;
            releaseNotesCount = 0;
            string tempPath = Path.GetTempPath();
            string fileName = tempPath + "\\AGSmbUpdateReleaseNotes.xml";
            string uriString = BaseGlobalData.GetInstance().HOST + "/Update/ReleaseNotes.xml";
            if (!Download(uriString, fileName))
            {
                return result;
            }
            XmlDocument xmlDocument = new XmlDocument();
            // With a null resolver, the document does not fetch external DTDs or entities while
            // loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(fileName);
            XmlNode xmlNode = xmlDocument.SelectSingleNode("ReleaseNotes");
            XmlNodeList childNodes = xmlNode.ChildNodes;
            foreach (XmlNode xmlNode2 in childNodes)
            {
                // The name match ignores case, and the break below limits reading to the first
                // matching element.
                if (xmlNode2.Name.ToUpper() == "VERSION")
                {
                    // The count is the number of child nodes, and each child must carry a Text
                    // attribute. For example, two children give "\r\n  1.first\r\n\r\n
                    // 2.second\r\n".
                    releaseNotesCount = xmlNode2.ChildNodes.Count;
                    for (int i = 0; i < releaseNotesCount; i++)
                    {
                        result += "\r\n";
                        result += string.Format("  {0}.{1}\r\n", i + 1, xmlNode2.ChildNodes[i].Attributes["Text"].Value);
                    }
                    break;
                }
            }
            File.Delete(fileName);
            return result;
        }

        /// <summary>
        /// Returns false only when the updater download fails. Once started, the updater runs in
        /// its own process.
        /// </summary>
        private bool ExecuteUpdateProcess()
        {
            // Both updater names are stopped and their exe files deleted before a fresh
            // smbupdate.exe is written to the same folder.
            KillUpdateProcess("smbupdate");
            KillUpdateProcess("enterpriseupdate");
            // Gives the killed processes time to exit and release their files before the download
            // writes over them.
            Thread.Sleep(1000);

            string uriString = BaseGlobalData.GetInstance().HOST + "/Update/smbupdate.exe";
            if (!Download(uriString, Application.StartupPath + "\\smbupdate.exe"))
            {
                return false;
            }

            Process.Start(new ProcessStartInfo(Application.StartupPath + "\\smbupdate.exe"));
            Thread.Sleep(300);
            return true;
        }

        /// <summary>
        /// Kills every process of that name that has not exited, then deletes the matching exe in
        /// the startup folder if it exists.
        /// </summary>
        private void KillUpdateProcess(string processName)
        {
            Process[] processesByName = Process.GetProcessesByName(processName);
            if (processesByName != null && processesByName.Length > 0)
            {
                Process[] processes = processesByName;
                for (int i = 0; i < processes.Length; i++)
                {
                    Process process = processes[i];
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }
            if (File.Exists(Application.StartupPath + "\\" + processName + ".exe"))
            {
                File.Delete(Application.StartupPath + "\\" + processName + ".exe");
            }
        }

        /// <summary>
        /// Makes at most two attempts. After each failure it logs the attempt number (0, then 1)
        /// and waits 5 seconds, so a total failure blocks about 10 seconds plus request time before
        /// returning false. A success returns at once.
        /// </summary>
        private bool Download(string url, string filename)
        {
            int attempt = 0;
            while (attempt < 2)
            {
                try
                {
                    WebClient webClient = new WebClient();
                    webClient.DownloadFile(url, filename);
                    return true;
                }
                catch (Exception ex)
                {
                    CLLog.Error("执行Download(" + url + ")时发生错误！numofretry=" + attempt, ex);
                    attempt++;
                }
                Thread.Sleep(5000);
            }
            return false;
        }

        /// <summary>
        /// Extracts each zip entry under outputFolder, keeping entry paths. It skips directory
        /// entries, which have an empty file name, and any entry whose name contains ".ini". A
        /// non-empty password is applied before reading, and the zip can be deleted afterwards.
        /// </summary>
        private void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipPathAndFile));
            if (password != null && password != string.Empty)
                zipInputStream.Password = password;
            ZipEntry theEntry;
            while ((theEntry = zipInputStream.GetNextEntry()) != null)
            {
                string parentFolder = outputFolder;
                string fileName = Path.GetFileName(theEntry.Name);
                if (parentFolder != "")
                {
                    Directory.CreateDirectory(parentFolder);
                }
                if (fileName != string.Empty)
                {
                    if (theEntry.Name.IndexOf(".ini") < 0)
                    {
                        string outFilename = parentFolder + "\\" + theEntry.Name;
                        // Drops a space that directly follows a backslash, so out\ a.txt becomes
                        // out\a.txt.
                        outFilename = outFilename.Replace("\\ ", "\\");
                        string dirName = Path.GetDirectoryName(outFilename);
                        if (!Directory.Exists(dirName))
                            Directory.CreateDirectory(dirName);
                        FileStream fileStream = System.IO.File.Create(outFilename);
                        int bytesRead = 2048;
                        byte[] buffer = new byte[2048];
                        // Copies the entry in 2048-byte chunks until Read returns 0, which marks
                        // the end of the current entry.
                        while (true)
                        {
                            bytesRead = zipInputStream.Read(buffer, 0, buffer.Length);
                            if (bytesRead > 0)
                            {
                                fileStream.Write(buffer, 0, bytesRead);
                            }
                            else
                            {
                                break;
                            }
                        }
                        fileStream.Close();
                    }
                }
            }
            zipInputStream.Close();
            if (deleteZipFile)
            {
                File.Delete(zipPathAndFile);
            }
        }

        /// <summary>
        /// Disposes the designer components only on an explicit Dispose, not from the finalizer,
        /// then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 382x171 dialog: a white panel fills the form and holds a read-only memo
        /// for the message and the button wired to btnOK_Click. It also attaches FrmVersion_Load to
        /// Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundPanel = new System.Windows.Forms.Panel();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtVersionInfo = new DevExpress.XtraEditors.MemoEdit();
            this.backgroundPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersionInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BackColor = System.Drawing.Color.White;
            this.backgroundPanel.Controls.Add(this.btnOK);
            this.backgroundPanel.Controls.Add(this.txtVersionInfo);
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(382, 171);
            this.backgroundPanel.TabIndex = 14;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.btnOK.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(89)))), ((int)(((byte)(151)))));
            this.btnOK.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOK.Appearance.Options.UseBackColor = true;
            this.btnOK.Appearance.Options.UseBorderColor = true;
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnOK.Location = new System.Drawing.Point(299, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 26);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtVersionInfo
            // 
            this.txtVersionInfo.EditValue = "";
            this.txtVersionInfo.Location = new System.Drawing.Point(8, 12);
            this.txtVersionInfo.Name = "txtVersionInfo";
            this.txtVersionInfo.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.txtVersionInfo.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(135)))), ((int)(((byte)(144)))));
            this.txtVersionInfo.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtVersionInfo.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.txtVersionInfo.Properties.ReadOnly = true;
            this.txtVersionInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtVersionInfo.Size = new System.Drawing.Size(367, 107);
            this.txtVersionInfo.TabIndex = 15;
            // 
            // FrmVersion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(382, 171);
            this.Controls.Add(this.backgroundPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVersion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "检查更新";
            this.Load += new System.EventHandler(this.FrmVersion_Load);
            this.backgroundPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtVersionInfo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
