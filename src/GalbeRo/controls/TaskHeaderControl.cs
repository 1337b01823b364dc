/*
 * Header strip with six caption labels at fixed x offsets on a 498 by 33 control, built once by
 * the constructor.
 */
using System.Drawing;
using DevExpress.XtraEditors;

namespace GalbeRo.controls
{
    /// <summary>
    /// 任务列表的表头：每列的标题，与 TaskItemControl 的各列对齐（498 宽）
    /// </summary>
    public class TaskHeaderControl : System.Windows.Forms.UserControl
    {
        public TaskHeaderControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            string[] captions = new string[] { "序号", "竞价方案", "设备", "启动方式", "启动时间", "添加/删除" };
            int[] lefts = new int[] { 2, 41, 160, 205, 327, 424 };
            for (int i = 0; i < captions.Length; i++)
            {
                LabelControl label = new LabelControl();
                label.Location = new Point(lefts[i], 8);
                label.Name = "headerlbl" + i;
                label.Text = captions[i];
                this.Controls.Add(label);
            }
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "TaskHeaderControl";
            this.Size = new System.Drawing.Size(498, 33);
            this.ResumeLayout(false);
        }
    }
}
