namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 整数のIDを持つ業務エンティティ
    /// </summary>
    public interface IEntityId
    {
        /// <summary>ID</summary>
        int Id { get; }
    }
}
