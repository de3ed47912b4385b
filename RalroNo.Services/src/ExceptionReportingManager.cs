/*
 * Gives the whole process one shared exception-reporting proxy behind a lazily created singleton.
 * Instance builds it under double-checked locking, and every other member forwards to that one
 * proxy. Changing WebServiceLocation therefore redirects all later calls from every caller.
 */
namespace RalroNo.Services {
    using System;
    
    
    public class ExceptionReportingManager {
        
        /// <summary>
        /// Marked volatile so the unlocked first check never sees a reference to an object that is
        /// only partly constructed.
        /// </summary>
        private static volatile ExceptionReportingManager m_instance;
        
        private static object m_syncRoot = new System.Object();
        
        private RalroNo.Services.DGSExceptionReporting.ExceptionReporting m_reporter;
        
        /// <summary>
        /// Private, so the Instance property is the only way to obtain the object.
        /// </summary>
        private ExceptionReportingManager() {
            this.m_reporter = new RalroNo.Services.DGSExceptionReporting.ExceptionReporting();
        }
        
        public static ExceptionReportingManager Instance {
            get {
                if ((m_instance == null)) {
                    System.Threading.Monitor.Enter(m_syncRoot);
                    try {
                        // Checked again inside the lock, because another thread may have created
                        // the instance between the first check and acquiring the lock.
                        if ((m_instance == null)) {
                            m_instance = new ExceptionReportingManager();
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(m_syncRoot);
                    }
                }
                return m_instance;
            }
        }
        
        public string WebServiceLocation {
            set {
                // This updates the shared proxy, so it affects every caller of Instance.
                this.m_reporter.Url = value;
            }
            get {
                return this.m_reporter.Url;
            }
        }
        
        public Guid RegisterUser(string first, string last, string username, string password) {
            // A blocking call that waits for the service's reply. Faults surface as exceptions
            // from the proxy.
            return this.m_reporter.RegisterUser(first, last, username, password);
        }
        
        public int LogRalroNoException(Guid userKey, string report, DateTime timestamp) {
            return this.m_reporter.LogRalroNoException(userKey, report, timestamp);
        }
        
        public string GetUsersReports(Guid userKey) {
            return this.m_reporter.GetUsersReports(userKey);
        }
        
        public string GetSingleReport(Guid userKey, int reportID) {
            return this.m_reporter.GetSingleReport(userKey, reportID);
        }
    }
}
