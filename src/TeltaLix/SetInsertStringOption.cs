namespace TeltaLix
{
    /// <summary>
    /// 插入文字设置：the text Function.InsertWith puts before or after a value.
    /// </summary>
    public class SetInsertStringOption
    {
        public enum SetOption
        {
            AppendFirst = 1,
            AppendLast = 2
        }

        public SetOption Type;

        public string OptionString = string.Empty;

        /// <summary>
        /// 要修改的列
        /// </summary>
        public System.Collections.Generic.List<string> ScopeColumns;
    }
}
