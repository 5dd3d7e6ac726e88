/*
 * Generates one numbered INSERT statement per row for BatchCommandBase and assigns sequential
 * integer IDs to entities before their values are read. IDs start at NewId and rise by one per
 * assigned entity. NewId keeps advancing across Execute calls on the same instance. Entities
 * implementing IMasterIntId or IEntityId get an ID when their Id is 0 or when SetAllNewId is true;
 * all other entities are inserted as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Log;
using TORMETO.BusinessComponent;
using TORMETO.ApplicationIntegration;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    public class BatchInsertCommand<T> : BatchCommandBase<T> where T : BusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 使用するIdの先頭
        /// </summary>
        protected int NewId { get; set; }

        /// <summary>
        /// When true, every entity of a handled type is renumbered, overwriting existing IDs; when
        /// false only Id 0 is replaced.
        /// </summary>
        public bool SetAllNewId { get; set; }

        #endregion

        #region コンストラクタ

        public BatchInsertCommand(string physicalTableName, int batchCont, List<BatchCommandData<T>> entityDataList, Func<T, string> createSyncLogString, int newId)
            : base(physicalTableName, batchCont, entityDataList, createSyncLogString)
        {
            this.NewId = newId;
        }

        /// <summary>新しい ID を振らない一括追加です（行は渡された ID のまま書かれます）。</summary>
        public BatchInsertCommand(string physicalTableName, int batchCont, List<BatchCommandData<T>> entityDataList, Func<T, string> createSyncLogString)
            : this(physicalTableName, batchCont, entityDataList, createSyncLogString, 0)
        {
        }

        /// <summary>
        /// ブロックごとの実行方法を指定する一括追加です（新しい ID は振りません）。
        /// <see cref="BehaviorEachBlock.OneByOne"/> は 1 行ずつ、<see cref="BehaviorEachBlock.Transaction"/> は指定件数のブロックで実行します。
        /// </summary>
        public BatchInsertCommand(string physicalTableName, int batchCont, List<BatchCommandData<T>> entityDataList, Func<T, string> createSyncLogString, BehaviorEachBlock behavior)
            : this(physicalTableName, behavior == BehaviorEachBlock.OneByOne ? 1 : batchCont, entityDataList, createSyncLogString, 0)
        {
        }

        /// <summary>同期ログを書かない一括追加です（ID を持たない行の表、または ID 付きで渡す行に使います）。</summary>
        public BatchInsertCommand(string physicalTableName, int batchCont, List<BatchCommandData<T>> entityDataList)
            : this(physicalTableName, batchCont, entityDataList, null, 0)
        {
        }
        #endregion

        #region パラメータ区分

        /// <summary>
        /// BatchInsert用のクエリを生成する。
        /// </summary>
        /// <returns>クエリ文字列</returns>
        protected override string CreateQuery(string numberString)
        {
            // For columns A and B at row "2" this yields "INSERT INTO T (A, B) VALUES (@A2⏎,
            // @B2⏎);⏎", where ⏎ is a line break.
            StringBuilder queryString = new StringBuilder();

            queryString.Append("INSERT INTO ");
            queryString.Append(this.PhysicalTableName);
            queryString.Append(" ");

            //カラム
            queryString.Append("(");
            this.EntityDataList.ForEach(item =>
            {
                queryString.Append(item.ColName);
                queryString.Append(", ");
            });
            // Drops the trailing ", " after the last column name.
            queryString.Remove(queryString.Length - 2, 2);
            queryString.Append(") VALUES (");

            //VALUES句
            this.EntityDataList.ForEach(item =>
            {
                queryString.Append("@");
                queryString.Append(item.ColName);
                // AppendLine ends each placeholder with a line break, which SQL treats as
                // whitespace.
                queryString.AppendLine(numberString);

                queryString.Append(", ");
            });
            // Removes the final ", " so the list closes right after the last placeholder's line
            // break.
            queryString.Remove(queryString.Length - 2, 2);
            queryString.Append(");");

            queryString.AppendLine();

            return queryString.ToString();
        }
        #endregion

        #region クエリ作成処理（set値）

        protected override void SetExecuteData(T target)
        {
            // 自動採番：強制採番に対応したものについてはここで採番
            if (target is IMasterIntId)
            {
                var item = target as IMasterIntId;
                // Example: NewId 100 and three entities with Ids 0, 7, 0 receive 100, 7, 101, and
                // NewId ends at 102.
                if (SetAllNewId || item.Id == 0)
                {
                    item.Id = NewId++;
                }
            }
            else if (target is IEntityId)
            {
                var item = target as IEntityId;
                if (SetAllNewId || item.Id == 0)
                {
                    item.Id = NewId++;
                }
            }
        }

        #endregion
    }
}
