namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 科目分析シート種別区分
    /// </summary>
    public enum AnalysisMgrBuOutputType
    {
        /// <summary>
        /// 法人全体
        /// </summary>
        [EnumFieldText("法人全体")]
        Comp = 0,

        /// <summary>
        /// 会計区分別
        /// </summary>
        [EnumFieldText("会計区分別")]
        Mgr = 1,

        /// <summary>
        /// 事業グループ別
        /// </summary>
        [EnumFieldText("事業グループ別")]
        BuGroup = 2,

        /// <summary>
        /// 事業別
        /// </summary>
        [EnumFieldText("事業別")]
        Bu = 3
    }
}
