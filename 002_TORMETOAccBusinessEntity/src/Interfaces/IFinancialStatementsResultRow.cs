namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 決算書の結果の1行
    /// </summary>
    public interface IFinancialStatementsResultRow
    {
    }
}
