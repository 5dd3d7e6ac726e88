/*
 * Reads KmkAttribute rows into BEKmkAttribute entities and runs a few table-wide maintenance
 * commands on that table. Select builds its SQL in one StringBuilder that a WhereQueryBuilder also
 * writes into, so the select phrase, an optional lock hint, the WHERE conditions, ORDER BY and a
 * second lock hint are appended in a fixed order. When the condition asks for the cache, the
 * gateway reads from a LocalDatabase instead. SelectPatternList, SyncCache,
 * WriteSynclog_AllRecordUpdate and Update8PercentTaxClass each work on the table directly through
 * the gateway, LocalDatabase or Database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 勘定科目属性
    /// </summary>
	[ExceptionContext("勘定科目属性", "DAKAT", ServerLayerType.DataAccess)]
	[LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
	internal class DAKmkAttribute : ContextBoundObject
	{
		internal const string Info = "勘定科目属性";
        internal const string ErrCode = "DAKAT";    // Data access Package

        public DAKmkAttribute()
        {
        }

        /// <summary>
        /// Maps the current row by column position, not by name, so the reader must return its 19
        /// columns in exactly this order. The index i advances after each read, from 0 (Id) to 18
        /// (UpdateTime).
        /// </summary>
        protected static BEKmkAttribute CreateFromReader(IDataReader reader)
        {
            BEKmkAttribute be = new BEKmkAttribute();
            int i = 0;

            be.Id = reader.GetInt32(i++);
            be.ProductType = (NpcProductType)reader.GetInt16(i++);
            be.LinkNumber = reader.GetInt32(i++);
            be.GroupName = TableGateway.FromDBString(reader, i++);
            be.Name = TableGateway.FromDBString(reader, i++);
            be.DrCrMode = (DrCrMode)reader.GetInt16(i++);
            be.DrTaxClassId = reader.GetInt32(i++);
            be.CrTaxClassId = reader.GetInt32(i++);
            be.CombineType = (KmkCombineMode)reader.GetInt16(i++);
            // Any nonzero Int16 counts as true, so a stored 2 gives true, the same as 1;
            // InitFundMode below follows the same rule.
            be.Deletable = (reader.GetInt16(i++) != 0 ? true : false);
            be.PaperType = (NpcPaperType)reader.GetInt16(i++);
            be.SpecialMode = (KmkSpecialMode)reader.GetInt16(i++);
            be.InitFundMode = (reader.GetInt16(i++) != 0 ? true : false);
            be.ExpansionParameter = (KmkExpansionFlags)reader.GetInt32(i++);
            be.OrderNumber = reader.GetInt32(i++);
            be.GroupType = reader.GetInt64(i++);
            be.Pattern = reader.GetInt32(i++);
            be.Version = reader.GetInt32(i++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            return be;
        }

        /// <summary>
        /// A null condition adds nothing. Otherwise each of the four filterable columns is passed
        /// to the helper with its operator, single value and value collection. GroupName goes
        /// through the string variant with the extra argument 28.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEKmkAttributeCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ProductTypeOperator, "ProductType", beCondition.ProductType, beCondition.ProductTypeCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.LinkNumberOperator, "LinkNumber", beCondition.LinkNumber, beCondition.LinkNumberCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.GroupNameOperator, "GroupName", beCondition.GroupName, beCondition.GroupNameCollection, 28);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.PatternOperator, "Pattern", beCondition.Pattern, beCondition.PatternCollection);
        }

        /// <summary>
        /// 条件指定検索文
        /// </summary>
        /// <param name="beCondition">条件管理情報</param>
        /// <param name="withUpdlock">ロック指定</param>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
	    public virtual List<BEKmkAttribute> Select(BEKmkAttributeCondition beCondition, bool withUpdlock)
        {
            // One lock hint feeds both dialect-specific lock phrases below.
            const QueryLockHint hint = QueryLockHint.ForUpdate;

            List<BEKmkAttribute> entityList = new List<BEKmkAttribute>();
            KmkAttributeGateway gateway = new KmkAttributeGateway();

            StringBuilder builder = new StringBuilder();
            // The WHERE builder writes into the same StringBuilder, so everything is appended in
            // statement order.
            WhereQueryBuilder query = new WhereQueryBuilder(builder);

            if (beCondition != null)
            {
                // Only the reader source changes here. The same flag is passed again to the ORDER
                // BY formatting further down.
                if (beCondition.ByCache == true)
                {
                    // キャッシュから取得
                    gateway.DatabaseReader = new LocalDatabase();
                }
            }

            builder.Append(gateway.SelectPhrase);
            if (withUpdlock == true)
            {
                // This hint comes directly after the select phrase, before any WHERE text. The
                // PostgreSQL hint is appended at the end of the statement instead.
                builder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(hint));
            }

            // 条件追加
            if (beCondition != null)
            {
                AppendWherePhrase(query, beCondition);
            }

            // ソート方向の特定
            List<string> orderColumns = new List<string>();
            // A null condition sorts by OrderNumber. Only the OrderNumber case adds a column, so
            // any other OrderBy value leaves the list empty and no ORDER BY is written.
            switch (beCondition != null ? beCondition.OrderBy : BEKmkAttributeCondition.OrderByType.OrderNumber)
            {
                case BEKmkAttributeCondition.OrderByType.OrderNumber:
                    orderColumns.AddRange(new string[] { "OrderNumber" });
                    break;
            }

            if (orderColumns.Count > 0)
            {
                // With no condition the direction defaults to ascending.
                bool asc = (beCondition != null ? beCondition.OrderByDirection : true);
                StringBuilder orderbySql = new StringBuilder();
                orderbySql.Append(" ORDER BY ");
                bool byCache = (beCondition != null ? beCondition.ByCache : false);
                // Each column is formatted with the direction and cache flag, then joined with ",
                // ". A single column gives " ORDER BY " plus one formatted entry.
                orderbySql.Append(string.Join(", ", orderColumns.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc, byCache)).ToArray()));
                // 順序
                builder.Append(orderbySql.ToString());
            }
            
            if (withUpdlock == true)
            {
                // Appended after ORDER BY, so with withUpdlock true the statement contains both
                // factory-supplied hints, each at its own position.
                builder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(hint));
            }

            // The using block disposes the reader after the last row. Every row becomes one
            // entity, so an empty result returns an empty list, not null.
            using (IDataReader reader = gateway.ExecuteReader(builder, query.Parameters))
            {
                while (reader.Read())
                {
                    entityList.Add(CreateFromReader(reader));
                }
            }

            return entityList;
        }

        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkAttribute> Select(BEKmkAttributeCondition beCondition)
        {
            // Same query without any lock hint.
            return Select(beCondition, false);
        }

        [MethodExceptionAttribute(ExceptionVerbType.SyncCache)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            // Runs a full synchronization of the gateway's table, together with the given
            // sub-table names, through a LocalDatabase. It returns whatever count Synchronize
            // reports.
            LocalDatabase database = new LocalDatabase();
            KmkAttributeGateway gateway = new KmkAttributeGateway();

            return database.Synchronize(DataSyncType.Full, gateway.TableName, subTableNames);
        }

        /// <summary>
        /// パターン番号一覧を返す
        /// </summary>
        /// <param name="npcProductType">商品タイトルの種類</param>
        /// <returns>パターン</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> SelectPatternList(NpcProductType npcProductType)
        {
            List<int> patternList = new List<int>();
            KmkAttributeGateway gateway = new KmkAttributeGateway();

            // クエリビルダ
            StringBuilder builder = new StringBuilder();
            WhereQueryBuilder query = new WhereQueryBuilder(builder);

            // DISTINCT with the ascending ORDER BY gives each Pattern value once, smallest first,
            // for the given product type.
            builder.Append("SELECT DISTINCT Pattern FROM KmkAttribute");

            // The typed null collection selects the generic overload, so only the single-value
            // equality filter on ProductType is added.
            WhereQueryBuilderHelper.Append(query, WhereQueryOperator.Equal, "ProductType", npcProductType, (List<NpcProductType>)null);

            builder.Append(" ORDER BY Pattern ASC");

            using (IDataReader reader = gateway.ExecuteReader(builder, query.Parameters))
            {
                while (reader.Read())
                {
                    // The query returns only the Pattern column, at index 0.
                    patternList.Add(reader.GetInt32(0));
                }
            }

            return patternList;
        }

        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEKmkAttributeCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkAttribute Insert(BEKmkAttribute beInsert)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEKmkAttribute beDelete)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkAttribute Update(BEKmkAttribute beUpdate, out int updatedCount)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 同期ログにすべての更新内容を出力します。
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSynclog_AllRecordUpdate()
        {
            // Writes an Update entry to the sync log for every row matching "Id > 0".
            LocalDatabase database = new LocalDatabase();

            database.WriteSyncLog(tableName: "KmkAttribute",
                                  commandType: SyncCommandType.Update,
                                  criteria: "Id > 0");
        }

        /// <summary>
        /// 8%税率の税区分ID変更処理
        /// </summary>
        /// <returns>設定件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Update8PercentTaxClass()
        {
            StringBuilder builder = new StringBuilder();
            // The helper builds the tax-class change for both the debit and the credit tax-class
            // columns. The remaining arguments, true and an empty string, go to it unchanged.
            builder.AppendLine(UpdateTaxClassQueryCreator.CreateUpdate8PercentTaxClassQuery("KmkAttribute", new List<string> { "DrTaxClassId", "CrTaxClassId" }, true, string.Empty));
            // UpdateTime の更新
            builder.AppendLine("UPDATE KmkAttribute SET UpdateTime = CURRENT_TIMESTAMP;");

            Database database = new Database();
            // Both statements are sent as one command text, and the method returns the count from
            // ExecuteCommand.
            return database.ExecuteCommand(builder.ToString());
        }
    }
}
