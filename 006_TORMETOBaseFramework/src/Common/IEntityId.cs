namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 整数の ID を持つ業務エンティティです（マスター以外）。
    /// </summary>
    public interface IEntityId
    {
        int Id { get; set; }
    }
}
