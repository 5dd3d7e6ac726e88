/*
 * Holds the settings for printing the sales detail report: the sales-date and sales-number ranges,
 * a department group with its totalling method, one Is* flag per optional column, and display and
 * column widths in digits for product name, spec/model number and trading partner. All seven 伝区
 * flags (IsCard, IsGensyu, IsKakeUriage, IsKariNohin, IsKeiyaku, IsKessai, IsOther) start true,
 * and so does IsGokei. Every other bool starts false, every int starts at 0 and every string
 * starts as null. The class derives from BEPelrinixConditionBase, implements
 * IKikakuColorSizeCondition and is [Serializable].
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH4A00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>既定のキー２は画面の候補の先頭（得意先）です（候補に「なし」はありません）。</summary>
        public BEH4A00Condition()
        {
            // C# runs this class's property initializers first, then the base constructor, then
            // this body, so this assignment overrides any Key2 value that BEPelrinixConditionBase
            // sets in its own constructor. A new BEH4A00Condition() therefore starts with Key2
            // equal to KomokuID.Tokuisaki. An object initializer such as new BEH4A00Condition {
            // Key2 = ... } runs after this body and can still replace that value. Removing this
            // line would leave Key2 at whatever the base class gives it.
            this.Key2 = KomokuID.Tokuisaki;
        }

        /// <summary>売上日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>売上日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>売上番号の開始</summary>
        public int CalcNoFrom { get; set; }

        /// <summary>売上番号の終了</summary>
        public int CalcNoTo { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループの集計方法</summary>
        public BumonGroupCalcType BumonGroupCalc { get; set; }

        /// <summary>伝票計の注記を出せるなら true</summary>
        public bool CanUseDenkei { get; set; }

        /// <summary>粗利益を出す</summary>
        public bool IsArarieki { get; set; }

        /// <summary>売価金額を出す</summary>
        public bool IsBaikaKingaku { get; set; }

        /// <summary>売単価を出す</summary>
        public bool IsBaitanka { get; set; }

        /// <summary>備考を出す</summary>
        public bool IsBiko { get; set; }

        /// <summary>部門・担当者を出す</summary>
        public bool IsBumonTanto { get; set; }

        /// <summary>分類を出す</summary>
        public bool IsBunrui { get; set; }

        /// <summary>伝区「クレジット」を出す</summary>
        public bool IsCard { get; set; } = true;

        /// <summary>直送先を出す</summary>
        public bool IsChokusosaki { get; set; }

        /// <summary>伝区を出す</summary>
        public bool IsDenku { get; set; }

        /// <summary>原価を出す</summary>
        public bool IsGenka { get; set; }

        /// <summary>原価の税率を出す</summary>
        public bool IsGenkaZeiRitsu { get; set; }

        /// <summary>伝区「現金・集金」を出す</summary>
        public bool IsGensyu { get; set; } = true;

        /// <summary>計を出す</summary>
        public bool IsGokei { get; set; } = true;

        /// <summary>標準価格を出す</summary>
        public bool IsHyojunkakaku { get; set; }

        /// <summary>入数・箱数を出す</summary>
        public bool IsIriHako { get; set; }

        /// <summary>伝区「掛売」を出す</summary>
        public bool IsKakeUriage { get; set; } = true;

        /// <summary>伝区「仮納品」を出す</summary>
        public bool IsKariNohin { get; set; } = true;

        /// <summary>伝区「契約」を出す</summary>
        public bool IsKeiyaku { get; set; } = true;

        /// <summary>伝区「決済」を出す</summary>
        public bool IsKessai { get; set; } = true;

        /// <summary>ロット番号を出す</summary>
        public bool IsLotNo { get; set; }

        /// <summary>ロットの有効期限を出す</summary>
        public bool IsLotYukoKigen { get; set; }

        /// <summary>受注番号を出す</summary>
        public bool IsMJno { get; set; }

        /// <summary>入荷マークを出す</summary>
        public bool IsNyukaMark { get; set; }

        /// <summary>伝区「その他」を出す</summary>
        public bool IsOther { get; set; } = true;

        /// <summary>プロジェクトを出す</summary>
        public bool IsProject { get; set; }

        /// <summary>利益率を出す</summary>
        public bool IsRiekiritsu { get; set; }

        /// <summary>商品コードを出す</summary>
        public bool IsScd { get; set; }

        /// <summary>請求日を出す</summary>
        public bool IsSeibi { get; set; }

        /// <summary>請求先を出す</summary>
        public bool IsSeikyusaki { get; set; }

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

        /// <summary>売上項目１を出す</summary>
        public bool IsUriageKomoku1 { get; set; }

        /// <summary>売上項目２を出す</summary>
        public bool IsUriageKomoku2 { get; set; }

        /// <summary>売上項目３を出す</summary>
        public bool IsUriageKomoku3 { get; set; }

        /// <summary>売上番号２を出す</summary>
        public bool IsUriageNo2 { get; set; }

        /// <summary>税率を出す</summary>
        public bool IsZeiRitsu { get; set; }

        /// <summary>税率別内訳を出す</summary>
        public bool IsZeiRitsuBetsuUchiwake { get; set; }

        /// <summary>税込の原価に印を付ける</summary>
        public bool IsZeikomiGenkaMark { get; set; }

        /// <summary>税込の金額に印を付ける</summary>
        public bool IsZeikomiKingakuMark { get; set; }

        /// <summary>規格・型番の表示桁</summary>
        public int KikakuKatabanDisplayDigits { get; set; }

        /// <summary>商品名２の表示桁</summary>
        public int SyohinMei2DisplayDigits { get; set; }

        /// <summary>商品名の表示桁</summary>
        public int SyohinMeiDisplayDigits { get; set; }

        /// <summary>商品名の欄の幅</summary>
        public int SyohinMeiWidthDigits { get; set; }

        /// <summary>取引先の表示桁</summary>
        public int TorihikisakiDisplayDigits { get; set; }

        /// <summary>取引先の欄の幅</summary>
        public int TorihikisakiWidthDigits { get; set; }

        /// <summary>規格・型番を出すなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>色を出すなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出すなら true</summary>
        public bool IsSize { get; set; }
    }
}
