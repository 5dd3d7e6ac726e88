namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 自身の値を検証できる業務エンティティです。
    /// </summary>
    public interface IBusinessEntityBase
    {
        /// <summary>エンティティの全プロパティ値を検証します。</summary>
        bool Validate();

        /// <summary>検証で見つかった誤りの説明を返します。</summary>
        string GetInvalidMessage();
    }
}
