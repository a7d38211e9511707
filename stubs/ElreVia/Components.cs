// Stand-in for the ElreVia environment's component model (the program that loads this plug-in is not
// rebuilt): the TypeGuid attribute that marks components, and the one place where the host hands its
// engine, its main window and the components of the loaded assemblies to the plug-ins.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace _3S.ElreVia.Core.Components
{
    /// <summary>
    /// Marks a class as a component that the host creates, under a fixed Guid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class TypeGuidAttribute : Attribute
    {
        public TypeGuidAttribute(string guid)
        {
            Guid = new Guid(guid);
        }

        public Guid Guid { get; }
    }

    /// <summary>
    /// What the host hands in: its engine and main window, filled by the host, and the components.
    /// </summary>
    public static class ComponentManager
    {
        /// <summary>
        /// The host's engine.
        /// </summary>
        public static IEngine Engine { get; set; }

        /// <summary>
        /// The host's main window; null when the host runs without one.
        /// </summary>
        public static Form FrameForm { get; set; }

        /// <summary>
        /// Loads every assembly of the folder, as the host loads its plug-ins; files that are no
        /// assemblies are passed over.
        /// </summary>
        public static void LoadPlugIns(string directory)
        {
            foreach (string file in Directory.GetFiles(directory, "*.dll"))
            {
                try
                {
                    Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Creates one instance of each class marked with [TypeGuid] that implements T, from the
        /// loaded assemblies that build on this SDK.
        /// </summary>
        public static IEnumerable<T> CreateComponents<T>() where T : class
        {
            string sdkName = typeof(ComponentManager).Assembly.GetName().Name;
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == sdkName))
                .SelectMany(a => a.GetTypes())
                .Where(t => t.IsClass && !t.IsAbstract && typeof(T).IsAssignableFrom(t) && t.IsDefined(typeof(TypeGuidAttribute), false))
                .Select(t => (T)Activator.CreateInstance(t))
                .ToList();
        }
    }
}
