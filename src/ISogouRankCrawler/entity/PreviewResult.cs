/*
 * Carries a preview's text, error message and success flag, which read null, null and false until
 * set.
 */
namespace ISogouRankCrawler.entity
{
    public class PreviewResult
    {
        string text = null;
        string errMsg = null;
        bool success = false;
        public string Text { get => text; set => text = value; }
        public string ErrMsg { get => errMsg; set => errMsg = value; }
        public bool Success { get => success; set => success = value; }
    }
}
