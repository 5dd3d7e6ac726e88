/*
 * Finds an entity in a list by its id.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System.Collections.Generic;
    using System.Linq;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 業務エンティティの一覧に対する拡張メソッド
    /// </summary>
    public static class EntityListExtension
    {
        /// <summary>
        /// IDが一致する最初のエンティティを返します。見つからないときは null を返します。
        /// </summary>
        public static T BEGetById<T>(this IEnumerable<T> entities, int id) where T : class, IEntityId
        {
            // Null elements are skipped rather than dereferenced. With duplicate ids the first
            // wins, and no match gives null.
            return entities.FirstOrDefault(entity => entity != null && entity.Id == id);
        }
    }
}
