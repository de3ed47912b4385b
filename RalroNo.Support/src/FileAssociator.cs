using Microsoft.Win32;

namespace RalroNo.Support
{
	/// <summary>
	/// Handles registry for file associations.
	/// </summary>
	public class FileAssociator
	{
		public FileAssociator() { }

		/// <summary>
		/// Registers a file association with the registry.
		/// </summary>
		/// <param name="ext">File extension.</param>
		/// <param name="name">Description for file association in explorer.</param>
		/// <param name="iconPath">Path to icon.</param>
		/// <param name="verbs">File verbs.</param>
		/// <param name="verbNames">Description for verbs.</param>
        /// <param name="commands">Path to executable for verbs.</param>
        /// <param name="defVerb">Default verb in index form.</param>
        public void Add(string ext, string name, string iconPath, string[] verbs, string[] verbNames, string[] commands, int defVerb) {
            // The extension key's default value points to the ProgID; Explorer follows that link
            // to find the description, icon and verbs.
            RegistryKey rKey = Registry.ClassesRoot.CreateSubKey("." + ext);
            rKey.SetValue(null, "RalroNo.file." + ext);

            rKey = Registry.ClassesRoot.CreateSubKey("RalroNo.file." + ext);
            rKey.SetValue(null, name);

            RegistryKey rIKey = rKey.CreateSubKey("DefaultIcon");
            rIKey.SetValue(null, iconPath);

            rIKey = rKey.CreateSubKey("shell");
                
            // verbNames and commands are indexed together with verbs and must be at least as long,
            // or this throws IndexOutOfRangeException.
            for (int i = 0; i < verbs.Length; i++) {
                string verb = verbs[i];
                string verbName = verbNames[i];
                string command = commands[i];

    			// A null verb skips its slot, but the index still counts, so defVerb refers to
    			// positions in the array, not to registered verbs.
    			if (verb != null) {
    				RegistryKey verbK = rIKey.CreateSubKey(verb);
    				verbK.SetValue(null, verbName);

    				RegistryKey cmdK = verbK.CreateSubKey("command");
    				cmdK.SetValue(null, command);

    				// The default value of the shell key names the verb run on double-click; if
    				// defVerb matches no non-null verb, no default is set.
    				if (i == defVerb) { // If this is the default verb...
    					rIKey.SetValue(null, verb); // ... then set it as the default verb
    				}
                }
			}
		}
	}
}
