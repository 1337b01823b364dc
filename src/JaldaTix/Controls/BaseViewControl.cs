/*
 * A base grid view control that gives subclasses overridable data hooks (binding, filtering,
 * refresh, counts) and shared helpers for editing and reading DataRows behind DevExpress grids.
 * Four events are exposed through explicit accessors over private delegates and raised by
 * protected On* methods. OnInfoChanged and OnControlLoading marshal onto the UI thread when called
 * from another thread. The same CheckState column written by the info panels is read here to
 * detect invalid rows, and a custom filter dialog can replace the grid's built-in one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using NorraTor.Entity;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Nodes;
using TeltaLix;
using NorraTor.Common;


namespace JaldaTix.Controls
{
    public partial class BaseViewControl : UserControl
    {
        #region event

        /// <summary>
        /// Backing delegates for the four events below; each is null until a handler is added.
        /// </summary>
        private AGEvents.OnLockedEventHandler _controlLoading;
        private AGEvents.OnInfoChangedEventHandler _infoChanged;
        private AGEvents.OnGridColDoubleClickedEventHandler _gridColDoubleClicked;
        private AGEvents.OnDataModifiedEventHandler _dataModified;

        public event AGEvents.OnLockedEventHandler ControlLoading
        {
            add { _controlLoading += value; }
            remove { _controlLoading -= value; }
        }

        public event AGEvents.OnInfoChangedEventHandler InfoChanged
        {
            add { _infoChanged += value; }
            remove { _infoChanged -= value; }
        }

        public event AGEvents.OnGridColDoubleClickedEventHandler GridColDoubleClickedEvent
        {
            add { _gridColDoubleClicked += value; }
            remove { _gridColDoubleClicked -= value; }
        }

        public event AGEvents.OnDataModifiedEventHandler DataModifiedEvent
        {
            add { _dataModified += value; }
            remove { _dataModified -= value; }
        }

        #endregion //event

        public BaseViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 数据绑定。
        /// </summary>
        virtual public void DataBinding()
        { }

        /// <summary>
        /// 过滤
        /// </summary>
        virtual public void Filter(string condition)
        { }

        /// <summary>
        /// 刷新数据。
        /// </summary>
        virtual public void RefreshData()
        { }

        /// <summary>
        /// Base defaults: no rows and no invalid rows, until a subclass overrides them.
        /// </summary>
        virtual public int DataCount()
        {
            return 0;
        }

        virtual public bool IfDataViewExistIncorrectRow()
        {
            return false;
        }

        #region Utils

        /// <summary>
        /// Writes each entry into the row: empty text becomes DBNull; price and priceRatio are
        /// parsed as double and pause as int, and an unparsable value leaves the cell unchanged;
        /// every other key is stored as text. Example: {"price": "1.5", "pause": ""} stores 1.5 and
        /// DBNull.
        /// </summary>
        protected void ModifyInfoOnGridView(DataRow dr, Dictionary<string, string> values)
        {
            foreach (string key in values.Keys)
            {
                if (String.IsNullOrEmpty(values[key]))
                {
                    dr[key] = System.DBNull.Value;
                    continue;
                }

                if (key == "price")
                {
                    double d = 0f;
                    if (double.TryParse(values[key], out d))
                    {
                        dr[key] = d;
                    }
                }
                else if (key == "pause")
                {
                    int pause = 0;
                    if (int.TryParse(values[key], out pause))
                    {
                        dr[key] = pause;
                    }
                }
                else if (key == "priceRatio")
                {
                    double ratio;
                    if (double.TryParse(values[key], out ratio))
                    {
                        dr[key] = ratio;
                    }
                }
                else
                {
                    dr[key] = values[key];
                }
            }

        }

        /// <summary>
        /// True at the first row whose CheckState is "1"; a null or empty view gives false.
        /// </summary>
        protected bool IfDataViewExistIncorrectRow(DataView dv)
        {
            if (dv == null || dv.Count == 0) return false;

            bool dataViewHasIncorrectRow = false;
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView drv = dv[i];
                if (drv["CheckState"].ToString() == "1")
                {
                    dataViewHasIncorrectRow = true;
                    break;
                }
            }
            return dataViewHasIncorrectRow;
        }

        protected void OnGridColDoubleClicked(int level, long id)
        {
            BaseInfoChangedEventArgs ee = new BaseInfoChangedEventArgs();
            ee.Level = level;
            ee.ID = id;

            if (_gridColDoubleClicked != null) _gridColDoubleClicked(ee);
        }

        protected void OnDataModified()
        {
            if (_dataModified != null) _dataModified();
        }

        /// <summary>
        /// Off the UI thread the handler is invoked through Invoke, which blocks until it returns;
        /// on the UI thread it is called directly.
        /// </summary>
        protected void OnInfoChanged(List<InfoChangedEventArgs> eventDataList)
        {
            if (this.InvokeRequired)
            {
                if (_infoChanged != null)
                    this.Invoke(new Action<List<InfoChangedEventArgs>>(_infoChanged), new object[] { eventDataList });
            }
            else
            {
                if (_infoChanged != null) _infoChanged(eventDataList);
            }
        }


        /// <summary>
        /// Re-invokes itself on the UI thread so the handler always runs there.
        /// </summary>
        protected void OnControlLoading(bool loading)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(this.OnControlLoading), new object[] { loading });
                return;
            }

            if (_controlLoading != null) _controlLoading(loading);
        }

        /// <summary>
        /// Returns null, not an empty list, for a null view or when no rows are selected.
        /// </summary>
        protected List<DataRow> GetSelectedDataRows(GridView gridview)
        {
            if (gridview == null) return null;

            int[] rowhandles = gridview.GetSelectedRows();
            List<DataRow> drlist = null;
            if (rowhandles != null && rowhandles.Length > 0)
            {
                drlist = new List<DataRow>();
                foreach (int row in rowhandles)
                {
                    DataRow dr = gridview.GetDataRow(row);
                    drlist.Add(dr);
                }
            }
            return drlist;
        }

        /// <summary>
        /// True only when exactly one row is selected and its handle is 0.
        /// </summary>
        protected bool IsGridViewSelFirstRowOnly(GridView gridview)
        {
            int[] rowhandles = gridview.GetSelectedRows();
            return rowhandles != null && rowhandles.Length == 1 && rowhandles[0] == 0;
        }

        /// <summary>
        /// Builds the breadcrumb for the current tree node by its level, e.g. "account &gt;
        /// campaign &gt; group" for a group node. Other levels, or no node, give an empty string.
        /// </summary>
        protected string GetTreeNavigation()
        {
            string content = string.Empty;

            TreeListNode node = TeltaLix.BaseGlobalData.GetInstance().CurTreeListNode;

            if (node != null)
                if (node.Level == (int)UIConstant.TreeNodeLevel.Account)
                {
                    content = node.GetDisplayText(0);
                }
                else if (node.Level == (int)UIConstant.TreeNodeLevel.Campagin)
                {
                    content = node.ParentNode.GetDisplayText(0) + " > " +
                    node.GetDisplayText(0);
                }
                else if (node.Level == (int)UIConstant.TreeNodeLevel.Group)
                {
                    content = node.ParentNode.ParentNode.GetDisplayText(0) + " > " +
                        node.ParentNode.GetDisplayText(0) + " > " +
                        node.GetDisplayText(0);
                }

            return content;
        }

        /// <summary>
        /// When the focused row is among the selected rows, the selection collapses to that row
        /// alone. BeginSelection and EndSelection batch the change into one update.
        /// </summary>
        protected void IfTriggerClearSelection(GridView gridview)
        {
            if (gridview == null) return;

            bool trigger = false;
            int[] rowhandles = gridview.GetSelectedRows();
            int rowHandle = gridview.FocusedRowHandle;
            if (rowhandles != null && rowhandles.Length > 0)
            {
                foreach (int row in rowhandles)
                {
                    if (row == rowHandle)
                    {
                        trigger = true;
                        break;
                    }
                }
            }

            if (trigger)
            {
                gridview.BeginSelection();
                gridview.ClearSelection();
                gridview.SelectRow(rowHandle);
                gridview.EndSelection();
            }
        }

        /// <summary>
        /// Finds the first row whose src1 text equals planId and returns its device as an int. The
        /// search stops at that row, giving 0 when device does not parse; 0 is also returned for a
        /// null table or no match.
        /// </summary>
        protected int GetPlanDevice(DataTable dt, long planId)
        {
            if (dt == null) return 0;

            foreach (DataRow dr in dt.Rows)
            {
                if (String.Equals(planId.ToString(), dr["src1"].ToString()))
                {
                    int device = 0;
                    if (int.TryParse(dr["device"].ToString(), out device))
                    {
                        return device;
                    }

                    break;
                }
            }
            return 0;
        }

        // 获取过滤表达式。
        protected string GetColumnCondition(List<string> columnList, string searchWord)
        {
            // Returns the search word unchanged; columnList is not used.
            return searchWord;
        }

        #endregion

        #region Build GridView Filter

        protected void SetGridViewColumnFilter(GridView gv)
        {
            gv.CustomFilterDialog += new CustomFilterDialogEventHandler(gv_CustomFilterDialog);
        }

        /// <summary>
        /// Replaces the grid's built-in dialog; setting Handled keeps DevExpress from showing its
        /// own. On OK the new condition is and-ed with any existing column filter, e.g. "( [price]
        /// &gt; 1 ) and ( [price] &lt; 5 )"; on cancel the current filter is kept.
        /// </summary>
        private void gv_CustomFilterDialog(object sender, CustomFilterDialogEventArgs e)
        {
            AGViewer.CustomFilterDialog filterDlg = new AGViewer.CustomFilterDialog();
            filterDlg.ColName = e.Column.FieldName;
            filterDlg.StartPosition = FormStartPosition.CenterParent;
            filterDlg.ColType = e.Column.ColumnType;
            if (filterDlg.ShowDialog() == DialogResult.OK)
            {
                StringBuilder sb = new StringBuilder();
                if(!string.IsNullOrEmpty(e.Column.FilterInfo.FilterString))
                {
                    sb.Append("( ").Append(e.Column.FilterInfo.FilterString).Append(" ) and ( ").Append(filterDlg.Info).Append(" )");
                }
                else
                {
                    sb.Append(filterDlg.Info);
                }
                e.FilterInfo = new ColumnFilterInfo(ColumnFilterType.Value, null, sb.ToString());
            }
            else
            {
                e.FilterInfo = e.Column.FilterInfo;
            }
            e.Handled = true;
        }
        #endregion
    }
}
