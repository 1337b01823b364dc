using System.Collections.Generic;

namespace NorraTor.Controls
{
    /// <summary>
    /// 导出表头: one column caption of GalvaLixControl's export, with the captions of the columns
    /// under it when the header has two rows.
    /// </summary>
    public class GalvaLixHeader
    {
        public string ColumnsCaption { get; set; }

        public List<string> ChildcolsCaption { get; set; }
    }
}
