/*
 * Collects the options for printing the supplier settlement list. It holds two date-range pairs,
 * settlement period and settlement date, next to OutputTarget, whose comment ties it to choosing
 * by closing day or by settlement date. The taxed-purchase range treats a zero upper bound as no
 * bound, so an upper bound of exactly 0 cannot be requested. It also has inclusion flags for
 * suppliers with or without a balance, a department group, and one flag per optional column.
 * String properties default to null, and the name display width and column width both default to
 * 40.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入先精算一覧表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES5200Condition : BEPelrinixConditionBase
    {
        /// <summary>出力対象の指定方法（締日・精算日）</summary>
        public OutputTargetRMSJ OutputTarget { get; set; }

        /// <summary>精算締日</summary>
        public int SeisanShimebi { get; set; }

        /// <summary>精算締日の名称</summary>
        public string SeisanShimebiMei { get; set; }

        /// <summary>精算期間（開始）</summary>
        public IntDate SeisanKikanFrom { get; set; }

        /// <summary>精算期間（終了）</summary>
        public IntDate SeisanKikanTo { get; set; }

        /// <summary>精算日（開始）</summary>
        public IntDate SeisanbiFrom { get; set; }

        /// <summary>精算日（終了）</summary>
        public IntDate SeisanbiTo { get; set; }

        /// <summary>税込仕入高の範囲（下限）</summary>
        public decimal ZeikomiShiredakaFrom { get; set; }

        /// <summary>税込仕入高の範囲（上限、0 は上限なし）</summary>
        public decimal ZeikomiShiredakaTo { get; set; }

        /// <summary>精算残高のない支払先も出すなら true</summary>
        public bool IsZandakaNashiShiharaisaki { get; set; }

        /// <summary>期間の仕入のない支払先も出すなら true</summary>
        public bool IsZandakaAriShiharaisaki { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>仕入高の表示方法</summary>
        public AmountDisplayType ShiredakaType { get; set; }

        /// <summary>税率別内訳を出すなら true</summary>
        public bool IsZeiRitsuBetsuUchiwake { get; set; }

        /// <summary>前月残高を出すなら true</summary>
        public bool IsZengetsuZandaka { get; set; }

        /// <summary>支払額を出すなら true</summary>
        public bool IsShiharaigaku { get; set; }

        /// <summary>支払調整額を分けて出すなら true</summary>
        public bool IsShiharaiChoseigaku { get; set; }

        /// <summary>繰越金額を出すなら true</summary>
        public bool IsKurikoshiKingaku { get; set; }

        /// <summary>残高調整を出すなら true</summary>
        public bool IsZandakaChosei { get; set; }

        /// <summary>支払予定日を出すなら true</summary>
        public bool IsShiharaiYoteibi { get; set; }

        /// <summary>支払方法を出すなら true</summary>
        public bool IsShiharaiHoho { get; set; }

        /// <summary>仕入伝票枚数を出すなら true</summary>
        public bool IsDenpyoMaisu { get; set; }

        /// <summary>消費税調整額を出すなら true</summary>
        public bool IsSyohizeiChoseigaku { get; set; }

        /// <summary>明細書無発行の印を出すなら true</summary>
        public bool IsInsatsuFlg { get; set; }

        /// <summary>支払先名の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>支払先欄の幅（桁数）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BES5200Condition Clone()
        {
            // As in the row class, new hides the base Clone, so only a reference typed as
            // BES5200Condition reaches this typed copy. The cast throws InvalidCastException if
            // base.Clone returns another type.
            return (BES5200Condition)base.Clone();
        }
    }
}
