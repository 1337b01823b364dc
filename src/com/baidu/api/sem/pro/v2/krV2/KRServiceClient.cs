/*
 * Maps keyword-research calls made in one form onto the V3 proxy. Each public method passes a
 * lambda to Call. Call builds a fresh proxy with the caller's credentials, runs the lambda, and
 * turns the proxy's response header or any exception into a ResHeader. The lambda stores its
 * result in a local, and the method then copies that local into its ref or out parameter. Filters
 * go out through ToV3 and keyword results come back through ToV2, field by field.
 */
using System;
using V3 = BaiduAPIV3.KRServiceV3;

namespace com.baidu.api.sem.pro.v2.krV2
{
    /// <summary>
    /// Client of Baidu's keyword research (KR) service in the form BaiduV2KRService calls it: each
    /// call takes the account's header and returns the answer's header, the results come back
    /// through ref and out parameters. It calls the service through the KRService SOAP proxy of
    /// BaiduAPIV3 (same operations, same header). A call that throws returns a header with status
    /// 2 and the exception's message.
    /// </summary>
    public class KRServiceClient
    {
        public ResHeader getKRbySeedWord(AuthHeader header, string seedWord, SeedFilter seedFilter, ref KRResult[] krResult)
        {
            V3.KRResult[] results = null;
            // The last two arguments are fixed at 0 and false for every seed-word call, so the
            // caller cannot set them.
            ResHeader res = Call(header, p => results = p.getKRbySeedWord(seedWord, ToV3(seedFilter), 0, false));
            // krResult is a ref parameter, so it keeps whatever the caller passed in when the call
            // throws or returns no array.
            if (results != null)
                krResult = Array.ConvertAll(results, ToV2);
            return res;
        }

        public ResHeader getKRFileIdbySeedWord(AuthHeader header, string[] seedWords, SeedFilter seedFilter, ref string krFileId)
        {
            string fileId = null;
            // Same fixed trailing arguments as getKRbySeedWord, with several seed words sent in
            // one request.
            ResHeader res = Call(header, p => fileId = p.getKRFileIdbySeedWord(seedWords, ToV3(seedFilter), 0, false));
            // Unlike krResult above, krFileId is always overwritten, and it becomes null when the
            // call throws.
            krFileId = fileId;
            return res;
        }

        public ResHeader getKRFileState(AuthHeader header, string krFileId, out int isGenerated)
        {
            int state = 0;
            bool specified;
            // The proxy's specified flag is discarded. isGenerated is 0 after an exception, just
            // as when the proxy reports 0.
            ResHeader res = Call(header, p => p.getKRFileState(krFileId, out state, out specified));
            isGenerated = state;
            return res;
        }

        public ResHeader getKRFilePath(AuthHeader header, string krFileId, out string filePath)
        {
            string path = null;
            // filePath becomes null when the call throws.
            ResHeader res = Call(header, p => path = p.getKRFilePath(krFileId));
            filePath = path;
            return res;
        }

        public ResHeader getKRQuota(AuthHeader header, out long total, out long remain)
        {
            long all = 0, left = 0;
            // The proxy returns the total and gives the remainder through its out parameter. Both
            // stay 0 after an exception.
            ResHeader res = Call(header, p => all = p.getKRQuota(out left));
            total = all;
            remain = left;
            return res;
        }

        private static ResHeader Call(AuthHeader header, Action<V3.KRService> call)
        {
            // A new proxy for each call, so no header from one call carries over to the next.
            V3.KRService proxy = new V3.KRService();
            // clientId is sent empty on every call, since AuthHeader has no such field.
            proxy.AuthHeaderValue = new V3.AuthHeader { username = header.username, password = header.password, token = header.token, clientId = string.Empty };
            ResHeader res = new ResHeader();
            try
            {
                call(proxy);
            }
            catch (Exception ex)
            {
                // After an exception the header reads status 2, with the message as desc and as a
                // single failure whose code is 0. The quota fields stay 0, and the caller's result
                // parameters keep the values described in each method.
                res.status = 2;
                res.desc = ex.Message;
                res.failures = new Failure[] { new Failure { message = ex.Message } };
                return res;
            }
            // If the call ran but the proxy holds no response header, res keeps its defaults:
            // status 0, no failures and zero quota.
            V3.ResHeader v3 = proxy.ResHeaderValue;
            if (v3 != null)
            {
                res.status = v3.status;
                res.desc = v3.desc;
                res.quota = v3.quota;
                res.rquota = v3.rquota;
                // Each failure is copied field by field. A null failure array leaves res.failures
                // null.
                if (v3.failures != null)
                    res.failures = Array.ConvertAll(v3.failures, f => new Failure { code = f.code, message = f.message, position = f.position, content = f.content });
            }
            return res;
        }

        private static V3.SeedFilter ToV3(SeedFilter f)
        {
            // A null filter is sent as null, so the service applies no conditions.
            if (f == null) return null;
            // Copies the match type, negative words, search-volume and competition bounds, region,
            // region extension and result count, each with its Specified flag.
            return new V3.SeedFilter
            {
                matchType = f.matchType, matchTypeSpecified = f.matchTypeSpecified,
                negativeWord = f.negativeWord,
                pvLow = f.pvLow, pvLowSpecified = f.pvLowSpecified,
                pvHigh = f.pvHigh, pvHighSpecified = f.pvHighSpecified,
                competeLow = f.competeLow, competeLowSpecified = f.competeLowSpecified,
                competeHigh = f.competeHigh, competeHighSpecified = f.competeHighSpecified,
                searchRegion = f.searchRegion,
                regionExtend = f.regionExtend, regionExtendSpecified = f.regionExtendSpecified,
                maxNum = f.maxNum, maxNumSpecified = f.maxNumSpecified
            };
        }

        private static KRResult ToV2(V3.KRResult r)
        {
            if (r == null) return null;
            // Copies the word, the three search counts, competition, hot month and its count,
            // group and the two flags. The Specified members of the new KRResult keep their
            // default false.
            return new KRResult
            {
                word = r.word, exactPV = r.exactPV, phrasePV = r.phrasePV, broadPV = r.broadPV, competition = r.competition,
                hotMonth = r.hotMonth, hotMonthPV = r.hotMonthPV, group = r.group, flag1 = r.flag1, flag2 = r.flag2
            };
        }
    }

    /// <summary>
    /// Credentials for every call. Call copies all three into the proxy's header.
    /// </summary>
    public class AuthHeader
    {
        public string username;
        public string password;
        public string token;
    }

    /// <summary>Status 0 done, 1 partly failed, 2 failed; the failures; the quota used and left.</summary>
    public class ResHeader
    {
        public int status;
        public string desc;
        /// <summary>
        /// Filled in Call from the proxy's quota and rquota.
        /// </summary>
        public int quota;
        public int rquota;
        public Failure[] failures;
    }

    public class Failure
    {
        public int code;
        public string message;
        public string position;
        public string content;
    }

    /// <summary>One recommended keyword with its monthly searches per match type.</summary>
    public class KRResult
    {
        public string word;
        public long exactPV;
        public bool exactPVSpecified;
        public long phrasePV;
        public bool phrasePVSpecified;
        public long broadPV;
        public bool broadPVSpecified;
        public int competition;
        public int hotMonth;
        public bool hotMonthSpecified;
        public long hotMonthPV;
        public bool hotMonthPVSpecified;
        public string group;
        public int flag1;
        public bool flag1Specified;
        public int flag2;
        public bool flag2Specified;
    }

    /// <summary>The conditions of a recommendation; a value is sent when its Specified flag is set.</summary>
    public class SeedFilter
    {
        public int matchType;
        public bool matchTypeSpecified;
        public string[] negativeWord;
        public long pvLow;
        public bool pvLowSpecified;
        public long pvHigh;
        public bool pvHighSpecified;
        public int competeLow;
        public bool competeLowSpecified;
        public int competeHigh;
        public bool competeHighSpecified;
        public string searchRegion;
        public bool regionExtend;
        public bool regionExtendSpecified;
        public int maxNum;
        public bool maxNumSpecified;
        public int hotMonth;
        public bool hotMonthSpecified;
        public int monthFilter;
        public bool monthFilterSpecified;
        public bool removeDuplicate;
        public bool removeDuplicateSpecified;
        public long[] duplicateUIds;
    }
}
