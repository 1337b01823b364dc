/*
 * Fetches search-result previews for a batch of keywords by two routes and returns a
 * keyword-to-text map plus a failure map. GetPreview calls a SOAP preview client.
 * GetPreviewFromBaiduCloud posts JSON to the REST relay at AgRestService.host through Request and
 * decodes the reply in ParseJson. Both routes retry up to MaxSuccessiveCnt times, and both turn
 * each base64, gzip-packed payload into text with Unzip and Decompress. Failures are keyed by the
 * keyword they point at, by FailerHeader_USER for account-level errors, or else by their raw
 * position text. Passwords come from the global account list and are cached per instance.
 */
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using TeltaLix.BriroLio;
using TeltaLix.Common;
using GarraVia.Entity;
using SEAPICommons.common.Entity.baiduV3;
using System;
using Exception = System.Exception;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using NorraTor.Function;
using NorraTor.Entity;
using NorraTor.Common;
using System.Diagnostics;
using AGBaseUtils.Utils;
using System.Net;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace TeltaLix.Bid.Baidu
{
    public class AgPreviewWS
    {

        /// <summary>
        /// Cap on attempts per call in both routes. Attempts are counted rather than consecutive
        /// failures, so a call never makes more than five requests.
        /// </summary>
        private readonly int MaxSuccessiveCnt = 5;


        /// <summary>
        /// Failure-map key for errors about the account rather than one keyword. It is also the
        /// substring searched for in a failure's position text.
        /// </summary>
        private const string FailerHeader_USER = "_user";

        /// <summary>
        /// The keys of dic are the keywords. Only the first keyword's first record supplies the
        /// account name, so the whole batch is sent under that one account. errDic stays null
        /// unless the service reports failures or no usable response arrives. Any exception,
        /// including one from the password lookup, is logged and the previews gathered so far are
        /// returned.
        /// </summary>
        public Dictionary<string, string> GetPreview(Dictionary<string, List<SmbBidRuleKeywordRecord>> dic, int device, int region
            , int page, int display, out Dictionary<string, Failure_preview> errDic)
        {
            errDic = null;
            Dictionary<string, string> dicPreview = new Dictionary<string, string>();

            try
            {
                previewServiceClient pc = new previewServiceClient();
                authHeader auth = null;
                List<string> keywordList = new List<string>();
                foreach (string kw in dic.Keys)
                {
                    keywordList.Add(kw);
                    // Credentials are built once, from whichever keyword the dictionary enumerates
                    // first.
                    if (auth == null)
                    {
                        auth = new authHeader();
                        auth.username = dic[kw][0].AccountName;
                        //从BaseGlobalData.GetInstance().AccountList里取得密码
                        auth.password = GetPassword(auth.username);
                        auth.cid = UserInfoHelper.GetInstance().Account.CustomerCID;
                    }
                }


                bool success = false;
                int cnt = 0;
                resHeader res = null;
                // Only an exception causes a retry: a call that returns ends the loop, even if its
                // result is null. If the client throws every time, it is called five times and cnt
                // ends at 5, which the else branch below logs.
                while (!success && cnt < MaxSuccessiveCnt)
                {
                    try
                    {
                        res = pc.getPreview(auth, keywordList.ToArray(), device, region, page, display, 1);
                        success = true;

                    }
                    catch (Exception e)
                    {

                        CLLog.Error(e.Message, e);

                    }
                    cnt++;
                }


                // A missing response or header counts as a server error for the whole batch. That
                // case stores one entry under FailerHeader_USER rather than one entry per keyword.
                if (res != null && res.soapHeader != null)
                {
                    string log = "accname={0}\tquota:{1}\trquota:{2}";
                    // Quota figures go through CLLog.Error, which this code uses as its general
                    // log.
                    CLLog.Error(string.Format(log, auth.username, res.soapHeader.quota, res.soapHeader.RQuota));
                    if (res.soapHeader.failures != null)
                    {
                        CLLog.Error((res.soapHeader.desc));
                        // The failures' keyword indexes refer to keywordList, which holds the
                        // keywords in the order they were sent.
                        errDic = GetErrDic(keywordList, res.soapHeader.failures);
                    }

                    if (res.previewInfo != null && res.previewInfo.Length > 0)
                    {
                        foreach (previewInfo pre in res.previewInfo)
                        {
                            // Each payload is base64 text of gzip data. A payload that cannot be
                            // decoded throws, and the outer catch stops the loop with the previews
                            // gathered so far.
                            string content = Unzip(pre.data);
                            dicPreview.Add(pre.keyword, content);
                        }
                    }
                }
                else
                {
                    CLLog.Error("GetPreview->cnt=" + cnt);
                    errDic = new Dictionary<string, Failure_preview>();
                    Failure_preview fail = new Failure_preview();
                    fail.Code = CustomCrawlCode.ServerError;
                    fail.Message = ErrorContainer.GetInstance().TryAgainLater;
                    errDic.Add(FailerHeader_USER, fail);
                }


            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);


            }


            return dicPreview;
        }

        /// <summary>
        /// Undoes the transport encoding in two steps: base64 text to gzip bytes, then the
        /// decompressed bytes read as UTF-8 text. Invalid base64 or non-gzip data throws, and the
        /// callers catch it.
        /// </summary>
        private string Unzip(string content)
        {
            byte[] toBeZipped = Convert.FromBase64String(content);

            return Encoding.UTF8.GetString(Decompress(toBeZipped));


        }




        /// <summary>
        /// Reads the gzip stream in 1024-byte blocks until Read returns 0 and gathers the output in
        /// memory. For example, 2500 decompressed bytes could arrive as reads of 1024, 1024 and 452
        /// bytes, followed by a final 0.
        /// </summary>
        private byte[] Decompress(byte[] zippedData)
        {
            MemoryStream ms = new MemoryStream(zippedData);
            GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress);
            MemoryStream outBuffer = new MemoryStream();
            byte[] block = new byte[1024];
            while (true)
            {
                int bytesRead = compressedzipStream.Read(block, 0, block.Length);
                if (bytesRead <= 0)
                    break;
                else
                    outBuffer.Write(block, 0, bytesRead);
            }
            // Closing the gzip stream also closes the input MemoryStream, because it was created
            // without leaveOpen.
            compressedzipStream.Close();
            return outBuffer.ToArray();
        }


        /// <summary>
        /// 返回一个<key=检索词兜底>的Dictionary
        /// </summary>
        /// <param name="keywordList"></param>
        /// <param name="fails"></param>
        /// <returns></returns>
        private Dictionary<string, Failure_preview> GetErrDic(List<string> keywordList, failureInfo[] fails)
        {
            Dictionary<string, Failure_preview> dic = new Dictionary<string, Failure_preview>();
            try
            {
                // Each failure is classified by its lower-cased position text. A keyword-indexed
                // position maps to that keyword. A position containing _user goes under
                // FailerHeader_USER. Anything else is stored under its original-case position.
                // Only the first failure per keyword or per unrecognised position is kept.
                foreach (failureInfo fail in fails)
                {
                    int code = 0;
                    // A code that does not parse leaves 0 in the failure.
                    int.TryParse(fail.code, out code);
                    string errMsg = fail.message;
                    string position = fail.position;
                    Failure_preview fp = new Failure_preview();
                    fp.Code = code;
                    fp.Content = fail.content;
                    fp.Message = fail.message;
                    fp.Position = fail.position;
                    if (position != null)
                    {
                        position = position.ToLower();
                        if (position.Contains("_sys.getpreviewrequest") && position.Contains("keywords"))
                        {
                            // Worked example: for "_sys.getpreviewrequest[keywords[2]]" the text
                            // after "keywords" is "[2]]". Trimming brackets from both ends leaves
                            // "2", which selects keywordList[2].
                            string strIndex = position.Substring(position.IndexOf("keywords") + "keywords".Length);
                            strIndex = strIndex.Trim('[', ']');
                            int index = Convert.ToInt32(strIndex);
                            string kw = keywordList[index];
                            if (!dic.ContainsKey(kw))
                            {
                                dic.Add(kw, fp);
                            }
                        }
                        else if (position.Contains(FailerHeader_USER))
                        {
                            dic.Add(FailerHeader_USER, fp);
                        }
                        else
                        {
                            if (!dic.ContainsKey(fail.position)) dic.Add(fail.position, fp);
                            string msg = "unrecognized error message code={0}\tcontent={1}\tmessage={2}\tposition={3}";
                            CLLog.Error(string.Format(msg, fail.code, fail.content, fail.message, fail.position));
                        }
                    }
                    // Every failure is logged here, including those with a null position, which
                    // get no map entry.
                    CLLog.Error(string.Format("code={0}\terrMsg={1}\tposition={2}", code, errMsg, position));
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return dic;
        }

        //cached passwords
        Dictionary<string, string> passDic = new Dictionary<string, string>();
        /// <summary>
        /// On first use, scans the global AccountList for the account's password and caches it in
        /// passDic, so later calls on this instance skip the scan. An account that is not in the
        /// list is logged and not cached. The final lookup then throws KeyNotFoundException, which
        /// both public callers catch and log.
        /// </summary>
        private string GetPassword(string accname)
        {
            if (!passDic.ContainsKey(accname))
            {
                bool isGotit = false;
                foreach (NorraTor.Entity.ZallaBexInfo info in TeltaLix.BaseGlobalData.GetInstance().AccountList)
                {
                    if (info.Accname == accname)
                    {
                        isGotit = true;
                        passDic.Add(accname, info.Accpass);
                        break;
                    }
                }
                if (!isGotit)
                {
                    CLLog.Error("AccountList里没有" + accname);
                }
            }
            return passDic[accname];





        }



        /// <summary>
        /// Same inputs and outputs as GetPreview, but sent through the REST relay. errDic starts
        /// empty rather than null. Each parsed attempt replaces both maps, so only the last parsed
        /// reply counts.
        /// </summary>
        public Dictionary<string, string> GetPreviewFromBaiduCloud(Dictionary<string, List<SmbBidRuleKeywordRecord>> dic,
            int device
            , int region, int page, int display, out Dictionary<string, Failure_preview> errDic)
        {
            errDic = new Dictionary<string, Failure_preview>();
            Dictionary<string, string> dicPreview = new Dictionary<string, string>();
            try
            {
                string accname = null;
                string password = null;
                List<String> keywordList = new List<string>();
                foreach (string kw in dic.Keys)
                {
                    keywordList.Add(kw);
                    if (accname == null)
                    {
                        accname = dic[kw][0].AccountName;
                        password = GetPassword(accname);
                    }
                }

                // Loops until the relay answers with ret 200 or five attempts have been made,
                // waiting one second before each retry. An empty or failed request leaves code
                // unchanged, so another attempt follows. For example, two failures and then a
                // success make three calls with two one-second waits.
                int code = 0;
                int cnt = 0;

                while (code != 200 && cnt < MaxSuccessiveCnt)
                {
                    if (cnt > 0)
                        Thread.Sleep(1000);

                    cnt++;
                    Stopwatch sw = Stopwatch.StartNew();
                    string strValue = Request(accname, password, keywordList, device, region);
                    sw.Stop();
                    CLLog.Error(string.Format("ellapsed time of calling baidu cloud:{0}", sw.ElapsedMilliseconds));
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        code = ParseJson(keywordList, strValue, out dicPreview, out errDic);
                    }
                }

                // After every attempt has failed, the shared CrawlState singleton has
                // IsBaiduCloudAccessible cleared. The previews returned are then those from the
                // last parsed reply, or none.
                if (code != 200)
                {
                    CrawlState cs = CrawlState.GetInstance();
                    cs.IsBaiduCloudAccessible = false;

                    CLLog.Error("IsBaiduCloudAccessible=false");
                    CLLog.Error("从百度云切换到旧的实况API");
                }
                return dicPreview;
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return dicPreview;
        }

        /// <summary>
        /// Posts one JSON request to host + "/getPreview" and returns the whole response body as a
        /// string. The request carries the customer id, the keywords, device and region, page and
        /// display fixed at 0, and the credentials in a header object. Any failure is logged and
        /// yields null. That includes a non-success HTTP status, which GetResponse raises as a
        /// WebException.
        /// </summary>
        private string Request(string accname, string password, List<String> keywordList
            , int device
            , int region)
        {
            string ret = null;
            try
            {
                Uri uri = new Uri(AgRestService.host + "/getPreview");
                //创建请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "POST"; //使用 post 方法提交数据  
                request.ContentType = "application/json";
                request.ProtocolVersion = HttpVersion.Version11;
                request.Accept = "*/*";

                //添加数据
                string keywordString = string.Empty;
                // Builds the quoted, comma-separated keyword list by hand. For the keywords a and
                // b it yields "a","b", which goes inside the keyWords array below.
                foreach (string kw in keywordList)
                {
                    if (keywordString == string.Empty)
                        keywordString = string.Format("\"{0}\"", kw);
                    else
                        keywordString += string.Format(",\"{0}\"", kw);
                }

                // The customer id sits at the top level, the request fields under body and the
                // credentials under header.
                string message = "{\"cid\":" + UserInfoHelper.GetInstance().Account.CustomerCID +
                ",\"body\":{\"keyWords\":[" + keywordString + "],\"device\":" + device.ToString()
                 + ",\"region\":" + region.ToString() + ",\"page\":0,\"display\":0,\"enableSeo\":0},\"header\":{\"username\":\"" + accname
                 + "\",\"password\":\"" + password + "\",\"target\":\"\"}}"
                ;
                byte[] body = System.Text.Encoding.UTF8.GetBytes(message);

                //array写入参数  offset指定从第几字节开始  count:要写入的字节数
                //从偏移量 0 开始，从 body 中复制 body.Length 字节并写入请求流。  
                request.ContentLength = body.Length;

                Stream reqstream = request.GetRequestStream();//获取写入流  
                try
                {
                    reqstream.Write(body, 0, body.Length);//将字节数组写入流  
                }
                finally
                {
                    if (reqstream != null)
                    {
                        if (reqstream is IDisposable)
                            ((IDisposable)reqstream).Dispose();
                    }
                }

                //接收数据
                HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
                try
                {
                    Stream stream = resp.GetResponseStream();
                    try
                    {
                        //流转换到字符串  
                        StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                        try
                        {
                            ret = reader.ReadToEnd();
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
                        if (stream != null)
                        {
                            if (stream is IDisposable)
                                ((IDisposable)stream).Dispose();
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
            }
            return ret;
        }

        /// <summary>
        /// Decodes a relay reply into the preview and failure maps and returns its ret value. It
        /// returns -1 if a field inside the try is missing or has the wrong type, in which case the
        /// maps keep whatever was added before the error. The msg field holds JSON as text, so it
        /// is parsed a second time to reach header and body.
        /// </summary>
        private int ParseJson(List<string> keywordList, string strValue
            , out Dictionary<string, string> previewDic
            , out Dictionary<string, Failure_preview> errDic)
        {

            previewDic = new Dictionary<string, string>();
            errDic = new Dictionary<string, Failure_preview>();
            //第2个错误信息对象
            Failure_preview fail = null;
            JObject o = JObject.Parse(strValue);
            int ret = -1;

            try
            {
                // A missing or non-numeric ret makes this cast throw, and the method returns -1.
                ret = (int)o["ret"];
                if (ret == 200)
                {
                    JToken msg = o["msg"];
                    JObject body = JObject.Parse(msg.ToString());
                    JToken header = body["header"];
                    string desc = (string)header["desc"];
                    // These header fields are only logged, but if one is missing or not an integer
                    // the cast throws before any preview is stored.
                    int oprs = (int)header["oprs"];
                    int succ = (int)header["succ"];
                    int oprtime = (int)header["oprtime"];
                    int quota = (int)header["quota"];
                    int rquota = (int)header["rquota"];
                    int status = (int)header["status"];
                    CLLog.Error(string.Format("desc={0}\toprs={1}\tsucc={2}\toprtime={3}\tquota={4}\trquota={5}\tstatus={6}"
                        , desc, oprs, succ, oprtime, quota, rquota, status));

                    JArray failures = (JArray)header["failures"];

                    // The reply's body.data is an array of groups, and each group holds a
                    // previewInfos array of keyword/data pairs.
                    JArray data = (JArray)body["body"]["data"];
                    foreach (JToken item in data)
                    {
                        JArray previewInfos = (JArray)item["previewInfos"];
                        foreach (JToken previewInfo in previewInfos)
                        {
                            string kw = previewInfo["keyword"].ToString();
                            // Removes the two-character sequence backslash-n from the base64 text
                            // before it is decoded.
                            string data1 = previewInfo["data"].ToString().Replace("\\n", "");
                            string info = Unzip(data1);
                            // If a keyword appears more than once, the first preview is kept.
                            if (!previewDic.ContainsKey(kw))
                            {
                                previewDic.Add(kw, info);
                            }


                        }
                    }

                    foreach (JToken errorInfo in failures)
                    {

            
                        //code=4002&message=Field+error.&position=_sys.getPreviewRequest[salt!=keywords]&content=java.lang.RuntimeException: salt!=keywords"}}
                        int code = (int)errorInfo["code"];
                        string errMessage = (string)errorInfo["message"];
                        string position = (string)errorInfo["position"];
                        string content = (string)errorInfo["content"];
                        CLLog.Error(string.Format("preview:code={0}\tmessage={1}\tposition={2}\tcontent={3}", code, errMessage, position, content));
                        Failure_preview fp = new Failure_preview();
                        fp.Code = code;
                        fp.Content = content;
                        fp.Message = errMessage;
                        fp.Position = position;



                        // Uses the same classification as GetErrDic, so both routes produce
                        // failure maps with the same key scheme.
                        position = position.ToLower();
                        if (position.Contains("_sys.getpreviewrequest") && position.Contains("keywords"))
                        {
                            //_sys.getPreviewRequest[keywords[0]]

                            string strIndex = position.Substring(position.IndexOf("keywords") + "keywords".Length);
                            strIndex = strIndex.Trim('[', ']');
                            int index = Convert.ToInt32(strIndex);
                            // The index refers to keywordList, which must be in the order the
                            // keywords were sent in Request.
                            string kw = keywordList[index];
                            if (!errDic.ContainsKey(kw))
                            {
                                errDic.Add(kw, fp);
                            }
                        }
                        else if (position.Contains(FailerHeader_USER))
                        {
                            errDic.Add(FailerHeader_USER, fp);
                        }
                        else
                        {
                            if (!errDic.ContainsKey(fp.Position))
                                errDic.Add(fp.Position, fp);
                            string logMsg = "unrecognized error message code={0}\tcontent={1}\tmessage={2}\tposition={3}";
                            CLLog.Error(string.Format(logMsg, fp.Code, fp.Content, fp.Message, fp.Position));
                        }
                    }


                }
                else
                {
                    // Any ret other than 200 gives every keyword its own BaiduCloudError failure
                    // at position _sys. The raw reply is logged for diagnosis.
                    foreach (string kw in keywordList)
                    {
                        if (!errDic.ContainsKey(kw))
                        {
                            fail = new Failure_preview();
                            fail.Code = CustomCrawlCode.BaiduCloudError;
                            fail.Content = ErrorContainer.GetInstance().ServerException;
                            fail.Message = ErrorContainer.GetInstance().ServerException;
                            fail.Position = "_sys";
                            errDic.Add(kw, fail);
                        }
                    }
                    CLLog.Error(string.Format("strValue={0}", strValue));
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                CLLog.Error(strValue);
                return -1;
            }
            return ret;
        }
    }
}
