namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// One failed item of an engine call: the engine's code and message, and the object sent that
    /// failed (found by the failure's position), or null when the failure concerns the whole call.
    /// </summary>
    public class OperFailure
    {
        public int FailureCode { get; set; }

        public string FailureMessage { get; set; }

        public object FailureObj { get; set; }
    }
}
