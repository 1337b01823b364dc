namespace SogouAPIV2
{
    /// <summary>
    /// What an asynchronous call of a SOAP proxy hands to its completion event: the values the call
    /// returned (the result first, then the out and ref parameters), once no error occurred.
    /// </summary>
    public class SoapCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal SoapCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public object[] Results
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return this.results;
            }
        }
    }
}
