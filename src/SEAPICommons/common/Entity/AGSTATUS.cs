namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// Outcome of an engine call, the engine's own header status: 0 all done, 1 some items failed,
    /// 2 the call failed. OK and Success are the names other callers give to SUCCESS.
    /// </summary>
    public enum AGSTATUS
    {
        SUCCESS = 0,
        OK = SUCCESS,
        Success = SUCCESS,
        FAILURE_PART = 1,
        ERROR = 2
    }
}
