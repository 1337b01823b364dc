/*
 * Shows the result page saved for a keyword, with its current rank above it. Setting Keyword fills
 * the title and the rank label at once. The page is loaded only when the form is first shown: from
 * LocalHtmlPath if that file exists, else a placeholder page.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AGBidHelper.Entity;
using DevExpress.XtraEditors;

namespace TordaRex.Forms
{
    /// <summary>
    /// 排名快照：the result page saved at the keyword's last rank crawl (LocalHtmlPath), with the
    /// rank read from it.
    /// </summary>
    public class FrmQuickView : XtraForm
    {
        private AGEnterpriseKeywordInfo keyword = null;
        private Label rankLbl;
        private WebBrowser webBrowser;

        public FrmQuickView()
        {
            InitializeComponent();
        }

        public AGEnterpriseKeywordInfo Keyword
        {
            get { return keyword; }
            set
            {
                keyword = value;
                this.Text = "排名快照 - " + keyword.KeywordName;
                rankLbl.Text = string.IsNullOrEmpty(keyword.CurrentRankInfo) ? "暂无排名信息" : "当前排名：" + keyword.CurrentRankInfo;
            }
        }

        private void FrmQuickView_Shown(object sender, System.EventArgs e)
        {
            // Keyword must be set before the form is shown. Set later, it changes the labels but
            // not the page, because Shown fires once.
            if (keyword != null && !string.IsNullOrEmpty(keyword.LocalHtmlPath) && File.Exists(keyword.LocalHtmlPath))
                webBrowser.Navigate(keyword.LocalHtmlPath);
            else
                webBrowser.DocumentText = "<html><body>暂无排名快照</body></html>";
        }

        private void InitializeComponent()
        {
            this.rankLbl = new Label();
            this.webBrowser = new WebBrowser();
            this.SuspendLayout();
            // 
            // rankLbl
            // 
            this.rankLbl.Dock = DockStyle.Top;
            this.rankLbl.Font = new Font("微软雅黑", 9.5F);
            this.rankLbl.Name = "rankLbl";
            this.rankLbl.Padding = new Padding(8, 6, 0, 0);
            this.rankLbl.Size = new Size(900, 30);
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            // 
            // FrmQuickView
            // 
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.rankLbl);
            this.Name = "FrmQuickView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "排名快照";
            this.Shown += new System.EventHandler(this.FrmQuickView_Shown);
            this.ResumeLayout(false);
        }
    }
}
