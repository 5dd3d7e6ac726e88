/*
 * Carries the settings for the no-sales list: the sales date, the department group, flags choosing
 * which customer and product columns appear, and digit widths for names and columns. Property
 * initializers give a new instance product code on, customer name and column 40 digits, product
 * name and column 36 digits, and name 2 and spec 20 digits. The constructor then sets the three
 * inherited keys.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 無実績一覧表の印刷条件です。売上日（この日以降に売上のないもの）と一覧の対象（得意先・商品）を持ちます。
    /// </summary>
    [Serializable]
    public class BEH4G00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>コンストラクタ。分類はなし、一覧の対象は得意先から始めます。</summary>
        public BEH4G00Condition()
        {
            this.Key1 = KomokuID.None;
            this.Key2 = KomokuID.None;
            // Key1 and Key2 at None leave the list without grouping keys, and Key3 set to
            // TokuisakiKey makes customers the starting target. The property initializers above
            // have already run when this body executes.
            this.Key3 = KomokuID.TokuisakiKey;
        }

        /// <summary>売上日（この日以降に売上のないものを出します）</summary>
        public IntDate CalcDate { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>得意先の住所を出力するなら true</summary>
        public bool IsJusyo { get; set; }

        /// <summary>得意先の電話・FAX番号を出力するなら true</summary>
        public bool IsTel { get; set; }

        /// <summary>得意先の請求先コードを出力するなら true</summary>
        public bool IsSeikyusakiCode { get; set; }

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

        /// <summary>主仕入先を出力するなら true</summary>
        public bool IsSyuShiresakiCode { get; set; }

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
        public new BEH4G00Condition Clone()
        {
            // This is declared with new, not override, so a call through a BEPelrinixConditionBase
            // reference reaches the base Clone instead. The cast throws InvalidCastException if
            // base.Clone returns anything but a BEH4G00Condition.
            return (BEH4G00Condition)base.Clone();
        }
    }
}
