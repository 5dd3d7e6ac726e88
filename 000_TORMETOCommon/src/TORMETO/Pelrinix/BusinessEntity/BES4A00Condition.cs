/*
 * Holds the print settings for the purchase detail list: date range, department-group filter,
 * which voucher kinds and account types to total, which columns to print, and display widths. The
 * constructor sets the inherited totaling keys. InjiTypeSyohin derives the layout from Key2, and
 * CanUseDenkei is its exact negation, so voucher totals go with the per-supplier layout only.
 * Seven switches default to true (IsCard, IsGenkin, IsGokei, IsKakeGai, IsKeiyaku, IsNaisei,
 * IsOther), so a new condition includes every voucher kind and prints totals, while the other
 * switches start false.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES4A00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>コンストラクタ。集計項目１は「なし」、集計項目２は仕入先別から始めます。</summary>
        public BES4A00Condition()
        {
            // Key1 = None and Key2 = Key2_Shire make a new condition per-supplier, so
            // InjiTypeSyohin starts false and CanUseDenkei true until Key2 changes.
            this.Key1 = KomokuID.None;
            this.Key2 = KomokuID.Key2_Shire;
        }

        /// <summary>商品別の様式（集計項目２が商品またはロット）なら true。仕入先別の様式なら false</summary>
        public bool InjiTypeSyohin
        {
            // True when Key2 holds KomokuID.Key2_Syohin or KomokuID.Key1_Lot; any other Key2,
            // including the constructor's Key2_Shire, gives the supplier layout. It is worked out
            // on each read, never stored.
            get { return this.Key2 == KomokuID.Key2_Syohin || this.Key2 == KomokuID.Key1_Lot; }
        }

        /// <summary>伝票計を使う（仕入先別の様式）なら true</summary>
        public bool CanUseDenkei
        {
            // Always the opposite of InjiTypeSyohin. For example, Key2 = Key2_Syohin gives
            // InjiTypeSyohin true and CanUseDenkei false, and any Key2 change flips both together.
            get { return !this.InjiTypeSyohin; }
        }

        /// <summary>注文Noを出力するなら true</summary>
        public bool IsChumonNo { get; set; }

        /// <summary>精算日を出力するなら true</summary>
        public bool IsSeisanbi { get; set; }

        /// <summary>仕入No２を出力するなら true</summary>
        public bool IsShireNo2 { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループの集計方法</summary>
        public BumonGroupCalcType BumonGroupCalc { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>売上日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>売上日の終了</summary>
        public IntDate CalcDateTo { get; set; }


        /// <summary>備考を出す</summary>
        public bool IsBiko { get; set; }

        /// <summary>部門・担当者を出す</summary>
        public bool IsBumonTanto { get; set; }

        /// <summary>伝区「クレジット」を出す</summary>
        public bool IsCard { get; set; } = true;

        /// <summary>色を出すなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>伝区を出す</summary>
        public bool IsDenku { get; set; }

        /// <summary>現金を集計するなら true</summary>
        public bool IsGenkin { get; set; } = true;

        /// <summary>計を出す</summary>
        public bool IsGokei { get; set; } = true;

        /// <summary>入数・箱数を出す</summary>
        public bool IsIriHako { get; set; }

        /// <summary>掛買を集計するなら true</summary>
        public bool IsKakeGai { get; set; } = true;

        /// <summary>伝区「契約」を出す</summary>
        public bool IsKeiyaku { get; set; } = true;

        /// <summary>規格・型番を出すなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>ロット番号を出す</summary>
        public bool IsLotNo { get; set; }

        /// <summary>ロットの有効期限を出す</summary>
        public bool IsLotYukoKigen { get; set; }

        /// <summary>内製を集計するなら true</summary>
        public bool IsNaisei { get; set; } = true;

        /// <summary>伝区「その他」を出す</summary>
        public bool IsOther { get; set; } = true;

        /// <summary>プロジェクトを出す</summary>
        public bool IsProject { get; set; }

        /// <summary>商品コードを出す</summary>
        public bool IsScd { get; set; }

        /// <summary>仕入項目１を出すなら true</summary>
        public bool IsShireKomoku1 { get; set; }

        /// <summary>仕入項目２を出すなら true</summary>
        public bool IsShireKomoku2 { get; set; }

        /// <summary>仕入項目３を出すなら true</summary>
        public bool IsShireKomoku3 { get; set; }

        /// <summary>サイズを出すなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>倉庫を出す</summary>
        public bool IsSoko { get; set; }

        /// <summary>商品項目１を出す</summary>
        public bool IsSyohinKomoku1 { get; set; }

        /// <summary>商品項目２を出す</summary>
        public bool IsSyohinKomoku2 { get; set; }

        /// <summary>商品項目３を出す</summary>
        public bool IsSyohinKomoku3 { get; set; }

        /// <summary>商品名２を出す</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>消費税を出す</summary>
        public bool IsSyohizei { get; set; }

        /// <summary>単位を出す</summary>
        public bool IsTani { get; set; }

        /// <summary>単位区分を出す</summary>
        public bool IsTaniKubun { get; set; }

        /// <summary>単位区分１の数量・単位を出す</summary>
        public bool IsTaniKubun1SuryoTani { get; set; }

        /// <summary>摘要を出す</summary>
        public bool IsTekiyo { get; set; }

        /// <summary>税率を出す</summary>
        public bool IsZeiRitsu { get; set; }

        /// <summary>税率別内訳を出す</summary>
        public bool IsZeiRitsuBetsuUchiwake { get; set; }

        /// <summary>税込の金額に印を付ける</summary>
        public bool IsZeikomiKingakuMark { get; set; }

        /// <summary>規格・型番の表示桁</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>集計する科目（仕入・仕入以外・両方を科目別に）</summary>
        public KmkFlg KmkFlg { get; set; }

        /// <summary>商品名２の表示桁</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 30;

        /// <summary>商品名の表示桁</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 30;

        /// <summary>商品名の欄の幅</summary>
        public int SyohinMeiWidthDigits { get; set; } = 30;

        /// <summary>取引先の表示桁</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 30;

        /// <summary>取引先の欄の幅</summary>
        public int TorihikisakiWidthDigits { get; set; } = 30;

        /// <summary>複製します。</summary>
        public new BES4A00Condition Clone()
        {
            // Hides the base Clone with new and casts its result, so callers holding a
            // BES4A00Condition get the same type back. Through a base-typed reference the base
            // Clone runs and returns the base type. The cast throws InvalidCastException if the
            // base returns another type.
            return (BES4A00Condition)base.Clone();
        }
    }
}
