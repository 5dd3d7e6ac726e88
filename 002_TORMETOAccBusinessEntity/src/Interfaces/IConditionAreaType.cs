namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 当期・前期のどちらのエリアを対象にするかを持つ検索条件
    /// </summary>
    public interface IConditionAreaType
    {
        /// <summary>エリアの種類</summary>
        AreaType AreaType { get; set; }
    }
}
