namespace SEAPICommons.common.Entity.baiduV3
{
    /// <summary>
    /// The answer of a result-page preview: the quota used and left, what failed, and the pages.
    /// </summary>
    public class ResHeader_preview
    {
        public int Status { get; set; }

        public string Desc { get; set; }

        public int Quota { get; set; }

        public int Rquota { get; set; }

        public Failure_preview[] Failures { get; set; }

        public Info_preview[] Infos { get; set; }
    }

    /// <summary>
    /// The result page of one keyword: Data is the page as base64 of gzip-compressed UTF-8 HTML.
    /// </summary>
    public class Info_preview
    {
        public string Keyword { get; set; }

        public string Data { get; set; }
    }

    /// <summary>
    /// One failure of a preview: Position names the keyword (e.g. "...getpreviewrequest.keywords[2]").
    /// </summary>
    public class Failure_preview
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public string Position { get; set; }

        public string Content { get; set; }
    }
}
