using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 電子帳票のデータフォーマットの種類を定義します
    /// </summary>
    public enum EBDataFormatType
    {
        /// <summary>
        /// 全国銀行協会
        /// </summary>
        ZENGIN = 0,

        /// <summary>
        /// アンサー
        /// </summary>
        ANSER = 1,

        /// <summary>
        /// ZEDI
        /// </summary>
        ZEDI = 2
    }
}
