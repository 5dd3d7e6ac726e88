/*
 * Holds the summary list settings: which screen built the condition, the date range, output flags
 * and print widths. A fresh instance prints the code and leaves the name 2, model, color and size
 * flags false. It sets every digit count to 40, including both destination widths. Renaming
 * IsKikaku, IsColor or IsSize may break IKikakuColorSizeCondition, which this class implements.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仮出荷一覧表・預り品一覧表の印刷条件です。別（キー２）は出荷先か商品です。
    /// </summary>
    [Serializable]
    public class BESE300Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>条件を作った画面が仮出荷一覧表か預り品一覧表か</summary>
        public AzuDataType AzuDataType { get; set; }

        /// <summary>日付の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>日付の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>出力項目：コード</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>出力項目：商品名２</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>出力項目：規格・型番</summary>
        public bool IsKikaku { get; set; }

        /// <summary>出力項目：カラー</summary>
        public bool IsColor { get; set; }

        /// <summary>出力項目：サイズ</summary>
        public bool IsSize { get; set; }

        /// <summary>商品名の印字桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;

        /// <summary>商品名２の印字桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;

        /// <summary>規格・型番の印字桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 40;

        /// <summary>商品の情報の枠の桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;

        /// <summary>出荷先の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>出荷先の印字桁数</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BESE300Condition Clone()
        {
            // Typed copy whose cast throws InvalidCastException unless base.Clone returns a
            // BESE300Condition.
            return (BESE300Condition)base.Clone();
        }
    }
}
