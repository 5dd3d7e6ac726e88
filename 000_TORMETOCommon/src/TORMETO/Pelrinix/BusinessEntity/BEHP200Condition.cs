/*
 * Holds the print settings for the ABC analysis by customer or by product. A new condition
 * compares the SelfTerm target period with Std and SelfYear. Rank ranges default to MixRank and
 * rank-number ranges default to 0, and both of those values mean no limit, so by default every
 * rank and position is printed. Product code printing is on by default, and the other product
 * detail columns are off. Each name column has a separate display-digit count and column width;
 * both start equal, at 40 for customers and 36 for products, so changing one does not move the
 * other.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣ分析表（得意先別・商品別）の印刷条件です。対象期間と二つの比較期間、ランク・順位の範囲を持ちます。
    /// </summary>
    [Serializable]
    public class BEHP200Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>集計対象（得意先別・商品別）</summary>
        public ABCType ABCType { get; set; }

        /// <summary>対象期間</summary>
        public ABCKikan ABCKikanTaisyo { get; set; } = ABCKikan.SelfTerm;

        /// <summary>比較期間１</summary>
        public ABCKikan ABCKikanHikaku1 { get; set; } = ABCKikan.Std;

        /// <summary>比較期間２</summary>
        public ABCKikan ABCKikanHikaku2 { get; set; } = ABCKikan.SelfYear;

        /// <summary>得意先のランクの範囲（開始。MixRank は指定なし）</summary>
        public ABCRank RankTmsFrom { get; set; } = ABCRank.MixRank;

        /// <summary>得意先のランクの範囲（終了。MixRank は指定なし）</summary>
        public ABCRank RankTmsTo { get; set; } = ABCRank.MixRank;

        /// <summary>商品のランクの範囲（開始。MixRank は指定なし）</summary>
        public ABCRank RankSmsFrom { get; set; } = ABCRank.MixRank;

        /// <summary>商品のランクの範囲（終了。MixRank は指定なし）</summary>
        public ABCRank RankSmsTo { get; set; } = ABCRank.MixRank;

        /// <summary>得意先の順位の範囲（開始。0 は指定なし）</summary>
        public int JuniTmsFrom { get; set; }

        /// <summary>得意先の順位の範囲（終了。0 は指定なし）</summary>
        public int JuniTmsTo { get; set; }

        /// <summary>商品の順位の範囲（開始。0 は指定なし）</summary>
        public int JuniSmsFrom { get; set; }

        /// <summary>商品の順位の範囲（終了。0 は指定なし）</summary>
        public int JuniSmsTo { get; set; }

        /// <summary>商品コードを出力するなら true</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>商品名２を出力するなら true</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>規格・型番を出力するなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>色を出力するなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出力するなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>得意先名の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>得意先欄の幅（桁数）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>商品名の表示桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 36;

        /// <summary>商品欄の幅（桁数）</summary>
        public int SyohinInfoWidthDigits { get; set; } = 36;

        /// <summary>商品名２の表示桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 20;

        /// <summary>規格・型番の表示桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>複製を返します。</summary>
        public new BEHP200Condition Clone()
        {
            // The new modifier hides the base Clone, so the typed copy comes back only through a
            // BEHP200Condition reference; through a base reference the base method runs instead.
            // The cast needs base.Clone to return an object of this runtime type.
            return (BEHP200Condition)base.Clone();
        }
    }
}
