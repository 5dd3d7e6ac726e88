/*
 * Reads and writes report-specific aggregation account rows through ReportKmkInformationGateway
 * and mapping each row to a BEReportKmkInformation with CreateFromReader. Selects either read
 * every row or run one filtered query per entry in the condition's entry list, each entry's filter
 * being built by AppendWherePhrase, and then merge the results. Insert, Update and Delete stamp or
 * key the row and pass its fields to the gateway, converting the enum and bool to shorts. The
 * code-length methods rewrite the code columns of the whole table with SQL RIGHT/LEFT padding and
 * write a sync-log entry for the local cache whenever any row changed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using System.Linq;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 帳票別集計科目情報管理用DAクラス
    /// </summary>
    [ExceptionContext(DAReportKmkInformation.Info, DAReportKmkInformation.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DAReportKmkInformation : ContextBoundObject
    {
        /// <summary>対象テーブルの説明を表す文字列です。ログメッセージで使用されます。</summary>
        internal const string Info = "帳票別集計科目情報";

        /// <summary>各メソッドの例外処理で用いるエラーコード先頭文字列です。</summary>
        internal const string ErrCode = "DARKI";

        /// <summary>常設コンストラクタです。</summary>
        public DAReportKmkInformation()
        {
        }

        /// <summary>
        /// リーダーからBusinessEntityのインスタンスを生成する関数です。
        /// </summary>
        /// <param name="reader">リーダー</param>
        /// <returns>帳票別集計科目情報BEのインスタンス</returns>
        protected static BEReportKmkInformation CreateFromReader(IDataReader reader)
        {
            // Columns are read by ordinal, so the order of these reads must match the column order
            // of the gateway's select phrase; adding or reordering a column there means changing
            // this sequence too.
            var item = new BEReportKmkInformation();

            int fieldIndex = 0;

            // fieldIndex++ yields the current ordinal and then advances it, so each read consumes
            // exactly one column in turn.
            item.Id = reader.GetInt32(fieldIndex++);
            item.ProgramId = TableGateway.FromDBString(reader, fieldIndex++);
            item.ReportKind = reader.GetInt32(fieldIndex++);
            // The stored small integer is cast straight to the ReportItem enum; a value with no
            // matching member still casts without error.
            item.ReportItem = (ReportItem)reader.GetInt16(fieldIndex++);

            item.KmkAttributeLinkNumber = reader.GetInt32(fieldIndex++);
            item.KmkCode = TableGateway.FromDBString(reader, fieldIndex++);
            item.HojoCode = TableGateway.FromDBString(reader, fieldIndex++);
            item.CyuCode = TableGateway.FromDBString(reader, fieldIndex++);
            item.ShoCode = TableGateway.FromDBString(reader, fieldIndex++);

            // Any non-zero stored value maps to true, while Insert and Update only ever write 1 or
            // 0.
            item.ShikinFundMode = (reader.GetInt16(fieldIndex++) == 0 ? false : true);   // 0:残高科目 1:資金管理科目

            // UpdateTime is the last column read; it is the timestamp that Insert, Update and the
            // code-length methods set to the current time.
            item.UpdateTime = TableGateway.FromDBDateTime(reader, fieldIndex++);

            return item;
        }


        #region 帳票別集計科目情報の取得

        /// <summary>
        /// 帳票別集計科目情報のリストを取得する仮想関数です。
        /// </summary>
        /// <param name="beCondition">検索条件格納Entity</param>
        /// <param name="withUpdlock">同時更新チェック時にその範囲をロックするかを指定するフラグ(DBそれぞれの排他命令は各Gatewayで指定してください)。</param>
        /// <returns>帳票別集計科目情報BE(BEReportKmkInformation型)のリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEReportKmkInformation> Select(BEReportKmkInformationCondition beCondition, bool withUpdlock)
        {
            // Rows are appended in the order the reader returns them and no de-duplication is
            // applied here.
            List<BEReportKmkInformation> beList = new List<BEReportKmkInformation>();

            ReportKmkInformationGateway gw = new ReportKmkInformationGateway();
            StringBuilder queryBuilder = new StringBuilder();
            // The where builder wraps the same StringBuilder, and its Parameters collection is
            // what is passed to ExecuteReader; nothing is added to it in this method.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryBuilder);

            // select
            queryBuilder.Append(gw.SelectPhrase);

            // UPDLOCK,追加時リトライ
            if (withUpdlock)
            {
                // When withUpdlock is set, the lock hint that the factory returns for SQL Server
                // is appended after the select phrase, separated by a space.
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // UPDLOCK,追加時リトライ
            if (withUpdlock)
            {
                // The hint returned for PostgreSQL is appended in the same way, after the SQL
                // Server hint.
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // select
            using (IDataReader reader = gw.ExecuteReader(queryBuilder, whereQuery.Parameters))
            {
                // The using block disposes the reader even if CreateFromReader throws partway
                // through the rows.
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }
            }

            // An empty table gives an empty list, not null.
            return beList;
        }


        /// <summary>
        /// 帳票別集計科目情報の読み込み件数を取得する仮想関数です。
        /// </summary>
        /// <param name="beCondition">検索条件格納Entity</param>
        /// <returns>帳票別集計科目情報の件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int SelectCount(BEReportKmkInformationCondition beCondition)
        {
            // When entries are present the count comes from the filtered Select, so it is the
            // number of rows left after that method's Distinct, not a SQL COUNT.
            if (beCondition != null && beCondition.ReportKmkInformationEntryList != null && beCondition.ReportKmkInformationEntryList.Count > 0)
                return this.Select(beCondition).Count;

            // Without entries, the count phrase is executed with an empty parameter set, so it
            // counts the table without any filter from beCondition.
            ReportKmkInformationGateway ReportKmkInformationGw = new ReportKmkInformationGateway();
            StringBuilder queryBuilder = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryBuilder);

            // select
            queryBuilder.Append(ReportKmkInformationGw.SelectCountPhrase);

            // select
            object count = ReportKmkInformationGw.ExecuteScalar(queryBuilder, whereQuery.Parameters);
            // The scalar is unboxed with a direct cast, so it must come back as a boxed Int32; any
            // other type throws InvalidCastException.
            return (int)count;
        }


        /// <summary>
        /// 帳票別集計科目情報の新規登録を行う仮想関数です。
        /// </summary>
        /// <param name="beInsert">新規登録したい帳票別集計科目情報のBE</param>
        /// <returns>新規登録されたBE</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEReportKmkInformation Insert(BEReportKmkInformation beInsert)
        {
            ReportKmkInformationGateway gw = new ReportKmkInformationGateway();
            // UpdateTime is overwritten on the caller's instance before the write, so the returned
            // object carries the stamp that was stored.
            beInsert.UpdateTime = DateTime.Now;

            // Id is passed in from the entity, not generated here, so the caller must supply it;
            // the code strings go through ToDBString and the bool becomes 1 or 0.
            gw.Insert(beInsert.Id
                      , beInsert.ProgramId
                      , beInsert.ReportKind
                      , (short)beInsert.ReportItem
                      , beInsert.KmkAttributeLinkNumber
                      , TableGateway.ToDBString(beInsert.KmkCode)
                      , TableGateway.ToDBString(beInsert.HojoCode)
                      , TableGateway.ToDBString(beInsert.CyuCode)
                      , TableGateway.ToDBString(beInsert.ShoCode)
                      , (short)(beInsert.ShikinFundMode ? 1 : 0)               // 0:残高科目 1:資金管理科目
                      , TableGateway.ToDBDateTime(beInsert.UpdateTime));


            // The same instance that was passed in is returned, with only UpdateTime changed.
            return beInsert;
        }

        /// <summary>
        /// 帳票別集計科目情報の削除を行う仮想関数です。
        /// </summary>
        /// <param name="beDelete">削除したい帳票別集計科目情報のBE</param>
        /// <returns>削除した数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int Delete(BEReportKmkInformation beDelete)
        {
            ReportKmkInformationGateway gw = new ReportKmkInformationGateway();

            // Only Id is used as the key; every other field of beDelete is ignored.
            return gw.Delete(beDelete.Id);
        }

        /// <summary>
        /// 帳票別集計科目情報の削除を行う仮想関数です。
        /// </summary>
        /// <param name="id">削除したい帳票別集計科目情報のID</param>
        /// <returns>削除した数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            // Same delete as the entity overload, for callers that only hold the key.
            return new ReportKmkInformationGateway().Delete(id);
        }

        /// <summary>
        /// 帳票別集計科目情報の更新を行う仮想関数です。
        /// </summary>
        /// <param name="beUpdate">更新したい帳票別集計科目情報のBE</param>
        /// <param name="updatedCount">更新された件数</param>
        /// <returns>更新したBE</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEReportKmkInformation Update(BEReportKmkInformation beUpdate
            , out int updatedCount)
        {
            // The gateway is created per call, like in every other method here, so no state is
            // kept between calls on this class.
            ReportKmkInformationGateway gw = new ReportKmkInformationGateway();
            // The new timestamp is set on the caller's object first, so it is both written and
            // visible in the returned instance whatever count comes back.
            beUpdate.UpdateTime = DateTime.Now;

            // updatedCount is whatever the gateway's Update returns for this Id; callers can check
            // it to see whether a row was actually written.
            updatedCount = gw.Update(
                beUpdate.Id
                        , beUpdate.ProgramId
                        , beUpdate.ReportKind
                        , (short)beUpdate.ReportItem
                        , beUpdate.KmkAttributeLinkNumber
                        , TableGateway.ToDBString(beUpdate.KmkCode)
                        , TableGateway.ToDBString(beUpdate.HojoCode)
                        , TableGateway.ToDBString(beUpdate.CyuCode)
                        , TableGateway.ToDBString(beUpdate.ShoCode)
                        , (short)(beUpdate.ShikinFundMode ? 1 : 0)               // 0:残高科目 1:資金管理科目
                        , TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            // The same instance that was passed in is returned, carrying the new UpdateTime.
            return beUpdate;
        }

        /// <summary>
        /// DBキャッシュ同期用関数。
        /// ローカルキャッシュをアプリケーションへ同期する際に使用。
        /// </summary>
        /// <param name="subTableNames">抽出するサブ情報テーブル名群</param>
        /// <returns>ApplicationCache同期数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)] //排他実行
        [TransactionSupportAttribute(TransactionMode.NotSupported)] //DBトランザクション管理：ローカルキャッシュ参照のため不要
        public virtual int SyncCache(params string[] subTableNames)
        {
            LocalDatabase localDB = new LocalDatabase();

            ReportKmkInformationGateway reportKmkInformationGw = new ReportKmkInformationGateway();

            // Synchronizes this gateway's table, plus any sub-table names passed in, from the
            // database into the local cache and returns the count reported by the local database.
            return localDB.Synchronize(DataSyncType.Normal, reportKmkInformationGw.TableName, subTableNames);
        }

        #endregion


        #region 検索条件設定用

        /// <summary>
        /// 抽出条件に応じて、抽出部分のSQL文を構築する関数。
        /// </summary>
        /// <param name="whereQuery">SQLwhere句構築用BaseDB</param>
        /// <param name="beReportKmkInformationEntry">帳票別集計科目情報Entry抽出用の情報を含むBE</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEReportKmkInformationEntry beReportKmkInformationEntry)
        {
            // 抽出条件クラスが取得できない場合は処理を終了
            if (beReportKmkInformationEntry == null)
            {
                // A null entry adds no condition at all, so the query it belongs to reads the
                // whole table.
                return;
            }

            #region 抽出SQL文の作成

            // ProgramId is always passed to the helper, whatever its value.
            WhereQueryBuilderHelper.AppendString(whereQuery, WhereQueryOperator.And, "ProgramId", beReportKmkInformationEntry.ProgramId);

            // A ReportKind of 0 means no filter on that column, so kind 0 itself can never be
            // searched for.
            if (beReportKmkInformationEntry.ReportKind != 0)
            {
                WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.And, "ReportKind", beReportKmkInformationEntry.ReportKind);
            }

            // Likewise, the enum member with value 0 is treated as no filter; other members are
            // compared as their int value.
            if (beReportKmkInformationEntry.ReportItem != 0)
            {
                WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.And, "ReportItem", (int)beReportKmkInformationEntry.ReportItem);
            }

            #endregion
        }

        #endregion

        #region 帳票別集計科目情報取得用

        /// <summary>
        /// 帳票別集計科目情報抽出処理。
        /// </summary>
        /// <param name="beCondition">検索条件格納Entity</param>
        /// <returns>帳票別集計科目情報</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)] //参照
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEReportKmkInformation> Select(BEReportKmkInformationCondition beCondition)
        {
            // A null condition or an empty entry list falls back to the unfiltered select, without
            // a lock.
            if (beCondition == null || beCondition.ReportKmkInformationEntryList == null || beCondition.ReportKmkInformationEntryList.Count == 0)
                return this.Select((BEReportKmkInformationCondition)null, false);

            // Results of every entry's query go into one list before de-duplication.
            List<BEReportKmkInformation> beList = new List<BEReportKmkInformation>();

            ReportKmkInformationGateway ReportKmkInformationGw = new ReportKmkInformationGateway();

            // One query per entry, ORed in effect: rows matching any entry are collected, and a
            // row matching two entries is read twice.
            foreach (var beInfo in beCondition.ReportKmkInformationEntryList)
            {
                // The builder is created fresh per entry so that each entry's where clause and
                // parameters start empty.
                StringBuilder queryBuilder = new StringBuilder(ReportKmkInformationGw.SelectPhrase);
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryBuilder);

                // where
                AppendWherePhrase(whereQuery, beInfo);

                // select
                using (IDataReader reader = ReportKmkInformationGw.ExecuteReader(queryBuilder, whereQuery.Parameters))
                {
                    while (reader.Read())
                    {
                        beList.Add(CreateFromReader(reader));
                    }
                }
            }
            // Distinct uses BEReportKmkInformation's default equality comparer, so a row read
            // twice by two entries is dropped only if that comparer treats the two separately
            // built instances as equal.
            return beList.Distinct().ToList();
        }



        #endregion

        #region コード体系変更用

        /// <summary>
        /// 消費税コード、科目コード...の体系変更用関数。
        /// </summary>
        /// <param name="changeCodeMasterType">コード変更マスタ種別</param>
        /// <param name="codeLength">コード桁数</param>
        /// <returns>更新件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Required)] //DBトランザクションサポートあり
        public virtual int AdjustCodeLength(ChangeCodeMasterType changeCodeMasterType, int codeLength)
        {
            // Returned unchanged as 0 when the master type is not handled below.
            int updateCount = 0;
            string targetCodeName = string.Empty;
            int length = 0;
            // Each handled master type picks the code column to rewrite; length only sets the
            // declared size of the @Zero parameter.
            switch (changeCodeMasterType)
            {
                case ChangeCodeMasterType.Kmk:
                    targetCodeName = "KmkCode";
                    length = 10;
                    break;
                case ChangeCodeMasterType.Hojo:
                    targetCodeName = "HojoCode";
                    length = 10;
                    break;

                case ChangeCodeMasterType.Cyu:
                    targetCodeName = "CyuCode";
                    length = 10;
                    break;

                case ChangeCodeMasterType.Sho:
                    targetCodeName = "ShoCode";
                    length = 10;
                    break;

                default:
                    // Any other master type returns 0 without touching the database or the cache
                    // log.
                    return 0;
            }

            StringBuilder queryBuilder = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryBuilder);

            // Left-pads the trimmed code with zeros and keeps the rightmost codeLength characters,
            // e.g. codeLength 5 with code "123" gives RIGHT("00000123", 5) = "00123", and code
            // "123456" gives "23456".
            var rightPhrase = string.Format("RIGHT(@Zero + RTRIM({0}), @CodeLength)", targetCodeName);

            // The statement has no key filter beyond the numeric-pattern WHERE below, so it
            // rewrites the chosen column in every qualifying row of the table.
            queryBuilder.AppendFormat("UPDATE {0} SET ", "ReportKmkInformation");
            queryBuilder.Append(targetCodeName + " = ");
            queryBuilder.Append(rightPhrase);
            queryBuilder.Append(", ");
            queryBuilder.Append("UpdateTime = @UpdateTime");

            // "{0:D" + codeLength + "}" formats 0 as codeLength digits, e.g. codeLength 5 gives
            // "00000".
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, length, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
            // One timestamp is computed here and shared by every updated row.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            //数字以外が入力された場合処理を行わない
            string bindParam = "%[^0-9\n]%";

            queryBuilder.Append(" WHERE ");
            // The bracket pattern matches any trimmed code containing a character other than a
            // digit or a newline, so NOT LIKE keeps only all-digit codes; a NULL code makes the
            // comparison unknown and is skipped.
            queryBuilder.AppendFormat("(RTRIM({0}) NOT LIKE @NotNumberCodePattern) ", targetCodeName);

            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, bindParam.Length, bindParam));

            // Excute
            updateCount = new Database().ExecuteCommand(queryBuilder.ToString(), whereQuery.GetParameterArray());

            // ローカルキャッシュ
            if (0 < updateCount)
            {
                LocalDatabase localDB = new LocalDatabase();
                // The sync log uses the condition "Id > 0", marking the rows for cache refresh as
                // a whole rather than only the changed ones; it is skipped when nothing changed.
                localDB.WriteSyncLog("ReportKmkInformation", SyncCommandType.Update, string.Format("Id > 0"));
            }

            return updateCount;
        }

        /// <summary>
        /// 消費税コード、科目コード...の体系変更用関数。
        /// </summary>
        /// <param name="codeLength">コード桁数</param>
        /// <param name="underDigits">入力により決定した表示コードの桁数(未満の場合、右0詰処理。以上の場合0で固定)</param>
        /// <param name="fillZero">桁数未満だった場合、左に0を詰めるかどうか(FALSEの場合、左桁を空白埋め)</param>
        /// <returns>更新件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Required)] //DBトランザクションサポートあり
        public virtual int AdjustCodeLengthFillZero(int codeLength,
            int underDigits,
            bool fillZero
            )
        {
            StringBuilder queryBuilder = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryBuilder);

            string rightPhrase = string.Empty;

            // With underDigits 0 or below the code is only left-padded, and @UnderDigits is never
            // added because the expression does not use it.
            if (underDigits <= 0)
            {
                rightPhrase = "RIGHT(@Zero + RTRIM(KmkCode), @CodeLength)";
            }
            else
            {
                // The trimmed code is first right-padded with zeros to underDigits and then
                // left-padded to codeLength, e.g. codeLength 6, underDigits 4, code "12":
                // LEFT("12000000", 4) = "1200", then RIGHT("0000001200", 6) = "001200".
                rightPhrase = "RIGHT(@Zero + LEFT(RTRIM(KmkCode) + @RightZero, @UnderDigits), @CodeLength)";
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UnderDigits", DbType.Int32, underDigits));
            }

            queryBuilder.AppendFormat("UPDATE {0} SET ", "ReportKmkInformation");
            queryBuilder.Append("KmkCode = ");
            queryBuilder.Append(rightPhrase);
            queryBuilder.Append(", ");
            queryBuilder.Append("UpdateTime = @UpdateTime");

            // When fillZero is false, @Zero is empty, so the RIGHT step adds nothing and shorter
            // codes stay short, e.g. "1200" stays "1200" for codeLength 6.
            if (fillZero)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
            }
            else
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Empty));
            }

            // @RightZero is always codeLength zeros and is added even when the chosen expression
            // does not reference it.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@RightZero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            //数字以外が入力された場合処理を行わない
            string bindParam = "%[^0-9\n]%";

            queryBuilder.Append(" WHERE ");
            // Only KmkCode is checked here; the same all-digit filter as in AdjustCodeLength
            // applies.
            queryBuilder.Append("RTRIM(KmkCode) NOT LIKE @NotNumberCodePattern");

            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, bindParam.Length, bindParam));

            // Excute
            var updateCount = new Database().ExecuteCommand(queryBuilder.ToString(), whereQuery.GetParameterArray());

            // ローカルキャッシュ
            if (0 < updateCount)
            {
                LocalDatabase localDB = new LocalDatabase();
                // The cache sync log entry covers all rows via "Id > 0" and is written only if at
                // least one row changed.
                localDB.WriteSyncLog("ReportKmkInformation", SyncCommandType.Update, "Id > 0");
            }

            return updateCount;
        }
        #endregion


        #region 借方科目コード変更用

        /// <summary>
        /// 借方科目コード用sql文
        /// </summary>
        /// <param name="codeLength">コード桁数</param>
        /// <param name="underDigits">入力により決定した表示コードの桁数(未満の場合、右0詰処理。以上の場合0で固定)</param>
        /// <param name="fillZero">桁数未満だった場合、左に0を詰めるかどうか(FALSEの場合、左桁を空白埋め)</param>
        /// <returns>更新件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Required)] //DBトランザクションサポートあり
        public virtual int AdjustKmkCodeLengthForUpdateDataArea(
            int codeLength,
            int underDigits,
            bool fillZero
            )
        {
            //各種文字列の初期化
            string lc_Zero = string.Empty;
            // Both padding strings default to empty, so with fillZero false and underDigits 3 or
            // less the code only passes through LEFT and RIGHT cuts.
            string lc_RightZero = string.Empty;

            //StringBuilderとWhereQueryBuilderを定義し、StringBuilderにWhereQueryBuilderをセットしてQueryを生成
            StringBuilder queryBuilder = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryBuilder);

            //引数がfillZero = Trueだと桁数分だけlc_Zeroに0をセット
            if (fillZero == true)
            {
                // Zeros matching codeLength, e.g. codeLength 5 gives "00000".
                lc_Zero = string.Format("{0:D" + codeLength.ToString() + "}", 0);
            }

            //引数がunderDigits > 3だとlc_RightZeroに0をセット
            //underDigits = 最小コード桁数
            if (underDigits > 3)
            {
                // At most a single zero is appended on the right, so LEFT(...) extends a code by
                // one digit at most, e.g. underDigits 4, code "123" becomes "1230".
                lc_RightZero = "0";
            }

            //SQL文の作成
            queryBuilder.AppendFormat("UPDATE {0} SET ", "ReportKmkInformation");
            // Worked case codeLength 5, underDigits 4, fillZero true, code "123": LEFT("1230", 4)
            // = "1230", RIGHT("000001230", 5) = "01230"; with underDigits 3 the same code gives
            // "00123".
            queryBuilder.Append("KmkCode = RIGHT(@Zero + LEFT(RTRIM(KmkCode) + @RightZero, @UnderDigits), @CodeLength)");
            queryBuilder.Append(", ");
            queryBuilder.Append("UpdateTime = @UpdateTime");

            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, lc_Zero));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@RightZero", DbType.String, 10, lc_RightZero));
            // Unlike AdjustCodeLengthFillZero, @UnderDigits is always bound here and always used
            // by the expression, whatever its value.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UnderDigits", DbType.Int32, underDigits));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
            // One timestamp is shared by every row this statement updates.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            //数字以外が入力された場合処理を行わない
            string bindParam = "%[^0-9\n]%";

            // Rows must both be all-digit after trimming and shorter than codeLength to be
            // rewritten.
            queryBuilder.Append(" WHERE ");
            queryBuilder.Append("RTRIM(KmkCode) NOT LIKE @NotNumberCodePattern");
            queryBuilder.Append(" AND ");
            //科目コードの桁数が元々長かったものの場合は更新しない。
            queryBuilder.Append("LEN(KmkCode) < @CodeLength");

            // The pattern length is used as the declared parameter size, so the full pattern is
            // bound.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                                                    "@NotNumberCodePattern"
                                                    , DbType.String
                                                    , bindParam.Length
                                                    , bindParam));

            // Excute
            var updateCount = new Database().ExecuteCommand(queryBuilder.ToString(), whereQuery.GetParameterArray());

            // ローカルキャッシュ
            if (0 < updateCount)
            {
                // Written only when rows changed, and covers every row via "Id > 0" so the local
                // cache reloads the table.
                LocalDatabase localDB = new LocalDatabase();
                localDB.WriteSyncLog("ReportKmkInformation", SyncCommandType.Update, "Id > 0");
            }

            // Returns the row count from ExecuteCommand; it is 0 when every code was already
            // codeLength long or longer, or contained non-digits.
            return updateCount;
        }
        #endregion
    }
}
