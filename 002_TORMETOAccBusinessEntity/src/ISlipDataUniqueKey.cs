namespace TORMETO.Acc.BusinessEntity
{
    /// <summary> 
    /// 記文詳細データユニークキーインターフェース 
    /// </summary>
    public interface ISlipDataUniqueKey : ILineNumber
    {
        /// <summary> ヘッダＩＤ </summary>
        int HeaderId { get; set; }
    }
}
