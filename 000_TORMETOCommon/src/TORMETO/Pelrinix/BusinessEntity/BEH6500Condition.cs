using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受取手形・電子記録債権の期日別明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH6500Condition : BEPelrinixConditionBase
    {
        /// <summary>入金日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>入金日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>期日の開始</summary>
        public IntDate KijitsuFrom { get; set; }

        /// <summary>期日の終了</summary>
        public IntDate KijitsuTo { get; set; }

        /// <summary>出す種別</summary>
        public OutputSaikenSaimuType Syubetsu { get; set; } = OutputSaikenSaimuType.Both;

        /// <summary>売掛金の入金を出すなら true</summary>
        public bool IsOutputUrikake { get; set; } = true;

        /// <summary>仮受金の入金を出すなら true</summary>
        public bool IsOutputKariuke { get; set; } = true;

        /// <summary>前受金の入金を出すなら true</summary>
        public bool IsOutputMaeuke { get; set; } = true;

        /// <summary>振替伝票の入金も集計するなら true</summary>
        public bool IsCalculateFurikaeDenpyo { get; set; }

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
