/*
 * Loads a per-game catalogue of DBPF file types from config\filetypes.factory.xml and uses it to
 * pick and instantiate a class for a package entry. Initialize builds, for each game, a nested
 * range tree keyed by type, group, instance and resource ID whose leaves map FileID signatures to
 * DatFileType records, plus tables linking extensions to games, games to type names and extensions
 * to TGI mappings. FindKnownType walks that tree for an entry's TGI and, when several signatures
 * share a leaf, reads bytes from the stream to choose one. CreateInstance then builds the class
 * from a cached assembly, falling back to Unknown. Initialize must run on the shared Instance
 * first, or the checked lookups throw InvalidOperationException.
 */
using System;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using DraleRen.Collections.Trees;

namespace RalroNo.DBPF.IO {
	/// <summary>
	/// Maps FileIDs to classes
	/// </summary>
	/// <remarks>Don't create instances of this class directly.
	/// Instead, use the static singleton DatFileTypeClassFactory.Instance from the calling app.</remarks>
	/// <example>Don't create instances of this class directly.
	/// Instead, use the static singleton DatFileTypeClassFactory.Instance from the calling app.</example>
	public sealed class DatFileTypeClassFactory : IDisposable {
		#region Singleton Instantiation
		/// <summary>
		/// Volatile so a thread that skips the lock still sees a fully constructed instance once
		/// the reference is non-null.
		/// </summary>
		static volatile DatFileTypeClassFactory m_instance;
		static object m_syncRoot = new Object();
		/// <summary>
		/// Singleton instance of this class
		/// </summary>
		public static DatFileTypeClassFactory Instance {
			get {
				// Double-checked locking: the outer test avoids taking the lock on every access,
				// and the inner test stops two threads that both passed the outer one from
				// creating two instances.
				if (m_instance == null) {
					lock(m_syncRoot) {
						if (m_instance == null)
							m_instance = new DatFileTypeClassFactory();
					}
				}
				return m_instance;
			}
		}
		#endregion
		AssemblyCache m_asmCache;
		DatFileTypeClassFactory() {
			m_asmCache = new AssemblyCache();
			// The cache's ParentClasses and RequiredInterfaces are set before Initialize adds any
			// assembly paths to it.
			m_asmCache.ParentClasses = new System.Type[]{typeof(Unknown)};
			m_asmCache.RequiredInterfaces = new System.Type[] {
								typeof(ILoadable), typeof(ISavable),
								typeof(IRawData), typeof(ICloneable), typeof(IDisposable)
			};
			m_initialized = false;
			// Config and type library paths are built by appending relative folders directly to
			// this string.
			m_basePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
		}
		bool disposed = false;
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		void Dispose(bool disposing) {
			// Dictionaries are cleared and dropped only on an explicit Dispose; disposed is set
			// either way, so later checked calls throw ObjectDisposedException.
			if (disposing) {
				m_initialized = false;
				if (m_asmCache != null)
					m_asmCache.Dispose();
				m_asmCache = null;
				if (m_typesets != null)
					m_typesets.Clear();
				if (m_gamenames != null)
					m_gamenames.Clear();
				m_typesets = null;
				m_gamenames = null;
			}
			disposed = true;
		}
		/// <summary>
		/// Load/Reload known DatFileTypes
		/// </summary>
		public void Initialize() {
			// If the file is missing, nothing is loaded and m_initialized keeps its prior value,
			// so a first call leaves the factory uninitialized.
			if (File.Exists(m_basePath+@"config\filetypes.factory.xml")) {
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the config file are
				// not fetched.
				doc.XmlResolver = null;
				// Load sits outside the try, so malformed XML propagates to the caller instead of
				// being logged.
				doc.Load(m_basePath+@"config\filetypes.factory.xml");
				XmlElement root = doc.DocumentElement;

				try {
					// A reload replaces every table with a fresh one while the assembly cache
					// keeps what it already holds.
					m_typesets = new ListDictionary();
					m_gamenames = new ListDictionary();
					m_typegames = new ListDictionary();
					m_extmap = new ListDictionary();
					XmlNodeList tsetList = root.GetElementsByTagName("filetypeset");
					foreach (XmlElement xTSet in tsetList) {
						// Sets lacking either attribute are skipped without a message.
						if (xTSet.HasAttribute("game") && xTSet.HasAttribute("dbpfext")) {
							string game = xTSet.Attributes["game"].Value;
							string game_exts = xTSet.Attributes["dbpfext"].Value;
							string[] exts = game_exts.Split(';');
							ListDictionary extmap = new ListDictionary();
							foreach (string ext in exts) {
								try {
									// Create local tables for each game
									m_gamenames.Add(ext, game);
									// For the second and later extensions of a game this Add
									// throws on the duplicate key, so the catch leaves one type
									// list and one extension map per game while every extension
									// still reaches m_gamenames.
									m_typegames.Add(game, new ArrayList());
									m_extmap.Add(game, extmap);
								} catch {
									// Ignore duplicates
								}
							}
							RangeTree tree = new RangeTree();
							try {
								XmlNodeList typeList = xTSet.GetElementsByTagName("filetype");
								foreach (XmlElement xType in typeList) {
									try {
										// A malformed filetype element is logged by the catch
										// below and the remaining types of the set still load.
										DatFileType dft = new DatFileType(xType);
										((ArrayList)m_typegames[game]).Add(dft.TypeName);
										m_asmCache.Add(m_basePath+@"types\" + dft.LibraryPath);

										foreach (TGIMapping map in dft.TGIMap) {
											try {
												// Each level reuses the subtree already stored under
												// the same range and inserts a new one only when
												// Find returns null, so mappings sharing a type
												// range share one branch.
												RangeTree treeTID = (RangeTree)tree.Find(map.tidRange);
												if (treeTID == null) {
													treeTID = new RangeTree();
													tree.Insert(map.tidRange, treeTID);
												}
												RangeTree treeGID = (RangeTree)treeTID.Find(map.gidRange);
												if (treeGID == null) {
													treeGID = new RangeTree();
													treeTID.Insert(map.gidRange, treeGID);
												}
												RangeTree treeIID = (RangeTree)treeGID.Find(map.iidRange);
												if (treeIID == null) {
													treeIID = new RangeTree();
													treeGID.Insert(map.iidRange, treeIID);
												}
												ListDictionary treeRID = (ListDictionary)treeIID.Find(map.ridRange);
												if (treeRID == null) {
													treeRID = new ListDictionary();
													treeIID.Insert(map.ridRange, treeRID);
												}
												// Within a game the first mapping seen for an
												// extension is kept; later ones are ignored.
												if (!extmap.Contains(dft.Extension))
													extmap.Add(dft.Extension, map);
												foreach (FileID rid in dft.DataMap) {
													// ListDictionary.Add throws ArgumentException on a
													// FileID already in this leaf; the catch logs it and
													// skips the rest of this mapping.
													treeRID.Add(rid, dft);
												}
											} catch (System.ArgumentException ex) {
												System.Diagnostics.Debug.WriteLine(ex.Message);
												System.Diagnostics.Debug.WriteLine(ex.StackTrace);
											}
										} // foreach (TGIMapping map in dft.TGIMap)
									}
									catch (Exception ex) {
										System.Diagnostics.Debug.WriteLine(ex.Message);
										System.Diagnostics.Debug.WriteLine(ex.StackTrace);
									}
								} // foreach (XmlElement xType in typeList)
							}
							catch (Exception ex) {
								System.Diagnostics.Debug.WriteLine(ex.Message);
								System.Diagnostics.Debug.WriteLine(ex.StackTrace);
							}
							m_typesets.Add(game, tree);
						} // if (xTSet.HasAttribute("game") && xTSet.HasAttribute("dbpfext"))
					} // foreach (XmlElement xTSet in tsetList)

					m_asmCache.ReleaseDomain();
					// Collects generations 0 through MaxGeneration - 1 after the load.
					GC.Collect(GC.MaxGeneration - 1);
				} catch (Exception ex) {
					System.Diagnostics.Debug.WriteLine(ex.Message);
					System.Diagnostics.Debug.WriteLine(ex.StackTrace);
				}
				// Set even when the catch above logged an error, so a partly loaded catalogue
				// still counts as initialized.
				m_initialized = true;
			}
		}
		public bool IsInitialized {
			get {
				return m_initialized;
			}
		}

		public TGIMapping MapExtension(string gamename, string ext) {
			// An unknown game name gives a null map here; an unknown extension gives
			// TGIMapping.Empty.
			ListDictionary extmap = (ListDictionary)m_extmap[gamename];
			if (extmap.Contains(ext))
				return (TGIMapping) extmap[ext];
			return TGIMapping.Empty;
		}

		public DatFileType FindKnownType(string gamename, TGIEntry tgi, Stream stream, uint loc) {
			if (disposed)
				throw new ObjectDisposedException("DatFileTypeClassFactory");
			if (!m_initialized)
				throw new InvalidOperationException("The file type class factory has not been initialized. Unable to find type.");
			RangeTree tree = m_typesets[gamename] as RangeTree;
			if (tree == null)
				return null;

			// Find by TGI
			RangeTree treeTID = (RangeTree)tree.MatchID(tgi.TypeID);
			if (treeTID == null)
				return null;

			RangeTree treeGID = (RangeTree)treeTID.MatchID(tgi.GroupID);
			if (treeGID == null)
				return null;

			RangeTree treeIID = (RangeTree)treeGID.MatchID(tgi.InstanceID);
			if (treeIID == null)
				return null;

			ListDictionary datamap = (ListDictionary)treeIID.MatchID(tgi.ResourceID);
			if (datamap == null)
				return null;

			try {
				// An empty leaf skips to the final null return.
				if (datamap.Count > 0) {
					// A compressed entry carries bytes 0x10 0xFB at positions 4 and 5;
					// its data is then read 10 bytes further on.
					int offset = -1;
					foreach (FileID fid in datamap.Keys) {
						// A leaf with a single key returns it without reading the stream, whether
						// or not it is the wildcard.
						if (fid == FileID.Any && datamap.Count == 1)
							return (DatFileType) datamap[fid];
						if (fid != FileID.Any && datamap.Count == 1)
							return (DatFileType) datamap[fid];
						// With several keys the wildcard is passed over here and only tried last,
						// after every specific signature fails.
						if (fid != FileID.Any && datamap.Count > 1) {
							// The header is read once per call and the offset reused for each
							// later signature.
							if (offset == -1) {
								byte[] buff = new byte[10];
								stream.Position = loc;
								stream.Read(buff, 0, 10);
								if (buff[4] == 0x10 && buff[5] == 0xfb)
									offset = 10;
								else
									offset = 0;
							}
							byte[] b = new byte[fid.len];
							// Example: loc 1000, compressed header (offset 10), fid.start 4 and
							// fid.len 4 reads the four bytes at position 1014.
							stream.Position = loc + offset + fid.start;
							stream.Read(b, 0, fid.len);
							if (fid.CompareToBytes(b))
								return (DatFileType) datamap[fid];
						}
					} // foreach (FileID fid in datamap.Keys)
					// If no signature matched and the leaf has no FileID.Any key, the indexer
					// yields null.
					return (DatFileType) datamap[FileID.Any];
				}
			}
			catch (Exception ex) {
				System.Diagnostics.Debug.WriteLine(ex.Message);
				System.Diagnostics.Debug.WriteLine(ex.StackTrace);
			}
			return null;
		}
		public object CreateInstance(string gamename, TGIEntry tgi, Stream stream, uint loc) {
			if (disposed)
				throw new ObjectDisposedException("DatFileTypeClassFactory");
			if (!m_initialized)
				throw new InvalidOperationException("The file type class factory has not been initialized. Unable to find type.");
			DatFileType dft = FindKnownType(gamename, tgi, stream, loc);
			return CreateInstance(dft);
		}
		public object CreateInstance(DatFileType dft) {
			if (disposed)
				throw new ObjectDisposedException("DatFileTypeClassFactory");
			if (!m_initialized)
				throw new InvalidOperationException("The file type class factory has not been initialized. Unable to find type.");
			if (dft != null) {
				Assembly asm = m_asmCache.GetAssemblyWithName(dft.LibraryPath);
				if (asm != null) {
					// Case-sensitive lookup with no arguments, so the class needs a public
					// parameterless constructor; a missing class gives null and the fallback
					// below.
					object t = asm.CreateInstance(dft.ClassName, false,
						BindingFlags.CreateInstance, null, null,
						CultureInfo.CurrentCulture, null);
					if (t != null) return t;
				}
			}
			// Null dft, an uncached library or a failed creation all end here.
			return Unknown.CreateInstance();
		}

		public string GetGameName(string ext) {
			if (disposed)
				throw new ObjectDisposedException("DatFileTypeClassFactory");
			if (!m_initialized)
				throw new InvalidOperationException("The file type class factory has not been initialized. Unable to find type.");
			// ListDictionary compares string keys case-sensitively, so the extension must match
			// the config text exactly; unknown ones give null.
			return m_gamenames[ext] as string;
		}
		public ArrayList GetGameTypeNames(string gamename) {
			return (ArrayList)m_typegames[gamename];
		}
		public RangeTree GetTree(string gamename) {
			if (disposed)
				throw new ObjectDisposedException("DatFileTypeClassFactory");
			if (!m_initialized)
				throw new InvalidOperationException("The file type class factory has not been initialized. Unable to find type.");
			return m_typesets[gamename] as RangeTree;
		}

		#region Members
		bool m_initialized;
		string m_basePath;
		ListDictionary m_typesets;
		ListDictionary m_gamenames;
		ListDictionary m_typegames;
		ListDictionary m_extmap;
		#endregion
	}
}
