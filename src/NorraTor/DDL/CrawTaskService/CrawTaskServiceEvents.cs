/*
 * Completion delegates and event arguments for the asynchronous forms of three crawl-service
 * calls. Each argument object holds the reply array; its Result getter first calls
 * RaiseExceptionIfNecessary, which throws TargetInvocationException wrapping Error when the call
 * failed and InvalidOperationException when it was cancelled, and only then casts the first
 * element to the declared type.
 */
namespace NorraTor.DDL.CrawTaskService {
    using System;

    public delegate void GetCrawlResultCompletedEventHandler(object sender, GetCrawlResultCompletedEventArgs e);

    public delegate void GetCrawlResultIdCompletedEventHandler(object sender, GetCrawlResultIdCompletedEventArgs e);

    public delegate void GetCrawlResultByIdsCompletedEventHandler(object sender, GetCrawlResultByIdsCompletedEventArgs e);

    public partial class GetCrawlResultCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        /// <summary>
        /// Result reads this array only after the failure and cancel check, so a failed or
        /// cancelled call never reaches the cast.
        /// </summary>
        internal GetCrawlResultCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class GetCrawlResultIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetCrawlResultIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    public partial class GetCrawlResultByIdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetCrawlResultByIdsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Each read repeats the check, so reading Result after a failed call throws every time.
        /// </summary>
        public KeywordResult[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeywordResult[])(this.results[0]));
            }
        }
    }
}
