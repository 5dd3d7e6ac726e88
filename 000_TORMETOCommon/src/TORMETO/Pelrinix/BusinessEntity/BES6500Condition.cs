using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払手形・電子記録債務の期日別明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES6500Condition : BEPelrinixConditionBase
    {
        /// <summary>支払日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>支払日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>期日の開始</summary>
        public IntDate KijitsuFrom { get; set; }

        /// <summary>期日の終了</summary>
        public IntDate KijitsuTo { get; set; }

        /// <summary>出す種別</summary>
        public OutputSaikenSaimuType Syubetsu { get; set; } = OutputSaikenSaimuType.Both;

        /// <summary>買掛金の支払を出すなら true</summary>
        public bool IsOutputKaikake { get; set; } = true;

        /// <summary>未払金の支払を出すなら true</summary>
        public bool IsOutputMibarai { get; set; } = true;

        /// <summary>前払金の支払を出すなら true</summary>
        public bool IsOutputMaebarai { get; set; } = true;

        /// <summary>振替伝票の支払も集計するなら true</summary>
        public bool IsCalculateFurikaeDenpyo { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>支払先の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>支払先の印字桁数</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;
    }
}
