/*
 * Carries the outcome of an asynchronous web-service call to its completion handler. The generic
 * base keeps the service's raw result array together with the error, the cancelled flag and the
 * user state, and Result turns the first element into the operation's type T. Each subclass only
 * fixes T for one operation and passes its four constructor arguments straight to the base, so
 * handlers should check Error and Cancelled before reading Result.
 */
namespace syteVex.DRATENORWebServicedbSwin {

    // The results of the web service's async calls; each call hands its first result on as Result.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class webServiceSoapCompletedEventArgs<T> : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Only element 0 is ever read, and the array reference is stored as passed, without any
        /// check.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// exception and cancelled go to AsyncCompletedEventArgs, which exposes them as Error and
        /// Cancelled; results is not checked here, and with an error or a cancellation Result
        /// throws before touching it.
        /// </summary>
        public webServiceSoapCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public T Result {
            get {
                // Throws a TargetInvocationException wrapping Error when an error was passed, or
                // an InvalidOperationException when the call was cancelled, so a failed call never
                // yields a default value.
                base.RaiseExceptionIfNecessary();
                // An empty array throws IndexOutOfRangeException. A null element throws
                // NullReferenceException for bool, int and DateTime but returns null for string,
                // string[] and NutzerBerechtigung, and an element of another type throws
                // InvalidCastException.
                return ((T)(this.results[0]));
            }
        }
    }

    public partial class IsUserValidCompletedEventArgs : webServiceSoapCompletedEventArgs<bool> {
        /// <summary>
        /// T is bool, so a null first element makes Result throw instead of returning false.
        /// </summary>
        public IsUserValidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class IsUserValidWithVersionCheckCompletedEventArgs : webServiceSoapCompletedEventArgs<bool> {
        public IsUserValidWithVersionCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class GetLizenzNrCompletedEventArgs : webServiceSoapCompletedEventArgs<int> {
        public GetLizenzNrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class GetLizenzBerechtigungCompletedEventArgs : webServiceSoapCompletedEventArgs<NutzerBerechtigung> {
        public GetLizenzBerechtigungCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class GetLizenzDatumCompletedEventArgs : webServiceSoapCompletedEventArgs<System.DateTime> {
        /// <summary>
        /// A DateTime unboxes only from a boxed DateTime; a date held as text in results[0] throws
        /// InvalidCastException rather than being parsed.
        /// </summary>
        public GetLizenzDatumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class GetdbWebtransferDatumCompletedEventArgs : webServiceSoapCompletedEventArgs<System.DateTime> {
        public GetdbWebtransferDatumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class GetdbWaageDatumCompletedEventArgs : webServiceSoapCompletedEventArgs<System.DateTime> {
        public GetdbWaageDatumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class GetKBEberDatumCompletedEventArgs : webServiceSoapCompletedEventArgs<System.DateTime> {
        public GetKBEberDatumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class GetdbPlanerUpdateVersionCompletedEventArgs : webServiceSoapCompletedEventArgs<string> {
        public GetdbPlanerUpdateVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class GetdbPlusDatumCompletedEventArgs : webServiceSoapCompletedEventArgs<System.DateTime> {
        public GetdbPlusDatumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class GetFileListCompletedEventArgs : webServiceSoapCompletedEventArgs<string[]> {
        /// <summary>
        /// Result returns null here when results[0] is null, so callers that iterate the list need
        /// a null check.
        /// </summary>
        public GetFileListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class DatabaseExistsCompletedEventArgs : webServiceSoapCompletedEventArgs<bool> {
        public DatabaseExistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class getFileMD5ChecksumCompletedEventArgs : webServiceSoapCompletedEventArgs<string> {
        public getFileMD5ChecksumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public partial class getDBMD5ChecksumCompletedEventArgs : webServiceSoapCompletedEventArgs<string> {
        public getDBMD5ChecksumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
