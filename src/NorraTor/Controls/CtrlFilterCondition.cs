/*
 * One filter-condition row: a column picker, an operator picker, and a value editor that is either
 * a text box or a date editor. Choosing a column looks up its type in ColumnTypeSettings and
 * rebuilds the operator list from the stored copy of DTFilterOprs, dropping the operators that do
 * not fit that type. ColumnTypeSettings must be set before DTFilterCols, because filling the
 * columns selects the first one, and that selection runs the type lookup. Choosing NULL or NOTNULL
 * disables the value editors. Clicking the delete panel raises ConditionDel with this row as the
 * sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace NorraTor.Controls
{
    /// <summary>
    /// Raised with the row control itself as sender, so the owner knows which condition row to
    /// remove.
    /// </summary>
    public delegate void ConditionDelEventHandler(object sender);

    public class CtrlFilterCondition : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// Holds a clone of the designer background image. The constructor clears the real
        /// BackgroundImage, and BackGroundImageVisible swaps this clone back in or out.
        /// </summary>
        public Image backgroundImage = null;

        #region 变量
        /// <summary>
        /// The full operator table. A column change filters this copy, not the current combo items,
        /// so operators dropped for one column type come back for another.
        /// </summary>
        DataTable dtFilterOprs = null;
        /// <summary>
        /// Maps column display text to a type string. Only "date", "float" and "string" change the
        /// operator list.
        /// </summary>
        Dictionary<string, string> columnTypeSettings = null;
        string filterColType = string.Empty;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlFilterCondition));
            this.pnldel = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmbFilterCol = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbFilterOpr = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.txtFilterValue = new DevExpress.XtraEditors.TextEdit();
            this.timeBegin = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterCol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterOpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBegin.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBegin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnldel
            // 
            this.pnldel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnldel.BackgroundImage")));
            this.pnldel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnldel.Location = new System.Drawing.Point(353, 8);
            this.pnldel.Name = "pnldel";
            this.pnldel.Size = new System.Drawing.Size(12, 12);
            this.pnldel.TabIndex = 85;
            this.toolTip1.SetToolTip(this.pnldel, "删除");
            this.pnldel.Click += new System.EventHandler(this.lblDel_Click);
            // 
            // cmbFilterCol
            // 
            this.cmbFilterCol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbFilterCol.Location = new System.Drawing.Point(25, 4);
            this.cmbFilterCol.Name = "cmbFilterCol";
            this.cmbFilterCol.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbFilterCol.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.cmbFilterCol.Properties.Appearance.Options.UseFont = true;
            this.cmbFilterCol.Properties.Appearance.Options.UseForeColor = true;
            this.cmbFilterCol.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbFilterCol.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbFilterCol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFilterCol.Properties.NullText = "选择筛选列";
            this.cmbFilterCol.Size = new System.Drawing.Size(102, 20);
            this.cmbFilterCol.TabIndex = 171;
            this.cmbFilterCol.SelectedIndexChanged += new System.EventHandler(this.cmbFilterCol_SelectedIndexChanged);
            // 
            // cmbFilterOpr
            // 
            this.cmbFilterOpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbFilterOpr.Location = new System.Drawing.Point(133, 4);
            this.cmbFilterOpr.Name = "cmbFilterOpr";
            this.cmbFilterOpr.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbFilterOpr.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.cmbFilterOpr.Properties.Appearance.Options.UseFont = true;
            this.cmbFilterOpr.Properties.Appearance.Options.UseForeColor = true;
            this.cmbFilterOpr.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbFilterOpr.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbFilterOpr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFilterOpr.Properties.NullText = "设置筛选方式";
            this.cmbFilterOpr.Size = new System.Drawing.Size(102, 20);
            this.cmbFilterOpr.TabIndex = 172;
            this.cmbFilterOpr.SelectedIndexChanged += new System.EventHandler(this.cmbFilterOpr_SelectedIndexChanged);
            // 
            // txtFilterValue
            // 
            this.txtFilterValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtFilterValue.EditValue = "设置筛选值";
            this.txtFilterValue.Location = new System.Drawing.Point(240, 4);
            this.txtFilterValue.Name = "txtFilterValue";
            this.txtFilterValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtFilterValue.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtFilterValue.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.txtFilterValue.Properties.Appearance.Options.UseBackColor = true;
            this.txtFilterValue.Properties.Appearance.Options.UseFont = true;
            this.txtFilterValue.Properties.Appearance.Options.UseForeColor = true;
            this.txtFilterValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txtFilterValue.Size = new System.Drawing.Size(109, 20);
            this.txtFilterValue.TabIndex = 173;
            // 
            // timeBegin
            // 
            this.timeBegin.EditValue = null;
            this.timeBegin.Location = new System.Drawing.Point(240, 4);
            this.timeBegin.Name = "timeBegin";
            this.timeBegin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.timeBegin.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            this.timeBegin.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.timeBegin.Properties.Appearance.Options.UseFont = true;
            this.timeBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeBegin.Properties.NullDate = new System.DateTime(2012, 7, 3, 10, 26, 3, 0);
            this.timeBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeBegin.Size = new System.Drawing.Size(106, 20);
            this.timeBegin.TabIndex = 174;
            this.timeBegin.Visible = false;
            // 
            // CtrlFilterCondition
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.timeBegin);
            this.Controls.Add(this.txtFilterValue);
            this.Controls.Add(this.cmbFilterOpr);
            this.Controls.Add(this.cmbFilterCol);
            this.Controls.Add(this.pnldel);
            this.Name = "CtrlFilterCondition";
            this.Size = new System.Drawing.Size(403, 28);
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterCol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterOpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBegin.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBegin.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnldel;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFilterCol;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFilterOpr;
        private DevExpress.XtraEditors.TextEdit txtFilterValue;
        private DevExpress.XtraEditors.DateEdit timeBegin;

        //添加自定义事件
        public event ConditionDelEventHandler ConditionDel;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CtrlFilterCondition()
        {
            InitializeComponent();
            // The clone must be taken before the next line clears BackgroundImage, or the image
            // would be lost and could not be shown again.
            backgroundImage = this.BackgroundImage.Clone() as Image;
            this.BackgroundImage = null;
            timeBegin.DateTime = DateTime.Now;
        }

        public DataTable DTFilterCols
        {
            set
            {
                // After the list is refilled, selecting index 0 picks the first column, which
                // fires cmbFilterCol_SelectedIndexChanged and re-filters the operators.
                cmbFilterCol.Properties.Items.Clear(); 
                if (value != null)
                {
                    for (int i = 0; i < value.Rows.Count; i++)
                        cmbFilterCol.Properties.Items.Add(new ImageComboBoxItem(value.Rows[i]["Name"].ToString(), value.Rows[i]["Value"].ToString()));   
                }
                cmbFilterCol.SelectedIndex = 0;
            }
        }

        public DataTable DTFilterOprs
        {
            get { return dtFilterOprs; }
            set
            {
                // A copy is kept so that later edits to the caller's table do not change what the
                // column handler filters.
                dtFilterOprs = value == null ? null : value.Copy();
                cmbFilterOpr.Properties.Items.Clear(); 
                DataTable dt = value == null ? null : value.Copy();
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                        cmbFilterOpr.Properties.Items.Add(new ImageComboBoxItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Value"].ToString()));  
                }
                cmbFilterOpr.SelectedIndex = 0;
            }
        }

        public bool DelBtnVisible 
        { 
            get
            {
                return pnldel.Visible;
            }
            set
            {
                pnldel.Visible = value;
            }
        }

        public Dictionary<string, string> ColumnTypeSettings
        {
            get { return columnTypeSettings; }
            set { columnTypeSettings = value; }
        }

        public string FilterColType
        {
            get { return filterColType; }
            set { filterColType = value; }
        }

        public string FilterCol 
        {
            // Returns the Value of the selected column, whereas FilterColText returns the shown
            // Name.
            get { return cmbFilterCol.EditValue.ToString(); }
            set { cmbFilterCol.EditValue = value; }
        }

        public bool BoolTimeBegin
        {
            // True only while a date column is selected, telling callers to read TxtTimeBegin
            // instead of FilterValue.
            get { return timeBegin.Visible; }
        }
        /// <summary>
        /// 筛选值
        /// </summary>
        public DateTime TxtTimeBegin
        {
            get { return timeBegin.DateTime; }
            set { timeBegin.DateTime = value; }
        }

        public string FilterColText
        {
            get
            {
                return cmbFilterCol.Text.Trim();
            }
        }

        public string FilterOpr
        {
            get
            {
                // -1 means no operator is chosen, which is reported as an empty string.
                if (cmbFilterOpr.SelectedIndex == -1)
                    return string.Empty;
                else
                    return cmbFilterOpr.EditValue.ToString();
            }
            set { cmbFilterOpr.EditValue = value; }
        }

        public string FilterValue
        {
            get
            {
                // The placeholder that the designer puts in the box counts as no value, so an
                // untouched row gives an empty string.
                if (txtFilterValue.Text.Trim() == "设置筛选值")
                    return string.Empty;
                else
                {
                    return txtFilterValue.Text.Trim();
                }
            }
            set { txtFilterValue.Text = value; }
        }

        /// <summary>
        /// 切换背景图片
        /// </summary>
        public bool BackGroundImageVisible
        {
            set
            {
                if (value)
                {
                    this.BackgroundImage = backgroundImage;
                }
                else
                {
                    this.BackgroundImage = null;
                }
            }
        }

        /// <summary>
        /// 删除一行筛选条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblDel_Click(object sender, EventArgs e)
        {
            ConditionDelEvent(this);
        }

        private void ConditionDelEvent(object sender)
        {
            if (ConditionDel != null)
            {
                ConditionDel(sender);
            }
        }

        #region WaterMark

        /// <summary>
        /// 清空筛选值提示文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFilterValue_MouseClick(object sender, MouseEventArgs e)
        {
            // Clears the placeholder on the first click and switches to black text for real input.
            // Any other text is left as it is.
            if (txtFilterValue.Text.Trim() == "设置筛选值")
            {
                txtFilterValue.Text = string.Empty;
                txtFilterValue.ForeColor = Color.Black;
            }
        }
        #endregion

        private void cmbFilterCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each branch below sets a RowFilter on this view of the full operator table, then
            // rebuilds the combo from the rows that remain.
            DataView dv = new DataView(dtFilterOprs);
            FilterColType = getColumnType();
            if (FilterColType == "date")
            {
                timeBegin.Visible = true;
                txtFilterValue.Visible = false;
                // Date columns use the date editor and drop the text-matching operators.
                dv.RowFilter = "Value not in ('CONTAINS','BEGINWITH','ENDWITH','NOTCONTAINS')";
                cmbFilterOpr.Properties.Items.Clear();
                if (dv != null)
                {
                    for (int i = 0; i < dv.Count; i++)
                        cmbFilterOpr.Properties.Items.Add(new ImageComboBoxItem(dv[i]["Name"].ToString(), dv[i]["Value"].ToString()));
                    // Selects the second remaining operator, not the first.
                    cmbFilterOpr.SelectedIndex = 1;
                }
            }
            else if (FilterColType == "float")
            {
                timeBegin.Visible = false;
                txtFilterValue.Visible = true;
                // Numeric columns keep the text box and drop the text-matching operators.
                dv.RowFilter = "Value not in ('CONTAINS','BEGINWITH','EndWITH','NOTCONTAINS')";
                cmbFilterOpr.Properties.Items.Clear();
                if (dv != null)
                {
                    for (int i = 0; i < dv.Count; i++)
                        cmbFilterOpr.Properties.Items.Add(new ImageComboBoxItem(dv[i]["Name"].ToString(), dv[i]["Value"].ToString()));
                    cmbFilterOpr.SelectedIndex = 1;
                }
            }
            else if (FilterColType == "string")
            {
                timeBegin.Visible = false;
                txtFilterValue.Visible = true;
                // String columns drop the comparison operators >, <, >= and <=.
                dv.RowFilter = "Value not in('>','<','>=','<=')";
                cmbFilterOpr.Properties.Items.Clear();
                if (dv != null)
                {
                    for (int i = 0; i < dv.Count; i++)
                        cmbFilterOpr.Properties.Items.Add(new ImageComboBoxItem(dv[i]["Name"].ToString(), dv[i]["Value"].ToString()));
                    cmbFilterOpr.SelectedIndex = 1;
                }
            }
        }
        /// <summary>
        /// Compares the trimmed, lower-cased combo text with each trimmed, lower-cased key and
        /// returns the first match; for example, the text " Date " matches the key "date". With no
        /// match it returns an empty string, so no branch in the caller runs and the editors and
        /// operator list stay as they were.
        /// </summary>
        private string getColumnType()
        {
            String result = string.Empty;
            foreach (string key in columnTypeSettings.Keys)
            {
                if (cmbFilterCol.Text.ToLower().Trim() == key.ToLower().Trim())
                {
                    return columnTypeSettings[key];
                }
            }
            return result;
        }

        private void cmbFilterOpr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // NULL and NOTNULL take no value, so both editors are disabled. Any other operator
            // enables them again.
            string opr = cmbFilterOpr.EditValue.ToString().Trim();
            if (opr == "NULL" || opr == "NOTNULL")
            {
                timeBegin.Enabled = false;
                txtFilterValue.Enabled = false;
            }
            else
            {
                timeBegin.Enabled = true;
                txtFilterValue.Enabled = true;
            }
        }
    }
}
