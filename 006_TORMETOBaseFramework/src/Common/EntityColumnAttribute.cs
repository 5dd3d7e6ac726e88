/*
 * Attribute allowed once per field or property; it records an entity name and a column name. Both
 * are set in the constructor and have private setters, so they cannot change afterwards.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// フィールドが業務エンティティのどの項目を保持するかを示します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class EntityColumnAttribute : Attribute
    {
        /// <summary>エンティティ名</summary>
        public string EntityName { get; private set; }

        /// <summary>項目名</summary>
        public string ColumnName { get; private set; }

        /// <summary>新しいインスタンスを生成します。</summary>
        public EntityColumnAttribute(string entityName, string columnName)
        {
            EntityName = entityName;
            ColumnName = columnName;
        }
    }
}
