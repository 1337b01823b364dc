/*
 * Builds a tracked landing URL: each public method picks a URL and a tracking id from a keyword or
 * a creative, and Encode merges the wanted query pairs into it. Encode gathers pairs from the
 * media string, the utm_* values and ag_kwid, then keeps the URL's existing query in order,
 * appends names it lacks and overwrites names it already has only in Global run mode.
 */
using System;
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;

namespace FennoRix.Operation
{
    /// <summary>
    /// Adds tracking parameters to a landing page URL: the media's tracking string, the GA utm_*
    /// parameters and ag_kwid. Encoding a URL a second time with the same options gives the same
    /// URL.
    /// </summary>
    public class AGTrackingURL
    {
        /// <summary>
        /// Writes MediaId into the caller's option object, so the change outlives this call; a null
        /// op throws here, while the other methods return the URL unchanged.
        /// </summary>
        public static string EncodeTrackingURL(int mediaId, Keyword kw, EncodeOption op)
        {
            op.MediaId = mediaId;
            return EncodeTrackingURL(kw, op);
        }

        public static string EncodeTrackingURL(Keyword kw, EncodeOption op)
        {
            // A keyword's tid is derived from a key over its cid, account, plan, unit, text and
            // match-type number; creatives instead pass SeId straight to GenTid.
            string ukey = Utility.GenUKey(kw.Cid, kw.Accid, kw.Des1, kw.Des2, kw.Des3, (int)kw.MatchType);
            return Encode(kw.Url, Utility.GenTid(kw.Cid, kw.Accid, ukey), op);
        }

        public static string EncodeCreativeTrackingURL(MIdea idea, EncodeOption op)
        {
            return Encode(idea.Url, Utility.GenTid(idea.Cid, idea.Accid, idea.SeId), op);
        }

        public static string EncodeCreativeWithMobileTrackingURL(MIdea idea, EncodeOption op)
        {
            return Encode(idea.MobileDestinationUrl, Utility.GenTid(idea.Cid, idea.Accid, idea.SeId), op);
        }

        private static string Encode(string url, string tid, EncodeOption op)
        {
            // A null or empty URL, or null options, returns the URL exactly as given.
            if (string.IsNullOrEmpty(url) || op == null)
            {
                return url;
            }
            List<string> wanted = new List<string>();
            // The media string is split on '&' with empty pieces dropped, so "a=1&&b=2" adds a=1
            // and b=2; its pieces are added without escaping.
            if (op.UseBaiduPPC && !string.IsNullOrEmpty(op.BaiduPPC))
            {
                wanted.AddRange(op.BaiduPPC.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries));
            }
            // Each utm_* value is escaped with Uri.EscapeDataString and skipped when null or
            // empty; a term of "red shoes" becomes utm_term=red%20shoes.
            if (op.UseGA && op.GAParams != null)
            {
                AddParam(wanted, "utm_source", op.GAParams.UTM_Source);
                AddParam(wanted, "utm_medium", op.GAParams.UTM_Medium);
                AddParam(wanted, "utm_term", op.GAParams.UTM_Term);
                AddParam(wanted, "utm_content", op.GAParams.UTM_Content);
                AddParam(wanted, "utm_campaign", op.GAParams.UTM_Campaign);
            }
            // ag_kwid is added only when UseAGKWID is set and tid is non-empty.
            if (op.UseAGKWID)
            {
                AddParam(wanted, "ag_kwid", tid);
            }

            // Everything before the first '?' is kept verbatim; the rest is split on '&' with
            // empty pieces dropped, so a stray "&&" disappears from the output.
            url = url.Trim();
            int q = url.IndexOf('?');
            string baseUrl = q < 0 ? url : url.Substring(0, q);
            List<string> pairs = new List<string>();
            if (q >= 0)
            {
                pairs.AddRange(url.Substring(q + 1).Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries));
            }
            foreach (string pair in wanted)
            {
                string name = NameOf(pair);
                // Names match case-insensitively after trimming, and only the first existing pair
                // with the name is found; a later duplicate is left as it is.
                int at = pairs.FindIndex(p => string.Equals(NameOf(p), name, StringComparison.OrdinalIgnoreCase));
                // A wanted pair already placed counts as existing for later ones. Example:
                // "p.html?utm_source=a" with utm_source=b gives "p.html?utm_source=b" in Global
                // mode and stays unchanged otherwise; re-encoding therefore yields the same URL.
                if (at < 0)
                {
                    pairs.Add(pair);
                }
                else if (op.RunMode == OprMode.Global)
                {
                    pairs[at] = pair;
                }
            }
            // With no pairs left the '?' is dropped, so "p.html?" with nothing wanted returns
            // "p.html".
            return pairs.Count == 0 ? baseUrl : baseUrl + "?" + string.Join("&", pairs.ToArray());
        }

        private static void AddParam(List<string> wanted, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                wanted.Add(name + "=" + Uri.EscapeDataString(value));
            }
        }

        private static string NameOf(string pair)
        {
            int eq = pair.IndexOf('=');
            // The name is the trimmed text before the first '='; a pair with no '=' is all name,
            // so "flag" and "flag=1" count as the same name.
            return (eq < 0 ? pair : pair.Substring(0, eq)).Trim();
        }
    }
}
