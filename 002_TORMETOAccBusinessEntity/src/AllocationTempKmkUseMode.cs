namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 経由科目使用区分
    /// </summary>
    public enum AllocationTempKmkUseMode
    {
        /// <summary>
        /// 使用する
        /// </summary>
        [EnumFieldText("使用する")]
        Use = 0,
        /// <summary>
        /// 使用しない
        /// </summary>
        [EnumFieldText("使用しない")]
        NotUse = 1,
        // N210 の名前（別名・別の版の値）
        UseImmediately = Use, DontUseTemporaryKmk = NotUse, UseTemporaryKmk = Use, KariKamokuTo = Use, KeiriKamokuTo = NotUse, NonMadeIn = NotUse, None = NotUse, Unuse = NotUse,
        // A280 の名前（別名・別の版の値）
        DisableTempKmk = NotUse, Even = Use, UseOwnSetting = NotUse, UseTempKmkMaster = Use, 科目単位配賦 = Use, 配賦元で使用 = Use,
    }
}
