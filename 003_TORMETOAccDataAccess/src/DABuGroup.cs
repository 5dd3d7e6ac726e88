/*
 * Reads and writes business-group rows in the BuGroup table and their entry rows in BuGroupEntry,
 * where each entry points at a business (EntryBuId) or at another group (EntryBuGroupId). The
 * wrapper methods treat a group and its entries as one unit. Selects load the groups and then
 * attach their entries in blocks through MargeEntry. Inserts and updates write the group, stamp
 * its Id on each entry and bulk-insert the entries, and deletes remove the entries before the
 * group. The ByCache flag sends reads to a LocalDatabase copy, and writes add keys such as "Id =
 * 5" to the local sync log. GetExpandEntryBuIdList follows nested group entries recursively down
 * to plain business Ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    ///  事業グループのデータアクセスのクラスです。
    /// </summary>
    [
    ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess),
    SessionContext(SessionMode.FullAuto),
    LoggingContext()
    ]
    internal class DABuGroup : ContextBoundObject
    {
        #region メンバ変数

        /// <summary>
        /// データアクセス層の名称
        /// </summary>
        internal const string Info = "事業グループ";

        /// <summary>
        /// データアクセス層のエラーコード
        /// </summary>
        internal const string ErrCode = "DABUG";

        #endregion

        #region エントリ関連

        #region プロテクトメソッド
        /// <summary>
        /// 同期キャッシュ専用データリーダーから事業グループのエントリのエンティティを作成します。
        /// </summary>
        /// 
        /// <param name="reader">データリーダー</param>
        /// 
        /// <returns>事業グループのエントリのエンティティ</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (-)</para>
        /// <para>●P021.01 事業グループ・データアクセスクラス</para>
        /// <para>P021.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        protected static BEBuGroupEntry CreateEntryFromReader(IDataReader reader)
        {

            // Builds one entry entity from the current reader row. It reads columns by position,
            // so it depends on the entry gateway's SelectPhrase returning BuGroupId, EntryBuId and
            // EntryBuGroupId in exactly that order; reordering that phrase without changing this
            // method would silently swap the fields.
            BEBuGroupEntry be = new BEBuGroupEntry();

            int i = 0;

            be.BuGroupId = reader.GetInt32(i++);
            // The two entry references go through TableGateway.FromDBInt, the read-side
            // counterpart of the TableGateway.ToDBInt calls used when InsertEntry and
            // BatchInsertEntry write these columns. BuGroupId is read with a plain GetInt32.
            be.EntryBuId = TableGateway.FromDBInt(reader, i++);
            be.EntryBuGroupId = TableGateway.FromDBInt(reader, i++);


            return be;
        }

        /// <summary>
        /// 事業グループのエントリのWHERE文作成です。
        /// </summary>
        /// <param name="whereQuery">Where文作成</param>
        /// <param name="beCondition">条件エンティティ</param>
        protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BEBuGroupCondition beCondition)
        {
            // A null condition adds no filter at all. Otherwise only the Id operator, the single
            // Id and the IdCollection are applied, and they filter the BuGroupId column. So a list
            // of group Ids selects every entry belonging to those groups, which is how MargeEntry
            // and SetExpandEntryBuIdList use it.
            if (beCondition == null)
                return;
            
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "BuGroupId", beCondition.Id, beCondition.IdCollection);

        }
        #endregion プロテクトメソッド

        #region 公開インタフェース

        /// <summary>
        /// 事業グループのエントリを抽出します。
        /// </summary>
        /// 
        /// <param name="beCondition">beCondition 抽出条件エンティティ</param>
        /// <param name="withUpdlock">UPDLOCKフラグ</param>
        /// 
        /// <returns>事業グループのエントリのエンティティコレクション</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (T)</para>
        /// <para>●P021.01 事業グループ・データアクセスクラス</para>
        /// <para>P021.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBuGroupEntry> SelectEntry(BEBuGroupCondition beCondition, bool withUpdlock)
        {

            // Fetches entry rows for a condition, splitting a large IN list into several queries
            // and concatenating their results in chunk order.
            List<BEBuGroupEntry> beList = new List<BEBuGroupEntry>();

            BuGroupEntryGateway DB = new BuGroupEntryGateway();

            // The chunk size is 2000 Ids by default. It drops to 900 only when the caller asked
            // for the cache and the local copy of the entry table reports itself synchronized, so
            // queries served by the local database carry smaller IN lists.
            int commandSize = 2000;
            //キャッシュを使用し、ローカルDBが同期済みの場合は 900 件ごとに区切る。
            if ((beCondition != null)&& beCondition.ByCache &&
            	new LocalDatabase().IsSynchronized(DB.TableName))
            {
               commandSize = 900;
            }

            //大量のIdを使うパターンは 2000 件ごとに区切ってWHERE句を発行する。
            if ((beCondition != null) && (beCondition.IdOperator == WhereQueryOperator.In) && (beCondition.IdCollection != null))
            {

                //ID 件数
                int collectionCount = beCondition.IdCollection.Count;

                //ID分割件数
                int commandCount = 0;

                // One clone serves as the working condition for every chunk. Only its IdCollection
                // is rewritten per pass; the operator, ByCache and other fields keep the values
                // copied from beCondition.
                BEBuGroupCondition commandCondition = beCondition.Clone();
                // Worked example: 4500 Ids with size 2000 give starts 0, 2000 and 4000, with
                // lengths 2000, 2000 and 500. At start 4000, 4000+2000 exceeds 4500, so the length
                // is cut to 4500-4000. The loop stops when 3*2000 is no longer below 4500. With
                // size 900 the same list gives five full chunks of 900.
                for (; commandCount * commandSize < collectionCount; commandCount++)
                {
                    int start = commandCount * commandSize;
                    int length = commandSize;

                    if ((start + commandSize) > collectionCount)
                        length = collectionCount - start;

                    // Clearing before AddRange matters because the clone is reused. Without the
                    // Clear, each pass would resend all earlier Ids as well, and the result would
                    // contain repeated rows.
                    commandCondition.IdCollection.Clear();
                    commandCondition.IdCollection.AddRange(beCondition.IdCollection.GetRange(start, length));

                    // An empty IdCollection makes the loop body run zero times. In that case no
                    // query is issued and the method returns an empty list rather than every
                    // entry.
                    beList.AddRange(SelectEntryCore(commandCondition, withUpdlock));
                }
            }
            else
            {
                // Any other case runs as a single query: a null condition, a non-In operator, or
                // In with a null IdCollection.
                beList = SelectEntryCore(beCondition, withUpdlock);
            }


            return beList;
        }
        /// <summary>
        /// 事業グループのエントリを抽出します。
        /// </summary>
        /// 
        /// <param name="beCondition">beCondition 抽出条件エンティティ</param>
        /// <param name="withUpdlock">UPDLOCKフラグ</param>
        /// 
        /// <returns>事業グループのエントリのエンティティコレクション</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (T)</para>
        /// <para>●P021.01 事業グループ・データアクセスクラス</para>
        /// <para>P021.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        private List<BEBuGroupEntry> SelectEntryCore(BEBuGroupCondition beCondition, bool withUpdlock)
        {

            // Runs one entry SELECT and maps every row through CreateEntryFromReader. SelectEntry
            // calls it once per chunk, so it must not rely on being called only once for a
            // condition.
            List<BEBuGroupEntry> beList = new List<BEBuGroupEntry>();

            BuGroupEntryGateway DB = new BuGroupEntryGateway();

            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            if (beCondition != null)
            {
                if (beCondition.ByCache)
                {
                    // With ByCache set, the gateway's reader is replaced by a LocalDatabase, so
                    // the same SQL text is run against the local copy instead of the main
                    // database.
                    DB.DatabaseReader = (IDatabaseReader)new LocalDatabase();
                }
            }

            // The pieces are appended in a fixed order: select phrase, SQL Server lock hint, WHERE
            // conditions, then PostgreSQL lock hint. whereQuery was built over this same
            // commandText, so moving these appends changes where each clause lands in the
            // statement.
            commandText.Append(DB.SelectPhrase);

            // SqlServer の場合、以下の条件で UPDLOCK を追加。
            // - withUpdlock == true の場合 UPDLOCK を追加。

            if (withUpdlock)
            {
                // The SQL Server table hint goes directly after the select phrase, before the
                // WHERE clause. The PostgreSQL hint further down goes after it; both factory
                // methods are called whenever withUpdlock is true.
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhraseForEntry(whereQuery, beCondition);
            }

            if (withUpdlock)
            {
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed by the using block even if mapping a row throws. Rows are
            // added in the order the reader returns them, and no ORDER BY is added here.
            using (IDataReader reader = DB.ExecuteReader(commandText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(CreateEntryFromReader(reader));
                }
            }

            return beList;
        }

        /// <summary>
        /// 事業グループのエントリを抽出します。
        /// </summary>
        /// 
        /// <param name="type">抽出タイプ</param>
        /// <param name="id">Id</param>
        /// <param name="withUpdlock">UPDLOCKフラグ</param>
        /// 
        /// <returns>事業グループのエントリのエンティティコレクション</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (T)</para>
        /// <para>●P021.01 事業グループ・データアクセスクラス</para>
        /// <para>P021.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBuGroupEntry> SelectEntry(BuGroupEntryItemType type, int id, bool withUpdlock)
        {

            // Finds the entry rows that reference one business or one group, chosen by type,
            // rather than the entries owned by a group. It uses the same lock-hint placement as
            // SelectEntryCore and never reads from the cache.
            List<BEBuGroupEntry> beList = new List<BEBuGroupEntry>();

            BuGroupEntryGateway DB = new BuGroupEntryGateway();

            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            commandText.Append(DB.SelectPhrase);

            // SqlServer の場合、withUpdlock == true の場合 UPDLOCK を追加。
            if (withUpdlock)
            {
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // " WHERE " is written unconditionally, so every switch branch must append a
            // condition. An unknown type throws before the command is executed.
            commandText.Append(" WHERE ");

            switch (type)
            {
                case BuGroupEntryItemType.Bu:
                    // Example: type Bu with id 12 produces "... WHERE (EntryBuId = @EntryBuId)"
                    // with @EntryBuId bound to 12 as Int32.
                    commandText.Append("(EntryBuId = @EntryBuId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryBuId", DbType.Int32, id));
                    break;

                case BuGroupEntryItemType.BuGroup:
                    commandText.Append("(EntryBuGroupId = @EntryBuGroupId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EntryBuGroupId", DbType.Int32, id));
                    break;

                default:
                    throw new TormetoArgumentException("type に不正な値が定義されています。");
                    
            }


            // PostgreSQL の場合、withUpdlock == true の場合 UPDLOCK を追加。
            if (withUpdlock)
            {
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            using (IDataReader reader = DB.ExecuteReader(commandText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(CreateEntryFromReader(reader));
                }
            }



            return beList;
        }

        /// <summary>
        /// 事業グループのEntryを登録します。
        /// </summary>
        /// 
        /// <param name="beInsert">挿入用のエンティティ</param>
        /// <returns>挿入後のエンティティ</returns>
        /// 
        /// <remarks>
        /// <para>從端末(D)→主端末(M)へ転送</para>
        /// <para>●P023.01 事業グループクラス</para>
        /// <para>P023.01_01-1 事業グループクラス設計書_V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Insert),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEBuGroupEntry InsertEntry(BEBuGroupEntry beInsert)
        {
            //フィールド
            //フィールド名	    データ型	項目名	        初期値	    備考
            //--------------------------------------------------------------------
            //BuGroupId	        int	        事業グループID	    	
            //EntryBuId	        int	        登録事業ID	    	    ADO.NET転団時にはnull
            //EntryBuGroupId	int	        登録事業グループID	ADO.NET転団時にはnull

            new BuGroupEntryGateway().Insert(
                beInsert.BuGroupId,
                TableGateway.ToDBInt(beInsert.EntryBuId),
                TableGateway.ToDBInt(beInsert.EntryBuGroupId)
                );

            // Returns the same instance that was passed in; nothing is read back from the database
            // after the insert.
            return beInsert;
        }

        /// <summary>
        /// 事業グループのEntryを削除します。
        /// </summary>
        /// 
        /// <param name="id">事業グループID</param>
        /// <returns>削除された行数</returns>
        /// 
        /// <remarks>
        /// <para>從端末(D)→主端末(M)へ転送</para>
        /// <para>●P023.01 事業グループクラス</para>
        /// <para>P023.01_01-1 事業グループクラス設計書_V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int DeleteEntry(int id)
        {
            // Removes entry rows through the entry gateway for the given id. The delete and update
            // wrappers call it with the parent group's Id before touching the group row, so that
            // group's entries are cleared.
            return new BuGroupEntryGateway().Delete(id);
        }


        #endregion 公開インタフェース
        #endregion エントリ関連

        #region ラッパークラス
        #region 公開インタフェース

        /// <summary>
        ///  事業グループを抽出します。
        /// </summary>
        /// 
        /// <param name="beCondition">beCondition 抽出条件エンティティ</param>
        /// <param name="withUpdlock">UPDLOCKフラグ</param>
        /// 
        /// <returns>事業グループのエンティティコレクション</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (T)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBuGroup> SelectWrapper(BEBuGroupCondition beCondition, bool withUpdlock)
        {
            // Loads groups for a condition and then fills each group's BuGroupEntryList. It is the
            // entity-with-children counterpart of Select.
            List<BEBuGroup> beList = new List<BEBuGroup>();

            //大量のIdを使うパターンは 2000 件ごとに区切ってWHERE句を発行する。
            if ((beCondition != null)
                && (beCondition.IdOperator == WhereQueryOperator.In)
                && (beCondition.IdCollection.Count >= 900))
            {
                // IN lists of 900 or more Ids are split by DATool.SplitParameters, and one Select
                // runs per part using a cloned condition whose IdCollection is replaced by that
                // part. Smaller lists go through one Select.
                foreach (List<int> commandCollection in DATool.SplitParameters(beCondition.IdCollection))
                {
                    BEBuGroupCondition commandCondition = beCondition.Clone();
                    commandCondition.IdCollection = commandCollection;

                    // Each part's results are appended in the order the parts come back. Ordering
                    // therefore holds within each part but is not re-sorted across parts.
                    beList.AddRange(Select(commandCondition, withUpdlock));
                }
            }
            else
            {
                // A null condition is passed straight through, and Select then returns all groups
                // ordered by Code.
                beList.AddRange(Select(beCondition, withUpdlock));
            }

            //Byキャッシュフラグ
            bool byCache = ((beCondition != null) && beCondition.ByCache);

            //エントリ結合
            MargeEntry(beList, withUpdlock, byCache);


            // The list holds groups with their entries attached. MargeEntry reuses withUpdlock and
            // the condition's ByCache for the entry queries, so entry reads come from the same
            // source as the group reads.
            return beList;

        }
        /// <summary>
        ///  事業グループを抽出します。
        /// </summary>
        /// 
        /// <param name="beCondition">beCondition 抽出条件エンティティ</param>
        /// 
        /// <returns>事業グループのエンティティコレクション</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (T)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBuGroup> SelectWrapper(BEBuGroupCondition beCondition)
        {
            // Same as the two-argument overload with withUpdlock fixed to false, so no lock hints
            // are added.
            return this.SelectWrapper(beCondition, false);
        }

        /// <summary>
        ///  指定された事業グループを挿入します。
        /// </summary>
        /// 
        /// <param name="beInsert">beInsert 挿入用のエンティティ</param>
        /// 
        /// <returns>挿入後のエンティティ</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (I)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Insert),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEBuGroup InsertWrapper(BEBuGroup beInsert)
        {
            //代表データの挿入
            //entity return
            BEBuGroup beBuGroup = this.Insert(beInsert);

            //親ID 突合
            beBuGroup.BuGroupEntryList.ForEach(
                delegate(BEBuGroupEntry target)
                {
                    // Insert has already assigned the group's Id when it was 0. Copying it into
                    // every entry here must happen before BatchInsertEntry, or the entries would
                    // be written with the wrong parent key.
                    target.BuGroupId = beBuGroup.Id;
                }
            );

            // The entries are bulk-inserted after the group row exists. An empty entry list makes
            // BatchInsertEntry return 0 without writing anything.
            this.BatchInsertEntry(beBuGroup.BuGroupEntryList);
            
            return beBuGroup;
        }

        /// <summary>
        ///  指定された事業グループを削除を削除します。
        /// </summary>
        /// 
        /// <param name="beDelete">beDelete 削除用のエンティティ</param>
        /// 
        /// <returns>削除された行数 (0 なら排他エラー)</returns>
        ///  
        /// <remarks>
        /// <para>從DATA. (D)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int DeleteWrapper(BEBuGroup beDelete)
        {
            // Entries are deleted before the group row, and the count returned by DeleteEntry is
            // not used. The method's result is only the group row count, which the doc comment
            // treats as an exclusive-control error when it is 0.
            this.DeleteEntry(beDelete.Id);

            //代表データの削除
            int affectedRowCount = this.Delete(beDelete);

            //ローカルDBに対して、同期ログへ出力を行う
            LocalDatabase localDatabase = new LocalDatabase();

            //同期ログテーブルへ書き込む
            localDatabase.WriteSyncLog("BuGroupEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beDelete.Id));

            // Before returning, a Delete record keyed "BuGroupId = {id}" is written to the
            // BuGroupEntry sync log. This happens whatever affectedRowCount is.
            return affectedRowCount;
        }

        /// <summary>
        ///  指定された事業グループを削除を削除します。
        /// </summary>
        /// 
        /// <param name="id">削除対象のID</param>
        /// 
        /// <returns>削除された行数 (0 なら排他エラー)</returns>
        ///  
        /// <remarks>
        /// <para>從DATA. (D)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int DeleteWrapper(int id)
        {
            // Same sequence as the entity overload, but keyed by a bare id.
            this.DeleteEntry(id);

            //代表データの削除
            int affectedRowCount = this.Delete(id);

            //ローカルDBに対して、同期ログへ出力を行う
            LocalDatabase localDatabase = new LocalDatabase();

            //同期ログテーブルへ書き込む
            localDatabase.WriteSyncLog("BuGroupEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, id));

            return affectedRowCount;
        }

        /// <summary>
        ///  指定された事業グループを更新を更新します。
        /// </summary>
        /// 
        /// <param name="beUpdate">beUpdate 更新用のエンティティ</param>
        /// <param name="updatedCount">更新用のエンティティ 更新された行数 (0 なら排他エラー)</param>
        /// 
        /// <returns>更新後のエンティティ</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (U)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEBuGroup UpdateWrapper(BEBuGroup beUpdate, out int updatedCount)
        {

            // Entries are replaced rather than diffed: all current entry rows for the Id are
            // deleted and a Delete sync record is logged. Only then is the group updated and its
            // entry list re-inserted. This part runs before the group update and does not depend
            // on updatedCount.
            this.DeleteEntry(beUpdate.Id);

            //ローカルDBに対して、同期ログへ出力を行う
            LocalDatabase localDatabase = new LocalDatabase();

            //同期ログテーブルへ書き込む
            localDatabase.WriteSyncLog("BuGroupEntry", SyncCommandType.Delete, string.Format(SyncLogEntryFormat, beUpdate.Id));


            //代表データの更新
            //entity return
            BEBuGroup beBuGroup = this.Update(beUpdate, out updatedCount);
            
            //親ID 突合
            beBuGroup.BuGroupEntryList.ForEach(
                delegate(BEBuGroupEntry beBuGroupEntry)
                {
                    // The Id returned by Update is the one from beUpdate. It is copied onto each
                    // entry so that BatchInsertEntry writes the rows under the right group.
                    beBuGroupEntry.BuGroupId = beBuGroup.Id;
                }
            );

            //一括Insert
            this.BatchInsertEntry(beBuGroup.BuGroupEntryList);



            // updatedCount comes only from the group row update; inserted entry counts are not
            // added to it.
            return beBuGroup;
        }

        /// <summary>
        ///  指定された事業グループコードを更新を更新します。
        /// </summary>
        /// 
        /// <param name="beChangeCode">変更後コードをセットしたエンティティ</param>
        /// <param name="updatedCount">影響を受けた行数</param>
        /// 
        /// <returns>更新後のエンティティ</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (U)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEBuGroup ChangeCode(BEBuGroup beChangeCode, out int updatedCount)
        {
            StringBuilder command = new StringBuilder();
            // The new UpdateTime is set on the caller's entity, so the returned object carries the
            // same timestamp that was bound to @UpdateTime.
            beChangeCode.UpdateTime = DateTime.Now;
            WhereQueryBuilder where = new WhereQueryBuilder(command);
            // Example: Id 7 produces "UPDATE BuGroup SET Code = @Code, ExtendedCode =
            // @ExtendedCode, UpdateTime = @UpdateTime" followed by the Id condition that
            // where.Append adds for 7. Both string parameters are sized by the gateway's length
            // constants.
            command.AppendFormat("UPDATE {0} SET Code = @Code, ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime",
	            "BuGroup");

            where.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.String, 
                BuGroupGateway.CodeLength, beChangeCode.Code));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 
                BuGroupGateway.ExtendedCodeLength, beChangeCode.ExtendedCode));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime,
                beChangeCode.UpdateTime));

            where.Append<int>("Id", beChangeCode.Id);

            //実行
            Database db = new Database();
            // An update sync record keyed "Id = {Id}" is written only when at least one row
            // changed, so a missing Id leaves the sync log untouched.
            updatedCount = db.ExecuteCommand(command.ToString(), where.GetParameterArray());

            //ローカルDBに最終更新日時を記録
            if( updatedCount > 0)
            {
                //ローカルDBに対して、同期ログへ出力を行う
                LocalDatabase localDatabase = new LocalDatabase();

                //同期ログテーブルへ書き込む
                localDatabase.WriteSyncLog("BuGroup", SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.Id));
            }

            // Returns the caller's entity with only UpdateTime changed by this method.
            return beChangeCode;
        }

        /// <summary>
        ///  指定された事業グループの枝番コードを更新を更新します。
        /// </summary>
        /// 
        /// <param name="beChangeCode">変更後枝番コードをセットしたエンティティ</param>
        /// <param name="updatedCount">影響を受けた行数</param>
        /// 
        /// <returns>更新後のエンティティ</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (U)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEBuGroup ChangeExtendedCode(BEBuGroup beChangeCode, out int updatedCount)
        {
            StringBuilder command = new StringBuilder();
            // Same pattern as ChangeCode, but only ExtendedCode and UpdateTime are set; Code is
            // left as stored.
            beChangeCode.UpdateTime = DateTime.Now;
            WhereQueryBuilder where = new WhereQueryBuilder(command);
            command.AppendFormat("UPDATE {0} SET ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime",
                "BuGroup");

            where.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 
                BuGroupGateway.ExtendedCodeLength, beChangeCode.ExtendedCode));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, 
                beChangeCode.UpdateTime));

            where.Append<int>("Id", beChangeCode.Id);

            //実行
            Database db = new Database();
            // A sync record is written only when a row was updated.
            updatedCount = db.ExecuteCommand(command.ToString(), where.GetParameterArray());

            //ローカルDBに最終更新日時を記録
            if (updatedCount > 0)
            {
                //ローカルDBに対して、同期ログへ出力を行う
                LocalDatabase localDatabase = new LocalDatabase();

                //同期ログテーブルへ書き込む
                localDatabase.WriteSyncLog("BuGroup", SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.Id));
            }

            return beChangeCode;
        }

        /// <summary>
        /// 指定された桁数で事業グループのコードのゼロ埋めを行います。
        /// </summary>
        /// 
        /// <param name="codeLength">コードの桁数</param>
        /// 
        /// <returns>更新された行数</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (U)</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int AdjustCodeLengthFillZero(int codeLength)
        {

            StringBuilder command = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(command);
            string zeroStr = string.Empty;

            // Rebuilds every qualifying Code: it drops the first character, right-trims up to 10
            // following characters, left-pads with zeros to codeLength and prefixes '*'. Example
            // with codeLength 5 and Code "*123": SUBSTRING gives "123", @Zero is "00000",
            // RIGHT("00000123", 5) is "00123", and the result is "*00123".
            zeroStr = "@Asterisk + RIGHT(@Zero + RTRIM(SUBSTRING(Code, 2, 10)), @CodeLength)";

            command.AppendFormat("UPDATE {0} SET ", "BuGroup");
            command.Append("Code = ");
            command.Append(zeroStr);
            command.Append(", ");
            // In SQL UPDATE every right-hand side sees the row's pre-update values. So
            // ExtendedCode receives the same padded value only when it equalled the old Code; any
            // other ExtendedCode is kept as is.
            command.Append("ExtendedCode = (CASE WHEN Code = ExtendedCode THEN ");
            command.Append(zeroStr);
            command.Append(" ELSE ExtendedCode END)");
            command.Append(", ");
            command.Append("UpdateTime = @UpdateTime");

            where.Parameters.Add(DatabaseFactory.CreateParameter("@Asterisk",         DbType.String,      1,                                     '*'));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@Zero",             DbType.String,      BuGroupGateway.CodeLength,              string.Format("{0:D" + codeLength + "}", 0)));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength",       DbType.Int32,                                              codeLength));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime",       DbType.DateTime,                                           TableGateway.ToDBDateTime(DateTime.Now)));
            
            //WHERE
            command.Append(" WHERE ");
            // The bracket class in the LIKE pattern means "any character other than a digit or
            // '*'". NOT LIKE therefore keeps only codes made entirely of digits and asterisks;
            // "*12A" is skipped and "*123" is padded. There is no Id condition, so every matching
            // row in the table is rewritten.
            command.Append("RTRIM(Code) NOT LIKE @NotNumberCodePattern");
            string notNumberCodePattern = "%[^0-9*]%";
            where.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, notNumberCodePattern.Length, notNumberCodePattern));

            //実行
            Database db = new Database();
            int updatedCount = db.ExecuteCommand(command.ToString(), where.GetParameterArray());

            // Because any number of rows may have changed, the sync records use the catch-all
            // criteria "BuGroupId > 0" and "Id > 0" instead of per-row keys. They are written only
            // when at least one row was updated.
            if( updatedCount > 0)
            {

                //ローカルDBに対して、同期ログへ出力を行う
                LocalDatabase localDatabase = new LocalDatabase();

                //同期ログテーブルへ書き込む
                localDatabase.WriteSyncLog("BuGroupEntry", SyncCommandType.Update, "BuGroupId > 0");

                //同期ログテーブルへ書き込む
                localDatabase.WriteSyncLog("BuGroup", SyncCommandType.Update, string.Format("Id > 0"));

            }

            return updatedCount;
        }

        #endregion 公開インタフェース
        #region プロテクトメソッド

        /// <summary>
         /// 事業グループ[BuGroup]の挿入を行います。
         /// </summary>
         /// 
         /// <param name="beInsert">挿入用のエンティティ</param>
         /// 
         /// <returns>挿入後のエンティティ</returns>
         /// 
         /// <remarks>
         /// <para>從DATA. (I)</para>
         /// <para>●P021 事業グループ・データアクセスクラス</para>
         /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
         /// </remarks>
         /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Insert),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEBuGroup Insert(BEBuGroup beInsert)
        {

            // Writes one group row. The gateway's SyncType is set to PermaByCache before the
            // insert, as Update and Delete also do.
            BuGroupGateway db = new BuGroupGateway();
            db.SyncType = DataSyncType.PermaByCache;

            //キー情報の採番。ただし、ADO.NET転団時は採番済み
            if (beInsert.Id == 0)
            {
                // A zero Id gets a fresh number from DAIdGenerator for "BuGroup". A nonzero Id is
                // inserted as given, so callers that pre-assign Ids must make sure they are
                // unused.
                beInsert.Id = new DAIdGenerator().New("BuGroup");
            }

            //更新日時を今ここで設定する
            beInsert.UpdateTime = DateTime.Now;

            //キー情報および最終更新日時以外をすべて最新にする
            //フィールド				フィールド名			データ型	NULL許可	初期値			備考
            //--------------------------------------------------------------------
            //事業グループID			Id					int						採番にて登録
            //事業グループ責任部門ID	MgrId				int		
            //事業グループコード			Code				char(7)	
            //事業グループ枝番コード   	ExtendedCode		varchar(20)
            //事業グループカナ			Kana				varchar(5)	○
            //事業グループ名			Name				varchar(40)
            //事業ID					OrgId				int			○
            //最終更新日時				UpdateTime			datetime		            以下規約による
            //																			ただし転団時は転団元の値をDateTimeで保持
            
            db.Insert(	beInsert.Id,
                        beInsert.MgrId,
                        beInsert.Code,
                        beInsert.ExtendedCode,
                        TableGateway.ToDBString(beInsert.Kana),
                        beInsert.Name,
                        TableGateway.ToDBInt(beInsert.OrgId),
                        TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // The returned entity is the input with Id and UpdateTime possibly filled in.
            // UpdateTime is always replaced by the current time before the insert.
            return beInsert;

        }


        /// <summary>
        /// 指定された事業グループの責任部門IDを更新を更新します。
        /// </summary>
        /// 
        /// <param name="beBuGroup">変更後コードをセットしたエンティティ</param>
        /// 
        /// <returns>更新後のエンティティ</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (U)</para>
        /// <para>●P022 事業グループ・データアクセスクラス</para>
        /// <para>P022_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEBuGroup UpdateOrgId(BEBuGroup beBuGroup)
        {

            StringBuilder command = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(command);

            // Updates only OrgId and UpdateTime for one Id, stamping the current time on the
            // passed entity. A sync record "Id = {Id}" is written only if a row changed.
            beBuGroup.UpdateTime = DateTime.Now;

            command.AppendFormat("UPDATE {0} SET OrgId = @OrgId, UpdateTime = @UpdateTime", "BuGroup");

            where.Parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, beBuGroup.OrgId));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beBuGroup.UpdateTime)));

            where.Append("Id", beBuGroup.Id);

            //実行
            Database db = new Database();
            int updatedCount = db.ExecuteCommand(command.ToString(), where.GetParameterArray());

            if (updatedCount > 0)
            {

                //ローカルDBに対して、同期ログへ出力を行う
                LocalDatabase localDatabase = new LocalDatabase();

                //同期ログテーブルへ書き込む
                localDatabase.WriteSyncLog("BuGroup", SyncCommandType.Update, string.Format(SyncLogFormat, beBuGroup.Id));

            }
            
            return beBuGroup;
        }

        #endregion プロテクトメソッド
        #region プライベートメソッド

        /// <summary>
        /// Entryの展開したEntryBuIdリストを作ります。
        /// </summary>
        /// <param name="expandEntryBuIdList">展開リスト</param>
        /// <param name="targetIdCollection">取得対象リスト</param>
        /// <param name="finishedExpandBuGroupIdList">展開完了リスト</param>
        /// <param name="byCache">byCache</param>
        protected virtual void SetExpandEntryBuIdList(List<int> expandEntryBuIdList, List<int> targetIdCollection, List<int> finishedExpandBuGroupIdList, bool byCache)
        {
            //取得対象リスト全てを取得する。
            BEBuGroupCondition beCondition = new BEBuGroupCondition()
            {
                IdCollection = targetIdCollection,
                IdOperator = WhereQueryOperator.In,
                ByCache = byCache
            };

            // Each call fetches the entries of every group in targetIdCollection in one
            // SelectEntry, which splits large lists itself. No lock is requested, and byCache
            // decides the source.
            List<BEBuGroupEntry> entryList = SelectEntry(beCondition, false);

            //展開完了とする。
            finishedExpandBuGroupIdList.AddRange(targetIdCollection);

            //次回の取得対象リスト
            List<int> nextTargetCollection = new List<int>();

            // An entry with a nonzero EntryBuId counts as a business and is added once to the
            // result. Otherwise its EntryBuGroupId is queued for the next level unless already
            // expanded. Two groups at one level can both queue the same child, so
            // nextTargetCollection may hold repeats.
            entryList.ForEach(
                delegate(BEBuGroupEntry target)
                {
                    //事業だった場合
                    if (target.EntryBuId != 0)
                    {
                        //追加
                        if (!expandEntryBuIdList.Contains(target.EntryBuId))
                        {
                            expandEntryBuIdList.Add(target.EntryBuId);
                        }
                    }
                    else
                    {
                        //取得済みかチェックする
                        if (!finishedExpandBuGroupIdList.Contains(target.EntryBuGroupId))
                        {
                            //次回の取得対象リスト
                            nextTargetCollection.Add(target.EntryBuGroupId);
                        }

                    }

                }
            );

            //次回の取得対象リストがあれば再帰で呼び出す
            if (nextTargetCollection.Count > 0)
            {
                // Recursion depth equals the nesting depth. Example: root A holds business 5 and
                // group B, and B holds business 7 and group A. The first call handles [B], adds 7
                // and queues A. The second call handles [A], finds 5 already present and B
                // finished, and stops with result [5, 7].
                SetExpandEntryBuIdList(expandEntryBuIdList, nextTargetCollection, finishedExpandBuGroupIdList, byCache);
            }




        }
        #endregion プライベートメソッド

        #region 公開インタフェース

        /// <summary>
        /// Entryの展開したEntryBuIdリストを作ります。
        /// </summary>
        /// <param name="beBuGroup">展開ルートのBuGroup</param>
        /// <param name="byCache">byCache</param>
        /// <returns>Entryに含まれているEntryBuIdのリストを返却します。</returns>
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<int> GetExpandEntryBuIdList(BEBuGroup beBuGroup, bool byCache)
        {
            //展開結果リスト
            List<int> expandEntryBuIdList = new List<int>();

            //取得対象リスト
            List<int> targetIdCollection = new List<int>();

            // The root's own entries come from its in-memory BuGroupEntryList, not from the
            // database. Business Ids above 0 go straight to the result, and group Ids above 0 seed
            // the recursive expansion.
            beBuGroup.BuGroupEntryList.ForEach(
                delegate(BEBuGroupEntry entry)
                {
                    //事業だった場合、展開結果リストへ追加する。
                    if (entry.EntryBuId > 0)
                    {
                        // Duplicate business Ids among the root's direct entries are added as they
                        // appear, without the Contains check used at deeper levels.
                        expandEntryBuIdList.Add(entry.EntryBuId);
                    }
                    //事業グループだった場合、取得対象リストへ追加する。
                    else if (entry.EntryBuGroupId > 0)
                    {
                        targetIdCollection.Add(entry.EntryBuGroupId);
                    }

                }
            );

            // With no nested groups the direct business Ids are returned without any query.
            // Otherwise a fresh finished list starts empty, so the root's own Id is not in it.
            if (targetIdCollection.Count > 0)
            {
                //取得済みリスト
                List<int> finishedExpandBuGroupIdList = new List<int>();

                //展開したリストを作る。
                SetExpandEntryBuIdList(expandEntryBuIdList, targetIdCollection, finishedExpandBuGroupIdList, byCache);
            }

            return expandEntryBuIdList;
        }
            
		#endregion 公開インタフェース
		#region プライベートメソッド
		
        /// <summary>
        /// 事業グループのエントリを100件ごとに抽出し、各事業グループへ結合します。
        /// </summary>
        /// <param name="beBuGroupList">事業グループリスト</param>
        /// <param name="withUpdlock">UPDLOCKフラグ</param>
        /// <param name="byCache">キャッシュ使用フラグ</param>
        protected virtual void MargeEntry(List<BEBuGroup> beBuGroupList, bool withUpdlock, bool byCache)
        {
            // Groups are cut into blocks of 100, and one entry query runs per block. Example: 250
            // groups give blocks of 100, 100 and 50, so three SelectEntry calls. The first block
            // is registered up front, so an empty input yields a single empty block.
            List<List<BEBuGroup>> blockCollection = new List<List<BEBuGroup>>();
            List<BEBuGroup> block = new List<BEBuGroup>();

            blockCollection.Add(block);

            beBuGroupList.ForEach(
                delegate(BEBuGroup target)
                {
                    // A new block is started only when a group is about to be added to a full
                    // block. This way no empty trailing block is created when the count is an
                    // exact multiple of 100.
                    if (block.Count == 100)
                    {
                        block = new List<BEBuGroup>();
                        blockCollection.Add(block);
                    }

                    block.Add(target);

                }
            );

            blockCollection.ForEach(
                delegate(List<BEBuGroup> targetBlock)
                {

                    // Skips the empty block that an empty input list leaves behind, so no
                    // unfiltered entry query is run.
                    if (targetBlock.Count == 0)
                    {
                        return;
                    }

                    BEBuGroupCondition beCondition = new BEBuGroupCondition();
                    beCondition.IdOperator = WhereQueryOperator.In;
                    beCondition.ByCache = byCache;

                    //事業グループエントリコレクションの作成
                    targetBlock.ForEach(
                        delegate(BEBuGroup target)
                        {
                            beCondition.IdCollection.Add(target.Id);
                        }
                    );

                    // All Ids of the block go into one IN condition with the caller's lock flag
                    // and cache choice.
                    List<BEBuGroupEntry> entryList = this.SelectEntry(beCondition, withUpdlock);

                    //事業グループ単位に束ねる
                    ILookup<int, BEBuGroupEntry> buGroupLookup = entryList.ToLookup(
                        delegate(BEBuGroupEntry target)
                        {
                            // Entries are grouped by their BuGroupId, so a group whose Id appears
                            // in the lookup gets all of its entries in one AddRange.
                            return target.BuGroupId;
                        }
                    );

                    // Entries are appended to the existing BuGroupEntryList. Calling this twice on
                    // the same groups would therefore duplicate them, and groups with no entry
                    // rows are left unchanged.
                    targetBlock.ForEach(
                        delegate(BEBuGroup target)
                        {

                            //事業グループが存在する場合
                            if (buGroupLookup.Contains(target.Id))
                            {
                                //事業グループエントリをセットする
                                target.BuGroupEntryList.AddRange(buGroupLookup[target.Id]);
                            }

                        }
                    );


                }
            );


        }

		#endregion
		#region 抽出
        #region プロテクトメソッド				

        /// <summary>
        /// Loads the group rows that own an entry pointing at the given business or group, ordered
        /// by Code descending. It always reads the main database and returns the groups without
        /// entries.
        /// </summary>
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        private List<BEBuGroup> SelectContainMasterEntitiesHeader(BuGroupEntryItemType type, int id, bool withUpdlock)
        {

            List<BEBuGroup> beList = new List<BEBuGroup>();

            BuGroupGateway DB = new BuGroupGateway();

            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            commandText.Append(DB.SelectPhrase);

            // SqlServer の場合、以下の条件で UPDLOCK を追加。
            // - withUpdlock == true の場合 UPDLOCK を追加。

            if (withUpdlock)
            {
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }


            commandText.Append(" WHERE Id IN ");

            string columnStr = string.Empty;

            switch (type)
            {
                case BuGroupEntryItemType.Bu:
                    columnStr =  "EntryBuId";
                    break;

                case BuGroupEntryItemType.BuGroup:
                    columnStr =  "EntryBuGroupId";
                    break;
            }

            string columnStrParam = "@" + columnStr;

            // Example: type BuGroup with id 3 produces "WHERE Id IN (SELECT BuGroupId FROM
            // BuGroupEntry WHERE EntryBuGroupId = @EntryBuGroupId)" with the parameter bound to 3.
            commandText.AppendFormat("(SELECT BuGroupId FROM {0} WHERE {1} = {2})", "BuGroupEntry", columnStr, columnStrParam);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(columnStrParam, DbType.Int32, id));

            // ORDER BY comes before the PostgreSQL lock hint, matching the order SelectEntryCore
            // uses.
            commandText.Append(" ORDER BY Code DESC");


            // PostgreSQL の場合、withUpdlock == true の場合 UPDLOCK を追加。
            if (withUpdlock)
            {
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = DB.ExecuteReader(commandText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }
        #endregion プロテクトメソッド

        #region 公開インタフェース

        /// <summary>
        /// 事業グループEntryを含む事業グループマスタを抽出します。
        /// </summary>
        /// <param name="type">事業・事業グループタイプ</param>
        /// <param name="id">Id</param>
        /// <param name="withUpdlock">UPDLOCKフラグ</param>
        /// <returns>事業グループのエンティティコレクション</returns>
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBuGroup> SelectContainMasterEntities(BuGroupEntryItemType type, int id, bool withUpdlock)
        {
            //含むエンティティを取得する。
            List<BEBuGroup> beList = this.SelectContainMasterEntitiesHeader(type, id, withUpdlock);

            // Entries are attached with the same lock flag but always from the main database,
            // since byCache is passed as false.
            MargeEntry(beList, withUpdlock, false);

            return beList;
        }

        /// <summary>
        /// 事業グループEntryを含む事業グループマスタの件数を取得します。
        /// </summary>
        /// <param name="type">事業・事業グループタイプ</param>
        /// <param name="id">Id</param>
        /// <returns>件数</returns>
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int GetContainMasterCount(BuGroupEntryItemType type, int id)
        {
            // Counts entry rows that reference the given business or group, using the entry
            // gateway's count phrase. A group holding the same reference twice counts twice.
            BuGroupEntryGateway DB = new BuGroupEntryGateway();

            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            commandText.Append(DB.SelectCountPhrase);

            string columnStr = string.Empty;

            switch (type)
            {
                case BuGroupEntryItemType.Bu:
                    columnStr =  "EntryBuId";
                    break;

                case BuGroupEntryItemType.BuGroup:
                    columnStr =  "EntryBuGroupId";
                    break;
            }

            string columnStrParam = "@" + columnStr;

            commandText.AppendFormat(" WHERE {0} = {1}", columnStr, columnStrParam);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(columnStrParam, DbType.Int32, id));

            // The scalar is cast straight to int, so the count phrase must produce an int-typed
            // value.
            return (int)DB.ExecuteScalar(commandText, whereQuery.Parameters);
        }

        #endregion 公開インタフェース
        #region 同期キャッシュ

        /// <summary>
        /// 事業グループのデータを同期キャッシュします。
        /// </summary>
        /// <returns>同期処理された行数</returns>
        /// <remarks>
        /// <para>從DATA. (SYNCHRONIZE)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// <exception cref="System.IO.IOException">ファイルの操作でエラーが発生しました</exception>
        /// <exception cref="System.Security.SecurityException">ファイルのアクセス権がありません</exception>
        /// <exception cref="DataException">データベースでエラーが発生しました</exception>
        [
        MethodExceptionAttribute(ExceptionVerbType.SyncCache),
        TransactionSupport(TransactionMode.Supported)
        ]
        public virtual int SyncCache()
        {
            //ローカルDBに対して、初回同期をするか、差分処理をするか判断し処理を行い更新結果を返す
            LocalDatabase db = new LocalDatabase();

            // The gateways are created only to supply table names. Both the group table and the
            // entry table are passed to one Synchronize call with PermaByCache, which returns the
            // processed row count.
            BuGroupGateway parentDB = new BuGroupGateway();
            BuGroupEntryGateway entryDB = new BuGroupEntryGateway();

            return db.Synchronize(DataSyncType.PermaByCache, parentDB.TableName, entryDB.TableName);
        }

        #endregion 同期キャッシュ
        #endregion 抽出
        #endregion
        #region 共通仕様
        /// <summary>
        /// 事業グループを取得する。
        /// 抽出条件をオーバーロードし柔軟にしました。
        /// </summary>
        /// 
        /// <param name="beCondition">beCondition 抽出条件エンティティ</param>
        /// 
        /// <returns>事業グループのエンティティコレクション</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (T)</para>
        /// <para>●P021 事業グループ・データアクセスクラス</para>
        /// <para>P021_01 事業グループ・データアクセスクラス設計書 V1.00</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBuGroup> Select(BEBuGroupCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

		/// <summary>
		/// 指定された事業・事業グループをエントリに含む事業グループの更新日時を更新し、
		/// そのエントリを削除する。
		/// </summary>
		/// <param name="type">抽出タイプ</param>
		/// <param name="id">Id</param>
		/// 
		/// <remarks>
		/// <para>從DATA. (T)</para>
		/// <para>●P0211.01 事業グループ・データアクセスクラス</para>
		/// <para>P0211.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
		/// </remarks>
		/// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual void UpdateRefBuBuGroup(BuGroupEntryItemType type, int id)
        {
        	// The order is required: the header update finds its groups through the entry rows, so
        	// deleting those entries first would leave no groups to touch.
        	this.UpdateRefBuBuGroupHeader(type, id);
        	this.DeleteRefBuBuGroupEntry(type, id);
        }

		/// <summary>
		/// 指定された事業・事業グループをエントリに含む事業グループの
		/// 更新日時を更新する。
		/// </summary>
		/// <param name="type">抽出タイプ</param>
		/// <param name="id">Id</param>
		/// 
		/// <remarks>
		/// <para>從DATA. (T)</para>
		/// <para>●P0211.01 事業グループ・データアクセスクラス</para>
		/// <para>P0211.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
		/// </remarks>
		/// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        private void UpdateRefBuBuGroupHeader(BuGroupEntryItemType type, int id)
        {
            StringBuilder commandText = new StringBuilder();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();

            // Example: type Bu with id 12 produces "UPDATE BuGroup SET UpdateTime = @UpdateTime
            // WHERE Id IN(SELECT BuGroupId FROM BuGroupEntry WHERE EntryBuId = @EntryBuId)". Every
            // group referencing business 12 gets the current time, and no sync record is written
            // here.
            commandText.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime",
                "BuGroup");

            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",
                DbType.DateTime,
                TableGateway.ToDBDateTime(DateTime.Now)));            

            commandText.Append(" WHERE Id IN(");
            commandText.AppendFormat("SELECT BuGroupId FROM {0}", "BuGroupEntry");
            commandText.Append(" WHERE ");

            string columnStr = string.Empty;

            switch (type)
            {
                case BuGroupEntryItemType.Bu:
                    columnStr = "EntryBuId";
                    break;

                case BuGroupEntryItemType.BuGroup:
                    columnStr = "EntryBuGroupId";
                    break;
            }

            string columnStrParam = "@" + columnStr;

            commandText.AppendFormat("{0} = {1}", columnStr, columnStrParam);
            commandText.Append(")");

            paramList.Add(DatabaseFactory.CreateParameter(columnStrParam, DbType.Int32, id));

            Database db = new Database();

            db.ExecuteCommand(commandText.ToString(), paramList.ToArray());
        }

		/// <summary>
		/// 指定された事業・事業グループを含むエントリを削除する。
		/// </summary>
		/// <param name="type">抽出タイプ</param>
		/// <param name="id">Id</param>
		/// 
		/// <remarks>
		/// <para>從DATA. (T)</para>
		/// <para>●P0211.01 事業グループ・データアクセスクラス</para>
		/// <para>P0211.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
		/// </remarks>
		/// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        private void DeleteRefBuBuGroupEntry(BuGroupEntryItemType type, int id)
        {
            StringBuilder commandText = new StringBuilder();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();

            // Deletes every entry row, in any group, that references the given business or group;
            // the group rows themselves stay.
            commandText.AppendFormat("DELETE FROM {0}", "BuGroupEntry");

            commandText.Append(" WHERE ");

            string columnStr = string.Empty;

            switch (type)
            {
                case BuGroupEntryItemType.Bu:
                    columnStr = "EntryBuId";
                    break;

                case BuGroupEntryItemType.BuGroup:
                    columnStr = "EntryBuGroupId";
                    break;
            }

            string columnStrParam = "@" + columnStr;

            commandText.AppendFormat("{0} = {1}", columnStr, columnStrParam);

            paramList.Add(DatabaseFactory.CreateParameter(columnStrParam, DbType.Int32, id));

            Database db = new Database();

            db.ExecuteCommand(commandText.ToString(), paramList.ToArray());
        }

        /// <summary>
		///  指定された責任部門IDに属する事業・事業グループをエントリに含む事業グループの
		///  更新日時を更新し、そのエントリを削除します。
        /// </summary>
		/// <param name="type">抽出タイプ</param>
        /// <param name="mgrId">責任部門ID</param>
        /// 
		/// <remarks>
		/// <para>從DATA. (T)</para>
		/// <para>●P0211.01 事業グループ・データアクセスクラス</para>
		/// <para>P0211.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
		/// </remarks>
		/// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual void UpdateAllRefBuBuGroup(BuGroupEntryItemType type, int mgrId)
        {
        	// As with UpdateRefBuBuGroup, the timestamps must be updated while the entries still
        	// exist, because the header query selects groups through those entries.
        	this.UpdateAllRefBuBuGroupHeader(type, mgrId);
        	this.DeleteAllRefBuBuGroupEntry(type, mgrId);
        }

        /// <summary>
		///  指定された責任部門IDに属する事業・事業グループをエントリに含む事業グループの
		///  更新日時を更新します。
        /// </summary>
		/// <param name="type">抽出タイプ</param>
        /// <param name="mgrId">責任部門ID</param>
        /// 
		/// <remarks>
		/// <para>從DATA. (T)</para>
		/// <para>●P0211.01 事業グループ・データアクセスクラス</para>
		/// <para>P0211.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
		/// </remarks>
		/// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        private void UpdateAllRefBuBuGroupHeader(BuGroupEntryItemType type, int mgrId)
        {
        	StringBuilder commandText = new StringBuilder();
        	List<IDbDataParameter> paramList = new List<IDbDataParameter>();

        	commandText.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime",
        		"BuGroup");

        	paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",
        		DbType.DateTime,
        		TableGateway.ToDBDateTime(DateTime.Now)));

        	commandText.Append(" WHERE Id IN(");
            commandText.AppendFormat("SELECT BuGroupId FROM {0}", "BuGroupEntry");
        	commandText.Append(" WHERE ");

            switch (type)
            {
                case BuGroupEntryItemType.Bu:
        	        // For businesses only those with the given MgrId and Deletable = 1 count. For
        	        // groups the MgrId alone decides. The IS NOT NULL guard limits each case to
        	        // entries of that kind.
        	        commandText.Append("EntryBuId IS NOT NULL AND EXISTS (SELECT Id FROM Bu WHERE Id = EntryBuId AND MgrId = @MgrId AND Deletable = 1)");
                    break;

                case BuGroupEntryItemType.BuGroup:
        	        commandText.Append("EntryBuGroupId IS NOT NULL AND EXISTS (SELECT Id FROM BuGroup WHERE Id = EntryBuGroupId AND MgrId = @MgrId)");
                    break;
            }

        	commandText.Append(")");


        	// The single @MgrId parameter serves the EXISTS subquery of whichever branch was
        	// taken.
        	paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

            Database db = new Database();

        	db.ExecuteCommand(commandText.ToString(), paramList.ToArray());
        }

        /// <summary>
		/// 指定された責任部門IDに属する事業・事業グループを含むエントリを削除します。
        /// </summary>
		/// <param name="type">抽出タイプ</param>
        /// <param name="mgrId">責任部門ID</param>
        /// 
		/// <remarks>
		/// <para>從DATA. (T)</para>
		/// <para>●P0211.01 事業グループ・データアクセスクラス</para>
		/// <para>P0211.01_01 事業グループ・データアクセスクラス設計書 V1.00</para>
		/// </remarks>
		/// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        private void DeleteAllRefBuBuGroupEntry(BuGroupEntryItemType type, int mgrId)
        {
            StringBuilder commandText = new StringBuilder();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();

            commandText.AppendFormat("DELETE FROM {0}", "BuGroupEntry");

            commandText.Append(" WHERE ");

            switch (type)
            {
                case BuGroupEntryItemType.Bu:
                    // These conditions are the same as in the header update, so exactly the
                    // entries that caused a timestamp change are the ones deleted.
                    commandText.Append("EntryBuId IS NOT NULL AND EXISTS (SELECT Id FROM Bu WHERE Id = EntryBuId AND MgrId = @MgrId AND Deletable = 1)");
                    break;

                case BuGroupEntryItemType.BuGroup:
                    commandText.Append("EntryBuGroupId IS NOT NULL AND EXISTS (SELECT Id FROM BuGroup WHERE Id = EntryBuGroupId AND MgrId = @MgrId)");
                    break;
            }
        	
 
        	paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

            Database db = new Database();

        	db.ExecuteCommand(commandText.ToString(), paramList.ToArray());
        }

        #endregion 共通仕様
        #region ついでに
        /// <summary>
        /// エントリ変更を行ったときの同期ログを出力します。
        /// </summary>
        [
        MethodExceptionAttribute(ExceptionVerbType.Cancel),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual void WriteSyncLog_ModifyEntry()
        {
            //ローカルDBに対して、同期ログへ出力を行う
            LocalDatabase localDatabase = new LocalDatabase();

            //同期ログテーブルへ書き込む
            localDatabase.WriteSyncLog("BuGroupEntry", SyncCommandType.Update, "BuGroupId > 0");

            //同期ログテーブルへ書き込む
            localDatabase.WriteSyncLog("BuGroup", SyncCommandType.Update, "Id > 0");

        }
        #endregion ついでに


        #region 一括処理

        /// <summary>
        /// 一括Insert時の分割数です。
        /// </summary>
        const int BatchInsertBlockCount = 10;

        /// <summary>
        /// 一括Insert時の登録行数が20超過となったときの分割数です。
        /// </summary>
        const int BatchInsertEntryMaxCount = 10;

        /// <summary>
        /// 一括UpdateOrgId時の分割数です。
        /// </summary>
        const int BatchUpdateOrgIdBlockCount = 10;

        /// <summary>
        /// 同期ログメッセージ キー：見出し
        /// </summary>
        const string SyncLogFormat = "Id = {0}";

        /// <summary>
        /// 同期ログメッセージ キー：見出し ※事業グループエントリ
        /// </summary>
        const string SyncLogEntryFormat = "BuGroupId = {0}";

        /// <summary>
        /// 事業グループの一括Insertを行います。
        /// </summary>
        /// 
        /// <param name="beInsertList">挿入用のエンティティのリスト</param>
        /// 
        /// <returns>挿入後のエンティティのリスト</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (I)</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Insert),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBuGroup> BatchInsert(List<BEBuGroup> beInsertList)
        {

            //空の場合は処理しない
            if (beInsertList == null || beInsertList.Count == 0) return new List<BEBuGroup>();

            //カラム定義の作成
            List<BatchCommandData<BEBuGroup>> dataSetCollection = new List<BatchCommandData<BEBuGroup>>()
            {
                new BatchCommandData<BEBuGroup>("Id",           DbType.Int32,                             null, 
						delegate(BEBuGroup buGroup){ return (object)buGroup.Id; }),
                new BatchCommandData<BEBuGroup>("MgrId",        DbType.Int32,                             null,
						delegate(BEBuGroup buGroup){ return (object)buGroup.MgrId; }),
                new BatchCommandData<BEBuGroup>("Code",         DbType.StringFixedLength, BuGroupGateway.CodeLength,
						delegate(BEBuGroup buGroup){ return buGroup.Code; }),
                new BatchCommandData<BEBuGroup>("ExtendedCode", DbType.String,   BuGroupGateway.ExtendedCodeLength, 
						delegate(BEBuGroup buGroup){ return buGroup.ExtendedCode; }),
                new BatchCommandData<BEBuGroup>("Kana",         DbType.String,   BuGroupGateway.KanaLength,
						delegate(BEBuGroup buGroup){ return (object)TableGateway.ToDBString(buGroup.Kana); }),
                new BatchCommandData<BEBuGroup>("Name",         DbType.String,   BuGroupGateway.NameLength,
						delegate(BEBuGroup buGroup){ return buGroup.Name; }),
                new BatchCommandData<BEBuGroup>("OrgId",        DbType.Int32,                             null, 
						delegate(BEBuGroup buGroup){ return (object)TableGateway.ToDBInt(buGroup.OrgId); }),
                new BatchCommandData<BEBuGroup>("UpdateTime",   DbType.DateTime,                          null,
						delegate(BEBuGroup buGroup){ return (object)TableGateway.ToDBDateTime(buGroup.UpdateTime); })
            };

            // criteriaValue turns each entity into its sync key with SyncLogFormat; Id 12 gives
            // "Id = 12". It is handed to the batch command, whose Criterias are written to the
            // sync log afterwards.
            Func<BEBuGroup, string> criteriaValue =
                    delegate(BEBuGroup buGroup) { return string.Format(SyncLogFormat, buGroup.Id); };


            //採番(Idが0以外のエンティティは後回し)
            int entityCount = beInsertList.Count(delegate(BEBuGroup target) { return (target.Id == 0); });
            // Only entities with Id 0 are counted. Example: five entities, three with Id 0, give
            // entityCount 3. That count goes to DAIdGenerator, and its returned value is passed to
            // the batch command as firstId.
            int firstId = new DAIdGenerator().New("BuGroup", entityCount);

            //一括Insert実行
            BatchInsertCommand<BEBuGroup> batch = new BatchInsertCommand<BEBuGroup>(
                                                                            "BuGroup",
                                                                            BatchInsertBlockCount,
                                                                            dataSetCollection,
                                                                            criteriaValue,
                                                                            firstId);

            // The command is built with block size BatchInsertBlockCount (10) and the column list
            // above. Execute returns a row count that decides whether a sync record is written.
            int result = batch.Execute(beInsertList);

            // When rows were inserted, batch.Criterias is logged against BuGroup. Nothing is
            // logged when Execute reports 0.
            if (result > 0)
            {
                //ローカルDBに対して、同期ログへ出力を行う
                LocalDatabase localDatabase = new LocalDatabase();

                //同期ログテーブルへ書き込む
                localDatabase.WriteSyncLog("BuGroup", SyncCommandType.Delete, batch.Criterias);
            }

            // Returns the caller's list itself; a null or empty input returns a new empty list
            // instead.
            return beInsertList;
        }

        /// <summary>
        /// 事業グループのOrgIdの一括Updateを行います。
        /// </summary>
        /// 
        /// <param name="beUpdateList">更新用のエンティティのリスト</param>
        /// 
        /// <returns>更新後のエンティティのリスト</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (I)</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBuGroup> BatchUpdateOrgId(List<BEBuGroup> beUpdateList)
        {

            //空の場合は処理しない
            if (beUpdateList == null || beUpdateList.Count == 0) return new List<BEBuGroup>();

            //カラム定義の作成
            List<BatchCommandData<BEBuGroup>> dataSetCollection = new List<BatchCommandData<BEBuGroup>>()
            {
            	new BatchCommandData<BEBuGroup>("OrgId", DbType.Int32, null, 
                    delegate(BEBuGroup buGroup) { return (object)TableGateway.ToDBInt(buGroup.OrgId); }),
            	new BatchCommandData<BEBuGroup>("UpdateTime", DbType.DateTime, null,
                    delegate(BEBuGroup buGroup) { return (object)TableGateway.ToDBDateTime(buGroup.UpdateTime); }),
            };

            //検索条件定義の作成
            List<BatchCommandData<BEBuGroup>> criteriaCollection = new List<BatchCommandData<BEBuGroup>>()
            {
            	new BatchCommandData<BEBuGroup>("Id", DbType.Int32, null,
                    delegate(BEBuGroup buGroup) { return (object)buGroup.Id; }),
            };

            // Sets only OrgId and UpdateTime, keyed by Id, in blocks of
            // BatchUpdateOrgIdBlockCount. UpdateTime is taken from each entity as is, unlike
            // UpdateOrgId, which stamps the current time.
            Func<BEBuGroup, string> criteriaValue =
                delegate(BEBuGroup buGroup) { return string.Format(SyncLogFormat, buGroup.Id); };


            //処理実行
            BatchUpdateCommand<BEBuGroup> batch = new BatchUpdateCommand<BEBuGroup>("BuGroup",
                                                                                    BatchUpdateOrgIdBlockCount,
                                                                                    dataSetCollection,
                                                                                    criteriaValue,
                                                                                    criteriaCollection);

            int result = batch.Execute(beUpdateList);

            // An update sync record with the batch's Criterias is written only when at least one
            // row changed.
            if (result > 0)
            { 
                //ローカルDBに対して、同期ログへ出力を行う
                LocalDatabase localDatabase = new LocalDatabase();

                //同期ログテーブルへ書き込む
                localDatabase.WriteSyncLog("BuGroup", SyncCommandType.Update, batch.Criterias);
            }

            return beUpdateList;
        }

        /// <summary>
        /// 事業グループEntryの一括Insertを行います。
        /// </summary>
        /// 
        /// <param name="beInsertList">挿入用のエンティティのリスト</param>
        /// 
        /// <returns>挿入された行数</returns>
        /// 
        /// <remarks>
        /// <para>從DATA. (I)</para>
        /// </remarks>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Insert),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int BatchInsertEntry(List<BEBuGroupEntry> beInsertList)
        {

            //空の場合は処理しない
            if (beInsertList == null || beInsertList.Count == 0) return 0;

            //カラム定義の作成
            List<BatchCommandData<BEBuGroupEntry>> dataSetCollection = new List<BatchCommandData<BEBuGroupEntry>>()
            {
                new BatchCommandData<BEBuGroupEntry>("BuGroupId",    DbType.Int32, null, 
						delegate(BEBuGroupEntry buGroupEntry){ return (object)buGroupEntry.BuGroupId; }),
                new BatchCommandData<BEBuGroupEntry>("EntryBuId",    DbType.Int32, null,
						delegate(BEBuGroupEntry buGroupEntry){ return (object)TableGateway.ToDBInt(buGroupEntry.EntryBuId); }),
                new BatchCommandData<BEBuGroupEntry>("EntryBuGroupId", DbType.Int32, null,
						delegate(BEBuGroupEntry buGroupEntry){ return (object)TableGateway.ToDBInt(buGroupEntry.EntryBuGroupId); })
            };

            // The sync key uses SyncLogEntryFormat, so an entry of group 12 gives "BuGroupId =
            // 12". Several entries of one group produce the same key.
            Func<BEBuGroupEntry, string> criteriaValue =
                    delegate(BEBuGroupEntry buGroupEntry) { return string.Format(SyncLogEntryFormat, buGroupEntry.BuGroupId); };


            //一括Insert実行
            BatchInsertCommand<BEBuGroupEntry> batch = new BatchInsertCommand<BEBuGroupEntry>(
                                                                            "BuGroupEntry",
                                                                            BatchInsertBlockCount,
                                                                            dataSetCollection,
                                                                            criteriaValue,
                                                                            0);

            // 0 is passed for the first-Id argument, and no numbers are requested from
            // DAIdGenerator. The key columns come from the entities, so BuGroupId must be set
            // before this call.
            int result = batch.Execute(beInsertList);

            if (result > 0)
            {
                //ローカルDBに対して、同期ログへ出力を行う
                LocalDatabase localDatabase = new LocalDatabase();

                //同期ログテーブルへ書き込む
                localDatabase.WriteSyncLog("BuGroupEntry", SyncCommandType.Delete, batch.Criterias);
            }

            // Returns Execute's row count; a null or empty list returns 0 without touching the
            // database.
            return result;
        }


        #endregion

        #region 基本操作

        /// <summary>
        /// データリーダーから事業グループのエンティティを作成します。
        /// </summary>
        /// <param name="reader">データリーダー</param>
        /// <returns>事業グループのエンティティ</returns>
        protected static BEBuGroup CreateFromReader(IDataReader reader)
        {

            // Reads columns by position in the order of the group gateway's select phrase: Id,
            // MgrId, Code, ExtendedCode, Kana, Name, OrgId, UpdateTime. This matches the parameter
            // order used by Insert and Update.
            BEBuGroup be = new BEBuGroup();

            int i = 0;

            be.Id = reader.GetInt32(i++);
            be.MgrId = reader.GetInt32(i++);
            be.Code = TableGateway.FromDBString(reader, i++);
            be.ExtendedCode = TableGateway.FromDBString(reader, i++);
            be.Kana = TableGateway.FromDBString(reader, i++);
            be.Name = TableGateway.FromDBString(reader, i++);
            be.OrgId = TableGateway.FromDBInt(reader, i++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            return be;
        }

        /// <summary>
        /// 事業グループのWHERE文作成です。
        /// </summary>
        /// <param name="whereQuery">Where文作成</param>
        /// <param name="beCondition">条件エンティティ</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBuGroupCondition beCondition)
        {
            if (beCondition == null)
                return;

            // Filters are applied to Id, MgrId, Code, ExtendedCode and Name; Kana, OrgId and
            // UpdateTime cannot be filtered through this condition. Each helper call receives its
            // own operator, so fields left at their defaults are up to the helper.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, BuGroupGateway.CodeLength, false);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ExtendedCodeOperator, "ExtendedCode", beCondition.ExtendedCode, beCondition.ExtendedCodeCollection, BuGroupGateway.ExtendedCodeLength);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, BuGroupGateway.NameLength);
        }

        /// <summary>
        ///  事業グループを抽出します。
        /// </summary>
        /// 
        /// <param name="beCondition">beCondition 抽出条件エンティティ</param>
        /// <param name="withUpdlock">UPDLOCKフラグ</param>
        /// 
        /// <returns>事業グループのエンティティコレクション</returns>
        /// 
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBuGroup> Select(BEBuGroupCondition beCondition, bool withUpdlock)
        {

            List<BEBuGroup> beList = new List<BEBuGroup>();

            BuGroupGateway DB = new BuGroupGateway();

            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            // ByCache makes the group query run on the LocalDatabase copy, the same switch
            // SelectEntryCore uses for entries.
            if ((beCondition != null) && beCondition.ByCache)
            {
                DB.DatabaseReader = (IDatabaseReader)new LocalDatabase();
            }

            commandText.Append(DB.SelectPhrase);

            // SqlServer の場合、withUpdlock == true の場合 UPDLOCK を追加。
            if (withUpdlock)
            {
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            //並び順
            List<string> orderByColumns = new List<string>();
            // A null condition sorts by Code ascending. Any OrderBy value other than Code or Kana
            // leaves orderByColumns empty, and no ORDER BY is written.
            BEBuGroupCondition.OrderByType orderBy = (beCondition != null) ? beCondition.OrderBy : BEBuGroupCondition.OrderByType.Code;

            switch (orderBy)
            {
                case BEBuGroupCondition.OrderByType.Code:
                    orderByColumns.Add("Code");
                    break;

                case BEBuGroupCondition.OrderByType.Kana:
                    orderByColumns.Add("Kana");
                    break;
            }

            if (orderByColumns.Count > 0)
            {
                // OrderByDirection true means ascending. The cache flag is passed to
                // GetOrderbyColumn because the column text depends on which database runs the
                // query.
                bool asc = (beCondition == null) || beCondition.OrderByDirection;
                bool byCache = (beCondition != null) && beCondition.ByCache;

                StringBuilder orderByText = new StringBuilder();
                orderByText.Append(" ORDER BY ");
                orderByText.Append(string.Join(", ", orderByColumns.ConvertAll<string>(
                    delegate(string column)
                    {
                        return DatabaseFactory.GetOrderbyColumn(column, asc, byCache);
                    }
                ).ToArray()));

                commandText.Append(orderByText.ToString());
            }

            // PostgreSQL の場合、withUpdlock == true の場合 UPDLOCK を追加。
            if (withUpdlock)
            {
                // The PostgreSQL hint goes last, after WHERE and ORDER BY.
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = DB.ExecuteReader(commandText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }

        /// <summary>
        ///  事業グループの件数を取得します。
        /// </summary>
        /// <param name="beCondition">beCondition 抽出条件エンティティ</param>
        /// <returns>件数</returns>
        [
        MethodExceptionAttribute(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int SelectCount(BEBuGroupCondition beCondition)
        {
            // Counts groups with the same filters and cache switch as Select, without ordering or
            // lock hints.
            BuGroupGateway DB = new BuGroupGateway();

            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            if ((beCondition != null) && beCondition.ByCache)
            {
                DB.DatabaseReader = (IDatabaseReader)new LocalDatabase();
            }

            commandText.Append(DB.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            return (int)DB.ExecuteScalar(commandText, whereQuery.Parameters);
        }

        /// <summary>
        ///  指定された事業グループを削除します。
        /// </summary>
        /// <param name="beDelete">beDelete 削除用のエンティティ</param>
        /// <returns>削除された行数</returns>
        [
        MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int Delete(BEBuGroup beDelete)
        {
            // The gateway is tagged PermaByCache and deletes by Id only; entries are not touched
            // here, which is why the delete wrappers call DeleteEntry first.
            BuGroupGateway db = new BuGroupGateway() { SyncType = DataSyncType.PermaByCache };

            return db.Delete(beDelete.Id);
        }

        /// <summary>
        ///  指定された事業グループを削除します。
        /// </summary>
        /// <param name="id">削除対象のID</param>
        /// <returns>削除された行数</returns>
        [
        MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int Delete(int id)
        {
            BuGroupGateway db = new BuGroupGateway() { SyncType = DataSyncType.PermaByCache };

            return db.Delete(id);
        }

        /// <summary>
        ///  指定された事業グループを更新します。
        /// </summary>
        /// <param name="beUpdate">beUpdate 更新用のエンティティ</param>
        /// <param name="updatedCount">更新された行数</param>
        /// <returns>更新後のエンティティ</returns>
        [
        MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEBuGroup Update(BEBuGroup beUpdate, out int updatedCount)
        {
            BuGroupGateway db = new BuGroupGateway();
            db.SyncType = DataSyncType.PermaByCache;

            // The current time overwrites beUpdate.UpdateTime before the update, so the returned
            // entity shows the stored timestamp. updatedCount is whatever the gateway's Update
            // reports.
            beUpdate.UpdateTime = DateTime.Now;

            updatedCount = db.Update(beUpdate.Id,
                                     beUpdate.MgrId,
                                     beUpdate.Code,
                                     beUpdate.ExtendedCode,
                                     TableGateway.ToDBString(beUpdate.Kana),
                                     beUpdate.Name,
                                     TableGateway.ToDBInt(beUpdate.OrgId),
                                     TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        #endregion 基本操作
    }
}
