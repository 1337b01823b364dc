namespace JaldaTix
{
    /// <summary>
    /// 界面常量
    /// </summary>
    public class UIConstant
    {
        /// <summary>
        /// The level of a node in the account tree: accounts at the root, their plans, then the
        /// plans' groups (BaseGlobalData.Level_Plan and Level_Group).
        /// </summary>
        public enum TreeNodeLevel
        {
            Account = 0,
            Campagin = 1,
            Group = 2
        }
    }
}
