namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 科目分析シート帳票階層区分
    /// </summary>
    public enum AnalysisOutputRank
    {
        /// <summary>
        /// １階層
        /// </summary>
        [EnumFieldText("１階層")]
        Rank1 = 0,

        /// <summary>
        /// ２階層
        /// </summary>
        [EnumFieldText("２階層")]
        Rank2 = 1,
        /// <summary>
        /// ３階層
        /// </summary>
        [EnumFieldText("３階層")]
        Rank3 = 2,
    }
}
