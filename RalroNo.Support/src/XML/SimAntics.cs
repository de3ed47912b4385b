/*
 * Keeps one shared instance that loads SimAntics.xml on first access to Instance. It builds named
 * lookup tables, each keyed by uint value, and an opcode map keyed by literal. TestFunction turns
 * an opcode's operand bytes into text. It picks a version, finds each paramN token in that
 * version's display string, and ProcessParameter reads that parameter's bytes, checks the range
 * and runs its matches through ExecuteMatch before replacing the token. DescribeFunction lists an
 * opcode's fields and one version's parameters. Both read the tables built by Initialize.
 */
using System;
using System.Xml;
using System.Collections.Specialized;

namespace RalroNo.Support.XML
{
	public class SimAntics
	{
		/// <summary>
		/// Volatile, so the double-checked lock in Instance never hands out a reference before the
		/// constructor has finished.
		/// </summary>
		private static volatile SimAntics m_instance;
		private static object m_syncRoot = new Object();
		private XmlDocument m_doc;
		private String m_path;
		private ListDictionary m_opcodes;
		private ListDictionary m_tables;
		private bool m_initialized = false;

		private SimAntics()
		{
			m_doc = new XmlDocument();
			String basedir = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			// The path is ApplicationBase plus a fixed relative part joined with backslashes.
			Initialize(basedir + @"\config\plugins\SimAntics.xml");
		}

		public void Initialize(String path)
		{
			if ( !m_initialized )
			{
				m_path = path;
				m_doc.Load(m_path);
				XmlElement root = m_doc.DocumentElement;

				//create lookup tables
				m_tables = new ListDictionary();
				// Uses the first tables element anywhere under the root. Without one, Tables is an
				// empty dictionary.
				XmlElement tables = (XmlElement)root.GetElementsByTagName("tables")[0];
				if (tables != null)
				{
					//iterate through <lookup>
					XmlNodeList lookuptables = tables.GetElementsByTagName( "lookup" );
					foreach ( XmlElement lkptbl in lookuptables )
					{
						//create new sub-ListDictionary to hold <entry>'s
						if ( lkptbl.HasAttribute( "name" ) )
						{
							ListDictionary entries = new ListDictionary();
							// A relative XPath, so only direct entry children of this lookup
							// element are read.
							XmlNodeList lookupentries = lkptbl.SelectNodes("entry");
							foreach (XmlElement e in lookupentries)
							{
								if ( e.HasAttribute("val") && e.HasAttribute("name") )
								{
									// An empty subtable name ends a lookup chain in ExecuteMatch.
									String sub = "";
									if (e.HasAttribute("subtable")) sub = e.Attributes["subtable"].Value;

									LookupTableEntry em = new LookupTableEntry( e.Attributes["name"].Value, UInt32.Parse(e.Attributes["val"].Value), sub);
									// Keys are boxed uint values parsed as decimal. A repeated val
									// within one table, or a repeated table name at 596, makes
									// ListDictionary.Add throw.
									entries.Add(UInt32.Parse(e.Attributes["val"].Value), em);
								}
							}
							m_tables.Add( lkptbl.Attributes["name"].Value, entries );
						}
					}
				}
			
				//create opcodes
				m_opcodes = new ListDictionary();
				XmlElement opcodes = (XmlElement)root.GetElementsByTagName("opcodes")[0];
				if (opcodes != null)
				{
					XmlNodeList ops = opcodes.GetElementsByTagName("opcode");
					foreach (XmlElement op in ops)
					{
						//create new opcode entry
						Opcode o = new Opcode(op);
						// Keys are boxed ushort values, so lookups must pass a ushort; an int with
						// the same value does not match. A repeated literal throws.
						m_opcodes.Add(o.Literal, o);
					}
				}
			}
		}

		public static SimAntics Instance
		{
			get
			{
				if (m_instance == null)
				{
					lock (m_syncRoot)
					{
						if (m_instance == null)
							m_instance = new SimAntics();
					}
				}
				return m_instance;
			}
		}

		public ListDictionary Tables
		{
			get{return m_tables;}
		}

		public ListDictionary Opcodes
		{
			get{return m_opcodes;}
		}

		/// <summary>
		/// The literal must be a loaded opcode. Only the first version whose number equals the
		/// given version gets a Parameters section, and no section is written when none matches.
		/// </summary>
		public String DescribeFunction(ushort literal, int version)
		{
			System.Text.StringBuilder output = new System.Text.StringBuilder("");	

			Opcode op = (Opcode)m_opcodes[literal];
			{
				//descriptions
				output.Append("Name: ");
				output.Append(op.Name);
				output.Append("\n");

				output.Append("Literal: ");
				// Four hex digits, so literal 26 prints as 001A.
				output.Append(op.Literal.ToString("X4"));
				output.Append("\n");

				if (op.Description.Length > 0)
				{
					output.Append("Description: ");
					output.Append(op.Description);
					output.Append("\n");
				}

				output.Append("Version: ");
				output.Append(version);
				output.Append("\n");
			
				foreach (OpcodeVersion ov in op.Versions)
				{
					if (ov.Version == version)
					{
						output.Append("Parameters: ");
						output.Append(ov.Parameters.Count);
						output.Append("\n");
						foreach (Parameter p in ov.Parameters)
						{
							output.Append("\tName: ");
							output.Append(p.Name);
							output.Append("\n");
					
							if (p.Description.Length > 0)
							{
								output.Append("\tDescription: ");
								output.Append(p.Description);
								output.Append("\n");
							}

							output.Append("\tNumber: ");
							output.Append(p.Number);
							output.Append("\n");
						
							output.Append("\tOpcode Offset: ");
							output.Append(p.Position);
							output.Append("\n");
						
							output.Append("\tParam Length: ");
							output.Append(p.Length);
							output.Append("\n");
						
							output.Append("\tMax. Value: ");
							output.Append(p.MaxValue);
							output.Append("\n");
						
							output.Append("\tMin. Value: ");
							output.Append(p.MinValue);
							output.Append("\n");
						
							output.Append("\tError Level: ");
							output.Append(p.ErrorLevel);
							output.Append("\n");
						}
						break;
					}
				}
			}
			
			return output.ToString();
		}


		/// <summary>
		/// Only literals below 256 are translated. 256–511 and 8192–12287 return fixed labels, and
		/// any other literal reaches "Unable to translate.". A local literal must exist in the
		/// opcode map.
		/// </summary>
		public String TestFunction(ushort literal, byte[] operands, int version)
		{
			if (literal >= 0 )
			{
				if (operands != null)
				{
					if (literal < 256) //local call
					{
						String translation="";
						String buf="";
						String paramstr = "";
						int n = 0;
						//check Version
						Opcode o = (Opcode)m_opcodes[literal];
						// Version is compared with Version numbers; the first match is used, and
						// no match gives null.
						OpcodeVersion ov = null;
						foreach (OpcodeVersion v in o.Versions)
						{
							if (v.Version == version) { ov = v; break; }
						}

						if (ov != null)
						{
							// The operand array may be longer than the version's operand count,
							// but not shorter.
							if (operands.Length >= ov.OperandCount)
							{
								buf = ov.Display;
								translation = buf; //default
								do
								{
									//next filled parameter
									n = buf.IndexOf( "param", n );
									if (n >= 0)
									{
										int i = 5;
										paramstr = "";
										char z = buf[n+i];
										while (char.IsNumber(z))
										{
											paramstr += z.ToString();
											i++;
											if ( n+i >= buf.Length) break;
											z = buf[n+i];
										}
										// At least one digit must follow "param"; an empty digit
										// string makes Int32.Parse throw.
										int pnum = Int32.Parse(paramstr);
											
										try
										{
											ProcessParameter(ov.Parameters, pnum, operands, ref translation);
										}
										catch (Exception e)
										{
											translation = "Error during processing: " + e.Message;
											break;
										}
										// Skipping six characters passes "param" and one digit.
										// Any further digits are skipped by the next IndexOf,
										// which only stops at another "param".
										n = n + 6; //skip processed parameter
									}
									else break;
								}
								while (n < buf.Length);
							}
							else
							{
								translation = "Incorrect operand count. Translation Failed.";
							}
						}
						else
						{
							translation = "Invalid Version. Translation Failed.";
						}
						return translation;
					}
					if (literal >= 256 && literal <= 511) // global call
					{
						return "global call";
					}
					if (literal >= 8192 && literal <= 12287)// semi-global call
					{
						return "semi-global call";
					}
				}
				else
				{
					return "Invalid Operands. Translation Failed.";
				}
			}
			else
			{
				return "Unknown Opcode. Translation Failed.";
			}
			return "Unable to translate.";
		}

		/// <summary>
		/// The table must exist and hold val; otherwise the lookup or the unboxing fails with an
		/// exception.
		/// </summary>
		public String GetLookupTableName(String table, uint val)
		{
			ListDictionary t = (ListDictionary)m_tables[table];
			return ((LookupTableEntry)t[val]).Name;
		}

		public LookupTableEntry GetLookupTableEntry(String table, uint val)
		{
			ListDictionary t = (ListDictionary)m_tables[table];
			return (LookupTableEntry)t[val];
		}

		/// <summary>
		/// A parameter number that has no Parameter leaves its token in the text unchanged.
		/// Otherwise every occurrence of "param"+num is replaced with the collected text.
		/// </summary>
		private void ProcessParameter(ParameterCollection paramCol, int num, byte[] operands, ref string translation)
		{
			Parameter p = GetParam(num, paramCol);
			if ( p != null )
			{
				uint val = GetParamValue(p.Position, p.Length, operands);

				if (CheckValRange(val, p))
				{
					//translation
					String t = "";
					int n = 0;
					bool loop = true;
					if (p.Matches.Count > 0)
					{
						// Tries matches in order. A failed match keeps loop true and moves on, and
						// a successful one sets loop to RunAll. With matches [0..0, wildcard] and
						// value 5, the first fails and the second succeeds and stops. If none
						// succeeds, the token becomes "".
						do
						{
							Match m = p.Matches[n];
							if (ExecuteMatch(paramCol, p, m, operands, val, ref t)) loop = p.RunAll;
							n++;
							if (n >= p.Matches.Count) break;
						}
						while (loop);
					}
					else t = val.ToString();
					translation = translation.Replace("param"+num.ToString(), t);
				}
				else
				{
					throw new SimAnticsException("The value is out of the valid range.", num, val);
				}
			}
		}

		/// <summary>
		/// Returns true only when an enum or lookup action runs. Specials change only this local
		/// copy of val, which then feeds the action.
		/// </summary>
		private bool ExecuteMatch(ParameterCollection paramCol, Parameter param, Match match, byte[] operands, uint val, ref String paramTrans)
		{
			long start = match.Start;
			long end = match.End;
			//wildcard
			if (start == end && start == 0) 
			{
				start = param.MinValue;
				end = param.MaxValue;
			}

			if (val >= start && val <= end)
			{
				//Process specials before match.
				foreach (Special s in match.Specials)
				{
					// Only the "math" action is acted on, and specials run in order, each seeing
					// the previous result. When Value1 is not "val", Value1 is the right-hand
					// operand, so SUB with Value1="3" and Value2="val" computes val - 3.
					switch(s.Action)
					{
						case "math":
							switch(s.Func)
							{
								case "ADD":
								{
									if (s.Value1 == "val" && s.Value2 == "val")	val = val + val;
									else if (s.Value1 == "val") //val2 is int
									{
										uint v = UInt32.Parse(s.Value2);
										val = val + v;
									}
									else
									{
										uint v = UInt32.Parse(s.Value1);
										val = val + v;
									}
									break;
								}
								case "SUB":
								{
									if (s.Value1 == "val" && s.Value2 == "val")	val = val - val;
									else if (s.Value1 == "val") //val2 is int
									{
										uint v = UInt32.Parse(s.Value2);
										val = val - v;
									}
									else
									{
										uint v = UInt32.Parse(s.Value1);
										val = val - v;
									}
									break;
								}
								case "MUL":
								{
									if (s.Value1 == "val" && s.Value2 == "val")	val = val * val;
									else if (s.Value1 == "val") //val2 is int
									{
										uint v = UInt32.Parse(s.Value2);
										val = val * v;
									}
									else
									{
										uint v = UInt32.Parse(s.Value1);
										val = val * v;
									}
									break;
								}
								case "DIV":
								{
									// A zero divisor throws DivideByZeroException here and in MOD,
									// which TestFunction reports as an error.
									if (s.Value1 == "val" && s.Value2 == "val")	val = val / val;
									else if (s.Value1 == "val") //val2 is int
									{
										uint v = UInt32.Parse(s.Value2);
										val = val / v;
									}
									else
									{
										uint v = UInt32.Parse(s.Value1);
										val = val / v;
									}
									break;
								}
								case "MOD":
								{
									if (s.Value1 == "val" && s.Value2 == "val")	val = val % val;
									else if (s.Value1 == "val") //val2 is int
									{
										uint v = UInt32.Parse(s.Value2);
										val = val % v;
									}
									else
									{
										uint v = UInt32.Parse(s.Value1);
										val = val % v;
									}
									break;
								}
								case "AND":
								{
									if (s.Value1 == "val" && s.Value2 == "val")	val = val & val;
									else if (s.Value1 == "val") //val2 is int
									{
										uint v = UInt32.Parse(s.Value2);
										val = val & v;
									}
									else
									{
										uint v = UInt32.Parse(s.Value1);
										val = val & v;
									}
									break;
								}
								case "OR":
								{
									if (s.Value1 == "val" && s.Value2 == "val")	val = val | val;
									else if (s.Value1 == "val") //val2 is int
									{
										uint v = UInt32.Parse(s.Value2);
										val = val | v;
									}
									else
									{
										uint v = UInt32.Parse(s.Value1);
										val = val | v;
									}
									break;
								}
								case "XOR":
								{
									if (s.Value1 == "val" && s.Value2 == "val")	val = val ^ val;
									else if (s.Value1 == "val") //val2 is int
									{
										uint v = UInt32.Parse(s.Value2);
										val = val ^ v;
									}
									else
									{
										uint v = UInt32.Parse(s.Value1);
										val = val ^ v;
									}
									break;
								}
								case "NOT":
								{
									break;
								}
							}
							break;
					}
				}
				

				//post-specials match process
				switch (match.Action)
				{
					// Return is a template. For val 10, %val% and %val:d% give "10", %val:h% gives
					// "0000000A" and %val:b% gives "1010". Each result is followed by a space.
					case "enum":
					{
						String s = match.Return;
						if (s == null) s = val.ToString();
						else
						{
							s = s.Replace("%val%", val.ToString());
							s = s.Replace("%val:d%", val.ToString());
							s = s.Replace("%val:h%", val.ToString("X8"));
							s = s.Replace("%val:b%", Convert.ToString(val,2));
						}
						paramTrans += s + " ";
						return true;
					}
					// Looks val up in match.Table and appends the entry's name. While the entry
					// names a subtable, val is re-read from the parameter numbered match.Param and
					// looked up in that subtable. If that parameter is missing, the same val is
					// reused. Every key along the chain must exist.
					case "lookup":
					{
						String t = "";
						LookupTableEntry tbl = LookupTableEntry.Empty;
						String next = match.Table;
						do
						{	
							tbl = GetLookupTableEntry(next , val);
							t += tbl.Name + " ";
							next = tbl.SubTable;
							if ( next != null && next.Length > 0) 
							{
								Parameter p = GetParam(match.Param, paramCol);
								if ( p != null ) val = GetParamValue(p.Position, p.Length, operands);
							}
						}
						while (next != null && next.Length > 0);
						paramTrans += t + " ";
						return true;
					}
					// Runs the referenced parameter's matches against this val, not that
					// parameter's own bytes, with the same first-success or RunAll loop. That
					// parameter must exist and have at least one match.
					case "ref":
					{
						Parameter pref = GetParam(match.Param, paramCol);
						int m = 0;
						bool loop = true;
						do
						{
							Match mref = pref.Matches[m];
							if (ExecuteMatch(paramCol, pref, mref, operands, val, ref paramTrans)) loop = pref.RunAll;
							m++;
						}
						while (m < pref.Matches.Count && loop != false);
						break;
					}
				}
			}

			// The ref action also ends here, so its caller goes on to try the next match.
			return false;
		}

		/// <summary>
		/// Reads in the machine's byte order, so {0x34, 0x12} at pos 0 with len 2 gives 4660 on
		/// little-endian hardware. Any length other than 1, 2 or 4 yields 0.
		/// </summary>
		private uint GetParamValue(int pos, int len, byte[] operands)
		{
			uint val = 0;
			switch (len)
			{
				case 1:
				{
					val = operands[pos];
					break;
				}
				case 2:
				{
					val = BitConverter.ToUInt16(operands, pos);
					break;
				}
				case 4:
				{
					val = BitConverter.ToUInt32(operands, pos);
					break;
				}
			}
			return val;
		}

		/// <summary>
		/// Both bounds are inclusive and are compared as long.
		/// </summary>
		private bool CheckValRange(uint val, Parameter param)
		{
			if (val >= param.MinValue && val <= param.MaxValue) return true;
			else return false;
		}

		/// <summary>
		/// Linear search that returns the first parameter with that number, or null.
		/// </summary>
		private Parameter GetParam(int num, ParameterCollection paramCol)
		{
			foreach (Parameter p in paramCol)
			{
				if (p.Number == num) return p;
			}
			return null;
		}
	}

	public struct LookupTableEntry
	{
		public String Name;
		public UInt32 Value;
		public String SubTable;

		public static LookupTableEntry Empty
		{
			get
			{ 
				return new LookupTableEntry("",0,"");
			}
		}

		public LookupTableEntry(String name, UInt32 value, String subtable)
		{
			Name = name;
			Value = value;
			SubTable = subtable;
		}
	}

	/// <summary>
	/// Carries the parameter number and the value that failed CheckValRange.
	/// </summary>
	public class SimAnticsException : Exception
	{
		private int m_paramNum; 
		private uint m_value;
		public SimAnticsException(String msg, int paramNum, uint value) : base(msg)
		{
			m_paramNum = paramNum;
			m_value = value;
		}
		public int ParameterNumber
		{
			get{ return m_paramNum; }
		}
		public uint Value
		{
			get{ return m_value; }
		}
	}
}
