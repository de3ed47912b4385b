/*
 * Declares a menu item that carries an arbitrary object in Tag, and an event-args type that hands
 * the clicked item to handlers. Each constructor forwards to the matching MenuItem constructor and
 * subscribes any onClick handler to Click itself, passing null as the base click handler where the
 * base takes one.
 */
using System;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	public delegate void MenuEventHandler(object sender, MenuEventArgs e);

	public class MenuEventArgs : EventArgs
	{
		public TaggedMenuItem Item;
		public MenuEventArgs(TaggedMenuItem item)
		{
			this.Item = item;
		}
	}

	public class TaggedMenuItem : MenuItem
	{
		private object m_tag = null;

		#region Constructors

		public TaggedMenuItem() : base()
		{
		}

		public TaggedMenuItem(string text) : base(text)
		{
		}

		public TaggedMenuItem(string text, EventHandler onClick) : base(text)
		{
			this.Click += onClick;
		}

		/// <summary>
		/// The items array is passed to the base and added as submenu items.
		/// </summary>
		public TaggedMenuItem(string text, MenuItem[] items) : base(text, items)
		{
		}

		public TaggedMenuItem(string text, EventHandler onClick, Shortcut shortcut) : base(text, null, shortcut)
		{
			this.Click += onClick;
		}

		public TaggedMenuItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, 
			string text, 
			EventHandler onClick, EventHandler onPopup, EventHandler onSelect, 
			MenuItem[] items) 

			: base(mergeType, mergeOrder, shortcut, text, null, onPopup, onSelect, items)
		{
			this.Click += onClick;
		}

        public TaggedMenuItem(string text, object tag)
            : base(text)
        {
            m_tag = tag;
        }

		public TaggedMenuItem(string text, object tag, EventHandler onClick) : base(text)
		{
			m_tag = tag;
			this.Click += onClick;
		}

		public TaggedMenuItem(string text, object tag, EventHandler onClick, Shortcut shortcut) : base(text, null, shortcut)
		{
			m_tag = tag;
			this.Click += onClick;
		}

		#endregion

		// Because Menu Items can usually not be tagged, we have to override the tag member
		public new object Tag
		{
			// Because Tag is declared with new, the value lives in m_tag and is reached only
			// through a TaggedMenuItem reference; reading Tag through a plain MenuItem reference
			// gets the inherited property instead.
			get { return(m_tag); }
			set { m_tag = value; }
		}


		protected override void OnClick(EventArgs e)
		{
			// Click handlers still receive EventArgs, but they can cast e to MenuEventArgs to get
			// the clicked item and its Tag.
			MenuEventArgs args = new MenuEventArgs(this);
			base.OnClick(args);
		}
	}        
}
