/*
 * Converts a tab-separated source report into an output file holding only the user's selected
 * columns, with some codes turned into readable text and two ratio columns computed. GetAGReport
 * drives the run: it loads the custom column definitions into the shared UserInfoHelper singleton,
 * builds the selected column list from a configuration template, and maps each selected column to
 * one or two source column positions read from the source header. It then streams the data rows
 * through getReportData, which appends them to the output in batches. The fields rptSettings and
 * reportIndexMap carry state between these steps, so they must run in this order.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using System.IO;
using NorraTor.Controls;
using System.Net;
using System.Text;
using NorraTor.RENTETIX;
using FennoRix.Entity;
using NorraTor.Function;
using NorraTor.Common.Config;
using System.Windows.Forms;
using NorraTor.Common;
using System.Data;
using NorraTor.DDL;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// Each GetAGReport call overwrites both fields, so the index map used while writing rows
    /// always belongs to the most recent run on this instance.
    /// </summary>
    public class AGReportDataController
    {
        /// <summary>
        /// Keyed by each selected column's ColumnName, with one or two source column positions as
        /// the value. The header row and every data row are built by enumerating this same
        /// dictionary, which keeps header names and cells aligned.
        /// </summary>
        private Dictionary<string, List<int>> reportIndexMap = null;

        /// <summary>
        /// Set by GetReportSettings and read by GetReportIndexMap to learn which columns were
        /// selected and which of them are custom columns.
        /// </summary>
        private ReportSettings rptSettings = null;


        #region 下载下来的csv文件，按要求生成报表

        /// <summary>
        /// Returns false when the custom columns cannot be loaded, the task is null, no settings
        /// are produced, or any exception is thrown along the way. sourceFileName and destFileName
        /// act as path prefixes: each is joined directly to a report name and an extension.
        /// </summary>
        public bool GetAGReport(AGReportDownloadTask agReportTask, string sourceReportName, string destReportName, string sourceFileName, string destFileName)
        {
            try
            {
                // This must run first, because GetReportSettings, initCustomColumns and getrev all
                // read UserInfoHelper.GetInstance().Custom.CustomCols.
                if (!initCustomCols())
                {
                    return false;
                }
                if (agReportTask == null)
                {
                    return false;
                }
                CLLog.Debug("GetReportSettings() begins.");
                // GetReportSettings also assigns rptSettings itself, so the field and this return
                // value refer to the same object.
                rptSettings = this.GetReportSettings(agReportTask);
                if (rptSettings == null)
                {
                    return false;
                }
                CLLog.Debug("GetReportSettings() ends.");
                CLLog.Debug("GetReportIndexMap() begins.");
                Dictionary<string, string> itemTypeMap = null;
                // This must come before the rename below, because getReportHeader always opens
                // sourceReportName + ".csv" and that name no longer exists after the rename.
                reportIndexMap = GetReportIndexMap(sourceFileName, sourceReportName,out itemTypeMap);
                CLLog.Debug("GetReportIndexMap() ends.");
                // When source and output share a prefix, the source .csv is moved to .agrpt. The
                // reader then works on the copy, and the .csv name under that prefix is left free
                // for the output.
                if (sourceFileName.CompareTo(destFileName) == 0)
                {
                    // File.Delete does nothing when the file is missing. Clearing a leftover
                    // .agrpt is needed because File.Copy without overwrite throws if the target
                    // already exists.
                    File.Delete(sourceFileName + sourceReportName + ".agrpt");
                    File.Copy(sourceFileName + sourceReportName + ".csv", sourceFileName + sourceReportName + ".agrpt");
                    File.Delete(sourceFileName + sourceReportName + ".csv");
                    // From here on sourceReportName carries its extension, because getReportData
                    // opens sourceFileName + sourceReportName with nothing appended.
                    sourceReportName += ".agrpt";
                }
                else
                {
                    sourceReportName += ".csv";
                }
                CLLog.Debug("getReportData() begins.");
                Dictionary<int, List<object>> dataMap = getReportData(agReportTask, destReportName, sourceReportName, destFileName, sourceFileName, itemTypeMap);
                CLLog.Debug("getReportData() ends.");
                return true;
            }
            catch (Exception exc)
            {
                // Parse, I/O and lookup failures from any step land here, so the caller sees only
                // a false result.
                CLLog.Error("getReportData() error.",exc);
            }
            return false;
        }
   

        /// <summary>
        /// Builds the list of selected columns in selection order, and ColumnIndex counts up from 0
        /// over the columns actually found. Items whose name is missing from the template's
        /// VisibleColumns are skipped and use no index. For example, with selections [账户, an eid
        /// item with RevIndex 3, 展现] and a custom definition "Brand" with RevIndex 3, the result is
        /// 账户 at 0, Brand(2) to Brand(5) at 1 to 4, and 展现 at 5, provided all of these exist in the
        /// template.
        /// </summary>
        public ReportSettings GetReportSettings(AGReportDownloadTask agReportTask)
        {
            if (agReportTask == null) return null;
            initCustomCols();
            // A fresh object is used each call, so repeated calls never pile columns onto an
            // earlier list.
            rptSettings = new ReportSettings();
            // This is the configuration template, with the custom columns from initCustomColumns
            // attached. Columns are looked up in it by name.
            ReportSettings dicReportSettings = initReportSettings(agReportTask);
            int index = 0;
            for (int i = 0; i < agReportTask.SelectedDataItems.Count; i++)
            {
                NameValuePair nvp = agReportTask.SelectedDataItems[i];
                string col = nvp.Name;
                int revIndex = 0;
                // An eid item expands into one column per level instead of mapping to a single
                // column of its own name.
                if (nvp.Value != null && (nvp.Value as Column).IsEidCol)
                {
                    revIndex = (nvp.Value as Column).RevIndex;
                    for (int j = 0; j < UserInfoHelper.GetInstance().Custom.CustomCols.Count; j++)
                    {
                        if (UserInfoHelper.GetInstance().Custom.CustomCols[j].RevIndex == revIndex)
                        {
                            // k takes the values 2 to 5, giving four level columns named
                            // "Name(k)". getrev later reads the single character inside the
                            // parentheses back as the level.
                            for (int k = 2; k < 6; k++)
                            {
                                col = UserInfoHelper.GetInstance().Custom.CustomCols[j].Name + "(" + k + ")";
                                Column column = getColumn(col, dicReportSettings);
                                if (column != null)
                                {
                                    column.Hidden = false;
                                    column.ColumnIndex = index;
                                    rptSettings.Columns.Add(column);
                                    index++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Column column = getColumn(col, dicReportSettings);
                    if (column != null)
                    {
                        column.Hidden = false;
                        column.ColumnIndex = index;
                        rptSettings.Columns.Add(column);
                        index++;
                    }
                }
            }
            return rptSettings;
        }

        /// <summary>
        /// Loads the custom column definitions into the shared singleton once, and later calls
        /// reuse them. If the loader returns null, the next call tries again. Any exception is
        /// swallowed and reported only as false.
        /// </summary>
        private bool initCustomCols()
        {
            try
            {
                if (UserInfoHelper.GetInstance().Custom.CustomCols == null)
                {
                    NorraTor.DDL.DataReader da = new NorraTor.DDL.DataReader();
                    UserInfoHelper.GetInstance().Custom.CustomCols = da.GetCustomCols();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// The template is looked up by the fixed "AG" key, the task's statement type, and the
        /// grain name from setGrain.
        /// </summary>
        private ReportSettings initReportSettings(AGReportDownloadTask agReportTask)
        {
            ReportConfig rnf = new ReportConfig();
            ReportSettings reportSettings = rnf.AllReportSettings["AG", agReportTask.StatementType, setGrain(agReportTask.ReportGrain)];
            initCustomColumns(reportSettings, agReportTask);
            return reportSettings;
        }

        /// <summary>
        /// Fills CustomColumns with clones of the template's CustomColumn. There is first one
        /// column per custom definition, with CustomColIndex 0 to n-1 and named after the
        /// definition. Then there are four level columns for each eid selection whose RevIndex
        /// matches a definition. For example, with two definitions and one matching eid selection,
        /// the indexes are 0 and 1 followed by 2 to 5 for "Name(2)" to "Name(5)". When there are no
        /// definitions, CustomColumns is left as it was.
        /// </summary>
        private void initCustomColumns(ReportSettings reportSettings, AGReportDownloadTask agReportTask)
        {
            if (UserInfoHelper.GetInstance().Custom.CustomCols != null && UserInfoHelper.GetInstance().Custom.CustomCols.Count > 0)
            {
                ColumnCollection customColumns = new ColumnCollection();
                Column column;
                for (int i = 0; i < UserInfoHelper.GetInstance().Custom.CustomCols.Count; i++)
                {
                    if (reportSettings != null && reportSettings.CustomColumn != null)
                    {
                        column = reportSettings.CustomColumn.Clone();
                        column.IsCustomCol = true;
                        column.CustomColIndex = i;
                        column.Hidden = false;
                        column.ColumnName = UserInfoHelper.GetInstance().Custom.CustomCols[i].Name;
                        customColumns.Add(column);
                    }
                }
                // i starts at the definition count, so the expanded level columns take
                // CustomColIndex values after the plain ones. j walks the selected items.
                for (int i = UserInfoHelper.GetInstance().Custom.CustomCols.Count, j = 0; j < agReportTask.SelectedDataItems.Count; j++)
                {
                    NameValuePair nvp = agReportTask.SelectedDataItems[j];
                    int revIndex = 0;
                    if (nvp.Value != null && (nvp.Value as Column).IsEidCol)
                    {
                        revIndex = (nvp.Value as Column).RevIndex;
                        for (int x = 0; x < UserInfoHelper.GetInstance().Custom.CustomCols.Count; x++)
                        {
                            if (UserInfoHelper.GetInstance().Custom.CustomCols[x].RevIndex == revIndex)
                            {
                                for (int y = 2; y < 6; y++)
                                {
                                    column = reportSettings.CustomColumn.Clone();
                                    column.IsCustomCol = true;
                                    column.CustomColIndex = i;
                                    column.Hidden = false;
                                    column.ColumnName = UserInfoHelper.GetInstance().Custom.CustomCols[x].Name + "(" + y + ")";
                                    customColumns.Add(column);
                                    i++;
                                }
                            }
                        }
                    }
                }
                // This replaces the whole collection rather than adding to it.
                reportSettings.CustomColumns = customColumns;
            }
        }
        /// <summary>
        /// An exact-name lookup that returns null when the settings or the name are absent. Every
        /// caller skips null results.
        /// </summary>
        private Column getColumn(string colName, ReportSettings reportSettings)
        {
            if (reportSettings == null) return null;
            if (reportSettings.VisibleColumns.Contains(colName))
            {
                return reportSettings.VisibleColumns[colName];
            }
            return null;
        }
        /// <summary>
        /// For each selected column, this looks up the source positions under an upper-cased key.
        /// Custom columns are first turned by getrev into "revN" or "revN-L", which buildHeaderMap
        /// stores in upper case. A column whose key is not found is logged and left out, so it
        /// never appears in the output. A repeated ColumnName keeps only its first mapping. The
        /// column types collected here let getReportData decide which cells are numeric.
        /// </summary>
        private Dictionary<string, List<int>> GetReportIndexMap(string sourceFileName, string reportName, out Dictionary<string, string> reportItemTypeMap)
        {
            Dictionary<string, List<int>> reportIndexMap = new Dictionary<string, List<int>>();
            reportItemTypeMap = new Dictionary<string, string>();

            // An empty source file gives a null header, and buildHeaderMap then throws on
            // headers.Length. GetAGReport catches this and returns false.
            string[] header = getReportHeader(sourceFileName, reportName);

            Dictionary<string, List<int>> csvHeaderMap = buildHeaderMap(header);
            foreach (string key in csvHeaderMap.Keys)
            {
                CLLog.Debug("key:" + key);
            }
            int idx;
            Column column;
            string item;
            for (idx = 0; idx < rptSettings.Columns.Count; idx++)
            {
                column = rptSettings.Columns[idx];
                item = column.ColumnName;
                try
                {
                    if (!reportIndexMap.ContainsKey(item))
                    {
                        if (column.IsCustomCol)
                        {
                            // For example, "Brand(3)" with a definition RevIndex of 2 becomes
                            // "rev1-3" and then "REV1-3". A plain "Brand" becomes "rev2" and then
                            // "REV2". If no definition matches, the result is empty and the lookup
                            // below fails.
                            item = getrev(item);
                        }
                        item = item.Trim().ToUpper();
                        // The indexer throws KeyNotFoundException when the source lacks this
                        // column. The catch below turns that into a log entry and a dropped column
                        // instead of a failed run.
                        reportIndexMap.Add(column.ColumnName, csvHeaderMap[item]);
                        reportItemTypeMap.Add(column.ColumnName, column.ColumnType);
                    }
                }
                catch (Exception exc)
                {
                    CLLog.Error("执行GetReportIndexMap()时出现错误，item为" + item + "，错误原因为：" + exc);
                }
            }
            return reportIndexMap;
        }

        /// <summary>
        /// Copies the HTTP response body to the file in 1024-byte chunks. FileMode.Create
        /// overwrites any existing file. Any exception is logged and reported as false.
        /// </summary>
        private bool downloadFile(String URL, String filename)
        {
            try
            {
                HttpWebRequest httpReq = (HttpWebRequest)HttpWebRequest.Create(URL);
                HttpWebResponse httpResp = (HttpWebResponse)httpReq.GetResponse();
                Stream respStream = httpResp.GetResponseStream();
                Stream stream = new FileStream(filename, FileMode.Create);
                byte[] bArr = new byte[1024];
                // Read returns 0 only at the end of the stream, which is what ends the copy loop.
                int size = respStream.Read(bArr, 0, bArr.Length);
                while (size > 0)
                {
                    stream.Write(bArr, 0, size);
                    size = respStream.Read(bArr, 0, bArr.Length);
                }
                stream.Close();
                respStream.Close();
                httpResp.Close();
                httpReq.Abort();
                return true;
            }
            catch (Exception exc)
            {
                CLLog.Error("AccountTreeView.downloadFile()时发生错误！", exc);
                return false;
            }
        }
        #region 获取选择的列的源字段是什么，举例rev0-1,rev0-0等

        /// <summary>
        /// With parentheses, this matches the text before "(" against a definition name, ignoring
        /// case, and returns "rev{RevIndex-1}-{level}". Note that it subtracts one from RevIndex.
        /// Without parentheses it returns "rev{RevIndex}" unchanged. The positions of "(" and ")"
        /// are found once, before the loop. The first matching definition wins, and an empty string
        /// is returned when none matches.
        /// </summary>
        private string getrev(string item)
        {
            int l = item.IndexOf("(");
            int r = item.IndexOf(")");
            string revColumn = string.Empty;
            //获取revName的顺序
            foreach (AGRevDef revDef in UserInfoHelper.GetInstance().Custom.CustomCols)
            {
                string temp = string.Empty;
                if (l != -1 && r != -1)
                {
                    temp = item.Substring(0, l).Trim();//rev0-1
                    if (revDef.Name.Equals(temp, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Only one character is taken, so "Brand(5)" gives level "5". This fits
                        // the levels 2 to 5 produced in GetReportSettings.
                        string level = item.Substring(l + 1, 1);
                        revColumn = "rev" + (revDef.RevIndex - 1) + "-" + level;
                        break;
                    }
                }
                else
                {
                    if (revDef.Name.Equals(item, StringComparison.CurrentCultureIgnoreCase))
                    {
                        revColumn = "rev" + revDef.RevIndex;
                        break;
                    }
                }
            }
            return revColumn;
        }
        #endregion

        /// <summary>
        /// 获取数据,格式化日期,创建按页的数据集
        /// </summary>
        /// <param name="agReportTask"></param>
        /// <param name="destReportName"></param>
        /// <param name="sourceReportName"></param>
        /// <param name="destFileName"></param>
        /// <param name="sourceFileName"></param>
        /// <param name="reportItemTypeMap"></param>
        /// <returns></returns>
        private Dictionary<int, List<object>> getReportData(AGReportDownloadTask agReportTask, string destReportName, string sourceReportName, string destFileName, string sourceFileName, Dictionary<string,string> reportItemTypeMap)
        {

            // Reads the tab-separated source line by line. The first line is treated as the header
            // and later lines as data. Each data row is rebuilt in reportIndexMap key order, and
            // only rows with a positive measure total are kept. Kept rows are written to the
            // output every 100 rows and once more at the end.
            TextWriter sw = null;
            Dictionary<int, List<object>> dataMap = new Dictionary<int, List<object>>();
            string[] record = null;
            List<object> pageList = null;
            // Both the reader and the writer use GB2312, so the output has the same encoding as
            // the source.
            using (StreamReader sr = new StreamReader(sourceFileName + sourceReportName, Encoding.GetEncoding("GB2312")))
            {
                string line = string.Empty;
                string accountName = null;
                int mediaId = 0;
                // rowNum is 0 only while the header is processed. After that it counts kept data
                // rows from 1 and is the key each row gets in dataMap.
                int rowNum = 0;
                int colNum = 0;
                // The per-row sum of all float cells and of 展现. A row is written only when this
                // sum is above 0.
                double impTotal = 0;
                double itemValue = 0;//用于避免数字计算失败问题
                string item = string.Empty;
                List<ZallaBexInfo> accList = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
                // Raw header text, neither trimmed nor lowercased, mapped to its position, with
                // the first duplicate winning. It is used only to find the "mediaid" cell, so that
                // header must match exactly.
                Dictionary<string,int> headerMap = new Dictionary<string,int>();                
                while ((line = sr.ReadLine()) != null)
                {
                    // 第一行是表头
                    if (rowNum == 0)
                    {
                        record = line.Split(new char[] { (char)9 });
                        if (record != null)
                        {
                            int count = record.Length;
                            for (int i = 0; i < count; i++)
                            {
                                if (!headerMap.ContainsKey(record[i]))
                                headerMap.Add(record[i], i);
                            }
                        }
                        colNum = record.Length;
                        // The header row is queued only when the output file does not exist yet. A
                        // run that appends to an existing file therefore does not repeat the
                        // header.
                        if (!File.Exists(destFileName + destReportName + ".csv"))//如果文件存在则追加，不存在则创建
                        {
                            //创建头
                            pageList = new List<object>();
                            foreach (string key in reportIndexMap.Keys)
                            {
                                item = key;
                                pageList.Add(item);
                            }
                            dataMap.Add(0, pageList);
                        }
                        // The writer is opened only after the existence check above, because
                        // StreamWriter creates the file and the check would then always succeed.
                        // Passing true makes it append.
                        sw = new StreamWriter(destFileName + destReportName + ".csv",true, Encoding.GetEncoding("GB2312"));

                        rowNum++;
                    }
                    else
                    {                       
                        impTotal = 0;
                        record = line.Split(new char[] { (char)9 });
                        pageList = new List<object>();
                        int status = -1;
                        int matchType = -1;
                        int idx = -1;
                        int idx2 = -1;
                        // mediaId feeds the 匹配方式 translation. A non-numeric or missing mediaid
                        // cell makes this line throw, which ends the whole run in GetAGReport's
                        // catch.
                        if (headerMap.ContainsKey("mediaid"))
                        {
                            mediaId = Convert.ToInt32(record[headerMap["mediaid"]]);
                        }
                        foreach (string key in reportIndexMap.Keys)
                        {
                            item = key;
                            idx = -1;
                            idx2 = -1;
                            List<int> lstIdx = reportIndexMap[item];
                            idx = lstIdx[0];
                            // A column missing from the source, or a row too short for it, yields
                            // an empty cell. This keeps later cells in their header positions.
                            if (idx == -1 || idx >= record.Length)
                            {
                                pageList.Add(string.Empty);
                                continue;
                            }
                            // Two-position columns are 时间段 (start and end), CTR (clicks and
                            // impressions) and CPC (cost and clicks). If either position is
                            // unusable, the cell is empty.
                            if (lstIdx.Count == 2)
                            {
                                idx2 = lstIdx[1];
                                if (idx2 == -1 || idx2 >= record.Length)
                                {
                                    pageList.Add(string.Empty);
                                    continue;
                                }
                            }
                            if (item == "账户")
                            {
                                accountName = record[idx];
                                pageList.Add(accountName);
                            }
                            else if (item == "时间段")
                            {
                                // Statement type "3" shows only the year and month of the start
                                // cell. Otherwise the cell is "start至end", built through
                                // transDate. Text that DateTime.Parse cannot read throws and ends
                                // the run.
                                if (agReportTask.StatementType == "3")
                                {
                                    pageList.Add(DateTime.Parse(record[idx]).ToString("yyyy/MM"));
                                }
                                else
                                {
                                    pageList.Add(transDate(DateTime.Parse(record[idx])) + "至" + transDate(DateTime.Parse(record[idx2])));
                                }
                            }
                            else if (item == "状态")
                            {
                                string pauseStr = TransPause(record[idx]);
                                pageList.Add(pauseStr);
                            }
                            else if (item == "投放设备")
                            {
                                string device = TransDevice(record[idx]);
                                pageList.Add(device);
                            }
                            else if (item == "搜索状态")
                            {
                                status = -1;
                                // If TryParse fails, status becomes 0, not the -1 set on the line
                                // above.
                                Int32.TryParse(record[idx], out status);
                                string statusDes = CLFunction.GetAGStatusDes(status);
                                pageList.Add(statusDes);
                            }
                            else if (item == "匹配方式")
                            {
                                matchType = -1;
                                Int32.TryParse(record[idx], out matchType);
                                pageList.Add(TransAGMatchType(mediaId, matchType));
                            }
                            else if (GetItemType(reportItemTypeMap, item) == "float")
                            {
                                // A single numeric cell that is negative or unparsable is written
                                // and summed as 0.
                                if (lstIdx.Count == 1)
                                {
                                    itemValue = 0;
                                    double.TryParse(record[idx], out itemValue);
                                    if (itemValue <= 0)
                                    {
                                        itemValue = 0;
                                    }
                                    pageList.Add(itemValue.ToString());
                                    impTotal += itemValue;
                                }
                                else if (lstIdx.Count == 2)
                                {
                                    // The cell at the first position is divided by the cell at the
                                    // second. A zero second value yields 0 instead of dividing.
                                    // For example, CTR with clicks 5 and impressions 200 gives
                                    // 0.025. CPC with cost 30 and clicks 0 gives 0. The quotient
                                    // is written unrounded and added to impTotal.
                                    double nume = 0.0;
                                    double deno = 0.0;
                                    double numeFloat = 0.0;
                                    double.TryParse(record[idx], out numeFloat);
                                    double.TryParse(record[idx2], out nume);

                                    deno = nume == 0 ? 0 : numeFloat / nume;
                                    pageList.Add(deno.ToString());
                                    impTotal += deno;
                                }
                            }
                            else
                            {
                                // 展现 still counts toward impTotal when its configured type is not
                                // float, so rows with impressions are kept either way. The raw
                                // text is written unchanged.
                                if (item == "展现")
                                {
                                    itemValue = 0;
                                    double.TryParse(record[idx], out itemValue);
                                    if ( itemValue <= 0)
                                    {
                                        itemValue = 0; 
                                    }
                                    impTotal += itemValue;
                                }
                                pageList.Add(record[idx]);
                            }
                        }
                        if (impTotal > 0 && !dataMap.ContainsKey(rowNum))
                        {
                            dataMap.Add(rowNum, pageList);
                            // The check runs before rowNum is incremented, so a write happens
                            // right after rows 100, 200 and so on are added. The first batch also
                            // carries the header at key 0 when one was queued.
                            if (rowNum % 100 == 0)//100条数据为一个批次
                            {
                                saveDataToFile(sw, dataMap);
                                // Clearing after each write keeps rows from being written twice.
                                dataMap.Clear();
                            }
                            rowNum++;//有展现的行的序号显示是连续的不会断开，例如2、3、4、5、6、7、8、9
                        }
                    }
                }
                //阀值没有满足情况下，剩余记录集
                if (dataMap.Count > 0)
                {
                    // Writes whatever is left after the last full batch. With 250 kept rows,
                    // batches go out at rows 100 and 200, and the last 50 are written here. A file
                    // with no kept rows still gets its header here.
                    saveDataToFile(sw, dataMap);
                    dataMap.Clear();
                }
                sw.Flush();
                sw.Close();                
                sw.Dispose();
            }
            // Every batch is written and cleared before this point, so the returned dictionary is
            // always empty.
            return dataMap;
        }

        #region 各种类型的转换
        /// <summary>
        /// A column with no recorded type is handled as "string", which means its raw text is
        /// copied.
        /// </summary>
        private string GetItemType(Dictionary<string, string> reportItemTypeMap,string item)
        {
            if(reportItemTypeMap.ContainsKey(item))
            {
                return reportItemTypeMap[item];
            }
            return "string";
        }
        //状态0-启用 (N)，1-暂停(Y) -1删除
        private string TransPause(string pause)
        {
            // Any code not listed, including an empty cell, shows as 暂停. Every branch overwrites
            // the initial value.
            string rstPause = "已删除";
            switch (pause)
            {
                case "-1":
                    rstPause = "已删除";
                    break;
                case "1":
                    rstPause = "暂停";
                    break;
                case "0":
                    rstPause = "启用";
                    break;
                default:
                    rstPause = "暂停";
                    break;

            }
            return rstPause; 
        }

        //环境:0-PC ，1- 移动 ，2-全部
        private string TransDevice(string device)
        {
            // Any other code, including an empty cell, shows as 未知.
            string rstDevice = "未知";
            switch (device)
            {
                case "2":
                    rstDevice = "全部";
                    break;
                case "1":
                    rstDevice = "移动";
                    break;
                case "0":
                    rstDevice = "PC";
                    break;
                default:
                    rstDevice = "未知";
                    break;

            }
            return rstDevice;
        }

        /// <summary>
        /// 转换匹配方式
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="matchType"></param>
        /// <returns></returns>
        private string TransAGMatchType(int mediaId, int matchType)
        {
            // The number is cast to MATCH_TYPE and its enum name is passed on. A value with no
            // named member gives its digits as the name.
            return MatchTypeService.TransMatchType_CN(mediaId, ((FennoRix.Entity.Keyword.MATCH_TYPE)matchType).ToString());
        }

        /// <summary>
        /// 转换日期
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public string transDate(DateTime date)
        {
            // DateTime.MinValue is shown as "-" rather than as a date.
            if (date == DateTime.MinValue) return "-";
            return date.ToString("yyyy/MM/dd");
        }
        #endregion

        /// <summary>
        /// 获对应CSV的header,由于表头都不同,需要单独取验证列头
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string[] getReportHeader(string sourceFileName, string fileName)
        {
            // Only the first line is read. The path is always built with ".csv", so this must run
            // before GetAGReport renames the source. An empty file returns null.
            using (StreamReader sr = new StreamReader(sourceFileName + fileName + ".csv", Encoding.GetEncoding("GB2312")))
            {
                string line = string.Empty;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] record = line.Split(new char[] { (char)9 });//9表示tab
                    return record;
                }
            }
            return null;
        }

        /// <summary>
        /// -1 marks a missing source column, and getReportData writes an empty cell for it.
        /// </summary>
        private int getIndex(string item,Dictionary<string, int> headerDic)
        {
            if (headerDic.ContainsKey(item)) 
                return headerDic[item];
            return -1;
        }
        /// <summary>
        /// Header names are trimmed and lowercased before lookup. Headers starting with "rev" are
        /// also stored upper-cased, so the upper-cased keys from GetReportIndexMap find them. Two
        /// headers that are equal after this normalization make headerMap.Add throw. Several
        /// display names share one source column; for example, 计划 and 广告描述1 both read des1.
        /// </summary>
        private Dictionary<string, List<int>> buildHeaderMap(string[] headers)
        {
            Dictionary<string, List<int>> reportIndexMap = new Dictionary<string, List<int>>();
            Dictionary<string, int> headerMap = new Dictionary<string, int>();
            string item = string.Empty;
            for (int i = 0; i < headers.Length; i++)
            {
                item = headers[i].Trim().ToLower();
                headerMap.Add(item, i);//csv中的列与列号的映射
                if (item.StartsWith("rev"))
                {
                    reportIndexMap.Add(item.ToUpper(), new List<int>() { i });
                }
            }
            // 日期 uses only the start column, while 时间段 uses both start and end.
            reportIndexMap.Add("日期", new List<int>() { getIndex("startdiff", headerMap) });
            reportIndexMap.Add("时间段", new List<int>() { getIndex("startdiff", headerMap), getIndex("enddiff", headerMap) });
            reportIndexMap.Add("账户", new List<int>() { getIndex("accname", headerMap) });
            reportIndexMap.Add("计划", new List<int>() { getIndex("des1", headerMap) });
            reportIndexMap.Add("广告描述1", new List<int>() { getIndex("des1", headerMap) });
            reportIndexMap.Add("单元", new List<int>() { getIndex("des2", headerMap) });
            reportIndexMap.Add("广告描述2", new List<int>() { getIndex("des2", headerMap) });
            reportIndexMap.Add("关键词", new List<int>() { getIndex("des3", headerMap) });
            reportIndexMap.Add("投放设备", new List<int>() { getIndex("device", headerMap) });//来源环境
            reportIndexMap.Add("关键词ID", new List<int>() { getIndex("seid", headerMap) });
            reportIndexMap.Add("广告描述3", new List<int>() { getIndex("des3", headerMap) });
            reportIndexMap.Add("创意标题", new List<int>() { getIndex("des3", headerMap) });
            reportIndexMap.Add("创意描述1", new List<int>() { getIndex("des4", headerMap) });
            reportIndexMap.Add("创意描述2", new List<int>() { getIndex("des5", headerMap) });
            reportIndexMap.Add("创意ID", new List<int>() { getIndex("seid", headerMap) });
            reportIndexMap.Add("显示URL", new List<int>() { getIndex("ideaurl", headerMap) });
            reportIndexMap.Add("访问URL", new List<int>() { getIndex("ideatrackurl", headerMap) });
            reportIndexMap.Add("显示URL-PC端", new List<int>() { getIndex("ideaurl", headerMap) });
            reportIndexMap.Add("访问URL-PC端", new List<int>() { getIndex("ideatrackurl", headerMap) });
            reportIndexMap.Add("显示URL-移动端", new List<int>() { getIndex("murl", headerMap) });
            reportIndexMap.Add("访问URL-移动端", new List<int>() { getIndex("mtrackingurl", headerMap) });
            reportIndexMap.Add("媒体", new List<int>() { getIndex("medianame", headerMap) });
            reportIndexMap.Add("媒体ID", new List<int>() { getIndex("mediaid", headerMap) });
            reportIndexMap.Add("渠道", new List<int>() { getIndex("channelname", headerMap) });
            reportIndexMap.Add("展现", new List<int>() { getIndex("sumimp", headerMap) });
            reportIndexMap.Add("点击", new List<int>() { getIndex("sumclick", headerMap) });
            reportIndexMap.Add("消费", new List<int>() { getIndex("sumcost", headerMap) });
            reportIndexMap.Add("平均排名", new List<int>() { getIndex("position", headerMap) });
            reportIndexMap.Add("出价", new List<int>() { getIndex("bid", headerMap) });
            reportIndexMap.Add("原始URL-PC", new List<int>() { getIndex("kwurl", headerMap) });
            reportIndexMap.Add("访问URL-PC", new List<int>() { getIndex("kwtrackingurl", headerMap) });
            reportIndexMap.Add("原始URL-移动", new List<int>() { getIndex("murl", headerMap) });
            reportIndexMap.Add("访问URL-移动", new List<int>() { getIndex("mtrackingurl", headerMap) });
            reportIndexMap.Add("匹配方式", new List<int>() { getIndex("matchtype", headerMap) });
            reportIndexMap.Add("质量度-PC端", new List<int>() { getIndex("qs", headerMap) });
            reportIndexMap.Add("质量度-移动端", new List<int>() { getIndex("mqs", headerMap) });
            reportIndexMap.Add("优化组", new List<int>() { getIndex("uname", headerMap) });
            reportIndexMap.Add("状态", new List<int>() { getIndex("pause", headerMap) });
            reportIndexMap.Add("搜索状态", new List<int>() { getIndex("status", headerMap) });
            reportIndexMap.Add("创建时间", new List<int>() { getIndex("createtime", headerMap) });
            reportIndexMap.Add("收益", new List<int>() { getIndex("orev", headerMap) });
            // These two ratios are computed only when the column type is "float". Otherwise only
            // the first position's text is copied.
            reportIndexMap.Add("CTR", new List<int>() { getIndex("sumclick", headerMap), getIndex("sumimp", headerMap) });
            reportIndexMap.Add("CPC", new List<int>() { getIndex("sumcost", headerMap), getIndex("sumclick", headerMap) });
            reportIndexMap.Add("ROI", new List<int>() { getIndex("roi", headerMap) });
            reportIndexMap.Add("网站", new List<int>() { getIndex("website", headerMap) });
            reportIndexMap.Add("点击URL", new List<int>() { getIndex("ideatrackurl", headerMap) });
            reportIndexMap.Add("创意数", new List<int>() { getIndex("uidcount", headerMap) });
            reportIndexMap.Add("关键词数", new List<int>() { getIndex("uidcount", headerMap) });
            return reportIndexMap;
        }

        /// <summary>
        /// 将报表粒度编号转换为报表配置中的类型名称
        /// </summary>
        /// <param name="type">报表粒度编号</param>
        private string setGrain(string type)
        {
            // Codes are compared as exact strings, so text like "02" or " 2" matches nothing. Any
            // unlisted code returns null.
            if (type.ToLower() == "2")
            {
                return "Account";
            }
            else if (type.ToLower() == "10")
            {
                return "Plan";
            }
            else if (type.ToLower() == "11")
            {
                return "Unit";
            }
            else if (type.ToLower() == "14")
            {
                return "Keyword";
            }
            else if (type.ToLower() == "12")
            {
                return "Creative";
            }
            else if (type.ToLower() == "99")
            {
                return "AD";
            }
            else if (type.ToLower() == "15")
            {
                return "AccountWebsite";
            }
            else if (type.ToLower() == "16")
            {
                return "PlanWebsite";
            }
            else if (type.ToLower() == "17")
            {
                return "UnitWebsite";
            }
            else if (type.ToLower() == "18")
            {
                return "CreativeUnion";
            }
            else if (type.ToLower() == "19")
            {
                return "CreativeWebsite";
            }
            else if (type.ToLower() == "4")
            {
                return "UidKeyword";
            }
            else if (type.ToLower() == "5")
            {
                return "UidIdea";
            }
            return null;
        }

        /// <summary>
        /// Each row is joined with tabs, then the single tab appended after the last cell is
        /// removed, so empty cells at either end of a row keep their positions.
        /// </summary>
        private void saveDataToFile(TextWriter sw, Dictionary<int, List<object>> dataMap)
        {
            // Rows are written in the dictionary's key enumeration order. Each cell is joined
            // through string concatenation, so a null cell becomes an empty string.
            string str = string.Empty;
            foreach (int row in dataMap.Keys)
            {
                str = string.Empty;
                for (int i = 0; i < dataMap[row].Count; i++)
                {
                    str = str + dataMap[row][i] + (char)9;//9表示tab
                }
                sw.WriteLine(str.Length > 0 ? str.Substring(0, str.Length - 1) : str);
            }
        }
        #endregion

    }
}
