/*
 * Holds a six-point integer tuning curve and reads or writes it as the curve attribute of an
 * influenceTuning element. Load and Save use the same text form, so a saved curve parses back into
 * the same six values.
 */
using System;
using System.Xml;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for Influence.
	/// </summary>
	public class Influence
	{
		public Influence ()
		{
			m_TuningCurve = new int[6];
			}
		
		private int[] m_TuningCurve;
		
		public int[] TuningCurve
		{
			get
			{
				return m_TuningCurve;
				}
			set
			{
				m_TuningCurve = value;
				}
			}
		
		#region Load n' Save
		
		/// <summary>
		/// Reads only the first child of baseNode, and keeps the old values if it has no curve
		/// attribute. For each of the six points it takes the text between the first ';' and the
		/// next ')', then drops everything up to that ')'. Example: "(0;5) (1;-3)" gives middle 3
		/// and end 4, so the value is 5; the rest " (1;-3)" then gives -3.
		/// </summary>
		internal void Load(XmlNode baseNode)
		{
			XmlElement element = (XmlElement)baseNode.ChildNodes[0];
			
			if (element.HasAttribute("curve"))
			{
				string tuningCurve = element.Attributes["curve"].Value;
				
				for (int i=0; i<6; i++)
				{
					int middle = tuningCurve.IndexOf(";") +1;
					int end = tuningCurve.IndexOf(")");
					
					m_TuningCurve[i] = int.Parse(tuningCurve.Substring(middle, end-middle));
					
					tuningCurve = tuningCurve.Substring(end+1);
					}
				}
			}
		
		/// <summary>
		/// Writes the points as "(index;value)" with single spaces between them, e.g. "(0;5) (1;-3)
		/// ...", on a new influenceTuning element appended to baseNode.
		/// </summary>
		internal void Save (ref XmlNode baseNode)
		{
			XmlDocument xmlDoc = baseNode.OwnerDocument;
			
			XmlElement node = xmlDoc.CreateElement ("influenceTuning");
			XmlAttribute attribute = xmlDoc.CreateAttribute("curve");

			string curve = "";
			for (int i=0; i<6; i++)
				{
				if (i > 0) curve += " ";
				curve += "(" + i.ToString() + ";" + m_TuningCurve[i].ToString() + ")";
				}
			
			attribute.Value = curve;
			node.Attributes.Append (attribute);
			
			baseNode.AppendChild (node);
			}
			
		#endregion
		}
}
