/*
 * Editor delegates: one reports an integer progress value, the other signals a finished export.
 */
namespace TeltaLix.Editor
{
    public delegate void InformProgress(int value);
    public delegate void ExportCompletedDelegate();
}
