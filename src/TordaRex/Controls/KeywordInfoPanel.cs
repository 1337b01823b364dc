/*
 * Shows a summary of whichever keywords the bid grid assigns to KeywordInfoList. Each assignment
 * redraws both labels at once. The title label sits docked at the top, and the info label fills
 * the rest of the panel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AGBidHelper.Entity;

namespace TordaRex.Controls
{
    /// <summary>
    /// 关键词信息：the panel under the bid grid that describes the selected keywords: one keyword
    /// with its plan, unit, bid, quality and ranks, or how many keywords are selected.
    /// </summary>
    public class KeywordInfoPanel : UserControl
    {
        private List<AGEnterpriseKeywordInfo> keywordInfoList = null;
        private Label titleLbl;
        private Label infoLbl;

        public KeywordInfoPanel()
        {
            InitializeComponent();
        }

        public List<AGEnterpriseKeywordInfo> KeywordInfoList
        {
            get { return keywordInfoList; }
            set
            {
                keywordInfoList = value;
                // Only assigning a list redraws the labels. Adding to or removing from the same
                // list object leaves the text stale until the list is assigned again.
                ShowKeywordInfo();
            }
        }

        private void ShowKeywordInfo()
        {
            // A null list and an empty list show the same prompt. Exactly one keyword gets the
            // detail view, and two or more get a count only.
            if (keywordInfoList == null || keywordInfoList.Count == 0)
            {
                titleLbl.Text = "关键词信息";
                infoLbl.Text = "请选择关键词。";
            }
            else if (keywordInfoList.Count == 1)
            {
                AGEnterpriseKeywordInfo keyword = keywordInfoList[0];
                titleLbl.Text = keyword.KeywordName;
                // The {2:f2} format keeps two decimals, so a price of 1.5 is shown as "1.50".
                infoLbl.Text = string.Format("推广计划：{0}\r\n推广单元：{1}\r\n当前出价：{2:f2}\r\n质量度：{3}\r\n最近排名：{4}\r\n竞价策略：{5}",
                    keyword.PlanName, keyword.UnitName, keyword.Price, keyword.Quality,
                    keyword.CurrentRankInfo, keyword.BidStrategyInfo);
            }
            else
            {
                titleLbl.Text = "关键词信息";
                infoLbl.Text = string.Format("已选择{0}个关键词", keywordInfoList.Count);
            }
        }

        /// <summary>
        /// The fill label is added before the top label. WinForms docks the last-added control
        /// first, so the title takes the 28-pixel strip and the info label gets the remainder.
        /// </summary>
        private void InitializeComponent()
        {
            this.titleLbl = new Label();
            this.infoLbl = new Label();
            this.SuspendLayout();
            // 
            // titleLbl
            // 
            this.titleLbl.Dock = DockStyle.Top;
            this.titleLbl.Font = new Font("微软雅黑", 9.75F, FontStyle.Bold);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Padding = new Padding(8, 6, 0, 0);
            this.titleLbl.Size = new Size(351, 28);
            this.titleLbl.Text = "关键词信息";
            // 
            // infoLbl
            // 
            this.infoLbl.Dock = DockStyle.Fill;
            this.infoLbl.ForeColor = Color.FromArgb(60, 60, 60);
            this.infoLbl.Name = "infoLbl";
            this.infoLbl.Padding = new Padding(8, 0, 0, 0);
            this.infoLbl.Text = "请选择关键词。";
            // 
            // KeywordInfoPanel
            // 
            this.Controls.Add(this.infoLbl);
            this.Controls.Add(this.titleLbl);
            this.Name = "KeywordInfoPanel";
            this.Size = new Size(351, 153);
            this.ResumeLayout(false);
        }
    }
}
