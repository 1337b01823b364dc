/*
 * Edits a weekly ad schedule as a 7-by-24 grid of clickable labels, one per day and hour, and
 * converts between that grid and a schedule string in one of two text forms, chosen by the
 * account's SE. The only state is each label's Appearance.ImageIndex: a cell is 0 when running and
 * 1 when paused, and the day and hour headers switch between a pressed and a plain image to show
 * whether their whole row or column runs. The constructor builds every label, and assigning
 * SelectedRows then calls init, which parses each row's "schedule" value through
 * ConvertToUnpauseDic and paints the grid when all rows agree. Cell, header and quick-select
 * clicks change cells and re-sync headers through changeWeekStatus and changedateStatus. On
 * confirm, GetSchedule reads the grid back into Value and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TeltaLix;
using NorraTor.Entity;
using NorraTor.Function;

namespace JaldaTix.Tools
{
	/// <summary>
	/// 设置推广时段
	/// </summary>
	public class FrmTimeBucket : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Backing field for SelectedRows. init indexes each row by the column name "schedule", so
		/// a row source without that column throws inside init's try and is only logged.
		/// </summary>
		private System.Collections.Generic.List<DataRowView> selectedRows;
		
		//暂停的时间
	    private Dictionary<int, List<int>> unique_unPauseDic = null;
		/// <summary>
		/// Assigning this runs init at once. The grid and CurSe are ready by then, since both are
		/// set in the constructor.
		/// </summary>
		public List<DataRowView> SelectedRows {
			get { return selectedRows; }
			set { selectedRows = value; init(); }
		}

        /// <summary>
        /// Built once in the constructor and shared by every label that subscribes. getCustomLabel
        /// and getCustomDateLabel attach these instances, so the fields must be set before the fill
        /// methods create any label.
        /// </summary>
        private EventHandler mouseClickHandler;
        private EventHandler weekClickHandler;
        private EventHandler dateLabelClickHandler;
		
        /// <summary>
        /// Indexed [day row 0..6, hour 0..23]. There is no separate model: the schedule is read
        /// straight from each cell's ImageIndex, both here and in the GetSchedule methods.
        /// </summary>
        private LabelControl[,] lcArray;
        /// <summary>
        /// Day headers. ImageIndex is the row number (pressed) when all 24 cells of that row run,
        /// and row + 7 (plain) otherwise.
        /// </summary>
        private LabelControl[] lcWeekArray;
        /// <summary>
        /// Hour headers. ImageIndex is the hour (pressed) when all 7 cells of that column run, and
        /// hour + 24 (plain) otherwise.
        /// </summary>
        private LabelControl[] lcTimeArray;

        /// <summary>
        /// The constructor replaces this with the current account's SE. Only 1 and 10 have parsers.
        /// </summary>
        private int CurSe = 1;
		//返回几点到几点投放
		private string ec;
		/// <summary>
		/// Filled by the confirm handler and read by the caller after an OK result. It can be an
		/// empty string (the baidu form with nothing paused, or an unknown SE) or null (the 360
		/// form with every hour running).
		/// </summary>
		public string Value
		{
            get { return ec; }
            set { ec = value; }
		}

        private System.Windows.Forms.ImageList img_week;
        private System.Windows.Forms.ImageList img_hour;
        private System.Windows.Forms.ImageList img_pauseStatus;
        /// <summary>
        /// Holds the 24 hour headers. fillTimeLabels takes their width from this panel's Width, so
        /// its size sets the header pitch.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnl_date;
        /// <summary>
        /// Holds the seven day headers. Each header gets the panel's full 65px width and a height
        /// of Height / 7.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnl_week;
        /// <summary>
        /// Holds the grid cells. fillLabels sizes the cells from this panel's 582×204, which lines
        /// them up with the 24px hour and 29px day headers.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl lb_workday;
        private DevExpress.XtraEditors.LabelControl lb_holiday;
        private DevExpress.XtraEditors.LabelControl lb_allPause;
        private DevExpress.XtraEditors.LabelControl lb_allUnpause;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private System.Windows.Forms.Label lblPnl;
        /// <summary>
        /// Owns the three image lists created in InitializeComponent, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		
		public FrmTimeBucket()
		{
			// This runs first because the fill methods read the panel sizes and image lists it
			// sets up.
			InitializeComponent();
			lcArray = new LabelControl[7, 24];
			lcWeekArray = new LabelControl[7];
			lcTimeArray = new LabelControl[24];
			pnl_date.BorderStyle = BorderStyles.NoBorder;
			pnl_week.BorderStyle = BorderStyles.NoBorder;
            panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

			// A cell made before mouseClickHandler is assigned would get a null subscription and
			// ignore clicks, so these three lines have to stay ahead of the fill calls.
			mouseClickHandler = new EventHandler(labelControl_MouseClick);
			weekClickHandler = new EventHandler(lb_week_Click);
			dateLabelClickHandler = new EventHandler(lc_Click);

			// The arrays are allocated first because these fill methods write into them.
			fillTimeLabels();
			fillWeekPanel();
            fillLabels(panelControl8);

            // ConvertToUnpauseDic chooses its parser from CurSe. GetSchedule reads SE again when
            // the dialog is confirmed.
            ZallaBexInfo account = BaseGlobalData.GetInstance().CurrentAccountInfo;
            CurSe = account.SE;
		}

		#region mouse events

		/// <summary>
		/// Toggles one cell between running (0) and paused (1), then updates its row and column
		/// headers to match.
		/// </summary>
		void labelControl_MouseClick(object sender, EventArgs e)
		{
			// mouseClickHandler is attached only in getCustomLabel, so sender here is always a
			// grid cell whose Tag is the "day|hour" string the sync methods parse.
			LabelControl ctrl = sender as LabelControl;
			if (ctrl.Appearance.ImageIndex == 1)
			{
				ctrl.Appearance.ImageIndex = 0;
			}
			else
			{
				ctrl.Appearance.ImageIndex = 1;
			}
			// The toggle has to come first: both sync methods count the cell's new ImageIndex
			// along with the rest of its row or column.
			changeWeekStatus(ctrl);
			changedateStatus(ctrl);
		}
		
		/// <summary>
		/// A day label shows its pressed image (index = row) only when all 24 cells in that row
		/// run. Otherwise it shows the plain image at row + 7.
		/// </summary>
		private void changeWeekStatus(LabelControl lc)
		{
			// Tag "3|14" gives day 3 and position 14. A Tag that does not parse leaves 0 and syncs
			// row 0.
			var tagInfo = lc.Tag.ToString().Split('|');
			int day = 0;
			Int32.TryParse(tagInfo[0], out day);

            int position = 0;
            Int32.TryParse(tagInfo[1], out position);
				
            // A paused cell settles the answer without counting, because its row can no longer be
            // fully running.
            if (lc.Appearance.ImageIndex == 1)
            {
                lcWeekArray[day].Appearance.ImageIndex = day + 7; 
            }
            else
            {
                // This counts the running cells in the row. If 23 of 24 run, count is 23 and the
                // header goes plain (day + 7).
                int count = 0;
                int i;
                for (i = 0; i < 24; i++)
                {
                    if (lcArray[day, i].Appearance.ImageIndex == 0)
                        count++;
                }
                if (count == 24)
                    lcWeekArray[day].Appearance.ImageIndex = day;
                else
                    lcWeekArray[day].Appearance.ImageIndex = day + 7; 
            }
		}
		/// <summary>
		/// An hour label shows its pressed image (index = hour) only when all 7 cells in that
		/// column run. Otherwise it shows the plain image at hour + 24.
		/// </summary>
		private void changedateStatus(LabelControl lc)
		{
			// Only the hour half of the "day|hour" Tag is used, and it selects the column.
			var tagInfo = lc.Tag.ToString().Split('|');
			int position = 0;
			Int32.TryParse(tagInfo[1], out position);
			// A paused cell means the column cannot be fully running, so the plain image is set
			// directly.
			if (lc.Appearance.ImageIndex == 1)
			{
				lcTimeArray[position].Appearance.ImageIndex = position + 24;
			}
			else
			{
				// This counts running cells down the column. All 7 running, for example after the
				// weekend rows were turned on under a weekday-only schedule, gives the pressed
				// image.
				int count = 0;
				int i;
                for (i = 0; i < 7; i++)
                {
                    if (lcArray[i, position].Appearance.ImageIndex == 0)
                        count++;
                }
                if (count == 7)
                    lcTimeArray[position].Appearance.ImageIndex = position;
                else
                    lcTimeArray[position].Appearance.ImageIndex = position + 24; 
			}
        }

        /// <summary>
        /// Each cell is ceil(size / 24) by ceil(size / 7) and is placed one pixel closer per step,
        /// so neighbours overlap by a pixel. With 582×204, cells are 25×30 and start at x = 1, 25,
        /// …, 553 and y = 1, 30, …, 175.
        /// </summary>
        private void fillLabels(PanelControl panelControl)
        {
            int width = (panelControl.Width+23) / 24;
            int height = (panelControl.Height + 6) / 7;
            for (int x = 0; x < 24; x++)
            {
                for (int y = 0; y < 7; y++)
                {
                    int labelx = x * width - (x) + 1;
                    int labely = y * height - (y) + 1;
                    LabelControl lc = getCustomLabel(labelx, labely, width, height);
                    // The Tag records the cell's position. For row 2, column 9 it is "2|9", which
                    // changeWeekStatus and changedateStatus split back into day and hour.
                    lc.Tag = y + "|" + x;
                    // The array is indexed [row, column] even though the loops run column-first.
                    // Every reader uses lcArray[day, hour].
                    lcArray[y, x] = lc;
                    panelControl.Controls.Add(lc);
                }
            }
        }
        private LabelControl getCustomLabel(int x, int y, int width, int height)
        {
            LabelControl lb_status = new LabelControl();
            lb_status.AutoSizeMode = LabelAutoSizeMode.None;
            lb_status.BorderStyle = BorderStyles.NoBorder;
            lb_status.Location = new Point(x, y);
            lb_status.Margin = new Padding(3, 4, 3, 4);
            lb_status.Size = new Size(width, height);
            lb_status.Cursor = Cursors.Hand;
            lb_status.Appearance.ImageList = this.img_pauseStatus;
            // Every new cell starts paused. The hour and day headers likewise start plain (x + 24
            // and y + 7), so the freshly built grid is consistent before init runs.
            lb_status.Appearance.ImageIndex = 1;
            lb_status.Click += mouseClickHandler;
            return lb_status;
        }
        private void fillTimeLabels()
        {
            int Pnl_width = pnl_date.Width;
            int Pnl_height = pnl_date.Height;
            // 582 / 24 = 24, the same 24px pitch as the grid columns, so each hour label sits over
            // its column.
            int w = Pnl_width / 24;
            for (int x = 0; x < 24; x++)
            {
                // Hour label x sits at 24x, one pixel left of grid column x at 24x + 1.
                LabelControl lc = getCustomDateLabel(x, w, Pnl_height);
                lcTimeArray[x] = lc;
                pnl_date.Controls.Add(lc);
            }

        }
        private LabelControl getCustomDateLabel(int x, int width, int height)
        {
			LabelControl lb = new LabelControl();
            lb.Appearance.ImageList = this.img_hour;
			// The label starts with the plain image, since every cell below it starts paused.
			lb.Appearance.ImageIndex = x + 24;
			lb.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lb.AutoSizeMode = LabelAutoSizeMode.None;
			lb.Margin = new Padding(3, 4, 3, 4);
			lb.Size = new Size(width, height);
			lb.Location = new Point(x * width, 0);
            lb.Cursor=Cursors.Hand;
			lb.Click += dateLabelClickHandler;
			// The Tag is a boxed int, not a string. lc_Click turns it back into the column index
			// with ToString and TryParse.
			lb.Tag = x;
			return lb;
        }
        private void fillWeekPanel()
        {
            int Pnl_width = pnl_week.Width;
            int Pnl_height = pnl_week.Height;
            // 204 / 7 = 29, matching the grid's 29px row pitch.
            int h = Pnl_height / 7;
            for (int x = 0; x < 7; x++)
            {
                // Each day label gets the panel's full width (65) and height 29, and sits at y =
                // 29 × row.
                LabelControl lc = getWeekLabel(x, Pnl_width, h);
                lcWeekArray[x] = lc;
               
                pnl_week.Controls.Add(lc);
            }

        }

        private LabelControl getWeekLabel(int y, int width, int height)
        {
			LabelControl lb = new LabelControl();
			// lb_week_Click finds the row from this name, week_1 to week_7 for rows 0 to 6.
			lb.Name = string.Format("week_{0}",y + 1);
			lb.Appearance.ImageList = this.img_week;
			// The label starts plain, matching the all-paused cells built by fillLabels.
			lb.Appearance.ImageIndex = y + 7;
			lb.AutoSizeMode = LabelAutoSizeMode.None;
			lb.Size = new Size(width, height);
			lb.Location = new Point(0, y * height);
			lb.Cursor = Cursors.Hand;
			lb.Click += new EventHandler(lb_week_Click);
			return lb;
        }
		/// <summary>
		/// If any hour in the row is paused, the whole row is turned on. Otherwise the whole row is
		/// paused.
		/// </summary>
		private void lb_week_Click(object sender ,EventArgs e)
		{
			// Only day labels subscribe here, and their Name is set in getWeekLabel.
			LabelControl  ctrl=sender as LabelControl ;
            int i = 0;
            // A name outside week_1..week_7 falls through to row 0.
            switch (ctrl.Name.Trim().ToLower())
            {
                case "week_1":
                    i = 0;//为当前一周的第几天
                    break;
                case "week_2":
                    i = 1;
                    break;
                case "week_3":
                    i = 2;
                    break;
                case "week_4":
                    i = 3;
                    break;
                case "week_5":
                    i = 4;
                    break;
                case "week_6":
                    i = 5;
                    break;
                case "week_7":
                    i = 6;
                    break;
            }

			// This counts paused cells in the row. Any paused cell, even one, makes the click turn
			// the whole row on. A fully running row is paused instead.
			int count = 0;
			int j = 0;
            for (j = 0; j < 24; j++)
            {
                if (lcArray[i, j].Appearance.ImageIndex == 1)
                {
                    count++;
                }
            }
			if (count > 0)//选中
            {
                for (j = 0; j < 24; j++)
                {
                    // The cell is set before the column recount, so the recount sees it as
                    // running.
                    lcArray[i, j].Appearance.ImageIndex = 0;
					int counts = 0;
					for (int t = 0; t < 7; t++)
					{
						if (lcArray[t, j].Appearance.ImageIndex == 0)
							counts++;
					}
                    // An hour header becomes pressed only if its column is now fully running,
                    // since other rows may still be paused.
                    if (counts == 7)
						lcTimeArray[j].Appearance.ImageIndex = j;
                }
                // All 24 cells in the row now run, so the day header can be pressed without
                // recounting.
                ctrl.Appearance.ImageIndex = i;
			}
			else //反选
            {
                // Pausing a whole row leaves every column with a paused cell, so all hour headers
                // go plain.
                for (j = 0; j < 24; j++)
                {
                    lcArray[i, j].Appearance.ImageIndex = 1;
                    lcTimeArray[j].Appearance.ImageIndex = j + 24;
                }
                // The whole row is now paused, so the day header goes plain.
                ctrl.Appearance.ImageIndex = i + 7;
			}
		}
		
		/// <summary>
		/// Hour header click, the column counterpart of lb_week_Click.
		/// </summary>
		void lc_Click(object sender ,EventArgs e)
		{
			LabelControl  ctrl=sender as LabelControl ;
			int tag = 0;
			// Header labels carry the hour as an int Tag. Grid cells carry "day|hour" strings
			// instead.
			Int32.TryParse(ctrl.Tag.ToString(), out tag);
			int count = 0;
			int i;
            // This counts paused cells in the clicked hour column across the 7 days.
            for (i = 0; i < 7; i++)
            {
                if (lcArray[i, tag].Appearance.ImageIndex == 1)
                    count++;
            }
            if (count > 0)
            {
                for (i = 0; i < 7; i++)
                {
                    // After the cell turns on, its whole row is recounted. The day header becomes
                    // pressed only if that row now runs all 24 hours.
                    lcArray[i, tag].Appearance.ImageIndex = 0;
					int counts = 0;
					for (int t = 0; t < 24; t++)
					{
						if (lcArray[i, t].Appearance.ImageIndex == 0)
							counts++;
					}
                    if (counts == 24)
						lcWeekArray[i].Appearance.ImageIndex = i;
                }
				// All 7 cells in the column now run, so the hour header is pressed.
				ctrl.Appearance.ImageIndex = tag;
            }
            else
            {
                for (i = 0; i < 7; i++)
                {
                    lcArray[i, tag].Appearance.ImageIndex = 1;
                    // Each row now has a paused cell at this hour, so every day header goes plain.
                    lcWeekArray[i].Appearance.ImageIndex = i + 7;
                }
				// Plain image for this hour, the pressed index plus 24.
				ctrl.Appearance.ImageIndex = tag+24;
			} 
		}
		#endregion

        /// <summary>
        /// Each day gets its own list, so removing hours from one day leaves the others intact.
        /// </summary>
        public Dictionary<int, List<int>> getAllPausedDic()
        {
            // The same all-hours start serves two uses. ConvertToUnpauseDic_baidu removes paused
            // hours to leave running ones, and GetSchedule_baidu removes running hours to leave
            // paused ones.
            var result = new Dictionary<int, List<int>>{
				{1, getHourList()},
				{2, getHourList()},
				{3, getHourList()},
				{4, getHourList()},
				{5, getHourList()},
				{6, getHourList()},
				{7, getHourList()},
			};
            return result;
        }

        /// <summary>
        /// Unknown text returns 1.
        /// </summary>
        private int GetWeekToInteger(string weekStr)
        {
            int week = 1;
            // The match is exact, with no trimming, so " 周一" or any other spelling falls to 1.
            switch (weekStr)
            {
                case "周一":
                    week = 1;
                    break;
                case "周二":
                    week = 2;
                    break;
                case "周三":
                    week = 3;
                    break;
                case "周四":
                    week = 4;
                    break;
                case "周五":
                    week = 5;
                    break;
                case "周六":
                    week = 6;
                    break;
                case "周日":
                    week = 7;
                    break;
            }
            return week;
        }
		/// <summary>
		/// 360时间段转投放时间段
		/// </summary>
		/// <param name="schedule">以'|'分隔每天、以';'分隔各时间段的字符串</param>
		/// <returns></returns>
        public Dictionary<int, List<int>> ConvertToUnpauseDic_360(string schedule)
        {
            // The result maps day keys 1..7 to running hours. For a non-empty string, days not
            // named stay absent.
            Dictionary<int, List<int>> resultDic = new Dictionary<int, List<int>>();
            
            if (!string.IsNullOrEmpty(schedule))
            {
                // For example, "周一;0-2;23-23|周三;9-9" splits into two day pieces and yields key 1 →
                // [0,1,2,23] and key 3 → [9].
                string[] a = schedule.Split('|');
                int weekCount = a.Length;
                for (int i = 0; i < weekCount; i++)
                {
                    string individualWeek = a[i];
                    // In each piece, element 0 is the day name and every later element is one
                    // "start-end" range.
                    string[] arr = individualWeek.Split(';');
                    int count = arr.Length;
                    string weekStr = null;
                    // If a later piece repeats a day, its hours are appended to that day's
                    // existing list.
                    int weekInt=1;
                    for (int j = 0; j < count; j++)
                    {
                        if (j == 0)
                        {
                            weekStr = arr[j];
                            // A day name GetWeekToInteger does not know lands on key 1.
                            weekInt = GetWeekToInteger(weekStr);
                            if (!resultDic.ContainsKey(weekInt))
                                resultDic.Add(weekInt, new List<int>());
                        }
                        else
                        {
                            string times = arr[j];
                            var startAndEnd = times.Split('-');
                            int start=0;
                            int end=0;
                            // A number that does not parse leaves 0. A segment without '-' throws
                            // at startAndEnd[1].
                            Int32.TryParse(startAndEnd[0], out start);
                            Int32.TryParse(startAndEnd[1], out end);
                            // The end is inclusive: "0-2" adds 0, 1 and 2.
                            for (int k = start; k <= end; k++)
                            {
                                // Duplicates are skipped. Hours keep the order they appear in the
                                // string and are not sorted.
                                if (!resultDic[weekInt].Contains(k))
                                    resultDic[weekInt].Add(k);
                            }
                        }
                    }

                }
            }
            else
            {
                List<int> hourList = new List<int>();
                int i = 0;
                for (i = 0; i < 24; i++)
                {
                    hourList.Add(i);
                }
                // All seven keys share one list instance, so changing one day's list changes every
                // day.
                resultDic.Add(1, hourList);
                resultDic.Add(2, hourList);
                resultDic.Add(3, hourList);
                resultDic.Add(4, hourList);
                resultDic.Add(5, hourList);
                resultDic.Add(6, hourList);
                resultDic.Add(7, hourList);
            }
            return resultDic;
        }

		/// <summary>
		/// 百度时间段转投放时间段
		/// </summary>
		/// <param name="schedule">百度时间段被公共包转成'|'分割的那个字符串</param>
		/// <returns></returns>
        public Dictionary<int, List<int>> ConvertToUnpauseDic_baidu(string schedule)
        {
            // Every day starts with all 24 hours running, and each entry takes its paused hours
            // away. For example, "1**0**8||7**22**24" leaves Monday running 8–23 and Sunday
            // running 0–21. Days with no entry keep all hours.
            Dictionary<int, List<int>> resultDic = getAllPausedDic();
            // The result always has all seven keys, so init never sees an empty dictionary from
            // this parser.
            if (!string.IsNullOrEmpty(schedule))
            {
                // "||".ToCharArray() splits on every single '|', and RemoveEmptyEntries drops the
                // empty piece between the two. The "**" separator below works the same way.
                string[] schedule_each_day = schedule.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                char[] c_splitChar = "**".ToCharArray();
                int length = schedule_each_day.Length;
                for (int i = 0; i < length; i++)
                {
                    // "3**5**6" splits into ["3","5","6"]. Any stray '*' count still splits,
                    // because each '*' is a separator and empty pieces are dropped.
                    string[] detailEach = schedule_each_day[i].Split(c_splitChar, StringSplitOptions.RemoveEmptyEntries);
                    // Entries that do not split into exactly week, start and end are skipped.
                    if (detailEach == null || detailEach.Length != 3)
                    {
                        continue;
                    }
                    // Convert.ToInt32 throws on text that is not a number, and a week outside 1..7
                    // throws at resultDic[week]. Both reach the caller through init's catch.
                    int week = Convert.ToInt32(detailEach[0]);//星期几
                    int hourStart = Convert.ToInt32(detailEach[1]);//几点开始暂停投放
                    int hourEnd = Convert.ToInt32(detailEach[2]);//几点暂停投放结束，继续投放
                    // The end hour is exclusive, so "3**5**6" pauses hour 5 only.
                    for (int j = hourStart; j < hourEnd; j++)
                    {
                        if (resultDic[week].Contains(j))
                            resultDic[week].Remove(j);
                    }

                }
            }
            return resultDic;
        }
        /// <summary>
        /// 返回一组值，代表24小时，值从0~23.代表0点到24点
        /// </summary>
        /// <returns></returns>
        private List<int> getHourList()
        {
            // A new list on every call, so callers can remove hours freely.
            List<int> hourList = new List<int>();
            for (int i = 0; i < 24; i++)
			{
				hourList.Add(i);
			}
			return hourList;
        }
		/// <summary>
		/// 把界面上的推广小时记录到一个属性上
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			// Unlike btn_confirm_Click, this always writes the baidu form, whatever SE is.
			Value = GetSchedule_baidu();	
			DialogResult = DialogResult.OK;
		}
        /// <summary>
        /// For any engine other than 1 or 10, this logs and returns null.
        /// </summary>
        private Dictionary<int, List<int>> ConvertToUnpauseDic(string schedule)
        {
            // init turns a null result into an all-paused grid when only one row is selected.
            Dictionary<int, List<int>> resultDic=null;
            if (CurSe == 1)//百度
            {
                resultDic = ConvertToUnpauseDic_baidu(schedule);
            }
            else if (CurSe == 10)//360
            {
                resultDic = ConvertToUnpauseDic_360(schedule);
            }
            else
            {
                CLLog.Error("为止SE=" + CurSe);
            }
            return resultDic;
        }
		/// <summary>
		/// 在打开的時候进行初始化
		/// </summary>
		void init()
		{
			try
			{
				// Each row's schedule is parsed with the current engine's rules. Only when every
				// row gives the same result is that result shown. Otherwise the grid is reset.
				if (SelectedRows != null && SelectedRows.Count > 0)
				{
                    Dictionary<int, List<int>> postDic = null;
					// Rows are compared in list order, and the first row sets the reference.
					int j = SelectedRows.Count;
					for (int i = 0; i < j; i++)
					{
                        // A DBNull cell is not null, and its ToString is empty, so both parsers
                        // read it as all hours running.
                        string schedule = SelectedRows[i]["schedule"] != null ? SelectedRows[i]["schedule"].ToString() : null;
                        postDic = ConvertToUnpauseDic(schedule);
                        ///以下几种可能
                        ///这是选的第一个，那么这个就是第一个选出来的默认值
                        ///后一次选的和前一次列出来的时间段一样,那么默认值就变成这个时间段  
                        ///后一次选的和前一次列出来的时间段不一样，那么默认值为空
                        if (i == 0)//即第一个点选的那一个
                            unique_unPauseDic = postDic;
                        else
                        {
                            // Every row is compared with the first row's dictionary. The first
                            // difference clears the shared result and stops the loop.
                            bool result = IsTimeSlotDiffed(unique_unPauseDic, postDic);
                            if (result)
                            {
                                unique_unPauseDic = null;
                                break;
                            }
                        }
					}
				}
				//如果为空,把所有时间段都设置为不暂停
				if (unique_unPauseDic == null || unique_unPauseDic.Count == 0)
					lb_allPause_Click(null, null);
				else
				{
					// The cells start paused (getCustomLabel sets 1), and here only the listed
					// hours are turned on. Days missing from the dictionary stay paused, and
					// nothing already running is turned off.
					foreach (var item in unique_unPauseDic.Keys)
					{
						int i = 0;
						// A dictionary key outside 1..7 leaves i at 0 and paints row 0.
						switch (item)
						{
							case 1:
								i = 0;
								break;
							case 2:
								i = 1;
								break;
							case 3:
								i = 2;
								break;
							case 4:
								i = 3;
								break;
							case 5:
								i = 4;
								break;
							case 6:
								i = 5;
								break;
							case 7:
								i = 6;
								break;
						}
                        // For example, key 2 with [8, 9] turns on row 1, hours 8 and 9. An hour
                        // outside 0..23 throws at lcArray, and the catch below logs it after the
                        // earlier cells have been painted.
                        List<int> hourList = unique_unPauseDic[item];
                        int hourCount = hourList.Count;
                        for (int x = 0; x < hourCount; x++)
						{
                            // The cell is set before the header sync, because both sync methods
                            // read the cell's new state.
                            lcArray[i, hourList[x]].Appearance.ImageIndex = 0;
                            changedateStatus(lcArray[i, hourList[x]]);
                            changeWeekStatus(lcArray[i, hourList[x]]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				CLLog.Error(ex.Message, ex);
			}

		}
        /// <summary>
        /// //以下几种可能
        ///这是选的第一个，那么这个就是第一个选出来的默认值
        ///后一次选的和前一次列出来的时间段一样,那么默认值就变成这个时间段  
        ///后一次选的和前一次列出来的时间段不一样，那么默认值为空
        /// </summary>
        /// <param name="preDic"></param>
        /// <param name="postDic"></param>
        /// <returns></returns>
        public bool IsTimeSlotDiffed(Dictionary<int, List<int>> preDic, Dictionary<int, List<int>> postDic)
        {
            // This returns true when the two dictionaries differ in day keys, in list length, or
            // in hour order.
            bool differs = false;
            // Dictionaries from the baidu parser always have 7 keys, so the decision falls to the
            // per-day lists. Monday [0..7, 9..23] against [0..23] has 23 against 24 hours and
            // returns true.
            if (preDic.Count == postDic.Count)//如果选择的关键词条数都一样,但是时间段未知，那么不一定一样
            {
                foreach (var item in preDic.Keys)
                {
                    if (postDic.ContainsKey(item))
                    {
                        List<int> preHourList = preDic[item];
                        List<int> postHourList = postDic[item];
                        if (preHourList.Count == postHourList.Count)
                        {
                            // SequenceEqual is order sensitive, so the same hours listed in a
                            // different order count as different.
                            differs = !preHourList.SequenceEqual(postHourList);
                            if (differs) break;
                        }
                        else
                        {
                            differs = true;
                            break;
                        }
                    }
                    else
                    {
                        differs = true;
                        break;
                    }
                }
            }
            else //不相等就直接返回true
            {
                differs = true;
            }
            return differs;
        }

		/// <summary>
		/// Pauses every cell, then re-syncs headers one cell at a time.
		/// </summary>
		private void lb_allPause_Click(object sender, EventArgs e)//全部暂停
		{
			// init also calls this with null arguments. The handler never reads sender or e.
			int i = 0;
			for (i = 0; i < 7; i++)
			{
				for (int j = 0; j < 24; j++)
				{
					// Headers are re-synced after each cell. By the end, every day and hour header
					// shows its plain image.
					lcArray[i, j].Appearance.ImageIndex = 1;
                    changedateStatus(lcArray[i, j]);
                    changeWeekStatus(lcArray[i, j]);
				}
			}
		}

		private void lb_allUnpause_Click(object sender, EventArgs e)//全部推广
		{
			// After the loop, every cell runs and every header is pressed, because each sync on
			// the last cell of a row or column sees the full count.
			for (int i = 0; i < 7; i++)
			{
				for (int j = 0; j < 24; j++)
				{
					lcArray[i, j].Appearance.ImageIndex = 0;
                    changedateStatus(lcArray[i, j]);
                    changeWeekStatus(lcArray[i, j]);
				}
			}
		}

		/// <summary>
		/// Rows 0–4 map to 周一..周五 (week = row + 1), and rows 5–6 map to the weekend.
		/// </summary>
		private void lb_workday_Click(object sender, EventArgs e)//工作日
		{
			for (int i = 0; i < 7; i++)
			{
				for (int j = 0; j < 24; j++)
				{
					if (i < 5)//工作日 
					{
						// Rows 0–4 end with pressed day headers. Every hour header ends plain,
						// because rows 5 and 6 are paused in each column.
						lcArray[i, j].Appearance.ImageIndex = 0;
					}
					else//周六日
					{
						lcArray[i, j].Appearance.ImageIndex = 1;
					}
                    changedateStatus(lcArray[i, j]);
                    changeWeekStatus(lcArray[i, j]);
				}
			}
		}

		private void lb_holiday_Click(object sender, EventArgs e)//周末
		{
			for (int i = 0; i < 7; i++)
			{
				for (int j = 0; j < 24; j++)
				{
					if (i < 5)//工作日 
					{
						// Mirror of lb_workday_Click: rows 5 and 6 run, and rows 0–4 are paused,
						// so only the two weekend headers end pressed.
						lcArray[i, j].Appearance.ImageIndex = 1;
					}
					else//周六日
					{
						lcArray[i, j].Appearance.ImageIndex = 0;
					}
                    changedateStatus(lcArray[i, j]);
                    changeWeekStatus(lcArray[i, j]);
				}
			}
		}
		/// <summary>
		/// 获得用于同步账户的时间段字符串
		/// </summary>
		/// <returns></returns>
		private string GetSchedule_baidu()
		{
            string schedule_string = string.Empty;  
            // Each day starts with every hour marked paused, and hours whose cell is running are
            // removed. What remains is written as paused ranges, in the same form
            // ConvertToUnpauseDic_baidu reads.
            Dictionary<int, List<int>> dayPauseDic = getAllPausedDic();
            // i is reused by the range loop further down. That is harmless only because the grid
            // loop has finished by then.
            int i = 0, j = 0;
            for (i = 0; i < 7; i++)
            {
                int week=i+1;
                for (j = 0; j < 24; j++)
                {
                    // A running cell (0) takes its hour out of that day's paused list.
                    if (lcArray[i, j].Appearance.ImageIndex == 0)//表示这个时间段被选中
                        dayPauseDic[week].Remove(j);
                }
            }
            foreach (var item in dayPauseDic.Keys)
            {
                int week = item;
                // A day with nothing paused produces no entry. When every cell runs, the result is
                // an empty string.
                if (dayPauseDic[week].Count == 0)
                { 
                    continue;
                }
                // The paused list stays ascending, because it started as 0..23 and items were only
                // removed. The run merging depends on that order.
                List<int> hourList = dayPauseDic[week];
                int count = hourList.Count;//暂停的个数
                string schedule_format = "{0}**{1}**{2}";
                int sp = 0;//起始位置
                int nsp = 0;//下一个连续值的位置
                // Consecutive hours are merged into one range, with the end written as last hour +
                // 1. For example, paused hours [0,1,2,5] on day 3 give "3**0**3||3**5**6". sp and
                // nsp are declared per day, so runs never cross days.
                for (i = 0; i < count; i++)
                {
                    if (i != count - 1)
                    {
                        // Hours that differ by one extend the run, and nsp moves to the run's last
                        // index.
                        if (hourList[i] == (hourList[i + 1] - 1))//连续的数值
                        {
                            nsp = i + 1;
                            continue;
                        }
                        else//连续识别数值结束
                        {
                            // This closes the run hourList[sp]..hourList[nsp] and starts the next
                            // run at i + 1. Every entry except the first in the whole string is
                            // preceded by "||".
                            schedule_string += string.IsNullOrEmpty(schedule_string) ? string.Format(schedule_format, week, hourList[sp], hourList[nsp] + 1) : "||" + string.Format(schedule_format, week, hourList[sp], hourList[nsp] + 1);
                            sp = i + 1;
                            nsp = i + 1;
                            continue;
                        }

                    }
                    else//最后一个记录
                    {

                        // The last paused hour always closes the open run. A day paused at 23
                        // alone gives sp = nsp = 0 and "7**23**24".
                        schedule_string += string.IsNullOrEmpty(schedule_string) ? string.Format(schedule_format, week, hourList[sp], hourList[nsp] + 1) : "||" + string.Format(schedule_format, week, hourList[sp], hourList[nsp] + 1);
                    }
                }

            }
            return schedule_string;
		}
        /// <summary>
        /// 获得用于同步账户的时间段字符串
        /// </summary>
        private string GetSchedule_360()
        {
            string schedule_string = string.Empty;
            // Counts running cells across the whole grid, from 0 to 168, for the two special cases
            // after the loop.
            int selectedCount = 0;
            try
            {
                //那一天开始暂停的时候要以|开头
                int preFlag = 0;
                // This writes running hours, not paused ones. Each day with at least one running
                // cell becomes "周x;start-end;…", with an inclusive end, and days are joined by
                // '|'. For example, Monday running 0–2 and 23 gives "周一;0-2;23-23".
                for (int i = 0; i < 7; i++)
                {
                    //第一位代表周几
                    string weekStr = null;
                    string timeStr = string.Empty;
                    switch (i)
                    {
                        case 0:
                            weekStr = "周一";
                            break;
                        case 1:
                            weekStr = "周二";
                            break;
                        case 2:
                            weekStr = "周三";
                            break;
                        case 3:
                            weekStr = "周四";
                            break;
                        case 4:
                            weekStr = "周五";
                            break;
                        case 5:
                            weekStr = "周六";
                            break;
                        case 6:
                            weekStr = "周日";
                            break;
                    }
                    // -1 means no run is open. Otherwise it holds the hour the current run
                    // started.
                    int firstHour = -1;
                    for (int j = 0; j < 24; j++)
                    {
                        if (lcArray[i, j].Appearance.ImageIndex == 0)
                        {
                            selectedCount++;
                            //表示有按下
                            if (firstHour == -1)
                                firstHour = j;

                            // The loop has no cell after hour 23, so a run still open there is
                            // closed here.
                            if (j == 23)
                            {
                                //说明到这里截至，是最后一段段时间
                                timeStr += string.Format(";{0}-{1}", firstHour, 23);
                            }
                        }
                        else
                        {
                            //这里代表之前访问的时间段在这里要结束了
                            if (firstHour > -1)
                            {
                                // The run ended on the previous hour, so the inclusive end is j -
                                // 1.
                                timeStr += string.Format(";{0}-{1}", firstHour, j - 1);
                            }
                            // Reset here so the next running cell starts a new run.
                            firstHour=-1;
                        }
                    }
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        // preFlag only decides whether a '|' goes before the day. Days with no
                        // running hour are left out entirely.
                        if (preFlag == 0)
                            schedule_string += weekStr + timeStr;
                        else
                            schedule_string += "|" + weekStr + timeStr;
                        preFlag++;
                    }
                }
                // 168 = 7 × 24. When every cell runs, null is returned, and
                // ConvertToUnpauseDic_360 reads null as all hours running.
                if (selectedCount == 168)
                    schedule_string = null;
                // When no cell runs, every day is written with no ranges, so the parser reads each
                // day back with no running hour.
                if (selectedCount == 0)
                    schedule_string = "周一|周二|周三|周四|周五|周六|周日";
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            //周\d;((\d|\d\d)-(\d|\d\d))*(\|周\d;((\d|\d\d)-(\d|\d\d))*)*
            return schedule_string;

        }
        /// <summary>
        /// 获得用于同步账户的时间段字符串
        /// </summary>
        /// <returns></returns>
        private string GetSchedule()
        {
            // For an unknown engine this logs and returns an empty string.
            string schedule_string = string.Empty;
            // SE is read from the current account at confirm time.
            int SE = TeltaLix.BaseGlobalData.GetInstance().CurrentAccountInfo.SE;
            if (SE == 1)//百度
            {
                schedule_string = GetSchedule_baidu();
            }
            else if (SE == 10)//360
            {
                schedule_string = GetSchedule_360();
            }
            else
            {
                CLLog.Error("未知SE=" + SE);
            }
            return schedule_string;
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            // Value is set before DialogResult, because setting DialogResult on a modal form
            // closes it and the caller reads Value afterwards.
            Value = GetSchedule();
            DialogResult = DialogResult.OK;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves Value as it was, so callers should read it only after an OK result.
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the image lists, so they are released here together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Image order matters. In img_week, 0–6 are the pressed days and 7–13 the plain ones. In
        /// img_hour, 0–23 are pressed and 24–47 plain. In img_pauseStatus, 0 is running and 1 is
        /// paused.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTimeBucket));
            this.img_week = new System.Windows.Forms.ImageList(this.components);
            this.img_hour = new System.Windows.Forms.ImageList(this.components);
            this.img_pauseStatus = new System.Windows.Forms.ImageList(this.components);
            this.pnl_date = new DevExpress.XtraEditors.PanelControl();
            this.pnl_week = new DevExpress.XtraEditors.PanelControl();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lb_workday = new DevExpress.XtraEditors.LabelControl();
            this.lb_holiday = new DevExpress.XtraEditors.LabelControl();
            this.lb_allPause = new DevExpress.XtraEditors.LabelControl();
            this.lb_allUnpause = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblPnl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_date)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_week)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // img_week
            // 
            this.img_week.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_week.ImageStream")));
            this.img_week.TransparentColor = System.Drawing.Color.Transparent;
            this.img_week.Images.SetKeyName(0, "星期一-pressed.png");
            this.img_week.Images.SetKeyName(1, "星期二-pressed.png");
            this.img_week.Images.SetKeyName(2, "星期三-pressed.png");
            this.img_week.Images.SetKeyName(3, "星期四-pressed.png");
            this.img_week.Images.SetKeyName(4, "星期五-pressed.png");
            this.img_week.Images.SetKeyName(5, "星期六-pressed.png");
            this.img_week.Images.SetKeyName(6, "星期日-pressed.png");
            this.img_week.Images.SetKeyName(7, "星期一.png");
            this.img_week.Images.SetKeyName(8, "星期二.png");
            this.img_week.Images.SetKeyName(9, "星期三.png");
            this.img_week.Images.SetKeyName(10, "星期四.png");
            this.img_week.Images.SetKeyName(11, "星期五.png");
            this.img_week.Images.SetKeyName(12, "星期六.png");
            this.img_week.Images.SetKeyName(13, "星期日.png");
            // 
            // img_hour
            // 
            this.img_hour.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_hour.ImageStream")));
            this.img_hour.TransparentColor = System.Drawing.Color.Transparent;
            this.img_hour.Images.SetKeyName(0, "0-pressed.png");
            this.img_hour.Images.SetKeyName(1, "1-pressed.png");
            this.img_hour.Images.SetKeyName(2, "2-pressed.png");
            this.img_hour.Images.SetKeyName(3, "3-pressed.png");
            this.img_hour.Images.SetKeyName(4, "4-pressed.png");
            this.img_hour.Images.SetKeyName(5, "5-pressed.png");
            this.img_hour.Images.SetKeyName(6, "6-pressed.png");
            this.img_hour.Images.SetKeyName(7, "7-pressed.png");
            this.img_hour.Images.SetKeyName(8, "8-pressed.png");
            this.img_hour.Images.SetKeyName(9, "9-pressed.png");
            this.img_hour.Images.SetKeyName(10, "10-pressed.png");
            this.img_hour.Images.SetKeyName(11, "11-pressed.png");
            this.img_hour.Images.SetKeyName(12, "12-pressed.png");
            this.img_hour.Images.SetKeyName(13, "13-pressed.png");
            this.img_hour.Images.SetKeyName(14, "14-pressed.png");
            this.img_hour.Images.SetKeyName(15, "15-pressed.png");
            this.img_hour.Images.SetKeyName(16, "16-pressed.png");
            this.img_hour.Images.SetKeyName(17, "17-pressed.png");
            this.img_hour.Images.SetKeyName(18, "18-pressed.png");
            this.img_hour.Images.SetKeyName(19, "19-pressed.png");
            this.img_hour.Images.SetKeyName(20, "20-pressed.png");
            this.img_hour.Images.SetKeyName(21, "21-pressed.png");
            this.img_hour.Images.SetKeyName(22, "22-pressed.png");
            this.img_hour.Images.SetKeyName(23, "23-pressed.png");
            this.img_hour.Images.SetKeyName(24, "0.png");
            this.img_hour.Images.SetKeyName(25, "1.png");
            this.img_hour.Images.SetKeyName(26, "2.png");
            this.img_hour.Images.SetKeyName(27, "3.png");
            this.img_hour.Images.SetKeyName(28, "4.png");
            this.img_hour.Images.SetKeyName(29, "5.png");
            this.img_hour.Images.SetKeyName(30, "6.png");
            this.img_hour.Images.SetKeyName(31, "7.png");
            this.img_hour.Images.SetKeyName(32, "8.png");
            this.img_hour.Images.SetKeyName(33, "9.png");
            this.img_hour.Images.SetKeyName(34, "10.png");
            this.img_hour.Images.SetKeyName(35, "11.png");
            this.img_hour.Images.SetKeyName(36, "12.png");
            this.img_hour.Images.SetKeyName(37, "13.png");
            this.img_hour.Images.SetKeyName(38, "14.png");
            this.img_hour.Images.SetKeyName(39, "15.png");
            this.img_hour.Images.SetKeyName(40, "16.png");
            this.img_hour.Images.SetKeyName(41, "17.png");
            this.img_hour.Images.SetKeyName(42, "18.png");
            this.img_hour.Images.SetKeyName(43, "19.png");
            this.img_hour.Images.SetKeyName(44, "20.png");
            this.img_hour.Images.SetKeyName(45, "21.png");
            this.img_hour.Images.SetKeyName(46, "22.png");
            this.img_hour.Images.SetKeyName(47, "23.png");
            // 
            // img_pauseStatus
            // 
            this.img_pauseStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_pauseStatus.ImageStream")));
            this.img_pauseStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.img_pauseStatus.Images.SetKeyName(0, "bg-启用.png");
            this.img_pauseStatus.Images.SetKeyName(1, "bg-暂停.png");
            // 
            // pnl_date
            // 
            this.pnl_date.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnl_date.Appearance.Options.UseBackColor = true;
            this.pnl_date.Location = new System.Drawing.Point(117, 63);
            this.pnl_date.Name = "pnl_date";
            this.pnl_date.Size = new System.Drawing.Size(582, 25);
            this.pnl_date.TabIndex = 0;
            // 
            // pnl_week
            // 
            this.pnl_week.Location = new System.Drawing.Point(35, 94);
            this.pnl_week.Name = "pnl_week";
            this.pnl_week.Size = new System.Drawing.Size(65, 204);
            this.pnl_week.TabIndex = 1;
            // 
            // panelControl8
            // 
            this.panelControl8.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl8.Appearance.Options.UseBackColor = true;
            this.panelControl8.Location = new System.Drawing.Point(117, 94);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(582, 204);
            this.panelControl8.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(98, 20);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "请选择投放时段";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl11.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.labelControl11.Location = new System.Drawing.Point(35, 38);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(60, 17);
            this.labelControl11.TabIndex = 124;
            this.labelControl11.Text = "快速选择：";
            // 
            // lb_workday
            // 
            this.lb_workday.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_workday.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(129)))), ((int)(((byte)(178)))));
            this.lb_workday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_workday.Location = new System.Drawing.Point(296, 38);
            this.lb_workday.Name = "lb_workday";
            this.lb_workday.Size = new System.Drawing.Size(36, 17);
            this.lb_workday.TabIndex = 128;
            this.lb_workday.Text = "工作日";
            this.lb_workday.Click += new System.EventHandler(this.lb_workday_Click);
            // 
            // lb_holiday
            // 
            this.lb_holiday.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_holiday.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(129)))), ((int)(((byte)(178)))));
            this.lb_holiday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_holiday.Location = new System.Drawing.Point(364, 38);
            this.lb_holiday.Name = "lb_holiday";
            this.lb_holiday.Size = new System.Drawing.Size(36, 17);
            this.lb_holiday.TabIndex = 127;
            this.lb_holiday.Text = "周六日";
            this.lb_holiday.Click += new System.EventHandler(this.lb_holiday_Click);
            // 
            // lb_allPause
            // 
            this.lb_allPause.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_allPause.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(129)))), ((int)(((byte)(178)))));
            this.lb_allPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_allPause.Location = new System.Drawing.Point(219, 38);
            this.lb_allPause.Name = "lb_allPause";
            this.lb_allPause.Size = new System.Drawing.Size(48, 17);
            this.lb_allPause.TabIndex = 126;
            this.lb_allPause.Text = "全部暂停";
            this.lb_allPause.Click += new System.EventHandler(this.lb_allPause_Click);
            // 
            // lb_allUnpause
            // 
            this.lb_allUnpause.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_allUnpause.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(129)))), ((int)(((byte)(178)))));
            this.lb_allUnpause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_allUnpause.Location = new System.Drawing.Point(137, 38);
            this.lb_allUnpause.Name = "lb_allUnpause";
            this.lb_allUnpause.Size = new System.Drawing.Size(48, 17);
            this.lb_allUnpause.TabIndex = 125;
            this.lb_allUnpause.Text = "全部时段";
            this.lb_allUnpause.Click += new System.EventHandler(this.lb_allUnpause_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Location = new System.Drawing.Point(257, 313);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(185, 25);
            this.panelControl1.TabIndex = 129;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl9.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelControl9.Location = new System.Drawing.Point(132, 3);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(48, 17);
            this.labelControl9.TabIndex = 127;
            this.labelControl9.Text = "暂停时段";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(129)))), ((int)(((byte)(178)))));
            this.labelControl8.Appearance.ImageIndex = 1;
            this.labelControl8.Appearance.ImageList = this.img_pauseStatus;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelControl8.Location = new System.Drawing.Point(92, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(31, 17);
            this.labelControl8.TabIndex = 126;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl7.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelControl7.Location = new System.Drawing.Point(36, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(48, 17);
            this.labelControl7.TabIndex = 125;
            this.labelControl7.Text = "投放时段";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(129)))), ((int)(((byte)(178)))));
            this.labelControl6.Appearance.ImageIndex = 0;
            this.labelControl6.Appearance.ImageList = this.img_pauseStatus;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelControl6.Location = new System.Drawing.Point(3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(31, 17);
            this.labelControl6.TabIndex = 122;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.labelControl2.Location = new System.Drawing.Point(35, 353);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(240, 17);
            this.labelControl2.TabIndex = 131;
            this.labelControl2.Text = "可用鼠标点击小方格开启、暂停该时段的推广";
            // 
            // btn_confirm
            // 
            this.btn_confirm.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.btn_confirm.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(89)))), ((int)(((byte)(151)))));
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btn_confirm.Appearance.ForeColor = System.Drawing.Color.White;
            this.btn_confirm.Appearance.Options.UseBackColor = true;
            this.btn_confirm.Appearance.Options.UseBorderColor = true;
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Appearance.Options.UseForeColor = true;
            this.btn_confirm.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btn_confirm.Location = new System.Drawing.Point(543, 391);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_confirm.TabIndex = 132;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_cancel.Location = new System.Drawing.Point(624, 391);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 133;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // lblPnl
            // 
            this.lblPnl.BackColor = System.Drawing.Color.LightGray;
            this.lblPnl.Location = new System.Drawing.Point(0, 376);
            this.lblPnl.Name = "lblPnl";
            this.lblPnl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblPnl.Size = new System.Drawing.Size(720, 1);
            this.lblPnl.TabIndex = 134;
            // 
            // FrmTimeBucket
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(718, 429);
            this.Controls.Add(this.lblPnl);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.lb_workday);
            this.Controls.Add(this.lb_holiday);
            this.Controls.Add(this.lb_allPause);
            this.Controls.Add(this.lb_allUnpause);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.panelControl8);
            this.Controls.Add(this.pnl_week);
            this.Controls.Add(this.pnl_date);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTimeBucket";
            this.Text = "推广时段管理";
            ((System.ComponentModel.ISupportInitialize)(this.pnl_date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_week)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
