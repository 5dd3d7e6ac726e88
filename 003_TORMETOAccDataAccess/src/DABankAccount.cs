/*
 * Data access for bank account rows: builds SELECT, COUNT, INSERT, UPDATE and DELETE work through
 * BankAccountGateway and maps reader rows to BEBankAccount. Reads go Select → SelectCore →
 * CreateFromReader, with AppendWherePhrase turning a BEBankAccountCondition into WHERE terms
 * shared by SelectCore and SelectCount. When the condition sets ByCache, reads go to a
 * LocalDatabase, which SyncCache refreshes from the primary data. Large Id IN or NOT IN lists are
 * split into blocks that are queried one by one, then merged and re-sorted in memory through
 * CodeComparer. Every write method sets the gateway's SyncType to DataSyncType.Primary before
 * running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    #region BankAccount
    /// <summary>
    /// 法人口座アクセスクラスです。
    /// </summary>
    [ExceptionContextAttribute("法人口座", "DABAA", ServerLayerType.DataAccess)]
    [LoggingContextAttribute]
    [SessionContext(SessionMode.FullAuto)]
    internal class DABankAccount : ContextBoundObject
    {
        #region Constant

        /// <summary>
        /// コンポーネント種別
        /// </summary>
        internal const string Info = "法人口座";
        /// <summary>
        /// エラーコード
        /// </summary>
        internal const string ErrCode = "DABAA";

        #endregion

        #region Protected Method

        /// <summary>
        /// WHERE句を追加します。
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBankAccountCondition beCondition)
        {
            // A null condition adds no terms, so callers get an unfiltered query; SelectCore and
            // SelectCount also check for null before calling here.
            if (beCondition == null)
            {
                return;
            }

            // ID
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

            // コード
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 3, false);

            // 名称
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 40);

            // 銀行ID
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.BankIdOperator, "BankId", beCondition.BankId, beCondition.BankIdCollection);

            // 銀行支店ID
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.BankBranchIdOperator, "BankBranchId", beCondition.BankBranchId, beCondition.BankBranchIdCollection);

            // 更新日時
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, null);
        }

        /// <summary>
        /// Splits an Id IN or NOT IN list into blocks so no single query carries more Id values
        /// than BlockCountDef allows. Any other condition, including an empty Id list, goes
        /// straight to SelectCore in one query, and the database ORDER BY is the final order.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBankAccount> Select(BEBankAccountCondition beCondition, bool withUpdlock, DatabaseCollationType collation)
        {
            // IN句の分割が不要な場合
            if (beCondition == null || beCondition.IdCollection == null || beCondition.IdCollection.Count == 0
                || (beCondition.IdOperator != WhereQueryOperator.In && beCondition.IdOperator != WhereQueryOperator.NotIn))
            {
                return SelectCore(beCondition, withUpdlock);
            }

            // In句分割
            var ret = new List<BEBankAccount>();
            // The loop reads slices from beCondition.IdCollection but clears and refills only
            // beInCondition.IdCollection, so the two lists must be separate objects or the slicing
            // would read a list it has just cleared.
            var beInCondition = beCondition.Clone();
            // The block size can differ between cached and database reads, because ByCache is
            // passed in. The loop advances by this value, so it relies on it being positive.
            int blockCount = BlockCountDef.GetUseInParamBlockMaxCount(beCondition.ByCache, "BankAccount");
            int index = 0;
            int max = beCondition.IdCollection.Count;

            while (index < max)
            {
                List<int> idList;

                // Worked case: with max 2500 and blockCount 1000, the slices are (0,1000),
                // (1000,1000) and then (2000,500), because 2000+1000 is not below 2500; the last
                // slice takes only the remainder.
                if (index + blockCount < max)
                {
                    idList = beCondition.IdCollection.GetRange(index, blockCount);
                }
                else
                {
                    idList = beCondition.IdCollection.GetRange(index, max - index);
                }

                beInCondition.IdCollection.Clear();
                beInCondition.IdCollection.AddRange(idList);

                // Each block query is ordered on its own, so the concatenated list is not ordered
                // as a whole until the sort below.
                ret.AddRange(SelectCore(beInCondition, withUpdlock));

                index += blockCount;
            }

            // With NotIn, keep only rows outside every slice, once each.
            if (beCondition.IdOperator == WhereQueryOperator.NotIn)
            {
                // The set starts out holding every requested Id, so Add returns false both for an
                // excluded Id and for any Id already kept. Example: Ids {1..1500} in blocks of
                // 1000; the first block's query returns Id 1200, and the second block's query
                // drops it. Id 1200 is in the set, so the row is discarded. A row with Id 3000
                // comes back from both queries and is kept once.
                var seenIds = new HashSet<int>(beCondition.IdCollection);
                ret = ret.Where(x => seenIds.Add(x.Id)).ToList();
            }

            // The merged rows are re-sorted in memory with the same key and direction the SQL
            // used. The collation is passed so the string comparison uses the given collation
            // type.
            var comparer = GetComparer(beCondition, collation);
            if (null != comparer)
            {
                ret.Sort(comparer);
            }

            return ret;
        }

        /// <summary>
        /// 法人口座一覧を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロックあり</param>
        /// <returns><paramref name="beCondition"/>で指定した条件に対する法人口座情報</returns>
        private List<BEBankAccount> SelectCore(BEBankAccountCondition beCondition, bool withUpdlock)
        {
            // Builds a single SELECT in a fixed order: select phrase, SQL Server lock hint, WHERE,
            // ORDER BY, PostgreSQL lock hint. whereQuery writes into the same StringBuilder, so
            // moving these steps changes where each clause lands in the SQL text.
            var ret = new List<BEBankAccount>();

            var gateway = new BankAccountGateway();

            var sb = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sb);

            // キャッシュ指定時
            if (beCondition != null && beCondition.ByCache)
            {
                // With ByCache, the query runs against the local copy that SyncCache refreshes,
                // not the primary database.
                gateway.DatabaseReader = new LocalDatabase();
            }

            // SELECT句を追加
            sb.Append(gateway.SelectPhrase);

            // ロック用ヒント句取得(SQLSERVER用)
            if (withUpdlock)
            {
                // This hint is placed right after the select phrase, before any WHERE text. The
                // PostgreSQL hint is appended at the very end instead.
                sb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            //  WHERE句生成
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // ソートキー作成
            var orderbyList = new List<string>();
            // A null condition defaults to ordering by Code. OrderByType.None adds no key, so no
            // ORDER BY is emitted.
            if ((beCondition != null ? beCondition.OrderBy : BEBankAccountCondition.OrderByType.Code) == BEBankAccountCondition.OrderByType.Code)
            {
                orderbyList.AddRange(new[]{ "Code" });
            }

            // ORDER BY句追加
            if (orderbyList.Count > 0)
            {
                // Ascending unless a condition is given with OrderByDirection false; a null
                // condition sorts ascending. CodeComparer reads the same flag as "ascending".
                bool isAsc = !(beCondition != null && !beCondition.OrderByDirection);
                var orderby = new StringBuilder();
                orderby.Append(" ORDER BY ");
                // GetOrderbyColumn receives byCache, so the column text can depend on whether the
                // query targets the local copy or the database.
                bool byCache = beCondition != null && beCondition.ByCache;
                orderby.Append(
                    string.Join(", ", orderbyList.ConvertAll<string>(s=> DatabaseFactory.GetOrderbyColumn(s, isAsc, byCache)).ToArray()));

                sb.Append(orderby.ToString());
            }

            // ロック用ヒント句取得(PostgrSQL用)
            if (withUpdlock)
            {
                sb.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed when the using block ends, even if CreateFromReader throws
            // partway through the rows.
            using (var reader = gateway.ExecuteReader(sb, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(CreateFromReader(reader));
                }
            }

            return ret;
        }

        /// <summary>
        /// Only called from the block-split path, where beCondition is known to be non-null. An
        /// OrderBy value other than None or Code throws, so a new sort type needs a case here as
        /// well as in SelectCore.
        /// </summary>
        private IComparer<BEBankAccount> GetComparer(BEBankAccountCondition beCondition, DatabaseCollationType collation)
        {
            switch (beCondition.OrderBy)
            {
                case BEBankAccountCondition.OrderByType.None:
                    return null;

                case BEBankAccountCondition.OrderByType.Code:
                {
                    return new CodeComparer(beCondition.OrderByDirection, collation);
                }

                default:
                    throw new TormetoBCException("BEBankAccountCondition.OrderByTypeに設定可能な値ではありません。");
            }
        }
        #endregion
        #region Select

        /// <summary>
        /// 法人口座一覧を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="collation"></param>
        /// <returns><paramref name="beCondition"/>で指定した条件に対する法人口座情報</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBankAccount> Select(BEBankAccountCondition beCondition, DatabaseCollationType collation)
        {
            // Convenience overload that never takes an update lock.
            return this.Select(beCondition, false, collation);
        }

        #endregion

        #region CreateFromReader

        /// <summary>
        /// IDataReaderから法人口座情報を作成します。
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>法人口座情報</returns>
        protected static BEBankAccount CreateFromReader(System.Data.IDataReader reader)
        {
            // Columns are read by position, not by name, so this order must match the column order
            // of gateway.SelectPhrase. There are 37 columns in all, from Id through UpdateTime;
            // inserting a column anywhere shifts every later index.
            var item = new BEBankAccount();
            int i = 0;
            item.Id = reader.GetInt32(i++);
            item.Code = TableGateway.FromDBString(reader, i++);
            item.Name = TableGateway.FromDBString(reader, i++);
            item.BankId = reader.GetInt32(i++);
            item.BankBranchId = reader.GetInt32(i++);
            item.ConsignmentNumber = TableGateway.FromDBString(reader, i++);
            item.ConsignmentName = TableGateway.FromDBString(reader, i++);
            item.ConsignmentKana = TableGateway.FromDBString(reader, i++);
            // AccountKind and Separator are stored as 16-bit integers and cast straight to their
            // enums, so a stored value outside the enum still produces an enum value.
            item.AccountKind = (AccountKind)reader.GetInt16(i++);
            item.AccountNumber = TableGateway.FromDBString(reader, i++);
            item.Separator = (BankSeparator)reader.GetInt16(i++);
            item.FeeRange1 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeRange2 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeRange3 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeRange4 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeRange5 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeRange6 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeCable1 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeCable2 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeCable3 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeCable4 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeCable5 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeCable6 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeCable7 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeCable8 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeCable9 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeMail1 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeMail2 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeMail3 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeMail4 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeMail5 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeMail6 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeMail7 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeMail8 = TableGateway.FromDBDecimal(reader, i++);
            item.FeeMail9 = TableGateway.FromDBDecimal(reader, i++);
            // Any nonzero stored value maps to true; for example 1 or 2 gives true, and 0 gives
            // false.
            item.FeeGroupMode = (TableGateway.FromDBShort(reader, i++) == 0 ? false : true);
            item.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            return item;
        }

        #endregion

        #region SelectCount

        /// <summary>
        /// 法人口座の個数取得処理を実行します。
        /// </summary>
        /// <param name="beCondition">検索対象データ</param>
        /// <returns><paramref name="beCondition"/>で指定した条件に対する法人口座の個数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEBankAccountCondition beCondition)
        {
            // Uses the same WHERE building and ByCache switch as SelectCore, so counts match the
            // filter the list query applies, without the IN splitting.
            var gateway = new BankAccountGateway();

            var sb = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sb);

            // キャッシュ指定時
            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }

            sb.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // The cast unboxes, so the scalar must come back as a boxed Int32 or it throws
            // InvalidCastException.
            return (int)gateway.ExecuteScalar(sb, whereQuery.Parameters);
        }
        #endregion

        #region Insert

        /// <summary>
        /// 法人口座情報を登録します。
        /// </summary>
        /// <param name="beInsert">登録用パラメータ情報</param>
        /// <returns>法人口座情報</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBankAccount Insert(BEBankAccount beInsert)
        {
            // Id and UpdateTime are assigned on the passed object itself, and that same object is
            // returned, so the caller's instance carries the new values.
            var gateway = new BankAccountGateway();
            gateway.SyncType = DataSyncType.Primary;

            // IDジェネレータDA生成
            beInsert.Id = new DAIdGenerator().New("BankAccount");
            beInsert.UpdateTime = DateTime.Now;

            // クエリ生成
            gateway.Insert(beInsert.Id, beInsert.Code, beInsert.Name, beInsert.BankId, beInsert.BankBranchId, TableGateway.ToDBString(beInsert.ConsignmentNumber), TableGateway.ToDBString(beInsert.ConsignmentName), TableGateway.ToDBString(beInsert.ConsignmentKana), (short)beInsert.AccountKind, beInsert.AccountNumber, (short)beInsert.Separator, beInsert.FeeRange1, beInsert.FeeRange2, beInsert.FeeRange3, beInsert.FeeRange4, beInsert.FeeRange5, beInsert.FeeRange6, beInsert.FeeCable1, beInsert.FeeCable2, beInsert.FeeCable3, beInsert.FeeCable4, beInsert.FeeCable5, beInsert.FeeCable6, beInsert.FeeCable7, beInsert.FeeCable8, beInsert.FeeCable9, beInsert.FeeMail1, beInsert.FeeMail2, beInsert.FeeMail3, beInsert.FeeMail4, beInsert.FeeMail5, beInsert.FeeMail6, beInsert.FeeMail7, beInsert.FeeMail8, beInsert.FeeMail9, (beInsert.FeeGroupMode ? (short)1 : (short)0), TableGateway.ToDBDateTime(beInsert.UpdateTime));

            return beInsert;
        }
        #endregion

        #region Delete

        /// <summary>
        /// 法人口座情報を削除します。
        /// </summary>
        /// <param name="beDelete">削除用パラメータ情報</param>
        /// <returns>削除行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEBankAccount beDelete)
        {
            // Deletes by Id only; other fields of beDelete are not used, and a null argument
            // throws before any query runs.
            int deletedCount;
            var gateway = new BankAccountGateway();
            gateway.SyncType = DataSyncType.Primary;

            // クエリ生成
            deletedCount = gateway.Delete(beDelete.Id);

            return deletedCount;
        }

        /// <summary>
        /// 法人口座情報を削除します。
        /// </summary>
        /// <param name="id">削除用パラメータ情報</param>
        /// <returns>削除行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            // Returns whatever row count the gateway reports for this Id.
            var gateway = new BankAccountGateway();
            gateway.SyncType = DataSyncType.Primary;

            // クエリ生成
            int deletedCount = gateway.Delete(id);
            return deletedCount;
        }
        #endregion

        #region Update

        /// <summary>
        /// 法人口座情報を更新します。
        /// </summary>
        /// <param name="beUpdate">更新用パラメータ情報</param>
        /// <param name="updatedCount">更新行数</param>
        /// <returns>法人口座情報</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBankAccount Update(BEBankAccount beUpdate, out int updatedCount)
        {
            // Every column, including Code, is written from beUpdate, keyed by Id. UpdateTime is
            // set to the current time on beUpdate before the call, whatever count comes back.
            var gateway = new BankAccountGateway();
            gateway.SyncType = DataSyncType.Primary;

            beUpdate.UpdateTime = DateTime.Now;
            // クエリ生成
            updatedCount = gateway.Update(beUpdate.Id, beUpdate.Code, beUpdate.Name, beUpdate.BankId, beUpdate.BankBranchId, TableGateway.ToDBString(beUpdate.ConsignmentNumber), TableGateway.ToDBString(beUpdate.ConsignmentName), TableGateway.ToDBString(beUpdate.ConsignmentKana), (short)beUpdate.AccountKind, beUpdate.AccountNumber, (short)beUpdate.Separator, beUpdate.FeeRange1, beUpdate.FeeRange2, beUpdate.FeeRange3, beUpdate.FeeRange4, beUpdate.FeeRange5, beUpdate.FeeRange6, beUpdate.FeeCable1, beUpdate.FeeCable2, beUpdate.FeeCable3, beUpdate.FeeCable4, beUpdate.FeeCable5, beUpdate.FeeCable6, beUpdate.FeeCable7, beUpdate.FeeCable8, beUpdate.FeeCable9, beUpdate.FeeMail1, beUpdate.FeeMail2, beUpdate.FeeMail3, beUpdate.FeeMail4, beUpdate.FeeMail5, beUpdate.FeeMail6, beUpdate.FeeMail7, beUpdate.FeeMail8, beUpdate.FeeMail9, (beUpdate.FeeGroupMode ? (short)1 : (short)0), TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }
        #endregion

        #region ChangeCode

        /// <summary>
        /// 法人口座情報のコードを変更します。
        /// </summary>
        /// <param name="beChangeCode">更新用パラメータ情報</param>
        /// <param name="updatedCount">更新行数</param>
        /// <returns>法人口座情報</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBankAccount ChangeCode(BEBankAccount beChangeCode, out int updatedCount)
        {
            // SQLのパラメータ用クラスの生成
            var sb = new StringBuilder();
            // Updates only Code and UpdateTime for one Id, writing the SQL by hand rather than
            // through the gateway's Update. The Code parameter is fixed-length 3, the same length
            // AppendString uses for Code in WHERE terms.
            beChangeCode.UpdateTime = DateTime.Now;
            var whereQuery = new WhereQueryBuilder(sb);
            sb.AppendFormat("UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime", "BankAccount");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", System.Data.DbType.StringFixedLength, 3, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", System.Data.DbType.DateTime, beChangeCode.UpdateTime));
            // Appended after the SET text, so the WHERE clause follows it in the same
            // StringBuilder, and the Id parameter joins the two added above.
            whereQuery.Append<int>("Id", beChangeCode.Id);

            // クエリ生成
            var gateway = new BankAccountGateway();
            gateway.SyncType = DataSyncType.Primary;
            // The parameter array from whereQuery holds @Code, @UpdateTime and the Id term
            // together, and all of them are passed to this single command.
            updatedCount = gateway.ExecuteCommand(sb, new List<System.Data.IDbDataParameter>(whereQuery.GetParameterArray()));

            return beChangeCode;
        }
        #endregion

        #region SyncCache

        /// <summary>
        /// 法人口座情報のキャッシュを同期します。
        /// </summary>
        /// <param name="subTableNames">同期するサブテーブルの名称の配列</param>
        /// <returns>同期件数</returns>
        [MethodException(ExceptionVerbType.SyncCache)]
        [ TransactionSupport(TransactionMode.Supported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            // Synchronizes the local store used by ByCache reads with the primary data for this
            // gateway's table plus any named sub-tables. It returns the count that Synchronize
            // reports.
            var reader = new LocalDatabase();
            var gateway = new BankAccountGateway();

            return reader.Synchronize(DataSyncType.Primary, gateway.TableName, subTableNames);
        }
        #endregion
        
        #region Comparer

        /// <summary>
        /// Orders accounts by Code through StringTool.Compare with a fixed collation, so the
        /// in-memory merge after block splitting follows the same key as the SQL ORDER BY.
        /// </summary>
        private class CodeComparer : IComparer<BEBankAccount>
        {
            private readonly  bool m_IsAsc;
            private readonly  DatabaseCollationType m_Collation;
        
            public CodeComparer(bool isAsc, DatabaseCollationType collation)
            {
                this.m_IsAsc = isAsc;
                this.m_Collation = collation;
            }
        
            public int Compare(BEBankAccount x, BEBankAccount y)
            {
                var ret = StringTool.Compare(x.Code, y.Code, m_Collation);
        
                if (!m_IsAsc)
                {
                    // Descending order is made by negating the ascending result, so equal codes
                    // still compare as 0.
                    return -1 * ret;
                }
        
                return ret;
            }
        }
        #endregion
    }
    #endregion
    }
