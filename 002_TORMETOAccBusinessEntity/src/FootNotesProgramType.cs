using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 脚注登録可能一覧
    /// </summary>
    public enum FootNotesProgramType
    {
        /// <summary>
        /// 予算
        /// </summary>
        [EnumFieldText("予算入力")]
        Budget,
        /// <summary>
        /// 決算書
        /// </summary>
        [EnumFieldText("決算書")]
        FinancialStatements,
        /// <summary>
        /// 内訳表
        /// </summary>
        [EnumFieldText("内訳表")]
        Analysis,
        /// <summary>
        /// 就労支援内訳表
        /// </summary>
        [EnumFieldText("就労支援内訳表")]
        Working,
        /// <summary>
        /// 内部取引内訳表
        /// </summary>
        [EnumFieldText("内部取引内訳表")]
        InTran,
        // N910 の名前（別名・別の版の値）
        DefaultText = Budget,
    }
}
