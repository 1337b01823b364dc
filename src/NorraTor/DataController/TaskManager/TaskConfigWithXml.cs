using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using NorraTor.Entity.TaskManager;
using NorraTor.Common;

namespace NorraTor.DataController.TaskManager
{
    public class TaskConfigWithXml
    {
        /// <summary>
        /// Shared working document that SaveAGTaskToXml, GetGarraViaTaskFromXml and
        /// GetAGReportFromXml each replace. GetXmlElementByID searches whichever document was
        /// assigned last.
        /// </summary>
        private static System.Xml.XmlDocument taskXml = null;
        private static string downloadFileServerURL = Properties.Settings.Default.TaskFileServerURL;
        //使用xml方式生成要发送的任务request数据
        /// 保存控制台树信息到指定的XML文件，用于发送在线任务
        /// </summary>
        /// <param name="fileName">文件名</param>
        public static string SaveAGTaskToXml(AGTask agTask, string fileName)
        {
            //创建上传文件的路径
            if (agTask != null && string.IsNullOrEmpty(fileName))
                return fileName;
            if (!Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task"))
                System.IO.Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task");
            if (!Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload"))
                System.IO.Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload");
            //是否已经存在同名的client?
            if (!File.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName))
                File.Delete(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName);

            // The saved file sits directly under the upload folder, with fileName used as given.
            // That same path is returned to the caller after saving.
            string savePath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName;
            taskXml = new XmlDocument();
            // The declaration is created through CreateNode with the "xml" name and marked
            // standalone with utf-8 encoding. It is appended before the root because a declaration
            // must come first in the document.
            XmlDeclaration dec = (XmlDeclaration)taskXml.CreateNode(XmlNodeType.XmlDeclaration, "xml", string.Empty);
            dec.Standalone = "yes";
            dec.Encoding = "utf-8";
            taskXml.AppendChild(dec);

            //保存整个树的信息
            XmlElement xeTaskRoot = (XmlElement)taskXml.CreateNode(XmlNodeType.Element, "Task", string.Empty); ;
            // The default namespace "Task" is written as an attribute on the root. After the file
            // is reloaded, GetXmlElementByID("Task") finds the root by this namespace URI.
            xeTaskRoot.SetAttribute("xmlns", "Task");
            xeTaskRoot.SetAttribute("TaskName", agTask.TaskName);
            xeTaskRoot.SetAttribute("Cid", UserInfoHelper.GetInstance().Account.UserCID.ToString());
            // bool.ToString() writes "True" or "False". GetAGReportFromXml reads these back with
            // bool.TryParse, which ignores case.
            xeTaskRoot.SetAttribute("Pause", agTask.Pause.ToString());
            xeTaskRoot.SetAttribute("SendEmail", agTask.SendEmail.ToString());
            xeTaskRoot.SetAttribute("EmailAddress", agTask.EmailAddress);
            taskXml.AppendChild(xeTaskRoot);

            // With a null scope list, the file holds only the Task root and its attributes.
            List<AGTaskScope> scopeList = agTask.TaskScope;
            if (scopeList != null)
            {
                foreach (AGTaskScope item in scopeList)
                {
                    // Each scope entry becomes one Data element. Finer grains repeat every parent
                    // name, so a keyword entry carries Account, Plan and Unit as well as Keyword
                    // and MatchType.
                    XmlElement xnAG = taskXml.CreateElement("Data");
                    #region 根据AG数据的不用粒度添加节点及节点的属性
                    if (item.Grain == GrainLevel.Account)
                    {
                        // GrainName is the number the loader's switch maps back: 1 Account, 2
                        // Plan, 3 Unit, 4 Keyword, 5 CreativeIdea. An entry with any other grain
                        // is written as a Data element with no attributes.
                        xnAG.SetAttribute("GrainName", "1");
                        xnAG.SetAttribute("Account", item.AccName);
                    }
                    else if (item.Grain == GrainLevel.Plan)
                    {
                        xnAG.SetAttribute("GrainName", "2");
                        xnAG.SetAttribute("Account", item.AccName);
                        xnAG.SetAttribute("Plan", item.PlanName);
                    }
                    else if (item.Grain == GrainLevel.Unit)
                    {
                        xnAG.SetAttribute("GrainName", "3");
                        xnAG.SetAttribute("Account", item.AccName);
                        xnAG.SetAttribute("Plan", item.PlanName);
                        xnAG.SetAttribute("Unit", item.UnitName);
                    }
                    else if (item.Grain == GrainLevel.Keyword)
                    {
                        xnAG.SetAttribute("GrainName", "4");
                        xnAG.SetAttribute("Account", item.AccName);
                        xnAG.SetAttribute("Plan", item.PlanName);
                        xnAG.SetAttribute("Unit", item.UnitName);
                        xnAG.SetAttribute("Keyword", item.Keyword);
                        xnAG.SetAttribute("MatchType", item.MatchType);
                    }
                    else if (item.Grain == GrainLevel.CreativeIdea)
                    {
                        xnAG.SetAttribute("GrainName", "5");
                        xnAG.SetAttribute("Account", item.AccName);
                        xnAG.SetAttribute("Plan", item.PlanName);
                        xnAG.SetAttribute("Unit", item.UnitName);
                        // IdeaId is written as text. The loader parses it with long.TryParse,
                        // which yields 0 if the text is not a number.
                        xnAG.SetAttribute("IdeaID", item.IdeaId.ToString());
                        xnAG.SetAttribute("Idea", item.IdeaTitle);
                        xnAG.SetAttribute("Description1", item.Des1);
                        xnAG.SetAttribute("Description2", item.Des2);
                        xnAG.SetAttribute("DestinationUrl", item.Url);
                    }
                    #endregion
                    xeTaskRoot.AppendChild(xnAG);
                }
            }
            // Save writes to savePath, replacing any file of that name.
            taskXml.Save(savePath);
            return savePath;
        }
        /// <summary>
        /// 只用于生成排名扫描任务的保存文件
        /// </summary>
        /// <param name="rankMonitor"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string SaveRankMonitorToXml(GarraViaTask rankMonitor, string fileName)
        {
            if (rankMonitor != null && string.IsNullOrEmpty(fileName))
                return fileName;
            //创建上传文件的路径
            if (!Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task"))
                System.IO.Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task");
            if (!Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload"))
                System.IO.Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload");
            //是否已经存在同名的client?
            if (!File.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName))
                File.Delete(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName);

            // Rank-monitor files go to the same upload folder as AG task files, with the same path
            // layout.
            string savePath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload\\" + fileName;

            // cid is read here but never written to the XML. The loader does not set Cid on the
            // task either.
            int cid = rankMonitor.Cid;
            string competitorDomains = rankMonitor.CompetitorDomains;
            string emails = rankMonitor.EmailAddress;
            string ourDomain = rankMonitor.OurDomain;
            int pageCount = rankMonitor.PageCount;
            string[] se = rankMonitor.SE;
            string taskName = rankMonitor.TaskName;
            string uname = rankMonitor.UserName;
            List<AGTaskScope> scope = rankMonitor.TaskScope;
            XmlDocument rankMonitorXmlDoc = new XmlDocument();
            //加入XML的声明段落
            XmlDeclaration xmldecl = rankMonitorXmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            rankMonitorXmlDoc.AppendChild(xmldecl);

            //增加项目根节点
            XmlElement elem = rankMonitorXmlDoc.CreateElement("RankMonitor");
            rankMonitorXmlDoc.AppendChild(elem);
            // This returns the same root just appended, so the keyword children and the attributes
            // set later on DocumentElement all land on one element.
            XmlNode root = rankMonitorXmlDoc.SelectSingleNode("RankMonitor");
            if (scope != null)
            {
                // Each scope entry contributes only its Keyword, written as the text of a keyword
                // element. Other scope fields are not saved for rank tasks.
                for (int i = 0; i < scope.Count; i++)
                {
                    string keyword = scope[i].Keyword;
                    elem = rankMonitorXmlDoc.CreateElement("keyword");
                    elem.InnerText = keyword;
                    root.AppendChild(elem);//增加关键词节点
                }
            }
            XmlElement project = rankMonitorXmlDoc.DocumentElement;
            // The task settings are attributes on the root, and every name here is read back by
            // GetGarraViaTaskFromXml. If any of them is missing when the file is read, loading
            // that file fails.
            project.SetAttribute("regionCode", rankMonitor.RegionCode.ToString());
            project.SetAttribute("regionName", rankMonitor.RegionName);
            project.SetAttribute("ourDomain", ourDomain);
            project.SetAttribute("competitorDomains", competitorDomains);
            project.SetAttribute("pageCount", pageCount.ToString());
            // getSE turns the search-engine array into one comma-separated attribute. The loader
            // splits it back apart on commas.
            project.SetAttribute("se", getSE(se));
            project.SetAttribute("emails", emails);
            project.SetAttribute("taskName", taskName);
            project.SetAttribute("userName", uname);
            // The value is "True" or "False". The loader lower-cases it before comparing with
            // "true".
            project.SetAttribute("sendEmailYn", rankMonitor.SendEmail.ToString());
            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
            rankMonitorXmlDoc.Save(savePath);
            return savePath;
        }

        /// <summary>
        /// Joins the array with commas by appending "," after each item and then removing the last
        /// character. For example, {"a","b"} becomes "a,b," and then "a,b". An empty array gives
        /// "", and a null array gives "1".
        /// </summary>
        private static string getSE(string[] seArray)
        {
            if (seArray == null)
                return "1";
            string s = string.Empty;
            foreach (string se in seArray)
            {
                s += se + ",";
            }
            // This check skips the trim for an empty array, where Remove(-1) would throw.
            if (s.Length > 0)
            {
                s = s.Remove(s.Length - 1);
            }
            return s;
        }
        /// <summary>
        /// 使用xml方式获取排名扫描任务，用于下载任务
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static GarraViaTask GetGarraViaTaskFromXml(string fileName)
        {
            // A missing file returns null rather than an empty task.
            if (!File.Exists(fileName))
                return null;
            taskXml = new System.Xml.XmlDocument();
            // A null XmlResolver stops Load from resolving external resources such as DTDs the
            // file refers to.
            taskXml.XmlResolver = null;
            taskXml.Load(fileName);
            // The method expects the RankMonitor root and each attribute the save method writes. A
            // missing root or attribute gives a null here, and the following .Value access throws.
            System.Xml.XmlNode root = taskXml.SelectSingleNode("RankMonitor");

            GarraViaTask rankMonitorTask = new GarraViaTask();
            int pageCount = 0;
            // If pageCount is not a number, TryParse leaves pageCount at 0 and loading goes on.
            int.TryParse(root.Attributes["pageCount"].Value, out pageCount);
            rankMonitorTask.PageCount = pageCount;
            rankMonitorTask.TaskType = AGTask.groupid.RankTask;
            rankMonitorTask.OurDomain = root.Attributes["ourDomain"].Value.Trim();
            rankMonitorTask.CompetitorDomains = root.Attributes["competitorDomains"].Value.Trim();
            // The attribute is split back into an array. For example, "1,2" becomes {"1","2"}, and
            // an empty attribute gives a one-element array holding "".
            rankMonitorTask.SE = root.Attributes["se"].Value.Trim().Split(',');
            // Unlike pageCount, regionCode goes through Convert.ToInt32, so non-numeric text
            // throws FormatException and the file is not deleted.
            rankMonitorTask.RegionCode = Convert.ToInt32(root.Attributes["regionCode"].Value.Trim());
            rankMonitorTask.RegionName = root.Attributes["regionName"].Value;
            rankMonitorTask.TaskName = root.Attributes["taskName"].Value.Trim();
            rankMonitorTask.UserName = root.Attributes["userName"].Value.Trim();
            rankMonitorTask.EmailAddress = root.Attributes["emails"].Value.Trim();
            string sendEmail = root.Attributes["sendEmailYn"].Value.Trim();
            if (!string.IsNullOrEmpty(sendEmail))
            {
                // The comparison ignores case, so "True" as written by the save method counts as
                // true. Any other non-empty text counts as false.
                if (sendEmail.ToLower() == "true")
                    rankMonitorTask.SendEmail = true;
                else
                    rankMonitorTask.SendEmail = false;
            }
            else
            {
                rankMonitorTask.SendEmail = false;
            }
            List<AGTaskScope> scope = new List<AGTaskScope>();
            //取出关键词 
            System.Xml.XmlNodeList nodes = root.ChildNodes;
            AGTaskScope agscope = null;
            // Only children named keyword, in any letter case, become scope entries. They are all
            // given Keyword grain, and other child nodes are ignored.
            for (int i = 0; i < nodes.Count; i++)//节点个数
            {
                XmlNode node = nodes[i]; //通过循环取得节点名字
                if (node.Name.ToLower() == "keyword")
                {
                    agscope = new AGTaskScope();
                    agscope.Grain = GrainLevel.Keyword;
                    agscope.Keyword = node.InnerText.Trim();
                    scope.Add(agscope);
                }
            }
            // The file is deleted only after every field has been read. If any earlier step
            // throws, the file is left on disk.
            File.Delete(fileName);
            rankMonitorTask.TaskScope = scope;
            return rankMonitorTask;
        }
        /// <summary>
        /// 使用xml方式获取AG数据，用于下载任务
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static AGTask GetAGReportFromXml(string fileName)
        {
            // Same contract as the rank loader: a missing file returns null, and a successfully
            // read file is deleted afterwards.
            if (!File.Exists(fileName))
                return null;
            AGTask agReport = new AGTask();
            taskXml = new System.Xml.XmlDocument();
            taskXml.XmlResolver = null;
            taskXml.Load(fileName);
            // This must follow Load, because GetXmlElementByID searches the shared taskXml
            // document.
            XmlElement TaskElement = GetXmlElementByID("Task");
            if (TaskElement != null)
            {
                int cid = -1;
                bool pause = false;
                bool sendEmail = false;
                // If Cid is not a number, TryParse sets cid to 0, overwriting the -1 it started
                // with.
                int.TryParse(TaskElement.Attributes["Cid"].Value, out cid);
                agReport.Cid = cid;
                agReport.TaskName = TaskElement.Attributes["TaskName"].Value;
                bool.TryParse(TaskElement.Attributes["Pause"].Value, out pause);
                agReport.Pause = pause;
                // The saved Pause flag chooses the task type: true gives ReportDownloaded, and
                // false or unreadable text gives ReportData.
                agReport.TaskType = pause ? AGTask.groupid.ReportDownloaded : AGTask.groupid.ReportData;
                bool.TryParse(TaskElement.Attributes["SendEmail"].Value, out sendEmail);
                agReport.SendEmail = sendEmail;
                agReport.EmailAddress = TaskElement.Attributes["EmailAddress"].Value;

                XmlNodeList childNodes = TaskElement.ChildNodes;
                // With no child nodes, the TaskScope list is never built here and
                // agReport.TaskScope is not assigned by this method.
                if (childNodes != null && childNodes.Count > 0)
                {
                    long ideaID = -1;
                    // intGrainName is declared outside the loop. A Data node without a GrainName
                    // attribute takes the previous node's grain, and the first such node gets 0,
                    // which falls to the default case.
                    int intGrainName = 0;
                    List<AGTaskScope> taskScopeList = new List<AGTaskScope>();
                    for (int i = 0; i < TaskElement.ChildNodes.Count; i++)//节点个数
                    {
                        XmlNode node = TaskElement.ChildNodes[i]; //通过循环取得节点名字
                        // The node name is compared in upper case, so "data" or "DATA" also
                        // matches. Other child nodes are skipped.
                        if (node.Name.ToUpper() == "Data".ToUpper())
                        {
                            AGTaskScope taskScope = new AGTaskScope();
                            if (((XmlElement)node).HasAttribute("GrainName"))
                            {
                                // If GrainName is not a number, TryParse sets intGrainName to 0,
                                // which selects the default case.
                                int.TryParse(node.Attributes["GrainName"].Value, out intGrainName);

                            }
                            // Account is read whenever it is present, for every grain, so the
                            // switch cases below do not read it again.
                            if (((XmlElement)node).HasAttribute("Account"))
                            {
                                taskScope.AccName = node.Attributes["Account"].Value;
                            }
                            switch (intGrainName)
                            {
                                // Grain 1 needs nothing beyond the Account already read.
                                case 1://grain=1 ==>账户
                                    {
                                        taskScope.Grain = GrainLevel.Account;
                                        break;
                                    }
                                case 2://grain=2 ==>计划
                                    {
                                        taskScope.Grain = GrainLevel.Plan;
                                        // From grain 2 upward, the attributes each grain requires
                                        // are read without checking that they exist. A missing one
                                        // throws, and the file is left in place.
                                        taskScope.PlanName = node.Attributes["Plan"].Value;
                                        break;
                                    }
                                case 3://grain=3 ==>单元
                                    {
                                        taskScope.Grain = GrainLevel.Unit;
                                        taskScope.PlanName = node.Attributes["Plan"].Value;
                                        taskScope.UnitName = node.Attributes["Unit"].Value;
                                        break;
                                    }
                                case 4://grain=4 ==>关键词
                                    {
                                        taskScope.Grain = GrainLevel.Keyword;
                                        taskScope.PlanName = node.Attributes["Plan"].Value;
                                        taskScope.UnitName = node.Attributes["Unit"].Value;
                                        taskScope.Keyword = node.Attributes["Keyword"].Value;
                                        taskScope.MatchType = node.Attributes["MatchType"].Value;
                                        break;
                                    }
                                case 5://grain=5 ==>创意
                                    {
                                        taskScope.Grain = GrainLevel.CreativeIdea;
                                        // If IdeaID is not a number, TryParse sets ideaID to 0.
                                        long.TryParse(node.Attributes["IdeaID"].Value, out ideaID);
                                        taskScope.IdeaId = ideaID;
                                        taskScope.PlanName = node.Attributes["Plan"].Value;
                                        taskScope.UnitName = node.Attributes["Unit"].Value;
                                        taskScope.IdeaTitle = node.Attributes["Idea"].Value;
                                        taskScope.Des1 = node.Attributes["Description1"].Value;
                                        taskScope.Des2 = node.Attributes["Description2"].Value;
                                        taskScope.Url = node.Attributes["DestinationUrl"].Value;
                                        break;
                                    }
                                // An unknown grain number still adds a scope entry, carrying only
                                // the Account if one was present, with Grain left at its default
                                // value.
                                default:
                                    break;
                            }
                            taskScopeList.Add(taskScope);
                        }
                    }
                    agReport.TaskScope = taskScopeList;
                }
            }
            // Reached whether or not the Task element was found. A file with no matching root is
            // still deleted and returns an AGTask with default fields.
            File.Delete(fileName);
            return agReport;
        }

        /// <summary>
        /// 获取根节点的Element
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private static XmlElement GetXmlElementByID(string ID)
        {
            // GetElementsByTagName("*", ID) matches every element whose namespace URI equals ID,
            // in document order. The first match is the outermost such element, which is the Task
            // root when ID is "Task".
            XmlNodeList matchingNodes = taskXml.GetElementsByTagName("*", ID);
            if (matchingNodes != null && matchingNodes.Count > 0)
            {
                // A non-element first match, or no match at all, gives null. The caller then skips
                // all field parsing.
                if (matchingNodes[0].NodeType == XmlNodeType.Element)
                    return (matchingNodes[0]) as XmlElement;
            }
            return null;
        }

    }
}
