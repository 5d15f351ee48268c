/*
 * These tests register a test product under HKLM, then reach the stub CC through
 * AppDomainWrapper.Instance.GetProxy() and call each ManagedProxy method. Each test checks either
 * the string the stub echoes back or, for void methods, the last line the stub appended to
 * calls.log. Enum values are expected as their numbers and Guids in their default form. The
 * JSON-shaped expectations and the results for failed calls show what the adapter adds on top of
 * the stub. IsolatedDomain changes one registry value at a time inside a new AppDomain and puts
 * the value back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace Obtato.CommonApp.CCProxy.ManagedAdapter.Tests
{
    /// <summary>
    /// Every test reaches the stand-in CC in out/mc/ through AppDomainWrapper.Instance.GetProxy(), as a product does.
    /// </summary>
    public class ManagedProxyTests
    {
        private const string ProductKey = "Software\\Obtato\\Modules\\Tests\\ManagedAdapterTests";

        /// <summary>
        /// A fixed Guid, so expected strings can embed it: interpolation and the stub's
        /// Convert.ToString both give the same hyphenated form.
        /// </summary>
        private static readonly Guid Token = new Guid("11111111-2222-3333-4444-555555555555");

        /// <summary>
        /// xUnit builds a new instance for each test, so these values are rewritten before every
        /// test.
        /// </summary>
        public ManagedProxyTests()
        {
            // Registers the startup folder out/tests/ as an installer would.
            using (var key = Registry.LocalMachine.CreateSubKey(ProductKey))
            {
                key.SetValue("Category", "Tests");
                key.SetValue("Name", "ManagedAdapterTests");
                key.SetValue("Version", "1.0");
                // The CC is expected in the sibling folder ../mc of this directory, as the first
                // test's ccFolder shows.
                key.SetValue("StartupPath4.8", AppDomain.CurrentDomain.BaseDirectory);
                key.Flush();
            }
        }

        /// <summary>
        /// GetProxy is called on every access, so a read after Unload gets a new working proxy
        /// instead of the dropped one.
        /// </summary>
        private static ManagedProxy Proxy => AppDomainWrapper.Instance.GetProxy();

        /// <summary>
        /// The stub appends one line per call next to its own DLL, so the last line shows the most
        /// recent call; void methods are checked this way. Tests in one class run one after another
        /// in xUnit, so no other test writes in between.
        /// </summary>
        private static string LastCall() =>
            File.ReadLines(Path.Combine(Path.GetDirectoryName(AppDomainWrapper.CCMEFPath), "calls.log")).Last();

        [Fact]
        public void GetProxy_ReachesTheInstalledCCAndUnloadDropsIt()
        {
            // For example, a base folder of out/tests/ resolves to out/mc.
            string ccFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "mc"));
            ManagedProxy proxy = Proxy;

            Assert.NotNull(proxy);
            Assert.Equal(Path.Combine(ccFolder, "Obtato.CommonApp.CCProxy.MEF.dll"), Path.GetFullPath(AppDomainWrapper.CCMEFPath));
            Assert.Equal(Path.Combine(ccFolder, "YmMcClient.exe"), Path.GetFullPath(AppDomainWrapper.CCPath));

            AppDomainWrapper.Instance.Unload();

            // The proxy taken before Unload now throws, while a fresh Proxy read succeeds again.
            Assert.Throws<AppDomainUnloadedException>(() => proxy.ICloseViewerExecute(IntPtr.Zero));
            Assert.Equal("CloseViewer(0)", Proxy.ICloseViewerExecute(IntPtr.Zero));
        }

        [Fact]
        public void GetProxy_ReturnsNullWhenNotRegisteredOrNotInstalled()
        {
            // The first case is the control: the registered Version 1.0 gives a proxy. Deleting
            // Version, or pointing StartupPath4.8 at the temp folder, must each give null.
            Assert.False(IsolatedDomain.Run(d => d.GetProxyIsNullWith("Version", "1.0")));
            Assert.True(IsolatedDomain.Run(d => d.GetProxyIsNullWith("Version", null)));
            Assert.True(IsolatedDomain.Run(d => d.GetProxyIsNullWith("StartupPath4.8", Path.GetTempPath())));
        }

        [Fact]
        public void ExecuteCommunicationCenter_StartsTheCCOnATab()
        {
            Proxy.IExecuteCommunicationCenterExecute(TabType.DataOpen_ObtatoDrive, "P01");

            // TabType.DataOpen_ObtatoDrive reaches the stub as the number 5.
            Assert.Equal("ExecuteCommunicationCenter(5, P01)", LastCall());
        }

        [Fact]
        public void LoginExternal_GetsTheAccessToken()
        {
            Assert.Equal("LoginExternal(42)", Proxy.ILoginExternalGetAccessToken(new IntPtr(42)));
        }

        [Fact]
        public void ShowWeb_OpensHelpAndPagesWithAuth()
        {
            Assert.Equal("ShowWebHelp(1, app.exe, 7)", Proxy.IShowWebHelpExecute(new IntPtr(1), "app.exe", 7));
            Assert.Equal("ShowWebHelpByUrl(1, https://help)", Proxy.IShowWebHelpByUrlExecute(new IntPtr(1), "https://help"));

            Proxy.IShowWebWithAuthExecute(new IntPtr(1), "https://page", true);

            Assert.Equal("ShowWebWithAuth(1, https://page, True)", LastCall());
        }

        [Fact]
        public void Viewer_ClosesAndTellsIfAlive()
        {
            Assert.Equal("CloseViewer(3)", Proxy.ICloseViewerExecute(new IntPtr(3)));
            Assert.Equal("IsViewerAlive(3)", Proxy.IIsViewerAliveExecute(new IntPtr(3)));
        }

        [Fact]
        public void GetEvidenceImage_ReturnsTheImageUrls()
        {
            Guid torihiki = Guid.Empty;

            // Guid.Empty is used as the active id, and the stub writes the Guid array as a
            // bracketed list.
            Assert.Equal(
                $"GetEvidenceImage(0, {torihiki}, [{torihiki}, {Token}], {Token}, 2, C01)",
                Proxy.IGetEvidenceImageExecute(IntPtr.Zero, torihiki, new[] { torihiki, Token }, Token, 2, "C01"));
            Assert.Equal("GetEvidenceImage2(0, {\"id\":1})", Proxy.IGetEvidenceImage2Execute(IntPtr.Zero, "{\"id\":1}"));
        }

        [Fact]
        public void Smart_RunsTheStatementPlugins()
        {
            Assert.Equal(
                $"SmartFeedback(0, a.smartjson, a.feedbackjson, a.rulejson, {Token})",
                Proxy.ISmartFeedbackExecute(IntPtr.Zero, "a.smartjson", "a.feedbackjson", "a.rulejson", Token));
            // The adapter returns the stub's Result as JSON with the properties in alphabetical
            // order. ResultType stays at its default 0 because the stub never sets it.
            Assert.Equal(
                $"{{\"ResultCode\":null,\"ResultMessage\":\"SmartLoadData(0, url, a.smartjson, {Token})\",\"ResultType\":0,\"SmartDataPath\":\"a.smartjson\"}}",
                Proxy.ISmartLoadDataExecute(IntPtr.Zero, "url", "a.smartjson", Token));
            Assert.Equal(
                $"SmartOperation(0, a.smartjson, {Token}, EOL)",
                Proxy.ISmartOperationExecute(IntPtr.Zero, "a.smartjson", Token, "EOL"));
            Assert.Equal(
                $"SmartOperation2(0, a.smartjson, {Token}, EOL, bumon.json)",
                Proxy.ISmartOperation2Execute(IntPtr.Zero, "a.smartjson", Token, "EOL", "bumon.json"));
            Assert.True(Proxy.ISmartStartupExecute(IntPtr.Zero, true));
            Assert.False(Proxy.ISmartStartupExecute(IntPtr.Zero, false));
        }

        [Fact]
        public void Vouchers_UploadAndShow()
        {
            Assert.Equal("VoucherFileUpload(0, {})", Proxy.IVoucherFileUploadExecute(IntPtr.Zero, "{}"));
            Assert.Equal($"ShowVouchersWithAuth(0, {Token})", Proxy.IShowVouchersWithAuthExecute(IntPtr.Zero, Token));
        }

        [Fact]
        public void ObtatoDrive_ChecksRefreshesAndUploads()
        {
            Assert.Equal("ObtatoDriveIsAvailable()", Proxy.IObtatoDriveIsAvailableExecute());
            Assert.Equal("ObtatoDriveRefreshCacheFile(0, a.dat)", Proxy.IObtatoDriveRefreshCacheFileExecute(IntPtr.Zero, "a.dat"));
            Assert.Equal(
                "ObtatoDriveUploadCacheFile(0, old.dat, new.dat, [s1, s2])",
                Proxy.IObtatoDriveUploadCacheFileExecute(IntPtr.Zero, "old.dat", "new.dat", new[] { "s1", "s2" }));
            Assert.Equal("ObtatoDriveUploadData(0, a.dat)", Proxy.IObtatoDriveUploadDataExecute(IntPtr.Zero, "a.dat"));
        }

        [Fact]
        public void KaikeiOL_NotifiesSavesAndSynchronizes()
        {
            // The expectations show the adapter passing this path twice, as the ccPath argument
            // and as the CCPath property, which is why Open2Notify echoes it twice.
            string ccPath = AppDomainWrapper.CCPath;
            // The test assembly's own file is sure to exist, so the stub's File.Exists check gives
            // true; with ".missing" appended it gives false.
            string onlineData = typeof(ManagedProxyTests).Assembly.Location;

            // KaiekeiOLOpenState.Error is echoed as 2 and Complete as 1.
            Assert.Equal(
                $"KaikeiOLOpen2Notify(0, key, 2, {ccPath}, {ccPath})",
                Proxy.IKaikeiOLOpen2NotifyExecute(IntPtr.Zero, "key", KaiekeiOLOpenState.Error));

            Proxy.IKaikeiOLOpenNotifyExecute(IntPtr.Zero, "key", KaiekeiOLOpenState.Complete);
            Assert.Equal($"KaikeiOLOpenNotify(0, key, 1, {ccPath})", LastCall());

            Assert.True(Proxy.IKaikeiOLSaveTemporaryExecute(IntPtr.Zero, "key", onlineData, "label"));
            Assert.False(Proxy.IKaikeiOLSaveTemporaryExecute(IntPtr.Zero, "key", onlineData + ".missing", "label"));
            Assert.True(Proxy.IKaikeiOLSynchronizeExecute(IntPtr.Zero, "key", onlineData, "diff.dat", "carried.dat", "label"));
            Assert.Equal($"KaikeiOLSynchronize(0, key, {onlineData}, diff.dat, carried.dat, label, {ccPath})", LastCall());
        }

        [Fact]
        public void EmptyPath_ComesBackAsTheAdaptersErrorResult()
        {
            // The expected message is the default text of a TargetInvocationException, and a
            // failure is expected to come back as ResultType 2 with that message.
            string message = new TargetInvocationException(null).Message;

            Assert.Equal(
                $"{{\"ResultCode\":null,\"ResultMessage\":\"{message}\",\"ResultType\":2,\"SmartDataPath\":null}}",
                Proxy.ISmartLoadDataExecute(IntPtr.Zero, "url", string.Empty, Token));
            // An empty path makes the stub throw. Here that shows up as false from a bool method
            // and as null from a string method.
            Assert.False(Proxy.IKaikeiOLSaveTemporaryExecute(IntPtr.Zero, "key", string.Empty, "label"));
            Assert.Null(Proxy.IObtatoDriveUploadDataExecute(IntPtr.Zero, string.Empty));
        }

        /// <summary>
        /// ModulePathManager keeps the CC folder once found, so these cases run in a new AppDomain each.
        /// </summary>
        public class IsolatedDomain : MarshalByRefObject
        {
            public static bool Run(Func<IsolatedDomain, bool> check)
            {
                // The new domain copies this one's setup so it loads the same assemblies, and the
                // Guid name keeps each domain's name distinct.
                AppDomain domain = AppDomain.CreateDomain(Guid.NewGuid().ToString(), null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    // IsolatedDomain is a MarshalByRefObject, so the unwrapped object lives in the
                    // new domain. GetProxyIsNullWith therefore runs there, with static state that
                    // starts out fresh.
                    return check((IsolatedDomain)domain.CreateInstanceAndUnwrap(
                        typeof(IsolatedDomain).Assembly.FullName, typeof(IsolatedDomain).FullName));
                }
                finally
                {
                    // The domain is unloaded in finally, so it goes away even when check throws.
                    AppDomain.Unload(domain);
                }
            }

            public bool GetProxyIsNullWith(string valueName, string value)
            {
                // The key is opened for writing; it exists because the constructor created it
                // before this test.
                using (var key = Registry.LocalMachine.OpenSubKey(ProductKey, true))
                {
                    object saved = key.GetValue(valueName);
                    try
                    {
                        if (value == null)
                        {
                            key.DeleteValue(valueName);
                        }
                        else
                        {
                            key.SetValue(valueName, value);
                        }

                        key.Flush();
                        // The original value is written back in finally, so the next test sees the
                        // registration the constructor made.
                        return AppDomainWrapper.Instance.GetProxy() == null;
                    }
                    finally
                    {
                        key.SetValue(valueName, saved);
                        key.Flush();
                    }
                }
            }
        }
    }
}
