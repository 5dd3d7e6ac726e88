namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 連携用エンティティを業務エンティティに変換します。
    /// </summary>
    /// <typeparam name="T">業務エンティティの型</typeparam>
    public interface IConvertIntegrationEntityToEntity<T>
    {
        /// <summary>業務エンティティに変換します。</summary>
        T ConvertEntity();
    }
}
