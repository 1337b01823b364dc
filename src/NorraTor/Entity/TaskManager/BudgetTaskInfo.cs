namespace NorraTor.Entity.TaskManager
{
    /// <summary>
    /// A budget update task of a customer, uploaded to the task file server as JSON
    /// (NorraTor.DataController.TaskManager.FileZipAndUnzip.UploadInputFile).
    /// </summary>
    public class BudgetTaskInfo
    {
        public int Cid { get; set; }
    }
}
