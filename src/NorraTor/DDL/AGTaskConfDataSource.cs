/*
 * Reads and changes the current customer's scheduled tasks on a remote scheduling web service.
 * Each public method builds a fresh service proxy with GetInstance, carrying the logged-in
 * account's credentials, turns the UI task objects into SchedKey or TaskConfWithTriggerList
 * messages with the trans helpers, and converts replies back. No exception leaves the class:
 * failures are logged and returned as an empty list, false or null. Write calls count as
 * successful only when the service returns a positive number.
 */
using System;
using System.ComponentModel;
using NorraTor.Common;
using NorraTor.DDL.TaskConfAndTrigger;
using NorraTor.Entity.TaskManager;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// 定时任务配置数据源：客户端的定时任务在调度服务(TaskConfAndTrigger)上的配置与触发器。
    /// 任务以SchedKey(AppId, GroupId=任务类型, Cid, Name=任务名)标识；状态1为运行，0为暂停。
    /// </summary>
    class AGTaskConfDataSource
    {
        /// <summary>
        /// The caller's list is cleared first, so after a failed fetch the bound list shows no
        /// tasks rather than the old ones.
        /// </summary>
        public void BindingTaskConfList(BindingList<AGTaskListClass> bindinglist)
        {
            bindinglist.Clear();
            foreach (AGTaskListClass task in getClientTaskBindingList())
            {
                bindinglist.Add(task);
            }
        }

        /// <summary>
        /// 当前客户的全部定时任务；出错时为空列表
        /// </summary>
        public BindingList<AGTaskListClass> getClientTaskBindingList()
        {
            BindingList<AGTaskListClass> taskList = new BindingList<AGTaskListClass>();
            try
            {
                // The customer id comes from the logged-in account; a null array from the service
                // means no tasks and yields an empty list.
                TaskConfWithTriggerList[] confs = GetInstance().GetTaskConfListByCid(UserInfoHelper.GetInstance().Account.UserCID);
                if (confs != null)
                {
                    foreach (TaskConfWithTriggerList conf in confs)
                    {
                        taskList.Add(transTaskListClass(conf));
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getClientTaskBindingList()时发生错误！", ex);
            }
            return taskList;
        }

        public bool UpdateTaskConfigStatus(AGTaskListClass tasklist, bool pause)
        {
            try
            {
                // pause true sends status 0 and false sends 1; a reply of 0 or less becomes false,
                // as does any exception.
                return GetInstance().TaskConfStatusChange(transSchedKey(tasklist), pause ? 0 : 1) > 0;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskConfigStatus()时发生错误！", ex);
            }
            return false;
        }

        public bool DeleteTaskConfig(AGTaskListClass tasklist)
        {
            try
            {
                // The task is addressed only by its four key fields, so AppId, GroupId, Cid and
                // TaskName must match what the service stored.
                return GetInstance().DeleteTaskConf(transSchedKey(tasklist)) > 0;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DeleteTaskConfig()时发生错误！", ex);
            }
            return false;
        }

        public bool AddTaskConfig(AGTask task)
        {
            try
            {
                // The task is sent with exactly one trigger, built by transTaskConf.
                return GetInstance().AddTaskConfWithTriggerList(transTaskConf(task)) > 0;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddTaskConfig()时发生错误！", ex);
            }
            return false;
        }

        public bool UpdateTaskConfig(AGTask task)
        {
            try
            {
                // Same one-trigger message as AddTaskConfig, keyed by the same four fields.
                return GetInstance().UpdateTaskConfWithTriggerList(transTaskConf(task)) > 0;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateTaskConfig()时发生错误！", ex);
            }
            return false;
        }

        /// <summary>
        /// 任务各触发器的上次与下次执行；出错时为空列表
        /// </summary>
        public BindingList<AGTaskExcuteResult> CheckTaskResult(AGTask task)
        {
            BindingList<AGTaskExcuteResult> results = new BindingList<AGTaskExcuteResult>();
            try
            {
                // One row per trigger; a null configuration or trigger list gives an empty result.
                // TaskName is taken from the argument, not from the reply.
                TaskConfWithTriggerList conf = GetInstance().GetTaskConfWithTriggerList(transSchedKey(task));
                if (conf != null && conf.triggerlist != null)
                {
                    foreach (TriggerItem trigger in conf.triggerlist)
                    {
                        results.Add(new AGTaskExcuteResult()
                        {
                            TaskName = task.TaskName,
                            ExcuteTime = trigger.PrevFireTime,
                            NextExcuteTime = trigger.NextFireTime,
                            Status = trigger.Status,
                            Description = trigger.Description
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行CheckTaskResult()时发生错误！", ex);
            }
            return results;
        }

        /// <summary>
        /// 任务输入文件的上传地址；出错时返回null
        /// </summary>
        public string GetInputFileUrl()
        {
            try
            {
                // Callers must handle null, which stands for a failed call.
                return GetInstance().GetInputFileUrl();
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetInputFileUrl()时发生错误！", ex);
            }
            return null;
        }

        private SchedKey transSchedKey(AGTask task)
        {
            // GroupId is the integer value of TaskType; this overload and the one below must give
            // the same key for one task, since the service is addressed only by these four fields.
            return new SchedKey() { AppId = task.AppId, GroupId = (int)task.TaskType, Cid = task.Cid, Name = task.TaskName };
        }

        private SchedKey transSchedKey(AGTaskListClass task)
        {
            return new SchedKey() { AppId = task.AppId, GroupId = task.GroupId, Cid = task.Cid, Name = task.TaskName };
        }

        private TaskConfWithTriggerList transTaskConf(AGTask task)
        {
            SchedKey key = transSchedKey(task);
            TaskConfWithTriggerList conf = new TaskConfWithTriggerList();
            conf.TaskConfKey = key;
            conf.InputFileUrl = task.ScopeUrl;
            // Pause maps to 0 and running to 1, the inverse of the check in transTaskListClass.
            conf.Status = task.Pause ? 0 : 1;
            TriggerItem trigger = new TriggerItem();
            trigger.Trkey = key;
            trigger.Type = (int)task.CronType;
            trigger.Cronexp = task.Cronexp;
            // The trigger gets the same status as the task, so a task added paused has a paused
            // trigger.
            trigger.Status = conf.Status;
            // Without a schedule, StartTime and EndTime keep their default values.
            if (task.TaskSchedule != null)
            {
                trigger.StartTime = task.TaskSchedule.StartDate;
                trigger.EndTime = task.TaskSchedule.EndDate;
            }
            conf.triggerlist = new TriggerItem[] { trigger };
            return conf;
        }

        private AGTaskListClass transTaskListClass(TaskConfWithTriggerList conf)
        {
            AGTaskListClass task = new AGTaskListClass();
            if (conf.TaskConfKey != null)
            {
                task.AppId = conf.TaskConfKey.AppId;
                task.GroupId = conf.TaskConfKey.GroupId;
                task.Cid = conf.TaskConfKey.Cid;
                task.TaskName = conf.TaskConfKey.Name;
            }
            // Only 0 counts as paused; any other status, such as 1, shows as running.
            task.Pause = conf.Status == 0;
            task.InputFileUrl = conf.InputFileUrl;
            task.Description = conf.Description;
            // Only the first trigger's times are shown; with no triggers both stay at their
            // defaults.
            if (conf.triggerlist != null && conf.triggerlist.Length > 0)
            {
                task.PrevFireTime = conf.triggerlist[0].PrevFireTime;
                task.NextFireTime = conf.triggerlist[0].NextFireTime;
            }
            return task;
        }

        /// <summary>
        /// 调度服务地址取自设置NorraTor_DDL_TaskConfAndTrigger_TaskConfAndTrigger；以当前用户验证
        /// </summary>
        private NorraTor.DDL.TaskConfAndTrigger.TaskConfAndTrigger GetInstance()
        {
            // A new proxy per call, with user name and password read from the current account each
            // time, so a later login is picked up without rebuilding anything.
            NorraTor.DDL.TaskConfAndTrigger.TaskConfAndTrigger service = new NorraTor.DDL.TaskConfAndTrigger.TaskConfAndTrigger();
            MySoapHeader header = new MySoapHeader();
            header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.Password = UserInfoHelper.GetInstance().Account.AuthHeader.PassWord;
            service.MySoapHeaderValue = header;
            return service;
        }
    }
}
