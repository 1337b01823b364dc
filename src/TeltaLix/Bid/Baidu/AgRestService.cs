/*
 * Singleton client for a REST relay at host that reports keyword usage and reads the customer's
 * keyword quota. PostAfterBid posts a count of one to /keywordsCount, and GetRemainedQuota queries
 * /customerInfo. Both send an account name, a password and the customer id. On ret 0, both copy
 * keywordQuota and kwUsed into properties whose setters raise QuotaChanged. An exception in either
 * call clears isBaiduYunEnabled, after which PostAfterBid returns true without contacting the
 * relay.
 */
using AGBidHelper.Entity;
using NorraTor.Common;
using NorraTor.Function;
using TeltaLix.Common;
using GarraVia.Entity;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace TeltaLix.Bid.Baidu
{
    /// <summary>
    /// 访问自定义的RestService
    /// </summary>
    public class AgRestService
    {
        /// <summary>
        /// 事件添加
        /// </summary>
        public event AgRestCustomEvent QuotaChanged;

        int keywordQuota = 0;
        object lock_keywordQuota = new object();

        /// <summary>
        /// Starts true. Only an exception in either request method clears it, and it is set back
        /// only through the IsBaiduYunEnabled setter.
        /// </summary>
        private bool isBaiduYunEnabled = true;

        public bool IsBaiduYunEnabled
        {
            get { return isBaiduYunEnabled; }
            set { isBaiduYunEnabled = value; }
        }

        /// <summary>
        /// Each quota setter takes its own lock only for the write, then raises QuotaChanged with
        /// both current values. Both requests set KeywordQuota and then KwUsedQuota, so the event
        /// fires twice, and the first time it carries the old used count.
        /// </summary>
        public int KeywordQuota
        {
            get { return keywordQuota; }
            set
            {
                lock (lock_keywordQuota)
                {
                    keywordQuota = value;
                }
                if (QuotaChanged != null)
                {
                    QuotaChanged(keywordQuota, kwUsedQuota);
                }
            }
        }

        int kwUsedQuota = 0;

        public int KwUsedQuota
        {
            get { return kwUsedQuota; }
            set
            {
                lock (lock_kwUsedQuota)
                {
                    kwUsedQuota = value;
                }
                if (QuotaChanged != null)
                {
                    QuotaChanged(keywordQuota, kwUsedQuota);
                }
            }
        }
        object lock_kwUsedQuota = new object();
        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private AgRestService() { }
        /// <summary>
        /// Base address for every relay endpoint, from the app setting AgRestServiceHost. AgPreviewWS
        /// also uses it for /getPreview.
        /// </summary>
        public static string host = System.Configuration.ConfigurationManager.AppSettings["AgRestServiceHost"] ?? "http://127.0.0.1:18090/agrest";
        private static AgRestService instance = null;

        /// <summary>
        /// Creates the instance on first call and returns that same instance afterwards.
        /// </summary>
        public static AgRestService GetInstance()
        {

            if (instance == null)
            {
                instance = new AgRestService();
            }

            return instance;
        }

        /// <summary>
        /// Scans the global account list and takes the first account with a matching name. It
        /// returns null for an unknown account and caches nothing, so each call scans again.
        /// </summary>
        private string GetPassword(string accname)
        {
            string pass1 = null;
            foreach (NorraTor.Entity.ZallaBexInfo info in TeltaLix.BaseGlobalData.GetInstance().AccountList)
            {
                if (info.Accname == accname)
                {
                    pass1 = info.Accpass;
                    break;
                }
            }
            return pass1;
        }

        /// <summary>
        /// Reports one used keyword for the account in enterpriseKeywordInfo. It returns true when
        /// the relay is disabled. Otherwise it returns true once a response body is read, whatever
        /// ret is. The quota properties change only when ret is 0.
        /// </summary>
        public bool PostAfterBid(AGEnterpriseKeywordInfo enterpriseKeywordInfo)
        {
            bool flag = false;
            if (!IsBaiduYunEnabled)
                return true;
            try
            {


                string accname = enterpriseKeywordInfo.AccName;
                string password = GetPassword(accname);
                Uri uri = new Uri(host + "/keywordsCount");
                //创建请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "POST"; //使用 post 方法提交数据  
                request.ContentType = "application/json";
                request.ProtocolVersion = HttpVersion.Version11;
                request.Accept = "*/*";

                //添加数据
                string message = "{\"accname\":\"" + accname + "\",\"password\":\"" + password + "\",\"count\":1,\"cid\":" + UserInfoHelper.GetInstance().Account.CustomerCID.ToString()
                    + "}";
                byte[] body = System.Text.Encoding.UTF8.GetBytes(message);

                //array写入参数  offset指定从第几字节开始  count:要写入的字节数
                //从偏移量 0 开始，从 body 中复制 body.Length 字节并写入请求流。  
                request.ContentLength = body.Length;

                var stream = request.GetRequestStream();//获取写入流  
                try
                {
                    stream.Write(body, 0, body.Length);//将字节数组写入流  
                }
                finally
                {
                    if (stream != null)
                    {
                        if (stream is IDisposable)
                            ((IDisposable)stream).Dispose();
                    }
                }

                //接收数据

                HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
                try
                {
                    Stream response = resp.GetResponseStream();//返回接收数据流  
                    try
                    {
                        StreamReader reader = new StreamReader(response, Encoding.UTF8);//流转换到字符串  
                        try
                        {
                            string temp = reader.ReadToEnd();//读取流  
                            if (temp != null)
                            {
                                flag = true;
                                Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Parse(temp);
                                // ret 0 means success on these endpoints, unlike the 200 that
                                // ParseJson checks on /getPreview.
                                int ret = (int)o["ret"];

                                if (ret == 0)
                                {
                                    this.KeywordQuota = (int)o["keywordQuota"];
                                    this.KwUsedQuota = (int)o["kwUsed"];
                                    CLLog.Error(String.Format("PostAfterBid:keywordQuota={0},kwUsed={1}", keywordQuota, kwUsedQuota));

                                }
                                else
                                {
                                    CLLog.Error(temp);
                                }

                            }
                            else
                                flag = false;
                        }
                        finally
                        {

                            if (reader != null)
                            {
                                if (reader is IDisposable)
                                    ((IDisposable)reader).Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (response != null)
                        {
                            if (response is IDisposable)
                                ((IDisposable)response).Dispose();
                        }
                    }
                }
                finally
                {
                    if (resp != null)
                    {
                        if (resp is IDisposable)
                            ((IDisposable)resp).Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, whether network or parse, turns the relay off for later
                // PostAfterBid calls on this singleton.
                isBaiduYunEnabled = false;
                CLLog.Error(e.Message, e);
            }
            return flag;
        }

        /// <summary>
        /// Runs even when the relay is disabled and uses the password passed in rather than looking
        /// one up. It returns true only when ret is 0. A failure also disables the relay for
        /// PostAfterBid.
        /// </summary>
        public bool GetRemainedQuota(string accname, string password)
        {
            bool flag = false;
            try
            {

                Uri uri = new Uri(host + "/customerInfo");
                //创建请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "POST"; //使用 post 方法提交数据  
                request.ContentType = "application/json";
                request.ProtocolVersion = HttpVersion.Version11;
                request.Accept = "*/*";

                //添加数据
                string message = "{\"accname\":\"" + accname + "\",\"password\":\"" + password + "\",\"cid\":" + UserInfoHelper.GetInstance().Account.CustomerCID.ToString()
                    + "}";
                byte[] body = System.Text.Encoding.UTF8.GetBytes(message);

                //array写入参数  offset指定从第几字节开始  count:要写入的字节数
                //从偏移量 0 开始，从 body 中复制 body.Length 字节并写入请求流。  
                request.ContentLength = body.Length;

                var stream = request.GetRequestStream();//获取写入流  
                try
                {
                    stream.Write(body, 0, body.Length);//将字节数组写入流  
                }
                finally
                {
                    if (stream != null)
                    {
                        if (stream is IDisposable)
                            ((IDisposable)stream).Dispose();
                    }
                }

                //接收数据

                HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
                try
                {
                    var response = resp.GetResponseStream();//返回接收数据流  
                    try
                    {
                        StreamReader reader = new StreamReader(response, Encoding.UTF8);//流转换到字符串  
                        try
                        {
                            string temp = reader.ReadToEnd();//读取流  
                            if (temp != null)
                            {
                                Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Parse(temp);
                                int ret = (int)o["ret"];

                                if (ret == 0)
                                {
                                    flag = true;
                                    // Both values are taken from the reply; a missing field makes
                                    // the cast throw, which the catch below logs, and it also
                                    // disables the relay.
                                    this.KeywordQuota = (int)o["keywordQuota"];
                                    this.KwUsedQuota = (int)o["kwUsed"];
                                    CLLog.Error(String.Format("GetRemainedQuota:keywordQuota={0},kwUsed={1}", keywordQuota, kwUsedQuota));
                                }
                                else
                                {
                                    CLLog.Error(temp);
                                }

                            }
                            else
                                flag = false;
                        }
                        finally
                        {
                            if (reader != null)
                            {
                                if (reader is IDisposable)
                                    ((IDisposable)reader).Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (response != null)
                        {
                            if (response is IDisposable)
                                ((IDisposable)response).Dispose();
                        }
                    }
                }
                finally
                {
                    if (resp != null)
                    {
                        if (resp is IDisposable)
                            ((IDisposable)resp).Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                isBaiduYunEnabled = false;
            }
            return flag;
        }
    }
}
