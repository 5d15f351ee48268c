namespace Obtato.CommonApp.CCProxy.ManagedAdapter
{
    /// <summary>
    /// 終了結果
    /// </summary>
    public enum ResultType
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        Success,

        /// <summary>
        /// 取り消し
        /// </summary>
        Abort,

        /// <summary>
        /// エラー終了
        /// </summary>
        Error,
    }
}
