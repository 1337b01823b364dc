namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// {
    ///  "maxNum" : 6,
    ///  "monthFilter" : {
    ///    "monthBegin" : 201202,
    ///    "monthEnd" : 201203
    ///  }
    /// }
    /// </summary>
    class SEKeywordParams
    {
        /// <summary>
        /// 关键字
        /// </summary>
        public SEAPICommons.common.SEKeyword kw = null;

        /// <summary>
        ///  请求的类型
        /// </summary>
        public string matchType = string.Empty;

        /// <summary>
        /// 请求参数的json字符串
        /// </summary>
        public string jsonParams = string.Empty;
    }

    /// <summary>
    /// Records which request failed, keyed by match type and the index that failed, with the error
    /// code; -1 and empty are the values until they are set.
    /// </summary>
    class SEKeywordFailure
    {
        /// <summary>
        ///  请求的类型
        /// </summary>
        public string matchType = string.Empty;

        /// <summary>
        /// 错误的index
        /// </summary>
        public int index = -1;

        /// <summary>
        /// 错误的代码
        /// </summary>
        public string code = string.Empty;     
    }

}
