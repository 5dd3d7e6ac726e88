/*
 * Holds the expired-stock list settings as defaulted properties read when the list is built. A
 * fresh instance orders by KomokuID.TanaKey and prints the product code. It leaves the exclusion
 * and lot flags false and RowMargin at 0. It sizes the warehouse at 30 display and 30 width
 * digits, product name and name 2 at 40, model at 20, the product frame at 40 and the other frame
 * at 20. The model default of 20 is lower than the 40 used by the sibling conditions. Renaming a
 * flag may break IKikakuColorSizeCondition, which this class implements.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 期限切れ在庫一覧表の条件です（有効期間終了日の基準日、使用禁止商品・期限切れロットの扱い、並び、倉庫の集計、出す項目と桁数）。
    /// </summary>
    [Serializable]
    public class BESAB00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>並び（倉庫別・商品順は KomokuID.TanaKey、商品別・倉庫順は KomokuID.SyohinKey）</summary>
        public KomokuID Order { get; set; } = KomokuID.TanaKey;
        /// <summary>倉庫の集計のしかた（倉庫毎・倉庫計）</summary>
        public SokoCalcType CalcType { get; set; }
        /// <summary>基準日（この日以前に有効期間が終わる在庫を出します）</summary>
        public IntDate CalcDateTo { get; set; }
        /// <summary>使用禁止の商品を除く</summary>
        public bool WithoutKinshiMaster { get; set; }
        /// <summary>有効期限の切れたロットの在庫も出す</summary>
        public bool WithLotYukoKigenGire { get; set; }
        /// <summary>行間</summary>
        public short RowMargin { get; set; }

        /// <summary>商品コードを出す</summary>
        public bool IsScd { get; set; } = true;
        /// <summary>商品名２を出す</summary>
        public bool IsSyohinMei2 { get; set; }
        /// <summary>規格・型番を出す</summary>
        public bool IsKikaku { get; set; }
        /// <summary>カラーを出す</summary>
        public bool IsColor { get; set; }
        /// <summary>サイズを出す</summary>
        public bool IsSize { get; set; }

        /// <summary>倉庫の表示桁数</summary>
        public int SokoDisplayDigits { get; set; } = 30;
        /// <summary>倉庫の幅桁数</summary>
        public int SokoWidthDigits { get; set; } = 30;
        /// <summary>商品名の表示桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;
        /// <summary>商品名２の表示桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;
        /// <summary>規格・型番の表示桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;
        /// <summary>商品情報の幅桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;
        /// <summary>その他の幅桁数</summary>
        public int SonotaWidthDigits { get; set; } = 20;

        /// <summary>複製します。</summary>
        public new BESAB00Condition Clone()
        {
            // Typed copy over the base Clone. The cast throws InvalidCastException unless
            // base.Clone returns a BESAB00Condition.
            return (BESAB00Condition)base.Clone();
        }
    }
}
