/*
 * Reads and writes the rows of the change-log table behind MyNumberChangeLogGateway, converting
 * each row to a BEMyNumberChangeLog and back. Single-row insert, update and delete go through the
 * gateway's typed methods. The batch deletes build their own DELETE statements with
 * WhereQueryBuilder and run them on a new Database, splitting ID lists into blocks of at most
 * 1000. Select builds its SQL from the gateway's select phrase, optional lock hints, the WHERE
 * conditions from AppendWherePhrase and an ORDER BY, then maps each row with CreateFromReader.
 * Inserts take their IDs from DAIdGenerator and stamp UpdateTime from the local clock, and updates
 * restamp it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework.DB;
using TORMETO.Logging;
using TORMETO.BaseFramework.MyNumber;

namespace TORMETO.BaseFramework.DataAccess.MyNumber
{
    /// <summary>
    /// 個人番号管理用更新履歴 Data Access Class (CSharpVo.vm)
    /// </summary>
    [ExceptionContext("個人番号管理用更新履歴", "DAMCL", ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAMyNumberChangeLog : ContextBoundObject
    {
        #region メッセージ
        /// <summary>例外文言</summary>
        internal const string Info = "個人番号管理用更新履歴";
        /// <summary>エラーコード</summary>
        internal const string ErrCode = "DAMCL";
        #endregion
        #region メソッド

        /// <summary>
        /// Reserves one contiguous ID range for the whole list and hands out the IDs in
        /// ChangeTypeComparer order, so the rank of each entry's ChangeType decides which IDs it
        /// gets. Entries of equal rank keep their list order because OrderBy is stable. The list
        /// goes to the gateway in its original order, with the IDs already set on its objects.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchInsert(List<BEMyNumberChangeLog> beInsertList)
        {
            MyNumberChangeLogGateway gateway = new MyNumberChangeLogGateway();

            DAIdGenerator idGenerator = new DAIdGenerator();
            // The loop below treats the returned value as the first of beInsertList.Count
            // consecutive IDs. With 3 entries and a return of 100, it assigns 100, 101 and 102.
            int startId = idGenerator.New(gateway.TableName, beInsertList.Count);

            // The clock is read once, so every row of the batch carries the same UpdateTime.
            DateTime updateTime = DateTime.Now;

            //IDの付与
            //IDは登録件数分の連番を付加して登録する。
            //1レコード単位でID生成処理を走らせるのは
            //パフォーマンス的によくないのでこのようにしている。
            foreach (BEMyNumberChangeLog log in beInsertList.OrderBy(log => log, new ChangeTypeComparer()))
            {
                log.Id = startId++;
                log.UpdateTime = updateTime;
            }

            return gateway.BatchInsert(beInsertList);
        }
        /// <summary>
        /// Deletes the given rows by Id, with at most 1000 IDs per statement, and returns the sum
        /// of the affected-row counts. Only the Id of each entry is read. For example, 2500 entries
        /// give blocks of 1000, 1000 and 500, which is three DELETE statements. An empty list runs
        /// no statement and returns 0.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDelete(List<BEMyNumberChangeLog> beDeleteList)
        {
            const int paramBlockCount = 1000;
            int deletedCount = 0;

            List<int> blockList = new List<int>();
            beDeleteList.ForEach(be =>
            {
                blockList.Add(be.Id);
                // A block is sent as soon as it holds 1000 IDs and is then cleared, so the same
                // list instance collects the next block.
                if (paramBlockCount == blockList.Count)
                {
                    deletedCount += this.BatchDeleteById(blockList);
                    blockList.Clear();
                }
            });
            // Sends what is left after the last full block. This is skipped when the count was an
            // exact multiple of 1000.
            if (0 < blockList.Count)
            {
                deletedCount += this.BatchDeleteById(blockList);
            }

            return deletedCount;
        }

        /// <summary>
        /// Runs one DELETE on the gateway's table, with an Id condition built from idList by
        /// AppendCollection. The callers keep idList at no more than 1000 entries.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        protected virtual int BatchDeleteById(List<int> idList)
        {
            MyNumberChangeLogGateway gateway = new MyNumberChangeLogGateway();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(String.Format("DELETE FROM {0}", gateway.TableName));
            whereQuery.AppendCollection("Id", idList);
            return new Database().ExecuteCommand(whereQuery.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// Deletes rows for the given staff IDs in the same blocks of 1000 as BatchDelete. Each
        /// statement also carries the FamilyType and ChangeType conditions that the core method
        /// adds, and the same changeType goes into every block.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDeleteFamilyLogByStaffId(List<int> staffIdList, MyNumberChangeType? changeType)
        {
            const int paramBlockCount = 1000;
            int deletedCount = 0;

            List<int> blockList = new List<int>();
            staffIdList.ForEach(staffId =>
            {
                blockList.Add(staffId);
                if (paramBlockCount == blockList.Count)
                {
                    deletedCount += this.BatchDeleteFamilyLogByStaffIdCore(blockList, changeType);
                    blockList.Clear();
                }
            });
            if (0 < blockList.Count)
            {
                deletedCount += this.BatchDeleteFamilyLogByStaffIdCore(blockList, changeType);
            }

            return deletedCount;
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        protected virtual int BatchDeleteFamilyLogByStaffIdCore(List<int> staffIdList, MyNumberChangeType? changeType)
        {
            // Builds DELETE FROM the table with three conditions: StaffId from the block,
            // FamilyType against MyNumberFamilyType.None, and ChangeType against the nullable
            // changeType. How the false and true flags shape the last two conditions is decided
            // inside WhereQueryBuilder.Append.
            MyNumberChangeLogGateway gateway = new MyNumberChangeLogGateway();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(String.Format("DELETE FROM {0}", gateway.TableName));
            whereQuery.AppendCollection("StaffId", staffIdList);
            whereQuery.Append<MyNumberFamilyType>("FamilyType", MyNumberFamilyType.None, false);
            whereQuery.Append("ChangeType", changeType, true);
            return new Database().ExecuteCommand(whereQuery.ToString(), whereQuery.GetParameterArray());
        }

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteAll()
        {
            // Hands the whole-table delete to the gateway and returns its count.
            var gateway = new MyNumberChangeLogGateway();
            return gateway.DeleteAll();
        }

        /// <summary>
        /// Deletes every row whose PersonType is in personTypeList, in a single statement. Unlike
        /// the ID-based deletes, this list is not split into blocks.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDeleteByPersonType(List<MyNumberPersonType> personTypeList)
        {
            MyNumberChangeLogGateway gateway = new MyNumberChangeLogGateway();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(String.Format("DELETE FROM {0}", gateway.TableName));
            whereQuery.AppendCollection("PersonType", personTypeList);
            return new Database().ExecuteCommand(whereQuery.ToString(), whereQuery.GetParameterArray());
        }

        #endregion

        #region メソッド
        #region CreateFromReader(IDataReader reader)
        /// <summary>
        /// 個人番号管理用更新履歴BEを構築する
        /// </summary>
        /// <param name="reader">検索結果</param>
        protected static BEMyNumberChangeLog CreateFromReader(IDataReader reader)
        {
            // Columns are read by position, so the select phrase must return them in the gateway's
            // s_Columns order, from Id at position 0 to PersonType at position 15.
            BEMyNumberChangeLog target = new BEMyNumberChangeLog();
            int i = 0;

            target.Id = reader.GetInt32(i++);
            target.StaffId = reader.GetInt32(i++);
            // FamilyType, ChangeType and PersonType are stored as 16-bit integers and cast to
            // their enums. BirthDate, RetireDate and DeathDate are plain Int32 values, not date
            // columns.
            target.FamilyType = (MyNumberFamilyType)reader.GetInt16(i++);
            target.ChangeType = (MyNumberChangeType)reader.GetInt16(i++);
            target.ManagementNo = TableGateway.FromDBString(reader, i++);
            target.Code = TableGateway.FromDBString(reader, i++);
            target.LastName = TableGateway.FromDBString(reader, i++);
            target.FirstName = TableGateway.FromDBString(reader, i++);
            target.BirthDate = reader.GetInt32(i++);
            target.RetireDate = reader.GetInt32(i++);
            target.DeathDate = reader.GetInt32(i++);
            target.AfterStr1 = TableGateway.FromDBString(reader, i++);
            target.AfterStr2 = TableGateway.FromDBString(reader, i++);
            target.AfterNum = reader.GetInt32(i++);
            // Strings and UpdateTime go through the TableGateway converters, the reverse of the
            // ToDB helpers used on write.
            target.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            target.PersonType = (MyNumberPersonType)reader.GetInt16(i++);

            return target;
        }

        #endregion

        #region AppendWherePhrase(WhereQueryBuilder whereQuery, BEMyNumberChangeLogCondition beCondition)

        /// <summary>
        /// Where用文言Builderの取得
        /// </summary>
        /// <param name="whereQuery">whereQuery</param>
        /// <param name="beCondition">検索条件用BE</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEMyNumberChangeLogCondition beCondition)
        {
            // A null condition adds no filter at all.
            if (beCondition == null)
            {
                return;
            }

            // Only Id, StaffId and PersonType can be filtered. Each call passes the operator, the
            // column name, the single value and the collection, and the helper chooses which of
            // them applies.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.StaffIdOperator, "StaffId", beCondition.StaffId, beCondition.StaffIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.PersonTypeOperator, "PersonType", beCondition.PersonType, beCondition.PersonTypeCollection);
        }

        #endregion

        #region Select(BEMyNumberChangeLogCondition beCondition, bool withUpdlock)
        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="beCondition">検索条件用BE</param>
        /// <param name="withUpdlock">ロック指定</param>
        /// <returns>個人番号管理用更新履歴BE</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMyNumberChangeLog> Select(BEMyNumberChangeLogCondition beCondition, bool withUpdlock)
        {
            List<BEMyNumberChangeLog> results = new List<BEMyNumberChangeLog>();

            MyNumberChangeLogGateway gateway = new MyNumberChangeLogGateway();
            var command = new StringBuilder();
            // The builder wraps the same StringBuilder, so the WHERE text it writes lands in
            // command after the select phrase and hint and before the ORDER BY appended later.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(command);

            // An IN list of more than 1000 IDs is not sent to the database. The IDs go into a
            // HashSet, the condition is cloned with its Id list cleared and its operator set to
            // Non, and the read loop below filters the rows in memory. The operator change is made
            // on the clone, not on the caller's object.
            HashSet<int> hashIdSet = null;
            if ((beCondition != null) &&
                (beCondition.IdOperator == WhereQueryOperator.In) &&
                (beCondition.IdCollection.Count > 1000))
            {
                hashIdSet = new HashSet<int>(beCondition.IdCollection);

                beCondition = beCondition.Clone();
                beCondition.IdCollection.Clear();
                beCondition.IdOperator = WhereQueryOperator.Non;
            }

            // StaffId gets the same treatment. If both lists exceed 1000, the second clone is
            // taken from the first, so both filters are cleared and both sets are checked per row.
            HashSet<int> hashStaffIdSet = null;
            if ((beCondition != null) &&
                (beCondition.StaffIdOperator == WhereQueryOperator.In) &&
                (beCondition.StaffIdCollection.Count > 1000))
            {
                hashStaffIdSet = new HashSet<int>(beCondition.StaffIdCollection);

                beCondition = beCondition.Clone();
                beCondition.StaffIdCollection.Clear();
                beCondition.StaffIdOperator = WhereQueryOperator.Non;
            }


            command.Append(gateway.SelectPhrase);

            //ロックの生成
            if (withUpdlock)
            {
                // With withUpdlock, hints are added in two places. The SQL Server hint goes right
                // after the select phrase, and the PostgreSQL hint goes at the very end of the
                // statement.
                command.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            List<string> orderByList = new List<string>();
            // A null condition falls into case 1, so an unfiltered query is ordered by UpdateTime.
            // Any OrderBy value other than 1 leaves orderByList empty, and no ORDER BY is written.
            switch (beCondition != null ? beCondition.OrderBy : 1)
            {
                case 1:
                    orderByList.AddRange(new string[] { "UpdateTime" });
                    break;
            }

            if (0 < orderByList.Count)
            {
                // Without a condition the order is ascending. Otherwise OrderByDirection is passed
                // as the asc flag to GetOrderbyColumn for each column.
                bool asc = (null == beCondition) ? true : beCondition.OrderByDirection;
                StringBuilder sqlStr = new StringBuilder();
                sqlStr.Append(" ORDER BY ");
                sqlStr.Append(String.Join(", ", orderByList.ConvertAll(delegate(string s)
                            {
                                return DatabaseFactory.GetOrderbyColumn(s, asc);
                            }).ToArray()));
                command.Append(sqlStr.ToString());
            }


            //ロックの生成
            if (withUpdlock)
            {
                // Comes after ORDER BY so that this hint ends the statement.
                command.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(command, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    BEMyNumberChangeLog beTemp = CreateFromReader(reader);
                    // The sets stand in for the cleared IN lists, and a row is kept only if it is
                    // in every set that was built. For example, with 1500 requested IDs, a row
                    // whose Id is not among them is skipped.
                    if (hashIdSet != null &&
                        !hashIdSet.Contains(beTemp.Id))
                    {
                        continue;
                    }
                    if (hashStaffIdSet != null &&
                        !hashStaffIdSet.Contains(beTemp.StaffId))
                    {
                        continue;
                    }
                    results.Add(beTemp);
                }
            }
            return results;
        }
        #endregion

        #region Select(BEMyNumberChangeLogCondition beCondition)
        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="beCondition">検索条件用BE</param>
        /// <returns>個人番号管理用更新履歴BE</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMyNumberChangeLog> Select(BEMyNumberChangeLogCondition beCondition)
        {
            // A plain read with no lock hint.
            return this.Select(beCondition, false);
        }
        #endregion

        #region SelectCount(BEMyNumberChangeLogCondition beCondition)
        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="beCondition">検索条件用BE</param>
        /// <returns>個人番号管理用更新履歴BE</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual Int32 SelectCount(BEMyNumberChangeLogCondition beCondition)
        {
            // Uses AppendWherePhrase directly, so an IN list of more than 1000 is sent as it is
            // rather than filtered in memory as in Select. No ORDER BY or lock hint is added.
            MyNumberChangeLogGateway gateway = new MyNumberChangeLogGateway();
            var command = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(command);

            command.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // Unboxing with this cast needs the scalar to come back as a boxed Int32. Any other
            // numeric type or DBNull throws InvalidCastException.
            return (Int32)gateway.ExecuteScalar(command, whereQuery.Parameters);
        }
        #endregion

        #region Insert(BEMyNumberChangeLog beInsert)
        /// <summary>
        /// 挿入
        /// </summary>
        /// <param name="beInsert">個人番号管理用更新履歴BE</param>
        /// <returns>登録した個人番号管理用更新履歴BE</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMyNumberChangeLog Insert(BEMyNumberChangeLog beInsert)
        {
            MyNumberChangeLogGateway gateway = new MyNumberChangeLogGateway();

            // 主キーを取得
            DAIdGenerator idGenerator = new DAIdGenerator();
            // A single insert takes one ID from the generator, not a reserved range as in
            // BatchInsert.
            beInsert.Id = idGenerator.New(gateway.TableName);

            // 更新日時を取得
            beInsert.UpdateTime = DateTime.Now;

            // Enums are written as Int16, and strings and the timestamp pass through the
            // TableGateway converters, matching what CreateFromReader reads back.
            gateway.Insert(
                beInsert.Id,
                beInsert.StaffId,
                (Int16)beInsert.FamilyType,
                (Int16)beInsert.ChangeType,
                TableGateway.ToDBString(beInsert.ManagementNo),
                TableGateway.ToDBString(beInsert.Code),
                TableGateway.ToDBString(beInsert.LastName),
                TableGateway.ToDBString(beInsert.FirstName),
                beInsert.BirthDate,
                beInsert.RetireDate,
                beInsert.DeathDate,
                TableGateway.ToDBString(beInsert.AfterStr1),
                TableGateway.ToDBString(beInsert.AfterStr2),
                beInsert.AfterNum,
                TableGateway.ToDBDateTime(beInsert.UpdateTime),
                (Int16)beInsert.PersonType);

            // Returns the same object, now carrying the new Id and UpdateTime.
            return beInsert;
        }
        #endregion

        #region Delete(BEMyNumberChangeLog beDelete)
        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="beDelete">個人番号管理用更新履歴BE</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEMyNumberChangeLog beDelete)
        {
            var gateway = new MyNumberChangeLogGateway();
            // Only the Id of beDelete is used.
            return gateway.Delete(beDelete.Id);
        }
        #endregion

        #region Delete(int id)
        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="id">Id</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            var gateway = new MyNumberChangeLogGateway();
            return gateway.Delete(id);
        }
        #endregion

        #region Update(BEMyNumberChangeLog beUpdate)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="beUpdate">個人番号管理用更新履歴BE</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMyNumberChangeLog Update(BEMyNumberChangeLog beUpdate, out int updatedCount)
        {
            // UpdateTime is overwritten with the current time before the write, so any value the
            // caller set is replaced. updatedCount receives the gateway's count, and the same
            // object is returned.
            MyNumberChangeLogGateway gateway = new MyNumberChangeLogGateway();

            // 更新日時を取得
            beUpdate.UpdateTime = DateTime.Now;

            updatedCount = gateway.Update(
                beUpdate.Id,
                beUpdate.StaffId,
                (Int16)beUpdate.FamilyType,
                (Int16)beUpdate.ChangeType,
                TableGateway.ToDBString(beUpdate.ManagementNo),
                TableGateway.ToDBString(beUpdate.Code),
                TableGateway.ToDBString(beUpdate.LastName),
                TableGateway.ToDBString(beUpdate.FirstName),
                beUpdate.BirthDate,
                beUpdate.RetireDate,
                beUpdate.DeathDate,
                TableGateway.ToDBString(beUpdate.AfterStr1),
                TableGateway.ToDBString(beUpdate.AfterStr2),
                beUpdate.AfterNum,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime),
                (Int16)beUpdate.PersonType);
            return beUpdate;
        }
        #endregion
        #endregion

        #region ChangeTypeComparer

        /// <summary>
        /// Orders change-log entries by a fixed rank of their ChangeType. BatchInsert uses it to
        /// decide which entries get the lower IDs.
        /// </summary>
        protected class ChangeTypeComparer : IComparer<BEMyNumberChangeLog>
        {
            static Dictionary<MyNumberChangeType, int> s_ChangeTypeValueDic;

            static ChangeTypeComparer()
            {
                s_ChangeTypeValueDic = new Dictionary<MyNumberChangeType, int>();

                // Ranks start at 1 and follow the array order, so FamiyCD gets 1 and Retire gets
                // 7. Listing a type twice would make Add throw in this static constructor.
                int value = 1;
                foreach (MyNumberChangeType type in new MyNumberChangeType[]
                    {
                        MyNumberChangeType.FamiyCD, 
                        MyNumberChangeType.CodeDifferent, 
                        MyNumberChangeType.Add,
                        MyNumberChangeType.Name, 
                        MyNumberChangeType.Birth, 
                        MyNumberChangeType.Rest,
                        MyNumberChangeType.Retire
                    })
                {
                    s_ChangeTypeValueDic.Add(type, value++);
                }
            }

            #region IComparer<BEMyNumberChangeLog> メンバ

            public int Compare(BEMyNumberChangeLog x, BEMyNumberChangeLog y)
            {
                int xValue;
                int yValue;
                // If either entry's ChangeType has no rank, the pair compares as equal.
                if (!s_ChangeTypeValueDic.TryGetValue(x.ChangeType, out xValue) ||
                    !s_ChangeTypeValueDic.TryGetValue(y.ChangeType, out yValue ))
                {
                    return 0;
                }

                // Subtracting the small ranks gives the sign. FamiyCD against Retire is 1 - 7 =
                // -6, so FamiyCD sorts first.
                return xValue - yValue;
            }

            #endregion
        }
        #endregion
    }
}
