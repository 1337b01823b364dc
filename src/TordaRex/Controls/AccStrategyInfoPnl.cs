/*
 * Shows one account as a row: a check box and the account name on the left, and three read-only
 * boxes on the right giving how many keywords use each of three bid strategy types. setCounts
 * tallies a keyword list into private counters and writes them to the boxes. InitCounts zeroes the
 * counters without touching the boxes, so a caller refreshing a row calls InitCounts before
 * setCounts. Ticking the check box is passed on through CheckedChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGBaseEntity.Entity;
using AGBidHelper.Entity;

namespace TordaRex.Controls
{
    public partial class AccStrategyInfoPnl : UserControl
    {
        //触发选中状态
        public delegate void ChangedEvent(object sender, System.EventArgs e);
        private ChangedEvent checkedChangedHandler;
        //选中状态事件
        public event ChangedEvent CheckedChanged
        {
            add { checkedChangedHandler += value; }
            remove { checkedChangedHandler -= value; }
        }

        /// <summary>
        /// Kept apart from the text in txt_accName; AccountName and SetAccName do not update each
        /// other.
        /// </summary>
        private string accountName = null;
  
        //词数量
        private int rankCnt = 0;
        //超越词数量
        private int surpassCnt = 0;
        //最优出价比例数量
        private int optCnt = 0;

        public AccStrategyInfoPnl()
        {
            InitializeComponent();
            this.check.CheckedChanged += new EventHandler(check_CheckedChanged);
        }

        /// <summary>
        /// Forwards the inner check box's change to CheckedChanged subscribers, passing the check
        /// box, not this panel, as sender.
        /// </summary>
        private void check_CheckedChanged(object sender, EventArgs e)
        {
            if(null != checkedChangedHandler)
                checkedChangedHandler(sender, e);
        }

        /// <summary>
        /// 排名指定词数量，初始为0
        /// </summary>
        public int RankCnt
        {
            get { return rankCnt; }
        }

        /// <summary>
        /// 超越行业指定词数量，初始为0
        /// </summary>
        public int SurpassCnt
        {
            get { return surpassCnt; }
        }
        
        /// <summary>
        /// 最优出价比例数量，初始为0
        /// </summary>
        public int OptCnt
        {
            get { return optCnt; }
        }

        public string AccountName 
        {
            get { return accountName; }
            set { accountName = value; }
        }

        public bool Checked
        {
            set { this.check.Checked = value; }
            get { return this.check.Checked; }
        }

        /// <summary>
        /// Writes only the displayed text; RankCnt keeps returning the tallied counter, as do the
        /// other Set...Cnt methods for their counters.
        /// </summary>
        public void SetRankCnt(string value)
        {
            this.txt_rank.Text = value;
        }

        public void SetSurpassCnt(string value)
        {
            this.txt_surpass.Text = value;
        }

        public void SetOptCnt(string value)
        {
            this.txt_opt.Text = value;
        }

        public void SetAccName(string value)
        {
            this.txt_accName.Text = value;
        }

        public bool CheckBoxVisible
        {
            get 
            { 
                return this.check.Visible; 
            }
            set { this.check.Visible = value; }
        }

        public void SetBorderStyle(BorderStyle style)
        {
            this.pnl_acc.BorderStyle = style;
            this.pnl_rankSpecified.BorderStyle = style;
            this.pnl_surpass.BorderStyle = style;
            this.pnl_optCPC.BorderStyle = style;
        }

        /// <summary>
        /// Adds to the existing counters rather than replacing them, so calling it twice with the
        /// same list doubles the figures unless InitCounts runs in between. Keywords of other
        /// strategy types are not counted. Starting from zero, a list with two PositionSpec
        /// keywords and one OptimizePrice keyword shows 2, 0 and 1. A null or empty list leaves the
        /// counters unchanged but still rewrites the boxes.
        /// </summary>
        public void setCounts(IList<AGEnterpriseKeywordInfo> list)
        {
            if (null != list && list.Count > 0)
            {
                int listCount = list.Count;
                AGEnterpriseKeywordInfo keyInfo = null;

                for (int i = 0; i < listCount; i++)
                {
                    keyInfo = list[i];

                    if (keyInfo.BidStrategy.Type == StrategyType.PositionSpec)
                    {
                        rankCnt++;
                    }
                    else if (keyInfo.BidStrategy.Type == StrategyType.LocateRivals)
                    {
                        surpassCnt++;
                    }
                    else if (keyInfo.BidStrategy.Type == StrategyType.OptimizePrice)
                    {
                        optCnt++;
                    }
                }
            }

            this.txt_rank.Text = rankCnt.ToString();
            this.txt_surpass.Text = surpassCnt.ToString();
            this.txt_opt.Text = optCnt.ToString();
        }


        /// <summary>
        /// Zeroes the counters only; the boxes keep their old numbers until setCounts or a
        /// Set...Cnt method writes them.
        /// </summary>
        public void InitCounts()
        {
            rankCnt = 0;
            surpassCnt = 0;
            optCnt = 0;
        }

        public bool EnableCheck
        {
            get 
            {
                return check.Enabled;
            }
            set 
            {
                check.Enabled = value;
            }
        }
    }
}
