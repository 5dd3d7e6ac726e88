namespace TORMETO.Acc.BusinessEntity
{
    /// <summary> 
    /// 仕訳データユニークキーインターフェース 
    /// </summary>
    public interface IJournalDataUniqueKey : ISlipDataUniqueKey, ILineNumber
    {
        /// <summary>
        /// 貸借モード
        /// </summary>
        DrCrMode DrCrMode { get; set; }
    }
}
