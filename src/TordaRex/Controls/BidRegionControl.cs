/*
 * Shows an execution region as a caption, the region's name and a change link, and lets the user
 * pick another region in a dialog. RegionId and Scheme both resolve to a name through the shared
 * BaseAppSetting dictionaries, and each label update goes through SetLbRegionName, which also
 * resizes the control. Only a change made through the dialog raises RegionChanged; setting
 * RegionId or Scheme in code does not.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TordaRex.Forms;
using TeltaLix;
using AGBidHelper.Entity;

namespace TordaRex.Controls
{
    public partial class BidRegionControl : UserControl
    {
        private int regionId = 0;

        private int scheme = 0;

        public BidRegionControl()
        {
            InitializeComponent();
        }

        public bool CaptionVisible
        {
            set {  this.labelControl.Visible = value; }
        }


        public int RegionId
        {
            get { return regionId; }
            set
            {
                // The id is stored even when it has no name; 0 or an id missing from AreaDic shows
                // the red 请选择 prompt instead.
                regionId = value;
                if (BaseAppSetting.GetInstance().AreaDic!=null && BaseAppSetting.GetInstance().AreaDic.ContainsKey(value) 
                    && value != 0)
                {
                    SetLbRegionName(lb_regionName, BaseAppSetting.GetInstance().AreaDic[value], Color.Black);
                }
                else
                {
                    SetLbRegionName(lb_regionName, "请选择", Color.Red);
                }
            }
        }

        public int Scheme
        {
            get
            {
                return scheme;
            }
            set
            {
                // A scheme absent from RegionMapping is ignored, leaving Scheme and RegionId
                // unchanged.
                if (BaseAppSetting.GetInstance().RegionMapping != null && 
                    BaseAppSetting.GetInstance().RegionMapping.ContainsKey(value))
                {

                    scheme = value;
                    int tempRegionId = BaseAppSetting.GetInstance().RegionMapping[value];

                    SetLbRegionName(lb_regionName, BaseAppSetting.GetInstance().AreaDic[tempRegionId], Color.Black);

                    this.RegionId = tempRegionId;
                }
            }
        }

        private void SetLbRegionName(DevExpress.XtraEditors.LabelControl lc, string name, Color c) 
        {
            // Marshals onto the UI thread so the properties can be set from other threads.
            if (this.InvokeRequired)
            {
                MethodInvoker m = delegate()
                {
                    SetLbRegionName(lc, name, c);
                };
                this.Invoke(m);
            }
            else
            {
                lc.Text = name;
                lc.ForeColor = c;
                // Width becomes the sum of the three child widths so the control fits the new
                // name; the height is kept.
                this.Size = new Size(labelControl.Width + lb_regionName.Width + linkLabel.Width, this.Height);
            }
        }

        public event EventHandler RegionChanged;

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmRegion frmRegion = new FrmRegion();
            frmRegion.Value = this.RegionId;
            if (frmRegion.ShowDialog() == DialogResult.OK)
            {
                SetLbRegionName(lb_regionName, BaseAppSetting.GetInstance().AreaDic[frmRegion.Value], Color.Black);
                // The label is refreshed on any OK, but RegionId is set and RegionChanged raised,
                // with null event args, only when a different region was picked.
                if (this.RegionId != frmRegion.Value)
                {
                    this.RegionId = frmRegion.Value;
                    if (null != RegionChanged)
                        RegionChanged(this, null);
                }
            }
        }


    }
}
