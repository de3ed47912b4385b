/*
 * Builds a plain-text report for an exception and each of its inner exceptions, appends it to a
 * log file under the application base directory, and returns the same text to the caller. One
 * shared instance, created lazily through Instance, holds a flag that records whether a header
 * banner has been written. InitiateErrorLog writes the header and sets the flag, CloseoutErrorLog
 * writes the footer and clears it, and LogError calls InitiateErrorLog first, so a header comes
 * before the first report after startup or after a closeout. Each write opens the file in append
 * mode with ASCII encoding and closes it before the method returns.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Resources;
using System.Runtime;

namespace RalroNo.Support {
	/// <summary>
	/// Process-wide singleton that appends exception reports to logs\ralrono_errors.log under the
	/// application base directory, which must already exist or every write throws.
	/// </summary>
	public class ErrorLogger {
		/// <summary>
		/// Marked volatile so that a thread which skips the lock in Instance still sees the fully
		/// created instance and not a stale null.
		/// </summary>
		private static volatile ErrorLogger m_instance = null;
		private static object m_syncRoot = new object();
		/// <summary>
		/// True from a written header until the next footer. It lives on the single instance, so
		/// every caller of Instance shares it.
		/// </summary>
		private bool m_init = false;

		private ErrorLogger() { }

        public static ErrorLogger Instance {
            get {
                // Double-checked locking: the outer test avoids the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each creating one.
                if (m_instance == null) {
                    lock (m_syncRoot) {
                        if (m_instance == null)
                            m_instance = new ErrorLogger();
                    }
                }
                return m_instance;
            }
        }

		/// <summary>
		/// Sets up the error log.
		/// </summary>
        public void InitiateErrorLog() {
            // Repeated LogError calls write only one header until CloseoutErrorLog clears the
            // flag.
            if (!m_init) {
                StreamWriter logwriter = new StreamWriter(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "logs\\ralrono_errors.log", true, Encoding.ASCII);
                logwriter.WriteLine();
                logwriter.WriteLine("--------====[RalroNo Exception Report Log " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + "]====--------");
                logwriter.WriteLine();
                logwriter.Close();

                m_init = true;
            }
        }

		/// <summary>
		/// Writes the final statement and closes the error log.
		/// </summary>
        public void CloseoutErrorLog() {
            // Does nothing when no header is open, so calling it twice writes only one footer.
            if (m_init) {
                StreamWriter logwriter = new StreamWriter(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "logs\\ralrono_errors.log", true, Encoding.ASCII);
                logwriter.WriteLine();
                logwriter.WriteLine("--------====[End RalroNo Exception Report Log " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + "]====--------");
                logwriter.WriteLine("-------===============================================================-------");
                logwriter.WriteLine();
                logwriter.Close();

                m_init = false;
            }
        }

		/// <summary>
		/// Logs an exception to the error log file.
		/// </summary>
		/// <param name="ex">Exception to log.</param>
        public string LogError(Exception ex) {
			InitiateErrorLog();

            string err = "";
			Exception currEx = ex;
			int errorCount = 0;

			// Walks the InnerException chain from the outermost exception inward and numbers each
			// entry; an exception wrapping one inner exception yields blocks (1) and (2).
			while (currEx != null) {
				errorCount++;
				err += "---------- [Exception Report (" + errorCount.ToString() + ")] ----------\r\n";
				err += "Type: " + currEx.GetType().Name + "\r\n";
				err += "Message: " + currEx.Message + "\r\n";
				err += "Stack trace: " + currEx.StackTrace + "\r\n";

				// Matches the exact runtime type's simple name, so subclasses of these types get
				// only the four common lines.
				switch (currEx.GetType().Name) {
					case "FileNotFoundException":
						err += "---------- [Extended Information] ----------\r\n";
						err += "Filename: " + ((FileNotFoundException)(currEx)).FileName + "\r\n";

						break;
					case "ArgumentException":
						err += "---------- [Extended information] ----------\r\n";
						err += "Parameter: " + ((ArgumentException)(currEx)).ParamName + "\r\n";

						break;
					case "ObjectDisposedException":
						err += "---------- [Extended information] ----------\r\n";
						err += "Disposed Object: " + ((ObjectDisposedException)(currEx)).ObjectName + "\r\n";

						break;
					case "ReflectionTypeLoadException":
						ReflectionTypeLoadException rtlEx = (ReflectionTypeLoadException)(currEx);
						err += "---------- [Extended information] ----------\r\n";
						err += "Full assembly loading exception report follows:\r\n\r\n";

						// Both values are passed by ref. The count keeps rising across all loader
						// exceptions, while the level stays 1 for each top entry because the
						// recursion raises only a local copy.
						int recLevel = 1;
						int recCount = 1;
						foreach (Exception rEx in rtlEx.LoaderExceptions) {
							this.LogRecursiveException(rEx, ref err, ref recLevel, ref recCount);
						}

						// Types can hold null entries for classes that failed to load; these are
						// skipped and do not use up a number.
						if (rtlEx.Types != null) {
							err += "Types in assembly:\r\n\r\n";

							recCount = 1;
							foreach (Type t in rtlEx.Types) {
								if (t != null) {
									err += "Type #" + recCount + ": " + t.FullName + "\r\n";

									recCount++;
								}
							}
						}

						break;
					case "AssemblyReferenceException":
						AssemblyReferenceException rEx2 = (AssemblyReferenceException)(currEx);
						err += "---------- [Extended information] ----------\r\n";
						err += "A referenced assembly was missing:\r\n";
						// Appended without its own line break; the blank lines added after the
						// switch end it.
						err += rEx2.ReferencedAssembly;

						break;
				}

				err += "\r\n\r\n";
				currEx = currEx.InnerException;
			}
			
			// The whole report is built in memory first, so the file is open only for this one
			// write.
			StreamWriter logwriter = new StreamWriter(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "logs\\ralrono_errors.log", true, Encoding.ASCII);
            logwriter.WriteLine();
            logwriter.WriteLine("----------------- [" + DateTime.Now.ToString("u") + "] -----------------");
            logwriter.WriteLine(err);
            logwriter.WriteLine("----------------------------------------------------------");
            logwriter.Close();
            return err;
        }

        /// <summary>
        /// Depth-first over one inner-exception chain. Each call writes one entry, increments the
        /// shared count and recurses with level + 1 held in a local variable. For example, a loader
        /// exception with one inner exception gives #1 Level 1 then #2 Level 2, and the next loader
        /// exception is #3 Level 1.
        /// </summary>
        private void LogRecursiveException(Exception ex, ref string errMsg, ref int level, ref int count) {
			if (ex != null) {
				errMsg += "---------- [Recursive Exception #" + count.ToString() + ", Level " + level.ToString() + "] ----------\r\n";
				errMsg += "Type: " + ex.GetType().Name + "\r\n";
				errMsg += "Message: " + ex.Message + "\r\n";
				errMsg += "Stack trace: " + ex.StackTrace + "\r\n\r\n";

				count += 1;
				int nextLevel = (level + 1);

				this.LogRecursiveException(ex.InnerException, ref errMsg, ref nextLevel, ref count);
			}
		}
	}
}
