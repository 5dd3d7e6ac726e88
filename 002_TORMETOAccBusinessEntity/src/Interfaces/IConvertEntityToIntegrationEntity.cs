namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 業務エンティティの値を連携用エンティティに設定します。
    /// </summary>
    /// <typeparam name="T">業務エンティティの型</typeparam>
    public interface IConvertEntityToIntegrationEntity<T>
    {
        /// <summary>業務エンティティの値を設定します。</summary>
        void SetEntity(T entity);
    }
}
