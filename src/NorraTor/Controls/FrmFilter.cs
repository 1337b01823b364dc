/*
 * Dialog where the user builds filter conditions, one CtrlFilterCondition row per condition
 * stacked inside panel1, and confirms them into FilterCollection. The constructor stores the
 * caller's column table and builds the operator table, which every row shares. On load the form
 * either rebuilds rows from a preset FilterCollection or adds one blank row. Deleting a row moves
 * the rows below it up and validates again. checkcondition rebuilds filterCollections from the
 * rows on each call, marks bad rows and shows an error count, and OK closes the dialog only when
 * no row fails.
 */
using System;
using System.Windows.Forms;
using NorraTor.Entity;
using System.Collections.Generic;
using System.Data;

namespace NorraTor.Controls
{
    /// <summary>
    /// 筛选条件设置窗体
    /// </summary>
    public partial class FrmFilter : FrmBase
    {
        private FilterCollections filterCollections = null;
        /// <summary>
        /// The caller's column table; each row receives this same DataTable reference.
        /// </summary>
        private DataTable _dtFilterCols = null;
        /// <summary>
        /// Operator table built once in initDTFilter and given by reference to every row.
        /// </summary>
        private DataTable _dtFilterOprs = null;

        //对应栏位的输入类型
        private Dictionary<string, string> report = null;

        /// <summary>
        /// Stays true until the first row is created; only that row gets its delete button hidden,
        /// because the flag is never set back to true.
        /// </summary>
        private bool isFirstControl = true;

        /// <summary>
        /// 初始化FrmFilter实例
        /// </summary>
        /// <param name="dtFilterCols">筛选条件列表中必须要有的列：ColName和ColDesc,分别是系统名和显示名</param>
        public FrmFilter(DataTable dtFilterCols)
        {
            InitializeComponent();
           
            _dtFilterCols = dtFilterCols;

            // initDTFilter resets filterCollections to an empty collection, so conditions to
            // restore must be assigned through FilterCollection after construction and before Load
            // runs.
            initDTFilter();
        }

        /// <summary>
        /// 窗体加载时
        /// 依恢复设置的筛选条件
        /// 如果没有筛选条件，则添加一个初始条件
        /// </summary>
        private void FrmFilter_Load(object sender, EventArgs e)
        {
            // With no preset conditions the dialog starts with a single blank row.
            if (FilterCollection == null || FilterCollection.Count == 0)
            {
                btnAdd_Click(null, null);
            }
            else
            {
                foreach (Filter f in FilterCollection)
                {
                    CtrlFilterCondition item = new CtrlFilterCondition();
                    // panel1 already holds pnladd, so Count - 1 is the number of rows above. With
                    // pnladd and two rows present, Count is 3 and the new row goes at y = 2 *
                    // Height.
                    item.Location = new System.Drawing.Point(0, (panel1.Controls.Count - 1) * item.Height);
                    item.Width = panel1.Width;
                    item.ConditionDel += new ConditionDelEventHandler(ctrl_ConditionDel);
                    panel1.Controls.Add(item);

                    item.ColumnTypeSettings = this.ColumnTypeSettings;

                    item.DTFilterCols = _dtFilterCols;
                    item.DTFilterOprs = _dtFilterOprs;
                    item.FilterCol = f.FilterCol.ToString();
                    item.FilterColType = f.FilterColType;
                    item.FilterOpr = f.FilterOpr;
                    // Date rows take their value through TxtTimeBegin. DateTime.Parse throws if
                    // the stored value is not a date; checkcondition writes such values as
                    // yyyy/MM/dd.
                    if (!item.BoolTimeBegin)
                        item.FilterValue = f.FilterValue;
                    else
                    {
                        item.TxtTimeBegin = DateTime.Parse(f.FilterValue);
                    }

                    if (isFirstControl)
                    {
                        item.DelBtnVisible = false;
                        isFirstControl = false;
                    }
                }
              
            }
        }

        /// <summary>
        /// 当前筛选条件集合
        /// </summary>
        public FilterCollections FilterCollection
        {
            get { return filterCollections; }
            set { filterCollections = value; }
        }


        /// <summary>
        /// Per-column input types. The reference is copied into each row when the row is created,
        /// so replacing the dictionary later does not reach rows that already exist.
        /// </summary>
        public Dictionary<string, string> ColumnTypeSettings
        {
            get
            {
                return report;
            }
            set
            {
                report =value;
            }
        }

        /// <summary>
        /// 初始化筛选条件表：筛选字段列表，筛选方式列表
        /// </summary>
        private void initDTFilter()
        {
            filterCollections = new FilterCollections();

            // The table is built only when it does not exist yet, so it is not duplicated.
            if (_dtFilterOprs == null)
            {
                _dtFilterOprs = new DataTable();
                _dtFilterOprs.Columns.Add("Value");
                _dtFilterOprs.Columns.Add("Name");

                // Value holds the operator code that checkcondition copies into Filter.FilterOpr,
                // and Name holds the text shown. This first entry is a placeholder.
                _dtFilterOprs.Rows.Add(new string[] { "-", "设置筛选方式" });//设置筛选方式
                _dtFilterOprs.Rows.Add(new string[] { "CONTAINS", "包含" });//包含
                _dtFilterOprs.Rows.Add(new string[] { "NOTCONTAINS", "不包含" });//不包含
                _dtFilterOprs.Rows.Add(new string[] { "BEGINWITH", "以…开始" });// 以…开始
                _dtFilterOprs.Rows.Add(new string[] { "ENDWITH", "以…结尾" });//以…结尾
                _dtFilterOprs.Rows.Add(new string[] { "=", "等于" });//等于
                _dtFilterOprs.Rows.Add(new string[] { "<>", "不等于" });//不等于
                _dtFilterOprs.Rows.Add(new string[] { ">", "大于" });//大于
                _dtFilterOprs.Rows.Add(new string[] { "<", "小于" });//小于
                _dtFilterOprs.Rows.Add(new string[] { ">=", "大于等于" });//大于等于
                _dtFilterOprs.Rows.Add(new string[] { "<=", "小于等于" });//小于等于
                // NULL and NOTNULL are the only operators for which checkcondition accepts an
                // empty value.
                _dtFilterOprs.Rows.Add(new string[] { "NULL", "为空" });//为空
                _dtFilterOprs.Rows.Add(new string[] { "NOTNULL", "不为空" });//不为空
            }

        }

        /// <summary>
        /// 窗体OK事件
        /// </summary>
        private void btnOK_Click(object sender)
        {
            // On failure DialogResult is left unchanged, so the form stays open with the bad rows
            // marked and the error panel shown.
            if (checkcondition())
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 窗体的取消事件
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 添加一笔筛选条件
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            CtrlFilterCondition ctrl = new CtrlFilterCondition();
            ctrl.ColumnTypeSettings = this.ColumnTypeSettings;
            // Uses the same stacking rule as Load, so added rows land below the restored ones.
            ctrl.Location = new System.Drawing.Point(0, (panel1.Controls.Count - 1) * ctrl.Height);
            ctrl.Width = panel1.Width;
            ctrl.ConditionDel += new ConditionDelEventHandler(ctrl_ConditionDel);
            panel1.Controls.Add(ctrl);

            ctrl.DTFilterCols = _dtFilterCols;
            ctrl.DTFilterOprs = _dtFilterOprs;

            if (isFirstControl)
            {
                ctrl.DelBtnVisible = false;
                isFirstControl = false;
            }
        }

        /// <summary>
        /// Rows below the deleted one move up by one row height before it is removed. Rows are
        /// compared by Top, so their order in Controls does not matter.
        /// </summary>
        void ctrl_ConditionDel(object sender)
        {
            CtrlFilterCondition deletedCondition = sender as CtrlFilterCondition;
            foreach (Control c in panel1.Controls)
            {
                if (c is CtrlFilterCondition)
                {
                    if (c.Top > deletedCondition.Top)
                    {
                        c.Top = c.Top - c.Height;
                    }

                }

            }
            panel1.Controls.Remove(deletedCondition);

            // The result is ignored; the call only refreshes the error marks, the error panel and
            // filterCollections.
            checkcondition();
        }

        /// <summary>
        /// 检查用户输入的筛选条件是否合法
        /// </summary>
        private bool checkcondition()
        {
            // The error panel is hidden and the collection recreated on each call, so removed rows
            // drop out. DoEvents lets the panel repaint before the loop starts.
            pnlError.Visible = false;
            Application.DoEvents();
            filterCollections = new FilterCollections();
            int errorCount = 0;
            foreach (Control c in panel1.Controls)
            {
                if (c is CtrlFilterCondition)
                {
                    CtrlFilterCondition ctrl = c as CtrlFilterCondition;
                    Filter filter = new Filter();
                    // "-1" means no column was chosen; the row is marked and skipped, so it adds
                    // no Filter.
                    if (ctrl.FilterCol != "-1")
                    {
                        filter.FilterCol = ctrl.FilterCol;
                        filter.FilterColType = ctrl.FilterColType;
                    }
                    else
                    {
                        errorCount++;
                        ctrl.BackGroundImageVisible = true;
                        Application.DoEvents();
                        continue;
                    }
                    if (!string.IsNullOrEmpty(ctrl.FilterOpr))
                    {
                        filter.FilterOpr = ctrl.FilterOpr;
                    }
                    else
                    {
                        errorCount++;
                        ctrl.BackGroundImageVisible = true;
                        Application.DoEvents();
                        continue;
                    }

                    // Date rows always produce a yyyy/MM/dd value. Other rows need a non-empty
                    // value unless the operator, compared without regard to case, is NULL or
                    // NOTNULL.
                    if (ctrl.BoolTimeBegin)
                    {
                        filter.FilterValue = ctrl.TxtTimeBegin.ToString("yyyy/MM/dd");
                    }
                    else if (!string.IsNullOrEmpty(ctrl.FilterValue))
                    {
                        filter.FilterValue = ctrl.FilterValue;
                    }
                    else if (ctrl.FilterOpr.ToUpper() !="NULL" && ctrl.FilterOpr.ToUpper() !="NOTNULL")
                    {
                        errorCount++;
                        ctrl.BackGroundImageVisible = true;
                        Application.DoEvents();
                        continue;
                    }


                   
                    float f = 0;
                    // For float columns the value must parse with float.TryParse: "1.5" passes and
                    // "abc" marks the row.
                    if (ctrl.FilterColType == "float" && ctrl.FilterOpr!="NULL" && ctrl.FilterOpr!="NOTNULL")
                    {
                        if (!float.TryParse(ctrl.FilterValue, out f))
                        {
                            errorCount++;
                            ctrl.BackGroundImageVisible = true;
                            Application.DoEvents();
                            continue;
                        }
                    }
                    // A row that passes every check has its error mark cleared, and its Filter is
                    // added.
                    ctrl.BackGroundImageVisible = false;
                    Application.DoEvents();
                    filterCollections.Add(filter);

                }
            }
            // The label shows the count followed by a fixed suffix; for two failing rows it begins
            // with "2".
            if (errorCount != 0)
            {
                lblError.Text = errorCount.ToString() + "条件出错";
                pnlError.Visible = true;
                Application.DoEvents();
                return false;
            }
            else
                return true;
        }
    }
}
