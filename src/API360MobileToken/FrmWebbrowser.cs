/*
 * Drives an embedded browser through a login page to obtain tokens. Loading the form navigates to
 * the login page. The first completed document caches the page's input elements and its first
 * paragraph and link. If Mobile is set without CheckCode, the form requests a check code. If
 * CheckCode is also set, it submits the login and starts a timer that polls the session-login API
 * for tokens. Callers set Mobile and CheckCode before showing the form, then read Msg, AccessToken
 * and SessionToken once DialogResult closes it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.Threading;

namespace API360MobileToken
{
    public partial class FrmWebbrowser : Form
    {
        private Dictionary<string, string> _tokens = null;
        /// <summary>
        /// Filled on the first DocumentCompleted; once non-null it stops later page loads from
        /// rerunning the flow.
        /// </summary>
        private HtmlElementCollection inputCollection = null;
        private HtmlElement checkCodeMsgElement = null;
        private HtmlElement errorMsgElement = null;
        private string mobile = string.Empty;
        private string checkCode = string.Empty;

        private string msg = string.Empty;
        private string accessToken = string.Empty;
        private string sessionToken = string.Empty;

        /// <summary>
        /// Polling attempts left, reset to 3 each time a login is submitted.
        /// </summary>
        private int count = 3;

        /// <summary>
        /// The 360 open platform's login pages and its API (app settings Open360Host and Api360Host;
        /// the local stand-in server by default).
        /// </summary>
        internal static string Open360Host { get { return ConfigurationManager.AppSettings["Open360Host"] ?? "http://127.0.0.1:18090/open.e.360.cn"; } }
        internal static string Api360Host { get { return ConfigurationManager.AppSettings["Api360Host"] ?? "http://127.0.0.1:18090/api.e.360.cn"; } }

        public FrmWebbrowser()
        {
            InitializeComponent();
        }

        public Dictionary<string, string> Tokens
        {
            get { return _tokens; }
            set { _tokens = value; }
        }

        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        public string CheckCode
        {
            get { return checkCode; }
            set { checkCode = value; }
        }

        public string Msg
        {
            get
            {
                // msg receives page text through out parameters, so this getter turns a null value
                // into an empty string.
                if (msg == null)
                    msg = string.Empty;

                return msg;
            }
        }

        public string AccessToken
        {
            get
            {
                return accessToken;
            }
        }

        public string SessionToken
        {
            get
            {
                return sessionToken;
            }
        }

        private void FrmWebbrowser_Load(object sender, EventArgs e)
        {
            string url = Open360Host + "/auth/login.html?type=1";
            // Navigate returns before the page loads, so the handler added just after it still
            // receives DocumentCompleted.
            webBrowser1.Navigate(url);
            webBrowser1.DocumentCompleted += webBrowser1_DocumentCompleted;
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (inputCollection == null)
            {
                inputCollection = webBrowser1.Document.GetElementsByTagName("input");
                // Assumes the page has at least one p and one a element; the first p is read as
                // the error message and the first a is clicked to request a code.
                errorMsgElement = webBrowser1.Document.GetElementsByTagName("p")[0];
                checkCodeMsgElement = webBrowser1.Document.GetElementsByTagName("a")[0];

                if (!string.IsNullOrEmpty(mobile))
                {
                    if (string.IsNullOrEmpty(checkCode))
                    {
                        if (GetCheckCode(mobile, out msg))
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        Login(mobile, checkCode);

                        // The first poll runs on a tick 2000 ms after this.
                        timer1.Enabled = true;
                        count = 3;
                    }
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        { 
            // One tick can use every remaining attempt back to back with no wait between them. For
            // example, with count 3 and three failures, count goes 3, 2, 1, 0 and DialogResult
            // becomes Cancel within that single tick.
            while(count > 0)
            { 
                if (GetAccessToken(out accessToken, out sessionToken, out msg))
                {
                    timer1.Enabled = false;
                    this.DialogResult = DialogResult.OK;

                    break;
                }
                else
                { 
                    count--;

                    if (count <= 0)
                    {
                        this.DialogResult = DialogResult.Cancel;

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the page's error paragraph is empty once the code request has had time
        /// to run.
        /// </summary>
        private bool GetCheckCode(string mobile, out string msg)
        {
            msg = string.Empty;

            inputCollection[0].InnerText = mobile;
            checkCodeMsgElement.InvokeMember("click");

            // DoEvents pumps messages for about 300 ms so the page script can react to the click
            // before the error text is read.
            DateTime waitUntil = DateTime.Now.AddMilliseconds(300);
            while (DateTime.Now < waitUntil)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            msg = errorMsgElement.InnerText;

            return string.IsNullOrEmpty(msg);
        }

        private void Login(string mobile, string checkCode)
        {
            inputCollection[0].InnerText = mobile;
            inputCollection[1].InnerText = checkCode;
            // Clicks the fourth input element. Unlike GetCheckCode, Sleep then blocks the UI
            // thread without pumping messages.
            inputCollection[3].InvokeMember("click");

            Thread.Sleep(300);
        }

        private bool GetAccessToken(out string accessToken, out string sessionToken, out string msg)
        {
            msg = string.Empty;
            accessToken = string.Empty;
            sessionToken = string.Empty;

            Dictionary<string, string> dic = GetAccessToken();
            // A null result or a missing accesstoken key counts as failure, and the page's error
            // paragraph supplies the message.
            if (dic == null || !dic.ContainsKey("accesstoken"))
            {
                msg = errorMsgElement.InnerText;

                return false;
            }
            else
            {
                accessToken = dic["accesstoken"];
                // Assumes sessiontoken is present whenever accesstoken is.
                sessionToken = dic["sessiontoken"];

                return true;
            }
        }

        public Dictionary<string, string> GetAccessToken()
        {
            // The parsed response must use the keys accesstoken and sessiontoken for the caller
            // above to succeed.
            string url = Api360Host + "/account/sessionLogin?format=json&apiKey=null";
            HttpBase http = new HttpBase();
            string t = http.GetWebResponse(url);
            
            return http.AnalyseWebResponse(t);
        }
    }
}
