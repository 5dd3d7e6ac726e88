namespace TORMETO.BaseFramework
{
    /// <summary>
    /// マスター系の業務エンティティです。排他レコードにはその表示文字列を記録します。
    /// </summary>
    public interface IMasterEntity
    {
        /// <summary>利用者に見せるエンティティの表示文字列。</summary>
        string DisplayEntity { get; }
    }
}
