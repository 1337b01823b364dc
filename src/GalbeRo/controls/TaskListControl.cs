/*
 * Shows a header above a scrollable panel of TaskItemControl rows and converts between those rows
 * and TimingTaskInfo objects. Init builds either one blank row or one row per saved task. Each
 * row's add and delete buttons are wired to handlers here, which append a row at the end or remove
 * one and close the gap. A row's vertical position comes from its Index times the row height, so
 * index and layout are kept in step. TaskList reads the rows back in panel order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GalbeRo.entitys;
using AGBaseEntity.Entity;
using AGBidHelper.Utils;
using TimingTaskInfo = GalbeRo.entitys.TimingTaskInfo;

namespace GalbeRo.controls
{
    public class TaskListControl : System.Windows.Forms.UserControl
    {
        private TaskHeaderControl taskHeaderControl;
        private DevExpress.XtraEditors.XtraScrollableControl scrollableControl;
        /// <summary>
        /// Scheme list given to Init, reused by every row added or reset later.
        /// </summary>
        private List<SchemeInfo> schemelist = null;
        private System.ComponentModel.IContainer components = null;

        public TaskListControl()
        {
            InitializeComponent();
        }

        public void Init(List<TimingTaskInfo> tasklist, List<SchemeInfo> schemelist)
        {
            this.schemelist = schemelist;
            // A null or empty task list still yields one blank row numbered 1.
            if (tasklist == null || tasklist.Count == 0) AddDefaultTask(1);
            else AddUserDefineTask(tasklist, schemelist);
        }

        /// <summary>
        /// 增加默认任务
        /// </summary>
        private void AddDefaultTask(int index)
        {
            TaskItemControl taskItem = new TaskItemControl();
            taskItem.Index = index;
            // -1 selects the placeholder item, so the row starts with no scheme and an empty
            // device label.
            taskItem.InitSchemeCB(schemelist,-1);
            taskItem.Device = -1;
            taskItem.Setting = 0;
            // Rows are stacked by index: Y = height × (Index − 1). AutoScrollPosition.Y is zero or
            // negative, so adding it keeps the row at its logical place when the panel is
            // scrolled. For example, height 32, Index 3 and a panel scrolled down 20 pixels give
            // 64 − 20 = 44.
            taskItem.Location = new Point(0, taskItem.Height * (taskItem.Index - 1) + this.scrollableControl.AutoScrollPosition.Y);
            taskItem.AddTaskButton.ButtonClick += new ButtonPressedEventHandler(AddTaskButton_ButtonClick);
            taskItem.DelectTaskButton.ButtonClick += new ButtonPressedEventHandler(DelectTaskButton_ButtonClick);
            this.scrollableControl.Controls.Add(taskItem);
        }

        /// <summary>
        /// 增加用户自定义任务
        /// </summary>
        private void AddUserDefineTask(List<TimingTaskInfo> tasklist,List<SchemeInfo> schemelist)
        {
            List<Control> coll = new List<Control>();
            foreach (TimingTaskInfo task in tasklist)
            {
                TaskItemControl taskItem = new TaskItemControl();
                // The saved ID becomes the row number, which also decides the row's position
                // below.
                taskItem.Index = task.ID;
                taskItem.InitSchemeCB(schemelist, task.SchemeId);
                // The device type comes from SchemeUtil rather than from the passed scheme list.
                taskItem.Device = SchemeUtil.GetInstance().IsPcDevice(task.SchemeId) ? 0 : 1;
                taskItem.Setting = task.Setting;
                // Only hour and minute of RunTime matter. They are placed on today's date with
                // zero seconds, and RunningTime later reads back just the hour and minute. A null
                // RunTime leaves the editor at its default value.
                if (null != task.RunTime) taskItem.Time = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, DateTime.Now.Date.Day, task.RunTime.Hour, task.RunTime.Minute, 0);
                // Unlike rows added later, no scroll offset is added here.
                taskItem.Location = new Point(0, taskItem.Height * (taskItem.Index - 1));
                taskItem.AddTaskButton.ButtonClick += new ButtonPressedEventHandler(AddTaskButton_ButtonClick);
                taskItem.DelectTaskButton.ButtonClick += new ButtonPressedEventHandler(DelectTaskButton_ButtonClick); 
                coll.Add(taskItem);
            }
            // Rows are added to the panel in one batch after all of them are built.
            this.scrollableControl.Controls.AddRange(coll.ToArray());
        }

        /// <summary>
        /// 点击增加按钮
        /// </summary>
        private void AddTaskButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The clicked row does not matter: the new row always gets the last row's index plus
            // one. For example, rows 1–3 give a new row 4 at Y = 96 for a 32-pixel row. If no row
            // is found, index stays 0 and the new row is 1.
            int index = 0;
            int count = this.scrollableControl.Controls.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                TaskItemControl taskItem = this.scrollableControl.Controls[i] as TaskItemControl;
                if (taskItem != null)
                {
                    index = taskItem.Index;
                    break;
                }
            }
            AddDefaultTask(++index);
        }

        /// <summary>
        /// 点击删除按钮
        /// </summary>
        private void DelectTaskButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit button = sender as ButtonEdit;
            if (null != button)
            {
                // The button Tag holds its row's Index, set through TaskItemControl.Index.
                int index = Convert.ToInt32(button.Tag);
                int count = this.scrollableControl.Controls.Count;
                // Walking from the end, each row with a larger index than the deleted one is
                // renumbered and moved up one row height before the deleted row is reached. For
                // example, deleting row 2 of rows 1–3 turns row 3 into row 2 at Y = 32 and then
                // removes the old row 2.
                for (int i = count-1; i >= 0; i--)
                {
                    TaskItemControl taskItem = this.scrollableControl.Controls[i] as TaskItemControl;
                    if (taskItem != null)
                    {
                        if (taskItem.Index == index)
                        {
                            // When the row is the only control in the panel, it is reset to a
                            // blank row 1 instead of being removed, so the list keeps at least one
                            // row.
                            if (1 == this.scrollableControl.Controls.Count)
                            {
                                taskItem.Index = 1;
                                taskItem.InitSchemeCB(schemelist,-1);
                                taskItem.Device = -1;
                                taskItem.Setting = 0;
                            }
                            else this.scrollableControl.Controls.Remove(taskItem);
                            break;
                        }
                        else if (taskItem.Index > index)
                        {
                            taskItem.Index -= 1;
                            taskItem.Location = new Point(0, taskItem.Location.Y - taskItem.Height);
                        }
                    }
                }
            }
        }

        public List<TimingTaskInfo> TaskList
        {
            get
            {
                // Returns null, not an empty list, when the panel holds no task rows.
                List<TimingTaskInfo> coll = null;
                foreach (Control item in scrollableControl.Controls)
                {
                    TaskItemControl taskItem = item as TaskItemControl;
                    if (taskItem != null)
                    {
                        if (null == coll) coll = new List<TimingTaskInfo>();
                        TimingTaskInfo task = new TimingTaskInfo();
                        // SchemeId is -1 for rows with no scheme chosen; Setting is 0 or 1 from
                        // the mode picker.
                        task.ID = taskItem.Index;
                        task.RunTime = taskItem.RunningTime;
                        task.SchemeId = taskItem.SchemeId;
                        task.Setting = taskItem.Setting;
                        coll.Add(task);
                    }
                }
                return coll;
            }
        }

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
            this.taskHeaderControl = new TaskHeaderControl();
            this.scrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.SuspendLayout();
            // 
            // taskHeaderControl
            // 
            this.taskHeaderControl.BackColor = System.Drawing.Color.White;
            this.taskHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.taskHeaderControl.Name = "taskHeaderControl";
            this.taskHeaderControl.Size = new System.Drawing.Size(498, 33);
            this.taskHeaderControl.TabIndex = 1;
            // 
            // scrollableControl
            // 
            this.scrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollableControl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.scrollableControl.Location = new System.Drawing.Point(0, 33);
            this.scrollableControl.Name = "scrollableControl";
            this.scrollableControl.Size = new System.Drawing.Size(498, 380);
            this.scrollableControl.TabIndex = 2;
            // 
            // TaskListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.scrollableControl);
            this.Controls.Add(this.taskHeaderControl);
            this.Name = "TaskListControl";
            this.Size = new System.Drawing.Size(498, 413);
            this.ResumeLayout(false);
        }
    }
}
