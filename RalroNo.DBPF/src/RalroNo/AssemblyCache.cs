using System;
using System.Collections;
using System.Collections.Specialized;
using System.Security;
using System.Security.Policy;
using System.Reflection;
using System.IO;
using System.Runtime.Remoting;

namespace RalroNo
{
    /// <summary>
    /// Loads plugin assemblies and records their public concrete classes that match ParentClasses
    /// and RequiredInterfaces. It keeps two maps: file name to assembly, and class full name to
    /// file name.
    /// </summary>
    public class AssemblyCache : IDisposable
    {
        private AppDomain m_domain;
        private AppDomain m_curDomain;
        private ListDictionary m_asmList;
        private ListDictionary m_classList;
        private Type[] m_derClasses;
        private Type[] m_derInterfaces;
        private Type[] m_derPossible;
        private bool disposed = false;
        public AssemblyCache()
        {
            m_curDomain = AppDomain.CurrentDomain;
            m_asmList = new ListDictionary();
            m_classList = new ListDictionary();
        }

        /// <summary>
        /// ParentClasses and RequiredInterfaces must be set before any Add. Type matching walks
        /// both arrays, and a null array throws NullReferenceException.
        /// </summary>
        public Type[] ParentClasses
        {
            set
            {
                if (disposed)
                    throw new ObjectDisposedException("AssemblyCache");

                m_derClasses = value;
            }
        }

        public Type[] RequiredInterfaces
        {
            set
            {
                if(disposed)
                    throw new ObjectDisposedException("AssemblyCache");
                m_derInterfaces = value;
            }
        }

        public Type[] OptionalInterfaces
        {
            set
            {
                if (disposed)
                    throw new ObjectDisposedException("AssemblyCache");

                m_derPossible = value;
            }
        }

        public void Add(string asmPath)
        {
            if (disposed)
                throw new ObjectDisposedException("AssemblyCache");

            // A path that does not exist is ignored without an error.
            if (File.Exists(asmPath))
            {
                FileInfo fi = new FileInfo(asmPath);
                Assembly asm = Assembly.LoadFrom(asmPath);
                // Throws AssemblyReferenceException before any type is registered if a dependency
                // cannot be resolved.
                CheckReferencedAssemblies(asm);

                // The assembly is kept only if it added at least one class. A file name already
                // present is not added again.
                if (FindAndAddTypes(asm, fi.Name) && !m_asmList.Contains(fi.Name))
                    m_asmList.Add(fi.Name, asm);
            }
        }

        /// <summary>
        /// An overloaded method to add an assembly using the assembly itself rather
        /// than a string path to the assembly file on the disk.
        /// </summary>
        public void Add(string asmName, Assembly asm)
        {
            if (disposed)
                throw new ObjectDisposedException("AssemblyCache");

            // This overload skips the reference check. ListDictionary.Add throws ArgumentException
            // if asmName is already present.
            if (FindAndAddTypes(asm, asmName))
                m_asmList.Add(asmName, asm);
        }
        
        /// <summary>
        /// Indexer for the specified assembly.
        /// </summary>
        public Assembly this[string name]
        {
            get
            {
                if (disposed)
                    throw new ObjectDisposedException("AssemblyCache");

                return m_asmList[name] as Assembly;
            }
        }

        /// <summary>
        /// A method to host the indexer for convienence purposes.
        /// </summary>
        /// <param name="name">The name of the specified assembly file.</param>
        /// <returns>An Assembly containing the specified type.</returns>
        public Assembly GetAssemblyWithName(string name)
        {
            if (disposed)
                throw new ObjectDisposedException("AssemblyCache");

            return this[name];
        }

        /// <summary>
        /// A method to get an assembly that houses the specified class name.
        /// </summary>
        /// <param name="className">The name of the class to look for in each assembly.</param>
        /// <returns>An Assembly containing the specified type.</returns>
        public Assembly GetAssemblyWithClass(string className)
        {
            if (disposed)
                throw new ObjectDisposedException("AssemblyCache");

            // Two lookups: class name to file name, then file name to assembly. An unknown class
            // yields a null key, and ListDictionary throws ArgumentNullException on it.
            return (Assembly) m_asmList[m_classList[className]];
        }

        /// <summary>
        /// A method that will return the specified assembly.
        /// IMPORTANT: This method has been deprecated, use GetAssemblyWithClass
        /// instead.
        /// </summary>
        /// <param name="className">The name of the class to look for in each assembly.</param>
        /// <param name="name">The name of the assembly.</param>
        /// <returns>The assembly containing the specified class.</returns>
        public Assembly GetAssembly(string className, string name)
        {
            return null;
        }

        public void ReleaseDomain()
        {
            AppDomain.Unload(m_domain);
            // A later CreateDomain then makes a fresh domain instead of handing out the unloaded one.
            m_domain = null;
        }

        public AppDomain CreateDomain()
        {
            if (m_domain == null)
            {
                AppDomainSetup setup = new AppDomainSetup();
                setup.ApplicationBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

                Evidence evidence = AppDomain.CurrentDomain.Evidence;
                Evidence newEvidence = new Evidence(evidence);

                // Created once and reused until ReleaseDomain. It shares the current ApplicationBase
                // and a copy of its evidence. The libraries, plugins and types folders under the base
                // are added as probing paths.
                m_domain = AppDomain.CreateDomain("RalroNo Assembly Discovery Domain",
                    newEvidence, setup);
                
                m_domain.AppendPrivatePath(setup.ApplicationBase + "libraries");
                m_domain.AppendPrivatePath(setup.ApplicationBase + "plugins");
                m_domain.AppendPrivatePath(setup.ApplicationBase + "types");
            }
            return m_domain;
        }

        private bool FindAndAddTypes(Assembly asm, string name)
        {
            int i = 0;
            Type[] types = asm.GetTypes();
            foreach (Type type in types)
            {
                if ((type.IsClass) && (!type.IsAbstract) && (type.IsPublic)
                    && (DerivesFromClass(type)) && (ImplementsInterfaces(type)))
                {
                    try
                    {
                        // A duplicate full name makes Add throw, and that exception is swallowed.
                        // The first assembly keeps the class, and the duplicate does not count
                        // toward i.
                        m_classList.Add(type.FullName, name);
                        i++;
                    }
                    catch {}
                }
            }

            return (i > 0) ? true : false;
        }

        private bool DerivesFromClass(Type type)
        {
            Type[] types = m_derClasses;
            foreach (Type t in types)
            {
                // Any one listed parent is enough. IsSubclassOf is false for the type itself.
                if (type.IsSubclassOf(t))
                {
                    return true;
                }
            }

            return false;
        }

        private bool ImplementsInterfaces(Type type)
        {
            Type[] iTypes = m_derInterfaces;
            foreach (Type t in iTypes)
            {
                // Every required interface must be present. Matching is by simple Name, so an
                // interface of the same name in another namespace also passes.
                if (type.GetInterface(t.Name) == null)
                    return false;
            }
            return true;
        }

        private bool DerivesFromPossible(Type type, out Type[] parentTypes)
        {
            ArrayList types = new ArrayList();
            bool found = false;
            foreach (Type t in m_derPossible)
            {
                if (type.IsSubclassOf(t))
                {
                    found = true;
                    types.Add(t);
                }
            }
            parentTypes = new Type[types.Count];
            for (int i = 0; i < parentTypes.Length; i++)
                parentTypes[i] = (Type) types[i];

            return found;
        }

        private void CheckReferencedAssemblies(Assembly asm)
        {
            this.CreateDomain();
            AssemblyName name = asm.GetName();
            AssemblyName[] asmNameList = asm.GetReferencedAssemblies();
            foreach (AssemblyName asmName in asmNameList)
            {
                // References whose name contains "RalroNo" are skipped. Every other reference must
                // load in the discovery domain and exist on disk.
                if (asmName.Name.IndexOf("RalroNo") == -1)
                {
                    Assembly asm2 = DomainLoadAssembly(asmName);
                    if(asm2 != null)
                    {
                        string file = asm2.CodeBase;
                        file = new Uri(file).LocalPath;

                        if (!File.Exists(file)) throw new AssemblyReferenceException("A required library is missing for assembly " + name.Name + ".", file);
                    }
                    else
                        throw new AssemblyReferenceException("A required library is missing for assembly " + name.Name + ".", asmName.Name);
                }
            }
        }

        private Assembly DomainLoadAssembly(AssemblyName asmName)
        {
            Assembly asm = null;
            try
            {
                asm = m_domain.Load(asmName);
            }
            catch (FileNotFoundException)
            {
                try
                {
                    // Fallback when the normal load fails. Each probing path is searched for a
                    // .dgtype file and then a .dgplugin file with the reference's name. A match in
                    // a later path replaces an earlier one. Any exception leaves asm null, and the
                    // caller then throws AssemblyReferenceException.
                    string[] paths = m_domain.SetupInformation.PrivateBinPath.Split(';');
                    for(int i = 0; i < paths.Length; i ++)
                    {
                        if(File.Exists(paths[i] + @"\" + asmName.Name + ".dgtype"))
                        {
                            AssemblyName asmName2 = AssemblyName.GetAssemblyName(paths[i] + @"\" + asmName.Name + ".dgtype");
                            asm = m_domain.Load(asmName2);
                        }
                        else if(File.Exists(paths[i] + @"\" + asmName.Name + ".dgplugin"))
                        {
                            AssemblyName asmName2 = AssemblyName.GetAssemblyName(paths[i] + @"\" + asmName.Name + ".dgplugin");
                            asm = m_domain.Load(asmName2);
                        }
                    }
                }
                catch
                {
                }
            }

            return asm;
        }

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This must be called or the references to the assemblies in
                // the application domain will still be used.
                m_asmList.Clear();
                m_asmList = null;

                // This must be called before setting m_domain to null or the AppDomain will
                // still be active in memory.
                if (m_domain != null)
                    AppDomain.Unload(m_domain);
                // From here on, the guarded members throw ObjectDisposedException.
                disposed = true;
            }
        }
        #endregion
    }

    public class AssemblyCacheException : Exception
    {
        public AssemblyCacheException() : base()
        {
        }

        public AssemblyCacheException(String message)
            : base(message)
        {
        }

        public AssemblyCacheException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
