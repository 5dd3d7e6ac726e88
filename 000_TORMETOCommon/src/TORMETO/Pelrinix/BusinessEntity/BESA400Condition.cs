/*
 * Holds the settings for the per-product stock list: sort order, warehouse totalling, which
 * products appear, row spacing, which columns are shown or printed, and display and width digits.
 * Compared with BESA200Condition it has no period, lot output or other-width setting, and it shows
 * a valuation price where that class shows a stock price. Its digit settings also start at nonzero
 * values, for example 20 for specification and 40 for product name. The two SortOrder constants
 * equal those in BESA400.SortOrderType, and Order starts on KomokuID.Key137, the
 * warehouse-then-product order.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品別・在庫一覧表の条件です（並び、倉庫の集計、出す商品、出す項目と桁数）。
    /// </summary>
    [Serializable]
    public class BESA400Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>並び（画面の項目選択・書式での呼び名）</summary>
        public static class SortOrder
        {
            /// <summary>倉庫別・商品（分類）順</summary>
            public const KomokuID ShiresakiBy = KomokuID.Key137;
            /// <summary>商品（分類）別・倉庫順</summary>
            public const KomokuID SoukoBy = KomokuID.Key138;
        }

        /// <summary>並び（倉庫別・商品順は KomokuID.Key137、商品別・倉庫順は KomokuID.Key138）</summary>
        public SA200Order Order { get; set; } = KomokuID.Key137;
        /// <summary>倉庫の集計のしかた</summary>
        public SokoCalcType CalcType { get; set; }
        /// <summary>出す商品</summary>
        public ZaikoSyohinOutputType SyohinOutput { get; set; }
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
        /// <summary>ロケーションNoを出す</summary>
        public bool IsLocationNo { get; set; }
        /// <summary>仮出荷残数を出す</summary>
        public bool IsKariSyukaZansu { get; set; }
        /// <summary>評価単価を出す</summary>
        public bool IsHyokaTanka { get; set; } = true;
        /// <summary>受注残数を出す</summary>
        public bool IsJuchuZansu { get; set; }
        /// <summary>発注残数を出す</summary>
        public bool IsHachuZansu { get; set; }
        /// <summary>在庫月数を出す</summary>
        public bool IsZaikoTsukisu { get; set; }
        /// <summary>ロケーションNoを印字する</summary>
        public bool InjiLocationNo { get; set; } = true;
        /// <summary>商品の項目（規格・カラー・サイズ・評価単価）を印字する</summary>
        public bool InjiSyohinKomoku { get; set; } = true;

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
        /// <summary>商品区分の表示桁数</summary>
        public int SyohinKubunDisplayDigits { get; set; } = 30;
        /// <summary>商品区分の幅桁数</summary>
        public int SyohinKubunWidthDigits { get; set; } = 30;
        /// <summary>商品情報の幅桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;

        /// <summary>複製します。</summary>
        public new BESA400Condition Clone()
        {
            // Hides the base Clone with new so that callers receive a BESA400Condition directly.
            // The cast throws InvalidCastException if base.Clone returns another type, and a call
            // through a base-class reference runs the base version instead.
            return (BESA400Condition)base.Clone();
        }
    }
}
