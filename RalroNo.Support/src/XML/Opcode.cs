/*
 * Turns one opcode XML element into a tree of objects. An Opcode holds its versions, each version
 * holds its parameters, each parameter holds match rules, and each match holds special arithmetic
 * steps. Every level is built by a constructor that reads attributes and then recurses into child
 * elements by tag name. Typed CollectionBase wrappers hold each list. The SimAntics class reads
 * this tree to describe and translate operand bytes.
 */
using System;
using System.Xml;
using System.Collections;

namespace RalroNo.Support.XML
{
	public class Opcode
	{
		private UInt16 m_literal;
		private String m_name;
		private String m_desc;
		private int m_testLevel;
		private OpcodeVersionCollection m_versions;
				
		/// <summary>
		/// Fills placeholder values, so a hand-built Opcode has a name, a description, test level 1
		/// and an empty version list.
		/// </summary>
		public Opcode()
		{
			m_literal = 0;
			m_name = "Unspecified";
			m_desc = "Undefined opcode.";
			m_testLevel = 1;
			m_versions = new OpcodeVersionCollection();
		}

		/// <summary>
		/// Unlike the parameterless constructor, this one leaves any field not found in the element
		/// at its type default: null strings and test level 0. Versions stays null when the element
		/// has no child nodes.
		/// </summary>
		public Opcode(XmlElement opcode)
		{
			if (opcode != null)
			{
				// The literal attribute is required and is read as hex, so "1A" gives 26.
				m_literal = UInt16.Parse(opcode.Attributes["literal"].Value, System.Globalization.NumberStyles.HexNumber);
				if (opcode.HasChildNodes)
				{
					// Takes the first info descendant; the indexer yields null when there is none.
					// The description and test level are read only when that element also has a
					// name.
					XmlElement e = (XmlElement)opcode.GetElementsByTagName("info")[0];
					if (e != null && e.HasAttribute("name"))
					{
						m_name = e.Attributes["name"].Value;
						if (e.HasAttribute("desc")) m_desc = e.Attributes["desc"].Value;
						if (e.HasAttribute("test")) m_testLevel = Int32.Parse(e.Attributes["test"].Value);
					}

					m_versions = new OpcodeVersionCollection();
					// Searches all descendants, not just direct children, and adds the versions in
					// document order.
					XmlNodeList versions = opcode.GetElementsByTagName("version");
					foreach (XmlElement ver in versions)
					{
						m_versions.Add(new OpcodeVersion(ver));
					}
				}
			}
		}

		public ushort Literal
		{
			get{ return this.m_literal; }
			set{ this.m_literal = value; }
		}

		public String Name
		{
			get{ return this.m_name; }
			set{ this.m_name = value; }
		}

		public String Description
		{
			get{ return this.m_desc; }
			set{ this.m_desc = value; }
		}

		public int TestLevel
		{
			get{ return this.m_testLevel; }
			set{ this.m_testLevel = value; }
		}

		public OpcodeVersionCollection Versions
		{
			get{ return this.m_versions; }
		}
	}


	/// <summary>
	/// Typed wrapper over CollectionBase's list. The indexer casts with as, so an item of another
	/// type reads back as null.
	/// </summary>
	public class OpcodeVersionCollection : CollectionBase
	{
		public OpcodeVersionCollection()
		{
		}

		public OpcodeVersion this[int index]
		{
			get{ return base.List[index] as OpcodeVersion; }
			set{ base.List[index] = value; }
		}

		public int Add(OpcodeVersion item)
		{
			return base.List.Add(item);
		}

		public void Remove(OpcodeVersion item)
		{
			base.List.Remove(item);
		}

		public int IndexOf(OpcodeVersion item)
		{
			return base.List.IndexOf(item);
		}
		public bool Contains(OpcodeVersion item)
		{
			return base.List.Contains(item);
		}
	}

	public class OpcodeVersion
	{
		private ParameterCollection m_params;
		/// <summary>
		/// These initializers apply only to the XML constructor. The parameterless one overrides
		/// the version to 0, while an element without num keeps version 1 and a null parameter
		/// list.
		/// </summary>
		private int m_version	= 1;
		private int m_operands	= 0;
		private string m_display	= "";

		public OpcodeVersion()
		{
			m_version = 0;
			m_params = new ParameterCollection();
		}

		public OpcodeVersion(XmlElement version)
		{
			// Without a num attribute, nothing else in the element is read.
			if (version != null &&  version.HasAttribute("num"))
			{
				m_version = Int32.Parse(version.Attributes["num"].Value);
				XmlNodeList transs = version.GetElementsByTagName("translate");
				if (transs.Count > 0)
				{
					// Only the first translate element is used. Operand count and display text are
					// taken together or not at all, otherwise they stay 0 and "".
					XmlElement trans = (XmlElement)transs[0];
					if (trans.HasAttribute("operands") && trans.HasAttribute("display"))
					{
						m_operands = Int32.Parse(trans.Attributes["operands"].Value);
						m_display = trans.Attributes["display"].Value;
					}
				}

				m_params = new ParameterCollection();
				XmlNodeList paramNodeList = version.GetElementsByTagName("param");
				foreach (XmlElement param in paramNodeList)
				{
					m_params.Add( new Parameter(param));
				}
			}
		}

		public int Version
		{
			get{ return this.m_version; }
			set{ this.m_version = value; }
		}
		public int OperandCount
		{
			get{ return this.m_operands; }
			set{ this.m_operands = value; }
		}
		
		public String Display
		{
			get{ return this.m_display; }
			set{ this.m_display = value; }
		}

		public ParameterCollection Parameters
		{
			get{ return this.m_params; }
		}
	}

	public class ParameterCollection : CollectionBase
	{
		public ParameterCollection()
		{
		}

		public Parameter this[int index]
		{
			get{ return base.List[index] as Parameter; }
			set{ base.List[index] = value; }
		}

		public int Add(Parameter item)
		{
			return base.List.Add(item);
		}
	}

	public class Parameter
	{
		private int m_num;
		private String m_name;
		private String m_desc;
		private int m_pos;
		private int m_len;
		private long m_minval;
		private long m_maxval;
		private bool m_runall;
		private int m_errorLevel;
		private MatchCollection m_matches;
		
		public Parameter()
		{
			m_num = 0;
			m_name = "Unspecified";
			m_desc = "Undefined paramater. Do not use.";
			m_pos = -1;
			m_len = 0;
			m_minval = Int32.MinValue;
			m_maxval = Int32.MaxValue;
			m_runall = false;
			m_matches = new MatchCollection();
		}

		/// <summary>
		/// All four of num, name, pos and len must be present. If any is missing, every field keeps
		/// its type default, including a null Matches and a null Description.
		/// </summary>
		public Parameter(XmlElement param)
		{
			if (param != null &&
				param.HasAttribute("num") &&
				param.HasAttribute("name") &&
				param.HasAttribute("pos") &&
				param.HasAttribute("len"))
			{
				m_num = Int32.Parse(param.Attributes["num"].Value);
				m_name = param.Attributes["name"].Value;
				m_pos = Int32.Parse(param.Attributes["pos"].Value);
				m_len = Int32.Parse(param.Attributes["len"].Value);
				// Any run value other than "all" leaves RunAll false, so matching stops at the
				// first match that succeeds.
				if (param.HasAttribute("run"))
				{
					String r = param.Attributes["run"].Value;
					if (r == "all") m_runall = true;
				}
				// Either bound that is absent stays 0 here, not the Int32 limits of the
				// parameterless constructor. With neither given, the range check in SimAntics
				// accepts only the value 0.
				if (param.HasAttribute("minval")) m_minval = Int64.Parse(param.Attributes["minval"].Value);
				if (param.HasAttribute("maxval")) m_maxval = Int64.Parse(param.Attributes["maxval"].Value);

				// The description is the text of the first desc descendant, not an attribute.
				XmlElement d = (XmlElement)param.GetElementsByTagName("desc")[0];
				if (d != null)
				{
					m_desc = d.InnerText;
				}
				XmlElement e = (XmlElement)param.GetElementsByTagName("error")[0];
				if (e != null)
				{
					// When an error element exists, its level attribute must be present and
					// decimal.
					m_errorLevel = Int32.Parse(e.Attributes["level"].Value);
				}

				m_matches = new MatchCollection();
				// Match elements are collected from all descendants in document order, which is
				// the order SimAntics tries them.
				XmlNodeList matches = param.GetElementsByTagName("match");
				foreach (XmlElement match in matches)
				{
					m_matches.Add(new Match(match));
				}
			}
		}

		public int Number
		{
			get{ return this.m_num; }
			set{ this.m_num = value; }
		}
		public String Name
		{
			get{ return this.m_name; }
			set{ this.m_name = value; }
		}
		public String Description
		{
			get{ return this.m_desc; }
			set{ this.m_desc = value; }
		}
		public int Position
		{
			get{ return this.m_pos; }
			set{ this.m_pos = value; }
		}
		public int Length
		{
			get{ return this.m_len; }
			set{ this.m_len = value; }
		}
		public long MaxValue
		{
			get{ return this.m_maxval; }
			set{ this.m_maxval = value; }
		}
		public long MinValue
		{
			get{ return this.m_minval; }
			set{ this.m_minval = value; }
		}
		public int ErrorLevel
		{
			get{ return this.m_errorLevel; }
			set{ this.m_errorLevel = value; }
		}
		public bool RunAll
		{
			get{ return m_runall; }
			set{ m_runall=value; }
		}
		public MatchCollection Matches
		{
			get{ return this.m_matches; }
		}
	}

	public class MatchCollection : CollectionBase
	{
		public Match this[int index]
		{
			get{ return base.List[index] as Match; }
			set{ base.List[index] = value; }
		}
		
		public int Add(Match item)
		{
			return base.List.Add(item);
		}
		public void Remove(Match item)
		{
			base.List.Remove(item);
		}

		public int IndexOf(Match item)
		{
			return base.List.IndexOf(item);
		}
		public bool Contains(Match item)
		{
			return base.List.Contains(item);
		}
	}

	public class Match
	{
		private String m_action;
		private UInt32 m_start;
		private UInt32 m_end;
		private String m_table;
		private String m_name;
		private String m_desc;
		private String m_return;
		private UInt16 m_param;
		private SpecialCollection m_specials;
		
		public Match()
		{
			m_specials = new SpecialCollection();
		}

		/// <summary>
		/// The element must not be null. Without an action attribute, only the empty specials list
		/// is set.
		/// </summary>
		public Match(XmlElement match)
		{
			m_specials = new SpecialCollection();

			if (match.HasAttribute("action"))
			{
				m_action = match.Attributes["action"].Value;
				// A lone start gives the single-value range start..start, and end then widens it;
				// start="3" with end="7" gives 3..7. When both stay 0, SimAntics treats the match
				// as covering the parameter's whole range.
				if (match.HasAttribute("start")) m_start = m_end = UInt32.Parse(match.Attributes["start"].Value);
				if (match.HasAttribute("end")) m_end = UInt32.Parse(match.Attributes["end"].Value);
				if (match.HasAttribute("table")) m_table = match.Attributes["table"].Value;
				if (match.HasAttribute("name")) m_name = match.Attributes["name"].Value;
				if (match.HasAttribute("desc")) m_desc = match.Attributes["desc"].Value;
				if (match.HasAttribute("return")) m_return = match.Attributes["return"].Value;
				// Names another parameter by its number, used by lookup sub-tables and by the ref
				// action.
				if (match.HasAttribute("param")) m_param = UInt16.Parse(match.Attributes["param"].Value);

				XmlNodeList specials = match.GetElementsByTagName("special");
				foreach (XmlElement special in specials)
				{
					Special s = new Special(special);
					m_specials.Add(s);
				}
			}
		}
		public String Action
		{
			get{ return this.m_action; }
			set{ this.m_action = value; }
		}
		public uint Start
		{
			get{ return this.m_start; }
			set{ this.m_start = value; }
		}
		public uint End
		{
			get{ return this.m_end; }
			set{ this.m_end = value; }
		}
		public String Table
		{
			get{ return this.m_table; }
			set{ this.m_table = value; }
		}
		public String Name
		{
			get{ return this.m_name; }
			set{ this.m_name = value; }
		}
		public String Description
		{
			get{ return this.m_desc; }
			set{ this.m_desc = value; }
		}
		public String Return
		{
			get{ return this.m_return; }
			set{ this.m_return = value; }
		}
		public ushort Param
		{
			get{ return this.m_param; }
			set{ this.m_param = value; }
		}
		public SpecialCollection Specials
		{
			get{ return this.m_specials;}
		}
	}


	public class SpecialCollection : CollectionBase
	{
		public Special this[int index]
		{
			get{ return base.List[index] as Special; }
			set{ base.List[index] = value; }
		}
		
		public int Add(Special item)
		{
			return base.List.Add(item);
		}
		public void Remove(Special item)
		{
			base.List.Remove(item);
		}

		public int IndexOf(Special item)
		{
			return base.List.IndexOf(item);
		}
		public bool Contains(Special item)
		{
			return base.List.Contains(item);
		}
	}

	public class Special
	{
		private String m_action;
		private String m_func;
		private String m_val1;
		private String m_val2;

		public Special()
		{
		}

		/// <summary>
		/// All four attributes are required, otherwise every field stays null. Value1 and Value2
		/// hold either the word "val" or a decimal number.
		/// </summary>
		public Special(XmlElement special)
		{
			if (special.HasAttribute("action") && special.HasAttribute("func") &&
				special.HasAttribute("val1") && special.HasAttribute("val2"))
			{
				m_action = special.Attributes["action"].Value;
				m_func = special.Attributes["func"].Value;
				m_val1 = special.Attributes["val1"].Value;
				m_val2 = special.Attributes["val2"].Value;
			}
		}
		public String Action
		{
			get{ return this.m_action; }
			set{ this.m_action = value; }
		}
		public String Func
		{
			get{ return this.m_func; }
			set{ this.m_func = value; }
		}
		public String Value1
		{
			get{ return this.m_val1; }
			set{ this.m_val1 = value; }
		}
		public String Value2
		{
			get{ return this.m_val2; }
			set{ this.m_val2 = value; }
		}
	}
}
