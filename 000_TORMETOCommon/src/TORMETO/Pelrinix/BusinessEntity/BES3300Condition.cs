/*
 * Holds the print settings for the outstanding purchase order list. These cover order-date and
 * delivery-date ranges, which kinds of order to include, which columns to print, and how many
 * characters each printed name gets. The constructor sets the three totaling keys inherited from
 * the base condition. InjiTypeSyohin reads Key3 to choose between a per-product and a per-supplier
 * layout, so changing Key3 after construction switches the layout. The two Is...Empty properties
 * each fold a From/To pair into one "no range" test, Clone returns a typed copy, and all other
 * members are plain settable values whose defaults come from their initializers.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注残一覧表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES3300Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>コンストラクタ。集計項目１・２は「なし」、集計項目３は仕入先から始めます。</summary>
        public BES3300Condition()
        {
            // Key1 and Key2 are declared in the base class, not here, and both start as
            // KomokuID.None. A new condition therefore has no outer totaling key until the caller
            // sets one.
            this.Key1 = KomokuID.None;
            this.Key2 = KomokuID.None;
            // Key3 starts at the supplier key, so InjiTypeSyohin is false on a new instance; a
            // caller who wants the product layout must set Key3 to KomokuID.K1Syohin afterwards.
            // Property initializers run before this constructor body, so they cannot overwrite
            // these keys.
            this.Key3 = KomokuID.K1Torihikisaki;
        }

        /// <summary>発注日（開始）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>発注日（終了）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>納期（開始）</summary>
        public IntDate NokiDateFrom { get; set; }

        /// <summary>納期（終了）</summary>
        public IntDate NokiDateTo { get; set; }

        /// <summary>出力対象（全発注・発注残のみ）</summary>
        public AcceptOrderType OutputOrderType { get; set; }

        /// <summary>部門グループの集計に使う部門</summary>
        public BumonGroupCalcType BumonGroupCalc { get; set; }

        /// <summary>部門グループのID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループのコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>金額を税込で出すなら ZeiKomi</summary>
        public InKomiFlg InKomiFlg { get; set; }

        /// <summary>個別発注を出力するなら true</summary>
        public bool IsDataKobetuHachu { get; set; } = true;

        /// <summary>一括発注を出力するなら true</summary>
        public bool IsDataIkatsuHachu { get; set; } = true;

        /// <summary>引当発注を出力するなら true</summary>
        public bool IsDataHikiateHachu { get; set; } = true;

        /// <summary>在庫補充の発注を出力するなら true</summary>
        public bool IsDataZaikoHojyu { get; set; } = true;

        /// <summary>商品コードを出力するなら true</summary>
        public bool IsScd { get; set; }

        /// <summary>商品名２を出力するなら true</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>規格・型番を出力するなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>カラーを出力するなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出力するなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>発注数を出力するなら true</summary>
        public bool IsHacSu { get; set; } = true;

        /// <summary>発注金額を出力するなら true</summary>
        public bool IsHacKingaku { get; set; } = true;

        /// <summary>消費税を出力するなら true</summary>
        public bool IsZei { get; set; }

        /// <summary>入荷数を出力するなら true</summary>
        public bool IsNyukaSu { get; set; } = true;

        /// <summary>発注残数を出力するなら true</summary>
        public bool IsHacZansu { get; set; } = true;

        /// <summary>発注残高を出力するなら true</summary>
        public bool IsHacZandaka { get; set; } = true;

        /// <summary>商品項目１を出力するなら true</summary>
        public bool IsSKomoku1 { get; set; }

        /// <summary>商品項目２を出力するなら true</summary>
        public bool IsSKomoku2 { get; set; }

        /// <summary>商品項目３を出力するなら true</summary>
        public bool IsSKomoku3 { get; set; }

        /// <summary>仕入項目１を出力するなら true</summary>
        public bool IsRKomoku1 { get; set; }

        /// <summary>仕入項目２を出力するなら true</summary>
        public bool IsRKomoku2 { get; set; }

        /// <summary>仕入項目３を出力するなら true</summary>
        public bool IsRKomoku3 { get; set; }

        /// <summary>仕入先の名前の印字桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 30;

        /// <summary>仕入先の名前の枠の桁数</summary>
        public int TorihikisakiWidthDigits { get; set; } = 30;

        /// <summary>商品名の印字桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 30;

        /// <summary>商品名２の印字桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 30;

        /// <summary>規格・型番の印字桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>商品の情報の枠の桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 30;

        /// <summary>部門名の印字桁数</summary>
        public int BumonDisplayDigits { get; set; } = 20;

        /// <summary>部門名の枠の桁数</summary>
        public int BumonWidthDigits { get; set; } = 20;

        /// <summary>担当者名の印字桁数</summary>
        public int TantosyaDisplayDigits { get; set; } = 20;

        /// <summary>担当者名の枠の桁数</summary>
        public int TantosyaWidthDigits { get; set; } = 20;

        /// <summary>仕入先区分名の印字桁数</summary>
        public int TorihikisakiKubunDisplayDigits { get; set; } = 20;

        /// <summary>仕入先区分名の枠の桁数</summary>
        public int TorihikisakiKubunWidthDigits { get; set; } = 20;

        /// <summary>商品区分名の印字桁数</summary>
        public int SyohinKubunDisplayDigits { get; set; } = 20;

        /// <summary>商品区分名の枠の桁数</summary>
        public int SyohinKubunWidthDigits { get; set; } = 20;

        /// <summary>摘要名の印字桁数</summary>
        public int TekiyoDisplayDigits { get; set; } = 20;

        /// <summary>摘要名の枠の桁数</summary>
        public int TekiyoWidthDigits { get; set; } = 20;

        /// <summary>集計項目３が規格・型番のときの印字桁数</summary>
        public int Key3KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>集計項目３が規格・型番のときの枠の桁数</summary>
        public int Key3KikakuKatabanWidthDigits { get; set; } = 20;

        /// <summary>プロジェクト名の印字桁数</summary>
        public int ProjectDisplayDigits { get; set; } = 20;

        /// <summary>プロジェクト名の枠の桁数</summary>
        public int ProjectWidthDigits { get; set; } = 20;

        /// <summary>その他の項目の枠の桁数</summary>
        public int SonotaWidthDigits { get; set; } = 20;

        /// <summary>商品別の様式（集計項目３が商品）なら true。それ以外は仕入先別の様式です</summary>
        public bool InjiTypeSyohin
        {
            // Compares only Key3, so any value other than K1Syohin, including None, gives the
            // supplier layout. It has no setter and is worked out on every read, so it always
            // follows the current Key3 rather than a stored choice.
            get { return this.Key3 == KomokuID.K1Syohin; }
        }

        /// <summary>発注日の指定がなければ true</summary>
        public bool IsCalcDateEmpty
        {
            // True only when both ends are empty. With CalcDateFrom set and CalcDateTo empty it
            // returns false, so an open range on one side still counts as a date condition.
            get { return this.CalcDateFrom.IsEmpty() && this.CalcDateTo.IsEmpty(); }
        }

        /// <summary>納期の指定がなければ true</summary>
        public bool IsNokiDateEmpty
        {
            // Same rule for the delivery-date pair: NokiDateFrom empty and NokiDateTo set gives
            // false, and only two empty ends give true.
            get { return this.NokiDateFrom.IsEmpty() && this.NokiDateTo.IsEmpty(); }
        }

        /// <summary>複製します。</summary>
        public new BES3300Condition Clone()
        {
            // Because of new, this hides the base Clone rather than overriding it, and casts the
            // base result so callers get a BES3300Condition without casting. Through a base-typed
            // reference the base Clone runs instead and returns the base type. The cast throws
            // InvalidCastException if the base returns some other type.
            return (BES3300Condition)base.Clone();
        }
    }
}
