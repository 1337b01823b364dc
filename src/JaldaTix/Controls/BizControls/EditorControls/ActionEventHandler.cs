/*
 * Declares six parameterless void delegates, paired as start and stop for the edit, bid and track
 * load names.
 */
namespace JaldaTix.Controls.BizControls.EditorControls
{
    public delegate void RecordEditLoadStart();

    public delegate void RecordEditLoadStop();

    public delegate void RecordBidLoadStart();

    public delegate void RecordBidLoadStop();

    public delegate void RecordTrackLoadStart();

    public delegate void RecordTrackLoadStop();
}
