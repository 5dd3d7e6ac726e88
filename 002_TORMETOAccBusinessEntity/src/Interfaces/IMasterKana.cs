namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// カナを持つマスター
    /// </summary>
    public interface IMasterKana
    {
    }
}
