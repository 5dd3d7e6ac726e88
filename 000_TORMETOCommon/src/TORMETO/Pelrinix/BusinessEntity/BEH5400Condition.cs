using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 回収予定表の印刷条件です。回収予定日の期間、出力する入金種別、金額の表示のしかた、税率内訳の有無を持ちます。
    /// </summary>
    [Serializable]
    public class BEH5400Condition : BEPelrinixConditionBase, IPaymentKindCondition
    {
        /// <summary>回収予定日（自）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>回収予定日（至）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>入金額の表示のしかた</summary>
        public PaymentsDisplayType KingakuDisplayType { get; set; }

        /// <summary>現金の得意先を出すなら true</summary>
        public bool IsGenkin { get; set; } = true;

        /// <summary>小切手の得意先を出すなら true</summary>
        public bool IsKogite { get; set; } = true;

        /// <summary>振込の得意先を出すなら true</summary>
        public bool IsFurikomi { get; set; } = true;

        /// <summary>手形の得意先を出すなら true</summary>
        public bool IsTegata { get; set; } = true;

        /// <summary>相殺の得意先を出すなら true</summary>
        public bool IsSosai { get; set; } = true;

        /// <summary>電子記録債権の得意先を出すなら true</summary>
        public bool IsDensai { get; set; } = true;

        /// <summary>税率ごとの内訳を出すなら true</summary>
        public bool IsZeiritsuUchiwake { get; set; }

        /// <summary>得意先名の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>得意先欄の幅（桁数）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;
    }
}
