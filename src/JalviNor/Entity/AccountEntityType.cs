namespace JalviNor.Entity
{
    /// <summary>
    /// The levels of the local edit tables, numbered as BaseDBCommand numbers them (1 计划 ... 4).
    /// AG360Utility.DeleteAllLocalData clears every level from Campaign to Keyword.
    /// </summary>
    public enum AccountEntityType
    {
        Campaign = 1,
        Keyword = 4
    }
}
