/*
 * Holds an aspiration name and its list of goals, read from and written to an aspiration element.
 * In that element, each want element is followed by a comment that carries the goal's name.
 * Changes to the goal collection's count or items set the owning WANTSIM's IsDirty flag through
 * the two handlers wired in the constructor.
 */
using System;
using System.Globalization;
using System.Xml;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for LifetimeGoal.
	/// </summary>
	public class LifetimeGoal
	{
		/// <summary>
		/// Both handlers dereference parent, so it must be non-null before the goal collection
		/// raises any event.
		/// </summary>
		public LifetimeGoal(WANTSIM parent)
		{
			m_Aspiration = "";
			
			this.m_Goals = new GoalCollection();
			this.m_Goals.CountChanged += new EventHandler(this.goals_CountChanged);
			this.m_Goals.ItemChanged += new EventHandler(this.goals_ItemChanged);
			
			m_parent = parent;
			}
		
		private string m_Aspiration;
		private GoalCollection m_Goals;
		
		private WANTSIM m_parent;
		
		#region Properties
		
		public string Aspiration
		{
			get
			{
				return this.m_Aspiration;
				}
			set
			{
				this.m_Aspiration = value;
				}
			}
		
		public GoalCollection Goals
		{
			get
			{
				return this.m_Goals;
				}
			}
			
		#endregion

		#region Load n' Save
		
		internal void Load(XmlNode baseNode)
		{
			XmlElement aspiration = (XmlElement)baseNode;
			
			if (aspiration.HasAttribute("name"))
				{
				this.m_Aspiration = aspiration.Attributes["name"].Value;
				
				// Children are read in pairs: index i is the want element and i+1 is the comment
				// holding its name. The loop therefore needs an even child count and strict
				// alternation of want and comment.
				for (int i=0; i<aspiration.ChildNodes.Count; i+=2)
					{
					Goal goal = new Goal();
					
					// Skips the two-character prefix and parses the next eight characters as hex,
					// e.g. "0x0000abcd" gives 0xABCD.
					goal.GUID = uint.Parse(aspiration.ChildNodes[i].Attributes["guid"].Value.Substring(2, 8), NumberStyles.HexNumber);
					goal.Name = aspiration.ChildNodes[i+1].Value;
					
					this.m_Goals.Add(goal);
					}
				}
			}
		
		internal void Save (ref XmlNode baseNode)
		{
			XmlDocument xmlDoc = baseNode.OwnerDocument;
			
			XmlElement aspiration = xmlDoc.CreateElement ("aspiration");
			XmlElement want;
			XmlAttribute attribute = xmlDoc.CreateAttribute("name");

			attribute.Value = this.m_Aspiration;
			aspiration.Attributes.Append(attribute);

			for (int i=0; i<this.m_Goals.Count; i++)
				{
				want = xmlDoc.CreateElement("want");
				
				attribute = xmlDoc.CreateAttribute("guid");
				// Writes eight zero-padded lowercase hex digits after "0x", the form Load reads
				// back.
				attribute.Value = "0x" + m_Goals[i].GUID.ToString("X8").ToLower();
				want.Attributes.Append(attribute);
				
				aspiration.AppendChild(want);
				
				XmlComment stuff = xmlDoc.CreateComment(m_Goals[i].Name);
				aspiration.AppendChild(stuff);
				}
			
			baseNode.AppendChild (aspiration);
			}
			
		#endregion
		
		#region EventHandlers
		
		private void goals_CountChanged(object sender, EventArgs e)
		{
			m_parent.IsDirty = true;
			}
		private void goals_ItemChanged(object sender, EventArgs e)
		{
			m_parent.IsDirty = true;
			}
		#endregion
		}
}
