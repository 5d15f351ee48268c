namespace Obtato.CommonApp.CCProxy.ManagedAdapter.Properties
{
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obtato.CommonApp.CCProxy.ManagedAdapter.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource 検索に対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   CCConfig に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string CCConfig {
            get {
                return ResourceManager.GetString("CCConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CCMEFProxyName に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string CCMEFProxyName {
            get {
                return ResourceManager.GetString("CCMEFProxyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CCProcessName に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string CCProcessName {
            get {
                return ResourceManager.GetString("CCProcessName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CloseViewerDataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string CloseViewerDataType {
            get {
                return ResourceManager.GetString("CloseViewerDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DebugModulePath に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string DebugModulePath {
            get {
                return ResourceManager.GetString("DebugModulePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DisposeMethodName に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string DisposeMethodName {
            get {
                return ResourceManager.GetString("DisposeMethodName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ExecuteMethodName に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ExecuteMethodName {
            get {
                return ResourceManager.GetString("ExecuteMethodName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   GetEvidenceImage2DataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string GetEvidenceImage2DataType {
            get {
                return ResourceManager.GetString("GetEvidenceImage2DataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   GetEvidenceImageDataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string GetEvidenceImageDataType {
            get {
                return ResourceManager.GetString("GetEvidenceImageDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IsViewerAliveDataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string IsViewerAliveDataType {
            get {
                return ResourceManager.GetString("IsViewerAliveDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   KaikeiOLOpen2NotifyType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string KaikeiOLOpen2NotifyType {
            get {
                return ResourceManager.GetString("KaikeiOLOpen2NotifyType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ModuleRootPath に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ModuleRootPath {
            get {
                return ResourceManager.GetString("ModuleRootPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ShowVouchersWithAuthType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ShowVouchersWithAuthType {
            get {
                return ResourceManager.GetString("ShowVouchersWithAuthType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SmartFeedbackDataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string SmartFeedbackDataType {
            get {
                return ResourceManager.GetString("SmartFeedbackDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SmartOperation2DataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string SmartOperation2DataType {
            get {
                return ResourceManager.GetString("SmartOperation2DataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SmartOperationDataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string SmartOperationDataType {
            get {
                return ResourceManager.GetString("SmartOperationDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ValueCategory に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ValueCategory {
            get {
                return ResourceManager.GetString("ValueCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ValueDebugCCPath に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ValueDebugCCPath {
            get {
                return ResourceManager.GetString("ValueDebugCCPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ValueDebugYDPath に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ValueDebugYDPath {
            get {
                return ResourceManager.GetString("ValueDebugYDPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ValueName に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ValueName {
            get {
                return ResourceManager.GetString("ValueName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ValueStartupPath に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ValueStartupPath {
            get {
                return ResourceManager.GetString("ValueStartupPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ValueVersion に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ValueVersion {
            get {
                return ResourceManager.GetString("ValueVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   VoucherFileUploadDataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string VoucherFileUploadDataType {
            get {
                return ResourceManager.GetString("VoucherFileUploadDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WebHelpShowByUrlDataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string WebHelpShowByUrlDataType {
            get {
                return ResourceManager.GetString("WebHelpShowByUrlDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WebHelpShowDataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string WebHelpShowDataType {
            get {
                return ResourceManager.GetString("WebHelpShowDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ObtatoDriveIsAvailableType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ObtatoDriveIsAvailableType {
            get {
                return ResourceManager.GetString("ObtatoDriveIsAvailableType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ObtatoDriveRefreshCacheFileType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ObtatoDriveRefreshCacheFileType {
            get {
                return ResourceManager.GetString("ObtatoDriveRefreshCacheFileType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ObtatoDriveUploadCacheFileType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ObtatoDriveUploadCacheFileType {
            get {
                return ResourceManager.GetString("ObtatoDriveUploadCacheFileType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ObtatoDriveUploadDataType に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ObtatoDriveUploadDataType {
            get {
                return ResourceManager.GetString("ObtatoDriveUploadDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   YDConfig に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string YDConfig {
            get {
                return ResourceManager.GetString("YDConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   YDProcessName に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string YDProcessName {
            get {
                return ResourceManager.GetString("YDProcessName", resourceCulture);
            }
        }
    }
}
