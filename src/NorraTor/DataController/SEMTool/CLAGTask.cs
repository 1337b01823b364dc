/*
 * Persists SEM task state as XML in two separate ways. CLAGTask holds one AGTaskGroup and one
 * AGTaskInfo and writes them as a nested AllTaskGroup document to a fixed drive-D path named by
 * FileName. It reads such a document back into fresh group and info objects, filling the group
 * first because the info copies the group's CID and each schedule entry copies the info's TaskID.
 * AGTasks keeps one CLRankTask per user ID and round-trips each user's task rows, keyword lists,
 * search-type lists, settings and result rows through a RankTaskRoot file under the application's
 * data path. Both classes find their root element by namespace URI, which works because each root
 * is created with its own name as its namespace.
 */
using System;
using System.Text;
using System.Collections.Generic;

using System.Xml;

using CustomerReportWebServiceV3.entity;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// Converts one task group and one task info to and from a single XML file, using the same
    /// XmlDocument instance for saving and loading.
    /// </summary>
    class CLAGTask
    {
        /// <summary>
        /// Every save and load reuses this document: SaveAGTaskToXml empties it first, and
        /// GetAGTaskFromXml replaces its contents through Load.
        /// </summary>
        XmlDocument _agTaskXml = null;
        /// <summary>
        /// Holds only a file name; save and load both prefix it with the root of drive D, and an
        /// empty value makes both return without doing anything.
        /// </summary>
        String filename = string.Empty;

        /// <summary>
        /// SaveAGTaskToXml writes this only when it is non-null, and GetAGTaskFromXml replaces it
        /// with a new object once the root element is found.
        /// </summary>
        AGTaskGroup taskgroup = null;
        /// <summary>
        /// This is written only when taskgroup is also non-null, because its element nests inside
        /// the group's element.
        /// </summary>
        AGTaskInfo taskinfo = null;

        public CLAGTask()
        {
            _agTaskXml = new XmlDocument();
        }

        public AGTaskGroup AGtaskgroup
        {
            get
            {
                return taskgroup;
            }
            set
            {
                taskgroup = value;
            }
        }

        public AGTaskInfo AGtaskinfo
        {
            get
            {
                return taskinfo;
            }
            set
            {
                taskinfo = value;
            }
        }

        public String FileName
        {
            set
            {
                filename = value;
            }
            get
            {
                return filename;
            }
        }

        /// <summary>
        /// Rebuilds the whole document from taskgroup and taskinfo and overwrites the file. The
        /// layout is AllTaskGroup &gt; AGTaskGroup &gt; AllTaskInfo &gt; AGTaskInfo, with AllDetail
        /// and AllTaskScheduleConfig inside the info element. With no group, only the root is
        /// written; with a group but no info, AllTaskInfo is left empty.
        /// </summary>
        public void SaveAGTaskToXml()
        {
            if (string.IsNullOrEmpty(filename))
                return;
           
           // Create the document.
            _agTaskXml.RemoveAll();
            // The declaration has to be the document's first child, which holds because RemoveAll
            // has just emptied the reused document.
            XmlNode docNode = _agTaskXml.CreateNode(XmlNodeType.XmlDeclaration, "xml", string.Empty);
            ((XmlDeclaration)docNode).Standalone = "yes";
            ((XmlDeclaration)docNode).Encoding = "utf-8";
            _agTaskXml.AppendChild(docNode);

            // Passing the name as the namespace URI gives the root xmlns="AllTaskGroup", which is
            // what GetXmlElementByID matches on when the file is read back; the child elements
            // made with CreateElement have no namespace.
            XmlElement eltAllTaskGroup = (XmlElement)_agTaskXml.CreateNode(XmlNodeType.Element, "AllTaskGroup", "AllTaskGroup");
            _agTaskXml.AppendChild(eltAllTaskGroup);

            XmlElement eltTaskGroup = null;
            XmlElement eltTaskInfo = null;

            if(taskgroup!=null)
            {
                eltTaskGroup = _agTaskXml.CreateElement("AGTaskGroup");
                eltTaskGroup.SetAttribute("ID", taskgroup.ID.ToString());
                eltTaskGroup.SetAttribute("CID", taskgroup.CID.ToString());
                eltTaskGroup.SetAttribute("TaskIDs", taskgroup.TaskIDs);
                // TaskName is written as an empty string, so a reload sets taskgroup.TaskName to
                // empty whatever it held before saving.
                eltTaskGroup.SetAttribute("TaskName", "");
                eltTaskGroup.SetAttribute("Pause", taskgroup.Pause.ToString());
                eltTaskGroup.SetAttribute("OprType", taskgroup.OprType.ToString());
                // DateTime.ToString formats with the current culture, as does the
                // DateTime.TryParse in getAGTaskGroupFromXml, so the value reads back when both
                // run under the same culture.
                eltTaskGroup.SetAttribute("BeginTime", taskgroup.BeginTime.ToString());
                eltTaskGroup.SetAttribute("EndTime", taskgroup.EndTime.ToString());
                eltAllTaskGroup.AppendChild(eltTaskGroup);

                XmlElement eltAllTaskInfo = _agTaskXml.CreateElement("AllTaskInfo");
                eltTaskGroup.AppendChild(eltAllTaskInfo);

                if (taskinfo != null)
                {
                    eltTaskInfo = _agTaskXml.CreateElement("AGTaskInfo");
                    eltTaskInfo.SetAttribute("TaskID", taskinfo.TaskID);
                    eltTaskInfo.SetAttribute("TaskName", taskinfo.TaskName);
                    eltTaskInfo.SetAttribute("Status", taskinfo.Status);
                    eltTaskInfo.SetAttribute("TaskType", taskinfo.TaskType);
                    eltTaskInfo.SetAttribute("Pause", taskinfo.Pause.ToString());
                    eltAllTaskInfo.AppendChild(eltTaskInfo);

                    // Both helpers read taskinfo directly rather than taking it as an argument,
                    // and each appends its own container element under the info element.
                    setAGTaskInfoDetailXmlNode(eltTaskInfo);

                    setAGTaskScheduleConfigXmlNode(eltTaskInfo);
                }
           
                
            }

            // File.Delete does not throw when the file is missing, so the first save works too;
            // Save then writes the freshly built document.
            System.IO.File.Delete("d:\\" + filename);
            _agTaskXml.Save("d:\\" + filename);
        }

        /// <summary>
        /// Writes each taskinfo.Detail row as a Detail element whose attributes depend on the row
        /// length. Six entries give accname, des3 to des5, matchType and Ukey; eight entries put
        /// ideaID first and use des6 and des7 in place of matchType. Any other length yields a
        /// Detail element with no attributes. Detail must not be null.
        /// </summary>
        private void setAGTaskInfoDetailXmlNode(XmlElement eltiAGTaskInfo)
        {
            XmlElement eltDetail = null;

            XmlElement eltAllTaskDetail = _agTaskXml.CreateElement("AllDetail");
            eltiAGTaskInfo.AppendChild(eltAllTaskDetail);

            for (int i = 0; i < taskinfo.Detail.Count; ++i)
            {
                string[] detail = taskinfo.Detail[i];
                eltDetail = _agTaskXml.CreateElement("Detail");
                

                // Row length alone picks the layout; for example {"a","b","c","d","e","k"} becomes
                // accname="a", des3="b", des4="c", des5="d", matchType="e", Ukey="k".
                if (detail.Length == 6)
                {
                    eltDetail.SetAttribute("accname", detail[0]);
                    eltDetail.SetAttribute("des3", detail[1]);
                    eltDetail.SetAttribute("des4", detail[2]);
                    eltDetail.SetAttribute("des5", detail[3]);
                    eltDetail.SetAttribute("matchType", detail[4]);
                    eltDetail.SetAttribute("Ukey", detail[5]);
                }
                else if(detail.Length == 8)
                {
                    eltDetail.SetAttribute("ideaID", detail[0]);
                    eltDetail.SetAttribute("accname", detail[1]);
                    eltDetail.SetAttribute("des3", detail[2]);
                    eltDetail.SetAttribute("des4", detail[3]);
                    eltDetail.SetAttribute("des5", detail[4]);
                    eltDetail.SetAttribute("des6", detail[5]);
                    eltDetail.SetAttribute("des7", detail[6]);
                    eltDetail.SetAttribute("Ukey", detail[7]);
                }

                eltAllTaskDetail.AppendChild(eltDetail);
            }
        }

        /// <summary>
        /// Writes one AGTaskScheduleConfig element per entry of taskinfo.AllTaskTime, and a null
        /// list leaves the container empty. TaskID is not written, because loading copies it from
        /// the enclosing info.
        /// </summary>
        private void setAGTaskScheduleConfigXmlNode(XmlElement eltiAGTaskInfo)
        {
            XmlElement eltScheduleConfig = null;

            XmlElement eltAllTaskScheduleConfig = _agTaskXml.CreateElement("AllTaskScheduleConfig");
            eltiAGTaskInfo.AppendChild(eltAllTaskScheduleConfig);

            if (taskinfo.AllTaskTime != null)
            {
                for (int i = 0; i < taskinfo.AllTaskTime.Count; ++i)
                {
                    AGTaskScheduleConfig scheduleConfig = taskinfo.AllTaskTime[i];
                    eltScheduleConfig = _agTaskXml.CreateElement("AGTaskScheduleConfig");

                    eltScheduleConfig.SetAttribute("ID", scheduleConfig.ID.ToString());
                    // Dates are written in current-culture ToString form and parsed back with
                    // DateTime.TryParse in getAGTaskScheduleConfig.
                    eltScheduleConfig.SetAttribute("OneTimeBeginDate", scheduleConfig.OneTimeBeginDate.ToString());
                    eltScheduleConfig.SetAttribute("OneTimeEndDate", scheduleConfig.OneTimeEndDate.ToString());
                    eltScheduleConfig.SetAttribute("RecurringDate", scheduleConfig.RecurringDate);
                    eltScheduleConfig.SetAttribute("RecurringTimeLevel", scheduleConfig.RecurringTimeLevel);
                    eltScheduleConfig.SetAttribute("RunType", scheduleConfig.RunType);
                    eltScheduleConfig.SetAttribute("TaskBegin", scheduleConfig.TaskBegin);
                    eltScheduleConfig.SetAttribute("TaskEnd", scheduleConfig.TaskEnd);

                    eltAllTaskScheduleConfig.AppendChild(eltScheduleConfig);

                }
            }
           
            
        }

        /// <summary>
        /// Rebuilds one detail row from a Detail element, reversing setAGTaskInfoDetailXmlNode, and
        /// appends it to detailList. The array is sized by attribute count: 6 or 8 attributes
        /// restore the saved layout, an element with no attributes gives an empty array, and any
        /// other count gives an array of nulls of that length.
        /// </summary>
        private void getAGTaskInfoDetail(XmlNode eltiDetail, List<string[]> detailList)
        {
            int k = eltiDetail.Attributes.Count;
            string[] detail = new string[k];
            if (eltiDetail.Attributes.Count == 6)
            {
                detail[0] = eltiDetail.Attributes["accname"].Value;
                detail[1] = eltiDetail.Attributes["des3"].Value;
                detail[2] = eltiDetail.Attributes["des4"].Value;
                detail[3] = eltiDetail.Attributes["des5"].Value;
                detail[4] = eltiDetail.Attributes["matchType"].Value;
                detail[5] = eltiDetail.Attributes["Ukey"].Value;
            }
            else if (eltiDetail.Attributes.Count == 8)
            {
                detail[0] = eltiDetail.Attributes["ideaID"].Value;
                detail[1] = eltiDetail.Attributes["accname"].Value;
                detail[2] = eltiDetail.Attributes["des3"].Value;
                detail[3] = eltiDetail.Attributes["des4"].Value;
                detail[4] = eltiDetail.Attributes["des5"].Value;
                detail[5] = eltiDetail.Attributes["des6"].Value;
                detail[6] = eltiDetail.Attributes["des7"].Value;
                detail[7] = eltiDetail.Attributes["Ukey"].Value;
            }

            detailList.Add(detail);
        }

        /// <summary>
        /// Builds one schedule entry from an element. An ID or date that fails to parse leaves that
        /// field at the new object's default; the string attributes are required, and a missing one
        /// throws on .Value.
        /// </summary>
        private void getAGTaskScheduleConfig(XmlNode eltiAGTaskScheduleConfig, List<AGTaskScheduleConfig> agTaskScheduleConfigList)
        {
            int iTemp = -1;
            DateTime dtTemp = DateTime.Now;

            AGTaskScheduleConfig scheduleConfig = new AGTaskScheduleConfig();
            if (int.TryParse(eltiAGTaskScheduleConfig.Attributes["ID"].Value, out iTemp))
            {
                scheduleConfig.ID = iTemp;
            }
            if (DateTime.TryParse(eltiAGTaskScheduleConfig.Attributes["OneTimeBeginDate"].Value, out dtTemp))
            {
                scheduleConfig.OneTimeBeginDate = dtTemp;
            }
            if (DateTime.TryParse(eltiAGTaskScheduleConfig.Attributes["OneTimeEndDate"].Value, out dtTemp))
            {
                scheduleConfig.OneTimeEndDate = dtTemp;
            }
            scheduleConfig.RecurringDate = eltiAGTaskScheduleConfig.Attributes["RecurringDate"].Value;
            scheduleConfig.RecurringTimeLevel = eltiAGTaskScheduleConfig.Attributes["RecurringTimeLevel"].Value;
            scheduleConfig.RunType = eltiAGTaskScheduleConfig.Attributes["RunType"].Value;
            scheduleConfig.TaskBegin = eltiAGTaskScheduleConfig.Attributes["TaskBegin"].Value;
            scheduleConfig.TaskEnd = eltiAGTaskScheduleConfig.Attributes["TaskEnd"].Value;
            // This relies on getAGTaskInfoFromXml having set taskinfo.TaskID before it reads the
            // child elements.
            scheduleConfig.TaskID = taskinfo.TaskID;

            agTaskScheduleConfigList.Add(scheduleConfig);
        }

        /// <summary>
        /// Fills the existing taskgroup object in place, so GetAGTaskFromXml must create it first.
        /// Numeric and date fields keep their previous values when parsing fails; a missing
        /// attribute throws on .Value.
        /// </summary>
        private void getAGTaskGroupFromXml(XmlNode eltTaskGroup)
        {
            int iTemp = -1;
            DateTime dtTemp = DateTime.Now;
            if (int.TryParse(eltTaskGroup.Attributes["ID"].Value, out iTemp))
            {
                taskgroup.ID = iTemp;
            }
            if (int.TryParse(eltTaskGroup.Attributes["CID"].Value, out iTemp))
            {
                taskgroup.CID  = iTemp;
            }
            if (int.TryParse(eltTaskGroup.Attributes["Pause"].Value, out iTemp))
            {
                taskgroup.Pause = iTemp;
            }
            if (int.TryParse(eltTaskGroup.Attributes["OprType"].Value, out iTemp))
            {
               taskgroup.OprType = iTemp;
            }
            if (DateTime.TryParse(eltTaskGroup.Attributes["BeginTime"].Value, out dtTemp))
            {
                taskgroup.BeginTime = dtTemp;
            }
            if (DateTime.TryParse(eltTaskGroup.Attributes["EndTime"].Value, out dtTemp))
            {
                taskgroup.EndTime = dtTemp;
            }

            taskgroup.TaskIDs = eltTaskGroup.Attributes["TaskIDs"].Value;
            taskgroup.TaskName = eltTaskGroup.Attributes["TaskName"].Value;
        }

        /// <summary>
        /// Reads each AGTaskInfo child of an AllTaskInfo element into the single taskinfo object,
        /// so when there are several children the last one wins. Element names are compared
        /// case-insensitively. The group must be loaded first, because CID is copied from it.
        /// </summary>
        public void getAGTaskInfoFromXml(XmlNode eltiTaskInfo)
        {
            XmlNode eltDetail = null;
            XmlNode tempNode = null;

            DateTime dtTemp = DateTime.Now;
            int iTemp = -1;

            for (int j = 0; j < eltiTaskInfo.ChildNodes.Count; j++)
            {
                tempNode = eltiTaskInfo.ChildNodes[j];
                if (tempNode.Name.ToUpper() == "AGTaskInfo".ToUpper())
                {
                    taskinfo.CID = taskgroup.CID;
                    taskinfo.TaskID = tempNode.Attributes["TaskID"].Value;
                    taskinfo.TaskName = tempNode.Attributes["TaskName"].Value;
                    taskinfo.Status = tempNode.Attributes["Status"].Value;
                    taskinfo.TaskType = tempNode.Attributes["TaskType"].Value;
                    if (int.TryParse(tempNode.Attributes["Pause"].Value, out iTemp))
                    {
                        taskinfo.Pause = iTemp;
                    }
                    

                    XmlNodeList xmlnodelist = tempNode.ChildNodes;

                    // Fresh lists are built for each info element and assigned only after all its
                    // children are read, so Detail and AllTaskTime are replaced rather than
                    // appended to.
                    List<AGTaskScheduleConfig> agTaskScheduleConfigL = new List<AGTaskScheduleConfig>();
                    List<string[]> detailL = new List<string[]>();

                    for (int k = 0; k < xmlnodelist.Count; k++)
                    {
                        eltDetail = xmlnodelist[k];
                        if(eltDetail.Name.ToUpper()=="AllDetail".ToUpper())
                        {
                            XmlNode node = null;
                            for (int l = 0; l < eltDetail.ChildNodes.Count; l++)
                            {
                                node = eltDetail.ChildNodes[l];
                                if (node.Name.ToUpper() == "Detail".ToUpper())
                                {
                                    getAGTaskInfoDetail(node, detailL);
                                }
                            }
                        }
                        else if(eltDetail.Name.ToUpper()=="AllTaskScheduleConfig".ToUpper())
                        {
                            XmlNode node = null;
                            for (int l = 0; l < eltDetail.ChildNodes.Count; l++)
                            {
                                node = eltDetail.ChildNodes[l];
                                if (node.Name.ToUpper() == "AGTaskScheduleConfig".ToUpper())
                                {
                                    getAGTaskScheduleConfig(node, agTaskScheduleConfigL);
                                }
                            }
                        }
                    }

                    taskinfo.Detail = detailL;
                    taskinfo.AllTaskTime = agTaskScheduleConfigL;
                }
            }
        }

        /// <summary>
        /// Loads the file into the shared document and fills new taskgroup and taskinfo objects
        /// from the root element in the AllTaskGroup namespace. Each AGTaskGroup child overwrites
        /// the same pair of objects. Load throws if the file does not exist.
        /// </summary>
        public void GetAGTaskFromXml()
        {
            if (string.IsNullOrEmpty(filename))
                return;

            String appdir = System.IO.Path.GetTempPath();
            

            if (_agTaskXml == null)
                return;
            // With no resolver set, Load does not fetch external DTDs or entities that the file
            // refers to.
            _agTaskXml.XmlResolver = null;
            _agTaskXml.Load("d:\\" + filename);

            // A file whose root lacks the "AllTaskGroup" namespace causes a return before the
            // objects below are replaced, so the previous taskgroup and taskinfo stay as they
            // were.
            XmlElement eltAllTaskGroup = GetXmlElementByID("AllTaskGroup");
            if (eltAllTaskGroup == null)
                return;

            XmlNode eltTaskGroup = null;
            XmlNode eltTaskInfo = null;
            XmlNodeList xmlnodelist = eltAllTaskGroup.ChildNodes;

            // New objects are needed because the helper methods write into existing instances
            // rather than creating them.
            taskgroup = new AGTaskGroup();
            taskinfo = new AGTaskInfo();

            for (int i = 0; i < xmlnodelist.Count; i++)
            {
                eltTaskGroup = xmlnodelist[i];

                if (eltTaskGroup.Name.ToUpper() == "AGTaskGroup".ToUpper())
                {
                    getAGTaskGroupFromXml(eltTaskGroup);

                    XmlNodeList xmlnodelist2 = eltTaskGroup.ChildNodes;
                    for (int j = 0; j < xmlnodelist2.Count; j++)
                    {
                        eltTaskInfo = xmlnodelist2[j];
                        if (eltTaskInfo.Name.ToUpper() == "AllTaskInfo".ToUpper())
                        {
                            getAGTaskInfoFromXml(eltTaskInfo);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Calls GetElementsByTagName with "*" as the local name and the argument as the namespace
        /// URI, so it returns the first element in document order whose namespace equals ID, or
        /// null if there is none.
        /// </summary>
        private XmlElement GetXmlElementByID(string ID)
        {
            XmlNodeList Nodes = _agTaskXml.GetElementsByTagName("*", ID);
            if (Nodes != null && Nodes.Count > 0)
            {
                if (Nodes[0].NodeType == XmlNodeType.Element)
                    return Nodes[0] as XmlElement;
            }
            return null;
        }
    }


    #region AGTasks Class
    /// <summary>
    /// Holds rank tasks per user, keyed by user ID, and saves or loads all of them through one XML
    /// file under the application's data path.
    /// </summary>
    public class AGTasks
    {
        /// <summary>
        /// InitRankTask replaces this dictionary wholesale, so a dictionary obtained earlier from
        /// AllTasks no longer reflects the loaded state.
        /// </summary>
        Dictionary<string, CLRankTask> _allTasks = null;

        public AGTasks()
        {
            _allTasks = new Dictionary<string, CLRankTask>();
        }

        ///<summary>
        ///
        ///所有任务类
        ///
        ///</summary>
        public Dictionary<string, CLRankTask> AllTasks
        {
            get { return _allTasks; }
        }

        ///<summary>
        ///
        ///初始化任务
        ///
        ///</summary>
        public void InitRankTask()
        {
            // Starts from an empty dictionary holding only the current user's entry, so that user
            // is present even when no file exists.
            _allTasks = new Dictionary<string, CLRankTask>();
            _allTasks.Add(NorraTor.Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID, new CLRankTask());
            if (!System.IO.File.Exists(NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + " \\LogFile\\RankTask\\" + NorraTor.Common.Function.GetAGRankTaskFileName()))
            {
                return;
            }
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.XmlResolver = null;
            // This is the same path as the Exists check and as SaveRankTask2File, so the file that
            // was saved is the one reloaded.
            xDoc.Load(NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + " \\LogFile\\RankTask\\" + NorraTor.Common.Function.GetAGRankTaskFileName());
            // Looks up the root by namespace URI, matching the "RankTaskRoot" namespace that
            // SaveRankTask2File gives the root element.
            System.Xml.XmlElement eltAllTask = getXmlElementByID(xDoc, "RankTaskRoot");
            for (int i = 0; i < eltAllTask.ChildNodes.Count; i++)
            {
                System.Xml.XmlElement eltUser = eltAllTask.ChildNodes[i] as System.Xml.XmlElement;
                string strUserID = eltUser.GetAttribute("userID");
                // A user in the file who is already present, such as the current user, shares the
                // existing entry instead of causing a duplicate key.
                if (!_allTasks.ContainsKey(strUserID))
                {
                    _allTasks.Add(strUserID, new CLRankTask());
                }
                foreach (System.Xml.XmlNode nd1 in eltUser.ChildNodes)
                {
                    System.Xml.XmlElement elt1 = nd1 as System.Xml.XmlElement;
                    // int.Parse throws on a missing or non-numeric ID, which aborts the rest of
                    // the load.
                    int iTaskId = int.Parse(elt1.GetAttribute("ID"));
                    // A task ID that already holds data or settings for this user is skipped
                    // entirely: no second row is added and its child elements are not read.
                    if (_allTasks[strUserID].AllRankTaskData.ContainsKey(iTaskId))
                    {
                    }
                    else
                    {
                        if (_allTasks[strUserID].AllRankTaskSettings.ContainsKey(iTaskId))
                        {
                            continue;
                        }
                        System.Data.DataRow drTask = _allTasks[strUserID].AllRankTask.NewRow();
                        drTask["ID"] = iTaskId;
                        drTask["TaskName"] = elt1.GetAttribute("TaskName");
                        string strStatue = elt1.GetAttribute("Status");
                        // A task saved with status 运行中 (running) is reloaded as 未开始 (not started);
                        // every other status is kept as saved.
                        if (strStatue == "运行中")
                        {
                            strStatue = "未开始";
                        }
                        drTask["Status"] = strStatue;
                        drTask["TaskResult"] = elt1.GetAttribute("TaskResult");
                        drTask["pause"] = elt1.GetAttribute("pause");
                        drTask["cancel"] = elt1.GetAttribute("cancel");
                        drTask["TaskTimeLevel"] = elt1.GetAttribute("TaskTimeLevel");
                        drTask["TaskDay"] = elt1.GetAttribute("TaskDay");
                        drTask["TaskHour"] = elt1.GetAttribute("TaskHour");
                        // These two columns get fixed labels, 删除 (delete) and 详细信息 (details),
                        // because addXmlTaskNode does not save them.
                        drTask["dellete"] = "删除";
                        drTask["detail"] = "详细信息";

                        _allTasks[strUserID].AllRankTask.Rows.Add(drTask);

                        foreach (System.Xml.XmlNode nd2 in nd1.ChildNodes)
                        {
                            System.Xml.XmlElement elt2 = nd2 as System.Xml.XmlElement;

                            if (elt2.Name.ToUpper() == "RankTaskDatas".ToUpper())
                            {
                                // A missing seTypeList attribute defaults to the single type 1; a
                                // present one goes through getSeTypeList, so "1|3" becomes [1, 3].
                                if (elt2.HasAttribute("seTypeList"))
                                {
                                    _allTasks[strUserID].SeTypeList.Add(iTaskId, getSeTypeList(elt2.Attributes["seTypeList"].Value.ToString()));
                                }
                                else
                                {
                                    List<int> seTypeList = new List<int>();
                                    seTypeList.Add(1);
                                    _allTasks[strUserID].SeTypeList.Add(iTaskId, seTypeList);
                                }
                                List<Entity.AGSEMTool> agSEMToolList = new List<Entity.AGSEMTool>();

                                // Each child's Data attribute becomes the KeyWord of one new
                                // AGSEMTool, kept in file order.
                                foreach (System.Xml.XmlNode nd3 in elt2.ChildNodes)
                                {
                                    NorraTor.Entity.AGSEMTool ast = new Entity.AGSEMTool();
                                    initCompetitorSEMTool(ast);
                                    ast.KeyWord = nd3.Attributes["Data"].Value;
                                    agSEMToolList.Add(ast);
                                }
                                _allTasks[strUserID].AllRankTaskData.Add(iTaskId, agSEMToolList);

                            }
                            else if (elt2.Name.ToUpper() == "RankTaskResults".ToUpper())
                            {
                                foreach (System.Xml.XmlNode nd3 in elt2.ChildNodes)
                                {
                                    // Each result line is split on '|' and added as a row,
                                    // reversing addXmlTaskResultNode; for example "7|abc|2" fills
                                    // the first three columns with "7", "abc" and "2". Values are
                                    // joined without escaping, so the round trip holds only while
                                    // no value contains '|'.
                                    string[] strArr = nd3.Attributes["Data"].Value.Split('|');
                                    _allTasks[strUserID].AllRankTaskResult.Rows.Add(strArr);
                                }
                            }
                            else if (elt2.Name.ToUpper() == "Settings".ToUpper())
                            {
                                NorraTor.Entity.SEMSettings settings = new Entity.SEMSettings();
                                settings.CorpSite = elt2.GetAttribute("corpsite");
                                settings.CompetitorSite = elt2.GetAttribute("competitorsite");
                                // int.Parse throws when checkpageno, ruleno, Rule_apppage or Agent
                                // is missing or non-numeric.
                                settings.CheckPageNO = int.Parse(elt2.GetAttribute("checkpageno"));
                                // addSettingsNode writes booleans with bool.ToString as "True" or
                                // "False", so lowercasing, trimming and comparing with "true"
                                // reads them back; any other text reads as false.
                                settings.LeftOnly = elt2.GetAttribute("leftonly").ToLower().Trim() == "true";
                                settings.IgnoreLeft = elt2.GetAttribute("ignoreleft").ToLower().Trim() == "true";
                                settings.RuleNO = int.Parse(elt2.GetAttribute("ruleno"));
                                settings.Rule_apppage = int.Parse(elt2.GetAttribute("Rule_apppage"));
                                settings.Agent = int.Parse(elt2.GetAttribute("Agent"));
                                settings.AgentName = elt2.GetAttribute("AgentName");

                                _allTasks[strUserID].AllRankTaskSettings.Add(iTaskId, settings);
                            }
                        }
                    }

                }
            }
        }

        private void initCompetitorSEMTool(NorraTor.Entity.AGSEMTool oneAGSEMTool)
        {

        }

        ///<summary>
        ///保存任务到文件
        ///</summary>
        public void SaveRankTask2File()
        {
            ///创建xml文件

            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();

            // Rebuilds the whole file from memory on each call, as RankTaskRoot > one User per
            // dictionary key > one RankTask per row, and overwrites the file at the path
            // InitRankTask reads.
            System.Xml.XmlDeclaration docNode = (System.Xml.XmlDeclaration)xDoc.CreateNode(System.Xml.XmlNodeType.XmlDeclaration, "xml", string.Empty);
            docNode.Standalone = "yes";
            docNode.Encoding = "utf-8";
            xDoc.AppendChild(docNode);

            // The name doubles as the namespace URI so that getXmlElementByID can find the root on
            // reload.
            System.Xml.XmlElement eltAllTask = (System.Xml.XmlElement)xDoc.CreateNode(System.Xml.XmlNodeType.Element, "RankTaskRoot", "RankTaskRoot");
            xDoc.AppendChild(eltAllTask);

            System.Xml.XmlElement eltUser;
            foreach (string strUserID in _allTasks.Keys)
            {
                eltUser = xDoc.CreateElement("User");
                eltUser.SetAttribute("userID", strUserID);
                eltAllTask.AppendChild(eltUser);

                System.Xml.XmlElement eltTask;
                int iTaskId;
                System.Data.DataRow[] drs;

                // Every row gets a RankTask element, but data, settings and results are nested
                // only when the task has both keyword data and settings; a row lacking either
                // reloads as a bare row. Such a task also needs an entry in SeTypeList.
                foreach (System.Data.DataRow dr in _allTasks[strUserID].AllRankTask.Rows)
                {
                    eltTask = addXmlTaskNode(xDoc, eltUser, dr);
                    iTaskId = int.Parse(dr["ID"].ToString());
                    if (_allTasks[strUserID].AllRankTaskData.ContainsKey(iTaskId) && _allTasks[strUserID].AllRankTaskSettings.ContainsKey(iTaskId))
                    {
                        addXmlTaskDataNode(xDoc, eltTask, _allTasks[strUserID].AllRankTaskData[iTaskId], _allTasks[strUserID].SeTypeList[iTaskId]);
                        addSettingsNode(xDoc, eltTask, _allTasks[strUserID].AllRankTaskSettings[iTaskId]);

                        // DataTable.Select with a filter such as "ID=12" picks this task's rows
                        // out of the user's shared result table.
                        drs = _allTasks[strUserID].AllRankTaskResult.Select("ID=" + dr["ID"].ToString());
                        if (drs != null && drs.Length > 0)
                        {
                            addXmlTaskResultNode(xDoc, eltTask, drs);
                        }
                    }
                }
            }
            xDoc.Save(NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + " \\LogFile\\RankTask\\" + NorraTor.Common.Function.GetAGRankTaskFileName());
        }
        // 获取指定ID的节点


        private System.Xml.XmlElement getXmlElementByID(System.Xml.XmlDocument docXML, string ID)
        {
            // Returns the first element whose namespace URI equals ID, or null, matching the
            // lookup used by CLAGTask.
            System.Xml.XmlNodeList Nodes = docXML.GetElementsByTagName("*", ID);
            if (Nodes != null && Nodes.Count > 0)
            {
                if (Nodes[0].NodeType == System.Xml.XmlNodeType.Element)
                    return Nodes[0] as System.Xml.XmlElement;
            }
            return null;
        }

        //添加任务Task子节点


        private System.Xml.XmlElement addXmlTaskNode(System.Xml.XmlDocument docXML, System.Xml.XmlElement eltUser, System.Data.DataRow taskRow)
        {
            // Writes the row's identity, state and scheduling columns as attributes; the dellete
            // and detail columns are not saved, and InitRankTask refills them with fixed labels.
            System.Xml.XmlElement eltTask = docXML.CreateElement("RankTask");

            eltTask.SetAttribute("ID", taskRow["ID"].ToString());
            eltTask.SetAttribute("TaskName", taskRow["TaskName"].ToString());
            eltTask.SetAttribute("Status", taskRow["Status"].ToString());
            eltTask.SetAttribute("TaskResult", taskRow["TaskResult"].ToString());
            eltTask.SetAttribute("pause", taskRow["pause"].ToString());
            eltTask.SetAttribute("pause", taskRow["pause"].ToString());
            eltTask.SetAttribute("cancel", taskRow["cancel"].ToString());
            eltTask.SetAttribute("TaskTimeLevel", taskRow["TaskTimeLevel"].ToString());
            eltTask.SetAttribute("TaskDay", taskRow["TaskDay"].ToString());
            eltTask.SetAttribute("TaskHour", taskRow["TaskHour"].ToString());

            eltUser.AppendChild(eltTask);

            return eltTask;
        }

        //添加Task数据节点


        private void addXmlTaskDataNode(System.Xml.XmlDocument docXML, System.Xml.XmlElement eltTask, List<Entity.AGSEMTool> agSEMToolList, List<int> seTypeList)
        {
            // DTSchema is always "keyword" and is not read back by InitRankTask. Each keyword
            // becomes one RankTaskData element that carries the value in Data.
            System.Xml.XmlElement eltTaskDatas = docXML.CreateElement("RankTaskDatas");
            string dtSchema = "keyword";

            eltTaskDatas.SetAttribute("DTSchema", dtSchema);
            eltTaskDatas.SetAttribute("seTypeList", seTypeListString(seTypeList));
            eltTask.AppendChild(eltTaskDatas);


            System.Xml.XmlElement eltTaskData;
            foreach (Entity.AGSEMTool ast in agSEMToolList)
            {
                eltTaskData = docXML.CreateElement("RankTaskData");
                string strData = ast.KeyWord;
                eltTaskData.SetAttribute("Data", strData);
                eltTaskDatas.AppendChild(eltTaskData);
            }
        }

        /// <summary>
        /// Joins the values with '|' and trims the trailing separator, so [1, 3] gives "1|3" and an
        /// empty list gives an empty string.
        /// </summary>
        private string seTypeListString(List<int> seTypeList)
        {
            string str = string.Empty;
            for (int i = 0; i < seTypeList.Count; i++)
            {
                str += seTypeList[i].ToString() + "|";
            }
            return str.TrimEnd('|');
        }

        /// <summary>
        /// Reverses seTypeListString but drops any piece that is not an integer, so "1|x|3" yields
        /// [1, 3] and an empty attribute yields an empty list.
        /// </summary>
        private List<int> getSeTypeList(string str)
        {
            List<int> reList = new List<int>();
            string[] arrStr = str.Split('|');
            if (arrStr != null)
            {
                for (int i = 0; i < arrStr.Length; i++)
                {
                    int iTemp = -1; ;
                    if (int.TryParse(arrStr[i], out iTemp))
                    {
                        reList.Add(iTemp);
                    }
                }
            }
            return reList;
        }


        //添加TaskResult节点

        private void addXmlTaskResultNode(System.Xml.XmlDocument docXML, System.Xml.XmlElement eltTask, System.Data.DataRow[] drs)
        {
            // Each result row becomes one RankTaskResult element whose Data joins every column
            // value of the row's table with '|', in column order.
            System.Xml.XmlElement eltTaskResults = docXML.CreateElement("RankTaskResults");


            eltTask.AppendChild(eltTaskResults);


            System.Xml.XmlElement eltTaskResult;
            string strLine;
            foreach (System.Data.DataRow dr in drs)
            {
                eltTaskResult = docXML.CreateElement("RankTaskResult");
                strLine = string.Empty;
                foreach (System.Data.DataColumn dc in dr.Table.Columns)
                {
                    strLine += dr[dc.ColumnName].ToString() + "|";
                }
                // Removes the trailing '|'; with columns ID and Rank holding 12 and 3, the
                // attribute is "12|3". The table needs at least one column for the trim to work.
                eltTaskResult.SetAttribute("Data", strLine.Substring(0, strLine.Length - 1));

                eltTaskResults.AppendChild(eltTaskResult);
            }
        }

        //添加Settings节点


        private void addSettingsNode(System.Xml.XmlDocument docXML, System.Xml.XmlElement eltTask, NorraTor.Entity.SEMSettings settings)
        {
            // These attribute names must match the ones InitRankTask reads (corpsite, checkpageno,
            // leftonly, ruleno, Agent and the rest).
            System.Xml.XmlElement eltSettings = docXML.CreateElement("Settings");

            eltSettings.SetAttribute("corpsite", settings.CorpSite);
            eltSettings.SetAttribute("competitorsite", settings.CompetitorSite);
            eltSettings.SetAttribute("checkpageno", settings.CheckPageNO.ToString());
            eltSettings.SetAttribute("leftonly", settings.LeftOnly.ToString());
            eltSettings.SetAttribute("ignoreleft", settings.IgnoreLeft.ToString());
            eltSettings.SetAttribute("ruleno", settings.RuleNO.ToString());
            eltSettings.SetAttribute("Rule_apppage", settings.Rule_apppage.ToString());
            eltSettings.SetAttribute("Agent", settings.Agent.ToString());
            eltSettings.SetAttribute("AgentName", settings.AgentName);
            eltSettings.SetAttribute("xmlns", "Settings");

            eltTask.AppendChild(eltSettings);
        }
    }
    #endregion
}
