using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AGBaseEntity;
using JaldaTix;
using JaldaTix.Controls;
using TeltaLix;
using TeltaLix.Editor;
using NorraTor.Function;
using DevExpress.XtraGrid.Views.Grid;

namespace AGViewer
{
    /// <summary>
    /// 关键词页：the keyword grid of the edit mode, with the quick find and the keyword info panel
    /// of the current search engine; edits made in the panel are stored locally and marked for
    /// upload, as on the other tabs.
    /// </summary>
    public partial class KeywordViewControl : BaseViewControl
    {
        private DataView keywordDataView = null;
        private BaseInfoPnl keywordinfoPnl = null;
        private KeywordController keywordController = new KeywordController();

        public KeywordViewControl()
        {
            InitializeComponent();
            SetGridViewColumnFilter(keywordGridView);
        }

        private int CurMediaId
        {
            get { return BaseGlobalData.GetInstance().CurrentAccountInfo.MediaId; }
        }

        /// <summary>
        /// Switches the grid layout and the info panel to the settings of the current search
        /// engine. A layout or panel that cannot be loaded is logged and the old state kept.
        /// </summary>
        public void MediaChanged()
        {
            try
            {
                EditorSettings editorSettings = BaseGlobalData.GetInstance().CurrentSEInfo.KeywordViewSettings;
                System.IO.Stream layoutStream = CALNOLIO.AGResource.Instance().GetGridLayoutStream(BaseGlobalData.GetInstance().CurrentAccountInfo.SE, editorSettings.GridLayoutFileName);
                keywordGridView.RestoreLayoutFromStream(layoutStream, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                // The find box searches only the keyword column; set after the layout, which would
                // overwrite it.
                keywordGridView.OptionsFind.FindFilterColumns = "des3";
                layoutStream.Close();

                if (keywordinfoPnl != null)
                    keywordinfoPnl.Visible = false;
                backgroundPnl.Controls.Remove(keywordinfoPnl);
                string path = Application.StartupPath + @"\" + editorSettings.InfoPanelSettings.AssemblyName;
                keywordinfoPnl = System.Reflection.Assembly.LoadFrom(path).
                    CreateInstance(editorSettings.InfoPanelSettings.InstanceName, true) as BaseInfoPnl;
                backgroundPnl.Height = keywordinfoPnl.Height;
                keywordinfoPnl.HideWarning();
                backgroundPnl.Controls.Add(keywordinfoPnl);
                keywordinfoPnl.Dock = DockStyle.Fill;
                keywordinfoPnl.Name = "keywordinfoPnl";
                keywordinfoPnl.InfoChanged += new InfoChangedEventHandler(KeywordInfoPnl_InfoChanged);
                keywordinfoPnl.Visible = true;
            }
            catch (Exception e)
            {
                CLLog.Error(string.Format("执行KeywordViewControl.MediaChanged方法时出现问题，问题原因为：{0}", e.Message), e);
            }
        }

        /// <summary>
        /// 清除列表的数据源及界面上文本框显示的数据
        /// </summary>
        public void Clear()
        {
            keywordDataView = null;
            keywordGridView.FindFilterText = null;
            keywordGridControl.DataSource = null;
            if (keywordinfoPnl != null)
                keywordinfoPnl.SetData(null);
            searchButtonEdit.EditValue = null;
        }

        public override void DataBinding()
        {
            keywordDataView = new DataView(BaseGlobalData.GetInstance().KeywordTable);
            keywordGridControl.DataSource = keywordDataView;
        }

        public override void Filter(string condition)
        {
            keywordDataView.RowFilter = condition;
            SelectFirstRow();
        }

        /// <summary>
        /// 快速查找关键词
        /// </summary>
        public void Find(string text)
        {
            keywordGridView.FindFilterText = text;
            SelectFirstRow();
        }

        public override void RefreshData()
        {
            keywordGridView.RefreshData();
        }

        public override int DataCount()
        {
            return keywordGridView.DataRowCount;
        }

        public override bool IfDataViewExistIncorrectRow()
        {
            return IfDataViewExistIncorrectRow(keywordDataView);
        }

        /// <summary>
        /// Deletes the rows added locally (not yet uploaded) that match the filter, e.g. the
        /// keywords of a unit just removed from the tree.
        /// </summary>
        public void DeleteDataRowsByFilter(string filter)
        {
            keywordGridControl.DataSource = null;
            foreach (DataRow dr in keywordDataView.Table.Select(filter))
            {
                if (dr.RowState == DataRowState.Added)
                    dr.Delete();
            }
            keywordGridControl.DataSource = keywordDataView;
        }

        /// <summary>
        /// Sets one column of every row that matches the filter, e.g. a renamed plan's name.
        /// </summary>
        public void RefreshDataByColName(string fieldName, string value, string filter)
        {
            foreach (DataRow dr in keywordDataView.Table.Select(filter))
            {
                dr[fieldName] = value;
            }
        }

        /// <summary>
        /// With no visible row only the panel's warning is hidden; otherwise the first row is
        /// selected, which refreshes the panel through SelectionChanged.
        /// </summary>
        private void SelectFirstRow()
        {
            if (0 == DataCount())
            {
                keywordinfoPnl.HideWarning();
            }
            else if (IsGridViewSelFirstRowOnly(keywordGridView))
            {
                RefreshKeywordInfoControl();
            }
            else
            {
                keywordGridView.BeginSelection();
                keywordGridView.ClearSelection();
                keywordGridView.SelectRow(0);
                keywordGridView.EndSelection();
            }
        }

        private void RefreshKeywordInfoControl()
        {
            List<DataRowView> keywordData = null;
            int[] selRows = keywordGridView.GetSelectedRows();
            if (selRows != null && selRows.Length > 0)
            {
                keywordData = new List<DataRowView>();
                foreach (int handle in selRows)
                {
                    DataRowView drv = keywordGridView.GetRow(handle) as DataRowView;
                    if (drv != null)
                        keywordData.Add(drv);
                }
            }
            keywordinfoPnl.SetData(keywordData);
        }

        /// <summary>
        /// Writes the panel's edit into the selected keywords: rows already on the server are
        /// marked modified, each row is checked again, and the change is stored locally on a
        /// worker thread.
        /// </summary>
        private void KeywordInfoPnl_InfoChanged(Dictionary<string, string> values)
        {
            if (values == null || values.Count == 0)
                return;

            List<DataRowView> selKeywordData = keywordinfoPnl.Data;
            if (selKeywordData == null || selKeywordData.Count == 0)
                return;

            List<KeywordInfo> keywordInfoList = new List<KeywordInfo>();
            long src1 = 0, src2 = 0, src3 = 0;
            foreach (DataRowView drv in selKeywordData)
            {
                if (TeltaLix.Function.IsInfoDeleted(drv.Row))
                    continue;
                if (!long.TryParse(drv["src1"].ToString(), out src1) || !long.TryParse(drv["src2"].ToString(), out src2)
                    || !long.TryParse(drv["src3"].ToString(), out src3))
                    continue;

                ModifyInfoOnGridView(drv.Row, values);
                // Keywords added locally keep their add mark; the others are now modified.
                if (src3 > 0)
                    drv["RowState"] = BaseGlobalData.GetInstance().OpType_Modify;

                List<string> incorrectRow = new List<string>();
                drv["CheckState"] = AGEditorUtility.GetInstance().CheckInputInfo_Keyword(drv.Row, ref incorrectRow) ? 1 : 0;
                keywordInfoList.Add(keywordController.TransEntity(src1, src2, src3, values));
            }
            OnInfoChanged(null);

            Thread thread = new Thread(new ParameterizedThreadStart(DoBatchKeywordInfoChanged));
            thread.Start(keywordInfoList);
        }

        private void DoBatchKeywordInfoChanged(object o)
        {
            List<KeywordInfo> keywordInfoList = o as List<KeywordInfo>;
            if (keywordInfoList == null || keywordInfoList.Count == 0)
                return;
            OnControlLoading(true);
            keywordController.UpdateKeyword(CurMediaId, BaseGlobalData.GetInstance().CurrentAccountInfo.Accname, keywordInfoList);
            OnControlLoading(false);
        }

        private void KeywordGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            RefreshKeywordInfoControl();
        }

        private void KeywordGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            IfTriggerClearSelection(keywordGridView);
        }

        /// <summary>
        /// Draws the cells of a keyword marked deleted struck out.
        /// </summary>
        private void KeywordGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null || e.CellValue == null)
                return;
            if (e.Column.FieldName != "RowState" && e.Column.FieldName != "CheckState"
                && gridView.GetRowCellValue(e.RowHandle, "RowState").ToString() == BaseGlobalData.GetInstance().OpType_Del.ToString())
                e.Appearance.Font = new Font("微软雅黑", 9.5f, FontStyle.Strikeout);
        }

        /// <summary>
        /// A double click on the plan or unit name jumps to that node of the tree.
        /// </summary>
        private void KeywordGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Clicks != 2)
                return;
            DataRowView row = keywordGridView.GetFocusedRow() as DataRowView;
            if (row == null)
                return;
            int level = 0;
            string src = null;
            if (String.Equals(e.Column.FieldName, "des1", StringComparison.OrdinalIgnoreCase))
            {
                level = BaseGlobalData.GetInstance().Level_Plan;
                src = row["src1"].ToString();
            }
            else if (String.Equals(e.Column.FieldName, "des2", StringComparison.OrdinalIgnoreCase))
            {
                level = BaseGlobalData.GetInstance().Level_Group;
                src = row["src2"].ToString();
            }
            long id;
            if (long.TryParse(src, out id))
                OnGridColDoubleClicked(level, id);
        }

        private void SearchButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            searchButtonEdit.EditValue = null;
        }

        private void SearchButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Find(searchButtonEdit.Text);
            OnInfoChanged(null);
            Cursor.Current = Cursors.Default;
        }
    }
}
