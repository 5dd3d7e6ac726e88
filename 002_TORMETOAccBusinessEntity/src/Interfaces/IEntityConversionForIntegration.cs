namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 連携用エンティティと業務エンティティを相互に変換します。
    /// </summary>
    /// <typeparam name="T">業務エンティティの型</typeparam>
    public interface IEntityConversionForIntegration<T> : IConvertEntityToIntegrationEntity<T>, IConvertIntegrationEntityToEntity<T>
    {
    }
}
