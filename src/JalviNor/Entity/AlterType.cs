namespace JalviNor.Entity
{
    /// <summary>
    /// The kinds of local edit tables, numbered as BaseDBCommand numbers them (1 add, 2 update,
    /// 3 delete). AG360Utility.DeleteAllLocalData clears every kind from Online to PreAdd.
    /// </summary>
    public enum AlterType
    {
        Online = 1,
        PreAdd = 3
    }
}
