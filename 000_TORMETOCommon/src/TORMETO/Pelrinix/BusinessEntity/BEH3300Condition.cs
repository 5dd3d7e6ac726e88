/*
 * Holds the settings for an order summary: date ranges, output type, bumon group, tax display,
 * which columns to show, and the digit counts for each name column. Key1 to Key3 come from the
 * base class. InjiTypeSyohin and the three ContainsLotKey properties are recomputed from those
 * keys on every read, through IsSyohinKey and IsLotKey, so they follow any later key change.
 * Column switches and digit counts start from their initializers. CorrectForClient restores those
 * starting digit counts wherever an instance holds zero or negative ones, and Clone returns a
 * typed copy.
 */
using System;
using System.Linq;
using System.Reflection;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受注集計表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH3300Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>既定の列のキー３は画面の候補の先頭（得意先）です。</summary>
        public BEH3300Condition()
        {
            // Runs after the base constructor, so it replaces any Key3 the base sets, while Key1
            // and Key2 keep whatever the base gave them.
            this.Key3 = KomokuID.TOKUISAKI;
        }

        /// <summary>受注日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>受注日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>受注日の範囲の指定がなければ true</summary>
        public bool IsCalcDateEmpty
        {
            // True only when both ends are empty; CalcDateFrom set with CalcDateTo empty returns
            // false.
            get { return this.CalcDateFrom.IsEmpty() && this.CalcDateTo.IsEmpty(); }
        }

        /// <summary>納期の開始</summary>
        public IntDate NokiDateFrom { get; set; }

        /// <summary>納期の終了</summary>
        public IntDate NokiDateTo { get; set; }

        /// <summary>納期の範囲の指定がなければ true</summary>
        public bool IsNokiDateEmpty
        {
            // Same two-ended test, applied to NokiDateFrom and NokiDateTo.
            get { return this.NokiDateFrom.IsEmpty() && this.NokiDateTo.IsEmpty(); }
        }

        /// <summary>出力対象（全受注・受注残のみ）</summary>
        public AcceptOrderType OutputOrderType { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループの集計方法</summary>
        public BumonGroupCalcType BumonGroupCalc { get; set; }

        /// <summary>金額を税込・税抜のどちらで出すか</summary>
        public InKomiFlg InKomiFlg { get; set; }

        /// <summary>商品版（キーのどれかが商品で、数量を出す）なら true</summary>
        public bool InjiTypeSyohin
        {
            // Any one of the three keys is enough. For example, Key1 TOKUISAKI, Key2 Syohin and
            // any Key3 gives true, and evaluation stops at the first match.
            get { return IsSyohinKey(this.Key1) || IsSyohinKey(this.Key2) || IsSyohinKey(this.Key3); }
        }

        /// <summary>キー１がロット（ロットNo・有効期限）なら true</summary>
        public bool Key1ContainsLotKey
        {
            // Checks Key1 alone. The three lot properties are independent, so more than one can be
            // true at once.
            get { return IsLotKey(this.Key1); }
        }

        /// <summary>キー２がロットなら true</summary>
        public bool Key2ContainsLotKey
        {
            // Same test as Key1ContainsLotKey, applied to Key2.
            get { return IsLotKey(this.Key2); }
        }

        /// <summary>キー３がロットなら true</summary>
        public bool Key3ContainsLotKey
        {
            // Recomputed on each read like the others, so no stored flag needs updating after Key3
            // changes.
            get { return IsLotKey(this.Key3); }
        }

        /// <summary>受注数を出すなら true</summary>
        public bool IsJucSu { get; set; } = true;

        /// <summary>出荷数を出すなら true</summary>
        public bool IsSyukkaSu { get; set; } = true;

        /// <summary>受注残数を出すなら true</summary>
        public bool IsJucZansu { get; set; } = true;

        /// <summary>受注金額を出すなら true</summary>
        public bool IsJucKingaku { get; set; } = true;

        /// <summary>受注残高を出すなら true</summary>
        public bool IsJucZandaka { get; set; } = true;

        /// <summary>消費税を出すなら true</summary>
        public bool IsZei { get; set; }

        /// <summary>原価を出すなら true</summary>
        public bool IsGenka { get; set; }

        /// <summary>粗利益を出すなら true</summary>
        public bool IsArari { get; set; }

        /// <summary>利益率を出すなら true</summary>
        public bool IsRitu { get; set; }

        /// <summary>商品項目１を出すなら true</summary>
        public bool IsSKomoku1 { get; set; }

        /// <summary>商品項目２を出すなら true</summary>
        public bool IsSKomoku2 { get; set; }

        /// <summary>商品項目３を出すなら true</summary>
        public bool IsSKomoku3 { get; set; }

        /// <summary>売上項目１を出すなら true</summary>
        public bool IsUKomoku1 { get; set; }

        /// <summary>売上項目２を出すなら true</summary>
        public bool IsUKomoku2 { get; set; }

        /// <summary>売上項目３を出すなら true</summary>
        public bool IsUKomoku3 { get; set; }

        /// <summary>商品コードを出すなら true</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>商品名２を出すなら true</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>規格・型番を出すなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>色を出すなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出すなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>表示桁数（Bumon）</summary>
        public int BumonDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Bumon）</summary>
        public int BumonWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（Chokusosaki）</summary>
        public int ChokusosakiDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Chokusosaki）</summary>
        public int ChokusosakiWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（Key3KikakuKataban）</summary>
        public int Key3KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>印字桁数（Key3KikakuKataban）</summary>
        public int Key3KikakuKatabanWidthDigits { get; set; } = 20;

        /// <summary>表示桁数（KikakuKataban）</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>表示桁数（Project）</summary>
        public int ProjectDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Project）</summary>
        public int ProjectWidthDigits { get; set; } = 40;

        /// <summary>印字桁数（Sonota）</summary>
        public int SonotaWidthDigits { get; set; } = 14;

        /// <summary>印字桁数（SyohinInfo）</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（SyohinKubun）</summary>
        public int SyohinKubunDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（SyohinKubun）</summary>
        public int SyohinKubunWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（SyohinMei2）</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;

        /// <summary>表示桁数（SyohinMei）</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;

        /// <summary>表示桁数（Tantosya）</summary>
        public int TantosyaDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Tantosya）</summary>
        public int TantosyaWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（Tekiyo）</summary>
        public int TekiyoDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Tekiyo）</summary>
        public int TekiyoWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（Torihikisaki）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>表示桁数（TorihikisakiKubun）</summary>
        public int TorihikisakiKubunDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（TorihikisakiKubun）</summary>
        public int TorihikisakiKubunWidthDigits { get; set; } = 40;

        /// <summary>印字桁数（Torihikisaki）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>
        /// 保存から読んだ条件を画面で使えるように直します：閉じるときに消した（0 の）桁数を既定に戻します。
        /// </summary>
        public void CorrectForClient()
        {
            // A fresh instance supplies the defaults from its initializers, such as 40 for most
            // digit counts, 20 for the kikaku ones and 14 for SonotaWidthDigits.
            BEH3300Condition initial = new BEH3300Condition();
            // Picks every public int property whose name ends in Digits, including any inherited
            // one. A new digit property therefore joins this reset just by following that naming.
            // The reflection lookup runs again on each call.
            foreach (PropertyInfo property in typeof(BEH3300Condition).GetProperties().Where(p => p.Name.EndsWith("Digits") && p.PropertyType == typeof(int)))
            {
                // Zero and negative values are both replaced; a positive value stays as it is,
                // however large.
                if ((int)property.GetValue(this, null) <= 0)
                {
                    // Copies the fresh instance's value. For example, SonotaWidthDigits 0 becomes
                    // 14 and TekiyoWidthDigits -1 becomes 40, while BumonDisplayDigits 25 is left
                    // alone.
                    property.SetValue(this, property.GetValue(initial, null), null);
                }
            }
        }

        /// <summary>
        /// Shared by InjiTypeSyohin, which calls it once per key.
        /// </summary>
        private static bool IsSyohinKey(KomokuID key)
        {
            // Two distinct KomokuID members both count here, so a key set to either one makes
            // InjiTypeSyohin true.
            return key == KomokuID.SYOHIN || key == KomokuID.Syohin;
        }

        private static bool IsLotKey(KomokuID key)
        {
            // Only these two members count as lot keys; every other KomokuID returns false.
            return key == KomokuID.LOT_NO || key == KomokuID.LOT_YUKOKIGEN;
        }

        /// <summary>複製を返します。</summary>
        public new BEH3300Condition Clone()
        {
            // Hides the base Clone with a typed result. The cast throws InvalidCastException if
            // base.Clone returns another runtime type.
            return (BEH3300Condition)base.Clone();
        }
    }
}
