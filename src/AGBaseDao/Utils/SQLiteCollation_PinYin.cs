/*
 * Registers a SQLite collation named PinYin, usable in COLLATE clauses, that compares text by
 * culture rules while ignoring case.
 */
using AGBaseDao.Utils;
using System.Data.SQLite;

namespace AGBaseDao.Utils
{
    [SQLiteFunction(FuncType = FunctionType.Collation, Name = "PinYin")]
    internal class SQLiteCollation_PinYin : SQLiteFunction
    {
        #region IFunctionBase 成员

        public override int Compare(string x, string y)
        {
            return string.Compare(x, y, true);
        }

        #endregion IFunctionBase 成员
    }

}
