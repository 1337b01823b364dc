/*
 * Shared client-side helpers, created once and reached through GetInstance. They map strategy
 * names between Chinese and English, fill the global account list from the logged-in user, and
 * clean out old history files and database rows according to a retention setting. They read and
 * write ad-account settings through a per-account API, retrying with default tokens when a read
 * fails. They also style DevExpress buttons, build combo-box items and turn raw values into
 * strategy objects. Most lookups read BaseGlobalData's AccountList, which InitAccountList or
 * ReinitAccountList fill, so those lookups see null or nothing until one of the two has run.
 */
namespace AGBaseUtils.Utils {
	using System;
	using System.Linq;
	using System.IO;
	using System.Data;
	using System.Data.OleDb;
	using System.Collections.Generic;
	using System.Text.RegularExpressions;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using NorraTor.Entity;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using System.Windows.Forms;
	using System.Drawing;
	using SEAPICommons.API;
	using BaseDao = AGBaseDao.agbiddingrankdata;
	using System.Runtime.InteropServices;
	using NorraTor.Common;
	using AGBaseEntity.Entity;
	using GarraVia.Entity;
  using TeltaLix;
	
	public class CommonFunc
	{
    #region --系统函数
    /// <summary>
    /// Win32 window-style calls used only by SetControlEnabled, which flips the disabled bit
    /// directly in a control's native style.
    /// </summary>
    [DllImport("user32.dll ", EntryPoint = "SetWindowLong")]
    private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int wndproc);
    /// <summary>
    /// GWL_STYLE selects the window-style slot of a window; WS_DISABLED is the style bit that marks
    /// the window disabled.
    /// </summary>
    const int GWL_STYLE = -16;
    const int WS_DISABLED = 0x8000000;
    [DllImport("user32.dll ", EntryPoint = "GetWindowLong")]
    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
    #endregion

    //单例对象
    private static CommonFunc _instance;
    /// <summary>
    /// Guards the first creation of _instance so that concurrent first callers share one object.
    /// </summary>
    private static object _lock = new object();
    /// <summary>
    /// Double-checked locking: the outer null test skips the lock once the instance exists, and the
    /// inner test stops a thread that waited on the lock from building a second instance.
    /// </summary>
    public static CommonFunc GetInstance()
    {
      if (_instance == null)
      {
        //锁，防止多个线程获取时，创建多个实例
        lock (_lock)
        {
          if (_instance == null)
          {
            _instance = new CommonFunc();
          }
        }
      }
      return _instance;
    }
    //存储策略名对应的英文名
    Dictionary<string, string> strategyNameMap = null;

    /// <summary>
    /// 构造函数
    /// </summary>
    private CommonFunc()
    {
      // Filled once here, then only read: GetStrategyName_Eng and the combo-box builders look
      // names up in it. It holds twelve Chinese-to-English pairs.
      strategyNameMap = new Dictionary<string, string>();
      strategyNameMap.Add("抢排名", "PosSpec");
      strategyNameMap.Add("推首页左侧", "LeftFwd");
      strategyNameMap.Add("推首页", "In1stPage");
      strategyNameMap.Add("调至搜索有效", "SearchValid");
      strategyNameMap.Add("超过竞争对手", "Surpass");
      strategyNameMap.Add("跟随竞争对手", "Follow");
      strategyNameMap.Add("保排名降出价", "KeepPosition");
      strategyNameMap.Add("指定出价", "SpecPrice");
      strategyNameMap.Add("按百分比指定出价", "MultiplyPercent");
      strategyNameMap.Add("锁定竞争对手", "LockRival");
      strategyNameMap.Add("优化排名", "OptimizationRanking");
      strategyNameMap.Add("优化出价", "OptimizationBid");

  }
    /// <summary>
    /// 根据中文名称，获取对应的英文名
    /// </summary>
    /// <param name="name_chn"></param>
    /// <returns></returns>
    public string GetStrategyName_Eng(string name_chn)
    {
      // The indexer throws KeyNotFoundException for any name outside the twelve keys and
      // ArgumentNullException for null, so callers must pass one of the exact Chinese names.
      return strategyNameMap[name_chn];
    }

    /// <summary>
    /// Returns the account names whose newest report file is at least three whole days old, keyed
    /// and valued by the name. Returns null for null or empty input and an empty map when no report
    /// files exist. Accounts with no matching file are left out.
    /// </summary>
    public Dictionary<string, string> CheckAccNamesList(List<ZallaBexInfo> accNameList)
    {
      if (accNameList == null || accNameList.Count == 0) return null;
      string local = string.Empty;
      DateTime nDate = DateTime.Now;
      DateTime upTime = DateTime.MinValue;
      // Report files are looked for in BatchData\local under the program folder.
      string filePath = Application.StartupPath + @"\BatchData\local\";
      Dictionary<string, string> dic = new Dictionary<string, string>();
      //为了获取最新的最近一次升级的账户id使用
      Dictionary<string, DateTime> dic1 = GetSychronousAcc(accNameList);
      // Only files of accounts in the global list whose SE is one of the configured media are
      // returned. A requested name outside that list therefore never gets a time and is left out.
      string[] downLoadFiles = GetDownLoadFileNames(filePath);
      List<string> accList = dic1.Keys.ToList();
      //由于可能存在多个批量升级的操作对其进行比较，取最新的一次日期与当前日期的间隔来判断
      foreach (string itemAccname in accList)
      {
        upTime = DateTime.MinValue;
        if (downLoadFiles != null && downLoadFiles.Length > 0)
        {
          foreach (string fullFellName in downLoadFiles)
          {
            // Skips files that do not belong to this account; one account can have several batch
            // files.
            if (!NorraTor.Common.Function.IsCurAccNameReportFile(fullFellName, filePath, itemAccname)) continue;
            upTime = NorraTor.DataController.AccTreeData.GetDownDateTime(fullFellName);
            // Keeps the latest time across all matching files. Example: files at day 1 and day 4
            // leave day 4.
            if (upTime > dic1[itemAccname]) dic1[itemAccname] = upTime;
          }
          // MinValue means no file was found. Without this test, now minus MinValue would be
          // thousands of days, and every account with no files would be reported.
          if (dic1[itemAccname] != DateTime.MinValue)
          {
            // TimeSpan.Days counts only whole days. Example: 3 days 1 hour gives 3 and is
            // included, while 2 days 23 hours gives 2 and is not.
            if ((nDate - dic1[itemAccname]).Days >= 3)
            {
              if (!dic.ContainsKey(itemAccname))
                dic.Add(itemAccname, itemAccname);
            }
          }
        }
      }
      return dic;
    }
    /// <summary>
    /// Directory.GetFiles throws when the folder does not exist, and CheckAccNamesList does not
    /// catch that exception.
    /// </summary>
    private string[] GetDownLoadFileNames(string filePath)
    {
      List<string> fileNames = new List<string>();
      string[] files = System.IO.Directory.GetFiles(filePath);
      List<ZallaBexInfo> accNameList = BaseGlobalData.GetInstance().AccountList;
      // Files are collected only when the logged-in user has account info; otherwise the method
      // falls through and returns null.
      if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo != null)
      {

        for (int i = 0; i < accNameList.Count; i++)
        {
					// Accounts whose SE is not among the configured media contribute no files.
					if (!AppCommonSettingsHelper.GetInstance().Medias.Contains(accNameList[i].SE))
					{
						continue;
					}          
					foreach (string fullFileName in files)
          {
            if (NorraTor.Common.Function.IsCurAccNameReportFile(fullFileName, filePath, accNameList[i].Accname))
            {
              // A file that matches more than one account name is still added once.
              if (!fileNames.Contains(fullFileName))
              {
                fileNames.Add(fullFileName);
              }
            }
          }
        }
      }
      // Returns null rather than an empty array; CheckAccNamesList tests for both.
      if (fileNames.Count == 0) return null;
      return fileNames.ToArray();
    }
    /// <summary>
    /// 存储账户名与当前批量同步状态最近一次对应的时间
    /// </summary>
    /// <returns></returns>
    private Dictionary<string, DateTime> GetSychronousAcc(List<ZallaBexInfo> accNameList)
    {
      Dictionary<string, DateTime> dic = new Dictionary<string, DateTime>();
      foreach (ZallaBexInfo item in accNameList)
      {
        if (!dic.ContainsKey(item.Accname))
        {
          dic.Add(item.Accname, DateTime.MinValue);
        }
      }
      return dic;
    }

    /// <summary>
    /// 跳转到网页版客户端
    /// </summary>
    public void ForwardToWeb()
    {
      // The four placeholders are filled in order with the encrypted user ID, the encrypted
      // password, the plain customer ID, and an encrypted key built from that customer ID, an
      // underscore and today's date as yyyyMMdd. The key therefore differs from one day to the
      // next.
      string webUrl = BaseGlobalData.GetInstance().HostUrl + @"?userName={0}&password={1}&cid={2}&resourceId=118&masterResourceId=12&subResourceId=146&key={3}";

      string realWebUrl = string.Format(webUrl, NorraTor.Function.JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.UserID),
                                                NorraTor.Function.JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.PassWord),
                                                UserInfoHelper.GetInstance().Account.UserCID,
                                                NorraTor.Function.JaldeTia.Encrypt(UserInfoHelper.GetInstance().Account.UserCID + "_" + DateTime.Now.ToString("yyyyMMdd")));
      // Hands the finished address to the overload below, which opens it.
      ForwardToWeb(realWebUrl);
    }
    /// <summary>
    /// 跳转到指定网页版客户端
    /// </summary>
    public void ForwardToWeb(string url)
    {
      //网页跳转
      try
      {
        // Starts Internet Explorer with the address as its argument. Any failure, such as the
        // program being absent, is logged and not rethrown, so the caller gets no signal.
        System.Diagnostics.Process Proc = new System.Diagnostics.Process();
        Proc.StartInfo.FileName = "iexplore.exe";
        Proc.StartInfo.Arguments = url;
        Proc.Start();
      }
      catch (Exception ex)
      {
        NorraTor.Function.CLLog.Error(ex.Message, ex);
      }
    }

    /// <summary>
    /// 检验是否是URL
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public bool IsURL(string source)
    {
      // Null, empty and all-space input return false straight away.
      if (string.IsNullOrEmpty(source)) return false;
      string checkURL = source.Trim().ToLower();
      if (!checkURL.StartsWith("http://") && !checkURL.StartsWith("https://"))
      {
        checkURL = "http://" + checkURL;
      }
      return Regex.IsMatch(checkURL, @"^(http|https)://[-0-9a-zA-Z.]{4,}(/|\?)?[\x21-\x7e]*", RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// 初始化账户集合
    /// </summary>
    public void InitAccountList()
    {
      // Rebuilds BaseGlobalData.AccountList from the logged-in user's accounts. Any exception is
      // logged and leaves the previous list in place.
      try
      {
        List<ZallaBexInfo> accountList = null;
        List<ZallaBexInfo> userAccountCollection = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
        if (userAccountCollection != null && userAccountCollection.Count > 0)
        {
          for (int i = 0, j = userAccountCollection.Count; i < j; i++)
          {
            ZallaBexInfo accountInfo = userAccountCollection[i];
						if (AppCommonSettingsHelper.GetInstance().Medias.Contains(accountInfo.SE))
						{
							// The list is created only when the first matching account appears, so
							// the global list becomes null, not empty, when nothing matches.
							if (accountList == null)
							{
								accountList = new List<ZallaBexInfo>();
							}
							accountList.Add(accountInfo);
						}
						//加载密保问题
						if (accountInfo.SE == 1)
						{
							// Runs for every account with SE 1, even one the media filter above
							// skipped, so its security question, answer and mobile are still
							// registered.
							SEAPICommons.API.BaiduSecLogin.BaiduQuestion.PutAnswer(accountInfo.Accname, accountInfo.PwdAnswer);
							SEAPICommons.API.BaiduSecLogin.BaiduQuestion.PutQuestion(accountInfo.Accname, accountInfo.PwdQuestion);
							SEAPICommons.API.BaiduSecLogin.BaiduQuestion.PutMobile(accountInfo.Accname, accountInfo.PwdMobile);
						}
          }
        }
        // Replaces the global list on every call; readers holding the old list keep the old
        // object.
        BaseGlobalData.GetInstance().AccountList = accountList;
      }
      catch (Exception ex)
      {
        NorraTor.Function.CLLog.Error(ex.Message, ex);
      }
    }

    /// <summary>
    /// 保留2处小数
    /// </summary>
    /// <param name="d"></param>
    /// <returns></returns>
    public double RoundDouble(double d)
    {
      // Math.Round defaults to banker's rounding on exact midpoints. Example: 1.125 rounds to
      // 1.12, not 1.13.
      return Math.Round(d, 2);
    }

    /// <summary>
    /// 转换成出价调整时段结合 key:周几 value:所有需要调价的时间
    /// </summary>
    /// <param name="schedule"></param>
    /// <returns></returns>
    public Dictionary<string, List<int>> ConvertToUnpauseDic(string schedule)
    {
      // The input holds days separated by '|'. Within a day, the first ';' field is the day's name
      // and each further field is an inclusive "start-end" hour range. Example:
      // "周一;8-10;14-15|周二;0-23" gives 周一 → 8,9,10,14,15 and 周二 → 0..23.
      Dictionary<string, List<int>> dicResult = new Dictionary<string, List<int>>();
      if (!string.IsNullOrEmpty(schedule))
      {
        string[] weekArray = schedule.Split('|');
        int weekLength = weekArray.Length;
        for (int i = 0; i < weekLength; i++)
        {
          string weekScheduleSqlt = weekArray[i];
          string[] weekScheduleArray = weekScheduleSqlt.Split(';');
          int weekScheduleLength = weekScheduleArray.Length;
          string week = null;
          for (int j = 0; j < weekScheduleLength; j++)
          {
            if (j == 0)
            {
              week = weekScheduleArray[j];
              // A day name that appears twice merges into one list instead of throwing on a
              // duplicate key.
              if (!dicResult.ContainsKey(week)) dicResult.Add(week, new List<int>());
            }
            else
            {
              string times = weekScheduleArray[j];
              string[] tempTime = times.Split('-');
              int start = 0;
              int end = 0;
              // A number that fails to parse becomes 0. A range field with no '-' makes
              // tempTime[1] throw IndexOutOfRangeException, which leaves this method uncaught.
              Int32.TryParse(tempTime[0], out start);
              Int32.TryParse(tempTime[1], out end);
              // When start is greater than end, no hour is added. Hours keep the order they were
              // first seen in, and repeats are dropped.
              for (int k = start; k <= end; k++)
              {
                if (!dicResult[week].Contains(k))
                  dicResult[week].Add(k);
              }
            }
          }
        }
      }
      else
      {
        // A null or empty schedule means every hour of every day. All seven keys share this single
        // list object, so changing one day's list changes them all.
        List<int> tempList = new List<int>();
        for (int i = 0; i < 24; i++)
        {
          tempList.Add(i);
        }
        dicResult.Add("周一", tempList);
        dicResult.Add("周二", tempList);
        dicResult.Add("周三", tempList);
        dicResult.Add("周四", tempList);
        dicResult.Add("周五", tempList);
        dicResult.Add("周六", tempList);
        dicResult.Add("周日", tempList);
      }
      return dicResult;
    }

    /// <summary>
    /// 判断两个时段集合是否不同
    /// </summary>
    /// <param name="preDic"></param>
    /// <param name="postDic"></param>
    /// <returns></returns>
    public bool IsTimeSlotDiffed(Dictionary<string, List<int>> preDic, Dictionary<string, List<int>> postDic)
    {
      // Two maps differ when their sizes differ, when a key of preDic is missing from postDic, or
      // when any day's hour list differs. A null argument throws.
      bool IsChanged = false;
      //如果两个Dic大小不一样~就不用比较了.
      if (preDic.Count == postDic.Count)
      {
        foreach (string key in preDic.Keys)
        {
          if (postDic.ContainsKey(key))
          {
            List<int> preValues = preDic[key];
            List<int> postValues = postDic[key];
            if (preValues.Count == postValues.Count)
            {
              //逐项比较
              IsChanged = !preValues.SequenceEqual(postValues);
              if (IsChanged) break;
            }
            else
            {
              IsChanged = true;
              break;
            }
          }
          else
          {
            IsChanged = true;
            break;
          }
        }
      }
      else
      {
        IsChanged = true;
      }
      return IsChanged;
    }

    /// <summary>
    /// 根据账户名称获取密码
    /// </summary>
    /// <param name="accName"></param>
    /// <returns></returns>
    private string GetAccPass(string accName)
    {
      // Linear search over the global list. Returns the password of the first account with that
      // exact name, or null when the list is null or no name matches.
      string accPass = null;
      if (BaseGlobalData.GetInstance().AccountList != null)
      {
        foreach (ZallaBexInfo accInfo in BaseGlobalData.GetInstance().AccountList)
        {
          if (accInfo.Accname == accName)
          {
            accPass = accInfo.Accpass;
            break;
          }
        }
      }
      return accPass;
    }

    /// <summary>
    /// 删除历史文件
    /// </summary>
    public void DelHistoryFile()
    {
      // Order: remove error_htmls, have the crawler delete its html files, compute the cutoff,
      // delete old edit records, delete old per-day html folders, then delete the matching
      // database rows. Any exception is logged and stops the remaining steps.
      try
      {
        string dataPath = string.Concat(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath, "\\error_htmls");

        if (Directory.Exists(dataPath))
          Directory.Delete(dataPath, true);

        TeltaLix.Bid.CrawlUtil.GetInstance().DeleteHtmls(2);

        AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata baseAgbiddingrankdata = new AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
        //获取删除最近startTime的历史文件与编辑历史文件
        DateTime startTime = GetStartTime();
        // A retention setting of "0" gives MinValue and means nothing is removed by age, but the
        // two deletions above have already run by then.
        if (startTime == DateTime.MinValue) return;
        //删除编辑记录
        DeleteEditRecord(UserInfoHelper.GetInstance().Account.CustomerCID, startTime);
        //删除历史文件
        DataTable dtExcuteTimeInfo = baseAgbiddingrankdata.GetExcuteTimeInfo();
        // Maps each run date on or before the cutoff to one ckey, the first row's for that date.
        // Other ckeys from the same date are not passed to DeleteHistoryInfo.
        Dictionary<string, string> dicCkeyInfo = GetDeletedHistoryInfo(startTime, dtExcuteTimeInfo);
        if (dicCkeyInfo == null || dicCkeyInfo.Count == 0) return;
        string hisPath = string.Empty;
        List<string> deleteKeys = new List<string>();
        foreach (string dateKey in dicCkeyInfo.Keys)
        {
          // Html history is stored in one folder per run date named yyyyMMdd, which matches the
          // map's keys.
          hisPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\htmls\\" + dateKey;
          if (Directory.Exists(hisPath))
          {
            Directory.Delete(hisPath, true);
          }
          deleteKeys.Add(dicCkeyInfo[dateKey]);
        }

        // 删除数据
        baseAgbiddingrankdata.DeleteHistoryInfo(deleteKeys, BaseGlobalData.GetInstance().AccountList);
      }
      catch (Exception ex)
      {
        NorraTor.Function.CLLog.Error(ex.Message, ex);
      }
    }

    /// <summary>
    /// 获取开始删除的时间
    /// </summary>
    /// <returns>返回开始删除的时间</returns>
    private DateTime GetStartTime()
    {
      // 开始保留数据的时间
      DateTime startTime = DateTime.Now;

      //判断文件保留的时间
      string keepHistroyTime = TeltaLix.BaseAppSetting.GetInstance().KeepHistroyFileLimitedTime;
      switch (keepHistroyTime)
      {
        case "0":
          startTime = DateTime.MinValue;
          break;
        case "1":
          // AddMonths keeps the time of day and clamps the day to the target month's length, so
          // the cutoff keeps the current clock time.
          startTime = startTime.AddMonths(-3);
          break;
        case "2":
          startTime = startTime.AddMonths(-6);
          break;
        case "3":
          startTime = startTime.AddMonths(-1);
          break;
      }

      return startTime;
    }

    /// <summary>
    /// 删除编辑记录
    /// </summary>
    /// <param name="cid"></param>
    /// <param name="dateTime"></param>
    public void DeleteEditRecord(int cid, DateTime dateTime)
    {
      try
      {
        // Edit records sit under Hist\<cid>\<subfolder>\ inside the program folder; only one level
        // of subfolders is scanned.
        string curPath = Application.StartupPath + "\\Hist\\" + cid;
        if (Directory.Exists(curPath))
        {
          string[] subDirPaths = Directory.GetDirectories(curPath);
          if (subDirPaths != null)
          {
            foreach (string subPath in subDirPaths)
            {
              string[] files = Directory.GetFiles(subPath);
              if (files != null)
              {
                foreach (string fullFileName in files)
                {
                  //只遍历result文件
                  FileInfo fileInfo = new FileInfo(fullFileName);
                  // Only files with the ".result" extension are considered; all others are kept.
                  if (!string.IsNullOrEmpty(fileInfo.Extension) && fileInfo.Extension == ".result")
                  {
                    // TrimEnd removes every trailing character found in ".result", not the suffix
                    // as a unit. Since digits are not in that set, a name ending in the date field
                    // still keeps its digits.
                    string tempFileName = fileInfo.Name.TrimEnd(fileInfo.Extension.ToCharArray());
                    string[] tempFile = tempFileName.Split('_');
                    // The name must have at least three '_'-separated parts, and the third must
                    // start with yyyyMMdd. A shorter name throws, and the catch ends the whole
                    // scan, leaving later files in place.
                    string start = tempFile[2].Substring(0, 4);
                    string start1 = tempFile[2].Substring(4, 2);
                    string start2 = tempFile[2].Substring(6, 2);
                    DateTime updateTime = new DateTime(Convert.ToInt32(start), Convert.ToInt32(start1), Convert.ToInt32(start2));
                    // updateTime is a midnight while the cutoff carries the current clock time. A
                    // file dated on the cutoff day itself therefore compares as older and is
                    // deleted.
                    if (updateTime.Date.CompareTo(dateTime) < 0)
                    {
                      File.Delete(fullFileName);
                    }
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        NorraTor.Function.CLLog.Error(ex.Message, ex);
      }
    }

    /// <summary>
    /// 删除历史文件
    /// </summary>
    /// <param name="dtExcuteTimeInfo"></param>
    /// <returns></returns>
    private Dictionary<string, string> GetDeletedHistoryInfo(DateTime startTime, DataTable dtExcuteTimeInfo)
    {
      // Returns null when there are no execution rows; DelHistoryFile then stops before deleting
      // anything.
      if (dtExcuteTimeInfo == null || dtExcuteTimeInfo.Rows.Count == 0) return null;
      Dictionary<string, string> dicCkeyInfo = new Dictionary<string, string>();
      DateTime excuteTime = DateTime.MinValue;
      string dateKey = string.Empty;
      foreach (DataRow row in dtExcuteTimeInfo.Rows)
      {
        // Rows whose excuteTime does not parse are skipped.
        if (DateTime.TryParse(row["excuteTime"].ToString(), out excuteTime))
        {
          // Only runs after the cutoff are kept; a run at exactly the cutoff time is included for
          // deletion.
          if (excuteTime > startTime) continue;
          dateKey = excuteTime.ToString("yyyyMMdd");
          if (!dicCkeyInfo.ContainsKey(dateKey))
          {
            dicCkeyInfo.Add(dateKey, row["ckey"].ToString().Trim());
          }
        }
      }
      return dicCkeyInfo;
    }

    /// <summary>
    /// 获取账户同步的状态
    /// </summary>
    /// <param name="status"></param>
    /// <returns></returns>
    public string GetAccountStatus(int status)
    {
      // Status codes map to success, failure and stopped by user; any other value gives an empty
      // string.
      switch (status)
      {
        case 0:
          return "同步成功";
        case 1:
          return "同步失败";
        case 2:
          return "用户终止";
        default:
          return "";
      }
    }

    /// <summary>
    /// 初始化ckey值，当天的取已经存在的ckey值，否则重新生成新的ckey
    /// </summary>
    public void InitCkey()
    {
      try
      {
        // Does nothing when a CKEY is already set, so repeated calls keep the same key for the
        // session.
        if (string.IsNullOrEmpty(BaseGlobalData.GetInstance().CKEY))
        {
          DateTime nTime = DateTime.Today;
          //查询出当前的
          AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata baseAgbiddingrankdata = new AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
          DataTable dtExcuteTimeInfo = baseAgbiddingrankdata.GetExcuteTimeInfo();
          if (dtExcuteTimeInfo != null && dtExcuteTimeInfo.Rows.Count > 0)
          {
            DataRow[] dataRows = dtExcuteTimeInfo.Select();
            for (int i = 0, j = dataRows.Length; i < j; i++)
            {
              DataRow dr = dataRows[i];
              string ckey = dr["ckey"].ToString();
              DateTime excuteTime = DateTime.Today;
              // When parsing fails, the out parameter is set to default(DateTime), not left at
              // today, so an unparseable row never matches today.
              DateTime.TryParse(dr["excuteTime"].ToString(), out excuteTime);
              // The first row whose run date is today supplies the ckey, and its match breaks the
              // loop.
              if (nTime.Date.CompareTo(excuteTime.Date) == 0)
              {
                BaseGlobalData.GetInstance().CKEY = ckey;
                break;
              }
            }
          }
          if (string.IsNullOrEmpty(BaseGlobalData.GetInstance().CKEY))
          {
            // With no run today, a fresh GUID starts a new key.
            BaseGlobalData.GetInstance().CKEY = System.Guid.NewGuid().ToString();
          }
        }
      }
      catch (Exception ex)
      {
        NorraTor.Function.CLLog.Error(ex.Message, ex);
      }
    }

    /// <summary>
    /// 重新刷新账户信息
    /// </summary>
    public void ReinitAccountList()
    {
      try
      {
        // Reloads the user's account info first, then rebuilds the global list the same way
        // InitAccountList does. Unlike InitAccountList, it does not register security questions.
        NorraTor.Login.Function.ReInitCurUserAccountInfo();
        List<ZallaBexInfo> accountList = null;
        List<ZallaBexInfo> userAccountCollection = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
        if (userAccountCollection != null && userAccountCollection.Count > 0)
        {
          for (int i = 0, j = userAccountCollection.Count; i < j; i++)
          {
            ZallaBexInfo accountInfo = userAccountCollection[i];
						if (AppCommonSettingsHelper.GetInstance().Medias.Contains(accountInfo.SE))
						{
							if (accountList == null)
							{
								accountList = new List<ZallaBexInfo>();
							}
							accountList.Add(accountInfo);
						}
          }
        }
        BaseGlobalData.GetInstance().AccountList = accountList;
      }
      catch (Exception ex)
      {
        NorraTor.Function.CLLog.Error(ex.Message, ex);
      }
    }

    /// <summary>
    /// 设置账户日预算
    /// </summary>
    /// <param name="acc"></param>
    /// <param name="budget"></param>
    /// <param name="budgetType"></param>
    /// <returns></returns>
    public bool SetAccountBudget(ZallaBexInfo acc, double budget, int budgetType)
    {
      bool result = true;
      // The API object is cached per media ID and account name; null means the account has no
      // usable API, and the method returns false.
      NorraTor.RENTETIX.AGAPI newAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(acc.MediaId, acc.Accname);
      if (newAPI == null) return false;
      // Only the budget fields are filled, so the update carries nothing else for the account.
      SEAPICommons.common.SEAccountInfo info = new SEAPICommons.common.SEAccountInfo();
      info.BudgetType = budgetType;
      info.BudgetTypeStatus = 1;
      info.Budget = budget;
      // This call sits outside any try block, so an exception it throws reaches the caller.
      SEAPICommons.common.OperResult setResult = newAPI.clService.UpdateAccountInfo(info);
      // Any code other than SUCCESS logs the service message and returns false.
      if (setResult.Code != SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
      {
        result = false;
        NorraTor.Function.CLLog.Error(setResult.Message);
      }
      return result;
    }

    /// <summary>
    /// 设置排除IP
    /// </summary>
    /// <param name="acc"></param>
    /// <param name="ipList"></param>
    /// <returns></returns>
    public bool SetAccountIPExclude(ZallaBexInfo acc, string[] ipList)
    {
      bool result = true;
      SEAPICommons.common.SEAccountInfo newSEAccountInfo = new SEAPICommons.common.SEAccountInfo();
      // The whole array is sent as the account's excluded-IP setting.
      newSEAccountInfo.ExcludeIp = ipList;
      NorraTor.RENTETIX.AGAPI newAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(acc.MediaId, acc.Accname);
      if (newAPI == null) return false;
      SEAPICommons.common.OperResult setResult = newAPI.clService.UpdateAccountInfo(newSEAccountInfo);
      if (setResult.Code != SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
      {
        result = false;
        NorraTor.Function.CLLog.Error(setResult.Message);
      }
      return result;
    }

    /// <summary>
    /// 设置账户的地域
    /// </summary>
    /// <param name="acc"></param>
    /// <param name="regions"></param>
    /// <returns></returns>
    public bool SetAccountRegion(ZallaBexInfo acc, int[] regions)
    {
      bool result = true;
      SEAPICommons.common.SEAccountInfo info = new SEAPICommons.common.SEAccountInfo();
      // The region codes are sent as the account's region targeting.
      info.RegionTarget = regions;
      NorraTor.RENTETIX.AGAPI newAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(acc.MediaId, acc.Accname);
      if (newAPI == null) return false;
      SEAPICommons.common.OperResult setResult = newAPI.clService.UpdateAccountInfo(info);
      if (setResult.Code != SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
      {
        result = false;
        NorraTor.Function.CLLog.Error(setResult.Message);
      }
      return result;
    }

    /// <summary>
    /// 获取账户余额
    /// </summary>
    /// <param name="account"></param>
    /// <returns></returns>
    public string GetAccountBalance(ZallaBexInfo account)
    {
      NorraTor.RENTETIX.AGAPI lastAUMAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(account.MediaId, account.Accname);
      // Returns the string "0" when there is no API, but an empty string when the read fails or
      // the balance is negative.
      if (lastAUMAPI == null) return "0";
      string errorMessage = string.Empty;
      SEAPICommons.common.SEAccountInfo nextSEAccountInfo = lastAUMAPI.GetAccountInfo(ref errorMessage);
      // When the first read reports an error, the read is retried with the token of each default
      // account in turn, stopping at the first success.
      if (!string.IsNullOrEmpty(errorMessage))
      {
        NorraTor.DDL.DataReader dataReaderF = new NorraTor.DDL.DataReader();
        List<NorraTor.Entity.ZallaBexInfo> defaultAccountListF = dataReaderF.GetAGDefaultAccount(1, 1);
        if (defaultAccountListF != null && defaultAccountListF.Count != 0)
        {
          foreach (ZallaBexInfo zallaBexInfoF in defaultAccountListF)
          {
            // This writes the token onto the caller's account object. It keeps the last tried
            // token even when every retry fails.
            account.Token = zallaBexInfoF.Token;
            lastAUMAPI.SetAuthHead(account);
            errorMessage = string.Empty;
            nextSEAccountInfo = lastAUMAPI.GetAccountInfo(ref errorMessage);
            if (string.IsNullOrEmpty(errorMessage))
            {
              break;
            }
          }
        }
      }
      string balance = string.Empty;
      if (nextSEAccountInfo != null && nextSEAccountInfo.Balance >= 0)
      {
        // "c2" formats as currency with two decimals in the current culture's symbol and grouping.
        balance = nextSEAccountInfo.Balance.ToString("c2");
      }
      return balance;
    }

    /// <summary>
    /// 获取账户预算
    /// </summary>
    /// <param name="account"></param>
    /// <returns></returns>
    public string GetAccountBudget(ZallaBexInfo account)
    {
      NorraTor.RENTETIX.AGAPI lastAUMAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(account.MediaId, account.Accname);
      // Returns "0" here with no '|', unlike the "type|amount" form returned below.
      if (lastAUMAPI == null) return "0";
      string errorMessage = string.Empty;
      SEAPICommons.common.SEAccountInfo nextSEAccountInfo = lastAUMAPI.GetAccountInfo(ref errorMessage);
      // Uses the same default-token retry as GetAccountBalance, including writing the token onto
      // the passed account.
      if (!string.IsNullOrEmpty(errorMessage))
      {
        NorraTor.DDL.DataReader dataReaderF = new NorraTor.DDL.DataReader();
        List<NorraTor.Entity.ZallaBexInfo> defaultAccountListF = dataReaderF.GetAGDefaultAccount(1, 1);
        if (defaultAccountListF != null && defaultAccountListF.Count != 0)
        {
          foreach (ZallaBexInfo zallaBexInfoF in defaultAccountListF)
          {
            account.Token = zallaBexInfoF.Token;
            lastAUMAPI.SetAuthHead(account);
            errorMessage = string.Empty;
            nextSEAccountInfo = lastAUMAPI.GetAccountInfo(ref errorMessage);
            if (string.IsNullOrEmpty(errorMessage))
            {
              break;
            }
          }
        }
      }
      string budget = "0";
      // A null result or a negative budget leaves the amount at "0".
      if (nextSEAccountInfo != null && nextSEAccountInfo.Budget >= 0)
      {
        budget = nextSEAccountInfo.Budget.ToString();
      }
      // The result has the form "<BudgetType>|<Budget>". Example: type 1 with budget 300 gives
      // "1|300", and type 1 with budget -1 gives "1|0".
      budget = nextSEAccountInfo.BudgetType+"|"+ budget;

      return budget;
    }

    /// <summary>
    /// 获取排除IP
    /// </summary>
    /// <param name="account"></param>
    /// <returns></returns>
    public string[] GetAccountExcludeIP(ZallaBexInfo account)
    {
      NorraTor.RENTETIX.AGAPI lastAUMAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(account.MediaId, account.Accname);
      // Returns null when the account has no cached API.
      if (lastAUMAPI == null) return null;
      string errorMessage = string.Empty;
      SEAPICommons.common.SEAccountInfo nextSEAccountInfo = lastAUMAPI.GetAccountInfo(ref errorMessage);
      // Uses the same default-token retry as GetAccountBalance, including writing the token onto
      // the passed account.
      if (!string.IsNullOrEmpty(errorMessage))
      {
        NorraTor.DDL.DataReader dataReaderF = new NorraTor.DDL.DataReader();
        List<NorraTor.Entity.ZallaBexInfo> defaultAccountListF = dataReaderF.GetAGDefaultAccount(1, 1);
        if (defaultAccountListF != null && defaultAccountListF.Count != 0)
        {
          foreach (ZallaBexInfo zallaBexInfoF in defaultAccountListF)
          {
            account.Token = zallaBexInfoF.Token;
            lastAUMAPI.SetAuthHead(account);
            errorMessage = string.Empty;
            nextSEAccountInfo = lastAUMAPI.GetAccountInfo(ref errorMessage);
            if (string.IsNullOrEmpty(errorMessage))
            {
              break;
            }
          }
        }
      }
      // Returns the excluded-IP array exactly as the service reported it.
      return nextSEAccountInfo.ExcludeIp;
    }

    /// <summary>
    /// 获取账户地域
    /// </summary>
    /// <param name="account"></param>
    /// <returns></returns>
    public int[] GetAccountRegions(ZallaBexInfo account)
    {
      NorraTor.RENTETIX.AGAPI lastAUMAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(account.MediaId, account.Accname);
      // Returns null when the account has no cached API.
      if (lastAUMAPI == null) return null;
      string errorMessage = string.Empty;
      SEAPICommons.common.SEAccountInfo nextSEAccountInfo = lastAUMAPI.GetAccountInfo(ref errorMessage);
      // Uses the same default-token retry as GetAccountBalance.
      if (!string.IsNullOrEmpty(errorMessage))
      {
        NorraTor.DDL.DataReader dataReaderF = new NorraTor.DDL.DataReader();
        List<NorraTor.Entity.ZallaBexInfo> defaultAccountListF = dataReaderF.GetAGDefaultAccount(1, 1);
        if (defaultAccountListF != null && defaultAccountListF.Count != 0)
        {
          foreach (ZallaBexInfo zallaBexInfoF in defaultAccountListF)
          {
            account.Token = zallaBexInfoF.Token;
            lastAUMAPI.SetAuthHead(account);
            errorMessage = string.Empty;
            nextSEAccountInfo = lastAUMAPI.GetAccountInfo(ref errorMessage);
            if (string.IsNullOrEmpty(errorMessage))
            {
              break;
            }
          }
        }
      }
      // Returns the region codes exactly as the service reported it.
      return nextSEAccountInfo.RegionTarget;
    }

    /// <summary>
    /// 根据accid获取账户信息
    /// </summary>
    /// <param name="accid"></param>
    /// <returns></returns>
    public ZallaBexInfo GetZallaBexInfo(int accid)
    {
      // Returns the first account in the global list with that Accid, or null when none matches.
      ZallaBexInfo accInfo = null;
      List<ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
      foreach (ZallaBexInfo info in accountList)
      {
        if (info.Accid == accid)
        {
          accInfo = info;
          break;
        }
      }
      return accInfo;
    }
    /// <summary>
    /// 根据accname获取账户信息
    /// </summary>
    /// <param name="accname"></param>
    /// <returns></returns>
    public ZallaBexInfo GetZallaBexInfo(String accname)
    {
      // Matches on exact, case-sensitive account name and returns the first hit, or null.
      ZallaBexInfo accInfo = null;
      List<ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
      foreach (ZallaBexInfo info in accountList)
      {
        if (info.Accname == accname)
        {
          accInfo = info;
          break;
        }
      }
      return accInfo;
    }
    /// <summary>
    /// 输入的字符串转换为半角
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public string ToDBC(string input)
    {
      // Converts full-width characters to their ASCII forms in place on a copy; null input throws.
      char[] c = input.ToCharArray();
      for (int i = 0; i < c.Length; i++)
      {
        // U+3000, the ideographic space, becomes an ordinary space; continue skips the later
        // checks for this character.
        if (c[i] == 12288)
        { c[i] = (char)32; continue; }
        // U+3001, the ideographic comma, becomes ','.
        if (c[i] == 12289)
        {
          c[i] = (char)44;
        }
        // U+3002, the ideographic full stop, becomes '.'.
        if (c[i] == 12290)
        {
          c[i] = (char)46;
        }
        // 65281–65374 are the full-width forms of '!' through '~'. Subtracting 65248 gives ASCII
        // 33–126. Example: 'Ａ' (65313) becomes 'A' (65).
        if (c[i] > 65280 && c[i] < 65375)
          c[i] = (char)(c[i] - 65248);
      }
      return new string(c);
    }
    public void ChangeButtonStyle(SimpleButton button, bool isPrimary)
    {
      // Gives every button the flat Office 2013 skin and turns off the global and XP themes, so
      // the settings below take effect.
      button.ButtonStyle = BorderStyles.HotFlat;
      button.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
      button.LookAndFeel.SkinName = "Office 2013";
      button.LookAndFeel.UseDefaultLookAndFeel = false;
      button.LookAndFeel.UseWindowsXPTheme = false;

      // Non-primary buttons switch off their own colours and use the skin's colours. Primary
      // buttons use the blue and white set below.
      button.Appearance.Options.UseBackColor = isPrimary;
      button.Appearance.Options.UseBorderColor = isPrimary;
      button.Appearance.Options.UseForeColor = isPrimary;
      if (isPrimary)
      {
        button.Appearance.BackColor = Color.FromArgb(13, 120, 198);
        button.Appearance.ForeColor = Color.White;
        // Overrides the HotFlat border set above, for primary buttons only.
        button.ButtonStyle = BorderStyles.UltraFlat;
      }
    }
    /// <summary>
    /// 设置禁用状态下的按钮样式，通过厂家的外观设置机制来设置样式
    /// </summary>
    /// <param name="button"></param>
    public void ChangeButtonDisableStyle(SimpleButton button)
    {
      // Only the look changes; the button's Enabled state is left as it is.
      button.ButtonStyle = BorderStyles.HotFlat;
      button.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
      button.LookAndFeel.SkinName = "Office 2013";

      button.ButtonStyle = BorderStyles.HotFlat;
      button.LookAndFeel.UseDefaultLookAndFeel = false;
      button.LookAndFeel.UseWindowsXPTheme = false;

      // All three colour options are switched on so the grey colours below replace the skin's
      // colours.
      button.Appearance.Options.UseBackColor = true;
      button.Appearance.Options.UseForeColor = true;
      button.Appearance.Options.UseBorderColor = true;
      button.Appearance.BackColor = Color.FromArgb(205, 205, 205);
      button.Appearance.ForeColor = Color.FromArgb(215, 215, 215);
      button.Appearance.BorderColor = Color.FromArgb(215, 215, 215);
    }
    public void SetControlEnabled(Control c, bool enabled)
    {
      // Mono has no user32: there the control's own Enabled sets the same window state.
      if (Type.GetType("Mono.Runtime") != null)
      {
        c.Enabled = enabled;
        return;
      }
      // Accessing Handle creates the native window if it does not exist yet. Because only the
      // native style changes, the WinForms Enabled property keeps its previous value.
      if (enabled)
      {
        // Clears only WS_DISABLED and keeps every other style bit.
        SetWindowLong(c.Handle, GWL_STYLE, ~WS_DISABLED & GetWindowLong(c.Handle, GWL_STYLE));
      }
      else
      {
        // Sets only the WS_DISABLED bit, so a control that is already disabled keeps its style.
        SetWindowLong(c.Handle, GWL_STYLE, WS_DISABLED | GetWindowLong(c.Handle, GWL_STYLE));
      }
    }
    public string GetTheFirstAccName()
    {
      // Returns null when the global list is null or empty; otherwise the name of its first
      // account.
      string firstAccName = null;
      if (BaseGlobalData.GetInstance().AccountList != null && BaseGlobalData.GetInstance().AccountList.Count > 0)
        firstAccName = BaseGlobalData.GetInstance().AccountList[0].Accname;
      return firstAccName;
    }

    /// <summary>
    /// 解析算法出的strategy对象
    /// </summary>
    /// <param name="strategyObj"></param>
    /// <param name="parameter"></param>
    /// <param name="parameter2"></param>
    /// <param name="parameter3"></param>
    /// <param name="strategy"></param>
    /// <returns></returns>
    public bool StrategyTryParse(object strategyObj, object parameter, object parameter2, object parameter3, ref BaseStrategy strategy)
    {
      // strategyObj gives the English operation name, parameter the position or rival domain,
      // parameter2 the price or percent, and parameter3 the region code. The result is true only
      // when the type's own check passes and the region code is valid.
      bool result = false;
      try
      {
        string par = parameter == null ? string.Empty : parameter.ToString();
        int position = -1;
        // A failed parse sets position to 0, not -1, so a bad position fails PosSpec's position >
        // 0 test.
        int.TryParse(par, out position);

        double price = 0;
        string operName = strategyObj == null ? null : strategyObj.ToString();
        string parPrice = parameter2 == null ? string.Empty : parameter2.ToString();
        double.TryParse(parPrice, out price);

        // Names with no case here, such as LockRival, leave strategy unchanged and result false. A
        // strategy passed in non-null still goes through the region step below.
        switch (operName)
        {
          case "PosSpec":
            PosSpecStrategy p1 = new PosSpecStrategy()
            {
              Option = PosSpecStrategy.SpecOption.PosSpec,
              Position = position,
              MaxBid = price
            };
            strategy = p1;
            // Valid only when both the maximum bid and the position are positive. Example:
            // "PosSpec", "3", "1.5" gives position 3 and bid 1.5.
            result = price > 0 && position > 0;
            break;
          case "LeftFwd":
            PosSpecStrategy p2 = new PosSpecStrategy()
            {
              Option = PosSpecStrategy.SpecOption.LeftFwd,
              MaxBid = price
            };
            strategy = p2;
            // Valid only when the maximum bid is positive; position is not used by this option.
            result = price > 0 ? true : false;
            break;
          case "In1stPage":
            PosSpecStrategy p3 = new PosSpecStrategy()
            {
              Option = PosSpecStrategy.SpecOption.In1stPage,
              MaxBid = price
            };
            strategy = p3;
            result = price > 0 ? true : false;
            break;
          case "SearchValid":
            PosSpecStrategy p4 = new PosSpecStrategy()
            {
              Option = PosSpecStrategy.SpecOption.SearchValid,
              MaxBid = price
            };
            strategy = p4;
            result = price > 0 ? true : false;
            break;
          case "Surpass":
            LocRivalStrategy l1 = new LocRivalStrategy()
            {
              Option = LocRivalStrategy.LocOption.Surpass,
              RivalDomain = par,//here is difference
              MaxBid = price
            };
            strategy = l1;
            // Validity depends only on a non-empty configured rival list, not on the price or the
            // domain.
            result = TeltaLix.BaseAppSetting.GetInstance().RivalList != null && TeltaLix.BaseAppSetting.GetInstance().RivalList.Count > 0;
            break;
          case "Follow":
            LocRivalStrategy l2 = new LocRivalStrategy()
            {
              Option = LocRivalStrategy.LocOption.Follow,
              RivalDomain = par,//here is difference
              MaxBid = price
            };
            strategy = l2;
            result = TeltaLix.BaseAppSetting.GetInstance().RivalList != null && TeltaLix.BaseAppSetting.GetInstance().RivalList.Count > 0;
            break;
          case "SpecPrice":
            OptimizePriceStrategy p6 = new OptimizePriceStrategy()
            {
              Option = OptimizePriceStrategy.OptPriceOption.SpecPrice,
              Price = Math.Round(price, 2)
            };
            strategy = p6;
            // Any parsed price is accepted, including 0 and negative values.
            result = true;
            break;
          case "MultiplyPercent":
            OptimizePriceStrategy p7 = new OptimizePriceStrategy()
            {
              Option = OptimizePriceStrategy.OptPriceOption.MultiplyPercent,
              Percent = Math.Round(price/100, 2)
            };
            strategy = p7;
            result = price >= -100;
            break;
          case "KeepPosition":
            OptimizePriceStrategy p8 = new OptimizePriceStrategy()
            {
              Option = OptimizePriceStrategy.OptPriceOption.KeepPosition
            };
            strategy = p8;
            // Needs no parameters and is always accepted.
            result = true;
            break;
        }
        if (strategy != null)
        {
          int regionCode = -1;
          // With a null or unparseable parameter3, regionCode stays -1 (or becomes 0 after a
          // failed parse), so the result is false.
          if (null != parameter3)
            int.TryParse(parameter3.ToString(), out regionCode);
          if (-1 == regionCode
            || 0 == regionCode
            || -2 == regionCode)//当地域代码的默认值设定为-1或者 -2或者 0的时候，为无效的，需要重新更新
            result = false;
          else
            strategy.RegionCode = regionCode;
        }
      }
      catch (Exception ex)
      {
        NorraTor.Function.CLLog.Error(ex.Message, ex);
        // Any exception is logged and reported as a failed parse; strategy may already hold a new
        // object.
        result = false;
      }
      return result;
    }
    public ImageComboBoxItem[] GetImageComboBoxArray4Rival()
    {
      List<ImageComboBoxItem> resList = new List<ImageComboBoxItem>();
      List<string> rivalList = TeltaLix.BaseAppSetting.GetInstance().RivalList;
      // With no configured rivals, the array is empty, with no "all rivals" entry either.
      if (null != rivalList && rivalList.Count > 0)
      {
        // The first entry has an empty value and stands for all rivals; each later entry uses the
        // rival name as both caption and value.
        resList.Add(new ImageComboBoxItem("全部竞争对手", ""));
        foreach (string item in rivalList)
          resList.Add(new ImageComboBoxItem(item, item));
      }
      return resList.ToArray();
    }
    /// <summary>
    /// 根据不同的平台获取优化排名的目标排名
    /// </summary>
    /// <param name="device"></param>
    /// <returns></returns>
    public ImageComboBoxItem[] GetOptRankItems(int device)
    {
      // Device 0 gets four targets including 推首页左侧; any other device value gets three. Values come
      // from strategyNameMap, so each key must exist there.
      if (device == 0)
      {
        ImageComboBoxItem[] imgItemArr = new ImageComboBoxItem[4];
        imgItemArr[0] = new ImageComboBoxItem("抢排名", GetStrategyName_Eng("抢排名"));
        imgItemArr[1] = new ImageComboBoxItem("推首页左侧", GetStrategyName_Eng("推首页左侧"));
        imgItemArr[2] = new ImageComboBoxItem("推首页", GetStrategyName_Eng("推首页"));
        imgItemArr[3] = new ImageComboBoxItem("调至搜索有效", GetStrategyName_Eng("调至搜索有效"));
        return imgItemArr;
      }
      else {
        ImageComboBoxItem[] imgItemArr = new ImageComboBoxItem[3];
        imgItemArr[0] = new ImageComboBoxItem("抢排名", GetStrategyName_Eng("抢排名"));
        imgItemArr[1] = new ImageComboBoxItem("推首页", GetStrategyName_Eng("推首页"));
        imgItemArr[2] = new ImageComboBoxItem("调至搜索有效", GetStrategyName_Eng("调至搜索有效"));
        return imgItemArr;
      }
    }
    public ImageComboBoxItem[] GetImageComboBoxArray4PosSpec(int device)
    {
      // Device 0 gets 13 rank choices: ranges 1–10 and three right-side choices valued 11–13. Any
      // other device value gets ranges 1–8 only.
      if (device == 0)//PC 该设备
      {
        ImageComboBoxItem[] imgItemArr = new ImageComboBoxItem[13];
        imgItemArr[0] = new ImageComboBoxItem("第1名", "1");
        imgItemArr[1] = new ImageComboBoxItem("第1-2名", "2");
        imgItemArr[2] = new ImageComboBoxItem("第1-3名", "3");
        imgItemArr[3] = new ImageComboBoxItem("第1-4名", "4");
        imgItemArr[4] = new ImageComboBoxItem("第1-5名", "5");
        imgItemArr[5] = new ImageComboBoxItem("第1-6名", "6");
        imgItemArr[6] = new ImageComboBoxItem("第1-7名", "7");
        imgItemArr[7] = new ImageComboBoxItem("第1-8名", "8");
        imgItemArr[8] = new ImageComboBoxItem("第1-9名", "9");
        imgItemArr[9] = new ImageComboBoxItem("第1-10名", "10");
        imgItemArr[10] = new ImageComboBoxItem("右侧第1名", "11");
        imgItemArr[11] = new ImageComboBoxItem("右侧第1-2名", "12");
        imgItemArr[12] = new ImageComboBoxItem("右侧第1-3名", "13");
        return imgItemArr;
      }
      else {
        ImageComboBoxItem[] imgItemArr = new ImageComboBoxItem[8];
        imgItemArr[0] = new ImageComboBoxItem("第1名", "1");
        imgItemArr[1] = new ImageComboBoxItem("第1-2名", "2");
        imgItemArr[2] = new ImageComboBoxItem("第1-3名", "3");
        imgItemArr[3] = new ImageComboBoxItem("第1-4名", "4");
        imgItemArr[4] = new ImageComboBoxItem("第1-5名", "5");
        imgItemArr[5] = new ImageComboBoxItem("第1-6名", "6");
        imgItemArr[6] = new ImageComboBoxItem("第1-7名", "7");
        imgItemArr[7] = new ImageComboBoxItem("第1-8名", "8");
        return imgItemArr;
      }
    }
    /// <summary>
    /// 通过account实体类型名称
    /// </summary>
    /// <param name="accname"></param>
    /// <returns></returns>
    public ZallaBexInfo GetAccountInfoAccname(string accname)
    {
      // Same lookup as GetZallaBexInfo(string), but returns null when the global list is null
      // instead of throwing.
      List<ZallaBexInfo> accList = BaseGlobalData.GetInstance().AccountList;
      ZallaBexInfo zallaBexInfo = null;
      if (accList != null)
      {
        foreach (ZallaBexInfo item in accList)
        {
          if (item.Accname == accname)
          {
            zallaBexInfo = item;
            break;
          }
        }
      }
      return zallaBexInfo;
    }

    /// <summary>
    /// 根据区域ID转换为接口对象
    /// </summary>
    /// <param name="regionId"></param>
    /// <returns></returns>
    public GarraVia.Entity.RemoteRegion TransApiRegion(int regionId)
    {
      string regionName = null;
      TeltaLix.BaseAppSetting settings = TeltaLix.BaseAppSetting.GetInstance();
      GarraVia.Entity.RemoteRegion remoteRegion = null;
      try
      {
        // Finds the display name for the region ID; it stays null when no entry matches.
        List<RemoteRegion> remoteRegionList = TeltaLix.BaseAppSetting.GetInstance().RemoteRegionList;
        foreach (RemoteRegion item in remoteRegionList)
        {
          if (item.RegionId == regionId)
          {
            regionName = item.RegionName;
            break;
          }
        }
        // Non-zero IDs are translated through AreaCodeMap. A missing key throws
        // KeyNotFoundException, which is logged, and null is returned.
        if (regionId != 0)
        {
          remoteRegion = new GarraVia.Entity.RemoteRegion(settings.AreaCodeMap[regionId], regionName);
        }
        else
        {
          // Region 0 always becomes this fixed region named 本地, whatever the lists hold.
          remoteRegion = new GarraVia.Entity.RemoteRegion(9999999, "本地");
        }
      }
      catch (Exception ex)
      {
        NorraTor.Function.CLLog.Error(ex.Message, ex);
      }
      return remoteRegion;
    }
    /// <summary>
    /// 判断高级优化账户是否走新流程
    /// </summary>
    /// <param name="accname"></param>
    /// <returns></returns>
    public bool IsAccountExist(string accname)
    {
      NorraTor.DDL.DataReader dataReader = new NorraTor.DDL.DataReader();
      int quota = dataReader.GetQuota(accname);
      // A quota of 0 or more counts as existing; GetQuota below treats -1 as not yet set up.
      return quota >= 0;
    }
    /// <summary>
    /// 获取配额
    /// </summary>
    /// <param name="accname"></param>
    /// <returns></returns>
    public int GetQuota(int cid,string accname)
    {
      NorraTor.DDL.DataReader dataReader = new NorraTor.DDL.DataReader();
      int quota = dataReader.GetQuota(accname);
      // When no quota exists yet, one is created for this customer and account, and the value
      // returned by InitQuota is used.
      if (quota == -1)//api中默认会走这一步骤
      {
        quota = dataReader.InitQuota(cid, 3, accname, 20000);
      }
      return quota;
    }
    /// <summary>
    /// 更新配额
    /// </summary>
    /// <param name="accname"></param>
    /// <param name="expendQuota"></param>
    /// <returns></returns>
    public int ExpendQuota(int cid,string accname, int expendQuota)
    {
      NorraTor.DDL.DataReader dataReader = new NorraTor.DDL.DataReader();
      // Passes the call straight to the data layer and returns its result unchanged.
      return dataReader.ExpendQuota(cid,accname, expendQuota);
    }
  }
}
