/*
 * Thin layer over DataReader for automatic task groups, tasks, schedule rules, optimization units
 * with their keywords and creatives, execution records and result files. Every method passes its
 * arguments to the DataReader method of the same name on this instance's reader and returns that
 * result unchanged. Nulls, counts and errors are therefore whatever DataReader produces. The class
 * keeps no state of its own and needs no particular call order.
 */
using System.Collections.Generic;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.RENTETIX;
using NorraTor.Common;

namespace NorraTor.DataController.SEMTool
{
    public class BaseAGTask
    {
        /// <summary>
        /// Created with each BaseAGTask, so all calls on one instance share this reader.
        /// </summary>
        private DataReader dataReader = new DataReader();

        // 获取自动任务组
        public List<AGTaskGroup> GetAGTaskGroupData()
        {
            return dataReader.GetAGTaskGroupData();
        }

        // 插入自动任务
        public string AddTaskInfo(AGTaskInfo agTaskInfo)
        {
            // Returns a string rather than a count, exactly as DataReader gives it.
            return dataReader.AddTaskInfo(agTaskInfo);
        }

        // 插入自动任务组
        public int AddTaskGroup(AGTaskGroup agTaskGroup)
        {
            return dataReader.AddTaskGroup(agTaskGroup);
        }

        // 更新自动任务
        public int UpdateTaskInfo(AGTaskInfo agTaskInfo)
        {
            return dataReader.UpdateTaskInfo(agTaskInfo);
        }

        // 更新自动任务组
        public int UpdateTaskGroup(AGTaskGroup agTaskGroup)
        {
            return dataReader.UpdateTaskGroup(agTaskGroup);
        }

        // 获取账户下所有优化单元
        public AGOptimizing[] GetAllOpt()
        {
            return dataReader.GetAllOpt();
        }

        // 获取推广单元下所有关键词
        public AGDescription[] GetKW(int accid, string plan, string group)
        {
            // Units are found by account id plus plan and group names, unlike GetOptKwData, which
            // takes a single uid.
            return dataReader.GetKW(accid, plan, group);
        }

        // 获取推广单元下所有创意
        public AGDescription[] GetIdea(int accid, string plan, string group)
        {
            return dataReader.GetIdea(accid, plan, group);
        }

        
        // 获取账户下推广计划名
        public AGDescription[] GetPlan(int accid)
        {
            return dataReader.GetPlan(accid);
        }
        // 获取推广计划下推广组名
        public AGDescription[] GetGroup(int accid, string plan)
        {
            return dataReader.GetGroup(accid, plan);
        }
        // 获取优化单元下所有关键词
        public List<AGDescription> GetOptKwData(int uid)
        {
            return dataReader.GetOptKwData(uid);
        }

        // 获取优化单元下所有创意
        public List<AGDescription> GetOptIdeaData(int uid)
        {
            return dataReader.GetOptIdeaData(uid);
        }

        // 插入自动团定时规则
        public int AddTaskScheduleConfig(AGTaskScheduleConfig agTaskScheduleConfig)
        {
            return dataReader.AddTaskScheduleConfig(agTaskScheduleConfig);
        }

        // 更新自动团定时规则
        public int UpdateTaskScheduleConfig(AGTaskScheduleConfig agTaskScheduleConfig)
        {
            return dataReader.UpdateTaskScheduleConfig(agTaskScheduleConfig);
        }

        // 删除自动团定时规则
        public int DelTaskScheduleConfig(int id)
        {
            return dataReader.DelTaskScheduleConfig(id);
        }

        // 获取执行记录
        public List<AGTaskResult> GetAGTaskResultData(string taskID)
        {
            return dataReader.GetAGTaskResultData(taskID);
        }

        /// <summary>
        ///  获取执行结果文件内容
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns>文件的二进制数组</returns>
        public byte[] ReadRusultFileData(string fileName)
        {
            // The bytes come straight from DataReader and are not decoded or cached here.
            return dataReader.ReadRusultFileData(fileName);
        }

        // 暂停与开启自动任务组
        public int UpdateTaskGroupPause(int id, int pause)
        {
            return dataReader.UpdateTaskGroupPause(id, pause);
        }

        // 删除自动任务组
        public int DelTaskGroup(int id, string taskIDs)
        {
            // Both the group id and a string of task ids are passed on; DataReader defines the
            // format of that string.
            return dataReader.DelTaskGroup(id, taskIDs);
        }

        // 查看自动任务详细信息
        public AGTaskInfo GetAllTaskInfoData(string taskID)
        {
            return dataReader.GetAllTaskInfoData(taskID);
        }
    }
}
