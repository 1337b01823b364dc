using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// 筛选条件集合, in the order the rows stand in the filter dialog.
    /// </summary>
    public class FilterCollections : List<Filter>
    {
    }
}
