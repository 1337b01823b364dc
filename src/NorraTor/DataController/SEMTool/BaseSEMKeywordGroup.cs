/*
 * Assigns new search keywords to an existing account|plan|unit group by comparing their segmented
 * terms with a TF*IDF model built from the account's stored keywords. DoGroup first normalizes and
 * segments the incoming keywords through a remote word-split service. It then either reads a saved
 * model file or builds one from database rows of plan, unit and keyword names and saves it. Each
 * keyword is scored against every group with Sim, and the best group is appended to the bound list
 * with a confidence from DoConfidence. Building the model follows a fixed order: SegList, then
 * DoTF, then DoIDF from the TF features, then DoTFIDF combining both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using NorraTor.Entity;
using System.IO;
using NorraTor.Function;
using NorraTor.Common;
using System.Net;
using System.Web;
using NorraTor.RENTETIX;
using System.Windows.Forms;
using NorraTor.Controls;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// Holds no fields; all state passes through parameters and locals, so every DoGroup call
    /// rereads or rebuilds the model.
    /// </summary>
    public class BaseSEMKeywordGroup
    {
        public BaseSEMKeywordGroup() { }

        /// <summary>
        /// 生成一般性使命分组模型
        /// </summary>
        /// <param name="keywords">必须参数，与sv词无关的待匹配词</param>
        /// <param name="accName">账户名</param>
        /// <param name="data">数据绑定</param>
        public void DoGroup(List<string> keywords, string accName, bool isMultiAccount, BindingList<WordGroup> data, System.Windows.Forms.Label lblMsg, ref string msg)
        {
            //切词并规范化词
            Dictionary<string, string> dictWaiting = prepareWaiting(keywords);

            // prepareWaiting returns null only when normalization or segmentation throws; the
            // error is logged there, and msg carries the message back to the caller.
            if (null == dictWaiting)
            {
                msg = "待分组关键词词典不能为空";
                return;
            }

            // The model is cached per account name and mode. Once the file exists, later runs reuse it and
            // do not rebuild from the database, even if the stored keywords have changed.
            string modelFileName = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\GroupModel\\" + accName + (isMultiAccount ? "_multi" : "") + "_model.txt";
            // With isMultiAccount the file name gets a _multi suffix, so "acc1" gives
            // acc1_model.txt and acc1_multi_model.txt, stored apart under the GroupModel folder.
            if (File.Exists(modelFileName))
            {
                Dictionary<string, Dictionary<string, Dictionary<string, double>>> model = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>();
                try
                {
                    lblMsg.Text = "正在读取模型数据";
                    model = ReadModel(modelFileName);
                }
                catch (Exception exp)
                {
                    // On a read failure the method logs and returns, leaving msg as the caller
                    // passed it.
                    CLLog.Error("在读取模型数据的过程中出错!", exp);
                    return;
                }

                // ReadModel also returns null itself, after logging, when a line does not parse or
                // a feature repeats under one keyword.
                if (null == model)
                {
                    msg = "模型数据不能为空";
                    return;
                }
                lblMsg.Text = "正在给待分组关键词进行分组";
                doGroup(data, dictWaiting, model, isMultiAccount, 80, ref msg);
                model = null;
            }
            else
            {
                //准备分词
                lblMsg.Text = "正在读取样本词";
                // In multi-account mode the rows come from every account of the current user, and
                // accName only names the model file.
                DataTable dt = getDataByToDB(accName, isMultiAccount);
                if (dt == null || dt.Rows.Count == 0)
                {
                    msg = "未读取到该账户的数据！\r\n请到管理->账户树下载数据！";
                    return;
                }

                Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictTFIDF = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>();
                try
                {
                    lblMsg.Text = "正在计算模型数据";
                    dictTFIDF = PrepareTFIDF(dt);
                    dt = null;
                }
                catch (Exception exp)
                {
                    CLLog.Error("在计算模型数据的过程中出错!", exp);
                    return;
                }

                if (null == dictTFIDF)
                {
                    msg = "TF*IDF数据为空！";
                    return;
                }

                //保存模型
                lblMsg.Text = "正在保存模型";
                // SaveModel is outside any try block, so a write failure, such as a missing
                // GroupModel folder that FileStream does not create, propagates to the caller
                // before any grouping happens.
                SaveModel(dictTFIDF, modelFileName);

                lblMsg.Text = "正在给待分组关键词进行分组";
                doGroup(data, dictWaiting, dictTFIDF, isMultiAccount, 30, ref msg);
                dictTFIDF = null;
            }
            dictWaiting = null;
            msg = "关键词自动分组已完成";
        }

        /// <summary>
        /// For each waiting keyword, averages Sim over every stored keyword of each group, keeps
        /// the group with the highest average, and appends a WordGroup whose target account, plan
        /// and unit come from that group's key, with a confidence from DoConfidence.
        /// </summary>
        private bool doGroup(BindingList<WordGroup> data, Dictionary<string, string> dictWaiting, Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictTFIDF, bool isMultiAccount, int progress, ref string msg)
        {
            if (null == dictWaiting)
            {
                msg = "待分组词不能为空！";
                return false;
            }

            if (null == dictTFIDF)
            {
                msg = "模型数据不能为空！";
                return false;
            }

            int i = 0;
            foreach (KeyValuePair<string, string> pair in dictWaiting)
            {
                i++;
                //提取待分类词的特征项
                string[] B = pair.Value.Split(new char[] { ',' });

                //用带分类词的特征向量与模型数据中的各组特征向量比较相似度
                string resultKey = dictTFIDF.ElementAt(0).Key;
                // Only a strictly larger average replaces max, so ties keep the earlier group, and
                // a keyword sharing no feature with any group keeps the first model key.
                double max = 0;    //比较的相似度
                double confidence = 0;
                double[] posibility = new double[dictTFIDF.Count];
                int j = 0;
                foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, double>>> kp in dictTFIDF)
                {
                    string modelKey = kp.Key;
                    posibility[j] = 0;
                    foreach (KeyValuePair<string, Dictionary<string, double>> pair2 in kp.Value)
                    {
                        posibility[j] += Sim(B, pair2.Value);
                    }
                    // Example: a group whose stored keywords score 1.0, 0.5 and 0 averages 1.5 / 3
                    // = 0.5.
                    posibility[j] = posibility[j] / kp.Value.Count;
                    if (posibility[j] > max)
                    {
                        max = posibility[j];
                        resultKey = dictTFIDF.ElementAt(j).Key;
                    }
                    j++;
                    // A perfect average of 1 ends the scan early; posibility entries for groups
                    // not yet visited stay 0 and count as zero in DoConfidence.
                    if (max == 1)
                    {
                        break;
                    }
                }
                WordGroup wg = new WordGroup();
                wg.Keyword = pair.Key;
                // Group keys have the form account|plan|unit as built in PrepareTFIDF, so the
                // three parts are taken by position.
                wg.TargetAccount = resultKey.Split(new char[] { '|' })[0];
                wg.TargetPlan = resultKey.Split(new char[] { '|' })[1];
                wg.TargetUnit = resultKey.Split(new char[] { '|' })[2];
                // With no match at all, the account part still comes from the first model key,
                // while plan and unit get the not-found text.
                if (0 == max)
                {
                    wg.TargetPlan = "未找到！";
                    wg.TargetUnit = "未找到！";
                }
                // Sim can exceed 1 when a waiting keyword repeats a feature, since each repeat
                // adds its squared weight again; max is capped before it becomes the reference
                // value in DoConfidence.
                if (max > 1)
                {
                    max = 1;
                }
                confidence = DoConfidence(posibility, max);
                // The cast truncates, so 99.9 becomes 99.
                wg.TargetPos = (int)confidence;
                data.Add(wg);
            }
            return true;
        }

        /// <summary>
        /// Measures how far targetPos stands above the other group scores in three rounds with
        /// rising thresholds: the mean of positive scores, then the mean of scores at or above
        /// that, then the mean of scores at or above the second mean. Each round gives
        /// 100*(targetPos-mean)/mean, capped at 100.
        /// </summary>
        private double DoConfidence(double[] posibility, double targetPos)
        {
            //计算单层
            double single_sum = 0;
            double single_count = 0;
            for (int i = 0; i < posibility.Length; i++)
            {
                if (posibility[i] > 0)
                {
                    single_sum += posibility[i];
                    single_count++;
                }
            }
            double single_result = 0;
            if (single_sum == 0)
            {
                single_result = 0;
            }
            else if (single_sum == targetPos)
            {
                // When only the winner is positive, its sum equals targetPos and the round scores
                // 100; single_sum is then not averaged and stays equal to targetPos, which becomes
                // the next threshold.
                single_result = 100;
            }
            else
            {
                // Example: scores 0.6, 0.2, 0.1, 0 with targetPos 0.6 give mean 0.9 / 3 = 0.3 and
                // 100*(0.6-0.3)/0.3 = 100.
                single_sum = single_sum / single_count;
                single_result = single_sum == 0 ? 0 : 100 * (targetPos - single_sum) / single_sum;
                single_result = single_result > 100 ? 100 : single_result;
            }
            //计算二层
            double double_sum = 0;
            double double_count = 0;
            
            for (int i = 0; i < posibility.Length; i++)
            {
                // The threshold is the averaged single_sum; in the example only 0.6 reaches 0.3,
                // so double_sum equals targetPos and double_result is 100. If no score was
                // positive, single_sum is 0 and every entry passes.
                if (posibility[i] >= single_sum)
                {
                    double_sum += posibility[i];
                    double_count++;
                }
            }

            double double_result = 0;
            if (double_sum == 0)
            {
                double_result = 0;
            }
            else if (double_sum == targetPos)
            {
                double_result = 100;
            }
            else
            {
                double_sum = double_sum / double_count;
                double_result = double_sum == 0 ? 0 : 100 * (targetPos - double_sum) / double_sum;
                double_result = double_result > 100 ? 100 : double_result;
            }

            double three_sum = 0;
            double three_count = 0;
            for (int i = 0; i < posibility.Length; i++)
            {
                // The threshold is double_sum after the second round: either its mean or, in the
                // equal case, targetPos itself.
                if (posibility[i] >= double_sum)
                {
                    three_sum += posibility[i];
                    three_count++;
                }
            }
            double three_result = 0;
            if (three_sum == 0)
            {
                three_result = 0;
            }
            else if (targetPos == three_sum)
            {
                three_result = 100;
            }
            else
            {
                three_sum = three_sum / three_count;
                three_result = three_sum == 0 ? 0 : 100 * (targetPos - three_sum) / three_sum;
                three_result = three_result > 100 ? 100 : three_result;
            }

            double confidence = 0;
            // The first round that isolated a single score decides; in the 0.6, 0.2, 0.1, 0
            // example single_count is 3 and double_count is 1, so confidence is double_result,
            // 100.
            if (single_count == 1)
            {
                confidence = single_result;
            }
            else if (double_count == 1)
            {
                confidence = double_result;
            }
            else if (three_count == 1)
            {
                confidence = three_result;
            }
            else
            {
                // When no round isolates one score, entries at or above double_sum are averaged by
                // their gap below targetPos and blended as 100*(0.3*gap + 0.7*targetPos). Example:
                // scores 0.5, 0.5, 0.4 with targetPos 0.5 give double_sum 0.5, both 0.5 entries
                // kept, gap 0, confidence 100*0.35 = 35.
                List<double> li = new List<double>();
                for (int l = 0; l < posibility.Length; l++)
                {
                    if (posibility[l] >= double_sum)
                    {
                        li.Add(posibility[l]);
                    }
                }
                for (int l = 0; l < li.Count; l++)
                {
                    confidence += targetPos - li[l];
                }
                confidence /= li.Count;
                confidence = 100 * (0.3 * confidence + 0.7 * targetPos);
            }
            // An all-zero score list yields 0 by either route, because every round result and the
            // final blend are then 0.
            confidence = confidence > 100 ? 100 : confidence;
            return confidence;
        }

        /*
         * 获得模型中各组和待分类词的相似度
         */
        private double Sim(string[] B, Dictionary<string, double> A)
        {
            // Returns the square root of the share of A's squared weights that belong to features
            // found in B. Example: A = {x:0.3, y:0.4} with B = [x] gives sqrt(0.09/0.25) = 0.6,
            // and B = [x, y] gives 1. A feature listed twice in B counts twice, so the result can
            // pass 1.
            double result = 0;
            double numerator = 0;
            double denominatorA = 0;

            for (int i = 0; i < B.Length; i++)
            {
                if (A.ContainsKey(B[i]))
                {
                    numerator += A[B[i]] * A[B[i]];
                }
            }
            // No shared feature returns 0 before the denominator is summed.
            if (numerator == 0)
            {
                return result;
            }

            foreach (KeyValuePair<string, double> one in A)
            {
                denominatorA += one.Value * one.Value;
            }

            result = numerator * denominatorA == 0 ? 0 : System.Math.Sqrt(numerator / denominatorA);
            return result;
        }

        private DataTable getDataByToDB(string accName, bool isMultiAccount)
        {
          
            // Column layout matches what PrepareTFIDF reads: account name, plan name (des1), unit
            // name (des2) and keyword text (des3).
            DataTable dt = new DataTable();
            try
            {
                dt.Columns.Add("accName");
                dt.Columns.Add("des1");
                dt.Columns.Add("des2");
                dt.Columns.Add("des3");
                if (isMultiAccount)
                {
                    foreach (ZallaBexInfo account in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                    {
                        getData(dt, account.Accname);
                    }
                }
                else
                {
                    getData(dt, accName);
                }
                return dt;
            }
            catch (Exception exp)
            {
                // Any exception discards rows already collected and returns null, which DoGroup
                // reports as missing account data.
                CLLog.Error("读取样本词的过程中出错！", exp);
                return null;
            }
        }

        /// <summary>
        /// Appends one row per keyword of the account. The plan id (src1) and unit id (src2) are
        /// translated into names through two lookup dictionaries built first; an id without a name
        /// leaves its cell unset, which reads back as an empty string.
        /// </summary>
        private void getData(DataTable dt, string accName)
        {
            Dictionary<string, string> di = new Dictionary<string, string>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string src1 = string.Empty;
            string src2 = string.Empty;
            string key = string.Empty;
            string val = string.Empty;
            string val1 = string.Empty;
            string val2 = string.Empty;
            int accID = AGAPICache.GetAccID(accName);
            int mediaId = AGAPICache.GetMediaIDByAccid(accID);
            //1.获取所有计划ID对应的名称
            DataTable dtPlansDES1DATA = AccTreeData.DBToPlanIDAndName(mediaId, accName);
            if (dtPlansDES1DATA != null)
            {
                foreach (DataRow r in dtPlansDES1DATA.Rows)
                {
                    src1 = r["src1"].ToString();
                    val1 = r["des1"].ToString();
                    // For a repeated id only the first name seen is kept.
                    if (!di.ContainsKey(src1))
                        di.Add(src1, val1);
                }
            }
            //2.获取所有单元ID对应的名称
            DataTable dtunitsDES2Data = AccTreeData.DBToUnitIDAndNameByAccount(mediaId, accName);
            if (dtunitsDES2Data != null)
            {
                foreach (DataRow r in dtunitsDES2Data.Rows)
                {
                    src2 = r["src2"].ToString();
                    val2 = r["des2"].ToString();
                    if (!dic.ContainsKey(src2))
                        dic.Add(src2, val2);
                }
            }
            //3.获取所有关键词ID 计划ID 单元ID
            DataTable dtKWDES123PDATA = AccTreeData.DBToKeywordNameByAccount(mediaId, accName);
            if (dtKWDES123PDATA != null)
            {
                foreach (DataRow r in dtKWDES123PDATA.Rows)
                {
                    src1 = r["src1"].ToString();
                    src2 = r["src2"].ToString();
                    DataRow rNew = dt.NewRow();
                    rNew["accName"] = accName;
                    if (di.ContainsKey(src1))
                    {
                        rNew["des1"] = di[src1];
                    }
                    if (dic.ContainsKey(src2))
                    {
                        rNew["des2"] = dic[src2];
                    }
                    rNew["des3"] = r["des3"].ToString();
                    dt.Rows.Add(rNew);
                }
            }
            di = null;
            dic = null;
            dtPlansDES1DATA = null;
            dtunitsDES2Data = null;
            dtKWDES123PDATA = null;
        }

        /// <summary>
        /// Normalizes each line with Check in place, so the caller's list is changed, then segments
        /// the lines; any exception is logged and becomes null.
        /// </summary>
        private Dictionary<string, string> prepareWaiting(List<string> lines)
        {
            Dictionary<string, string> dictRes = new Dictionary<string, string>();
            try
            {
                for (int i = 0; i < lines.Count; i++)
                {
                    lines[i] = Check(lines[i]);
                }
                dictRes = SegList(lines);
                return dictRes;
            }
            catch (Exception exp)
            {
                CLLog.Error("在给待分组关键词切词的过程中出错！", exp);
                return null;
            }
        }

        private Dictionary<string, string> SegList(List<string> lines)
        {
            Dictionary<string, string> dictRes = new Dictionary<string, string>();
            try
            {
                int block = 100;// 每次分100个一起请求
                int length = 1000; //每次分词请求最大字符数为1000
                int i = 0;
                for (i = 0; i < lines.Count - block - 1; i++)
                {
                    string wordAll = lines[i];
                    for (int j = 1; j < block; )
                    {
                        // The next line is added only while the joined text, tabs aside, stays
                        // below 1000 characters; a longer line ends the batch early.
                        if (wordAll.ToString().Length < length - lines[i + 1].Length)
                        {
                            wordAll = wordAll + '\t' + lines[++i];
                            j++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    // The reply is split on tabs and matched to the inputs by position, so it must
                    // hold one tab-separated entry per input line, in order.
                    string wordAllSegged = SegWord(wordAll);
                    string[] wordAllArray = wordAll.Split('\t');
                    string[] wordAllSeggedArray = wordAllSegged.Split('\t');
                    for (int j = 0; j < wordAllArray.Length; j++)
                    {
                        // Leading and trailing commas are stripped so that a later Split(',')
                        // yields no empty feature at either end.
                        if (wordAllSeggedArray[j].StartsWith(","))
                        {
                            wordAllSeggedArray[j] = wordAllSeggedArray[j].Substring(1, wordAllSeggedArray[j].Length - 1);
                        }
                        if (wordAllSeggedArray[j].EndsWith(","))
                        {
                            wordAllSeggedArray[j] = wordAllSeggedArray[j].Substring(0, wordAllSeggedArray[j].Length - 1);
                        }
                        if (!dictRes.ContainsKey(wordAllArray[j]))
                        {
                            dictRes.Add(wordAllArray[j], wordAllSeggedArray[j]);
                        }
                    }
                }

                // Once 101 or fewer lines remain, batches shrink to at most 10 lines while more
                // than 11 lines are left.
                for (; i < lines.Count - block / 10 - 1; i++)
                {
                    string wordAll = lines[i];
                    for (int j = 1; j < block / 10; )
                    {
                        if (wordAll.ToString().Length < length - lines[i + 1].Length)
                        {
                            wordAll = wordAll + '\t' + lines[++i];
                            j++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    string wordAllSegged = SegWord(wordAll);
                    string[] wordAllArray = wordAll.Split('\t');
                    string[] wordAllSeggedArray = wordAllSegged.Split('\t');
                    for (int j = 0; j < wordAllArray.Length; j++)
                    {
                        if (wordAllSeggedArray[j].StartsWith(","))
                        {
                            wordAllSeggedArray[j] = wordAllSeggedArray[j].Substring(1, wordAllSeggedArray[j].Length - 1);
                        }
                        if (wordAllSeggedArray[j].EndsWith(","))
                        {
                            wordAllSeggedArray[j] = wordAllSeggedArray[j].Substring(0, wordAllSeggedArray[j].Length - 1);
                        }
                        if (!dictRes.ContainsKey(wordAllArray[j]))
                        {
                            dictRes.Add(wordAllArray[j], wordAllSeggedArray[j]);
                        }
                    }
                }
                // The last lines are sent one at a time, and their results are stored as returned,
                // without the comma trimming.
                while (i < lines.Count)
                {
                    string key = lines[i++];
                    string value = SegWord(key);
                    if (!dictRes.ContainsKey(key))
                    {
                        dictRes.Add(key, value);
                    }
                }
                return dictRes;
            }
            catch (Exception exp)
            {
                CLLog.Error("在准备待分组词的过程中出错.", exp);
                return null;
            }
        }

        /// <summary>
        /// Posts the text as a url-encoded form field named keyword, with type=1, to the configured
        /// word-split server and returns the whole response body decoded as UTF-8; callers split it
        /// on tabs and commas. Network and HTTP errors surface as exceptions.
        /// </summary>
        private string SegWord(string text)
        {
            string html;
            Encoding encoding = Encoding.GetEncoding("utf-8");
            int segType = 1;
            string source = "keyword=" + HttpUtility.UrlEncode(text, encoding) + "&submit=OK&type=" + segType + "";
            // After UrlEncode the form body is plain ASCII, so its ASCII bytes give the exact
            // content length.
            byte[] sourceBytes = Encoding.ASCII.GetBytes(source);
            HttpWebRequest request = WebRequest.Create(Properties.Settings.Default.WordSplitServerURL + "/baidusplit") as HttpWebRequest;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf8";
            request.ContentLength = sourceBytes.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(sourceBytes, 0, sourceBytes.Length);
            }
            using (WebResponse response = request.GetResponse())
            {
                Stream resstream = response.GetResponseStream();
                StreamReader read = new StreamReader(resstream, encoding);
                html = read.ReadToEnd();
                resstream.Close();
                read.Close();
            }
            return html;
        }

        #region TFIDF
        /// <summary>
        /// Builds the model in a fixed order: one segmentation call for all rows, a per-group term
        /// table, then TF, IDF and TF*IDF. A failure in any step is logged and yields null.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, double>>> PrepareTFIDF(DataTable dt)
        {
            //Dictionary<Account|Plan|Unit, List<keyword>>
            Dictionary<string, List<string>> dicTotal = new Dictionary<string, List<string>>();
            //Dictionary<Account|Plan|Unit, Dictionary<keyword,Feature>>  
            Dictionary<string, Dictionary<string, string>> dictTerm = new Dictionary<string, Dictionary<string, string>>();
            //Tne final result
            //Dictionary<Account|Plan|Unit, Dictionary<String,Dictionary<Feature,TF*IDF>>/>
            Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictTFIDF = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>();
            //Dictionary<Account|Plan|Unit,Dictionary<Feature,TF>>
            Dictionary<string, Dictionary<string, double>> dictTF = new Dictionary<string, Dictionary<string, double>>();
            //Dictionary<Feature,IDF>
            Dictionary<string, double> IDF = new Dictionary<string, double>();
            //一起分词
            List<string> lis = new List<string>();
            //分词结果
            Dictionary<string, string> dictSeg = new Dictionary<string, string>();
            try
            {
                if (dt == null)
                {
                    return null;
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    String str = Check(row["des3"].ToString());
                    lis.Add(str);
                    // Rows with the same account, plan and unit names form one group; a missing
                    // plan or unit name leaves an empty part, as in "acc||unit".
                    String key = row["accName"].ToString() + "|" + row["des1"].ToString() + "|" + row["des2"].ToString();
                    if (dicTotal.ContainsKey(key))
                    {
                        dicTotal[key].Add(str);
                    }
                    else
                    {
                        List<string> keywords = new List<string>();
                        keywords.Add(str);
                        dicTotal.Add(key, keywords);
                    }
                }

                //切词
                dictSeg = SegList(lis);
                // dictSeg[key] throws if a keyword is missing from the segmentation result, and
                // the outer catch turns that into null. A keyword repeated within a group is kept
                // once.
                foreach (KeyValuePair<string, List<string>> pair in dicTotal)
                {
                    Dictionary<string, string> tmp = new Dictionary<string, string>();
                    for (int i = 0; i < pair.Value.Count; i++)
                    {
                        string key = pair.Value[i];
                        if (!tmp.ContainsKey(key))
                        {
                            tmp.Add(key, dictSeg[key]);
                        }
                    }
                    if (!dictTerm.ContainsKey(pair.Key))
                    {
                        dictTerm.Add(pair.Key, tmp);
                    }
                }

                //计算TF
                try
                {
                    dictTF = DoTF(dictTerm);
                }
                catch (Exception exp)
                {
                    CLLog.Error("在计算模型数据(TF)的过程中出错!", exp);
                    return null;
                }

                if (null == dictTF)
                {
                    return null;
                }

                //计算IDF
                try
                {
                    IDF = DoIDF(dictTF);
                }
                catch (Exception exp)
                {
                    CLLog.Error("在计算模型数据(IDF)的过程中出错!", exp);
                    return null;
                }

                if (null == IDF)
                {
                    return null;
                }


                //计算TF*IDF
                try
                {
                    dictTFIDF = DoTFIDF(dictTF, IDF, dictTerm);
                }
                catch (Exception exp)
                {
                    CLLog.Error("在计算模型数据(TF*IDF)的过程中出错!", exp);
                    return null;
                }
                // DoTFIDF returns null only after an exception, in which case this message box is
                // shown.
                if (null == dictTFIDF)
                {
                    CLLog.Debug("所选账户中没有任何数据，TF*IDF数据为空！");
                    InfoBox.Show("所选账户中没有任何数据！","提示信息");
                    return null;
                }

                return dictTFIDF;
            }
            catch (Exception exp)
            {
                CLLog.Error("在计算模型数据的过程中出错!", exp);
                return null;
            }
        }

        /// <summary>
        /// Encodes the word as GB2312 and walks its bytes. Bytes up to 128 are single characters,
        /// and any higher byte starts a two-byte pair. A pair whose first byte is outside 176–247
        /// or second byte outside 160–254 is overwritten with two spaces before decoding back.
        /// </summary>
        private string Check(String word)
        {
            byte[] b = Encoding.GetEncoding("GB2312").GetBytes(word);
            // Strings of zero or one byte are returned unchanged.
            if (!(b.Length > 1))
                return word;
            int asc;
            int i = 0;
            while (i < b.Length)
            {
                asc = b[i];
                if (asc <= 128)
                {
                    i++;
                    continue;
                }

                byte bif = b[i++], bel = b[i++];
                if (bif < 176 || bif > 247 || bel < 160 || bel > 254)
                {
                    b[i - 1] = Encoding.GetEncoding("GB2312").GetBytes(" ")[0];
                    b[i - 2] = Encoding.GetEncoding("GB2312").GetBytes(" ")[0];
                }
            }
            word = System.Text.Encoding.GetEncoding("gb2312").GetString(b);
            return word;
        }

        /*
         * 计算每个账户的tfidf
         */
        private Dictionary<string, Dictionary<string, Dictionary<string, double>>> DoTFIDF(Dictionary<string, Dictionary<string, double>> dictTF, Dictionary<string, double> dictIDF, Dictionary<string, Dictionary<string, string>> dictTerm)
        {
            // For each group and stored keyword, weights each distinct feature by the group's TF
            // times the feature's IDF; TF 1/3 and IDF 0.93 give about 0.31. The lookups match
            // because DoTF and DoIDF took their features from the same term table.
            Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictResults = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>();

            try
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> pair in dictTerm)
                {
                    Dictionary<string, Dictionary<string, double>> dictFinal = new Dictionary<string, Dictionary<string, double>>();
                    foreach (KeyValuePair<string, string> pair2 in pair.Value)
                    {
                        Dictionary<string, double> di = new Dictionary<string, double>();
                        string[] p = pair2.Value.Split(new char[] { ',' });
                        for (int i = 0; i < p.Length; i++)
                        {
                            if (!di.ContainsKey(p[i]))
                            {
                                double TFIDF = dictTF[pair.Key][p[i]] * dictIDF[p[i]];
                                di.Add(p[i], TFIDF);
                            }
                        }
                        dictFinal.Add(pair2.Key, di);
                    }
                    dictResults.Add(pair.Key, dictFinal);
                }
                return dictResults;
            }
            catch (Exception exp)
            {
                CLLog.Error("在计算模型数据的过程中出错！", exp);
                return null;
            }
        }

        /**IDF = Log((所有分组数量)/(包括该特征的分组数量)) + 0.01
         */
        private Dictionary<string, double> DoIDF(Dictionary<string, Dictionary<string, double>> dictTF)
        {
            // li collects the features of every group with repeats; the ContainsKey check below
            // computes each feature only once.
            Dictionary<string, double> result = new Dictionary<string, double>();
            //存储所有特征词
            List<string> li = new List<string>();
            KeyValuePair<string, Dictionary<string, double>> pair;
            try
            {
                //求所有特征词
                foreach (KeyValuePair<string, Dictionary<string, double>> item in dictTF)
                {
                    pair = item;
                    foreach (KeyValuePair<string, double> wordTF in pair.Value)
                    {
                        li.Add(wordTF.Key);
                    }
                }
            }
            catch (Exception exp)
            {
                CLLog.Error("在提取特征项的过程中出错！", exp);
                return null;
            }
            try
            {
                //遍历所有的特征向量得到出现特征项 i 的文档的数目 j
                for (int i = 0; i < li.Count; i++)
                {
                    if (!result.ContainsKey(li[i]))
                    {
                        int j = 0;
                        foreach (KeyValuePair<string, Dictionary<string, double>> item in dictTF)
                        {
                            pair = item;
                            if (pair.Value.ContainsKey(li[i]))
                            {
                                j++;
                            }
                        }
                        // dictTF.Count is cast before the division, so the quotient keeps its
                        // fraction: 5 groups with 2 containing the feature
                        // gives Log(2.5) + 0.01, about 0.93. When every group contains the feature
                        // the value is Log(1) + 0.01 = 0.01. j is at least 1 here because every
                        // feature in li was taken from dictTF.
                        double a = Math.Log((double)dictTF.Count / j) + 0.01;
                        result.Add(li[i], a);
                    }
                }
                return result;
            }
            catch (Exception exp)
            {
                CLLog.Error("在计算模型数据(IDF)的过程中出错！", exp);
                return null;
            }
        }

        /**
         * TF = 1 / 该分组下不同特征项的数量
         * return //Dictionary<Account|Plan|Unit, Dictionary<Feature,TF>>/>     
         */
        private Dictionary<string, Dictionary<string, double>> DoTF(Dictionary<string, Dictionary<string, string>> dictTerm)
        {
            // Gives every distinct feature of a group the same TF, one over the number of distinct
            // features in that group. Keywords segmented as "a,b" and "b,c" give three features,
            // each 1/3; a feature repeated across keywords does not raise its value.
            Dictionary<string, Dictionary<string, double>> dictTF = new Dictionary<string, Dictionary<string, double>>();
            try
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> pair in dictTerm)
                {
                    string key = pair.Key;
                    Dictionary<string, string> dictValue = pair.Value;
                    List<string> li = new List<string>();
                    Dictionary<string, double> dictFeature = new Dictionary<string, double>();
                    foreach (KeyValuePair<string, string> p in dictValue)
                    {
                        string k = p.Key;//word
                        string v = p.Value;//terms
                        string[] values = v.Split(new char[] { ',' });
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (!li.Contains(values[i]))
                            {
                                li.Add(values[i]);
                            }
                        }
                    }

                    for (int i = 0; i < li.Count; i++)
                    {
                        dictFeature.Add(li[i], 1.0 / li.Count);//1.0/PN

                    }
                    dictTF.Add(key, dictFeature);

                }
                return dictTF;
            }
            catch (Exception exp)
            {
                CLLog.Error("在计算模型数据(IDF)的过程中出错！", exp);
                return null;
            }
        }

        /*
         * 将训练完后的模型数据保存为txt格式，中间用\t 隔开， 格式为
         * 账户 | 计划 | 单元 \t 关键词 \t 特征项 \t TF*IDF
         */
        private void SaveModel(Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictTFIDF, string modelFileName)
        {
            // FileMode.Create overwrites an existing model. The UTF-16 ("Unicode") writer starts
            // on an empty stream and writes a byte order mark, which lets ReadModel's StreamReader
            // detect the encoding.
            FileStream fs = new FileStream(modelFileName, FileMode.Create);

            StreamWriter streamWriteF = new StreamWriter(fs, Encoding.GetEncoding("Unicode"));
            // A header line, which ReadModel skips, comes before one line per group, keyword and
            // feature.
            streamWriteF.WriteLine("单元\t关键词\t特征项\tTF*IDF");
            foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, double>>> pair1 in dictTFIDF)
            {
                foreach (KeyValuePair<string, Dictionary<string, double>> pair2 in pair1.Value)
                {
                    foreach (KeyValuePair<string, double> pair3 in pair2.Value)
                    {
                        // Numbers are written in the current culture's format, the same culture
                        // double.Parse uses when the file is read back.
                        streamWriteF.WriteLine("{0}\t{1}\t{2}\t{3}", pair1.Key, pair2.Key, pair3.Key, pair3.Value);
                        streamWriteF.Flush();
                    }
                }
            }
            streamWriteF.Close();

        }

        /*
         * 将模型文件中的模型数据读出处理
         * 返回Dictionary<Account|Plan|Unit, Dictionary<Keyword, Dictionary<Feature, double>>/>
         * line格式为
         * 账户 | 计划 | 单元 \t 关键词 \t 特征项 \t TF*IDF
         */
        private Dictionary<string, Dictionary<string, Dictionary<string, double>>> ReadModel(string modelFileName)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, double>>> result = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>();
            // The reader detects the UTF-16 byte order mark that SaveModel writes, so the Default
            // encoding only applies to a file without one.
            StreamReader readFile = new StreamReader(modelFileName, System.Text.Encoding.Default);
            //使用数据防止重复读取文件
            List<string> li = new List<string>();
            try
            {
                // The first line is the header and is discarded.
                string line = readFile.ReadLine();
                while ((line = readFile.ReadLine()) != null)
                {
                    li.Add(line);
                }
                for (int i = 0; i < li.Count; i++)
                {
                    string[] arrs = li[i].Split(new char[] { '\t' });
                    // Lines with fewer than four tab fields are skipped; extra fields are ignored.
                    if (arrs.Length < 4)
                    {
                        continue;
                    }
                    string account_plan_unit = arrs[0];
                    string keyword = arrs[1];
                    string feature = arrs[2];
                    double tf_idf = double.Parse(arrs[3]);
                    if (!result.ContainsKey(account_plan_unit))
                    {                        
                        Dictionary<string, Dictionary<string, double>> di = new Dictionary<string, Dictionary<string, double>>();
                        Dictionary<string, double> d = new Dictionary<string, double>();
                        d.Add(feature, tf_idf);
                        di.Add(keyword, d);
                        result.Add(account_plan_unit, di);
                    }
                    else
                    {
                        if (!result[account_plan_unit].ContainsKey(keyword))
                        {
                            Dictionary<string, double> d = new Dictionary<string, double>();
                            d.Add(feature, tf_idf);
                            result[account_plan_unit].Add(keyword, d);
                        }
                        else
                        {
                            // A feature repeated under one keyword makes Add throw, and the whole
                            // read returns null through the catch.
                            result[account_plan_unit][keyword].Add(feature, tf_idf);
                        }
                    }
                }
                return result;
            }
            catch (Exception exp)
            {
                CLLog.Error("在读取模型数据的过程中出错.", exp);
                return null;
            }
        }

        #endregion
    }
}
