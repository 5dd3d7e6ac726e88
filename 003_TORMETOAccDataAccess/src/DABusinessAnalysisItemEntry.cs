/*
 * Reads and writes rows of the BusinessAnalysisItemEntry table. Each method creates its own
 * BusinessAnalysisItemEntryGateway and builds its SQL text in a StringBuilder, so no state is kept
 * between calls. Selects start from the gateway's select phrase, add optional lock hints and WHERE
 * conditions, and turn each row into a BEBusinessAnalysisItemEntry through CreateFromReader, which
 * reads columns by position. Bulk inserts pass the column map from CreateEntityList to
 * BatchInsertCommand, while single Insert and Update hand the same ten values to the gateway in a
 * fixed order. Deletes remove one key pair, the rows of one or more parent item ids, rows matching
 * one of three reference columns, or the whole table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// The class derives from ContextBoundObject, so calls into it pass through a context where
    /// these attributes, together with the per-method MethodException and
    /// TransactionSupport(Required) attributes, can act around each call.
    /// </summary>
    [ExceptionContext("経営分析計算項目要素", "DA", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DABusinessAnalysisItemEntry : System.ContextBoundObject
    {
        #region ### 定数 ###
        /// <summary>
        /// Holds the same text as the first ExceptionContext argument above, so the two must be
        /// edited together.
        /// </summary>
        internal const string Info = "経営分析計算項目要素";
        /// <summary>
        /// Holds the same layer code as the second ExceptionContext argument.
        /// </summary>
        internal const string ErrCode = "DA";
        #endregion

        #region 作成データ列設定
        /// <summary>
        /// Builds the column map used by both BatchInsert overloads: column name, DbType, size, and
        /// a selector that reads the value from an entry. A new list is built on each call.
        /// </summary>
        private static List<BatchCommandData<BEBusinessAnalysisItemEntry>> CreateEntityList()
        {
            // The order here sets the column order of the batch insert. It should list the same
            // ten columns as the positional Insert and Update calls further down.
            List<BatchCommandData<BEBusinessAnalysisItemEntry>> entityList = new List<BatchCommandData<BEBusinessAnalysisItemEntry>>();
            // Size is null for numeric columns. Only CalculationCode passes a size, 4.
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("BusinessAnalysisItemId", DbType.Int32, null, entry => entry.BusinessAnalysisItemId));
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("LineNumber", DbType.Int32, null, entry => entry.LineNumber));
            // The enum is cast to short to match DbType.Int16. CreateFromReader reads it back with
            // GetInt16 and casts it to the enum again.
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("DataType", DbType.Int16, null, entry => (short)entry.DataType));
            // The four reference ids go through TableGateway.ToDBInt, as in Insert and Update, and
            // are read back with FromDBInt, so both directions convert the same way.
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("KmkId", DbType.Int32, null, entry => TableGateway.ToDBInt(entry.KmkId)));
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("CyuId", DbType.Int32, null, entry => TableGateway.ToDBInt(entry.CyuId)));
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("ShoId", DbType.Int32, null, entry => TableGateway.ToDBInt(entry.ShoId)));
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("ItemId", DbType.Int32, null, entry => TableGateway.ToDBInt(entry.ItemId)));
            // Declared as a string of size 4. Values are converted with ToDBString, the
            // counterpart of FromDBString in CreateFromReader.
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("CalculationCode", DbType.String, 4, entry => TableGateway.ToDBString(entry.CalculationCode)));
            // Numeric is written as Decimal, and CreateFromReader reads it back with GetDecimal.
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("Numeric", DbType.Decimal, null, entry => entry.Numeric));
            // Written as Int16 like DataType and read back with GetInt16 as MarkType.
            entityList.Add(new BatchCommandData<BEBusinessAnalysisItemEntry>("MarkType", DbType.Int16, null, entry => (short)entry.MarkType));

            // Ten columns in all. BatchInsert passes this count to BatchInsertCommand together
            // with the list.
            return entityList;
        }
        #endregion

        #region カスタム処理
        /// <summary>
        /// 経営分析計算項目IDから取得
        /// </summary>
        /// <param name="businessAnalysisItemIdList">経営分析計算項目ID一覧</param>
        /// <param name="withUpdlock">更新ロックをする：true / しない：false</param>
        /// <returns>経営分析計算項目要素情報(一覧)</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BEBusinessAnalysisItemEntry> SelectByBusinessAnalysisItemId(List<int> businessAnalysisItemIdList, bool withUpdlock)
        {
            // A null or empty id list returns an empty list at once, so no query is built. Without
            // this, AppendCollection would receive a null or empty collection.
            if (businessAnalysisItemIdList == null || businessAnalysisItemIdList.Count == 0)
            {
                return new List<BEBusinessAnalysisItemEntry>();
            }

            List<BEBusinessAnalysisItemEntry> beList = new List<BEBusinessAnalysisItemEntry>();
            // The gateway supplies the SELECT phrase and runs the reader. A new one is created per
            // call.
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();

            StringBuilder cmdText = new StringBuilder();
            // The builder is given cmdText, so its conditions go into the same command text, and
            // their values are collected in builder.Parameters for ExecuteReader.
            WhereQueryBuilder builder = new WhereQueryBuilder(cmdText);
            //SELECT
            cmdText.Append(gateway.SelectPhrase);
            //FROM～LEFT OUTER JOIN
            if (withUpdlock)
            {
                /// SQLServer ロック
                cmdText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE句
            builder.AppendCollection<Int32>("BusinessAnalysisItemId", businessAnalysisItemIdList);

            // The lock hints go in at two places. SQL Server's hint follows the FROM part, before
            // the WHERE conditions, while PostgreSQL's comes after them at the end of the
            // statement. Both helpers are called whenever withUpdlock is true, and DatabaseFactory
            // decides what text each one returns.
            if (withUpdlock)
            {
                /// PostgreSQL ロック
                cmdText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed when the loop ends, even if CreateFromReader throws partway
            // through.
            using (var reader = gateway.ExecuteReader(cmdText, builder.Parameters))
            {
                while (reader.Read())
                {
                    // Each row becomes one entity through CreateFromReader, which relies on the
                    // column order of gateway.SelectPhrase.
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }

        /// <summary>
        /// 一括登録(BusinessAnalysisItemEntry)
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BEBusinessAnalysisItemEntry> BatchInsert(List<BEBusinessAnalysisItemEntry> beBusinessAnalysisItemEntryList)
        {
            // A null or empty input returns a new empty list, not the argument, and no command
            // runs.
            if (beBusinessAnalysisItemEntryList == null || beBusinessAnalysisItemEntryList.Count == 0)
            {
                return new List<BEBusinessAnalysisItemEntry>();
            }

            var entityList = CreateEntityList();
            // The table name is passed as text here, not taken from gateway.TableName. It must
            // match the table the gateway uses.
            var batch = new BatchInsertCommand<BEBusinessAnalysisItemEntry>("BusinessAnalysisItemEntry", entityList.Count, entityList, null, 0);
            batch.Execute(beBusinessAnalysisItemEntryList);

            // Returns the same list it was given, unchanged by this method.
            return beBusinessAnalysisItemEntryList;
        }
        /// <summary>
        /// 一括登録(BusinessAnalysisItem)
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BEBusinessAnalysisItemEntry> BatchInsert(List<BEBusinessAnalysisItem> beBusinessAnalysisItemList)
        {
            // A null or empty parent list returns an empty list without touching the database.
            if (beBusinessAnalysisItemList == null || beBusinessAnalysisItemList.Count == 0)
            {
                return new List<BEBusinessAnalysisItemEntry>();
            }

            List<BEBusinessAnalysisItemEntry> beBusinessAnalysisItemEntryList = new List<BEBusinessAnalysisItemEntry>();

            // Flattens the entries of every parent item into one list so that a single batch
            // insert covers them all.
            foreach (BEBusinessAnalysisItem target in beBusinessAnalysisItemList)
            {
                // Line numbers restart at 1 for each parent. For example, parents A with three
                // entries and B with two give A's entries 1, 2, 3 and B's entries 1, 2, so five
                // rows are inserted.
                int lineNumber = 1;
                // Each parent's BusinessAnalysisItemEntryList must not be null, because ForEach is
                // called on it directly.
                target.BusinessAnalysisItemEntryList.ForEach(entry =>
                {
                    // This overwrites any LineNumber the caller set. Entries are numbered in list
                    // order, and the post-increment uses the value before adding one.
                    entry.LineNumber = lineNumber++;
                    // Copies the parent's Id into each entry. The parent Id therefore has to be
                    // set before this call.
                    entry.BusinessAnalysisItemId = target.Id;
                    // The entry objects themselves are added, not copies, so the caller's entries
                    // now carry the new LineNumber and BusinessAnalysisItemId.
                    beBusinessAnalysisItemEntryList.Add(entry);
                });
            }

            var entityList = CreateEntityList();
            var batch = new BatchInsertCommand<BEBusinessAnalysisItemEntry>("BusinessAnalysisItemEntry", entityList.Count, entityList, null, 0);
            batch.Execute(beBusinessAnalysisItemEntryList);

            // Returns the flattened list, which holds the same entry objects as the parents'
            // lists.
            return beBusinessAnalysisItemEntryList;
        }

        /// <summary>
        /// 経営分析計算項目IDを指定して一括削除
        /// </summary>
        /// <param name="businessAnalysisItemId">経営分析計算項目ID</param>
        /// <returns>削除された件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int DeleteByBusinessAnalysisItemId(int businessAnalysisItemId)
        {
            // Deletes every entry row whose BusinessAnalysisItemId equals the given id, whatever
            // its line number.
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();

            StringBuilder cmdText = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(cmdText);

            cmdText.Append("DELETE FROM ");
            // Appending the table name after "DELETE FROM " leaves the builder to add the WHERE
            // condition and its parameter.
            cmdText.Append(gateway.TableName);
            builder.Append<Int32>("BusinessAnalysisItemId", businessAnalysisItemId);
            
            // Returns the count from ExecuteCommand, described in the doc comment as the number of
            // deleted rows.
            return gateway.ExecuteCommand(cmdText, builder.Parameters);
        }

        /// <summary>
        /// 経営分析計算項目IDを指定して一括削除（リスト指定）
        /// </summary>
        /// <param name="businessAnalysisItemIdList">経営分析計算項目ID</param>
        /// <returns>削除された件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int DeleteByBusinessAnalysisItemId(List<int> businessAnalysisItemIdList)
        {
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();

            StringBuilder cmdText = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(cmdText);

            cmdText.Append("DELETE FROM ");
            cmdText.Append(gateway.TableName);
            // Same as the single-id overload, but the condition is built from the whole collection
            // by AppendCollection. Unlike SelectByBusinessAnalysisItemId, there is no early return
            // for a null or empty list.
            builder.AppendCollection<Int32>("BusinessAnalysisItemId", businessAnalysisItemIdList);
            
            return gateway.ExecuteCommand(cmdText, builder.Parameters);
        }

        /// <summary>
        /// 指定した種類と番号から経営分析計算項目要素を削除
        /// </summary>
        /// <param name="entryItemType">入力項目種別</param>
        /// <param name="id">ID</param>
        /// <returns>削除された件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int DeleteByEntryTypeAndId(EntryItemType entryItemType, int id)
        {
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();

            StringBuilder cmdText = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(cmdText);

            cmdText.Append("DELETE FROM ");
            cmdText.Append(gateway.TableName);

            // Maps the entry type to the column holding that kind of id. For example,
            // EntryItemType.Hojo with id 7 deletes rows where CyuId is 7.
            string col = string.Empty;
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    col = "KmkId";
                    break;
                case EntryItemType.Hojo:
                    col = "CyuId";
                    break;
                case EntryItemType.Bu:
                    col = "ShoId";
                    break;
                // For any other entry type the method returns 0 without running a command. The
                // DELETE text built so far is simply dropped.
                default:
                    return 0;
            }

            builder.Append<Int32>(col, id);

            return gateway.ExecuteCommand(cmdText, builder.Parameters);
        }

        /// <summary>
        /// 全ての経営分析計算項目要素を削除
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public void DeleteAll()
        {
            // Deletes every row in the table, because no builder or WHERE condition is used.
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();

            StringBuilder cmdText = new StringBuilder();

            cmdText.Append("DELETE FROM ");
            cmdText.Append(gateway.TableName);

            // The overload without parameters is called, and the affected count is discarded
            // because the method returns void.
            gateway.ExecuteCommand(cmdText);
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Parameterless constructor. The base call is ContextBoundObject's constructor.
        /// </summary>
        public DABusinessAnalysisItemEntry()
            : base()
        {

        }
        #endregion
        #region 抽象メソッド
        /// <summary>
        /// Fills one entity from the current reader row by column position, not by name. The order
        /// below must therefore match the column order of gateway.SelectPhrase exactly, or values
        /// land in the wrong properties or a Get call fails on a type mismatch.
        /// </summary>
        protected static BEBusinessAnalysisItemEntry CreateFromReader(System.Data.IDataReader reader)
        {
            // 経営分析計算項目要素情報
            BEBusinessAnalysisItemEntry beBusinessAnalysisItemEntry = new BEBusinessAnalysisItemEntry();

            // SELECT句の順に格納
            //経営分析計算項目ID 
            int index = 0;
            // The post-increment moves index forward one column per property: columns 0 to 9 in
            // turn.
            beBusinessAnalysisItemEntry.BusinessAnalysisItemId = reader.GetInt32(index++);
            //行番号 
            beBusinessAnalysisItemEntry.LineNumber = reader.GetInt32(index++);
            //データ種別 
            beBusinessAnalysisItemEntry.DataType = (BusinessAnalysisItemEntryDataType)reader.GetInt16(index++);
            //科目ID 
            beBusinessAnalysisItemEntry.KmkId = TableGateway.FromDBInt(reader, index++);
            //補助ID 
            beBusinessAnalysisItemEntry.CyuId = TableGateway.FromDBInt(reader, index++);
            //部門ID 
            beBusinessAnalysisItemEntry.ShoId = TableGateway.FromDBInt(reader, index++);
            //品目ID 
            beBusinessAnalysisItemEntry.ItemId = TableGateway.FromDBInt(reader, index++);
            //計算コード 
            beBusinessAnalysisItemEntry.CalculationCode = TableGateway.FromDBString(reader, index++);
            //数値 
            beBusinessAnalysisItemEntry.Numeric = reader.GetDecimal(index++);
            //符号 
            beBusinessAnalysisItemEntry.MarkType = (MarkType)reader.GetInt16(index++);

            // The reader is not advanced here. The calling loop owns reader.Read().
            return beBusinessAnalysisItemEntry;
        }
        /// <summary>
        /// 経営分析計算項目要素をSELECTします。
        /// </summary>
        /// <returns>経営分析計算項目要素情報(一覧)</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisItemEntry> Select(bool withUpdlock)
        {
            // 経営分析計算項目要素情報(一覧)
            List<BEBusinessAnalysisItemEntry> beBusinessAnalysisItemEntryList = new List<BEBusinessAnalysisItemEntry>();

            // 経営分析計算項目要素ゲートウエイクラス
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();

            // No conditions are added, but the builder is still created so that its empty
            // Parameters collection can be passed to ExecuteReader.
            StringBuilder cmdText = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(cmdText);

            // SELECT句
            cmdText.Append(gateway.SelectPhrase);
            // FROM～LEFT OUTER JOIN
            if (withUpdlock)
            {
                /// SQLServer ロック
                cmdText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE句 無し SELECT * FROM 経営分析計算項目要素のみ

            if (withUpdlock)
            {
                /// PostgreSQL ロック
                cmdText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Without a WHERE clause, this returns every row of the table, locked when withUpdlock
            // is true.
            using (var reader = gateway.ExecuteReader(cmdText, builder.Parameters))
            {
                while (reader.Read())
                {
                    beBusinessAnalysisItemEntryList.Add(CreateFromReader(reader));
                }
            }
            // Returns an empty list when the table has no rows.
            return beBusinessAnalysisItemEntryList;
        }

        /// <summary>
        /// 経営分析計算項目要素をSELECTします。
        /// </summary>
        /// <returns>経営分析計算項目要素情報(一覧)</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisItemEntry> Select()
        {
            // Delegates with withUpdlock false, so no lock hints are added.
            return Select(false);
        }

        /// <summary>
        /// 経営分析計算項目要素をSELECTします。
        /// </summary>
        /// <returns>経営分析計算項目要素件数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount()
        {
            // 経営分析計算項目要素ゲートウエイクラス
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();

            // The builder stays empty, so the count covers the whole table.
            StringBuilder cmdText = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(cmdText);

            // SELECT部 
            cmdText.Append(gateway.SelectCountPhrase);

            // The scalar is cast straight to int, so the gateway has to return a boxed Int32 for
            // this cast to succeed.
            return (int)gateway.ExecuteScalar(cmdText, builder.Parameters);
        }

        /// <summary>
        /// 経営分析計算項目要素をINSERTします。
        /// </summary>
        /// <param name="beInsert">経営分析計算項目要素項目</param>
        /// <returns>経営分析計算項目要素情報</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBusinessAnalysisItemEntry Insert(BEBusinessAnalysisItemEntry beInsert)
        {
            // 経営分析計算項目要素ゲートウエイクラス
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();

            // 経営分析計算項目ID 
            // 行番号 
            // データ種別 
            // 科目ID 
            // 補助ID 
            // 部門ID 
            // 品目ID 
            // 計算コード 
            // 数値 
            // 符号 
            gateway.Insert((object)beInsert.BusinessAnalysisItemId
                        , (object)beInsert.LineNumber
                        , (object)(short)beInsert.DataType
                        , TableGateway.ToDBInt(beInsert.KmkId)
                        , TableGateway.ToDBInt(beInsert.CyuId)
                        , TableGateway.ToDBInt(beInsert.ShoId)
                        , TableGateway.ToDBInt(beInsert.ItemId)
                        , TableGateway.ToDBString(beInsert.CalculationCode)
                        , (object)beInsert.Numeric
                        , (object)(short)beInsert.MarkType
                       );

            // Returns the same object that was passed in. No values are read back from the
            // database.
            return beInsert;
        }

        /// <summary>
        /// 経営分析計算項目要素をDELETEします。
        /// </summary>
        /// <param name="beDelete">経営分析計算項目要素項目</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEBusinessAnalysisItemEntry beDelete)
        {
            // 経営分析計算項目要素ゲートウエイクラス
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();


            // Passes the entity's BusinessAnalysisItemId and LineNumber, the same pair the other
            // Delete overload takes, and returns the gateway's count.
            return gateway.Delete(beDelete.BusinessAnalysisItemId, beDelete.LineNumber);
        }

        /// <summary>
        /// 経営分析計算項目要素をDELETEします。
        /// </summary>
        /// <param name="businessAnalysisItemId">経営分析計算項目ID</param>
        /// <param name="lineNumber">行番号</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int businessAnalysisItemId, int lineNumber)
        {
            // 経営分析計算項目要素ゲートウエイクラス
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();


            // Same gateway call as the entity overload, for callers that hold only the two values.
            return gateway.Delete(businessAnalysisItemId, lineNumber);
        }

        /// <summary>
        /// 経営分析計算項目要素をUPDATEします。
        /// </summary>
        /// <param name="beUpdate">経営分析計算項目要素項目</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>経営分析計算項目要素情報</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBusinessAnalysisItemEntry Update(BEBusinessAnalysisItemEntry beUpdate, out int updatedCount)
        {
            // 経営分析計算項目要素ゲートウエイクラス
            BusinessAnalysisItemEntryGateway gateway = new BusinessAnalysisItemEntryGateway();

            // ゲートウエイのUpdateメソッド呼び出し
            // 経営分析計算項目ID 
            // 行番号 
            // データ種別 
            // 科目ID 
            // 補助ID 
            // 部門ID 
            // 品目ID 
            // 計算コード 
            // 数値 
            // 符号 
            updatedCount = gateway.Update(
                        (object)beUpdate.BusinessAnalysisItemId
                        , (object)beUpdate.LineNumber
                        , (object)(short)beUpdate.DataType
                        , TableGateway.ToDBInt(beUpdate.KmkId)
                        , TableGateway.ToDBInt(beUpdate.CyuId)
                        , TableGateway.ToDBInt(beUpdate.ShoId)
                        , TableGateway.ToDBInt(beUpdate.ItemId)
                        , TableGateway.ToDBString(beUpdate.CalculationCode)
                        , (object)beUpdate.Numeric
                        , (object)(short)beUpdate.MarkType
                        );

            // The count of updated rows is returned through updatedCount. The entity itself is
            // returned as passed in.
            return beUpdate;
        }
        #endregion
    }
}
