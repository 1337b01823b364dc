namespace TeltaLix.Editor
{
    /// <summary>
    /// 上传操作信息：how many local rows of each level wait to be added (A), modified (M) or
    /// deleted (D); BaseUpLoadController.UpLoad runs only the steps whose count is not 0.
    /// </summary>
    public class UpLoadOperateInfo
    {
        public int PlanC_Add = 0;
        public int PlanC_Modify = 0;
        public int PlanC_Del = 0;
        public int GroupC_Add = 0;
        public int GroupC_Modify = 0;
        public int GroupC_Del = 0;
        public int KWC_Add = 0;
        public int KWC_Modify = 0;
        public int KWC_Del = 0;
        public int IdeaC_Add = 0;
        public int IdeaC_Modify = 0;
        public int IdeaC_Del = 0;
        public int SubLinkC_Add = 0;
        public int SubLinkC_Modify = 0;
        public int SubLinkC_Del = 0;
        public int PhoneC_Add = 0;
        public int PhoneC_Modify = 0;
        public int PhoneC_Del = 0;
        public int ImageC_Add = 0;
        public int ImageC_Modify = 0;
        public int ImageC_Del = 0;
    }
}
