/*
 * Holds the print settings for the ABC rank up/down table. By default it compares the Total target
 * period with HikakuKikan, shows both directions of change, and uses RankRange 0, which means rows
 * are shown however far their rank moved. Product code printing is on by default, and the name
 * columns start at the same display and width digits as the ABC analysis.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣランクアップダウン表の印刷条件です。対象期間・比較期間、ランクの変動の向きと段数を持ちます。
    /// </summary>
    [Serializable]
    public class BEHP300Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>コンストラクタ。集計キーはなしから始めます。</summary>
        public BEHP300Condition()
        {
            // Both grouping keys start at k000_None, so a new condition prints with no Key1 or
            // Key2 grouping until the screen sets them.
            this.Key1 = KomokuID.k000_None;
            this.Key2 = KomokuID.k000_None;
        }

        /// <summary>集計対象（得意先・商品）</summary>
        public ABCType ABCType { get; set; }

        /// <summary>集計対象の選択の位置（条件画面の集計対象）</summary>
        public int SelectedIndex { get; set; }

        /// <summary>対象期間</summary>
        public ABCKikan ABCKikanTaisyo { get; set; } = ABCKikan.Total;

        /// <summary>比較期間</summary>
        public ABCKikan ABCKikanHikaku { get; set; } = ABCKikan.HikakuKikan;

        /// <summary>出すランクの変動の向き</summary>
        public UpDown ABCUpDown { get; set; } = UpDown.UpAndDown;

        /// <summary>この段数以上ランクが変動したものを出します（0 はすべて）</summary>
        public int RankRange { get; set; }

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
        public new BEHP300Condition Clone()
        {
            // The new modifier hides the base Clone, so only a BEHP300Condition reference returns
            // this typed copy. The cast needs base.Clone to return an object of this runtime type.
            return (BEHP300Condition)base.Clone();
        }
    }
}
