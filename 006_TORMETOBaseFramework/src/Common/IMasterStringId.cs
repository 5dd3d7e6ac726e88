namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 文字列の ID で識別するマスター系の業務エンティティです。
    /// </summary>
    public interface IMasterStringId
    {
        string Id { get; }
    }
}
