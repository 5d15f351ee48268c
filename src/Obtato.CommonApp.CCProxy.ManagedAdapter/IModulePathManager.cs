namespace Obtato.CommonApp.CCProxy.ModuleLoader.Utils
{
    /// <summary>
    /// プラグインのパスを管理する
    /// </summary>
    internal interface IModulePathManager
    {
        /// <summary>
        /// やよいドライブ用Configファイルのパス
        /// </summary>
        string YDConfigPath { get; }

        /// <summary>
        /// やよいドライブのフォルダパス
        /// </summary>
        string YDFolder { get; }

        /// <summary>
        /// コミュニケーションセンター用Configファイルのパス
        /// </summary>
        string CCConfigPath { get; }

        /// <summary>
        /// コミュニケーションセンターのフォルダパス
        /// </summary>
        string CCFolder { get; }

        /// <summary>
        /// やよいプログラムのスタートアップパス(レジストリから取得)
        /// </summary>
        string YmStartupFolder { get; }
    }
}
