/*
 * Builds UNION-based SQL over journal data and, depending on the condition, over matched
 * counter-side lines, detail lines, budgets or cash-flow data. It runs the SQL through
 * Database.ExecuteReader and turns each row into an entity through the reader-mapping methods.
 * Every Select method follows the same order: it starts a StringBuilder wrapped by a
 * WhereQueryBuilder, appends the base select part and its where phrase, and then appends each
 * extra branch. Each branch is built in its own builder, and its parameters are folded into the
 * main builder by MergeWhereQuery before execution. When the business-unit list is longer than a
 * threshold, isBuIdhash is passed to the where helpers and the mappers filter rows in memory
 * against a HashSet taken from column 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAGeneralLedger : ContextBoundObject
    {
        #region メソッドメンバ

        /// <summary>
        /// 資金繰りで使用するパラメーターを設定。
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="collection"></param>
        /// <param name="targetBuIdHashSet"></param>
        protected void SetGeneralLedgerFCZanFromReader(IDataReader reader, List<BEGeneralLedgerCashFlowDetail> collection, HashSet<int> targetBuIdHashSet)
        {
            // index walks the reader's columns in a fixed order. The SQL select parts for both
            // UNION branches must emit columns in exactly this position order, because UNION
            // matches columns by position.
            int index = 0;
            // When a set is given, a row whose first column is not in it is dropped and nothing is
            // added. When the set is null, column 0 is skipped so the later reads still start at
            // column 1.
            if (targetBuIdHashSet != null)
            {
                if (!targetBuIdHashSet.Contains(reader.GetInt32(index++)))
                {
                    return;
                }
            }
            else
            {
                ++index;
            }

            BEGeneralLedgerCashFlowDetail beData = new BEGeneralLedgerCashFlowDetail();
            // Column 1 only chooses the source type. Any value other than -1 from FromDBInt marks
            // a journal row; -1 marks FC zan data.
            if (TableGateway.FromDBInt(reader, index++) != -1)
            {
                beData.SourceType = GeneralLedgerSourceType.Journal;
            }
            else
            {
                beData.SourceType = GeneralLedgerSourceType.FCZanData;
            }

            // Columns 2 to 14 follow. Columns read with GetInt16, GetInt32 or GetDecimal must
            // never be DBNull, while the optional ids go through FromDBInt.
            beData.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            beData.Money = reader.GetDecimal(index++);
            beData.TaxMoney = reader.GetDecimal(index++);
            beData.KmkId = reader.GetInt32(index++);
            beData.TaxKmkId = TableGateway.FromDBInt(reader, index++);
            beData.AdjustmentKmkId = TableGateway.FromDBInt(reader, index++);
            beData.CyuId = TableGateway.FromDBInt(reader, index++);
            beData.TaxCyuId = TableGateway.FromDBInt(reader, index++);
            beData.AdjustmentCyuId = TableGateway.FromDBInt(reader, index++);
            beData.ShoId = TableGateway.FromDBInt(reader, index++);
            beData.TaxShoId = TableGateway.FromDBInt(reader, index++);
            beData.AdjustmentShoId = TableGateway.FromDBInt(reader, index++);
            // Any non-zero short counts as true. For example, 1 or 2 gives true and only 0 gives
            // false.
            beData.CfReplaceClass = (reader.GetInt16(index++) == 0) ? false : true;

            collection.Add(beData);
        }

        /// <summary>
        /// Uses the same column-0 business-unit filtering as the cash-flow mapper, then reads
        /// columns 1 to 10 in order into a transfer-list entry.
        /// </summary>
        protected void SetGeneralLedgerTransferIdFromReader(IDataReader reader, List<BEGeneralLedgerIdTransferList> collection,
            HashSet<int> targetBuIdHashSet, bool isPreviousArea)
        {
            int index = 0;
            if (targetBuIdHashSet != null)
            {
                if (!targetBuIdHashSet.Contains(reader.GetInt32(index++)))
                {
                    return;
                }
            }
            else
            {
                ++index;
            }

            BEGeneralLedgerIdTransferList beGeneralLedgerIdTransfeList = new BEGeneralLedgerIdTransferList();
            // HeaderId, DataId, MatchKmkId, BankTransferId and HojoUnionId use GetInt32, so the
            // select part must never return DBNull for them.
            beGeneralLedgerIdTransfeList.HeaderId = reader.GetInt32(index++);
            beGeneralLedgerIdTransfeList.DataId = reader.GetInt32(index++);
            beGeneralLedgerIdTransfeList.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            beGeneralLedgerIdTransfeList.MatchKmkId = reader.GetInt32(index++);
            beGeneralLedgerIdTransfeList.MatchHojoId = TableGateway.FromDBInt(reader, index++);
            beGeneralLedgerIdTransfeList.BankTransferState = (BankTransferState)reader.GetInt16(index++);
            beGeneralLedgerIdTransfeList.KmkCode = TableGateway.FromDBString(reader, index++);
            beGeneralLedgerIdTransfeList.BankTransferId = reader.GetInt32(index++);
            beGeneralLedgerIdTransfeList.HojoUnionId = reader.GetInt32(index++);
            beGeneralLedgerIdTransfeList.HojoCode = TableGateway.FromDBString(reader, index++);

            // Previous comes only from the caller's flag, so every row added in one
            // SelectTransferIdList call carries the same value.
            if (isPreviousArea)
            {
                beGeneralLedgerIdTransfeList.Previous = true;
            }
            else
            {
                beGeneralLedgerIdTransfeList.Previous = false;
            }
            collection.Add(beGeneralLedgerIdTransfeList);
        }

        /// <summary>
        /// 総勘定元帳用Id集合に各レコードの値を設定する。
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="kmkType"></param>
        [MethodExceptionAttribute(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEGeneralLedgerId> SelectIdList(BEGeneralLedgerIdListCondition beCondition, FindKmkType kmkType)
        {
            // The outer SELECT projects only BuId, HeaderId, Id and ShikinId from the derived
            // table JDU. JDU is the UNION of the base journal part and, as the condition requires,
            // the matched-line branch, the details branch and the budget branch.
            AccLog.Lap("DAGeneralLedger.SelectIdList() 開始");
            List<BEGeneralLedgerId> collection = new List<BEGeneralLedgerId>();

            //データアクセス用オブジェクトの生成
            Database db = new Database();

            //sql文のビルダーを作る
            StringBuilder commandQuery = new StringBuilder();

            //パラメータを設定するクエリービルダーを作る
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandQuery);

            //UNION でつないだクエリーを作り、クエリービルダーに追加する。
            //出力値は　netDAjournaldataHelper.dox の GeneralLedgerId プロパティー、
            commandQuery.Append("SELECT JDU.BuId, JDU.HeaderId, JDU.Id, JDU.ShikinId FROM (");
            // The base part's WHERE is added by AppendWherePhraseSelectIdList before any UNION
            // text is appended, so its conditions attach to this first SELECT.
            commandQuery.Append(CreateSelectPartQuerySelectIdList());

            // dataNumPerQuery is the business-unit count above which the list is checked in memory
            // instead of in SQL. With budget and match both on it is 666, with one of them 1000,
            // and otherwise 2000. The products 666 × 3 and 1000 × 2 stay within the 2000 used for
            // a single part. For example, 700 ids exceed 666 when both extra branches are built
            // but stay in SQL when neither is.
            int dataNumPerQuery = 0;
            bool insertMatchDataSelect = ShouldGetMatchData(beCondition);
            if ((beCondition.IsBudget) && (insertMatchDataSelect))
            {
                dataNumPerQuery = 666;
            }
            else if ((beCondition.IsBudget) || (insertMatchDataSelect))
            {
                dataNumPerQuery = 1000;
            }
            else
            {
                dataNumPerQuery = 2000;
            }

            //subqueryの絞込の処理
            HashSet<int> targetBuIdHashSet = null;
            bool isBuIdhash = false;
            // A null list leaves in-memory filtering off. A list of 2500 ids with no budget and no
            // match data exceeds 2000, so it switches to the HashSet.
            if ((beCondition.BuIdList != null) && (beCondition.BuIdList.Count > dataNumPerQuery))
            {
                isBuIdhash = true;
                targetBuIdHashSet = new HashSet<int>(beCondition.BuIdList);
            }

            #region 抽出条件

            //抽出条件の条件文をsqlに結合する。UNIONの後
            if (beCondition != null)
            {
                // whereQuery is constructed on commandQuery, so this call must happen before the
                // branches below are appended.
                AppendWherePhraseSelectIdList(whereQuery, beCondition, isBuIdhash, kmkType, true);
            }

            #endregion

            #region 両不一致状態の仕訳のクエリー作成

            //Building join Idパラメーター取得Select
            if (insertMatchDataSelect)
            {
                #region SQL

                // The match branch gets its own builder so that its conditions go into insertQuery
                // rather than the main query. Joining on the same HeaderId and DrCrMatchNumber
                // with a different DrCrMode picks the opposite-side lines of each matched entry.
                // The eight columns must line up by position with the base part.
                StringBuilder insertQuery = new StringBuilder();
                WhereQueryBuilder whereQuery2 = new WhereQueryBuilder(insertQuery);

                //UNIONの追加
                insertQuery.Append(" UNION");
                insertQuery.Append(" SELECT JD.BuId AS BuId, JD.HeaderId AS HeaderId, JD.Id AS Id, JD.DateClass / 100 AS DateClass, JD.Number AS Number, JD.LineNumber AS LineNumber, JD.MgrId AS MgrId, JS.Id AS ShikinId");
                insertQuery.Append(" FROM ({0}) AS JMD LEFT OUTER JOIN JournalData AS JD ON (JMD.HeaderId = JD.HeaderId AND JMD.DrCrMatchNumber = JD.DrCrMatchNumber AND JMD.DrCrMode <> JD.DrCrMode)");
                insertQuery.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");

                //非一致データを出力する場合は、未予算を抽出しない。
                string queryString2 = CreateFindPartSubQuery(whereQuery2, beCondition, isBuIdhash);
                //非一致データを抽出するために、勘定科目条件を設定追加する
                if (beCondition.KmkIdList.Count > 0)
                {
                    // The column name comes from the array indexed by the integer value of
                    // kmkType, so that value must be a valid index. The same applies to the Hojo
                    // and Sho arrays below.
                    whereQuery2.AppendCollection(m_KmkColumnNameArray[(int)kmkType], beCondition.KmkIdList);
                }

                // HojoId and ShoId add a condition only when they are positive. A value of zero or
                // below means no filter.
                if (beCondition.HojoId > 0)
                {
                    whereQuery2.Append<int>(m_HojoColumnNameArray[(int)kmkType], beCondition.HojoId);
                }

                if (beCondition.ShoId > 0)
                {
                    whereQuery2.Append<int>(m_ShoColumnNameArray[(int)kmkType], beCondition.ShoId);
                }

                // In in-memory mode this branch gets no business-unit condition. Otherwise one id
                // gives an equality condition and several ids give a collection condition.
                if (!isBuIdhash)
                {
                    if ((beCondition.BuIdList.Count == 0) && (beCondition.MgrId != 0))
                    {
                        whereQuery.Append<int>("JD.MgrId", beCondition.MgrId);
                    }
                    else if (beCondition.BuIdList.Count == 1)
                    {
                        whereQuery2.Append<int>("JD.BuId", beCondition.BuIdList[0]);
                    }
                    else if (beCondition.BuIdList.Count > 1)
                    {
                        whereQuery2.AppendCollection("JD.BuId", beCondition.BuIdList);
                    }
                }

                // AppendFormat treats insertQuery as the format string and puts the subquery text
                // in place of {0}. The builder text must therefore contain no other braces.
                // MergeWhereQuery then hands the branch's parameters to the single command.
                commandQuery.AppendFormat(insertQuery.ToString(), queryString2);
                MergeWhereQuery(whereQuery, whereQuery2);
                #endregion
            }

            #endregion

            #region 内訳有効時（一致状態考慮対象勘定科目チェックが入っている）

            // The details branch is added only when UsedDetails and IsSpecifiedMatchKmk are both
            // set. It uses the same opposite-side join as the match branch.
            if ((beCondition.UsedDetails) && (beCondition.IsSpecifiedMatchKmk))
            {
                #region SQL

                StringBuilder insertQuery = new StringBuilder();
                WhereQueryBuilder whereQuery3 = new WhereQueryBuilder(insertQuery);

                //UNIONの追加
                insertQuery.Append(" UNION");
                insertQuery.Append(" SELECT JD.BuId AS BuId, JD.HeaderId AS HeaderId, JD.Id AS Id, JD.DateClass / 100 AS DateClass, JD.Number AS Number, JD.LineNumber AS LineNumber, JD.MgrId AS MgrId, JS.Id AS ShikinId");
                insertQuery.Append(" FROM ({0}) AS JMD LEFT OUTER JOIN JournalData AS JD ON (JMD.HeaderId = JD.HeaderId AND JMD.DrCrMatchNumber = JD.DrCrMatchNumber AND JMD.DrCrMode <> JD.DrCrMode)");
                insertQuery.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");

                // JournalRem is joined only when a remark-empty check, Rem1, Rem2 or a non-empty
                // LabelSetting is present. Otherwise the branch reads no remark table.
                if (beCondition.IsRemEmpty || !string.IsNullOrEmpty(beCondition.Rem1) || !string.IsNullOrEmpty(beCondition.Rem2) || ((beCondition.LabelSetting != null) && (!beCondition.LabelSetting.IsEmpty)))
                {
                    insertQuery.Append(" LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");
                }

                //非一致データを出力する場合は、未予算を抽出しない。
                string queryString3 = CreateDetailsSubQuery(whereQuery3, beCondition);

                //非一致データを抽出するために、勘定科目条件を設定追加する
                AppendWherePhraseSelectIdListForDetails(whereQuery3, beCondition, kmkType, isBuIdhash);

                // The details subquery fills the {0} placeholder, and the branch's parameters are
                // merged into the main builder in the same way as the match branch.
                commandQuery.AppendFormat(insertQuery.ToString(), queryString3);
                MergeWhereQuery(whereQuery, whereQuery3);
                #endregion
            }
            #endregion

            #region 予算の取得

            // The budget branch is appended last, so the GROUP BY written straight into
            // commandQuery after it applies to the budget SELECT. No other branch may be appended
            // after it.
            if (beCondition.IsBudget)
            {
                #region sql

                StringBuilder insertBudgetQuery = new StringBuilder();
                WhereQueryBuilder whereQuery4 = new WhereQueryBuilder(insertBudgetQuery);

                //Building join Idパラメーター取得Select
                insertBudgetQuery.Append(CreateSelectPartQuerySelectBudgetIdList(beCondition.BudgetCalc));

                //Building join. データ先頭の SELECT は不要
                if (beCondition != null)
                {
                    AppendWherePhraseSelectBudgetIdList(whereQuery4, beCondition, isBuIdhash);
                }

                //1つにする。
                commandQuery.AppendFormat(" UNION {0}", insertBudgetQuery);

                //計上月=残高集計型の予算の場合、未集計予算の抽出を防ぐため
                if (beCondition.BudgetCalc == YearMonthType.CurrentYearMonth)
                {
                    // CurrentYearMonth groups by the header's BudgetDate. Any other BudgetCalc
                    // value groups by the detail's MonthBudgetDate instead.
                    commandQuery.Append(" GROUP BY  BH.MgrId, BH.BuId, BD.BudgetHeaderId, BH.NpcBudgetType, BH.BudgetNumber, BH.BudgetDate");
                }
                else
                {
                    commandQuery.Append(" GROUP BY  BH.MgrId, BH.BuId, BD.BudgetHeaderId, BH.NpcBudgetType, BH.BudgetNumber, BD.MonthBudgetDate");
                }
                #endregion

                // The budget branch's parameters are merged after its text is in place. Merge
                // order does not affect the SQL text, only the parameter list.
                MergeWhereQuery(whereQuery, whereQuery4);
            }

            #endregion

            #region Queryの終り
            //クエリーを整理する
            commandQuery.Append(") AS JDU");
            // For budgets, JDU is joined to Mgr and Bu on its own MgrId and BuId so that equal
            // rows are ordered further by manager code and then business-unit code.
            if (beCondition.IsBudget)
            {
                commandQuery.Append(" INNER JOIN Mgr ON Mgr.Id = MgrId INNER JOIN Bu ON Bu.Id = BuId");
                commandQuery.Append(" ORDER BY JDU.DateClass ASC, JDU.Number ASC, JDU.HeaderId ASC, JDU.LineNumber ASC, Mgr.Code ASC, Bu.Code ASC");
            }
            else
            {
                commandQuery.Append(" ORDER BY JDU.DateClass ASC, JDU.Number ASC, JDU.HeaderId ASC, JDU.LineNumber ASC");
            }
            #endregion

            AccLog.Lap("DAGeneralLedger.SelectIdList() 実行");
            // One command carries the parameters of every branch. Each row goes to
            // SetGeneralLedgerIdFromReader with the HashSet, which is null when filtering stays in
            // SQL, and the kmkType.
            using (IDataReader reader = db.ExecuteReader(commandQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                AccLog.Lap("DAGeneralLedger.SelectIdList() 読込開始");
                while (reader.Read())
                {
                    SetGeneralLedgerIdFromReader(reader, collection, targetBuIdHashSet, kmkType, false);
                }
                AccLog.Lap("DAGeneralLedger.SelectIdList() 読込終了");
            }
            AccLog.Lap("DAGeneralLedger.SelectIdList() 完了");
            return collection;
        }

        private void MergeWhereQuery(WhereQueryBuilder whereQuery, WhereQueryBuilder whereQuery2)
        {
            whereQuery2.Parameters.ForEach(delegate(IDbDataParameter param)
            {
                // The parameter is skipped when Parameters.Contains already finds it in the main
                // list.
                if (whereQuery.Parameters.Contains(param))
                {
                    return;
                }
                // Names are compared with plain string equality, so differently cased names count
                // as different parameters.
                foreach (IDbDataParameter checkParam in whereQuery.Parameters)
                {
                    if (checkParam.ParameterName == param.ParameterName)
                    {
                        if (!checkParam.Value.Equals(param.Value))
                        {
                            throw new TormetoArgumentException("すでにこのクエリーパラメータ名に対して異なる値を設定されています。");
                        }
                        return;
                    }
                }
                // Only parameters with a new name reach this line, and they keep the order in
                // which they first appear.
                whereQuery.Parameters.Add(param);
            });
        }

        /// <summary>
        /// 総勘定元帳用Id集合に各レコードの値を設定する。
        /// </summary>
        /// <param name="beCondition"></param>
        [MethodExceptionAttribute(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEGeneralLedgerIdTransferList> SelectTransferIdList(BEGeneralLedgerIdListCondition beCondition)
        {
            // Builds a single SELECT with no UNION branch or JDU wrapper and maps each row through
            // SetGeneralLedgerTransferIdFromReader, tagging it with PreviousArea.
            AccLog.Lap("DAGeneralLedger.SelectIdList() 開始");
            List<BEGeneralLedgerIdTransferList> collection = new List<BEGeneralLedgerIdTransferList>();

            //データアクセス用オブジェクトの生成
            Database db = new Database();

            //sql文のビルダーを作る
            StringBuilder commandQuery = new StringBuilder();

            //パラメータを設定するクエリービルダーを作る
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandQuery);

            //UNION でつないだクエリーを作り、クエリービルダーに追加する。
            //出力値は　netDAjournaldataHelper.dox の GeneralLedgerId プロパティー、
            commandQuery.Append(CreateSelectPartQuerySelectTransferIdList());

            HashSet<int> targetBuIdHashSet = null;
            bool isBuIdhash = false;
            // This method has one query part, and its threshold for in-memory business-unit
            // filtering is fixed at 2000.
            if ((beCondition.BuIdList != null) && (beCondition.BuIdList.Count > 2000))
            {
                isBuIdhash = true;
                targetBuIdHashSet = new HashSet<int>(beCondition.BuIdList);
            }

            #region 抽出条件

            //抽出条件の条件文をsqlに結合する。UNIONの後
            if (beCondition != null)
            {
                AppendWherePhraseSelectTransferIdList(whereQuery, beCondition, isBuIdhash);
            }

            #endregion
            #region Queryの終り
            //並び替え条件
            commandQuery.Append(" ORDER BY DateClass  ASC, Number ASC, HeaderId ASC, LineNumber ASC");
            #endregion

            AccLog.Lap("DAGeneralLedger.SelectIdList() 実行");
            using (IDataReader reader = db.ExecuteReader(commandQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                AccLog.Lap("DAGeneralLedger.SelectIdList() 読込開始");
                while (reader.Read())
                {
                    SetGeneralLedgerTransferIdFromReader(reader, collection, targetBuIdHashSet, beCondition.PreviousArea);
                }
                AccLog.Lap("DAGeneralLedger.SelectIdList() 読込終了");
            }
            AccLog.Lap("DAGeneralLedger.SelectIdList() 完了");
            return collection;
        }

        /// <summary>
        /// 総勘定元帳用Id集合に資金繰りで使用するサブデータのデータを設定する。
        /// </summary>
        /// <param name="beCondition"></param>
        [MethodExceptionAttribute(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEGeneralLedgerId> SelectCFIdList(BEGeneralLedgerIdListCondition beCondition)
        {
            // Always unions the base journal part with the cash-flow branch inside JDU. Rows are
            // mapped with FindKmkType.Shikin and true, whatever the condition holds.
            AccLog.Lap("DAGeneralLedger.SelectIdList() 開始");
            List<BEGeneralLedgerId> collection = new List<BEGeneralLedgerId>();

            //データアクセス用オブジェクトの生成
            Database db = new Database();

            //sql文のビルダーを作る
            StringBuilder commandQuery = new StringBuilder();

            //パラメータを設定するクエリービルダーを作る
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandQuery);

            //UNION でつないだクエリーを作り、クエリービルダーに追加する。
            //出力値は　netDAjournaldataHelper.dox の GeneralLedgerId プロパティー、
            commandQuery.Append("SELECT JDU.BuId, JDU.HeaderId, JDU.Id, JDU.ShikinId FROM (");
            commandQuery.Append(CreateSelectPartQuerySelectIdList());

            //subqueryの絞込の処理
            HashSet<int> targetBuIdHashSet = null;
            bool isBuIdhash = false;
            // The threshold here is fixed at 2000 whether or not the list would be repeated in
            // both parts.
            if ((beCondition.BuIdList != null) && (beCondition.BuIdList.Count > 2000))
            {
                isBuIdhash = true;
                targetBuIdHashSet = new HashSet<int>(beCondition.BuIdList);
            }

            #region 抽出条件

            //抽出条件の条件文をsqlに結合する。UNIONの後
            if (beCondition != null)
            {
                AppendWherePhraseSelectCFIdList(whereQuery, beCondition, isBuIdhash, false);
            }

            #endregion

            #region 資金繰りの取得

            #region SQL

            // The cash-flow branch is built in its own builder, appended after the base part's
            // where phrase, and merged by MergeWhereQuery.
            StringBuilder insertQuery = new StringBuilder();
            WhereQueryBuilder whereQueryForCF = new WhereQueryBuilder(insertQuery);

            //Building join Idパラメーター取得Select
            insertQuery.Append(CreateSelectPartQuerySelectCFIdList());
                        
            //Building join. データ先頭の SELECT は不要
            if (beCondition != null)
            {
                AppendWherePhraseSelectCFAdjustedJournalDataIdList(whereQueryForCF, beCondition, isBuIdhash, false);
            }

            //1つにする。
            commandQuery.AppendFormat(" UNION {0}", insertQuery.ToString());
            MergeWhereQuery(whereQuery, whereQueryForCF);
            #endregion

            #endregion

            #region Queryの終り
            //クエリーを整理する
            commandQuery.Append(") AS JDU");
            // Within one header, ShikinId descending sorts before LineNumber, so lines are grouped
            // by ShikinId before they are placed in line order.
            commandQuery.Append(" ORDER BY JDU.DateClass ASC, JDU.Number ASC, JDU.HeaderId ASC, JDU.ShikinId DESC, JDU.LineNumber ASC");
            #endregion

            AccLog.Lap("DAGeneralLedger.SelectIdList() 実行");
            using (IDataReader reader = db.ExecuteReader(commandQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                AccLog.Lap("DAGeneralLedger.SelectIdList() 読込開始");
                while (reader.Read())
                {
                    SetGeneralLedgerIdFromReader(reader, collection, targetBuIdHashSet, FindKmkType.Shikin, true);
                }
                AccLog.Lap("DAGeneralLedger.SelectIdList() 読込終了");
            }
            AccLog.Lap("DAGeneralLedger.SelectIdList() 完了");
            return collection;
        }

        /// <summary>
        /// 資金繰りData取得
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEGeneralLedgerCashFlowDetail> SelectCFZanData(BEGeneralLedgerIdListCondition beCondition)
        {
            // The select part depends on CFCalcType. There is no JDU wrapper and no ORDER BY, so
            // rows come back in whatever order the database gives for the UNION.
            AccLog.Lap("DAGeneralLedger.SelectIdList() 開始");

            List<BEGeneralLedgerCashFlowDetail> collection = new List<BEGeneralLedgerCashFlowDetail>();

            //データアクセス用オブジェクトの生成
            Database db = new Database();

            //sql文のビルダーを作る
            StringBuilder commandQuery = new StringBuilder();

            //パラメータを設定するクエリービルダーを作る
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandQuery);

            //UNION でつないだクエリーを作り、クエリービルダーに追加する。
            commandQuery.Append(CreateSelectPartQuerySelectZanData(beCondition.CFCalcType));

            //subqueryの絞込の処理
            HashSet<int> targetBuIdHashSet = null;
            bool isBuIdhash = false;
            // As in the other cash-flow method, lists of more than 2000 ids are filtered in memory
            // by SetGeneralLedgerFCZanFromReader.
            if ((beCondition.BuIdList != null) && (beCondition.BuIdList.Count > 2000))
            {
                isBuIdhash = true;
                targetBuIdHashSet = new HashSet<int>(beCondition.BuIdList);
            }

            #region 抽出条件

            //抽出条件の条件文をsqlに結合する。UNIONの後
            if (beCondition != null)
            {
                AppendWherePhraseSelectCFIdList(whereQuery, beCondition, isBuIdhash, false);
            }

            #endregion


            #region 資金繰りの取得

            #region SQL

            StringBuilder insertQuery = new StringBuilder();
            WhereQueryBuilder whereQueryForCF = new WhereQueryBuilder(insertQuery);

            //Building join Idパラメーター取得Select
            insertQuery.Append(CreateSelectPartQuerySelectCFZanData());

            //Building join. データ先頭の SELECT は不要
            if (beCondition != null)
            {
                AppendWherePhraseSelectCFAdjustedJournalDataIdList(whereQueryForCF, beCondition, isBuIdhash, false);
            }

            //1つにする。
            commandQuery.AppendFormat(" UNION {0}", insertQuery.ToString());
            MergeWhereQuery(whereQuery, whereQueryForCF);
            #endregion

            #endregion

            AccLog.Lap("DAGeneralLedger.SelectIdList() 実行");
            using (IDataReader reader = db.ExecuteReader(commandQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                AccLog.Lap("DAGeneralLedger.SelectIdList() 読込開始");
                while (reader.Read())
                {
                    SetGeneralLedgerFCZanFromReader(reader, collection, targetBuIdHashSet);
                }
                AccLog.Lap("DAGeneralLedger.SelectIdList() 読込終了");
            }
            AccLog.Lap("DAGeneralLedger.SelectIdList() 完了");
            return collection;
        }

        #endregion

        /// <summary>
        /// SQL命令文の SELECT 部分を作成し返します。(自治体は別のクエリーに入る）
        /// </summary>
        /// <returns></returns>
        protected string CreateSelectPartQueryData(FindKmkType kmkType)
        {
            // Returns a complete SELECT with its FROM but no WHERE, so callers can append
            // conditions or use it for counting. It opens with a bare SELECT.
            StringBuilder insertQuery = new StringBuilder();
            insertQuery.Append("SELECT"); //COUNT（*）を取るときもあるので、完成型の SELECT.. のままで
            //仕訳データヘッダ
            insertQuery.Append(" JD.HeaderId AS HeaderId, JD.Id AS DataId, JH.Date AS Date, JD.MgrId AS MgrId, JD.DrCrMode AS DrCr, JD.LineNumber AS LineNumber, JD.TaxCalcMode AS TaxCalcMode,");
            insertQuery.Append(" JD.BuId AS BuId, JD.KmkId AS KmkId, JD.HojoId AS HojoId, JD.ShoId AS ShoId, JD.TaxClassId AS TaxClassId, JD.TaxKmkId AS TaxKmkId, JD.Money AS Money, JD.TaxMoney AS TaxMoney, JD.Stamp AS Stamp,");
            insertQuery.Append(" JD.BankTransferState AS BankTransferState, JD.Reserve1 AS Reserve1, JD.Reserve2 AS Reserve2, JD.Reserve3 AS Reserve3, JD.MatchBuId AS MatchBuId,");        //相手情報の部署ID
            insertQuery.Append(" JD.MatchKmkId AS MatchKmkId, JD.MatchHojoId AS MatchHojoId, JD.MatchShoId AS MatchShoId, JD.MatchTaxClassId AS MatchTaxClassId, JD.DrCrMatchNumber AS DrCrMatchNumber,");
            //摘要データ
            insertQuery.Append(" JR.Id AS ID, JR.Number1 AS Number1, JR.Number2 AS Number2, JR.LabelId AS LabelId, JR.LabelString AS LabelString, JR.InTranType AS InTranType, JR.Summary AS Summary,");
            //仕訳ヘッダ
            insertQuery.Append(" JH.Id AS HId, JH.Date AS HDate, JH.Number AS HNumber, JH.JournalClass AS HJournalClass, JH.State AS HState, JH.InputDateTime AS HInputDateTime,");
            insertQuery.Append(" JH.InputProgramClass AS HInputProgramClass, JH.DeleteDateTime AS HDeleteDateTime, JH.InputMode AS HInputMode, JH.InputModuleName AS HInputModuleName,");
            insertQuery.Append(" JH.Reserve1 AS HReserve1, JH.Reserve2 AS HReserve2, JH.Reserve3 AS HReserve3, JH.ReserveMoney1 AS HReserveMoney1, JH.ReserveMoney2 AS HReserveMoney2, JH.ReserveMoney3 AS HReserveMoney3,");
            insertQuery.Append(" JH.ReserveString1 AS HReserveString1, JH.ReserveString2 AS HReserveString2, JH.ReserveString3 AS HReserveString3, JH.UpdateTime AS HUpdateTime,");
            //件補・枝番用
            insertQuery.Append(" Mgr.Code AS MgrCode, Bu.Code AS BuCode");
            //資金繰用
            switch (kmkType)
            {
                // Normal and All add no JournalShikin columns. Every other FindKmkType adds 16
                // columns, so the column count a reader sees depends on kmkType.
                case FindKmkType.Normal:
                case FindKmkType.All:
                    break;
                default:
                    // The leading comma continues the list after BuCode, which ends without a
                    // trailing comma.
                    insertQuery.Append(", JS.HeaderId AS JSHeaderId, JS.Id AS JournalShikinId, JS.DrCrMode AS JSDrCrMode, JS.LineNumber AS JSLineNumber,");   //資金科目データ  
                    insertQuery.Append(" JS.ShikinKmkId AS ShikinKmkId, JS.ShikinCyuId AS ShikinCyuId, JS.ShikinShoId AS ShikinShoId,");              //相手のキーが付与されたカラム
                    insertQuery.Append(" JS.MatchShikinKmkId AS MatchShikinKmkId, JS.MatchShikinCyuId AS MatchShikinCyuId, JS.MatchShikinShoId AS MatchShikinShoId,");
                    insertQuery.Append(" JS.TaxShikinKmkId AS TaxShikinKmkId, JS.TaxShikinCyuId AS TaxShikinCyuId, JS.TaxShikinShoId AS TaxShikinShoId, JS.ShomiId AS ShomiId, JS.KikinId AS KikinId, JS.SubKikinId AS SubKikinId");
                    break;
            }
            // 続き
            insertQuery.Append(" FROM JournalData AS JD INNER JOIN JournalHeader AS JH ON JD.HeaderId = JH.Id LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");
            insertQuery.Append(" LEFT OUTER JOIN Hojo AS Hojo ON (JD.HojoId = Hojo.Id)");
            insertQuery.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");
            // The inner joins drop any journal line whose header, manager or business unit has no
            // matching row. The manager comes from the header and the business unit from the line.
            insertQuery.Append(" INNER JOIN Mgr ON JH.MgrId = Mgr.Id INNER JOIN Bu ON JD.BuId = Bu.Id");

            // The text ends without a trailing space, so anything appended by a caller must start
            // with one.
            return insertQuery.ToString();
        }
        
    }
}
