/*
 * Builds a pair of in-memory tables for plans, units or keywords that share one column layout:
 * ResultTable for accepted rows and ErrTable for rejected ones. The constructor picks the column
 * set from DtType and adds every column to both tables through AddColumn, so a row from one
 * table's schema fits the other. Only ResultTable gets a primary key, so it refuses duplicate keys
 * while ErrTable accepts them. PlanCache and UnitCache are not created here and stay null until a
 * caller assigns them.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace AGBaseDao.Entity
{
    /// <summary>
    /// src columns hold long ids and des columns hold string names, numbered by level: 1 is the
    /// plan, 2 the unit and 3 the keyword.
    /// </summary>
    public class DaoDt
    {
        public enum DtType
        {
            Plan,
            Unit,
            Keyword,
        }
        private DataTable resultTable;
        public DataTable ResultTable
        {
            get { return resultTable; }
            set { resultTable = value; }
        }
        private DataTable errTable;
        public DataTable ErrTable
        {
            get { return errTable; }
            set { errTable = value; }
        }
        /// <summary>
        /// Not created by the constructor, so it is null until it is set.
        /// </summary>
        private Dictionary<string, string> planCache;
        public Dictionary<string, string> PlanCache
        {
            get { return planCache; }
            set { planCache = value; }
        }
        /// <summary>
        /// Nested dictionary that is also left null until it is assigned.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> unitCache;
        public Dictionary<string, Dictionary<string, string>> UnitCache
        {
            get { return unitCache; }
            set { unitCache = value; }
        }
        /// <summary>
        /// Adds each column to both tables so that their schemas stay the same. A name that is
        /// already present in either table makes DataColumnCollection.Add throw.
        /// </summary>
        private void AddColumn(string colName, System.Type type)
        {
            this.ResultTable.Columns.Add(colName, type);
            this.ErrTable.Columns.Add(colName, type);
        }
        /// <summary>
        /// An enum value outside the three cases leaves both tables without columns.
        /// </summary>
        public DaoDt(DtType type)
        {
            this.ResultTable = new DataTable();
            this.ErrTable = new DataTable();
            switch (type)
            {
                case DtType.Plan:
                    this.AddColumn("src1", typeof(long));
                    this.AddColumn("des1", typeof(string));
                    this.AddColumn("pause", typeof(int));
                    this.AddColumn("budget", typeof(double));
                    this.AddColumn("regionTarget", typeof(string));
                    this.AddColumn("schedule", typeof(string));
                    this.AddColumn("beginTime", typeof(DateTime));
                    this.AddColumn("endTime", typeof(DateTime));
                    this.AddColumn("priceRatio", typeof(double));
                    this.AddColumn("negativeWords", typeof(string));
                    this.AddColumn("exactNegativeWords", typeof(string));
                    this.AddColumn("negativeWordsCount", typeof(int));
                    this.AddColumn("exactNegativeWordsCount", typeof(int));
                    this.AddColumn("showProb", typeof(int));
                    this.AddColumn("device", typeof(int));
                    this.AddColumn("excludeIp", typeof(string));
                    this.AddColumn("status", typeof(string));
                    this.AddColumn("extendAdType", typeof(int));
                    // Plans are unique by name alone. Adding a second plan with the same des1 to
                    // ResultTable throws a ConstraintException.
                    this.ResultTable.PrimaryKey = new DataColumn[] { this.ResultTable.Columns["des1"]};
                    break;
                case DtType.Unit:
                    this.AddColumn("src1", typeof(long));
                    this.AddColumn("src2", typeof(long));
                    this.AddColumn("des1", typeof(string));
                    this.AddColumn("des2", typeof(string));
                    this.AddColumn("pause", typeof(int));
                    this.AddColumn("status", typeof(string));
                    this.AddColumn("maxPrice", typeof(double));
                    this.AddColumn("negativeWords", typeof(string));
                    this.AddColumn("negativeWordsCount", typeof(int));
                    this.AddColumn("exactNegativeWords", typeof(string));
                    this.AddColumn("exactNegativeWordsCount", typeof(int));
                    // A unit is unique by its plan id (src1) together with its own name (des2), so
                    // two plans may each have a unit with the same name.
                    this.ResultTable.PrimaryKey = new DataColumn[] { this.ResultTable.Columns["src1"], this.ResultTable.Columns["des2"] };
                    break;
                case DtType.Keyword:
                    this.AddColumn("src1", typeof(long));
                    this.AddColumn("src2", typeof(long));
                    this.AddColumn("src3", typeof(long));
                    this.AddColumn("des1", typeof(string));
                    this.AddColumn("des2", typeof(string));
                    this.AddColumn("des3", typeof(string));
                    this.AddColumn("matchType", typeof(string));
                    this.AddColumn("status", typeof(string));
                    this.AddColumn("pause", typeof(int));
                    this.AddColumn("price", typeof(double));
                    this.AddColumn("quality", typeof(int));
                    this.AddColumn("mobilequality", typeof(int));
                    this.AddColumn("trackingUrl", typeof(string));
                    this.AddColumn("mobileDestinationUrl", typeof(string));
                    // A keyword is unique by plan id, unit id and keyword text. Primary-key
                    // columns reject null, so rows must fill all three columns.
                    this.ResultTable.PrimaryKey = new DataColumn[] { this.ResultTable.Columns["src1"], this.ResultTable.Columns["src2"],this.ResultTable.Columns["des3"] };
                    break;
            }
        }
        public void AddRow(DataRow dr)
        {
        }
    }
}
