/*
 * Holds the transfer detail list settings: the transfer date range, the detail order, output flags
 * and print widths. A fresh instance turns on the product code, the unit, and unit price with
 * amount. It turns off lot number, lot expiry, pack and case counts, note, name 2, model, color
 * and size, and sets all four digit counts to 40. Jun has no initializer, so it starts at the
 * default of KomokuID, unlike the explicit order defaults in the sibling conditions.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 振替明細表（倉庫間の在庫の振替の明細）の印刷条件です。毎（Key1）は倉庫、別（Key2）は商品でまとめます。
    /// </summary>
    [Serializable]
    public class BESF200Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>振替日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>振替日の終了（空なら開始以降すべて）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>明細の順（条件の画面の第３の選択）</summary>
        public KomokuID Jun { get; set; }

        /// <summary>出力項目：商品コード</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>出力項目：ロットNo</summary>
        public bool IsLotNo { get; set; }

        /// <summary>出力項目：ロットの有効期限</summary>
        public bool IsLotYukoKigen { get; set; }

        /// <summary>出力項目：入数・箱数</summary>
        public bool IsIriHako { get; set; }

        /// <summary>出力項目：単位</summary>
        public bool IsTani { get; set; } = true;

        /// <summary>出力項目：単価・金額</summary>
        public bool IsTankaKingaku { get; set; } = true;

        /// <summary>出力項目：備考</summary>
        public bool IsBiko { get; set; }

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

        /// <summary>商品名の枠の桁数</summary>
        public int SyohinMeiWidthDigits { get; set; } = 40;

        /// <summary>商品名２の印字桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;

        /// <summary>規格・型番の印字桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BESF200Condition Clone()
        {
            // Typed copy whose cast throws InvalidCastException unless base.Clone returns a
            // BESF200Condition.
            return (BESF200Condition)base.Clone();
        }
    }
}
