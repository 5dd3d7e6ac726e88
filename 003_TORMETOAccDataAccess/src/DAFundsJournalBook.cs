/*
 * Reads journal lines for a cash-flow report and for a financing report. Each public method of the
 * outer class creates a new DACashFlowJournalBook or DAFinancingJournalBook and passes the call
 * on, so nothing is shared between calls. A report first gets the ordered ids of the lines that
 * match a condition, or the sorted funds item ids those lines map to. It then passes the line ids
 * back to fetch headers and paired debit/credit details. DACashFlowJournalBook inherits the query
 * building and overrides the select, from and where pieces to handle cash-flow items, sub-accounts
 * and departments, and large id sets are split so that each block runs as its own query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 資金出納明細表用のデータアクセス
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAFundsJournalBook : ContextBoundObject
    {
        #region 資金繰り表用の公開関数

        /// <summary>
        /// 仕訳IDリストを取得する：資金繰り表用
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TransactionSupport()]
        [MethodExceptionAttribute()]
        public virtual List<BEFundsJournalDataId> SelectIdList_CashFlow(BEFundsJournalBookIdListCondition beCondition)
        {
            // Each call builds a new data-access object, and the nested classes have no instance
            // fields, so nothing carries over between calls. Inside SelectIdList, the cash-flow
            // variant decides whether to filter departments in SQL or in memory.
            DACashFlowJournalBook dao = new DACashFlowJournalBook();
            return dao.SelectIdList(beCondition);
        }

        /// <summary>
        /// 仕訳IDリストを取得する：資金調達計画表用
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TransactionSupport()]
        [MethodExceptionAttribute()]
        public virtual List<BEFundsJournalDataId> SelectIdList_Financing(BEFundsJournalBookIdListCondition beCondition)
        {
            // The financing variant uses the base implementation: funds items are mapped through
            // the financing ids of the account and the tax account, and no department condition is
            // applied.
            DAFinancingJournalBook dao = new DAFinancingJournalBook();
            return dao.SelectIdList(beCondition);
        }

        /// <summary>
        /// 資金項目IDリストを取得する：資金繰り表用
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TransactionSupport()]
        [MethodExceptionAttribute()]
        public virtual List<int> SelectFundsItemIdList_CashFlow(BEFundsJournalBookIdListCondition beCondition)
        {
            // Returns distinct cash-flow item ids in ascending order. Each matching line
            // contributes up to three ids: account or sub-account, profit/loss, and tax account.
            // In Direct mode the profit/loss column is the constant 0, so 0 is in the result
            // whenever any line matches.
            DACashFlowJournalBook dao = new DACashFlowJournalBook();
            return dao.SelectFundsItemIdList(beCondition);
        }

        /// <summary>
        /// 資金項目IDリストを取得する：資金調達計画表用
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [TransactionSupport()]
        [MethodExceptionAttribute()]
        public virtual List<int> SelectFundsItemIdList_Financing(BEFundsJournalBookIdListCondition beCondition)
        {
            // Returns the distinct financing item ids of the matching lines in ascending order,
            // with two candidates per line. With IsInTax the tax column is the constant 0, so 0
            // joins the result whenever a row matches.
            DAFinancingJournalBook dao = new DAFinancingJournalBook();
            return dao.SelectFundsItemIdList(beCondition);
        }

        /// <summary>
        /// ヘッダリストを取得する：資金繰り表用
        /// </summary>
        /// <param name="journalDataIdList"></param>
        /// <returns></returns>
        [TransactionSupport()]
        [MethodExceptionAttribute()]
        public virtual List<BEFundsJournalBookHeader> GetHeaderList(List<BEFundsJournalDataId> journalDataIdList)
        {
            // There is only a cash-flow version. DACashFlowJournalBook inherits GetHeaderList
            // unchanged, so the result is what the base class would give. The input is the id list
            // returned by a SelectIdList method, and several ids of the same header are queried
            // once.
            DACashFlowJournalBook dao = new DACashFlowJournalBook();
            return dao.GetHeaderList(journalDataIdList);
        }

        /// <summary>
        /// 明細データリストを取得する：資金繰り表用
        /// </summary>
        /// <param name="journalDataIdList"></param>
        /// <returns></returns>
        [TransactionSupport()]
        [MethodExceptionAttribute()]
        public virtual List<BEFundsJournalBookDetail> GetDetailList_CashFlow(List<BEFundsJournalDataId> journalDataIdList)
        {
            // The cash-flow detail select reads CfFundTradeMode and CfPLTradeMode into the two
            // trade flags of each detail. Each row comes from pairing the debit and credit lines
            // that share a header and a line number.
            DACashFlowJournalBook dao = new DACashFlowJournalBook();
            return dao.GetDetailList(journalDataIdList);
        }

        /// <summary>
        /// 明細データリストを取得する：資金調達計画表用
        /// </summary>
        /// <param name="journalDataIdList"></param>
        /// <returns></returns>
        [TransactionSupport()]
        [MethodExceptionAttribute()]
        public virtual List<BEFundsJournalBookDetail> GetDetailList_Financing(List<BEFundsJournalDataId> journalDataIdList)
        {
            // The financing detail select puts FinancingTradeMode in the fund-trade position and a
            // constant 0 in the profit/loss position, so PLTradeMode is false on every returned
            // detail.
            DAFinancingJournalBook dao = new DAFinancingJournalBook();
            return dao.GetDetailList(journalDataIdList);
        }

        /// <summary>
        /// 指定条件・科目ID/補助ID集合に該当する仕訳が存在するか判定：資金繰り表用
        /// </summary>
        /// <param name="kmkIdList"></param>
        /// <param name="hojoIdList"></param>
        /// <returns></returns>
        [TransactionSupport()]
        [MethodExceptionAttribute()]
        public virtual bool ExistsJournal_CashFlow(BEFundsJournalBookIdListCondition beCondition, List<int> kmkIdList, List<int> hojoIdList)
        {
            // Returns true as soon as one line matches the condition with an account id from
            // kmkIdList or a sub-account id from hojoIdList. The two lists are tried in separate
            // queries, so matching either one is enough. If both lists are empty, it returns false
            // without running a query.
            DACashFlowJournalBook dao = new DACashFlowJournalBook();
            return dao.ExistsKmkHojoJournal(beCondition, kmkIdList, hojoIdList);
        }

        /// <summary>
        /// 指定条件・科目ID集合に該当する仕訳が存在するか判定：資金調達計画表用
        /// </summary>
        /// <param name="kmkIdList"></param>
        /// <returns></returns>
        [TransactionSupport()]
        [MethodExceptionAttribute()]
        public virtual bool ExistsJournal_Financing(BEFundsJournalBookIdListCondition beCondition, List<int> kmkIdList)
        {
            // Returns true when some registered line in the condition's range uses one of the
            // account ids, either directly or, when IsInTax is false, as its tax account. An empty
            // list gives false without a query.
            DAFinancingJournalBook dao = new DAFinancingJournalBook();
            return dao.ExistsKmkJournal(beCondition, kmkIdList);
        }

        #endregion

        #region 資金調達計画表用の内部クラス

        /// <summary>
        /// 資金調達計画表用のデータアクセス
        /// </summary>
        private class DAFinancingJournalBook
        {
            /// <summary>
            /// マスタの最大件数 - 一度のクエリで指定するIDの件数の上限
            /// </summary>
            private const int MaxMasterCount = 2000;

            #region publicメソッド

            /// <summary>
            /// 仕訳IDリストを取得する
            /// </summary>
            /// <returns></returns>
            public virtual List<BEFundsJournalDataId> SelectIdList(BEFundsJournalBookIdListCondition beCondition)
            {
                // DACashFlowJournalBook overrides this to choose between this core query and one
                // that filters departments in memory after reading.
                return this.SelectIdListCore(beCondition);
            }

            /// <summary>
            /// 仕訳IDリストを取得する
            /// </summary>
            /// <param name="beCondition"></param>
            /// <returns></returns>
            protected virtual List<BEFundsJournalDataId> SelectIdListCore(BEFundsJournalBookIdListCondition beCondition)
            {
                // クエリ文を作る
                StringBuilder sbQuery = new StringBuilder();
                // The query text is taken only from sbQuery, which whereQuery was given, so the
                // pieces must be appended in SQL order: select, from, the where phrase, then ORDER
                // BY. whereQuery.Parameters is the list bound when the query runs.
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

                // selectコマンド
                sbQuery.Append(this.GetSelectQueryForSelectIdList());

                // fromコマンド
                sbQuery.Append(this.GetFromQueryForSelectIdList());

                // whereコマンド
                if (beCondition != null)
                {
                    // With a null condition no where phrase is added at all, so the state, range
                    // and funds item filters are all absent.
                    this.AppendWherePhrase(whereQuery, beCondition, true);
                }
                // orderby
                sbQuery.Append(this.GetOrderQueryForSelectIdList());

                // 取得結果
                List<BEFundsJournalDataId> journalDataIdList = new List<BEFundsJournalDataId>();

                // クエリを実行
                using (IDataReader reader = new Database().ExecuteReader(sbQuery.ToString(), whereQuery.Parameters.ToArray()))
                {
                    // Rows arrive in ORDER BY order, so the returned list is ordered by journal
                    // date, number, header id, line number and then side.
                    while (reader.Read())
                    {
                        journalDataIdList.Add(this.CreateFundsJournalDataIdFromReader(reader));
                    }
                }

                return journalDataIdList;
            }

            /// <summary>
            /// 仕訳IDリストを取得する時の、selectコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetSelectQueryForSelectIdList()
            {
                // Returns three columns, which CreateFundsJournalDataIdFromReader reads by
                // position: header id, data id, side. Any change to their order or count needs the
                // same change in that reader.
                return "SELECT JH.Id, JD.Id, JD.DrCrMode ";
            }

            /// <summary>
            /// 仕訳IDリストを取得する時の、fromコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetFromQueryForSelectIdList()
            {
                // Kmk is joined twice, once as the line's account and once as its tax account
                // (TaxKmk), so the funds item condition can test either. JournalRem is an outer
                // join, so a line without a remark row still qualifies, with null label columns.
                // The cash-flow class overrides this clause to add the Hojo join.
                return "FROM JournalData AS JD INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JD.JournalHeaderId = JH.Id) LEFT OUTER JOIN JournalRem AS JR ON (JD.JournalHeaderId = JR.JournalHeaderId AND JD.LineNumber = JR.LineNumber) LEFT JOIN Kmk AS Kmk ON (JD.KmkId = Kmk.Id) LEFT JOIN Kmk AS TaxKmk ON (JD.TaxKmkId = TaxKmk.Id) ";
            }

            /// <summary>
            /// whereコマンドを追加する
            /// </summary>
            /// <param name="whereQuery"></param>
            /// <param name="beCondition"></param>
            /// <param name="useFundsItemCondition">資金項目条件を使用する場合にtrue</param>
            protected virtual void AppendWherePhrase(WhereQueryBuilder whereQuery, BEFundsJournalBookIdListCondition beCondition, bool useFundsItemCondition)
            {
                // 仕訳状態
                whereQuery.Append("JH.State", JournalState.Registered);

                // 伝票日付出力区分範囲
                int dateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
                int dateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);
                // BEJournalTool.GetDateClass turns each end of the range into one integer from a
                // date and a journal class. Both ends are then compared inclusively against
                // JH.DateClass.
                whereQuery.AppendRange("JH.DateClass", new BERangeCondition<int>(dateClassFrom, true, dateClassTo, true));

                // 入力日付範囲
                if (!beCondition.InputDateFrom.IsEmpty() && !beCondition.InputDateTo.IsEmpty())
                {
                    // The input-date range applies only when both input dates are set; if only one
                    // is set, no input-date filter is added.
                    DateTime inputDateFrom = (DateTime)beCondition.InputDateFrom;
                    DateTime inputDateTo = (DateTime)beCondition.InputDateTo;
                    // Moves the upper bound to the last millisecond of that day. A To at midnight
                    // then covers lines input at any time that day, for example at 18:30, instead
                    // of stopping at 00:00.
                    inputDateTo = inputDateTo.AddDays(1).AddMilliseconds(-1);
                    whereQuery.AppendRange("JH.InputDateTime", new BERangeCondition<DateTime>(inputDateFrom, inputDateTo));
                }

                // 番号範囲
                if (beCondition.JournalNumberFrom != 0 && beCondition.JournalNumberTo != 0)
                {
                    // A bound of 0 means unset. The number range applies only when both ends are
                    // nonzero, and then it is inclusive at both ends.
                    whereQuery.AppendRange("JH.Number", new BERangeCondition<int>(beCondition.JournalNumberFrom, true, beCondition.JournalNumberTo, true));
                }

                // 管理区分
                whereQuery.AppendCollection("JH.ManageClass", DAReport.GetManageClassFlags(beCondition.ManageClassType));

                // 資金項目条件
                if (useFundsItemCondition)
                {
                    // The side decides which financing id of the account is compared: DrCrMode 1
                    // uses DrFinancingId and 2 uses CrFinancingId. For example, a credit line
                    // whose account has CrFinancingId 7 matches when FinancingItemId is 7,
                    // whatever its DrFinancingId is.
                    StringBuilder sbDirect = new StringBuilder();
                    sbDirect.Append("(JD.DrCrMode = 1 AND Kmk.DrFinancingId = @FinancingItemId) OR ");
                    sbDirect.Append("(JD.DrCrMode = 2 AND Kmk.CrFinancingId = @FinancingItemId)");

                    // When IsInTax is false, a line can also qualify through its tax account's
                    // financing id on the same side. When it is true, only the line's own account
                    // counts, and FinancingTradeMode 1 is required further down.
                    if (!beCondition.IsInTax)
                    {
                        sbDirect.Append(" OR (JD.DrCrMode = 1 AND TaxKmk.DrFinancingId = @FinancingItemId) OR (JD.DrCrMode = 2 AND TaxKmk.CrFinancingId = @FinancingItemId)");
                    }
                    whereQuery.AppendSubQuery(sbDirect.ToString());
                    // @FinancingItemId is bound once and referenced by every alternative in the
                    // sub-condition.
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@FinancingItemId", beCondition.FinancingItemId));
                }

                // ラベル条件
                if (beCondition.LabelSetting != null)
                {
                    // A label filter is added only when there are label ids or when unlabelled
                    // lines are requested. An empty id list without IncludeNoLabel leaves labels
                    // unfiltered.
                    if (beCondition.LabelSetting.IdList.Count > 0 || beCondition.LabelSetting.IncludeNoLabel)
                    {
                        if (beCondition.LabelSetting.IncludeNoLabel)
                        {
                            // A null is appended after the ids so that lines without a label id
                            // can match alongside the listed labels. The list is built as int?
                            // only so that it can hold that null.
                            var labelIdList = new List<int?>();
                            labelIdList.AddRange(beCondition.LabelSetting.IdList.Select(id => (int?)id));
                            labelIdList.Add(null);
                            whereQuery.AppendCollection("JR.LabelId", labelIdList, true);
                        }
                        else
                        {
                            whereQuery.AppendCollection("JR.LabelId", beCondition.LabelSetting.IdList, true);
                        }
                    }
                    // Label text is matched separately from the id filter, and only when it is
                    // non-empty.
                    if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
                    {
                        whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text, 30);
                    }
                }

                // 税を含まない場合の条件
                if (beCondition.IsInTax)
                {
                    // Applies only with IsInTax: lines must then have FinancingTradeMode 1, which
                    // goes together with leaving out the tax-account alternatives above.
                    whereQuery.AppendQuery("AND (JD.FinancingTradeMode = 1) ");
                }
            }

            /// <summary>
            /// 仕訳IDリストを取得する時の、orderbyコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetOrderQueryForSelectIdList()
            {
                // Uses the same leading keys as the header and detail queries (date, number,
                // header id), so the three results list journals in the same order.
                return "ORDER BY JH.Date ASC, JH.Number ASC, JH.Id ASC, JD.LineNumber ASC, JD.DrCrMode ASC ";
            }

            /// <summary>
            /// Reads the three columns in select order. The side column is read as a 16-bit integer
            /// and cast to DrCrMode.
            /// </summary>
            protected virtual BEFundsJournalDataId CreateFundsJournalDataIdFromReader(IDataReader reader)
            {
                int ordinal = 0;

                var beId = new BEFundsJournalDataId
                {
                    HeaderId = TableGateway.FromDBInt(reader, ordinal++),
                    DataId = TableGateway.FromDBInt(reader, ordinal++),
                    DrCrMode = (DrCrMode)reader.GetInt16(ordinal++),
                };

                return beId;
            }

            /// <summary>
            /// 資金項目IDリストを取得する
            /// </summary>
            /// <returns></returns>
            public virtual List<int> SelectFundsItemIdList(BEFundsJournalBookIdListCondition beCondition)
            {
                // DACashFlowJournalBook overrides this to switch to in-memory department filtering
                // when the department list is large.
                return this.SelectFundsItemIdListCore(beCondition);
            }

            /// <summary>
            /// 資金項目IDリストを取得する
            /// </summary>
            /// <param name="beCondition"></param>
            /// <returns></returns>
            protected virtual List<int> SelectFundsItemIdListCore(BEFundsJournalBookIdListCondition beCondition)
            {
                // クエリ文を作る
                StringBuilder sbQuery = new StringBuilder();
                // Uses the same from clause and where phrase as the id query but passes false for
                // the funds item condition, so the result lists every item the matching lines map
                // to instead of testing one item.
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

                // selectコマンド
                sbQuery.Append(this.GetSelectQueryForSelectFundsItemIdList(beCondition));

                // fromコマンド
                sbQuery.Append(this.GetFromQueryForSelectIdList());

                // whereコマンド
                if (beCondition != null)
                {
                    this.AppendWherePhrase(whereQuery, beCondition, false);
                }

                // 取得結果
                List<int> fundsItemIdList = new List<int>();

                // クエリを実行
                using (IDataReader reader = new Database().ExecuteReader(sbQuery.ToString(), whereQuery.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        // Each row gives a small set of ids, so duplicates within a row collapse
                        // there; duplicates across rows are removed after the loop.
                        fundsItemIdList.AddRange(this.CreateFundsItemIdSetFromReader(reader));
                    }
                }

                // ソートして返す
                fundsItemIdList = fundsItemIdList.Distinct().ToList();
                // Distinct and then Sort give an ascending list with no repeats. For example, rows
                // yielding {3, 5} and {5, 0} end as 0, 3, 5.
                fundsItemIdList.Sort();
                return fundsItemIdList;
            }

            /// <summary>
            /// 資金項目IDリストを取得する時の、selectコマンドのクエリ文字列を取得する
            /// </summary>
            /// <param name="beCondition"></param>
            /// <returns></returns>
            protected virtual string GetSelectQueryForSelectFundsItemIdList(BEFundsJournalBookIdListCondition beCondition)
            {
                // Builds two columns. The first is the account's financing id for the line's side.
                // The second is the tax account's financing id for the same side, unless IsInTax
                // is set, in which case the second column is the constant 0.
                var sbQuery = new StringBuilder();
                sbQuery.Append("SELECT ");

                sbQuery.Append("(CASE WHEN JD.DrCrMode = 1 THEN Kmk.DrFinancingId ");
                sbQuery.Append("WHEN JD.DrCrMode = 2 THEN Kmk.CrFinancingId ");
                // A side other than 1 or 2 yields 0 instead of an id.
                sbQuery.Append("ELSE 0 END) AS KmkFinancingId, ");

                if (!beCondition.IsInTax)
                {
                    sbQuery.Append("(CASE WHEN JD.DrCrMode = 1 THEN TaxKmk.DrFinancingId ");
                    sbQuery.Append("WHEN JD.DrCrMode = 2 THEN TaxKmk.CrFinancingId ");
                    sbQuery.Append("ELSE 0 END) ");
                }
                else
                {
                    sbQuery.Append("0 ");
                }
                sbQuery.Append("AS TaxKmkFinancingId ");

                return sbQuery.ToString();
            }

            /// <summary>
            /// Reads both columns into a HashSet, so a line whose account and tax account map to
            /// the same item adds that item once. A 0 from a CASE default or from the IsInTax
            /// constant goes in like any other id.
            /// </summary>
            protected virtual HashSet<int> CreateFundsItemIdSetFromReader(IDataReader reader)
            {
                int ordinal = 0;

                var idSet = new HashSet<int>
                {
                    TableGateway.FromDBInt(reader, ordinal++),
                    TableGateway.FromDBInt(reader, ordinal++),
                };

                return idSet;
            }

            /// <summary>
            /// ヘッダリストを取得する
            /// </summary>
            /// <param name="journalDataIdList"></param>
            /// <returns></returns>
            public virtual List<BEFundsJournalBookHeader> GetHeaderList(List<BEFundsJournalDataId> journalDataIdList)
            {
                var headerList = new List<BEFundsJournalBookHeader>();

                // 伝票データIDリストから伝票ヘッダIDの一意リストに変換
                var headerIdList = new List<int>();
                // Builds the distinct header ids in the order they are first seen. A journal with
                // several lines, or with both sides, appears many times in the input but is
                // queried only once.
                journalDataIdList.ForEach(journalDataId =>
                {
                    if (!headerIdList.Contains(journalDataId.HeaderId))
                    {
                        headerIdList.Add(journalDataId.HeaderId);
                    }
                });

                // An empty input returns an empty list without querying.
                if (headerIdList.Count == 0)
                {
                    return headerList;
                }

                // いっぺんに引数が多くてパフォーマンスが出ない場合は分割する
                for (int i = 0; i < headerIdList.Count; i += MaxMasterCount)
                {
                    // Each chunk of MaxMasterCount ids becomes one query. This constant binds to
                    // 2000 here even when the method is called on DACashFlowJournalBook, whose own
                    // 1000 applies only inside its own members. For example, 4500 headers run
                    // three queries with 2000, 2000 and 500 ids. Their results are appended in
                    // chunk order, each chunk sorted by its own ORDER BY.
                    var tmp = headerIdList.Skip(i).Take(MaxMasterCount).ToList();
                    headerList.AddRange(this.GetHeaderListCore(tmp));
                }

                return headerList;
            }

            /// <summary>
            /// ヘッダリストを取得する
            /// </summary>
            /// <param name="headerIdList"></param>
            /// <returns></returns>
            protected virtual List<BEFundsJournalBookHeader> GetHeaderListCore(List<int> headerIdList)
            {
                var headerList = new List<BEFundsJournalBookHeader>();

                // Returns early so that no empty IN list is built.
                if (headerIdList.Count == 0)
                {
                    return headerList;
                }

                // クエリ文を作る
                StringBuilder sbQuery = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

                // selectコマンド
                sbQuery.Append(this.GetSelectQueryForGetHeaderList());

                // fromコマンド
                sbQuery.Append(this.GetFromQueryForGetHeaderList());

                // whereコマンド
                whereQuery.AppendCollection("JH.Id", headerIdList);

                // orderby
                sbQuery.Append(this.GetOrderQueryForGetHeaderList());

                // クエリを実行
                using (var reader = new Database().ExecuteReader(sbQuery.ToString(), whereQuery.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        headerList.Add(this.CreateHeaderFromReader(reader));
                    }
                }

                return headerList;
            }

            /// <summary>
            /// ヘッダリストを取得する時の、selectコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetSelectQueryForGetHeaderList()
            {
                // Nineteen columns that CreateHeaderFromReader reads by position; the two lists
                // must stay in the same order.
                return "SELECT JH.Id, JH.Date, JH.Number, JH.JournalClass, JH.ManageClass, JH.InputDateTime, JH.InputProgramClass, JH.InputMode, JH.InputModuleName, JH.Reserve1, JH.Reserve2, JH.Reserve3, JH.ReserveMoney1, JH.ReserveMoney2, JH.ReserveMoney3, JH.ReserveString1, JH.ReserveString2, JH.ReserveString3, JH.UpdateTime ";
            }

            /// <summary>
            /// ヘッダリストを取得する時の、fromコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetFromQueryForGetHeaderList()
            {
                return "FROM JournalHeader AS JH ";
            }

            /// <summary>
            /// ヘッダリストを取得する時の、orderbyコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetOrderQueryForGetHeaderList()
            {
                return "ORDER BY JH.Date ASC, JH.Number ASC, JH.Id ASC ";
            }

            /// <summary>
            /// Non-nullable columns are read directly, while InputDateTime, UpdateTime and the
            /// string columns go through the TableGateway helpers. The enum columns are stored as
            /// 16-bit integers and cast.
            /// </summary>
            protected virtual BEFundsJournalBookHeader CreateHeaderFromReader(IDataReader reader)
            {
                BEFundsJournalBookHeader header = new BEFundsJournalBookHeader();

                int ordinal = 0;
                header.JournalHeaderId = reader.GetInt32(ordinal++);
                header.Date = (IntDate)reader.GetInt32(ordinal++);
                header.Number = reader.GetInt32(ordinal++);
                header.JournalClass = (JournalClass)reader.GetInt16(ordinal++);
                header.ManageClass = (ManageClass)reader.GetInt16(ordinal++);
                header.InputDateTime = TableGateway.FromDBDateTime(reader, ordinal++);
                header.InputProgramClass = (InputProgramClass)reader.GetInt16(ordinal++);
                header.InputMode = (JournalInputMode)reader.GetInt16(ordinal++);
                header.InputModuleName = TableGateway.FromDBString(reader, ordinal++);
                header.Reserve1 = reader.GetInt32(ordinal++);
                header.Reserve2 = reader.GetInt32(ordinal++);
                header.Reserve3 = reader.GetInt32(ordinal++);
                header.ReserveMoney1 = reader.GetDecimal(ordinal++);
                header.ReserveMoney2 = reader.GetDecimal(ordinal++);
                header.ReserveMoney3 = reader.GetDecimal(ordinal++);
                header.ReserveString1 = TableGateway.FromDBString(reader, ordinal++);
                header.ReserveString2 = TableGateway.FromDBString(reader, ordinal++);
                header.ReserveString3 = TableGateway.FromDBString(reader, ordinal++);
                header.UpdateTime = TableGateway.FromDBDateTime(reader, ordinal++);

                return header;
            }

            /// <summary>
            /// 明細データリストを取得する
            /// </summary>
            /// <param name="journalDataIdList"></param>
            /// <returns></returns>
            public virtual List<BEFundsJournalBookDetail> GetDetailList(List<BEFundsJournalDataId> journalDataIdList)
            {
                var detailList = new List<BEFundsJournalBookDetail>();

                // Ids are not deduplicated here. They are chunked in input order with 2000 per
                // query, and the results of each chunk are appended in turn.
                if (journalDataIdList.Count == 0)
                {
                    return detailList;
                }

                // いっぺんに引数が多くてパフォーマンスが出ない場合は分割する
                for (int i = 0; i < journalDataIdList.Count; i += MaxMasterCount)
                {
                    var tmp = journalDataIdList.Skip(i).Take(MaxMasterCount).ToList();
                    detailList.AddRange(this.GetDetailListCore(tmp));
                }

                return detailList;
            }

            /// <summary>
            /// 明細データリストを取得する
            /// </summary>
            /// <param name="journalDataIdList"></param>
            /// <returns></returns>
            protected virtual List<BEFundsJournalBookDetail> GetDetailListCore(List<BEFundsJournalDataId> journalDataIdList)
            {
                var detailList = new List<BEFundsJournalBookDetail>();

                if (journalDataIdList.Count == 0)
                {
                    return detailList;
                }

                // The ids are split by side because the paired query matches debit ids and credit
                // ids against different aliases. Ids with any other side are dropped.
                var drIdList = new List<int>();
                var crIdList = new List<int>();
                journalDataIdList.ForEach(journalDataId =>
                {
                    if (journalDataId.DrCrMode == DrCrMode.Dr)
                    {
                        drIdList.Add(journalDataId.DataId);
                    }
                    else if (journalDataId.DrCrMode == DrCrMode.Cr)
                    {
                        crIdList.Add(journalDataId.DataId);
                    }
                });

                // If no id has side Dr or Cr, no query runs and the result is empty.
                if (drIdList.Count == 0 && crIdList.Count == 0)
                {
                    return detailList;
                }

                // クエリ文を作る
                StringBuilder sbQuery = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

                // selectコマンド
                sbQuery.Append(this.GetSelectQueryForGetDetailList());

                // fromコマンド
                sbQuery.Append(this.GetFromQueryForGetDetailList(whereQuery, drIdList, crIdList));

                // orderby
                sbQuery.Append(this.GetOrderQueryForGetDetailList());

                // クエリを実行
                using (IDataReader reader = new Database().ExecuteReader(sbQuery.ToString(), whereQuery.Parameters.ToArray()))
                {
                    // Each row becomes one detail that holds both the debit line and the credit
                    // line of a pair, with DrCrMode telling which side's id was requested.
                    while (reader.Read())
                    {
                        detailList.Add(this.CreateDetailFromReader(reader));
                    }
                }

                return detailList;
            }

            /// <summary>
            /// 明細データリストを取得する時の、selectコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetSelectQueryForGetDetailList()
            {
                // 損益取引区分の列の位置には定数0を取得する
                var literalColumn = DatabaseFactory.GetLiteralColumn(0, DbType.Int16, 0);

                // The column order is the contract with CreateDetailFromReader: side, fund-trade
                // flag, profit/loss trade flag, then the fields of the pair. Date and Number are
                // not selected, but the ORDER BY on the derived table still uses them.
                return string.Format("SELECT DrCrMode, FinancingTradeMode, {0}, JournalHeaderId, LineNumber, DrId, DrTaxCalcMode, DrBuId, DrKmkId, DrHojoId, DrTaxClassId, DrTaxKmkId, DrMoney, DrTaxMoney, DrTaxOrgMoney, DrStamp, DrBankTransferState, DrReserve1, DrReserve2, DrReserve3, CrId, CrTaxCalcMode, CrBuId, CrKmkId, CrHojoId, CrTaxClassId, CrTaxKmkId, CrMoney, CrTaxMoney, CrTaxOrgMoney, CrStamp, CrBankTransferState, CrReserve1, CrReserve2, CrReserve3, RemId, Number1, Number2, LabelId, LabelString, Summary ", literalColumn);
            }

            /// <summary>
            /// 明細データリストを取得する時の、fromコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetFromQueryForGetDetailList(WhereQueryBuilder whereQuery, List<int> drIdList, List<int> crIdList)
            {
                // Produces FROM ((debit subquery) UNION (credit subquery)) AS FJD, or a single
                // parenthesised subquery when only one side has ids. Each side writes its WHERE
                // into its own builder, and its parameters are then copied into whereQuery,
                // because only that list is bound when the query runs.
                var sbQuery = new StringBuilder();
                sbQuery.Append("FROM ((");
                StringBuilder sbSubQuery = null;
                WhereQueryBuilder subWhereQuery = null;

                // 借方データ
                if (drIdList.Count > 0)
                {
                    sbSubQuery = new StringBuilder();
                    subWhereQuery = new WhereQueryBuilder(sbSubQuery);

                    // The debit half selects the pairs whose debit line id is in drIdList; its
                    // DrCrMode column carries the debit side.
                    sbSubQuery.Append(this.GetSelectSubQueryForGetDetailList(DrCrMode.Dr));
                    sbSubQuery.Append(this.GetFromSubQueryForGetDetailList());

                    // Filters on the debit line's id. The credit half below filters the same kind
                    // of pair row on the credit line's id.
                    subWhereQuery.AppendCollection("JDDR.Id", drIdList);

                    // 借方のクエリが完成したら追加
                    sbQuery.Append(sbSubQuery.ToString());
                    whereQuery.Parameters.AddRange(subWhereQuery.Parameters);
                }

                // 貸方データ
                if (crIdList.Count > 0)
                {
                    // 初めてじゃないならUNIONを追加
                    if (sbSubQuery != null)
                    {
                        // UNION is inserted only when the debit half has been written, which is
                        // detected by sbSubQuery being non-null. UNION drops identical rows, but a
                        // pair requested on both sides still yields two rows because their
                        // DrCrMode values differ.
                        sbQuery.Append(") UNION (");
                    }

                    sbSubQuery = new StringBuilder();
                    subWhereQuery = new WhereQueryBuilder(sbSubQuery);

                    sbSubQuery.Append(this.GetSelectSubQueryForGetDetailList(DrCrMode.Cr));
                    sbSubQuery.Append(this.GetFromSubQueryForGetDetailList());

                    subWhereQuery.AppendCollection("JDCR.Id", crIdList);

                    // 貸方のクエリが完成したら追加
                    sbQuery.Append(sbSubQuery.ToString());
                    whereQuery.Parameters.AddRange(subWhereQuery.Parameters);
                }

                sbQuery.Append(")) AS FJD ");

                return sbQuery.ToString();
            }

            protected virtual string GetSelectSubQueryForGetDetailList(DrCrMode drCrMode)
            {
                // Only the DrCrMode column switches between the debit and credit alias. Every
                // other column comes from the same aliases in both halves, so the debit-side and
                // credit-side rows of one pair differ only in that column. Date and Number are
                // exposed for the outer ORDER BY.
                string drCrModeColumn = drCrMode == DrCrMode.Dr ? "JDDR.DrCrMode" : "JDCR.DrCrMode";

                return string.Format("SELECT JH.Date AS Date, JH.Number AS Number, {0} AS DrCrMode, JDDR.CfFundTradeMode AS CfFundTradeMode, JDDR.CfPLTradeMode AS CfPLTradeMode, JDDR.FinancingTradeMode AS FinancingTradeMode, JDDR.JournalHeaderId AS JournalHeaderId, JDDR.LineNumber AS LineNumber, JDDR.Id AS DrId, JDDR.TaxCalcMode AS DrTaxCalcMode, JDDR.BuId AS DrBuId, JDDR.KmkId AS DrKmkId, JDDR.HojoId AS DrHojoId, JDDR.TaxClassId AS DrTaxClassId, JDDR.TaxKmkId AS DrTaxKmkId, JDDR.Money AS DrMoney, JDDR.TaxMoney AS DrTaxMoney, JDDR.TaxOrgMoney AS DrTaxOrgMoney, JDDR.Stamp AS DrStamp, JDDR.BankTransferState AS DrBankTransferState, JDDR.Reserve1 AS DrReserve1, JDDR.Reserve2 AS DrReserve2, JDDR.Reserve3 AS DrReserve3, JDCR.Id AS CrId, JDCR.TaxCalcMode AS CrTaxCalcMode, JDCR.BuId AS CrBuId, JDCR.KmkId AS CrKmkId, JDCR.HojoId AS CrHojoId, JDCR.TaxClassId AS CrTaxClassId, JDCR.TaxKmkId AS CrTaxKmkId, JDCR.Money AS CrMoney, JDCR.TaxMoney AS CrTaxMoney, JDCR.TaxOrgMoney AS CrTaxOrgMoney, JDCR.Stamp AS CrStamp, JDCR.BankTransferState AS CrBankTransferState, JDCR.Reserve1 AS CrReserve1, JDCR.Reserve2 AS CrReserve2, JDCR.Reserve3 AS CrReserve3, JR.Id AS RemId, JR.Number1 AS Number1, JR.Number2 AS Number2, JR.LabelId AS LabelId, JR.LabelString AS LabelString, JR.Summary AS Summary ", drCrModeColumn);
            }

            /// <summary>
            /// データ部の共通クエリ文字列取得
            /// </summary>
            /// <returns></returns>
            protected virtual string GetFromSubQueryForGetDetailList()
            {
                // Pairs each debit line (DrCrMode 1) with the credit line (DrCrMode 2) that has
                // the same header and line number. All joins are inner, so a line with no
                // opposite-side partner, or with no JournalRem row, yields no detail, unlike the
                // id query, where JournalRem is an outer join.
                return "FROM JournalData AS JDDR INNER JOIN JournalData AS JDCR ON (JDDR.JournalHeaderId = JDCR.JournalHeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) INNER JOIN JournalRem AS JR ON (JR.JournalHeaderId = JDDR.JournalHeaderId) AND (JR.LineNumber = JDDR.LineNumber) INNER JOIN JournalHeader AS JH ON (JDDR.JournalHeaderId = JH.Id) ";
            }

            /// <summary>
            /// 明細データリストを取得する時の、orderbyコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetOrderQueryForGetDetailList()
            {
                // Uses the column aliases of the derived table, not JH or JD, because the query
                // runs against FJD.
                return "ORDER BY Date ASC, Number ASC, JournalHeaderId ASC, LineNumber ASC, DrCrMode ASC ";
            }

            /// <summary>
            /// Reads every column by position, in the order the detail select lists them. A nonzero
            /// trade flag becomes true: for example, a FinancingTradeMode of 1 sets FundTradeMode
            /// to true, while the constant 0 makes PLTradeMode false for financing details.
            /// </summary>
            protected virtual BEFundsJournalBookDetail CreateDetailFromReader(IDataReader reader)
            {
                int ordinal = 0;

                var data = new BEFundsJournalBookDetail();

                data.DrCrMode = (DrCrMode)reader.GetInt16(ordinal++);
                data.FundTradeMode = reader.GetInt16(ordinal++) == 0 ? false : true;
                data.PLTradeMode = reader.GetInt16(ordinal++) == 0 ? false : true;
                var slipData = new BEFundsJournalBookData();
                slipData.JournalHeaderId = reader.GetInt32(ordinal++);
                slipData.LineNumber = reader.GetInt32(ordinal++);
                slipData.DrId = reader.GetInt32(ordinal++);
                slipData.DrTaxCalcMode = (TaxCalcMode)reader.GetInt16(ordinal++);
                slipData.DrBuId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.DrKmkId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.DrHojoId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.DrTaxClassId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.DrTaxKmkId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.DrMoney = reader.GetDecimal(ordinal++);
                slipData.DrTaxMoney = reader.GetDecimal(ordinal++);
                slipData.DrTaxOrgMoney = reader.GetDecimal(ordinal++);
                slipData.DrStamp = (StampMode)reader.GetInt16(ordinal++);
                slipData.DrBankTransferState = (BankTransferState)reader.GetInt16(ordinal++);
                slipData.DrReserve1 = reader.GetInt32(ordinal++);
                slipData.DrReserve2 = reader.GetInt32(ordinal++);
                slipData.DrReserve3 = reader.GetInt32(ordinal++);
                slipData.CrId = reader.GetInt32(ordinal++);
                slipData.CrTaxCalcMode = (TaxCalcMode)reader.GetInt16(ordinal++);
                slipData.CrBuId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.CrKmkId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.CrHojoId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.CrTaxClassId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.CrTaxKmkId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.CrMoney = reader.GetDecimal(ordinal++);
                slipData.CrTaxMoney = reader.GetDecimal(ordinal++);
                slipData.CrTaxOrgMoney = reader.GetDecimal(ordinal++);
                slipData.CrStamp = (StampMode)reader.GetInt16(ordinal++);
                slipData.CrBankTransferState = (BankTransferState)reader.GetInt16(ordinal++);
                slipData.CrReserve1 = reader.GetInt32(ordinal++);
                slipData.CrReserve2 = reader.GetInt32(ordinal++);
                slipData.CrReserve3 = reader.GetInt32(ordinal++);
                // RemId is read as a plain int because the inner join on JournalRem means a remark
                // row exists. The other remark columns go through the TableGateway helpers.
                slipData.RemId = reader.GetInt32(ordinal++);
                slipData.Number1 = TableGateway.FromDBString(reader, ordinal++);
                slipData.Number2 = TableGateway.FromDBString(reader, ordinal++);
                slipData.LabelId = TableGateway.FromDBInt(reader, ordinal++);
                slipData.LabelString = TableGateway.FromDBString(reader, ordinal++);
                slipData.Summary = TableGateway.FromDBString(reader, ordinal++);
                data.SlipData = slipData;

                return data;
            }

            /// <summary>
            /// 指定条件・科目ID集合に該当する仕訳が存在するか判定
            /// </summary>
            /// <param name="kmkIdList"></param>
            /// <returns></returns>
            public bool ExistsKmkJournal(BEFundsJournalBookIdListCondition beCondition, List<int> kmkIdList)
            {
                // An empty list returns false at once. Otherwise the ids are sent in blocks of
                // 2000 with one query per block, and the first block with a hit returns true
                // without running the rest.
                if (kmkIdList.Count == 0)
                {
                    return false;
                }

                // いっぺんに引数が多くてパフォーマンスが出ない場合は分割する
                if (kmkIdList.Count > 0)
                {
                    var kmkIdSplitIdList = this.DivideIdBlocks(kmkIdList, MaxMasterCount);
                    foreach (var kmkIdBlock in kmkIdSplitIdList)
                    {
                        if (this.ExistsKmkJournalCore(beCondition, kmkIdBlock))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// 件数が多すぎるID群を、クエリで扱える件数単位のIDリストに分割する
            /// </summary>
            /// <param name="idList"></param>
            /// <param name="maxCount"></param>
            /// <returns></returns>
            protected List<List<int>> DivideIdBlocks(List<int> idList, int maxCount)
            {
                // Splits idList into consecutive blocks of at most maxCount ids, in input order;
                // an empty list gives no blocks. For example, 4500 ids with a maxCount of 2000
                // give blocks of 2000, 2000 and 500.
                List<List<int>> splited = new List<List<int>>();

                for (int i = 0; i < idList.Count; i += maxCount)
                {
                    var tmp = idList.Skip(i).Take(maxCount).ToList();
                    splited.Add(tmp);
                }
                return splited;
            }

            /// <summary>
            /// 指定条件・科目ID集合に該当する仕訳が存在するか判定
            /// </summary>
            /// <returns></returns>
            private bool ExistsKmkJournalCore(BEFundsJournalBookIdListCondition beCondition, List<int> kmkIdList)
            {
                // クエリ文を作る
                StringBuilder sbQuery = new StringBuilder();
                // Uses the same build order as the id query: select, from, where, then a trailing
                // limit clause.
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

                // selectコマンド
                sbQuery.Append(this.GetSelectQueryForExistsJournal());

                // fromコマンド
                sbQuery.Append(this.GetFromQueryForExistsJournal());

                // whereコマンド
                if (beCondition != null)
                {
                    this.AppendWherePhraseExistsJournal(whereQuery, beCondition, kmkIdList);
                }

                // limit
                sbQuery.Append(this.GetLimitQueryForExistsJournal());

                // クエリを実行
                using (IDataReader reader = new Database().ExecuteReader(sbQuery.ToString(), whereQuery.Parameters.ToArray()))
                {
                    // One row is enough: the method returns on the first read, and the using block
                    // disposes the reader.
                    while (reader.Read())
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// 仕訳存在判定時の、selectコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetSelectQueryForExistsJournal()
            {
                // Both row-limit helpers are called with 1, one at the start of the select and one
                // at the end of the query; DatabaseFactory decides what text each one contributes.
                return string.Format("SELECT {0} JD.Id ", DatabaseFactory.GetTopForSqlServer(1));
            }

            /// <summary>
            /// 仕訳存在判定時の、fromコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetFromQueryForExistsJournal()
            {
                // There are no Kmk or Hojo joins, because the existence check tests JD.KmkId and
                // JD.TaxKmkId directly instead of mapping through funds items.
                return "FROM JournalData AS JD INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JD.JournalHeaderId = JH.Id) LEFT OUTER JOIN JournalRem AS JR ON (JD.JournalHeaderId = JR.JournalHeaderId AND JD.LineNumber = JR.LineNumber) ";
            }

            /// <summary>
            /// 指定条件・科目ID集合に該当する仕訳が存在するか判定時の、whereコマンドを追加する
            /// </summary>
            /// <param name="whereQuery"></param>
            /// <param name="beCondition"></param>
            private void AppendWherePhraseExistsJournal(WhereQueryBuilder whereQuery, BEFundsJournalBookIdListCondition beCondition, List<int> kmkIdList)
            {
                // 仕訳状態
                whereQuery.Append("JH.State", JournalState.Registered);

                // 伝票日付出力区分範囲
                int dateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
                int dateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);
                // The state, date class, input date, number and manage class filters are the same
                // as in AppendWherePhrase, so these criteria match those of the id query.
                whereQuery.AppendRange("JH.DateClass", new BERangeCondition<int>(dateClassFrom, true, dateClassTo, true));

                // 入力日付範囲
                if (!beCondition.InputDateFrom.IsEmpty() && !beCondition.InputDateTo.IsEmpty())
                {
                    DateTime inputDateFrom = (DateTime)beCondition.InputDateFrom;
                    DateTime inputDateTo = (DateTime)beCondition.InputDateTo;
                    // Uses the same end-of-day extension of the upper input date as in
                    // AppendWherePhrase.
                    inputDateTo = inputDateTo.AddDays(1).AddMilliseconds(-1);
                    whereQuery.AppendRange("JH.InputDateTime", new BERangeCondition<DateTime>(inputDateFrom, inputDateTo));
                }

                // 番号範囲
                if (beCondition.JournalNumberFrom != 0 && beCondition.JournalNumberTo != 0)
                {
                    whereQuery.AppendRange("JH.Number", new BERangeCondition<int>(beCondition.JournalNumberFrom, true, beCondition.JournalNumberTo, true));
                }

                // 管理区分
                whereQuery.AppendCollection("JH.ManageClass", DAReport.GetManageClassFlags(beCondition.ManageClassType));

                // 科目条件
                if (kmkIdList.Count > 0)
                {
                    // Each account id gets its own parameter, @KmkId_0, @KmkId_1 and so on,
                    // numbered within this block, so a block of 2000 ids binds 2000 parameters.
                    // The same placeholder list is reused in both IN lists when tax accounts are
                    // included.
                    var paramList = new List<string>();
                    for (int i = 0; i < kmkIdList.Count; i++)
                    {
                        string paramName = string.Format("@KmkId_{0}", i);
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, kmkIdList[i]));
                        paramList.Add(paramName);
                    }
                    string arrayExpr = string.Join(", ", paramList.ToArray());
                    // With IsInTax only the line's own account is tested; otherwise a line also
                    // counts when the id is its tax account. The OR sits inside one pair of
                    // parentheses, so it stays a single AND term.
                    if (beCondition.IsInTax)
                    {
                        whereQuery.AppendQueryFormat("AND (JD.KmkId IN ({0})) ", arrayExpr);
                    }
                    else
                    {
                        whereQuery.AppendQueryFormat("AND (JD.KmkId IN ({0}) OR JD.TaxKmkId IN ({0})) ", arrayExpr);
                    }
                }

                // ラベル条件
                if (beCondition.LabelSetting != null)
                {
                    if (beCondition.LabelSetting.IdList.Count > 0 || beCondition.LabelSetting.IncludeNoLabel)
                    {
                        if (beCondition.LabelSetting.IncludeNoLabel)
                        {
                            var labelIdList = new List<int?>();
                            labelIdList.AddRange(beCondition.LabelSetting.IdList.Select(id => (int?)id));
                            labelIdList.Add(null);
                            whereQuery.AppendCollection("JR.LabelId", labelIdList, true);
                        }
                        else
                        {
                            whereQuery.AppendCollection("JR.LabelId", beCondition.LabelSetting.IdList, true);
                        }
                    }
                    if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
                    {
                        whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text, 30);
                    }
                }

                // 税を含まない場合の条件
                if (beCondition.IsInTax)
                {
                    // As in the id query, IsInTax also requires FinancingTradeMode 1.
                    whereQuery.AppendQuery("AND (JD.FinancingTradeMode = 1) ");
                }
            }

            /// <summary>
            /// 仕訳存在判定時の、limitコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected virtual string GetLimitQueryForExistsJournal()
            {
                return string.Format("{0} ", DatabaseFactory.GetTopForPostgeSql(1));
            }

            #endregion
        }
        #endregion

        #region 資金繰り表用の内部クラス

        /// <summary>
        /// 資金繰り表用のデータアクセス
        /// </summary>
        private class DACashFlowJournalBook : DAFinancingJournalBook
        {
            /// <summary>
            /// 部門の最大件数 - これを超える場合は取得後に部門で絞り込む
            /// </summary>
            private const int MaxBuCount = 2000;

            /// <summary>
            /// マスタの最大件数 - 一度のクエリで指定するIDの件数の上限
            /// </summary>
            private const int MaxMasterCount = 1000;

            #region publicメソッド

            /// <summary>
            /// 仕訳IDリストを取得する
            /// </summary>
            /// <returns></returns>
            public override List<BEFundsJournalDataId> SelectIdList(BEFundsJournalBookIdListCondition beCondition)
            {
                // More than 2000 department ids switch to a query without a department condition,
                // with rows filtered by department in memory; for example, 2001 ids take that
                // path. Otherwise the inherited core runs, and through the virtual calls it uses
                // this class's from clause and where phrase, including a JD.BuId IN list.
                if (this.IsBuCountOver(beCondition))
                {
                    return this.SelectIdListCoreBuIdOver(beCondition);
                }
                else
                {
                    return this.SelectIdListCore(beCondition);
                }
            }

            /// <summary>
            /// 部門を多数指定していればtrue
            /// </summary>
            /// <param name="beCondition"></param>
            /// <returns></returns>
            private bool IsBuCountOver(BEFundsJournalBookIdListCondition beCondition)
            {
                // Returns false for a null condition or a null department list, so those go to the
                // normal path; exactly 2000 ids still use the IN list.
                return beCondition != null
                    && beCondition.BuIdList != null
                    && beCondition.BuIdList.Count > MaxBuCount;
            }

            /// <summary>
            /// 仕訳IDリストを取得する：部門を多数指定している時の処理
            /// </summary>
            /// <param name="beCondition"></param>
            /// <returns></returns>
            private List<BEFundsJournalDataId> SelectIdListCoreBuIdOver(BEFundsJournalBookIdListCondition beCondition)
            {
                // クエリ文を作る
                StringBuilder sbQuery = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

                // 設定されている部門を退避させてから検索
                var buIdSet = new HashSet<int>(beCondition.BuIdList);
                // The condition's list is swapped for an empty one so AppendWherePhrase adds no
                // JD.BuId IN clause. The caller's list is put back once the where clause is built.
                var savedBuIdList = beCondition.BuIdList;
                beCondition.BuIdList = new List<int>();

                // selectコマンド
                sbQuery.Append(this.GetSelectQueryForSelectIdListWithBuId());

                // fromコマンド
                sbQuery.Append(this.GetFromQueryForSelectIdList());

                // whereコマンド
                if (beCondition != null)
                {
                    this.AppendWherePhrase(whereQuery, beCondition, true);
                }
                beCondition.BuIdList = savedBuIdList;

                // orderby
                sbQuery.Append(this.GetOrderQueryForSelectIdList());

                // 取得結果
                List<BEFundsJournalDataId> journalIdList = new List<BEFundsJournalDataId>();

                // クエリを実行
                using (IDataReader reader = new Database().ExecuteReader(sbQuery.ToString(), whereQuery.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        // Rows are read in query order, so the kept ids stay ordered by date,
                        // number, header, line and side. Each HashSet lookup costs about the same
                        // however many departments were given.
                        var journalDataIdWithBuId = this.CreateFundsJournalDataIdWithBuIdFromReader(reader);

                        // 退避させたリストに該当する場合だけ対象
                        if (buIdSet.Contains(journalDataIdWithBuId.BuId))
                        {
                            journalIdList.Add(journalDataIdWithBuId.JournalDataId);
                        }
                    }
                }

                return journalIdList;
            }

            /// <summary>
            /// 仕訳IDリストを取得する時の、selectコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            private string GetSelectQueryForSelectIdListWithBuId()
            {
                // Adds JD.BuId as a fourth column after the three id columns;
                // CreateFundsJournalDataIdWithBuIdFromReader reads it at position 3.
                return "SELECT JH.Id, JD.Id, JD.DrCrMode, JD.BuId ";
            }

            /// <summary>
            /// 仕訳IDリストを取得する時の、fromコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected override string GetFromQueryForSelectIdList()
            {
                // Adds a LEFT JOIN on Hojo so that cash-flow item ids can come from the
                // sub-account when the account's CfPriorityMode is 1. A line without a sub-account
                // keeps its row, with null Hojo columns. The inherited core queries pick this
                // clause up through the virtual call.
                return "FROM JournalData AS JD INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JD.JournalHeaderId = JH.Id) LEFT OUTER JOIN JournalRem AS JR ON (JD.JournalHeaderId = JR.JournalHeaderId AND JD.LineNumber = JR.LineNumber) LEFT JOIN Kmk AS Kmk ON (JD.KmkId = Kmk.Id) LEFT JOIN Hojo AS Hojo ON (JD.HojoId = Hojo.Id) LEFT JOIN Kmk AS TaxKmk ON (JD.TaxKmkId = TaxKmk.Id) ";
            }

            /// <summary>
            /// whereコマンドを追加する
            /// </summary>
            /// <param name="whereQuery"></param>
            /// <param name="beCondition"></param>
            /// <param name="useFundsItemCondition">資金項目条件を使用する場合にtrue</param>
            protected override void AppendWherePhrase(WhereQueryBuilder whereQuery, BEFundsJournalBookIdListCondition beCondition, bool useFundsItemCondition)
            {
                // 仕訳状態
                whereQuery.Append("JH.State", JournalState.Registered);

                // 伝票日付出力区分範囲
                int dateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
                int dateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);
                whereQuery.AppendRange("JH.DateClass", new BERangeCondition<int>(dateClassFrom, true, dateClassTo, true));

                // 入力日付範囲
                if (!beCondition.InputDateFrom.IsEmpty() && !beCondition.InputDateTo.IsEmpty())
                {
                    DateTime inputDateFrom = (DateTime)beCondition.InputDateFrom;
                    DateTime inputDateTo = (DateTime)beCondition.InputDateTo;
                    inputDateTo = inputDateTo.AddDays(1).AddMilliseconds(-1);
                    whereQuery.AppendRange("JH.InputDateTime", new BERangeCondition<DateTime>(inputDateFrom, inputDateTo));
                }

                // 番号範囲
                if (beCondition.JournalNumberFrom != 0 && beCondition.JournalNumberTo != 0)
                {
                    whereQuery.AppendRange("JH.Number", new BERangeCondition<int>(beCondition.JournalNumberFrom, true, beCondition.JournalNumberTo, true));
                }

                // 管理区分
                whereQuery.AppendCollection("JH.ManageClass", DAReport.GetManageClassFlags(beCondition.ManageClassType));

                // 資金項目条件
                if (useFundsItemCondition)
                {
                    StringBuilder sbDirect = new StringBuilder();
                    // In Direct mode, CfPriorityMode chooses the item source for each side: 0
                    // means the account and 1 the sub-account. For example, a debit line whose
                    // account has CfPriorityMode 1 matches only when the sub-account's
                    // DrCfDirectId equals CashFlowItemId, and the account's own DrCfDirectId is
                    // ignored.
                    if (beCondition.CalcType == CFCalcType.Direct)
                    {
                        sbDirect.Append("(JD.DrCrMode = 1 AND Kmk.CfPriorityMode = 0 AND Kmk.DrCfDirectId = @CashFlowItemId) OR ");
                        sbDirect.Append("(JD.DrCrMode = 1 AND Kmk.CfPriorityMode = 1 AND Hojo.DrCfDirectId = @CashFlowItemId) OR ");
                        sbDirect.Append("(JD.DrCrMode = 2 AND Kmk.CfPriorityMode = 0 AND Kmk.CrCfDirectId = @CashFlowItemId) OR ");
                        sbDirect.Append("(JD.DrCrMode = 2 AND Kmk.CfPriorityMode = 1 AND Hojo.CrCfDirectId = @CashFlowItemId)");

                        if (!beCondition.IsInTax)
                        {
                            // With IsInTax false, the tax account's direct item on the same side
                            // is another way to match, and CfPriorityMode does not apply to the
                            // tax account.
                            sbDirect.Append(" OR (JD.DrCrMode = 1 AND TaxKmk.DrCfDirectId = @CashFlowItemId) OR (JD.DrCrMode = 2 AND TaxKmk.CrCfDirectId = @CashFlowItemId)");
                        }
                    }
                    else if (beCondition.CalcType == CFCalcType.InDirect)
                    {
                        // In Indirect mode, besides the side-specific indirect item, the
                        // profit/loss item PlCfIndirectId of the chosen source also matches, on
                        // either side.
                        sbDirect.Append("(JD.DrCrMode = 1 AND Kmk.CfPriorityMode = 0 AND (Kmk.DrCfIndirectId = @CashFlowItemId OR Kmk.PlCfIndirectId = @CashFlowItemId)) OR ");
                        sbDirect.Append("(JD.DrCrMode = 1 AND Kmk.CfPriorityMode = 1 AND (Hojo.DrCfIndirectId = @CashFlowItemId OR Hojo.PlCfIndirectId = @CashFlowItemId)) OR ");
                        sbDirect.Append("(JD.DrCrMode = 2 AND Kmk.CfPriorityMode = 0 AND (Kmk.CrCfIndirectId = @CashFlowItemId OR Kmk.PlCfIndirectId = @CashFlowItemId)) OR ");
                        sbDirect.Append("(JD.DrCrMode = 2 AND Kmk.CfPriorityMode = 1 AND (Hojo.CrCfIndirectId = @CashFlowItemId OR Hojo.PlCfIndirectId = @CashFlowItemId))");

                        if (!beCondition.IsInTax)
                        {
                            sbDirect.Append(" OR (JD.DrCrMode = 1 AND TaxKmk.DrCfIndirectId = @CashFlowItemId) OR (JD.DrCrMode = 2 AND TaxKmk.CrCfIndirectId = @CashFlowItemId)");
                        }
                    }
                    whereQuery.AppendSubQuery(sbDirect.ToString());
                    // @CashFlowItemId is bound once and referenced by each alternative.
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CashFlowItemId", beCondition.CashFlowItemId));
                }

                // 部門
                if (beCondition.BuIdList.Count > 0)
                {
                    // Departments are filtered through an IN list on the line's department, and an
                    // empty list adds no filter. The over-2000 path and the empty dummy block in
                    // ExistsKmkHojoJournal both rely on this. BuIdList must not be null here.
                    whereQuery.AppendCollection("JD.BuId", beCondition.BuIdList);
                }

                // ラベル条件
                if (beCondition.LabelSetting != null)
                {
                    if (beCondition.LabelSetting.IdList.Count > 0 || beCondition.LabelSetting.IncludeNoLabel)
                    {
                        if (beCondition.LabelSetting.IncludeNoLabel)
                        {
                            var labelIdList = new List<int?>();
                            labelIdList.AddRange(beCondition.LabelSetting.IdList.Select(id => (int?)id));
                            labelIdList.Add(null);
                            whereQuery.AppendCollection("JR.LabelId", labelIdList, true);
                        }
                        else
                        {
                            whereQuery.AppendCollection("JR.LabelId", beCondition.LabelSetting.IdList, true);
                        }
                    }
                    if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
                    {
                        whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text, 30);
                    }
                }

                // 計算タイプと税を含まない場合の条件
                if (beCondition.CalcType == CFCalcType.Direct)
                {
                    // Which trade-mode flags admit a line depends on the mode and the tax setting.
                    // Direct needs CfFundTradeMode, InDirect also accepts CfPLTradeMode, and with
                    // IsInTax false a line flagged CfAutoCalcTaxMode is admitted as well.
                    if (beCondition.IsInTax)
                    {
                        whereQuery.AppendQuery("AND (JD.CfFundTradeMode = 1) ");
                    }
                    else
                    {
                        whereQuery.AppendQuery("AND (JD.CfFundTradeMode = 1 OR JD.CfAutoCalcTaxMode = 1) ");
                    }
                }
                else if (beCondition.CalcType == CFCalcType.InDirect)
                {
                    if (beCondition.IsInTax)
                    {
                        whereQuery.AppendQuery("AND (JD.CfFundTradeMode = 1 OR JD.CfPLTradeMode = 1) ");
                    }
                    else
                    {
                        whereQuery.AppendQuery("AND (JD.CfFundTradeMode = 1 OR JD.CfAutoCalcTaxMode = 1 OR JD.CfPLTradeMode = 1) ");
                    }
                }
            }

            /// <summary>
            /// Reads header id, data id and side exactly as the base reader does, plus the
            /// department at position 3.
            /// </summary>
            private FundsJournalDataIdWithBuId CreateFundsJournalDataIdWithBuIdFromReader(IDataReader reader)
            {
                int ordinal = 0;

                var idWithBuId = new FundsJournalDataIdWithBuId
                {
                    JournalDataId = new BEFundsJournalDataId
                    {
                        HeaderId = TableGateway.FromDBInt(reader, ordinal++),
                        DataId = TableGateway.FromDBInt(reader, ordinal++),
                        DrCrMode = (DrCrMode)reader.GetInt16(ordinal++),
                    },
                    BuId = TableGateway.FromDBInt(reader, ordinal++),
                };

                return idWithBuId;
            }

            /// <summary>
            /// Pairs a line's id with its department so that the over-2000 path can filter after
            /// reading; only this class uses it.
            /// </summary>
            private class FundsJournalDataIdWithBuId
            {
                public BEFundsJournalDataId JournalDataId { get; set; }
                public int BuId { get; set; }
            }

            /// <summary>
            /// 資金項目IDリストを取得する
            /// </summary>
            /// <returns></returns>
            public override List<int> SelectFundsItemIdList(BEFundsJournalBookIdListCondition beCondition)
            {
                // Uses the same threshold as SelectIdList. More than 2000 departments move the
                // department filter from SQL into the read loop.
                if (this.IsBuCountOver(beCondition))
                {
                    return this.SelectFundsItemIdListCoreBuIdOver(beCondition);
                }
                else
                {
                    return this.SelectFundsItemIdListCore(beCondition);
                }
            }

            /// <summary>
            /// 資金項目IDリストを取得する
            /// </summary>
            /// <param name="beCondition"></param>
            /// <returns></returns>
            private List<int> SelectFundsItemIdListCoreBuIdOver(BEFundsJournalBookIdListCondition beCondition)
            {
                // クエリ文を作る
                StringBuilder sbQuery = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

                // 設定されている部門を退避させてから検索
                var buIdSet = new List<int>(beCondition.BuIdList);
                // Same hand-off as in SelectIdListCoreBuIdOver: the saved copy does the department
                // filtering, and the caller's list is put back once the where clause is built.
                var savedBuIdList = beCondition.BuIdList;
                beCondition.BuIdList = new List<int>();

                // selectコマンド
                sbQuery.Append(this.GetSelectQueryForSelectFundsItemIdListWithBuId(beCondition));

                // fromコマンド
                sbQuery.Append(this.GetFromQueryForSelectIdList());

                // whereコマンド
                if (beCondition != null)
                {
                    this.AppendWherePhrase(whereQuery, beCondition, false);
                }
                beCondition.BuIdList = savedBuIdList;

                // 取得結果
                List<int> fundsItemIdList = new List<int>();

                // クエリを実行
                using (IDataReader reader = new Database().ExecuteReader(sbQuery.ToString(), whereQuery.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        // Keeps a row's item ids only when its department is among the caller's.
                        // Each row contributes its three item ids from positions 0 to 2, with BuId
                        // at position 3.
                        var fundsItemIdSetWithBuId = this.CreateFundsItemIdSetWithBuIdFromReader(reader);

                        // 退避させたリストに該当する場合だけ対象
                        if (buIdSet.Contains(fundsItemIdSetWithBuId.BuId))
                        {
                            fundsItemIdList.AddRange(fundsItemIdSetWithBuId.FundsItemIdSet);
                        }
                    }
                }

                // ソートして返す
                fundsItemIdList = fundsItemIdList.Distinct().ToList();
                // Applies Distinct and Sort across all kept rows, as the base method does.
                fundsItemIdList.Sort();
                return fundsItemIdList;
            }

            /// <summary>
            /// 資金項目IDリストを取得する時の、selectコマンドのクエリ文字列を取得する
            /// </summary>
            /// <param name="beCondition"></param>
            /// <returns></returns>
            protected override string GetSelectQueryForSelectFundsItemIdList(BEFundsJournalBookIdListCondition beCondition)
            {
                // Builds three columns in both modes, so CreateFundsItemIdSetFromReader always
                // reads three: the account-or-sub-account item for the side, a profit/loss item,
                // and the tax account item. In Direct mode the profit/loss column is the constant
                // 0.
                var sbQuery = new StringBuilder();
                if (beCondition.CalcType == CFCalcType.Direct)
                {
                    sbQuery.Append("SELECT ");

                    // CfPriorityMode picks the source for each row, 0 for the account and 1 for
                    // the sub-account, and any other mode or side gives 0. For example, a credit
                    // line with CfPriorityMode 0 and an account CrCfDirectId of 12 yields 12 here.
                    sbQuery.Append("(CASE WHEN JD.DrCrMode = 1 AND Kmk.CfPriorityMode = 0 THEN Kmk.DrCfDirectId ");
                    sbQuery.Append("WHEN JD.DrCrMode = 1 AND Kmk.CfPriorityMode = 1 THEN Hojo.DrCfDirectId ");
                    sbQuery.Append("WHEN JD.DrCrMode = 2 AND Kmk.CfPriorityMode = 0 THEN Kmk.CrCfDirectId ");
                    sbQuery.Append("WHEN JD.DrCrMode = 2 AND Kmk.CfPriorityMode = 1 THEN Hojo.CrCfDirectId ");
                    sbQuery.Append("ELSE 0 END) AS KmkHojoCfId, ");
                    sbQuery.Append("0 AS PlCfId, ");
                    // With IsInTax the tax account column is the constant 0, so tax accounts
                    // contribute no item.
                    if (!beCondition.IsInTax)
                    {
                        sbQuery.Append("(CASE WHEN JD.DrCrMode = 1 THEN TaxKmk.DrCfDirectId ");
                        sbQuery.Append("WHEN JD.DrCrMode = 2 THEN TaxKmk.CrCfDirectId ");
                        sbQuery.Append("ELSE 0 END) ");
                    }
                    else
                    {
                        sbQuery.Append("0 ");
                    }
                    sbQuery.Append("AS TaxKmkCfId ");
                }
                else
                {
                    sbQuery.Append("SELECT ");

                    sbQuery.Append("(CASE WHEN JD.DrCrMode = 1 AND Kmk.CfPriorityMode = 0 THEN Kmk.DrCfIndirectId ");
                    sbQuery.Append("WHEN JD.DrCrMode = 1 AND Kmk.CfPriorityMode = 1 THEN Hojo.DrCfIndirectId ");
                    sbQuery.Append("WHEN JD.DrCrMode = 2 AND Kmk.CfPriorityMode = 0 THEN Kmk.CrCfIndirectId ");
                    sbQuery.Append("WHEN JD.DrCrMode = 2 AND Kmk.CfPriorityMode = 1 THEN Hojo.CrCfIndirectId ");
                    sbQuery.Append("ELSE 0 END) AS KmkHojoCfId, ");

                    // The profit/loss item does not depend on the side, only on CfPriorityMode.
                    sbQuery.Append("(CASE WHEN Kmk.CfPriorityMode = 0 THEN Kmk.PlCfIndirectId ");
                    sbQuery.Append("WHEN Kmk.CfPriorityMode = 1 THEN Hojo.PlCfIndirectId ");
                    sbQuery.Append("ELSE 0 END) AS PlCfId, ");

                    if (!beCondition.IsInTax)
                    {
                        sbQuery.Append("(CASE WHEN JD.DrCrMode = 1 THEN TaxKmk.DrCfIndirectId ");
                        sbQuery.Append("WHEN JD.DrCrMode = 2 THEN TaxKmk.CrCfIndirectId ");
                        sbQuery.Append("ELSE 0 END) ");
                    }
                    else
                    {
                        sbQuery.Append("0 ");
                    }
                    sbQuery.Append("AS TaxKmkCfId ");
                }

                return sbQuery.ToString();
            }

            /// <summary>
            /// 資金項目IDリストを取得する時の、selectコマンドのクエリ文字列を取得する
            /// </summary>
            /// <param name="beCondition"></param>
            /// <returns></returns>
            private string GetSelectQueryForSelectFundsItemIdListWithBuId(BEFundsJournalBookIdListCondition beCondition)
            {
                // Appends JD.BuId after the three item columns; the leading comma joins it to the
                // existing select list.
                return this.GetSelectQueryForSelectFundsItemIdList(beCondition) + ", JD.BuId ";
            }

            /// <summary>
            /// Reads the three columns into a set. For example, a Direct-mode row of 12, 0, 12
            /// gives {12, 0}, so the 0 from the PlCfId constant appears in the final list whenever
            /// any row matches.
            /// </summary>
            protected override HashSet<int> CreateFundsItemIdSetFromReader(IDataReader reader)
            {
                int ordinal = 0;

                var idSet = new HashSet<int>
                {
                    TableGateway.FromDBInt(reader, ordinal++),
                    TableGateway.FromDBInt(reader, ordinal++),
                    TableGateway.FromDBInt(reader, ordinal++),
                };

                return idSet;
            }

            /// <summary>
            /// Reads the three item ids into a set and then BuId at position 3, matching the select
            /// built by GetSelectQueryForSelectFundsItemIdListWithBuId.
            /// </summary>
            private FundsItemIdSetWithBuId CreateFundsItemIdSetWithBuIdFromReader(IDataReader reader)
            {
                int ordinal = 0;

                var idSetWithBuId = new FundsItemIdSetWithBuId();

                var idSet = new HashSet<int>();
                idSet.Add(TableGateway.FromDBInt(reader, ordinal++));
                idSet.Add(TableGateway.FromDBInt(reader, ordinal++));
                idSet.Add(TableGateway.FromDBInt(reader, ordinal++));
                idSetWithBuId.FundsItemIdSet = idSet;

                idSetWithBuId.BuId = TableGateway.FromDBInt(reader, ordinal++);

                return idSetWithBuId;
            }

            /// <summary>
            /// Holds one row's item ids together with its department for the in-memory filter.
            /// </summary>
            private class FundsItemIdSetWithBuId
            {
                public HashSet<int> FundsItemIdSet { get; set; }
                public int BuId { get; set; }
            }

            /// <summary>
            /// 明細データリストを取得する時の、selectコマンドのクエリ文字列を取得する
            /// </summary>
            /// <returns></returns>
            protected override string GetSelectQueryForGetDetailList()
            {
                // Keeps the same column layout as the base detail select, but puts CfFundTradeMode
                // and CfPLTradeMode in positions 1 and 2, so both trade flags of each detail come
                // from the data. The names resolve against the FJD derived table built by the
                // inherited from clause.
                return string.Format("SELECT DrCrMode, CfFundTradeMode, CfPLTradeMode, JournalHeaderId, LineNumber, DrId, DrTaxCalcMode, DrBuId, DrKmkId, DrHojoId, DrTaxClassId, DrTaxKmkId, DrMoney, DrTaxMoney, DrTaxOrgMoney, DrStamp, DrBankTransferState, DrReserve1, DrReserve2, DrReserve3, CrId, CrTaxCalcMode, CrBuId, CrKmkId, CrHojoId, CrTaxClassId, CrTaxKmkId, CrMoney, CrTaxMoney, CrTaxOrgMoney, CrStamp, CrBankTransferState, CrReserve1, CrReserve2, CrReserve3, RemId, Number1, Number2, LabelId, LabelString, Summary ");
            }

            /// <summary>
            /// 指定条件・科目ID/補助ID集合に該当する仕訳が存在するか判定
            /// </summary>
            /// <param name="kmkIdList"></param>
            /// <param name="hojoIdList"></param>
            /// <returns></returns>
            public bool ExistsKmkHojoJournal(BEFundsJournalBookIdListCondition beCondition, List<int> kmkIdList, List<int> hojoIdList)
            {
                // どっちも0件なら早々に判定
                if (kmkIdList.Count == 0 && hojoIdList.Count == 0)
                {
                    return false;
                }

                // 条件を変更するため、クローン
                var tmpBeCondition = beCondition.Clone();

                // This list stays empty. It is passed as the account list in the sub-account pass
                // and as the sub-account list in the account pass, so each query filters on one
                // kind of id only.
                var buIdTmpList = new List<int>();

                // いっぺんに引数が多くてパフォーマンスが出ない場合は分割する。
                // いっぺんにIN句に突っ込める数を超える件数を分割する
                var buIdSplitIdList = this.DivideIdBlocks(beCondition.BuIdList, MaxMasterCount);

                // No departments give no blocks, so one empty block lets each pass run once with
                // no department condition. Department blocks use this class's MaxMasterCount of
                // 1000.
                if (buIdSplitIdList.Count == 0)
                {
                    // 指定がなければ、ダミーをいれて1ループ回るようにする
                    buIdSplitIdList.Add(new List<int>());
                }

                // 科目だけ指定する時
                if (kmkIdList.Count > 0)
                {
                    // The account pass runs one query for each department block and account block,
                    // stopping at the first hit. For example, 2500 departments and 1500 accounts
                    // give blocks of 1000, 1000, 500 and 1000, 500, so up to six queries.
                    var kmkIdSplitIdList = this.DivideIdBlocks(kmkIdList, MaxMasterCount);
                    foreach (var buIdBlock in buIdSplitIdList)
                    {
                        // BuIdList is set on the value returned by Clone, not on beCondition,
                        // before each department block's queries.
                        tmpBeCondition.BuIdList = buIdBlock;
                        foreach (var kmkIdBlock in kmkIdSplitIdList)
                        {
                            if (this.ExistsKmkHojoJournalCore(tmpBeCondition, kmkIdBlock, buIdTmpList))
                            {
                                return true;
                            }
                        }
                    }
                }

                // 補助だけ指定する時
                if (hojoIdList.Count > 0)
                {
                    // The sub-account pass runs only if the account pass found nothing, with the
                    // same department blocks. A line matches here by sub-account alone, without
                    // any account condition.
                    var hojoIdSplitIdList = this.DivideIdBlocks(hojoIdList, MaxMasterCount);
                    foreach (var buIdBlock in buIdSplitIdList)
                    {
                        tmpBeCondition.BuIdList = buIdBlock;
                        foreach (var hojoIdBlock in hojoIdSplitIdList)
                        {
                            if (this.ExistsKmkHojoJournalCore(tmpBeCondition, buIdTmpList, hojoIdBlock))
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// 指定条件・科目ID/補助ID集合に該当する仕訳が存在するか判定
            /// </summary>
            /// <returns></returns>
            private bool ExistsKmkHojoJournalCore(BEFundsJournalBookIdListCondition beCondition, List<int> kmkIdList, List<int> hojoIdList)
            {
                // クエリ文を作る
                StringBuilder sbQuery = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

                // selectコマンド
                sbQuery.Append(this.GetSelectQueryForExistsJournal());

                // fromコマンド
                sbQuery.Append(this.GetFromQueryForExistsJournal());

                // whereコマンド
                if (beCondition != null)
                {
                    // Unlike the base existence check, this where phrase also takes a sub-account
                    // list and the condition's department list, and it applies the cash-flow
                    // trade-mode flags.
                    this.AppendWherePhraseExistsJournal(whereQuery, beCondition, kmkIdList, hojoIdList);
                }

                // limit
                sbQuery.Append(this.GetLimitQueryForExistsJournal());

                // クエリを実行
                using (IDataReader reader = new Database().ExecuteReader(sbQuery.ToString(), whereQuery.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// 指定条件・科目ID/補助ID集合に該当する仕訳が存在するか判定時の、whereコマンドを追加する
            /// </summary>
            /// <param name="whereQuery"></param>
            /// <param name="beCondition"></param>
            private void AppendWherePhraseExistsJournal(WhereQueryBuilder whereQuery, BEFundsJournalBookIdListCondition beCondition, List<int> kmkIdList, List<int> hojoIdList)
            {
                // 仕訳状態
                whereQuery.Append("JH.State", JournalState.Registered);

                // 伝票日付出力区分範囲
                int dateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
                int dateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);
                // The shared state, date class, input date, number and manage class filters repeat
                // those of this class's AppendWherePhrase.
                whereQuery.AppendRange("JH.DateClass", new BERangeCondition<int>(dateClassFrom, true, dateClassTo, true));

                // 入力日付範囲
                if (!beCondition.InputDateFrom.IsEmpty() && !beCondition.InputDateTo.IsEmpty())
                {
                    DateTime inputDateFrom = (DateTime)beCondition.InputDateFrom;
                    DateTime inputDateTo = (DateTime)beCondition.InputDateTo;
                    inputDateTo = inputDateTo.AddDays(1).AddMilliseconds(-1);
                    whereQuery.AppendRange("JH.InputDateTime", new BERangeCondition<DateTime>(inputDateFrom, inputDateTo));
                }

                // 番号範囲
                if (beCondition.JournalNumberFrom != 0 && beCondition.JournalNumberTo != 0)
                {
                    whereQuery.AppendRange("JH.Number", new BERangeCondition<int>(beCondition.JournalNumberFrom, true, beCondition.JournalNumberTo, true));
                }

                // 管理区分
                whereQuery.AppendCollection("JH.ManageClass", DAReport.GetManageClassFlags(beCondition.ManageClassType));

                // 科目条件
                if (kmkIdList.Count > 0)
                {
                    // Uses the same numbered @KmkId_n parameters as the base class. An empty
                    // account list, as in the sub-account pass, adds no account term.
                    var paramList = new List<string>();
                    for (int i = 0; i < kmkIdList.Count; i++)
                    {
                        string paramName = string.Format("@KmkId_{0}", i);
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, kmkIdList[i]));
                        paramList.Add(paramName);
                    }
                    string arrayExpr = string.Join(", ", paramList.ToArray());
                    if (beCondition.IsInTax)
                    {
                        whereQuery.AppendQueryFormat("AND (JD.KmkId IN ({0})) ", arrayExpr);
                    }
                    else
                    {
                        whereQuery.AppendQueryFormat("AND (JD.KmkId IN ({0}) OR JD.TaxKmkId IN ({0})) ", arrayExpr);
                    }
                }

                // 補助科目
                if (hojoIdList.Count > 0)
                {
                    // Sub-account ids are tested against the line's own HojoId only; there is no
                    // tax-side counterpart.
                    whereQuery.AppendCollection("JD.HojoId", hojoIdList);
                }

                // 部門
                if (beCondition.BuIdList.Count > 0)
                {
                    // The departments come from the block set on the cloned condition, and the
                    // empty dummy block adds no department filter.
                    whereQuery.AppendCollection("JD.BuId", beCondition.BuIdList);
                }

                // ラベル条件
                if (beCondition.LabelSetting != null)
                {
                    if (beCondition.LabelSetting.IdList.Count > 0 || beCondition.LabelSetting.IncludeNoLabel)
                    {
                        if (beCondition.LabelSetting.IncludeNoLabel)
                        {
                            var labelIdList = new List<int?>();
                            labelIdList.AddRange(beCondition.LabelSetting.IdList.Select(id => (int?)id));
                            labelIdList.Add(null);
                            whereQuery.AppendCollection("JR.LabelId", labelIdList, true);
                        }
                        else
                        {
                            whereQuery.AppendCollection("JR.LabelId", beCondition.LabelSetting.IdList, true);
                        }
                    }
                    if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
                    {
                        whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text, 30);
                    }
                }

                // 計算タイプと税を含まない場合の条件
                if (beCondition.CalcType == CFCalcType.Direct)
                {
                    // Applies the same trade-mode rules as AppendWherePhrase in this class, so the
                    // existence check and the id query admit the same lines.
                    if (beCondition.IsInTax)
                    {
                        whereQuery.AppendQuery("AND (JD.CfFundTradeMode = 1) ");
                    }
                    else
                    {
                        whereQuery.AppendQuery("AND (JD.CfFundTradeMode = 1 OR JD.CfAutoCalcTaxMode = 1) ");
                    }
                }
                else if (beCondition.CalcType == CFCalcType.InDirect)
                {
                    if (beCondition.IsInTax)
                    {
                        whereQuery.AppendQuery("AND (JD.CfFundTradeMode = 1 OR JD.CfPLTradeMode = 1) ");
                    }
                    else
                    {
                        whereQuery.AppendQuery("AND (JD.CfFundTradeMode = 1 OR JD.CfAutoCalcTaxMode = 1 OR JD.CfPLTradeMode = 1) ");
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
