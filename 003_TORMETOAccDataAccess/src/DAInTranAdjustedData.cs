/*
 * Reads, counts, inserts, updates and deletes rows of the InTranAdjustedData table, turning each
 * row into a BEInTranAdjustedDataCore and back. Each query is built as text in a StringBuilder,
 * while WhereQueryBuilder instances add conditions to that same buffer and collect the matching
 * parameters. The query then runs through InTranAdjustedDataGateway or a fresh Database instance.
 * The overloads of AppendWherePhrase and AppendWhereQueryReflectMoney turn the different condition
 * objects into WHERE text, and the Select, BatchDelete and reflect-money methods share them. The
 * report method pivots monthly debit-minus-credit amounts into one Money column per active month
 * and fills BEInTranAdjustedDataReport objects keyed by KmkId, HojoId and ShoId. Insert and update
 * set Id and UpdateTime on the BEs they are given and return the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 内部取引消去調整データDAクラス
    /// </summary>
    [ExceptionContextAttribute("内部取引消去調整データ", "DAITA", ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContextAttribute(SessionMode.FullAuto)]
    internal class DAInTranAdjustedData : ContextBoundObject
    {
        /// <summary>
        /// DA名
        /// </summary>
        internal const string Info = "内部取引消去調整データ";

        /// <summary>
        /// エラーメッセージ表示識別
        /// </summary>
        internal const string ErrCode = "DAITA";

        /// <summary>
        /// 一括登録の最大レコード数
        /// </summary>
        private const int BatchInsertMaxCount = 130;

        /// <summary>
        /// @RD/CR区分 パラメータ名
        /// </summary>
        private const string DrCrModeParamString = "@DrCrMode";

        /// <summary>
        /// @反映性 パラメータ名
        /// </summary>
        private const string ReflectorParamString = "@Reflector";

        /// <summary>
        /// 月別金額カラム名
        /// </summary>
        private const string MoneyColumnNameBase = "Money{0}";

        /// <summary>
        /// 月@パラメータ名
        /// </summary>
        private const string MonthParamNameBase = "@Month{0}";

        /// <summary>
        /// インスタンスを初期化する
        /// </summary>
        public DAInTranAdjustedData()
        {
        }

        #region Select

        /// <summary>
        /// データリーダから内部取引消去調整データBEクラスを生成する
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <returns>内部取引消去調整データBEクラス</returns>
        /// <remarks>Selectで使用する</remarks>
        protected static BEInTranAdjustedDataCore CreateFromReader(IDataReader reader)
        {
            // Reads columns strictly by position. The gateway's SelectPhrase must therefore list
            // Id, Kind, Type, InZanYear, Month, JournalClass, MonthClass, MgrId, BuId, KmkId,
            // HojoId, ShoId, DrMoney, CrMoney and UpdateTime in this order. Adding or reordering a
            // column there shifts every later read by one.
            BEInTranAdjustedDataCore be = new BEInTranAdjustedDataCore();
            int index = 0;

            be.Id = reader.GetInt32(index++);
            // Kind, Type, InZanYear and JournalClass are stored as 16-bit integers and cast to
            // their enums. Reading them with GetInt32 instead would fail for a smallint column.
            be.Kind = (InTranKind)reader.GetInt16(index++);
            be.Type = (InTranType)reader.GetInt16(index++);
            be.InZanYear = (InZanYear)reader.GetInt16(index++);
            // Month is stored as an integer. Elsewhere in this class it is compared with values
            // built as Year * 10000 + Month * 100, and the report query treats Month 0 as the
            // carried-forward amount.
            be.Month = (IntDate)reader.GetInt32(index++);
            be.JournalClass = (JournalClass)reader.GetInt16(index++);
            be.MonthClass = reader.GetInt32(index++);
            // MgrId and BuId are written through ToDBInt (0 becomes NULL), so they are read back through FromDBInt.
            be.MgrId = TableGateway.FromDBInt(reader, index++);
            be.BuId = TableGateway.FromDBInt(reader, index++);
            // KmkId is always written as a plain value by BatchInsert and BatchUpdate, so it is
            // read without FromDBInt.
            be.KmkId = reader.GetInt32(index++);
            // HojoId and ShoId are written through ToDBInt in both BatchInsert and BatchUpdate, so
            // they are read back through FromDBInt like MgrId and BuId.
            be.HojoId = TableGateway.FromDBInt(reader, index++);
            be.ShoId= TableGateway.FromDBInt(reader, index++);
            // Debit and credit are kept as separate columns. The report query combines them as
            // DrMoney - CrMoney, and the reflect queries sum each one separately.
            be.DrMoney = reader.GetDecimal(index++);
            be.CrMoney = reader.GetDecimal(index++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return be;
        }


        /// <summary>
        /// WHERE句の追加
        /// </summary>
        /// <param name="whereQuery">WHERE句生成インスタンス</param>
        /// <param name="beCondition">内部取引消去調整データ抽出条件BE</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInTranAdjustedDataCondition beCondition)
        {
            // A null condition adds no conditions. The DELETE or SELECT text built by the caller
            // then applies to every row of the table.
            if (beCondition == null)
            {
                return;
            }

            // Each filter is passed to WhereQueryBuilderHelper as its operator, its single value
            // and its collection. This overload has no filter on Id, Month, MonthClass, the money
            // columns or UpdateTime.
            WhereQueryBuilderHelper.Append(
                whereQuery, beCondition.KindOperator, DAInTranAdjustedDataColumn.Kind,
                beCondition.Kind, beCondition.KindCollection);
            WhereQueryBuilderHelper.Append(
                whereQuery, beCondition.TypeOperator, DAInTranAdjustedDataColumn.Type,
                beCondition.Type, beCondition.TypeCollection);
            WhereQueryBuilderHelper.Append(
                whereQuery, beCondition.InZanYearOperator, DAInTranAdjustedDataColumn.InZanYear,
                beCondition.InZanYear, beCondition.InZanYearCollection);
            WhereQueryBuilderHelper.Append(
                whereQuery, beCondition.JournalClassOperator, DAInTranAdjustedDataColumn.JournalClass,
                beCondition.JournalClass, beCondition.JournalClassCollection);
            WhereQueryBuilderHelper.Append(
                whereQuery, beCondition.MgrIdOperator, DAInTranAdjustedDataColumn.MgrId,
                beCondition.MgrId, beCondition.MgrIdCollection);
            WhereQueryBuilderHelper.Append(
                whereQuery, beCondition.BuIdOperator, DAInTranAdjustedDataColumn.BuId,
                beCondition.BuId, beCondition.BuIdCollection);
            WhereQueryBuilderHelper.Append(
                whereQuery, beCondition.KmkIdOperator, DAInTranAdjustedDataColumn.KmkId,
                beCondition.KmkId, beCondition.KmkIdCollection);
            // HojoId and ShoId pass an extra 0 to the helper. That is the value these IDs take in
            // a BE when the column is NULL.
            WhereQueryBuilderHelper.Append(
                whereQuery, beCondition.HojoIdOperator, DAInTranAdjustedDataColumn.HojoId,
                beCondition.HojoId, beCondition.HojoIdCollection, 0);
            WhereQueryBuilderHelper.Append(
                whereQuery, beCondition.ShoIdOperator, DAInTranAdjustedDataColumn.ShoId,
                beCondition.ShoId, beCondition.ShoIdCollection, 0);
        }


        /// <summary>
        /// WHERE句の追加
        /// </summary>
        /// <param name="whereQuery">WHERE句生成インスタンス</param>
        /// <param name="beCondition">内取内部取引調整データ帳票出力条件BE</param>
        /// <remarks>帳票データ取得用</remarks>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInTranAdjustedDataReportCondition beCondition)
        {
            // A null report condition adds nothing; the overload below also returns early on null
            // before calling this one.
            if (beCondition == null)
            {
                return;
            }

            // Only one of MgrId or BuId is filtered, chosen by MgrBuCondition.Type. A type that is
            // neither Mgr nor Bu filters on neither column.
            if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.MgrId, beCondition.MgrBuCondition.Id);
            }
            else if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.BuId, beCondition.MgrBuCondition.Id);
            }

            // Kind, Type, InZanYear and JournalClass are always appended for a report condition,
            // with no operator or collection support as in the other overload.
            whereQuery.Append(DAInTranAdjustedDataColumn.Kind, beCondition.Kind);
            whereQuery.Append(DAInTranAdjustedDataColumn.Type, beCondition.Type);
            whereQuery.Append(DAInTranAdjustedDataColumn.InZanYear, beCondition.InZanYear);
            whereQuery.Append(DAInTranAdjustedDataColumn.JournalClass, beCondition.JournalClass);
        }


        /// <summary>
        /// WHERE句の追加
        /// </summary>
        /// <param name="whereQuery">WHERE句生成インスタンス</param>
        /// <param name="beCondition">内取内部取引調整データ帳票出力条件BE</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID</param>
        /// <param name="shoId">s込ID</param>
        /// <param name="isNull">NULLを含む条件かどうか</param>
        /// <remarks>帳票データ取得用</remarks>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInTranAdjustedDataReportCondition beCondition, int kmkId, int hojoId, int shoId, bool isNull)
        {
            if (beCondition == null)
            {
                return;
            }

            // The Mgr or Bu condition and the Kind, Type, InZanYear and JournalClass conditions go
            // in first. The Kmk, Hojo and Sho conditions from the arguments follow.
            AppendWherePhrase(whereQuery, beCondition);

            // A zero kmkId means no specific Kmk. isNull then decides between requiring a null
            // KmkId and leaving KmkId open.
            if (kmkId != 0)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.KmkId, kmkId);
            }
            else
            {
                if (isNull)
                {
                    whereQuery.AppendNull(DAInTranAdjustedDataColumn.KmkId, true);
                }
            }

            // Cases traced. hojoId 0 with IsOmitHojo gives a HojoId null condition and leaves
            // ShoId open. hojoId 5 with shoId 8 gives HojoId 5 and ShoId 8. hojoId 5 with shoId 0
            // gives HojoId 5 and a ShoId null condition. hojoId 0 without IsOmitHojo goes to the
            // final branch.
            if (hojoId == 0 && beCondition.IsOmitHojo)
            {
                whereQuery.AppendNull(DAInTranAdjustedDataColumn.HojoId, true);
            }
            else if (hojoId != 0)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.HojoId, hojoId);
                // Under a given Hojo, a zero shoId selects rows without a Sho rather than rows
                // with any Sho.
                if (shoId != 0)
                {
                    whereQuery.Append(DAInTranAdjustedDataColumn.ShoId, shoId);
                }
                else
                {
                    whereQuery.AppendNull(DAInTranAdjustedDataColumn.ShoId, true);
                }
            }
            else
            {
                // With isNull, HojoId must be null. ShoId is forced null only when shoId is 0; a
                // nonzero shoId here adds no ShoId condition, and without isNull nothing is added
                // at all.
                if (isNull)
                {
                    whereQuery.AppendNull(DAInTranAdjustedDataColumn.HojoId, true);
                    if (shoId == 0)
                    {
                        whereQuery.AppendNull(DAInTranAdjustedDataColumn.ShoId, true);
                    }
                }
            }
        }


        /// <summary>
        /// データリーダから内部取引消去調整データBEのリストを生成する（共通）
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データBE条件</param>
        /// <returns>内部取引消去調整データのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEInTranAdjustedDataCore> Select(BEInTranAdjustedDataCondition beCondition, bool withUpdlock)
        {
            // 戻り値
            List<BEInTranAdjustedDataCore> beList = new List<BEInTranAdjustedDataCore>();

            // Builds SELECT, optional WHERE and optional lock hints around the gateway's
            // SelectPhrase, then maps every row through CreateFromReader.
            InTranAdjustedDataGateway inTranAdjustedDataGateway = new InTranAdjustedDataGateway();

            // WHERE句
            StringBuilder queryString = new StringBuilder();
            // The WhereQueryBuilder writes into the same StringBuilder as the select phrase. The
            // select phrase and the SQL Server hint must be appended before any condition, or the
            // text comes out in the wrong order.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // SELECT句
            queryString.Append(inTranAdjustedDataGateway.SelectPhrase);
            // The SQL Server table hint is placed right after the select phrase, before WHERE. The
            // PostgreSQL hint is appended at the very end of the statement. Both are requested
            // when withUpdlock is set, and DatabaseFactory supplies their text.
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE句構築と取得
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // All rows are read into the list before returning. The using block disposes the
            // reader even when CreateFromReader throws partway through.
            using (IDataReader reader = inTranAdjustedDataGateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }


        /// <summary>
        /// データリーダから内部取引消去調整データBEのリストを生成する
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データBE条件</param>
        /// <returns>内部取引消去調整データのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEInTranAdjustedDataCore> Select(BEInTranAdjustedDataCondition beCondition)
        {
            // Reads without any lock hint; the overload above does the work.
            return this.Select(beCondition, false);
        }


        /// <summary>
        /// 内部取引消去調整の帳票データを取得する
        /// </summary>
        /// <param name="beCondition">取得条件</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID</param>
        /// <param name="shoId">sub科目ID</param>
        /// <param name="isNull">条件をNULLにためのフラグ</param>
        /// <param name="withUpdlock">排他ロックフラグ</param>
        /// <returns>内部取引消去調整データBEのリスト</returns>
        [MethodExceptionAttribute()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEInTranAdjustedDataCore> Select(BEInTranAdjustedDataReportCondition beCondition, int kmkId, int hojoId, int shoId, bool isNull, bool withUpdlock)
        {
            // 戻り値
            List<BEInTranAdjustedDataCore> beList = new List<BEInTranAdjustedDataCore>();

            // Same pattern as the condition-based Select, but with the report filters and an ORDER
            // BY clause.
            InTranAdjustedDataGateway gateway = new InTranAdjustedDataGateway();

            // WHERE句
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // SELECT句
            queryString.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE句構築と取得
            if (beCondition != null)
            {
                // A null report condition skips every filter, including kmkId, hojoId, shoId and
                // isNull, because these are used only inside AppendWherePhrase.
                AppendWherePhrase(whereQuery, beCondition, kmkId, hojoId, shoId, isNull);
            }

            // Rows come back ordered by KmkId, then HojoId, then Month, so callers see each
            // Kmk/Hojo pair's months together.
            List<string> orderbyColumns = new List<string>
                {
                    DAInTranAdjustedDataColumn.KmkId,
                    DAInTranAdjustedDataColumn.HojoId,
                    DAInTranAdjustedDataColumn.Month,
                };
            StringBuilder orderbyQuery = new StringBuilder();
            orderbyQuery.Append(" ORDER BY ");
            // Each column name is turned into its ORDER BY term by
            // DatabaseFactory.GetOrderbyColumn with true. The terms are then joined with ', ' into
            // one clause.
            orderbyQuery.Append(string.Join(", ", orderbyColumns.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, true)).ToArray()));
            queryString.Append(orderbyQuery.ToString());

            // The PostgreSQL lock hint must follow ORDER BY, which is why it is appended only
            // after the ordering text.
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }


        /// <summary>
        /// データ件数を取得する
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データBE条件</param>
        /// <returns>データ件数</returns>
        [MethodExceptionAttribute()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEInTranAdjustedDataCondition beCondition)
        {
            // Uses the gateway's count phrase with the same condition overload as
            // Select(beCondition), so it counts the rows that Select would return. The scalar
            // result is cast straight to int.
            InTranAdjustedDataGateway gateway = new InTranAdjustedDataGateway();

            // WHERE句
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // SELECT句
            queryString.Append(gateway.SelectCountPhrase);

            // WHERE句構築と取得
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            return (int)gateway.ExecuteScalar(queryString, whereQuery.Parameters);
        }


        /// <summary>
        /// データ件数を取得する
        /// </summary>
        /// <returns>データ件数</returns>
        [MethodExceptionAttribute()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectDataCount()
        {
            InTranAdjustedDataGateway inTranAdjustedDataGateway = new InTranAdjustedDataGateway();
            StringBuilder queryBuilder = new StringBuilder();
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Counts distinct combinations of the nine key columns, ignoring Month, MonthClass,
            // amounts and UpdateTime. Two rows that differ only in Month count once.
            queryBuilder.Append("SELECT Count(Kind)");
            queryBuilder.Append(" FROM (");
            queryBuilder.AppendFormat("SELECT DISTINCT Kind, Type, InZanYear, JournalClass, MgrId, BuId, KmkId, HojoId, ShoId FROM {0}", inTranAdjustedDataGateway.TableName);
            // The derived table needs an alias, which is built as Custom followed by the table
            // name.
            queryBuilder.AppendFormat(") AS Custom{0}", inTranAdjustedDataGateway.TableName);

            // The parameter list is empty because the statement has no conditions.
            return (int)inTranAdjustedDataGateway.ExecuteScalar(queryBuilder, parameters);
        }


        /// <summary>
        /// 伝票区分：決算整理仕訳、仕分区分：入力された月を取得する
        /// </summary>
        /// <param name="inTranKind">内部取引区分</param>
        /// <returns>入力された月のリスト</returns>
        [MethodExceptionAttribute()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> SelectInputMonth(InTranKind inTranKind)
        {
            var list = new List<int>();

            StringBuilder queryBuilder = new StringBuilder();
            
            // Kind and InZanYear.NextYear are written into the text as integers rather than bound
            // as parameters. Only rows with a nonzero DrMoney or CrMoney count, and GROUP BY
            // returns each stored Month value once.
            queryBuilder.AppendFormat(
                "SELECT Month FROM {0} WHERE "
                + "((Kind = {1}) AND (InZanYear = {2}) AND (DrMoney != 0 OR CrMoney != 0)) GROUP BY Month",
                DAInTranAdjustedDataGateway.InTranAdjustedDataTableName,
                (int)inTranKind,
                (int)InZanYear.NextYear);

            // Runs on a fresh Database with only the SQL text, since there are no parameters to
            // pass.
            using (IDataReader reader = new Database().ExecuteReader(queryBuilder.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Month is stored as Year * 10000 + Month * 100. Dividing by 100 drops the
                    // last two digits, and % 100 keeps the month: 120400 / 100 = 1204, and 1204 %
                    // 100 = 4. Stored values from different years with the same month give the
                    // same number.
                    list.Add((reader.GetInt32(0) / 100) % 100);
                }
            }

            return list;
        }
        #endregion


        #region BatchDelete

        /// <summary>
        /// 内部取引消去調整データの一括削除を行なう
        /// </summary>
        /// <param name="beDeleteList">削除内部取引消去調整データBEのリスト</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.BatchModify)]
        [TransactionSupport()]
        public virtual int BatchDelete(List<BEInTranAdjustedDataCore> beDeleteList)
        {
            // 戻り値
            int deleteCount = 0;

            // パラメータチェック
            if (beDeleteList == null || beDeleteList.Count == 0)
            {
                // A null or empty list returns 0 without opening a command.
                return deleteCount;
            }

            InTranAdjustedDataGateway inTranAdjustedDataGateway = new InTranAdjustedDataGateway();

            StringBuilder queryBuilder = new StringBuilder();
            
            // The builder shares queryBuilder as its buffer. That is why the text and the
            // parameter list are both cleared at the top of each chunk; otherwise each DELETE
            // would carry the previous chunk's text and Id parameters.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryBuilder);

            // 一括削除
            foreach (List<BEInTranAdjustedDataCore> splitDeleteList in DATool.SplitParameters(beDeleteList, 2000))
	        {
                queryBuilder.Clear();
                whereQuery.Parameters.Clear();

                queryBuilder.AppendFormat("DELETE FROM {0}", inTranAdjustedDataGateway.TableName);
                // Deletes by Id alone, as a collection condition over the chunk's Ids. All other
                // fields of the BEs are ignored.
                whereQuery.AppendCollection<int>(DAInTranAdjustedDataColumn.Id, splitDeleteList.ConvertAll(beDelete => beDelete.Id));
                // DATool.SplitParameters is given 2000 as the split size, and one DELETE runs per
                // group it returns. The affected-row counts of all groups are added into
                // deleteCount.
                deleteCount += inTranAdjustedDataGateway.ExecuteCommand(queryBuilder, whereQuery.Parameters);
            }

            return deleteCount;
        }

        #endregion


        #region BatchUpdate

        /// <summary>
        /// 内部取引消去調整データの一括修正を行なう
        /// </summary>
        /// <param name="beUpdateList">修正内部取引消去調整データBEのリスト</param>
        /// <returns>修正内部取引消去調整データのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.BatchModify)]
        [TransactionSupport()]
        public virtual List<BEInTranAdjustedDataCore> BatchUpdate(List<BEInTranAdjustedDataCore> beUpdateList)
        {
            // A null or empty input returns a new empty list rather than the argument.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return new List<BEInTranAdjustedDataCore>();
            }

            // One Database context holds a single prepared UPDATE, which is executed once per BE
            // and then flushed and cleared.
            Database context = new Database();

            UpdateCommandBuilder cmdBuilder = new UpdateCommandBuilder(new InTranAdjustedDataGateway().TableName);
            // The WHERE builder shares cmdBuilder's buffer and parameter list. The Id condition
            // therefore lands in the same command after the SET columns, and its parameter comes
            // last.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(cmdBuilder.Buffer, cmdBuilder.Parameters);

            // A single timestamp is taken before the loop, so every row in the batch gets the same
            // UpdateTime, and the BEs are updated with it too.
            DateTime updateTime = DateTime.Now;

            // SET句
            cmdBuilder.Append(DAInTranAdjustedDataColumn.Kind, DbType.Int16);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.Type, DbType.Int16);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.InZanYear, DbType.Int16);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.Month, DbType.Int32);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.JournalClass, DbType.Int16);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.MonthClass, DbType.Int32);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.MgrId, DbType.Int32);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.BuId, DbType.Int32);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.KmkId, DbType.Int32);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.HojoId, DbType.Int32);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.ShoId, DbType.Int32);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.DrMoney, DbType.Currency);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.CrMoney, DbType.Currency);
            cmdBuilder.Append(DAInTranAdjustedDataColumn.UpdateTime, DbType.DateTime);
            // WHERE句
            whereQuery.Append(DAInTranAdjustedDataColumn.Id, DbType.Int32);
            
            // The command is prepared once from the text and parameter array.
            // ExecutePreparedCommand then receives values by position, so the argument order in
            // the loop must match the SET columns above, followed by Id.
            context.CreatePreparedCommand(cmdBuilder.ToString(), cmdBuilder.GetParameterArray());

            beUpdateList.ForEach(beUpdate =>
            {
                // 修正日時設定
                beUpdate.UpdateTime = updateTime;

                // Each value is converted to the DbType declared above: the enums to short, Month
                // to int, HojoId and ShoId through ToDBInt, and UpdateTime through ToDBDateTime.
                // Id comes last for the WHERE.
                context.ExecutePreparedCommand(
                    (short)beUpdate.Kind,
                    (short)beUpdate.Type,
                    (short)beUpdate.InZanYear,
                    (int)beUpdate.Month,
                    (short)beUpdate.JournalClass,
                    beUpdate.MonthClass,
                    beUpdate.MgrId,
                    beUpdate.BuId,
                    beUpdate.KmkId,
                    TableGateway.ToDBInt(beUpdate.HojoId),
                    TableGateway.ToDBInt(beUpdate.ShoId),
                    beUpdate.DrMoney,
                    beUpdate.CrMoney,
                    TableGateway.ToDBDateTime(beUpdate.UpdateTime),
                    beUpdate.Id);
            });

            // Called once after every row has been passed to ExecutePreparedCommand and before
            // ClearPreparedCommand ends use of the prepared UPDATE. Keep both calls after the loop
            // and in this order.
            context.ExecuteBufferingPreparedCommand();
            context.ClearPreparedCommand();
            // Returns the input list itself, now carrying the shared UpdateTime.
            return beUpdateList;
        }

        #endregion

        #region BatchDelete

        /// <summary>
        /// WHERE句の追加
        /// </summary>
        /// <param name="whereQuery">WHERE句生成インスタンス</param>
        /// <param name="kind">取引区分</param>
        /// <param name="type">取引種別</param>
        /// <param name="mgrId">管理ＩＤ</param>
        /// <param name="buId">事業ＩＤ</param>
        /// <param name="kmkId">科目ＩＤ</param>
        /// <param name="hojoId">補助ＩＤ</param>
        /// <param name="shoId">sub補助ＩＤ</param>
        /// <param name="compTerm">決算期間の間取消</param>
        /// <param name="inZanYear">残高年度区分</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, InTranKind? kind, InTranType? type,
            int mgrId, int buId, int kmkId, int hojoId, int shoId, BEPastCompTerm compTerm, InZanYear? inZanYear)
        {
            // Each argument adds a condition only when it is set. The nullable enums count as set
            // when not null, and the IDs when greater than 0, so 0 or a negative ID means no
            // filter on that column.
            if (kind != null)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.Kind, kind, true);
            }
            if (type != null)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.Type, type, true);
            }
            if (mgrId > 0)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.MgrId, mgrId, true);
            }
            if (buId > 0)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.BuId, buId, true);
            }
            if (kmkId > 0)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.KmkId, kmkId, true);
            }
            if (hojoId > 0)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.HojoId, hojoId, true);
            }
            if (shoId > 0)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.ShoId, shoId, true);
            }
            // InZanYear.Before1Year is treated like null and adds no InZanYear condition.
            if (inZanYear != null && inZanYear.Value != InZanYear.Before1Year)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.InZanYear, inZanYear, true);
            }
            // When a compTerm is given, an InZanYear condition on ThisYear is added as well, on
            // top of any inZanYear condition added above.
            if (compTerm != null)
            {
                // 決算期間中の年度が「当年度」の場合は、仕訳区分＝通常分も対象にする
                whereQuery.Append(
                    DAInTranAdjustedDataColumn.InZanYear, InZanYear.ThisYear, true);

                // When StartDate is set, a JournalClass.Zan condition is appended with false as
                // its last argument, unlike every other condition here. A Month range condition is
                // then added below.
                if (compTerm.StartDate != IntDate.Empty)
                {
                    whereQuery.Append(
                        DAInTranAdjustedDataColumn.JournalClass, JournalClass.Zan, false);

                    // The loop looks only at ranges whose State is true. It picks the one starting
                    // on compTerm.StartDate and the one ending on compTerm.EndDate; if several
                    // match, the last one in the list wins.
                    BEPastMonthRange monthRangeStart = null;
                    BEPastMonthRange monthRangeEnd = null;

                    compTerm.PastMonthRangeList.ForEach(monthRange =>
                        {
                            if (!monthRange.State)
                            {
                                return;
                            }

                            if (monthRange.FromDate == compTerm.StartDate)
                            {
                                monthRangeStart = monthRange;
                            }
                            if (monthRange.ToDate == compTerm.EndDate)
                            {
                                monthRangeEnd = monthRange;
                            }
                        });

                    // The raw text begins with AND, so it relies on earlier conditions having
                    // opened the WHERE clause. The ThisYear and Zan conditions are always appended
                    // before it in this branch.
                    whereQuery.AppendQuery(" AND (Month < @StartMonth OR Month > @EndMonth)");

                    // Both bounds use the Year * 10000 + Month * 100 form. A start range of year
                    // 12, month 4 and an end range of year 12, month 9 give 120400 and 120900, so
                    // only Month values below 120400 or above 120900 match. Both ranges must have
                    // been found by the loop, since their fields are read here.
                    whereQuery.Parameters.Add(
                        DatabaseFactory.CreateParameter("@StartMonth", monthRangeStart.Year * 10000 + monthRangeStart.Month * 100));
                    whereQuery.Parameters.Add(
                        DatabaseFactory.CreateParameter("@EndMonth", monthRangeEnd.Year * 10000 + monthRangeEnd.Month* 100));
                }
            }
        }


        /// <summary>
        /// 内部取引消去調整データの一括削除を行なう
        /// </summary>
        /// <param name="kind">取引区分</param>
        /// <param name="type">取引種別</param>
        /// <param name="mgrId">管理ＩＤ</param>
        /// <param name="buId">事業ＩＤ</param>
        /// <param name="kmkId">科目ＩＤ</param>
        /// <param name="hojoId">補助ＩＤ</param>
        /// <param name="shoId">sub補助ＩＤ</param>
        /// <param name="compTerm">決算期間の間取消</param>
        /// <param name="inZanYear">残高年度区分</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.BatchModify)]
        [TransactionSupport()]
        public virtual int BatchDelete(InTranKind? kind, InTranType? type, int mgrId, int buId, int kmkId, int hojoId, int shoId, BEPastCompTerm compTerm, InZanYear? inZanYear)
        {
            // 固定部分
            InTranAdjustedDataGateway inTranAdjustedDataGateway = new InTranAdjustedDataGateway();

            // 内部取引消去調整データの一括削除を行なう
            StringBuilder queryBuilder = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryBuilder);

            // Builds DELETE FROM the table and appends whatever the filter overload adds. With
            // every argument unset and compTerm null, no condition is added.
            queryBuilder.AppendFormat("DELETE FROM {0}", inTranAdjustedDataGateway.TableName);
            AppendWherePhrase(whereQuery, kind, type, mgrId, buId, kmkId, hojoId, shoId, compTerm, inZanYear);
            // Returns the affected-row count reported by ExecuteCommand.
            return inTranAdjustedDataGateway.ExecuteCommand(queryBuilder, whereQuery.Parameters);
        }


        /// <summary>
        /// 内部取引消去調整データの一括削除を行なう。
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データ抽出条件BE</param>
        /// <returns>削除件数</returns>
        /// <remarks>繰越用データ削除で使用する</remarks>
        [MethodExceptionAttribute(ExceptionVerbType.BatchModify)]
        [TransactionSupport()]
        public virtual int BatchDelete(BEInTranAdjustedDataCondition beCondition)
        {
            // 固定部分
            InTranAdjustedDataGateway inTranAdjustedDataGateway = new InTranAdjustedDataGateway();

            // 内部取引消去調整データの一括削除を行なう
            StringBuilder queryBuilder = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryBuilder);

            // Same shape as the overload above, but filtered through the
            // BEInTranAdjustedDataCondition overload. A null condition adds no conditions.
            queryBuilder.AppendFormat("DELETE FROM {0}", inTranAdjustedDataGateway.TableName);
            AppendWherePhrase(whereQuery, beCondition);
            return inTranAdjustedDataGateway.ExecuteCommand(queryBuilder, whereQuery.Parameters);
        }

        #endregion

        #region GetinTranAdjustedDataReportList

        /// <summary>
        /// 月別金額リストの生成
        /// </summary>
        /// <param name="monthRangeList">月別期間リスト</param>
        /// <param name="isBeginningBalance">繰越ならtrue</param>
        /// <returns>生成された月別金額リスト</returns>
        private static List<BEInTranAdjustedDataMonthlyItem> CreateMonthlyItemList(
            List<BEMonthRange> monthRangeList, bool isBeginningBalance)
        {
            // Builds the items in the same order as the Money columns of the report query. An
            // extra leading item stands for the carried-forward column when isBeginningBalance is
            // set, followed by one item per range whose State is true. SetDataFromReader relies on
            // this order to read the columns by position.
            List<BEInTranAdjustedDataMonthlyItem> monthlyItemList = new List<BEInTranAdjustedDataMonthlyItem>();

            if (isBeginningBalance)
            {
                // The leading carried-forward item keeps its default Month.
                monthlyItemList.Add(new BEInTranAdjustedDataMonthlyItem());
            }

            monthRangeList.ForEach(monthRange =>
            {
                // This skip of inactive ranges must match the one in
                // GetInTranAdjustedDataReportList, or the number of items and the number of Money
                // columns differ.
                if (!monthRange.State)
                {
                    return;
                }

                monthlyItemList.Add(
                    new BEInTranAdjustedDataMonthlyItem
                    {
                        Month = monthRange.Month,
                    });
            });

            return monthlyItemList;
        }


        /// <summary>
        /// データリーダから内部取引消去調整データBEレポートを設定する
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <param name="reportDictionary">内部取引消去調整データBEレポート辞書</param>
        /// <param name="monthRangeList">月別期間リスト</param>
        /// <param name="isBeginningBalance">繰越ならtrue</param>
        private void SetDataFromReader(IDataReader reader, Dictionary<string, BEInTranAdjustedDataReport> reportDictionary, List<BEMonthRange> monthRangeList, bool isBeginningBalance)
        {
            // Reads KmkId, HojoId and ShoId from the first three columns, then one money column
            // per monthly item, starting at index 3.
            int index = 0;

            // 部署ごとの科目IDと補助IDと子科目IDの組み合わせをキーにする
            int kmkId = reader.GetInt32(index++);
            int hojoId = TableGateway.FromDBInt(reader, index++);
            int shoId = TableGateway.FromDBInt(reader, index++);

            // 内部取引消去調整データBEレポートインスタンスを取得する
            BEInTranAdjustedDataReport beReport = null;
            // Looks up or creates the report object for this ID combination. The report query
            // groups by these three columns, so each combination normally arrives once.
            string dictionaryKey = this.CreateDictionaryKey(kmkId, hojoId, shoId);
            if (reportDictionary.ContainsKey(dictionaryKey))
            {
                // 既存のインスタンスを使用する
                beReport = reportDictionary[dictionaryKey] as BEInTranAdjustedDataReport;
            }
            else
            {
                // 新たにインスタンスを生成して、月別金額リストを作成する
                beReport = new BEInTranAdjustedDataReport();
                beReport.KmkId = kmkId;
                beReport.HojoId = hojoId;
                beReport.ShoId = shoId;
                beReport.MonthlyItem = CreateMonthlyItemList(monthRangeList, isBeginningBalance);

                // 辞書に追加する
                reportDictionary.Add(dictionaryKey, beReport);
            }

            // 月別金額を設定
            List<BEInTranAdjustedDataMonthlyItem> monthlyItemList = CreateMonthlyItemList(monthRangeList, isBeginningBalance);
            // The monthly list is rebuilt for every row and replaces whatever the report object
            // held, so the amounts come from the current row only.
            beReport.MonthlyItem = monthlyItemList;
            // Each item consumes one column in order. A NULL column leaves that item's Money at
            // its initial value, and index advances either way so later columns stay aligned.
            monthlyItemList.ForEach(monthlyItem =>
                {
                    // DBから取得した列のみ設定してあとはインスタンスの初期値を設定する
                    if (!reader.IsDBNull(index))
                    {
                        monthlyItem.Money = reader.GetDecimal(index);
                    }
                    index++;
                });
        }


        /// <summary>
        /// 辞書キーの生成
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID</param>
        /// <param name="shoId">子ID</param>
        /// <returns>生成された辞書キー</returns>
        private string CreateDictionaryKey(int kmkId, int hojoId, int shoId)
        {
            // Joins the three IDs with hyphens: KmkId 10, HojoId 3 and ShoId 0 give "10-3-0". The
            // separator keeps pairs such as 1 and 23 apart from 12 and 3.
            StringBuilder sb = new StringBuilder();
            sb.Append(kmkId.ToString());
            sb.Append("-");
            sb.Append(hojoId.ToString());
            sb.Append("-");
            sb.Append(shoId.ToString());

            return sb.ToString();
        }


        /// <summary>
        /// 内部取引消去調整データBEレポートのリストを取得する
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データBE帳票出力条件</param>
        /// <param name="monthRangeList">月別期間リスト</param>
        /// <param name="isBeginningBalance">繰越ならtrue</param>
        /// <param name="mgrId">管理ＩＤ</param>
        /// <returns>内部取引消去調整データBEレポートのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport()]
        public virtual List<BEInTranAdjustedDataReport> GetInTranAdjustedDataReportList(BEInTranAdjustedDataReportCondition beCondition, List<BEMonthRange> monthRangeList, bool isBeginningBalance, int mgrId)
        {
            // Writes start, lap and end entries through AccLog. The end entry is written inside
            // the using block, after all rows have been read.
            AccLog.Start("GetInTranAdjustedDataReportList", "", "", "開始");

            // Only a Bu condition is accepted. Any other MgrBuCondition.Type throws
            // ArgumentOutOfRangeException before a query is built.
            if (beCondition.MgrBuCondition.Type !=MgrBuConditionType.Bu)
            {
                throw new ArgumentOutOfRangeException("beCondition", "事業が指定されていません。");
            }

            Database database = new Database();

            // SELECT句部分
            StringBuilder queryString = new StringBuilder();

            // The outer SELECT lists KmkId, HojoId and ShoId first. The money columns appended
            // later must follow them so that SetDataFromReader can read the money from index 3 on.
            queryString.Append("SELECT "
                    + DAInTranAdjustedDataColumn.KmkId + ", "
                    + DAInTranAdjustedDataColumn.HojoId + ", "
                    + DAInTranAdjustedDataColumn.ShoId);

            // SELECT句、WHERE句部分（サブクエリ）
            StringBuilder subQueryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(subQueryString);

            // The inner query yields one row per stored row, with its IDs and a DrCrMode. DrCrMode
            // comes from the joined Hojo row when that row has one, otherwise from the Kmk row.
            subQueryString.AppendFormat(
                "SELECT {0}.KmkId AS KmkId,"
                + " {0}.HojoId AS HojoId, {0}.ShoId AS ShoId,"
                + " CASE WHEN " + DAHojoGateway.HojoTableName + ".DrCrMode IS NULL THEN "
                + DAKmkGateway.KmkTableName + ".DrCrMode ELSE "
                + DAHojoGateway.HojoTableName + ".DrCrMode END AS DrCrMode",
                DAInTranAdjustedDataGateway.InTranAdjustedDataTableName);

            // 月別金額フィールドの生成
            string moneyColumnName = string.Format(MoneyColumnNameBase, 0);
            // Starts with the names for the carried-forward column, Money0 and @Month0. These are
            // used only when isBeginningBalance is set.
            string monthName = string.Format(MonthParamNameBase, 0);
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            // 繰越分フィールドを追加
            if (isBeginningBalance)
            {
                // 繰越
                queryString.AppendFormat(
                    ", SUM(CASE WHEN DrCrMode = {0}"
                        + " THEN {1} ELSE {2} * {1} END) AS {1}",
                    DrCrModeParamString, moneyColumnName, ReflectorParamString);
                // The inner column holds DrMoney - CrMoney only for rows whose Month equals
                // @Month0, which is bound to 0 below. Rows with Month 0 feed the carried-forward
                // column, and every other row contributes 0 to it.
                subQueryString.AppendFormat(
                    ", CASE WHEN {2}.Month = {0}"
                        + " THEN ({2}.DrMoney - {2}.CrMoney) ELSE 0 END AS {1}",
                    monthName, moneyColumnName, DAInTranAdjustedDataColumn.TableName);
                cmdParams.Add(DatabaseFactory.CreateParameter(monthName, 0));
            }

            // 月別期間分
            monthRangeList.ForEach(monthRange =>
            {
                if (!monthRange.State)
                {
                    // 検索対象でないものは無視
                    return;
                }

                // The column and parameter names carry the range's month number; month 4 gives
                // Money4 and @Month4.
                moneyColumnName = string.Format(MoneyColumnNameBase, monthRange.Month);
                monthName = string.Format(MonthParamNameBase, monthRange.Month);

                // The outer sum keeps the amount as it is when DrCrMode equals @DrCrMode (bound to
                // DrCrMode.Dr). Otherwise it multiplies the amount by @Reflector (bound to -1). A
                // row with DrMoney 100 and CrMoney 30 contributes 70 under Dr and -70 under any
                // other mode.
                queryString.AppendFormat(
                    ", SUM(CASE WHEN DrCrMode = {0}"
                        + " THEN {1} ELSE {2} * {1} END) AS {1}",
                    DrCrModeParamString, moneyColumnName, ReflectorParamString);
                // Each active range adds a matching pair of outer and inner columns, so the outer
                // column list and the monthly item list keep the same order.
                subQueryString.AppendFormat(
                    ", CASE WHEN {2}.Month = {0}"
                        + " THEN ({2}.DrMoney - {2}.CrMoney) ELSE 0 END AS {1}",
                    monthName, moneyColumnName, DAInTranAdjustedDataColumn.TableName);
                // The month parameter uses Year * 10000 + Month * 100, so year 12, month 4 binds
                // @Month4 to 120400, matching the form in which Month is stored.
                cmdParams.Add(DatabaseFactory.CreateParameter(monthName, monthRange.Year * 10000 + monthRange.Month * 100));
            });

            // パラメータの追加
            cmdParams.Add(DatabaseFactory.CreateParameter(DrCrModeParamString, DrCrMode.Dr));
            cmdParams.Add(DatabaseFactory.CreateParameter(ReflectorParamString, -1));

            // FROM句
            subQueryString.AppendFormat(" FROM {0}", DAInTranAdjustedDataColumn.TableName);

            // JOIN句
            subQueryString.AppendFormat(
                " INNER JOIN {0} ON {0}.Id = {1}.KmkId",
                DAKmkGateway.KmkTableName, DAInTranAdjustedDataColumn.TableName);
            // The Hojo join key is ShoId when present, otherwise HojoId, so a Sho's own DrCrMode
            // is used before its parent's. The LEFT OUTER JOIN keeps rows with neither ID, and
            // their DrCrMode then comes from Kmk.
            subQueryString.AppendFormat(
                " LEFT OUTER JOIN " 
                + " {0} ON {0}.Id = (CASE WHEN {1}.ShoId IS NULL THEN {1}.HojoId ELSE {1}.ShoId END) ",
                DAHojoGateway.HojoTableName, DAInTranAdjustedDataColumn.TableName);

            // WHERE句
            whereQuery.Append(
                DAInTranAdjustedDataColumn.TableName + "." + DAInTranAdjustedDataColumn.Kind,
                beCondition.Kind);
            // Conditions are qualified with the table name because the inner query also joins the
            // Kmk and Hojo tables, which share column names such as Id.
            whereQuery.Append(
                DAInTranAdjustedDataColumn.TableName + "." + DAInTranAdjustedDataColumn.Type,
                beCondition.Type);
            whereQuery.Append(
                DAInTranAdjustedDataColumn.TableName + "." + DAInTranAdjustedDataColumn.InZanYear,
                beCondition.InZanYear);
            // The hand-written " AND (" relies on the Kind, Type and InZanYear conditions above
            // having already opened the WHERE clause.
            if (isBeginningBalance)
            {
                // 事業別消去の場合 繰越だけ仕訳区分による絞込みが不必要
                subQueryString.Append(" AND (");
                // For the carried-forward case, rows of the given Bu match with JournalClass
                // either Zan or the condition's JournalClass, and MgrId is not filtered. The other
                // branch requires the condition's JournalClass, the mgrId argument and the Bu Id.
                subQueryString.AppendFormat(
                    "({0}.{1} = @BuId AND {0}.{2} = @JournalClassZan)",
                    DAInTranAdjustedDataColumn.TableName,
                    DAInTranAdjustedDataColumn.BuId,
                    DAInTranAdjustedDataColumn.JournalClass);
                subQueryString.Append(" OR ");
                subQueryString.AppendFormat(
                    "({0}.{1} = @BuId AND {0}.{2} = @JournalClass)",
                    DAInTranAdjustedDataColumn.TableName,
                    DAInTranAdjustedDataColumn.BuId,
                    DAInTranAdjustedDataColumn.JournalClass);

                subQueryString.Append(")");

                // These parameters are created directly because the matching text was written by
                // hand, not through whereQuery.
                cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClassZan", JournalClass.Zan));
                cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClass", beCondition.JournalClass));
                cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", beCondition.MgrBuCondition.Id));
            }
            else
            {
                whereQuery.Append(
                    DAInTranAdjustedDataColumn.TableName + "." + DAInTranAdjustedDataColumn.JournalClass,
                    beCondition.JournalClass);
                whereQuery.Append(
                    DAInTranAdjustedDataColumn.TableName + "." + DAInTranAdjustedDataColumn.MgrId,
                    mgrId);
                whereQuery.Append(
                    DAInTranAdjustedDataColumn.TableName + "." + DAInTranAdjustedDataColumn.BuId,
                    beCondition.MgrBuCondition.Id);
            }

            // 補助除く
            if (beCondition.IsOmitHojo)
            {
                // IsOmitHojo keeps only rows without a HojoId.
                whereQuery.AppendNull(DAInTranAdjustedDataColumn.TableName + "." + DAInTranAdjustedDataColumn.HojoId, true);
            }
            // The parameters collected by whereQuery join the hand-built ones in one list, which
            // is what is sent with the query.
            cmdParams.AddRange(whereQuery.Parameters);

            // 全体を合体
            queryString.Append(" FROM (");
            queryString.Append(subQueryString);
            // The inner query is wrapped as a derived table named CustomInTranAdjustedData and
            // grouped by KmkId, HojoId and ShoId. Each combination therefore yields one row with
            // its Money columns summed.
            queryString.Append(") AS CustomInTranAdjustedData");

            // GROUP BY句
            queryString.Append(" GROUP BY "
                + DAInTranAdjustedDataColumn.KmkId + ", " + DAInTranAdjustedDataColumn.HojoId + ","
                + DAInTranAdjustedDataColumn.ShoId);

            AccLog.Lap("クエリ作成完了");

            // 回して辞書に詰める
            Dictionary<string, BEInTranAdjustedDataReport> reportDictionary = new Dictionary<string, BEInTranAdjustedDataReport>();

            // cmdParams is turned into an array for Database.ExecuteReader, and each result row is
            // passed to SetDataFromReader to fill reportDictionary.
            using (IDataReader reader = database.ExecuteReader(queryString.ToString(), cmdParams.ToArray(), CommandBehavior.Default))
            {
                AccLog.Lap("データ取得完了");
                while (reader.Read())
                {
                    this.SetDataFromReader(reader, reportDictionary, monthRangeList, isBeginningBalance);
                }

                AccLog.End("GetInTranAdjustedDataReportList", "", "終了");
            }

            // 辞書を返す
            return reportDictionary.Values.ToList();
        }
        #endregion


        #region BatchInsert

        /// <summary>
        /// 内部取引消去調整データの一括登録を行なう
        /// </summary>
        /// <param name="beInsertList">登録内部取引消去調整データBEのリスト</param>
        /// <param name="insertedCount">登録件数</param>
        /// <returns>登録内部取引消去調整データのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.BatchModify)]
        [TransactionSupport()]
        public virtual List<BEInTranAdjustedDataCore> BatchInsert(List<BEInTranAdjustedDataCore> beInsertList, out int insertedCount)
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            InTranAdjustedDataGateway gateway = new InTranAdjustedDataGateway();
            // Asks DAIdGenerator once for beInsertList.Count IDs and treats the returned value as
            // the first of a consecutive block. If it returns 500 for three items, they get 500,
            // 501 and 502.
            int id = new DAIdGenerator().New(DAInTranAdjustedDataGateway.InTranAdjustedDataTableName, beInsertList.Count);
            // One timestamp is shared by every inserted row.
            DateTime dateTime = DateTime.Now;
            // number counts the statements in the current batch and supplies the parameter suffix.
            // insertCount adds up the counts from every executed batch.
            int number = 0;
            int insertCount = 0;
            
            beInsertList.ForEach(beInsert =>
                {
                    // The suffix keeps each row's parameters unique within one batch: the first
                    // row uses @Id0 and @Kind0, the second @Id1 and @Kind1.
                    string iStr = (number++).ToString();

                    queryString.Append("INSERT INTO ");
                    queryString.Append(DAInTranAdjustedDataGateway.InTranAdjustedDataTableName);
                    queryString.Append(" (");
                    // カラム
                    foreach (string column in gateway.ColumnList)
                    {
                        // Column names come from gateway.ColumnList, and the parameter names below
                        // are those same names plus the suffix. ColumnList must therefore hold
                        // exactly the fifteen names used for the parameters.
                        queryString.Append(column);
                        queryString.Append(", ");
                    }
                    // Removes the trailing ", " left by the loop.
                    queryString.Remove(queryString.Length - 2, 2);
                    queryString.Append(") VALUES (");
                    // カラムに対応するパラメータ
                    foreach (string column in gateway.ColumnList)
                    {
                        queryString.Append("@");
                        queryString.Append(column);
                        // AppendLine writes the suffix and then a line break after each parameter
                        // name. The break comes before the comma, where SQL treats it as
                        // whitespace.
                        queryString.AppendLine(iStr);
                        queryString.Append(", ");
                    }
                    queryString.Remove(queryString.Length - 2, 2);
                    // Each row becomes its own INSERT statement ending in ";", and one batch sends
                    // several such statements in a single command.
                    queryString.Append(");");
                    queryString.AppendLine();

                    // インスタンスにIDと更新日時を設定する
                    beInsert.Id = id;
                    // The BE receives its Id and UpdateTime here, so the returned list carries the
                    // values that are stored.
                    beInsert.UpdateTime = dateTime;
                    // DbParameterの生成
                    cmdParams.Add(DatabaseFactory.CreateParameter("@Id" + iStr, DbType.Int32, id++));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@Kind" + iStr, DbType.Int16, (short)beInsert.Kind));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@Type" + iStr, DbType.Int16, (short)beInsert.Type));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@InZanYear" + iStr, DbType.Int16, (short)beInsert.InZanYear));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@Month" + iStr, DbType.Int32, (int)beInsert.Month));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClass" + iStr, DbType.Int16, (short)beInsert.JournalClass));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@MonthClass" + iStr, DbType.Int32, beInsert.MonthClass));
                    // MgrId, BuId, HojoId and ShoId go through ToDBInt, while KmkId, MonthClass
                    // and the enum values are written as they are.
                    cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId" + iStr, DbType.Int32, TableGateway.ToDBInt(beInsert.MgrId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@BuId" + iStr, DbType.Int32, TableGateway.ToDBInt(beInsert.BuId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@KmkId" + iStr, DbType.Int32, beInsert.KmkId));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@HojoId" + iStr, DbType.Int32, TableGateway.ToDBInt(beInsert.HojoId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@ShoId" + iStr, DbType.Int32, TableGateway.ToDBInt(beInsert.ShoId)));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@DrMoney" + iStr, DbType.Currency, beInsert.DrMoney));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@CrMoney" + iStr, DbType.Currency, beInsert.CrMoney));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime" + iStr, DbType.DateTime, TableGateway.ToDBDateTime(beInsert.UpdateTime)));

                    // A full batch of 130 rows with 15 parameters each sends 1950 parameters. The
                    // batch is executed, and then the builder, the parameter list and the counter
                    // are reset.
                    if (number == BatchInsertMaxCount)
                    {
                        // 指定数メモリに溜まっていたら一括で登録を行う。
                        insertCount += gateway.ExecuteCommand(queryString, cmdParams);
                        // Assigning a new StringBuilder works inside the lambda because the lambda
                        // captures the variable, so later rows and the final check below see the
                        // new builder.
                        queryString = new StringBuilder();
                        cmdParams.Clear();
                        number = 0;
                    }
                });

            // Sends the rows left over after the last full batch; 300 rows run as batches of 130,
            // 130 and 40. An input with no rows sends nothing and reports 0.
            if (queryString.Length > 0)
            {
                insertCount += gateway.ExecuteCommand(queryString, cmdParams);
            }

            insertedCount = insertCount;
            return beInsertList;
        }
        #endregion

        #region SelectReflectKmkFromMoneyData

        /// <summary>
        /// データリーダから消去科目振替元入金/出金情報BEのリストを生成する
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <param name="type">科目補助判定</param>
        /// <returns>元科目入金/出金情報BEクラス</returns>
        protected static BEInTranAdjustedDataCore CreateFromReaderReflectMoney(IDataReader reader, bool type)
        {
            // Reads the aggregated layout of the reflect queries: Kind, Type, InZanYear, Month,
            // JournalClass, MonthClass, MgrId, BuId and KmkId, then HojoId only when type is true,
            // then DrMoney and CrMoney. Id, ShoId and UpdateTime keep their defaults.
            BEInTranAdjustedDataCore beAdjustedData = new BEInTranAdjustedDataCore();

            int index = 0;
            // 取得項目
            beAdjustedData.Kind = (InTranKind)reader.GetInt16(index++);
            beAdjustedData.Type = (InTranType)reader.GetInt16(index++);
            beAdjustedData.InZanYear = (InZanYear)reader.GetInt16(index++);
            beAdjustedData.Month = (IntDate)reader.GetInt32(index++);
            beAdjustedData.JournalClass = (JournalClass)reader.GetInt16(index++);
            beAdjustedData.MonthClass = reader.GetInt32(index++);
            beAdjustedData.MgrId = reader.GetInt32(index++);
            beAdjustedData.BuId = TableGateway.FromDBInt(reader, index++);
            beAdjustedData.KmkId = reader.GetInt32(index++);
            // type must match the flag used to build the query, since it decides whether a HojoId
            // column is present and so where the money columns start.
            if (type)
            {
                beAdjustedData.HojoId = TableGateway.FromDBInt(reader, index++);
            }
            beAdjustedData.DrMoney = reader.GetDecimal(index++);
            beAdjustedData.CrMoney = reader.GetDecimal(index++);

            return beAdjustedData;
        }

        /// <summary>
        /// 振替処理で使用する元科目入金/出金情報BEのリストを取得する
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データBE条件</param>
        /// <param name="commonBuId">共通事業ＩＤ</param>
        /// <param name="kmkId">科目ＩＤ</param>
        /// <param name="hojoId">補助ＩＤ</param>
        /// <param name="calcType">計算タイプ</param>
        /// <returns>内部取引消去調整データBEのリスト</returns>
        [MethodExceptionAttribute()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEInTranAdjustedDataCore> SelectReflectKmkFromMoneyData(BEInTranAdjustedDataReportCondition beCondition, int commonBuId, int kmkId, int hojoId, bool calcType)
        {
            Database database = new Database();
            List<BEInTranAdjustedDataCore> beList = new List<BEInTranAdjustedDataCore>();

            // SELECT FROM 句     
            StringBuilder selectClause = new StringBuilder();
            StringBuilder queryString1 = new StringBuilder();
            StringBuilder queryString2 = new StringBuilder();
            WhereQueryBuilder whereQuery1 = new WhereQueryBuilder(queryString1);
            WhereQueryBuilder whereQuery2 = new WhereQueryBuilder(queryString2);
            // joinClause stays empty here, so "{0}WHERE" becomes "InTranAdjustedData WHERE". Any
            // join text placed in it must end with a space.
            string joinClause = string.Empty;
            // With calcType true, both halves take rows that have a ShoId. The first contributes
            // zero amounts and the second the real DrMoney and CrMoney. The outer query sums them
            // per key including HojoId, which gives the Sho rows' totals at HojoId level.
            if (calcType)
            {
                // 科目＆補助計算
                queryString1.AppendFormat(
                    "SELECT InTranAdjustedData.Kind, InTranAdjustedData.Type," 
                    + " InTranAdjustedData.InZanYear, InTranAdjustedData.Month,"
                    + " InTranAdjustedData.JournalClass, InTranAdjustedData.MonthClass,"
                    + " InTranAdjustedData.MgrId, InTranAdjustedData.BuId,"
                    + " InTranAdjustedData.KmkId, InTranAdjustedData.HojoId, 0 AS DrMoney,"
                    + " 0 AS CrMoney FROM InTranAdjustedData {0}"
                    + "WHERE InTranAdjustedData.ShoId IS NOT NULL", joinClause);

                queryString2.AppendFormat(
                    "SELECT InTranAdjustedData.Kind, InTranAdjustedData.Type,"
                    + " InTranAdjustedData.InZanYear, InTranAdjustedData.Month,"
                    + " InTranAdjustedData.JournalClass, InTranAdjustedData.MonthClass,"
                    + " InTranAdjustedData.MgrId, InTranAdjustedData.BuId,"
                    + " InTranAdjustedData.KmkId, InTranAdjustedData.HojoId,"
                    + " InTranAdjustedData.DrMoney, InTranAdjustedData.CrMoney"
                    + " FROM InTranAdjustedData {0}"
                    + "WHERE ShoId IS NOT NULL", joinClause);
            }
            else
            {
                // 科目計算
                queryString1.AppendFormat(
                    "SELECT InTranAdjustedData.Kind, InTranAdjustedData.Type,"
                    + " InTranAdjustedData.InZanYear, InTranAdjustedData.Month,"
                    + " InTranAdjustedData.JournalClass, InTranAdjustedData.MonthClass,"
                    + " InTranAdjustedData.MgrId, InTranAdjustedData.BuId,"
                    + " InTranAdjustedData.KmkId, InTranAdjustedData.HojoId, 0 AS DrMoney,"
                    + " 0 AS CrMoney FROM InTranAdjustedData {0}"
                    + "WHERE InTranAdjustedData.HojoId IS NULL", joinClause);

                // With calcType false, the first half takes rows without a HojoId at zero amounts,
                // and the second takes rows with a HojoId but no ShoId at their amounts. The outer
                // query sums per key without HojoId, which gives KmkId-level totals.
                queryString2.AppendFormat(
                    "SELECT InTranAdjustedData.Kind, InTranAdjustedData.Type,"
                    + " InTranAdjustedData.InZanYear, InTranAdjustedData.Month,"
                    + " InTranAdjustedData.JournalClass, InTranAdjustedData.MonthClass,"
                    + " InTranAdjustedData.MgrId, InTranAdjustedData.BuId,"
                    + " InTranAdjustedData.KmkId, InTranAdjustedData.HojoId,"
                    + " InTranAdjustedData.DrMoney, InTranAdjustedData.CrMoney"
                    + " FROM InTranAdjustedData {0}"
                    + "WHERE (ShoId IS NULL ) AND (HojoId IS NOT NULL)", joinClause);
            }

            // WHERE句のパラメータを追加
            AppendWhereQueryReflectMoney(
                beCondition, commonBuId, kmkId, hojoId,
                whereQuery1);
            // The same conditions are appended to both halves, so both UNION ALL branches are
            // filtered alike. Each half's text already contains WHERE, so the conditions follow
            // it.
            AppendWhereQueryReflectMoney(
                beCondition, commonBuId, kmkId, hojoId,
                whereQuery2);

            // SELECT FROM 句     
            if (calcType)
            {
                // The outer list that includes HojoId matches CreateFromReaderReflectMoney with
                // true, and the list without it matches the false layout.
                selectClause.Append("SELECT Kind, Type, InZanYear, Month, JournalClass, MonthClass, MgrId, BuId, KmkId, HojoId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney FROM (");
            }
            else
            {
                selectClause.Append("SELECT Kind, Type, InZanYear, Month, JournalClass, MonthClass, MgrId, BuId, KmkId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney FROM (");
            }
            selectClause.Append(queryString1);
            selectClause.Append(" UNION ALL ");
            selectClause.Append(queryString2);
            // UNION ALL keeps duplicate rows, so a zero row and an amount row with the same key
            // both reach SUM and add up to the amount.
            selectClause.Append(") AS CustomInTranAdjustedData");

            // WHEREのEXISTS句を追加と
            // GROUP BYを追加
            if (calcType)
            {
                // The outer EXISTS keeps only keys whose KmkId has at least one row in the Hojo
                // table.
                selectClause.AppendFormat(
                    " WHERE EXISTS(SELECT Id FROM {0} WHERE {0}.KmkId = CustomInTranAdjustedData.KmkId)",
                    DAHojoGateway.HojoTableName);
                selectClause.Append(" GROUP BY Kind, Type, InZanYear, Month, JournalClass, MonthClass, MgrId, BuId, KmkId, HojoId");
            }
            else
            {
                // In this case the EXISTS also requires the derived row to have a HojoId.
                selectClause.AppendFormat(
                    " WHERE EXISTS(SELECT Id FROM {0} WHERE {0}.KmkId = CustomInTranAdjustedData.KmkId AND CustomInTranAdjustedData.HojoId IS NOT NULL)",
                    DAHojoGateway.HojoTableName);
                selectClause.Append(" GROUP BY Kind, Type, InZanYear, Month, JournalClass, MonthClass, MgrId, BuId, KmkId");
            }

            // Only whereQuery1.Parameters are sent with the combined statement, which holds the
            // text of both halves.
            using (IDataReader reader = database.ExecuteReader(selectClause.ToString(), whereQuery1.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReaderReflectMoney(reader, calcType));
                }
            }

            return beList;
        }


        /// <summary>
        /// WHERE句の追加（計算対象X科目）
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データ帳票出力条件BE</param>
        /// <param name="commonBuId">共通事業ＩＤ</param>
        /// <param name="kmkId">科目ＩＤ</param>
        /// <param name="hojoId">補助ＩＤ</param>
        /// <param name="whereQuery">WHERE句生成インスタンス</param>
        private static void AppendWhereQueryReflectMoney(BEInTranAdjustedDataReportCondition beCondition, int commonBuId, int kmkId, int hojoId, WhereQueryBuilder whereQuery)
        {
            // Kind, Type and InZanYear are always filtered. KmkId and HojoId are filtered only
            // when nonzero.
            whereQuery.Append(DAInTranAdjustedDataColumn.Kind, beCondition.Kind);
            whereQuery.Append(DAInTranAdjustedDataColumn.Type, beCondition.Type);
            whereQuery.Append(DAInTranAdjustedDataColumn.InZanYear, beCondition.InZanYear);

            if (kmkId != 0)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.KmkId, kmkId);
            }

            if (hojoId != 0)
            {
                whereQuery.Append(DAInTranAdjustedDataColumn.HojoId, hojoId);
            }
            // JournalClass.Zan is written into the text as its integer value, while the
            // condition's JournalClass is bound as @JournalClassList, so rows of either class
            // match. The text starts with AND and relies on the conditions above having opened the
            // clause.
            whereQuery.AppendQuery(
                string.Format(
                " AND {0}.JournalClass IN ({1}, @JournalClassList)",
                DAInTranAdjustedDataColumn.TableName, (int)JournalClass.Zan));
            whereQuery.Parameters.Add(
                DatabaseFactory.CreateParameter("@JournalClassList", beCondition.JournalClass));

            // The BuId filter applies only when MgrBuCondition.Id is positive. A Bu condition uses
            // its own Id, and any other type uses commonBuId. MgrId is not filtered here.
            if (beCondition.MgrBuCondition.Id > 0)
            {
                if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    whereQuery.Append(
                        string.Format("{0}.{1}", DAInTranAdjustedDataColumn.TableName, DAInTranAdjustedDataColumn.BuId),
                        beCondition.MgrBuCondition.Id);
                }
                else
                {
                    whereQuery.Append(
                        string.Format("{0}.{1}", DAInTranAdjustedDataColumn.TableName, DAInTranAdjustedDataColumn.BuId),
                        commonBuId);
                }
            }
        }


        /// <summary>
        /// WHERE句の追加（計算対象X科目）
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データ帳票出力条件BE</param>
        /// <param name="type">科目補助タイプ</param>
        /// <param name="kmkAttributeLinkNumber">科目属性リンクナンバー</param>
        /// <param name="whereQuery">WHERE句生成インスタンス</param>
        private static void AppendWhereQueryReflectMoney(BEInTranAdjustedDataReportCondition beCondition, int type, int kmkAttributeLinkNumber, WhereQueryBuilder whereQuery)
        {
            // Kind, Type and InZanYear are always filtered, as in the other overload.
            whereQuery.Append(DAInTranAdjustedDataColumn.Kind, beCondition.Kind);
            whereQuery.Append(DAInTranAdjustedDataColumn.Type, beCondition.Type);
            whereQuery.Append(DAInTranAdjustedDataColumn.InZanYear, beCondition.InZanYear);

            // type 0 requires Kmk.ShikinFundMode to be true, and type 1 requires a matching
            // Kmk.KmkAttributeLinkNumber; any other value adds no Kmk condition. Both refer to the
            // Kmk table, so the query must join it.
            if (type == 0)
            {
                whereQuery.Append("Kmk.ShikinFundMode", true);
            }
            else if (type == 1)
            {
                // 科目属性リンクナンバーが指定された場合
                whereQuery.Append("Kmk.KmkAttributeLinkNumber", kmkAttributeLinkNumber);
            }

            whereQuery.AppendQuery(
                string.Format(
                " AND {0}.JournalClass IN ({1}, @JournalClassList)",
                DAInTranAdjustedDataColumn.TableName, (int)JournalClass.Zan));
            whereQuery.Parameters.Add(
                DatabaseFactory.CreateParameter("@JournalClassList", beCondition.JournalClass));

            // Unlike the other overload, BuId is always the condition's own Id, whatever
            // MgrBuCondition.Type is, and there is no commonBuId fallback.
            if (beCondition.MgrBuCondition.Id > 0)
            {
                whereQuery.Append(
                    string.Format("{0}.{1}", DAInTranAdjustedDataColumn.TableName, DAInTranAdjustedDataColumn.BuId),
                    beCondition.MgrBuCondition.Id);
            }
        }
        #endregion

        #region SelectReflectTotalKmkFromMoneyData

        /// <summary>
        /// 消去科目＆補助資金情報を取得
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データBE条件</param>
        /// <param name="calcType">計算タイプ</param>
        /// <param name="kmkAttributeLinkNumber">科目属性リンクナンバー</param>
        /// <returns>消去科目＆補助資金情報を取得</returns>
        [MethodExceptionAttribute()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEInTranAdjustedDataCore> SelectReflectTotalKmkFromMoneyData(BEInTranAdjustedDataReportCondition beCondition, int calcType, int kmkAttributeLinkNumber)
        {
            Database database = new Database();
            StringBuilder selectClause = new StringBuilder();
            StringBuilder queryString1 = new StringBuilder();
            StringBuilder queryString2 = new StringBuilder();
            WhereQueryBuilder whereQuery1 = new WhereQueryBuilder(queryString1);
            WhereQueryBuilder whereQuery2 = new WhereQueryBuilder(queryString2);
            List<BEInTranAdjustedDataCore> beList = new List<BEInTranAdjustedDataCore>();
            // Joins Kmk so that the Kmk conditions added by the int-typed
            // AppendWhereQueryReflectMoney can be resolved. The trailing space separates it from
            // WHERE.
            string joinClause = "INNER JOIN Kmk ON InTranAdjustedData.KmkId = Kmk.Id ";

            // 科目計算
            queryString1.AppendFormat(
                "SELECT InTranAdjustedData.Kind, InTranAdjustedData.Type,"
                + " InTranAdjustedData.InZanYear, InTranAdjustedData.Month, InTranAdjustedData.JournalClass,"
                + " InTranAdjustedData.MonthClass, InTranAdjustedData.MgrId, InTranAdjustedData.BuId,"
                + " InTranAdjustedData.KmkId, InTranAdjustedData.HojoId, 0 AS DrMoney,"
                + " 0 AS CrMoney FROM InTranAdjustedData {0}"
                + "WHERE InTranAdjustedData.HojoId IS NULL", joinClause);

            // Both halves take only rows without a HojoId. The second also requires no ShoId and
            // contributes the amounts, the first adds zero rows, and the outer query sums them per
            // key at KmkId level.
            queryString2.AppendFormat(
                "SELECT InTranAdjustedData.Kind, InTranAdjustedData.Type,"
                + " InTranAdjustedData.InZanYear, InTranAdjustedData.Month, InTranAdjustedData.JournalClass,"
                + " InTranAdjustedData.MonthClass, InTranAdjustedData.MgrId, InTranAdjustedData.BuId,"
                + " InTranAdjustedData.KmkId, InTranAdjustedData.HojoId,"
                + " InTranAdjustedData.DrMoney, InTranAdjustedData.CrMoney"
                + " FROM InTranAdjustedData {0}"
                + "WHERE (ShoId IS NULL ) AND (HojoId IS NULL)", joinClause);

            // WHERE句のパラメータを追加
            AppendWhereQueryReflectMoney(beCondition, calcType, kmkAttributeLinkNumber, whereQuery1);
            // Both halves receive the same Kmk, JournalClass and BuId conditions.
            AppendWhereQueryReflectMoney(beCondition, calcType, kmkAttributeLinkNumber, whereQuery2);

            // SELECT FROM 句
            selectClause.Append("SELECT Kind, Type, InZanYear, Month, JournalClass, MonthClass,"
                                + " MgrId, BuId, KmkId, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney FROM (");
            selectClause.Append(queryString1);
            selectClause.Append(" UNION ALL ");
            selectClause.Append(queryString2);
            selectClause.Append(") AS CustomInTranAdjustedData");

            // GROUP BYを追加
            selectClause.Append(" GROUP BY Kind, Type, InZanYear, Month, JournalClass, MonthClass, MgrId, BuId, KmkId");

            // Read with type false because the outer list has no HojoId column.
            using (IDataReader reader = database.ExecuteReader(selectClause.ToString(), whereQuery1.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReaderReflectMoney(reader, false));
                }
            }

            return beList;
        }
        #endregion

        #region BatchDeleteReflectMoneyTarget

        /// <summary>
        /// 内部取引消去調整データの対象データ削除を行なう
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データ帳票出力条件BE</param>
        /// <param name="commonBuId">共通事業ＩＤ</param>
        /// <param name="kmkId">科目ＩＤ</param>
        /// <param name="hojoId">補助ＩＤ</param>
        /// <param name="clacType">計算タイプ</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.BatchModify)]
        [TransactionSupport()]
        public virtual int BatchDeleteReflectMoneyTarget(BEInTranAdjustedDataReportCondition beCondition, int commonBuId, int kmkId, int hojoId, bool clacType)
        {
            // 固定部分
            InTranAdjustedDataGateway gateway = new InTranAdjustedDataGateway();
            // 内部取引消去調整データの対象データ削除を行なう
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            //ShoId IS NULL AND HojoId IS NOT NULL となる集計ID削除
            if (clacType)
            {
                // The rows removed are at the level that SelectReflectKmkFromMoneyData totals for
                // the same flag: HojoId set with no ShoId when clacType is true, and no HojoId
                // when it is false.
                queryString.AppendFormat("DELETE FROM {0} WHERE ShoId IS NULL AND HojoId IS NOT NULL",
                                        gateway.TableName);
            }
            //HojoId IS NULL となる集計ID削除
            else
            {
                queryString.AppendFormat("DELETE FROM {0} WHERE HojoId IS NULL",
                                        gateway.TableName);
            }

            // 当科目を使う補助が存在する場合のみ削除する
            if (clacType)
            {
                // Rows are deleted only when the line's sub-account has a Sho (a child whose CyuId
                // is the line's HojoId) under the same account.
                queryString.AppendFormat(" AND EXISTS(SELECT HojoId FROM {0} WHERE {1}.KmkId = {0}.KmkId AND {0}.HojoType = @HojoType AND {1}.HojoId = {0}.CyuId)",
                     DAHojoGateway.HojoTableName, gateway.TableName);
                whereQuery.Parameters.Add(
                    DatabaseFactory.CreateParameter("@HojoType", HojoType.Sho));
            }
            else
            {
                // In the false case a row is deleted only if its KmkId has some row in the Hojo
                // table.
                queryString.AppendFormat(" AND EXISTS(SELECT HojoId FROM {0} WHERE {1}.KmkId = {0}.KmkId)",
                     DAHojoGateway.HojoTableName, gateway.TableName);
            }

            // Then the same filters as SelectReflectKmkFromMoneyData are appended after the
            // hand-written WHERE text, so both methods cover the same Kind, Type, InZanYear,
            // JournalClass, Kmk, Hojo and Bu scope.
            AppendWhereQueryReflectMoney(beCondition, commonBuId, kmkId, hojoId, whereQuery);
            return gateway.ExecuteCommand(queryString, whereQuery.Parameters);}


        /// <summary>
        /// 内部取引消去調整データの対象データ削除を行なう
        /// </summary>
        /// <param name="beCondition">内部取引消去調整データ帳票出力条件BE</param>
        /// <param name="commonBuId">共通事業ＩＤ</param>
        /// <param name="kmkList">科目ＩＤリスト</param>
        /// <param name="buManageMode">部署管理方法</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.BatchModify)]
        [TransactionSupport()]
        public virtual int BatchDeleteReflectMoneyTarget(BEInTranAdjustedDataReportCondition beCondition, int commonBuId, List<int> kmkList, BuManageMode buManageMode)
        {
            // 空のリストは処理しない
            if (kmkList.Count == 0)
            {
                // An empty list returns 0 before any SQL is built.
                return 0;
            }

            // 固定部分
            InTranAdjustedDataGateway gateway = new InTranAdjustedDataGateway();

            // 内部取引消去調整データの対象データ削除を行なう
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // 月別月を削除するかどうか
            bool isMonthDelete = (beCondition.MgrBuCondition.Id != 0 || buManageMode != BuManageMode.AllKmk);

            // Deletes rows without a HojoId for the listed KmkIds that match the condition's Kind,
            // Type and InZanYear and have JournalClass Zan or the given one.
            queryString.AppendFormat(
                "DELETE FROM {0} WHERE HojoId IS NULL",
                gateway.TableName);

            whereQuery.AppendCollection<int>(DAInTranAdjustedDataColumn.KmkId, kmkList);
            whereQuery.Append(DAInTranAdjustedDataColumn.Kind, beCondition.Kind);
            whereQuery.Append(DAInTranAdjustedDataColumn.Type, beCondition.Type);
            whereQuery.Append(DAInTranAdjustedDataColumn.InZanYear, beCondition.InZanYear);
            whereQuery.AppendQuery(
                string.Format(
                " AND {0}.JournalClass IN ({1}, @JournalClassList)",
                DAInTranAdjustedDataColumn.TableName, (int)JournalClass.Zan));
            whereQuery.Parameters.Add(
                DatabaseFactory.CreateParameter("@JournalClassList", beCondition.JournalClass));

            // BuId is chosen as in AppendWhereQueryReflectMoney: the Bu condition's own Id,
            // otherwise commonBuId, and only when the Id is positive.
            if (beCondition.MgrBuCondition.Id > 0)
            {
                if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    whereQuery.Append(
                        string.Format("{0}.{1}", DAInTranAdjustedDataColumn.TableName, DAInTranAdjustedDataColumn.BuId),
                        beCondition.MgrBuCondition.Id);
                }
                else
                {
                    whereQuery.Append(
                        string.Format("{0}.{1}", DAInTranAdjustedDataColumn.TableName, DAInTranAdjustedDataColumn.BuId),
                        commonBuId);
                }
            }

            // isMonthDelete is false only when MgrBuCondition.Id is 0 and buManageMode is AllKmk.
            // The delete is then narrowed to Month 0, the rows the report query reads as carried
            // forward, and the monthly rows stay.
            if (!isMonthDelete)
            {
                whereQuery.Append(string.Format("{0}.{1}", DAInTranAdjustedDataColumn.TableName, DAInTranAdjustedDataColumn.Month), 0);
            }

            // Returns the affected-row count from ExecuteCommand.
            return gateway.ExecuteCommand(queryString, whereQuery.Parameters);
        }
        #endregion
    }
}
