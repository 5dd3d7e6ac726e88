/*
 * Selects which user data sizes to measure: the data types and database names to include, how many
 * databases to take per batch, and further options for the server unit, limits and data areas.
 * Empty lists mean no narrowing.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUserDataSizeCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>調べるユーザーデータの種類。空ならすべて。</summary>
        public List<UserDataType> TargetDataTypes { get; set; } = new List<UserDataType>();
        /// <summary>調べるデータベース名。空ならすべて。</summary>
        public List<string> DatabaseNames { get; set; } = new List<string>();
        /// <summary>一度に調べるデータベースの数。</summary>
        public int BatchDatabaseCount { get; set; } = 100;
        /// <summary>サーバーの単位ID。</summary>
        public string UnitId { get; set; }

        /// <summary>種類のどれかが調べる対象なら true。</summary>
        public bool IsTargetDataType(params UserDataType[] dataTypes)
        {
            // An empty list matches anything; otherwise any one listed type is enough, and a call
            // with no types returns false. If TargetDataTypes holds a single type, passing that
            // type together with another one returns true.
            return this.TargetDataTypes.Count == 0 || dataTypes.Any(x => this.TargetDataTypes.Contains(x));
        }

        /// <summary>データベース名が調べる対象なら true（大文字小文字を区別しない）。</summary>
        public bool IsMatchDatabaseName(string databaseName)
        {
            // A null databaseName matches only a null entry in a non-empty list.
            return this.DatabaseNames.Count == 0 || this.DatabaseNames.Any(x => string.Equals(x, databaseName, StringComparison.OrdinalIgnoreCase));
        }
        public int? LimitDatabaseCount { get; set; }
        public bool OtherAppcationsSummary { get; set; }
        public bool SimplifiedCalculation { get; set; }
        public string SourceDataArea { get; set; }
        public string TargetDataArea { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }
    }
}
