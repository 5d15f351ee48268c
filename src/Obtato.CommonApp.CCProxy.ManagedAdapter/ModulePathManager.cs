/*
 * Works out where the CC and YD programs live. A startup folder is found by a depth-first search
 * of a registry subtree under HKEY_LOCAL_MACHINE. Each config path is a folder beside the startup
 * folder plus a fixed config file name, computed once and cached in a field, and the folder
 * properties are the directory part of those paths. In DEBUG builds the CC config path is first
 * taken from an HKEY_CURRENT_USER value. YmStartupFolder itself is not cached and reads the
 * registry on every access.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace Obtato.CommonApp.CCProxy.ModuleLoader.Utils
{
    internal class ModulePathManager : IModulePathManager
    {
        private static readonly string ModuleRootPath = "Software\\Obtato\\Modules";

        private static readonly string CCConfig = "YmMcClient.exe.config";

        private static readonly string YDConfig = "ObtatoDrive.exe.config";

        private static readonly string ValueVersion = "Version";

        private static readonly string ValueName = "Name";

        private static readonly string ValueStartupPath = "StartupPath4.8";

        private static readonly string ValueCategory = "Category";

        private static readonly string DebugModulePath = "SOFTWARE\\Obtato\\CCDebugBuild";

        private static readonly string ValueDebugCCPath = "DebugCCPath";

        private static readonly string ValueDebugYDPath = "DebugYDPath";

        /// <summary>
        /// Cache for the config path: null or empty means it has not been computed yet.
        /// </summary>
        private string ydConfigPath;

        private string ccConfigPath;

        /// <summary>
        /// スタートアップフォルダをカレントディレクトリとしたrelative相対パスをabsolute絶対パスにして返す。
        /// </summary>
        /// <param name="relative">相対ディレクトリパスの文字列。</param>
        /// <returns>相対ディレクトリから相対ディレクトリを参照した絶対ディレクトリ。</returns>
        private string GetAbsoluteDir(string relative)
        {
            // Sets the process-wide current directory to the startup folder so GetFullPath
            // resolves against it, then restores it in finally even on error. If YmStartupFolder
            // is empty, setting the current directory throws and the exception propagates.
            // Example: startup folder C:\App\bin with ..\mc\ gives C:\App\mc\.
            string currentDir = Environment.CurrentDirectory;
            try
            {
                // カレントディレクトリをスタートアップフォルダにする
                Environment.CurrentDirectory = YmStartupFolder;
                return Path.GetFullPath(relative);
            }
            finally
            {
                // カレントディレクトリを戻す
                Environment.CurrentDirectory = currentDir;
            }
        }

        public string YDConfigPath
        {
            get
            {
                if (string.IsNullOrEmpty(ydConfigPath))
                {
                    if (string.IsNullOrEmpty(ydConfigPath))
                    {
                        ydConfigPath = GetAbsoluteDir("..\\yd\\");
                    }

                    ydConfigPath = Path.Combine(ydConfigPath, YDConfig);
                }

                return ydConfigPath;
            }
        }

        public string YDFolder
        {
            get
            {
                return Path.GetDirectoryName(YDConfigPath);
            }
        }

        public string CCConfigPath
        {
            get
            {
                if (string.IsNullOrEmpty(ccConfigPath))
                {
                    // In non-DEBUG builds this call is removed and ccConfigPath stays empty. In
                    // DEBUG builds it holds the registry value, or null when the key or value is
                    // missing.
                    GetCCPathDebug(ref ccConfigPath);
                    if (string.IsNullOrEmpty(ccConfigPath))
                    {
                        ccConfigPath = GetAbsoluteDir("..\\mc\\");
                    }

                    // Example: C:\App\mc\ becomes C:\App\mc\YmMcClient.exe.config, so CCFolder
                    // returns C:\App\mc.
                    ccConfigPath = Path.Combine(ccConfigPath, CCConfig);
                }

                return ccConfigPath;
            }
        }

        public string CCFolder
        {
            get
            {
                return Path.GetDirectoryName(CCConfigPath);
            }
        }

        /// <summary>
        /// Any registry error leaves an empty string, which makes the caller fall back to the
        /// folder relative to the startup folder.
        /// </summary>
        [Conditional("DEBUG")]
        private void GetCCPathDebug(ref string arg)
        {
            try
            {
                using (var reg = Registry.CurrentUser.OpenSubKey(DebugModulePath))
                {
                    arg = reg?.GetValue(ValueDebugCCPath) as string;
                }
            }
            catch
            {
                arg = string.Empty;
            }
        }

        [Conditional("DEBUG")]
        private void GetYDPathDebug(ref string arg)
        {
            try
            {
                using (var reg = Registry.CurrentUser.OpenSubKey(DebugModulePath))
                {
                    arg = reg?.GetValue(ValueDebugYDPath) as string;
                }
            }
            catch
            {
                arg = string.Empty;
            }
        }

        public string YmStartupFolder
        {
            get
            {
                // If the root key is missing, OpenSubKey returns null and the recursion throws on
                // it; that and any other registry error end as an empty string.
                try
                {
                    using (var category = Registry.LocalMachine.OpenSubKey(ModuleRootPath))
                    {
                        return GetYmStartupFolderRecursive(category);
                    }
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Only leaf keys are examined. A key with subkeys is searched through its children in the
        /// order GetSubKeyNames gives, and the first non-empty result wins. A leaf qualifies only
        /// with non-empty string values for Category, Name and Version, and then its StartupPath
        /// value is returned. A missing StartupPath comes back as null, which the parent treats as
        /// empty, so the search goes on.
        /// </summary>
        private string GetYmStartupFolderRecursive(RegistryKey key)
        {
            var subKeyNames = key.GetSubKeyNames();
            if (subKeyNames.Length > 0)
            {
                foreach (var keyName in subKeyNames)
                {
                    using (var subKey = key.OpenSubKey(keyName))
                    {
                        var startupFolder = GetYmStartupFolderRecursive(subKey);
                        if (!string.IsNullOrEmpty(startupFolder))
                        {
                            return startupFolder;
                        }
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(key.GetValue(ValueCategory) as string))
                {
                    return string.Empty;
                }

                if (string.IsNullOrEmpty(key.GetValue(ValueName) as string))
                {
                    return string.Empty;
                }

                if (string.IsNullOrEmpty(key.GetValue(ValueVersion) as string))
                {
                    return string.Empty;
                }
                else
                {
                    return key.GetValue(ValueStartupPath) as string;
                }
            }

            return string.Empty;
        }
    }
}
