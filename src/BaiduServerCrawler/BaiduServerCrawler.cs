/*
 * Logs in to the back office and previews keywords with form POSTs that share one cookie
 * container, so the session cookie set by Login travels with each later preview. Each answer
 * updates the logined and forbidden flags that isReadyForCrawler reports. A small login window is
 * built the first time it is needed, and all work on it is moved onto the thread of the parent
 * control. Start runs a background thread that drains the keyword queue through GetHtmlResult and
 * stores each result under its keyword, where callers poll for it and then remove it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using BaiduServerCrawler.Entity;
using BaiduServerCrawler.Interface;
using BaiduServerCrawler.Util;
using IServerCrawler;

namespace BaiduServerCrawler
{
    /// <summary>
    /// Logs in to the Baidu promotion back office (the app setting BaiduHoutaiHost) and previews
    /// keywords there, keeping the session cookie between calls:
    /// POST /nirvana/login (username, password) answers {"status":0,"message":""};
    /// POST /nirvana/preview (keyword, area, device 0 PC or 1 mobile) answers
    /// {"status":0,"message":"","data":{"html":"result page"}}.
    /// As IWebClient it also shows a login window, where a person logs in when auto login is off,
    /// and crawls a queue of keywords.
    /// </summary>
    public class BaiduServerCrawler : IBaiduServerCrawler, IWebClient
    {
        /// <summary>
        /// Shared by every Post call; a new instance starts without a session.
        /// </summary>
        private CookieContainer cookies = new CookieContainer();
        /// <summary>
        /// These flags are volatile because the caller's thread, the UI thread and the crawl thread
        /// all read and write them.
        /// </summary>
        private volatile bool logined = false;
        /// <summary>
        /// Set when the latest preview answered -4, and cleared by a login or by any preview with
        /// another code.
        /// </summary>
        private volatile bool forbidden = false;
        private volatile bool isBid = false;
        private bool autoLogin = true;
        /// <summary>
        /// When true, the next showing of the window copies the account into the text boxes, then
        /// resets the flag.
        /// </summary>
        private bool needFresh = false;
        private BdAccountInfo account = new BdAccountInfo();

        private IWin32Window owner = null;
        private Form webForm = null;
        private Panel webPanel = null;
        private Label hintLabel = null;
        private TextBox userBox = null;
        private TextBox passBox = null;
        private Control webParent = null;
        private volatile bool visible = false;

        /// <summary>
        /// The queue and the result dictionary are each guarded by a lock on the object itself.
        /// </summary>
        private Queue<GrabWordRq> keywordRqList = new Queue<GrabWordRq>();
        /// <summary>
        /// Keyed by keyword text only: two requests for the same keyword in different areas or
        /// devices share one entry, and the one that finishes last wins.
        /// </summary>
        private Dictionary<string, GrabWordResp> keywordResult = new Dictionary<string, GrabWordResp>();
        private Thread crawlThread = null;
        private volatile bool running = false;

        #region IBaiduServerCrawler

        public void SetWindowOwner(IWin32Window owner)
        {
            this.owner = owner;
        }

        public LoginResp Login(string userName, string password)
        {
            LoginResp resp = new LoginResp();
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("username", userName);
            parms.Add("password", password);
            try
            {
                JObject answer = Post("/nirvana/login", parms);
                // A missing or non-numeric status throws inside the try, so it ends as Status -1.
                resp.Status = (int)answer["status"];
                resp.Message = (string)answer["message"];
            }
            catch (Exception e)
            {
                resp.Status = -1;
                resp.Message = e.Message;
            }
            // The flag follows the latest attempt only, so a failed login also drops an earlier
            // session; forbidden is reset because a new session starts.
            logined = !resp.Failed;
            forbidden = false;
            // Credentials are stored only after a success, so auto login later reuses the pair
            // that worked.
            if (logined)
            {
                account.UserName = userName;
                account.PassWord = password;
            }
            return resp;
        }

        public CrawlWordResp CrawlWord(CrawlWordReq req)
        {
            CrawlWordResp resp = new CrawlWordResp();
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("keyword", req.Keyword);
            parms.Add("area", req.Area.ToString());
            parms.Add("device", req.IsMobile ? "1" : "0");
            try
            {
                JObject answer = Post("/nirvana/preview", parms);
                // Example: {"status":-4,"message":"..."} gives ErrorCode -4 with Html left null,
                // and forbidden becomes true below.
                resp.ErrorCode = (int)answer["status"];
                resp.ErrorMessage = (string)answer["message"];
                // A status of 0 without data.html throws and is reported as -1.
                if (resp.ErrorCode == 0)
                    resp.Html = (string)answer["data"]["html"];
            }
            catch (Exception e)
            {
                resp.ErrorCode = -1;
                resp.ErrorMessage = e.Message;
            }
            // Only -5 drops the login; forbidden is overwritten on every call, so the next
            // successful preview clears it.
            if (resp.ErrorCode == -5)
                logined = false;
            forbidden = resp.ErrorCode == -4;
            return resp;
        }

        /// <summary>
        /// Values are percent-escaped and null values sent empty; keys are written as they are.
        /// Example: keyword "a b", area 0, PC gives keyword=a%20b&amp;area=0&amp;device=0.
        /// </summary>
        private JObject Post(string path, Dictionary<string, string> parms)
        {
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> parm in parms)
            {
                if (body.Length > 0)
                    body.Append('&');
                body.Append(parm.Key).Append('=').Append(Uri.EscapeDataString(parm.Value ?? ""));
            }
            // ASCII suffices because EscapeDataString leaves only ASCII characters in the values.
            byte[] bytes = Encoding.ASCII.GetBytes(body.ToString());

            // The path is appended as it is, so the configured host must not end with a slash.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create((ConfigurationManager.AppSettings["BaiduHoutaiHost"] ?? "http://127.0.0.1:18090/fengchao.baidu.com") + path);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.CookieContainer = cookies;
            req.Timeout = 60000;
            // The body is sent at once, without waiting for a 100 Continue reply.
            req.ServicePoint.Expect100Continue = false;
            using (Stream stream = req.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            // A non-success HTTP status makes GetResponse throw a WebException, which the callers
            // report as -1. The body is read as UTF-8 whatever charset the response names.
            using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
            using (StreamReader reader = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
            {
                // A body that is not a JSON object throws here, and the callers turn that into -1.
                return JObject.Parse(reader.ReadToEnd());
            }
        }

        #endregion

        #region IWebClient: state

        public void SetBiddingState(bool isBid)
        {
            this.isBid = isBid;
        }

        public bool GetBiddingState()
        {
            return isBid;
        }

        public void SetAutoLoginMode(bool bMode)
        {
            autoLogin = bMode;
        }

        public bool GetAutoLoginMode()
        {
            return autoLogin;
        }

        public bool isServerLogined()
        {
            return logined;
        }

        public bool isReadyForCrawler()
        {
            return logined && !forbidden;
        }

        public void SetAccountInfo(BdAccountInfo acc)
        {
            // A null account resets to an empty one.
            account = acc ?? new BdAccountInfo();
        }

        public void SetUserName(String user)
        {
            account.UserName = user;
        }

        public void SetPassWord(String passwd)
        {
            account.PassWord = passwd;
        }

        public void SetNeedFresh(bool needFresh)
        {
            this.needFresh = needFresh;
        }

        public Dictionary<int, string> GetGrabAreaDic()
        {
            return AreaUtil.GetCrawlAreaDic();
        }

        public Dictionary<int, List<int>> GetGrabAreaMapping()
        {
            return AreaUtil.GetCrawlAreaMapping();
        }

        public float GetVersion()
        {
            return 1.0f;
        }

        #endregion

        #region IWebClient: login window

        public void ParentForm(Form parentFrm)
        {
            // This sets the same owner as SetWindowOwner.
            owner = parentFrm;
        }

        public void SetWebFormHint(string hint)
        {
            // OnWindow builds the window if it does not exist yet, so a hint can be set before the
            // window is first shown.
            OnWindow(delegate { hintLabel.Text = hint; });
        }

        public void SetWebFormParent(Control cParent)
        {
            webParent = cParent;
        }

        public void SetWebFormOpacity(double opa)
        {
            OnWindow(delegate { webForm.Opacity = opa; });
        }

        /// <summary>
        /// Showing the window logs in at once when auto login is on and an account is set; else a
        /// person logs in there.
        /// </summary>
        public void SetVisible(Boolean isVisible)
        {
            // Set before the UI work, so IsVisible reports the requested state even while that
            // work is pending.
            visible = isVisible;
            OnWindow(delegate
            {
                if (isVisible && needFresh)
                {
                    userBox.Text = account.UserName;
                    passBox.Text = account.PassWord;
                    needFresh = false;
                }
                if (isVisible && !webForm.Visible)
                    webForm.Show(owner);
                else if (!isVisible)
                    webForm.Hide();
            });
            // Runs on the caller's thread after the window is shown. On success LoginFromWindow
            // calls SetVisible(false), which hides the window again; logined is then true, so no
            // second login starts.
            if (isVisible && autoLogin && account.UserName.Length > 0 && !logined)
                LoginFromWindow(account.UserName, account.PassWord);
        }

        public Boolean IsVisible()
        {
            return visible;
        }

        public void MoveWebBrowserToNewForm()
        {
            OnWindow(delegate { webPanel.Parent = webForm; });
        }

        public void BackWebBrowserParentForm()
        {
            OnWindow(delegate
            {
                if (webParent != null)
                    webPanel.Parent = webParent;
            });
        }

        private void OnWindow(MethodInvoker action)
        {
            // Work is moved onto the thread of webParent, or of the owner if it is a Control; with
            // neither set, it runs on the calling thread.
            Control target = webParent ?? owner as Control;
            if (target != null && target.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the action. The recursive call checks
                // again there, where InvokeRequired is false.
                target.Invoke(new MethodInvoker(delegate { OnWindow(action); }));
                return;
            }
            if (webForm == null)
                CreateWindow();
            action();
        }

        private void CreateWindow()
        {
            webForm = new Form();
            webForm.Text = "百度推广后台登录";
            webForm.ClientSize = new Size(320, 150);
            webForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            webForm.StartPosition = FormStartPosition.CenterScreen;
            // Closing by the user only hides the form, so its controls stay usable for the next
            // showing; other close reasons let the form close.
            webForm.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    visible = false;
                    webForm.Hide();
                }
            };

            // All the controls sit in one docked panel, so the two methods that move the panel to
            // webForm or webParent carry them as a unit.
            webPanel = new Panel();
            webPanel.Dock = DockStyle.Fill;
            hintLabel = new Label();
            hintLabel.SetBounds(10, 10, 300, 20);
            userBox = new TextBox();
            userBox.SetBounds(10, 40, 300, 20);
            passBox = new TextBox();
            passBox.SetBounds(10, 70, 300, 20);
            passBox.PasswordChar = '*';
            Button loginButton = new Button();
            loginButton.Text = "登录";
            loginButton.SetBounds(230, 105, 80, 25);
            // Runs Login on the UI thread, which waits for the HTTP answer, up to the 60-second
            // timeout.
            loginButton.Click += delegate { LoginFromWindow(userBox.Text, passBox.Text); };
            webPanel.Controls.AddRange(new Control[] { hintLabel, userBox, passBox, loginButton });
            webForm.Controls.Add(webPanel);
        }

        private void LoginFromWindow(string userName, string password)
        {
            LoginResp resp = Login(userName, password);
            // A success clears any earlier error hint.
            SetWebFormHint(resp.Failed ? resp.Message : string.Empty);
            if (!resp.Failed)
                SetVisible(false);
        }

        #endregion

        #region IWebClient: keyword queue

        public Boolean Start()
        {
            // A second Start while running does nothing; Start returns true either way.
            if (!running)
            {
                running = true;
                crawlThread = new Thread(CrawlQueue);
                // A background thread does not keep the process alive on exit.
                crawlThread.IsBackground = true;
                crawlThread.Start();
            }
            return true;
        }

        public Boolean Stop()
        {
            // Does not wait: the thread ends after its current item, and items still queued stay
            // queued for the next Start.
            running = false;
            return true;
        }

        public void AddKeywordToKeywordRqList(GrabWordRq kwd)
        {
            lock (keywordRqList)
            {
                keywordRqList.Enqueue(kwd);
            }
        }

        public GrabWordResp GetHtmlResult(GrabWordRq rq)
        {
            // DeviceType 1 means mobile and any other value means PC; a null Html or message
            // becomes an empty string.
            CrawlWordResp resp = CrawlWord(new CrawlWordReq(rq.Kwd, rq.AreaCode, rq.DeviceType == 1));
            GrabWordResp result = new GrabWordResp();
            result.Kwd = rq.Kwd;
            result.Html = resp.Html ?? "";
            result.ErrCode = resp.ErrorCode;
            result.ErrMsg = resp.ErrorMessage ?? "";
            return result;
        }

        /// <summary>
        /// Null while the keyword's page has not been crawled yet.
        /// </summary>
        public GrabWordResp GetKeywordRstFromKeywordResult(string kwd)
        {
            lock (keywordResult)
            {
                GrabWordResp resp = null;
                keywordResult.TryGetValue(kwd, out resp);
                return resp;
            }
        }

        public void RemoveKeywordRstFromKeywordResult(string kwd)
        {
            lock (keywordResult)
            {
                keywordResult.Remove(kwd);
            }
        }

        private void CrawlQueue()
        {
            while (running)
            {
                GrabWordRq rq = null;
                // Only the dequeue is under the lock; the HTTP call runs outside it, so callers
                // can add keywords in the meantime.
                lock (keywordRqList)
                {
                    if (keywordRqList.Count > 0)
                        rq = keywordRqList.Dequeue();
                }
                if (rq == null)
                {
                    // An empty queue is polled every 200 ms.
                    Thread.Sleep(200);
                    continue;
                }
                GrabWordResp resp = GetHtmlResult(rq);
                lock (keywordResult)
                {
                    // The indexer replaces any earlier result for the same keyword.
                    keywordResult[rq.Kwd] = resp;
                }
            }
        }

        #endregion
    }
}
