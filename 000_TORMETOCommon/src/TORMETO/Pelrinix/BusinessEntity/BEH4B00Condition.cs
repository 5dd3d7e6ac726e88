/*
 * Holds the print conditions for the sales summary table: the sales date range, the department
 * group settings, the tax and customer modes, which payment kinds to total, which amount columns
 * to print, and the display and print widths for each name column. Key1, Key2 and Key3 come from
 * BEPelrinixConditionBase. InjiTypeSyohin and the three lot flags are derived from those keys
 * through IsSyohinKey and IsLotKey. CorrectForClient repairs width settings by copying defaults
 * from a freshly built instance, and Clone returns the copy typed as this class.
 */
using System;
using System.Linq;
using System.Reflection;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上集計表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH4B00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>売上日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>売上日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループの集計方法</summary>
        public BumonGroupCalcType BumonGroupCalc { get; set; }

        /// <summary>金額を税込・税抜のどちらで出すか</summary>
        public InKomiFlg InKomiFlg { get; set; }

        /// <summary>得意先を売上先・請求先のどちらで集計するか</summary>
        public InTokuiFlg InTokuiFlg { get; set; }

        /// <summary>伝区ごとに集計するなら true</summary>
        public bool IsDenkuGoto { get; set; }

        /// <summary>掛売上を集計するなら true</summary>
        public bool IsKakeUriage { get; set; } = true;

        /// <summary>現収を集計するなら true</summary>
        public bool IsGensyu { get; set; } = true;

        /// <summary>カードを集計するなら true</summary>
        public bool IsCard { get; set; } = true;

        /// <summary>その他を集計するなら true</summary>
        public bool IsOther { get; set; } = true;

        /// <summary>決済を集計するなら true</summary>
        public bool IsKessai { get; set; } = true;

        /// <summary>仮納品を集計するなら true</summary>
        public bool IsKariNohin { get; set; } = true;

        /// <summary>契約を集計するなら true</summary>
        public bool IsKeiyaku { get; set; } = true;

        /// <summary>売上を出すなら true</summary>
        public bool IsUriage { get; set; } = true;

        /// <summary>売上数を出すなら true</summary>
        public bool IsSyukaSu { get; set; } = true;

        /// <summary>返品を出すなら true</summary>
        public bool IsHenpin { get; set; }

        /// <summary>返品数を出すなら true</summary>
        public bool IsHenpinSu { get; set; }

        /// <summary>訂正・値引を出すなら true</summary>
        public bool IsTeiseiNebiki { get; set; }

        /// <summary>雑売上を出すなら true</summary>
        public bool IsZatsuUriage { get; set; }

        /// <summary>純売上を出すなら true</summary>
        public bool IsJunUriage { get; set; } = true;

        /// <summary>純売上数を出すなら true</summary>
        public bool IsJunUriageSu { get; set; }

        /// <summary>仮納品数を出すなら true</summary>
        public bool IsKariNohinsu { get; set; }

        /// <summary>諸雑費を出すなら true</summary>
        public bool IsSyozapi { get; set; }

        /// <summary>取引合計を出すなら true</summary>
        public bool IsTorihikiGokei { get; set; }

        /// <summary>平均売価を出すなら true</summary>
        public bool IsHeikinBaika { get; set; }

        /// <summary>消費税を出すなら true</summary>
        public bool IsSyohizei { get; set; }

        /// <summary>原価を出すなら true</summary>
        public bool IsGenka { get; set; }

        /// <summary>粗利益を出すなら true</summary>
        public bool IsArarieki { get; set; }

        /// <summary>利益率を出すなら true</summary>
        public bool IsRiekiritsu { get; set; }

        /// <summary>商品項目１を出すなら true</summary>
        public bool IsSyohinKomoku1 { get; set; }

        /// <summary>商品項目２を出すなら true</summary>
        public bool IsSyohinKomoku2 { get; set; }

        /// <summary>商品項目３を出すなら true</summary>
        public bool IsSyohinKomoku3 { get; set; }

        /// <summary>売上項目１を出すなら true</summary>
        public bool IsUriageKomoku1 { get; set; }

        /// <summary>売上項目２を出すなら true</summary>
        public bool IsUriageKomoku2 { get; set; }

        /// <summary>売上項目３を出すなら true</summary>
        public bool IsUriageKomoku3 { get; set; }

        /// <summary>商品コードを出すなら true</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>商品名２を出すなら true</summary>
        public bool IsSyohinMei2 { get; set; }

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

        /// <summary>商品版（キーのどれかが商品で、数量を出す）なら true</summary>
        public override bool InjiTypeSyohin
        {
            // The checks run left to right and stop at the first product key, so the result
            // depends only on the keys and never on IsSyukaSu or the other output flags. For
            // example, Key1 none, Key2 SYOHIN and Key3 none gives true. Because this overrides the
            // base property, a caller holding a BEPelrinixConditionBase reference also gets this
            // rule.
            get { return IsSyohinKey(this.Key1) || IsSyohinKey(this.Key2) || IsSyohinKey(this.Key3); }
        }

        /// <summary>キー１がロット（ロットNo・有効期限）なら true</summary>
        public bool Key1ContainsLotKey
        {
            // Each of the three lot flags checks one key only, so a lot key in Key2 makes
            // Key2ContainsLotKey true while Key1ContainsLotKey and Key3ContainsLotKey stay false.
            get { return IsLotKey(this.Key1); }
        }

        /// <summary>キー２がロットなら true</summary>
        public bool Key2ContainsLotKey
        {
            get { return IsLotKey(this.Key2); }
        }

        /// <summary>キー３がロットなら true</summary>
        public bool Key3ContainsLotKey
        {
            get { return IsLotKey(this.Key3); }
        }

        /// <summary>規格・型番を出すなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>色を出すなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出すなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>
        /// 保存から読んだ条件を画面で使えるように直します：閉じるときに消した（0 の）桁数を既定に戻します。
        /// </summary>
        public void CorrectForClient()
        {
            // A new instance carries the defaults from the property initializers: 40 for most
            // widths, 20 for the Kikaku ones and 14 for SonotaWidthDigits. It is used only as the
            // source of those defaults and is then discarded.
            BEH4B00Condition initial = new BEH4B00Condition();
            // Properties are chosen by name and type, so every public int property whose name ends
            // in Digits is repaired, including any inherited from the base class. A width kept as
            // another type or under another name is skipped. GetProperties without flags returns
            // public properties only.
            foreach (PropertyInfo property in typeof(BEH4B00Condition).GetProperties().Where(p => p.Name.EndsWith("Digits") && p.PropertyType == typeof(int)))
            {
                // Only zero or negative values are replaced and any positive value is kept, so 60
                // stays 60 even though the default is 40. A 0 in TekiyoWidthDigits becomes 40, and
                // -1 in SonotaWidthDigits becomes 14.
                if ((int)property.GetValue(this, null) <= 0)
                {
                    // The default is read through the same PropertyInfo, which keeps each property
                    // paired with its own default without naming it in code.
                    property.SetValue(this, property.GetValue(initial, null), null);
                }
            }
        }

        /// <summary>
        /// Accepts either of the two product members of KomokuID. Every other item, including an
        /// unset key, counts as not a product key.
        /// </summary>
        private static bool IsSyohinKey(KomokuID key)
        {
            return key == KomokuID.SYOHIN || key == KomokuID.Syohin;
        }

        /// <summary>
        /// True for the lot number and lot expiry items only.
        /// </summary>
        private static bool IsLotKey(KomokuID key)
        {
            return key == KomokuID.LOT_NO || key == KomokuID.LOT_YUKOKIGEN;
        }

        /// <summary>複製を返します。</summary>
        public new BEH4B00Condition Clone()
        {
            // The cast succeeds only when base.Clone returns an instance of this class at run
            // time, and otherwise throws InvalidCastException. This method is declared new rather
            // than override, so a caller holding a base-typed reference runs the base Clone and
            // gets the untyped result.
            return (BEH4B00Condition)base.Clone();
        }
    }
}
