namespace JalviNor.Entity
{
    /// <summary>
    /// The account id of the one 360 account that a user's local store holds (the 360 media id).
    /// </summary>
    public enum AccountType
    {
        QIHOO = 10
    }
}
