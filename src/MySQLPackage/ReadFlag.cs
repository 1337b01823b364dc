namespace MySQLPackage
{
    /// <summary>
    /// What a connection is taken for. Every flag opens the same configured database here.
    /// </summary>
    public enum ReadFlag
    {
        READ_AND_WRITE,
        ReadWrite = READ_AND_WRITE,
        READ_PRIVILEGED_CONTROL
    }
}
