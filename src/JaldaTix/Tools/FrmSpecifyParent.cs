/*
 * Shows a dialog for picking the plan, and optionally the unit under that plan, that a new row
 * belongs to. The plan list is filled once on Load from DvPlan. The unit list is rebuilt from
 * DvGroup whenever the selected plan changes. Rows marked deleted are skipped in both lists. The
 * caller sets DvPlan, DvGroup and optionally PlanID before showing the dialog, then reads PlanID,
 * Plan, GroupID and Group after it returns OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TeltaLix;

namespace JaldaTix.Tools
{
    /// <summary>
    /// 指定所属：picks the plan, and the unit under it, that a new row goes into. Without DvGroup
    /// only the plan is asked for; a PlanID set before showing fixes the plan.
    /// </summary>
    public class FrmSpecifyParent : XtraForm
    {
        private LabelControl planLbl;
        private ImageComboBoxEdit planCbe;
        private LabelControl groupLbl;
        private ImageComboBoxEdit groupCbe;
        private SimpleButton okBtn;
        private SimpleButton cancelBtn;

        public FrmSpecifyParent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 推广计划（src1 计划ID, des1 计划名称）
        /// </summary>
        public DataView DvPlan { get; set; }

        /// <summary>
        /// 推广单元（src1 计划ID, src2 单元ID, des2 单元名称）；null 时只选择计划
        /// </summary>
        public DataView DvGroup { get; set; }

        /// <summary>
        /// Zero means the user picks the plan freely; any other value preselects that plan and
        /// locks the combo. After OK it holds the chosen plan's id.
        /// </summary>
        public long PlanID { get; set; }

        /// <summary>
        /// Stays 0, and Group stays null, when DvGroup is null, because only the plan is asked for
        /// then.
        /// </summary>
        public long GroupID { get; private set; }

        public string Plan { get; private set; }

        public string Group { get; private set; }

        /// <summary>
        /// A table without a RowState column has no deleted rows, so all its rows are listed.
        /// </summary>
        private static bool IsDeleted(DataRowView row)
        {
            return row.Row.Table.Columns.Contains("RowState")
                && row["RowState"].ToString() == BaseGlobalData.GetInstance().OpType_Del.ToString();
        }

        private void FrmSpecifyParent_Load(object sender, EventArgs e)
        {
            // Without DvGroup the unit label and combo are hidden, and OK checks only the plan.
            groupLbl.Visible = groupCbe.Visible = DvGroup != null;
            if (DvPlan != null)
            {
                foreach (DataRowView row in DvPlan)
                {
                    if (IsDeleted(row)) continue;
                    // Each item's value is src1 converted to Int64, so EditValue holds a long that
                    // compares with PlanID and with each unit's src1.
                    planCbe.Properties.Items.Add(new ImageComboBoxItem(row["des1"].ToString(), Convert.ToInt64(row["src1"]), -1));
                }
            }
            if (PlanID != 0)
            {
                planCbe.EditValue = PlanID;
                planCbe.Enabled = false;
            }
            // Runs after a fixed plan has been set, so the units of that plan are listed from the
            // start.
            FillGroups();
        }

        private void FillGroups()
        {
            // Clears the old items and the selection, so units of the previously chosen plan never
            // stay selectable.
            groupCbe.Properties.Items.Clear();
            groupCbe.EditValue = null;
            if (DvGroup == null || planCbe.EditValue == null) return;
            long planId = Convert.ToInt64(planCbe.EditValue);
            foreach (DataRowView row in DvGroup)
            {
                // With plan 5 chosen, only unit rows whose src1 is 5 are added.
                if (IsDeleted(row) || Convert.ToInt64(row["src1"]) != planId) continue;
                groupCbe.Properties.Items.Add(new ImageComboBoxItem(row["des2"].ToString(), Convert.ToInt64(row["src2"]), -1));
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // When units are asked for, both combos must hold a value; otherwise a message is
            // shown and the dialog stays open.
            if (planCbe.EditValue == null || (DvGroup != null && groupCbe.EditValue == null))
            {
                XtraMessageBox.Show(DvGroup != null ? "请选择推广计划和推广单元！" : "请选择推广计划！", "提示", MessageBoxButtons.OK);
                return;
            }
            PlanID = Convert.ToInt64(planCbe.EditValue);
            Plan = planCbe.Text;
            if (DvGroup != null)
            {
                GroupID = Convert.ToInt64(groupCbe.EditValue);
                Group = groupCbe.Text;
            }
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.planLbl = new LabelControl();
            this.planCbe = new ImageComboBoxEdit();
            this.groupLbl = new LabelControl();
            this.groupCbe = new ImageComboBoxEdit();
            this.okBtn = new SimpleButton();
            this.cancelBtn = new SimpleButton();
            this.SuspendLayout();
            this.planLbl.Location = new Point(20, 24);
            this.planLbl.Text = "推广计划";
            this.planCbe.Location = new Point(90, 20);
            this.planCbe.Name = "planCbe";
            this.planCbe.Size = new Size(220, 22);
            this.planCbe.SelectedIndexChanged += (s, e) => FillGroups();
            this.groupLbl.Location = new Point(20, 60);
            this.groupLbl.Text = BaseGlobalData.GetInstance().AGUIConfig.UnitName;
            this.groupCbe.Location = new Point(90, 56);
            this.groupCbe.Name = "groupCbe";
            this.groupCbe.Size = new Size(220, 22);
            this.okBtn.Location = new Point(154, 96);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 25);
            this.okBtn.Text = "确定";
            this.okBtn.Click += new EventHandler(this.okBtn_Click);
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(235, 96);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 25);
            this.cancelBtn.Text = "取消";
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(330, 136);
            this.Controls.AddRange(new Control[] { this.planLbl, this.planCbe, this.groupLbl, this.groupCbe, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSpecifyParent";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "指定所属";
            this.Load += new EventHandler(this.FrmSpecifyParent_Load);
            this.ResumeLayout(false);
        }
    }
}
