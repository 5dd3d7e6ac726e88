namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 行番号プロパティインターフェース
    /// </summary>
    public interface ILineNumber
    {
        /// <summary> 行番号 </summary>
        int LineNumber { get; set; }
    }
}
