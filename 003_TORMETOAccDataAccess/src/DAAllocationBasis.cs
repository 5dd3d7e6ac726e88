/*
 * Reads and writes allocation-basis headers in the AllocationBasis table together with their child
 * rows in AllocationBasisEntry. Writes go header first and entries second: the header Id from
 * DAIdGenerator is copied into each entry's AllocationBasisId before the entries are
 * batch-inserted, and an update replaces the whole entry set by deleting and reinserting it. Reads
 * fetch headers in slices of at most 100 Ids and attach their entries by grouping entry rows on
 * AllocationBasisId. A second group of methods reacts to changes in referenced masters: it stamps
 * a new UpdateTime on headers reached through matching entries, clears calculation references
 * where that applies, then deletes those entries, with at most 2000 Id parameters per statement.
 * The lower region builds SQL text and parameters directly and reads rows by column position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB.SqlServer;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 配賦基準へのアクセスを提供します。
    /// </summary>
    [ExceptionContext("配賦基準", "DAALB", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    
    #region この部分を変更するとコード自動生成で問題が生じることがあります。
    internal class DAAllocationBasis : ContextBoundObject
    {
        #region メタデータ 
        /// <summary>
        /// Same text as the first argument of the ExceptionContext attribute on the class; ErrCode
        /// below likewise matches its second argument.
        /// </summary>
        internal const string Info = "配賦基準";
        internal const string ErrCode = "DAALB";
        #endregion

        /// <summary>
        /// 配賦基準テーブルにレコードを追加し、追加した内容を返します。
        /// IDは自動IDを返します。
        /// </summary>
        /// <param name="beInsert">配賦基準テーブルに追加する内容が格納されている BEAllocationBasis のインスタンスを指定します。</param>
        /// <returns>登録した BE のインスタンスを返却します。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationBasis InsertWrapper(BEAllocationBasis beInsert)
        {
            // Insert assigns the header a fresh Id from DAIdGenerator and sets UpdateTime to now,
            // so the entries can only be linked after this call returns.
            BEAllocationBasis result = Insert(beInsert);
            // Every entry is stamped with the new header Id, overwriting whatever
            // AllocationBasisId it carried; without this the entries would be written with the Id
            // they had before the insert.
            result.AllocationBasisEntryList.ForEach(entry => entry.AllocationBasisId = result.Id);
            // Entries go in after the header; an empty entry list returns early inside
            // BatchInsertEntry without a database call, and its return value is not needed because
            // the same objects already sit on result.
            BatchInsertEntry(result.AllocationBasisEntryList);
            return result;
        }

        /// <summary>
        /// Inserts many headers and all their entries with two batch commands. DAIdGenerator.New is
        /// asked once, with a count equal to the list size, and the int it returns becomes the
        /// startId of the header insert command. A null or empty list returns a new empty list
        /// rather than the argument.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationBasis> BatchInsert(List<BEAllocationBasis> beInsertList)
        {
            // 追加対象が空なら DB アクセスする必要はなし
            if (beInsertList == null || beInsertList.Count == 0)
            {
                // Returning a fresh list means callers cannot rely on getting back the same
                // reference they passed in this case.
                return new List<BEAllocationBasis>();
            }

            // 最初に自動 ID を取得しておく
            int startId = new DAIdGenerator().New("AllocationBasis", beInsertList.Count);

            // バッチ挿入クエリの実行
            CreateBatchInsertCommand(startId).Execute(beInsertList);
            // Each header's Id, as it stands once Execute has run, is copied into that header's
            // own entries, so linking follows object ownership and not position in a flat list.
            beInsertList.ForEach(target => target.AllocationBasisEntryList.ForEach(
                targetEntry => targetEntry.AllocationBasisId = target.Id));
            // Entries of all headers are flattened into one list in header order, so they are
            // written by a single batch command instead of one command per header.
            List<BEAllocationBasisEntry> beInsertEntryList = beInsertList.SelectMany(
                target => target.AllocationBasisEntryList).ToList();
            BatchInsertEntry(beInsertEntryList);
            // Returns the argument list itself, with the same objects.
            return beInsertList;
        }

        /// <summary>
        /// バッチ挿入コマンドを生成します。
        /// </summary>
        /// <param name="startId">自動 ID の開始値</param>
        /// <returns>生成したコマンド</returns>
        private static BatchInsertCommand<BEAllocationBasis> CreateBatchInsertCommand(int startId)
        {
            // The column definitions are rebuilt on every call; nothing is cached between calls.
            List<BatchCommandData<BEAllocationBasis>> commandDataList = CreateBatchInsertCommandData();

            // SetAllNewId is switched off and the command receives the startId the caller obtained
            // from DAIdGenerator.
            return new BatchInsertCommand<BEAllocationBasis>(
                "AllocationBasis", 10, commandDataList, null, startId) { SetAllNewId = false };
        }

        /// <summary>
        /// 挿入コマンドに定義する値を作成します。
        /// </summary>
        /// <returns>作成した値一覧</returns>
        private static List<BatchCommandData<BEAllocationBasis>>
            CreateBatchInsertCommandData()
        {
            // Each BatchCommandData pairs a column name, a DbType, an optional size and a selector
            // on the BE. Nullable values pass through the TableGateway.ToDB helpers, while Id,
            // Code, Name and the two Int16 columns are passed as they are. The sizes 4, 40 and 5
            // for Code, Name and Kana are the same as in AppendWherePhrase, and the column order
            // is the one CreateFromReader reads.
            return new List<BatchCommandData<BEAllocationBasis>>()
            {
                new BatchCommandData<BEAllocationBasis>(
                    "Id", DbType.Int32, null, beInsert => beInsert.Id)
                , new BatchCommandData<BEAllocationBasis>(
                    "Code", DbType.StringFixedLength, 4, beInsert => beInsert.Code)
                , new BatchCommandData<BEAllocationBasis>(
                    "Name", DbType.String, 40, beInsert => beInsert.Name)
                , new BatchCommandData<BEAllocationBasis>(
                    "Kana", DbType.String, 5, beInsert => TableGateway.ToDBString(beInsert.Kana))
                , new BatchCommandData<BEAllocationBasis>(
                    "AllocationBasis", DbType.Int16, null, beInsert => beInsert.AllocationBasis)
                , new BatchCommandData<BEAllocationBasis>(
                    "CalcPaperType", DbType.Int16, null, beInsert => beInsert.CalcPaperType)
                , new BatchCommandData<BEAllocationBasis>(
                    "CalcKmkId", DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.CalcKmkId))
                , new BatchCommandData<BEAllocationBasis>(
                    "CalcHojoId", DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.CalcHojoId))
                , new BatchCommandData<BEAllocationBasis>(
                    "CalcShoId", DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.CalcShoId))
                , new BatchCommandData<BEAllocationBasis>(
                    "CalculationCode", DbType.StringFixedLength, 4, beInsert => TableGateway.ToDBString(beInsert.CalculationCode))
                , new BatchCommandData<BEAllocationBasis>(
                    "OrgId", DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.OrgId))
                , new BatchCommandData<BEAllocationBasis>(
                    "UpdateTime", DbType.DateTime, null, beInsert => TableGateway.ToDBDateTime(beInsert.UpdateTime))
            };
        }

        /// <summary>
        /// 配賦基準エントリテーブルにレコードを追加し、追加した内容を返します。
        /// </summary>
        /// <param name="beInsertList">配賦基準エントリテーブルに追加する内容が格納されている BEAllocationBasisEntry のリストを指定します。</param>
        /// <returns>登録した BEEntry のインスタンスを返却します。</returns>
        private List<BEAllocationBasisEntry> BatchInsertEntry(List<BEAllocationBasisEntry> beInsertList)
        {
            // 追加対象が空なら DB アクセスする必要はなし
            if (beInsertList == null || beInsertList.Count == 0)
            {
                // Callers hand over the entry list of a header that may have no entries; this
                // branch makes that case a no-op.
                return new List<BEAllocationBasisEntry>();
            }

            // バッチ挿入クエリの実行
            List<BatchCommandData<BEAllocationBasisEntry>> commandDataList =
                new List<BatchCommandData<BEAllocationBasisEntry>>()
                {
                    new BatchCommandData<BEAllocationBasisEntry>(
                        "AllocationBasisId", DbType.Int32, null, beInsert => beInsert.AllocationBasisId)
                    , new BatchCommandData<BEAllocationBasisEntry>(
                        "MgrId", DbType.Int32, null, beInsert => beInsert.MgrId)
                    , new BatchCommandData<BEAllocationBasisEntry>(
                        "BuId", DbType.Int32, null, beInsert => beInsert.BuId)
                    , new BatchCommandData<BEAllocationBasisEntry>(
                        "KmkId", DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.KmkId))
                    , new BatchCommandData<BEAllocationBasisEntry>(
                        "HojoId", DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.HojoId))
                    , new BatchCommandData<BEAllocationBasisEntry>(
                        "ShoId", DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.ShoId))
                    , new BatchCommandData<BEAllocationBasisEntry>(
                        "ManualRatio", DbType.Currency, null, beInsert => beInsert.ManualRatio)
                    , new BatchCommandData<BEAllocationBasisEntry>(
                        "CalculationRatio", DbType.Currency, null, beInsert => beInsert.CalculationRatio)
                };
            // The column list above has no Id column, and the start value handed to the command
            // here is 0.
            BatchInsertCommand<BEAllocationBasisEntry> command = new BatchInsertCommand<BEAllocationBasisEntry>(
                "AllocationBasisEntry", 10, commandDataList, null, 0);

            // Writes every entry as given; AllocationBasisId must already be set, which
            // InsertWrapper, BatchInsert and UpdateWrapper each do just before calling here.
            command.Execute(beInsertList);

            // Returns the same list and objects it received.
            return beInsertList;
        }

        /// <summary>
        /// 機能名「配賦基準エントリ更新」に相当します。 
        /// 対象となる配賦基準、配賦基準エントリテーブルのレコードをそれぞれ 1 件更新し、更新した BE を返却します。
        /// </summary>
        /// <param name="beUpdate">更新する内容が格納されている BEAllocationBasis 型の BE を指定します。</param>
        /// <param name="updateCount">実際に更新された件数を返却します。呼出側は不要なら null を指定すること。</param>
        /// <exception cref="TORMETO.BaseFramework.TormetoException">
        /// 以下の場合、例外をスローします。
        /// ・楽観的排他エラー
        /// </exception>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationBasis UpdateWrapper(BEAllocationBasis beUpdate, out int updateCount)
        {
            // The header is updated first; updateCount reflects only the header row and is handed
            // straight to the caller.
            BEAllocationBasis result = Update(beUpdate, out updateCount);
            // Replaces rather than merges: every stored entry of this header is deleted, then the
            // current list is inserted. These steps run without looking at updateCount.
            DeleteEntry(result.Id);
            // Entries are re-stamped with the header Id, so new entries or ones copied from
            // another header point at this row.
            result.AllocationBasisEntryList.ForEach(entry => entry.AllocationBasisId = result.Id);
            BatchInsertEntry(result.AllocationBasisEntryList);
            return result;
        }

        /// <summary>
        /// 機能名「配賦基準エントリ削除」に相当します。 
        /// 対象となる配賦基準、配賦基準エントリのレコードをそれぞれ 1 件削除し、削除件数を返却します。
        /// </summary>
        /// <param name="beDelete">削除する BE を指定します。</param>
        /// <exception cref="TORMETO.BaseFramework.TormetoException">
        /// 以下の場合、例外をスローします。
        /// ・楽観的排他エラー
        /// </exception>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(BEAllocationBasis beDelete)
        {
            // Entries are removed before the header; DeleteEntry's count is discarded and the
            // returned value is the header count from Delete.
            DeleteEntry(beDelete.Id);
            return Delete(beDelete);
        }

        /// <summary>
        /// 配賦基準IDに紐づく配賦基準エントリレコードを全件削除する。
        /// </summary>
        /// <param name="allocationBasisId">配賦基準ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private int DeleteEntry(int allocationBasisId)
        {
            // Deletes by AllocationBasisId through the entry gateway and returns the gateway's
            // count.
            return new AllocationBasisEntryGateway().Delete(allocationBasisId);
        }

        #region "SELECT/SELECT COUNT"

        /// <summary>
        /// 配賦基準テーブルより、条件指定に該当するレコードを取得して返却します。
        /// </summary>
        /// <param name="beCondition">取得条件が格納された BECondition を指定します。</param>
        /// <returns>取得したデータを格納した構造体を返却します。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationBasis> Select(BEAllocationBasisCondition beCondition)
        {
            // Header-only read: entries are not loaded and no lock hint is added.
            return this.SelectHeader(beCondition, false);
        }

        /// <summary>
        /// Headers plus entries, without a lock hint.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationBasis> SelectWrapper(BEAllocationBasisCondition beCondition)
        {
            return SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// Loads headers, then attaches entries in slices of 100 header Ids; for example, 250
        /// headers give three entry queries with 100, 100 and 50 Ids. The caller's ordering
        /// settings are copied into a separate condition object, so the entry loop never writes to
        /// the caller's IdCollection, although SelectHeader may already have replaced it.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationBasis> SelectWrapper(BEAllocationBasisCondition beCondition, bool withUpdlock)
        {
            List<BEAllocationBasis> resultList = SelectHeader(beCondition, withUpdlock);
            // IdOperator In makes AppendWhereEntry filter entry rows by AllocationBasisId IN the
            // current slice.
            BEAllocationBasisCondition beAllocationBasisCondition = new BEAllocationBasisCondition() { IdOperator = WhereQueryOperator.In };
            if (beCondition != null)
            {
                beAllocationBasisCondition.OrderBy = beCondition.OrderBy;
                beAllocationBasisCondition.OrderByDirection = beCondition.OrderByDirection;
            }

            // When no headers are found the Id list is empty, the loop body never runs and no
            // entry query is issued.
            List<int> targetIdList = resultList.Select(target => target.Id).ToList();
            for (int i = 0; i < targetIdList.Count; i += 100)
            {
                // Skip and Take cut the slice: at i = 200 with 250 Ids, Take yields the last 50.
                beAllocationBasisCondition.IdCollection = new List<int>(targetIdList.Skip(i).Take(100));
                MargeEntry(resultList, beAllocationBasisCondition, withUpdlock);
                // The slice list is cleared after use; the next pass assigns a new list anyway.
                beAllocationBasisCondition.IdCollection.Clear();
            }
            return resultList;
        }

        /// <summary>
        /// Reads headers, splitting a large IdCollection into slices of 100 and concatenating the
        /// results in slice order, so any ORDER BY holds only within each slice. beCondition is
        /// modified on this path: IdCollection is first set to null and ends up holding the last
        /// slice, so a caller reusing the condition afterwards sees at most the final 100 Ids.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationBasis> SelectHeader(BEAllocationBasisCondition beCondition, bool withUpdlock)
        {
            List<BEAllocationBasis> beAllocationCalculatedItemList = new List<BEAllocationBasis>();

            // With a null condition or a null or empty IdCollection, a single query runs with
            // whatever other filters the condition has.
            if (beCondition != null && beCondition.IdCollection != null && beCondition.IdCollection.Count > 0)
            {
                List<int> idList = beCondition.IdCollection;
                // Nulled before the loop, so the original Ids are held only in idList while slices
                // are assigned.
                beCondition.IdCollection = null;
                for (int i = 0; i < idList.Count; i += 100)
                {
                    // Each slice is a new list, so idList itself is never altered; 230 Ids run
                    // slices of 100, 100 and 30.
                    beCondition.IdCollection = new List<int>(idList.Skip(i).Take(100));
                    beAllocationCalculatedItemList.AddRange(Select(beCondition, withUpdlock));
                }
            }
            else
            {
                beAllocationCalculatedItemList = Select(beCondition, withUpdlock);
            }
            return beAllocationCalculatedItemList;
        }

        /// <summary>
        /// Queries the entries for the Ids in beCondition and appends them to the matching header's
        /// AllocationBasisEntryList. Headers whose Id has no entry rows in this batch get an empty
        /// sequence from ILookup, not an exception, so nothing is added for them. Because it
        /// appends, running it twice for the same slice would add the same entries twice.
        /// </summary>
        private void MargeEntry(List<BEAllocationBasis> beAllocationCalculatedItemList, BEAllocationBasisCondition beCondition, bool withUpdlock)
        {
            List<BEAllocationBasisEntry> beAllocationBasisEntryList = SelectEntry(beCondition, withUpdlock);
            // Groups entry rows by AllocationBasisId so each header finds its rows by key instead
            // of scanning the whole list.
            ILookup<int, BEAllocationBasisEntry> entryLookup = beAllocationBasisEntryList.ToLookup(target => target.AllocationBasisId);
            beAllocationCalculatedItemList.ForEach(entity => entity.AllocationBasisEntryList.AddRange(entryLookup[entity.Id]));
        }

        /// <summary>
        /// 配賦基準エントリテーブルより、条件指定に該当するレコードを取得して返却します。
        /// </summary>
        /// <param name="beCondition">取得条件が格納された BECondition を指定します。</param>
        /// <returns>取得したデータを格納した構造体を返却します。</returns>
        public virtual List<BEAllocationBasisEntry> SelectEntry(BEAllocationBasisCondition beCondition, bool withUpdlock)
        {
            // Builds the entry SELECT by hand: the gateway's select phrase, the hint from
            // GetLockHintForSqlServer right after it, the WHERE clause, then the hint from
            // GetLockHintForPostgeSql at the very end. Both are appended whenever withUpdlock is
            // true; the placement follows the two dialects, where SQL Server takes a table hint
            // after the table name and PostgreSQL takes FOR UPDATE at the end of the statement.
            AllocationBasisEntryGateway gateway = new AllocationBasisEntryGateway();

            StringBuilder queryTemplate = new StringBuilder();
            // WhereQueryBuilder writes into the same StringBuilder, so text appended before and
            // after AppendWhereEntry lands in that order in the final SQL.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryTemplate);

            queryTemplate.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                queryTemplate.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                this.AppendWhereEntry(whereQuery, beCondition);
            }
            if (withUpdlock)
            {
                queryTemplate.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            List<BEAllocationBasisEntry> beAllocationBasisEntryList = new List<BEAllocationBasisEntry>();
            // The using block disposes the reader even if CreateEntryFromReader throws part-way
            // through.
            using (IDataReader reader = gateway.ExecuteReader(queryTemplate, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beAllocationBasisEntryList.Add(CreateEntryFromReader(reader));
                }
            }
            return beAllocationBasisEntryList;
        }

        /// <summary>
        /// [WHERE 句] を作成します。
        /// </summary>
        /// <param name="whereQuery">WHERE 句を出力する対象テーブル</param>
        /// <param name="beCondition">取得条件を格納した beCondition</param>
        private void AppendWhereEntry(WhereQueryBuilder whereQuery, BEAllocationBasisCondition beCondition)
        {
            // A null condition adds no filter, so every entry row would be read.
            if (beCondition == null)
            {
                return;
            }
            // Only the Id fields of the condition are used, applied to AllocationBasisId; the
            // other condition fields have no effect on the entry query.
            whereQuery.Append(beCondition.IdOperator, "AllocationBasisId", beCondition.Id, beCondition.IdCollection);
        }

        /// <summary>
        /// リーダから BE 情報を取得します。
        /// </summary>
        /// <param name="reader">リーダ</param>
        /// <returns>BE 情報</returns>
        private BEAllocationBasisEntry CreateEntryFromReader(IDataReader reader)
        {
            // Columns are read by position, so the select phrase must return AllocationBasisId,
            // MgrId, BuId, KmkId, HojoId, ShoId, ManualRatio and CalculationRatio in that order.
            int index = 0;

            BEAllocationBasisEntry bEAllocationBasis = new BEAllocationBasisEntry();
            // AllocationBasisId, MgrId and BuId are read with GetInt32, while KmkId, HojoId and
            // ShoId go through TableGateway.FromDBInt, matching the ToDBInt used when they are
            // written.
            bEAllocationBasis.AllocationBasisId = reader.GetInt32(index++);
            bEAllocationBasis.MgrId = reader.GetInt32(index++);
            bEAllocationBasis.BuId = reader.GetInt32(index++);
            bEAllocationBasis.KmkId = TableGateway.FromDBInt(reader, index++);
            bEAllocationBasis.HojoId = TableGateway.FromDBInt(reader, index++);
            bEAllocationBasis.ShoId = TableGateway.FromDBInt(reader, index++);
            // Ratios are read as decimal, matching the DbType.Currency used when inserting them.
            bEAllocationBasis.ManualRatio = reader.GetDecimal(index++);
            bEAllocationBasis.CalculationRatio = reader.GetDecimal(index++);
            return bEAllocationBasis;
        }

        /// <summary>
        /// 管理部署が更新された配賦基準を更新する。
        /// </summary>
        /// <param name="mgrId">管理部署ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefMgrAllocationBasis(int mgrId)
        {
            // Timestamps are refreshed before the delete because the UPDATE finds affected headers
            // through AllocationBasisEntry rows with this MgrId; deleting first would leave
            // nothing to match, and no header would get a new UpdateTime.
            string columnName = "MgrId";
            // 更新対象は登録削除に関わらず [内訳マスタ] に関連するもの全てです。
            UpdateRefAllocationBasis(mgrId, columnName);
            DeleteRefAllocationBasisEntry(mgrId, columnName);
        }

        /// <summary>
        /// 内訳部署が更新された配賦基準を更新する。
        /// </summary>
        /// <param name="buId">内訳部署ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefBuAllocationBasis(int buId)
        {
            // Same order as the MgrId variant, keyed on BuId.
            string columnName = "BuId";
            // 更新対象は登録削除に関わらず [内訳マスタ] に関連するもの全てです。
            UpdateRefAllocationBasis(buId, columnName);
            DeleteRefAllocationBasisEntry(buId, columnName);
        }

        /// <summary>
        /// For a list of Ids, three steps run: refresh UpdateTime of headers reached through
        /// entries, clear the calculation references of headers whose CalcKmkId is in the list,
        /// then delete entries whose KmkId is in the list. The delete comes last for the same
        /// reason as in the single-Id variants, and a null or empty list makes each step return at
        /// once.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefKmkAllocationBasis(List<int> kmkIdList)
        {
            string columnName = "KmkId";
            string columnNameCalc = "CalcKmkId";
            UpdateRefAllocationBasis(kmkIdList, columnName, columnNameCalc);
            UpdateRefAllocationBasisCalc(kmkIdList, columnNameCalc);
            DeleteRefAllocationBasisEntry(kmkIdList, columnName);
        }

        /// <summary>
        /// Same three steps as the Kmk variant, keyed on HojoId and CalcHojoId.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefHojoAllocationBasis(List<int> hojoIdList)
        {
            string columnName = "HojoId";
            string columnNameCalc = "CalcHojoId";
            UpdateRefAllocationBasis(hojoIdList, columnName, columnNameCalc);
            UpdateRefAllocationBasisCalc(hojoIdList, columnNameCalc);
            DeleteRefAllocationBasisEntry(hojoIdList, columnName);
        }

        /// <summary>
        /// Same three steps again, keyed on ShoId and CalcShoId.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefShoAllocationBasis(List<int> shoIdList)
        {
            string columnName = "ShoId";
            string columnNameCalc = "CalcShoId";
            UpdateRefAllocationBasis(shoIdList, columnName, columnNameCalc);
            UpdateRefAllocationBasisCalc(shoIdList, columnNameCalc);
            DeleteRefAllocationBasisEntry(shoIdList, columnName);
        }

        /// <summary>
        /// 配賦基準の更新日時を更新する。
        /// </summary>
        /// <param name="masterId">マスタID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefAllocationBasis(int masterId, string columnName)
        {
            // SQL文を作成・実行
            StringBuilder queryString = new StringBuilder();
            // Two templates are composed: the base holds a slot into which the subquery text is
            // formatted, and the master Id is bound as a parameter named after the column, so a
            // columnName of BuId gives @BuId.
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder subQueryAllocationBasisEntry = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            string masterIdParamName = string.Format("@{0}", columnName);

            // ベースクエリを作成
            queryStringBase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", "AllocationBasis");
            // The slot must stay as it is because AppendFormat fills it later; any literal brace
            // added to these templates would need doubling.
            queryStringBase.Append(" WHERE Id IN ({0})");

            // サブクエリを作成
            subQueryAllocationBasisEntry.AppendFormat("SELECT DISTINCT AllocationBasisId FROM {0}", "AllocationBasisEntry");
            subQueryAllocationBasisEntry.AppendFormat(" WHERE {0} = {1}", columnName, masterIdParamName);

            // イメージは以下のとおり
            // UPDATE AllocationBasis SET UpdateTime = @UpdateTime WHERE Id IN (
            //      SELECT DISTINCT AllocationBasisId FROM AllocationBasisEntry WHERE name = @value);

            // パラメータは共通 更新日時
            cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // 各ID用のパラメータを作成
            cmdParam.Add(DatabaseFactory.CreateParameter(masterIdParamName, DbType.Int32, masterId));

            // サブクエリにパラメータを設定して、ベースクエリに挿入して該当SQL文を作成。
            queryString.AppendFormat(queryStringBase.ToString(), subQueryAllocationBasisEntry.ToString());

            // A new Database is created for each statement in this class.
            Database database = new Database();

            // SQLを実行
            database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

        }

        /// <summary>
        /// 配賦基準の更新日時を更新する。
        /// </summary>
        /// <param name="masterIdList">マスタIDの一覧</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefAllocationBasis(List<int> masterIdList, string columnName, string columnNameCalc)
        {
            // Null or empty input issues no SQL.
            if (masterIdList == null || masterIdList.Count == 0)
            {
                return;
            }

            // SQL文を作成・実行
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder subQueryAllocationBasisEntry = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            int paramNumber = 0;
            // One timestamp is taken before the loop, so every chunk stamps the same UpdateTime.
            DateTime updateTime = DateTime.Now;

            // ベースクエリを作成
            queryStringBase.AppendFormat("UPDATE {0} SET ", "AllocationBasis");
            queryStringBase.Append("UpdateTime = @UpdateTime");
            queryStringBase.Append(" WHERE ");
            queryStringBase.Append("Id IN({0});");

            // IN（var1, var2, var3.....）のinパラメータ文字列作成部分。
            subQueryAllocationBasisEntry.AppendFormat("SELECT DISTINCT AllocationBasisId FROM {0}", "AllocationBasisEntry");
            subQueryAllocationBasisEntry.Append(" WHERE ");
            // The subquery keeps two slots, one per IN list; both receive the same parameter
            // names, so each Id matches either the direct column or its calculation column.
            subQueryAllocationBasisEntry.Append(columnName + " IN({0})");
            subQueryAllocationBasisEntry.Append(" OR ");
            // With columnName KmkId, columnNameCalc CalcKmkId and Ids 7 and 9, the text after both
            // format passes is UPDATE AllocationBasis SET UpdateTime = @UpdateTime WHERE Id
            // IN(SELECT DISTINCT AllocationBasisId FROM AllocationBasisEntry WHERE KmkId
            // IN(@KmkId1, @KmkId2) OR CalcKmkId IN(@KmkId1, @KmkId2));
            subQueryAllocationBasisEntry.Append(columnNameCalc + " IN({0})");

            // InQueryに使用する文字列を作成
            masterIdList.ForEach(masterId =>
            {
                // inParamStringBaseを作成
                string inParam;
                // A comma goes before every name except the first of a chunk; the builder is
                // replaced after each flush, so a new chunk starts without a leading comma.
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                // paramNumber is never reset, so names stay unique across chunks: with columnName
                // KmkId the 2001st Id becomes @KmkId2001.
                inParam = string.Format("@{0}{1}", columnName, ++paramNumber);
                inParamStringBase.Append(inParam);

                // パラメータ作成
                cmdParams.Add(DatabaseFactory.CreateParameter(inParam, DbType.Int32, masterId));

                // 上限以上入ったらクエリ実行
                if (cmdParams.Count >= 2000)
                {
                    // Flushes once 2000 Id parameters are collected; UpdateRefAllocationBasisCore
                    // then adds @UpdateTime, so each statement carries 2001 parameters. 4500 Ids
                    // flush after the 2000th and 4000th Id inside the loop, and the last 500 after
                    // it.
                    UpdateRefAllocationBasisCore(queryStringBase, subQueryAllocationBasisEntry, inParamStringBase, cmdParams, updateTime);

                    // クエリ実行後刷新
                    inParamStringBase = new StringBuilder();
                    // The lambda captures these locals, so reassigning them here is seen both by
                    // later iterations and by the check after the loop.
                    cmdParams = new List<IDbDataParameter>();
                }
            });

            // 全ての引数分InParamが作成した文字列は、クエリ実行時にはまだ実行されていないので実行実施。
            if (inParamStringBase.Length > 0)
            {
                // Sends the remaining partial chunk; when the count is an exact multiple of 2000
                // the builder is already empty and nothing more runs.
                UpdateRefAllocationBasisCore(queryStringBase, subQueryAllocationBasisEntry, inParamStringBase, cmdParams, updateTime);
            }
        }

        /// <summary>
        /// 配賦基準の更新日時を更新するクエリを実行する。
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefAllocationBasisCore(StringBuilder queryStringBase, StringBuilder subQueryString, StringBuilder inParamStringBase,
            List<IDbDataParameter> cmdParams, DateTime updateTime)
        {
            // queryString = 基底query + サブquery + inParam文字列
            StringBuilder queryString = new StringBuilder();
            // The first format pass puts the subquery into the base; the second pass below fills
            // both slots of the subquery with the parameter list.
            queryString.AppendFormat(queryStringBase.ToString(), subQueryString.ToString());

            // パラメータは共通 更新日時
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

            // 各ID用のパラメータを作成して、クエリにはめ込み。
            string queryFormat = string.Format(queryString.ToString(), inParamStringBase.ToString());

            // cmdParams is the caller's list and has just gained @UpdateTime; the caller replaces
            // the list after each call, so the name appears once per statement.
            Database database = new Database();

            // SQLを実行
            database.ExecuteCommand(queryFormat, cmdParams.ToArray());
        }

        /// <summary>
        /// 配賦計算標準計算金額の参照をクリアする。
        /// </summary>
        /// <param name="masterIdList">マスタIDの一覧</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefAllocationBasisCalc(List<int> masterIdList, string columnNameCalc)
        {
            // Null or empty input issues no SQL.
            if (masterIdList == null || masterIdList.Count == 0)
            {
                return;
            }

            // SQL文を作成・実行
            StringBuilder queryString = null;
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // ベースクエリを作成
            queryStringBase.AppendFormat("UPDATE {0} SET ", "AllocationBasis");

            // All three calculation references are set to NULL and the AllocationBasis column is
            // set to 0 on every header matched by the one column named in columnNameCalc, not only
            // in the column that matched.
            queryStringBase.Append("CalcKmkId = NULL, ");
            queryStringBase.Append("CalcHojoId = NULL, ");
            queryStringBase.Append("CalcShoId = NULL, ");
            queryStringBase.Append("AllocationBasis = 0");

            queryStringBase.Append(" WHERE ");
            // A single slot is filled with the parameter list; CalcHojoId with Ids 3 and 4 yields
            // WHERE CalcHojoId IN(@CalcHojoId1, @CalcHojoId2).
            queryStringBase.Append(columnNameCalc + " IN({0})");

            // Numbering continues across chunks, as in UpdateRefAllocationBasis, so parameter
            // names stay unique.
            int paramNumber = 0;
            masterIdList.ForEach(kmkId =>
                {
                    // inParamStringBaseを作成
                    string inParam;
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }
                    inParam = string.Format("@{0}{1}", columnNameCalc, ++paramNumber);
                    inParamStringBase.Append(inParam);

                    // パラメータ作成
                    cmdParam.Add(DatabaseFactory.CreateParameter(inParam, DbType.Int32, kmkId));

                    // 上限以上入ったらクエリ実行
                    if (cmdParam.Count >= 2000)
                    {
                        // A chunk of 2000 is built and executed inside the lambda; no extra
                        // parameter is added on this path, so exactly 2000 go with each full
                        // statement.
                        queryString = new StringBuilder();
                        queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

                        Database database = new Database();

                        // SQLを実行
                        database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

                        // クエリ実行後刷新
                        inParamStringBase = new StringBuilder();
                        // The fresh builder and list are visible after the loop because the lambda
                        // captures the variables themselves.
                        cmdParam = new List<IDbDataParameter>();
                    }
                });

            // 全ての引数分InParamが作成した文字列は、クエリ実行時にはまだ実行されていないので実行実施。
            if (inParamStringBase.Length > 0)
            {
                // Sends the leftover chunk, if any; an exact multiple of 2000 leaves nothing here.
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

                Database database = new Database();

                // SQLを実行
                database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 配賦基準エントリ内の該当部署を削除する。
        /// </summary>
        /// <param name="masterId">マスタID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefAllocationBasisEntry(int masterId, string columnName)
        {
            // SQL文を作成・実行
            StringBuilder queryString = new StringBuilder();
            // Deletes every entry row whose column named by columnName matches masterId. The
            // column name becomes part of the SQL text, and every caller in this class passes a
            // fixed literal.
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryString);

            queryString.AppendFormat("DELETE FROM {0}", "AllocationBasisEntry");
            whereQueryBuilder.Append<int>(columnName, masterId);
            Database database = new Database();

            // SQLを実行
            database.ExecuteCommand(queryString.ToString(), whereQueryBuilder.Parameters.ToArray());
        }

        /// <summary>
        /// 配賦基準エントリ内の該当マスタを削除する。
        /// </summary>
        /// <param name="masterIdList">マスタIDの一覧</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefAllocationBasisEntry(List<int> masterIdList, string columnName)
        {
            // Null or empty input issues no SQL.
            if (masterIdList == null || masterIdList.Count == 0)
            {
                return;
            }

            // 2000 件ずつクエリを発行する
            List<int> idListSlice = null;
            // Slices of 2000 via GetRange: 4500 Ids give slices starting at 0, 2000 and 4000 with
            // lengths 2000, 2000 and 500, while exactly 2000 Ids take the first branch at i = 0
            // and run once.
            for (int i = 0; i < masterIdList.Count; i += 2000)
            {
                if ((i + 2000) >= masterIdList.Count)
                {
                    idListSlice = masterIdList.GetRange(i, masterIdList.Count - i);
                }
                else
                {
                    idListSlice = masterIdList.GetRange(i, 2000);
                }

                // SQL文を作成・実行
                StringBuilder queryString = new StringBuilder();
                WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryString);

                // The trailing space separates the table name from the WHERE text that
                // WhereQueryBuilder appends.
                queryString.AppendFormat("DELETE FROM {0} ", "AllocationBasisEntry");

                // The slice is passed as the collection argument with the In operator, in the same
                // form that AppendWhereEntry uses for its Id list.
                whereQueryBuilder.Append(WhereQueryOperator.In, columnName, 0, idListSlice);

                Database database = new Database();

                // SQLを実行
                database.ExecuteCommand(queryString.ToString(), whereQueryBuilder.Parameters.ToArray());
            }
        }

        /// <summary>
        /// 管理部署が更新された配賦基準を更新する。
        /// </summary>
        /// <param name="mgrId">管理部署ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefAllBuAllocation(int mgrId)
        {
            // 更新対象は登録削除に関わらず [内訳マスタ] に関連するもの全てです。
            // 管理部署の全参照の場合は参照管理部署に配下の「削除可能な内訳部署」全て更新（「保存しない内訳部署」部は更新されない）
            UpdateRefAllBuAllocationBasis(mgrId);
            // Same order as the other reference updates: headers are timestamped through their
            // entries before those entries are deleted. Both steps look only at Bu rows with this
            // MgrId and Deletable = 1, so entries for other Bu rows under the same MgrId are kept.
            DeleteRefAllBuAllocationBasisEntry(mgrId);
        }

        /// <summary>
        /// 配下の内訳部署を参照している配賦基準を更新する。
        /// </summary>
        /// <param name="mgrId">管理部署ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefAllBuAllocationBasis(int mgrId)
        {
            // Ids below 1 return without issuing SQL; the delete step makes the same check.
            if (mgrId < 1)
            {
                return;
            }

            // SQL文を作成・実行
            StringBuilder queryString = new StringBuilder();
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder subQueryAllocationBasisEntry = new StringBuilder();
            StringBuilder subQueryBu = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            // ベースクエリを作成
            queryStringBase.AppendFormat("UPDATE {0} SET ", "AllocationBasis");
            queryStringBase.Append("UpdateTime = @UpdateTime");
            queryStringBase.Append(" WHERE Id IN({0});");

            // サブクエリを作成
            subQueryAllocationBasisEntry.AppendFormat("SELECT DISTINCT AllocationBasisId FROM {0}", "AllocationBasisEntry");
            // This slot receives the Bu subquery text, not parameters; it is filled by a nested
            // string.Format before the outer AppendFormat, giving the three-level statement with
            // @MgrId and @UpdateTime as its only parameters.
            subQueryAllocationBasisEntry.Append(" WHERE BuId IN({0})");

            subQueryBu.AppendFormat("SELECT Id FROM {0}", "Bu");
            // Selects the Bu Ids under this MgrId whose Deletable column is 1; the list feeds the
            // BuId IN of the entry subquery.
            subQueryBu.Append(" WHERE MgrId = @MgrId And Deletable = 1");

            // イメージは以下のとおり
            // UPDATE AllocationBasis SET UpdateTime = @UpdateTime WHERE Id IN (
            //      SELECT DISTINCT AllocationBasisId FROM AllocationBasisEntry WHERE BuId IN (
            //          SELECT Id FROM Bu WHERE MgrId = @MgrId And Deletable = 1));

            // パラメータを作成
            cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // サブクエリにパラメータを設定して、ベースクエリに挿入して該当SQL文を作成。
            queryString.AppendFormat(queryStringBase.ToString(),
                string.Format(subQueryAllocationBasisEntry.ToString(), subQueryBu.ToString()));

            Database database = new Database();

            // SQLを実行
            database.ExecuteCommand(queryString.ToString(), cmdParams.ToArray());
        }

        /// <summary>
        /// 配下の内訳部署を配賦基準エントリ内の該当部署を削除する。
        /// </summary>
        /// <param name="mgrId">管理部署ID</param> 
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefAllBuAllocationBasisEntry(int mgrId)
        {
            // Ids below 1 return without issuing SQL, mirroring the timestamp step.
            if (mgrId < 1)
            {
                return;
            }

            // SQL文を作成・実行
            StringBuilder queryString = new StringBuilder();
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder subQueryBu = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            // ベースクエリを作成
            queryStringBase.AppendFormat("DELETE FROM {0}", "AllocationBasisEntry");
            // Unlike the timestamp step, only one format pass is needed because the Bu subquery
            // goes straight into the delete.
            queryStringBase.Append(" WHERE BuId IN({0})");

            subQueryBu.AppendFormat("SELECT Id FROM {0}", "Bu");
            subQueryBu.Append(" WHERE MgrId = @MgrId AND Deletable = 1");

            // イメージは以下のとおり
            // DELETE FROM AllocationBasisEntry WHERE BuId IN (
            //      SELECT Id FROM Bu WHERE MgrId = @MgrId AND Deletable = 1)

            // パラメータを作成
            cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

            // サブクエリにパラメータを設定して、ベースクエリに挿入して該当SQL文を作成。
            queryString.AppendFormat(queryStringBase.ToString(), subQueryBu.ToString());

            Database database = new Database();

            // SQLを実行
            database.ExecuteCommand(queryString.ToString(), cmdParams.ToArray());
        }

        /// <summary>
        /// Entryレコードに各マスタの存在チェック
        /// </summary>
        /// <returns>true:あり false:なし</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual bool SelectContainsMaster(EntryItemType entryItemType, int id)
        {
            // Returns true when the Id is referenced anywhere in allocation bases. Mgr and Bu look
            // only at entry rows. Kmk, Hojo/Cyu and Sho first count the header's calculation
            // column and only when that is zero run a second count on the entry column. Any
            // EntryItemType not handled below throws TormetoException.
            bool result = false;

            // SQL文を作成・実行
            Database database = new Database();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryString);

            // 種別ごとのチェック
            switch (entryItemType)
            {
                case EntryItemType.Mgr:
                    // Entryレコードに管理部署が存在するかどうかチェック
                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationBasisEntry");
                    whereQueryBuilder.Append(WhereQueryOperator.Equal, "MgrId", id, null);

                    // The ExecuteScalar result is unboxed straight to int, which relies on
                    // COUNT(*) coming back as an Int32.
                    result = ((int)database.ExecuteScalar(queryString.ToString(), whereQueryBuilder.Parameters.ToArray()) > 0);
                    break;

                case EntryItemType.Bu:
                    // Entryレコードに内訳部署が存在するかどうかチェック
                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationBasisEntry");
                    whereQueryBuilder.Append(WhereQueryOperator.Equal, "BuId", id, null);
                    result = ((int)database.ExecuteScalar(queryString.ToString(), whereQueryBuilder.Parameters.ToArray()) > 0);
                    break;

                case EntryItemType.Kmk:
                    // 配賦基準に計算科目が存在するかどうかチェック
                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationBasis");
                    whereQueryBuilder.Append(WhereQueryOperator.Equal, "CalcKmkId", id, null);

                    result = ((int)database.ExecuteScalar(queryString.ToString(), whereQueryBuilder.Parameters.ToArray()) > 0);

                    if (result)
                    {
                        // A hit on the header already settles the answer, so the entry query is
                        // skipped.
                        break;
                    }

                    // A fresh builder and WhereQueryBuilder keep the second query free of the
                    // first query's text and parameters.
                    queryString = new StringBuilder();
                    whereQueryBuilder = new WhereQueryBuilder(queryString);

                    // Entryレコードに科目が存在するかどうかチェック
                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationBasisEntry");
                    whereQueryBuilder.Append(WhereQueryOperator.Equal, "KmkId", id, null);

                    result = ((int)database.ExecuteScalar(queryString.ToString(), whereQueryBuilder.Parameters.ToArray()) > 0);
                    break;

                case EntryItemType.Hojo:
                // Cyu shares the Hojo checks: both are tested against CalcHojoId and HojoId.
                case EntryItemType.Cyu:
                    // 配賦基準に計算補助科目が存在するかどうかチェック
                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationBasis");
                    whereQueryBuilder.Append(WhereQueryOperator.Equal, "CalcHojoId", id, null);

                    result = ((int)database.ExecuteScalar(queryString.ToString(), whereQueryBuilder.Parameters.ToArray()) > 0);

                    if (result)
                    {
                        break;
                    }

                    queryString = new StringBuilder();
                    whereQueryBuilder = new WhereQueryBuilder(queryString);

                    // Entryレコードに補助科目が存在するかどうかチェック
                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationBasisEntry");
                    whereQueryBuilder.Append(WhereQueryOperator.Equal, "HojoId", id, null);

                    result = ((int)database.ExecuteScalar(queryString.ToString(), whereQueryBuilder.Parameters.ToArray()) > 0);
                    break;

                case EntryItemType.Sho:
                    // 配賦基準に計算用の Sho が存在するかどうかチェック
                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationBasis");
                    whereQueryBuilder.Append(WhereQueryOperator.Equal, "CalcShoId", id, null);

                    result = ((int)database.ExecuteScalar(queryString.ToString(), whereQueryBuilder.Parameters.ToArray()) > 0);

                    if (result)
                    {
                        break;
                    }

                    queryString = new StringBuilder();
                    whereQueryBuilder = new WhereQueryBuilder(queryString);

                    // Entryレコードに Sho が存在するかどうかチェック
                    queryString.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationBasisEntry");
                    whereQueryBuilder.Append(WhereQueryOperator.Equal, "ShoId", id, null);

                    result = ((int)database.ExecuteScalar(queryString.ToString(), whereQueryBuilder.Parameters.ToArray()) > 0);
                    break;

                default:
                    throw new TormetoException();
            }
            return result;
        }

        /// <summary>
        /// 組織IDを更新します。（組織再編時に利用）
        /// </summary>
        /// <param name="beUpdateList">更新対象の情報</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationBasis> BatchUpdateOrgId(List<BEAllocationBasis> beUpdateList)
        {
            // Sets OrgId and UpdateTime on each header, keyed by Id, in one batch command.
            // UpdateTime comes from the BE itself and is not refreshed here, unlike in Insert and
            // Update, so the value written is whatever each BE holds. Null or empty input returns
            // a new empty list.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return new List<BEAllocationBasis>();
            }

            // SET句
            List<BatchCommandData<BEAllocationBasis>> setValueList = new List<BatchCommandData<BEAllocationBasis>>()
            {
                new BatchCommandData<BEAllocationBasis>(
                    "OrgId", DbType.Int32, null, beAllocationBasis => TableGateway.ToDBInt(beAllocationBasis.OrgId))
                , new BatchCommandData<BEAllocationBasis>(
                    "UpdateTime", DbType.DateTime, null, beAllocationBasis => TableGateway.ToDBDateTime(beAllocationBasis.UpdateTime))
            };

            // WHERE句
            List<BatchCommandData<BEAllocationBasis>> wherePhraseList = new List<BatchCommandData<BEAllocationBasis>>()
            {
                new BatchCommandData<BEAllocationBasis>(
                    "Id", DbType.Int32, null, beAllocationBasis => beAllocationBasis.Id)
            };

            // The WHERE list holds only Id, so each BE updates the single header with its Id.
            BatchUpdateCommand<BEAllocationBasis> command = new BatchUpdateCommand<BEAllocationBasis>(
                "AllocationBasis", 10, setValueList, null, wherePhraseList);

            command.Execute(beUpdateList);

            // Returns the argument list with its objects unchanged.
            return beUpdateList;
        }
        #endregion

        #region Gateway の代替
        /// <summary>
        /// リーダからBE情報を取得します。
        /// </summary>
        /// <param name="reader">リーダ</param>
        /// <returns>BE情報</returns>
        protected static BEAllocationBasis CreateFromReader(IDataReader reader)
        {
            // Reads by position in the order Id, Code, Name, Kana, AllocationBasis, CalcPaperType,
            // CalcKmkId, CalcHojoId, CalcShoId, CalculationCode, OrgId, UpdateTime, which is the
            // same order as the batch insert column list.
            BEAllocationBasis beAllocationBasis = new BEAllocationBasis();

            int index = 0;
            beAllocationBasis.Id = reader.GetInt32(index++);
            beAllocationBasis.Code = TableGateway.FromDBString(reader, index++);
            beAllocationBasis.Name = TableGateway.FromDBString(reader, index++);
            beAllocationBasis.Kana = TableGateway.FromDBString(reader, index++);
            // The two Int16 columns are cast to enum types without a range check; a stored number
            // with no matching member still becomes an enum value.
            beAllocationBasis.AllocationBasis = (AllocationBasis)reader.GetInt16(index++);
            beAllocationBasis.CalcPaperType = (NpcPaperType)reader.GetInt16(index++);
            beAllocationBasis.CalcKmkId = TableGateway.FromDBInt(reader, index++);
            beAllocationBasis.CalcHojoId = TableGateway.FromDBInt(reader, index++);
            beAllocationBasis.CalcShoId = TableGateway.FromDBInt(reader, index++);
            beAllocationBasis.CalculationCode = TableGateway.FromDBString(reader, index++);
            beAllocationBasis.OrgId = TableGateway.FromDBInt(reader, index++);
            beAllocationBasis.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            return beAllocationBasis;
        }

        /// <summary>
        /// [WHERE句]を作成します。
        /// </summary>
        /// <param name="whereQuery">WHERE句を出力する対象テーブル</param>
        /// <param name="beCondition">取得条件を格納したbeCondition</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEAllocationBasisCondition beCondition)
        {
            // A null condition adds nothing. Only the Id, Code, Name, Kana and UpdateTime
            // conditions are applied, each with its operator, single value and collection.
            if (beCondition == null)
            {
                return;
            }
            whereQuery.Append(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            whereQuery.AppendString(beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 4, false);
            whereQuery.AppendString(beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 40);
            whereQuery.AppendString(beCondition.KanaOperator, "Kana", beCondition.Kana, beCondition.KanaCollection, true, 5);
            whereQuery.Append(beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, beCondition.UpdateTimeCollection);
        }

        /// <summary>
        /// 配賦基準テーブルより、条件指定に該当するレコードを取得して返却します。
        /// </summary>
        /// <param name="beCondition">取得条件が格納されたBEConditionを指定します。</param>
        /// <returns>取得したデータを格納した構造体を返却します。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEAllocationBasis> Select(BEAllocationBasisCondition beCondition, bool withUpdlock)
        {
            // The header query used by every read path in this class; the other methods build on
            // it.
            List<BEAllocationBasis> beAllocationBasisList = new List<BEAllocationBasis>();

            AllocationBasisGateway gateway = new AllocationBasisGateway();

            StringBuilder queryTemplate = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryTemplate);

            queryTemplate.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                // This hint is placed directly after the select phrase, before WHERE and ORDER BY.
                queryTemplate.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // OrderBy文を追加
            List<string> orderbyColumns = new List<string>();

            // ORDER BY is added only for Code ordering, and a null condition counts as Code
            // ascending. Any other OrderBy value leaves the column list empty, so the query has no
            // ORDER BY and row order is left to the database.
            if ((beCondition == null ? BEAllocationBasisCondition.OrderByType.Code : beCondition.OrderBy) == BEAllocationBasisCondition.OrderByType.Code)
            {
                orderbyColumns.AddRange(new string[] { "Code" });
            }


            if (orderbyColumns.Count > 0)
            {
                // true means ascending; each column is rendered through GetOrderbyColumn with this
                // flag.
                bool asc = (beCondition != null ? beCondition.OrderByDirection : true);

                StringBuilder queryOrderby = new StringBuilder();
                queryOrderby.Append(" ORDER BY ");
                queryOrderby.Append(string.Join(", ", orderbyColumns.ConvertAll<string>((string s) =>
                    DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
                queryTemplate.Append(queryOrderby.ToString());
            }

            // The second hint goes after ORDER BY, at the very end of the statement.
            if (withUpdlock)
            {
                queryTemplate.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            using (IDataReader reader = gateway.ExecuteReader(queryTemplate, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beAllocationBasisList.Add(CreateFromReader(reader));
                }
            }

            return beAllocationBasisList;
        }


        /// <summary>
        /// 取得対象の件数を取得
        /// </summary>
        /// <param name="beCondition">取得条件が格納されたBEConditionを指定します。</param>
        /// <returns>条件に該当する件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEAllocationBasisCondition beCondition)
        {
            AllocationBasisGateway gateway = new AllocationBasisGateway();

            StringBuilder queryTemplate = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryTemplate);

            queryTemplate.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            // Same filters as Select but no ORDER BY and no lock hint; the scalar is unboxed to
            // int.
            return (int)gateway.ExecuteScalar(queryTemplate, whereQuery.Parameters);
        }

        /// <summary>
        /// 配賦基準テーブルにレコードを追加し、追加した内容を返します。
        /// IDは自動IDを返します。
        /// </summary>
        /// <param name="beInsert">配賦基準テーブルに追加する内容が格納されているBEAllocationBasisのインスタンスを指定します。</param>
        /// <returns>登録したBEのインスタンスを返却します。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationBasis Insert(BEAllocationBasis beInsert)
        {
            AllocationBasisGateway gateway = new AllocationBasisGateway();

            // The Id is always replaced with a new generated value, even if the BE arrived with
            // one; the caller's instance is modified and returned.
            beInsert.Id = new DAIdGenerator().New("AllocationBasis");

            // UpdateTime is set to local time now and written with the row, so the returned BE
            // carries the stored timestamp.
            beInsert.UpdateTime = System.DateTime.Now;

            // Arguments follow column order; the enums are cast to short for the Int16 columns,
            // and nullable values go through the ToDB helpers.
            gateway.Insert(beInsert.Id, beInsert.Code, beInsert.Name, TableGateway.ToDBString(beInsert.Kana), (short)beInsert.AllocationBasis, (short)beInsert.CalcPaperType, TableGateway.ToDBInt(beInsert.CalcKmkId), TableGateway.ToDBInt(beInsert.CalcHojoId), TableGateway.ToDBInt(beInsert.CalcShoId), TableGateway.ToDBString(beInsert.CalculationCode), TableGateway.ToDBInt(beInsert.OrgId), TableGateway.ToDBDateTime(beInsert.UpdateTime));
            return (beInsert);
        }

        /// <summary>
        /// 機能名「配賦基準削除」に相当します。 
        /// 対象となる配賦基準のレコードを 1 件削除し、削除件数を返却します。
        /// </summary>
        /// <param name="beDelete">削除するBEを指定します。</param>
        /// <exception cref="TORMETO.BaseFramework.TormetoException">
        /// 以下の場合、例外をスローします。
        /// ・楽観的排他エラー
        /// </exception>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEAllocationBasis beDelete)
        {
            AllocationBasisGateway gateway = new AllocationBasisGateway();
            // Deletes by Id only; entry rows are untouched here, which is why DeleteWrapper
            // removes them first.
            int result = gateway.Delete(beDelete.Id);

            return result;
        }

        /// <summary>
        /// 機能名「配賦基準削除」に相当します。 
        /// 対象となる配賦基準のレコードを 1 件削除し、削除件数を返却します。
        /// </summary>
        /// <param name="id">削除する配賦基準のIDを指定します。</param>
        /// <exception cref="TORMETO.BaseFramework.TormetoException">
        /// 以下の場合、例外をスローします。
        /// ・楽観的排他エラー
        /// </exception>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            AllocationBasisGateway gateway = new AllocationBasisGateway();
            // Same as the overload above but takes the raw Id, with no BE needed.
            int result = gateway.Delete(id);

            return result;
        }

        /// <summary>
        ///  対象となる配賦基準のレコードを 1 件更新し、BE を返却します。
        /// </summary>
        /// <param name="beUpdate">更新する内容が格納されているBEAllocationBasis型の BE を指定します。</param>
        /// <param name="updatedCount">実際に更新された件数を返却します。呼出側は不要ならnullを指定すること。</param>
        /// <exception cref="TORMETO.BaseFramework.TormetoException">
        /// 以下の場合、例外をスローします。
        /// ・楽観的排他エラー
        /// </exception>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationBasis Update(BEAllocationBasis beUpdate, out int updatedCount)
        {
            AllocationBasisGateway gateway = new AllocationBasisGateway();

            // UpdateTime is overwritten before the write, so the BE returned matches what was
            // stored.
            beUpdate.UpdateTime = System.DateTime.Now;

            // updatedCount receives the gateway's count; UpdateWrapper passes it on to its own
            // caller.
            updatedCount = gateway.Update(beUpdate.Id, beUpdate.Code, beUpdate.Name, TableGateway.ToDBString(beUpdate.Kana), (short)beUpdate.AllocationBasis, (short)beUpdate.CalcPaperType, TableGateway.ToDBInt(beUpdate.CalcKmkId), TableGateway.ToDBInt(beUpdate.CalcHojoId), TableGateway.ToDBInt(beUpdate.CalcShoId), TableGateway.ToDBString(beUpdate.CalculationCode), TableGateway.ToDBInt(beUpdate.OrgId), TableGateway.ToDBDateTime(beUpdate.UpdateTime));
            return (beUpdate);
        }

        /// <summary>
        ///  対象となる配賦基準のコードを 1 件更新し、BE を返却します。
        /// </summary>
        /// <param name="beChangeCode">更新する内容が格納されているBEAllocationBasis型の BE を指定します。</param>
        /// <param name="updatedCount">実際に更新された件数を返却します。呼出側は不要ならnullを指定すること。</param>
        /// <exception cref="TORMETO.BaseFramework.TormetoException">
        /// 以下の場合、例外をスローします。
        /// ・楽観的排他エラー
        /// </exception>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEAllocationBasis ChangeCode(BEAllocationBasis beChangeCode, out int updatedCount)
        {
            // クエリ文字列の作成
            StringBuilder queryTemplate = new StringBuilder();
            // The new UpdateTime is assigned to the BE before the statement is built, so the
            // parameter below carries it and the returned BE matches.
            beChangeCode.UpdateTime = System.DateTime.Now;
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryTemplate);
            queryTemplate.AppendFormat("UPDATE {0}", "AllocationBasis");
            queryTemplate.Append(" SET Code = @Code, UpdateTime = @UpdateTime");

            // クエリパラメータの作成
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", System.Data.DbType.StringFixedLength, 4, beChangeCode.Code));
            // The SET parameters go into the WhereQueryBuilder's own list, so the single list
            // passed to the gateway holds both SET and WHERE parameters.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", System.Data.DbType.DateTime, beChangeCode.UpdateTime));

            // Appends the WHERE on Id; only Code and UpdateTime change, and the other columns stay
            // as stored.
            whereQuery.Append<int>("Id", beChangeCode.Id);

            // Gateway の ExecuteCommand を使用
            AllocationBasisGateway gateway = new AllocationBasisGateway();
            // updatedCount receives the value ExecuteCommand returns for this single statement.
            updatedCount = gateway.ExecuteCommand(queryTemplate, new List<IDbDataParameter>(whereQuery.GetParameterArray()));

            return beChangeCode;
        }

        #endregion
    }
    #endregion
}
