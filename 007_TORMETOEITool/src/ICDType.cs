namespace TORMETO.EITool
{
    /// <summary>
    /// 識別子のスキーム（ISO 6523 ICD）です。
    /// </summary>
    [None]
    [NotSupported]
    public enum ICDType
    {
        None = 0,
        NotSupported,
    }
}
