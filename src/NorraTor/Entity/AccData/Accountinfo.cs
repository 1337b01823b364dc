/*
 * Holds one account's identity, budget, balances, targeting, status, time settings and four
 * display switches as a plain mutable object. Each property reads and writes its own private field
 * directly, with no validation, conversion or link to any other property. The four switch fields
 * start at -1, so -1 marks a switch that no caller has assigned yet. The array and string
 * properties hand out the stored references, so callers share them with the object.
 */
using System;

namespace NorraTor.Entity.AccData
{
    /// <summary>
    /// 账户信息
    /// </summary>
    public class Accountinfo
    {
        private int mediaId;

        private int accid;

        private string accname;

        /// <summary>
        /// Stored as a bare integer; this class defines no set of allowed budget types and checks
        /// none.
        /// </summary>
        private int budgetType;

        /// <summary>
        /// No range check is made, so zero, negative or NaN budgets are kept exactly as given.
        /// </summary>
        private double budget;

        private double balance;

        /// <summary>
        /// The PC and mobile balances are stored apart from Balance; nothing here keeps them
        /// summing to it, so each must be set on its own.
        /// </summary>
        private double pcBalance;

        private double mobileBalance;

        /// <summary>
        /// Kept as an unparsed string; any region format is up to the code that reads and writes
        /// it.
        /// </summary>
        private string regionTarget;

        private string userStat;

        /// <summary>
        /// Both time arrays stay null until assigned, so readers must check for null; their lengths
        /// and order are not checked or paired with each other.
        /// </summary>
        private DateTime[] offlinetime;

        private DateTime[] onlinetime;

        /// <summary>创意时段标记开关</summary>
        private int isDynamicCreative = -1;
        ///<summary>侧边转化按钮开关</summary>
        private int isDynamicTagSublink = -1;
        ///<summary>热搜标红开关</summary>
        private int isDynamicHotRedirect = -1;
        ///<summary>首屏时段标记开关</summary>
        private int isDynamicTitle = -1;

        /// <summary>
        /// 账户信息
        /// </summary>
        public Accountinfo()
        {
            // Assigns -1 to switch fields that their initializers already set to -1, so a fresh
            // object starts with those switches at -1.
            this.isDynamicTitle = -1;
            this.isDynamicCreative = -1;
            this.isDynamicHotRedirect = -1;
            this.isDynamicTitle = -1;
        }
        /// <summary>媒体ID</summary>
        public int MediaId
        {
            get
            {
                return this.mediaId;
            }
            set
            {
                this.mediaId = value;
            }
        }

        /// <summary>账户ID</summary>
        public int Accid
        {
            get
            {
                return this.accid;
            }
            set
            {
                this.accid = value;
            }
        }

        /// <summary>账户名称</summary>
        public string Accname
        {
            get
            {
                return this.accname;
            }
            set
            {
                this.accname = value;
            }
        }

        /// <summary>账户预算类型</summary>
        public int BudgetType
        {
            get
            {
                return this.budgetType;
            }
            set
            {
                this.budgetType = value;
            }
        }

        /// <summary>账户预算</summary>
        public double Budget
        {
            get
            {
                return this.budget;
            }
            set
            {
                this.budget = value;
            }
        }

        /// <summary>账户余额</summary>
        public double Balance
        {
            get
            {
                return this.balance;
            }
            set
            {
                this.balance = value;
            }
        }

        /// <summary>PC端余额</summary>
        public double PcBalance
        {
            get
            {
                return this.pcBalance;
            }
            set
            {
                this.pcBalance = value;
            }
        }

        /// <summary>移动端余额</summary>
        public double MobileBalance
        {
            get
            {
                return this.mobileBalance;
            }
            set
            {
                this.mobileBalance = value;
            }
        }

        /// <summary>地域定向</summary>
        public string RegionTarget
        {
            get
            {
                return this.regionTarget;
            }
            set
            {
                this.regionTarget = value;
            }
        }

        /// <summary>账户状态</summary>
        public string UserStat
        {
            get
            {
                return this.userStat;
            }
            set
            {
                this.userStat = value;
            }
        }

        /// <summary>下线时段设置</summary>
        public DateTime[] Offlinetime
        {
            get
            {
                // Returns the stored array itself, not a copy, so changing its elements changes
                // this object's offline times.
                return this.offlinetime;
            }
            set
            {
                // Keeps the caller's array reference, so later edits by the caller show through
                // this property.
                this.offlinetime = value;
            }
        }

        /// <summary>上线时段设置</summary>
        public DateTime[] Onlinetime
        {
            get
            {
                return this.onlinetime;
            }
            set
            {
                this.onlinetime = value;
            }
        }

        /// <summary>创意时段标记开关</summary>
        public int IsDynamicCreative
        {
            get
            {
                // Yields -1 until a caller assigns a value, as set by the field initializer.
                return this.isDynamicCreative;
            }
            set
            {
                this.isDynamicCreative = value;
            }
        }

        ///<summary>侧边转化按钮开关</summary>
        public int IsDynamicTagSublink
        {
            get
            {
                return this.isDynamicTagSublink;
            }
            set
            {
                this.isDynamicTagSublink = value;
            }
        }

        ///<summary>热搜标红开关</summary>
        public int IsDynamicHotRedirect
        {
            get
            {
                return this.isDynamicHotRedirect;
            }
            set
            {
                this.isDynamicHotRedirect = value;
            }
        }

        ///<summary>首屏时段标记开关</summary>
        public int IsDynamicTitle
        {
            get
            {
                return this.isDynamicTitle;
            }
            set
            {
                this.isDynamicTitle = value;
            }
        }
    }
}
