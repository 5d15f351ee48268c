/*
 * Runs inside the worker domain and resolves assemblies that normal probing misses. It looks for a
 * file named after the assembly's simple name plus .dll in the domain's ApplicationBase, in its
 * PrivateBinPath and in any folders passed in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Obtato.CommonApp.CCProxy.ManagedAdapter
{
    /// <summary>
    /// DLLの未解決イベントハンドラを実装するクラスです。
    /// </summary>
    [Serializable]
    internal class AssemblyLoader : MarshalByRefObject
    {
        /// <summary>
        /// A set, so a folder that is supplied twice is probed only once.
        /// </summary>
        private HashSet<string> ApplicationBases = new HashSet<string>();

        public AssemblyLoader(params string[] dirs)
        {
            ApplicationBases.Add(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
            ApplicationBases.Add(AppDomain.CurrentDomain.SetupInformation.PrivateBinPath);
            foreach (string item in dirs ?? new string[0])
            {
                ApplicationBases.Add(item);
            }
            AppDomain.CurrentDomain.AssemblyResolve += Resolve;
        }

        /// <summary>
        /// AssemblyResolveイベントハンドラで、見つからない場合はnullを返す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private Assembly Resolve(object sender, ResolveEventArgs args)
        {
            AssemblyName asmname = new AssemblyName(args.Name);
            string asmfile = $"{asmname.Name}.dll";

            foreach (string dir in ApplicationBases)
            {
                string file = Path.Combine(dir, asmfile);
                if (File.Exists(file))
                {
                    // The first folder holding the file wins, and the set's iteration order
                    // decides which folder that is.
                    return Assembly.LoadFile(file);
                }
            }

            return null;
        }
    }
}
