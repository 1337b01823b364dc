/*
 * Confirmation dialog whose delete button recursively removes the Hist folder under the
 * application's startup directory; cancel only closes it.
 */
using NorraTor.Function;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;

namespace JalviNor.Views.Forms
{
    public partial class FrmDelHist : DevExpress.XtraEditors.XtraForm
    {
        public FrmDelHist()
        {
            InitializeComponent();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_del_Click(object sender, EventArgs es)
        {
            try
            {
                string path = Application.StartupPath + "\\Hist";
                if (Directory.Exists(path)) Directory.Delete(path, true);
            }
            catch (Exception ex)
            {
                // Any exception is only logged, and the dialog closes either way; files already
                // removed before the failure stay removed.
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
            this.Close();
        }
    }
}
