/*
 * Base class for per-account cost downloads: it holds the current account, a cancel flag and ten
 * result tables, one PC and one Mobile table for each of the account, plan, group, keyword and
 * creative levels. Setting AccountInfo stores the account and its name, then calls the virtual
 * InitDB hook. InitDataTable builds the tables from the overridable schema methods, which take
 * their metric columns from the two name arrays. The public getters return null until
 * InitDataTable has run.
 */
using System;
using CALNOLIO;
using System.Data;
using NorraTor.Entity;
using NorraTor.DataController;


namespace TeltaLix
{
    public class BaseCostDataDownload
    {
        /// <summary>
        /// Defaults to true, and in the shown code only the IsUserCancel setter changes it.
        /// </summary>
        protected bool _isUserCancel = true;
        //账户名  主key
        protected string _accName = null;
        //账户信息
        protected ZallaBexInfo _accInfo = null;
        /// <summary>在base中特有的变量，其他base没有该变量，故用此变量存储非账户value</summary>
        protected DataTable _dtSublink_PC;

        public ZallaBexInfo AccountInfo
        {
            get { return _accInfo; }
            // The name is copied before InitDB runs, so an override of InitDB can already read
            // _accName. A null value throws NullReferenceException at the Accname read, after
            // _accInfo has already been set to null.
            set
            {
                _accInfo = value;
                _accName = _accInfo.Accname;
                InitDB();
            }
        }


        public bool IsUserCancel
        {
            get { return _isUserCancel; }
            set { _isUserCancel = value; }
        }

        protected DataTable _dtAccount_PC = null;
        protected DataTable _dtAccount_Mobile = null;
        protected DataTable _dtPlan_PC = null;
        protected DataTable _dtPlan_Mobile = null;
        protected DataTable _dtGroup_PC = null;
        protected DataTable _dtGroup_Mobile = null;
        protected DataTable _dtKeyword_PC = null;
        protected DataTable _dtKeyword_Mobile = null;
        protected DataTable _dtCreative_PC = null;
        protected DataTable _dtCreative_Mobile = null;
        /// <summary>账户数据</summary>
        public DataTable AccountCostData_PC { get { return _dtAccount_PC; } }
        /// <summary>账户数据</summary>
        public DataTable AccountCostData_Mobile { get {return _dtAccount_Mobile; } }
        /// <summary>计划数据</summary>
        public DataTable PlanCostData_PC { get { return _dtPlan_PC; } }
        /// <summary>计划数据</summary>
        public DataTable PlanCostData_Mobile { get { return _dtPlan_Mobile; } }
        /// <summary>单元数据</summary>
        public DataTable GroupCostData_PC { get {return _dtGroup_PC; } }
        /// <summary>单元数据</summary>
        public DataTable GroupCostData_Mobile { get { return _dtGroup_Mobile; } }
        /// <summary>关键词数据</summary>
        public DataTable KeywordCostData_PC { get {return _dtKeyword_PC; } }
        /// <summary>关键词数据</summary>
        public DataTable KeywordCostData_Mobile { get {return _dtKeyword_Mobile; } }
        /// <summary>创意数据</summary>
        public DataTable CreativeCostData_PC { get { return _dtCreative_PC; } }
        /// <summary>创意数据</summary>
        public DataTable CreativeCostData_Mobile { get { return _dtCreative_Mobile; } }

        /// <summary>
        /// Each name becomes a double column after the ID columns. The schema methods read these
        /// arrays when they are called, so a derived class must change them before InitDataTable
        /// for the change to take effect.
        /// </summary>
        protected string[] _performanceData ={"cost", "cpc", "click", "impression", "ctr", "cpm", "conversion"};
        /// <summary>
        /// Keyword tables use this list, which puts position between cpm and conversion: eight
        /// metrics instead of seven.
        /// </summary>
        protected string[] _performanceData_Keyword = { "cost", "cpc", "click", "impression", "ctr", "cpm", "position", "conversion" };


        protected virtual void InitDB()
        {
        }

        /// <summary>
        /// PC and Mobile each get their own new table from the same schema method, so rows added to
        /// one never show up in the other. Calling this again replaces all ten tables with empty
        /// ones.
        /// </summary>
        protected void InitDataTable()
        {
            _dtAccount_PC = InitDataTableAccount();
            _dtAccount_Mobile = InitDataTableAccount();
            _dtPlan_PC = InitDataTablePlan();
            _dtPlan_Mobile = InitDataTablePlan();
            _dtGroup_PC = InitDataTableGroup();
            _dtGroup_Mobile = InitDataTableGroup();
            _dtKeyword_PC = InitDataTableKeyword();
            _dtKeyword_Mobile = InitDataTableKeyword();
            _dtCreative_PC = InitDataTableCreative();
            _dtCreative_Mobile = InitDataTableCreative();
        }

        /// <summary>
        /// Account rows are keyed by date, not by ID: one DateTime column plus seven metrics, eight
        /// columns in all.
        /// </summary>
        protected virtual DataTable InitDataTableAccount()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("date", typeof(DateTime));
            foreach (string value in _performanceData)
                dt.Columns.Add(value, typeof(double));

            return dt;
        }
        /// <summary>
        /// One long ID column, src1, then seven metrics: eight columns.
        /// </summary>
        protected virtual DataTable InitDataTablePlan()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("src1", typeof(long));
            foreach (string value in _performanceData)
                dt.Columns.Add(value, typeof(double));

            return dt;
        }
        /// <summary>
        /// Two long ID columns, src1 and src2, then seven metrics: nine columns.
        /// </summary>
        protected virtual DataTable InitDataTableGroup()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("src1", typeof(long));
            dt.Columns.Add("src2", typeof(long));
            foreach (string value in _performanceData)
                dt.Columns.Add(value, typeof(double));

            return dt;
        }
        /// <summary>
        /// Three ID columns plus eight keyword metrics make eleven columns, one more than the
        /// creative table because of position.
        /// </summary>
        protected virtual DataTable InitDataTableKeyword()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("src1", typeof(long));
            dt.Columns.Add("src2", typeof(long));
            dt.Columns.Add("src3", typeof(long));
            foreach (string value in _performanceData_Keyword )
                dt.Columns.Add(value, typeof(double));

            return dt;
        }
        /// <summary>
        /// Same three ID columns as the keyword table but the seven-metric list, so ten columns and
        /// no position column.
        /// </summary>
        protected virtual DataTable InitDataTableCreative()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("src1", typeof(long));
            dt.Columns.Add("src2", typeof(long));
            dt.Columns.Add("src3", typeof(long));
            foreach (string value in _performanceData)
                dt.Columns.Add(value, typeof(double));

            return dt;
        }




    }
}
