/*
 * Declares a void callback type taking one integer index, like the add handler.
 */
namespace NorraTor.DataController.SEMTool
{
    public delegate void DeleteCompeSiteEventHandler(int index);
}
