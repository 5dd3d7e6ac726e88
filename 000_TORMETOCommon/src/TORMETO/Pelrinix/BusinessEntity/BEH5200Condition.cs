/*
 * Holds the settings for printing the billing list: whether output is picked by closing day or by
 * billing date, a billing-period range and a billing-date range, a range of tax-inclusive sales,
 * the department group, and a set of true/false switches that each turn one optional column or
 * marker on. Nothing here links OutputTarget to the date ranges, so both pairs are kept whichever
 * method is selected. Every switch starts false and both digit widths start at 40, so a newly
 * created condition prints none of the optional columns until they are set.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求一覧表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH5200Condition : BEPelrinixConditionBase
    {
        /// <summary>出力対象の指定方法（締日・請求日）</summary>
        public OutputTargetTMSJ OutputTarget { get; set; }

        /// <summary>請求締日</summary>
        public int SeikyuShimebi { get; set; }

        /// <summary>請求締日の名称</summary>
        public string SeikyuShimebiMei { get; set; }

        /// <summary>請求期間（開始）</summary>
        public IntDate SeikyuKikanFrom { get; set; }

        /// <summary>請求期間（終了）</summary>
        public IntDate SeikyuKikanTo { get; set; }

        /// <summary>請求日（開始）</summary>
        public IntDate SeikyubiFrom { get; set; }

        /// <summary>請求日（終了）</summary>
        public IntDate SeikyubiTo { get; set; }

        /// <summary>税込売上高の範囲（下限）</summary>
        public decimal ZeikomiUriagedakaFrom { get; set; }

        /// <summary>税込売上高の範囲（上限、0 は上限なし）</summary>
        public decimal ZeikomiUriagedakaTo { get; set; }

        /// <summary>請求残高のない得意先も出すなら true</summary>
        public bool IsZandakaNashiTokuisaki { get; set; }

        /// <summary>期間の売上のない得意先も出すなら true</summary>
        public bool IsZandakaAriTokuisaki { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>売上高の表示方法</summary>
        public AmountDisplayType UriagedakaType { get; set; }

        /// <summary>税率別内訳を出すなら true</summary>
        public bool IsZeiRitsuBetsuUchiwake { get; set; }

        /// <summary>前回請求額を出すなら true</summary>
        public bool IsZenkaiSeikyugaku { get; set; }

        /// <summary>入金額を出すなら true</summary>
        public bool IsNyukingaku { get; set; }

        /// <summary>入金額に調整額を含めて出すなら true</summary>
        public bool IsNyukinChoseigaku { get; set; }

        /// <summary>繰越金額を出すなら true</summary>
        public bool IsKurikoshiKingaku { get; set; }

        /// <summary>残高調整を出すなら true</summary>
        public bool IsZandakaChosei { get; set; }

        /// <summary>回収予定日を出すなら true</summary>
        public bool IsKaisyuYoteibi { get; set; }

        /// <summary>回収方法を出すなら true</summary>
        public bool IsKaisyuHoho { get; set; }

        /// <summary>伝票枚数を出すなら true</summary>
        public bool IsDenpyoMaisu { get; set; }

        /// <summary>消費税調整額を出すなら true</summary>
        public bool IsSyohizeiChoseigaku { get; set; }

        /// <summary>請求書未印刷の印を出すなら true</summary>
        public bool IsInsatsuFlg { get; set; }

        /// <summary>得意先名の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>得意先欄の幅（桁数）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BEH5200Condition Clone()
        {
            // Declared with `new`, this hides the base Clone, so the typed copy comes back only
            // when called through a BEH5200Condition reference; a call through a
            // BEPelrinixConditionBase reference runs the base method instead. The cast succeeds
            // only if the base method returns an object whose runtime type is this class or a
            // subclass, otherwise it throws InvalidCastException.
            return (BEH5200Condition)base.Clone();
        }
    }
}
