/*
 * Holds the install paths, user path and a few user settings, and stores them under a per-user
 * registry key with Save and reads them back with Load. Load returns false and changes nothing
 * when that key is missing. When the key exists, Load restores the saved values and then replaces
 * the main, EP1, EP2 and user paths with install locations found under machine-wide keys, adding a
 * trailing backslash to each. Game paths are stored as one semicolon-joined string and split apart
 * again on load.
 */
using System;
using Microsoft.Win32;

namespace RalroNo.Support
{
	/// <summary>
	/// Global configuration for RalroNo.
	/// </summary>
	public class GlobalConfig
	{
		private string[] m_gamePaths;
		private string m_mainGamePath;
		private string m_ep1GamePath;
		private string m_ep2GamePath;
		private string m_userPath;

		private string m_username;
		private string m_version;
		private DateTime m_installDate;
        private int m_ts2Language;

		public GlobalConfig() {
            // Stays in effect unless Load finds a language value in the machine-wide key; there is
            // no setter.
            m_ts2Language = 1; // Default language
        }

		public string[] GamePaths {
			get { return m_gamePaths; }
			set { m_gamePaths = value; }
		}

		public string MainGamePath {
			get { return m_mainGamePath; }
			set { m_mainGamePath = value; }
		}

		public string EP1GamePath {
			get { return m_ep1GamePath; }
			set { m_ep1GamePath = value; }
		}

		public string EP2GamePath {
			get { return m_ep2GamePath; }
			set { m_ep2GamePath = value; }
		}

		public string UserPath {
			get { return m_userPath; }
			set { m_userPath = value; }
		}


		public string UserName {
			get { return m_username; }
			set { m_username = value; }
		}

		public string Version {
			get { return m_version; }
			set { m_version = value; }
		}

		public DateTime InstallDate {
			get { return m_installDate; }
			set { m_installDate = value; }
		}

        public int TS2Language {
            get { return m_ts2Language; }
        }

		/// <summary>
		/// Saves config to the registry.
		/// </summary>
		public void Save() {
			RegistryKey cKey = Registry.CurrentUser.OpenSubKey("Software\\DraleRen\\RalroNo", true);
			if (cKey == null) {
				cKey = Registry.CurrentUser.CreateSubKey("Software\\DraleRen\\RalroNo");
			}

			cKey.SetValue("mainGamePath", m_mainGamePath);
			cKey.SetValue("userPath", m_userPath);
			cKey.SetValue("username", m_username);
			cKey.SetValue("version", m_version);
			// Written as a short date in the current culture. Load parses it back and falls back
			// to the current time if parsing fails.
			cKey.SetValue("installDate", m_installDate.ToShortDateString());

			// Joins the paths with ';', so {"C:\a", "D:\b"} becomes "C:\a;D:\b". A path that
			// itself contains ';' comes back from Load as two entries.
			string gPaths = "";
			if (m_gamePaths != null) {
				for (int i = 0; i < m_gamePaths.Length; i++) {
					if (i > 0) {
						gPaths += ";";
					}
					gPaths += m_gamePaths[i];
				}
				cKey.SetValue("gamePaths", gPaths);

				cKey.Close();
			}
		}

		/// <summary>
		/// Loads config from registry.
		/// </summary>
		public bool Load() {
			RegistryKey cKey = Registry.CurrentUser.OpenSubKey("Software\\DraleRen\\RalroNo", true);
			if (cKey != null) {
				m_mainGamePath = (string)cKey.GetValue("mainGamePath");
				m_userPath = (string)cKey.GetValue("userPath");
				m_username = (string)cKey.GetValue("username");
				m_version = (string)cKey.GetValue("version");
                try {
				    // A missing value reads as null, and DateTime.Parse throws on null, so that
				    // case also ends in the catch and uses the current time.
				    m_installDate = DateTime.Parse((string)cKey.GetValue("installDate"));
                } catch {
                    m_installDate = DateTime.Now;
                }
				string gPaths = (string)cKey.GetValue("gamePaths");
				if (gPaths != null) {
					// An empty stored string splits into one empty entry, not into an empty array.
					m_gamePaths = gPaths.Split(';');
				}

				cKey.Close();

                cKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\EA GAMES\\The Sims 2\\1.0");
                if (cKey != null) {
                    m_ts2Language = (int)cKey.GetValue("Language");
                    cKey.Close();
                }

                string gName = "The Sims 2";
                // The literal title is the fallback. When the key exists, its display name
                // replaces it and becomes the folder name under My Documents.
                cKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\EA GAMES\\The Sims 2");
                if (cKey != null) {
                    string instPath = (string)cKey.GetValue("Install Dir");
                    gName = (string)cKey.GetValue("DisplayName");

                    m_mainGamePath = instPath;
                    // Adds one trailing separator, so "C:\Games\X" becomes "C:\Games\X\" and a
                    // path that already ends in a backslash is left as it is.
                    if (!m_mainGamePath.EndsWith("\\"))
                        m_mainGamePath += "\\";
                    m_userPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\EA GAMES\\" + gName + "\\";
                }

                cKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\EA GAMES\\The Sims 2 University");
                if (cKey != null) {
                    string instPath = (string)cKey.GetValue("Install Dir");

                    m_ep1GamePath = instPath;
                    if (!m_ep1GamePath.EndsWith("\\"))
                        m_ep1GamePath += "\\";
                }

                cKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\EA GAMES\\The Sims 2 Nightlife");
                if (cKey != null) {
                    string instPath = (string)cKey.GetValue("Install Dir");
                    m_ep2GamePath = instPath;
                    if (!m_ep2GamePath.EndsWith("\\"))
                        m_ep2GamePath += "\\";
                }

                // True only means the per-user key existed; each machine-wide key is optional.
                return true;
			}

			return false;
		}
	}
}
