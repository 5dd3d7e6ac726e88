namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 整数の ID で識別する業務エンティティです。
    /// </summary>
    public interface IMasterIntId
    {
        int Id { get; set; }
    }
}
