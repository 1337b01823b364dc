namespace NorraTor.Entity
{
    /// <summary>
    /// Device a report row or download record covers; ALL (2) is both, the device every cost
    /// record of the editors is kept under.
    /// </summary>
    public enum DeviceType
    {
        PC = 0,
        Mobile = 1,
        ALL = 2
    }
}
