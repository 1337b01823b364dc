/*
 * Keeps the in-memory registry of scheduled rank-monitoring tasks: a display table of tasks, a
 * table of result files, and three dictionaries keyed by the same integer task id. The constructor
 * builds both tables, so SaveRankTaskResult and MaxId rely on it having run. DelRankTask keeps the
 * five stores in step by removing one id from each. A scheduler can ask NeedActiveRankTask whether
 * a task is due at a given time, then run TaskRank, which turns the task's SEMSettings into an
 * SEMOperations and hands it the task's AGSEMTool data.
 */
namespace NorraTor.DataController.SEMTool
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    using NorraTor.DataController;
    using NorraTor.Interface;
    using NorraTor.Entity;
    using NorraTor.Common;
    using NorraTor.DataController.SEMTool;
    using NorraTor.Function;

    public class CLRankTask
    {
        private DataTable _allRankTask = null;
        private Dictionary<int, List<AGSEMTool>> _allRankTaskData = new Dictionary<int, List<AGSEMTool>>();
        private Dictionary<int, SEMSettings> _allRankTaskSettings = new Dictionary<int, SEMSettings>();

        /// <summary>
        /// Keyed by task id like the other dictionaries, since DelRankTask removes the same id
        /// here.
        /// </summary>
        private Dictionary<int, List<int>> seTypeList = new Dictionary<int, List<int>>();
        public Dictionary<int, List<int>> SeTypeList
        {
            get { return seTypeList; }
            set { seTypeList = value; }
        }

        private DataTable _allRankTaskResult = null;
        private NorraTor.Common.Config.Agent readAgent = new NorraTor.Common.Config.Agent();

        /// <summary>
        /// Both tables exist once construction finishes, because the init step only runs while the
        /// task table is still null.
        /// </summary>
        public CLRankTask()
        {
            initAllRankTask();
        }

        public DataTable AllRankTask
        {
            get
            {
                return this._allRankTask;
            }
            set
            {
                this._allRankTask = value;
            }
        }

        public Dictionary<int, List<AGSEMTool>> AllRankTaskData
        {
            get
            {
                return this._allRankTaskData;
            }
            set
            {
                this._allRankTaskData = value;
            }
        }

        public Dictionary<int, SEMSettings> AllRankTaskSettings
        {
            get
            {
                return this._allRankTaskSettings;
            }
            set
            {
                this._allRankTaskSettings = value;
            }
        }

        public DataTable AllRankTaskResult
        {
            get
            {
                return this._allRankTaskResult;
            }
            set
            {
                this._allRankTaskResult = value;
            }
        }

        /// <summary>
        /// Removes one task id from every store. An id that is absent anywhere is a no-op, since
        /// Dictionary.Remove just returns false and an empty Select leaves nothing to delete.
        /// </summary>
        public void DelRankTask(int id)
        {
            if (this._allRankTask != null)
            {
                DataRow[] rows = this._allRankTask.Select("id=" + id.ToString());
                if (rows != null && rows.Length > 0)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        rows[i].Delete();
                    }
                }
                // AcceptChanges turns the rows marked Deleted into real removals, so Rows.Count
                // and MaxId no longer see them.
                this._allRankTask.AcceptChanges();
            }
            if (this._allRankTaskData != null)
            {
                this._allRankTaskData.Remove(id);
            }
            if (this._allRankTaskResult != null)
            {
                DataRow[] rows = this._allRankTaskResult.Select("id=" + id.ToString());
                if (rows != null && rows.Length > 0)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        rows[i].Delete();
                    }
                }
                this._allRankTaskResult.AcceptChanges();
            }
            if (this._allRankTaskSettings != null)
            {
                this._allRankTaskSettings.Remove(id);
            }
            if (seTypeList != null)
            {
                seTypeList.Remove(id);
            }

        }

        /// <summary>
        /// Scans every task row for the largest id. It returns 0 for an empty table, and because
        /// max starts at 0 it also returns 0 when all ids are negative. For example, ids 3, 7 and 5
        /// give 7.
        /// </summary>
        public int MaxId()
        {
            if (this._allRankTask != null)
            {
                int max = 0;
                int temp = 0;
                for (int i = 0; i < this._allRankTask.Rows.Count; i++)
                {
                    // The value goes through ToString and int.Parse, so the cell must hold
                    // something that prints as an integer.
                    temp = int.Parse(this._allRankTask.Rows[i]["id"].ToString());
                    if (temp > max)
                    {
                        max = temp;
                    }
                }
                return max;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// The task table holds display columns for status, result and action labels, plus three
        /// timing columns. Those timing columns match the level, day and hour that
        /// NeedActiveRankTask takes.
        /// </summary>
        private void initAllRankTask()
        {
            if (this._allRankTask == null)
            {
                this._allRankTask = new DataTable();
                this._allRankTask.Columns.Add("ID", typeof(int));
                this._allRankTask.Columns.Add("TaskName", typeof(string));
                this._allRankTask.Columns.Add("Status", typeof(string));
                this._allRankTask.Columns.Add("TaskResult", typeof(string));
                this._allRankTask.Columns.Add("pause", typeof(string));
                this._allRankTask.Columns.Add("cancel", typeof(string));
                this._allRankTask.Columns.Add("dellete", typeof(string));
                this._allRankTask.Columns.Add("detail", typeof(string));

                this._allRankTask.Columns.Add("TaskTimeLevel", typeof(string)); //定时描述
                this._allRankTask.Columns.Add("TaskDay", typeof(string)); //定时描述
                this._allRankTask.Columns.Add("TaskHour", typeof(string)); //定时描述

                // The result table is created in the same branch, so it is only built alongside a
                // fresh task table.
                this._allRankTaskResult = new DataTable();
                this._allRankTaskResult.Columns.Add("id", typeof(int));
                this._allRankTaskResult.Columns.Add("taskName");
                this._allRankTaskResult.Columns.Add("operateTime", typeof(DateTime));
                this._allRankTaskResult.Columns.Add("fileName");
            }
        }

        /// <summary>
        /// The new row stays in the Added state because nothing calls AcceptChanges here. It needs
        /// the table built by the constructor.
        /// </summary>
        public void SaveRankTaskResult(int id, string taskName, DateTime operateTime, string fileName)
        {
            DataRow dr = this._allRankTaskResult.NewRow();
            dr["id"] = id;
            dr["taskName"] = taskName;
            dr["operateTime"] = operateTime;
            dr["fileName"] = fileName;
            this._allRankTaskResult.Rows.Add(dr);
        }

        public SEMOperations SetSEMOperations(SEMSettings settings)
        {
            // IsTask is set to true for every operation built here, marking it as a scheduled run
            // rather than a manual one.
            SEMOperations operation = new SEMOperations();
            operation.IsTask = true;
            operation.Username = settings.Username;
            operation.Password = settings.Password;
            operation.CorpSite = settings.CorpSite;
            operation.CompetitorSite = settings.CompetitorSite;
            operation.LeftOnly = settings.LeftOnly;
            operation.IgnoreLeft = settings.IgnoreLeft;
            operation.CheckPageNO = settings.CheckPageNO;
            operation.BidStep = settings.BidStep;
            operation.MaxBid = settings.MaxBid;
            operation.RuleNO = settings.RuleNO;
            operation.Rule_apppage = settings.Rule_apppage;
            return operation;
        }
        /// <summary>
        /// The object parameter lets this method be handed to a thread or pool callback. It expects
        /// an ArrayList with the AGSEMTool at index 0 and the SEMSettings at index 1. Any other
        /// input fails inside the try and is only logged, not rethrown.
        /// </summary>
        public void TaskRank(object data)
        {
            try
            {
                ArrayList tmp = data as ArrayList;
                AGSEMTool linkData = tmp[0] as AGSEMTool;
                SEMSettings settings = tmp[1] as SEMSettings;
                SEMOperations operation = SetSEMOperations(settings);
                // The status is set to "in progress" before the run starts, so anything showing
                // linkData sees the change while the run goes on.
                linkData.Status = "执行中";
                operation.TaskRank(linkData, null);
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("排名监测出错！", ex);
            }
        }
        /// <summary>
        /// Matching is by hour, so a due task stays due for the whole matching hour. A daily task
        /// checks only the hour. A weekly task compares rankDay with DayOfWeek, where Sunday is 0
        /// and Saturday is 6; for example, a Wednesday at 14:05 with rankDay 3 and rankHour 14
        /// gives true. A monthly task compares rankDay with the day of the month. Any other level
        /// string gives false.
        /// </summary>
        public bool NeedActiveRankTask(DateTime time, string rankTimeLevel, int rankDay, int rankHour)
        {
            if (rankTimeLevel == "每日")
            {
                return time.Hour == rankHour;
            }
            else if (rankTimeLevel == "每周")
            {
                return (int)time.DayOfWeek == rankDay && time.Hour == rankHour;
            }
            else if (rankTimeLevel == "每月")
            {
                return time.Day == rankDay && time.Hour == rankHour;
            }
            else
                return false;
        }

        private string getAgentName(int agentID)
        {
            string strResult = string.Empty;
            // An index outside AllAgents gives an empty name instead of an out-of-range exception.
            if (agentID < 0 || agentID >= readAgent.AllAgents.Count) return string.Empty;
            return readAgent.AllAgents[agentID].Name;
        }
    }
}
