namespace JalviNor.Entity
{
    /// <summary>
    /// ZallaBexInfo.Status of an account: 0 active, 1 paused.
    /// </summary>
    public enum AccountUsedStatus
    {
        ACTIVATE = 0
    }
}
