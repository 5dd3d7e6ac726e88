/*
 * Builds and runs SQL over the journal tables JournalHeader, JournalData and JournalRem, returning
 * header IDs, a single neighbouring ID, search rows and counts. AppendWherePhrase turns a
 * BEInputSlipCondition into a WHERE clause plus parameters through a WhereQueryBuilder that writes
 * into the same StringBuilder as the SELECT text. Select, SelectNeighbor and SelectTrade share
 * that clause, while SelectIdList builds its own filter on JournalData alone. Each query method
 * appends its clauses in a fixed order (SELECT, lock hint, WHERE, GROUP BY, ORDER BY, trailing
 * limit or hint) and then reads the rows through an IDataReader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using System.Data;
using TORMETO.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>仕訳データ操作クラス</summary>
    [ExceptionContext(DAJournal.Info, DAJournal.ErrCode,  ServerLayerType.DataAccess)]
    [SessionContext]
    [LoggingContext]
    internal partial class DAJournal : ContextBoundObject
    {
        /// <summary>コンポーネント名称</summary>
        internal const string Info = "仕訳";
        /// <summary>エラー識別文字列</summary>
        internal const string ErrCode = "DAJNL";

        /// <summary>月またぎ月締める処理のバッチサイズ</summary>
        private const int BatchUpdateDrCrMatchNumberBlockCount = 10;

        /// <summary>速度調整用定数</summary>
        private const int AdjustmentRate = 1000;

        /// <summary>仕訳摘要追加件数</summary>
        private const int RemInsertMaxCount = 150;

        /// <summary>使用中マスタID一覧取得クエリの書式</summary>
        private const string SelectUsedIdListQueryFormat = " SELECT {1} AS MasterId FROM {0} WHERE {1} IS NOT NULL GROUP BY {1}";


        /// <summary>
        /// 指定条件式を条件に入力伝票テーブルから主キー群を取得するクエリキーの生成
        /// </summary>
        /// <param name="whereQuery">WHERE用クエリビルダ</param>
        /// <param name="beCondition">入力伝票検索条件格納エンティティ</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInputSlipCondition beCondition)
        {
            // The clause always opens with the header/line join, so every later helper call can
            // append further conditions to an existing WHERE. Callers list JournalHeader and
            // JournalData comma-separated and depend on this join; with a null condition the join
            // is the whole clause.
            whereQuery.AppendQuery("WHERE JournalHeader.Id = JournalData.HeaderId");

            // A null condition means no filtering beyond the join. This early return also keeps
            // IsWhereRem from ever receiving null from this method.
            if (beCondition == null)
            {
                return;
            }

            // ID検索条件
            if (beCondition.HeaderId != 0 || beCondition.HeaderIdCollection.Count > 0)
            {
                // Unlike the other conditions, the header ID condition is handed to the helper
                // only when a non-zero ID or at least one ID in the collection is present.
                WhereQueryBuilderHelper.Append(
                    whereQuery,
                    beCondition.HeaderIdOperator,
                    "HeaderId",
                    beCondition.HeaderId,
                    beCondition.HeaderIdCollection);
            }

            // 日付検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.DateOperator,
                "Date",
                beCondition.Date,
                beCondition.DateCollection);

            // 発行元IDで仕訳ヘッダを検索
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.MgrIdOperator,
                "JournalHeader.MgrId",
                beCondition.MgrId,
                beCondition.MgrIdCollection);

            // 入力者ID検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.InputAreaUserIdOperator,
                "InputAreaUserId",
                beCondition.InputAreaUserId,
                beCondition.InputAreaUserIdCollection);

            // 入力日時検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.InputDateTimeOperator,
                "InputDateTime",
                beCondition.InputDateTime,
                beCondition.InputDateTimeCollection);

            // 科目ID検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.KmkIdOperator,
                "KmkId",
                beCondition.KmkId,
                beCondition.KmkIdCollection);

            // 補助科目検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.HojoIdOperator,
                "HojoId",
                beCondition.HojoId,
                beCondition.HojoIdCollection);

            // 所属ID
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.ShoIdOperator,
                "ShoId",
                beCondition.ShoId,
                beCondition.ShoIdCollection);

            // 部門ID
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.BuIdOperator,
                "BuId",
                beCondition.BuId,
                beCondition.BuIdCollection);

            // 入力プログラム区分検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.InputProgramClassOperator,
                "InputProgramClass",
                beCondition.InputProgramClass,
                beCondition.InputProgramClassCollection);
            // 配賦ID
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.JournalAllocationIdOperator,
                "JournalAllocationId",
                beCondition.JournalAllocationId,
                beCondition.JournalAllocationIdCollection);

            // 伝票番号検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.NumberOperator,
                "JournalHeader.Number",
                beCondition.Number,
                beCondition.NumberCollection);

            // 仕訳区分検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.JournalClassOperator,
                "JournalClass",
                beCondition.JournalClass,
                beCondition.JournalClassCollection);

            // 補助入力区分検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.AuxiliaryInputModeOperator,
                "AuxiliaryInputMode",
                beCondition.AuxiliaryInputMode,
                beCondition.AuxiliaryInputModeCollection);

            // 金額指定がBetweenの場合はここで
            if (beCondition.MoneyOperator == WhereQueryOperator.Between)
            {
                // Only the Between operator for money is handled, here with hand-written SQL. Any
                // other MoneyOperator value adds no money condition at all. Between needs exactly
                // two values, from and to.
                if ((beCondition.MoneyCollection == null)
                    || (beCondition.MoneyCollection.Count != 2))
                {
                    // The exception is thrown with the message as shown, before any money
                    // parameters are added.
                    TormetoDAException ex = new TormetoDAException("WhereQueryOperator.Between は2つのパラメータのみ指定可能です。");
                    throw ex;
                }


                // 消費税込みの場合は、出せる値の最大が大きくなり、絞込みたい項目は大きくなるみたいで分かりにくいので
                // 税金が取込なら税込みの値でぐちゃぐちゃ合わせる感じで書いておく。
                whereQuery.AppendQuery(
                    "AND JournalData.KmkId IS NOT NULL " +
            "AND (((Money + TaxMoney >= @MoneyFrom AND Money + TaxMoney <= @MoneyTo) " +
                "AND TaxCalcMode = 1) " +
            "OR ((Money >= @MoneyFrom AND Money <= @MoneyTo) " +
                "AND (TaxCalcMode = 0 " +
                "OR TaxCalcMode = 2))) ");
                // The range is inclusive at both ends. Lines with TaxCalcMode 1 compare Money +
                // TaxMoney, modes 0 and 2 compare Money alone, and any other mode never matches;
                // lines with a null KmkId are excluded. Example: Money 1000, TaxMoney 100, range
                // 1050–1200 matches under mode 1 (1100) but not under mode 0 (1000).
                whereQuery.Parameters.Add(
                    DatabaseFactory.CreateParameter("@MoneyFrom", DbType.Currency, beCondition.MoneyCollection[0]));
                // The second collection entry supplies the upper bound; the first supplied
                // @MoneyFrom above.
                whereQuery.Parameters.Add(
                    DatabaseFactory.CreateParameter("@MoneyTo", DbType.Currency, beCondition.MoneyCollection[1]));
            }

            // 仕訳状態検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.StateOperator,
                "JournalHeader.State",
                beCondition.State,
                beCondition.StateCollection);

            // 更新日時検索条件
            WhereQueryBuilderHelper.Append(
                whereQuery,
                beCondition.UpdateTimeOperator,
                "JournalHeader.UpdateTime",
                beCondition.UpdateTime);

            // 入力モジュール名
            WhereQueryBuilderHelper.AppendString(
                whereQuery,
                beCondition.InputModuleNameOperator,
                "InputModuleName",
                beCondition.InputModuleName,
                beCondition.InputModuleNameCollection,
                true,
                64);

            // Conditions on the JournalRem rows go into a separate builder and are wrapped as a
            // HeaderId IN (SELECT ... FROM JournalRem ...) subquery, so a header matches when any
            // one of its remark rows satisfies them.
            if (DAJournal.IsWhereRem(beCondition))
            {
                StringBuilder sbHeaderId = new StringBuilder();
                // This builder writes into sbHeaderId rather than the main query text, so the
                // helper calls below extend the subquery.
                WhereQueryBuilder whereQueryHeader = new WhereQueryBuilder(sbHeaderId);

                sbHeaderId.Append(
                    "HeaderId IN (SELECT HeaderId FROM JournalRem");

                // 摘要区分検索条件
                // 小さなことですが摘要区分では何でもでもインデックス(InTranTypeクラスタインデックス)を使いたい
                WhereQueryBuilderHelper.Append(
                    whereQueryHeader,
                    beCondition.InTranTypeOperator,
                    "InTranType",
                    beCondition.InTranType,
                    beCondition.InTranTypeCollection);

                // IncludeNoLabel changes the label filter only for In and NotIn. For every other
                // operator both branches make the same call.
                if (beCondition.IncludeNoLabel)
                {
                    if (beCondition.LabelIdOperator == WhereQueryOperator.In
                        || beCondition.LabelIdOperator == WhereQueryOperator.NotIn)
                    {
                        // A nullable copy of the label list is made so that a null entry can be
                        // appended without changing the condition's own LabelIdCollection.
                        List<int?> labelList =
                            new List<int?>(beCondition.LabelIdCollection.Cast<int?>());
                        labelList.Add(null);
                        WhereQueryBuilderHelper.Append(
                            whereQueryHeader,
                            beCondition.LabelIdOperator,
                            "LabelId",
                            beCondition.LabelId,
                            labelList);
                    }
                    else
                    {
                        WhereQueryBuilderHelper.Append(
                            whereQueryHeader,
                            beCondition.LabelIdOperator,
                            "LabelId",
                            beCondition.LabelId,
                            beCondition.LabelIdCollection);
                    }
                }
                else
                {
                    WhereQueryBuilderHelper.Append(
                        whereQueryHeader,
                        beCondition.LabelIdOperator,
                        "LabelId",
                        beCondition.LabelId,
                        beCondition.LabelIdCollection);
                }

                // ラベル検索条件
                WhereQueryBuilderHelper.AppendString(
                    whereQueryHeader,
                    beCondition.LabelStringOperator,
                    "LabelString",
                    beCondition.LabelString,
                    null,
                    30);

                // 摘要検索条件
                WhereQueryBuilderHelper.AppendString(
                    whereQueryHeader,
                    beCondition.SummaryOperator,
                    "Summary",
                    beCondition.Summary,
                    beCondition.SummaryCollection,
                    256);

                // 備考１検索条件
                WhereQueryBuilderHelper.AppendString(
                    whereQueryHeader,
                    beCondition.Number1Operator,
                    "Number1",
                    beCondition.Number1,
                    null,
                    6);

                // 備考２検索条件
                WhereQueryBuilderHelper.AppendString(
                    whereQueryHeader,
                    beCondition.Number2Operator,
                    "Number2",
                    beCondition.Number2,
                    null,
                    23);


                // Closes the IN subquery. Every JournalRem condition has to be appended before
                // this point.
                sbHeaderId.Append(")");

                whereQuery.AppendSubQuery(sbHeaderId.ToString());
                // The subquery's parameters were collected in the inner builder. They must be
                // copied into the outer builder, because only the outer builder's parameters are
                // passed when the query runs.
                whereQuery.Parameters.AddRange(whereQueryHeader.Parameters);
            }
        }

        /// <summary>
        /// 仕訳摘要データ条件で絞込みが必要か調べる
        /// </summary>
        /// <param name="beCondition">入力伝票検索条件格納エンティティ</param>
        /// <returns>仕訳摘要データ条件に関する条件の有無</returns>
        private static bool IsWhereRem(BEInputSlipCondition beCondition)
        {
            // Returns true when any of the InTranType, LabelId, LabelString, Summary, Number1 or
            // Number2 operators is not None, and false only when all six are None.
            // AppendWherePhrase calls it only with a non-null condition.
            if ((beCondition == null) || (beCondition.InTranTypeOperator == WhereQueryOperator.None))
            {
                if ((beCondition.LabelIdOperator == WhereQueryOperator.None)
                    && (beCondition.LabelStringOperator == WhereQueryOperator.None)
                    && (beCondition.SummaryOperator == WhereQueryOperator.None)
                    && (beCondition.Number1Operator == WhereQueryOperator.None)
                    && (beCondition.Number2Operator == WhereQueryOperator.None))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 指定条件式を条件に入力伝票テーブルから主キー群を取得(Readのみ)
        /// </summary>
        /// <returns>仕訳IDリスト</returns>
        /// <param name="beCondition">入力伝票検索条件格納エンティティ</param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> Select(BEInputSlipCondition beCondition)
        {
            // Read-only overload: same filtering and ordering, with no update lock hints.
            return Select(beCondition, false);
        }
        /// <summary>
        /// 指定条件式を条件に入力伝票テーブルから主キー群を取得
        /// </summary>
        /// <returns>仕訳IDリスト</returns>
        /// <param name="beCondition">入力伝票検索条件格納エンティティ</param>
        /// <param name="withUpdlock">updlockするか</param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> Select(BEInputSlipCondition beCondition, bool withUpdlock)
        {
            List<int> result = new List<int>();
            // Large In lists of header IDs are split into chunks of 2000 and each chunk is queried
            // separately. Any other operator, or a null collection, goes straight to SelectCore as
            // one query.
            if (beCondition != null && beCondition.HeaderIdOperator == WhereQueryOperator.In && beCondition.HeaderIdCollection != null)
            {
                // One cloned condition is reused for every chunk. Only its HeaderIdCollection is
                // replaced on each pass, so all other filters stay the same.
                BEInputSlipCondition condition = beCondition.Clone();
                // Example with 4500 IDs: passes start at 0, 2000 and 4000, taking 2000, 2000 and
                // 500 IDs. An empty collection runs no query and returns an empty list.
                for (int headerId = 0; headerId < beCondition.HeaderIdCollection.Count; headerId += 2000)
                {
                    List<int> headerIdRange = null;
                    // The last chunk takes whatever remains. With exactly 2000 IDs, 0 + 2000 >=
                    // 2000 selects this branch and takes all 2000 in one pass.
                    if (headerId + 2000 >= beCondition.HeaderIdCollection.Count)
                    {
                        headerIdRange = beCondition.HeaderIdCollection.GetRange(headerId, beCondition.HeaderIdCollection.Count - headerId);
                    }
                    else
                    {
                        headerIdRange = beCondition.HeaderIdCollection.GetRange(headerId, 2000);
                    }
                    condition.HeaderIdCollection.Clear();
                    condition.HeaderIdCollection.AddRange(headerIdRange);
                    // Sorting happens inside each chunk's query. The combined list is the chunks'
                    // results appended in chunk order.
                    result.AddRange(SelectCore(condition, withUpdlock));
                }
                // Returns here so the chunked path never falls through to the single-query call
                // below.
                return result;
            }
            return SelectCore(beCondition, withUpdlock);
        }
        /// <summary>
        /// Wraps the joined header/line query in a derived table named Temp and groups it by
        /// HeaderId, Date and Number. This yields one row per header even though the join produces
        /// one row per JournalData line, and the header IDs are returned in the requested order.
        /// </summary>
        private List<int> SelectCore(BEInputSlipCondition beCondition, bool withUpdlock)
        {
            List<int> result = new List<int>();
            Database db = new Database();
            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(sbQuery);

            sbQuery.Append("SELECT HeaderId FROM (");
            sbQuery.Append(
                "SELECT JournalData.HeaderId AS HeaderId, JournalHeader.Date AS Date, JournalHeader.Number AS Number FROM JournalHeader, JournalData");
            if (withUpdlock)
            {
                // The SQL Server style hint is placed right after the FROM list, before the WHERE
                // clause.
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // クエリ作成
            AppendWherePhrase(whereQueryBuilder, beCondition);
            if (withUpdlock)
            {
                // The PostgreSQL style hint is placed after the WHERE clause, at the end of the
                // inner query inside the parentheses.
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            sbQuery.Append(") AS Temp");

            // Date and Number are grouped along with HeaderId so they can be used in the ORDER BY
            // of the grouped result.
            sbQuery.Append(" GROUP BY HeaderId, Date, Number");

            // 並び順
            List<string> orderbyStatement = new List<string>();

            // Id order is the default, used when the condition is null.
            BEInputSlipCondition.OrderByType orderType = BEInputSlipCondition.OrderByType.Id;
            // beConditionがnullだったら発生順にする
            if (beCondition != null)
            {
                orderType = beCondition.OrderBy;
            }

            switch (orderType)
            {
                // 発生順
                case BEInputSlipCondition.OrderByType.Id:
                    orderbyStatement.Add("HeaderId");
                    break;

                // 日付、伝票番号、発生順
                case BEInputSlipCondition.OrderByType.Date:
                    // Date order sorts by date, then slip number, then header ID as the final
                    // tie-breaker.
                    orderbyStatement.Add("Date");
                    orderbyStatement.Add("Number");
                    orderbyStatement.Add("HeaderId");
                    break;

                // Any other OrderBy value leaves the list empty, so no ORDER BY is emitted and row
                // order is left to the database.
                default:
                    break;
            }

            if (orderbyStatement.Count > 0)
            {
                // A single direction applies to every sort column. A null condition or
                // OrderByDirection true gives ASC. Example: Date order descending produces "ORDER
                // BY Date DESC, Number DESC, HeaderId DESC".
                string ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";

                sbQuery.Append(" ORDER BY " + String.Join(", ", orderbyStatement.ConvertAll<string>(
                    new Converter<string, string>(delegate(string s)
                    {
                        return s + ascdesc;
                    })).ToArray()));
            }

            // 指定条件式を条件に仕訳を全件取得
            using (IDataReader dr = db.ExecuteReader(sbQuery.ToString(),
                                                     whereQueryBuilder.Parameters.ToArray(),
                                                     CommandBehavior.Default))
            {
                while (dr.Read())
                {
                    // Only the first column, HeaderId, is read from each grouped row.
                    result.Add(TableGateway.FromDBInt(dr, 0));
                }
            }

            return result;
        }



        /// <summary>
        /// 指定条件式を条件に入力伝票テーブルから前後のどちらかの主キーを取得
        /// </summary>
        /// <returns>前のIDの場合はマイナスIDで返す</returns>
        /// <param name="beCondition">入力伝票検索条件格納エンティティ</param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectNeighbor(BEInputSlipCondition beCondition)
        {
            // Read-only overload: same lookup with no update lock hints.
            return SelectNeighbor(beCondition, false);
        }
        /// <summary>
        /// 指定条件式を条件に入力伝票テーブルから前後のどちらかの主キーを取得
        /// </summary>
        /// <returns>前のIDの場合はマイナスIDで返す</returns>
        /// <param name="beCondition">入力伝票検索条件格納エンティティ</param>
        /// <param name="withUpdlock">updlockするか</param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectNeighbor(BEInputSlipCondition beCondition, bool withUpdlock)
        {
            // Finds the one header ID that comes next in the chosen order. Returns 0 when no row
            // qualifies.
            List<int> result = new List<int>();
            JournalHeaderGateway th_headerTable = new JournalHeaderGateway();
            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(sbQuery);

            // Select
            sbQuery.AppendFormat(
                "SELECT {0} ",
                DatabaseFactory.GetTopForSqlServer(1));

            // The JournalHeader and JournalData join itself comes from AppendWherePhrase, which
            // runs below only when the condition is not null.
            sbQuery.AppendFormat(
                "HeaderId FROM JournalHeader, JournalData");
            // In date order with a known previous header, that header's Date, Number and Id are
            // joined in as a one-row derived table (PreId, PreDate, PreNumber). The WHERE clause
            // below compares against them.
            if ((beCondition != null) && (beCondition.OrderBy == BEInputSlipCondition.OrderByType.Date)
                && (beCondition.PreJournalHeaderId != 0))
            {
                // 全角スペースじゃない半角スペース
                sbQuery.Append(
                    ", (SELECT Id AS PreId, Date AS PreDate, Number AS PreNumber" +
                        " FROM JournalHeader" +
                        " WHERE JournalHeader.Id = " + beCondition.PreJournalHeaderId.ToString() +
                    ") AS PreJournalHeader");
            }
            if (withUpdlock)
            {
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhrase(whereQueryBuilder, beCondition);
                // Keeps rows strictly after (ASC) or before (DESC) the previous header, compared
                // as the tuple (Date, Number, Id). Example with ASC and previous (D, 5, 30): (D,
                // 5, 31) and (D, 6, 1) qualify, while (D, 5, 30) and (D, 4, 99) do not.
                if ((beCondition.OrderBy == BEInputSlipCondition.OrderByType.Date)
                    && (beCondition.PreJournalHeaderId != 0))
                {
                    string gtlt = beCondition.OrderByDirection ? ">" : "<";
                    // 全角スペースじゃない半角スペース
                    whereQueryBuilder.AppendQuery(
                          " AND (JournalHeader.Date " + gtlt + " PreDate" +
                          " OR (JournalHeader.Date = PreDate AND JournalHeader.Number " + gtlt + " PreNumber)" +
                        " OR (JournalHeader.Date = PreDate AND JournalHeader.Number = PreNumber AND JournalHeader.Id " + gtlt + " PreId))");
                }
            }

            StringBuilder sbOrder = new StringBuilder();
            // SELECT文の最後の方にくっつける方をここに入れる
            if ((beCondition == null) || (beCondition.OrderBy == BEInputSlipCondition.OrderByType.Id))
            {
                // 今の仕様の場合ID順が無い場合＝新規作成の時
                // 新規作成直前の仕訳についての判定の為のID降順
                // （これによりBEInputSlipを使い回すと新規作成後に再度呼ぶと二度と取れない様になるが
                // それは正しいので良い）
                sbOrder.AppendFormat(
                    " ORDER BY HeaderId");
                // In Id order the sort is descending when there is no condition, when HeaderId is
                // 0, or when the operator is LessThan, so the single row taken is the highest
                // qualifying ID. Otherwise it is ascending and the lowest qualifying ID is taken.
                sbOrder.Append((beCondition == null) || (beCondition.HeaderId == 0)
                    || (beCondition.HeaderIdOperator == WhereQueryOperator.LessThan) ?
                    " DESC" : " ASC");
            }
            else
            {
                // In date order the rows are sorted by DateClass / 100 on JournalData, then
                // Number, then HeaderId, all in one direction. This matches the tuple comparison
                // above.
                sbOrder.AppendFormat(
                    " ORDER BY JournalData.DateClass / 100{0}, JournalData.Number{0}, JournalData.HeaderId{0}",
                    beCondition.OrderByDirection ? " ASC" : " DESC");
            }
            sbQuery.Append(sbOrder.ToString());
            // The PostgreSQL style row limit goes at the very end, after ORDER BY. The SQL Server
            // style TOP went right after SELECT.
            sbQuery.AppendFormat(
                " {0}",
                DatabaseFactory.GetTopForPostgeSql(1));
            // This hint is appended after the trailing row limit, so it ends the statement.
            if (withUpdlock)
            {
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // 指定条件式を条件に仕訳を取得
            using (IDataReader dr = th_headerTable.ExecuteReader(sbQuery, whereQueryBuilder.Parameters))
            {
                while (dr.Read())
                {
                    result.Add(TableGateway.FromDBInt(dr, 0));
                }
            }

            // 結果が無ければ0、あれば先頭のID
            return result.Count == 0 ? 0 : result[0];
        }



        /// <summary>
        /// 指定条件に一致する仕訳の伝票ID、発行元ID、日付、伝票番号、部門IDを含んだJournalSearchResultエンティティのリストを作って返す
        /// </summary>
        /// <returns>JournalSearchResultエンティティのリスト</returns>
        /// <param name="beCondition">入力伝票検索条件格納エンティティ</param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEJournalSearchResult> SelectTrade(BEInputSlipCondition beCondition)
        {
            // Returns one row per distinct combination of header and line BuId, so a header
            // appears once for each distinct department among its lines.
            List<BEJournalSearchResult> result = new List<BEJournalSearchResult>();
            Database db = new Database();
            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(sbQuery);

            // 仕訳ヘッダと仕訳データから取得する条件式を生成
            sbQuery.Append(
                "SELECT DISTINCT JournalHeader.Id, JournalHeader.MgrId, JournalHeader.Date, JournalHeader.Number, JournalData.BuId FROM JournalHeader, JournalData");

            // WHERE条件生成
            if (beCondition != null)
            {
                AppendWherePhrase(whereQueryBuilder, beCondition);
            }
            else
            {
                // With no condition, only the join is emitted so that JournalHeader and
                // JournalData are still paired by header ID.
                whereQueryBuilder.AppendQuery("WHERE JournalHeader.Id = JournalData.HeaderId");
            }

            // 発生順で作成
            sbQuery.Append(" ORDER BY JournalHeader.Id");
            // The sort is always by header ID. Only the direction follows the condition: ascending
            // when it is null or OrderByDirection is true.
            sbQuery.Append((beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC");

            // 指定条件式を条件に仕訳を全件取得
            using (IDataReader dr = db.ExecuteReader(sbQuery.ToString(),
                                                     whereQueryBuilder.Parameters.ToArray(),
                                                     CommandBehavior.Default))
            {
                while (dr.Read())
                {
                    BEJournalSearchResult jsr = new BEJournalSearchResult();

                    int idx = 0;

                    // Columns are read by position in the SELECT order: Id, MgrId, Date, Number,
                    // BuId. BuId alone is read through TableGateway.FromDBInt, and the other four
                    // with GetInt32.
                    jsr.Id = dr.GetInt32(idx++);
                    jsr.MgrId = dr.GetInt32(idx++);
                    jsr.Date = (IntDate)dr.GetInt32(idx++);
                    jsr.Number = dr.GetInt32(idx++);
                    jsr.BuId = TableGateway.FromDBInt(dr, idx++);

                    result.Add(jsr);
                }
            }

            return result;
        }


        /// <summary>
        /// データのカウント数（行数と仕訳数）
        /// </summary>
        /// <returns>データのカウント数を格納したEntityDataCountです。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual EntityDataCount SelectDataCount()
        {
            EntityDataCount result = new EntityDataCount();
            Database db = new Database();
            // Counts all header rows and sums their LineTotalCount with no filter. SUM yields NULL
            // over zero rows while COUNT(*) yields 0, and the second column is read through
            // FromDBInt.
            String query = "SELECT COUNT(*), SUM(LineTotalCount) FROM JournalHeader";

            using (IDataReader dr = db.ExecuteReader(query, CommandBehavior.Default))
            {
                int idx = 0;
                // The aggregate query returns a single row. If no row were read, the
                // EntityDataCount would be returned as newly constructed.
                if (dr.Read())
                {
                    result.HeaderCount = dr.GetInt32(idx++);
                    result.DataCount = TableGateway.FromDBInt(dr, idx++);
                }
            }

            // 結果返却
            return result;
        }


        /// <summary>
        /// 削除された仕訳データのカウント数（行数と仕訳数）
        /// </summary>
        /// <returns>削除された仕訳データのカウント数を格納したEntityDataCountです。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual EntityDataCount SelectDeletedDataCount()
        {
            EntityDataCount result = new EntityDataCount();
            Database db = new Database();

            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder wqBuilder = new WhereQueryBuilder(sbQuery);

            // Same totals as SelectDataCount, restricted to headers whose State is Deleted or
            // TemporaryDeleted.
            sbQuery.Append(
                "SELECT COUNT(*), SUM(LineTotalCount) FROM JournalHeader");
            // The In operator is given the two-state list. JournalState.Registered is passed in
            // the helper's single-value argument position.
            WhereQueryBuilderHelper.Append(
                wqBuilder,
                WhereQueryOperator.In,
                "State",
                JournalState.Registered,
                new List<JournalState>(new JournalState[]
                    {JournalState.Deleted, JournalState.TemporaryDeleted}));
            using (IDataReader dr = db.ExecuteReader(sbQuery.ToString(),
                                                     wqBuilder.Parameters.ToArray(),
                                                     CommandBehavior.Default))
            {
                int idx = 0;
                if (dr.Read())
                {
                    result.HeaderCount = dr.GetInt32(idx++);
                    result.DataCount = TableGateway.FromDBInt(dr, idx++);
                }
            }

            // 結果返却
            return result;
        }


        /// <summary>
        /// 指定された条件と発行元・部門の条件に一致する仕訳IDを取得
        /// </summary>
        /// <returns>仕訳ID一覧</returns>
        /// <param name="beCondition">入力伝票検索条件格納エンティティ</param>
        /// <param name="mgrBu">発行元群部門群</param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEJournalId> SelectIdList(
            BEInputSlipCondition beCondition,
            MgrBuCondition mgrBu)
        {
            // 条件式を発行元IDか部門群ID（ない場合は発行元IDと組み合わせる）で作り直す
            BEInputSlipCondition condition = beCondition.Clone();

            // Rewrites a clone of the condition so that it is narrowed to one manager, one
            // department, or a department group. The caller's condition object is not modified by
            // these assignments.
            switch (mgrBu.Type)
            {
                case MgrBuConditionType.Mgr:
                    condition.MgrId = mgrBu.Id;
                    break;

                case MgrBuConditionType.Bu:
                    condition.BuId = mgrBu.Id;
                    break;

                case MgrBuConditionType.BuGroup:
                    // For a department group, the group's MgrId and its expanded department ID
                    // list are added, with In as the department operator.
                    condition.MgrId = mgrBu.BuGroup.MgrId;
                    condition.BuIdCollection.AddRange(mgrBu.BuGroup.ExpandIdList);
                    condition.BuIdOperator = WhereQueryOperator.In;
                    break;

                default:
                    // Any MgrBuConditionType other than Mgr, Bu or BuGroup is rejected.
                    TormetoArgumentException ex = new TormetoArgumentException("想定外のエンティティ種類が指定されました。");
                    throw ex;
            }

            // Passing IntDate.Empty skips the lock-date condition in the overload below.
            return SelectIdList(condition, IntDate.Empty);
        }

        /// <summary>
        /// 指定された条件に一致する仕訳IDと仕訳データ件数を取得
        /// </summary>
        /// <returns>仕訳ID一覧</returns>
        /// <param name="beCondition">入力伝票検索条件格納エンティティ</param>
        /// <param name="journalLockDate">月次の処理範囲として最後に月締めした日付、ポストする日付</param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEJournalId> SelectIdList(
            BEInputSlipCondition beCondition,
            IntDate journalLockDate)
        {
            // Returns each matching header ID together with its count of JournalData lines,
            // reading JournalData only. The condition must not be null and its DateCollection must
            // hold at least two entries, from and to.
            List<BEJournalId> result = new List<BEJournalId>();
            // When IsOverBu is true, BuId is selected and grouped on, and the department filter is
            // applied in C# below instead of in SQL.
            bool overBu = IsOverBu(beCondition);

            // クエリビルダ
            Database db = new Database();
            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder wqBuilder = new WhereQueryBuilder(sbQuery);
            // このSQLにはDateClassによる範囲指定で高速化を図ってる
            sbQuery.AppendFormat(
                "SELECT{0} HeaderId, COUNT(*) FROM JournalData",
                overBu ? " BuId," : string.Empty);

            // WHERE条件
            int dateClassFrom = BEJournalTool.GetDateClass(beCondition.DateCollection[0], JournalClass.Zan);
            int dateClassTo = BEJournalTool.GetDateClass(beCondition.DateCollection[1], JournalClass.Close3);
            // The inclusive DateClass range runs from the first date combined with
            // JournalClass.Zan to the second date combined with JournalClass.Close3, both values
            // computed by BEJournalTool.GetDateClass.
            wqBuilder.AppendQuery("WHERE (DateClass >= @DateClassFrom AND DateClass <= @DateClassTo)");
            wqBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@DateClassFrom", DbType.Int32, dateClassFrom));
            wqBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@DateClassTo", DbType.Int32, dateClassTo));

            // These filters use plain column names because only JournalData is queried. Unlike
            // AppendWherePhrase, the MgrId column is not qualified with a table name.
            WhereQueryBuilderHelper.Append(
                wqBuilder,
                beCondition.MgrIdOperator,
                "MgrId",
                beCondition.MgrId,
                beCondition.MgrIdCollection);

            WhereQueryBuilderHelper.Append(
                wqBuilder,
                beCondition.KmkIdOperator,
                "KmkId",
                beCondition.KmkId,
                beCondition.KmkIdCollection);

            WhereQueryBuilderHelper.Append(
                wqBuilder,
                beCondition.HojoIdOperator,
                "HojoId",
                beCondition.HojoId,
                beCondition.HojoIdCollection);

            // The SQL department filter is skipped when IsOverBu is true, because those rows are
            // filtered against BuIdCollection after reading.
            if (!overBu)
            {
                WhereQueryBuilderHelper.Append(
                    wqBuilder,
                    beCondition.BuIdOperator,
                    "BuId",
                    beCondition.BuId,
                    beCondition.BuIdCollection);
            }

            WhereQueryBuilderHelper.Append(
                wqBuilder,
                beCondition.StateOperator,
                "State",
                beCondition.State,
                beCondition.StateCollection);

            // This condition is appended straight to the query text after the WHERE clause is
            // already open, so it relies on the DateClass condition having started it. It keeps
            // only lines whose DateClass / 100 is greater than the lock date.
            if (journalLockDate != IntDate.Empty)
            {
                /* ３．本年度内月締めの場合 */
                sbQuery.Append(" AND DateClass / 100 > @Date_JournalLock");
                wqBuilder.Parameters.Add(
                    DatabaseFactory.CreateParameter("@Date_JournalLock", DbType.Int32, (int)journalLockDate));
            }

            // The input program class is stored on JournalHeader, so it is checked through a
            // HeaderId IN subquery over JournalHeader.Id. The subquery's parameters are then
            // merged into the outer builder.
            if (beCondition.InputProgramClassOperator != WhereQueryOperator.None)
            {
                StringBuilder sbInputProgramClassQuery = new StringBuilder();
                WhereQueryBuilder wqInputProgramClassBuilder = new WhereQueryBuilder(sbInputProgramClassQuery);

                sbInputProgramClassQuery.Append("HeaderId IN (SELECT Id FROM JournalHeader");
                WhereQueryBuilderHelper.Append(
                    wqInputProgramClassBuilder,
                    beCondition.InputProgramClassOperator,
                    "InputProgramClass",
                    beCondition.InputProgramClass,
                    beCondition.InputProgramClassCollection);

                sbInputProgramClassQuery.Append(")");

                wqBuilder.AppendSubQuery(sbInputProgramClassQuery.ToString());
                wqBuilder.Parameters.AddRange(wqInputProgramClassBuilder.Parameters);
            }

            // Grouping yields one count per header, or one per header and department when IsOverBu
            // is true. Number and DateClass are included so they can appear in the ORDER BY.
            sbQuery.AppendFormat(
                " GROUP BY HeaderId, Number, DateClass{0}",
                overBu ? ", BuId" : string.Empty);

            // 並び順
            StringBuilder sbOrder = new StringBuilder();
            // Id order sorts by HeaderId. Date order sorts by DateClass / 100, then Number, then
            // HeaderId, with a single direction throughout. Any other value emits no ORDER BY.
            switch (beCondition.OrderBy)
            {
                case BEInputSlipCondition.OrderByType.Id:
                    sbOrder.AppendFormat(
                        " ORDER BY HeaderId{0}",
                        beCondition.OrderByDirection ? " ASC" : " DESC");
                    break;

                case BEInputSlipCondition.OrderByType.Date:
                    sbOrder.AppendFormat(
                        " ORDER BY DateClass / 100{0}, Number{0}, HeaderId{0}",
                        beCondition.OrderByDirection ? " ASC" : " DESC");
                    break;

                default:
                    break;
            }
            sbQuery.Append(sbOrder.ToString());

            // 実行
            using (IDataReader dr = db.ExecuteReader(sbQuery.ToString(),
                                                     wqBuilder.Parameters.ToArray(),
                                                     CommandBehavior.Default))
            {
                // Rows for a department outside BuIdCollection are skipped. Counts for the same
                // header across several allowed departments are summed into one entry, and each
                // header keeps the position of its first row. Example: header 7 with BuId 3 (2
                // lines) and BuId 5 (1 line), set {3, 5}, gives one entry with count 3.
                if (overBu)
                {
                    // 部門群の指定がある場合はC#で条件に合致する部門に該当する仕訳件数を計算する
                    HashSet<int> buIdSet = new HashSet<int>(beCondition.BuIdCollection);
                    Dictionary<int, BEJournalId> expand = new Dictionary<int, BEJournalId>();
                    while (dr.Read())
                    {
                        int i = 0;
                        // In this mode BuId is the first column, followed by HeaderId and the
                        // count, matching the SELECT column order.
                        int buId = dr.GetInt32(i++);
                        if (buIdSet.Contains(buId))
                        {
                            BEJournalId be = new BEJournalId();
                            be.JournalHeaderId = dr.GetInt32(i++);
                            be.JournalDataCount = dr.GetInt32(i++);
                            if (expand.ContainsKey(be.JournalHeaderId))
                            {
                                // The entry already in the result list is updated in place through
                                // the dictionary, so the list never holds duplicate header IDs.
                                expand[be.JournalHeaderId].JournalDataCount += be.JournalDataCount;
                            }
                            else
                            {
                                result.Add(be);
                                expand.Add(be.JournalHeaderId, be);
                            }
                        }
                    }
                }
                else
                {
                    // Without the department expansion, each grouped row is already one header, so
                    // rows are added as they are read: HeaderId first, then the count.
                    while (dr.Read())
                    {
                        BEJournalId be = new BEJournalId();
                        int i = 0;
                        be.JournalHeaderId = dr.GetInt32(i++);
                        be.JournalDataCount = dr.GetInt32(i++);
                        result.Add(be);
                    }
                }
            }

            return result;
        }
    }
}
