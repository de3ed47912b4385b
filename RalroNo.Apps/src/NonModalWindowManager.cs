using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// This class was designed to make it possible for nonmodal persistant
	/// windows to be opened, hidden, but then later opened again. In this case,
	/// persistant window is one that stores its results somewhere in a way that
	/// is continuous throughout the application. 
	/// </summary>
	public class NonModalWindowManager : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components = null;

        private ListDictionary m_winDict;

		public NonModalWindowManager(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
            Construct();
		}

		public NonModalWindowManager()
		{
			InitializeComponent();
            Construct();
		}

		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

        #endregion

        #region Disposal

		protected override void Dispose( bool disposing ) 
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void Construct()
		{
			m_winDict = new ListDictionary();
		}
        #endregion Disposal

        #region Primary Public Interface

        public Form this[string name]
        {
            get
            {
                // An unknown name returns null rather than throwing.
                return m_winDict[name] as Form;
            }
        }

        public void Add(string name, Form window, bool permanent)
        {
            // The Tag holds true for windows that are not permanent, and window_Closed reads it
            // back as a bool. Callers must not replace this Tag with another type, or the cast
            // there fails.
            window.Tag = !permanent;
            window.Closed += new EventHandler(window_Closed);
            // ListDictionary.Add throws on a duplicate name, so each name can be registered only
            // once while its window is held.
            m_winDict.Add(name, window);
        }

		#endregion

		#region Primary Event Handlers

		private void window_Closed(object sender, EventArgs e)
		{
			Form form = (Form)sender;

			if ((bool)form.Tag)
			{
				// Drop the dictionary's reference to the closed form so its name is free again.
				object key = null;
				foreach (System.Collections.DictionaryEntry entry in m_winDict)
					if (entry.Value == form) key = entry.Key;
				if (key != null) m_winDict.Remove(key);
				form = null;
			}
		}

		#endregion
	}
}
