using System;
using System.Xml;

namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// Represents an argument to an event in a <see cref="RalroNo.DBPF.IO.DatFileCollection">DatFileCollection</see>.
	/// </summary>
	public class DatFileCollectionEventArgs : EventArgs 
	{
		/// <summary>
		/// The namespace on which the event took place.
		/// </summary>
		public DatNamespace Namespace;
		/// <summary>
		/// The file on which the event took place.
		/// </summary>
		public DatFile File;

		/// <summary>
		/// Creates a new argument based on the namespace and file.
		/// </summary>
		/// <param name="nspace">The namespace which triggered the event.</param>
		/// <param name="file">The file which triggered the event.</param>

		public DatFileCollectionEventArgs(DatNamespace nspace, DatFile file) 
		{
			this.Namespace = nspace;
			this.File = file;
		}
	}
	/// <summary>
	/// The file type used in a <see cref="DatPackage">package</see>.
	/// </summary>
	public class DatFileType
	{
		private string m_typeName;
		private string m_groupName;
		private TGIMappingSet m_TGIMap;
		private DataMapping m_dataMap;
		private string m_extension;
		private string m_typeCode;
		private string m_icon;
		private string m_qualName;
		private string m_asmPath;
		private string m_desc;

		private bool m_textEditable;

		/// <summary>
		/// Default constructor, no filters, extension .bin
		/// </summary>

		public DatFileType()
		{
			this.m_typeName = "Unknown";
			this.m_groupName = "Unknown";
			this.m_extension = ".bin";
			this.m_TGIMap = new TGIMappingSet();
			this.m_dataMap = new DataMapping();
			this.m_typeCode = "";
			this.m_icon = "";
			this.m_qualName = "RalroNo.DBPF.IO.Unknown";
			this.m_asmPath = "RalroNo.DBPF.dll";
		}

		/// <summary>
		/// Creates a <see cref="DatFileType" /> using an XML element
		/// for serialization purposes, usually from "FileTypes.xml".
		/// </summary>
		/// <param name="el">The source XML element.</param>

		public DatFileType( XmlElement el )
		{
			// default values

			this.m_typeName = "Unknown";
			this.m_groupName = "Unknown";
			this.m_extension = ".bin";
			this.m_TGIMap = new TGIMappingSet();
			this.m_dataMap = new DataMapping();
			this.m_typeCode = "";
			this.m_icon = "";
			this.m_qualName = "RalroNo.DBPF.IO.Unknown";
			this.m_asmPath = "RalroNo.DBPF.dll";

			this.m_textEditable = false;

			// get source element

			if( el != null )
			{
				// Definitions lacking typename, groupname or child elements keep every default
				// above, including empty TGI and data maps and a null description.
				if( el.HasAttribute( "typename" ) && el.HasAttribute( "groupname" ) && el.HasChildNodes )
				{
					this.m_typeName = el.Attributes[ "typename" ].Value;
					this.m_groupName = el.Attributes[ "groupname" ].Value;

					if( el.HasAttribute( "texteditable" ) )
					{
						// Any value other than "true", in any case, leaves the type not
						// text-editable.
						string b = el.Attributes[ "texteditable" ].Value.ToLower();
						if( b == "true" )
						{
							this.m_textEditable = true;
						}
					}

					XmlNodeList nl = el.GetElementsByTagName( "description" );
					if( nl != null && nl.Count > 0 )
						this.m_desc = nl[ 0 ].InnerText;
					else
						this.m_desc = String.Empty;
					
					// get file type code

					if( el.HasAttribute( "typecode" ) )
						this.m_typeCode = el.Attributes[ "typecode" ].Value;

					// get extension

					if( el.HasAttribute( "extension" ) )
						this.m_extension = el.Attributes[ "extension" ].Value;

					// get qualified name and library path

					if( el.GetElementsByTagName( "class" ) != null )
					{
						// GetElementsByTagName never returns null, so the check above always
						// passes; a definition with no class element keeps the default class
						// name and library path.
						XmlElement classElement = (XmlElement) el.GetElementsByTagName( "class" )[ 0 ];
						if( classElement != null && classElement.HasAttribute( "qualifiedname" ) && classElement.HasAttribute( "library" ) )
						{
							this.m_qualName = classElement.Attributes[ "qualifiedname" ].Value;
							this.m_asmPath = classElement.Attributes[ "library" ].Value;
						}
					}

					// get tgi mapping

					if( el.GetElementsByTagName( "tgimap" ) != null )
					{
						// Only the first tgimap element is read; a missing one yields null and the
						// mapping step is skipped, so the map stays empty.
						XmlElement tgiMapEl = (XmlElement) el.GetElementsByTagName( "tgimap" )[0];
						if( tgiMapEl != null )
						{
							XmlNodeList tgiSingles = tgiMapEl.GetElementsByTagName( "tgiinstance" );
							foreach( XmlElement el2 in tgiSingles ) // browse through instance definitions
							{
								// Start from all-zero ranges; each of tid, gid, iid and rid is
								// then either a single ID or Full when the attribute is absent or
								// "*".
								TGIMapping tgiMap = TGIMapping.Empty;

								if( el2.HasAttribute( "tid" ) )
								{
									string tid = el2.Attributes[ "tid" ].Value;

									if( tid != "*" )
									{
										// An optional 0x or 0X prefix is stripped before parsing
										// as hex, e.g. "0x7F" becomes 0x7F.
										if( tid.Length > 1 && ( tid[ 1 ] == 'x' || tid[ 1 ] == 'X' ) )
											tid = tid.Substring( 2, tid.Length - 2 );
										// A single instance maps to a range of one ID, so start
										// and end are equal.
										tgiMap.tidRange.start = tgiMap.tidRange.end = uint.Parse( tid, System.Globalization.NumberStyles.HexNumber );
									}
									else
										tgiMap.tidRange = IDRange.Full;
								}
								else
									tgiMap.tidRange = IDRange.Full;

								if( el2.HasAttribute( "gid" ) )
								{
									string gid = el2.Attributes[ "gid" ].Value;

									if( gid != "*" )
									{
										if( gid.Length > 1 && ( gid[ 1 ] == 'x' || gid[ 1 ] == 'X' ) )
											gid = gid.Substring( 2, gid.Length - 2 );
										tgiMap.gidRange.start = tgiMap.gidRange.end = uint.Parse( gid, System.Globalization.NumberStyles.HexNumber );
									}
									else
										tgiMap.gidRange = IDRange.Full;
								}
								else
									tgiMap.gidRange = IDRange.Full;

								if( el2.HasAttribute( "iid" ) )
								{
									string iid = el2.Attributes[ "iid" ].Value;

									if( iid != "*" )
									{
										if( iid.Length > 1 && ( iid[ 1 ] == 'x' || iid[ 1 ] == 'X' ) )
											iid = iid.Substring( 2, iid.Length - 2 );
										tgiMap.iidRange.start = tgiMap.iidRange.end = uint.Parse( iid, System.Globalization.NumberStyles.HexNumber );
									}
									else
										tgiMap.iidRange = IDRange.Full;
								}
								else
									tgiMap.iidRange = IDRange.Full;

								if( el2.HasAttribute( "rid" ) )
								{
									string rid = el2.Attributes[ "rid" ].Value;

									if( rid != "*" )
									{
										if( rid.Length > 1 && ( rid[ 1 ] == 'x' || rid[ 1 ] == 'X' ) )
											rid = rid.Substring( 2, rid.Length - 2 );
										tgiMap.ridRange.start = tgiMap.ridRange.end = uint.Parse( rid, System.Globalization.NumberStyles.HexNumber );
									}
									else
										tgiMap.ridRange = IDRange.Full;
								}
								else
									tgiMap.ridRange = IDRange.Full;

								this.m_TGIMap.Add( tgiMap );
							}
							
							tgiSingles = null;

							XmlNodeList tgiRanges = tgiMapEl.GetElementsByTagName( "tgirange" );
							foreach( XmlElement el2 in tgiRanges ) // browse through range definitions
							{
								TGIMapping tgiMap = TGIMapping.Empty; // set mapping to empty

								// A range takes its start from tid1 and its end from tid2; without
								// tid2 the range holds only the start ID.
								if( el2.HasAttribute( "tid1" ) ) // is there a type start limit?
								{
									string tid = el2.Attributes[ "tid1" ].Value;

									// A "*" start leaves the start at 0, so "*" with a tid2 of
									// 0x10 gives 0 to 0x10. A "*" without tid2 gives the range 0
									// to 0, not Full.
									if( tid != "*" ) // yes there is!
									{
										if( tid.Length > 1 && ( tid[ 1 ] == 'x' || tid[ 1 ] == 'X' ) )
											tid = tid.Substring( 2, tid.Length - 2 );

										tgiMap.tidRange.start = uint.Parse( tid, System.Globalization.NumberStyles.HexNumber );
									}

									if( el2.HasAttribute( "tid2" ) ) // is there a type end limit?
									{
										tid = el2.Attributes[ "tid2" ].Value;

										// An end value of "*" ends the range at the top of the
										// full range.
										if( tid.Length > 1 && ( tid[ 1 ] == 'x' || tid[ 1 ] == 'X' ) )
											tid = tid.Substring( 2, tid.Length - 2 );

										tgiMap.tidRange.end = tid == "*" ? IDRange.Full.end : uint.Parse( tid, System.Globalization.NumberStyles.HexNumber );
									}
									else
										tgiMap.tidRange.end = tgiMap.tidRange.start;
								}
								else
									tgiMap.tidRange = IDRange.Full;

								if( el2.HasAttribute( "gid1" ) ) // is there a group start limit?
								{
									string gid = el2.Attributes[ "gid1" ].Value;

									if( gid != "*" ) // yes there is!
									{
										if( gid.Length > 1 && ( gid[ 1 ] == 'x' || gid[ 1 ] == 'X' ) )
											gid = gid.Substring( 2, gid.Length - 2 );

										tgiMap.gidRange.start = uint.Parse( gid, System.Globalization.NumberStyles.HexNumber );
									}

									if( el2.HasAttribute( "gid2" ) ) // is there a group end limit?
									{
										gid = el2.Attributes[ "gid2" ].Value;

										if( gid.Length > 1 && ( gid[ 1 ] == 'x' || gid[ 1 ] == 'X' ) )
											gid = gid.Substring( 2, gid.Length - 2 );

										tgiMap.gidRange.end = gid == "*" ? IDRange.Full.end : uint.Parse( gid, System.Globalization.NumberStyles.HexNumber );
									}
									else
										tgiMap.gidRange.end = tgiMap.gidRange.start;
								}
								else
									tgiMap.gidRange = IDRange.Full;

								if( el2.HasAttribute( "iid1" ) ) // is there an instance start limit?
								{
									string iid = el2.Attributes[ "iid1" ].Value;

									if( iid != "*" ) // yes there is!
									{
										if( iid.Length > 1 && ( iid[ 1 ] == 'x' || iid[ 1 ] == 'X' ) )
											iid = iid.Substring( 2, iid.Length - 2 );

										tgiMap.iidRange.start = uint.Parse( iid, System.Globalization.NumberStyles.HexNumber );
									}

									if( el2.HasAttribute( "iid2" ) ) // is there an instance end limit?
									{
										iid = el2.Attributes[ "iid2" ].Value;

										if( iid.Length > 1 && ( iid[ 1 ] == 'x' || iid[ 1 ] == 'X' ) )
											iid = iid.Substring( 2, iid.Length - 2 );

										tgiMap.iidRange.end = iid == "*" ? IDRange.Full.end : uint.Parse( iid, System.Globalization.NumberStyles.HexNumber );
									}
									else
										tgiMap.iidRange.end = tgiMap.iidRange.start;
								}
								else
									tgiMap.iidRange = IDRange.Full;

								if( el2.HasAttribute( "rid1" ) ) // is there a resource start limit?
								{
									string rid = el2.Attributes[ "rid1" ].Value;

									if( rid != "*" ) // yes there is!
									{
										if( rid.Length > 1 && ( rid[ 1 ] == 'x' || rid[ 1 ] == 'X' ) )
											rid = rid.Substring( 2, rid.Length - 2 );

										tgiMap.ridRange.start = uint.Parse( rid, System.Globalization.NumberStyles.HexNumber );
									}

									if( el2.HasAttribute( "rid2" ) ) // is there a resource end limit?
									{
										rid = el2.Attributes[ "rid2" ].Value;

										if( rid.Length > 1 && ( rid[ 1 ] == 'x' || rid[ 1 ] == 'X' ) )
											rid = rid.Substring( 2, rid.Length - 2 );

										tgiMap.ridRange.end = rid == "*" ? IDRange.Full.end : uint.Parse( rid, System.Globalization.NumberStyles.HexNumber );
									}
									else
										tgiMap.ridRange.end = tgiMap.ridRange.start;
								}
								else
									tgiMap.ridRange = IDRange.Full;

								this.m_TGIMap.Add( tgiMap );
							}

							// Definitions with neither instances nor ranges get one all-zero
							// mapping, which only matches type, group, instance and resource ID 0.
							if( this.m_TGIMap.Count == 0 ) // no mapping, add default
							{
								TGIMapping tgiFull = TGIMapping.Empty;
								this.m_TGIMap.Add( tgiFull );
							}
						}
					}

					// get file identification map

					if( el.GetElementsByTagName( "datamap" ) != null )
					{
						// As with tgimap, only the first datamap is read. A type with no datamap
						// element gets FileID.Any from the fallback below.
						XmlElement idEl = (XmlElement) el.GetElementsByTagName( "datamap" )[0];
						if( idEl != null )
						{
							XmlNodeList idList = idEl.GetElementsByTagName( "fileid" );
							if( idList.Count > 0 ) // browse through fileid definitions
							{
								foreach( XmlElement el3 in idList )
								{
									// A fileid missing data, pos or len is skipped, so a datamap
									// made only of such entries adds nothing here; the fallback
									// below then adds Any.
									FileID fileID = FileID.Empty;

									if( el3.HasAttribute( "data" ) && el3.HasAttribute( "pos" ) && el3.HasAttribute( "len" ) )
									{
										bool hexData = false;
										// The hex flag accepts "yes" or "true" in any case;
										// otherwise the data is taken as ASCII text.
										if( el3.HasAttribute( "hex" ) )
										{
											string s = el3.Attributes[ "hex" ].Value.ToLower();
											if( s == "yes" || s == "true" )
												hexData = true;
										}

										string fileIDdata = el3.Attributes[ "data" ].Value;
										if( hexData ) // read hex values from string
										{
											// A leading zero pads odd-length hex, so "ABC" is read
											// as the bytes 0x0A, 0xBC.
											if( fileIDdata.Length % 2 != 0 ) // length not multiple of 2
												fileIDdata = "0" + fileIDdata; // make it so
											fileID.id = new byte[ fileIDdata.Length / 2 ];
											for( int i = 0; i < fileIDdata.Length; i += 2 )
												fileID.id[ i / 2 ] = byte.Parse( fileIDdata.Substring( i, 2 ), System.Globalization.NumberStyles.HexNumber );
										}
										else
											fileID.id = System.Text.Encoding.ASCII.GetBytes( fileIDdata );

										string temp = el3.Attributes[ "pos" ].Value;
										// pos and len are decimal integers, not hex like the IDs.
										fileID.start = int.Parse( temp, System.Globalization.NumberStyles.Integer );
										temp = el3.Attributes[ "len" ].Value;
										fileID.len = int.Parse( temp, System.Globalization.NumberStyles.Integer );

										this.m_dataMap.Add( fileID );
									}
								}
							}
							else // no map defined, turn off its effect
							{
								// FileID.Any, with start and len of -1, marks the data map as
								// matching anything.
								FileID fileID = FileID.Any;
								this.m_dataMap.Add( fileID );
							}
						}
						else
						{
							FileID fileID = FileID.Any;
							this.m_dataMap.Add( fileID );
						}
					}

					// if no filemap added, add default (turns effect off)
					if( this.m_dataMap.Count == 0 )
					{
						FileID fileID = FileID.Any;
						this.m_dataMap.Add( fileID );
					}
				}
			}
		}

		/// <summary>
		/// A full constructor.
		/// </summary>
		/// <param name="TypeName">The file type's name.</param>
		/// <param name="GroupName">The file type's group name.</param>
		/// <param name="Extension">The filename extension used by the file type.</param>
		/// <param name="TGIMap">Defines which TGIs should be included or excluded.</param>
		/// <param name="DataMap">Defines which data should be included or excluded.</param>

		public DatFileType( string TypeName, string GroupName, string Extension, TGIMappingSet TGIMap, DataMapping DataMap )
		{
			// The TGI and data maps are stored as given, not copied, so later changes to them show
			// up here. Description, class name and library path stay null.
			this.m_typeName = TypeName;
			this.m_groupName = GroupName;
			this.m_extension = Extension;
			this.m_TGIMap = TGIMap;
			this.m_dataMap = DataMap;
			this.m_typeCode = "";
			this.m_icon = "";
		}

		/// <summary>
		/// The file's type name.
		/// </summary>
		public string TypeName
		{
			get { return this.m_typeName; }
			set { this.m_typeName = value; }
		}
		/// <summary>
		/// The file's group name.
		/// </summary>
		public string GroupName
		{
			get { return this.m_groupName; }
			set { this.m_groupName = value; }
		}

		/// <summary>
		/// The type's description. Used for tooltips.
		/// </summary>

		public string Description
		{
			get { return m_desc; }
			set { m_desc = value; }
		}

		/// <summary>
		/// The <see cref="TGIMappingSet" /> of the file type.
		/// </summary>
		/// <seealso cref="TGIMappingSet" />
		public TGIMappingSet TGIMap
		{
			get { return this.m_TGIMap; }
		}

		/// <summary>
		/// The file's <see cref="DataMapping" />.
		/// </summary>
		/// <seealso cref="DataMapping" />
		public DataMapping DataMap
		{
			get { return this.m_dataMap; }
			set { this.m_dataMap = value; }
		}

		/// <summary>
		/// The filetype's file extension (include period).
		/// </summary>
		public string Extension
		{
			get { return this.m_extension; }
			set { this.m_extension = value; }
		}

		/// <summary>
		/// The filetype's code-name, used by RalroNo.
		/// </summary>

		public string TypeCode
		{
			get { return this.m_typeCode; }
			set { this.m_typeCode = value; }
		}

		/// <summary>
		/// The filetype's icon resource path.
		/// </summary>

		public string Icon
		{
			get { return this.m_icon; }
			set { this.m_icon = value; }
		}

		/// <summary>
		/// The filetype's classname, including namespace.
		/// </summary>

		public string ClassName
		{
			get { return m_qualName; }
			set { m_qualName = value; }
		}

		/// <summary>
		/// The file type's library path.
		/// </summary>

		public string LibraryPath
		{
			get { return m_asmPath; }
			set { m_asmPath = value; }
		}

		/// <summary>
		/// Indicates whether the file type's content may be edited in a text box.
		/// </summary>
		
		public bool TextEditable
		{
			get { return m_textEditable; }
			set { m_textEditable = value; }
		}
	}
}
