/*
 * Abstract base for import analysers that read a file into plans, units, keywords and creatives.
 * Callers hand it data views, a progress bar, flags and a file name through its properties.
 * Subclasses override the header check, the level count and the four per-level import hooks; the
 * defaults accept any header and do nothing. Shared helpers convert pause states and match types
 * between Chinese labels and stored codes, and double single quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using JalviNor.ExControl;
using NorraTor.Entity;
using JalviNor.dao;
using System.Windows.Forms;
using JalviNor.Entity;
using AGBaseEntity.Entity;

namespace JalviNor.Utils.ImPort
{
    public abstract class FileBaseManager
    {
        /// <summary>
        /// Must be assigned through Progress before SetProgress runs, because SetProgress calls it
        /// without checking for null.
        /// </summary>
        protected AGProgressBarControl progress;

        protected DataView planDataView = null;
        protected DataView groupDataView = null;
        protected DataView keywordDataView = null;
        protected DataView ideaDataView = null;
        protected List<PlanInfo> planDataList = null;
        protected List<UnitInfo> unitDataList = null;
        protected List<KeyWordInfo> kwDataList = null;
        protected List<CreativeInfo> creativeDataList = null;
        protected Dictionary<string, PlanInfo> ignorePDic = null;
        protected Dictionary<string, UnitInfo> ignoreUDic = null;
        protected List<KeyWordInfo> ignoreKList = null;
        protected List<CreativeInfo> ignoreCList = null;
        protected LocalBatchDao batchDao = null;
        /// <summary>
        /// Unlike the other collections this starts empty rather than null, so subclasses can add
        /// to it without creating it first.
        /// </summary>
        protected Dictionary<string, string> allDataNameAndIdDic = new Dictionary<string, string>();
        protected FileOperateInfo oprInfo = null;
        protected bool isIgnore = false;
        protected string fileName = null;
        protected bool isUserCancel = false;

        public FileBaseManager()
        {
            // Each manager gets its own batch dao.
            batchDao = new LocalBatchDao();
        }

        public DataView PlanDataView
        {
            set { this.planDataView = value; }
        }

        public DataView GroupDataView
        {
            set { this.groupDataView = value; }
        }

        public DataView KeywordDataView
        {
            set { this.keywordDataView = value; }
        }

        public DataView IdeaDataView
        {
            set { this.ideaDataView = value; }
        }

        public AGProgressBarControl Progress
        {
            set { this.progress = value; }
            get { return this.progress; }
        }

        public bool IsIgnore
        {
            set { this.isIgnore = value; }
        }

        public FileOperateInfo OprInfo
        {
            set { this.oprInfo = value; }
            get { return this.oprInfo; }
        }

        public string FileName
        {
            set { this.fileName = value; }
        }

        public bool IsUserCancel
        {
            set { this.isUserCancel = value; }
            get { return this.isUserCancel; }
        }

        public virtual bool ChkFileTitle()
        {
            return true;
        }

        /// <summary>
        /// The header check of the analyses that report why a header is refused (the 360 file's);
        /// the others answer through ChkFileTitle().
        /// </summary>
        public virtual bool ChkFileTitle(ref string msg)
        {
            // The default ignores msg and leaves it as the caller passed it, so a false result
            // from a subclass's plain ChkFileTitle comes with no reason.
            return ChkFileTitle();
        }

        public virtual void GetDataLevelCountToFile()
        { 
        }

        public virtual void ImportPlanData()
        {
        }

        public virtual void ImportUnitData()
        {
        }

        public virtual void ImportKeywordData()
        {
        }

        public virtual void ImportCreativeData()
        {
        }

        protected void SetProgress(int step)
        {
            progress.SetProgress(step);
        }

        protected string GetFigurePause(string pause)
        {
            // Only the exact label "启用" gives "0"; any other text, including an empty string,
            // gives "1".
            if (pause == "启用")
                return "0";
            else
                return "1";
        }

        protected string GetChePause(string pause)
        {
            // This is the inverse of GetFigurePause: "0" gives "启用" and every other code gives
            // "暂停", so "暂停" round-trips to "1" and back to "暂停".
            if (pause == "0")
                return "启用";
            else
                return "暂停";
        }

        protected string GetEngMatchType(string matchType)
        {
            // The synonym-inclusive variants collapse to their base type, so "短语-同义包含" becomes
            // "PHRASE", and GetCheMatchType turns that back into plain "短语", dropping the suffix.
            // Unknown labels fall back to EXACT.
            switch (matchType)
            {
                case "精确":
                case "精确-同义包含":
                    return "EXACT";

                case "短语":
                case "短语-同义包含":
                    return "PHRASE";

                case "广泛":
                case "广泛-同义包含":
                    return "BROAD";

                default:
                    return "EXACT";
            }
        }

        protected string GetCheMatchType(string matchType)
        {
            // Unrecognised codes fall back to "精确", matching the EXACT default in GetEngMatchType.
            switch (matchType)
            {
                case "EXACT":
                    return "精确";

                case "PHRASE":
                    return "短语";

                case "BROAD":
                    return "广泛";

                default:
                    return "精确";
            }
        }

        protected string ClearSingleSymbol(string data)
        {
            string escaped = null;
            // Each single quote is doubled in the way SQL string literals expect, so "it's"
            // becomes "it''s". A null argument throws here on Contains.
            if (data.Contains("'"))
            {
                escaped = data.Replace("'", "''");
            }
            else
            {
                escaped = data;
            }

            return escaped;
        }
    }
}
