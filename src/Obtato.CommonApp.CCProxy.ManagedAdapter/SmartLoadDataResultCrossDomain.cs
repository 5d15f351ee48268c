using System.Runtime.Serialization;

namespace Obtato.CommonApp.CCProxy.ManagedAdapter
{
    /// <summary>
    /// データ結果クラス
    /// </summary>
    [DataContract]
    public class SmartLoadDataResultCrossDomain
    {
        /// <summary>
        /// 終了状態
        /// </summary>
        [DataMember]
        public ResultType ResultType { get; set; }

        /// <summary>
        /// 結果コード
        /// </summary>
        [DataMember]
        public string ResultCode { get; set; }

        /// <summary>
        /// 結果メッセージ
        /// </summary>
        [DataMember]
        public string ResultMessage { get; set; }

        /// <summary>
        /// スマートデータパス
        /// </summary>
        [DataMember]
        public string SmartDataPath { get; set; }
    }
}
