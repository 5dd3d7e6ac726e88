namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 文字列型の拡張コードを持つマスター
    /// </summary>
    public interface IMasterExtendedCode
    {
        /// <summary>拡張コード</summary>
        string ExtendedCode { get; }
    }
}
