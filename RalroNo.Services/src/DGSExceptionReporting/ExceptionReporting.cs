/*
 * A SOAP client proxy for an exception-reporting web service. Each remote operation has a blocking
 * method and a Begin/End pair. Both pack the arguments into an object array in parameter order and
 * pass it with the operation name to the base class's Invoke or BeginInvoke, then cast the first
 * result element to the declared return type. The constructor picks the endpoint URL once, and
 * every later call uses the inherited Url property. A Begin call must be finished by passing its
 * IAsyncResult to the matching End method, which returns the value.
 */
namespace RalroNo.Services.DGSExceptionReporting {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Exception ReportingSoap", Namespace="http://reporting.example/webservices/")]
    public class ExceptionReporting : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ExceptionReporting() {
            // The endpoint comes from the application's appSettings, so it can be redirected
            // without rebuilding.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["RalroNo.Services.DGSExceptionReporting.Exception Reporting"];
            if ((urlSetting != null)) {
                // Any non-null setting is used as it is, even one that is not a usable URL.
                this.Url = (urlSetting + "");
            }
            else {
                // The built-in default applies only when the setting key is absent.
                this.Url = "http://192.168.0.1/RalroNoServices/ExceptionReporting.asmx";
            }
        }
        
        /// <summary>
        /// Document/literal wrapped style sends the parameters as child elements of a wrapper
        /// element named after the operation, in the given request namespace. The first string is
        /// sent as the SOAPAction.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://reporting.example/webservices/LogRalroNoException", RequestNamespace="http://reporting.example/webservices/", ResponseNamespace="http://reporting.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int LogRalroNoException(System.Guid userKey, string report, System.DateTime dtstamp) {
            // The array's order must match this method's parameter order, because the base class
            // serializes the values by position against this method's signature.
            object[] results = this.Invoke("LogRalroNoException", new object[] {
                        userKey,
                        report,
                        dtstamp});
            // Element 0 holds the service's return value, already deserialized as this method's
            // return type.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Returns at once while the request runs. The callback, if any, fires on completion, and
        /// asyncState is handed back through the result.
        /// </summary>
        public System.IAsyncResult BeginLogRalroNoException(System.Guid userKey, string report, System.DateTime dtstamp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LogRalroNoException", new object[] {
                        userKey,
                        report,
                        dtstamp}, callback, asyncState);
        }
        
        public int EndLogRalroNoException(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call finishes and rethrows any fault or transport error
            // raised during it.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://reporting.example/webservices/GetUsersReports", RequestNamespace="http://reporting.example/webservices/", ResponseNamespace="http://reporting.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUsersReports(System.Guid userKey) {
            object[] results = this.Invoke("GetUsersReports", new object[] {
                        userKey});
            // The report list comes back as one string, and its format is set by the service.
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetUsersReports(System.Guid userKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUsersReports", new object[] {
                        userKey}, callback, asyncState);
        }
        
        public string EndGetUsersReports(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://reporting.example/webservices/GetSingleReport", RequestNamespace="http://reporting.example/webservices/", ResponseNamespace="http://reporting.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSingleReport(System.Guid userKey, int reportID) {
            // Both the user key and the report id go to the service, so the lookup is made in that
            // user's context.
            object[] results = this.Invoke("GetSingleReport", new object[] {
                        userKey,
                        reportID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSingleReport(System.Guid userKey, int reportID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSingleReport", new object[] {
                        userKey,
                        reportID}, callback, asyncState);
        }
        
        public string EndGetSingleReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://reporting.example/webservices/RegisterUser", RequestNamespace="http://reporting.example/webservices/", ResponseNamespace="http://reporting.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid RegisterUser(string first, string last, string username, string password) {
            // The password is placed in the SOAP body like any other argument.
            object[] results = this.Invoke("RegisterUser", new object[] {
                        first,
                        last,
                        username,
                        password});
            // The Guid returned is the same type the other operations take as their userKey
            // argument.
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginRegisterUser(string first, string last, string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterUser", new object[] {
                        first,
                        last,
                        username,
                        password}, callback, asyncState);
        }
        
        /// <summary>
        /// This must receive the IAsyncResult from BeginRegisterUser, because the results array is
        /// cast here as that operation's Guid.
        /// </summary>
        public System.Guid EndRegisterUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
    }
}
