/*
 * Loads the bid settings from the shared BaseAppSetting instance into this panel's controls and
 * writes them back. The settings are URL case sensitivity, a rival list with one entry per line,
 * and a Chinese domain. Init fills the controls and pushes the case flag to RankAnalysisTool, so
 * call it before the panel is shown. Save reads the controls back into the same instance,
 * normalising rival entries on the way, and pushes the case flag again so the analysis tool stays
 * in step with the stored setting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

namespace JaldaTix.Controls.BizControls.BidControls
{
    public partial class SettingBidControl : UserControl
    {
        /// <summary>
        /// 是否修改了默认最高价
        /// </summary>
        public bool IsDefaultMaxBidModified
        {
            get { return isDefaultMaxBidModified; }
        }
      
        private bool isDefaultMaxBidModified = false;
       
        public SettingBidControl()
        {
            InitializeComponent();
        }

        public void Init()
        {
            TeltaLix.BaseAppSetting setting = TeltaLix.BaseAppSetting.GetInstance();
            // The radio items use 1 for yes and 2 for no, so true maps to 1.
            rdo_case_sensitive.EditValue = setting.IsUrlCaseSensitive ? 1 : 2;
            GarraVia.RankAnalysisTool.IsUrlCaseSensitive = setting.IsUrlCaseSensitive;
            setRivalText();
            SetZhDomain(); 
        }

        private void setRivalText()
        {
            TeltaLix.BaseAppSetting setting = TeltaLix.BaseAppSetting.GetInstance();
            // With an empty list the text box is left as it is, not cleared.
            if (setting.RivalList.Count > 0)
            {
                
                StringBuilder rivalText = new StringBuilder();
                int rivalCount = setting.RivalList.Count;
                // Entries are joined with CRLF and no trailing break, e.g. ["a.com","b.com"] gives
                // "a.com\r\nb.com", which is the format getRivalList splits.
                for (int i = 0; i < rivalCount; i++)
                {
                    if (i == 0)
                        rivalText.Append(setting.RivalList[i]);
                    else
                        rivalText.Append("\r\n" + setting.RivalList[i]);

                }
                txt_rivalList.Text = rivalText.ToString();
            }
        }
        private void SetZhDomain()
        {
            TeltaLix.BaseAppSetting setting = TeltaLix.BaseAppSetting.GetInstance();
            txt_zhDomain.Text = setting.ZHDomain;            
        }

        private bool IsDomainValid(string domain)
        {
            bool res = false;
            try
            {
                if (domain.ToLower().StartsWith("https://") && domain.Length > 8)
                    domain = domain.Substring(8);
                else if(domain.ToLower().StartsWith("http://") && domain.Length > 7)
                    domain = domain.Substring(7);

                Uri uriTest =new Uri("http://"+domain);
                res = uriTest.IsWellFormedOriginalString();

                if (res)
                {
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"([a-zA-Z0-9]+\.)?([a-zA-Z0-9])+\.([a-zA-Z0-9])+");
                    res = reg.IsMatch(domain);
                }
                
            }
            catch (Exception e)
            {
                NorraTor.Function.CLLog.Error(e.Message, e);
            }
            return res;
        }

        public void Save()
        {
            TeltaLix.BaseAppSetting setting = TeltaLix.BaseAppSetting.GetInstance();
            // The cast assumes EditValue holds one of the int item values 1 or 2.
            setting.IsUrlCaseSensitive = (int)rdo_case_sensitive.EditValue == 1 ? true:false;                   
                       
            setting.RivalList = getRivalList();

            setting.ZHDomain = txt_zhDomain.Text.Trim();            

            GarraVia.RankAnalysisTool.IsUrlCaseSensitive = TeltaLix.BaseAppSetting.GetInstance().IsUrlCaseSensitive;
        }

        private List<string> getRivalList()
        {
            List<string> rivalList = new List<string>();            
            try
            {
                string rivalText = txt_rivalList.Text.Trim();
                // The split is on '\r' only, so each later piece starts with '\n', which the Trim
                // below removes, e.g. "a.com\r\nwww.b.com" becomes "a.com" and "b.com".
                string[] arrTemp = rivalText.Split("\r".ToCharArray());
                HashSet<string> uniqueSet = new HashSet<string>();

                if (arrTemp != null)
                {
                    int len = arrTemp.Length;
                    for (int i = 0; i < len; i++)
                    {
                        if (!string.IsNullOrEmpty(arrTemp[i].Trim()))
                        {
                            string onwRival = arrTemp[i].Trim();

                            if (onwRival.ToLower().StartsWith("https://") && onwRival.Length > 8)
                                onwRival = onwRival.Substring(8);
                            else if (onwRival.ToLower().StartsWith("http://") && onwRival.Length > 7)
                                onwRival = onwRival.Substring(7);

                            if (onwRival.ToLower().StartsWith("www.") && onwRival.Length > 4)
                                onwRival = onwRival.Substring(4);

                            // The duplicate check is case-sensitive and keeps the first occurrence
                            // in input order, so "X.com" and "x.com" are both kept.
                            if (!uniqueSet.Contains(onwRival))
                            {
                                rivalList.Add(onwRival);
                                uniqueSet.Add(onwRival);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On an exception the entries collected so far are still returned.
                NorraTor.Function.CLLog.Error(e.Message, e);                
            }
            return rivalList;
        }


        /// <summary>
        /// Handled starts as true, so every early reject blocks the key. Backspace, digits and '.'
        /// are allowed, but the key is refused when it would make "00", add a second '.', or add a
        /// third decimal digit. With a selection the key is accepted, since it replaces the
        /// selection. It returns true when the key is accepted, e.g. "1.2" plus '5' is accepted and
        /// "1.25" plus '3' is refused.
        /// </summary>
        private bool checkNumericFormat(DevExpress.XtraEditors.TextEdit tb, KeyPressEventArgs e)
        {

            //只能按退格和0-9数字键 
            //退格是ascii的8 
            //0-9数值是ascii中的48-57 
            e.Handled = true;
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return true;
            }

            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 46)
            {
                return false;
            }
            if (tb.Text == "0" && '0' == e.KeyChar)
            {
                return false;
            }
            if ((tb.Text.Length > 0)&&tb.Text.IndexOf('.')>-1 && '.' == e.KeyChar)
                return false;

            if (tb.SelectedText.Length > 0)
            {
                e.Handled = false;
                return true;
            } 

            if ((tb.Text.Length >0) && tb.Text.IndexOf('.') > -1 
                && tb.Text.Substring(tb.Text.IndexOf('.') + 1).Length == 2 )  
                return false;
            e.Handled = false;

            return !e.Handled;
        }

        private void numericFormat_keypress(object sender, KeyPressEventArgs e)
        {
           this.checkNumericFormat(sender as DevExpress.XtraEditors.TextEdit, e);
        }
    }
}
