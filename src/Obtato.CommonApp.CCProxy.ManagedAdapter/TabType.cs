namespace Obtato.CommonApp.CCProxy.ManagedAdapter
{
    /// <summary>
    /// 表示するタブのIdを表す列挙型。
    /// </summary>
    public enum TabType
    {
        /// <summary>
        /// 未指定（ホームタブ）。
        /// </summary>
        Home,

        /// <summary>
        /// データオープンタブ。
        /// </summary>
        DataOpen,

        /// <summary>
        /// サポートサービスタブ。
        /// </summary>
        SupportService,

        /// <summary>
        /// プロダクトタブ。
        /// </summary>
        Product,

        /// <summary>
        /// データオープンオンラインタブ。
        /// </summary>
        DataOpen_OLRenkei,

        /// <summary>
        /// データオープンやよいドライブタブ。
        /// </summary>
        DataOpen_ObtatoDrive,

        /// <summary>
        /// データオープンローカルタブ。
        /// </summary>
        DataOpen_Local,
    }
}
