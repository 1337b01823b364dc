/*
 * Keeps the batch dialog's counts and progress bar current. A ProgressRefresher holds the form and
 * a progress value, and its Refresh calls one of fourteen count-refresh methods on the form,
 * chosen by operation kind and level, then writes the value to the progress bar. Each alias member
 * in the two enums shares a main member's value, so a dialog opened with an alias takes the same
 * branch.
 */
namespace JaldaTix.Forms.BizForms
{
    using NorraTor.Common;
    using NorraTor.DDL;
    using NorraTor.Entity;
    using NorraTor.Login;
    using TeltaLix;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTreeList;
    using System.Windows.Forms;

    public partial class FrmBatchSet : XtraForm
    {
        /// <summary>
        /// Both fields must be set before Refresh runs; form is dereferenced with no null check.
        /// </summary>
        private sealed class ProgressRefresher
        {
            public FrmBatchSet form;
            /// <summary>
            /// Copied to progressBar.EditValue as is, after the counts are refreshed.
            /// </summary>
            public int value;

            public void Refresh()
            {
                // AddUpdate and its alias Add take this branch; Delete, Del and any other value
                // fall to the delete counts.
                if (form.type == OptType.AddUpdate)
                {
                    switch (form.setLevel)
                    {
                        case SetLevel.Plan:
                            form.refreshAddUpdatePlanCnt();
                            break;
                        case SetLevel.Group:
                            form.refreshAddUpdateGroupCnt();
                            break;
                        case SetLevel.Keyword:
                            form.refreshAddUpdateKeywordCnt();
                            break;
                        case SetLevel.Idea:
                            form.refreshAddUpdateIdeaCnt();
                            break;
                        case SetLevel.Sublink:
                            form.RefreshAddUpdateSublinkCnt();
                            break;
                        case SetLevel.Phone:
                            form.RefreshaddupdatePhoneCnt();
                            break;
                        case SetLevel.Img:
                            form.RefreshAddUpdateImageCnt();
                            break;
                    }
                }
                else
                {
                    // A level outside the seven cases refreshes no count, but the progress bar
                    // below is still set.
                    switch (form.setLevel)
                    {
                        case SetLevel.Plan:
                            form.refreshDelPlanCnt();
                            break;
                        case SetLevel.Group:
                            form.refreshDelGroupCnt();
                            break;
                        case SetLevel.Keyword:
                            form.refreshDelKeywordCnt();
                            break;
                        case SetLevel.Idea:
                            form.refreshDelIdeaCnt();
                            break;
                        case SetLevel.Sublink:
                            form.RefreshDelSublinkCnt();
                            break;
                        case SetLevel.Phone:
                            form.RefreshDelPhoneCnt();
                            break;
                        case SetLevel.Img:
                            form.RefreshDelImageCnt();
                            break;
                    }
                }
                // Runs for every type and level, so the bar moves even when no count method
                // matched.
                form.progressBar.EditValue = value;
            }
        }

        public enum OptType
        {
            AddUpdate,
            Delete,
            // The names the ribbons open the dialog with.
            Add = AddUpdate, Del = Delete
        }

        /// <summary>
        /// Creative, Unit, Image and Append equal Idea, Group, Img and Sublink, so Refresh needs no
        /// cases of its own for them.
        /// </summary>
        public enum SetLevel
        {
            Keyword,
            Idea,
            Group,
            Plan,
            Sublink,
            Phone,
            Img,
            // The names the ribbons open the dialog with (Append: the sublinks, 附加创意).
            Creative = Idea, Unit = Group, Image = Img, Append = Sublink
        }
    }

}
