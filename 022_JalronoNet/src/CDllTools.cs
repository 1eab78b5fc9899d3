/*
 * Builds and prints a tree of libraries and their dependencies. Each SLibrary node holds a name,
 * an optional full path, loaded and assembly flags, and a list of child nodes. GetDependencyTree
 * creates the root from the given name, resets the shared static cache, passes the root to
 * _GetDependencyTree and returns that same node. PrintTree then walks the tree depth first and
 * writes one colored console line per node.
 */
using System;
using System.IO;

using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace Jalrono.Net
{
    public class SLibrary
    {
        public string Name;
        public string FullName;
        public List<SLibrary> Dependencies;
        public bool Loaded;
        public bool IsAssembly;
        public bool IsOnlyGAC;
        /// <summary>
        /// Every constructor starts with all flags false and a non-null, empty Dependencies list,
        /// so PrintTree can enumerate the children of any node. This one also marks the node as a
        /// .NET assembly when bIsAssembly is true.
        /// </summary>
        public SLibrary(string sName, string sFullName, [ MarshalAs(UnmanagedType.U1) ] bool bIsAssembly)
        {
            this.Loaded = false;
            this.IsAssembly = false;
            this.IsOnlyGAC = false;
            this.Name = sName;
            this.FullName = sFullName;
            this.Dependencies = new List<SLibrary>();
            this.IsAssembly = bIsAssembly;
        }
        public SLibrary(string sName)
        {
            this.Loaded = false;
            this.IsAssembly = false;
            this.IsOnlyGAC = false;
            this.Name = sName;
            // An empty FullName makes PrintTree print only the name, with no directory prefix.
            this.FullName = "";
            this.Dependencies = new List<SLibrary>();
        }
        public SLibrary()
        {
            this.Loaded = false;
            this.IsAssembly = false;
            this.IsOnlyGAC = false;
            string text1 = "";
            this.Name = text1;
            this.FullName = text1;
            this.Dependencies = new List<SLibrary>();
        }

        /// <summary>
        /// Writes this node on one line, indented by iIndentLevel tabs, then recurses into each
        /// dependency one level deeper; a level of 0 or less prints no tabs. Example: the root at
        /// level 0 prints flush left, its children after 1 tab and grandchildren after 2.
        /// </summary>
        public void PrintTree(int iIndentLevel)
        {
            if (0 < iIndentLevel)
            {
                int i = iIndentLevel;
                do
                {
                    Console.Write("\t");
                    i--;
                }
                while (i > 0);
            }
            // Nodes flagged IsOnlyGAC print their whole FullName in the status color. Other nodes
            // print the directory in dark gray and then the bare Name in color.
            if (this.IsOnlyGAC)
            {
                // Green marks a loaded library and red one that is not loaded.
                Console.ForegroundColor = 
                    (this.Loaded) ? 
                        ConsoleColor.DarkGreen : 
                        ConsoleColor.DarkRed;
                Console.Write(this.FullName);
            }
            else
            {
                if (this.FullName != "")
                {
                    Console.ForegroundColor = ConsoleColor.DarkGray;
                    // GetDirectoryName drops the file name and the trailing separator, so the
                    // backslash is added back before Name is written.
                    Console.Write(System.IO.Path.GetDirectoryName(this.FullName) + @"\");
                }
                Console.ForegroundColor = 
                    (this.Loaded) ? 
                        ConsoleColor.DarkGreen : 
                        ConsoleColor.DarkRed;
                Console.Write(this.Name);
            }
            if (this.IsAssembly)
            {
                Console.ForegroundColor = ConsoleColor.DarkGray;
                Console.Write(" (.NET)");
            }
            Console.WriteLine("");
            List<SLibrary>.Enumerator enumerator = this.Dependencies.GetEnumerator();
            if (enumerator.MoveNext())
            {
                int iNextLevel = iIndentLevel + 1;
                do
                {
                    enumerator.Current.PrintTree(iNextLevel);
                }
                while (enumerator.MoveNext());
            }
            // The color is reset only after all children have printed. Each child also resets when
            // it returns, so the console is back to default colors once the root call returns.
            Console.ResetColor();
        }
    }

    public partial class CDllTools
    {
        /// <summary>
        /// A static list shared by all calls. GetDependencyTree replaces it at the start of each
        /// call, so no entries carry over from one tree to the next.
        /// </summary>
        private static List<SLibrary> sm_lxCache;

        /// <summary>
        /// The node returned is the same one passed to _GetDependencyTree, so whatever that helper
        /// sets on it, and adds to its Dependencies, is what the caller sees.
        /// </summary>
        static public SLibrary GetDependencyTree(string sDll)
        {
            sm_lxCache = new List<SLibrary>();
            var xDll = new SLibrary(sDll);
            _GetDependencyTree(xDll);
            return xDll;
        }
    }
}
