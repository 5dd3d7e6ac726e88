/*
 * Holds the ledger date range and which ledger screen made the condition, on top of the inherited
 * settings, and unlike its siblings declares no typed Clone or output flags.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仮出荷受払帳・預り品受払帳の印刷条件です。別（キー２）は初めは商品です。
    /// </summary>
    [Serializable]
    public class BESE200Condition : BEPelrinixConditionBase
    {
        /// <summary>条件を作った画面が仮出荷受払帳か預り品受払帳か</summary>
        public AzuDataType AzuDataType { get; set; }

        /// <summary>日付（出荷日・預り日、戻り日）の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>日付の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>インスタンスを初期化します（別は商品）。</summary>
        public BESE200Condition()
        {
            // Runs after the base constructor, so this Key2 default replaces whatever the base
            // assigns.
            this.Key2 = KomokuID.Key2ShohinName;
        }
    }
}
