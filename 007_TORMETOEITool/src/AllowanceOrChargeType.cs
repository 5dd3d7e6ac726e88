namespace TORMETO.EITool
{
    /// <summary>
    /// 値引き・追加請求の理由コードです。対応していないコードは文字列のまま持ちます。
    /// </summary>
    [None]
    [NotSupported]
    public enum AllowanceOrChargeType
    {
        None = 0,
        NotSupported,
    }
}
