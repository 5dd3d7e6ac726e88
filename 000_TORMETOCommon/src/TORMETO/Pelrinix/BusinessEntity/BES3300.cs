/*
 * Holds one row of the outstanding purchase order list. DataKubun tells whether the row is a
 * heading, a per-key-3 detail, one of the two screen lines that split a detail, an
 * unmanaged-product detail, or a key 2, key 1 or period total. Quantity fields (ordered, received,
 * outstanding) and amounts with and without tax sit beside the key names and product details. The
 * entity computes none of them, so each holds what the producer set. For instance, under the
 * stated rules, 10 ordered and 4 received give a HachuZansu of 6, and at a unit price of 150 a
 * pre-tax balance of 900.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注残一覧表の１行（集計項目２の見出し、集計項目３ごとの発注の計、その分けた行、集計項目２・１の計、期間合計）です。
    /// </summary>
    [Serializable]
    public class BES3300 : BusinessEntityBase
    {
        /// <summary>行の種類（11 と 12 は画面で明細を分けた行）</summary>
        public enum DataKubunType
        {
            /// <summary>集計項目２の見出し</summary>
            Key2 = 1,
            /// <summary>
            /// The two aliases on each of these lines share the number of their member. No member
            /// is 0, so a row's DataKubun matches nothing until it is set.
            /// </summary>
            C1Title = Key2, KeyCaption = Key2,

            /// <summary>集計項目３ごとの明細</summary>
            Key3 = 10,
            /// <summary>
            /// Meisai and D10Syohin both mean the per-key-3 detail, value 10.
            /// </summary>
            D10Syohin = Key3, Meisai = Key3,

            /// <summary>商品名２の行（画面）</summary>
            SyohinMei2 = 11,
            D11Color = SyohinMei2,

            /// <summary>規格・型番・カラー・サイズの行（画面）</summary>
            KikakuKataban = 12,
            D12Size = KikakuKataban,

            /// <summary>商品の別の行（集計表では出しません）</summary>
            D13Syohei = 13,

            /// <summary>商品の別の行（集計表では出しません）</summary>
            D14Syohin = 14,

            /// <summary>管理外（マスターにない商品）の明細</summary>
            Kanrigai = 15,
            /// <summary>
            /// D15Book and MeisaiSyoGo equal 15, the unmanaged detail, not 13 or 14.
            /// </summary>
            D15Book = Kanrigai, MeisaiSyoGo = Kanrigai,

            /// <summary>集計項目２の計</summary>
            Key2Total = 20,
            /// <summary>
            /// D20HojoKubun and KeyGoukei both mean the key 2 total, value 20.
            /// </summary>
            D20HojoKubun = Key2Total, KeyGoukei = Key2Total,

            /// <summary>集計項目１の計</summary>
            Key1Total = 30,
            C30SubTotal = Key1Total, Syugo = Key1Total,

            /// <summary>期間合計</summary>
            Total = 40,
            /// <summary>
            /// Kingaku here is the period total kind, value 40, not an amount field.
            /// </summary>
            C40Total = Total, Kingaku = Total,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>集計項目１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>集計項目１の名前１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>集計項目１の名前２</summary>
        public string Key1Mei2 { get; set; }

        /// <summary>集計項目２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>集計項目２の名前１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>集計項目２の名前２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>集計項目３のコード</summary>
        public string Key3Code { get; set; }

        /// <summary>集計項目３の名前１</summary>
        public string Key3Mei1 { get; set; }

        /// <summary>集計項目３の名前２</summary>
        public string Key3Mei2 { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>カラー</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>商品のマスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>管理外（マスターにない商品）なら 1</summary>
        public int KanrigaiFlag { get; set; }

        /// <summary>数量の小数桁数（集計項目３が商品のときだけ。ほかは -1）</summary>
        public int SuryoKeta { get; set; }

        /// <summary>計の数量の小数桁数（行の中で最も大きい桁数）</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>発注数</summary>
        public decimal Hachusu { get; set; }

        /// <summary>入荷数</summary>
        public decimal Nyukasu { get; set; }

        /// <summary>発注残数（発注数－入荷数）</summary>
        public decimal HachuZansu { get; set; }

        /// <summary>発注金額（税抜）</summary>
        public decimal HachuKingakuZeinuki { get; set; }

        /// <summary>発注金額（税込）</summary>
        public decimal HachuKingakuZeikomi { get; set; }

        /// <summary>消費税</summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>発注残高（税抜。発注残数×単価）</summary>
        public decimal HachuZandakaZeinuki { get; set; }

        /// <summary>発注残高（税込）</summary>
        public decimal HachuZandakaZeikomi { get; set; }

        /// <summary>商品項目１</summary>
        public decimal SyohinKomoku1 { get; set; }

        /// <summary>商品項目２</summary>
        public decimal SyohinKomoku2 { get; set; }

        /// <summary>商品項目３</summary>
        public decimal SyohinKomoku3 { get; set; }

        /// <summary>仕入項目１</summary>
        public decimal ShireKomoku1 { get; set; }

        /// <summary>仕入項目２</summary>
        public decimal ShireKomoku2 { get; set; }

        /// <summary>仕入項目３</summary>
        public decimal ShireKomoku3 { get; set; }

        /// <summary>複製します。</summary>
        public new BES3300 Clone()
        {
            // Hides the base Clone for callers typed as BES3300 and casts the base copy to this
            // type.
            return (BES3300)base.Clone();
        }
    }
}
