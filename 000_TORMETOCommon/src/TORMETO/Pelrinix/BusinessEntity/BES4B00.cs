/*
 * Holds one row of the purchase summary as a serializable entity. DataKubun says what kind of row
 * it is: a key-2 heading, a key-3 detail, a screen-only sub-line, an uncoded total, a key-2 or
 * key-1 subtotal, or the period total. The other properties carry the three grouping keys with
 * their names, product attributes, decimal-place counts, and amounts kept as pairs without and
 * with tax. Every value property is a plain auto-property, so the class computes none of the sums
 * or averages named in the field comments. Whoever fills the row must keep them consistent, for
 * example JunShiresu equal to Nyukasu plus Henpinsu. Clone narrows the base copy to this type.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入集計表の１行です。
    /// </summary>
    [Serializable]
    public class BES4B00 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・出力・印刷で呼び名が違うものは別名です。値は出力の行の番号です）</summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し（■ の行）</summary>
            Value01 = 1,
            /// <summary>
            /// Each spelling is an alias sharing one value, so Value01, Key2 and MeisaiKey2 compare
            /// equal. A switch cannot list two aliases of the same value as separate case labels.
            /// Enum.ToString or Enum.GetName on a shared value may return any of its names, so
            /// store and compare the values, not their text.
            /// </summary>
            MitorokuFukuMei = Value01, MeisaiKey2 = Value01, Key2 = Value01,

            /// <summary>キー３で集計した行</summary>
            Value10 = 10,
            /// <summary>
            /// The values climb 1, 10, 11, 12, 15, 20, 30, 40. Sorting the rows of one group by
            /// DataKubun therefore puts the heading first, then the details and their screen-only
            /// lines, then the uncoded row, then the key-2, key-1 and period totals.
            /// </summary>
            Shukei = Value10, Detail = Value10, MeisaiRecord = Value10,

            /// <summary>商品名２の行（画面だけ）</summary>
            Value11 = 11,
            /// <summary>
            /// Value11 and Value12 are screen-only follow-on lines of a detail row, for the
            /// SyohinMei2 text and for the KikakuKataban, Color and Size texts.
            /// </summary>
            ShukeiSyohinmei2 = Value11,

            /// <summary>規格・色・サイズの行（画面だけ）</summary>
            Value12 = 12,
            ShukeiKikakuColorSize = Value12,

            /// <summary>管理外（コードのない明細の計）</summary>
            Value15 = 15,
            /// <summary>
            /// The row kind is 15, while the separate int KanrigaiFlag is 1 for such rows; test one
            /// or the other and do not mix the two numbers.
            /// </summary>
            Kanrigai = Value15, MeisaiTokushuKiri = Value15,

            /// <summary>キー２の計</summary>
            Value20 = 20,
            ShukeiKei = Value20, Total = Value20, TotalKey2 = Value20,

            /// <summary>キー１の計（画面ではフッタに出します）</summary>
            Value30 = 30,
            MainSyukeiZenko = Value30, Key1Total = Value30, TotalKey1 = Value30,

            /// <summary>期間の合計</summary>
            Value40 = 40,
            /// <summary>
            /// At 40, the period total is the highest row kind this table builds. The values 50 and
            /// 51 below are declared, but by their own comments they are not produced here.
            /// </summary>
            Goukei = Value40, KikanTotal = Value40, TotalKikan = Value40,

            /// <summary>確定先出しの行（この表では作りません）</summary>
            KakuteiSakidashi = 50,

            /// <summary>仮掛先の行（この表では作りません）</summary>
            KarikakeSakiPlus = 51,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>科目（仕入・仕入以外）</summary>
        public FlId ShireKamoku { get; set; }

        /// <summary>伝区（伝区毎のとき）</summary>
        public Denku Key0Denku { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー１の名称２</summary>
        public string Key1Mei2 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>キー３のコード</summary>
        public string Key3Code { get; set; }

        /// <summary>キー３の名称１</summary>
        public string Key3Mei1 { get; set; }

        /// <summary>キー３の名称２</summary>
        public string Key3Mei2 { get; set; }

        /// <summary>管理外の行なら 1</summary>
        public int KanrigaiFlag { get; set; }

        /// <summary>マスター区分（キー３が商品のとき）</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>商品コード（キー３が商品のとき）</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>ロットの有効期限（キー３がロットのとき）</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>組の数量の小数桁数の最大</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>組の単価の小数桁数の最大</summary>
        public int MaxTankaKeta { get; set; }

        /// <summary>商品の仕入（税抜）</summary>
        public decimal ShireSyohinZeinuki { get; set; }

        /// <summary>商品の仕入（税込）</summary>
        public decimal ShireSyohinZeikomi { get; set; }

        /// <summary>雑仕入（税抜）</summary>
        public decimal ZatsuShireZeinuki { get; set; }

        /// <summary>雑仕入（税込）</summary>
        public decimal ZatsuShireZeikomi { get; set; }

        /// <summary>仕入先の仕入（商品と雑仕入、税抜）</summary>
        public decimal ShireShiresakiZeinuki { get; set; }

        /// <summary>仕入先の仕入（商品と雑仕入、税込）</summary>
        public decimal ShireShiresakiZeikomi { get; set; }

        /// <summary>返品（税抜）</summary>
        public decimal HenpinZeinuki { get; set; }

        /// <summary>返品（税込）</summary>
        public decimal HenpinZeikomi { get; set; }

        /// <summary>返品数</summary>
        public decimal Henpinsu { get; set; }

        /// <summary>訂正・値引（税抜）</summary>
        public decimal TeiseiNebikiZeinuki { get; set; }

        /// <summary>訂正・値引（税込）</summary>
        public decimal TeiseiNebikiZeikomi { get; set; }

        /// <summary>純仕入高（税抜）</summary>
        public decimal JunShiredakaZeinuki { get; set; }

        /// <summary>純仕入高（税込）</summary>
        public decimal JunShiredakaZeikomi { get; set; }

        /// <summary>入荷数</summary>
        public decimal Nyukasu { get; set; }

        /// <summary>純仕入数（入荷数と返品数の和）</summary>
        public decimal JunShiresu { get; set; }

        /// <summary>諸雑費（税抜）</summary>
        public decimal SyozapiZeinuki { get; set; }

        /// <summary>諸雑費（税込）</summary>
        public decimal SyozapiZeikomi { get; set; }

        /// <summary>取引合計（純仕入高と諸雑費、税抜）</summary>
        public decimal TorihikiGokeiZeinuki { get; set; }

        /// <summary>取引合計（純仕入高と諸雑費、税込）</summary>
        public decimal TorihikiGokeiZeikomi { get; set; }

        /// <summary>平均単価（純仕入高÷純仕入数、税抜）</summary>
        public decimal HeikinTankaZeinuki { get; set; }

        /// <summary>平均単価（税込）</summary>
        public decimal HeikinTankaZeikomi { get; set; }

        /// <summary>消費税</summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>取引回数（伝票の数）</summary>
        public decimal TorihikisakiKaisu { get; set; }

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

        /// <summary>複製を返します。</summary>
        public new BES4B00 Clone()
        {
            // The new modifier hides the base Clone rather than overriding it. A call through a
            // BusinessEntityBase reference therefore runs the base method and gets the base type.
            // The cast only narrows that result.
            return (BES4B00)base.Clone();
        }
    }
}
