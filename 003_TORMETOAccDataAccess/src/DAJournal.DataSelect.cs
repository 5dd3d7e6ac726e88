/*
 * Reads journal detail rows from the database and turns them into business entities, either to
 * attach them to journal headers that are already loaded or to return them as lists for specific
 * processes. ReadCore walks one reader through up to four result sets (data, rem, shikin and,
 * outside tyobo mode, keiri), groups the rows by HeaderId and copies them onto the matching
 * BEJournal. MargeAll and SelectData split large inputs into chunks of 2000 before querying. The
 * select helpers put the SQL Server lock hint after the select phrase and the PostgreSQL one at
 * the end of the statement, and map columns strictly by position. BatchUpdateDrCrMatchNumber
 * writes DrCrMatchNumber and UpdateTime back by Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAJournal : ContextBoundObject
    {
        /// <summary>
        /// Reads the result sets of one query in a fixed order (data rows, then rem rows, then
        /// shikin rows, then keiri rows only when tyobo is false) and attaches them to the journals
        /// in beJournalList by matching each row's HeaderId to the journal's Id. The query in
        /// queryString must return its result sets in exactly that order and with the column layout
        /// each reader method expects.
        /// </summary>
        private static void ReadCore(List<BEJournal> beJournalList, bool tyobo, TableGateway dataGateway,
                WhereQueryBuilder dataWhereQuery, StringBuilder queryString)
        {
            // Rows are collected first and merged only after the reader is closed, so the attach
            // step needs no database access.
            List<BEJournalData> dataList = new List<BEJournalData>();
            List<BEJournalRem> remList = new List<BEJournalRem>();
            List<BEJournalShikin> shikinList = new List<BEJournalShikin>();
            List<BEJournalKeiri> keiriList = new List<BEJournalKeiri>();

            AccLog.Lap("DAJournal MargeAllCore() 5");
            using (IDataReader reader = dataGateway.ExecuteReader(queryString, dataWhereQuery.Parameters))
            {
                AccLog.Lap("DAJournal MargeAllCore() 6");
                while (reader.Read() == true)
                {
                    // Tyobo mode uses the shorter 26-column layout, and normal mode uses the
                    // 36-column layout, so the query must match the flag.
                    if (tyobo == true)
                    {
                        dataList.Add(CreateDataFromReaderTyobo(reader));
                    } else {
                        dataList.Add(CreateDataFromReader(reader));
                    }
                }
                AccLog.Lap("DAJournal MargeAllCore() 7");
                // If a later result set is missing, the method returns here without attaching
                // anything, so even the data rows already read are dropped.
                if (reader.NextResult() == false)
                {
                    return;
                }

                AccLog.Lap("DAJournal MargeAllCore() 8");
                while (reader.Read() == true)
                {
                    remList.Add(CreateRemFromReader(reader));
                }
                AccLog.Lap("DAJournal MargeAllCore() 9");
                AccLog.Lap("DAJournal MargeAllCore() 10");

                if (reader.NextResult() == false)
                {
                    return;
                }

                AccLog.Lap("DAJournal MargeAllCore() 11");
                while (reader.Read() == true)
                {
                    if (tyobo == true)
                    {
                        shikinList.Add(CreateShikinFromReaderTyobo(reader));
                    } else {
                        shikinList.Add(CreateShikinFromReader(reader));
                    }
                }

                // Keiri rows are read only outside tyobo mode, so in tyobo mode a fourth result
                // set, if present, is never read and no journal gets a Keiri.
                if (tyobo == false)
                {
                    if (reader.NextResult() == false)
                    {
                        return;
                    }

                    AccLog.Lap("DAJournal MargeAllCore() 12");
                    while (reader.Read() == true)
                    {
                        keiriList.Add(CreateKeiriFromReader(reader));
                    }
                }
            }

            AccLog.Lap("DAJournal MargeAllCore() 13");
            // A lookup returns an empty sequence for a missing key, so a journal with no data or
            // rem rows simply gets nothing added to those lists.
            var dataLookup = dataList.ToLookup(target => target.HeaderId);
            var remLookup = remList.ToLookup(target => target.HeaderId);
            var shikinLookup = shikinList.ToLookup(target => target.HeaderId);
            // ToDictionary throws on a duplicate key, so at most one keiri row per HeaderId may
            // come back; two rows for header 7 would abort the whole merge.
            var keiriDict = keiriList.ToDictionary(target => target.HeaderId);
            AccLog.Lap("DAJournal MargeAllCore() 14");

            // Rows are appended to the existing lists, not replacing them, so calling this twice
            // for the same journals would duplicate their detail rows.
            beJournalList.ForEach(beJournal =>
            {
                beJournal.DataList.AddRange(dataLookup[beJournal.Id]);
                beJournal.RemList.AddRange(remLookup[beJournal.Id]);
                if (shikinLookup.Contains(beJournal.Id))
                {
                    beJournal.ShikinList.AddRange(shikinLookup[beJournal.Id]);
                }
                BEJournalKeiri beKeiri;
                if (keiriDict.TryGetValue(beJournal.Id, out beKeiri))
                {
                    beJournal.Keiri = beKeiri;
                }
            });
            AccLog.Lap("DAJournal MargeAllCore() 13");
        }

        /// <summary>
        /// Feeds beJournalList to MargeAllCore in batches of at most readCountPerOnce journals,
        /// reusing one buffer list for every batch.
        /// </summary>
        protected virtual void MargeAll(List<BEJournal> beJournalList, bool withUpdlock, bool tyobo)
        {
            AccLog.Lap("DAJournal MargeAll() 1");
            List<BEJournal> beCountJournalList = new List<BEJournal>();
            int readCountPerOnce = 2000;

            // With 4500 journals, i is 0, 2000 and 4000: the first two passes take 2000 each, and
            // at i = 4000, 4000 + 2000 >= 4500, so the last takes 4500 - 4000 = 500. An empty list
            // runs no batch at all.
            for(int i = 0; i < beJournalList.Count; i += readCountPerOnce)
            {
                if (i + readCountPerOnce >= beJournalList.Count)
                {
                    beCountJournalList.AddRange(beJournalList.GetRange(i, beJournalList.Count - i));
                }
                else
                {
                    beCountJournalList.AddRange(beJournalList.GetRange(i, readCountPerOnce));
                }

                AccLog.Lap("DAJournal MargeAll() 2");
                MargeAllCore(beCountJournalList, withUpdlock, tyobo);

                // The buffer is cleared after each batch so that the next GetRange starts from an
                // empty list instead of accumulating earlier journals.
                beCountJournalList.Clear();
            }
            AccLog.Lap("DAJournal MargeAll() 3");
        }

        /// <summary>
        /// Adds WHERE conditions for Id, HeaderId, Number and KmkId from the condition object; with
        /// a null condition nothing is appended and the query stays unfiltered.
        /// </summary>
        protected static void AppendWherePhraseData(WhereQueryBuilder whereQuery, BEJournalDataCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }

            // Each call passes the operator, the column name, the single value and the value
            // collection for one column, in that order.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.HeaderIdOperator, "HeaderId", beCondition.HeaderId, beCondition.HeaderIdCollection);
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.NumberOperator, "Number", beCondition.Number, beCondition.NumberCollection);
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection, 0);
        }

        #region 指定条件より、仕訳データレコード情報を取得する
        /// <summary>
        /// Reads the full journal data layout starting at column 0 and ignores where the layout
        /// ends.
        /// </summary>
        protected static BEJournalData CreateDataFromReader(IDataReader reader)
        {
            int lastIndex;
            return CreateDataFromReader(reader, 0, out lastIndex);
        }

        /// <summary>
        /// Maps one row to BEJournalData strictly by column position, starting at index and
        /// advancing one column per property, so the SELECT must list these 36 columns in this
        /// exact order. The enum columns are read with GetInt16, so they must come back as 16-bit
        /// integers.
        /// </summary>
        private static BEJournalData CreateDataFromReader(IDataReader reader, int index, out int lastIndex)
        {
            BEJournalData beJournalData = new BEJournalData();
            // Starting from index lets the same row carry other columns before or after this
            // block; with index 0, lastIndex ends at 36.
            int i = index;
            // 仕訳データＩＤ
            beJournalData.Id = reader.GetInt32(i++);
            // 仕訳ヘッダＩＤ
            beJournalData.HeaderId = reader.GetInt32(i++);
            // 担当部署ID
            beJournalData.MgrId = reader.GetInt32(i++);
            // 仕訳伝票番号
            beJournalData.Number = reader.GetInt32(i++);
            // 借方貸方区分
            beJournalData.DrCrMode = (DrCrMode)reader.GetInt16(i++);
            // 日付項目	
            beJournalData.DateClass = reader.GetInt32(i++);
            // 状態
            beJournalData.State = (JournalState)reader.GetInt16(i++);
            // 行No
            beJournalData.LineNumber = reader.GetInt32(i++);
            // 税計算区分
            beJournalData.TaxCalcMode = (TaxCalcMode)reader.GetInt16(i++);
            // メイン部門ID
            beJournalData.BuId = TableGateway.FromDBInt(reader, i++);
            // 科目ID
            beJournalData.KmkId = TableGateway.FromDBInt(reader, i++);
            // 補助科目ID
            beJournalData.HojoId = TableGateway.FromDBInt(reader, i++);
            // 管理者ID	
            beJournalData.ShoId = TableGateway.FromDBInt(reader, i++);
            // 税区分ID
            beJournalData.TaxClassId = TableGateway.FromDBInt(reader, i++);
            // 税科目ID
            beJournalData.TaxKmkId = TableGateway.FromDBInt(reader, i++);
            // 金額
            beJournalData.Money = reader.GetDecimal(i++);
            // 消費税金額
            beJournalData.TaxMoney = reader.GetDecimal(i++);
            // 転写元税額
            beJournalData.TaxOrgMoney = reader.GetDecimal(i++);
            // 非消滅金額
            beJournalData.NonVanishMoney = reader.GetDecimal(i++);
            // 対行No
            beJournalData.MatchLineNumber = reader.GetInt32(i++);
            // 対メイン部門ID
            beJournalData.MatchBuId = TableGateway.FromDBInt(reader, i++);
            // 対科目ID
            beJournalData.MatchKmkId = TableGateway.FromDBInt(reader, i++);
            // 対補助科目ID
            beJournalData.MatchHojoId = TableGateway.FromDBInt(reader, i++);
            // 対管理者ID
            beJournalData.MatchShoId = TableGateway.FromDBInt(reader, i++);
            // 対税区分ID
            beJournalData.MatchTaxClassId = TableGateway.FromDBInt(reader, i++);
            // 対税科目ID
            beJournalData.MatchTaxKmkId = TableGateway.FromDBInt(reader, i++);
            // 対消費税金額
            beJournalData.MatchTaxMoney = reader.GetDecimal(i++);
            // 対転写元税額
            beJournalData.MatchTaxOrgMoney = reader.GetDecimal(i++);
            // 印刷モード
            beJournalData.Stamp = (StampMode)reader.GetInt16(i++);
            // 送金状態
            beJournalData.BankTransferState = (global::TORMETO.Acc.BusinessEntity.BankTransferState)reader.GetInt16(i++);
            // 仕訳明細種別
            beJournalData.LineType = (global::TORMETO.Acc.BusinessEntity.LineType)reader.GetInt16(i++);
            // 予備１
            beJournalData.Reserve1 = reader.GetInt32(i++);
            // 予備２
            beJournalData.Reserve2 = reader.GetInt32(i++);
            // 予備３
            beJournalData.Reserve3 = reader.GetInt32(i++);
            // 更新日時
            beJournalData.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            // 相反分訳辻褄番号
            beJournalData.DrCrMatchNumber = reader.GetInt32(i++);

            // lastIndex is the first column after this block, so a caller can continue reading
            // further columns from the same row.
            lastIndex = i;
            return beJournalData;
        }
        #endregion

        #region 帳簿入力で使用する指定条件より、仕訳データレコード情報を取得する
        /// <summary>
        /// Reads the tyobo layout of 26 columns from column 0; it has no DateClass, State,
        /// LineType, DrCrMatchNumber or the match tax columns, and reads MatchKmkId before
        /// MatchBuId, the reverse of the full layout. Properties it does not read keep the values
        /// BEJournalData starts with.
        /// </summary>
        protected static BEJournalData CreateDataFromReaderTyobo(IDataReader reader)
        {
            BEJournalData beJournalData = new BEJournalData();
            int i = 0;
            // 仕訳データＩＤ
            beJournalData.Id = reader.GetInt32(i++);
            // 仕訳ヘッダＩＤ
            beJournalData.HeaderId = reader.GetInt32(i++);
            // 担当部署ID
            beJournalData.MgrId = reader.GetInt32(i++);
            // 仕訳伝票番号
            beJournalData.Number = reader.GetInt32(i++);
            // 借方貸方区分
            beJournalData.DrCrMode = (DrCrMode)reader.GetInt16(i++);
            // 行No
            beJournalData.LineNumber = reader.GetInt32(i++);
            // 税計算区分
            beJournalData.TaxCalcMode = (TaxCalcMode)reader.GetInt16(i++);
            // メイン部門ID
            beJournalData.BuId = TableGateway.FromDBInt(reader, i++);
            // 科目ID
            beJournalData.KmkId = TableGateway.FromDBInt(reader, i++);
            // 補助科目ID
            beJournalData.HojoId = TableGateway.FromDBInt(reader, i++);
            // 管理者ID	
            beJournalData.ShoId = TableGateway.FromDBInt(reader, i++);
            // 税区分ID
            beJournalData.TaxClassId = TableGateway.FromDBInt(reader, i++);
            // 税科目ID
            beJournalData.TaxKmkId = TableGateway.FromDBInt(reader, i++);
            // 金額
            beJournalData.Money = reader.GetDecimal(i++);
            // 消費税金額
            beJournalData.TaxMoney = reader.GetDecimal(i++);
            // 転写元税額
            beJournalData.TaxOrgMoney = reader.GetDecimal(i++);
            // 非消滅金額
            beJournalData.NonVanishMoney = reader.GetDecimal(i++);
            // 対行No
            beJournalData.MatchLineNumber = reader.GetInt32(i++);
            // 対科目ID
            beJournalData.MatchKmkId = TableGateway.FromDBInt(reader, i++);
            // 対メイン部門ID
            beJournalData.MatchBuId = TableGateway.FromDBInt(reader, i++);
            // 印刷モード
            beJournalData.Stamp = (StampMode)reader.GetInt16(i++);
            // 送金状態
            beJournalData.BankTransferState = (global::TORMETO.Acc.BusinessEntity.BankTransferState)reader.GetInt16(i++);
            // 予備１
            beJournalData.Reserve1 = reader.GetInt32(i++);
            // 予備２
            beJournalData.Reserve2 = reader.GetInt32(i++);
            // 予備３
            beJournalData.Reserve3 = reader.GetInt32(i++);
            // 更新日時
            beJournalData.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            // No lastIndex is returned, so this layout cannot be followed by further columns read
            // through this method.
            return beJournalData;
        }
        #endregion

        #region 仕訳データ取得
        /// <summary>
        /// 指定した条件で仕訳データを取得する
        /// </summary>
        /// <param name="beCondition">検索条件となるBEJournalDataConditionを指定します</param>
        /// <param name="withUpdlock">UPDLOCKヒントの有無</param>
        /// <returns>条件に一致した仕訳データコレクションが返ります</returns>
        private List<BEJournalData> SelectDataCore(BEJournalDataCondition beCondition, bool withUpdlock)
        {
            // Runs one SELECT on the journal data table and maps every row with the full 36-column
            // layout.
            List<BEJournalData> beJournalDataList = new List<BEJournalData>();

            JournalDataGateway dataGateway = new JournalDataGateway();

            StringBuilder queryString = new StringBuilder();
            // The where builder is built over queryString, so the conditions it adds land in the
            // statement in call order: after the select phrase and lock hint, before ORDER BY.
            WhereQueryBuilder dataWhereQuery = new WhereQueryBuilder(queryString);

            queryString.Append(dataGateway.SelectPhrase);
            // The SQL Server lock hint goes directly after the select phrase, ahead of any WHERE
            // text.
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhraseData(dataWhereQuery, beCondition);
            }
            StringBuilder sortQuery = new StringBuilder();
            // Only a null condition or the Journal order type produces an ORDER BY; any other
            // order type leaves the row order to the database.
            if (beCondition == null || beCondition.OrderBy == BEJournalDataCondition.OrderByType.Journal)
            {
                // デフォルトは伝票番号_行番号でソート
                sortQuery.Append(" ORDER BY HeaderId, LineNumber, DrCrMode");
            }
            if (sortQuery.Length > 0)
            {
                // The direction is added only when a sort clause exists: ASC when there is no
                // condition or OrderByDirection is true, otherwise DESC.
                sortQuery.Append(beCondition == null || beCondition.OrderByDirection ? " ASC" : " DESC");
            }

            queryString.Append(sortQuery.ToString());
            // The PostgreSQL lock clause is appended last, after ORDER BY, at the end of the
            // statement.
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            using (IDataReader reader = dataGateway.ExecuteReader(queryString, dataWhereQuery.Parameters))
            {
                while (reader.Read() == true)
                {
                    beJournalDataList.Add(CreateDataFromReader(reader));
                }
            }
            return beJournalDataList;
        }

        /// <summary>
        /// 指定した条件で仕訳データを取得する(トランザクションサポート)
        /// </summary>
        /// <param name="beCondition">検索条件となるBEJournalDataConditionを指定します</param>
        /// <returns>条件に一致した仕訳データコレクションが返ります</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        protected virtual List<BEJournalData> SelectData(BEJournalDataCondition beCondition, bool withUpdlock)
        {
            List<BEJournalData> beJournalList = new List<BEJournalData>();
            // Only a HeaderId InCollection condition with a non-null collection is split into
            // chunks; every other condition runs as a single query.
            if (beCondition != null
                && beCondition.HeaderIdOperator == WhereQueryOperator.InCollection && beCondition.HeaderIdCollection != null)
            {
                // The clone carries every other condition field unchanged, and only its
                // HeaderIdCollection is rewritten each pass; this relies on the clone's collection
                // being separate from the original, since clearing a shared list would empty the
                // source mid-loop.
                BEJournalDataCondition cloneBeCondition = beCondition.Clone();
                // With 2001 header ids, the first pass takes 2000 and the second takes the
                // remaining 1. An empty collection runs no query and returns an empty list.
                for (int i = 0; i < beCondition.HeaderIdCollection.Count; i += 2000)
                {
                    List<int> headerIdList = null;
                    if (i + 2000 >= beCondition.HeaderIdCollection.Count)
                    {
                        headerIdList = beCondition.HeaderIdCollection.GetRange(i, beCondition.HeaderIdCollection.Count - i);
                    }
                    else
                    {
                        headerIdList = beCondition.HeaderIdCollection.GetRange(i, 2000);
                    }
                    cloneBeCondition.HeaderIdCollection.Clear();
                    cloneBeCondition.HeaderIdCollection.AddRange(headerIdList);

                    // Each chunk is sorted by its own query, and the combined list keeps chunk
                    // order, so rows are ordered across chunks only if the ids themselves are.
                    beJournalList.AddRange(this.SelectDataCore(cloneBeCondition, withUpdlock));
                }
                return beJournalList;
            }
            return this.SelectDataCore(beCondition, withUpdlock);
        }
        #endregion

        #region 相反分訳辻褄番号付与のための仕訳データ取得
        /// <summary>
        /// 相反分訳辻褄番号の付与対象となる仕訳データを取得する
        /// </summary>
        /// <returns>相反分訳辻褄番号の付与対象となる仕訳データコレクションを返す</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEJournalData> SelectDataForUpdateDrCrMatchNumber()
        {
            List<BEJournalData> beJournalDataList = new List<BEJournalData>();

            JournalDataGateway dataGateway = new JournalDataGateway();

            StringBuilder queryString = new StringBuilder();

            // Selects every journal data row, with no WHERE, under the update lock, reading only
            // the seven columns needed to assign DrCrMatchNumber.
            queryString.Append("SELECT Id, HeaderId, DrCrMode, LineNumber, Money, TaxMoney, DrCrMatchNumber FROM JournalData");
            queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            queryString.Append(" ORDER BY HeaderId, LineNumber, DrCrMode");
            queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));

            // The statement has no parameters, so an empty parameter list is passed.
            using (IDataReader reader = dataGateway.ExecuteReader(queryString, new System.Collections.ArrayList()))
            {
                while (reader.Read() == true)
                {
                    // Columns are read by position in the order of the SELECT list above; the
                    // other properties keep the values BEJournalData starts with.
                    int i = 0;
                    BEJournalData beJournalData = new BEJournalData();
                    beJournalData.Id = reader.GetInt32(i++);
                    beJournalData.HeaderId = reader.GetInt32(i++);
                    beJournalData.DrCrMode = (DrCrMode)reader.GetInt16(i++);
                    beJournalData.LineNumber = reader.GetInt32(i++);
                    beJournalData.Money = reader.GetDecimal(i++);
                    beJournalData.TaxMoney = reader.GetDecimal(i++);
                    beJournalData.DrCrMatchNumber = reader.GetInt32(i++);
                    beJournalDataList.Add(beJournalData);
                }
            }
            return beJournalDataList;
        }
        #endregion

        #region 相反分訳辻褄配布
        /// <summary>
        /// 指定されたデータに相反分訳辻褄番号を付与する
        /// </summary>
        /// <param name="beUpdateList">付与対象となる仕訳データ</param>
        /// <returns>処理正常終了時0以上を返す</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchUpdateDrCrMatchNumber(List<BEJournalData> beUpdateList)
        {
            // A null or empty list returns 0 without building or running any command.
            if(beUpdateList == null || beUpdateList.Count == 0)
            {
                return 0;
            }
            // Only DrCrMatchNumber and UpdateTime are written, and UpdateTime is taken from each
            // entity, so the caller must set it before calling.
            List<BatchCommandData<BEJournalData>> beUpdateCommandDataList = new List<BatchCommandData<BEJournalData>>()
            {
                new BatchCommandData<BEJournalData>("DrCrMatchNumber", DbType.Int32, null,
                    beJournalData => beJournalData.DrCrMatchNumber),
                new BatchCommandData<BEJournalData>("UpdateTime", DbType.DateTime, null,
                    beJournalData => TableGateway.ToDBDateTime(beJournalData.UpdateTime))
            };
            // Each row is matched by Id alone.
            List<BatchCommandData<BEJournalData>> wherecommadData = new List<BatchCommandData<BEJournalData>>()
            {
                new BatchCommandData<BEJournalData>("Id", DbType.Int32, null,
                    beJournalData => beJournalData.Id),
            };
            // Updates go to JournalData in blocks of BatchUpdateDrCrMatchNumberBlockCount rows,
            // and the method returns what Execute returns.
            BatchUpdateCommand<BEJournalData> updateCommand = new BatchUpdateCommand<BEJournalData>(
                "JournalData", BatchUpdateDrCrMatchNumberBlockCount, beUpdateCommandDataList, null, wherecommadData);
            return updateCommand.Execute(beUpdateList);
        }
        #endregion

        #region 資金運用仕訳自動作成で必要なデータ(仕訳)を取得する
        /// <summary>
        /// 資金運用仕訳自動作成で必要なデータ(仕訳)を取得する
        /// </summary>
        /// <returns>条件に一致した仕訳データコレクションが返ります</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEJournalData> SelectDataForUpdateShikinJournal(List<int> headerIdList)
        {
            List<BEJournalData> beJournalDataList = new List<BEJournalData>();

            var dataGateway = new JournalDataGateway();
            var queryString = new StringBuilder();

            var dataWhereQuery = new WhereQueryBuilder(queryString);

            #region SQLの作成
            // Reads 14 columns for the given headers under the update lock; the whole headerIdList
            // goes into one query, with no chunking as in SelectData.
            queryString.Append("SELECT Id, HeaderId, DrCrMode, LineNumber, Money, TaxMoney, KmkId, HojoId, ShoId, TaxKmkId, MatchKmkId, MatchHojoId, MatchShoId, MatchTaxKmkId");
            queryString.Append(" FROM JournalData");
            queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

            dataWhereQuery.AppendCollection("HeaderId", headerIdList);
            // DateClass / 100 is integer division, so DateClass values 1234 and 1299 both give 12
            // and sort together, then by HeaderId, line and side.
            queryString.Append(" ORDER BY DateClass / 100, HeaderId, LineNumber, DrCrMode");

            queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            #endregion

            using (IDataReader reader = dataGateway.ExecuteReader(queryString, dataWhereQuery.Parameters))
            {
                while (reader.Read() == true)
                {
                    // Columns are read by position, matching the SELECT list order exactly.
                    int i = 0;
                    BEJournalData beJournalData = new BEJournalData();

                    beJournalData.Id = reader.GetInt32(i++);
                    beJournalData.HeaderId = reader.GetInt32(i++);
                    beJournalData.DrCrMode = (DrCrMode)reader.GetInt16(i++);
                    beJournalData.LineNumber = reader.GetInt32(i++);
                    beJournalData.Money = reader.GetDecimal(i++);
                    beJournalData.TaxMoney = reader.GetDecimal(i++);
                    beJournalData.KmkId = TableGateway.FromDBInt(reader, i++);
                    beJournalData.HojoId = TableGateway.FromDBInt(reader, i++);
                    beJournalData.ShoId = TableGateway.FromDBInt(reader, i++);
                    beJournalData.TaxKmkId = TableGateway.FromDBInt(reader, i++);
                    beJournalData.MatchKmkId = TableGateway.FromDBInt(reader, i++);
                    beJournalData.MatchHojoId = TableGateway.FromDBInt(reader, i++);
                    beJournalData.MatchShoId = TableGateway.FromDBInt(reader, i++);
                    beJournalData.MatchTaxKmkId = TableGateway.FromDBInt(reader, i++);

                    beJournalDataList.Add(beJournalData);
                }
            }

            return beJournalDataList;
        }
        #endregion

        #region 資金運用仕訳自動作成で必要なデータ(仕訳資金)を取得する
        /// <summary>
        /// 資金運用仕訳自動作成で必要なデータ(仕訳資金)を取得する
        /// </summary>
        /// <returns>条件に一致した仕訳データコレクションが返ります</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEJournalShikin> SelectJournalShikinForUpdateShikinJournal(List<int> headerIdList)
        {
            List<BEJournalShikin> beJournalShikinList = new List<BEJournalShikin>();

            var shikinGateway = new JournalShikinGateway();
            var queryString = new StringBuilder();

            var shikinWhereQuery = new WhereQueryBuilder(queryString);

            #region SQLの作成
            // Uses the shikin gateway's own select phrase with the same placement of both lock
            // hints, and no ORDER BY, so row order is left to the database.
            queryString.Append(shikinGateway.SelectPhrase);
            queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

            // Only a HeaderId filter is applied, with all given ids in one collection condition.
            shikinWhereQuery.AppendCollection("HeaderId", headerIdList);

            queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            #endregion

            using (IDataReader reader = shikinGateway.ExecuteReader(queryString, shikinWhereQuery.Parameters))
            {
                while (reader.Read() == true)
                {
                    beJournalShikinList.Add(CreateShikinFromReader(reader));
                }
            }

            return beJournalShikinList;
        }
        #endregion

        #region 仕訳資金のWhere句作成
        /// <summary>
        /// Adds WHERE conditions for Id and HeaderId only; a null condition leaves the query
        /// unfiltered.
        /// </summary>
        protected static void AppendWherePhraseShikin(WhereQueryBuilder whereQuery, global::TORMETO.Acc.BusinessEntity.BEJournalShikinCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }

            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.HeaderIdOperator, "HeaderId", beCondition.HeaderId, beCondition.HeaderIdCollection);
        }
        #endregion
    }
}
