using System;
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace NorraTor.DDL.TaskConfAndTrigger
{
    [System.Serializable, System.Xml.Serialization.XmlType(Namespace = "http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThrough, System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.8662"), System.Xml.Serialization.XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class MySoapHeader : SoapHeader
    {
        private string usernameField;
        private string passwordField;
        private System.Xml.XmlAttribute[] anyAttrField;
        /// <remarks/>
        public string Username
        {
            get { return this.usernameField; }
            set { this.usernameField = value; }
        }

        /// <remarks/>
        public string Password
        {
            get { return this.passwordField; }
            set { this.passwordField = value; }
        }

        /// <remarks/>
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr
        {
            get { return this.anyAttrField; }
            set { this.anyAttrField = value; }
        }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.8662")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class TriggerDependency
    {

        private int depScopeField;

        private string preqTrKeyField;

        private string depTrKeyField;

        private int timeoutField;

        private int timeoutStrategyField;

        private System.DateTime createTimeField;

        private System.DateTime updateTimeField;

        /// <remarks/>
        public int DepScope
        {
            get
            {
                return this.depScopeField;
            }
            set
            {
                this.depScopeField = value;
            }
        }

        /// <remarks/>
        public string PreqTrKey
        {
            get
            {
                return this.preqTrKeyField;
            }
            set
            {
                this.preqTrKeyField = value;
            }
        }

        /// <remarks/>
        public string DepTrKey
        {
            get
            {
                return this.depTrKeyField;
            }
            set
            {
                this.depTrKeyField = value;
            }
        }

        /// <remarks/>
        public int Timeout
        {
            get
            {
                return this.timeoutField;
            }
            set
            {
                this.timeoutField = value;
            }
        }

        /// <remarks/>
        public int TimeoutStrategy
        {
            get
            {
                return this.timeoutStrategyField;
            }
            set
            {
                this.timeoutStrategyField = value;
            }
        }

        /// <remarks/>
        public System.DateTime CreateTime
        {
            get
            {
                return this.createTimeField;
            }
            set
            {
                this.createTimeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime UpdateTime
        {
            get
            {
                return this.updateTimeField;
            }
            set
            {
                this.updateTimeField = value;
            }
        }
    }

    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.8662")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class TriggerItem
    {
        private SchedKey trkeyField;

        private int typeField;

        private string tckeyField;

        private string cronexpField;

        private int dependonField;

        private int misfireinstructionField;

        private int statusField;

        private string descriptionField;

        private System.DateTime startTimeField;

        private System.DateTime endTimeField;

        private System.DateTime prevFireTimeField;

        private System.DateTime nextFireTimeField;

        private System.DateTime createTimeField;

        private System.DateTime updateTimeField;

        /// <remarks/>
        public SchedKey Trkey
        {
            get
            {
                return this.trkeyField;
            }
            set
            {
                this.trkeyField = value;
            }
        }

        /// <remarks/>
        public int Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        public string Tckey
        {
            get
            {
                return this.tckeyField;
            }
            set
            {
                this.tckeyField = value;
            }
        }

        /// <remarks/>
        public string Cronexp
        {
            get
            {
                return this.cronexpField;
            }
            set
            {
                this.cronexpField = value;
            }
        }

        /// <remarks/>
        public int Dependon
        {
            get
            {
                return this.dependonField;
            }
            set
            {
                this.dependonField = value;
            }
        }

        /// <remarks/>
        public int Misfireinstruction
        {
            get
            {
                return this.misfireinstructionField;
            }
            set
            {
                this.misfireinstructionField = value;
            }
        }

        /// <remarks/>
        public int Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <remarks/>
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public System.DateTime StartTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime EndTime
        {
            get
            {
                return this.endTimeField;
            }
            set
            {
                this.endTimeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime PrevFireTime
        {
            get
            {
                return this.prevFireTimeField;
            }
            set
            {
                this.prevFireTimeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime NextFireTime
        {
            get
            {
                return this.nextFireTimeField;
            }
            set
            {
                this.nextFireTimeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime CreateTime
        {
            get
            {
                return this.createTimeField;
            }
            set
            {
                this.createTimeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime UpdateTime
        {
            get
            {
                return this.updateTimeField;
            }
            set
            {
                this.updateTimeField = value;
            }
        }
    }

    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.8662")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class SchedKey
    {

        private int accIdField;

        private int keyTypeField;

        private string keyStrField;

        private string nameField;

        private int groupIdField;

        private int appIdField;

        private int cidField;

        /// <remarks/>
        public int AccId
        {
            get
            {
                return this.accIdField;
            }
            set
            {
                this.accIdField = value;
            }
        }

        /// <remarks/>
        public int KeyType
        {
            get
            {
                return this.keyTypeField;
            }
            set
            {
                this.keyTypeField = value;
            }
        }

        /// <remarks/>
        public string KeyStr
        {
            get
            {
                return this.keyStrField;
            }
            set
            {
                this.keyStrField = value;
            }
        }

        /// <remarks/>
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public int GroupId
        {
            get
            {
                return this.groupIdField;
            }
            set
            {
                this.groupIdField = value;
            }
        }

        /// <remarks/>
        public int AppId
        {
            get
            {
                return this.appIdField;
            }
            set
            {
                this.appIdField = value;
            }
        }

        /// <remarks/>
        public int Cid
        {
            get
            {
                return this.cidField;
            }
            set
            {
                this.cidField = value;
            }
        }
    }

    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://tempuri.org/")]
    [System.Xml.Serialization.XmlInclude(typeof(TaskConfWithTriggerList))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.8662")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class TaskConfigItem
    {

        private string jobkeyField;

        private string paramStrField;

        private string inputFileUrlField;

        private int statusField;

        private SchedKey taskConfKeyField;

        private string descriptionField;

        private string cusP1Field;

        private string cusP2Field;

        private string cusP3Field;

        private int timeoutField;

        private System.DateTime createTimeField;

        private System.DateTime updateTimeField;

        private int retryCountField;

        /// <remarks/>
        public string Jobkey
        {
            get
            {
                return this.jobkeyField;
            }
            set
            {
                this.jobkeyField = value;
            }
        }

        /// <remarks/>
        public string ParamStr
        {
            get
            {
                return this.paramStrField;
            }
            set
            {
                this.paramStrField = value;
            }
        }

        /// <remarks/>
        public string InputFileUrl
        {
            get
            {
                return this.inputFileUrlField;
            }
            set
            {
                this.inputFileUrlField = value;
            }
        }

        /// <remarks/>
        public int Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <remarks/>
        public SchedKey TaskConfKey
        {
            get
            {
                return this.taskConfKeyField;
            }
            set
            {
                this.taskConfKeyField = value;
            }
        }

        /// <remarks/>
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public string CusP1
        {
            get
            {
                return this.cusP1Field;
            }
            set
            {
                this.cusP1Field = value;
            }
        }

        /// <remarks/>
        public string CusP2
        {
            get
            {
                return this.cusP2Field;
            }
            set
            {
                this.cusP2Field = value;
            }
        }

        /// <remarks/>
        public string CusP3
        {
            get
            {
                return this.cusP3Field;
            }
            set
            {
                this.cusP3Field = value;
            }
        }

        /// <remarks/>
        public int Timeout
        {
            get
            {
                return this.timeoutField;
            }
            set
            {
                this.timeoutField = value;
            }
        }

        /// <remarks/>
        public System.DateTime CreateTime
        {
            get
            {
                return this.createTimeField;
            }
            set
            {
                this.createTimeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime UpdateTime
        {
            get
            {
                return this.updateTimeField;
            }
            set
            {
                this.updateTimeField = value;
            }
        }

        /// <remarks/>
        public int RetryCount
        {
            get
            {
                return this.retryCountField;
            }
            set
            {
                this.retryCountField = value;
            }
        }
    }

    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.8662")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class TaskConfWithTriggerList : TaskConfigItem
    {

        private TriggerItem[] triggerlistField;

        /// <remarks/>
        public TriggerItem[] triggerlist
        {
            get
            {
                return this.triggerlistField;
            }
            set
            {
                this.triggerlistField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.8662")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class GetTaskConfWithTriggerListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetTaskConfWithTriggerListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public TaskConfWithTriggerList Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((TaskConfWithTriggerList)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.8662")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class TaskConfStatusChangeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal TaskConfStatusChangeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public int Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
}
