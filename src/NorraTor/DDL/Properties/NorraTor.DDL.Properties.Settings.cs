using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Configuration;

namespace NorraTor.DDL.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public Settings()
        {
        }

        /// <summary> 
        /// 默认实例
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        #region [ WebService URL ]
        [ApplicationScopedSetting]
		[DebuggerNonUserCode]
        [SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]        
		[DefaultSettingValue("http://127.0.0.1:18090/KeywordService.asmx")]
		public string NorraTor_DDL_keywordService_KeywordService
		{
			get
			{
                return (string)(this["NorraTor_DDL_keywordService_KeywordService"]);

			}
		}
		
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/OptService.asmx")]
		[DebuggerNonUserCode]
		public string NorraTor_DDL_optSettingService_OptService
		{
			get
			{
                return (string)(this["NorraTor_DDL_optSettingService_OptService"]);

			}
		}
		
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/UserWebService.asmx")]
		[DebuggerNonUserCode]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		public string NorraTor_DDL_agUserWebService_UserWebService
		{
			get
			{
                return (string)(this["NorraTor_DDL_agUserWebService_UserWebService"]);

			}
		}
		
		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("http://127.0.0.1:18090/IdeaService.asmx")]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		public string NorraTor_DDL_ideaService_IdeaService
		{
			get
			{
                return (string)(this["NorraTor_DDL_ideaService_IdeaService"]);

			}
		}
		
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/PlanService.asmx")]
		[DebuggerNonUserCode]
		public string NorraTor_DDL_planService_PlanService
		{
			get
			{
                return (string)(this["NorraTor_DDL_planService_PlanService"]);

			}
		}
		
		[ApplicationScopedSetting]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[DebuggerNonUserCode]
		[DefaultSettingValue("http://127.0.0.1:18090/AGRuleService.asmx")]
		public string NorraTor_DDL_agRuleService_AGRuleService
		{
			get
			{
                return (string)(this["NorraTor_DDL_agRuleService_AGRuleService"]);

			}
		}
		
		[ApplicationScopedSetting]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[DebuggerNonUserCode]
		[DefaultSettingValue("http://127.0.0.1:18090/AccountService.asmx")]
		public string NorraTor_DDL_zallaBexService_AccountService
		{
			get
			{
                return (string)(this["NorraTor_DDL_zallaBexService_AccountService"]);

			}
		}
		
		[DebuggerNonUserCode]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/UnitService.asmx")]
		public string NorraTor_DDL_unitService_UnitService
		{
			get
			{
                return (string)(this["NorraTor_DDL_unitService_UnitService"]);

			}
		}

		[DebuggerNonUserCode]
		[DefaultSettingValue("http://127.0.0.1:18090/JobGroupApp.asmx")]
		[ApplicationScopedSetting]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		public string NorraTor_DDL_JobGroupApp_JobGroupApp
		{
			get
			{
                return (string)(this["NorraTor_DDL_JobGroupApp_JobGroupApp"]);
			}
		}

		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("http://127.0.0.1:18090/Task.asmx")]
		public string NorraTor_DDL_Task_Task
		{
			get
			{
                return (string)(this["NorraTor_DDL_Task_Task"]);

			}
		}
		
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/TaskConfAndTrigger.asmx")]
		[DebuggerNonUserCode]
		public string NorraTor_DDL_TaskConfAndTrigger_TaskConfAndTrigger
		{
			get
			{
                return (string)(this["NorraTor_DDL_TaskConfAndTrigger_TaskConfAndTrigger"]);
			}
		}
		
		[ApplicationScopedSetting]
		[SpecialSetting(SpecialSetting.WebServiceUrl)]
		[DefaultSettingValue("http://127.0.0.1:18090/AGTaskService.asmx")]
		[DebuggerNonUserCode]
		public string NorraTor_DDL_taskService_AGTaskService
		{
			get
			{
                return (string)(this["NorraTor_DDL_taskService_AGTaskService"]);
			}
		}

        #endregion

        #region [ Async WebService URL ]

		[DebuggerNonUserCode]
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/AsyncJobWebServiceV2.asmx")]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		public string NorraTor_DDL_asyncJobWebService_AsyncJobWebServiceV2
		{
            get
            {
                return (string)(this["NorraTor_DDL_asyncJobWebService_AsyncJobWebServiceV2"]);

            }
		}
		
		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("http://127.0.0.1:18090/ReportDownloadWebServiceV2.asmx")]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		public string NorraTor_DDL_AGReportDownloadWebService_ReportDownloadWebServiceV2
		{
			get
			{
                return (string)(this["NorraTor_DDL_AGReportDownloadWebService_ReportDownloadWebServiceV2"]);

			}
		}
		
		[SpecialSetting(SpecialSetting.WebServiceUrl)]
		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("http://127.0.0.1:18090/WordsegmentationWebservice.asmx")]
		public string NorraTor_DDL_Wordsegmentationservice_WordsegmentationWebservice
		{
			get
			{
                return (string)(this["NorraTor_DDL_Wordsegmentationservice_WordsegmentationWebservice"]);
			}
		}

        #endregion
        #region [ Client Manager URL ]

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[DefaultSettingValue("http://127.0.0.1:18090/UserMgrWebService.asmx")]
		public string NorraTor_DDL_userMgrWebService_UserMgrWebService
		{
			get
			{
                return (string)(this["NorraTor_DDL_userMgrWebService_UserMgrWebService"]);
			}
		}
		
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/CustomerMgrWebService.asmx")]
		[DebuggerNonUserCode]
		public string NorraTor_DDL_customerMgrWebService_CustomerMgrWebService
		{
			get
			{
                return (string)(this["NorraTor_DDL_customerMgrWebService_CustomerMgrWebService"]);
			}
		}

		[ApplicationScopedSetting]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[DefaultSettingValue("http://127.0.0.1:18090/AGQuotaService.asmx")]
		[DebuggerNonUserCode]
		public string NorraTor_DDL_agQuotaService_AGQuotaService
		{
			get
			{
                return (string)(this["NorraTor_DDL_agQuotaService_AGQuotaService"]);
			}
		}
		
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/RevWebService.asmx")]
		[DebuggerNonUserCode]
		public string NorraTor_DDL_revService_RevWebService
		{
			get
			{
                return (string)(this["NorraTor_DDL_revService_RevWebService"]);
			}
		}
		
		[DebuggerNonUserCode]
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/CustomerReportService.asmx")]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		public string NorraTor_DDL_customerReportService_CustomerReportService
		{
			get
			{
                return (string)(this["NorraTor_DDL_customerReportService_CustomerReportService"]);
			}
		}

		[DebuggerNonUserCode]
		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18090/secrawl/CrawTaskService.asmx")]
		[SpecialSettingAttribute(SpecialSetting.WebServiceUrl)]
		public string NorraTor_DDL_CrawTaskService_CrawTaskService
		{
			get
			{
                return (string)(this["NorraTor_DDL_CrawTaskService_CrawTaskService"]);
			}
		}

        #endregion
    }
}
