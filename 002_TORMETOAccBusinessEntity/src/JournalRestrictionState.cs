using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳制限フラグ
    /// </summary>
    public enum JournalRestrictionState
    {
        /// <summary>
        /// 仕訳の制限なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 仕訳の入力禁止
        /// </summary>
        Forbid = 1,
        /// <summary>
        /// 該当のみ入力許可
        /// </summary>
        Allow = 2,
        // 別の版の名前（A210）
        OnlyAfterDays = 3,
        OnlyPeriodDays = 4,
        // N810 の名前（別名・別の版の値）
        Both = OnlyAfterDays,
        Start = OnlyPeriodDays,
    }
}
