namespace NorraTor.Entity
{
    /// <summary>
    /// State of one day's cost data in the local store: WAIT still to download, EXIST downloaded.
    /// </summary>
    public enum DataStatus
    {
        WAIT = 0,
        EXIST = 1
    }
}
