/*
 * Base validator for plan, group, keyword, idea and URL input. Each public one-argument check
 * forwards to a protected virtual overload that can report a message by ref. Here those overloads
 * accept everything, so the actual rules come from subclasses that override them. The protected
 * helpers measure text by display width, counting any character above 255 as two, and check URLs,
 * idea description breaks and character sets.
 */
using System;
using System.Collections.Generic;

namespace TeltaLix
{
    public class BaseCheckInfo
    {
        public bool CheckInputInfo_PlanName(string planName)
        {
            string errMsg = string.Empty;
            // The error text is discarded and only the result is returned.
            return this.CheckInputInfo_PlanName(planName, ref errMsg);
        }
        public bool CheckInputInfo_GroupName(string groupName)
        {
            string errMsg = string.Empty;
            return this.CheckInputInfo_GroupName(groupName, ref errMsg);
        }
        public bool CheckInputInfo_KeywordName(string keyword)
        {
            string errMsg = string.Empty;
            return this.CheckInputInfo_KeywordName(keyword, ref errMsg);
        }
        protected virtual bool CheckInputInfo_PlanName(string planName, ref string errMsg)
        {
            return true;
        }
        protected virtual bool CheckInputInfo_GroupName(string groupName, ref string errMsg)
        {
            return true;
        }
        protected virtual bool CheckInputInfo_KeywordName(string keyword, ref string errMsg)
        {
            return true;
        }
        /// <summary>
        /// Returns each distinct character of the input as a key with value 1, used as a set for
        /// fast lookup. Null or empty input gives an empty dictionary.
        /// </summary>
        protected Dictionary<char, int> TransChars(string inputString)
        {
            Dictionary<char, int> dic = new Dictionary<char, int>();
            if (!string.IsNullOrEmpty(inputString))
            {
                foreach (char c in inputString)
                {
                    if (!dic.ContainsKey(c))
                    {
                        dic.Add(c, 1);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 获取字符/字符串长度（中文=2）
        /// </summary>
        /// <param name="word">原字符/字符串</param>
        /// <returns>字符长度</returns>
        protected int GetInputWordlen(string word)
        {
            if (string.IsNullOrEmpty(word)) return 0;
            int charCnt = 0;
            int singleCnt = 0;
            foreach (char c in word)
            {
                if (c > 255) //存储按每字符算，展现时是按字节计算，一个汉字算 2 个字符
                {
                    singleCnt++;
                }
                else
                {
                    charCnt++;
                }
            }
            // Example: "ab中" measures 2 + 1*2 = 4. A character outside the Basic Multilingual
            // Plane is two UTF-16 units and measures 4.
            return charCnt + singleCnt * 2;
        }
        protected bool CheckInputWordlen(string word, int maxLen)
        {
            // Null or empty input passes whatever maxLen is.
            if (string.IsNullOrEmpty(word)) return true;
            int charCnt = GetInputWordlen(word);
            return charCnt <= maxLen;
        }

        /// <summary>
        /// 获取创意标题字符/字符串长度（中文=2）
        /// </summary>
        /// <param name="word">原字符/字符串</param>
        /// <returns>字符长度</returns>
        protected int GetInputIdeaTitleLen(string word)
        {
            if (string.IsNullOrEmpty(word)) return 0;
            int charCnt = 0;
            int singleCnt = 0;
            foreach (char c in word)
            {
                if (c > 255) //存储按每字符算，展现时是按字节计算，一个汉字算 2 个字符
                {
                    singleCnt++;
                }
                else
                {
                    // Braces and ^ are not counted, so "{ab}中" measures 2 + 2 = 4.
                    if (c != '{' && c != '}' && c != '^')
                        charCnt++;
                }
            }
            return charCnt + singleCnt * 2;
        }
        protected bool CheckInputIdeaTitleLen(string word, int maxLen)
        {
            if (string.IsNullOrEmpty(word)) return true;
            int charCnt = GetInputIdeaTitleLen(word);
            return charCnt <= maxLen;
        }

        /// <summary>
        /// Measures the description with the same rule as GetInputIdeaTitleLen, written inline.
        /// </summary>
        protected bool CheckInputIdeaDesLen(string word, int maxLen)
        {
            if (string.IsNullOrEmpty(word)) return true;
            int charCnt = 0;
            int singleCnt = 0;
            foreach (char c in word)
            {
                if (c > 255) //存储按每字符算，展现时是按字节计算，一个汉字算 2 个字符
                {
                    singleCnt++;
                }
                else
                {
                    if (c != '{' && c != '}' && c != '^')
                        charCnt++;
                }
            }
            return charCnt + singleCnt * 2 <= maxLen;     //描述支持汉字算2个字符
        }

        protected bool CheckURL(string url, int urlMaxLen, ref string errMsg)
        {
            errMsg = string.Empty;
            if (string.IsNullOrEmpty(url))
            {
                errMsg = "URL不能为空";
            }
            else if (urlMaxLen > 1000)//自动匹配Url限制提到3000
            {
                if (!url.ToLower().StartsWith("http://") && !url.ToLower().StartsWith("https://"))
                {
                    errMsg = "URL应以http://或以https://开始";
                }
                else if (url.ToLower() == "http://" || url.ToLower() == "https://")
                {
                    errMsg = "URL不正确";
                }
                else if (!Function.IsURL(url))
                {
                    errMsg = "URL格式错误";
                }
            }
            else if (url.Length > urlMaxLen)
            {
                errMsg = "URL过长";
            }
            return string.IsNullOrEmpty(errMsg);
        }
        /// <summary>
        /// Applies the same rules as the ref overload, without producing a message.
        /// </summary>
        protected bool CheckURL(string url, int urlMaxLen)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            else
            {
                if (urlMaxLen > 1000)//自动匹配Url限制提到3000
                {
                    if (!url.ToLower().StartsWith("http://") && !url.ToLower().StartsWith("https://"))
                    {
                        return false;
                    }
                    if (url.ToLower() == "http://" || url.ToLower() == "https://")
                    {
                        return false;
                    }
                    if (!Function.IsURL(url))
                    {
                        return false;
                    }
                }
                else if (url.Length > urlMaxLen)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// des must not be null. At most one ^ is allowed, and each half must measure 40 or less by
        /// the title rule, so a half of 30 Chinese characters measures 60 and fails.
        /// </summary>
        protected bool CheckIdeaDesBreak(string des)
        {
            if (!des.Contains("^")) return true;
            string[] arr = des.Split('^');
            if (arr.Length > 2) return false;
            if (!CheckInputIdeaTitleLen(arr[0], 40) || !CheckInputIdeaTitleLen(arr[1], 40)) return false;
            return true;
        }

        /// <summary>
        /// These are not set here, so they stay null until a subclass assigns them.
        /// </summary>
        protected Dictionary<char, int> dicKeywordInvalidChars = null;
        protected Dictionary<char, int> dicIdeaTitleInvalidChars = null;
        protected Dictionary<char, int> dicIdeaDesInvalidChars = null;
    }
}
