/*
 * Reads one user's account-setting history back into a table for display. The constructor fixes a
 * per-user folder under the application's Hist directory and creates it if needed. GetDataTable
 * scans that folder and takes each file's media id and timestamp from its name. It keeps only
 * files whose timestamp lies in the requested range and hands each one to setRecords. setRecords
 * turns every tab-separated line into a row, mapping fields to columns according to the media id.
 */
using System;
using System.Text;
using System.IO;
using NorraTor.Function;
using NorraTor.Common;
using System.Data;

namespace NorraTor.DataController.AccSetting
{
    /// <summary>
    /// 账户设置操作记录
    /// </summary>
    public class SetingRecordController
    {
        /// <summary>
        /// Per-user history folder: the application base, then Hist, then the current account's
        /// CID; GetDataTable scans only this folder.
        /// </summary>
        private string basePath = null;

        /// <summary>
        /// 账户设置操作记录
        /// </summary>
        public SetingRecordController()
        {
            // The path is fixed once per instance, so a controller built before the current
            // account changes keeps reading the earlier account's folder.
            basePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Hist\\" + UserInfoHelper.GetInstance().Account.UserCID;
            if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Hist")) Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Hist");
            if (!Directory.Exists(basePath)) Directory.CreateDirectory(basePath);
        }

        /// <summary>
        /// Thirteen columns, all strings because they are added by name only; each media branch in
        /// setRecords fills only some of them, and the rest stay DBNull.
        /// </summary>
        private DataTable GetDefDataTable()
        {
            return new DataTable()
            {
                Columns = { "Time", "MediaName", "Account", "BudgetType", "BudgetValue", "RegionTarget", 
                    "DynamicCreative", "DynamicTagSublink", "DynamicTitle", "DynamicHotRedirect", "ExcludeIp","Result", "ErrMsg" }
            };
        }

        /// <summary>
        /// 根据起始时间查询记录
        /// </summary>
        /// <param name="fromDt"></param>
        /// <param name="toDt"></param>
        /// <returns></returns>
        public DataTable GetDataTable(DateTime fromDt, DateTime toDt)
        {
            DataTable retTable = GetDefDataTable();
            try
            {
                // Only files directly in the folder are listed; subfolders are not searched.
                string[] arrayFiles = Directory.GetFiles(basePath);
                if (arrayFiles != null)
                {
                    int len = arrayFiles.Length;
                    for (int i = 0; i < len; i++)
                    {
                        string fileName = arrayFiles[i];
                        FileInfo finfo = new FileInfo(fileName);
                        // The cut keeps the first dot, so a name shaped like
                        // prefix_10_yyyyMMddHHmmss.ext yields prefix_10_yyyyMMddHHmmss. with a
                        // trailing dot; a name with no dot gives IndexOf -1 and an empty string.
                        string mediaId = finfo.Name.Substring(0, finfo.Name.IndexOf(".") + 1);
                        string[] fnames = mediaId.Split('_');
                        // Exactly three underscore parts means the middle one is the media id (10
                        // in the example above); any other count falls back to id 1. A non-numeric
                        // middle part throws and ends the whole scan.
                        int mid = fnames.Length == 3 ? Convert.ToInt32(fnames[1]) : 1;

                        // The last underscore part, with the dot left by the Substring removed,
                        // must be exactly fourteen digits in yyyyMMddHHmmss form.
                        string _fNameTime = fnames[fnames.Length - 1].TrimEnd('.');
                        // ParseExact throws on any other shape, which jumps to the catch below:
                        // files after it are skipped, and rows already added are still returned.
                        _fNameTime = DateTime.ParseExact(_fNameTime, "yyyyMMddHHmmss", null).ToString("yyyy-MM-dd HH:mm:ss");
                        DateTime dtfile = DateTime.MinValue;
                        DateTime.TryParse(_fNameTime, out dtfile);
                        // Both ends of the range are inclusive, and the comparison uses the time
                        // in the file name, not the file's own timestamps.
                        if (dtfile >= fromDt && dtfile <= toDt)
                            setRecords(mid, fileName, retTable);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so callers always get a table, possibly partial or
                // empty.
                CLLog.Error("读取账户设置操作记录失败！--GetDataTable", ex);
            }
            return retTable;
        }

        private void setRecords(int mediaId, string fullfileName, DataTable dtable)
        {
            FileStream fsr = null;
            StreamReader sr = null;
            try
            {
                fsr = new FileStream(fullfileName, FileMode.Open);
                sr = new StreamReader(fsr, Encoding.UTF8);
                // Reads the whole file line by line as UTF-8; each line is one recorded setting
                // operation.
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    string[] arrays = line.Split('\t');
                    
                    // Lines with fewer than 11 tab fields are skipped without notice. Field 0 is
                    // always the time, field 1 the account, and fields 9 and 10 the result and
                    // error message.
                    if (arrays != null && arrays.Length >= 11)
                    {
                        DataRow recordRow = dtable.NewRow();
                        recordRow["Time"] = arrays[0];
                        recordRow["Account"] = arrays[1];
                        // Field layout depends on the media id: id 1 uses fields 2–8 for budget,
                        // region and dynamic options; id 10 uses 2–3 as budget and excluded IPs;
                        // id 3 also reads field 4 as region.
                        if (mediaId == 1)
                        {
                            recordRow["MediaName"] = "百度";
                            recordRow["BudgetType"] = arrays[2];
                            recordRow["BudgetValue"] = arrays[3];
                            recordRow["RegionTarget"] = arrays[4];
                            recordRow["DynamicCreative"] = arrays[5];
                            recordRow["DynamicTagSublink"] = arrays[6];
                            recordRow["DynamicTitle"] = arrays[7];
                            recordRow["DynamicHotRedirect"] = arrays[8];
                            recordRow["Result"] = arrays[9];
                            recordRow["ErrMsg"] = arrays[10];
                        }
                        else if (mediaId == 10) {
                            recordRow["MediaName"] = "360";
                            recordRow["BudgetValue"] = arrays[2];
                            recordRow["ExcludeIp"] = arrays[3];
                            recordRow["Result"] = arrays[9];
                            recordRow["ErrMsg"] = arrays[10];
                        }
                        else if (mediaId == 3) {
                            recordRow["MediaName"] = "搜狗";
                            recordRow["BudgetValue"] = arrays[2];
                            recordRow["ExcludeIp"] = arrays[3];
                            recordRow["RegionTarget"] = arrays[4];
                            recordRow["Result"] = arrays[9];
                            recordRow["ErrMsg"] = arrays[10];
                        }
                        // Rows for any other media id are still added, with only Time and Account
                        // filled.
                        dtable.Rows.Add(recordRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // A read error in one file is logged here and stops only that file; rows it
                // already added stay in the table.
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // The reader is closed before the stream it wraps, and both closes run even when
                // the read fails.
                if (sr != null) sr.Close();
                if (fsr != null) fsr.Close();
            }
        }
    }
}
