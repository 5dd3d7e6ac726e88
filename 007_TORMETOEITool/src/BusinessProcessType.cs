namespace TORMETO.EITool
{
    /// <summary>
    /// 業務プロセスの種類（CustomizationID と ProfileID の組み合わせ）です。
    /// </summary>
    public enum BusinessProcessType
    {
        NotSpecified = 0,
        /// <summary>請求書</summary>
        Invoice,
        /// <summary>仕入明細書（セルフビリング）</summary>
        SelfBilling,
        NotSupported,
    }
}
