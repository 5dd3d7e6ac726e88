/*
 * Holds one row of the ABC rank up/down table: Key1 and Key2 group codes, the customer or product,
 * and the sales, position and rank for the target and comparison periods. By the rule in its
 * summary, UriageHiritsu for target sales of 1200 against comparison sales of 1000 is 120, and it
 * is 0 when comparison sales are 0. RankRange is signed: a positive value counts steps up and a
 * negative value counts steps down.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣランクアップダウン表の１行です。対象期間と比較期間の売上・順位・ランクと、ランクの変動を持ちます。
    /// </summary>
    [Serializable]
    public class BEHP300CL : BEHP300
    {
        /// <summary>集計キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>集計キー１の名称</summary>
        public string Key1Mei { get; set; }

        /// <summary>集計キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>集計キー２の名称</summary>
        public string Key2Mei { get; set; }

        /// <summary>得意先・商品のコード</summary>
        public string Key3Code { get; set; }

        /// <summary>得意先名１・商品名</summary>
        public string Key3Mei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string Key3Mei2 { get; set; }

        /// <summary>実績管理（マスターにない得意先・商品は Off）</summary>
        public RevOnOffType JisekiKanri { get; set; }

        /// <summary>対象期間の売上</summary>
        public decimal TaisyoUriage { get; set; }

        /// <summary>対象期間の順位</summary>
        public int TaisyoJuni { get; set; }

        /// <summary>対象期間のランク（A1～D）</summary>
        public string TaisyoRank { get; set; }

        /// <summary>比較期間の売上</summary>
        public decimal HikakuUriage { get; set; }

        /// <summary>売上の比率 %（対象期間÷比較期間。比較期間が 0 なら 0）</summary>
        public decimal UriageHiritsu { get; set; }

        /// <summary>比較期間の順位（売上がなければ 0）</summary>
        public int HikakuJuni { get; set; }

        /// <summary>比較期間のランク（売上がなければ空）</summary>
        public string HikakuRank { get; set; }

        /// <summary>ランクの変動（上がった段数が正、下がった段数が負）</summary>
        public short RankRange { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEHP300CL Clone()
        {
            // The new modifier hides the base Clone, so a caller must hold a BEHP300CL reference
            // to get this typed copy. The cast needs base.Clone to return an object of this
            // runtime type.
            return (BEHP300CL)base.Clone();
        }
    }
}
