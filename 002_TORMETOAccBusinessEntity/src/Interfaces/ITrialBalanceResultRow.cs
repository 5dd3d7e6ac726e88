namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 試算表の結果の1行
    /// </summary>
    public interface ITrialBalanceResultRow
    {
    }
}
