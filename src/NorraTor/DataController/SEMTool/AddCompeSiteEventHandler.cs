/*
 * Declares a void callback type that receives one integer index.
 */
namespace NorraTor.DataController.SEMTool
{
    public delegate void AddCompeSiteEventHandler(int index);
}
