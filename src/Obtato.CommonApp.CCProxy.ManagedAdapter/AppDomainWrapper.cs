/*
 * Creates one worker AppDomain rooted at the CC folder and hands out a ManagedProxy that lives
 * inside it, so calls on the proxy run in that domain. GetProxy builds the domain lazily through
 * InitializeDomain, which also installs an AssemblyLoader there, then creates ManagedProxy once
 * and calls LoadCCProxy on every request. Unload clears WorkerDomain and Proxy together, so the
 * next GetProxy builds a fresh domain. ManagedProxy also reads the static path properties from
 * inside the worker domain, where statics are separate, so that domain builds its own
 * ModulePathManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Obtato.CommonApp.CCProxy.ManagedAdapter.Properties;
using Obtato.CommonApp.CCProxy.ModuleLoader.Utils;

namespace Obtato.CommonApp.CCProxy.ManagedAdapter
{
    [Serializable]
    public class AppDomainWrapper : MarshalByRefObject
    {
        private AppDomain WorkerDomain;

        private ManagedProxy Proxy;

        private AppDomainWrapper()
        {
        }

        public static AppDomainWrapper Instance { get; } = new AppDomainWrapper();

        /// <summary>
        /// Strips only the last extension of the config file name: with config path
        /// C:\App\mc\YmMcClient.exe.config this yields C:\App\mc\YmMcClient.exe.
        /// </summary>
        public static string CCPath => Path.Combine(
            modulePathManager.CCFolder, Path.GetFileNameWithoutExtension(modulePathManager.CCConfigPath));

        public static string CCMEFPath => Path.Combine(
            modulePathManager.CCFolder, Resources.CCMEFProxyName);

        /// <summary>
        /// Yields in this order and reads the paths anew on each enumeration;
        /// ManagedProxy.LoadCCProxy loads them in this sequence.
        /// </summary>
        public static IEnumerable<string> UsingDlls
        {
            get
            {
                yield return Path.Combine(modulePathManager.CCFolder, "Obtato.CommonApp.CCProxy.Communication.dll");
                yield return Path.Combine(modulePathManager.CCFolder, "Obtato.CommonApp.CCProxy.ModuleLoader.dll");
                yield return CCMEFPath;
            }
        }

        /// <summary>
        /// Any failure ends as a logged null. If InitializeDomain swallowed an error, WorkerDomain
        /// is still null and CreateInstanceAndUnwrap throws here. If the unwrapped object is not a
        /// ManagedProxy, Proxy stays null and LoadCCProxy throws.
        /// </summary>
        public ManagedProxy GetProxy()
        {
            try
            {
                if (Proxy == null)
                {
                    InitializeDomain();
                    Proxy = WorkerDomain.CreateInstanceAndUnwrap(
                        Assembly.GetExecutingAssembly().GetName().Name,
                        typeof(ManagedProxy).FullName) as ManagedProxy;
                }

                Proxy.LoadCCProxy();

                return Proxy;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteError(ex);
                return null;
            }
        }

        /// <summary>
        /// Does nothing when there is no domain. If AppDomain.Unload throws, the fields keep their
        /// values and the exception reaches the caller.
        /// </summary>
        public void Unload()
        {
            if (WorkerDomain != null)
            {
                AppDomain.Unload(WorkerDomain);

                WorkerDomain = null;
                Proxy = null;
            }
        }

        /// <summary>
        /// Returns at once when a domain exists. Errors are logged and swallowed, so callers can
        /// only tell failure by WorkerDomain staying null. The AssemblyLoader is created inside the
        /// new domain from this assembly's file, with this domain's BaseDirectory as an extra
        /// search folder.
        /// </summary>
        private void InitializeDomain()
        {
            try
            {
                #region AppDomain作成

                if (WorkerDomain != null)
                {
                    return;
                }

                //Proxy経由でCCを起動するとき、CCのAppDomain情報を指定してAppDomainを初期化する
                //Proxyを呼び出しているCC側のDLLを経由するためCCのAppDomain情報で動作する
                AppDomainSetup ccSetup = new AppDomainSetup();

                ccSetup.ApplicationBase = modulePathManager.CCFolder;
                ccSetup.PrivateBinPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // A fresh GUID gives each created domain a unique friendly name.
                WorkerDomain = AppDomain.CreateDomain(Guid.NewGuid().ToString(), null, ccSetup);

                #endregion

                #region AssemblyResolveのイベントハンドラを登録

                //ProxyがProxy自身以外の外部DLLを参照する場合は
                //AppDomainに解決処理を事前に登録しておく
                //そうしないと実行フォルダ以外の外部DLLはロードされない
                WorkerDomain.CreateInstanceFrom(
                    Assembly.GetExecutingAssembly().Location,
                    typeof(AssemblyLoader).FullName,
                    false,
                    BindingFlags.CreateInstance,
                    null,
                    new string[] { AppDomain.CurrentDomain.BaseDirectory },
                    null,
                    null);

                #endregion

                #region unhandledExceptionイベントハンドラを登録

                //Proxy上で発生した未処理エラーを処理
                WorkerDomain.UnhandledException += (sender, e) =>
                {
                    Logger.Instance.WriteError(e.ExceptionObject as Exception);
                };

                #endregion

                #region AssemblyLoadイベントハンドラを登録

                //アセンブリロード時の動作を指定
                WorkerDomain.AssemblyLoad += (sender, e) =>
                {
                };

                #endregion
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteError(ex);
            }
        }

        private static readonly ModulePathManager modulePathManager = new ModulePathManager();
    }
}
