namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// Local store of the Sogou accounts read from the back office's pages (SogouAccDataWeb): the
    /// same plan, unit and keyword tables as AGAccDBCommand writes for the API download.
    /// </summary>
    class SogouDBCommand : AGAccDBCommand
    {
    }
}
