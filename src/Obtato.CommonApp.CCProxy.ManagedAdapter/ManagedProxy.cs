/*
 * Runs inside the worker AppDomain that AppDomainWrapper creates and turns each public call into a
 * reflective call on a type from the CCMEFPath assembly. Every operation builds a ProxyInternal
 * with a full type name. ProxyInternal loads that assembly, creates the type through its
 * parameterless constructor and invokes its public Execute (or GetAccessToken) with the caller's
 * arguments in the same positional order. AppDomainWrapper.GetProxy calls LoadCCProxy before
 * handing the proxy out. Failure handling varies: some methods return null, false or an error
 * JSON, while construction failures in the unguarded methods propagate across the domain boundary.
 */
using System;
using System.Reflection;
using System.Security.Permissions;

namespace Obtato.CommonApp.CCProxy.ManagedAdapter
{
    /// <summary>
    /// pluginclient向けのすべてのクロスドメイン処理を司るクラスです。(2024年8月段階)
    /// ※各メソッドに入る前にCCへの参照を確立しておくことがある。自身が使われていないように見えても消さずにメソッドだけ残しておく。
    /// </summary>
    public class ManagedProxy : MarshalByRefObject
    {
        /// <summary>
        /// このメソッドでコミュニケーションセンターの全てのケースを包含します。
        /// プロダクト側からドメインを超えて参照するアクセス可能な「会社」システムです。
        /// </summary>
        public void LoadCCProxy()
        {
            //Assemblyへの参照取得ログ出力(ログ確認用)
            Logger.Instance.WriteLoadingAssemblies(AppDomain.CurrentDomain);

            // CCの参照を確立するためここでアセンブリ指定したLoadFromメソッドを動かす
            foreach (var dll in AppDomainWrapper.UsingDlls)
            {
                // Loads each of AppDomainWrapper.UsingDlls by path into this domain; a missing
                // file throws out of this method, and GetProxy logs it and returns null.
                Assembly.LoadFrom(dll);
            }
        }

        /// <summary>
        /// コミュニケーションセンターをセットアップする
        /// </summary>
        public void ICCProxySetupSetup()
        {
            //呼び出し側で何も記載してないため空白
        }

        /// <summary>
        /// コミュニケーションセンターのクリーンアップを実行する
        /// </summary>
        public void ICCProxySetupTeardown()
        {
            //呼び出し側で何も記載してないため空白
        }

        /// <summary>
        /// コミュニケーションセンターを起動する。
        /// </summary>
        /// <param name="tabId">表示するタブのId。</param>
        /// <param name="productId">表示するプロダクトのId。</param>
        public void IExecuteCommunicationCenterExecute(TabType tabId, string productId)
        {
            // The try also covers building ProxyInternal, so an unknown type name or a missing
            // constructor is logged here instead of reaching the caller; the string result of
            // Execute is discarded.
            try
            {
                var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.Common.ExecuteCommunicationCenter");
                proxy.Execute(tabId, productId);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteError(ex);
            }
        }

        /// <summary>
        /// やよいログインの情報を取得する（全プロダクト共通）
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <returns>やよいトークンを表す文字列</returns>
        public string ILoginExternalGetAccessToken(IntPtr parent)
        {
            // Building ProxyInternal is not guarded here, so a load or construction failure
            // reaches the caller. A failure inside the target's GetAccessToken is logged and gives
            // null.
            var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.Common.LoginExternal");
            return proxy.GetAccessToken(parent);
        }

        /// <summary>
        /// やよいのWebHelpを起動する(セキュリティトークン含む)
        /// </summary>
        /// <param name="parent">プロダクトのウィンドウハンドル</param>
        /// <param name="productExeFullPath">プロダクトの実行ファイルパス</param>
        /// <param name="helpID">プロダクトに登録されているWebHelpのID</param>
        /// <returns>WebHelpを表示したか否か</returns>
        public string IShowWebHelpExecute(IntPtr parent, string productExeFullPath, int helpID)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.Common.ShowWebHelp"))
            {
                return proxy.Execute(parent, productExeFullPath, helpID);
            }
        }

        /// <summary>
        /// 指定したURLのWebHelpページをOS規定のブラウザで開く
        /// </summary>
        /// <param name="parent">親ウィンドウハンドル</param>
        /// <param name="url">WebHelpのURL</param>
        /// <return>起動成功（="0"）/起動失敗（="99"）</return>
        public string IShowWebHelpByUrlExecute(IntPtr parent, string url)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.Common.ShowWebHelpByUrl"))
            {
                return proxy.Execute(parent, url);
            }
        }

        /// <summary>
        /// やよいトークン付きでブラウザを起動する
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="url">起動するURL(トークンなし)</param>
        /// <param name="showWaiting">BrowserControlの親窓を開く前にWaitingを表示するか否か。</param>
        public void IShowWebWithAuthExecute(IntPtr parent, string url, bool showWaiting)
        {
            // Any value returned by the target is dropped.
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.Common.ShowWebWithAuth"))
            {
                proxy.Execute(parent, url, showWaiting);
            }
        }

        /// <summary>
        /// データビューワ画面（領収書・請求書ビューワ）を閉じる
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <returns>閉じることができたか否か</returns>
        public string ICloseViewerExecute(IntPtr parent)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.CloseViewer"))
            {
                return proxy.Execute(parent);
            }
        }

        /// <summary>
        /// 証憑データURL取得処理
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="activeTorihikiId">対象取引ID</param>
        /// <param name="torihikiIdArray">取引IDリスト</param>
        /// <param name="jigyoshoToken">事業所トークン</param>
        /// <param name="errorType">エラー区分</param>
        /// <param name="svcContractId">コネクトProID</param>
        /// <returns>証憑データURL</returns>
        public string IGetEvidenceImageExecute(
            IntPtr parent, Guid activeTorihikiId, Guid[] torihikiIdArray, Guid jigyoshoToken, int errorType, string svcContractId)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.GetEvidenceImage"))
            {
                // Arguments go to the target's Execute in this exact order. A count or type
                // mismatch makes the reflective Invoke throw, and Execute logs that before
                // returning null.
                return proxy.Execute(parent, activeTorihikiId, torihikiIdArray, jigyoshoToken, errorType, svcContractId);
            }
        }

        /// <summary>
        /// 証憑データURL取得処理V2
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="jsonData">引数を格納したJson</param>
        /// <returns>証憑データURLを格納したJson</returns>
        public string IGetEvidenceImage2Execute(IntPtr parent, string jsonData)
        {
            var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.GetEvidenceImage2");
            // jsonData is passed through unparsed; the target type defines its shape.
            return proxy.Execute(parent, jsonData);
        }

        /// <summary>
        /// データビューワが起動しているかを判定する
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <returns>データビューワが起動しているか否か</returns>
        public string IIsViewerAliveExecute(IntPtr parent)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.IsViewerAlive"))
            {
                return proxy.Execute(parent);
            }
        }

        /// <summary>
        /// データ編集詳細プラグイン開始イベント発行
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="jigyoshoToken">事業所トークン</param>
        /// <param name="jsonDataPath">.smartjsonファイルのパス</param>
        /// <param name="feedbackPath">.feedbackjsonファイルのパス</param>
        /// <param name="rulePath">.rulejsonファイルのパス</param>
        /// <returns>詳細プラグイン開始イベントの終了コード</returns>
        public string ISmartFeedbackExecute(IntPtr parent, string jsonDataPath, string feedbackPath, string rulePath, Guid jigyoshoToken)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.SmartFeedback"))
            {
                // The argument order follows this method's parameter list, with jigyoshoToken
                // last.
                return proxy.Execute(parent, jsonDataPath, feedbackPath, rulePath, jigyoshoToken);
            }
        }

        /// <summary>
        /// 読込プラグイン開始イベント発行
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="url">URL文字列</param>
        /// <param name="jsonDataPath">.smartjsonファイルのパス</param>
        /// <returns>読込プラグイン開始イベント発行</returns>
        public string ISmartLoadDataExecute(IntPtr parent, string url, string jsonDataPath, Guid jigyoshoToken)
        {
            // Every failure, whether in construction, from a null result or from a missing
            // property, lands in the catch, so failures come back as JSON with ResultType Error
            // rather than as an exception.
            try
            {
                using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.SmartLoadData"))
                {
                    // Execute<object> bypasses the logging overload, so errors raised by the
                    // target arrive here wrapped in TargetInvocationException, and the catch
                    // reports that wrapper's message.
                    object autoResult = proxy.Execute<object>(parent, url, jsonDataPath, jigyoshoToken);

                    // The result's type is not referenced by this assembly, so each property is
                    // read by name. A missing property makes GetProperty return null and the next
                    // call throw. The ResultType value is unboxed straight into this assembly's
                    // ResultType, and an incompatible boxed type throws InvalidCastException.
                    return new SmartLoadDataResultCrossDomain()
                    {
                        ResultCode = autoResult.GetType().GetProperty("ResultCode").GetValue(autoResult) as string,
                        ResultMessage = autoResult.GetType().GetProperty("ResultMessage").GetValue(autoResult) as string,
                        ResultType = (ResultType)autoResult.GetType().GetProperty("ResultType").GetValue(autoResult),
                        SmartDataPath = autoResult.GetType().GetProperty("SmartDataPath").GetValue(autoResult) as string
                    }.ToJsonString();
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteError(ex);
                // ResultCode and SmartDataPath stay null. DataContractJsonSerializer writes enums
                // as numbers and members in alphabetical order, so the result reads like
                // {"ResultCode":null,"ResultMessage":"...","ResultType":2,"SmartDataPath":null}.
                return new SmartLoadDataResultCrossDomain()
                {
                    ResultType = ResultType.Error,
                    ResultMessage = ex.Message
                }.ToJsonString();
            }
        }

        /// <summary>
        /// 操作プラグイン開始イベント発行
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="jigyoshoToken">事業所トークン</param>
        /// <param name="jsonDataPath">.smartjsonファイルのパス</param>
        /// <param name="option">EOLの情報</param>
        /// <returns>操作プラグイン開始イベント発行</returns>
        public string ISmartOperationExecute(IntPtr parent, string jsonDataPath, Guid jigyoshoToken, string option)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.SmartOperation"))
            {
                return proxy.Execute(parent, jsonDataPath, jigyoshoToken, option);
            }
        }

        /// <summary>
        /// 操作プラグイン（V2）開始イベント発行
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="jigyoshoToken">事業所トークン</param>
        /// <param name="jsonDataPath">.smartjsonファイルのパス</param>
        /// <param name="option">EOLの情報</param>
        /// <param name="bumonDataPath">部門JSON</param>
        /// <returns>操作プラグイン開始イベント発行</returns>
        public string ISmartOperation2Execute(IntPtr parent, string jsonDataPath, Guid jigyoshoToken, string option, string bumonDataPath)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.SmartOperation2"))
            {
                return proxy.Execute(parent, jsonDataPath, jigyoshoToken, option, bumonDataPath);
            }
        }

        /// <summary>
        /// スマート明細起動イベント発行
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="isFirst">初回起動フラグ</param>
        /// <returns>登録の可否</returns>
        public bool ISmartStartupExecute(IntPtr parent, bool isFirst)
        {
            // The bare catch turns every failure into false without logging. A null result fails
            // the unboxing with NullReferenceException, and a non-bool result fails with
            // InvalidCastException.
            try
            {
                using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.SmartStartup"))
                {
                    var result = proxy.Execute<object>(parent, isFirst);
                    return (bool)result;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 証憑アップロード起動イベント発行
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="jsonData">引数を格納したJson</param>
        /// <returns>成否を格納したJson</returns>
        public string IVoucherFileUploadExecute(IntPtr parent, string jsonData)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTSmart.VoucherFileUpload"))
            {
                return proxy.Execute(parent, jsonData);
            }
        }

        /// <summary>
        /// 証憑データ明細確認画面を表示する
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル</param>
        /// <param name="jigyoshoToken">事業所トークン</param>
        /// <returns>成否を格納した文字列</returns>
        public string IShowVouchersWithAuthExecute(IntPtr parent, Guid jigyoshoToken)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTVouchers.ShowVouchersWithAuth"))
            {
                return proxy.Execute(parent, jigyoshoToken);
            }
        }

        /// <summary>
        /// やよいドライブで参照出来る会計データであるか
        /// </summary>
        /// <returns>無し</returns>
        public string IObtatoDriveIsAvailableExecute()
        {
            // Execute() sends an empty argument array, so the target's Execute must take no
            // parameters.
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.ObtatoDrive.DTYD.ObtatoDriveIsAvailable"))
            {
                return proxy.Execute();
            }
        }

        /// <summary>
        /// キャッシュファイルのアップロードのみ実行して、結果を返却する
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="dataPath">データパス名称</param>
        /// <returns>成否を格納した文字列</returns>
        public string IObtatoDriveRefreshCacheFileExecute(IntPtr parent, string dataPath)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTYD.ObtatoDriveRefreshCacheFile"))
            {
                return proxy.Execute(parent, dataPath);
            }
        }

        /// <summary>
        /// キャッシュファイルをアップロードして、バックアップを作成して、
        /// 情報を削除して、結果を返却する「一連の動作」
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="oldDataPath">旧データパス名称</param>
        /// <param name="newDataPath">新データパス名称</param>
        /// <param name="separationDataList">分離データのリスト</param>
        /// <returns>成否を格納した文字列</returns>
        public string IObtatoDriveUploadCacheFileExecute(IntPtr parent, string oldDataPath, string newDataPath, string[] separationDataList)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.DTYD.ObtatoDriveUploadCacheFile"))
            {
                // Other arguments come before it, so separationDataList travels as one element of
                // the params array. Passed alone, a string[] would itself become the params array
                // and its strings would be spread into separate arguments.
                return proxy.Execute(parent, oldDataPath, newDataPath, separationDataList);
            }
        }

        /// <summary>
        /// やよいドライブのOKした場合とNGした場合の一連の操作
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="dataPath">データパス名称</param>
        /// <returns>成否を格納した文字列</returns>
        public string IObtatoDriveUploadDataExecute(IntPtr parent, string dataPath)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.ObtatoDrive.DTYD.ObtatoDriveUploadData"))
            {
                return proxy.Execute(parent, dataPath);
            }
        }

        /// <summary>
        /// 仕訳入力通知起動イベント発行
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="excludeKey">連携送信を行うコントロールのキー文字列</param>
        /// <param name="state">オンライン連携の送信状態</param>
        /// <returns>成否を格納した文字列</returns>
        public string IKaikeiOLOpen2NotifyExecute(IntPtr parent, string excludeKey, KaiekeiOLOpenState state)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.OLDT.KaikeiOLOpen2Notify"))
            {
                // Sets the target's CCPath property, if it has one, before Execute runs; the same
                // path also goes as the fourth argument.
                proxy.SetCCPath();
                // The state crosses as its number: Executing 0, Complete 1, Error 2.
                return proxy.Execute(parent, excludeKey, (int)state, AppDomainWrapper.CCPath);
            }
        }

        /// <summary>
        /// 仕訳入力通知起動イベント発行
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="excludeKey">連携送信を行うコントロールのキー文字列</param>
        /// <param name="state">オンライン連携の送信状態</param>
        public void IKaikeiOLOpenNotifyExecute(IntPtr parent, string excludeKey, KaiekeiOLOpenState state)
        {
            using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.OLDT.KaikeiOLOpenNotify"))
            {
                proxy.SetCCPath();
                // Same flow as the V2 call, except the path is not passed as an argument and the
                // result is dropped.
                proxy.Execute(parent, excludeKey, (int)state);
            }
        }

        /// <summary>
        /// 一時保存起動イベント発行
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="excludeKey">連携送信を行うコントロールのキー文字列</param>
        /// <param name="onlineDataPath">オンライン保存ファイルパス</param>
        /// <param name="commentLabel">一時保存ラベル</param>
        /// <returns>成功/失敗</returns>
        public bool IKaikeiOLSaveTemporaryExecute(IntPtr parent, string excludeKey, string onlineDataPath, string commentLabel)
        {
            try
            {
                using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.OLDT.KaikeiOLSaveTemporary"))
                {
                    proxy.SetCCPath();
                    var result = proxy.Execute<object>(parent, excludeKey, onlineDataPath, commentLabel);

                    // Unboxing needs a boxed bool. A null or any other result throws, and the
                    // catch logs it and returns false.
                    return (bool)result;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteError(ex);
                return false;
            }
        }

        /// <summary>
        /// 仕訳入力通知を呼ぶ場合、対象フォルダのキャッシュファイルをアップロードした上で、
        /// 会計OLを起動し、アップロードしたキャッシュファイルの情報で
        /// キャッシュファイルを上書きし、ファイル名に日付を追記してバックアップする
        /// (上記を実行するAPIはキャッシュファイルが存在していた場合のみ実行すれば良い)
        /// </summary>
        /// <param name="parent">起動するウィンドウのウィンドウハンドル。</param>
        /// <param name="excludeKey">連携送信を行うコントロールのキー文字列</param>
        /// <param name="onlineDataPath">オンライン保存ファイルパス</param>
        /// <param name="diffDataPath">差分保存ファイルパス</param>
        /// <param name="carriedDataPath">データ引き継ぎ保存ファイルパス</param>
        /// <param name="carriedDataLabel">データ引き継ぎラベル</param>
        /// <returns>成功/失敗</returns>
        public bool IKaikeiOLSynchronizeExecute(
            IntPtr parent, string excludeKey, string onlineDataPath, string diffDataPath, string carriedDataPath, string carriedDataLabel)
        {
            // Same result handling as IKaikeiOLSaveTemporaryExecute: a failure anywhere, or a
            // result that is not a bool, is logged and gives false.
            try
            {
                using (var proxy = new ProxyInternal("Obtato.CommonApp.CCProxy.MEF.CommunicationCenter.OLDT.KaikeiOLSynchronize"))
                {
                    proxy.SetCCPath();
                    var result = proxy.Execute<object>(parent, excludeKey, onlineDataPath, diffDataPath, carriedDataPath, carriedDataLabel);

                    return (bool)result;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteError(ex);
                return false;
            }
        }

        /// <summary>
        /// Returning null gives this remoted object an infinite lease, so the caller's cross-domain
        /// reference does not expire after the default lease time.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Wraps one instance of a type from the CCMEFPath assembly for a single call. The
        /// ManagedProxy methods create a new one per call, and most of them dispose it through
        /// using.
        /// </summary>
        private class ProxyInternal : IDisposable
        {
            #region プライベート変数

            private object Proxy;

            private Type ProxyType;

            #endregion

            #region コンストラクタ

            /// <summary>
            /// LoadFrom on the same path reuses the assembly already loaded in this domain. GetType
            /// returns null for an unknown name, and GetConstructor returns null without a public
            /// parameterless constructor. Either case throws NullReferenceException from this
            /// constructor, and nothing here catches it.
            /// </summary>
            public ProxyInternal(string classType)
            {
                var assembly = Assembly.LoadFrom(AppDomainWrapper.CCMEFPath);
                ProxyType = assembly.GetType(classType);

                // インスタンスの作成
                Proxy = ProxyType.GetConstructor(Type.EmptyTypes).Invoke(null);
            }

            #endregion

            #region IDisposable実装

            /// <summary>
            /// Disposes the target only if it implements IDisposable, then drops it; an Execute
            /// after Dispose invokes with a null target and throws.
            /// </summary>
            public void Dispose()
            {
                if (Proxy is IDisposable disposable)
                {
                    disposable.Dispose();
                }

                Proxy = null;
            }

            #endregion

            #region public関数

            /// <summary>
            /// Logs any exception and returns null. A result that is not a string also becomes null
            /// through the as cast, so the caller cannot tell the two cases apart.
            /// </summary>
            public string Execute(params object[] objects)
            {
                try
                {
                    return Execute<string>(objects);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteError(ex);
                    return null;
                }
            }

            /// <summary>
            /// Looks up the public instance method named Execute on each call. A missing method
            /// gives null and then NullReferenceException, and several public overloads make
            /// GetMethod throw AmbiguousMatchException. With T as object, the raw result is
            /// returned, boxed values included.
            /// </summary>
            public T Execute<T>(params object[] objects)
                where T : class
            {
                return ProxyType.GetMethod("Execute", BindingFlags.Instance | BindingFlags.Public).Invoke(Proxy, objects) as T;
            }

            /// <summary>
            /// クロスドメイン経由でMEF通信処理を実行
            /// </summary>
            /// <param name="objects">引数</param>
            /// <returns>メソッド実行結果</returns>
            public string GetAccessToken(params object[] objects)
            {
                // Same pattern as the string Execute, but it calls the target's GetAccessToken
                // method instead.
                try
                {
                    return ProxyType.GetMethod("GetAccessToken", BindingFlags.Instance | BindingFlags.Public).Invoke(Proxy, objects) as string;
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteError(ex);
                    return null;
                }
            }

            /// <summary>
            /// The property is optional, and targets without a public CCPath property are left
            /// alone. SetValue still throws, uncaught here, if the property has no setter or its
            /// type does not accept a string.
            /// </summary>
            public void SetCCPath()
            {
                var propertyInfo = ProxyType.GetProperty("CCPath");
                if (propertyInfo == null)
                {
                    return;
                }

                propertyInfo.SetValue(Proxy, AppDomainWrapper.CCPath);
            }

            #endregion
        }
    }
}
