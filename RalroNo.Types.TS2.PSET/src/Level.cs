/*
 * Stores seven named score thresholds for one age and converts them to and from an age element
 * with threshold children. Load fills the fields by matching each child's name attribute. Save
 * writes all seven back in a fixed order. A round trip therefore keeps the values but not the
 * original child order or any children with other names.
 */
using System.Xml;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for Level.
	/// </summary>
	public class Level
	{
		public Level ()
		{
			m_Age = "";
			m_Perfect = 0;
			m_Gold = 0;
			m_Silver = 0;
			m_Bronze = 0;
			m_Neutral = 0;
			m_SevereFailure = 0;
			m_RockBottom = 0;
			}
		
		/// <summary>
		/// Age label taken from the element's name attribute; it stays empty until loaded.
		/// </summary>
		private string m_Age;
		/// <summary>
		/// Threshold scores; each stays zero unless a matching threshold child sets it.
		/// </summary>
		private int m_Perfect;
		private int m_Gold;
		private int m_Silver;
		private int m_Bronze;
		private int m_Neutral;
		private int m_SevereFailure;
		private int m_RockBottom;
		
		#region Properties
		
		public string Age
		{
			get
			{
				return m_Age;
				}
			set
			{
				m_Age = value;
				}
			}

		public int Perfect
		{
			get
			{
				return m_Perfect;
				}
			set
			{
				m_Perfect = value;
				}
			}
		
		public int Gold
		{
			get
			{
				return m_Gold;
				}
			set
			{
				m_Gold = value;
				}
			}
		
		public int Silver
		{
			get
			{
				return m_Silver;
				}
			set
			{
				m_Silver = value;
				}
			}
		
		public int Bronze
		{
			get
			{
				return m_Bronze;
				}
			set
			{
				m_Bronze = value;
				}
			}
		
		public int Neutral
		{
			get
			{
				return m_Neutral;
				}
			set
			{
				m_Neutral = value;
				}
			}
		
		public int SevereFailure
		{
			get
			{
				return m_SevereFailure;
				}
			set
			{
				m_SevereFailure = value;
				}
			}
		
		public int RockBottom
		{
			get
			{
				return m_RockBottom;
				}
			set
			{
				m_RockBottom = value;
				}
			}
		#endregion

		#region Load n' Save

		/// <summary>
		/// Expects baseNode to be the age element itself. If it has no name attribute, nothing is
		/// read and every field keeps its current value. Every child is cast to XmlElement and
		/// needs both a score and a name attribute.
		/// </summary>
		internal void Load(XmlNode baseNode)
		{
			XmlElement level = (XmlElement)baseNode;
			
			if (level.HasAttribute("name"))
				{
				m_Age = level.Attributes["name"].Value;
				
				for (int i=0; i<level.ChildNodes.Count; i++)
					{ 
					XmlElement threshold = (XmlElement)level.ChildNodes[i];
					
					// The score is parsed before the name is checked, so a child with an
					// unrecognised name still needs an integer score.
					int score = int.Parse(threshold.Attributes["score"].Value);
					
					// Names must match exactly, including case and the spaces in "severe failure"
					// and "rock bottom". Any other name is ignored, and a repeated name overwrites
					// the earlier score.
					switch (threshold.Attributes["name"].Value)
						{
						case "perfect":
							{
							m_Perfect = score;
							break;
							}
						case "gold":
							{
							m_Gold = score;
							break;
							}
						case "silver":
							{
							m_Silver = score;
							break;
							}
						case "bronze":
							{
							m_Bronze = score;
							break;
							}
						case "neutral":
							{
							m_Neutral = score;
							break;
							}
						case "severe failure":
							{
							m_SevereFailure = score;
							break;
							}
						case "rock bottom":
							{
							m_RockBottom = score;
							break;
							}
						}
					}
				}
			}
			
		/// <summary>
		/// Builds a new age element for baseNode. The attribute variable is reused, but each use
		/// gets a freshly created attribute, so no attribute is shared between elements.
		/// </summary>
		internal void Save (ref XmlNode baseNode)
		{
			XmlDocument xmlDoc = baseNode.OwnerDocument;
			
			XmlElement age = xmlDoc.CreateElement("age");
			XmlElement threshold;
			XmlAttribute attribute = xmlDoc.CreateAttribute("name");
			
			attribute.Value = m_Age;
			age.Attributes.Append(attribute);
			
			// Thresholds are written in this order: perfect, gold, silver, bronze, neutral, severe
			// failure, rock bottom. Each name string must match the one Load switches on, or that
			// value will not read back.
			threshold = xmlDoc.CreateElement("threshold");
			attribute = xmlDoc.CreateAttribute("name");
			attribute.Value = "perfect";
			threshold.Attributes.Append(attribute);
			attribute = xmlDoc.CreateAttribute("score");
			attribute.Value = m_Perfect.ToString();
			threshold.Attributes.Append(attribute);
			age.AppendChild(threshold);
			
			threshold = xmlDoc.CreateElement("threshold");
			attribute = xmlDoc.CreateAttribute("name");
			attribute.Value = "gold";
			threshold.Attributes.Append(attribute);
			attribute = xmlDoc.CreateAttribute("score");
			attribute.Value = m_Gold.ToString();
			threshold.Attributes.Append(attribute);
			age.AppendChild(threshold);
			
			threshold = xmlDoc.CreateElement("threshold");
			attribute = xmlDoc.CreateAttribute("name");
			attribute.Value = "silver";
			threshold.Attributes.Append(attribute);
			attribute = xmlDoc.CreateAttribute("score");
			attribute.Value = m_Silver.ToString();
			threshold.Attributes.Append(attribute);
			age.AppendChild(threshold);
			
			threshold = xmlDoc.CreateElement("threshold");
			attribute = xmlDoc.CreateAttribute("name");
			attribute.Value = "bronze";
			threshold.Attributes.Append(attribute);
			attribute = xmlDoc.CreateAttribute("score");
			attribute.Value = m_Bronze.ToString();
			threshold.Attributes.Append(attribute);
			age.AppendChild(threshold);
			
			threshold = xmlDoc.CreateElement("threshold");
			attribute = xmlDoc.CreateAttribute("name");
			attribute.Value = "neutral";
			threshold.Attributes.Append(attribute);
			attribute = xmlDoc.CreateAttribute("score");
			attribute.Value = m_Neutral.ToString();
			threshold.Attributes.Append(attribute);
			age.AppendChild(threshold);
			
			threshold = xmlDoc.CreateElement("threshold");
			attribute = xmlDoc.CreateAttribute("name");
			attribute.Value = "severe failure";
			threshold.Attributes.Append(attribute);
			attribute = xmlDoc.CreateAttribute("score");
			attribute.Value = m_SevereFailure.ToString();
			threshold.Attributes.Append(attribute);
			age.AppendChild(threshold);
			
			threshold = xmlDoc.CreateElement("threshold");
			attribute = xmlDoc.CreateAttribute("name");
			attribute.Value = "rock bottom";
			threshold.Attributes.Append(attribute);
			attribute = xmlDoc.CreateAttribute("score");
			attribute.Value = m_RockBottom.ToString();
			threshold.Attributes.Append(attribute);
			age.AppendChild(threshold);
			
			// The age element is attached only after all seven thresholds have been added to it.
			baseNode.AppendChild(age);
			}
			
		#endregion
		}
}
