/*
 * Provides shared helpers for batch operations on keywords and creatives, to be used by derived
 * user controls. At construction it opens two dated tab-separated log files and loads a list of
 * special URL fragments from an embedded resource. Derived code splits the full data set into
 * pages with getCountPerOperation and the getPerOperateData overloads, and filters each page's
 * successful rows. It marks rows that failed or were stopped, reports progress to a TextBox and
 * ProgressBar, and writes each processed row to the matching log. The succeedNum, failNum and
 * errorNum counters are shared across a run: ResetNum clears them, and getTxtInfo prints them
 * after the last page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.RES;

namespace NorraTor.Controls
{
	/// <summary>
	/// 计划获取类
	/// </summary>
	public partial class BaseOperationControl : UserControl
	{
		public BaseOperationControl()
		{
			// The designer setup runs first, then the loggers are built, and the special-character
			// list is loaded last.
			InitializeComponent();
			// The file name carries the current day, so every control created on the same day
			// writes to the same keyword file.
			string filename = "关键词" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
			// The tab-separated header columns follow the same order as the fields that
			// LogKeywordOperate writes for each row.
			string keywordtitle = "时间\t媒体\t账户\t计划\t单元\t关键词ID\t关键词\t匹配方式\t出价\t原始URL-PC端\t原始URL-移动端\t关键词状态\t执行结果\t错误信息";
			keywordlogger = new WSLog("kwfile", "批量操作\\" + filename, "keywordlogger", keywordtitle);
			string creativeName = "创意" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
			// The header columns match the field order that LogCreativeOperate writes.
			string creativeTitle = "时间\t媒体\t账户\t计划\t单元\t创意ID\t创意标题\t创意描述第一行\t创意描述第二行\t访问URL-PC端\t显示URL-PC端\t访问URL-移动端\t显示URL-移动端\t创意状态\t执行结果\t描述信息";
			creativelogger = new WSLog("creativefile", "批量操作\\" + creativeName, "creativelogger", creativeTitle);
			SetSpecialChars();
		}

		protected WSLog keywordlogger = null;
		protected WSLog creativelogger = null;
		protected WSLog unitLogger = null;

		/// <summary>
		/// 当前账究竟是哪个媒体
		/// </summary>
		private string _curAccName = string.Empty;
		public string curAccname { get { return _curAccName; } set { _curAccName = value; } }
		/// <summary>
		/// 韩语相关可能转码后类似%D5%CC%C8%B4这样的URL字符串保存到数据库，用来验证URL时会被认为不对，要去掉
		/// </summary>
		protected string[] specialList;

		private void SetSpecialChars()
		{
			// Any failure is caught and logged, for example a missing resource stream that makes
			// the StreamReader throw, so construction still succeeds with specialList left null.
			try
			{
				ResClass resClass = new ResClass();
				using (Stream stream = resClass.GetType().Assembly.GetManifestResourceStream("NorraTor.RES.KR.SpecialChars.txt"))
				{
					using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
					{
						string msg = sr.ReadToEnd();
						// The resource text is comma-separated, and RemoveEmptyEntries drops
						// blanks produced by doubled or trailing commas.
						specialList = msg.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					}
				}
			}
			catch (Exception ex)
			{
				CLLog.Error(ex.Message, ex);
			}
		}

		private Control _parentControl = null;
		/// <summary>
		/// 父窗体
		/// </summary>
		public Control ParentControl
		{
			get { return _parentControl; }
			// A null assignment is ignored, so once set the parent can't be cleared through this
			// property.
			set { if (value != null) { _parentControl = value; } }
		}
		/// <summary>
		/// 每次操作数目
		/// </summary>
		protected int countPerOperation = 200;
		/// <summary>
		/// The page size depends on the total row count and the selected accounts. For example,
		/// 1500 rows with no entries under keys 3 or 10 give 600, the same rows with such an entry
		/// give 200, and 800 rows always give 200.
		/// </summary>
		protected virtual int getCountPerOperation(int allDataCount, Dictionary<int, Dictionary<string, string>> accNameDic)
		{
			int countPerOperate = 200;
			if (allDataCount > 1000)
			{
				if (IsContainsSogou360SE(accNameDic))
				{
					countPerOperate = 200;
				}
				else
				{
					countPerOperate = 600;
				}
			}
			return countPerOperate;
		}

		protected string TrimURL(String url)
		{
			if (!string.IsNullOrEmpty(url))
			{
				// Line breaks and tabs are removed from inside the URL as well as at its ends. A
				// null or empty value is returned unchanged.
				url = url.Replace("\n", null);
				url = url.Replace("\r", null);
				url = url.Replace("\t", null);
			}
			return url;
		}

		/// <summary>
		/// 是否选择了搜狗或者360账户
		/// </summary>
		private bool IsContainsSogou360SE(Dictionary<int, Dictionary<string, string>> accNameDic)
		{
			// Returns true only when key 3 or key 10 maps to a non-empty dictionary. A key that is
			// present but holds an empty dictionary doesn't count.
			if (accNameDic == null) { return false; }
			if (accNameDic.ContainsKey(3) && accNameDic[3].Keys.Count > 0) { return true; }
			if (accNameDic.ContainsKey(10) && accNameDic[10].Keys.Count > 0) { return true; }
			return false;
		}
		/// <summary>
		/// 每操作次获取数据
		/// </summary>
		protected List<long> getPerOperateData(List<long> ids, int iStartRow, int iEndRow)
		{
			// When the range covers the whole list, the caller gets the same list instance, not a
			// copy. For a 1000-item list, the range 0..200 copies items 0 through 199 into a new
			// list.
			if (iStartRow == 0 && iEndRow == ids.Count)
			{
				return ids;
			}
			List<long> pageIds = new List<long>();
			for (int i = iStartRow; i < iEndRow; i++)
			{
				pageIds.Add(ids[i]);
			}
			return pageIds;
		}

		/// <summary>
		/// 每操作次获取数据
		/// </summary>
		protected List<OperateInfo> getPerOperateData(List<OperateInfo> listData, int iStartRow, int iEndRow)
		{
			// This overload slices the same way as the id version. The end index is exclusive, and
			// a full range returns the original list.
			if (iStartRow == 0 && iEndRow == listData.Count)
			{
				return listData;
			}
			List<OperateInfo> pageData = new List<OperateInfo>();
			for (int i = iStartRow; i < iEndRow; i++)
			{
				pageData.Add(listData[i]);
			}
			return pageData;
		}

		/// <summary>
		/// 每次操作获取成功数据
		/// </summary>
		protected List<OperateInfo> getSuccessPerOperateData(List<OperateInfo> listData)
		{
			List<OperateInfo> successData = new List<OperateInfo>();
			for (int i = 0; i < listData.Count; i++)
			{
				// Success is recognized only by an exact match on this literal result text.
				if (listData[i].OperateResult == "成功")
				{
					successData.Add(listData[i]);
				}
			}
			return successData;
		}

		/// <summary>
		/// 每次操作获取成功数据
		/// </summary>
		protected List<OperateInfo> getSuccessPerKWOperateData(List<OperateInfo> listData, bool isTracking)
		{
			List<OperateInfo> successKeywords = new List<OperateInfo>();
			for (int i = 0; i < listData.Count; i++)
			{
				if (listData[i].OperateResult == "成功")
				{
					// Each successful row is copied into a new KeyWordInfo so the source row isn't
					// changed. The copy normalizes the match type and sets Pause to "true" or
					// "false".
					KeyWordInfo kw = listData[i] as KeyWordInfo;
					KeyWordInfo okw = new KeyWordInfo();
					okw.AccName = kw.AccName;
					okw.Bid = kw.Bid;
					okw.CustomInfo = kw.CustomInfo;
					okw.ID = kw.ID;
					okw.MatchType = getSEMatchType(kw.MatchType);
					okw.Name = kw.Name;
					// Both "true" in any letter case and the Chinese paused label map to "true".
					// Any other value maps to "false".
					if (kw.Pause.ToLower() == "true" || kw.Pause.ToLower() == "暂停")
					{
						okw.Pause = "true";
					}
					else
					{
						okw.Pause = "false";
					}
					okw.PID = kw.PID;
					okw.PlanName = kw.PlanName;
					okw.Price = kw.Price;
					okw.Quality = kw.Quality;
					okw.Status = kw.Status;
					okw.UID = kw.UID;
					okw.UnitName = kw.UnitName;
					//原始URL
					if (isTracking)
					{
						okw.URL = kw.URL;
						okw.MobileDestinationUrl = kw.MobileDestinationUrl;
					}
					else
					{
						okw.URL = kw.RealURL;
						okw.MobileDestinationUrl = kw.MobileURL;
					}
					successKeywords.Add(okw);
				}
			}
			return successKeywords;
		}
		/// <summary>
		/// 转搜索下可识别的匹配方式
		/// 百度的关键词
		/// </summary>
		/// <param name="matchType"></param>
		/// <returns></returns>
		private string getSEMatchType(string matchType)
		{
			// The checks run in order, so text that contains both the exact label and another
			// label becomes EXACT. For example, "广泛匹配" gives BROAD, and unrecognized text falls
			// through to EXACT.
			matchType = matchType.ToUpper().Trim();
			if (matchType == "EXACT" || matchType.Contains("精确"))
			{
				return "EXACT";
			}
			else if (matchType == "PHRASE" || matchType.Contains("短语") || matchType.Contains("词组"))
			{
				return "PHRASE";
			}
			else if (matchType == "BROAD" || matchType == "ABROAD" || matchType.Contains("广泛"))
			{
				return "BROAD";
			}
			return "EXACT";
		}

		/// <summary>
		/// Slices raw string rows by the same rule as getPerOperateData: the end index is
		/// exclusive, and a full range returns the input list itself.
		/// </summary>
		protected List<string[]> getStrOperateData(List<string[]> listData, int iStartRow, int iEndRow)
		{
			if (iStartRow == 0 && iEndRow == listData.Count)
			{
				return listData;
			}
			List<string[]> pageRows = new List<string[]>();
			for (int i = iStartRow; i < iEndRow; i++)
			{
				pageRows.Add(listData[i]);
			}
			return pageRows;
		}

		/// <summary>
		/// Call this before a new batch, because getTxtInfo reports these counters in its final
		/// summary.
		/// </summary>
		protected void ResetNum()
		{
			succeedNum = 0;
			failNum = 0;
			errorNum = 0;
		}

		protected int succeedNum = 0;
		protected int failNum = 0;
		protected int errorNum = 0;
		/// <summary>
		///  输出日志信息
		/// </summary>
		/// <param name="str">待输出的日志内容</param>
		protected void OutputLog(TextBox txtInfo, string str

			)
		{
			if (txtInfo != null)
			{
				// After appending, the caret is moved to the end and scrolled into view so the
				// newest text stays visible.
				txtInfo.Text += str;
				txtInfo.Select(txtInfo.TextLength, 0);
				txtInfo.ScrollToCaret();
			}
		}

		protected void SetProgressBar(ProgressBar progressBar, Label lblProcessValue, int i, int rowCount)
		{
			// ProgressBar throws if i falls outside its Minimum..Maximum, so the caller must set
			// Maximum to rowCount beforehand.
			progressBar.Value = i;
			lblProcessValue.Text = i.ToString() + "/" + rowCount.ToString();
		}

		#region 设置批量操作结果
		/// <summary>
		/// 设置搜狗，百度的暂停操作中连续测试5次失败的结果
		/// </summary>
		/// <param name="operName">操作名称</param>
		/// <param name="value">操作内容</param>
		/// <param name="failedReason">操作内容</param>
		protected bool SetFailedResult(string operName, string value, string failedReason, int startRow, int endRow, List<OperateInfo> listData)
		{
			bool ret = false;
			// Rows startRow..endRow-1 are marked with the given result value and a fixed
			// network-failure message.
			SetStopedResult(operName, value, "网络连接失败！", startRow, endRow, listData);
			failedReason = "请确认网络是否正常且账户是否可用！";
			string msg = string.Format("【第{0}-{1}行 {2}】操作 重试五次失败！\r\n{3} ", startRow + 1, endRow, operName, failedReason) + "\r\n";
			// Invoke runs the dialog on the UI thread and blocks until it closes, so ret is set
			// before it is returned. The result is true only when the user chose OK.
			this.Invoke(new MethodInvoker(delegate
			{
				ret = InfoBox.Show(msg, "提示", true, true) == DialogResult.OK;
			}));
			return ret;
		}

		/// <summary>
		/// 停止批量操作时，剩下的未进行操作的数据设置为 failedReason
		/// </summary>
		protected void SetStopedResult(string operName, string value, string failedReason, int startRow, int endRow, List<OperateInfo> listData)
		{
			// The end index is exclusive, and both indexes must lie within listData.
			for (int i = startRow; i < endRow; i++)
			{
				listData[i].OperateResult = value;
				listData[i].OperateMsg = failedReason;
			}
		}

		protected void getTxtInfo(TextBox txtInfo, int inum, int iCount, int iStartRow, int iEndRow, int listDataCount, OperateInfo opr, string grain)
		{
			// Prints the page's message and its per-page counts from opr. The full-run summary is
			// added only when inum is the last page index, iCount - 1.
			OutputLog(txtInfo, string.Format("【第{0}-{1}行 " + grain + "】操作\r\n{2}", iStartRow + 2, iEndRow + 1, opr.OperateMsg));
			OutputLog(txtInfo, string.Format("【第{0}-{1}行 " + grain + "】操作 错误信息：【{2}行】\r\n【第{0}-{1}行 " + grain + "】操作 成功：【{3}行】，忽略：【{4}行】\r\n", iStartRow + 2, iEndRow + 1, opr.FailNum, opr.SucceedNum, opr.ErrorNum));

			if ((inum + 1) == iCount)
			{
				OutputLog(txtInfo, string.Format("本次【" + grain + "】操作共：【{0}】行，其中成功：【{1}】行，忽略：【{2}】行，错误：【{3}】行。", listDataCount, succeedNum, errorNum, failNum));
			}
		}
		#endregion

		#region 黄金眼加载操作结果
		protected void LoadOperResult(AGCell agCell, string itemNameCN, string[] formatBaidu, double[] formatBaiduWidth, DataTable dt)
		{
			// A null or empty table leaves the sheet unchanged.
			if (dt == null || dt.Rows.Count == 0)
				return;

			// The workbook is locked while its view is emptied and the table is pasted starting at
			// A1, then the lock is released.
			agCell.Workbook.GetLock();

			agCell.EmptyWorkbookView(0);

			//填充数据
			SpreadsheetGear.IWorksheet currentWorkSheet = agCell.Workbook.ActiveWorksheet;
			currentWorkSheet.Cells["A1"].CopyFromDataTable(dt, SpreadsheetGear.Data.SetDataFlags.None);

			agCell.Workbook.ReleaseLock();
		}
		#endregion

		#region 关键词相关操作日志记录
		protected void LogKeywordOperate(List<OperateInfo> list)
		{
			// One timestamp is taken for the whole list, so every row logged in a call shares the
			// same time.
			DateTime now = DateTime.Now;
			string nowtime = now.ToString("yyyy-MM-dd HH:mm:ss");
			KeyWordInfo kw;
			string data;
			foreach (OperateInfo item in list)
			{
				// Each item is treated as a KeyWordInfo. The real PC and mobile URLs are logged,
				// not the tracking URLs.
				kw = item as KeyWordInfo;
				data = "";
				data += nowtime + "\t";
				data += CLFunction.GetMediaName(kw.MediaID) + "\t";
				data += kw.AccName + "\t";
				data += kw.PlanName + "\t";
				data += kw.UnitName + "\t";
				data += kw.ID + "\t";
				data += kw.Name + "\t";
				data += kw.MatchType + "\t";
				data += kw.Price + "\t";
				data += kw.RealURL + "\t";
				data += kw.MobileURL + "\t";
				data += kw.Pause + "\t";
				data += kw.OperateResult + "\t";
				data += kw.OperateMsg + "\t";
				keywordlogger.Debug(data);
			}
		}
		#endregion

		#region 创意相关操作日志记录
		protected void LogCreativeOperate(List<OperateInfo> list)
		{
			// This is the creative counterpart of LogKeywordOperate. It logs one tab-separated
			// line per item, and all lines share one timestamp.
			string nowtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			CreativeInfo creativeInfo;
			string data;
			foreach (OperateInfo item in list)
			{
				creativeInfo = item as CreativeInfo;
				data = "";
				data += nowtime + "\t";
				data += CLFunction.GetMediaName(creativeInfo.MediaID) + "\t";
				data += creativeInfo.AccName + "\t";
				data += creativeInfo.PlanName + "\t";
				data += creativeInfo.UnitName + "\t";
				data += creativeInfo.ID + "\t";
				data += creativeInfo.Name + "\t";
				data += creativeInfo.Description1 + "\t";
				data += creativeInfo.Description2 + "\t";
				data += creativeInfo.DestinationUrl + "\t";
				data += creativeInfo.DisplayUrl + "\t";
				data += creativeInfo.MobileDestinationUrl + "\t";
				data += creativeInfo.MobileDisplayUrl + "\t";
				data += creativeInfo.Pause + "\t";
				data += creativeInfo.OperateResult + "\t";
				data += creativeInfo.OperateMsg;
				creativelogger.Debug(data);
			}
		}
		#endregion

	}
}
