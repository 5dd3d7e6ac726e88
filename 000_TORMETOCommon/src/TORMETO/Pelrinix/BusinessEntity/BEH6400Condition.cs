using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 回収予定表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH6400Condition : BEPelrinixConditionBase
    {
        /// <summary>回収予定日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>回収予定日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>回収率の分母に請求期間の売上を含めるなら true（回収額÷（繰越残高＋請求期間売上））</summary>
        public bool IsContainUriage { get; set; }

        /// <summary>得意先ごとに最新の請求だけを出すなら true</summary>
        public bool IsLatestResultOnly { get; set; }

        /// <summary>出す得意先</summary>
        public KaisyuTarget KaisyuTarget { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>得意先の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>得意先の印字桁数</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;
    }
}
