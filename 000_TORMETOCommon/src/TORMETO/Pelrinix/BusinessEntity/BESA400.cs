/*
 * Describes one row of the per-product stock list: detail rows, key-2 headings and totals, key-1
 * totals, and two screen-only follow-on rows for product name 2 and specification. The row kinds
 * are fixed explicitly at 0 to 5, and each alias names one of those values; for instance Bunrui,
 * Midashi and KeyItem1Meisai all equal Key2, which is 1. Because every main member has an explicit
 * value, adding an alias does not shift the others. SortOrderType maps warehouse-then-product
 * order to KomokuID.Key137 and product-then-warehouse order to Key138. These are the same values
 * that BESA400Condition.SortOrder and its Order default use.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品別・在庫一覧表の１行です（キー１～３、繰越在庫、入荷・出荷、現品数、在庫数、評価単価と在庫金額、残数）。
    /// </summary>
    [Serializable]
    public class BESA400 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・印刷・テキストで呼び名が違うので別名でそろえます）</summary>
        public enum DataKubunType
        {
            /// <summary>明細（商品・分類・倉庫の１行）</summary>
            Meisai = 0,
            /// <summary>明細（画面での呼び名）</summary>
            Syohin = Meisai,
            /// <summary>明細（印刷の行の呼び名）</summary>
            KeyItem2Meisai = Meisai,
            /// <summary>キー２の見出し</summary>
            Key2 = 1,
            /// <summary>キー２の見出し（画面での呼び名）</summary>
            Bunrui = Key2,
            /// <summary>キー２の見出し（出力での呼び名）</summary>
            Midashi = Key2,
            /// <summary>キー２の見出し（印刷の行の呼び名）</summary>
            KeyItem1Meisai = Key2,
            /// <summary>キー２の計</summary>
            Key2Kei = 2,
            /// <summary>キー２の計（画面での呼び名）</summary>
            Key1Sum = Key2Kei,
            /// <summary>キー２の計（別名・別計、出力での呼び名）</summary>
            Tokucho1 = Key2Kei,
            /// <summary>キー２の計（印刷の行の呼び名）</summary>
            KeyItem2Kei = Key2Kei,
            /// <summary>キー１の計（倉庫計・合計）</summary>
            Key1Kei = 3,
            /// <summary>キー１の計（画面での呼び名）</summary>
            Sum = Key1Kei,
            /// <summary>キー１の計（倉庫計、出力での呼び名）</summary>
            Soko = Key1Kei,
            /// <summary>キー１の計（印刷の行の呼び名）</summary>
            PelrinixKei = Key1Kei,
            /// <summary>商品名２（画面だけの行）</summary>
            SyohinMei2 = 4,
            /// <summary>規格・色・サイズ（画面だけの行）</summary>
            Kikaku = 5,
        }

        /// <summary>並び（印刷での呼び名）</summary>
        public static class SortOrderType
        {
            /// <summary>倉庫別・商品（分類）順</summary>
            public const KomokuID SokoSyohinBunrui = KomokuID.Key137;
            /// <summary>商品（分類）別・倉庫順</summary>
            public const KomokuID SyohinSoko = KomokuID.Key138;
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }
        /// <summary>キー１の名前</summary>
        public string Key1Mei { get; set; }
        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }
        /// <summary>キー２の名前１</summary>
        public string Key2Mei1 { get; set; }
        /// <summary>キー２の名前２</summary>
        public string Key2Mei2 { get; set; }
        /// <summary>キー３のコード</summary>
        public string Key3Code { get; set; }
        /// <summary>キー３の名前</summary>
        public string Key3Mei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }
        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }
        /// <summary>カラー</summary>
        public string Color { get; set; }
        /// <summary>サイズ</summary>
        public string Size { get; set; }
        /// <summary>ロケーションNo</summary>
        public string LocationNo { get; set; }

        /// <summary>繰越在庫</summary>
        public decimal KurikoshiZaiko { get; set; }
        /// <summary>入荷数</summary>
        public decimal Nyukasu { get; set; }
        /// <summary>出荷数</summary>
        public decimal Syukasu { get; set; }
        /// <summary>現品数</summary>
        public decimal Genpinsu { get; set; }
        /// <summary>仮出荷残数</summary>
        public decimal KariSyukasu { get; set; }
        /// <summary>在庫数</summary>
        public decimal Zaikosu { get; set; }
        /// <summary>評価単価</summary>
        public decimal HyokaTanka { get; set; }
        /// <summary>在庫金額（在庫数×評価単価）</summary>
        public decimal ZaikoKingaku { get; set; }
        /// <summary>発注残数</summary>
        public decimal HachuZansu { get; set; }
        /// <summary>受注残数</summary>
        public decimal JuchuZansu { get; set; }
        /// <summary>在庫月数</summary>
        public decimal ZaikoTsukisu { get; set; }

        /// <summary>数量の小数桁（行の中で最も大きいもの）</summary>
        public short MaxSuryoKeta { get; set; }
        /// <summary>単価の小数桁</summary>
        public short TankaKeta { get; set; }

        /// <summary>複製します。</summary>
        public new BESA400 Clone()
        {
            // Hides the base Clone with new so that callers get a BESA400 without casting. The
            // cast throws InvalidCastException if base.Clone returns any other type. A call made
            // through a BusinessEntityBase reference runs the base version and returns the base
            // type.
            return (BESA400)base.Clone();
        }
    }
}
