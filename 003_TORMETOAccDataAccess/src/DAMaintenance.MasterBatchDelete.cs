/*
 * Deletes rows from, or sets to NULL the reference columns of, the Kmk, Hojo, HojoUnion, Bu and
 * BuGroup master tables and the tables that refer to them by ID. The public methods that take an
 * ID list, and BatchClearRefMasterIds_ReferKmk, copy the list into a queue and drain it in chunks
 * of 2000 IDs. For each chunk they build SQL text in a StringBuilder, add the condition through a
 * WhereQueryBuilder, run it on a new Database instance and add up the affected-row counts. The two
 * BatchUpdateCommand methods use chunks of 10 entities instead. Lookup helpers map a table name,
 * plus a HojoType for Hojo, to the column that holds the reference, and throw
 * TormetoArgumentException for combinations they do not list. Dependent rows, namely
 * InventoryEditData and the NotesStatement detail tables, are deleted first in the same chunk
 * through an IN subquery on the parent table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAMaintenance : ContextBoundObject
    {
        /// <summary>
        /// 科目参照テーブルの科目階層一括更新を行います。
        /// </summary>
        /// <param name="beKmkList"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchUpdateKmkGroupLevel_ReferKmk(List<BEKmk> beKmkList)
        {
            // SET list applied to every row: KmkGroupLevel comes from each entity and UpdateTime
            // from DateTime.Now. The list is built once and passed to every chunk's command.
            var onCommandDataSource = new List<BatchCommandData<BEKmk>>() {
                new BatchCommandData<BEKmk>("KmkGroupLevel", DbType.Int16, null, kmk => kmk.KmkGroupLevel),
                new BatchCommandData<BEKmk>("UpdateTime", DbType.DateTime, null, kmk => DateTime.Now)
            };

            // Rows are matched on Id alone, so each entity's Id selects the row that receives that
            // entity's KmkGroupLevel.
            var whereDataSource = new List<BatchCommandData<BEKmk>>() {
                new BatchCommandData<BEKmk>("Id", DbType.Int32, null, kmk => kmk.Id)
            };

            // Running total of the counts returned by each chunk's Execute. An empty beKmkList
            // never enters the loop, so 0 is returned and no command is built. A null list makes
            // the Queue constructor throw ArgumentNullException.
            int returnValue = 0;

            // The queue lets the inner loop take entities from the front in their original order.
            // beKmkList itself is left unchanged.
            Queue<BEKmk> queue = new Queue<BEKmk>(beKmkList);
            while (0 < queue.Count)
            {
                List<BEKmk> currentList = new List<BEKmk>();
                // Takes up to 10 entities per command. For example, 23 entities give chunks of 10,
                // 10 and 3, so three BatchUpdateCommand objects are created and executed.
                while (0 < queue.Count && currentList.Count < 10)
                {
                    currentList.Add(queue.Dequeue());
                }

                // The row count passed is the current chunk size, so the last, shorter chunk gets
                // a command sized for exactly its entities. The table is named by the literal
                // "Kmk" rather than TableDef.Kmk.TableName.
                BatchUpdateCommand<BEKmk> batchCommand = new BatchUpdateCommand<BEKmk>("Kmk", currentList.Count, onCommandDataSource, null, whereDataSource);
                returnValue += batchCommand.Execute(currentList);
            }

            return returnValue;
        }

        /// <summary>
        /// 科目参照テーブルの科目グループId一括更新を行います。
        /// </summary>
        /// <param name="beKmkList"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchUpdateKmkGroupId_ReferKmk(List<BEKmk> beKmkList)
        {
            // Same shape as BatchUpdateKmkGroupLevel_ReferKmk, except that both values are passed
            // through TableGateway helpers before binding: KmkGroupId through ToDBInt and the
            // current time through ToDBDateTime.
            var onCommandDataSource = new List<BatchCommandData<BEKmk>>() {
                new BatchCommandData<BEKmk>("KmkGroupId", DbType.Int32, null, kmk => TableGateway.ToDBInt(kmk.KmkGroupId)),
                new BatchCommandData<BEKmk>("UpdateTime", DbType.DateTime, null, kmk => TableGateway.ToDBDateTime(DateTime.Now))
            };

            // Again matched on Id, so each entity updates only the row with its own Id.
            var whereDataSource = new List<BatchCommandData<BEKmk>>() {
                new BatchCommandData<BEKmk>("Id", DbType.Int32, null, kmk => kmk.Id)
            };

            // Sum of the per-chunk Execute results. An empty list returns 0 without building a
            // command.
            int returnValue = 0;

            Queue<BEKmk> queue = new Queue<BEKmk>(beKmkList);
            while (0 < queue.Count)
            {
                List<BEKmk> currentList = new List<BEKmk>();
                // Chunks of 10, as in the method above. For example, 10 entities make exactly one
                // command, and 11 make two: one of 10 and one of 1.
                while (0 < queue.Count && currentList.Count < 10)
                {
                    currentList.Add(queue.Dequeue());
                }

                // Table name, SET list and WHERE list are identical for every chunk; only the row
                // count and the entities passed to Execute change.
                BatchUpdateCommand<BEKmk> batchCommand = new BatchUpdateCommand<BEKmk>("Kmk", currentList.Count, onCommandDataSource, null, whereDataSource);
                returnValue += batchCommand.Execute(currentList);
            }

            return returnValue;
        }

        /// <summary>
        /// 科目参照するテーブルの指定カラムの値を、nullに一括更新を行います。
        /// </summary>
        /// <param name="kmkIdList">削除対象とするKmkId</param>
        /// <param name="tableName">科目参照されているテーブル名</param>
        /// <param name="columnName_RefKmk">科目を参照しているカラム名</param>
        /// <param name="columnNames">nullに更新するカラム名</param>
        /// <returns></returns>
        private int BatchClearRefMasterIds_ReferKmk(List<int> kmkIdList, string tableName, string columnName_RefKmk, string[] columnNames)
        {
            // The IDs are consumed in chunks of 2000 so that each UPDATE's IN list stays bounded.
            // For example, 4500 IDs give statements covering 2000, 2000 and 500 IDs.
            Queue<int> queue = new Queue<int>(kmkIdList);
            int returnValue = 0;

            while (0 < queue.Count)
            {
                List<int> currentList = new List<int>();
                while (0 < queue.Count && currentList.Count < 2000)
                {
                    currentList.Add(queue.Dequeue());
                }

                // The whole statement is rebuilt for each chunk, because the IN condition and its
                // parameters differ from chunk to chunk.
                StringBuilder updateQuery = new StringBuilder();
                updateQuery.AppendFormat("UPDATE {0} SET ", tableName);

                // Joins the names with commas. For example, {"A","B"} gives "UPDATE t SET A =
                // NULL,B = NULL". columnNames needs at least one entry for the SET list to have
                // content.
                for (int i = 0; i < columnNames.Length; i++)
                {
                    if (i != 0)
                    {
                        updateQuery.Append(",");
                    }
                    updateQuery.AppendFormat("{0} = NULL", columnNames[i]);
                }

                // WhereQueryBuilder writes its condition into updateQuery itself, which is why
                // updateQuery.ToString() below carries the WHERE clause. The parameters it creates
                // come back through GetParameterArray. Rows are selected by columnName_RefKmk, not
                // by the columns being cleared.
                WhereQueryBuilder where = new WhereQueryBuilder(updateQuery);
                where.AppendCollection<int>(columnName_RefKmk, currentList);

                // Each chunk runs on a new Database instance, and its affected-row count is added
                // to the total.
                returnValue += (new TORMETO.BaseFramework.DB.Database()).ExecuteCommand(updateQuery.ToString(), where.GetParameterArray());
            }

            return returnValue;
        }

        /// <summary>
        /// 指定したカラムの値がnullのレコードの削除を行います。
        /// </summary>
        /// <param name="tableName">削除対象のテーブル名</param>
        /// <param name="columnNames_IsNull">IS NULL条件に使用するカラム名配列</param>
        /// <returns></returns>
        private int BatchDelete_NullValue( string tableName, params string[] columnNames_IsNull )
        {
            // There is no ID list here, so this is a single DELETE with no chunking.
            StringBuilder deleteQuery = new StringBuilder();
            deleteQuery.AppendFormat("DELETE FROM {0} ", tableName);

            WhereQueryBuilder where = new WhereQueryBuilder(deleteQuery);
            // Each name is passed to AppendNull with true. This is the same call used for the null
            // condition in BatchDeleteKmkMemo_Kmk.
            foreach (string columnName in columnNames_IsNull )
            {
                where.AppendNull( columnName, true );
            }

            // Returns the affected-row count of this one statement.
            return (new TORMETO.BaseFramework.DB.Database()).ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray());
        }
        /// <summary>
        /// 科目テーブルより指定のレコードの削除を行います。
        /// </summary>
        /// <param name="kmkIdList">削除対象のKmkId</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteKmk(List<int> kmkIdList)
        {
            // Chunks of 2000 IDs, each becoming one DELETE on the Kmk table. An empty list
            // executes nothing and returns 0.
            Queue<int> queue = new Queue<int>(kmkIdList);
            int returnValue = 0;

            while (0 < queue.Count)
            {
                List<int> currentList = new List<int>();
                while (0 < queue.Count && currentList.Count < 2000)
                {
                    currentList.Add(queue.Dequeue());
                }

                StringBuilder deleteQuery = new StringBuilder();
                // Unlike the batch update methods, this one takes the table name from
                // TableDef.Kmk.TableName.
                deleteQuery.AppendFormat("DELETE FROM {0} ", TableDef.Kmk.TableName);

                WhereQueryBuilder where = new WhereQueryBuilder(deleteQuery);
                where.AppendCollection<int>("Id", currentList);

                // Each chunk's affected-row count is added to the total, so the result counts Kmk
                // rows removed across all chunks.
                returnValue += (new TORMETO.BaseFramework.DB.Database()).ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray());
            }

            return returnValue;
        }

        /// <summary>
        /// 科目参照するテーブルのWhere条件に使用するカラム名を返却します。
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string GetTargetColumnName_ReferKmk( string tableName )
        {
            // Maps a table that refers to Kmk to the column holding the Kmk ID. Every case either
            // returns a name or throws.
            switch (tableName)
            {
                case TableDef.BusinessAnalysisItemEntry.TableName:
                case TableDef.InTranAdjustedData.TableName:
                case TableDef.NotesStatementItem.TableName:
                case TableDef.PastZan.TableName:
                case TableDef.KmkMemo.TableName:
                case TableDef.KmkReference.TableName:
                case TableDef.UkagaiHeader.TableName:
                case TableDef.InTranKmk.TableName:
                    // All eight tables above get the column constant from
                    // TableDef.InTranAdjustedData.KmkId, so they share that one column name.
                    return TableDef.InTranAdjustedData.KmkId;
                // InventoryEdit refers to Kmk through its insert-position column rather than a
                // plain KmkId.
                case TableDef.InventoryEdit.TableName:
                    return TableDef.InventoryEdit.InsertPositionKmkId;
                // MasterLock uses its own lock column for Kmk.
                case TableDef.MasterLock.TableName:
                    return TableDef.MasterLock.LockKmkId;
                default:
                    // Any other table name throws, so a caller cannot build SQL against an
                    // unmapped table.
                    throw new TormetoArgumentException("想定していないtableNameが指定されました。");
            }
        }

        /// <summary>
        /// 補助科目から参照されていないHojoUnionテーブルのレコードの削除を行います。
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void BatchDeleteHojoUnion()
        {
            // One statement with no chunking, because the set of rows to delete is found entirely
            // by a subquery.
            StringBuilder sql = new StringBuilder();
            // The statement has no placeholders, so an empty parameter array is passed.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            sql.AppendFormat("DELETE FROM {0}", TableDef.HojoUnion.TableName);
            // Deletes the HojoUnion rows whose Id is not a HojoUnionId of any Hojo row. The method
            // returns void, so the affected-row count from ExecuteCommand is discarded.
            sql.Append(" WHERE Id NOT IN(");
            sql.AppendFormat("SELECT DISTINCT HojoUnionId FROM {0}", TableDef.Hojo.TableName);
            sql.Append(")");

            new TORMETO.BaseFramework.DB.Database().ExecuteCommand(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 補助科目テーブルを参照するテーブルより指定のレコードの削除を行います。
        /// </summary>
        /// <param name="tableName">削除対象テーブル名</param>
        /// <param name="hojoIdList">補助科目IDリスト</param>
        /// <param name="hojoType">補助区分</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteRefMaster_ReferHojo(string tableName, List<int> hojoIdList, HojoType hojoType)
        {
            // Chunks of 2000 Hojo IDs. An empty list never enters the loop, returns 0, and so
            // never validates tableName or hojoType.
            Queue<int> queue = new Queue<int>(hojoIdList);
            int returnValue = 0;

            while (0 < queue.Count)
            {
                List<int> currentList = new List<int>();
                while (0 < queue.Count && currentList.Count < 2000)
                {
                    currentList.Add(queue.Dequeue());
                }

                //棚卸データに紐づく棚卸編集データの削除
                if (tableName == TableDef.InventoryEdit.TableName)
                {
                    // For InventoryEdit, the dependent InventoryEditData rows are deleted first,
                    // while this chunk's InventoryEdit rows still exist for the helper's subquery
                    // to find. This count is not added to returnValue, so the method reports only
                    // rows removed from tableName.
                    int returnValueData = BatchDeleteInventoryEdit_ReferHojo(currentList, hojoType);
                }

                StringBuilder deleteQuery = new StringBuilder();
                deleteQuery.AppendFormat("DELETE FROM {0} ", tableName);

                WhereQueryBuilder where = new WhereQueryBuilder(deleteQuery);
                // The column depends on both tableName and hojoType. An unsupported pairing throws
                // here on the first chunk, before that chunk's DELETE runs.
                string columnName_ReferHojo = GetTargetColumnName_ReferHojo(tableName, hojoType);
                where.AppendCollection<int>(columnName_ReferHojo, currentList);

                // Adds this chunk's count of rows deleted from tableName.
                returnValue += (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
            }

            return returnValue;
        }

        /// <summary>
        /// 補助科目を参照する棚卸編集データより指定のレコードの削除を行います。
        /// </summary>
        /// <param name="hojoIdList"></param>
        /// <param name="hojoType"></param>
        /// <returns></returns>
        private int BatchDeleteInventoryEdit_ReferHojo(List<int> hojoIdList, HojoType hojoType)
        {
            // A single DELETE on InventoryEditData. The caller passes an already chunked list of
            // at most 2000 IDs.
            StringBuilder deleteQuery = new StringBuilder();
            deleteQuery.AppendFormat("DELETE FROM {0} ", TableDef.InventoryEditData.TableName);

            StringBuilder subQuery = new StringBuilder();
            subQuery.AppendFormat("SELECT Id FROM {0} ", TableDef.InventoryEdit.TableName);

            // Here the builder wraps subQuery, so the Hojo ID condition ends up inside the
            // subquery text and not on the outer DELETE.
            WhereQueryBuilder where = new WhereQueryBuilder(subQuery);
            // The same lookup that BatchDeleteRefMaster_ReferHojo uses for InventoryEdit, which
            // returns InsertPositionHojoId whatever hojoType is.
            string columnName_ReferHojo = GetTargetColumnName_ReferHojo(TableDef.InventoryEdit.TableName, hojoType);
            where.AppendCollection<int>(columnName_ReferHojo, hojoIdList);

            // subQuery is copied into deleteQuery only after its condition has been appended;
            // moved above the AppendCollection call, it would be embedded without its filter. The
            // parameters stay on where and are passed with the outer statement.
            deleteQuery.AppendFormat(" WHERE InventoryEditId IN ({0}) ", subQuery);

            return (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
        }

        /// <summary>
        /// 補助科目テーブルより指定のレコードの削除を行います。
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteHojo(List<int> idList)
        {
            // Chunks of 2000 IDs, each becoming one DELETE on the Hojo table keyed on
            // TableDef.Hojo.Id. An empty list returns 0.
            Queue<int> queue = new Queue<int>(idList);
            int returnValue = 0;

            while (0 < queue.Count)
            {
                List<int> currentList = new List<int>();
                while (0 < queue.Count && currentList.Count < 2000)
                {
                    currentList.Add(queue.Dequeue());
                }

                StringBuilder deleteQuery = new StringBuilder();
                deleteQuery.AppendFormat("DELETE FROM {0} ", TableDef.Hojo.TableName);

                WhereQueryBuilder where = new WhereQueryBuilder(deleteQuery);
                where.AppendCollection<int>(TableDef.Hojo.Id, currentList);

                returnValue += (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
            }

            return returnValue;
        }

        /// <summary>
        /// 通常の振込先表示モードの補助科目から参照されていない口座データ（振込先情報）の削除を行います。
        /// </summary>
        /// <returns>削除件数</returns>
        /// <remarks></remarks>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteBankTransfer_NotReferHojo()
        {
            // One unchunked statement. The rows to delete are found entirely through nested
            // subqueries.
            StringBuilder deleteQuery = new StringBuilder();
            deleteQuery.AppendFormat("DELETE FROM {0} ", TableDef.BankTransfer.TableName);

            // The condition is built from the inside out. subQuery2 lists the HojoUnionIds used by
            // Hojo rows whose BankTransferMode is Unrelated. subQuery1 lists the HojoUnion Ids not
            // in that set. The DELETE then removes the BankTransfer rows pointing at those
            // HojoUnion Ids.
            StringBuilder subQuery1 = new StringBuilder();
            subQuery1.AppendFormat("SELECT Id FROM {0} ", TableDef.HojoUnion.TableName);

            StringBuilder subQuery2 = new StringBuilder();
            subQuery2.AppendFormat("SELECT DISTINCT HojoUnionId FROM {0} ", TableDef.Hojo.TableName);
            // The enum value is cast to short and written into the SQL as a literal, so this
            // statement needs no parameters and ExecuteCommand receives only the SQL text.
            subQuery2.AppendFormat("WHERE {0} = {1} ", TableDef.Hojo.BankTransferMode, ((short)BankTransferMode.Unrelated));

            // Each inner query is complete before it is embedded, because AppendFormat copies its
            // text at this point.
            subQuery1.AppendFormat("WHERE Id NOT IN ({0}) ", subQuery2);
            deleteQuery.AppendFormat("WHERE HojoUnionId IN ({0}) ", subQuery1);

            return (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString()));
        }

        /// <summary>
        /// 補助科目テーブルを参照するテーブルのカラムの値を、nullに一括更新を行います。
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="hojoIdList"></param>
        /// <param name="hojoType"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchClearRefMasterId_ReferHojo(string tableName, List<int> hojoIdList, HojoType hojoType)
        {
            // Chunks of 2000 IDs. An empty list returns 0 without ever looking up the column
            // names.
            Queue<int> queue = new Queue<int>(hojoIdList);
            int returnValue = 0;

            while (0 < queue.Count)
            {
                List<int> currentList = new List<int>();
                while (0 < queue.Count && currentList.Count < 2000)
                {
                    currentList.Add(queue.Dequeue());
                }

                // One UPDATE per target column per chunk, each filtering on the same column it
                // clears. For example, JournalPay with HojoType.Sho gives DrShoId and CrShoId, so
                // 4500 IDs produce 3 chunks × 2 columns = 6 statements. A row matching in both
                // columns is counted by each statement that updates it.
                foreach (string targetColumnName in GetTargetColumnNames_ReferHojo(tableName, hojoType))
                {
                    StringBuilder update = new StringBuilder();
                    // The trailing comma joins the UpdateTime assignment onto the same SET list.
                    update.AppendFormat("UPDATE {0} SET {1} = NULL, ", tableName, targetColumnName);
                    update.Append("UpdateTime = @UpdateTime ");

                    // A new builder for each column, so each statement carries only its own IN
                    // parameters. The @UpdateTime parameter is added to where.Parameters so that
                    // GetParameterArray returns it together with the IN parameters.
                    WhereQueryBuilder where = new WhereQueryBuilder(update);
                    where.AppendCollection<int>(targetColumnName, currentList);
                    where.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", TableGateway.ToDBDateTime(DateTime.Now)));

                    returnValue += (new TORMETO.BaseFramework.DB.Database()).ExecuteCommand(update.ToString(), where.GetParameterArray());
                }
            }

            return returnValue;
        }
        /// <summary>
        /// 補助科目を参照するテーブルのWhere条件に使用するカラム名を返却します。
        /// </summary>
        /// <remarks>本メソッド内で使用するtableNameはPCA.BaseFrameWork内のTableDefを使用しています。</remarks>
        /// <param name="tableName"></param>
        /// <param name="hojoType"></param>
        /// <returns></returns>
        private static string GetTargetColumnName_ReferHojo(string tableName, HojoType hojoType)
        {
            // Stays empty when no case matches, and the check below turns that into an exception.
            string targetColumnName = string.Empty;

            switch (tableName)
            {
                // For these three tables, Hojo and Cyu share the HojoId column constant and Sho
                // uses ShoId. Any other HojoType leaves the name empty.
                case TableDef.InTranAdjustedData.TableName:
                case TableDef.NotesStatementItem.TableName:
                case TableDef.PastZan.TableName:
                    switch (hojoType)
                    {
                        case HojoType.Hojo:
                        case HojoType.Cyu:
                            targetColumnName = TableDef.InTranAdjustedData.HojoId;
                            break;
                        case HojoType.Sho:
                            targetColumnName = TableDef.InTranAdjustedData.ShoId;
                            break;
                    }
                    break;
                // InventoryEdit ignores hojoType and always returns its insert-position Hojo
                // column.
                case TableDef.InventoryEdit.TableName:
                    targetColumnName = TableDef.InventoryEdit.InsertPositionHojoId;
                    break;
                // KmkMemo and KmkReference also ignore hojoType and share the HojoId constant
                // taken from KmkReference.
                case TableDef.KmkMemo.TableName:
                case TableDef.KmkReference.TableName:
                    targetColumnName = TableDef.KmkReference.HojoId;
                    break;
                // BusinessAnalysisItemEntry maps only Cyu and Sho, so HojoType.Hojo leaves the
                // name empty and throws.
                case TableDef.BusinessAnalysisItemEntry.TableName:
                    switch (hojoType)
                    {
                        case HojoType.Cyu:
                            targetColumnName = TableDef.BusinessAnalysisItemEntry.CyuId;
                            break;
                        case HojoType.Sho:
                            targetColumnName = TableDef.BusinessAnalysisItemEntry.ShoId;
                            break;
                    }
                    break;
            }

            // Covers both an unlisted table and an unlisted HojoType for a listed table.
            if ( string.IsNullOrEmpty( targetColumnName ) )
            {
                throw new TormetoArgumentException( "想定していないtableNameとhojoTypeの組み合わせが指定されました。" );
            }

            return targetColumnName;
        }
        /// <summary>
        /// 補助科目を参照するテーブルのnullに更新するカラム名を返却します。
        /// </summary>
        /// <remarks>本メソッド内で使用するtableNameはPCA.BaseFrameWork内のTableDefを使用しています。</remarks>
        /// <param name="tableName"></param>
        /// <param name="hojoType"></param>
        /// <returns></returns>
        private static string[] GetTargetColumnNames_ReferHojo(string tableName, HojoType hojoType)
        {
            // Stays null when no case matches, which the check below turns into an exception.
            string[] targetColumnNames = null;

            switch (tableName)
            {
                // Both journal tables use JournalPay's debit/credit column constants. Hojo and Cyu
                // clear the HojoId pair, and Sho clears the ShoId pair.
                case TableDef.JournalPay.TableName:
                case TableDef.JournalErrorMessageEntry.TableName:
                    switch (hojoType)
                    {
                        case HojoType.Hojo:
                        case HojoType.Cyu:
                            targetColumnNames = new string[] { TableDef.JournalPay.DrHojoId, TableDef.JournalPay.CrHojoId };
                            break;
                        case HojoType.Sho:
                            targetColumnNames = new string[] { TableDef.JournalPay.DrShoId, TableDef.JournalPay.CrShoId };
                            break;
                    }
                    break;
                // KmkReference returns eight columns. ConnectionHojoId comes first in both arrays,
                // followed by seven Cyu or Sho columns for Shikin, CF direct and CF indirect (each
                // debit and credit) and CF adjustment.
                case TableDef.KmkReference.TableName:
                    switch (hojoType)
                    {
                        case HojoType.Hojo:
                        case HojoType.Cyu:
                            targetColumnNames = new string[] { TableDef.KmkReference.ConnectionHojoId, TableDef.KmkReference.DrShikinCyuId, TableDef.KmkReference.CrShikinCyuId,
                                                              TableDef.KmkReference.DrCfDirectCyuId, TableDef.KmkReference.CrCfDirectCyuId,
                                                              TableDef.KmkReference.DrCfIndirectCyuId, TableDef.KmkReference.CrCfIndirectCyuId, TableDef.KmkReference.CfAdjustmentCyuId };
                            break;
                        case HojoType.Sho:
                            targetColumnNames = new string[] { TableDef.KmkReference.ConnectionHojoId,TableDef.KmkReference.DrShikinShoId, TableDef.KmkReference.CrShikinShoId,
                                                              TableDef.KmkReference.DrCfDirectShoId, TableDef.KmkReference.CrCfDirectShoId,
                                                              TableDef.KmkReference.DrCfIndirectShoId, TableDef.KmkReference.CrCfIndirectShoId, TableDef.KmkReference.CfAdjustmentShoId };
                            break;
                    }
                    break;

            }

            // Any other table, or a HojoType not listed for a listed table, throws.
            if (targetColumnNames == null)
            {
                throw new TormetoArgumentException("想定していないtableNameとhojoTypeの組み合わせが指定されました。");
            }

            return targetColumnNames;
        }

        /// <summary>
        /// 補助科目を参照している科目メモで、補助科目情報が見つからないレコードを削除します。
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteKmkMemo_Kmk()
        {
            // One unchunked DELETE on KmkMemo.
            StringBuilder deleteQuery = new StringBuilder();

            deleteQuery.AppendFormat("DELETE FROM {0} ", TableDef.KmkMemo.TableName);

            // HojoId gets AppendNull with true, the same call BatchDelete_NullValue uses for each
            // of its columns.
            WhereQueryBuilder where = new WhereQueryBuilder(deleteQuery);
            where.AppendNull(TableDef.KmkMemo.HojoId, true);

            // Returns the number of KmkMemo rows removed.
            return (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
        }

        /// <summary>
        /// 指定の補助区分が設定されている科目メモレコードの削除を行います。
        /// </summary>
        /// <param name="hojoTypeList">削除する補助科目の補助区分リスト</param>
        /// <returns>削除レコード数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteKmkMemo_Hojo(List<HojoType> hojoTypeList)
        {
            // One unchunked DELETE: the whole hojoTypeList goes into a single subquery.
            StringBuilder deleteQuery = new StringBuilder();
            deleteQuery.AppendFormat("DELETE FROM {0} ", TableDef.KmkMemo.TableName);

            StringBuilder subQuery = new StringBuilder();
            subQuery.AppendFormat("SELECT Id FROM {0} ", TableDef.Hojo.TableName);

            // The HojoType condition is written into subQuery, which selects the Hojo Ids of the
            // requested types.
            WhereQueryBuilder where = new WhereQueryBuilder(subQuery);
            where.AppendCollection<HojoType>(TableDef.Hojo.HojoType, hojoTypeList);

            // Embedded only after the condition has been appended. The outer statement removes the
            // KmkMemo rows whose HojoId belongs to those Hojo rows.
            deleteQuery.AppendFormat("WHERE HojoId IN ({0}) ", subQuery);

            return (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
        }

        #region 部門テーブルのカスタム

        /// <summary>
        /// 部門テーブルの指定レコードを削除します。
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDeleteBu(List<int> idList)
        {
            // Chunks of 2000 IDs, each becoming one DELETE on the Bu table keyed on
            // TableDef.Bu.Id. An empty list returns 0.
            Queue<int> queue = new Queue<int>(idList);
            int returnValue = 0;

            while (0 < queue.Count)
            {
                List<int> currentList = new List<int>();
                while (0 < queue.Count && currentList.Count < 2000)
                {
                    currentList.Add(queue.Dequeue());
                }

                StringBuilder deleteQuery = new StringBuilder();
                deleteQuery.AppendFormat("DELETE FROM {0} ", TableDef.Bu.TableName);

                WhereQueryBuilder where = new WhereQueryBuilder(deleteQuery);
                where.AppendCollection<int>(TableDef.Bu.Id, currentList);

                returnValue += (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
            }

            return returnValue;
        }

        /// <summary>
        /// 部門を参照するテーブルより指定のレコードの削除を行います。
        /// </summary>
        /// <param name="tableName">削除対象テーブル名</param>
        /// <param name="idList">部門IDリスト</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDeleteRefMaster_ReferBu(string tableName, List<int> idList)
        {
            //指定の部門IDのレコードを削除
            Queue<int> queue = new Queue<int>(idList);
            // Counts only rows deleted from tableName; the dependent deletions below are not
            // included.
            int returnValue = 0;

            while (0 < queue.Count)
            {
                List<int> currentList = new List<int>();
                // Chunks of 2000 Bu IDs, so the dependent deletes and the main delete each see the
                // same chunk.
                while (0 < queue.Count && currentList.Count < 2000)
                {
                    currentList.Add(queue.Dequeue());
                }

                //指定の手形データに紐づく手形記載データ等の削除
                if (tableName == TableDef.NotesStatementHeader.TableName)
                {
                    // For NotesStatementHeader, the five detail tables are cleared first through a
                    // subquery on the header rows, so this must run before those header rows are
                    // deleted in the same chunk.
                    int returnValueData = BatchDeleteNotesStatement_ReferBu(currentList);
                }
                else if (tableName == TableDef.InventoryEdit.TableName)
                {
                    //棚卸データに紐づく棚卸編集データの削除
                    int returnValueData = BatchDeleteInventoryEdit_ReferBu(currentList);
                }

                // For InventoryEdit, the branch above has already removed this chunk's
                // InventoryEditData rows by this point.
                StringBuilder deleteQuery = new StringBuilder();
                deleteQuery.AppendFormat("DELETE FROM {0} ", tableName);

                WhereQueryBuilder where = new WhereQueryBuilder(deleteQuery);
                // An unknown tableName throws here, before the chunk's DELETE runs. With an empty
                // idList this line is never reached.
                string columnName_RefBu = GetTargetColumnName_ReferBu(tableName);
                where.AppendCollection<int>(columnName_RefBu, currentList);

                returnValue += (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
            }

            return returnValue;
        }

        /// <summary>
        /// 手形記載データを参照する手形データより指定のレコードの削除を行います。
        /// </summary>
        /// <param name="buIdList"></param>
        /// <returns></returns>
        private int BatchDeleteNotesStatement_ReferBu(List<int> buIdList)
        {
            // The five detail tables are deleted in this fixed order, each filtered by
            // NotesStatementHeaderId.
            string[] deleteTableNames = new string[] { TableDef.NotesStatementData.TableName, TableDef.NotesStatementCaption.TableName,
                TableDef.NotesStatementClass.TableName, TableDef.NotesStatementItem.TableName, TableDef.NotesStatementHfText.TableName };

            int returnValue = 0;

            // Each pass builds new query text and a new WhereQueryBuilder, so every statement
            // carries its own parameter set from GetParameterArray.
            foreach (string deleteTableName in deleteTableNames)
            {
                StringBuilder deleteQuery = new StringBuilder();
                deleteQuery.AppendFormat("DELETE FROM {0} ", deleteTableName);

                StringBuilder subQuery = new StringBuilder();
                subQuery.AppendFormat("SELECT Id FROM {0} ", TableDef.NotesStatementHeader.TableName);

                WhereQueryBuilder where = new WhereQueryBuilder(subQuery);
                // Resolves to TableDef.Bu.BuId, the column NotesStatementHeader uses for the Bu
                // reference.
                string columnName_ReferBu = GetTargetColumnName_ReferBu(TableDef.NotesStatementHeader.TableName);
                where.AppendCollection<int>(columnName_ReferBu, buIdList);

                // The subquery is embedded after its condition has been appended, so the header
                // filter is included.
                deleteQuery.AppendFormat(" WHERE NotesStatementHeaderId IN ({0}) ", subQuery);

                returnValue += (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
            }

            // Sum across the five tables. BatchDeleteRefMaster_ReferBu stores it in a local and
            // does not add it to its own total.
            return returnValue;
        }

        /// <summary>
        /// 部門を参照するテーブルのカラム値をnullに更新します。
        /// </summary>
        /// <param name="tableName">部門参照テーブル名</param>
        /// <param name="buIdList">部門IDリスト</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchClearRefMasterId_ReferBu(string tableName, List<int> buIdList)
        {
            //指定の部門IDを参照するレコードのnull化
            Queue<int> queue = new Queue<int>(buIdList);
            // Chunks of 2000 IDs. An empty list skips both the updates and the PeriodicPapers
            // refresh and returns 0.
            int returnValue = 0;

            while (0 < queue.Count)
            {
                List<int> currentList = new List<int>();
                while (0 < queue.Count && currentList.Count < 2000)
                {
                    currentList.Add(queue.Dequeue());
                }

                StringBuilder updateQuery = new StringBuilder();
                // The column is resolved once per chunk, and an unknown table throws here on the
                // first chunk.
                string columnName_ReferBU = GetTargetColumnName_ReferBu(tableName);

                updateQuery.AppendFormat("UPDATE {0} SET {1} = NULL ", tableName, columnName_ReferBU);

                //UpdateTimeカラムが存在するテーブルのみ更新日時を更新
                bool isExist_UpdateTime = IsExist_UpdateTime(tableName);
                // One flag, from IsExist_UpdateTime, decides both the SET fragment and the
                // @UpdateTime parameter below, keeping placeholder and parameter paired.
                if (isExist_UpdateTime)
                {
                    // The leading comma is needed because the fragment follows "SET column =
                    // NULL".
                    updateQuery.Append(", UpdateTime = @UpdateTime ");
                }

                WhereQueryBuilder where = new WhereQueryBuilder(updateQuery);
                where.AppendCollection<int>(columnName_ReferBU, currentList);
                if (isExist_UpdateTime)
                {
                    where.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", TableGateway.ToDBDateTime(DateTime.Now)));
                }

                // Adds this chunk's affected-row count to the total.
                returnValue += (new TORMETO.BaseFramework.DB.Database()).ExecuteCommand(updateQuery.ToString(), where.GetParameterArray());
            }


            // PeriodicPapersDataテーブルを更新した場合
            if (returnValue != 0 && tableName == TableDef.PeriodicPapersData.TableName)
            {
                // Runs once after all chunks, and only when the table is PeriodicPapersData and at
                // least one row was updated; zero affected rows skips it.
                DAFactory.Instance.CreateDAPeriodicPapersData().UpdatePeriodicPapers();
            }

            return returnValue;
        }
        /// <summary>
        /// 棚卸データを参照する棚卸編集データより指定のレコードの削除を行います。
        /// </summary>
        /// <param name="buIdList"></param>
        /// <returns></returns>
        private int BatchDeleteInventoryEdit_ReferBu(List<int> buIdList)
        {
            // Only InventoryEditData is deleted here; the InventoryEdit rows themselves are
            // removed afterwards by the caller.
            string deleteTableName = TableDef.InventoryEditData.TableName;

            StringBuilder deleteQuery = new StringBuilder();
            deleteQuery.AppendFormat("DELETE FROM {0} ", deleteTableName);

            StringBuilder subQuery = new StringBuilder();
            subQuery.AppendFormat("SELECT Id FROM {0} ", TableDef.InventoryEdit.TableName);

            // The Bu condition goes into the subquery that selects the InventoryEdit Ids.
            WhereQueryBuilder where = new WhereQueryBuilder(subQuery);
            string columnName_ReferBu = GetTargetColumnName_ReferBu(TableDef.InventoryEdit.TableName);
            where.AppendCollection<int>(columnName_ReferBu, buIdList);

            // The subquery is embedded after its condition has been appended, and the parameters
            // are passed with the outer DELETE.
            deleteQuery.AppendFormat(" WHERE InventoryEditId IN ({0}) ", subQuery);

            return (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
        }
        /// <summary>
        /// 部門を参照するテーブルのWhere条件に使用するカラム名を返却します。
        /// </summary>
        private static string GetTargetColumnName_ReferBu(string tableName)
        {
            // Every mapped table returns a name; all other table names fall through to the throw
            // after the switch.
            switch (tableName)
            {
                case TableDef.BusinessAnalysisElementEntry.TableName:
                case TableDef.InitialBu.TableName:
                case TableDef.InTranAdjustedData.TableName:
                case TableDef.InventoryEdit.TableName:
                case TableDef.NotesStatementHeader.TableName:
                case TableDef.NotesStatementData.TableName:
                case TableDef.NotesStatementItem.TableName:
                case TableDef.PastZan.TableName:
                case TableDef.PeriodicPapersData.TableName:
                case TableDef.DateZan.TableName:
                    // All ten tables above share the TableDef.Bu.BuId column name.
                    return TableDef.Bu.BuId;
                // Both group-entry tables share the EntryBuId column constant taken from
                // BuGroupEntry.
                case TableDef.BuGroupEntry.TableName:
                case TableDef.MgrGroupEntry.TableName:
                    return TableDef.BuGroupEntry.EntryBuId;
                // MasterLock uses its own lock column for Bu.
                case TableDef.MasterLock.TableName:
                    return TableDef.MasterLock.LockBuId;
            }

            // Reached only when no case returned, because the switch has no default.
            throw new TormetoArgumentException("想定していないtableNameが指定されました。");
        }
        #endregion

        #region 部門グループテーブルのカスタム

        /// <summary>
        /// 部門グループテーブルの指定レコードを削除します。
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDeleteBuGroup(List<int> idList)
        {
            // Chunks of 2000 IDs, each becoming one DELETE on BuGroup keyed on
            // TableDef.BuGroup.Id. An empty list executes nothing and returns 0.
            Queue<int> queue = new Queue<int>(idList);
            int returnValue = 0;

            while (0 < queue.Count)
            {
                List<int> currentList = new List<int>();
                while (0 < queue.Count && currentList.Count < 2000)
                {
                    currentList.Add(queue.Dequeue());
                }

                StringBuilder deleteQuery = new StringBuilder();
                deleteQuery.AppendFormat("DELETE FROM {0} ", TableDef.BuGroup.TableName);

                WhereQueryBuilder where = new WhereQueryBuilder(deleteQuery);
                where.AppendCollection<int>(TableDef.BuGroup.Id, currentList);

                // Adds each chunk's count, so the result is the total number of BuGroup rows
                // removed.
                returnValue += (new TORMETO.BaseFramework.DB.Database().ExecuteCommand(deleteQuery.ToString(), where.GetParameterArray()));
            }

            return returnValue;
        }

        #endregion
    }
}
