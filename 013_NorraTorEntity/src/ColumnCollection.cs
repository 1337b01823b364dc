using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// 报表列集合
    /// </summary>
    public class ColumnCollection : List<Column>
    {
    }
}
