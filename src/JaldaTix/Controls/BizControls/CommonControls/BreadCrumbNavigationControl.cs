/*
 * Shows a "current position" breadcrumb for a selected TreeListNode and turns clicks on its parts
 * back into nodes. DrawBreadCrumbNavigationControl maps the node's level to account, plan or unit,
 * then shows one, two or three links separated by ">" labels. Each part is placed at the running
 * sum of the widths before it. Each link's Tag holds the node it names, which
 * LinkLabel_LinkClicked hands to LinkClickedEvent subscribers.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DevExpress.XtraTreeList.Nodes;
using TeltaLix;

namespace JaldaTix.Controls.BizControls.CommonControls
{
    /// <summary>
    /// The argument is the TreeListNode from the clicked link's Tag, typed as object.
    /// </summary>
    public delegate void LinkClickedEventHandler(object node);

    /// <summary>
    /// 导航栏控件类
    /// </summary>
    public partial class BreadCrumbNavigationControl : XtraUserControl
    {
        public event LinkClickedEventHandler LinkClickedEvent;

        public BreadCrumbNavigationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 绘制导航栏
        /// </summary>
        public void DrawBreadCrumbNavigationControl(TreeListNode curNode)
        {
            if (null == curNode)
                return;

            string nodeType = GetNodeLevel(curNode);
            // GetNodeLevel returns an empty string for any other depth, so no branch runs and the
            // previous breadcrumb stays on screen.
            if (nodeType == "account")
            {
                DrawNavigation4AccountLevel(curNode);
            }
            else if (nodeType == "plan")
            {
                DrawNavigation4PlanLevel(curNode);
            }
            else if (nodeType == "unit")
            {
                DrawNavigation4UnitLevel(curNode);
            }
        }

        /// <summary>
        /// Shows only the account link and hides the separators and deeper links, so no parts are
        /// left over from an earlier plan or unit breadcrumb.
        /// </summary>
        private void DrawNavigation4AccountLevel(TreeListNode curNode)
        {
            accLL.Location = new Point(this.label0.Width, 7);
            accLL.Tag = curNode;
            accLL.Text = curNode.GetDisplayText(0);

            //设置相关联控件显示状态
            labelNav1.Visible = false;
            planLL.Visible = false;
            labelNav2.Visible = false;
            unitLL.Visible = false;
        }

        private void DrawNavigation4PlanLevel(TreeListNode curNode)
        {
            accLL.Location = new Point(this.label0.Width, 7);
            accLL.Tag = curNode.ParentNode;
            accLL.Text = curNode.ParentNode.GetDisplayText(0);
            accLL.Visible = true;

            // Each x is computed after the earlier links' Text is set, so it uses their AutoSize
            // widths for the new text, capped at 150 px with an ellipsis. For example, label0 at
            // 79 px and accLL at 37 px put labelNav1 at x=116.
            labelNav1.Location = new Point(this.label0.Width + accLL.Width, 7);
            labelNav1.Visible = true;

            planLL.Location = new Point(this.label0.Width + accLL.Width + labelNav1.Width, 7);
            planLL.Tag = curNode;
            planLL.Text = curNode.GetDisplayText(0);
            planLL.Visible = true;

            //设置相关联控件显示状态
            labelNav2.Visible = false;
            unitLL.Visible = false;
        }

        /// <summary>
        /// Walks up two parents, so the unit node must have a plan parent and an account
        /// grandparent.
        /// </summary>
        private void DrawNavigation4UnitLevel(TreeListNode curNode)
        {
            accLL.Location = new Point(this.label0.Width, 7);
            accLL.Tag = curNode.ParentNode.ParentNode;
            accLL.Text = curNode.ParentNode.ParentNode.GetDisplayText(0);

            labelNav1.Location = new Point(this.label0.Width + accLL.Width, 7);
            labelNav1.Visible = true;

            planLL.Location = new Point(this.label0.Width + accLL.Width + labelNav1.Width, 7);
            planLL.Tag = curNode.ParentNode;
            planLL.Text = curNode.ParentNode.GetDisplayText(0);
            planLL.Visible = true;

            labelNav2.Location = new Point(this.label0.Width + accLL.Width + labelNav1.Width + planLL.Width, 7);
            labelNav2.Visible = true;

            unitLL.Location = new Point(this.label0.Width + accLL.Width + labelNav1.Width + planLL.Width + labelNav2.Width, 7);
            unitLL.Tag = curNode;
            unitLL.Text = curNode.GetDisplayText(0);
            unitLL.Visible = true;
        }

        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel ll = sender as LinkLabel;
            // Tags are set only by the DrawNavigation methods, so a click on a link that was never
            // drawn, or with no subscriber, does nothing.
            TreeListNode node = ll.Tag as TreeListNode;

            if (null != node && null != LinkClickedEvent)
            {
                LinkClickedEvent(node);
            }
        }

        /// <summary>
        /// 获取树节点的数据
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private string GetNodeLevel(TreeListNode node)
        {
            string nodeType = string.Empty;

            // Compares the node's depth in the tree with UIConstant.TreeNodeLevel values to get
            // the strings that DrawBreadCrumbNavigationControl switches on.
            if (node.Level == (int)UIConstant.TreeNodeLevel.Account)
                nodeType = "account";
            else if (node.Level == (int)UIConstant.TreeNodeLevel.Campagin)
                nodeType = "plan";
            else if (node.Level == (int)UIConstant.TreeNodeLevel.Group)
                nodeType = "unit";

            return nodeType;
        }
    }
}
