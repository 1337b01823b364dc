/*
 * Builds a read-only text from three lists of rows, one section per list, and shows it in a dialog
 * whose OK and Cancel buttons set DialogResult directly. The constructor fills the memo once
 * through AppendRows, and nothing reads the rows again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JaldaTix.Forms.BizForms
{
    /// <summary>
    /// 批量操作提示：lists the pasted rows whose plan, unit or keyword name stands more than once
    /// in the local account, so the row can't be matched by name and is left out of the batch.
    /// OK goes on with the other rows; Cancel drops the whole batch.
    /// </summary>
    public class FrmBatchPrompt : XtraForm
    {
        private LabelControl lblInfo;
        private MemoEdit txtRows;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FrmBatchPrompt(List<DataRow> repeatPlanRows, List<DataRow> repeatUnitRows, List<DataRow> repeatKeywordRows)
        {
            InitializeComponent();
            StringBuilder sb = new StringBuilder();
            // Sections run plan, unit, keyword. Each level passes one more name column, so a row
            // prints its path from the plan downwards.
            AppendRows(sb, "推广计划重名", repeatPlanRows, "des1");
            AppendRows(sb, "推广单元重名", repeatUnitRows, "des1", "des2");
            AppendRows(sb, "关键词重名", repeatKeywordRows, "des1", "des2", "des3");
            txtRows.Text = sb.ToString();
        }

        private static void AppendRows(StringBuilder sb, string title, List<DataRow> rows, params string[] columns)
        {
            // A null or empty list writes nothing, not even its heading, so three empty lists
            // leave the memo blank.
            if (rows == null || rows.Count == 0) return;
            sb.AppendLine(string.Format("{0}（{1}条）：", title, rows.Count));
            foreach (DataRow row in rows)
            {
                List<string> names = new List<string>();
                // Convert.ToString turns DBNull into an empty string. A unit row with des1 "A" and
                // des2 "B" prints as "  A > B".
                foreach (string column in columns) names.Add(Convert.ToString(row[column]));
                sb.AppendLine("  " + string.Join(" > ", names.ToArray()));
            }
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.txtRows = new MemoEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Text = "以下数据在账户中存在重名，无法确定对应的物料，将不被执行。是否继续执行其余数据？";
            this.txtRows.Location = new Point(12, 36);
            this.txtRows.Name = "txtRows";
            this.txtRows.Properties.ReadOnly = true;
            this.txtRows.Size = new Size(460, 220);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(316, 266);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "继续";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(397, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(484, 302);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtRows);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBatchPrompt";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "提示";
            this.ResumeLayout(false);
        }
    }
}
