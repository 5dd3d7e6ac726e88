namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 振込先への送金方法（値は全銀協の振込指定区分と同じです）。
    /// </summary>
    public enum RemittanceType
    {
        /// <summary>電信振込</summary>
        [TORMETO.BaseFramework.EnumFieldText("電信")]
        RemittanceType_There = 7,

        /// <summary>文書振込</summary>
        [TORMETO.BaseFramework.EnumFieldText("文書")]
        RemittanceType_Instead = 8,

        /// <summary>電信振込（RemittanceType_There と同じ）</summary>
        Denshin = RemittanceType_There,

        /// <summary>電信振込（RemittanceType_There と同じ、全銀協の振込指定区分 7）</summary>
        Daihuri = RemittanceType_There,

        /// <summary>文書振込（RemittanceType_Instead と同じ）</summary>
        Bunsho = RemittanceType_Instead,
    }
}
