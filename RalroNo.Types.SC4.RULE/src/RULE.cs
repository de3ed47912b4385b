/*
 * Reads a line-based rule text file from the raw bytes held by the base into a tree of sections,
 * sets and definitions, keeping each comment line with the level it follows. Each Load overload
 * lets the base read the bytes, then runs Decode before raising OnLoaded, so handlers see the
 * parsed tree. Each Save overload calls Encode first unless raw data was assigned directly, then
 * lets the base write rawData. The first line of the data is kept as RuleType and must start with
 * "#".
 */
using System;
using System.IO;
using System.Collections.Specialized;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.SC4
{
	public class RULE : Unknown, ILoadable, ISavable, IRawData, IFileStats, ICloneable, IDisposable
	{
		/// <summary>
		/// Sections in file order. Decode appends to this list; each section holds its sets, and
		/// each set holds its definitions.
		/// </summary>
		private RuleSectionList m_sections;
		/// <summary>
		/// The whole first line of the data, "#" included.
		/// </summary>
		private string m_ruleType;

		public RULE() : base()
		{
			m_sections = new RuleSectionList ();
			m_ruleType = "";
		}

		public RuleSectionList Sections 
		{
			get
			{
				return m_sections;
			}
		}

		public string RuleType
		{
			get
			{
				return m_ruleType;
			}
			set
			{
				m_ruleType = value;
			}
		}

		#region		Exposed Base Functionality
		public override void Load (string filename)
		{
			// If Decode throws, suppressLoadEvent stays true and OnLoaded is not reached.
			suppressLoadEvent = true;
			base.Load(filename);
			this.Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}
		
		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load (data);
			this.Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}
		
		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load (stream, size);
			this.Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}
		
		public override void Save(string filename)
		{
			// Encode runs before the base save so the written bytes reflect the current object
			// state; bytes set by hand through RawData are written as they are.
			if (!this.newRawData)
				this.Encode ();
			base.Save (filename);
		}
		
		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode ();
			return base.Save ();
		}
		
		public override void Save(Stream stream)
		{
			if (!this.newRawData)
				this.Encode ();
			base.Save (stream);
		}
		
		public override byte[] RawData
		{
			get
			{
				return base.RawData;
			}
			set
			{
				base.RawData = value;
			}
		}

		public override bool IsNew
		{
			get
			{
				return base.IsNew;
			}
			set
			{
				base.IsNew = value;
			}
		}

		public override bool IsLoaded
		{
			get
			{
				return base.IsLoaded;
			}
		}
		
		public override bool IsCompressed
		{
			get
			{
				return base.IsCompressed;
			}
			set
			{
				base.IsCompressed = value; 
			}
		}
		
		public override bool IsDirty
		{
			get
			{
				return base.IsDirty;
			}
		}

		public override object Clone ()
		{
			RULE copy = (RULE)base.Clone();
			
			return copy;
		}
		
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
		#endregion

		#region		Encode/Decode
		/// <summary>
		/// Parses line by line with a state flag: 0 nothing, 1 section, 2 set, 3 enabled
		/// definition, 4 disabled definition. A definition is added when the next definition
		/// line starts, and the last one in the file is added after the final line.
		/// </summary>
		protected virtual void	Decode()
		{
			StreamReader sr = new StreamReader (new MemoryStream (this.rawData));
			string temp = sr.ReadLine();
			// The header line is checked before anything else is read; data whose first character
			// is not "#" raises DBPFException before any section is added.
			if (temp.StartsWith("#") == false)
				throw new RalroNo.DBPF.DBPFException ("Invalid file header.");
			m_ruleType = temp;

			// state flag
			// 0 = nothing
			// 1 = section
			// 2 = set
			// 3 = definition
			// 4 = disabled definition

			int control = 0;
			// Text of the definition being built. Its lines are joined with "\n" until the next
			// definition start, or the end of data, adds it to the current set.
			string definition = string.Empty;
			string secname = string.Empty;
			// Comment lines met while an enabled definition is open; they are attached to that
			// definition when it is added, then cleared.
			System.Collections.Specialized.StringCollection scol = 
				new System.Collections.Specialized.StringCollection();
			
			RuleSection rs = null;
            RuleSet set = null;

			// For example, the lines ";Roads", "; note", ";", "1,0,2,0,2" and "3,0,img,0,0" give
			// one section with comment " note", one set, and one enabled definition holding both
			// definition lines joined by "\n", added after the loop.
			while ((temp = sr.ReadLine()) != null)
			{
				temp = temp.Trim();
				if (temp.Length == 0)
					continue;

				// ctl1 is '\0' for one-character lines, so it matches none of the digit,
				// whitespace or letter checks below.
				char ctl0 = temp[0];
				char ctl1 = '\x000';
				if (temp.Length > 1)
					ctl1 = temp[1];

				switch (ctl0)
				{
					// A line starting with '1' opens a definition. From state 0 it first makes a
					// section and a set, and from state 1 a new set in the current section; from
					// state 2 it uses the set just made.
					case '1':
						if (control == 0)
						{
							rs = new RuleSection();
							set = new RuleSet();
							rs.Sets.Add(set);
							m_sections.Add (rs);
						}
						if (control == 1)
						{
							set = new RuleSet();
							rs.Sets.Add(set);
						}
						// Coming from a disabled definition, that one is added with Enabled false
						// before the new one starts.
						if (control != 3)
						{
							if (control == 4)
							{
								RuleDefinition rd = new RuleDefinition (definition, false);
								set.Definitions.Add (rd);
								foreach (string s in scol)
									rd.Comments.Add (s);
								scol.Clear ();
							}
							control = 3;
							definition = temp;
							break;
						}
						// Coming from an enabled definition, that one is added with its collected
						// comments, and the new line starts the next definition.
						if (control == 3)
						{							
							RuleDefinition rd = new RuleDefinition(definition, true);
							set.Definitions.Add (rd);
							foreach (string s in scol)
								rd.Comments.Add (s);
							scol.Clear ();
							definition = temp;
						}
						break;
					// Lines starting with '2' or '3' continue an enabled definition and are
					// dropped in any other state.
					case '2':
						if (control == 3)
							definition = definition + "\n" + temp;
						break;
					case '3':
						if (control == 3)
							definition = definition + "\n" + temp;
						break;
					case ';':
						
						// A lone ";" opens a new set, creating a section first if none exists yet;
						// several ";" lines in a row still give one set.
						if (temp.Length == 1)
						{
							if (control != 2)
							{
								set = new RuleSet();
								if (rs == null)
								{
									rs = new RuleSection();
									m_sections.Add (rs);
								}
								rs.Sets.Add (set);
								control = 2;
							}
							break;
						}
						// ";1", ";2" and ";3" are the disabled forms of definition lines; the ';'
						// is cut off so RuleDefinition parses them like enabled lines.
						if (char.IsDigit(ctl1))
						{
							switch (ctl1)
							{
								case '1':
									if (control == 4)
									{
										RuleDefinition rd = new RuleDefinition (definition, false);
										set.Definitions.Add (rd);
										foreach (string s in scol)
											rd.Comments.Add (s);
										scol.Clear();
									}
									control = 4;
									definition = temp.Substring (1);
									break;
								case '2':
									if (control == 4)
										definition = definition + "\n" + temp.Substring (1);
									break;
								case '3':
									if (control == 4)
										definition = definition + "\n" + temp.Substring (1);
									break;
							}
						}
						// A line like "; text" is a comment. In state 1 it goes to the section, in
						// state 2 to the set, and in state 3 to the pending definition; in states
						// 0 and 4 it is not kept.
						if (char.IsWhiteSpace(ctl1))
						{
							switch (control)
							{
								case 1:
									rs.Comments.Add (temp.Substring(1));
									break;
								case 2:
									set.Comments.Add (temp.Substring(1));
									break;
								case 3:
									scol.Add (temp.Substring (1));
									break;
							}
						}
						// A ';' followed by a letter starts a section; consecutive such lines stay
						// in one section and are joined into secname.
						if (char.IsLetter (ctl1))
						{
							if (control != 1)
							{
								rs = new RuleSection();
								m_sections.Add (rs);
								control = 1;
								secname = temp;
							}
							else
								secname = secname + temp;
						}
						break;
					default:
						break;
				}
			}
			// The last definition has no following definition line, so it is added here.
			if (set != null && (control == 3 || control == 4))
			{
				// control 3 marks the pending definition enabled, and control 4 marks it disabled.
				RuleDefinition rd = new RuleDefinition (definition, control == 3);
				set.Definitions.Add (rd);
				foreach (string s in scol)
					rd.Comments.Add (s);
				scol.Clear ();
			}
		}

		protected virtual void Encode()
		{
			MemoryStream ms = new MemoryStream ();
			StreamWriter sw = new StreamWriter (ms);
			
			
			rawData = ms.ToArray ();
		}
		#endregion

		

	}
}
