namespace NorraTor.DataController
{
    /// <summary>
    /// Engine ids for AGAPICache.GetAPIPro. APP: the engine whose API keeps the account's apps and
    /// their channel packages (Shenma app promotion, read by ShenmaAccData through AppController).
    /// </summary>
    public enum EngineType
    {
        APP = 15
    }
}
