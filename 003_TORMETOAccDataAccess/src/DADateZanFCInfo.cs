/*
 * Reads, inserts, updates and deletes DateZanFCInfo rows, each holding debit and credit amounts,
 * tax amounts and their foreign-currency counterparts per Date, BuId, KmkId, HojoId and
 * ForeignCurrencyId. Select, SelectCount and DeleteCore share AppendWherePhrase to turn a
 * BEDateZanFCInfoCondition into a parameterized WHERE clause, and the public Delete cuts long In
 * id lists into blocks so each DELETE carries a bounded number of ids. A recalculation path
 * rebuilds rows from journal data through a named view: the view is dropped if present, created
 * for a date range, and read back in grouped form either by one INSERT ... SELECT or by a select
 * followed by BatchInsert. CalcBalanceBroughtForward sums existing rows into carried-forward
 * balances. Every reader-to-entity mapping reads columns by ordinal, so each SELECT's column order
 * must match its mapper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 貸借外貨情報のデータアクセスクラス
    /// </summary>
    [LoggingContext]
    [ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
    [SessionContext(SessionMode.FullAuto)]
    class DADateZanFCInfo : ContextBoundObject
    {
        /// <summary>
        /// 情報名
        /// </summary>
        internal const string Info = "日次発生データ外貨情報";

        /// <summary>
        /// エラーコード
        /// </summary>
        internal const string ErrCode = "DADFC";

        /// <summary>
        /// 再計算用ビュー名
        /// </summary>
        protected const string CalcurateDateZanFCInfoViewName = "CalcurateDateZanFCInfoView";

        #region 条件Where句を追加する

        /// <summary>
        /// 削除の上限件数
        /// </summary>
        private const int DeleteBlockMaxCount = 500;

        /// <summary>
        /// Where句を追加する。
        /// </summary>
        /// <param name="whereQuery">WHERE句作成クラス</param>
        /// <param name="beCondition">条件ビジネスエンティティ</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEDateZanFCInfoCondition beCondition)
        {
            // A null condition appends nothing, not even WHERE, so the caller's statement then
            // covers every row of the table.
            if (beCondition == null)
            {
                return;
            }

            // hsId が 0 以外で、その値以外を対象とする場合
            if (beCondition.HsId != 0 && beCondition.HsIdOperator == WhereQueryOperator.NotEqual)
            {
                // [HsId <> @HsId OR HsId IS NULL]
                whereQuery.AppendQuery(" WHERE (HsId <> @HsId OR HsId IS NULL)");
                // This branch writes the WHERE keyword itself, so it has to stay the first
                // condition appended. A plain HsId <> @HsId would also drop rows whose HsId is
                // NULL, because a comparison with NULL is never true, and the OR keeps them.
                // Example: HsId 7 with NotEqual matches rows with HsId 3 and rows with no HsId,
                // but not rows with 7.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HsId", beCondition.HsId));
            }
            else
            {
                // Every other HsId case, including HsId 0 with NotEqual, goes through the shared
                // helper like the remaining columns.
                WhereQueryBuilderHelper.Append(whereQuery, beCondition.HsIdOperator, "HsId", beCondition.HsId, beCondition.HsIdCollection, 0);
            }

            // The remaining columns follow in a fixed order, each with its own operator, single
            // value and collection from the condition; how an operator becomes SQL is decided
            // inside WhereQueryBuilderHelper.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.DateOperator, "Date", beCondition.Date, beCondition.DateCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.BuIdOperator, "BuId", beCondition.BuId, beCondition.BuIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.HojoIdOperator, "HojoId", beCondition.HojoId, beCondition.HojoIdCollection, 0);
            // CombinationMode, and UpdateTime below, pass a typed null list, so only their single
            // value can take part in the condition, never a collection.
            WhereQueryBuilderHelper.Append<CombinationMode>(whereQuery, beCondition.CombinationModeOperator, "CombinationMode", beCondition.CombinationMode, (List<CombinationMode>)null);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ForeignCurrencyIdOperator, "ForeignCurrencyId", beCondition.ForeignCurrencyId, beCondition.ForeignCurrencyIdCollection);
            WhereQueryBuilderHelper.Append<DateTime>(whereQuery, beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, (List<DateTime>)null);
        }

        #endregion 条件Where句を追加する

        /// <summary>
        /// 日次発生データ外貨情報の削除処理（コア処理）
        /// </summary>
        /// <param name="beCondition">貸借外貨情報のビジネスエンティティ（条件）</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        private int DeleteCore(BEDateZanFCInfoCondition beCondition, bool onlyFor0Yen)
        {
            // One gateway serves every DELETE this call issues, including all blocks of the split
            // path.
            DateZanFCInfoGateway thisGateway = new DateZanFCInfoGateway();
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);

            // Only In and NotIn take their values from IdCollection, so only those operators can
            // produce an IN list longer than one statement can carry; a NotIn list is not split (a
            // split one would delete the ids the other blocks keep) and, like every other
            // operator, goes through the single-statement branch.
            if (beCondition.IdOperator == WhereQueryOperator.In)
            {
                // 指定された削除処理上限件数を超えないよう、切り分けて削除
                BEDateZanFCInfoCondition cloneCondition = beCondition.Clone();

                int deletedCount = 0;
                // Ids go out in blocks of 2000 through the clone. Example: 4500 ids give
                // GetRange(0, 2000), GetRange(2000, 2000) and GetRange(4000, 500), so three
                // statements. An empty In list never enters the loop, so nothing is deleted and 0
                // is returned.
                for (int startForFixupKmkIdCollection = 0; startForFixupKmkIdCollection < beCondition.IdCollection.Count; startForFixupKmkIdCollection += 2000)
                {
                    List<int> fixupIdCollection = null;
                    // A full block is taken only while more than 2000 ids remain after this start;
                    // otherwise the tail is taken, which also covers exactly 2000 remaining.
                    if (startForFixupKmkIdCollection + 2000 < beCondition.IdCollection.Count)
                    {
                        fixupIdCollection = beCondition.IdCollection.GetRange(startForFixupKmkIdCollection, 2000);
                    }
                    else
                    {
                        fixupIdCollection = beCondition.IdCollection.GetRange(startForFixupKmkIdCollection, beCondition.IdCollection.Count - startForFixupKmkIdCollection);
                    }

                    // The clone's list is replaced, not appended to, so each statement carries
                    // only the current block of ids.
                    cloneCondition.IdCollection.Clear();
                    cloneCondition.IdCollection.AddRange(fixupIdCollection);

                    // Each pass writes its DELETE into a freshly created builder, so no WHERE text
                    // or parameters from the previous block carry over.
                    sql.Append("DELETE FROM DateZanFCInfo");
                    if (beCondition != null)
                    {
                        // The clone supplies the conditions, so Id is limited to this block while
                        // every other condition stays as the caller passed it.
                        AppendWherePhrase(whereQuery, cloneCondition);
                    }
                    if (onlyFor0Yen)
                    {
                        // With onlyFor0Yen, the rows are further limited by conditions with value
                        // 0 on all four foreign-currency amount columns, appended after the
                        // condition-derived ones.
                        whereQuery.Append("DrFCMoney", (decimal?)0);
                        whereQuery.Append("CrFCMoney", (decimal?)0);
                        whereQuery.Append("DrFCTaxMoney", (decimal?)0);
                        whereQuery.Append("CrFCTaxMoney", (decimal?)0);
                    }

                    // Each block's affected-row count is added to the running total.
                    deletedCount += thisGateway.ExecuteCommand(sql, whereQuery.Parameters);
                    // クリアの仕様は不明なので、インスタンスを作り直す[2012/07/23時点]
                    sql = new StringBuilder();
                    // sql and whereQuery are replaced together because the builder wraps that
                    // StringBuilder; the next block then starts from an empty statement and
                    // parameter list.
                    whereQuery = new WhereQueryBuilder(sql);
                }

                // The total is the sum over all blocks of this call.
                return deletedCount;
            }
            else
            {
                // Any other Id operator runs as one statement with the original condition, with
                // the same optional zero-amount conditions as the block path.
                sql.Append("DELETE FROM DateZanFCInfo");
                if (beCondition != null)
                {
                    AppendWherePhrase(whereQuery, beCondition);
                }
                if (onlyFor0Yen)
                {
                    whereQuery.Append("DrFCMoney", (decimal?)0);
                    whereQuery.Append("CrFCMoney", (decimal?)0);
                    whereQuery.Append("DrFCTaxMoney", (decimal?)0);
                    whereQuery.Append("CrFCTaxMoney", (decimal?)0);
                }
                // Returns the affected count of that single statement.
                return thisGateway.ExecuteCommand(sql, whereQuery.Parameters);
            }

        }

        /// <summary>
        /// 削除処理挙動を循環させるリストを作成します
        /// </summary>
        /// <param name="whereQueryOperator">条件の方法</param>
        /// <param name="idCollection">対象Id</param>
        /// <returns>対象Id（循環用）</returns>
        private static List<List<int>> CreateDeleteTargetIdBlockList(WhereQueryOperator whereQueryOperator, List<int> idCollection)
        {
            // Each entry of the result is one block that Delete puts into the cloned condition in
            // turn.
            List<List<int>> list = new List<List<int>>();
            // Splitting happens only for In with at least one id. Any other operator (a split NotIn
            // would delete the ids the other blocks keep), or an empty collection, yields one entry
            // holding the list unchanged, so the nested loops in Delete still run exactly once.
            if (0 < idCollection.Count && whereQueryOperator == WhereQueryOperator.In)
            {
                // 指定された削除処理上限件数を超えないよう、切り分けて削除
                for (int startForFixupKmkIdCollection = 0; startForFixupKmkIdCollection < idCollection.Count; startForFixupKmkIdCollection += DeleteBlockMaxCount) 
                {
                    List<int> fixupIdCollection = null;
                    // Same boundary rule as DeleteCore but with DeleteBlockMaxCount: a full 500-id
                    // block while more than 500 ids remain after the start, else the tail.
                    // Example: 1200 ids give blocks of 500, 500 and 200.
                    if (startForFixupKmkIdCollection + DeleteBlockMaxCount < idCollection.Count)
                    {
                        fixupIdCollection = idCollection.GetRange(startForFixupKmkIdCollection, DeleteBlockMaxCount);
                    }
                    else
                    {
                        fixupIdCollection = idCollection.GetRange(startForFixupKmkIdCollection, idCollection.Count - startForFixupKmkIdCollection);
                    }
                    // Blocks are GetRange copies kept in input order, so concatenating them gives
                    // back the input.
                    list.Add(fixupIdCollection);
                }
            }
            else
            {
                // The single entry is the caller's list itself, not a copy.
                list.Add(idCollection);
            }

            // The result always holds at least one entry, so the loops in Delete always run at
            // least once.
            return list;
        }

        /// <summary>
        /// 貸借外貨情報を削除する
        /// </summary>
        /// <param name="beCondition">貸借外貨情報のビジネスエンティティ（条件）</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(BEDateZanFCInfoCondition beCondition, bool onlyFor0Yen)
        {
            // BuId, KmkId and ForeignCurrencyId lists are each cut into 500-id blocks when their
            // operator is In; the loops below call DeleteCore for every combination of blocks.
            // Example: 1200 BuIds, 300 KmkIds and one currency, all with In, give 3 x 1 x 1 = 3
            // combinations.
            List<List<int>> buIdBlockList = CreateDeleteTargetIdBlockList(beCondition.BuIdOperator, beCondition.BuIdCollection);
            List<List<int>> kmkIdBlockList = CreateDeleteTargetIdBlockList(beCondition.KmkIdOperator, beCondition.KmkIdCollection);
            List<List<int>> foreignCurrencyIdBlockList = CreateDeleteTargetIdBlockList(beCondition.ForeignCurrencyIdOperator, beCondition.ForeignCurrencyIdCollection);

            int deletedCount = 0;
            // One clone serves all combinations. Each nesting level overwrites its own collection
            // before running the inner levels, so every DeleteCore call sees exactly the current
            // Bu, Kmk and currency blocks plus the other conditions as passed.
            BEDateZanFCInfoCondition cloneCondition = beCondition.Clone();
            buIdBlockList.ForEach(buIdBlock =>
            {
                cloneCondition.BuIdCollection.Clear();
                cloneCondition.BuIdCollection.AddRange(buIdBlock);
                // The Kmk level runs in full for each Bu block, and the currency level in full for
                // each Kmk block.
                kmkIdBlockList.ForEach(kmkIdBlock =>
                {
                    cloneCondition.KmkIdCollection.Clear();
                    cloneCondition.KmkIdCollection.AddRange(kmkIdBlock);
                    foreignCurrencyIdBlockList.ForEach(foreignCurrencyIdBlock =>
                    {
                        cloneCondition.ForeignCurrencyIdCollection.Clear();
                        cloneCondition.ForeignCurrencyIdCollection.AddRange(foreignCurrencyIdBlock);

                        // HojoId is split here rather than through CreateDeleteTargetIdBlockList.
                        // Its block size is 2000 minus the sizes of the current Bu, Kmk and
                        // currency blocks, which keeps the four lists together at 2000 ids or
                        // fewer per statement.
                        if (0 < beCondition.HojoIdCollection.Count && beCondition.HojoIdOperator == WhereQueryOperator.In)
                        {
                            // 指定された削除処理上限件数を超えないよう、切り分けて削除
                            int maxBlockCount = 2000 - cloneCondition.BuIdCollection.Count - cloneCondition.KmkIdCollection.Count - cloneCondition.ForeignCurrencyIdCollection.Count;
                            // Example: current blocks of 500, 300 and 10 leave 1190, so 3000
                            // HojoIds go as 1190, 1190 and 620, each in its own DeleteCore call.
                            for (int startForFixupKmkIdCollection = 0; startForFixupKmkIdCollection < beCondition.HojoIdCollection.Count; startForFixupKmkIdCollection += maxBlockCount)
                            {
                                List<int> fixupIdCollection = null;
                                // Same boundary rule as the other splits: a full block while more
                                // than maxBlockCount ids remain, else the tail.
                                if (startForFixupKmkIdCollection + maxBlockCount < beCondition.HojoIdCollection.Count)
                                {
                                    fixupIdCollection = beCondition.HojoIdCollection.GetRange(startForFixupKmkIdCollection, maxBlockCount);
                                }
                                else
                                {
                                    fixupIdCollection = beCondition.HojoIdCollection.GetRange(startForFixupKmkIdCollection, beCondition.HojoIdCollection.Count - startForFixupKmkIdCollection);
                                }
                                // The Hojo list in the clone is replaced per block, so each call
                                // carries only this slice.
                                cloneCondition.HojoIdCollection.Clear();
                                cloneCondition.HojoIdCollection.AddRange(fixupIdCollection);
                                // Each Hojo block is one DeleteCore call, which may split again by
                                // Id, and its count joins the total.
                                deletedCount += this.DeleteCore(cloneCondition, onlyFor0Yen);
                            }
                        }
                        else
                        {
                            // With no HojoId In list, the combination is deleted in one DeleteCore
                            // call with the HojoId condition as passed.
                            deletedCount += this.DeleteCore(cloneCondition, onlyFor0Yen);
                        }
                    });
                });
            });
            // The total sums every combination. An empty In list for BuId, KmkId or currency still
            // yields one pass, carrying that empty list in the condition.
            return deletedCount;
        }

        /// <summary>
        /// 貸借外貨情報を削除する
        /// </summary>
        /// <param name="journalClass">仕訳区分</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(JournalClass journalClass)
        {
            // Deletes, in one statement, every row whose JournalClass matches the given value,
            // with no other condition.
            DateZanFCInfoGateway thisGateway = new DateZanFCInfoGateway();
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
            sql.Append("DELETE FROM DateZanFCInfo");
            whereQuery.Append("JournalClass", (JournalClass?)journalClass);
            return thisGateway.ExecuteCommand(sql, whereQuery.Parameters);
        }

        /// <summary>
        /// 外貨計算未計算の貸借データが存在するかどうか検証する
        /// </summary>
        /// <returns>外貨計算未計算の貸借データの存在状況</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual bool ExistsCRKmkDateZanFCInfo()
        {
            // Reports whether at least one DateZanFCInfo row joins to a Kmk row whose
            // KmkAttributeLinkNumber lies between 23000000 and 26999999. Only the presence of a
            // first row matters.
            Database database = new Database();

            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);

            // The one-row limit is written twice: a SQL Server TOP right after SELECT, and a
            // PostgreSQL clause after the WHERE, each placed where its dialect expects it.
            sql.AppendFormat("SELECT {0} DateZanFCInfo.Id FROM DateZanFCInfo INNER JOIN Kmk ON DateZanFCInfo.KmkId = Kmk.Id", DatabaseFactory.GetTopForSqlServer(1));
            // The range condition is added through the builder, so its bounds travel as parameters
            // and the WHERE text sits between the two limit clauses.
            whereQuery.AppendRange("Kmk.KmkAttributeLinkNumber", new BERangeCondition<int>(23000000, 26999999));
            sql.AppendFormat(" {0}", DatabaseFactory.GetTopForPostgeSql(1));

            // 代入値はおもにコードの可読性のため、初期化しています
            bool existsFlag = false;

            using (IDataReader reader = database.ExecuteReader(sql.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                // Read returns true only when a first row exists, and that becomes the result; the
                // using block disposes the reader before returning.
                existsFlag = reader.Read();
            }
            return existsFlag;
        }

        /// <summary>
        /// 貸借外貨情報を登録する
        /// </summary>
        /// <param name="beInsertList">貸借外貨情報のビジネスエンティティのリスト</param>
        /// <param name="insertedCount">登録件数</param>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual List<BEDateZanFCInfo> BatchInsert(List<BEDateZanFCInfo> beInsertList, out int insertedCount)
        {
            // A null or empty list returns at once with a count of 0, without reserving ids or
            // preparing a command. The returned list is then a new empty one, not the one passed.
            if (beInsertList == null || beInsertList.Count == 0) 
            {
                insertedCount = 0;
                return new List<BEDateZanFCInfo>();
            }

            DateZanFCInfoGateway thisGateway = new DateZanFCInfoGateway();
            Database database = new Database();
            // Reserves one id per entity in a single call. Entities then take consecutive ids
            // counting up from the returned value; for example, 100 with three entities gives 100,
            // 101 and 102.
            int id = new DAIdGenerator().New("DateZanFCInfo", beInsertList.Count);
            // One timestamp is taken for the whole batch, so every inserted row gets the same
            // UpdateTime.
            System.DateTime dateTime = System.DateTime.Now;
            InsertCommandBuilder command = new InsertCommandBuilder(thisGateway.TableName);
            // The values passed to ExecutePreparedCommand below are given in this same column
            // order with matching types, so adding or moving a column here needs the same change
            // there.
            command.Append("Id", DbType.Int32);
            command.Append("Date", DbType.Int32);
            command.Append("JournalClass", DbType.Int16);
            command.Append("DateClass", DbType.Int32);
            command.Append("ManageClass", DbType.Int16);
            command.Append("BuId", DbType.Int32);
            command.Append("KmkId", DbType.Int32);
            command.Append("HojoId", DbType.Int32);
            command.Append("TaxClassId", DbType.Int32);
            command.Append("DrMoney", DbType.Currency);
            command.Append("CrMoney", DbType.Currency);
            command.Append("DrTaxMoney", DbType.Currency);
            command.Append("CrTaxMoney", DbType.Currency);
            command.Append("HsId", DbType.Int32);
            command.Append("CombinationMode", DbType.Int16);
            command.Append("ForeignCurrencyId", DbType.Int32);
            command.Append("DrFCMoney", DbType.Currency);
            command.Append("CrFCMoney", DbType.Currency);
            command.Append("DrFCTaxMoney", DbType.Currency);
            command.Append("CrFCTaxMoney", DbType.Currency);
            command.Append("UpdateTime", DbType.DateTime);
            // The command is prepared once and then executed once per entity.
            database.CreatePreparedCommand(command.ToString(), command.GetParameterArray()); 

            int insertCount = 0;
            beInsertList.ForEach(beInsert => {
                // The caller's entities are changed in place, taking their new Id and UpdateTime,
                // and the same list is returned.
                beInsert.Id = id++;
                beInsert.UpdateTime = dateTime;
                // Nullable ids go through ToDBInt, and enums are cast to the widths declared
                // above: Int16 for JournalClass, ManageClass and CombinationMode.
                insertCount += database.ExecutePreparedCommand(
                    beInsert.Id,
                    (int)beInsert.Date,
                    (short)beInsert.JournalClass,
                    beInsert.DateClass,
                    (short)beInsert.ManageClass,
                    TableGateway.ToDBInt(beInsert.BuId),
                    beInsert.KmkId,
                    TableGateway.ToDBInt(beInsert.HojoId),
                    TableGateway.ToDBInt(beInsert.TaxClassId),
                    beInsert.DrMoney,
                    beInsert.CrMoney,
                    beInsert.DrTaxMoney,
                    beInsert.CrTaxMoney,
                    TableGateway.ToDBInt(beInsert.HsId),
                    (short)beInsert.CombinationMode,
                    beInsert.ForeignCurrencyId,
                    beInsert.DrFCMoney,
                    beInsert.CrFCMoney,
                    beInsert.DrFCTaxMoney,
                    beInsert.CrFCTaxMoney,
                    TableGateway.ToDBDateTime(beInsert.UpdateTime)); 
            });
            // ExecuteBufferingPreparedCommand runs once after every entity has been passed, and
            // its count is added to the per-entity counts.
            insertCount += database.ExecuteBufferingPreparedCommand();
            // The prepared command is cleared only after that final call.
            database.ClearPreparedCommand();

            // The out count is the sum of all execution results, not beInsertList.Count.
            insertedCount = insertCount;
            return beInsertList;
        }

        #region CalculateDateZanFCInfoView

        /// <summary>
        /// ビューを削除する
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Execute)]
        public virtual void DropCalculateDateZanFCInfoView()
        {
            // Drops the view named by CalcurateDateZanFCInfoViewName only if an object of that
            // name exists under dbo, so the call also works when no view is there.
            // CreateCalculateDateZanFCInfoView issues a plain CREATE VIEW, which fails while the
            // name is taken.
            Database database = new Database();
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[{0}]'))", CalcurateDateZanFCInfoViewName);
            sql.AppendLine();
            // The existence check and the DROP go to the database as one batch, separated by a
            // line break.
            sql.AppendFormat("DROP View [dbo].[{0}]", CalcurateDateZanFCInfoViewName);
            database.ExecuteCommand(sql.ToString());
        }

        /// <summary>
        /// 日次発生データ外貨情報を削除する
        /// </summary>
        /// <param name="fromDate">集計開始日</param>
        /// <param name="toDate">集計終了日</param>
        /// <returns>消去件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Erase)]
        public virtual int EraseDateZanFCInfo(IntDate fromDate, IntDate toDate)
        {
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
            // Deletes rows whose Date lies between fromDate and toDate, whose JournalClass is not
            // Normal and whose CombinationMode is not Combination.
            sql.AppendFormat("DELETE FROM {0}", "DateZanFCInfo");

            WhereQueryBuilderHelper.Append<JournalClass>(whereQuery, WhereQueryOperator.NotEqual, "JournalClass", JournalClass.Normal, (List<JournalClass>)null);
            // For Between, the single value passed is IntDate.Empty and the bounds come from the
            // two-item list, fromDate first, then toDate.
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Between, "Date", IntDate.Empty, new List<IntDate>() { fromDate, toDate });

            WhereQueryBuilderHelper.Append<CombinationMode>(whereQuery, WhereQueryOperator.NotEqual, "CombinationMode", CombinationMode.Combination, (List<CombinationMode>)null);

            Database database = new Database();
            // Returns the count reported for that one DELETE.
            return database.ExecuteCommand(sql.ToString(), whereQuery.Parameters.ToArray());
        }

        /// <summary>
        /// ビュー取得結果からビジネスエンティティを生成する。
        /// </summary>
        /// <param name="reader">DBから取得した結果</param>
        /// <returns>日次発生データ外貨情報のビジネスエンティティ</returns>
        protected static BEDateZanFCInfo CreateFromReaderForCalculateDateZanFCInfoView(IDataReader reader)
        {
            // ビジネスエンティティ
            BEDateZanFCInfo be = new BEDateZanFCInfo();

            // フィールドのインデックス
            int index = 0;

            // Ordinals follow the SELECT of SelectForCalculateDateZanFCInfoView: Date comes first,
            // and neither Id nor UpdateTime is read, so both keep their defaults.
            be.Date = (IntDate)reader.GetInt32(index++);
            be.JournalClass = (JournalClass)reader.GetInt16(index++);
            be.DateClass = reader.GetInt32(index++);
            be.ManageClass = (ManageClass)reader.GetInt16(index++);
            be.BuId = TableGateway.FromDBInt(reader, index++);
            be.KmkId = reader.GetInt32(index++);
            be.HojoId = TableGateway.FromDBInt(reader, index++);
            be.TaxClassId = TableGateway.FromDBInt(reader, index++);
            be.DrMoney = reader.GetDecimal(index++);
            be.CrMoney = reader.GetDecimal(index++);
            be.DrTaxMoney = reader.GetDecimal(index++);
            be.CrTaxMoney = reader.GetDecimal(index++);
            // HsId is the constant NULL in that query, so FromDBInt always sees a null column
            // here.
            be.HsId = TableGateway.FromDBInt(reader, index++);
            // Read as Int32, where CreateFromReader uses Int16, because this column is the literal
            // 0 of the query rather than a table column.
            be.CombinationMode = (CombinationMode)reader.GetInt32(index++);
            be.ForeignCurrencyId = reader.GetInt32(index++);
            be.DrFCMoney = reader.GetDecimal(index++);
            be.CrFCMoney = reader.GetDecimal(index++);
            be.DrFCTaxMoney = reader.GetDecimal(index++);
            be.CrFCTaxMoney = reader.GetDecimal(index++);

            return be;
        }

        /// <summary>
        /// ビューから集計して取得する
        /// </summary>
        /// <returns>ビューから検索した日次発生データ外貨情報を集計したビジネスエンティティのリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEDateZanFCInfo> SelectForCalculateDateZanFCInfoView()
        {
            // Sums the view's amounts per Date, JournalClass, DateClass, BuId, KmkId, HojoId,
            // TaxClassId, ManageClass and ForeignCurrencyId, with NULL HsId and 0 CombinationMode
            // for every group, so amounts from the view's debit and credit branches merge into one
            // row per key.
            Database database = new Database();
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat(
            "Select Date, JournalClass, DateClass, ManageClass, BuId, KmkId, HojoId, TaxClassId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, NULL As HsId, 0 AS CombinationMode, ForeignCurrencyId, SUM(DrFCMoney) AS DrFCMoney, SUM(CrFCMoney) AS CrFCMoney, SUM(DrFCTaxMoney) AS DrFCTaxMoney, SUM(CrFCTaxMoney) AS CrFCTaxMoney From {0} ",
            CalcurateDateZanFCInfoViewName);
            // This GROUP BY lists the same columns as the count query and the INSERT ... SELECT;
            // the count of groups must equal the rows inserted, or the reserved ids will not
            // match.
            sql.Append("Group By Date, JournalClass, DateClass, BuId, KmkId, HojoId, TaxClassId, ManageClass, ForeignCurrencyId ");

            List<BEDateZanFCInfo> BEList = new List<BEDateZanFCInfo>();
            // Each row becomes one entity; the result is empty when the view has no rows.
            using (IDataReader reader = database.ExecuteReader(sql.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    BEList.Add(CreateFromReaderForCalculateDateZanFCInfoView(reader));
                }
            }
            return BEList;
        }

        /// <summary>
        /// ビューから抽出した件数を取得
        /// </summary>
        /// <returns>ビューから抽出した件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        private int SelectCountOfCalculateDateZanFCInfoView()
        {
            Database database = new Database();

            // Numbers each group in a subquery and counts the numbers, so the result equals the
            // number of groups the INSERT will produce; an empty view gives 0.
            return (int)database.ExecuteScalar(string.Format(
                "Select count(Id) FROM (SELECT ROW_NUMBER() OVER (ORDER BY Date ASC) Id FROM {0} Group By Date, JournalClass, DateClass, BuId, KmkId, HojoId, TaxClassId, ManageClass, ForeignCurrencyId) AS RefreshDateZanFCInfo",
                CalcurateDateZanFCInfoViewName));
        }

        /// <summary>
        /// 再計算処理を行うために日次発生データ外貨情報に挿入する
        /// </summary>
        /// <returns>抽出リストに対する挿入件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual int InsertDateZanFCInfoForCalclateDateZanFCInfoView()
        {
            IDictionary<string, object> versionInformation = Database.GetVersion();
            // Below major version 9 the work is done in .NET: the grouped rows are read and handed
            // to BatchInsert, which reserves the ids and sets UpdateTime itself.
            if ((int)versionInformation["majorversion"] < 9)
            {
                List<BEDateZanFCInfo> list = this.SelectForCalculateDateZanFCInfoView();
                int insertedCount = 0;
                // The returned list is ignored; only BatchInsert's count is passed back.
                this.BatchInsert(list, out insertedCount);
                return insertedCount;
            }

            // Otherwise the insert runs entirely in SQL: the groups are counted first so that
            // exactly that many ids can be reserved.
            int rowCount = SelectCountOfCalculateDateZanFCInfoView();
            // An empty view returns 0 before any id is reserved.
            if (rowCount == 0)
            {
                return 0;
            }

            DAIdGenerator idGenerator = new DAIdGenerator();
            // The value returned by New becomes @Id, the id of the first numbered group.
            int lastId = idGenerator.New("DateZanFCInfo", rowCount);

            Database database = new Database();
            StringBuilder sql = new StringBuilder();
            // AppendFormat places the name @Id in the SQL text, so the value travels as this
            // parameter rather than as text.
            IDbDataParameter idParameter = DatabaseFactory.CreateParameter("@Id", DbType.Int32, lastId);

            // Each group gets ROW_NUMBER() - 1 + @Id, numbered in Date order, with distinct
            // numbers even for groups sharing a Date; for example, @Id 500 and three groups give
            // ids 500, 501 and 502. With no column list, the SELECT must follow the table's column
            // order.
            sql.Append("INSERT INTO DateZanFCInfo ");
            // まずカウントを取得して暫定的な主キーを取得し、SQL内で一意の連番を生成するようにしています。
            sql.AppendFormat("Select ROW_NUMBER() OVER (ORDER BY Date ASC) - 1 + {0} Id, Date, JournalClass, DateClass, ManageClass, BuId, KmkId, HojoId, TaxClassId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, NULL As HsId, 0 AS CombinationMode, ForeignCurrencyId, SUM(DrFCMoney) AS DrFCMoney, SUM(CrFCMoney) AS CrFCMoney, SUM(DrFCTaxMoney) AS DrFCTaxMoney, SUM(CrFCTaxMoney) AS CrFCTaxMoney, CURRENT_TIMESTAMP AS UpdateTime From {1} ",
                "@Id",
                CalcurateDateZanFCInfoViewName);

            sql.Append("Group By Date, JournalClass, DateClass, BuId, KmkId, HojoId, TaxClassId, ManageClass, ForeignCurrencyId ");

            // Here UpdateTime comes from CURRENT_TIMESTAMP in the database, not from the .NET
            // clock that BatchInsert uses.
            return database.ExecuteCommand(sql.ToString(), new IDbDataParameter[] { idParameter });
        }

        /// <summary>
        /// ビューを取得するSQLを作成して、
        /// 実行してビューを作成する。
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Execute)]
        public virtual void CreateCalculateDateZanFCInfoView(IntDate fromDate, IntDate toDate)
        {
            Database database = new Database();

            #region ビュー

            StringBuilder sql;
            sql = new StringBuilder();
            // The view's declared column list puts ManageClass after CrTaxMoney, and each of the
            // four UNION ALL branches below has to select its columns in that same order.
            sql.AppendFormat("CREATE VIEW {0} (Date, JournalClass, DateClass, BuId, KmkId, HojoId, TaxClassId, DrMoney, CrMoney, DrTaxMoney, CrTaxMoney, ManageClass, ForeignCurrencyId, DrFCMoney, CrFCMoney, DrFCTaxMoney, CrFCTaxMoney) ",
                CalcurateDateZanFCInfoViewName);
            sql.Append("AS ");

            // 仕訳データ
            // 仕訳区分：GeneralJournalClass.Normal(=0) ※普通仕訳、GeneralJournalClass.EstimatedRequisition(=1) ※概算請求仕訳
            int basedate = (int)fromDate;
            // The dates and status values are written into the SQL as integers by AppendFormat,
            // not passed as parameters.
            int enddate = (int)toDate;
            int journalState = 1;  // 仕訳状態：確定(JournalState.Kakutei(=1))
            int drCrModeDr = 1;    // 貸借区分：借方(DrCrMode.Dr(=1))
            int drCrModeCr = 2;    // 貸借区分：貸方(DrCrMode.Cr(=2))
            // Branch one: debit lines with a KmkId put Money and TaxMoney, both in base and in
            // foreign currency, into the Dr columns and 0 into the Cr columns.
            sql.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.BuId, JournalData.KmkId, JournalData.HojoId, JournalData.TaxClassId, Sum(JournalData.Money) AS DrMoney, 0 AS CrMoney, Sum(JournalData.TaxMoney) AS DrTaxMoney, 0 AS CrTaxMoney, JournalData.ManageClass, JournalDataFCInfo.ForeignCurrencyId AS ForeignCurrencyId, Sum(JournalDataFCInfo.Money) AS DrFCMoney, 0 AS CrFCMoney, Sum(JournalDataFCInfo.TaxMoney) AS DrFCTaxMoney, 0 AS CrFCTaxMoney From JournalHeader, JournalDataFCInfo, JournalData ");
            // Each foreign-currency row is matched to its journal line by header id, DrCrMode and
            // LineNumber, and to its header by header id; lines with no JournalDataFCInfo row drop
            // out of every branch.
            sql.Append("WHERE JournalHeader.Id = JournalDataFCInfo.JournalHeaderId AND JournalDataFCInfo.JournalHeaderId = JournalData.JournalHeaderId AND JournalDataFCInfo.DrCrMode = JournalData.DrCrMode AND JournalDataFCInfo.LineNumber = JournalData.LineNumber ");
            // Only headers with Date inside the inclusive range and State 1 are taken.
            sql.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", basedate, enddate); 
            sql.AppendFormat("AND JournalHeader.State = {0} ", journalState);
            sql.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrModeDr);
            sql.Append("AND JournalData.KmkId IS NOT NULL ");
            sql.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.BuId, JournalData.KmkId, JournalData.HojoId, JournalData.TaxClassId, JournalData.ManageClass, JournalDataFCInfo.ForeignCurrencyId ");
            sql.Append("UNION ALL ");
            // Branch two mirrors the first for credit lines, filling the Cr columns and zeroing
            // the Dr ones.
            sql.Append("SELECT JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.BuId, JournalData.KmkId, JournalData.HojoId, JournalData.TaxClassId, 0 AS DrMoney, Sum(JournalData.Money) AS CrMoney, 0 AS DrTaxMoney, Sum(JournalData.TaxMoney) AS CrTaxMoney, JournalData.ManageClass, JournalDataFCInfo.ForeignCurrencyId AS ForeignCurrencyId, 0 AS DrFCMoney, Sum(JournalDataFCInfo.Money) AS CrFCMoney, 0 AS DrFCTaxMoney, Sum(JournalDataFCInfo.TaxMoney) AS CrFCTaxMoney From JournalHeader, JournalDataFCInfo, JournalData ");
            sql.Append("WHERE JournalHeader.Id = JournalDataFCInfo.JournalHeaderId AND JournalDataFCInfo.JournalHeaderId = JournalData.JournalHeaderId AND JournalDataFCInfo.DrCrMode = JournalData.DrCrMode AND JournalDataFCInfo.LineNumber = JournalData.LineNumber ");
            sql.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", basedate, enddate); 
            sql.AppendFormat("AND JournalHeader.State = {0} ", journalState);
            sql.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrModeCr);
            sql.Append("AND JournalData.KmkId IS NOT NULL ");
            sql.Append("GROUP BY Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.BuId, JournalData.KmkId, JournalData.HojoId, JournalData.TaxClassId, JournalData.ManageClass, ForeignCurrencyId ");

            // 仕訳データ ※税科目データ作成
            // (BEJournalData.AddMode == AddMode.New && BEJournalData.TaxMoney != 0)かつ(BEJournalData.TaxKmkId != null)
            sql.Append("UNION ALL ");
            // Branch three posts the tax of debit lines to TaxKmkId: TaxMoney becomes the money
            // amount and its negation the tax amount, with HojoId NULL. A line with TaxMoney 10
            // contributes DrMoney 10 and DrTaxMoney -10 under its TaxKmkId, and likewise for the
            // foreign amounts.
            sql.Append("Select JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.BuId, JournalData.TaxKmkId, NULL AS HojoId, JournalData.TaxClassId, Sum(JournalData.TaxMoney) AS DrMoney, 0 AS CrMoney, Sum(JournalData.TaxMoney) * -1 AS DrTaxMoney, 0 AS CrTaxMoney, JournalData.ManageClass, JournalDataFCInfo.ForeignCurrencyId AS ForeignCurrencyId, Sum(JournalDataFCInfo.TaxMoney) AS DrFCMoney, 0 AS CrFCMoney, Sum(JournalDataFCInfo.TaxMoney) * -1 AS DrFCTaxMoney, 0 AS CrFCTaxMoney From JournalHeader, JournalDataFCInfo, JournalData ");
            sql.Append("WHERE JournalHeader.Id = JournalDataFCInfo.JournalHeaderId AND JournalDataFCInfo.JournalHeaderId = JournalData.JournalHeaderId AND JournalDataFCInfo.DrCrMode = JournalData.DrCrMode AND JournalDataFCInfo.LineNumber = JournalData.LineNumber ");
            sql.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", basedate, enddate); 
            sql.AppendFormat("AND JournalHeader.State = {0} ", journalState);
            sql.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrModeDr);
            sql.Append("AND JournalData.TaxKmkId IS NOT NULL ");
            // Lines with zero TaxMoney or without TaxKmkId add nothing to the tax branches.
            sql.Append("AND JournalData.TaxMoney != 0 ");
            // HojoId is not grouped here because the branch emits it as the constant NULL.
            sql.Append("GROUP BY JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.BuId, JournalData.TaxKmkId, JournalData.TaxClassId, JournalData.ManageClass, ForeignCurrencyId ");

            sql.Append("UNION ALL ");
            // Branch four does the same for credit lines, filling CrMoney and CrTaxMoney and their
            // foreign counterparts.
            sql.Append("Select JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.BuId, JournalData.TaxKmkId, NULL AS HojoId, JournalData.TaxClassId, 0 AS DrMoney, Sum(JournalData.TaxMoney) AS CrMoney, 0 AS DrTaxMoney, Sum(JournalData.TaxMoney) * -1 AS CrTaxMoney, JournalData.ManageClass, JournalDataFCInfo.ForeignCurrencyId AS ForeignCurrencyId, 0 AS DrFCMoney, Sum(JournalDataFCInfo.TaxMoney) AS CrFCMoney, 0 AS DrFCTaxMoney, Sum(JournalDataFCInfo.TaxMoney) * -1 AS CrFCTaxMoney From JournalHeader, JournalDataFCInfo, JournalData ");
            sql.Append("WHERE JournalHeader.Id = JournalDataFCInfo.JournalHeaderId AND JournalDataFCInfo.JournalHeaderId = JournalData.JournalHeaderId AND JournalDataFCInfo.DrCrMode = JournalData.DrCrMode AND JournalDataFCInfo.LineNumber = JournalData.LineNumber ");
            sql.AppendFormat("AND JournalHeader.Date Between {0} AND {1} ", basedate, enddate); 
            sql.AppendFormat("AND JournalHeader.State = {0} ", journalState);
            sql.AppendFormat("AND JournalData.DrCrMode = {0} ", drCrModeCr);
            sql.Append("AND JournalData.TaxKmkId IS NOT NULL ");
            sql.Append("AND JournalData.TaxMoney != 0 ");
            sql.Append("GROUP BY JournalHeader.Date, JournalHeader.JournalClass, JournalData.DateClass, JournalData.BuId, JournalData.TaxKmkId, JournalData.TaxClassId, JournalData.ManageClass, ForeignCurrencyId ");

            #endregion ビュー

            // The whole view is created by this one statement.
            database.ExecuteCommand(sql.ToString());
        }

        #endregion CalculateDateZanFCInfoView    
        #region 繰越データを集計

        /// <summary>
        /// 繰越データを集計する
        /// </summary>
        /// <param name="buCalculate">部門集計有無</param>
        /// <returns>繰越データの集計結果</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEDateZanFCInfo> CalcBalanceBroughtForward(bool buCalculate)
        {
            DateZanFCInfoGateway thisGateway = new DateZanFCInfoGateway();
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);

            #region 繰越データ
            // The inner query stacks several grouped sums with UNION ALL, all limited to
            // ManageClass Cash. The outer query then re-sums them by BuId, KmkId, HojoId and
            // ForeignCurrencyId, so parts that yield the same key merge into one row.
            StringBuilder temp1Sql = new StringBuilder();
            
            // Part one keeps Normal rows at their own BuId, KmkId and HojoId.
            temp1Sql.AppendLine("SELECT BuId, KmkId, HojoId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, ForeignCurrencyId, SUM(DrFCMoney) AS DrFCMoney, SUM(CrFCMoney) AS CrFCMoney, SUM(DrFCTaxMoney) AS DrFCTaxMoney, SUM(CrFCTaxMoney) AS CrFCTaxMoney FROM DateZanFCInfo WHERE ManageClass = @ManageClass AND JournalClass = @JournalClass");
            //[部門1残] レコード
            if (!buCalculate)
            {
                // Without buCalculate, part one keeps only rows that have no BuId.
                temp1Sql.Append(" AND BuId IS NULL");
            }
            //[課目残] レコード
            temp1Sql.Append(" GROUP BY BuId, KmkId, HojoId, ForeignCurrencyId ");
            temp1Sql.AppendLine("UNION ALL ");
            // Part two folds every non-Normal row into one total per KmkId and currency, with BuId
            // and HojoId NULL. Example: a Normal row with no BuId, Kmk 5, no Hojo, currency 1 and
            // DrMoney 100, plus non-Normal rows for Kmk 5 and currency 1 totalling 30, come out as
            // one row with DrMoney 130.
            temp1Sql.AppendLine("SELECT NULL AS BuId, KmkId, NULL AS HojoId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, ForeignCurrencyId, SUM(DrFCMoney) AS DrFCMoney, SUM(CrFCMoney) AS CrFCMoney, SUM(DrFCTaxMoney) AS DrFCTaxMoney, SUM(CrFCTaxMoney) AS CrFCTaxMoney FROM DateZanFCInfo WHERE ManageClass = @ManageClass AND JournalClass != @JournalClass GROUP BY KmkId, ForeignCurrencyId ");
            temp1Sql.AppendLine("UNION ALL ");
            //債権および債務の場合
            temp1Sql.AppendLine("SELECT NULL AS BuId, KmkId, HojoId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, ForeignCurrencyId, SUM(DrFCMoney) AS DrFCMoney, SUM(CrFCMoney) AS CrFCMoney, SUM(DrFCTaxMoney) AS DrFCTaxMoney, SUM(CrFCTaxMoney) AS CrFCTaxMoney FROM DateZanFCInfo ");
            temp1Sql.AppendLine("\tINNER JOIN Kmk ON Kmk.Id = KmkId ");
            // Part three adds per-HojoId totals of non-Normal rows without a BuId, but only for
            // Kmk rows whose KmkAttributeLinkNumber lies between @BSStart and @BSEnd; the INNER
            // JOIN also drops rows without a matching Kmk.
            temp1Sql.AppendLine("\tWHERE ManageClass = @ManageClass AND JournalClass != @JournalClass AND HojoId IS NOT NULL AND Kmk.KmkAttributeLinkNumber BETWEEN @BSStart AND @BSEnd GROUP BY KmkId, HojoId, ForeignCurrencyId ");
            //[部門2残] レコード
            if (buCalculate)
            {
                temp1Sql.AppendLine("UNION ALL ");
                // With buCalculate, part four adds non-Normal totals per BuId and KmkId, for rows
                // that have a BuId.
                temp1Sql.AppendLine("SELECT BuId, KmkId, NULL AS HojoId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, ForeignCurrencyId, SUM(DrFCMoney) AS DrFCMoney, SUM(CrFCMoney) AS CrFCMoney, SUM(DrFCTaxMoney) AS DrFCTaxMoney, SUM(CrFCTaxMoney) AS CrFCTaxMoney FROM DateZanFCInfo WHERE ManageClass = @ManageClass AND JournalClass != @JournalClass AND BuId IS NOT NULL GROUP BY BuId, KmkId, ForeignCurrencyId ");
                temp1Sql.AppendLine("UNION ALL ");

                // Part five adds non-Normal totals per BuId, KmkId and HojoId, for rows with both
                // ids and only within the same Kmk range as part three.
                temp1Sql.AppendLine("SELECT BuId, KmkId, HojoId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, ForeignCurrencyId, SUM(DrFCMoney) AS DrFCMoney, SUM(CrFCMoney) AS CrFCMoney, SUM(DrFCTaxMoney) AS DrFCTaxMoney, SUM(CrFCTaxMoney) AS CrFCTaxMoney FROM DateZanFCInfo ");
                temp1Sql.AppendLine("\tINNER JOIN Kmk ON Kmk.Id = KmkId ");
                temp1Sql.AppendLine("\tWHERE ManageClass = @ManageClass AND JournalClass != @JournalClass AND BuId IS NOT NULL AND HojoId IS NOT NULL AND Kmk.KmkAttributeLinkNumber BETWEEN @BSStart AND @BSEnd GROUP BY BuId, KmkId, HojoId, ForeignCurrencyId");
            }

            // The outer column order, BuId, KmkId, HojoId, four base amounts, ForeignCurrencyId,
            // then four foreign amounts, is what the reader loop below reads by ordinal.
            sql.AppendLine("SELECT BuId, KmkId, HojoId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney, ForeignCurrencyId, SUM(DrFCMoney) AS DrFCMoney, SUM(CrFCMoney) AS CrFCMoney, SUM(DrFCTaxMoney) AS DrFCTaxMoney, SUM(CrFCTaxMoney) AS CrFCTaxMoney FROM ");
            sql.AppendLine("(");
            sql.AppendLine(temp1Sql.ToString());
            sql.AppendLine(")");
            sql.AppendLine("AS UnionDateZanFCInfo ");
            sql.AppendLine("GROUP BY BuId, KmkId, HojoId, ForeignCurrencyId");
            #endregion 繰越データ

            // 仕訳区分：GeneralJournalClass.Normal(=0) ※普通仕訳
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ManageClass", ManageClass.Cash));
            // The same parameters are referenced by several parts; @BSStart and @BSEnd are needed
            // even without buCalculate, because part three always uses them.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JournalClass", JournalClass.Normal));
            // 貸借対照表科目の範囲（開始）
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BSStart", 10000000));
            // 貸借対照表科目の範囲（終了）
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BSEnd", 19999999));

            List<BEDateZanFCInfo> list = new List<BEDateZanFCInfo>();
            using (IDataReader reader = thisGateway.ExecuteReader(sql, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    BEDateZanFCInfo beDateZanFCInfo = new BEDateZanFCInfo();
                    int index = 0;
                    // Each result is stamped Normal and Cash to match the filter. Date, Id,
                    // DateClass, TaxClassId, HsId and CombinationMode are left at their defaults
                    // because the query does not return them.
                    beDateZanFCInfo.JournalClass = JournalClass.Normal;
                    beDateZanFCInfo.ManageClass = ManageClass.Cash;
                    // BuId and HojoId can be NULL from the aggregated parts, so they go through
                    // FromDBInt; KmkId and ForeignCurrencyId are read directly.
                    beDateZanFCInfo.BuId = TableGateway.FromDBInt(reader, index++);
                    beDateZanFCInfo.KmkId = reader.GetInt32(index++);
                    beDateZanFCInfo.HojoId = TableGateway.FromDBInt(reader, index++);
                    beDateZanFCInfo.DrMoney = reader.GetDecimal(index++);
                    beDateZanFCInfo.CrMoney = reader.GetDecimal(index++);
                    beDateZanFCInfo.DrTaxMoney = reader.GetDecimal(index++);
                    beDateZanFCInfo.CrTaxMoney = reader.GetDecimal(index++);
                    beDateZanFCInfo.ForeignCurrencyId = reader.GetInt32(index++);
                    beDateZanFCInfo.DrFCMoney = reader.GetDecimal(index++);
                    beDateZanFCInfo.CrFCMoney = reader.GetDecimal(index++);
                    beDateZanFCInfo.DrFCTaxMoney = reader.GetDecimal(index++);
                    beDateZanFCInfo.CrFCTaxMoney = reader.GetDecimal(index++);
                    list.Add(beDateZanFCInfo);
                }
            }
            return list;
        }

        #endregion 繰越データを集計


        #region CRUD

        /// <summary>
        /// 貸借外貨情報を登録する
        /// </summary>
        /// <param name="beInsert">貸借外貨情報のビジネスエンティティ</param>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual BEDateZanFCInfo Insert(BEDateZanFCInfo beInsert)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 貸借外貨情報を削除する（ビジネスエンティティ使用）
        /// </summary>
        /// <param name="beDelete">貸借外貨情報のビジネスエンティティ</param>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(BEDateZanFCInfo beDelete)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 貸借外貨情報を削除する（プライマリキー使用）
        /// </summary>
        /// <param name="id">プライマリキー</param>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        #endregion CRUD


        #region protectedメソッド

        /// <summary>
        /// DBから取得した結果を日次発生データ 為替情報のビジネスエンティティに格納して返す
        /// </summary>
        /// <param name="reader">DBから取得した結果</param>
        /// <returns>日次発生データ外貨情報のビジネスエンティティ</returns>
        protected static BEDateZanFCInfo CreateFromReader(IDataReader reader)
        {
            // Reads columns by ordinal from Id through UpdateTime, so it depends on the gateway's
            // SelectPhrase returning the table's columns in this order. Nullable ids and
            // UpdateTime go through the TableGateway converters.
            BEDateZanFCInfo result = new BEDateZanFCInfo();
            int index = 0;
            result.Id = reader.GetInt32(index++);
            result.Date = (IntDate)reader.GetInt32(index++);
            result.JournalClass = (JournalClass)reader.GetInt16(index++);
            result.DateClass = reader.GetInt32(index++);
            result.ManageClass = (ManageClass)reader.GetInt16(index++);
            result.BuId = TableGateway.FromDBInt(reader, index++);
            result.KmkId = reader.GetInt32(index++);
            result.HojoId = TableGateway.FromDBInt(reader, index++);
            result.TaxClassId = TableGateway.FromDBInt(reader, index++);
            result.DrMoney = reader.GetDecimal(index++);
            result.CrMoney = reader.GetDecimal(index++);
            result.DrTaxMoney = reader.GetDecimal(index++);
            result.CrTaxMoney = reader.GetDecimal(index++);
            result.HsId = TableGateway.FromDBInt(reader, index++);
            result.CombinationMode = (CombinationMode)reader.GetInt16(index++);
            result.ForeignCurrencyId = reader.GetInt32(index++);
            result.DrFCMoney = reader.GetDecimal(index++);
            result.CrFCMoney = reader.GetDecimal(index++);
            result.DrFCTaxMoney = reader.GetDecimal(index++);
            result.CrFCTaxMoney = reader.GetDecimal(index++);
            result.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            return result;
        }

        #endregion protectedメソッド


        #region Select

        /// <summary>
        /// 日次発生データ為替情報をレコードから読み込んで配列に格納して返す
        /// </summary>
        /// <param name="beCondition">日次発生データ為替情報のビジネスエンティティ（条件）</param>
        /// <param name="withUpdlock">「更新のためにページをロック」を指定</param>
        /// <returns>日次発生データ為替情報のビジネスエンティティのリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEDateZanFCInfo> Select(BEDateZanFCInfoCondition beCondition, bool withUpdlock)
        {
            List<BEDateZanFCInfo> list = new List<BEDateZanFCInfo>();
            DateZanFCInfoGateway thisGateway = new DateZanFCInfoGateway();
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
            // With withUpdlock, the SQL Server lock hint follows the select phrase directly,
            // before any WHERE, while the PostgreSQL hint goes at the very end, after ORDER BY.
            sql.Append(thisGateway.SelectPhrase);
            if (withUpdlock)
            {
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            // A null condition gives no WHERE and falls back to Number order below.
            if (beCondition != null) AppendWherePhrase(whereQuery, beCondition);
            
            List<string> orderByColumns = new List<string>();
            // Number adds no ORDER BY, so row order is left to the database; Kamoku sorts by
            // ForeignCurrencyId, KmkId, HojoId, then BuId; any other value also adds none.
            switch (beCondition != null ? beCondition.OrderBy : BEDateZanFCInfoCondition.OrderByType.Number)
            {
                case BEDateZanFCInfoCondition.OrderByType.Number:
                    break;
                case BEDateZanFCInfoCondition.OrderByType.Kamoku:
                    orderByColumns.AddRange(new string[]{ "ForeignCurrencyId", "KmkId", "HojoId", "BuId" });
                    break;
                default:
                    break;
            }

            if (orderByColumns.Count > 0)
            {
                // Ascending unless a condition is given with OrderByDirection false. The one
                // direction applies to every column, each formatted by GetOrderbyColumn.
                Boolean asc = (beCondition != null && !beCondition.OrderByDirection) ? false : true;

                StringBuilder orderBy = new StringBuilder();
                orderBy.Append(" ORDER BY ");
                orderBy.Append(string.Join(", ", orderByColumns.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));

                sql.Append(orderBy.ToString());
            }

            if (withUpdlock)
            {
                // PostgreSQL
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is read to the end and disposed before the list is returned, one entity
            // per row.
            using (IDataReader reader = thisGateway.ExecuteReader(sql, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 日次発生データ為替情報をレコードから読み込んで配列に格納して返す
        /// </summary>
        /// <param name="beCondition">日次発生データ為替情報のビジネスエンティティ（条件）</param>
        /// <returns>日次発生データ為替情報のビジネスエンティティのリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEDateZanFCInfo> Select(BEDateZanFCInfoCondition beCondition)
        {
            // Same query as the two-argument overload, without any lock hint.
            return Select(beCondition, false);
        }


        /// <summary>
        /// 日次発生データ為替情報を指定した条件で取得し、件数を返す。
        /// </summary>
        /// <param name="beCondition">日次発生データ為替情報のビジネスエンティティ（条件）</param>
        /// <returns>取得件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual int SelectCount(BEDateZanFCInfoCondition beCondition)
        {
            DateZanFCInfoGateway thisGateway = new DateZanFCInfoGateway();
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
            // Uses the same conditions as Select but with the gateway's count phrase, no ordering
            // and no lock hint; the scalar result is cast to int.
            sql.Append(thisGateway.SelectCountPhrase);
            if (beCondition != null) AppendWherePhrase(whereQuery, beCondition);
            return (int)thisGateway.ExecuteScalar(sql, whereQuery.Parameters);
        }

        #endregion Select


        #region Update

        /// <summary>
        /// 貸借外貨情報を更新する
        /// </summary>
        /// <param name="beUpdate">貸借外貨情報のビジネスエンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新対象日次発生データ外貨情報</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Update)]
        public virtual BEDateZanFCInfo Update(BEDateZanFCInfo beUpdate, out int updatedCount)
        {
            DateZanFCInfoGateway thisGateway = new DateZanFCInfoGateway();

            // UpdateTime is overwritten with the current .NET time before writing, so any value
            // the caller set is replaced, and the new time is visible on the returned entity.
            beUpdate.UpdateTime = System.DateTime.Now;

            // Every column is passed, not only changed ones, in the table's column order with
            // nullable ids converted by ToDBInt; updatedCount is the gateway's result, and the
            // same entity instance is returned.
            updatedCount = thisGateway.Update(
                beUpdate.Id,
                (int)beUpdate.Date,
                (short)beUpdate.JournalClass,
                beUpdate.DateClass,
                (short)beUpdate.ManageClass,
                TableGateway.ToDBInt(beUpdate.BuId),
                beUpdate.KmkId,
                TableGateway.ToDBInt(beUpdate.HojoId),
                TableGateway.ToDBInt(beUpdate.TaxClassId),
                beUpdate.DrMoney,
                beUpdate.CrMoney,
                beUpdate.DrTaxMoney,
                beUpdate.CrTaxMoney,
                TableGateway.ToDBInt(beUpdate.HsId),
                (short)beUpdate.CombinationMode,
                beUpdate.ForeignCurrencyId,
                beUpdate.DrFCMoney,
                beUpdate.CrFCMoney,
                beUpdate.DrFCTaxMoney,
                beUpdate.CrFCTaxMoney,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));
            return beUpdate;
        }

        #endregion Update
    }
}
