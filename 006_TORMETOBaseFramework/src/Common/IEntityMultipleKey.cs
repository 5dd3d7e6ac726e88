/*
 * Exposes the composite key that locks this entity's exclusive record.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 複合キー（<see cref="BaseFramework.MultipleKey"/>）で識別する業務エンティティです。排他レコードのロック対象に使います。
    /// </summary>
    public interface IEntityMultipleKey
    {
        MultipleKey MultipleKey { get; }
    }
}
