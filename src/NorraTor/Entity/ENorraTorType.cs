namespace NorraTor.Entity
{
    /// <summary>
    /// The program a configuration belongs to, as AGConfig.ConfigType holds it (CALNOLIO.AGResource).
    /// </summary>
    public enum ENorraTorType
    {
        /// <summary>
        /// The 360 program's configuration (AGResource.Get360NameConfig), which has no bidding.
        /// </summary>
        Recommend = 10
    }
}
