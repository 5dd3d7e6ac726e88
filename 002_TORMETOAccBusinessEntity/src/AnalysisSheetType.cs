namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 科目分析タイプ
    /// </summary>
    public enum AnalysisSheetType
    {
        /// <summary>
        /// 科目分析シート
        /// </summary>
        AnalysisSheet = 0,

        /// <summary>
        /// 事業別ＣＦ科目分析
        /// </summary>
        Job = 1,

        /// <summary>
        /// 外部取引科目分析
        /// </summary>
        InTran = 2,

        /// <summary>
        /// 共通権国対科目分析
        /// </summary>
        Wam = 3
    }
}
