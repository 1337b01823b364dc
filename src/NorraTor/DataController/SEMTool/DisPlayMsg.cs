/*
 * Declares a void callback type that receives one message string.
 */
namespace NorraTor.DataController.SEMTool
{
    public delegate void DisPlayMsg(string msg);
}
