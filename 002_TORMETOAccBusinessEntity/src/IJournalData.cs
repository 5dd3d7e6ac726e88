namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳の明細データ
    /// </summary>
    public interface IJournalData
    {
    }
}
