namespace JaldaTix.Public
{
    /// <summary>
    /// 创意表的列名：each name is the column of the creative table (Idea) that an info panel
    /// control edits or shows, so Name.ToString() gives the column.
    /// </summary>
    public enum eIdeaColumns
    {
        des3,
        des4,
        des5,
        url,
        displayUrl,
        mobileDestinationUrl,
        mobileDisplayUrl,
        pause,
        status,
        device,
        mobileStatus
    }
}
