/// <summary>
/// Event signatures declared outside any namespace, for cancelling, refreshing a grid row,
/// reporting progress and finishing tracking, plus enums naming account levels and tab kinds.
/// </summary>
public delegate void CancleEventHandler();
public delegate void RefreshGridEventHandler(int rowLine, int imageindex, string colImage, int operateCount, string colName);
public delegate void RefreshInterFaceEventHandler(int progress, string info, string picName);
public delegate void TrackingFinishedEventHandler();

namespace TeltaLix
{
    public enum Level
    {
        Plan,
        Unit,
        Keyword,
        Idea,
        Sublink,
        Phone,
        Image,
        Account
    }
    public enum TabType
    {
        Bid,
        Keyword,
        Creative,
        Unit,
        Plan,
        Account
    }
}
