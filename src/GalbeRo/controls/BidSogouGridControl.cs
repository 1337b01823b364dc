/*
 * Shows Keyword objects in a DevExpress banded grid and lets the host read and trim them. The host
 * binds a list with SetGridDataSource and reads it back through GridDatasource, SelectedSource or
 * GetBidKeywordInfo. ClearSelectKeyword removes rows from that same bound list and then refreshes.
 * Display-only handlers reshape cells without touching the data: negative prices are blanked, the
 * mobile price is computed, online status is drawn as markup and explained in a tooltip.
 * DrawStrategyGridView switches captions and the quality binding between PC and mobile. The rank
 * columns sort by where the position text starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using System.IO;
using TeltaLix.Bid.Sogou;
using AGBaseEntity.sogou;
using NorraTor.Function;

namespace GalbeRo.controls
{
    /// <summary>
    /// Parameterless signature used by OnNoDatasource, so subscribers get no arguments and must
    /// query the control themselves.
    /// </summary>
    public delegate void BidSogouGridEven1();
    
    public partial class BidSogouGridControl : UserControl
    {
        /// <summary>
        /// 没有数据源时
        /// </summary>
        public event BidSogouGridEven1 OnNoDatasource;

        /// <summary>
        /// 备份关键词数据
        /// </summary>
        private List<Keyword> backupKwdList = null;

        //全局数据
        private SogouGlobalData globalData = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BidSogouGridControl()
        {
            // Must run before the handler wiring below, because it creates strategyGridView,
            // repositoryItemHyperLinkEdit1 and cmbRegion.
            InitializeComponent();
            
            this.strategyGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(strategyGridView_CustomDrawCell);
            this.repositoryItemHyperLinkEdit1.Click += new EventHandler(repositoryItemHyperLinkEdit1_Click);
            
            globalData = SogouGlobalData.GetInstance();
            this.InitCmbRegion();
        }

        /// <summary>
        /// Opens the snapshot link's text as a file with its default shell handler, but only when
        /// the text is non-empty and the file exists. Any exception, including a sender that is not
        /// a HyperLinkEdit, is logged and swallowed, so a click never crashes the grid.
        /// </summary>
        void repositoryItemHyperLinkEdit1_Click(object sender, EventArgs e)
        {
            try
            {
                var href = (sender as DevExpress.XtraEditors.HyperLinkEdit).Text;
                if (!String.IsNullOrEmpty(href) && File.Exists(href))
                    System.Diagnostics.Process.Start(href);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 设置竞价地区
        /// </summary>
        private void InitCmbRegion()
        {
            // Clearing first makes a repeated call replace the items instead of appending
            // duplicates.
            this.cmbRegion.Items.Clear();

            String name;
            foreach (int key in SogouGlobalData.GetInstance().RegionMap.Keys)
            {
                name = SogouGlobalData.GetInstance().RegionMap[key];
                // Each item's value is the integer map key, so a colBidRegion cell holding that
                // key is drawn with the mapped region name.
                cmbRegion.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(name, key, -1));
            }
        }

        public List<Keyword> BackupKwdList
        {
            get { return backupKwdList; }
            set { backupKwdList = value; }
        }

        void strategyGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            Keyword kwd = this.strategyGridView.GetRow(e.RowHandle) as Keyword;
            if (e.Column.Name == "colMaxOption1")
            {
                if (Convert.ToDouble(e.CellValue) < 0)
                {
                    e.DisplayText = null;
                }
                return;
            }
            else if (e.Column.Name == "colMaxOption2")
            {
                if (Convert.ToDouble(e.CellValue) < 0)
                {
                    e.DisplayText = null;
                }
                return;
            }
            else if (e.Column.Name == "colPriceBeforeBidPC")
            {
                if (Convert.ToDouble(e.CellValue) < 0)
                {
                    e.DisplayText = null;
                }
                return;
            }
            else if (e.Column.Name == "colPriceBeforeBidMobile")
            {
                if (Convert.ToDouble(e.CellValue) < 0)
                {
                    e.DisplayText = null;
                }
                return;
            }
            else if (e.Column.Name == "colCurPriceMobile")
            {
                // Shown mobile price is derived, not read from the cell. For example, Price 1.5
                // and PriceRatio 1.2 give 1.80, formatted as currency with two decimals. If either
                // factor is 0, the cell is blank.
                if (kwd.Price != 0 && kwd.PriceRatio != 0)
                {
                    e.DisplayText = Math.Round(kwd.Price * kwd.PriceRatio, 2).ToString("c2");
                }
                else {
                    e.DisplayText = null;
                }
                return;
            }
            else if (e.Column.Name == "colCurPricePC")
            {
                if (kwd.Price == 0)
                {
                    e.DisplayText = null;
                }
                return;
            }
            else if (e.Column.FieldName == "ShowOnlineStatus")
            {
                String value = Convert.ToString(e.CellValue);
                if (String.Equals(value, "是", StringComparison.OrdinalIgnoreCase))
                {                   
                    e.DisplayText = "<size=9><color=red>是";
                }
                else if (String.Equals(value, "否", StringComparison.OrdinalIgnoreCase))
                {
                    // The blue hint points at the tooltip that
                    // ToolTipController_GetActiveObjectInfo shows for any value other than "是".
                    e.DisplayText = "<size=9><color=red>否 <size=8><color=blue>原因";
                }
                else
                {
                    e.DisplayText = String.Format("<size=9><color=red>{0}", e.CellValue); ;
                }
            }
        }

        /// <summary>
        /// 设置数据源 
        /// </summary>
        /// <param name="keywords"></param>
        public void SetGridDataSource(List<Keyword> keywords)
        {
            // Calls from a worker thread are forwarded synchronously with Invoke, re-entering this
            // method on the UI thread.
            if (this.InvokeRequired)
            {
                MethodInvoker del = () => { this.SetGridDataSource(keywords); };
                this.Invoke(del);
            }
            else
            {
                // The caller's list itself is bound, so later removals by ClearSelectKeyword
                // change that list. OnNoDatasource fires after binding for both null and empty
                // input.
                this.strategyGridControl.DataSource = keywords;
                if (keywords == null || keywords.Count == 0)
                {
                    if (OnNoDatasource != null)
                        OnNoDatasource();
                }
            }
        }

        /// <summary>
        /// 推广计划表格
        /// </summary>
        public GridView StrategyGridView
        {
            get { return strategyGridView; }
        }

        /// <summary>
        /// 获取表格里的数据
        /// </summary>
        public List<Keyword> GridDatasource
        {
            // Returns null when nothing is bound or the bound object is not a List<Keyword>.
            get { return strategyGridControl.DataSource as List<Keyword>; }
        }

        /// <summary>
        /// 推广计划控件
        /// </summary>
        public DevExpress.XtraGrid.GridControl StrategyGridControl
        {
            get { return strategyGridControl; }
        }

        /// <summary>
        /// 获取展示区域的数据
        /// </summary>
        public List<Keyword> SelectedSource
        {
            get
            {
                // Returns null, not an empty list, when no row is selected, so callers must check
                // for null. Selected rows that are not Keyword objects are skipped.
                List<Keyword> source = null;

                int[] rowHandles = this.StrategyGridView.GetSelectedRows();  //获取选择行
                if (rowHandles.Length > 0)
                {
                    source = new List<Keyword>();
                    foreach (int rowHandle in rowHandles)
                    {
                        Keyword item = this.StrategyGridView.GetRow(rowHandle) as Keyword;
                        if (item != null)
                        {
                            source.Add(item);
                        }
                    }
                }
                return source;
            }
        }
        public void RefreshDatasource()
        {
            this.strategyGridView.RefreshData();
        }

        //获取指定的行数据

        internal Keyword GetBidKeywordInfo(Int64 p, Int64 p_2, Int64 p_3)
        {     
            // Linear scan matching all three ids against PlanId, UnitId and KeywordId. There is no
            // break, so if several rows match, the last one wins. Returns null when there is no
            // match or no list.
            List<Keyword> kwdList = (this.strategyGridControl.DataSource as List<Keyword>);

            Keyword nKwd = null;

            if (kwdList != null) 
            { 
                foreach(Keyword kwd in kwdList)
                {
                    if (kwd.PlanId== p && kwd.UnitId == p_2 && kwd.KeywordId == p_3)
                    {
                        nKwd = kwd;
                    }
                }
            }

            return nKwd;
        }

        /// <summary>
        /// 显示与隐藏自定义列
        /// </summary>
        /// <param name="colname"></param>
        /// <param name="visible"></param>
        public void CustomColumnVisible(string colname, bool visible)
        {
            // Only the eight listed names have an effect; any other name changes nothing. The band
            // visibility below is recomputed either way.
            switch (colname)
            {
                case "plan":
                    colPlanName.Visible = visible;
                    break;
                case "unit":
                    colUnitName.Visible = visible;
                    break;
                case "matchtype":
                    this.colMatchType.Visible = visible;
                    break;
                case "quality":
                    this.colQuality.Visible = visible;
                    break;             
                case "priceratio":
                    this.colPriceRatio.Visible = visible;
                    break;
                case "click":
                    this.colClick.Visible = visible;
                    break;
                case "cost":
                    this.colCost.Visible = visible;
                    break;
                case "cpc":
                    this.colCPC.Visible = visible;
                    break;
            }

            // Shows the cost band while at least one of cost, click or CPC is visible. Turning
            // "click" on shows the band; turning all three off hides it.
            bandCost.Visible = this.GetBandVisible(this.bandCost);
        }

        /// <summary>
        /// Returns false for a null band or a band with no visible column.
        /// </summary>
        private bool GetBandVisible(DevExpress.XtraGrid.Views.BandedGrid.GridBand gridband)
        {
            bool anyColumnVisible = false;
            if (gridband != null)
            {
                foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridband.Columns)
                    if (col.Visible) { anyColumnVisible = true; break; }
            }
            return anyColumnVisible;
        }

        /// <summary>
        /// 绘制推广关键词列表
        /// </summary>
        /// <param name="isPCDevice">True 则为PC端，False则为移动端</param>
        public void DrawStrategyGridView(bool isPCDevice)
        {
            // Only captions and the quality column binding change. Switching colQuality between
            // Quality and MobileQuality also decides which quality branch in
            // ToolTipController_GetActiveObjectInfo can fire.
            if (isPCDevice)
            {
                this.bandDevice.Caption = "关键词竞价-PC端";
                this.colTargetInfo1.Caption = "目标-左侧";
                this.colTargetInfo2.Caption = "目标-右侧";
                this.colMaxOption1.Caption = "限价-左侧";
                this.colMaxOption2.Caption = "限价-右侧";
                this.colOption1.Caption = "高于限价-左侧";
                this.colOption2.Caption = "高于限价-右侧";
                this.colQuality.Caption = "质量度-PC端";
                this.colQuality.FieldName = "Quality";
            }
            else
            {
                this.bandDevice.Caption = "关键词竞价-移动端";
                this.colTargetInfo1.Caption = "目标-顶部";
                this.colTargetInfo2.Caption = "目标-底部";
                this.colMaxOption1.Caption = "限价-顶部";
                this.colMaxOption2.Caption = "限价-底部";
                this.colOption1.Caption = "高于限价-顶部";
                this.colOption2.Caption = "高于限价-底部";
                this.colQuality.Caption = "质量度-移动端";
                this.colQuality.FieldName = "MobileQuality";
            }
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="text"></param>
        internal void DataFind(string text)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker del = () =>
                {
                    this.DataFind(text);
                };
                this.Invoke(del);
            }
            else
            {
                // A non-empty text becomes "<keyword caption>:text", which limits the grid's find
                // panel to the keyword column. Null or empty text yields null and clears the find
                // filter.
                string txt = null;

                if (!String.IsNullOrEmpty(text))
                    txt = this.colName.Caption + ":" + text;

                this.strategyGridView.FindFilterText = txt;
            }
        }

        /// <summary>
        /// 清空计划关键词选中的关键词
        /// </summary>
        public void ClearSelectKeyword()
        {
            // Keyword references are collected before anything is removed, so the row handles stay
            // valid during collection. List.Remove then drops the first equal element for each.
            // Refresh and ClearSelection run even when nothing was selected.
            int[] rows = this.strategyGridView.GetSelectedRows();
            if (rows.Length > 0)
            {
                List<Keyword> deleteList = new List<Keyword>();
                for (int i = rows.Length - 1; i >= 0; i--)
                {
                    deleteList.Add(this.strategyGridView.GetRow(rows[i]) as Keyword);
                }

                //找出列表中的关键词
                List<Keyword> source = this.strategyGridView.DataSource as List<Keyword>;

                foreach (Keyword keyword in deleteList)
                {
                    source.Remove(keyword);
                }
            }
            //刷新列表
            this.RefreshDatasource();
            //清空选择项
            this.strategyGridView.ClearSelection();
        }
        /// <summary>
        /// 查看快照
        /// </summary>
        internal void OpenKuaizhao()
        {
            // Acts only when exactly one row is selected; with zero or several rows it does
            // nothing. The file must also exist on disk.
            List<Keyword> selectList=this.SelectedSource;
            if(selectList!=null&&selectList.Count==1)     
            {
                Keyword keyword=selectList[0];
                string href=keyword.HtmlPath;
                if (!String.IsNullOrEmpty(href) && File.Exists(href))
                    System.Diagnostics.Process.Start(href);
            }
        }

        private void ToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Supplies tooltips only for cells in this grid. Leaving e.Info unset means no tooltip
            // is shown.
            if (e.SelectedControl != this.strategyGridControl) return;
            ToolTipControlInfo info = null;

            GridView view = this.strategyGridControl.GetViewAt(e.ControlMousePosition) as GridView;
            if (view == null) return;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);

            if (hi.InRowCell && hi.Column.FieldName == "ShowOnlineStatus")
            {
                Keyword keyword = view.GetRow(hi.RowHandle) as Keyword;
                if (keyword != null && !String.Equals(keyword.ShowOnlineStatus, "是", StringComparison.OrdinalIgnoreCase))
                {
                    // The key joins the hit-test kind with the row handle, so moving to another
                    // row yields a new key and the tooltip content is rebuilt.
                    Object tooltipKey = hi.HitTest.ToString() + hi.RowHandle.ToString();
                    String content = NewLineByDollar(keyword.ShowOfflineReason);
                    info = new DevExpress.Utils.ToolTipControlInfo(tooltipKey, content, "原因", false, DevExpress.Utils.ToolTipIconType.Information);
                    info.ToolTipLocation = DevExpress.Utils.ToolTipLocation.RightCenter;
                }
            }
            else if (hi.InRowCell && hi.Column.FieldName == "Quality")
            {
                Keyword keyword = view.GetRow(hi.RowHandle) as Keyword; 
                // Quality 0 is the cmbQuality item drawn with the last image in the quality image
                // set. This tooltip explains that state.
                if( keyword != null && keyword.Quality == 0) 
                { 
                    Object tooltipKey = hi.HitTest.ToString() + hi.RowHandle.ToString();
                    String content = "该关键词长期搜索量极低，被设置为“搜索量过低”状态，关键词已停止推"
                                        + Environment.NewLine
                                        + "广。您不需要删除关键词，一旦有更多网民开始搜索关键词，关键词将自"
                                        + Environment.NewLine
                                        + "动回复推广。";
                    info = new ToolTipControlInfo(tooltipKey, content, "搜索量过低", false, DevExpress.Utils.ToolTipIconType.Information);
                    info.ToolTipLocation = DevExpress.Utils.ToolTipLocation.RightCenter;
                }
            }
            else if (hi.InRowCell && hi.Column.FieldName == "MobileQuality")
            {
                Keyword keyword = view.GetRow(hi.RowHandle) as Keyword; 
                // Same explanation as the PC branch, reached only after DrawStrategyGridView has
                // bound colQuality to MobileQuality.
                if( keyword != null && keyword.MobileQuality == 0) 
                { 
                    Object tooltipKey = hi.HitTest.ToString() + hi.RowHandle.ToString();
                    String content = "该关键词长期搜索量极低，被设置为“搜索量过低”状态，关键词已停止推"
                                        + Environment.NewLine
                                        + "广。您不需要删除关键词，一旦有更多网民开始搜索关键词，关键词将自"
                                        + Environment.NewLine
                                        + "动回复推广。";
                    info = new ToolTipControlInfo(tooltipKey, content, "搜索量过低", false, DevExpress.Utils.ToolTipIconType.Information);
                    info.ToolTipLocation = DevExpress.Utils.ToolTipLocation.RightCenter;
                }
            }

            if (info != null) e.Info = info;
        }

        /// <summary>
        /// Turns each "$" into a line break, so "a$b" becomes two tooltip lines. Null or empty text
        /// gives null content.
        /// </summary>
        private string NewLineByDollar(string text)
        {
            if (String.IsNullOrEmpty(text)) return null;

            return text.Replace("$", Environment.NewLine);
        }

        /// <summary>
        /// 对排名的列进行排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StrategyGridView_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            // Applies to columns whose caption contains "排名", which are the two rank columns set
            // to custom sort mode. Other columns leave Handled false and keep default sorting.
            if (e.Column.Caption.Contains("排名"))
            {
                string valueStr1 = Convert.ToString(e.Value1);
                string valueStr2 = Convert.ToString(e.Value2);

                e.Handled = true;
                int result;
                var priority1 = GetPriority4Rank(valueStr1);
                var priority2 = GetPriority4Rank(valueStr2);
                // Lower priority sorts first in ascending order. For example, "首页右2" (priority 2)
                // against "不在首页" (priority 4) gives -1. Equal priorities fall back to comparing
                // the strings with the default comparer.
                if (priority1 == priority2)
                    result = System.Collections.Comparer.Default.Compare(valueStr1, valueStr2);
                else if (priority1 > priority2)
                    result = 1;
                else
                    result = -1;
                e.Result = result;
            }
        }
        private int GetPriority4Rank(string s)
        {
            // Text that is empty or has no known prefix gets priority 5 and sorts last. "首页左" and
            // "首页右" must be tested before the plain "首页" prefix, or both would collapse into
            // priority 3.
            int priority = 5;
            if (!String.IsNullOrEmpty(s))
                if (s.StartsWith("首页左"))
                    priority = 1;
                else if (s.StartsWith("首页右"))
                    priority = 2;
                else if (s.StartsWith("首页"))
                    priority = 3;
                else if (s.StartsWith("不在首页"))
                    priority = 4;
            return priority;
        }
    }
}
