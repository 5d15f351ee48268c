/*
 * Writes diagnostic text through System.Diagnostics.Trace, so the output goes to whatever trace
 * listeners the process has configured.
 */
using System;
using System.Diagnostics;

namespace Obtato.CommonApp.CCProxy.ManagedAdapter
{
    /// <summary>
    /// テトラの互換性が無かったので自前クラスを作成
    /// </summary>
    internal class Logger
    {
        private Logger()
        {
        }

        public static Logger Instance { get; } = new Logger();

        /// <summary>
        /// Emits one information line per assembly loaded in the given domain, showing its full
        /// name.
        /// </summary>
        public void WriteLoadingAssemblies(AppDomain domain)
        {
            foreach (var assembly in domain.GetAssemblies())
            {
                Trace.TraceInformation(assembly.FullName);
            }
        }

        /// <summary>
        /// ログ出力メソッド
        /// </summary>
        /// <param name="message">出力するメッセージ</param>
        [Conditional("DEBUG")]
        public void WriteDebug(string message)
        {
        }

        /// <summary>
        /// Errorログ出力メソッド
        /// </summary>
        /// <param name="ex"></param>
        public void WriteError(Exception ex)
        {
            // Logs the exception's full ToString, which includes type, message, stack trace and
            // inner exceptions.
            Trace.TraceError(GetExceptionMessage(ex));
        }

        /// <summary>
        /// 例外メッセージ取得メソッド
        /// </summary>
        /// <param name="ex">作成対象の例外</param>
        private string GetExceptionMessage(Exception ex)
        {
            return ex.ToString();
        }
    }
}
