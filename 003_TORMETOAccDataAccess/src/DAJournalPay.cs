/*
 * Reads and writes rows of the JournalPay table, each holding a line number, Dr and Cr id columns,
 * the two tax class ids and an update time. Insert builds one batched text of INSERT statements
 * with per-row suffixed parameter names and runs it as a single command. Select reads all rows
 * back ordered by LineNumber and maps each one through CreateFromReader, whose column positions
 * must match the gateway's select phrase. Update8PercentTaxClass rewrites the two tax class
 * columns through a shared query creator. Delete clears the table through the gateway.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Util;

namespace TORMETO.Acc.DataAccess
{
    [LoggingContext]
    [ExceptionContext("給与仕訳", "DAJPY", ServerLayerType.BusinessComponent)]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAJournalPay : ContextBoundObject
    {
        /// <summary>
        /// Same label and code as those passed to ExceptionContext on the class, so keep the two in
        /// step if either changes.
        /// </summary>
        internal const string Info = "給与仕訳";
        internal const string ErrCode = "DAJPY";

        #region 付加情報

        #region パブリック メソッド

        #region Create メソッド

        #endregion

        #region Insert メソッド

        /// <summary>
        /// 給与仕訳情報を追加します。
        /// </summary>
        /// <param name="beJournalPayList"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalPay> Insert(List<BEJournalPay> beJournalPayList)
        {
            // The whole batch builds up in this one builder and this one parameter list, so every
            // row's statement and parameters go to the database in a single ExecuteCommand call.
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            JournalPayGateway gateway = new JournalPayGateway();

            // 基準になる時刻を生成（同時に複数件追加した場合に、同じ時刻になるようにする。）
            int count = 0;
            // Taken once before the loop so that every row inserted by this call gets the same
            // UpdateTime.
            DateTime updateTime = DateTime.Now;

            beJournalPayList.ForEach(
                delegate(BEJournalPay beInsert)
                {
                    // Row suffix starting at "1". With two entities, the first row uses
                    // @LineNumber1 … @UpdateTime1 and the second @LineNumber2 … @UpdateTime2,
                    // which keeps parameter names unique within the batch.
                    string index = (++count).ToString();
                    queryString.Append("INSERT INTO ");
                    queryString.Append("JournalPay");
                    queryString.Append(" (");
                    // Column names come from the gateway and the placeholders below reuse them, so
                    // each parameter added further down must be named after a column in
                    // gateway.ColumnList plus the row suffix.
                    foreach (string columnName in gateway.ColumnList)
                    {
                        queryString.Append(columnName);
                        queryString.Append(", ");
                    }
                    // Drops the trailing ", " left by the loop; the same trim is repeated after
                    // the value list.
                    queryString.Remove(queryString.Length - 2, 2);
                    queryString.Append(") VALUES (");
                    foreach (string columnName in gateway.ColumnList)
                    {
                        // Each placeholder is "@" plus the column name plus the row suffix, the
                        // same form the parameters below are created with.
                        queryString.Append("@").Append(columnName).AppendLine(index);
                        queryString.Append(", ");
                    }
                    queryString.Remove(queryString.Length - 2, 2);
                    queryString.Append(");");

                    // Written back onto the caller's entity, so the returned list carries the
                    // timestamp that was stored.
                    beInsert.UpdateTime = updateTime;

                    // 値をセット
                    cmdParams.Add(DatabaseFactory.CreateParameter("@LineNumber" + index, DbType.Int32, TableGateway.ToDBInt(beInsert.LineNumber)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@DrKmkId" + index, DbType.Int32, TableGateway.ToDBInt(beInsert.DrKmkId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@DrHojoId" + index, DbType.Int32, TableGateway.ToDBInt(beInsert.DrHojoId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@DrShoId" + index, DbType.Int32, TableGateway.ToDBInt(beInsert.DrShoId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@DrTaxClassId" + index, DbType.Int32, TableGateway.ToDBInt(beInsert.DrTaxClassId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@CrKmkId" + index, DbType.Int32, TableGateway.ToDBInt(beInsert.CrKmkId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@CrHojoId" + index, DbType.Int32, TableGateway.ToDBInt(beInsert.CrHojoId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@CrShoId" + index, DbType.Int32, TableGateway.ToDBInt(beInsert.CrShoId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@CrTaxClassId" + index, DbType.Int32, TableGateway.ToDBInt(beInsert.CrTaxClassId)));
                    // Ten parameters per row, matching the ten positions read back in
                    // CreateFromReader; the TableGateway ToDB helpers convert each entity value
                    // before it is bound.
                    cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime" + index, DbType.DateTime, TableGateway.ToDBDateTime(beInsert.UpdateTime)));
                });

            // An empty list leaves the builder empty, so no database call is made and the list
            // comes back unchanged.
            if (queryString.Length > 0)
            {
                Database database = new Database();
                database.ExecuteCommand(queryString.ToString(), cmdParams.ToArray());
            }
            // Returns the same list instance that was passed in, with UpdateTime now set on each
            // entry.
            return beJournalPayList;
        }

        #endregion

        #region Update メソッド

        /// <summary>
        /// 借方・貸方の税区分を 8% 用のものに更新します。
        /// </summary>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Update8PercentTaxClass()
        {
            Database database = new Database();
            // Passes the table name, both tax class columns, true and an empty string to the
            // shared query creator, and returns the int that ExecuteCommand yields.
            return database.ExecuteCommand(UpdateTaxClassQueryCreator.CreateUpdate8PercentTaxClassQuery("JournalPay", new string[] { "DrTaxClassId", "CrTaxClassId" }, true, string.Empty));
        }

        #endregion

        #region Delete メソッド

        #endregion

        #region Select メソッド

        /// <summary>
        /// 給与仕訳の一覧を取得します。
        /// </summary>
        /// <param name="withUpdlock">同時実行を制御するかどうかの設定</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalPay> Select(bool withUpdlock)
        {
            List<BEJournalPay> beReturnList = new List<BEJournalPay>();
            JournalPayGateway gateway = new JournalPayGateway();
            StringBuilder queryString = new StringBuilder();
            // No conditions are added, so every row is read, and the parameter collection passed
            // below holds nothing added here.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            queryString.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                // When locking is requested, both lock helpers are called: this hint goes right
                // after the select phrase, and the other goes after ORDER BY, each at the place
                // its dialect expects.
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            // 並び順
            queryString.Append(" ORDER BY LineNumber ASC");
            // 行ロック
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader even if mapping a row throws.
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beReturnList.Add(CreateFromReader(reader));
                }
            }
            return beReturnList;
        }
        #endregion
        #region SelectByKey メソッド



        #endregion

        #endregion

        #region 外部参照用内部メソッド

        /// <summary>
        /// DB の全内容を削除して、すべてのデータをクリアします。
        /// </summary>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete()
        {
            JournalPayGateway gateway = new JournalPayGateway();
            return gateway.Delete();
        }
        #endregion


        #region プライベート内部メソッド

        /// <summary>
        /// Gateway から返ってきた Reader から値を取り出し BE のリストにブレンドして返す
        /// </summary>
        protected static BEJournalPay CreateFromReader(IDataReader reader)
        {
            BEJournalPay beItem = new BEJournalPay();
            int count = 0;
            // Positions 0 to 9 follow the column order of the gateway's select phrase. LineNumber
            // is read with GetInt32 directly, while the other columns go through TableGateway
            // helpers.
            beItem.LineNumber = reader.GetInt32(count);
            count++;
            beItem.DrKmkId = TableGateway.FromDBInt(reader, count);
            count++;
            beItem.DrHojoId = TableGateway.FromDBInt(reader, count);
            count++;
            beItem.DrShoId = TableGateway.FromDBInt(reader, count);
            count++;
            beItem.DrTaxClassId = TableGateway.FromDBInt(reader, count);
            count++;
            beItem.CrKmkId = TableGateway.FromDBInt(reader, count);
            count++;
            beItem.CrHojoId = TableGateway.FromDBInt(reader, count);
            count++;
            beItem.CrShoId = TableGateway.FromDBInt(reader, count);
            count++;
            beItem.CrTaxClassId = TableGateway.FromDBInt(reader, count);
            count++;
            beItem.UpdateTime = TableGateway.FromDBDateTime(reader, count);
            count++;
            return beItem;
        }

        #endregion

        #region プロパティ

        #endregion


        #region フィールド

        #endregion

        #endregion


        #region NotImplementedException(スキーマ変更の機械的な修正のために定義しているだけのもの、メソッドがあると一致しないと思われるので定義だけする)

        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalPay> Select() { throw new NotImplementedException("使っていません。"); }
        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount() { throw new NotImplementedException("使っていません。"); }
        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournalPay Insert(BEJournalPay beInsert) { throw new NotImplementedException("使っていません。"); }
        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEJournalPay beDelete) { throw new NotImplementedException("使っていません。"); }
        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int lineNumber) { throw new NotImplementedException("使っていません。"); }
        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournalPay Update(BEJournalPay beUpdate, out int updatedCount) { throw new NotImplementedException("使っていません。"); }

        #endregion
    }
}
