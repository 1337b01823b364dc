/*
 * Wraps a remote word-segmentation web service and turns its replies into Entity types. Each
 * public method asks GetInstance for a newly configured proxy, calls one service operation, and
 * hands the reply to a private trans* helper that copies it field by field. Every exception is
 * logged through CLLog and becomes a null return, so callers must test for null.
 * GetKeywordsByModeOrderLimit is the only method that returns an empty list, which it does when
 * the service sends back nothing. No proxy is kept between calls, and each one carries the current
 * user's credentials in its SOAP header.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.DDL
{
    internal class WordSegmentationServiceDataSource
    {
        /// <summary>
        /// Only words[0] is sent to the service. A null or empty words array throws, and the catch
        /// turns that into a null return.
        /// </summary>
        public List<Entity.BaiduSearchKeyword> GetKeywordsByModeOrderLimit(string[] words, int mode, int limit, int orderby)
        {
            try
            {
                // If GetInstance returns null because the URL is empty or setup failed, setting
                // Timeout throws, and the method ends in the catch and returns null.
                var service = GetInstance();
                // The timeout must be set on every call because GetInstance builds a new proxy
                // each time. 120 * 1000 gives 120000.
                service.Timeout = 120 * 1000;
                var bbb = service.GetSolrZipKeywordsByModeOrderLimit(words[0], mode, limit, orderby);
                if (bbb != null)
                {
                    // The service returns a packed payload, and UnzipResult must produce a List of
                    // the service's BaiduSearchKeyword, or the cast throws and the method returns
                    // null.
                    var ccc = (List<MongoDBWebService.BaiduSearchKeyword>)Function.CLFunction.UnzipResult(bbb);
                    return transBaiduSearchKeywordData(ccc);
                }
                else return new List<Entity.BaiduSearchKeyword>();
            }
            catch (Exception ex)
            {
                Function.CLLog.Error("执行GetKeywordsByModeOrderLimit()时发生错误！", ex);
            }
            return null;
        }

        private List<Entity.BaiduSearchKeyword> transBaiduSearchKeywordData(List<MongoDBWebService.BaiduSearchKeyword> listSEkr)
        {
            try
            {
                var tempList = new List<Entity.BaiduSearchKeyword>();
                // A null list gives an empty result, not null. Only an exception makes this return
                // null.
                if (listSEkr != null)
                {
                    // Output keeps the input order and copies the same ten fields from each item.
                    for (int i = 0; i < listSEkr.Count; i++)
                    {
                        var data = new Entity.BaiduSearchKeyword();
                        data.Charge = listSEkr[i].charge;
                        data.Click = listSEkr[i].click;
                        data.DateLine = listSEkr[i].dateline;
                        data.EPV = listSEkr[i].epv;
                        data.Hour = listSEkr[i].hour;
                        data.IMP = listSEkr[i].imp;
                        data.PV = listSEkr[i].pv;
                        data.Query = listSEkr[i].query;
                        data.RawQuery = listSEkr[i].rawQuery;
                        data.Words = listSEkr[i].words;
                        tempList.Add(data);
                    }
                }
                return tempList;
            }
            catch (Exception ex)
            {
                Function.CLLog.Error("执行transBaiduSearchKeywordData()时发生错误！", ex);
            }
            return null;
        }

        public Entity.AGSegmention[] GetTokenizedWordByMode(string keyword, int mode, bool singelword, string[] wordtype)
        {
            try
            {
                var service = GetInstance();
                service.Timeout = 120 * 1000;

                // A null reply from the service passes through the converter and comes back to the
                // caller as null.
                var tokenizedWordList = service.GetTokenizedWordByMode(keyword, mode, singelword, wordtype);
                return transTokenizedWordByModeData(tokenizedWordList);
            }
            catch (Exception ex)
            {
                Function.CLLog.Error("执行GetTokenizedWordByMode()时发生错误！", ex);
            }
            return null;
        }

        
        private Entity.AGSegmention[] transTokenizedWordByModeData(Wordsegmentationservice.Segmention[] tokenizedWordList)
        {
            try
            {
                // Null input skips the copy and falls through to the final return null. An empty
                // array gives an empty array.
                if (tokenizedWordList != null)
                {
                    // The result has the same length as the input, so index i here matches index i
                    // in the service reply.
                    var tempList = new Entity.AGSegmention[tokenizedWordList.Length];
                    for (int i = 0; i < tokenizedWordList.Length; i++)
                    {
                        var data = new Entity.AGSegmention();
                        data.KeyWord = tokenizedWordList[i].keyword;
                        data.WordType = tokenizedWordList[i].wordtype;
                        tempList[i] = data;
                    }
                    return tempList;
                }
            }
            catch (Exception ex)
            {
                Function.CLLog.Error("执行transTokenizedWordByModeData()时发生错误！", ex);
            }
            return null;
        }

        public Entity.AGSegmention[][] GetTokenizedWordsByMode(string[] keyword, int mode, bool singelword, string[] wordtype)
        {
            try
            {
                var service = GetInstance();
                service.Timeout = 120 * 1000;

                // The service gets the whole keyword array and returns one row of segments per
                // keyword.
                var tokenizedWordsList = service.GetTokenizedWordsByMode(keyword, mode, singelword, wordtype);
                return transTokenizedWordsByModeData(tokenizedWordsList);
            }
            catch (Exception ex)
            {
                Function.CLLog.Error("执行GetTokenizedWordsByMode()时发生错误！", ex);
            }
            return null;
        }

        private Entity.AGSegmention[][] transTokenizedWordsByModeData(Wordsegmentationservice.Segmention[][] tokenizedWordsList)
        {
            try
            {
                if (tokenizedWordsList != null)
                {
                    var tempList = new Entity.AGSegmention[tokenizedWordsList.Length][];
                    for (int i = 0; i < tokenizedWordsList.Length; i++)
                    {
                        // A null inner row is left null in the output, so the outer index still
                        // lines up with the input keywords. For example, rows [a, null, b] give
                        // [A, null, B].
                        if (tokenizedWordsList[i] != null)
                        {
                            var wordSegments = new Entity.AGSegmention[tokenizedWordsList[i].Length];
                            for (int j = 0; j < tokenizedWordsList[i].Length; j++)
                            {
                                var data = new Entity.AGSegmention();
                                data.KeyWord = tokenizedWordsList[i][j].keyword;
                                data.WordType = tokenizedWordsList[i][j].wordtype;
                                wordSegments[j] = data;
                            }
                            tempList[i] = wordSegments;
                        }
                    }
                    return tempList;
                }
            }
            catch (Exception ex)
            {
                Function.CLLog.Error("执行transTokenizedWordsByModeData()时发生错误！", ex);
            }
            return null;
        }

        private NorraTor.DDL.Wordsegmentationservice.WordsegmentationWebservice GetInstance()
        {
            Wordsegmentationservice.WordsegmentationWebservice mongoWebService = null;
            try
            {                
                // The AppSettings indexer returns null for a missing key, so ToString throws. The
                // catch logs the error and the method returns null, just as it does for an empty
                // value.
                string url = System.Configuration.ConfigurationSettings.AppSettings["WordsegmentationWebserviceAddr"].ToString();
                if (!string.IsNullOrEmpty(url))
                {
                    mongoWebService = new Wordsegmentationservice.WordsegmentationWebservice();
                    mongoWebService.Url = url;
                    NorraTor.DDL.Wordsegmentationservice.MySoapHeader mySoapHeader = new NorraTor.DDL.Wordsegmentationservice.MySoapHeader();
                    // The helper singleton is read three times to fill userName, productId and
                    // token from the same AuthHeader. If Account or AuthHeader is null, the
                    // exception is caught and null is returned.
                    mySoapHeader.userName = Common.UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    mySoapHeader.productId = Common.UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    mySoapHeader.token = Common.UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    mongoWebService.MySoapHeaderValue = mySoapHeader;
                }
                else
                    Function.CLLog.Info("WordsegmentationWebservice URL is null.");
            }
            catch (System.Exception ex) { Function.CLLog.Error(ex.Message, ex); }
            // The method returns null when the URL is missing or empty, or when any setup step
            // throws.
            return mongoWebService;
        }
    }
}
