namespace TeltaLix
{
    /// <summary>
    /// URL设置：how Function.ModifyUrl changes a URL (replace it, append to it, drop one parameter
    /// or every parameter).
    /// </summary>
    public class SetURLOption
    {
        public enum SetOption
        {
            ReplaceURL = 1,
            AppendToURL = 2,
            DelSpecParam = 3,
            DelAllParam = 4,
            // The names JaldaTix.Tools.FrmURLSet gives the same four choices.
            AllModify = ReplaceURL, AddText = AppendToURL, DelParam = DelSpecParam, DelAll = DelAllParam
        }

        public SetOption Type;

        public string OptionString = string.Empty;

        /// <summary>
        /// 层级及其要修改的列（FrmURLSet 中勾选的范围）
        /// </summary>
        public AGBaseEntity.GrainType grainType;

        public System.Collections.Generic.List<string> ScopeColumns;
    }
}
