/*
 * Extracts data from JSON strings by walking Newtonsoft JsonTextReader tokens one by one, with
 * boolean flags that record whether the reader is inside the array or object of interest.
 * ParseIPJson maps province names to IP addresses, ParseKeywordJosn turns each element of a "data"
 * array into a KwInfo, and ParseModifypriceInfo reads a flag, messages and positional values from
 * a reply into one KwInfo. The methods share no state; each builds its own reader and result, so
 * they can be called in any order. Property names are matched exactly and case-sensitively.
 */
using System;
using System.Collections.Generic;
using ISogouRankCrawler.entity;
using Newtonsoft.Json;
using System.IO;

namespace RankCrawlerLibrary.sogou
{
    public class JsonParser
    {
        //    在返回的json中解析ip
        public Dictionary<string, string> ParseIPJson(string json)
        {
            // Keyed by province; the first IP seen for a province is kept and later ones are
            // dropped.
            Dictionary<string, string> iplist = new Dictionary<string, string>();
            bool start_data = false;
            string currIP = null;
            string currProvince = null;
            Dictionary<string, string> temp = null;
            string currKey = null;
            JsonReader reader = new JsonTextReader(new StringReader(json));

            while (reader.Read())
            {
                // Any array start turns collection on, so objects are read only once an array has
                // begun; objects before the first array are ignored.
                if (
                    reader.TokenType == JsonToken.StartArray
                    )
                {
                    start_data = true;
                }

                if (start_data)
                {
                    if (reader.TokenType == JsonToken.StartObject)
                    {
                        // Each object gets a fresh dictionary, so values never carry over between
                        // elements.
                        temp = new Dictionary<string, string>();
                    }
                    else if (reader.TokenType == JsonToken.PropertyName)
                    {
                        if (
                            reader.Value.ToString() == "ip"
                            )
                        {
                            currKey = "ip";
                        }
                        else if (
                            reader.Value.ToString() == "province"
                            )
                        {
                            currKey = "province";
                        }
                        else
                        {
                            currKey = null;
                        }
                    }
                    else if (reader.TokenType == JsonToken.String)
                    {
                        // The value is stored under the last recognised name, "ip" or "province".
                        // Any other property name clears currKey, and its value is skipped.
                        if (currKey != null)
                            temp.Add(currKey, reader.Value.ToString());
                    }

                    // Every element must carry both "province" and "ip" as strings; if either is
                    // missing the indexer throws KeyNotFoundException, which this method does not
                    // catch. A name repeated within one object makes Add throw at the string step
                    // instead.
                    if (reader.TokenType == JsonToken.EndObject)
                    {
                        currProvince = temp["province"];
                        currIP = temp["ip"];

                        Console.WriteLine(currProvince + "\t\t" + currIP);
                        // Example: [{"ip":"a","province":"X"},{"ip":"b","province":"X"}] yields
                        // only X mapped to "a".
                        if (
                            (!iplist.ContainsKey(currProvince))
                            )
                            iplist.Add(currProvince, currIP);
                        currProvince = null;
                        currIP = null;
                    }

                    // The array end turns collection off, so later objects are skipped until
                    // another array starts.
                    if (reader.TokenType == JsonToken.EndArray)
                    {
                        start_data = false;
                    }
                }
            }
            return iplist;
        }

        /***
         * 作用：解析缓存中的推广计划数据，提取需要修改出价的推广词列表
         */
        public List<KwInfo> ParseKeywordJosn(string json)
        {
            // A null json skips the loop and returns this empty list.
            List<KwInfo> keywordlist = new List<KwInfo>();

            if (json != null)
            {
                KwInfo temp = null;

                JsonReader reader = new JsonTextReader(new StringReader(json));

                bool start_data = false;
                bool start_list = false;
                bool start_keyword = false;
                bool get_keyword = false;
                string currProperty = null;
                while (reader.Read())
                {
                    // Any property called "data", at whatever depth, arms the parser; the next
                    // array start then opens the keyword list.
                    if (
                        reader.TokenType == JsonToken.PropertyName &&
                        (
                        reader.Value.ToString() == "data"
                        )
                        )
                    {
                        start_data = true;
                    }
                    if (
                        reader.TokenType == JsonToken.StartArray && start_data
                        )
                    {
                        start_list = true;
                    }
                    // The first array end while the list is open closes both flags, so elements
                    // after it need another "data" property before they are read.
                    if (
                        reader.TokenType == JsonToken.EndArray && start_list
                        )
                    {
                        start_list = false;
                        start_data = false;
                    }

                    //获取计划的关键词列表
                    if (
                        reader.TokenType == JsonToken.StartObject && start_list && start_data
                        )
                    {
                        // A top-level element object creates a new KwInfo; an object nested inside
                        // an element only sets get_keyword, so its properties are still written
                        // into the same KwInfo. A single boolean tracks this, so it covers one
                        // level of nesting.
                        if (!start_keyword)
                        {
                            temp = new KwInfo();
                            start_keyword = true;
                            get_keyword = false;
                        }
                        else
                        {
                            get_keyword = true;
                        }
                    }
                    if (
                        reader.TokenType == JsonToken.EndObject && start_list && start_data
                        )
                    {
                        // Only the element's own closing brace adds the KwInfo to the list; the
                        // closing brace of a nested object just clears get_keyword.
                        if (!get_keyword)
                        {
                            keywordlist.Add(temp);
                            start_keyword = false;
                            temp = null;
                        }
                        else
                        {
                            get_keyword = false;
                        }
                    }

                    // currProperty persists until the next property name, so it tells which field
                    // each following value belongs to.
                    if (
                        reader.TokenType == JsonToken.PropertyName && start_keyword
                        )
                        currProperty = reader.Value.ToString();

                    // Ids are read only from JSON integer tokens and the other fields only from
                    // JSON string tokens; a value of the other token type is ignored, leaving that
                    // KwInfo field at its default.
                    if (
                        reader.TokenType == JsonToken.Integer && start_keyword
                        )
                    {
                        if (
                        currProperty == "cpcPlanId"
                        )
                            temp.Planid = Convert.ToInt64(reader.Value);
                        else if (
                             currProperty == "cpcgrpid"
                        )
                            temp.Grpid = Convert.ToInt64(reader.Value);
                        else if (currProperty == "cpcid")
                            temp.Kwid = Convert.ToInt64(reader.Value);
                    }
                    else if (
                    reader.TokenType == JsonToken.String && start_keyword
                    )
                    {
                        if (currProperty == "showprice")
                            temp.Price = Convert.ToDouble(reader.Value);
                        else if (
                            currProperty == "key"
                            )
                            temp.Name = reader.Value.ToString();
                        else if (
                            currProperty == "showstatus"
                            )
                            temp.Status = reader.Value.ToString();
                        else if (
                            currProperty == "showonlinestatus"
                            )
                            temp.Showonlinestatus = reader.Value.ToString();
                        else if (
                            currProperty == "showofflinereason"
                            )
                            temp.Showofflinereason = reader.Value.ToString();
                    }
                }
            }
            return keywordlist;
        }

        /***
         * 作用：解析调用API修改推广词出价的返回结果
         */
        public KwInfo ParseModifypriceInfo(string json, out string msg)
        {
            // msg is reset at entry, so it carries only this reply's messages or the exception
            // text.
            msg = null;
            // Starting true means data strings are read unless a flag of "1" came first; without
            // an earlier flag of another value, result is still null and the first data value
            // throws into the catch.
            bool success = true;
            KwInfo result = null;
            bool start_data = false;
            int count = 0;
            try
            {
                if (json != null)
                {
                    JsonReader reader = new JsonTextReader(new StringReader(json));
                    string currPropertyname = null;

                    while (reader.Read())
                    {
                        if (reader.TokenType == JsonToken.PropertyName)
                            currPropertyname = reader.Value.ToString();
                        if (
                        reader.TokenType == JsonToken.String
                        )
                        {
                            // A flag of "1" marks failure and leaves result null; any other string
                            // flag creates the KwInfo that the data array fills. A flag given as a
                            // number is not a String token and is ignored.
                            if (
                                currPropertyname == "flag"
                                )
                            {
                                string flag = reader.Value.ToString();
                                if (
                                    flag == "1"
                                    )
                                    success = false;
                                else
                                {
                                    result = new KwInfo();
                                }
                            }
                            else if (
                                currPropertyname == "msg" && start_data
                            )
                            {
                                // Strings under "msg" are collected only while inside an array and
                                // joined with commas, so ["a","b"] gives "a,b".
                                if (msg == null)
                                    msg = reader.Value.ToString();
                                else
                                    msg += "," + reader.Value.ToString();
                            }
                            else if (
                                currPropertyname == "data" && start_data && success
                                )
                            {
                                // Array items carry no property name, so currPropertyname stays
                                // "data" and count gives each string's position: 0 Kwid, 1 Status,
                                // 2 Price, 3 Showonlinestatus, 4 Showofflinereason, and later ones
                                // are ignored. Example: "data":["123","0","1.5","on",""] gives
                                // Kwid 123 and Price 1.5; numbers in the array are not strings and
                                // do not advance count.
                                if (count == 0)
                                {
                                    result.Kwid = Convert.ToInt64(reader.Value);
                                }
                                else if (count == 1)
                                {
                                    result.Status = reader.Value.ToString();
                                }
                                else if (count == 2)
                                {
                                    result.Price = Convert.ToDouble(reader.Value);
                                }
                                else if (count == 3)
                                {
                                    result.Showonlinestatus = Convert.ToString(reader.Value);
                                }
                                else if (count == 4)
                                {
                                    result.Showofflinereason = Convert.ToString(reader.Value);
                                }
                                count++;
                            }
                        }
                        else
                        {
                            if (
                            reader.TokenType == JsonToken.StartArray
                            )
                            {
                                // Every array start resets the position, so each array is numbered
                                // from zero.
                                count = 0;
                                start_data = true;
                            }
                            else if (
                                reader.TokenType == JsonToken.EndArray
                                )
                                start_data = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On any exception the raw json is logged, and the caller gets a new KwInfo rather
                // than null, with msg replaced by the exception message.
                sogou.SogouServerCrawler.log.Error(json);
                sogou.SogouServerCrawler.log.Error(e.Message, e);
                result = new KwInfo();
                msg = e.Message;
            }
            // The result is null when json is null, when the flag is "1" or when no flag string
            // was seen; otherwise it is the KwInfo filled from the data array.
            return result;
        }
    }
}
