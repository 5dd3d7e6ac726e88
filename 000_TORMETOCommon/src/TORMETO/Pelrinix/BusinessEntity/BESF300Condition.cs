/*
 * Holds the print conditions for a transfer list: a transfer date range, flags that choose which
 * product columns print, and print widths for the product texts. The product-code flag defaults to
 * true and each width defaults to 40. Clone returns the base class's copy cast back to this type,
 * so callers get a typed copy without casting.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 振替一覧表（倉庫間の在庫振替の一覧）の印刷条件です。毎（Key1）は倉庫、別（Key2）は商品でまとめます。
    /// </summary>
    [Serializable]
    public class BESF300Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>振替日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>振替日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>出力項目：商品コード</summary>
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

        /// <summary>複製を返します。</summary>
        public new BESF300Condition Clone()
        {
            // The cast assumes base.Clone returns an instance of this runtime type; if it returns
            // anything else, the cast throws InvalidCastException.
            return (BESF300Condition)base.Clone();
        }
    }
}
