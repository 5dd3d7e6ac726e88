/*
 * Reads and writes account-expansion patterns: a header table reached through
 * KmkExpandPatternGateway and a child entry table reached through KmkExpandPatternEntryGateway,
 * linked by PatternId. SelectWrapper reads headers with Select and then has MargeEntry attach the
 * child rows, fetched in blocks of 100 pattern Ids. The insert, update and delete wrappers keep
 * the two tables in step: entries are deleted before their header, and re-stamped with the header
 * Id before a batch insert. UpdateRefKmkCyu first refreshes UpdateTime on every header whose
 * entries reference the given KmkId or CyuId values, then deletes those entry rows, sending
 * parameterised IN lists in chunks of 2000 Ids.
 */
#region 使用をしている名前空間の宣言

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

#endregion

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// データアクセスレイヤクラス
    /// KmkExpandPatternテーブルにアクセスするデータアクセスクラスです。
    /// </summary>
    [ExceptionContext(DAKmkExpandPattern.Info, DAKmkExpandPattern.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAKmkExpandPattern : ContextBoundObject
    {
        /// <summary>
        /// Passed to BatchInsertCommand as its second argument for entry inserts;
        /// BatchInsertBlockCount fills the same slot for header inserts in BatchInsert.
        /// </summary>
        private const int BatchInsertEntryMaxCount = 10;
        private const int BatchInsertBlockCount = 10;

        /// <summary>何を行うクラスかを表す文字列</summary>
        internal const string Info = "科目展開パターン";
        /// <summary>
        /// Given to the ExceptionContext attribute on the class together with Info.
        /// </summary>
        internal const string ErrCode = "DAKEP";

        #region For KmkExpandPattern

        /// <summary>
        /// Selectメソッドのラッパー
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkExpandPattern> SelectWrapper(BEKmkExpandPatternCondition beCondition, bool withUpdlock)
        {
            // Headers come back with no children; MargeEntry then fills each
            // KmkExpandPatternEntryList in place, using the same lock flag so the entry query gets
            // the same lock hints as the header query.
            var result = this.Select(beCondition, withUpdlock);
            MargeEntry(result, withUpdlock);
            return result;
        }

        /// <summary>
        /// Selectメソッドのラッパー
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkExpandPattern> SelectWrapper(BEKmkExpandPatternCondition beCondition)
        {
            // Defaults to a read with no lock hints.
            return this.SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// Insertメソッドのラッパー
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkExpandPattern InsertWrapper(BEKmkExpandPattern beInsert)
        {
            // Insert replaces beInsert.Id with a newly generated Id, so the entries can only be
            // stamped with their PatternId after this call.
            var result = this.Insert(beInsert);
            result.KmkExpandPatternEntryList.ForEach(target => target.PatternId = result.Id);
            // An empty entry list makes BatchInsertEntry return 0 without issuing any SQL.
            this.BatchInsertEntry(result.KmkExpandPatternEntryList);
            return result;
        }

        /// <summary>
        /// Deleteメソッドのラッパー
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(BEKmkExpandPattern beDelete)
        {
            // The child rows are removed first, so no entry row is left pointing at a header that
            // is already gone.
            this.DeleteEntry(beDelete.Id);
            return this.Delete(beDelete);
        }

        /// <summary>
        /// Deleteメソッドのラッパー
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(int id)
        {
            this.DeleteEntry(id);
            return this.Delete(id);
        }

        /// <summary>
        /// 科目展開パターンの削除メソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteAll()
        {
            // The gateway's parameterless Delete runs on the entry table first, and then the
            // header table is emptied by a DELETE with no WHERE; the returned value comes from the
            // header statement only.
            new KmkExpandPatternEntryGateway().Delete();
            var db = new Database();
            return db.ExecuteCommand(string.Format("DELETE FROM {0}", KmkExpandPatternGateway.TableName));
        }

        /// <summary>
        /// Updateメソッドのラッパー
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkExpandPattern UpdateWrapper(BEKmkExpandPattern beUpdate, out int updatedCount)
        {
            // 更新前に科目展開パターン科目・税区分を削除する
            this.DeleteEntry(beUpdate.Id);

            // 科目展開パターンをDeleteInsertする
            var result = this.Update(beUpdate, out updatedCount);
            // Update keeps the same Id, so the re-inserted entries point at the same header they
            // were just deleted from, which replaces the whole entry set.
            result.KmkExpandPatternEntryList.ForEach(target => target.PatternId = result.Id);
            this.BatchInsertEntry(result.KmkExpandPatternEntryList);
            return result;
        }

        #endregion

        #region For KmkExpandPattern Entry

        /// <summary>
        /// 指定された SqlDataReader の現在のレコードから BEKmkExpandPatternEntry を作成します。
        /// </summary>
        /// <param name="reader">このメソッドが実行された場合、reader は DataReader 型の SqlDataReader を指定した状態になっています。</param>
        /// <returns>作成された BEKmkExpandPatternEntry オブジェクト</returns>
        protected static BEKmkExpandPatternEntry CreateEntryFromReader(IDataReader reader)
        {
            var result = new BEKmkExpandPatternEntry();

            // Columns are read by position: PatternId, PaperType, ItemCode, KmkId, CyuId. This
            // order must match the gateway's SelectPhrase, or the reads shift onto the wrong
            // columns.
            var iIdx = 0;
            result.PatternId = reader.GetInt32(iIdx++);
            // PaperType is stored as a 16-bit value and cast to NpcPaperType, which mirrors the
            // (short) cast used in BatchInsertEntry.
            result.PaperType = (NpcPaperType)reader.GetInt16(iIdx++);
            result.ItemCode = TableGateway.FromDBString(reader, iIdx++);
            // KmkId and CyuId are read with FromDBInt, which pairs with ToDBInt on the write side.
            result.KmkId = TableGateway.FromDBInt(reader, iIdx++);
            result.CyuId = TableGateway.FromDBInt(reader, iIdx++);

            return result;
        }

        /// <summary>
        /// WHERE 節に含める条件をフォーマットします。
        /// </summary>
        /// <param name="whereQuery">WHERE句文字列を連結するビルダー</param>
        /// <param name="beCondition">検索条件情報</param>
        protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BEKmkExpandPatternCondition beCondition)
        {
            // A null condition adds no filter.
            if (beCondition == null)
                return;
            // The condition's Id fields are applied to the PatternId column here, so a header-Id
            // condition selects the entries of those headers.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "PatternId", beCondition.Id, beCondition.IdCollection);
        }

        /// <summary>
        /// Insertメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkExpandPatternEntry InsertEntry(BEKmkExpandPatternEntry beInsert)
        {
            var gateway = new KmkExpandPatternEntryGateway();
            gateway.Insert(
                beInsert.PatternId,
                beInsert.PaperType,
                beInsert.ItemCode,
                TableGateway.ToDBInt(beInsert.KmkId),
                TableGateway.ToDBInt(beInsert.CyuId)
                );
            return beInsert;
        }

        /// <summary>
        /// Selectメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkExpandPatternEntry> SelectEntry(BEKmkExpandPatternCondition beCondition, bool withUpdlock)
        {
            List<BEKmkExpandPatternEntry> result = new List<BEKmkExpandPatternEntry>();
            var gateway = new KmkExpandPatternEntryGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            //Gatewayに対する事前設定
            if (beCondition != null)
            {
                // Only when a condition is given is the gateway's reader replaced with a
                // LocalDatabase; with null, the gateway keeps its default reader.
                gateway.DatabaseReader = new LocalDatabase();
            }

            queryString.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                // The SQL Server hint goes right after the select phrase and before WHERE, where a
                // table hint has to sit.
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhraseForEntry(whereQuery, beCondition);
            }
            if (withUpdlock)
            {
                // The PostgreSQL hint is appended after the WHERE clause, because a FOR UPDATE
                // clause ends the statement.
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // The reader is disposed by the using block even if building an entry throws.
            using (var reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateEntryFromReader(reader));
                }
            }
            return result;
        }

        /// <summary>
        /// Deleteメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteEntry(int id)
        {
            // Every wrapper that removes or replaces a pattern's entries calls this with the
            // pattern's header Id.
            var gateway = new KmkExpandPatternEntryGateway();
            return gateway.Delete(id);
        }

        /// <summary>
        /// 科目展開パターン情報登録バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchInsertEntry(List<BEKmkExpandPatternEntry> beInsertList)
        {
            // A null or empty list returns 0 and opens no command.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return 0;
            }
            // Each column is given a DbType and a value selector; only the string column has a
            // size (ItemCodeLength), and the others pass null.
            var columlist = new List<BatchCommandData<BEKmkExpandPatternEntry>>()
            {
                new BatchCommandData<BEKmkExpandPatternEntry>(KmkExpandPatternEntryGateway.PatternId, DbType.Int32, null, kmkExpandPatternEntry => kmkExpandPatternEntry.PatternId),
                new BatchCommandData<BEKmkExpandPatternEntry>(KmkExpandPatternEntryGateway.PaperType, DbType.Int16, null, kmkExpandPatternEntry => (short)kmkExpandPatternEntry.PaperType),
                new BatchCommandData<BEKmkExpandPatternEntry>(KmkExpandPatternEntryGateway.ItemCode, DbType.String, KmkExpandPatternEntryGateway.ItemCodeLength, kmkExpandPatternEntry => TableGateway.ToDBString(kmkExpandPatternEntry.ItemCode)),
                new BatchCommandData<BEKmkExpandPatternEntry>(KmkExpandPatternEntryGateway.KmkId, DbType.Int32, null, kmkExpandPatternEntry => TableGateway.ToDBInt(kmkExpandPatternEntry.KmkId)),
                new BatchCommandData<BEKmkExpandPatternEntry>(KmkExpandPatternEntryGateway.CyuId, DbType.Int32, null, kmkExpandPatternEntry => TableGateway.ToDBInt(kmkExpandPatternEntry.CyuId))
            };
            // The column list has no generated Id column, and 0 is passed where BatchInsert passes
            // the start of a reserved Id block.
            var batchCommand = new BatchInsertCommand<BEKmkExpandPatternEntry>(KmkExpandPatternEntryGateway.TableName, BatchInsertEntryMaxCount, columlist, null, 0);
            return batchCommand.Execute(beInsertList);
        }

        /// <summary>
        /// 科目展開パターンをマージメソッド
        /// </summary>
        protected virtual void MargeEntry(List<BEKmkExpandPattern> beKmkExpandPatternList, bool withUpdlock)
        {
            // Splits the headers into blocks of at most 100, so each entry query's IN list stays
            // at that size. For example, 250 headers give blocks of 100, 100 and 50, which means
            // three SelectEntry calls.
            int paramCount = 100;
            var blockCollection = new List<List<BEKmkExpandPattern>>();
            var block = new List<BEKmkExpandPattern>();

            // The first block is added up front, so an empty input leaves one empty block, which
            // the loop below skips without querying.
            blockCollection.Add(block);
            beKmkExpandPatternList.ForEach(target =>
            {
                // A new block is opened only when another item arrives, so a full final block
                // never leaves an empty block behind it.
                if (block.Count == paramCount)
                {
                    // 規定数まできたら新規で項目リストを作る
                    block = new List<BEKmkExpandPattern>();
                    blockCollection.Add(block);
                }
                block.Add(target);
            });

            blockCollection.ForEach(targetBlock =>
            {
                // 空ブロックなら無視
                if (targetBlock.Count == 0)
                {
                    return;
                }

                // 検索条件を生成
                var beCondition = new BEKmkExpandPatternCondition();
                // The Ids go into IdCollection with InSections, and AppendWherePhraseForEntry maps
                // them to PatternId.
                beCondition.IdOperator = WhereQueryOperator.InSections;
                targetBlock.ForEach(target => beCondition.IdCollection.Add(target.Id));

                // 科目展開パターンとその子データを検索
                var entryResult = this.SelectEntry(beCondition, withUpdlock);
                // Groups the fetched entries by PatternId so each header can take its own rows in
                // a single lookup.
                var kmkExpandPatternLookUp = entryResult.ToLookup(target => target.PatternId);
                targetBlock.ForEach(target =>
                {
                    // Headers with no entry rows are skipped, and their lists stay as they were.
                    if (kmkExpandPatternLookUp.Contains(target.Id))
                    {
                        // AddRange appends to the existing list rather than replacing it.
                        target.KmkExpandPatternEntryList.AddRange(kmkExpandPatternLookUp[target.Id]);
                    }
                });
            });
        }

        /// <summary>
        /// 科目がDBから論理削除されたデータを科目展開パターン科目から削除します。
        /// </summary>
        /// <param name="type">科目/税区分</param>
        /// <param name="idList">削除された科目のIdリスト</param>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteRefKmkCyuEntry(EntryItemType type, List<int> idList)
        {
            // queryStringBase becomes a format template whose {0} is later filled with the
            // comma-separated parameter names of one chunk.
            StringBuilder queryString = null;
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // 科目展開パターン科目テーブルから科目情報を削除する SQLを生成
            queryStringBase.AppendFormat("DELETE FROM {0} ", KmkExpandPatternEntryGateway.TableName);

            // 削除対象の科目情報の条件を定義
            switch (type)
            {
                case EntryItemType.Kmk:
                    // The table name is already formatted in, so the only placeholder left is the
                    // IN list.
                    queryStringBase.Append("WHERE KmkId IS NOT NULL AND KmkId IN ({0});");
                    break;
                case EntryItemType.Cyu:
                    queryStringBase.Append("WHERE CyuId IS NOT NULL AND CyuId IN ({0});");
                    break;
            }

            StringBuilder InParamString = new StringBuilder();
            // paramNumber is not reset between chunks, so the names keep counting: the second
            // chunk starts at @Id2001. Each name is therefore unique within its statement.
            int paramNumber = 0;
            idList.ForEach(id =>
            {
                paramNumber++;
                if (InParamString.Length > 0)
                {
                    InParamString.Append(", ");
                }
                string paramName = string.Format("@Id{0}", paramNumber);
                InParamString.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, id));

                //cmdParamの上限に達した場合は処理実行
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), InParamString.ToString());

                    Database dbForExecDelete = new Database();
                    dbForExecDelete.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                    // Both the name list and the parameter list start fresh, so the next statement
                    // carries only its own chunk.
                    InParamString = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });

            // Sends the remaining partial chunk; an empty idList issues no statement at all.
            if (cmdParam.Count > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), InParamString.ToString());

                Database dbForExecDelete = new Database();
                dbForExecDelete.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 科目がDBから論理削除されたデータを科目展開パターン科目から削除します。
        /// </summary>
        /// <param name="idList">削除された科目のIdリスト</param>
        /// <param name="type">科目/税区分</param>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefKmkCyu(EntryItemType type, List<int> idList)
        {
            // The header update must run first: its subquery finds the patterns through the entry
            // rows that the next call deletes, so the reverse order would update no headers.
            this.UpdateRefKmkCyuHeader(type, idList); //ヘッダ情報を更新
            DeleteRefKmkCyuEntry(type, idList); //明細情報を削除
        }

        /// <summary>
        /// 論理削除された科目を参照する科目展開パターンの更新日時を更新します。
        /// </summary>
        /// <param name="idList">削除された科目のIdリスト</param>
        /// <param name="type">科目/税区分</param>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefKmkCyuHeader(EntryItemType type, List<int> idList)
        {
            StringBuilder queryString = null;
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // 科目展開パターンテーブルの更新日時を更新する SQLを生成
            queryStringBase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime ", KmkExpandPatternGateway.TableName);
            // The time is taken once, so every chunk stamps the same UpdateTime.
            DateTime now = DateTime.Now;

            queryStringBase.Append("WHERE Id IN (");

            // 更新対象の科目展開パターンを取得するサブクエリを定義
            queryStringBase.AppendFormat("SELECT PatternId FROM {0} ", KmkExpandPatternEntryGateway.TableName);
            switch (type)
            {
                case EntryItemType.Kmk:
                    queryStringBase.Append("WHERE KmkId IS NOT NULL AND KmkId IN({0}));");
                    break;
                case EntryItemType.Cyu:
                    queryStringBase.Append("WHERE CyuId IS NOT NULL AND CyuId IN({0}));");
                    break;
            }

            StringBuilder InParamString = new StringBuilder();
            int paramNumber = 0;
            // Fills the template with one chunk's names, appends the shared @UpdateTime parameter
            // to that chunk's list, and runs the statement. A statement therefore carries up to
            // 2001 parameters.
            Action<StringBuilder, List<IDbDataParameter>> execute = delegate (StringBuilder inIdString, List<IDbDataParameter> idParameters)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inIdString.ToString());
                idParameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", TableGateway.ToDBDateTime(now)));
                Database ExecDelete = new Database();
                ExecDelete.ExecuteCommand(queryString.ToString(), idParameters.ToArray());
            };
            idList.ForEach(id =>
            {
                paramNumber++;
                if (InParamString.Length > 0)
                {
                    InParamString.Append(", ");
                }
                string paramName = string.Format("@Id{0}", paramNumber);
                InParamString.Append(paramName);
                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, id));

                //cmdParamの上限に達した場合は処理実行
                if (cmdParam.Count >= 2000)
                {
                    execute(InParamString, cmdParam);
                    // The old list, which now also holds @UpdateTime, is dropped, so that
                    // parameter is never added twice to one statement.
                    InParamString = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });
            // Runs the last partial chunk; with an empty idList no UPDATE is sent.
            if (cmdParam.Count > 0)
            {
                execute(InParamString, cmdParam);
            }
        }
        #endregion For Entry

        /// <summary>
        /// 科目展開パターンを一括挿入する
        /// </summary>
        /// <param name="beInsertList">科目展開パターン</param>
        /// <returns>作成された科目展開パターン情報</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkExpandPattern> BatchInsert(List<BEKmkExpandPattern> beInsertList)
        {
            // A null or empty input returns a new empty list, not the argument.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEKmkExpandPattern>();
            }

            // Only header columns are listed, so the entries in each pattern's
            // KmkExpandPatternEntryList are not written by this method.
            var columlist = new List<BatchCommandData<BEKmkExpandPattern>>()
            {
                new BatchCommandData<BEKmkExpandPattern>(KmkExpandPatternGateway.Id, DbType.Int32, null, kmkExpandPattern => kmkExpandPattern.Id),
                new BatchCommandData<BEKmkExpandPattern>(KmkExpandPatternGateway.Name, DbType.String, KmkExpandPatternGateway.NameLength, kmkExpandPattern => kmkExpandPattern.Name),
                new BatchCommandData<BEKmkExpandPattern>(KmkExpandPatternGateway.OutputKmkGroup, DbType.Int16, null, kmkExpandPattern => kmkExpandPattern.OutputKmkGroup? (short)1: (short)0),
                new BatchCommandData<BEKmkExpandPattern>(KmkExpandPatternGateway.UpdateTime, DbType.DateTime, null, kmkExpandPattern => TableGateway.ToDBDateTime(kmkExpandPattern.UpdateTime))
            };

            // 何も検索してこないバッチ処理ではIDの自動割当てようシーケンスを使えないので
            // 自分で使用するIdのブロックを抑えに行く
            int idCount = beInsertList.Count(target => target.Id == 0);
            DAIdGenerator IdGenerator = new DAIdGenerator();
            int idBlockStart = IdGenerator.New(KmkExpandPatternGateway.TableName, idCount);
            var batchCommand = new BatchInsertCommand<BEKmkExpandPattern>(KmkExpandPatternGateway.TableName, BatchInsertBlockCount, columlist, null, idBlockStart);
            batchCommand.Execute(beInsertList);

            // Returns the same list instance it was given.
            return beInsertList;
        }

        #region For KmkExpandPattern

        /// <summary>
        /// 指定された SqlDataReader の現在のレコードから BEKmkExpandPattern を作成します。
        /// </summary>
        /// <param name="reader">このメソッドが実行された場合、reader は DataReader 型の SqlDataReader を指定した状態になっています。</param>
        /// <returns>作成された BEKmkExpandPattern オブジェクト</returns>
        protected static BEKmkExpandPattern CreateFromReader(IDataReader reader)
        {
            BEKmkExpandPattern result = new BEKmkExpandPattern();

            // Columns are read by position: Id, Name, OutputKmkGroup, UpdateTime. This order must
            // match KmkExpandPatternGateway's SelectPhrase.
            int iIdx = 0;
            result.Id = reader.GetInt32(iIdx++);
            result.Name = TableGateway.FromDBString(reader, iIdx++);
            result.OutputKmkGroup = (reader.GetInt16(iIdx++) == 0 ? false : true);            
            result.UpdateTime = TableGateway.FromDBDateTime(reader, iIdx++);

            return result;
        }

        /// <summary>
        /// WHERE 節に含める条件をフォーマットします。
        /// </summary>
        /// <param name="whereQuery">WHERE句文字列を連結するビルダー</param>
        /// <param name="beCondition">検索条件情報</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEKmkExpandPatternCondition beCondition)
        {
            if (beCondition == null)
                return;

            // Id and Name filters are each added only as far as WhereQueryBuilderHelper builds
            // them from the operator and values set on the condition; Name is passed its column
            // length.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, KmkExpandPatternGateway.NameLength, false);
        }

        /// <summary>
        /// Selectメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkExpandPattern> Select(BEKmkExpandPatternCondition beCondition, bool withUpdlock)
        {
            List<BEKmkExpandPattern> result = new List<BEKmkExpandPattern>();
            var gateway = new KmkExpandPatternGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            // Order By句が設定されないかった場合はとりあえず
            // 名称に対する昇順にしておく。
            List<string> orderByList = new List<string>();
            // Only a null condition or OrderByType.Name produces an ORDER BY; any other OrderBy
            // value leaves the result order to the database.
            if (beCondition == null || beCondition.OrderBy == BEKmkExpandPatternCondition.OrderByType.Name)
            {
                orderByList.AddRange(new string[] { KmkExpandPatternGateway.Name });
            }
            if (orderByList.Count > 0)
            {
                bool asc;
                // The sort is ascending unless a condition is present with OrderByDirection set to
                // false; a null condition sorts ascending.
                if (beCondition != null && beCondition.OrderByDirection == false)
                {
                    asc = false;
                }
                else
                {
                    asc = true;
                }

                StringBuilder orderBy = new StringBuilder();
                orderBy.Append(" ORDER BY ");
                orderBy.Append(string.Join(", ",
                    orderByList.ConvertAll<string>(delegate (string s){
                    return DatabaseFactory.GetOrderbyColumn(s, asc);
                }).ToArray()));
                queryString.Append(orderBy.ToString());
            }
            // The PostgreSQL lock hint comes after ORDER BY, because FOR UPDATE must follow the
            // ordering clause.
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            using (var reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }
            return result;
        }

        /// <summary>
        /// Selectメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkExpandPattern> Select(BEKmkExpandPatternCondition beCondition)
        {
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// SelectCountメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEKmkExpandPatternCondition beCondition)
        {
            var gateway = new KmkExpandPatternGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // A count uses neither ordering nor lock hints; the scalar result is cast straight to
            // int.
            queryString.Append(gateway.SelectCountPhrase);
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            return (int)gateway.ExecuteScalar(queryString, whereQuery.Parameters);
        }

        /// <summary>
        /// Insertメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkExpandPattern Insert(BEKmkExpandPattern beInsert)
        {
            var gateway = new KmkExpandPatternGateway();
            DAIdGenerator IdGenerator = new DAIdGenerator();
            // Any Id already set on beInsert is overwritten with a newly generated one.
            beInsert.Id = IdGenerator.New(KmkExpandPatternGateway.TableName);
            DateTime now = DateTime.Now;
            // The same timestamp is set on the entity and written to the row, so the returned
            // object matches what was stored.
            beInsert.UpdateTime = now;
            gateway.Insert(beInsert.Id, beInsert.Name, (beInsert.OutputKmkGroup? (short)1 : (short)0) , TableGateway.ToDBDateTime(now));
            return beInsert;
        }

        /// <summary>
        /// Deleteメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEKmkExpandPattern beDelete)
        {
            var gateway = new KmkExpandPatternGateway();
            // Only the header row is removed; DeleteWrapper deletes the entries first.
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// Deleteメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            var gateway = new KmkExpandPatternGateway();
            return gateway.Delete(id);
        }

        /// <summary>
        /// Updateメソッド
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkExpandPattern Update(BEKmkExpandPattern beUpdate, out int updatedCount)
        {
            var gateway = new KmkExpandPatternGateway();
            DateTime now = DateTime.Now;
            // UpdateTime is set on the entity before the write, so the caller sees the stamp that
            // was stored.
            beUpdate.UpdateTime = now;
            updatedCount = gateway.Update(
                beUpdate.Id,
                beUpdate.Name,
                (beUpdate.OutputKmkGroup ? (short)1 : (short)0),
                TableGateway.ToDBDateTime(now));
            // The entity is returned whatever updatedCount holds, so callers must check the count
            // to learn whether a row matched.
            return beUpdate;
        }

        #endregion For KmkExpandPattern
    }
}
