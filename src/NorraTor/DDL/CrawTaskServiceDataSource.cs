/*
 * Turns keyword requests into calls on the remote crawl SOAP proxy and turns its XML answers into
 * ParserResult objects. Each public call builds a fresh proxy, so instances hold no state between
 * calls. GetCrawlResultId submits a batch and returns the ids the service gives back; those ids
 * are then passed to GetCrawlResultByIds, which fetches the stored results and runs each through
 * ParseXml. Failures in the batch methods are logged and yield null or a partly filled dictionary
 * rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Entity;
using System.Xml;
using NorraTor.Entity.Parser;
using NorraTor.Function;


namespace NorraTor.DDL
{
    class CrawTaskServiceDataSource
    {
        /// <summary>
        /// Returns an empty string without contacting the service when the request is null;
        /// otherwise the raw XML from the service is returned unparsed.
        /// </summary>
        public string GetCrawlResult(KeywordRequest keywordRequest)
        {
            string resultxml = string.Empty;
            CrawTaskService.CrawTaskService cs = new CrawTaskService.CrawTaskService();
            CrawTaskService.KeywordRequest kr = tranToCrawTaskServiceKeywordRequest(keywordRequest);
            if (null != kr)
            {
                // The second argument is passed as the fixed value 1.
                resultxml = cs.GetCrawlResult(kr, 1);
            }
            return resultxml;
        }

        public List<string> GetCrawlResultId(List<KeywordRequest> keywordRequestList)
        {
            try
            {
                CrawTaskService.CrawTaskService cs = new CrawTaskService.CrawTaskService();
                // A null or empty list skips the call entirely and falls through to return null.
                if (null != keywordRequestList && keywordRequestList.Count > 0)
                {
                   
                    CrawTaskService.KeywordRequest[] kra = new CrawTaskService.KeywordRequest[keywordRequestList.Count];
                    List<NameValuePair> ROrderList = new List<NameValuePair>();
                    for (var i=0;i<keywordRequestList.Count;i++)
                    {
                        CrawTaskService.KeywordRequest kr = tranToCrawTaskServiceKeywordRequest(keywordRequestList[i]);
                        // A null entry in the input list stays null in the array, since the
                        // converter maps null to null.
                        kra[ i]= kr;
                    }
                    // The ids come back in whatever order the service returns them; nothing here
                    // links an id to its request.
                    string[] result = cs.GetCrawlResultId(kra, 1);
                    if (null != result && result.Length > 0)
                    {
                        return result.ToList();
                    }
                    else
                    {
                        Function.CLLog.Debug("没有返回任何结果");
                    }
                }
            }
            catch (Exception es)
            {
                Function.CLLog.Error("GetCrawlResultId()失败……：", es);
            }
            // Null is returned for empty input, an empty or null reply, or any exception.
            return null;
        }
        /// <summary>
        /// The list is only read, never reassigned. For ids ["a","b"] and a reply ordered b then a,
        /// the dictionary gets keys b then a; ids with no reply get no entry.
        /// </summary>
        public Dictionary<string, ParserResult> GetCrawlResultByIds(ref List<string> result)
        {
            Dictionary<string, ParserResult> parserResult = new Dictionary<string, ParserResult>();
            try
            {
                // A null list returns null, unlike an empty reply, which returns an empty
                // dictionary.
                if (result == null)
                    return null;
                CrawTaskService.CrawTaskService cs = new CrawTaskService.CrawTaskService();
                CrawTaskService.KeywordResult[] keyResults = cs.GetCrawlResultByIds(result.ToArray());
                if (null != keyResults && keyResults.Length > 0)
                {
                    foreach (CrawTaskService.KeywordResult kr in keyResults)
                    {
                        // Each reply is matched against every id; a duplicate id is parsed again
                        // but only its first entry is kept.
                        for (int i = 0; i < result.Count; i++)
                        {
                            if (kr.Id == result[i])
                            {
                                // A parse failure throws out to the catch below, so entries added
                                // before it are still returned.
                                ParserResult pr = ParseXml(kr.Result);
                                if (!parserResult.ContainsKey(result[i]))
                                {
                                    parserResult.Add(result[i], pr);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception es)
            {
                // The exception is logged and swallowed.
                Function.CLLog.Error("GetCrawlResultByIds()失败……：", es);
            }
            return parserResult;
        }
        /// <summary>
        /// 转换成CrawTaskService远程服务中的KeywordRequest
        /// </summary>
        private CrawTaskService.KeywordRequest tranToCrawTaskServiceKeywordRequest(KeywordRequest keywordRequest)
        {
            // Copies the four request fields one to one; null input gives null, which callers use
            // to skip or leave a gap.
            CrawTaskService.KeywordRequest kr = null;
            if (null != keywordRequest)
            {
                kr = new CrawTaskService.KeywordRequest();
                kr.Agent = keywordRequest.Agent;
                kr.KwName = keywordRequest.KwName;
                kr.PageNo = keywordRequest.PageNo;
                kr.SeType = keywordRequest.SeType;
            }
            return kr;
        }
        /// <summary>
        /// 解析XML到对象
        /// </summary>
        public ParserResult ParseXml(string xmlStr)
        {
            ParserResult pr = new ParserResult();
            XmlDocument document = new XmlDocument();
            // With no resolver the loader does not fetch external resources the XML refers to.
            document.XmlResolver = null;
            document.LoadXml(xmlStr);

            List<SEPosition> listSep = new List<SEPosition>();
            // Only children of the first node in the document are examined; other nodes at that
            // level are ignored.
            foreach (XmlNode node in document.ChildNodes[0].ChildNodes)
            {
                if (node.Name == "Status")
                {
                    // The description is the text of the first child of Status.
                    string description = node.ChildNodes[0].InnerText;
                    pr.Description = description;
                }
                if (node.Name == "RankInfoSet")
                {
                    // A missing attribute makes the indexer return null and Value throws;
                    // Int32.Parse and DateTime.Parse throw on malformed text, aborting the whole
                    // parse.
                    string value = node.Attributes["kwName"].Value;
                    int seId = Int32.Parse(node.Attributes["seId"].Value);
                    int totalResults = Int32.Parse(node.Attributes["totalResults"].Value);
                    int totalPages = Int32.Parse(node.Attributes["totalPages"].Value);
                    DateTime createTime = DateTime.Parse(node.Attributes["createTime"].Value);
                    int agentId = Int32.Parse(node.Attributes["agentId"].Value);
                    int pageNo = Int32.Parse(node.Attributes["pageNo"].Value);
                    foreach (XmlNode xmlNode in node.ChildNodes)
                    {
                        SEPosition sp = new SEPosition();
                        // Children other than RankInfo are skipped, so their SEPosition is never
                        // added.
                        if (xmlNode.Name == "RankInfo")
                        {
                            string webName = xmlNode.Attributes["webName"].Value;
                            string url = xmlNode.Attributes["url"].Value;
                            string seoPos = xmlNode.Attributes["seoPos"].Value;
                            string semType = xmlNode.Attributes["semType"].Value;
                            string semPos = xmlNode.Attributes["semPos"].Value;
                            string semNum = xmlNode.Attributes["semNum"].Value;
                            string position = xmlNode.Attributes["position"].Value;
                            string isLeft = xmlNode.Attributes["isLeft"].Value;
                            sp.website = webName;
                            sp.url = url;
                            // TryParse writes 0 to parsedValue on failure, but each field is assigned
                            // only on success, so a non-numeric value leaves that field at its
                            // SEPosition default.
                            int parsedValue = -1;
                            if (Int32.TryParse(seoPos, out parsedValue))
                            {
                                sp.seopos = parsedValue;
                            }

                            if (Int32.TryParse(semPos, out parsedValue))
                            {
                                sp.semPos = parsedValue;
                            }

                            if (Int32.TryParse(isLeft, out parsedValue))
                            {
                                // isLeft becomes true only for a numeric value equal to 1; "0" or
                                // "2" give false.
                                sp.isLeft = parsedValue == 1;
                            }

                            if (Int32.TryParse(position, out parsedValue))
                            {
                                sp.position = parsedValue;
                            }
                            // Positions from every RankInfoSet are appended to one list in
                            // document order.
                            listSep.Add(sp);
                        }
                    }
                }
            }
            if (null != listSep && listSep.Count>0)
            {
                // When no RankInfo is found, allPositions keeps its ParserResult default.
                pr.allPositions = listSep.ToArray();
            }
            return pr;
        }
    }
}
