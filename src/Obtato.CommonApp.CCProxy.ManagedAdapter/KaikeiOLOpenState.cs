namespace Obtato.CommonApp.CCProxy.ManagedAdapter
{
    /// <summary>
    /// 送信状態
    /// </summary>
    public enum KaiekeiOLOpenState
    {
        /// <summary>
        /// 実行中
        /// </summary>
        Executing,

        /// <summary>
        /// 完了
        /// </summary>
        Complete,

        /// <summary>
        /// エラー
        /// </summary>
        Error,
    }
}
