using System.Collections.Generic;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    /// <summary>
    /// Result of an engine call: the status, the failed items, the objects the engine returned
    /// (Obj, e.g. the added SEPlan[] with their new ids), a returned number or text (Ivalue,
    /// Svalue, e.g. a report state or a report id) and the remaining quota.
    /// </summary>
    public class OperResult
    {
        private List<OperFailure> failureCollection = new List<OperFailure>();

        public AGSTATUS Code { get; set; }

        public string Message { get; set; }

        public List<OperFailure> FailureCollection
        {
            get { return failureCollection; }
        }

        public object Obj { get; set; }

        public long Ivalue { get; set; }

        public string Svalue { get; set; }

        public int Rquota { get; set; }
    }
}
