/*
 * Wraps a DataReader to manage SEM optimization schemes ("分享") and their attributes, keywords and
 * creatives. Most methods pass arguments straight to the reader and return its result. A few
 * reshape data on the way: GetAllOpt builds a two-column DataTable of schemes that are not flagged
 * as deleted, the keyword and creative readers fill display fields from AGAPICache, the ukey
 * lookups turn arrays into lists, and AddOptKw retries a null result.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorraTor.RENTETIX;
using NorraTor.Entity;
using NorraTor.DDL;
using NorraTor.Function;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// 起名为SEM优化 类命名空间为优化
    /// </summary>
    public class BaseSEMOptimizing
    {
        /// <summary>
        /// Each instance owns its own reader, and every method of this class goes through it.
        /// </summary>
        private DataReader dataReader = new DataReader();

        /// <summary>
        /// 从等级的库文件中读取
        /// </summary>
        public DataTable GetAllOpt()
        {
            AGOptimizing[] optimizings = dataReader.GetAllOpt();

            DataTable dt = new DataTable();
            // The "uname" column is filled from each scheme's ParamValue, and "uid" from its Uid.
            dt.Columns.Add("uid");
            dt.Columns.Add("uname");

            // A null or empty array still yields a table with both columns and no rows.
            if (optimizings != null && optimizings.Length > 0)
            {
                for (int i = 0; i < optimizings.Length; i++)
                {
                    // Schemes with DelFlag -1 are skipped; for example, three schemes with one
                    // flagged -1 give two rows.
                    if (optimizings[i].DelFlag == -1) continue;

                    dt.Rows.Add(optimizings[i].Uid, optimizings[i].ParamValue);
                }
            }

            return dt;
        }

        /// <summary>
        /// 添加分享
        /// </summary>
        public int AddOpt(string optname) {

            int uid = dataReader.AddOpt(optname);

            return uid;
        }


        /// <summary>
        /// 删除分享属性
        /// </summary>
        public int DelOptAttrib(int uid, string paramname, string paramvalue)
        {
            // Only the name and value are set; the scheme is identified by uid, which is passed
            // separately to the reader.
            AGOptAttrib optAttrib = new AGOptAttrib();
            optAttrib.ParamName = paramname;
            optAttrib.ParamValue = paramvalue;

            return dataReader.DelOptAttrib(uid, optAttrib);
        }

        /// <summary>
        /// 添加分享属性
        /// </summary>
        public int AddOptAttrib(int uid, string paramname, string paramvalue)
        {
            // Builds the same name and value pair as DelOptAttrib, but hands it to the reader's
            // add call.
            AGOptAttrib optAttrib = new AGOptAttrib();
            optAttrib.ParamName = paramname;
            optAttrib.ParamValue = paramvalue;

            return dataReader.AddOptAttrib(uid, optAttrib);
        }

        /// <summary>
        /// 根据SEM方案ID获取SEM Word数据
        /// </summary>
        public List<AGDescription> GetOptKwData(int uid, string uname)
        {
            // The returned objects are changed in place, so the caller receives the same list with
            // the display fields filled.
            List<AGDescription> optKeywords = dataReader.GetOptKwData(uid);

            if (optKeywords != null && optKeywords.Count > 0)
            {
                foreach (AGDescription des in optKeywords)
                {
                    // The media id must be set before the match type line below, because the
                    // translation takes it as input.
                    des.AccName = AGAPICache.GetAccName(des.Accid);
                    des.MediaId = AGAPICache.GetMediaIDByAccid(des.Accid);
                    des.Uname = uname;
                    // The stored integer MatchType is cast to the MATCH_TYPE enum and its name is
                    // passed on; an integer with no matching member turns into its digits as a
                    // string.
                    des.MatchType_CN = MatchTypeService.TransMatchType_CN(des.MediaId, ((FennoRix.Entity.Keyword.MATCH_TYPE)des.MatchType).ToString());
                }
            }

            return optKeywords;
        }

        public List<AGDescription> GetOptIdeaData(int uid, string uname)
        {
            // Filled the same way as keywords except for the match type text.
            List<AGDescription> optIdeas = dataReader.GetOptIdeaData(uid);

            if (optIdeas != null && optIdeas.Count > 0)
            {
                foreach (AGDescription des in optIdeas)
                {
                    des.AccName = AGAPICache.GetAccName(des.Accid);
                    des.MediaId = AGAPICache.GetMediaIDByAccid(des.Accid);
                    des.Uname = uname;
                }
            }

            return optIdeas;
        }

        /// <summary>
        /// 根据SEM方案ID获取SEM属性数据
        /// </summary>
        public AGOptimizing[] GetOptAttribData(int uid)
        {
            return dataReader.GetOptAttribData(uid);
        }

        /// <summary>
        /// 删除SEM方案，同时将相关的关键字一起删除
        /// </summary>
        /// <param name="uid">SEM优化ID</param>
        public int DelOpt(int uid)
        {
            return dataReader.DelOpt(uid);
        }
        
        /// <summary>
        /// 通过用户指定的ukeys来获取计划名，账户名，组名和关键字（用户可能会将多个Source.source1,source1,source.source2之内的
        /// 拼接起来，多选，这样的话不能直接用过SubItems来判断，因此需要用当前数据从库里面获取SrC3 再从SubItem中查找）
        /// </summary>
        public List<string> GetUkeyKw(string[] ukeys)
        {
            // A null from the reader is returned as null rather than an empty list, so callers
            // must check for null.
            string[] kws = dataReader.GetUkeyKw(ukeys);

            if (kws != null)
            {
                return kws.ToList();
            }

            return null;
        }

        public List<string> GetUkeyIdea(string[] ukeys)
        {
            // Follows the same null rule as GetUkeyKw.
            string[] idea = dataReader.GetUkeyIdea(ukeys);

            if (idea != null)
            {
                return idea.ToList();
            }

            return null;
        }

        /// <summary>
        /// 添加分享关键字
        /// </summary>
        public int[] AddOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            int[] addResult = dataReader.AddOptKw(uid, agDescriptionList);
            int asn = 0;
            // After the first null result the call is retried, with each retry logged. If every
            // attempt fails there are four calls, asn counts 1, 2 and 3, the loop breaks at 3, and
            // null is returned.
            while (addResult == null)
            {
                asn++;
                CLLog.Error("AddOptWkw cnt=" + asn);
                addResult = dataReader.AddOptKw(uid, agDescriptionList);
                if (asn == 3)
                {
                    break;
                }
            }
            return addResult;
        }

        /// <summary>
        /// 删除分享关键字
        /// </summary>
        public int[] DelOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            // Unlike AddOptKw, delete and the creative calls below make a single attempt and
            // return the reader's result unchanged.
            return dataReader.DelOptKw(uid, agDescriptionList);
        }

        /// <summary>
        /// 添加分享创意
        /// </summary>
        public int[] AddOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            return dataReader.AddOptIdea(uid, agDescriptionList);
        }

        /// <summary>
        /// 删除分享创意
        /// </summary>
        public int[] DelOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            return dataReader.DelOptIdea(uid, agDescriptionList);
        }

        /// <summary>
        /// 根据关键字获取source3
        /// </summary>
        public string[] GetSrc3ByKeyWord(List<AGDescription> kwList)
        {
            // The keyword list is passed as given; how its entries map to the returned strings is
            // decided by the reader.
            return dataReader.GetSrc3ByKeyWord(kwList);
        }

        /// <summary>
        /// 获取创意的Src3
        /// </summary>
        public string[] GetSrc3ByIdea(List<AGDescription> ideaList)
        {
            return dataReader.GetSrc3ByIdea(ideaList);
        }

        /// <summary>
        /// 修改分享名称
        /// </summary>
        public bool UpdateUname(int uid,string uname) 
        {
            // Returns the reader's bool result directly.
            return dataReader.UpdateUname(uid, uname);
        }
    }
}
