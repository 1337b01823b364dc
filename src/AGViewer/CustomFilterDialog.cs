using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AGViewer
{
    /// <summary>
    /// 自定义筛选：one condition on a grid column (JaldaTix.Controls.BaseViewControl asks for it
    /// from a column's filter button). Info is the condition as a grid filter expression, such as
    /// "[price] > 1" or "Contains([des1], '北京')".
    /// </summary>
    public class CustomFilterDialog : XtraForm
    {
        private static readonly string[] NumberOperators = { "等于", "不等于", "大于", "大于等于", "小于", "小于等于" };
        private static readonly string[] NumberSigns = { "=", "<>", ">", ">=", "<", "<=" };
        private static readonly string[] TextOperators = { "包含", "不包含", "等于", "不等于", "开头是", "结尾是" };

        private ComboBoxEdit cmbOperator;
        private TextEdit txtValue;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private Type colType = typeof(string);
        private string info = string.Empty;

        public CustomFilterDialog()
        {
            InitializeComponent();
            FillOperators();
        }

        /// <summary>
        /// 筛选的列（字段名）
        /// </summary>
        public string ColName { get; set; }

        /// <summary>
        /// 列的数据类型：numbers are compared, anything else is matched as text
        /// </summary>
        public Type ColType
        {
            get { return colType; }
            set { colType = value ?? typeof(string); FillOperators(); }
        }

        /// <summary>
        /// 筛选条件
        /// </summary>
        public string Info
        {
            get { return info; }
        }

        private bool IsNumber
        {
            get
            {
                return colType == typeof(int) || colType == typeof(long) || colType == typeof(short) || colType == typeof(decimal)
                    || colType == typeof(double) || colType == typeof(float);
            }
        }

        private void FillOperators()
        {
            cmbOperator.Properties.Items.Clear();
            cmbOperator.Properties.Items.AddRange(IsNumber ? NumberOperators : TextOperators);
            cmbOperator.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string value = txtValue.Text.Trim();
            string field = "[" + ColName + "]";
            if (IsNumber)
            {
                double number;
                if (!double.TryParse(value, out number))
                {
                    XtraMessageBox.Show("请输入数字！", "提示", MessageBoxButtons.OK);
                    return;
                }
                info = string.Format("{0} {1} {2}", field, NumberSigns[cmbOperator.SelectedIndex], number);
            }
            else
            {
                string quotedValue = "'" + value.Replace("'", "''") + "'";
                switch (cmbOperator.SelectedIndex)
                {
                    case 0: info = string.Format("Contains({0}, {1})", field, quotedValue); break;
                    case 1: info = string.Format("Not Contains({0}, {1})", field, quotedValue); break;
                    case 2: info = string.Format("{0} = {1}", field, quotedValue); break;
                    case 3: info = string.Format("{0} <> {1}", field, quotedValue); break;
                    case 4: info = string.Format("StartsWith({0}, {1})", field, quotedValue); break;
                    default: info = string.Format("EndsWith({0}, {1})", field, quotedValue); break;
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.cmbOperator = new ComboBoxEdit();
            this.txtValue = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.cmbOperator.Location = new Point(16, 20);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbOperator.Size = new Size(100, 20);
            this.txtValue.Location = new Point(126, 20);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(160, 20);
            this.btnOK.Location = new Point(130, 60);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(211, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(302, 100);
            this.Controls.Add(this.cmbOperator);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFilterDialog";
            this.ShowInTaskbar = false;
            this.Text = "自定义筛选";
            this.ResumeLayout(false);
        }
    }
}
