/*
 * Exposes a settable timestamp, compared to detect conflicting concurrent edits.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 更新日時を持つ業務エンティティです（楽観的排他の比較に使います）。
    /// </summary>
    public interface IEntityUpdateTime
    {
        DateTime UpdateTime { get; set; }
    }
}
