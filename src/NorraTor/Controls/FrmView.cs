/*
 * Shows a dialog for choosing which report columns to pivot. It adds one checkbox for each visible
 * column that isn't constant and allows grouping, pre-checks the current pivot columns, and checks
 * and locks the columns already used by filters. OK splits the boxes into pivot and non-pivot
 * column indexes, which the caller reads back through the properties after a DialogResult of OK.
 * At least one column must be chosen and at least one must be left out.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Entity;

namespace NorraTor.Controls
{
	public partial class FrmView : FrmBase
	{
		public FrmView(ReportSettings reportSettings, FilterCollections filterCollections)
		{
			InitializeComponent();
			this._reportSettings = reportSettings;
			this._filterCollections = filterCollections;
		}

		private int[] _viewCols = null;
		public int[] ViewCols { get { return _viewCols; } set { _viewCols = value; } }
		private string[] _viewColNames = null;
		public string[] ViewColNames { get { return _viewColNames; } set { _viewColNames = value; } }
		private int[] _noViewCols = null;
		public int[] NoViewCols { get { return _noViewCols; } set { _noViewCols = value; } }
		private ReportSettings _reportSettings = null;
		private FilterCollections _filterCollections = null;

		private void FrmView_Load(object sender, EventArgs e)
		{
			Font fo = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			int i = 0;
			int iTop = 53;
			CheckBox chk;
			foreach (Column item in _reportSettings.VisibleColumns)
			{
				if (item.Const || !item.AllowGroup)
					continue;
				chk = new CheckBox();
				chk.Name = "chk" + i.ToString();
				chk.Text = item.ColumnName;
				chk.Tag = item.ColumnIndex;
				chk.Font = fo;
				// The checkboxes are laid out in a three-wide grid, 138 pixels apart horizontally
				// and 27 vertically. For example, i=4 is placed at (160, 80).
				chk.Location = new Point(22 + i % 3 * 138, 53 + i / 3 * 27);
				chk.Size = new Size(120, 23);
				i++;
				iTop = chk.Top;
				Controls.Add(chk);
			}
			// The form height follows the last row of checkboxes. With no eligible columns, iTop
			// stays 53 and the height is 160.
			this.Height = iTop + 107;
			if (_viewCols != null)
			{
				foreach (int iCol in _viewCols)
				{
					foreach (Control control in Controls)
					{
						if (control is CheckBox)
						{
							// Tag holds the column index, and matching compares the string forms.
							// The break stops the search at the first matching box.
							if (control.Tag.ToString() == iCol.ToString())
							{
								((CheckBox)control).Checked = true;
								break;
							}
						}
					}
				}
			}
			//已选择的筛选列
			if (_filterCollections != null)
			{
				foreach (Filter item in _filterCollections)
				{
					foreach (Control control in Controls)
					{
						if (control is CheckBox)
						{
							if (control.Tag.ToString() == item.FilterCol.ToString())
							{
								((CheckBox)control).Checked = true;
								((CheckBox)control).Enabled = false;
								break;
							}
						}
					}
				}
			}

		}

		private void btnOK_Click(object sender)
		{
			ArrayList arlCols = new ArrayList();
			ArrayList arlColNames = new ArrayList();
			ArrayList arlNoCols = new ArrayList();
			foreach (Control control in Controls)
			{
				if (control is CheckBox)
				{
					if (((CheckBox)control).Checked)
					{
						// Tags are collected as strings and parsed back to ints below.
						arlCols.Add(control.Tag.ToString());
						arlColNames.Add(control.Text.ToString());
					}
					else
					{
						arlNoCols.Add(control.Tag.ToString());
					}
				}
			}
			if (arlCols.Count == 0)
			{
				InfoBox.Show("请设置透视列！", "提示");
				return;
			}
			if (arlNoCols.Count == 0)
			{
				InfoBox.Show("不能透视所有列！", "提示");
				return;
			}
			//赋给属性
			_viewCols = new int[arlCols.Count];
			for (int i = 0; i < _viewCols.Length; i++)
			{
				_viewCols[i] = int.Parse(arlCols[i].ToString());
			}
			_viewColNames = new string[arlColNames.Count];
			for (int i = 0; i < _viewColNames.Length; i++)
			{
				_viewColNames[i] = arlColNames[i].ToString();
			}
			if (arlNoCols.Count > 0)
			{
				_noViewCols = new int[arlNoCols.Count];
				for (int i = 0; i < _noViewCols.Length; i++)
				{
					_noViewCols[i] = int.Parse(arlNoCols[i].ToString());
				}
			}
			// Setting DialogResult closes a form that was shown modally and hands the result to
			// the caller.
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void btnReset_Click(object sender)
		{
			foreach (Control control in Controls)
			{
				if (control is CheckBox)
				{
					// Only enabled boxes are cleared, so the locked filter columns stay checked.
					if (((CheckBox)control).Enabled)
					{
						((CheckBox)control).Checked = false;
					}
				}
			}
		}
	}
}
