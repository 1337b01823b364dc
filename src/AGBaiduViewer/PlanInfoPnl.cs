/*
 * Shows and edits the plan rows held in Data, for one row or for several selected at once, on a
 * panel of DevExpress and WinForms controls. Bind tags each control with its column name and hooks
 * up the change handlers. ReinitControlByData fills the controls from GetDefaultValue, and four
 * init helpers turn the schedule, region, IP exclusion and negative-word columns into short
 * summary labels. Each link handler opens a dialog and writes its result to every row that
 * IsInfoAllowModify accepts. It then calls EndEdit on that row and reports the new column values
 * once through DataValueChanged. Data, _isMultiMode and _multiDefault come from BaseInfoPnl and
 * are shared by all of these steps.
 */
using System;
using System.Windows.Forms;
using JaldaTix.Tools;
using System.Data;
using System.Collections.Generic;
using TeltaLix;
using JaldaTix.Controls;
using JaldaTix.Forms.Tools;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AGBaiduViewer
{
    /// <summary>
    /// Edits the plan rows in Data, either one row or several at once. When several rows are
    /// selected and differ on a field, that field reads back as _multiDefault.
    /// </summary>
    public class PlanInfoPnl : BaseInfoPnl
    {
        /// <summary>
        /// Each control field below is created and laid out in InitializeComponent, and Bind and
        /// ReinitControlByData expect them to be set.
        /// </summary>
        private LabelControl labelControl7;
        private CustomTextEdit txt_planName;
        private LabelControl budgetLbl;
        private CustomDoubleEdit txt_averageBudget;
        private PanelControl panelControl_vertline;
        private ImageComboBoxEdit cmbPause;
        private LabelControl planNameLbl;
        private LabelControl scheduleLbl;
        private LinkLabel linkSchedule;
        private LabelControl regionLbl;
        private LinkLabel linkRegionTarget;
        private Panel panel1;
        private CustomDoubleEdit txt_priceRatio;
        private LabelControl priceRatioLbl;
        private LinkLabel linkNgWord;
        private LabelControl ngWordLbl;
        private LinkLabel linkExIp;
        private LabelControl IpExLbl;
        private LabelControl ngWordDesLbl;
        private LabelControl exIpDesLbl;
        private LabelControl regionDesLbl;
        private LabelControl scheduleDesLbl;
        private ImageComboBoxEdit creativeDisplayCbe;
        private LabelControl creativeDisplayLbl;
        private LabelControl lblStatus;
        private LabelControl labelControl8;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because Bind sets Tag and attaches handlers on
        /// controls that only exist after it has run.
        /// </summary>
        public PlanInfoPnl()
        {
            InitializeComponent();
            Bind();
        }

        public override void Bind()
        {
            // Each Tag names the data column the control edits. Keep these strings the same as the
            // column names passed to GetDefaultValue below.
            txt_planName.Tag = "des1";
            txt_averageBudget.Tag = "budget";
            cmbPause.Tag = "pause";
            linkSchedule.Tag = "schedule";
            linkRegionTarget.Tag = "regionTarget";
            creativeDisplayCbe.Tag = "showProb";
            linkNgWord.Tag = "ngWords";
            linkExIp.Tag = "excludeIp";
            lblStatus.Tag = "status";
            txt_priceRatio.Tag = "priceRatio";

            // The text boxes use Leave, so their handler runs when focus moves away rather than on
            // every keystroke. The two combos react to EditValueChanged instead.
            txt_priceRatio.Leave += new EventHandler(ControlLeave);
            txt_planName.Leave += new EventHandler(ControlLeave);
            txt_averageBudget.Leave += new EventHandler(ControlLeave);
            cmbPause.EditValueChanged += new EventHandler(CmbPauseEditValueChanged);
            creativeDisplayCbe.EditValueChanged += new EventHandler(CmbShowProbEditValueChanged);
        }

        /// <summary>
        /// Refreshes every control from Data. When Data is null, only the text boxes, combos and
        /// status label are cleared. The schedule, region, IP and negative-word labels keep their
        /// old text, because only the non-null branch refreshes them through the init helpers.
        /// </summary>
        protected override void ReinitControlByData()
        {
            if (this.Data == null)
            {
                this.txt_planName.Text = string.Empty;
                // The budget box shows "0" rather than staying blank when there is no data.
                this.txt_averageBudget.Text = "0";

                // An empty string matches neither combo's item values (integers), so no choice is
                // shown.
                this.cmbPause.EditValue = string.Empty;
                this.creativeDisplayCbe.EditValue = string.Empty;
                this.lblStatus.Text = string.Empty;
            }
            else
            {
                this.txt_planName.Text = GetDefaultValue("des1");
                this.txt_averageBudget.Text = GetDefaultValue("budget");
                // The status is shown as text exactly as GetDefaultValue returns it, including the
                // multi-row marker.
                this.lblStatus.Text = GetDefaultValue("status");



                // An empty budget column is shown as "0" as well, so the box never shows an empty
                // value.
                if (this.txt_averageBudget.Text.Trim() == "")
                {
                    this.txt_averageBudget.Text = "0";
                }

                // Unlike the budget, an empty price ratio is left empty.
                txt_priceRatio.Text = GetDefaultValue("priceRatio");

                // Each helper reads only its own column or columns and sets one label, so their
                // order does not matter.
                this.initScheduleLink();
                this.initRegionTarget();
                this.initExcludeIp();
                this.initNGwords();

                // In multi mode, a value equal to _multiDefault means the selected rows differ. A
                // null EditValue makes the combo show its NullText "<各异>" instead of picking one
                // choice.
                if (_isMultiMode)
                {
                    string value = GetDefaultValue("pause");
                    if (value == _multiDefault)
                    {
                        this.cmbPause.EditValue = null;
                    }
                    else if (!string.IsNullOrEmpty(value))
                    {
                        // The pause combo's items use value 1 for "暂停" and 0 for "启用". For
                        // example, a column value of "1" parses to 1 and selects "暂停".
                        int pause = 0;
                        // If parsing fails, pause stays 0, which the combo shows as "启用".
                        int.TryParse(value, out pause);
                        this.cmbPause.EditValue = pause;
                    }

                    value = GetDefaultValue("showProb");
                    if (value == _multiDefault)
                    {
                        this.creativeDisplayCbe.EditValue = null;
                    }
                    else if (!string.IsNullOrEmpty(value))
                    {
                        // The showProb items use values 1 and 2. A parsed 0 matches neither item.
                        int showProb = 0;
                        int.TryParse(this.Data[0]["showProb"].ToString(), out showProb);
                        this.creativeDisplayCbe.EditValue = showProb;
                    }

                    // One name cannot be applied to several plans, so the name box is locked while
                    // more than one row is selected.
                    txt_planName.Enabled = false;
                }
                else
                {
                    // In single mode the raw column values are parsed directly. A value that is
                    // not a number shows as 0.
                    int pause = 0;
                    int.TryParse(this.Data[0]["pause"].ToString(), out pause);
                    this.cmbPause.EditValue = pause;

                    // With showProb "2", the combo selects "轮替". A value of 0 or any other number
                    // matches neither item.
                    int showProb = 0;
                    int.TryParse(this.Data[0]["showProb"].ToString(), out showProb);
                    this.creativeDisplayCbe.EditValue = showProb;

                    txt_planName.Enabled = true;
                }
            }

            // Runs in both branches so the warning area follows the current data, including when
            // there is none.
            ReinitWarningControl("计划");
        }

        /// <summary>
        /// BindColumnEvent and RemoveColumnEvent attach and detach the same two handlers, so they
        /// should be kept in step. Removing with a new delegate works because delegates compare
        /// equal when their target and method match.
        /// </summary>
        protected override void BindColumnEvent()
        {
            this.cmbPause.EditValueChanged += new EventHandler(CmbPauseEditValueChanged);
            this.creativeDisplayCbe.EditValueChanged += new EventHandler(CmbShowProbEditValueChanged);
        }

        protected override void RemoveColumnEvent()
        {
            this.cmbPause.EditValueChanged -= new EventHandler(CmbPauseEditValueChanged);
            this.creativeDisplayCbe.EditValueChanged -= new EventHandler(CmbShowProbEditValueChanged);
        }

        /// <summary>
        /// Traces: "" keeps "全部时段", the multi-row marker shows the marker itself, and any other
        /// text shows "自定义时段".
        /// </summary>
        private void initScheduleLink()
        {
            string description = "全部时段";
            string defaultValue = GetDefaultValue("schedule");
            // An empty schedule means all time slots. Any other value, other than the multi-row
            // marker, counts as a custom schedule.
            if (defaultValue == _multiDefault)
            {
                description = _multiDefault;
            }
            else if (!string.IsNullOrEmpty(defaultValue))
            {
                description = "自定义时段";
            }

            scheduleDesLbl.Text = description;
        }

        private void initRegionTarget()
        {
            string description = "全部地域";
            string defaultValue = GetDefaultValue("regionTarget");
            // Four outcomes. The marker shows the marker. An empty value shows "账户地域". A value
            // equal to AllRegionTag passes neither else-if test and keeps "全部地域". Any other
            // non-empty value shows "自定义地域".
            if (defaultValue == _multiDefault)
            {
                description = _multiDefault;
            }
            else if (!string.IsNullOrEmpty(defaultValue) && defaultValue != BaseGlobalData.GetInstance().InfoService.AllRegionTag)
            {
                description = "自定义地域";
            }
            else if (string.IsNullOrEmpty(defaultValue))
                description = "账户地域";
            regionDesLbl.Text = description;
        }

        /// <summary>
        /// "未设置" when the column is empty, "已设置" when it holds anything, or the marker when the
        /// rows differ.
        /// </summary>
        private void initExcludeIp()
        {
            string description = "未设置";
            string defaultValue = GetDefaultValue("excludeIp");
            if (defaultValue == _multiDefault)
            {
                description = _multiDefault;
            }
            else if (!string.IsNullOrEmpty(defaultValue))
            {
                description = "已设置";
            }

            exIpDesLbl.Text = description;
        }

        /// <summary>
        /// Reads two columns. For example, negativeWords "" and exactNegativeWords "a" give "已设置".
        /// </summary>
        private void initNGwords()
        {
            string description = "未设置";
            string negativeWords = GetDefaultValue("negativeWords");
            string exactNegativeWords = GetDefaultValue("exactNegativeWords");

            // If either word list differs across the selected rows, the whole field shows as
            // differing.
            if (negativeWords == _multiDefault || exactNegativeWords == _multiDefault)
            {
                description = _multiDefault;
            }
            else if (!string.IsNullOrEmpty(negativeWords) || !string.IsNullOrEmpty(exactNegativeWords))
            {
                description = "已设置";
            }

            ngWordDesLbl.Text = description;
        }

        /// <summary>
        /// The plan checks live in CheckInputInfo_Plan, which adds messages to errorList by ref. A
        /// null dr leaves the list empty, and the list is passed to GetErrorMessage in every case.
        /// </summary>
        protected override string CheckInputInfo(DataRowView dr)
        {
            List<string> errorList = new List<string>();

            if (dr != null)
            {
                AGEditorUtility.GetInstance().CheckInputInfo_Plan(dr.Row, ref errorList);
            }

            return GetErrorMessage(errorList);
        }


        /// <summary>
        /// Wired to linkSchedule.LinkClicked in InitializeComponent rather than in Bind.
        /// </summary>
        public override void linkSchedule_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog opens only when at least one row is selected, so the loop below always
            // has a row to write.
            if (this.Data != null && this.Data.Count > 0)
            {
                FrmTimeBucket frm = new FrmTimeBucket();
                // The dialog receives every selected row, not only the rows that may be modified.
                frm.SelectedRows = this.Data;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string value = frm.Value;
                    // The label takes the utility's description of the returned value, set before
                    // any row is written, instead of going through initScheduleLink.
                    this.scheduleDesLbl.Text = AGEditorUtility.GetInstance().GetScheduleDescription(value);

                    // Maps each changed column to its new value. It is handed to DataValueChanged
                    // once after the loop, not once per row.
                    Dictionary<string, string> valueChangedList = new Dictionary<string, string>();
                    valueChangedList.Add("schedule", value);
                    for (int i = 0; i < this.Data.Count; i++)
                    {
                        // Rows that IsInfoAllowModify rejects keep their old value. The change is
                        // still reported below, for the rows that did take it.
                        if (!IsInfoAllowModify(this.Data[i]))
                        {
                            continue;
                        }

                        this.Data[i]["schedule"] = value;
                        // EndEdit commits the pending edit on each row so the new value is part of
                        // the row before the change is reported.
                        this.Data[i].EndEdit();
                    }

                    DataValueChanged(valueChangedList);
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as the schedule handler: dialog, write to each allowed row,
        /// EndEdit, then a single DataValueChanged.
        /// </summary>
        public override void linkRegionTarget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.Data != null && this.Data.Count > 0)
            {
                #region 验证推广单元的地域是否大于计划的地域
                // The current region of every selected row is collected and handed to the dialog
                // with the setting below, so the dialog can check the choice against these values.
                List<string> PlanRegionTarget = new List<string>();
                foreach (DataRowView drv in this.Data)
                {
                    // Reads through drv.Row and collects the region of every selected row,
                    // including rows that IsInfoAllowModify later skips.
                    PlanRegionTarget.Add(drv.Row["regionTarget"].ToString());
                }
                #endregion
                FrmRegionTarget frm = new FrmRegionTarget(true, PlanRegionTarget);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string value = frm.RegionTarget;

                    Dictionary<string, string> valueChangedList = new Dictionary<string, string>();
                    valueChangedList.Add("regionTarget", value);
                    for (int i = 0; i < this.Data.Count; i++)
                    {
                        if (!IsInfoAllowModify(this.Data[i]))
                        {
                            continue;
                        }

                        this.Data[i]["regionTarget"] = value;
                        this.Data[i].EndEdit();
                    }

                    DataValueChanged(valueChangedList);

                    // The label is set from the value the dialog returned, not re-read from the
                    // rows. Rows that were skipped above do not change it.
                    this.regionDesLbl.Text = AGEditorUtility.GetInstance().GetRegionDescription(value);
                }
            }
        }

        /// <summary>
        /// Also wired in InitializeComponent. Both branches below write the new value to every
        /// allowed row and report it once.
        /// </summary>
        private void linkExIp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.Data != null && this.Data.Count > 0)
            {
                FrmIPExclusion frm = new FrmIPExclusion("Plan");
                frm.SelectedRows = Data;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A null list and an empty list both fall to the else branch.
                    List<string> ipList = frm.IPList;

                    if (ipList != null && ipList.Count > 0)
                    {
                        // This count is only shown briefly. initExcludeIp at the end of the
                        // handler replaces it with the set/unset wording.
                        exIpDesLbl.Text = ipList.Count.ToString();

                        // Built by string concatenation. A single entry "x" is stored as "x" with
                        // no separator.
                        string value = "";
                        Dictionary<string, string> valueChangedList = new Dictionary<string, string>();

                        // Builds the stored form of the IP list, joined by "||". For example,
                        // {"x","y"} becomes "x||y", with no separator after the last entry.
                        for (int i = 0; i < ipList.Count; i++)
                        {
                            value += ipList[i];
                            if (i < ipList.Count - 1)
                            {
                                value += "||";
                            }
                        }

                        valueChangedList.Add("excludeIp", value);
                        for (int i = 0; i < this.Data.Count; i++)
                        {
                            if (!IsInfoAllowModify(this.Data[i]))
                            {
                                continue;
                            }

                            this.Data[i]["excludeIp"] = value;
                            this.Data[i].EndEdit();
                        }

                        DataValueChanged(valueChangedList);
                    }
                    else
                    {
                        // If the dialog returns a null or empty list, the exclusion is cleared to
                        // an empty string on every row that may be modified.
                        Dictionary<string, string> valueChangedList = new Dictionary<string, string>();

                        string value = "";
                        valueChangedList.Add("excludeIp", value);
                        for (int i = 0; i < this.Data.Count; i++)
                        {
                            if (!IsInfoAllowModify(this.Data[i]))
                            {
                                continue;
                            }

                            this.Data[i]["excludeIp"] = value;
                            this.Data[i].EndEdit();
                        }

                        DataValueChanged(valueChangedList);
                    }

                    // Re-reads the rows so the label matches what was actually written.
                    this.initExcludeIp();
                }
            }
        }

        private void linkNgWord_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // GetOldValue reads the current column values. A value equal to _multiDefault is not
            // passed on, so the dialog opens empty when the selected rows differ.
            string negativeWords = GetOldValue("negativeWords");
            string exactNegativeWords = GetOldValue("exactNegativeWords");

            // The dialog is built and filled before Data is checked. It is only shown when rows
            // exist, because the && in the condition below stops before ShowDialog.
            FrmNegativeWords frm = new FrmNegativeWords();
            if (!string.IsNullOrEmpty(negativeWords) && negativeWords != _multiDefault)
            {
                // Splitting on '|' with RemoveEmptyEntries turns the stored "a||b" back into
                // {"a","b"}.
                frm.NegativeWords = negativeWords.Split(new char[2] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
            if (!string.IsNullOrEmpty(exactNegativeWords) && exactNegativeWords != _multiDefault)
            {
                frm.ExactNegativeWords = exactNegativeWords.Split(new char[2] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
            if (this.Data != null && this.Data.Count > 0 && frm.ShowDialog() == DialogResult.OK)
            {
                negativeWords = string.Empty;
                exactNegativeWords = string.Empty;

                int negativeWordsCount = 0;
                int exactNegativeWordsCount = 0;

                Dictionary<string, string> valueChangedList = new Dictionary<string, string>();
                // The counts are stored next to the joined words, so both columns must be written
                // together.
                negativeWords = GetWords(frm.NegativeWords, out negativeWordsCount);
                exactNegativeWords = GetWords(frm.ExactNegativeWords, out exactNegativeWordsCount);

                string description = "未设置";
                // The label shows "已设置" when either list has at least one word.
                if (negativeWordsCount + exactNegativeWordsCount > 0)
                {
                    description = "已设置";
                }


                // Four entries are reported together, and the counts are sent as strings.
                valueChangedList.Add("negativeWords", negativeWords);
                valueChangedList.Add("negativeWordsCount", negativeWordsCount.ToString());
                valueChangedList.Add("exactNegativeWords", exactNegativeWords);
                valueChangedList.Add("exactNegativeWordsCount", exactNegativeWordsCount.ToString());

                for (int i = 0; i < this.Data.Count; i++)
                {
                    if (!IsInfoAllowModify(this.Data[i]))
                    {
                        continue;
                    }

                    this.Data[i]["negativeWords"] = negativeWords;
                    // The rows receive the counts as integers, while valueChangedList carries
                    // their string forms.
                    this.Data[i]["negativeWordsCount"] = negativeWordsCount;
                    this.Data[i]["exactNegativeWords"] = exactNegativeWords;
                    this.Data[i]["exactNegativeWordsCount"] = exactNegativeWordsCount;
                    this.Data[i].EndEdit();
                }

                // Set from the dialog's counts, not re-read from the rows through initNGwords.
                ngWordDesLbl.Text = description;

                DataValueChanged(valueChangedList);
            }
        }

        /// <summary>
        /// Joins the words with "||" and returns how many there were. For example, {"a","b"} gives
        /// "a||b" with count 2. A null or empty array gives "" with count 0.
        /// </summary>
        private string GetWords(string[] words, out int count)
        {
            count = 0;
            string words1 = string.Empty;
            if (words != null && words.Length > 0)
            {
                foreach (string w in words)
                {
                    words1 += w + "||";
                }
                // TrimEnd removes every trailing '|', not just the last separator. So a final word
                // that itself ends in '|' loses those characters too.
                words1 = words1.TrimEnd('|', '|');
                count = words.Length;
            }

            return words1;
        }

        /// <summary>
        /// Standard dispose pattern: components is released only when disposing is true, and
        /// base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the property
        /// setup so each control applies it in one pass. The combo items set the values that
        /// ReinitControlByData selects: pause uses 1 and 0, and showProb uses 1 and 2. Their
        /// NullText "&lt;各异&gt;" is what a null EditValue shows. The three LinkClicked handlers are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl7 = new LabelControl();
            this.txt_planName = new CustomTextEdit();
            this.budgetLbl = new LabelControl();
            this.txt_averageBudget = new CustomDoubleEdit();
            this.panelControl_vertline = new PanelControl();
            this.cmbPause = new ImageComboBoxEdit();
            this.planNameLbl = new LabelControl();
            this.scheduleLbl = new LabelControl();
            this.linkSchedule = new LinkLabel();
            this.regionLbl = new LabelControl();
            this.linkRegionTarget = new LinkLabel();
            this.panel1 = new Panel();
            this.linkNgWord = new LinkLabel();
            this.ngWordLbl = new LabelControl();
            this.regionDesLbl = new LabelControl();
            this.linkExIp = new LinkLabel();
            this.ngWordDesLbl = new LabelControl();
            this.exIpDesLbl = new LabelControl();
            this.IpExLbl = new LabelControl();
            this.scheduleDesLbl = new LabelControl();
            this.creativeDisplayCbe = new ImageComboBoxEdit();
            this.txt_priceRatio = new CustomDoubleEdit();
            this.priceRatioLbl = new LabelControl();
            this.creativeDisplayLbl = new LabelControl();
            this.lblStatus = new LabelControl();
            this.labelControl8 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txt_averageBudget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_vertline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creativeDisplayCbe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_priceRatio.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(513, 31);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(65, 17);
            this.labelControl7.TabIndex = 11;
            this.labelControl7.Text = "启用/暂停：";
            // 
            // txt_planName
            // 
            this.txt_planName.BaseMaxLength = 30;
            this.txt_planName.Location = new System.Drawing.Point(93, 4);
            this.txt_planName.Name = "txt_planName";
            this.txt_planName.Size = new System.Drawing.Size(386, 20);
            this.txt_planName.TabIndex = 12;
            // 
            // budgetLbl
            // 
            this.budgetLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.budgetLbl.Location = new System.Drawing.Point(3, 31);
            this.budgetLbl.Name = "budgetLbl";
            this.budgetLbl.Size = new System.Drawing.Size(60, 17);
            this.budgetLbl.TabIndex = 4;
            this.budgetLbl.Text = "每日预算：";
            // 
            // txt_averageBudget
            // 
            this.txt_averageBudget.IsOnlyAllowInputInt = false;
            this.txt_averageBudget.Location = new System.Drawing.Point(93, 29);
            this.txt_averageBudget.Name = "txt_averageBudget";
            this.txt_averageBudget.Properties.MaxLength = 9;
            this.txt_averageBudget.Size = new System.Drawing.Size(324, 20);
            this.txt_averageBudget.TabIndex = 13;
            // 
            // panelControl_vertline
            // 
            this.panelControl_vertline.Location = new System.Drawing.Point(489, 4);
            this.panelControl_vertline.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl_vertline.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_vertline.Name = "panelControl_vertline";
            this.panelControl_vertline.Size = new System.Drawing.Size(1, 125);
            this.panelControl_vertline.TabIndex = 2;
            // 
            // cmbPause
            // 
            this.cmbPause.Location = new System.Drawing.Point(596, 29);
            this.cmbPause.Name = "cmbPause";
            this.cmbPause.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.cmbPause.Properties.Items.AddRange(new ImageComboBoxItem[] {
            new ImageComboBoxItem("暂停", 1, -1),
            new ImageComboBoxItem("启用", 0, -1)});
            this.cmbPause.Properties.NullText = "<各异>";
            this.cmbPause.Size = new System.Drawing.Size(107, 20);
            this.cmbPause.TabIndex = 22;
            // 
            // planNameLbl
            // 
            this.planNameLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.planNameLbl.Location = new System.Drawing.Point(3, 6);
            this.planNameLbl.Name = "planNameLbl";
            this.planNameLbl.Size = new System.Drawing.Size(60, 17);
            this.planNameLbl.TabIndex = 3;
            this.planNameLbl.Text = "推广计划：";
            // 
            // scheduleLbl
            // 
            this.scheduleLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scheduleLbl.Location = new System.Drawing.Point(3, 81);
            this.scheduleLbl.Name = "scheduleLbl";
            this.scheduleLbl.Size = new System.Drawing.Size(60, 17);
            this.scheduleLbl.TabIndex = 25;
            this.scheduleLbl.Text = "推广时段：";
            // 
            // linkSchedule
            // 
            this.linkSchedule.AutoSize = true;
            this.linkSchedule.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkSchedule.Location = new System.Drawing.Point(168, 81);
            this.linkSchedule.Name = "linkSchedule";
            this.linkSchedule.Size = new System.Drawing.Size(32, 17);
            this.linkSchedule.TabIndex = 26;
            this.linkSchedule.TabStop = true;
            this.linkSchedule.Text = "设置";
            this.linkSchedule.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkSchedule_LinkClicked);
            // 
            // regionLbl
            // 
            this.regionLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regionLbl.Location = new System.Drawing.Point(3, 106);
            this.regionLbl.Name = "regionLbl";
            this.regionLbl.Size = new System.Drawing.Size(60, 17);
            this.regionLbl.TabIndex = 27;
            this.regionLbl.Text = "推广地域：";
            // 
            // linkRegionTarget
            // 
            this.linkRegionTarget.AutoSize = true;
            this.linkRegionTarget.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkRegionTarget.Location = new System.Drawing.Point(168, 106);
            this.linkRegionTarget.Name = "linkRegionTarget";
            this.linkRegionTarget.Size = new System.Drawing.Size(32, 17);
            this.linkRegionTarget.TabIndex = 28;
            this.linkRegionTarget.TabStop = true;
            this.linkRegionTarget.Text = "设置";
            this.linkRegionTarget.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkRegionTarget_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.labelControl8);
            this.panel1.Controls.Add(this.linkNgWord);
            this.panel1.Controls.Add(this.linkRegionTarget);
            this.panel1.Controls.Add(this.ngWordLbl);
            this.panel1.Controls.Add(this.regionDesLbl);
            this.panel1.Controls.Add(this.regionLbl);
            this.panel1.Controls.Add(this.linkExIp);
            this.panel1.Controls.Add(this.ngWordDesLbl);
            this.panel1.Controls.Add(this.exIpDesLbl);
            this.panel1.Controls.Add(this.IpExLbl);
            this.panel1.Controls.Add(this.linkSchedule);
            this.panel1.Controls.Add(this.scheduleDesLbl);
            this.panel1.Controls.Add(this.scheduleLbl);
            this.panel1.Controls.Add(this.planNameLbl);
            this.panel1.Controls.Add(this.creativeDisplayCbe);
            this.panel1.Controls.Add(this.cmbPause);
            this.panel1.Controls.Add(this.panelControl_vertline);
            this.panel1.Controls.Add(this.txt_priceRatio);
            this.panel1.Controls.Add(this.priceRatioLbl);
            this.panel1.Controls.Add(this.txt_averageBudget);
            this.panel1.Controls.Add(this.budgetLbl);
            this.panel1.Controls.Add(this.txt_planName);
            this.panel1.Controls.Add(this.creativeDisplayLbl);
            this.panel1.Controls.Add(this.labelControl7);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(896, 131);
            this.panel1.TabIndex = 23;
            // 
            // linkNgWord
            // 
            this.linkNgWord.AutoSize = true;
            this.linkNgWord.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkNgWord.Location = new System.Drawing.Point(391, 106);
            this.linkNgWord.Name = "linkNgWord";
            this.linkNgWord.Size = new System.Drawing.Size(32, 17);
            this.linkNgWord.TabIndex = 28;
            this.linkNgWord.TabStop = true;
            this.linkNgWord.Text = "设置";
            this.linkNgWord.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkNgWord_LinkClicked);
            // 
            // ngWordLbl
            // 
            this.ngWordLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ngWordLbl.Location = new System.Drawing.Point(232, 106);
            this.ngWordLbl.Name = "ngWordLbl";
            this.ngWordLbl.Size = new System.Drawing.Size(72, 17);
            this.ngWordLbl.TabIndex = 27;
            this.ngWordLbl.Text = "否定关键词：";
            // 
            // regionDesLbl
            // 
            this.regionDesLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regionDesLbl.Location = new System.Drawing.Point(93, 106);
            this.regionDesLbl.Name = "regionDesLbl";
            this.regionDesLbl.Size = new System.Drawing.Size(48, 17);
            this.regionDesLbl.TabIndex = 27;
            this.regionDesLbl.Text = "全部地域";
            // 
            // linkExIp
            // 
            this.linkExIp.AutoSize = true;
            this.linkExIp.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkExIp.Location = new System.Drawing.Point(391, 81);
            this.linkExIp.Name = "linkExIp";
            this.linkExIp.Size = new System.Drawing.Size(32, 17);
            this.linkExIp.TabIndex = 26;
            this.linkExIp.TabStop = true;
            this.linkExIp.Text = "设置";
            this.linkExIp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkExIp_LinkClicked);
            // 
            // ngWordDesLbl
            // 
            this.ngWordDesLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ngWordDesLbl.Location = new System.Drawing.Point(318, 106);
            this.ngWordDesLbl.Name = "ngWordDesLbl";
            this.ngWordDesLbl.Size = new System.Drawing.Size(36, 17);
            this.ngWordDesLbl.TabIndex = 25;
            this.ngWordDesLbl.Text = "未设置";
            // 
            // exIpDesLbl
            // 
            this.exIpDesLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exIpDesLbl.Location = new System.Drawing.Point(318, 81);
            this.exIpDesLbl.Name = "exIpDesLbl";
            this.exIpDesLbl.Size = new System.Drawing.Size(36, 17);
            this.exIpDesLbl.TabIndex = 25;
            this.exIpDesLbl.Text = "未设置";
            // 
            // IpExLbl
            // 
            this.IpExLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IpExLbl.Location = new System.Drawing.Point(232, 81);
            this.IpExLbl.Name = "IpExLbl";
            this.IpExLbl.Size = new System.Drawing.Size(47, 17);
            this.IpExLbl.TabIndex = 25;
            this.IpExLbl.Text = "IP排除：";
            // 
            // scheduleDesLbl
            // 
            this.scheduleDesLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scheduleDesLbl.Location = new System.Drawing.Point(93, 81);
            this.scheduleDesLbl.Name = "scheduleDesLbl";
            this.scheduleDesLbl.Size = new System.Drawing.Size(48, 17);
            this.scheduleDesLbl.TabIndex = 25;
            this.scheduleDesLbl.Text = "全部时段";
            // 
            // creativeDisplayCbe
            // 
            this.creativeDisplayCbe.Location = new System.Drawing.Point(596, 54);
            this.creativeDisplayCbe.Name = "creativeDisplayCbe";
            this.creativeDisplayCbe.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.creativeDisplayCbe.Properties.Items.AddRange(new ImageComboBoxItem[] {
            new ImageComboBoxItem("优选", 1, -1),
            new ImageComboBoxItem("轮替", 2, -1)});
            this.creativeDisplayCbe.Properties.NullText = "<各异>";
            this.creativeDisplayCbe.Size = new System.Drawing.Size(107, 20);
            this.creativeDisplayCbe.TabIndex = 22;
            // 
            // txt_priceRatio
            // 
            this.txt_priceRatio.IsOnlyAllowInputInt = false;
            this.txt_priceRatio.Location = new System.Drawing.Point(93, 54);
            this.txt_priceRatio.Name = "txt_priceRatio";
            this.txt_priceRatio.Properties.MaxLength = 9;
            this.txt_priceRatio.Size = new System.Drawing.Size(324, 20);
            this.txt_priceRatio.TabIndex = 13;
            // 
            // priceRatioLbl
            // 
            this.priceRatioLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceRatioLbl.Location = new System.Drawing.Point(3, 56);
            this.priceRatioLbl.Name = "priceRatioLbl";
            this.priceRatioLbl.Size = new System.Drawing.Size(84, 17);
            this.priceRatioLbl.TabIndex = 4;
            this.priceRatioLbl.Text = "移动出价比例：";
            // 
            // creativeDisplayLbl
            // 
            this.creativeDisplayLbl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.creativeDisplayLbl.Location = new System.Drawing.Point(513, 56);
            this.creativeDisplayLbl.Name = "creativeDisplayLbl";
            this.creativeDisplayLbl.Size = new System.Drawing.Size(84, 17);
            this.creativeDisplayLbl.TabIndex = 11;
            this.creativeDisplayLbl.Text = "创意展现方式：";
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(596, 6);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            this.lblStatus.TabIndex = 176;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Location = new System.Drawing.Point(513, 6);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(36, 17);
            this.labelControl8.TabIndex = 175;
            this.labelControl8.Text = "状态：";
            // 
            // PlanInfoPnl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "PlanInfoPnl";
            this.Size = new System.Drawing.Size(896, 170);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txt_averageBudget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_vertline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPause.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.creativeDisplayCbe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_priceRatio.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
