/*
 * Declares status enums for uploads, downloads and operation results; members take implicit
 * numbers in declaration order.
 */
namespace JalviNor.Entity
{
    public enum UpLoadStatus
    {
        /// <summary>
        /// First member, so 0 and the default of an unset UpLoadStatus.
        /// </summary>
        INITIALVALUE,
        NORMAL,
        CANCEL,
        COMPLETE
    }

    public enum DownLoadStatus
    {
        DOWNLOADING,
        CANCELDOWNLOAD,
        DATATODB,
        COMPLETE,
        COSTREPORTDOWNLOADING,
        NOTBEGINING
    }
    public enum OperateResult
    {
        IGNORE,
        SUCCESS,
        FAIL,
    }
   
}
