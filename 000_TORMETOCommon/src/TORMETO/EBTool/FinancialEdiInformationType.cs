namespace TORMETO.EBTool
{
    /// <summary>金融EDI情報の形式</summary>
    public enum FinancialEdiInformationType
    {
        /// <summary>全銀EDIシステム（ZEDI）の標準形式</summary>
        ZEDI,
    }
}
