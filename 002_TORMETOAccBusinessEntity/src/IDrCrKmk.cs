namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 貸借科目関係プロパティインターフェース
    /// </summary>
    public interface IDrCrKmk
    {
        /// <summary>
        /// 借方科目
        /// </summary>
        int DrKmkId { get; set; }
        /// <summary>
        /// 貸方科目
        /// </summary>
        int CrKmkId { get; set; }
    }
}
