/*
 * Groups the definitions that RULE.Decode reads after a set marker, together with the comment
 * lines seen right after that marker.
 */
using System.Collections.Specialized;

namespace RalroNo.Types.SC4
{
	public class RuleSet 
	{
		private StringCollection m_comments;
		private RuleDefinitionList m_definitions;
		
		public RuleSet()
		{
			m_definitions = new RuleDefinitionList();
			m_comments = new StringCollection();
		}
		
		#region Comments
		public StringCollection Comments
		{
			get {return m_comments;}
		}
		#endregion
		
		
		public RuleDefinitionList Definitions
		{
			get {return m_definitions; }
		}
	}
}
