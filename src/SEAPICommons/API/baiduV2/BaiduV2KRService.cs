/*
 * Wraps the Baidu v2 keyword-recommendation service client behind IKRService and translates
 * between the program's SE* entities and the service's generated types. The constructor copies the
 * user, password and token from an SEAuthHeader into one AuthHeader, and every call reuses it.
 * Each method creates its own KRServiceClient. Each call logs status, desc, quota and rquota at
 * Debug when status is 0 and at Error otherwise. It then returns whatever the service produced
 * instead of throwing on failure. The batch request returns a file id string, which GetKRFileState
 * and GetKRFilePath take to check whether the result file is generated and where it is.
 */
using com.baidu.api.sem.pro.v2.krV2;
using SEAPICommons.common;

namespace SEAPICommons.API.baiduV2
{
    public class BaiduV2KRService : BaseService, IKRService
    {
        #region private filed

        /// <summary>
        /// Built once in the constructor and passed unchanged to every request, so changing
        /// credentials means creating a new service instance.
        /// </summary>
        private AuthHeader header = null;

        #endregion

        #region public method

        public BaiduV2KRService(SEAuthHeader seheader)
        {      
            // seheader must not be null, because buildBaiduHeader reads its fields directly.
            header = buildBaiduHeader(seheader);        
        }

        /// <summary>
        /// 构造百度header
        /// </summary>
        /// <param name="seheader"></param>
        /// <returns></returns>
        private AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            AuthHeader baiduHeader = new AuthHeader();

            baiduHeader.username = seheader.User;
            baiduHeader.password = seheader.Password;
            baiduHeader.token = seheader.Token;

            return baiduHeader;
        }

        /// <summary>
        /// 创建一个检索词数据挖掘请求
        /// </summary>
        /// <param name="seedWord">种子词（允许空="")</param>
        /// <param name="seedFilter">检索条件</param>
        /// <returns></returns>
        public SEKRResult[] GetKRByseedWord(string seedWord, SESeedFilter seedFilter)
        {
            // A fresh client for each call; the only state shared between requests is the header
            // field.
            KRServiceClient client = new KRServiceClient();
            // Filled through the ref argument. If the service sets no results it stays null, and
            // transKRResult then returns null rather than an empty array.
            KRResult[] krResult = null;


            // A null SESeedFilter reaches the service as a null filter, because buildSeedFilter
            // returns null for it.
            com.baidu.api.sem.pro.v2.krV2.ResHeader srh = client.getKRbySeedWord(header, seedWord, buildSeedFilter(seedFilter), ref krResult);

            string operDesc = "[Baidu.GetKRByseedWord] - status=" + srh.status
                + ", desc=" + srh.desc
                + ", quota=" + srh.quota
                + ", rquota=" + srh.rquota
                ;
            // Status 0 only selects the log level. The status itself is not returned, so a failed
            // call shows up to the caller only as whatever krResult holds.
            if (0 == srh.status)
            {
                log.Debug(operDesc);
            }
            else
            {
                log.Error(operDesc);
            }

            return transKRResult(krResult);
        }

        /// <summary>
        /// 批量获取检索词
        /// </summary>
        /// <param name="seedWords">种子词（允许空="")</param>
        /// <param name="seedFilter">检索条件</param>
        /// <returns></returns>
        public string  GetKRFileIdbySeedWord(string[] seedWords, SESeedFilter seedFilter)
        {
            KRServiceClient client = new KRServiceClient();
            // Stays null if the service does not assign it, and that null is then returned as the
            // file id.
            string krFileId = null;


            com.baidu.api.sem.pro.v2.krV2.ResHeader srh = client.getKRFileIdbySeedWord(header, seedWords, buildSeedFilter(seedFilter), ref krFileId);

            string operDesc = "[Baidu.GetKRFileIdbySeedWord] - status=" + srh.status
                + ", desc=" + srh.desc
                + ", quota=" + srh.quota
                + ", rquota=" + srh.rquota
                ;
            // Same logging rule as GetKRByseedWord; the status is dropped, so a failure is visible
            // to callers only through the returned id.
            if (0 == srh.status)
            {
                log.Debug(operDesc);
            }
            else
            {
                log.Error(operDesc);
            }

            return krFileId;
        }

        /// <summary>
        /// 读取检索词挖掘结果文件的生成状态
        /// </summary>
        /// <param name="krFileId">检索词挖掘结果文件的编号,Long类型</param>
        /// <param name="isGenerated">生成状态，1为已生成，0\-1为尚未生成，-2为失败，-3为失效</param>
        /// <returns></returns>
        public OperResult GetKRFileState(string krFileId, out int isGenerated)
        {

            OperResult result = new OperResult();
            KRServiceClient client = new KRServiceClient();


            com.baidu.api.sem.pro.v2.krV2.ResHeader srh = client.getKRFileState(header, krFileId, out isGenerated);

            // Joins every failure as message(content) with a pipe between entries. For example,
            // two failures with messages A and B and contents x and y give "A(x)|B(y)". No
            // failures, or a null failures array, give an empty string.
            string failureDesc = "";
            if (null != srh.failures && srh.failures.Length > 0)
            {
                foreach (com.baidu.api.sem.pro.v2.krV2.Failure f in srh.failures)
                {
                    // The separator is written only once something is already in the string, so no
                    // leading pipe appears.
                    if (!string.IsNullOrEmpty(failureDesc)) failureDesc += "|";
                    failureDesc += f.message + "(" + f.content + ")";
                }
            }

            string operDesc = "[Baidu.GetKRFileState] - result={" + isGenerated + "}, status=" + srh.status
                + ", desc=" + srh.desc
                + ", quota=" + srh.quota
                + ", rquota=" + srh.rquota
                + ", failures=" + failureDesc
                ;
            if (0 == srh.status)
            {
                log.Debug(operDesc);
            }
            else
            {
                log.Error(operDesc);
            }

            result.Rquota = srh.rquota;
            // The cast keeps the numeric service status, so a status value that AGSTATUS does not
            // name still passes through as that number.
            result.Code = (common.Entity.AGSTATUS)srh.status;
            // Message carries only the joined failures; srh.desc is logged but not returned.
            result.Message = failureDesc;

            return result;
        }

        /// <summary>
        /// 读取检索词挖掘结果文件的路径
        /// </summary>
        /// <param name="krFileId">检索词挖掘结果文件的编号,Long类型</param>
        /// <param name="filePath">结果文件的路径</param>
        /// <returns></returns>
        public OperResult GetKRFilePath(string krFileId, out string filePath)
        {

            OperResult result = new OperResult();
            KRServiceClient client = new KRServiceClient();


            // filePath is set by the client through the out parameter and is returned whether or
            // not the call succeeded.
            com.baidu.api.sem.pro.v2.krV2.ResHeader srh = client.getKRFilePath(header, krFileId, out filePath);

            string failureDesc = "";
            if (null != srh.failures && srh.failures.Length > 0)
            {
                foreach (com.baidu.api.sem.pro.v2.krV2.Failure f in srh.failures)
                {
                    if (!string.IsNullOrEmpty(failureDesc)) failureDesc += "|";
                    failureDesc += f.message + "(" + f.content + ")";
                }
            }

            string operDesc = "[Baidu.GetKRFilePath] - status=" + srh.status
                + ", desc=" + srh.desc
                + ", quota=" + srh.quota
                + ", rquota=" + srh.rquota
                + ", failures=" + failureDesc
                ;
            if (0 == srh.status)
            {
                log.Debug(operDesc);
            }
            else
            {
                log.Error(operDesc);
            }

            result.Rquota = srh.rquota;
            result.Code = (common.Entity.AGSTATUS)srh.status;
            result.Message = failureDesc;

            return result;
        }

        /// <summary>
        /// 读取检索词挖掘的配额
        /// </summary>
        /// <param name="total">total</param>
        /// <param name="remain">remain</param>
        /// <returns></returns>
        public OperResult GetKRQuota(out long total, out long remain)
        {

            OperResult result = new OperResult();
            KRServiceClient client = new KRServiceClient();


            // total and remain come back only through the out parameters; the OperResult carries
            // status, remaining quota and failures.
            com.baidu.api.sem.pro.v2.krV2.ResHeader srh = client.getKRQuota(header, out total, out remain);

            string failureDesc = "";
            if (null != srh.failures && srh.failures.Length > 0)
            {
                foreach (com.baidu.api.sem.pro.v2.krV2.Failure f in srh.failures)
                {
                    if (!string.IsNullOrEmpty(failureDesc)) failureDesc += "|";
                    failureDesc += f.message + "(" + f.content + ")";
                }
            }

            string operDesc = "[Baidu.GetKRQuota] - status=" + srh.status
                + ", desc=" + srh.desc
                + ", quota=" + srh.quota
                + ", rquota=" + srh.rquota
                + ", failures=" + failureDesc
                ;
            if (0 == srh.status)
            {
                log.Debug(operDesc);
            }
            else
            {
                log.Error(operDesc);
            }

            result.Rquota = srh.rquota;
            result.Code = (common.Entity.AGSTATUS)srh.status;
            // Svalue is set to empty here, while the file state and path methods do not set it.
            result.Svalue = string.Empty;
            result.Message = failureDesc;

            return result;
        }

        #endregion

        #region private method


        #region convert object

        /// <summary>
        /// 转换对象数组
        /// </summary>
        /// <param name="krResult"></param>
        /// <returns></returns>
        private SEKRResult[] transKRResult(KRResult[] krResult)
        {
            // Null input maps to null, not to an empty array. Elements are converted in order, so
            // output index i matches input index i.
            if (null == krResult) return null;

            if (null != krResult)
            {
                SEKRResult[] seKRResult = new SEKRResult[krResult.Length];
                for (int i = 0; i < krResult.Length; i++)
                {
                    seKRResult[i] = buildSEKRResult(krResult[i]);
                }
                return seKRResult;
            }

            return null;
        }

        /// <summary>
        /// 构造SE对象
        /// </summary>
        /// <param name="krResult"></param>
        /// <returns></returns>
        private SEKRResult buildSEKRResult(KRResult krResult)
        {
            // A null element becomes a null entry at the same position in the converted array.
            if (null == krResult) return null;
            SEKRResult seKRResult = new SEKRResult();
            seKRResult.Word = krResult.word;
            seKRResult.ExactPV = krResult.exactPV;
            seKRResult.PhrasePV = krResult.phrasePV;
            seKRResult.BroadPV = krResult.broadPV;
            seKRResult.Competition = krResult.competition;
            seKRResult.HotMonth = krResult.hotMonth;
            seKRResult.HotMonthPV = krResult.hotMonthPV;
            seKRResult.Group = krResult.group;
            seKRResult.Flag1 = krResult.flag1;
            seKRResult.Flag2 = krResult.flag2;

            return seKRResult;
        }

        /// <summary>
        /// 构造百度对象KRResult
        /// </summary>
        /// <param name="seKRResult"></param>
        /// <returns></returns>
        private KRResult buildKRResult(SEKRResult seKRResult)
        {
            // Every numeric field gets its Specified flag set to true, so the XML serializer sends
            // those values even when they are zero. word, competition and group are assigned
            // without a flag.
            if (null == seKRResult) return null;

            KRResult krResult = new KRResult();
            krResult.word = seKRResult.Word;
            krResult.exactPV = seKRResult.ExactPV;
            krResult.exactPVSpecified = true;
            krResult.phrasePV = seKRResult.PhrasePV;
            krResult.phrasePVSpecified = true;
            krResult.broadPV = seKRResult.BroadPV;
            krResult.broadPVSpecified = true;
            krResult.competition = seKRResult.Competition;
            krResult.hotMonth = seKRResult.HotMonth;
            krResult.hotMonthSpecified = true;
            krResult.hotMonthPV = seKRResult.HotMonthPV;
            krResult.hotMonthPVSpecified = true;
            krResult.group = seKRResult.Group;
            krResult.flag1=seKRResult.Flag1;
            krResult.flag1Specified = true;
            krResult.flag2=seKRResult.Flag2;
            krResult.flag2Specified = true;

            return krResult;
        }

        /// <summary>
        /// 构造百度对象SeedFilter
        /// </summary>
        /// <param name="seSeedFilter"></param>
        /// <returns></returns>
        private SeedFilter buildSeedFilter(SESeedFilter seSeedFilter)
        {
            if (null == seSeedFilter) return null;

            // All fields are copied and the numeric ones are marked specified. As a result, an
            // SESeedFilter whose numeric fields were never set still sends pvLow 0, maxNum 0 and
            // so on, rather than leaving them out.
            SeedFilter seedFilter = new SeedFilter();
            seedFilter.matchType=seSeedFilter.MatchType;
            seedFilter.matchTypeSpecified = true;
            seedFilter.negativeWord=seSeedFilter.NegativeWord;
            seedFilter.pvLow=seSeedFilter.PvLow;
            seedFilter.pvLowSpecified = true;
            seedFilter.pvHigh=seSeedFilter.PvHigh;
            seedFilter.pvHighSpecified = true;
            seedFilter.competeLow=seSeedFilter.CompeteLow;
            seedFilter.competeLowSpecified = true;
            seedFilter.competeHigh=seSeedFilter.CompeteHigh;
            seedFilter.competeHighSpecified = true;
            seedFilter.searchRegion=seSeedFilter.SearchRegion;
            seedFilter.regionExtend=seSeedFilter.RegionExtend;
            seedFilter.regionExtendSpecified = true;
            seedFilter.maxNum=seSeedFilter.MaxNum;
            seedFilter.maxNumSpecified = true;
            seedFilter.hotMonth=seSeedFilter.HotMonth;
            seedFilter.hotMonthSpecified = true;
            seedFilter.monthFilter = seSeedFilter.MonthFilter;
            seedFilter.monthFilterSpecified = true;
            seedFilter.removeDuplicate=seSeedFilter.RemoveDuplicate;
            // removeDuplicate is marked specified only when it is true, so a false value is left
            // out of the request instead of being sent.
            seedFilter.removeDuplicateSpecified = seSeedFilter.RemoveDuplicate;
            seedFilter.duplicateUIds = seSeedFilter.DuplicateUIds;

            return seedFilter;
        }

        #endregion

        #endregion
    }
}
