// Stand-in for the Communication Center's MEF proxy DLL (Obtato.CommonApp.CCProxy.MEF.dll), which can't be had here.
// It is not the CC: each class only answers with its own name and the arguments it got, and writes the same line
// to calls.log beside this DLL, so that a caller sees which type it reached and what it passed.
// An empty path throws, as the CC would fail on it.
using System;
using System.IO;
using System.Linq;

namespace Obtato.CommonApp.CCProxy.MEF
{
    internal static class CallLog
    {
        internal static string Write(object target, params object[] args)
        {
            string line = $"{target.GetType().Name}({string.Join(", ", args.Select(Format))})";
            string log = Path.Combine(Path.GetDirectoryName(typeof(CallLog).Assembly.Location), "calls.log");
            File.AppendAllText(log, line + Environment.NewLine);
            return line;
        }

        internal static string RequirePath(string path)
        {
            return string.IsNullOrEmpty(path) ? throw new ArgumentException("The path is empty.") : path;
        }

        private static string Format(object arg)
        {
            return arg is Array array ? $"[{string.Join(", ", array.Cast<object>())}]" : Convert.ToString(arg);
        }
    }
}

namespace Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.Common
{
    public class ExecuteCommunicationCenter
    {
        public void Execute(int tabId, string productId) => CallLog.Write(this, tabId, productId);
    }

    public class LoginExternal
    {
        public string GetAccessToken(IntPtr parent) => CallLog.Write(this, parent);
    }

    public class ShowWebHelp
    {
        public string Execute(IntPtr parent, string productExeFullPath, int helpID) =>
            CallLog.Write(this, parent, CallLog.RequirePath(productExeFullPath), helpID);
    }

    public class ShowWebHelpByUrl
    {
        public string Execute(IntPtr parent, string url) => CallLog.Write(this, parent, url);
    }

    public class ShowWebWithAuth
    {
        public void Execute(IntPtr parent, string url, bool showWaiting) => CallLog.Write(this, parent, url, showWaiting);
    }
}

namespace Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart
{
    public class CloseViewer
    {
        public string Execute(IntPtr parent) => CallLog.Write(this, parent);
    }

    public class GetEvidenceImage
    {
        public string Execute(
            IntPtr parent, Guid activeTorihikiId, Guid[] torihikiIdArray, Guid jigyoshoToken, int errorType, string svcContractId) =>
            CallLog.Write(this, parent, activeTorihikiId, torihikiIdArray, jigyoshoToken, errorType, svcContractId);
    }

    public class GetEvidenceImage2
    {
        public string Execute(IntPtr parent, string jsonData) => CallLog.Write(this, parent, jsonData);
    }

    public class IsViewerAlive
    {
        public string Execute(IntPtr parent) => CallLog.Write(this, parent);
    }

    public class SmartFeedback
    {
        public string Execute(IntPtr parent, string jsonDataPath, string feedbackPath, string rulePath, Guid jigyoshoToken) =>
            CallLog.Write(
                this,
                parent,
                CallLog.RequirePath(jsonDataPath),
                CallLog.RequirePath(feedbackPath),
                CallLog.RequirePath(rulePath),
                jigyoshoToken);
    }

    public class SmartLoadData
    {
        public Result Execute(IntPtr parent, string url, string jsonDataPath, Guid jigyoshoToken)
        {
            return new Result
            {
                ResultMessage = CallLog.Write(this, parent, url, CallLog.RequirePath(jsonDataPath), jigyoshoToken),
                SmartDataPath = jsonDataPath,
            };
        }

        public class Result
        {
            /// <summary>0: Success, as ManagedAdapter.ResultType</summary>
            public int ResultType { get; set; }

            public string ResultCode { get; set; }

            public string ResultMessage { get; set; }

            public string SmartDataPath { get; set; }
        }
    }

    public class SmartOperation
    {
        public string Execute(IntPtr parent, string jsonDataPath, Guid jigyoshoToken, string option) =>
            CallLog.Write(this, parent, CallLog.RequirePath(jsonDataPath), jigyoshoToken, option);
    }

    public class SmartOperation2
    {
        public string Execute(IntPtr parent, string jsonDataPath, Guid jigyoshoToken, string option, string bumonDataPath) =>
            CallLog.Write(this, parent, CallLog.RequirePath(jsonDataPath), jigyoshoToken, option, CallLog.RequirePath(bumonDataPath));
    }

    public class SmartStartup
    {
        public bool Execute(IntPtr parent, bool isFirst)
        {
            CallLog.Write(this, parent, isFirst);
            return isFirst;
        }
    }

    public class VoucherFileUpload
    {
        public string Execute(IntPtr parent, string jsonData) => CallLog.Write(this, parent, jsonData);
    }
}

namespace Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTVouchers
{
    public class ShowVouchersWithAuth
    {
        public string Execute(IntPtr parent, Guid jigyoshoToken) => CallLog.Write(this, parent, jigyoshoToken);
    }
}

namespace Obtato.CommonApp.CCProxy.MEF.ObtatoDrive.DTYD
{
    public class ObtatoDriveIsAvailable
    {
        public string Execute() => CallLog.Write(this);
    }

    public class ObtatoDriveUploadData
    {
        public string Execute(IntPtr parent, string dataPath) => CallLog.Write(this, parent, CallLog.RequirePath(dataPath));
    }
}

namespace Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTYD
{
    public class ObtatoDriveRefreshCacheFile
    {
        public string Execute(IntPtr parent, string dataPath) => CallLog.Write(this, parent, CallLog.RequirePath(dataPath));
    }

    public class ObtatoDriveUploadCacheFile
    {
        public string Execute(IntPtr parent, string oldDataPath, string newDataPath, string[] separationDataList) =>
            CallLog.Write(this, parent, CallLog.RequirePath(oldDataPath), CallLog.RequirePath(newDataPath), separationDataList);
    }
}

namespace Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.OLDT
{
    public class KaikeiOLOpen2Notify
    {
        public string CCPath { get; set; }

        public string Execute(IntPtr parent, string excludeKey, int state, string ccPath) =>
            CallLog.Write(this, parent, excludeKey, state, ccPath, CCPath);
    }

    public class KaikeiOLOpenNotify
    {
        public string CCPath { get; set; }

        public void Execute(IntPtr parent, string excludeKey, int state) => CallLog.Write(this, parent, excludeKey, state, CCPath);
    }

    /// <summary>
    /// Saves only where the online data file is there.
    /// </summary>
    public class KaikeiOLSaveTemporary
    {
        public string CCPath { get; set; }

        public bool Execute(IntPtr parent, string excludeKey, string onlineDataPath, string commentLabel)
        {
            CallLog.Write(this, parent, excludeKey, CallLog.RequirePath(onlineDataPath), commentLabel, CCPath);
            return File.Exists(onlineDataPath);
        }
    }

    /// <summary>
    /// Synchronizes only where the online data file is there.
    /// </summary>
    public class KaikeiOLSynchronize
    {
        public string CCPath { get; set; }

        public bool Execute(
            IntPtr parent, string excludeKey, string onlineDataPath, string diffDataPath, string carriedDataPath, string carriedDataLabel)
        {
            CallLog.Write(
                this,
                parent,
                excludeKey,
                CallLog.RequirePath(onlineDataPath),
                CallLog.RequirePath(diffDataPath),
                CallLog.RequirePath(carriedDataPath),
                carriedDataLabel,
                CCPath);
            return File.Exists(onlineDataPath);
        }
    }
}
