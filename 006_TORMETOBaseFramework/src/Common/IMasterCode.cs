namespace TORMETO.BaseFramework
{
    /// <summary>
    /// コードを持つマスター
    /// </summary>
    public interface IMasterCode
    {
        /// <summary>コード</summary>
        string Code { get; }
    }
}
