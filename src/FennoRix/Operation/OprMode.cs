namespace FennoRix.Operation
{
    /// <summary>
    /// Normal adds the tracking parameters a URL lacks and keeps the values it has; Global also
    /// replaces the values it has.
    /// </summary>
    public enum OprMode
    {
        Normal = 0,
        Global = 2
    }
}
