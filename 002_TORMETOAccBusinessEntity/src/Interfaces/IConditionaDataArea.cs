namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 対象のデータ領域を持つ検索条件
    /// </summary>
    public interface IConditionaDataArea
    {
        /// <summary>データ領域名</summary>
        string DataAreaName { get; set; }
    }
}
