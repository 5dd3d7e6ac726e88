using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// キャッシュフロー計算書出力処理の戻り値
    /// </summary>
    [System.Serializable]
    public class BICashFlowStatementResult : BusinessResult
    {
        /// <summary>
        /// キャッシュフロー計算書用辞書
        /// </summary>
        public Dictionary<CfPaperType, List<BECashFlowStatement>> CashFlowStatementDictionary { get; set; }

        /// <summary>
        ///  辞書ごとの調整用項目の金額判定辞書
        /// </summary>
        public Dictionary<CfPaperType, bool> IsCashZanEqual { get; set; }
    }
}
