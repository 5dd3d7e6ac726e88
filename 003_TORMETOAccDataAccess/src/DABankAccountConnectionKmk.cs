/*
 * Reads and writes rows of the bank-account connection table, where each row ties one
 * BankAccountId to Kmk, Hojo and Sho id columns for four slots (BankAccount, Commission,
 * CommissionPaid, MiscellaneousIncome) plus a CommissionPaidType. Select splits a long
 * BankAccountId list into blocks, runs SelectCore once per block to build parameterized SQL
 * through the gateway, then merges and re-sorts the results. Single-row Insert, Update and Delete
 * go through BankAccountConnectionKmkGateway with master sync, while BatchInsert uses
 * BatchInsertCommand and then writes a local sync log. The remaining methods build raw SQL from
 * four column-name arrays filled in the constructor, to find, clear or count references to given
 * ids. The slot order in those arrays lets the query builders pair matching Kmk, Hojo and Sho
 * columns by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 法人口座接続科目テーブルのデータアクセス処理を提供します。
    /// </summary>
    [
        ExceptionContext(DABankAccountConnectionKmk.Info, DABankAccountConnectionKmk.ErrCode, ServerLayerType.DataAccess),
        LoggingContext,
        SessionContext(SessionMode.FullAuto),
    ]
    internal class DABankAccountConnectionKmk : ContextBoundObject
    {
        /// <summary>
        /// Column names shared by the WHERE and ORDER BY builders, the raw reference queries and
        /// the BatchInsert column list, so a renamed column only needs to change here.
        /// </summary>
        private static class ColumnName
        {
            internal const string Id = "Id";
            internal const string BankAccountId = "BankAccountId";
            internal const string BankAccountKmkId = "BankAccountKmkId";
            internal const string CommissionKmkId = "CommissionKmkId";
            internal const string CommissionPaidKmkId = "CommissionPaidKmkId";
            internal const string MiscellaneousIncomeKmkId = "MiscellaneousIncomeKmkId";
            internal const string BankAccountHojoId = "BankAccountHojoId";
            internal const string CommissionHojoId = "CommissionHojoId";
            internal const string CommissionPaidHojoId = "CommissionPaidHojoId";
            internal const string MiscellaneousIncomeHojoId = "MiscellaneousIncomeHojoId";
            internal const string CommissionShoId = "CommissionShoId";
            internal const string CommissionPaidShoId = "CommissionPaidShoId";
            internal const string MiscellaneousIncomeShoId = "MiscellaneousIncomeShoId";
            internal const string CommissionPaidType = "CommissionPaidType";
        }

        private const string ParameterNameId = "@Id";
        private const int MaxCount = 10; // 一括登録の時にまとめて処理する件数
        private const int ConnectionItemMaxCount = 4; // DB上の接続科目カラム数

        /// <summary>
        /// Kmk column for each of the four slots, in the order BankAccount, Commission,
        /// CommissionPaid, MiscellaneousIncome; the Hojo and Sho arrays keep the same slot order,
        /// so index i names the same slot in all of them.
        /// </summary>
        private string[] m_KmkColumnNameArray;
        private string[] m_HojoColumnNameArray;
        /// <summary>
        /// Slot-ordered like the others, with an empty entry at index 0; every reader of this array
        /// and of the Sho array uses only indices 1 to 3.
        /// </summary>
        private string[] m_CyuColumnNameArray;
        private string[] m_ShoColumnNameArray;

        /// <summary>情報</summary>
        internal const string Info = "法人口座関連科目";
        /// <summary>エラーコード</summary>
        internal const string ErrCode = "DABCK";


        /// <summary>
        /// <see cref="DABankAccountConnectionKmk"/>の新しいインスタンスを初期化します。
        /// </summary>
        public DABankAccountConnectionKmk()
        {
            // Index 0 is the BankAccount slot, which is the only slot without a Sho column;
            // CreateKmkUpdateQuery relies on this and clears just Kmk and Hojo for it.
            m_KmkColumnNameArray = new string[]
            {
                ColumnName.BankAccountKmkId, ColumnName.CommissionKmkId,
                ColumnName.CommissionPaidKmkId, ColumnName.MiscellaneousIncomeKmkId
            };

            m_HojoColumnNameArray = new string[]
            {
                ColumnName.BankAccountHojoId, ColumnName.CommissionHojoId,
                ColumnName.CommissionPaidHojoId, ColumnName.MiscellaneousIncomeHojoId
            };

            // Indices 1 to 3 hold the same Hojo column names as m_HojoColumnNameArray, so the Cyu
            // queries read and clear those columns.
            m_CyuColumnNameArray = new string[]
            {
                string.Empty, ColumnName.CommissionHojoId,
                ColumnName.CommissionPaidHojoId, ColumnName.MiscellaneousIncomeHojoId
            };

            // The empty first entry keeps Sho columns at the same indices as their Kmk and Hojo
            // partners in the other arrays.
            m_ShoColumnNameArray = new string[]
            {
                string.Empty, ColumnName.CommissionShoId,
                ColumnName.CommissionPaidShoId, ColumnName.MiscellaneousIncomeShoId
            };
        }

        /// <summary>
        /// <paramref name="whereQuery"/> に <paramref name="beCondition"/> の条件で WHERE 句テンプレートを追加します。<paramref name="beCondition"/> が <c>null</c> の場合は処理を行いません。
        /// </summary>
        /// <param name="whereQuery">WHERE 句テンプレートを追加する対象のビルダ。</param>
        /// <param name="beCondition">条件値を格納した条件 BE。</param>
        protected static void AppendWherePhrase
                (WhereQueryBuilder whereQuery, BEBankAccountConnectionKmkCondition beCondition)
        {
            // A null condition adds nothing, so the caller's SELECT runs with no WHERE clause and
            // returns every row.
            if (beCondition == null)
            {
                return;
            }

            // Only the Id and BankAccountId filters are applied; WhereQueryBuilderHelper gets the
            // operator, the single value and the collection and decides which of them to use.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, ColumnName.Id
                , beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.BankAccountIdOperator, ColumnName.BankAccountId
                , beCondition.BankAccountId, beCondition.BankAccountIdCollection);
        }

        /// <summary>
        /// <paramref name="beCondition"/> に指定された条件に一致する法人口座接続科目 BE を取得します。<paramref name="withUpdlock"/>を<c>true</c>に指定すると、DBアクセスの排他制御で更新ロックを行います。
        /// </summary>
        /// <param name="beCondition">SELECT の WHERE 句要素となる条件情報。</param>
        /// <param name="withUpdlock">更新ロックなら <c>true</c>、それ以外は <c>false</c>。</param>
        /// <returns><paramref name="beCondition"/> の条件を満たす BE のコレクション。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEBankAccountConnectionKmk> Select(BEBankAccountConnectionKmkCondition beCondition, bool withUpdlock)
        {
            // Block splitting only applies when there is a non-empty BankAccountId list with Equal
            // or NotEqual; every other case, including a null condition, becomes one SelectCore
            // call.
            if ((beCondition == null) || (beCondition.BankAccountIdCollection == null) || (beCondition.BankAccountIdCollection.Count == 0) ||
                (beCondition.BankAccountIdOperator != WhereQueryOperator.Equal && beCondition.BankAccountIdOperator != WhereQueryOperator.NotEqual))
            {
                // This path returns SelectCore's own ORDER BY result and skips the comparer sort
                // below.
                return this.SelectCore(beCondition, withUpdlock);
            }

            // Accumulates the rows from every block before the final sort.
            List<BEBankAccountConnectionKmk> list = new List<BEBankAccountConnectionKmk>();

            // The clone carries every other filter of the condition and receives each block's ids,
            // while the id list of beCondition is only read, through GetRange.
            BEBankAccountConnectionKmkCondition conditionTemp = beCondition.Clone();
            // Largest number of ids placed in one IN list, looked up per table and per cache
            // setting.
            int range = BlockCountDef.GetUseInParamBlockMaxCount(beCondition.ByCache, "BankAccountConnectionKmk");

            int loopCount = 0;
            // Example: 5 ids with range 2 give blocks at loopCount 0, 2 and 4, taking 2, 2 and 1
            // ids.
            int idCount = beCondition.BankAccountIdCollection.Count;

            while (loopCount < idCount)
            {
                List<int> ids;

                // Unless the block ends before the last id, the final block takes only what
                // remains (idCount - loopCount), so GetRange never reads past the end.
                if (loopCount + range < idCount)
                {
                    ids = beCondition.BankAccountIdCollection.GetRange(loopCount, range);
                }
                else
                {
                    ids = beCondition.BankAccountIdCollection.GetRange(loopCount, idCount - loopCount);
                }

                // The previous block's ids are replaced, not added to, so each SelectCore call
                // sees only its own block.
                conditionTemp.BankAccountIdCollection.Clear();
                conditionTemp.BankAccountIdCollection.AddRange(ids);

                List<BEBankAccountConnectionKmk> blockList = this.SelectCore(conditionTemp, withUpdlock);
                // The first block (loopCount 0) always goes to the else branch and seeds the list,
                // so the intersection below has something to narrow.
                if (beCondition.BankAccountIdOperator == WhereQueryOperator.NotEqual && loopCount > 0)
                {
                    // NotEqual keeps only the rows that every block returned.
                    HashSet<int> blockIds = new HashSet<int>(blockList.Select(be => be.Id));
                    // Rows are matched by Id, so a row survives only if every block returned the
                    // same Id.
                    list.RemoveAll(be => !blockIds.Contains(be.Id));
                }
                else
                {
                    // For Equal each block returns rows for its own ids only, so appending the
                    // blocks gives the union.
                    list.AddRange(blockList);
                }

                // Can step past idCount on the last block (4 + 2 = 6 > 5 in the example), which
                // ends the loop.
                loopCount += range;
            }

            // BEの返却順制御
            IComparer<BEBankAccountConnectionKmk> comparer = this.GetComparer(beCondition);
            // Each block came back sorted on its own, so after concatenation only this sort orders
            // the whole list; OrderBy None leaves the block order as returned.
            if (comparer != null)
            {
                // List.Sort is not stable, so rows with equal BankAccountId may come back in any
                // order.
                list.Sort(comparer);
            }

            return list;
        }

        /// <summary>
        /// Builds and runs one SELECT: gateway SelectPhrase, an optional lock hint, the WHERE
        /// clause, ORDER BY, then a second lock hint, and reads each row with CreateFromReader.
        /// </summary>
        private List<BEBankAccountConnectionKmk> SelectCore(BEBankAccountConnectionKmkCondition beCondition, bool withUpdlock)
        {
            List<BEBankAccountConnectionKmk> list = new List<BEBankAccountConnectionKmk>();

            // DBアクセスオブジェクト生成
            BankAccountConnectionKmkGateway gateway = new BankAccountConnectionKmkGateway();
            // queryWhere writes into the same builder, so the WHERE text lands right after
            // whatever is already in queryBuilder when AppendWherePhrase runs.
            StringBuilder queryBuilder = new StringBuilder();
            WhereQueryBuilder queryWhere = new WhereQueryBuilder(queryBuilder);

            //ローカルDBを参照するかどうか
            if ((beCondition != null) && (beCondition.ByCache))
            {
                // With ByCache the gateway reads from the local database, and the same flag is
                // passed to GetOrderbyColumn below.
                gateway.DatabaseReader = new LocalDatabase();
            }

            // SELECT 句追加
            queryBuilder.Append(gateway.SelectPhrase);

            // 更新ロック
            if (withUpdlock)
            {
                // This hint goes right after the SELECT phrase and before WHERE; the PostgreSQL
                // hint further down goes at the end of the statement, so moving either call
                // changes the SQL produced.
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE 句追加
            if (beCondition != null)
            {
                // Must run after the SELECT phrase and lock hint, because the builder appends in
                // order.
                AppendWherePhrase(queryWhere, beCondition);
            }

            // ソート順
            List<string> orderbyParamList = new List<string>();
            // A null condition is treated as OrderBy BankAccountId, ascending by the check below.
            switch (beCondition == null ? BEBankAccountConnectionKmkCondition.OrderByType.BankAccountId : beCondition.OrderBy)
            {
                // Only BankAccountId adds a column; OrderBy None matches no case, leaves the list
                // empty and so adds no ORDER BY.
                case BEBankAccountConnectionKmkCondition.OrderByType.BankAccountId:
                    orderbyParamList.AddRange(new string[] { ColumnName.BankAccountId });
                    break;
            }

            if (orderbyParamList.Count > 0)
            {
                // OrderByDirection true means ascending; a null condition also gives ascending.
                bool asc = (beCondition == null || beCondition.OrderByDirection == true) ? true : false;
                bool byCache = (beCondition != null && beCondition.ByCache == true) ? true : false;

                StringBuilder orderbyStr = new StringBuilder();
                orderbyStr.Append(" ORDER BY ");
                // Each column name is run through GetOrderbyColumn with the direction and cache
                // flag, then joined with ", ".
                orderbyStr.Append(string.Join(", ",
                    orderbyParamList.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc, byCache)).ToArray()));

                queryBuilder.Append(orderbyStr.ToString());
            }
            if (withUpdlock)
            {
                // Added after ORDER BY so the clause ends the statement.
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Parameters collected by queryWhere while the WHERE clause was built are bound here.
            using (IDataReader reader = gateway.ExecuteReader(queryBuilder, queryWhere.Parameters))
            {
                while (reader.Read())
                {
                    // CreateFromReader reads by ordinal, so it depends on the column order of
                    // gateway.SelectPhrase.
                    list.Add(CreateFromReader(reader));
                }
            }

            return list;
        }

        /// <summary>
        /// Only called from Select after beCondition has been checked for null, so it reads OrderBy
        /// directly.
        /// </summary>
        private IComparer<BEBankAccountConnectionKmk> GetComparer(BEBankAccountConnectionKmkCondition beCondition)
        {
            switch (beCondition.OrderBy)
            {
                case BEBankAccountConnectionKmkCondition.OrderByType.None:
                    return null;

                case BEBankAccountConnectionKmkCondition.OrderByType.BankAccountId:
                    return new BankAccountIdComparer(beCondition.OrderByDirection);

                default:
                    // Any OrderBy value other than None or BankAccountId ends the whole Select
                    // with an exception after the database reads have already run.
                    throw new TormetoBCException("BEBankAccountConnectionKmkCondition.OrderByTypeに設定可能な値ではありません。");
            }
        }

        /// <summary>
        /// <paramref name="beCondition"/> に指定された条件に一致する法人口座接続科目 BE の件数を取得します。
        /// </summary>
        /// <param name="beCondition">条件値を格納した法人口座接続科目 BE 。</param>
        /// <returns>法人口座接続科目 BE の件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectCount(BEBankAccountConnectionKmkCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }



        /// <summary>
        /// 引数で指定した主キーに該当する法人口座接続科目 BE を削除します。
        /// </summary>
        /// <param name="id">ID。</param>
        /// <returns>更新件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 法人口座接続科目 BE を一括更新(INSERT)を行います。
        /// </summary>
        /// <param name="beInsertList">BE のリスト。</param>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEBankAccountConnectionKmk> BatchInsert(List<BEBankAccountConnectionKmk> beInsertList)
        {
            // Null or empty input returns a new empty list instead of the argument and touches
            // neither the database nor the sync log.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEBankAccountConnectionKmk>();
            }

            // One entry per column, in table order, each with its DbType and the lambda that reads
            // the value from a BE; nullable ids go through ToDBInt, and CommissionPaidType is sent
            // as a short to match DbType.Int16.
            List<BatchCommandData<BEBankAccountConnectionKmk>> batchDataList = new List<BatchCommandData<BEBankAccountConnectionKmk>>()
            {
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.Id, DbType.Int32, null, beInsert => beInsert.Id),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.BankAccountId, DbType.Int32, null, beInsert => beInsert.BankAccountId),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.BankAccountKmkId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.BankAccountKmkId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.CommissionKmkId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.CommissionKmkId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.CommissionPaidKmkId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.CommissionPaidKmkId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.MiscellaneousIncomeKmkId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.MiscellaneousIncomeKmkId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.BankAccountHojoId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.BankAccountHojoId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.CommissionHojoId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.CommissionHojoId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.CommissionPaidHojoId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.CommissionPaidHojoId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.MiscellaneousIncomeHojoId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.MiscellaneousIncomeHojoId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.CommissionShoId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.CommissionShoId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.CommissionPaidShoId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.CommissionPaidShoId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.MiscellaneousIncomeShoId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.MiscellaneousIncomeShoId)),
                new BatchCommandData<BEBankAccountConnectionKmk>(ColumnName.CommissionPaidType, DbType.Int16, null, beInsert => (short)beInsert.CommissionPaidType),
            };

            int count = beInsertList.Count;
            // Reserves count ids in one call and gets the first one; the command is given this
            // start value together with SetAllNewId.
            int beginNewId = new DAIdGenerator().New(BankAccountConnectionKmk.TableName, count);

            // The criteria lambda produces an "Id = n" string per row; these build up in
            // command.Criterias and become the filter for the sync log.
            BatchInsertCommand<BEBankAccountConnectionKmk> command = new BatchInsertCommand<BEBankAccountConnectionKmk>(
                    BankAccountConnectionKmk.TableName, MaxCount, batchDataList,
                    bankAccountConnectionKmk => string.Format("{0} = {1}", ColumnName.Id, bankAccountConnectionKmk.Id), beginNewId)
            {
                SetAllNewId = true
            };

            // The sync log is written only if at least one row was inserted.
            if (command.Execute(beInsertList) > 0)
            {
                LocalDatabase lDb = new LocalDatabase();
                lDb.WriteSyncLog(BankAccountConnectionKmk.TableName, SyncCommandType.Insert, command.Criterias);
            }

            // Returns the caller's list itself, not a copy.
            return beInsertList;
        }

        /// <summary>
        /// 科目、補助、中分類、小分類を参照している法人口座IDを取得します。
        /// </summary>
        /// <returns>指定したIDを参照している法人口座IDのリスト</returns>
        /// <remarks>
        /// 引数(isKmk)で対象を科目か科目以外かを選択できます。
        /// </remarks>		
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public List<int> SelectRefMasterBankAccountConnectionKmk(List<int> idList, EntryItemType isKmk)
        {
            // Comma-separated parameter names for the current batch's IN list, built by
            // SetInParameter.
            StringBuilder inParameter = new StringBuilder();

            List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();
            List<int> refBankAccountIdList = new List<int>();

            StringBuilder queryBase = new StringBuilder();
            queryBase.AppendFormat("SELECT BankAccountId FROM {0}",
                                    BankAccountConnectionKmk.TableName);

            // Template placeholders: {0} to {3} (or {0} to {2}) are column names and the last one
            // is the IN list, so Kmk and Hojo search four columns while Cyu and Sho search three.
            string[] columnNameArray = this.m_KmkColumnNameArray;
            switch (isKmk)
            {
                case EntryItemType.Kmk:
                    queryBase.Append(" WHERE {0} IN({4}) OR {1} IN({4}) OR {2} IN({4}) OR {3} IN({4});");
                    columnNameArray = this.m_KmkColumnNameArray;
                    break;

                case EntryItemType.Hojo:
                    queryBase.Append(" WHERE {0} IN({4}) OR {1} IN({4}) OR {2} IN({4}) OR {3} IN({4});");
                    columnNameArray = this.m_HojoColumnNameArray;
                    break;

                case EntryItemType.Cyu:
                    queryBase.Append(" WHERE {0} IN({3}) OR {1} IN({3}) OR {2} IN({3});");
                    columnNameArray = this.m_CyuColumnNameArray;
                    break;

                case EntryItemType.Sho:
                    queryBase.Append(" WHERE {0} IN({3}) OR {1} IN({3}) OR {2} IN({3});");
                    columnNameArray = this.m_ShoColumnNameArray;
                    break;
            }

            string queryString = queryBase.ToString();

            // An empty idList skips the loop and returns an empty list without querying.
            for (Int32 i = 0; i < idList.Count; i++)
            {
                // The suffix is the overall position, so a second batch starts at @Id2001 and
                // names never repeat across calls.
                string paramName = string.Format("{0}{1}", ParameterNameId, i + 1);
                this.SetInParameter(inParameter, paramName);
                cmdParameterList.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, idList[i]));


                // Sends the query once 2000 parameters have gathered or when the last id has been
                // added, so 4500 ids run as batches of 2000, 2000 and 500.
                if (cmdParameterList.Count >= 2000 || (i == idList.Count - 1 && cmdParameterList.Count > 0))
                {
                    StringBuilder selectQuery = new StringBuilder();
                    switch (isKmk)
                    {
                        case EntryItemType.Kmk:
                            // Kmk and Hojo fill {0} to {3} with all four slot columns; the
                            // StringBuilder given as the last argument is formatted with its
                            // ToString text.
                            selectQuery.AppendFormat(queryString, columnNameArray[0], columnNameArray[1], columnNameArray[2], columnNameArray[3], inParameter);
                            break;

                        case EntryItemType.Hojo:
                            selectQuery.AppendFormat(queryString, columnNameArray[0], columnNameArray[1], columnNameArray[2], columnNameArray[3], inParameter);
                            break;

                        case EntryItemType.Cyu:
                            // Cyu and Sho pass indices 1 to 3 because index 0 of their arrays is
                            // empty.
                            selectQuery.AppendFormat(queryString, columnNameArray[1], columnNameArray[2], columnNameArray[3], inParameter);
                            break;

                        case EntryItemType.Sho:
                            selectQuery.AppendFormat(queryString, columnNameArray[1], columnNameArray[2], columnNameArray[3], inParameter);
                            break;
                    }

                    // A single bank account can match several columns or batches, which is why the
                    // result is made distinct at the end.
                    refBankAccountIdList.AddRange(this.ExecuteSelectQuery(selectQuery.ToString(), cmdParameterList));

                    // Fresh builder and parameter list for the next batch, so each query binds
                    // only its own parameters.
                    inParameter = new StringBuilder();
                    cmdParameterList = new List<IDbDataParameter>();
                }
            }

            return refBankAccountIdList.Distinct().ToList();
        }

        /// <summary>
        /// 科目、補助、中分類、小分類の参照をクリアします。
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public void UpdateRefMasterBankAccountConnectionKmk(List<int> idList, EntryItemType isKmk)
        {
            // Clears the given ids from the reference columns of the chosen kind, batching the ids
            // exactly as SelectRefMasterBankAccountConnectionKmk does.
            StringBuilder inParameter = new StringBuilder();
            List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();

            StringBuilder queryBase = new StringBuilder();
            // For Kmk the template stays just "UPDATE table SET", because CreateKmkUpdateQuery
            // adds its own column and WHERE text.
            queryBase.AppendFormat("UPDATE {0} SET",BankAccountConnectionKmk.TableName );

            switch (isKmk)
            {
                case EntryItemType.Cyu:
                    // Two columns are cleared and the WHERE tests the first: for Cyu this is the
                    // Cyu column and its Sho partner.
                    queryBase.Append(" {0} = NULL, {1} = NULL WHERE {0} IN({2});");
                    break;

                case EntryItemType.Hojo:
                case EntryItemType.Sho:
                    // One column is cleared where it holds one of the listed ids; the same
                    // template serves each Hojo or Sho column in turn.
                    queryBase.Append(" {0} = NULL WHERE {0} IN({1});");
                    break;
            }

            string queryString = queryBase.ToString();

            for (Int32 i = 0; i < idList.Count; i++)
            {
                string paramName = string.Format("{0}{1}", ParameterNameId, i + 1);
                this.SetInParameter(inParameter, paramName);
                cmdParameterList.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, idList[i]));

                // Same flush rule as in the SELECT version: at 2000 parameters or on the last id.
                if ((cmdParameterList.Count >= 2000) || (i == idList.Count - 1 && cmdParameterList.Count > 0))
                {
                    string updateQuery = string.Empty;
                    switch (isKmk)
                    {
                        case EntryItemType.Kmk:
                            // Each Create*UpdateQuery returns several statements ended by
                            // semicolons that use the same IN list, so one ExecuteCommand runs
                            // them all with one parameter set.
                            updateQuery = this.CreateKmkUpdateQuery(queryString, inParameter.ToString());
                            break;

                        case EntryItemType.Hojo:
                            updateQuery = this.CreateHojoUpdateQuery(queryString, inParameter.ToString());
                            break;

                        case EntryItemType.Cyu:
                            updateQuery = this.CreateCyuUpdateQuery(queryString, inParameter.ToString());
                            break;

                        case EntryItemType.Sho:
                            updateQuery = this.CreateShoUpdateQuery(queryString, inParameter.ToString());
                            break;
                    }

                    // Runs one command per batch; rows are changed in place and no sync log is
                    // written here.
                    Database db = new Database();
                    db.ExecuteCommand(updateQuery, cmdParameterList.ToArray());

                    inParameter = new StringBuilder();
                    cmdParameterList = new List<IDbDataParameter>();
                }
            }
        }

        /// <summary>
        /// 科目が設定されていない行を削除します。
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public void DeleteNotRefKmkBankAccountConnectionKmk()
        {
            // Deletes rows where all four Kmk columns are null and CommissionPaidType is 0; the
            // Kmk case of UpdateRefMasterBankAccountConnectionKmk can leave rows with all four Kmk
            // columns null.
            StringBuilder deleteQuery = new StringBuilder();
            deleteQuery.AppendFormat("DELETE FROM {0}", BankAccountConnectionKmk.TableName);
            deleteQuery.AppendFormat(" WHERE {0} IS NULL AND {1} IS NULL AND {2} IS NULL AND {3} IS NULL AND {4} = 0 ",
                    ColumnName.BankAccountKmkId, ColumnName.CommissionKmkId,
                    ColumnName.CommissionPaidKmkId, ColumnName.MiscellaneousIncomeKmkId, ColumnName.CommissionPaidType);

            Database db = new Database();
            db.ExecuteCommand(deleteQuery.ToString());
        }

        /// <summary>
		/// 一括更新(UPDATE)を行うためのログを出力します。
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupportAttribute(TransactionMode.Supported)]
		public virtual void WriteSyncLog_ModifyEntry()
		{
			LocalDatabase lDb = new LocalDatabase();
			// The "Id > 0" criterion covers every row with a positive Id, so all such rows are
			// logged as updated.
			lDb.WriteSyncLog(BankAccountConnectionKmk.TableName, SyncCommandType.Update, "Id > 0");
		}

		/// <summary>
		/// 科目Idが接続科目に設定されているか否かを判定します。
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Supported)]
		public virtual bool RefersKmk(int kmkId)
		{
			bool result = false;

			// An id of 0 returns false without any query; each of the four Refers methods has the
			// same guard.
			if (kmkId == 0)
			{ 
                return result; 
            }

			List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();
			// A single parameter named @Id, which ExecuteSelectCountQuery puts into every IN
			// clause of the query.
			cmdParameterList.Add(DatabaseFactory.CreateParameter(ParameterNameId, DbType.Int32, kmkId));

			// Kmk ids are checked against all four Kmk slot columns, so any use in any slot
			// counts.
			if (this.GetReferenceCount(cmdParameterList, this.m_KmkColumnNameArray, true) > 0)
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// 補助Idが接続科目に設定されているか否かを判定します。
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Supported)]
		public virtual bool RefersHojo(int hojoId)
		{
			bool result = false;
			
			if (hojoId == 0)
			{ 
                return result; 
            }

			List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();
			cmdParameterList.Add(DatabaseFactory.CreateParameter(ParameterNameId, DbType.Int32, hojoId));

			// Hojo ids are checked against all four Hojo columns.
			if (this.GetReferenceCount(cmdParameterList, this.m_HojoColumnNameArray, true) > 0)
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// 中分類Idが接続科目に設定されているか否かを判定します。
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Supported)]
		public virtual bool RefersCyu(int cyuId)
		{
			bool result = false;

			if (cyuId == 0)
			{ 
                return result; 
            }

			List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();
			cmdParameterList.Add(DatabaseFactory.CreateParameter(ParameterNameId, DbType.Int32, cyuId));

			// false selects the three-column template, matching the empty index 0 of
			// m_CyuColumnNameArray.
			if (this.GetReferenceCount(cmdParameterList, this.m_CyuColumnNameArray, false) > 0)
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// 小分類Idが接続科目に設定されているか否かを判定します。
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Supported)]
		public virtual bool RefersSho(int shoId)
		{
			bool result = false;

			if (shoId == 0)
			{ 
                return result; 
            }

			List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();
			cmdParameterList.Add(DatabaseFactory.CreateParameter(ParameterNameId, DbType.Int32, shoId));

			// Checks the three Sho columns at indices 1 to 3.
			if (this.GetReferenceCount(cmdParameterList, this.m_ShoColumnNameArray, false) > 0)
			{
				result = true;
			}

			return result;
		}

		private void SetInParameter(StringBuilder inParameter, string parameterName)
		{
			if (inParameter.Length > 0)
			{
				inParameter.Append(", ");
			}
			inParameter.Append(parameterName);
		}

		/// <summary>
		/// Builds one statement per slot: where the slot's Kmk column is in the list, that Kmk
		/// column and its Hojo column are cleared, and for slots 1 to 3 the Sho column too.
		/// </summary>
		private string CreateKmkUpdateQuery(string queryBase, string inParameter)
		{
			StringBuilder updateQuery = new StringBuilder();

			// Slot 0 has no Sho column, so it gets the two-column statement.
			string baseQuery = queryBase + " {0} = NULL, {1} = NULL WHERE {0} IN({2});";
			string kmkQuery = queryBase + " {0} = NULL, {1} = NULL, {2} = NULL WHERE {0} IN({3});";

			// Example for slot 0: UPDATE table SET BankAccountKmkId = NULL, BankAccountHojoId =
			// NULL WHERE BankAccountKmkId IN(@Id1, @Id2);
			updateQuery.AppendFormat(baseQuery, this.m_KmkColumnNameArray[0], this.m_HojoColumnNameArray[0], inParameter);
			updateQuery.AppendFormat(kmkQuery, this.m_KmkColumnNameArray[1], this.m_HojoColumnNameArray[1], this.m_ShoColumnNameArray[1], inParameter);
			updateQuery.AppendFormat(kmkQuery, this.m_KmkColumnNameArray[2], this.m_HojoColumnNameArray[2], this.m_ShoColumnNameArray[2], inParameter);
			updateQuery.AppendFormat(kmkQuery, this.m_KmkColumnNameArray[3], this.m_HojoColumnNameArray[3], this.m_ShoColumnNameArray[3], inParameter);

			return updateQuery.ToString();
		}

		/// <summary>
		/// queryBase already holds the one-column template, so each call gives a statement such as
		/// SET BankAccountHojoId = NULL WHERE BankAccountHojoId IN(...) for one of the four slots.
		/// </summary>
		private string CreateHojoUpdateQuery(string queryBase, string inParameter)
		{
			StringBuilder updateQuery = new StringBuilder();
			updateQuery.AppendFormat(queryBase, this.m_HojoColumnNameArray[0], inParameter);
			updateQuery.AppendFormat(queryBase, this.m_HojoColumnNameArray[1], inParameter);
			updateQuery.AppendFormat(queryBase, this.m_HojoColumnNameArray[2], inParameter);
			updateQuery.AppendFormat(queryBase, this.m_HojoColumnNameArray[3], inParameter);
			return updateQuery.ToString();
		}

		/// <summary>
		/// Uses the two-column template from UpdateRefMasterBankAccountConnectionKmk, clearing each
		/// Cyu column and the Sho column of the same slot where the Cyu column is in the list.
		/// </summary>
		private string CreateCyuUpdateQuery(string queryBase, string inParameter)
		{
			StringBuilder updateQuery = new StringBuilder();

			updateQuery.AppendFormat(queryBase, this.m_CyuColumnNameArray[1], this.m_ShoColumnNameArray[1], inParameter);
			updateQuery.AppendFormat(queryBase, this.m_CyuColumnNameArray[2], this.m_ShoColumnNameArray[2], inParameter);
			updateQuery.AppendFormat(queryBase, this.m_CyuColumnNameArray[3], this.m_ShoColumnNameArray[3], inParameter);

			return updateQuery.ToString();
		}

		/// <summary>
		/// Only slots 1 to 3 have Sho columns, so three statements are produced.
		/// </summary>
		private string CreateShoUpdateQuery(string queryBase, string inParameter)
		{
			StringBuilder updateQuery = new StringBuilder();

			updateQuery.AppendFormat(queryBase, this.m_ShoColumnNameArray[1], inParameter);
			updateQuery.AppendFormat(queryBase, this.m_ShoColumnNameArray[2], inParameter);
			updateQuery.AppendFormat(queryBase, this.m_ShoColumnNameArray[3], inParameter);

			return updateQuery.ToString();
		}

        /// <summary>
        /// Picks the four-column or three-column template; isKmk must match the layout of
        /// columnNameArray or the placeholders and arguments will not line up.
        /// </summary>
        private int GetReferenceCount(List<IDbDataParameter> cmdParameterList, string[] columnNameArray, bool isKmk)
        {
            StringBuilder queryBase = new StringBuilder();
            queryBase.AppendFormat("SELECT COUNT(*) FROM {0}", BankAccountConnectionKmk.TableName);

            if (isKmk)
            {
                queryBase.Append(" WHERE {0} IN({4}) OR {1} IN({4}) OR {2} IN({4}) OR {3} IN({4});");
            }
            else
            {
                queryBase.Append(" WHERE {0} IN({3}) OR {1} IN({3}) OR {2} IN({3});");
            }

            // The template still has placeholders at this point; ExecuteSelectCountQuery fills
            // them.
            return this.ExecuteSelectCountQuery(queryBase.ToString(), cmdParameterList, columnNameArray, isKmk);
        }

        /// <summary>
        /// Returns the first column of each row as an int; FromDBInt handles how null values are
        /// read.
        /// </summary>
        private List<int> ExecuteSelectQuery(string queryString, List<IDbDataParameter> cmdParameter)
        {
            List<int> idList = new List<int>();

            Database db = new Database();
            // All parameters of the batch are bound; the query text must name each one in its IN
            // list.
            using (IDataReader reader = db.ExecuteReader(queryString, cmdParameter.ToArray(), System.Data.CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return idList;
        }

        private int ExecuteSelectCountQuery(string queryBase, List<IDbDataParameter> cmdParameter, string[] columnNameArray, bool isKmk)
        {
            // With no template there is nothing to run, so the count is 0.
            if (string.IsNullOrEmpty(queryBase))
            {
                return 0;
            }

            StringBuilder query = new StringBuilder();

            if (isKmk)
            {
                query.AppendFormat(queryBase, columnNameArray[0], columnNameArray[1], columnNameArray[2], columnNameArray[3], ParameterNameId);
            }
            else
            {
                query.AppendFormat(queryBase, columnNameArray[1], columnNameArray[2], columnNameArray[3], ParameterNameId);
            }

            string queryString = query.ToString();

            Database db = new Database();
            object count = db.ExecuteScalar(queryString, cmdParameter.ToArray());
            // Unboxing cast: this only works when the scalar comes back as a 32-bit int.
            return (int)count;
        }

        /// <summary>
        /// データリーダーの現在行から法人口座接続科目 BE を生成します。
        /// </summary>
        /// <param name="reader">データリーダー。</param>
        /// <returns>生成した BE。</returns>
        protected static BEBankAccountConnectionKmk CreateFromReader(IDataReader reader)
        {
            // Columns are read by position, from Id at 0 to CommissionPaidType at 13, matching the
            // gateway's SELECT phrase order.
            BEBankAccountConnectionKmk be = new BEBankAccountConnectionKmk();
            int index = 0;

            // Id and BankAccountId are read directly with GetInt32, while the id columns after
            // them go through FromDBInt because they can be null (the UPDATE methods set them to
            // NULL).
            be.Id = reader.GetInt32(index++);
            be.BankAccountId = reader.GetInt32(index++);
            be.BankAccountKmkId = TableGateway.FromDBInt(reader, index++);
            be.CommissionKmkId = TableGateway.FromDBInt(reader, index++);
            be.CommissionPaidKmkId = TableGateway.FromDBInt(reader, index++);
            be.MiscellaneousIncomeKmkId = TableGateway.FromDBInt(reader, index++);
            be.BankAccountHojoId = TableGateway.FromDBInt(reader, index++);
            be.CommissionHojoId = TableGateway.FromDBInt(reader, index++);
            be.CommissionPaidHojoId = TableGateway.FromDBInt(reader, index++);
            be.MiscellaneousIncomeHojoId = TableGateway.FromDBInt(reader, index++);
            be.CommissionShoId = TableGateway.FromDBInt(reader, index++);
            be.CommissionPaidShoId = TableGateway.FromDBInt(reader, index++);
            be.MiscellaneousIncomeShoId = TableGateway.FromDBInt(reader, index++);
            // Stored as a 16-bit value and cast to the enum, the reverse of the (short) casts used
            // on write.
            be.CommissionPaidType = (CommissionPaidType)reader.GetInt16(index++);

            return be;
        }

        /// <summary>
        /// <paramref name="beCondition"/> に指定された条件に一致する法人口座接続科目 BE を取得します。
        /// </summary>
        /// <param name="beCondition">SELECT の WHERE 句要素となる条件情報。</param>
        /// <returns><paramref name="beCondition"/> の条件を満たす BE のコレクション。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEBankAccountConnectionKmk> Select(BEBankAccountConnectionKmkCondition beCondition)
        {
            // Same as Select with no update lock.
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// 法人口座接続科目 BE を登録します。
        /// </summary>
        /// <param name="beInsert">登録する BE。</param>
        /// <returns>ID を採番した BE。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BEBankAccountConnectionKmk Insert(BEBankAccountConnectionKmk beInsert)
        {
            // Master sync type goes with the write, the same as in Update and Delete.
            BankAccountConnectionKmkGateway gateway = new BankAccountConnectionKmkGateway();
            gateway.SyncType = DataSyncType.Master;

            // The new id is written into the caller's BE before the insert, so the returned object
            // and the argument are the same instance carrying the id.
            beInsert.Id = new DAIdGenerator().New(BankAccountConnectionKmk.TableName);

            // Argument order follows the table column order; nullable ids go through ToDBInt.
            gateway.Insert(beInsert.Id, beInsert.BankAccountId,
                TableGateway.ToDBInt(beInsert.BankAccountKmkId), TableGateway.ToDBInt(beInsert.CommissionKmkId),
                TableGateway.ToDBInt(beInsert.CommissionPaidKmkId), TableGateway.ToDBInt(beInsert.MiscellaneousIncomeKmkId),
                TableGateway.ToDBInt(beInsert.BankAccountHojoId), TableGateway.ToDBInt(beInsert.CommissionHojoId),
                TableGateway.ToDBInt(beInsert.CommissionPaidHojoId), TableGateway.ToDBInt(beInsert.MiscellaneousIncomeHojoId),
                TableGateway.ToDBInt(beInsert.CommissionShoId), TableGateway.ToDBInt(beInsert.CommissionPaidShoId),
                TableGateway.ToDBInt(beInsert.MiscellaneousIncomeShoId), (short)beInsert.CommissionPaidType);

            return beInsert;
        }

        /// <summary>
        /// 指定した法人口座接続科目 BE を削除します。
        /// </summary>
        /// <param name="beDelete">削除する BE。</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(BEBankAccountConnectionKmk beDelete)
        {
            BankAccountConnectionKmkGateway gateway = new BankAccountConnectionKmkGateway()
            {
                SyncType = DataSyncType.Master
            };

            // Deletes by primary key only; the other fields of beDelete are not used.
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// 法人口座接続科目 BE を更新します。
        /// </summary>
        /// <param name="beUpdate">更新する BE。</param>
        /// <param name="updatedCount">更新件数。</param>
        /// <returns>更新した BE。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BEBankAccountConnectionKmk Update(BEBankAccountConnectionKmk beUpdate, out int updatedCount)
        {
            BankAccountConnectionKmkGateway gateway = new BankAccountConnectionKmkGateway();
            gateway.SyncType = DataSyncType.Master;

            // The affected row count goes back through updatedCount, so a 0 there means no row had
            // that Id.
            updatedCount = gateway.Update(beUpdate.Id, beUpdate.BankAccountId,
                TableGateway.ToDBInt(beUpdate.BankAccountKmkId), TableGateway.ToDBInt(beUpdate.CommissionKmkId),
                TableGateway.ToDBInt(beUpdate.CommissionPaidKmkId), TableGateway.ToDBInt(beUpdate.MiscellaneousIncomeKmkId),
                TableGateway.ToDBInt(beUpdate.BankAccountHojoId), TableGateway.ToDBInt(beUpdate.CommissionHojoId),
                TableGateway.ToDBInt(beUpdate.CommissionPaidHojoId), TableGateway.ToDBInt(beUpdate.MiscellaneousIncomeHojoId),
                TableGateway.ToDBInt(beUpdate.CommissionShoId), TableGateway.ToDBInt(beUpdate.CommissionPaidShoId),
                TableGateway.ToDBInt(beUpdate.MiscellaneousIncomeShoId), (short)beUpdate.CommissionPaidType);

            return beUpdate;
        }

        /// <summary>
        /// ローカルキャッシュを同期します。
        /// </summary>
        /// <param name="subTableNames">同期対象のサブテーブル名。</param>
        /// <returns>同期結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.SyncCache)]
        [TransactionSupportAttribute(TransactionMode.NotSupported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            // Runs with TransactionMode.NotSupported, unlike the other members, and synchronizes
            // this table plus any named sub-tables into the local database.
            LocalDatabase lDb = new LocalDatabase();
            BankAccountConnectionKmkGateway gateway = new BankAccountConnectionKmkGateway();

            return lDb.Synchronize(DataSyncType.Master, gateway.TableName, subTableNames);
        }

        /// <summary>
        /// Orders rows by BankAccountId for the merged result of a block-split Select.
        /// </summary>
        private class BankAccountIdComparer : IComparer<BEBankAccountConnectionKmk>
        {
            private readonly bool m_IsAsc;

            public BankAccountIdComparer(bool isAsc)
            {
                this.m_IsAsc = isAsc;
            }

            public int Compare(BEBankAccountConnectionKmk x, BEBankAccountConnectionKmk y)
            {
                int result = x.BankAccountId.CompareTo(y.BankAccountId);
                // Int32.CompareTo gives -1, 0 or 1, so negating it reverses the order with no
                // overflow: 3 against 7 gives -1 ascending and 1 descending, putting 7 first.
                return this.m_IsAsc ? result : -1 * result;
            }
        }
    }
}
