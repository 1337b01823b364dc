using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using AGBaseDao.agdata;
using AGBaseEntity.Entity;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using JaldaTix.Forms.BizForms;
using NorraTor.Common;
using Xunit;

namespace Tests.JaldaTix
{
    /// <summary>
    /// 操作记录 as the ribbon opens it: the edit records kept under Hist for the chosen period, and
    /// the account downloads with their results.
    /// </summary>
    public class RecordViewTests
    {
        private static string PlanLine(DateTime time, string plan, string result, string reason)
        {
            // time, account, plan, budget, pause, display mode, schedule, region, negative words,
            // excluded IPs, price ratio, begin, end, device, extend type, result, reason
            return string.Join("\t", new[] { time.ToString("yyyy-MM-dd HH:mm:ss"), "花店账户", plan, "50", "0", "", "", "", "", "", "", "", "", "", "", result, reason });
        }

        [Fact]
        public void TheEditTabShowsThePeriodsPlanEditsAndTheAccountTabTheDownloads()
        {
            using (JaldaTixStore store = new JaldaTixStore())
            {
                // Where EditorRecordBiz looks: the application base, then Hist (the program's base
                // ends in a separator; the test domain's does not, so this is beside the test folder).
                string hist = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Hist/" + UserInfoHelper.GetInstance().Account.UserCID;
                Directory.CreateDirectory(Path.Combine(hist, "20240101"));
                try
                {
                    File.WriteAllLines(Path.Combine(hist, "20240101", "计划_花店账户.txt"), new[]
                    {
                        PlanLine(DateTime.Now.AddHours(-1), "鲜花计划", "成功", ""),
                        PlanLine(DateTime.Now.AddHours(-2), "蛋糕计划", "失败", "预算过低"),
                        // Older than the default period (the last three days).
                        PlanLine(DateTime.Now.AddDays(-10), "旧计划", "成功", "")
                    }, Encoding.UTF8);
                    new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD).AddDownloadAccountResultInfo(new List<AGSmbAccountInfo>
                    {
                        new AGSmbAccountInfo { Accid = store.Account.Accid, DownLoadTime = DateTime.Now, Status = 1, Msg = "下载失败！账户密码错误" }
                    });

                    using (FrmAppRecord form = new FrmAppRecord(FrmAppRecord.RecordTab.OperateHistory))
                    {
                        form.Show();
                        object editor = JaldaTixStore.Field(form, "recordEditorControl1");
                        GridView planView = (GridView)JaldaTixStore.Field(editor, "planView");
                        JaldaTixStore.PumpUntil(() => planView.GridControl.DataSource != null);
                        DataTable plans = (DataTable)planView.GridControl.DataSource;
                        Assert.Equal(new[] { "蛋糕计划 失败：预算过低", "鲜花计划 成功" },
                            plans.Rows.Cast<DataRow>().Select(r => r["des1"] + " " + r["result"]).OrderBy(s => s, StringComparer.Ordinal).ToArray());

                        ((XtraTabControl)JaldaTixStore.Field(form, "tc_main")).SelectedTabPage = (XtraTabPage)JaldaTixStore.Field(form, "tb_account");
                        object accounts = JaldaTixStore.Field(form, "recordAccountControl1");
                        DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)JaldaTixStore.Field(accounts, "gridControl");
                        JaldaTixStore.PumpUntil(() => grid.DataSource != null);
                        DataRow download = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single();
                        Assert.Equal("花店账户", download["account"]);
                        Assert.Equal("失败：下载失败！账户密码错误", download["result"]);
                    }
                }
                finally
                {
                    Directory.Delete(hist, true);
                }
            }
        }
    }
}
