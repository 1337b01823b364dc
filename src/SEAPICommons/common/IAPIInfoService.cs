namespace SEAPICommons.common
{
    /// <summary>
    /// The match types of one engine: their Chinese names and whether a name is one of them.
    /// </summary>
    public interface IAPIInfoService
    {
        string TransMatchType_CN(string agMatchType);

        bool CheckMatchType(string matchType);
    }

    /// <summary>
    /// Keyword recommendation of one engine.
    /// </summary>
    public interface IKRService
    {
        SEKRResult[] GetKRByseedWord(string seedWord, SESeedFilter seedFilter);
    }
}
