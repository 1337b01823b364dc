namespace SEAPICommons
{
    /// <summary>
    /// What an upload does with one field of an object (its PauseStatus): Update sends the value.
    /// A PauseStatus of -1 leaves the engine's value as it is.
    /// </summary>
    public enum ObjectUpdateStatus
    {
        Update = 1
    }
}
