/*
 * Reads tax-class rows into BETaxClass entities and keeps a local cached copy of the table in step
 * with the database. Select builds its SQL from the gateway's select phrase, an optional row-lock
 * hint, WHERE terms taken from the condition object and an ORDER BY clause. It then maps each row
 * through CreateFromReader, which reads columns by position, so it depends on the column order of
 * that select phrase. When the condition asks for the cache, the same query runs against a
 * LocalDatabase instead. SyncCache and WriteSyncLog pass the table name to LocalDatabase to
 * synchronize the cached table and to log an update for it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// DATaxClassのリモートオブジェクトです。
    /// </summary>
    [ExceptionContext("税区分", "DATAX", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DATaxClass : ContextBoundObject
    {
        internal const string Info = "税区分";
        internal const string ErrCode = "DATAX";

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DATaxClass()
        {
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// DataReaderから税区分情報を作成
        /// </summary>
        /// <param name="reader">DataReader</param>
        /// <returns>税区分情報</returns>
        protected static BETaxClass CreateFromReader(IDataReader reader)
        {
            BETaxClass beTaxClass = new BETaxClass();

            // fi is a running column index that every read advances, so fields map purely by
            // position: adding or removing a column in the select phrase shifts every later field.
            int fi = 0;
            beTaxClass.Id = reader.GetInt32(fi++);
            beTaxClass.Code = reader.FromDBString(fi++);
            beTaxClass.Name = reader.FromDBString(fi++);
            beTaxClass.Caption = reader.FromDBString(fi++);
            beTaxClass.Rate = reader.GetDecimal(fi++);
            beTaxClass.TargetKmkAttributeId = reader.FromDBInt(fi++);
            // Dates are stored as integers and cast straight to IntDate.
            beTaxClass.StartDate = (IntDate)reader.GetInt32(fi++);
            beTaxClass.EndDate = (IntDate)reader.GetInt32(fi++);
            beTaxClass.RevisedId = reader.FromDBInt(fi++);
            // Flags are stored as 16-bit integers, and any non-zero value becomes true.
            beTaxClass.DisplayMode = reader.GetInt16(fi++) != 0;
            beTaxClass.RefGroupType = (RefGroupType)reader.GetInt16(fi++);
            beTaxClass.ItemizedDisplayMode = reader.GetInt16(fi++) != 0;
            beTaxClass.DrCrMode = (DrCrMode)reader.GetInt16(fi++);
            beTaxClass.TaxCalcOrderNumber = reader.GetInt32(fi++);
            beTaxClass.UpdateTime = reader.FromDBDateTime(fi++);
            beTaxClass.PriorId = reader.FromDBInt(fi++);

            // インボイス制度対応
            // 軽減税率
            beTaxClass.ReducedTaxRateMode = reader.GetInt16(fi++) != 0;
            // The invoice-related columns follow PriorId and must stay at the end in this order,
            // because fi keeps counting from the earlier fields.
            beTaxClass.StandardTaxRateId = reader.GetInt32(fi++);
            beTaxClass.InvoiceEligibleId = reader.GetInt32(fi++);
            beTaxClass.InvoiceIneligibleTransitionalNotApplicableId = reader.GetInt32(fi++);
            beTaxClass.InvoiceIneligibleTransitionalApplicableId = reader.GetInt32(fi++);
            beTaxClass.InvoiceTransitionalApplicableStartDate = (IntDate)reader.GetInt32(fi++);
            beTaxClass.InvoiceTransitionalApplicableDeductionRate = reader.GetDecimal(fi++);

            return beTaxClass;
        }

        /// <summary>
        /// 条件コレクションによるWHERE条件の追加
        /// </summary>
        /// <param name="whereQuery">WHERE条件構文ビルダー</param>
        /// <param name="beCondition">税区分情報条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BETaxClassCondition beCondition)
        {
            // A null condition adds no WHERE terms at all.
            if (beCondition == null)
            {
                return;
            }

            whereQuery.Append<int>(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            whereQuery.AppendString(beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 2);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">UPDLOCKヒントを付与するか</param>
        /// <returns>検索結果</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Modify)]
        public virtual List<BETaxClass> Select(BETaxClassCondition beCondition, bool withUpdlock)
        {
            List<BETaxClass> result = new List<BETaxClass>();

            TaxClassGateway table = new TaxClassGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // By Cache の場合はローカルのキャッシュを使用する。
            if (beCondition != null && beCondition.ByCache)
            {
                // Swapping the reader here makes the same query run against the local cache
                // instead of the main database.
                table.DatabaseReader = new LocalDatabase();
            }

            query.Append(table.SelectPhrase);

            if (withUpdlock)
            {
                // The SQL Server hint goes right after the select phrase, where a table hint
                // belongs, while the PostgreSQL hint is added after ORDER BY, where that dialect
                // expects a row-lock clause.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                // 条件句作成
                AppendWherePhrase(whereQuery, beCondition);
            }

            // Order by 句作成
            List<string> ascItems = new List<string>();
            BETaxClassCondition.OrderByType order = beCondition != null ? beCondition.OrderBy : BETaxClassCondition.OrderByType.Code;
            switch (order)
            {
                case BETaxClassCondition.OrderByType.Code:
                    ascItems.AddRange(new string[] { "Code" });
                    break;
                case BETaxClassCondition.OrderByType.OrderNumber:
                    ascItems.AddRange(new string[] { "TaxCalcOrderNumber" });
                    break;
            }

            // An OrderBy value not handled by the switch leaves ascItems empty, so the query gets
            // no ORDER BY.
            if (ascItems.Count > 0)
            {
                bool asc = beCondition == null || beCondition.OrderByDirection;

                StringBuilder orderByPhrase = new StringBuilder();
                orderByPhrase.Append(" ORDER BY ");
                bool byCache = beCondition != null && beCondition.ByCache;
                // byCache is passed so that DatabaseFactory can shape each sort column for the
                // local database when the cache is used.
                orderByPhrase.Append(string.Join(", ", ascItems.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc, byCache)).ToArray()));
                query.Append(orderByPhrase.ToString());
            }

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The parameters bound by AppendWherePhrase travel with the query in
            // whereQuery.Parameters.
            using (IDataReader reader = table.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>検索結果</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Modify)]
        public virtual List<BETaxClass> Select(BETaxClassCondition beCondition)
        {
            // This overload never adds a row-lock hint.
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// キャッシュを同期させる。
        /// </summary>
        /// <param name="subTableNames">従属テーブル一覧</param>
        /// <returns>同期件数</returns>
        [TransactionSupport(TransactionMode.NotSupported)]
        [MethodException(ExceptionVerbType.Execute)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            LocalDatabase objDatabaseWriter = new LocalDatabase();
            TaxClassGateway objTable = new TaxClassGateway();

            // The returned count comes straight from Synchronize, which is called in
            // AllTableDelIns mode with this gateway's table name and any dependent table names.
            return objDatabaseWriter.Synchronize(DataSyncType.AllTableDelIns, objTable.TableName, subTableNames);
        }

        /// <summary>
        /// 同期ログを書き込む。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Update)]
        public virtual void WriteSyncLog()
        {
            LocalDatabase objDatabaseWriter = new LocalDatabase();

            // The table name and the filter "Id > 0" are passed as fixed strings.
            objDatabaseWriter.WriteSyncLog("TaxClass", SyncCommandType.Update, "Id > 0");
        }
        #endregion
    }
}
