/*
 * Records this program's name, version and base directory in a registry key, then gets a proxy
 * from the shared AppDomainWrapper instance, prints the results of two calls made with the
 * command-line arguments and unloads the wrapper.
 */
using System;
using Microsoft.Win32;

namespace Obtato.CommonApp.CCProxy.ManagedAdapter.Example
{
    /// <summary>
    /// Plays a product's part: registers its own startup folder, reaches the CC and prints what comes back.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            using (var key = Registry.LocalMachine.CreateSubKey("Software\\Obtato\\Modules\\Example\\ManagedAdapterExample"))
            {
                key.SetValue("Category", "Example");
                key.SetValue("Name", "ManagedAdapterExample");
                key.SetValue("Version", "1.0");
                key.SetValue("StartupPath4.8", AppDomain.CurrentDomain.BaseDirectory);
                key.Flush();
            }

            ManagedProxy proxy = AppDomainWrapper.Instance.GetProxy();
            // A null proxy ends the run with exit code 1 before any call or Unload.
            if (proxy == null)
            {
                Console.Error.WriteLine("The Communication Center could not be reached.");
                return 1;
            }

            // args[0] feeds both calls and args[1] only the second, so at least two arguments are
            // needed.
            Console.WriteLine(proxy.IShowWebHelpByUrlExecute(IntPtr.Zero, args[0]));
            Console.WriteLine(proxy.ISmartLoadDataExecute(IntPtr.Zero, args[0], args[1], Guid.Empty));
            AppDomainWrapper.Instance.Unload();
            return 0;
        }
    }
}
