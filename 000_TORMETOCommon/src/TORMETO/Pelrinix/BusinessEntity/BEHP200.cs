/*
 * Holds one row of the ABC analysis by customer or by product, with the target period's rank,
 * sales and share and the rank of each of two comparison periods. DataKubun separates the main
 * detail row from the extra rows a screen adds beneath it for product name 2 and for spec, color
 * and size. The text fields for those extra rows live on the same class, so one type serves every
 * row kind.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣ分析表（得意先別・商品別）の１行です。対象期間の順位・ランク・売上と、比較期間の順位・ランクを持ちます。
    /// </summary>
    [Serializable]
    public class BEHP200 : BusinessEntityBase
    {
        /// <summary>行の種類。画面・印刷がそれぞれの名前で呼ぶ別名を持ちます。</summary>
        public enum DataKubunType
        {
            /// <summary>明細（得意先・商品）</summary>
            Normal = 0,
            /// <summary>
            /// Data and SyohinMei1 are aliases with the same value 0 as Normal, so a test against
            /// any of the three names matches the same rows. Because they are equal, a switch
            /// cannot list two of them as separate case labels.
            /// </summary>
            Data = Normal, SyohinMei1 = Normal,
            /// <summary>商品名２の行（画面で明細の下に足す行）</summary>
            SyohinMei2 = 1,
            /// <summary>規格・型番／色／サイズの行（画面で明細の下に足す行）</summary>
            Kikaku = 2,
            /// <summary>
            /// SyohinKikakuIro is an alias with the same value 2 as Kikaku, so both names mark the
            /// spec, color and size row.
            /// </summary>
            SyohinKikakuIro = Kikaku,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>得意先・商品のコード</summary>
        public string Key3Code { get; set; }

        /// <summary>得意先名１・商品名</summary>
        public string Key3Mei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string Key3Mei2 { get; set; }

        /// <summary>実績管理（マスターにない得意先・商品は Off）</summary>
        public RevOnOffType JisekiKanri { get; set; }

        /// <summary>対象期間の順位</summary>
        public int TaisyoJuni { get; set; }

        /// <summary>対象期間のランク（A1～D）</summary>
        public string TaisyoRank { get; set; }

        /// <summary>対象期間の売上</summary>
        public decimal TaisyoUriage { get; set; }

        /// <summary>対象期間の売上の構成比 %</summary>
        public decimal TaisyoKoseihi { get; set; }

        /// <summary>対象期間の売上の累計構成比 %</summary>
        public decimal TaisyoRuikei { get; set; }

        /// <summary>比較期間１の順位（売上がなければ 0）</summary>
        public int Hikaku1Juni { get; set; }

        /// <summary>比較期間１のランク</summary>
        public string Hikaku1Rank { get; set; }

        /// <summary>比較期間２の順位（売上がなければ 0）</summary>
        public int Hikaku2Juni { get; set; }

        /// <summary>比較期間２のランク</summary>
        public string Hikaku2Rank { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEHP200 Clone()
        {
            // The new modifier hides the base Clone, so it runs only through a BEHP200-typed
            // reference; a call through a BusinessEntityBase reference runs the base method and
            // returns the base type. The cast needs base.Clone to return an object of this runtime
            // type.
            return (BEHP200)base.Clone();
        }
    }
}
