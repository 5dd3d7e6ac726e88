/*
 * Reads and writes the Bank master table. Each method builds its own BankGateway. Reads can be
 * pointed at the LocalDatabase cache through the condition's ByCache flag, and single-row writes
 * set the gateway's SyncType to Refresh before touching the table. Batch writes go through
 * BatchInsertCommand or BatchUpdateCommand with column descriptors and then record the affected
 * Ids in the local sync log. Select and SelectCount share AppendWherePhrase for filtering, and
 * Select turns rows into entities through CreateFromReader, whose column order must match the
 * gateway's SelectPhrase.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

#endregion
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 金融機関データアクセスのクラスです。
    /// </summary>
    [ExceptionContextAttribute("金融機関", "DABAN", ServerLayerType.DataAccess)]
    [LoggingContextAttribute()]
    [SessionContextAttribute(SessionMode.FullAuto)]
    internal class DABank : ContextBoundObject
    {
        #region private readonly string dMessageConst = ...
        /// <summary>
        /// Labels each entity in the batch sync log by its key; an entity with Id 12 is recorded as
        /// "Id = 12".
        /// </summary>
        private const string SyncLogFormat = "Id = {0}";
        #endregion

        #region 顧客・金融機関共通定義
        /// <summary>
        /// Same location text and error code as the ExceptionContextAttribute on the class, exposed
        /// as constants for other code in the assembly.
        /// </summary>
        internal const string Info = "金融機関"; // エラー箇所情報
        internal const string ErrCode = "DABAN"; //エラーコード
        #endregion

        #region protected static void AppendWherePhrase...
        /// <summary>
        /// 検索条件をSELECT文に付加する
        /// </summary>
        /// <param name="whereQuery">検索条件のSQLステートメント</param>
        /// <param name="beCondition">検索条件ビジネスエンティティ</param>
        protected static void AppendWherePhrase(TORMETO.BaseFramework.DB.WhereQueryBuilder whereQuery, BEBankCondition beCondition)
        {
            // With no condition nothing is appended, so the query runs over every row of the
            // table.
            if (beCondition == null)
            {//検索条件が存在しない場合は処理を中止
                return;
            }

            // Each helper adds a predicate for one column from its operator, single value and
            // value collection; Kana has no filter here.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            // The lengths 4 and 20 match the sizes given to Code and Name in the batch column
            // definitions below.
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 4, false);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 20);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime);
        }//end of AppendWherePhrase method
        #endregion

        #region public int SyncCache()
        /// <summary>
        /// マスタテーブルデータの抽出処理
        /// </summary>
        /// <returns>同期データ件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache()
        {
            // The three gateways are built only to read their TableName; no query runs through
            // them.
            LocalDatabase myDatabase = new LocalDatabase();
            BankGateway myTable = new BankGateway();
            BankBranchGateway mySubTable = new BankBranchGateway();
            BankAccountGateway myThird = new BankAccountGateway();
            // Refreshes the local copies of Bank, its branch table and its account table in one
            // call, and returns the count that Synchronize reports.
            return myDatabase.Synchronize(DataSyncType.Refresh,myTable.TableName, mySubTable.TableName, myThird.TableName);
        }//end of SyncCache method
        #endregion

        #region public void BatchInsert(...)
        /// <summary>
        /// レコードを追加する(一括追加)
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBank> BatchInsert(List<BEBank> beBankList)
        {
            // Null or empty input allocates no Ids, writes no log and returns a new empty list
            // rather than the caller's list.
            if (beBankList == null || beBankList.Count == 0)
                return new List<BEBank>();

            // One descriptor per inserted column: name, DbType, size (null where none) and a
            // getter that reads the value from an entity. Id is written here, unlike in
            // BatchUpdate.
            List<BatchCommandData<BEBank>> myData = new List<BatchCommandData<BEBank>>(new BatchCommandData<BEBank>[] {
                new BatchCommandData<BEBank>("Id", DbType.Int32, null, delegate(BEBank Bank) { return Bank.Id; }),
                new BatchCommandData<BEBank>("Code", DbType.StringFixedLength, 4, delegate(BEBank Bank) { return Bank.Code; }),
                new BatchCommandData<BEBank>("Name", DbType.String, 20, delegate(BEBank Bank) { return Bank.Name; }),
                new BatchCommandData<BEBank>("Kana", DbType.String, 15, delegate(BEBank Bank) { return Bank.Kana; }),
                new BatchCommandData<BEBank>("UpdateTime", DbType.DateTime, null, delegate(BEBank Bank) { return Bank.UpdateTime; }),
            });

            // Builds the per-entity text that the command collects in Criterias and that is later
            // passed to WriteSyncLog.
            Func<BEBank, string> criteriaDataNameFunction = delegate(BEBank Bank) { return String.Format(SyncLogFormat, Bank.Id); };

            // Asks the generator for as many Ids as there are entities in a single call, and hands
            // the returned base value to the insert command.
            int idBase = new DAIdGenerator().New("Bank", beBankList.Count);
             
            BatchInsertCommand<BEBank> cmdBatchInsert = new BatchInsertCommand<BEBank>("Bank" , 10, myData, criteriaDataNameFunction, idBase);

            // The sync log is written only when the command reports affected rows, so a batch that
            // inserts nothing leaves no log entry.
            int retCount = cmdBatchInsert.Execute(beBankList);
            if (retCount > 0)
            {
                LocalDatabase db = new LocalDatabase();
                db.WriteSyncLog("Bank", SyncCommandType.Insert, cmdBatchInsert.Criterias);
            }

            // Returns the caller's own list instance, with whatever the command has set on its
            // entities.
            return beBankList;
        }
        #endregion

        #region public void BatchUpdate(...)
        /// <summary>
        /// レコードを更新する(一括更新)
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBank> BatchUpdate(List<BEBank> beBankList)
        {
            if (beBankList == null || beBankList.Count == 0)
                return new List<BEBank>();
            
            // Id is left out of the SET columns and used only in whereData as the row key.
            // UpdateTime is written from the entity as given, whereas Update stamps DateTime.Now.
            List<BatchCommandData<BEBank>> myData = new List<BatchCommandData<BEBank>>(new BatchCommandData<BEBank>[] {
                new BatchCommandData<BEBank>("Code", DbType.StringFixedLength, 4, delegate(BEBank Bank) { return Bank.Code; }),
                new BatchCommandData<BEBank>("Name", DbType.String, 20, delegate(BEBank Bank) { return Bank.Name; }),
                new BatchCommandData<BEBank>("Kana", DbType.String, 15, delegate(BEBank Bank) { return Bank.Kana; }),
                new BatchCommandData<BEBank>("UpdateTime", DbType.DateTime, null, delegate(BEBank Bank) { return Bank.UpdateTime; }),
            });
            var whereData = new List<BatchCommandData<BEBank>>(new BatchCommandData<BEBank>[] {
                new BatchCommandData<BEBank>("Id", DbType.Int32, null, delegate(BEBank Bank) { return Bank.Id; }),
            });

            Func<BEBank, string> criteriaDataNameFunction = delegate(BEBank Bank) { return String.Format(SyncLogFormat, Bank.Id); };

            BatchUpdateCommand<BEBank> cmdBatchUpdate = new BatchUpdateCommand<BEBank>("Bank" , 10, myData, criteriaDataNameFunction, whereData);

            // As in BatchInsert, the Update sync log entry is written only if at least one row
            // changed.
            if (cmdBatchUpdate.Execute(beBankList) > 0)
            {
                LocalDatabase db = new LocalDatabase();
                db.WriteSyncLog("Bank", SyncCommandType.Update, cmdBatchUpdate.Criterias);
            }

            return beBankList;
        }
        #endregion

        #region protected static BEBank CreateFromReader ...
        /// <summary>
        /// IDataReaderからBEBankを生成する。
        /// </summary>
        /// <param name="reader">データベースからの読み取りストリーム</param>
        protected static BEBank CreateFromReader(IDataReader reader)
        {
            BEBank beBank = new BEBank();
            // Columns are read by ordinal in the order Id, Code, Name, Kana, UpdateTime, so the
            // gateway's SelectPhrase must return them first and in exactly this order.
            int i = 0;// キー漏れ防止用に、属性生成の順序を明示(本クラスが派生クラスとして使われた場合にも、属性が正しく生成される)
            beBank.Id = reader.GetInt32(i++);
            beBank.Code = TableGateway.FromDBString(reader, i++);
            beBank.Name = TableGateway.FromDBString(reader, i++);
            beBank.Kana = TableGateway.FromDBString(reader, i++);
            beBank.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            return beBank;
        }
        #endregion

        #region public List<BEBank> Select(...)
        /// <summary>
        /// レコードを取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">行をロックするかどうか</param>
        /// <returns>取得したレコードを格納するビジネスエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBank> Select(BEBankCondition beCondition, bool withUpdlock)
        {
            // 返却コレクションの生成
            List<BEBank> beList = new List<BEBank>();
            // ゲートウェイの作成
            BankGateway myTable = new BankGateway();
            // SQLステートメントを作成する
            System.Text.StringBuilder mySql = new System.Text.StringBuilder();
            // WHERE句
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(mySql);

            // With ByCache set, the gateway reads from LocalDatabase instead of its default
            // source; a null condition keeps the default.
            if (beCondition != null && beCondition.ByCache)
            { // ローカルDBを使用する場合の処理
                // SELECT文にキャッシュファイルを利用するようを指示する
                myTable.DatabaseReader = new LocalDatabase();
            }

            // whereQuery writes into the same builder, so the append order fixes the statement:
            // SELECT phrase, SQL Server-style lock hint, WHERE, ORDER BY, then the
            // PostgreSQL-style hint at the very end.
            mySql.Append(myTable.SelectPhrase);
            if (withUpdlock)
            {//行ロックをする場合にはLOCKHINTを付加する
                mySql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            //並び順の指定
            List<String> strOrderByColumns = new List<String>();
            // A null condition orders by Code. A condition whose OrderBy is anything other than
            // Code leaves the column list empty, so no ORDER BY clause is added at all.
            if ((beCondition != null ? beCondition.OrderBy : BEBankCondition.OrderByType.Code) == BEBankCondition.OrderByType.Code)
            {
                strOrderByColumns.AddRange(new string[] { "Code" });
            }

            if (strOrderByColumns.Count > 0)
            {
                // OrderByDirection is passed as the ascending flag, and a null condition means
                // ascending. byCache is passed too, so the rendered column text can depend on
                // whether the local database is queried.
                bool orderByAsc = beCondition != null ? beCondition.OrderByDirection : true;
                StringBuilder orderByPhrase = new StringBuilder();
                orderByPhrase.Append(" ORDER BY ");

                var byCache = beCondition != null ? beCondition.ByCache : false;
                orderByPhrase.Append(string.Join(", ", strOrderByColumns.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, orderByAsc,byCache)).ToArray()));

                mySql.Append(orderByPhrase.ToString());
            }
            if (withUpdlock)
            {//行ロックをする場合にはLOCKHINTを付加する
                mySql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // The using block disposes the reader even if building an entity throws. Rows are
            // added in the order the query returns them.
            using (IDataReader reader = myTable.ExecuteReader(mySql, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }//end of while
            }

            return beList;
        }//end of Select method

        /// <summary>
        /// レコードを検索する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>取得したレコードを格納するビジネスエンティティ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBank> Select(BEBankCondition beCondition)
        {
            // Reads without a row lock.
            return this.Select(beCondition, false);
        }//end of Select method
        #endregion

        #region public int SelectCount(...)
        /// <summary>
        /// 検索結果の件数を取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>検索結果の件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEBankCondition beCondition)
        {
            // ゲートウェイの作成
            BankGateway myTable = new BankGateway();
            // SQLステートメントを作成する
            System.Text.StringBuilder mySql = new System.Text.StringBuilder();
            // WHERE句
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(mySql);

            // Same source choice and WHERE building as Select, but with no ordering or lock hint,
            // since only a count is needed.
            if (beCondition != null && beCondition.ByCache)
            { // ローカルDBを使用する場合の処理
                myTable.DatabaseReader = new LocalDatabase();
            }

            // COUNT句を追加する
            mySql.Append(myTable.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            // The scalar is unboxed straight to int, so the count query must return an int value.
            return (int)myTable.ExecuteScalar(mySql, whereQuery.Parameters);
        }
        #endregion

        #region public void Insert(...)
        /// <summary>
        /// レコードを追加する
        /// </summary>
        /// <param name="beInsert">追加データ</param>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEBank Insert(BEBank beInsert)
        {
            BankGateway myTable = new BankGateway();
            // Each single-row write here sets SyncType to Refresh on its gateway before the table
            // call.
            myTable.SyncType = DataSyncType.Refresh;
            // Overwrites any Id and UpdateTime the caller set and mutates the caller's object,
            // which is then returned.
            beInsert.Id = new DAIdGenerator().New("Bank");
            beInsert.UpdateTime = DateTime.Now;
            myTable.Insert(beInsert.Id, beInsert.Code, beInsert.Name, beInsert.Kana, TableGateway.ToDBDateTime(beInsert.UpdateTime));
            return beInsert;
        }//end of Insert method
        #endregion

        #region public void Delete(...)
        /// <summary>
        /// レコードを削除する
        /// </summary>
        /// <param name="beDelete">削除データ</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEBank beDelete)
        {
            BankGateway myTable = new BankGateway();
            myTable.SyncType = DataSyncType.Refresh;
            // Deletes by key alone; the other fields of beDelete are not used.
            return myTable.Delete(beDelete.Id);
        }//end of Delete method

        /// <summary>
        /// レコードを削除する
        /// </summary>
        /// <param name="id">ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            BankGateway myTable = new BankGateway();
            myTable.SyncType = DataSyncType.Refresh;
            // Same as the entity overload, for callers holding only the key.
            return myTable.Delete( id );
        }
        #endregion

        #region public void Update(...)
        /// <summary>
        /// レコードを更新する
        /// </summary>
        /// <param name="beUpdate">更新データ</param>
        /// <param name="updatedCount">更新件数</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
		public virtual BEBank Update(BEBank beUpdate, out int updatedCount)
        {
            BankGateway myTable = new BankGateway();
            myTable.SyncType = DataSyncType.Refresh;

            // UpdateTime is stamped on the caller's object before the write, so it changes even
            // when updatedCount comes back 0.
            beUpdate.UpdateTime = DateTime.Now;

            updatedCount = myTable.Update(
                beUpdate.Id, beUpdate.Code, beUpdate.Name, beUpdate.Kana, TableGateway.ToDBDateTime(beUpdate.UpdateTime));

			return beUpdate;
        }//end of Update method
        #endregion
    }//end of DABank class
}
