/*
 * Reads, counts, inserts and deletes rows of the BudgetData table, joining BudgetHeader, Kmk, Hojo
 * and MonthRange as each query needs. The list queries first pull flat rows into private
 * BEBudgetKmkData records through GetBudgetKmkDataList and GetBudgetKmkDataResultList.
 * CreateBudgetData or CreateBudgetCheckListDataCoreList then fold those rows into one entry per
 * KmkId/CyuId/ShoId combination, each holding monthly and itemized lists. Wherever a query takes a
 * list of ids, the ids are split into batches so that one command carries about 2000 parameters,
 * and the results of all batches are added up. Every row reader reads columns by position, so each
 * reader depends on the column order of its SELECT.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 予算DAクラス
    /// </summary>
    [LoggingContext, SessionContext(SessionMode.FullAuto), ExceptionContext("予算データ", "DABUH", ServerLayerType.DataAccess)]
    internal class DABudgetData : ContextBoundObject
    {
        #region メンバ変数宣言
        // 汎用的に利用するデータベースアクセス用変数
        internal const string Info = "予算データ";
        internal const string ErrCode = "DABUH";
        /// <summary>
        /// Outer SELECT that wraps an inner subquery, which callers append after the trailing
        /// "FROM(". The signed Money column takes its debit/credit mode from the row itself when
        /// CyuId is null and from the joined Hojo row otherwise. Mode 1 gives DrMoney − CrMoney and
        /// any other mode gives CrMoney − DrMoney. For example, DrMoney 500 and CrMoney 200 yield
        /// 300 under mode 1 and −300 otherwise. The column order here must match
        /// CreateFromReaderBEBudgetKmkData exactly.
        /// </summary>
        private const string SelectSqlMonth = " SELECT Budget.KmkId, Budget.CyuId, Budget.ShoId, Budget.BudgetDataType, Budget.Month, Budget.DistributionMode, " +
                                              "case when Budget.CyuId is null then Budget.DrCrMode" +
                                              " else Hojo.DrCrMode end as DrCrMode, " +
                                              "case when Budget.CyuId is null then " +
                                              "case when Budget.DrCrMode = 1 then " +
                                              " Budget.DrMoney - Budget.CrMoney " +
                                              "Else Budget.CrMoney - Budget.DrMoney " +
                                              "end" +
                                              " else " +
                                              "case when Hojo.DrCrMode = 1 then " +
                                              " Budget.DrMoney - Budget.CrMoney " +
                                              "Else Budget.CrMoney - Budget.DrMoney " +
                                              " end " +
                                              " end AS Money , " +
                                              " Budget.Summary, Budget.Price, Budget.Quantity1, Budget.Unit1, Budget.Quantity2, Budget.Unit2, Budget.InTranType FROM(";
        /// <summary>
        /// Closes the subquery opened by SelectSqlMonth and aliases it Budget. Hojo is matched on
        /// ShoId when ShoId is present and on CyuId otherwise. The left outer join keeps budget
        /// rows that have no Hojo match.
        /// </summary>
        private const string HojoJoinSql = " ) AS Budget LEFT OUTER JOIN  Hojo ON Hojo.Id = (CASE WHEN Budget.ShoId IS NULL then Budget.CyuId ELSE Budget.ShoId END)";
        
        /// <summary>
        /// Maps each entry item type to its qualified column. The BD prefix refers to BudgetData
        /// and the BH prefix to BudgetHeader, so any query that uses Mgr or Bu must alias
        /// BudgetHeader as BH. The part after the dot also serves as the parameter name in
        /// SelectCountZeroData. A type missing from the map makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<EntryItemType, string> ColumnNameArray = new Dictionary<EntryItemType, string>()
        {
            { EntryItemType.Kmk , "BD.KmkId"},
            { EntryItemType.Cyu, "BD.CyuId" },
            { EntryItemType.Sho, "BD.ShoId" },
            { EntryItemType.Mgr, "BH.MgrId" },
            { EntryItemType.Bu, "BH.BuId" }

        };
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DABudgetData()
        {
        }
        #endregion

        #region データベースアクセスメソッド
        #region データ作成メソッド
        /// <summary>
        /// テーブル情報からBEBudgetDataを取得する
        /// </summary>
        protected static BEBudgetData CreateFromReader(IDataReader reader)
        {
            // Reads only the first four columns by position: KmkId, CyuId, ShoId and
            // DistributionMode. The monetary columns are not read here, so the caller's SELECT
            // must begin with exactly these four columns in this order.
            var budgetData = new BEBudgetData();
            int columnIndex = 0;

            budgetData.KmkId = reader.GetInt32(columnIndex++);
            budgetData.CyuId = TableGateway.FromDBInt(reader, columnIndex++);
            budgetData.ShoId = TableGateway.FromDBInt(reader, columnIndex++);
            budgetData.DistributionMode = (DistributionMode)reader.GetInt16(columnIndex++);

            return budgetData;
        }

        /// <summary>
        /// One flat row of the SelectSqlMonth query. Money receives the signed amount for budget
        /// rows, and MoneyResult receives it for the rows read by GetBudgetKmkDataResultList. This
        /// split lets the later merge keep the two amounts apart for the same month.
        /// </summary>
        private class BEBudgetKmkData
        {
            public int KmkId { get; set; }
            public int CyuId { get; set; }
            public int ShoId { get; set; }
            public BudgetDataType budgetDataType { get; set; }
            public int Month { get; set; }
            public DistributionMode DistributionMode { get; set; }
            public DrCrMode DrCrMode { get; set; }
            public decimal Money { get; set; }
            public decimal MoneyResult { get; set; }

            public string Summary { get; set; }
            public decimal Price { get; set; }
            public decimal Quantity1 { get; set; }
            public string Unit1 { get; set; }
            public decimal Quantity2 { get; set; }
            public string Unit2 { get; set; }
            public InTranType InTranType { get; set; }
        }

        /// <summary>
        /// Reads a SelectSqlMonth row in this column order: KmkId, CyuId, ShoId, BudgetDataType,
        /// Month, DistributionMode, DrCrMode, Money, Summary, Price, Quantity1, Unit1, Quantity2,
        /// Unit2, InTranType. Type 0 is used for result rows: DistributionMode is forced to Average
        /// and the signed amount goes into MoneyResult. Any other type reads DistributionMode from
        /// the row and stores the amount in Money.
        /// </summary>
        private BEBudgetKmkData CreateFromReaderBEBudgetKmkData(IDataReader reader, int type)
        {
            var budgetData = new BEBudgetKmkData();
            int columnIndex = 0;

            budgetData.KmkId = reader.GetInt32(columnIndex++);
            budgetData.CyuId = TableGateway.FromDBInt(reader, columnIndex++);
            budgetData.ShoId = TableGateway.FromDBInt(reader, columnIndex++);
            budgetData.budgetDataType = (BudgetDataType)reader.GetInt16(columnIndex++);
            budgetData.Month = reader.GetInt32(columnIndex++);

            if (type == 0)
            {
                //仕訳チェックリストなどでは使っていないので、常に0を返すようにしておく。大量データの呼び出し時に時間がかかったので　予算振分　修正　Add 2012/06/13
                budgetData.DistributionMode = DistributionMode.Average;
                // The value is read and discarded so that columnIndex still moves past the
                // DistributionMode column. Without this step, DrCrMode and every later field would
                // be read from the wrong position.
                reader.GetInt16(columnIndex++);
            }
            else
            {
                budgetData.DistributionMode = (DistributionMode)reader.GetInt16(columnIndex++);
            }
            budgetData.DrCrMode = (DrCrMode)reader.GetInt16(columnIndex++);
            if (type == 0)
            {
                // Result rows fill MoneyResult and leave Money at zero. For that reason
                // SetExistMoney, which looks only at Money, never counts these rows as having a
                // budget.
                budgetData.MoneyResult = reader.GetDecimal(columnIndex++);
            }
            else
            {
                budgetData.Money = reader.GetDecimal(columnIndex++);
            }
            budgetData.Summary = TableGateway.FromDBString(reader, columnIndex++);
            budgetData.Price = reader.GetDecimal(columnIndex++);
            budgetData.Quantity1 = reader.GetDecimal(columnIndex++);
            budgetData.Unit1 = TableGateway.FromDBString(reader, columnIndex++);
            budgetData.Quantity2 = reader.GetDecimal(columnIndex++);
            budgetData.Unit2 = TableGateway.FromDBString(reader, columnIndex++);
            budgetData.InTranType = (InTranType)reader.GetInt16(columnIndex++);


            return budgetData;
        }


        /// <summary>
        /// IDataReaderからBEBudgetDataCore形式に変換する
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>BEBudgetDataCore</returns>
        protected static BEBudgetDataCore CreateFromReaderBEBudgetDataCore(IDataReader reader)
        {
            // Reads 18 columns by position, starting at BudgetHeaderId. This assumes the column
            // order of BudgetData as returned by the SELECT * in Select(EntryItemType, int), so
            // any change to the table's column order breaks this method.
            var budgetDataCore = new BEBudgetDataCore();
            var columnIndex = 0;

            budgetDataCore.BudgetHeaderId = reader.GetInt32(columnIndex++);
            budgetDataCore.KmkId = reader.GetInt32(columnIndex++);
            budgetDataCore.CyuId = TableGateway.FromDBInt(reader, columnIndex++);
            budgetDataCore.ShoId = TableGateway.FromDBInt(reader, columnIndex++);
            budgetDataCore.BudgetDataType = (BudgetDataType)reader.GetInt16(columnIndex++);
            budgetDataCore.LineNumber = reader.GetInt16(columnIndex++);
            budgetDataCore.Month = reader.GetInt32(columnIndex++);
            budgetDataCore.DistributionMode = (DistributionMode)reader.GetInt16(columnIndex++);
            // The stored integer date is cast directly to IntDate.
            budgetDataCore.MonthBudgetDate = (IntDate)reader.GetInt32(columnIndex++);
            budgetDataCore.DrMoney = reader.GetDecimal(columnIndex++);
            budgetDataCore.CrMoney = reader.GetDecimal(columnIndex++);
            budgetDataCore.Summary = TableGateway.FromDBString(reader, columnIndex++);
            budgetDataCore.Price = reader.GetDecimal(columnIndex++);
            budgetDataCore.Quantity1 = reader.GetDecimal(columnIndex++);
            budgetDataCore.Unit1 = TableGateway.FromDBString(reader, columnIndex++);
            budgetDataCore.Quantity2 = reader.GetDecimal(columnIndex++);
            budgetDataCore.Unit2 = TableGateway.FromDBString(reader, columnIndex++);
            budgetDataCore.InTranType = (InTranType)reader.GetInt16(columnIndex++);

            return budgetDataCore;
        }



        #endregion

        #region 予算月度データ更新
        /// <summary>
        /// 予算月度データの更新を行う。
        /// 照会以外のロジックで使われるものではないので、照会から直接叩いても問題ない。
        /// </summary>
        [MethodException(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateMonthBudgetDate()
        {
            // Sets MonthBudgetDate on each BudgetData row to the FromDate of that row's month in
            // MonthRange, using the UPDATE … FROM form with a derived table named MR2.
            var gateway = new BudgetDataGateway();
            var queryString = new StringBuilder();
            queryString.AppendFormat("UPDATE {0} SET MonthBudgetDate = MR2.FromDate FROM", "BudgetData");
            queryString.AppendFormat(" ( SELECT BH.Id AS BudgetHeaderId, BH.NpcBudgetType AS NpcBudgetType, MR.FromDate AS FromDate, BH.BudgetDate AS BudgetDate, MR.State AS State, MR.Month AS Month FROM {0} AS BD", "BudgetData");
            queryString.AppendFormat(" INNER JOIN {0} AS MR ON MR.Month = BD.Month", "MonthRange");
            queryString.AppendFormat(" INNER JOIN {0} AS BH ON BD.BudgetHeaderId = BH.Id ) AS MR2", "BudgetHeader");
            // The derived table is tied to the target rows only through this WHERE, by Month and
            // BudgetHeaderId. A row is updated only when all of these hold: its header's
            // NpcBudgetType is not 3, the month's State is 1, the row's MonthBudgetDate is
            // nonzero, and the header's BudgetDate differs from the row's MonthBudgetDate. Rows
            // whose MonthBudgetDate is 0 are therefore left unchanged.
            queryString.Append(" WHERE (MR2.NpcBudgetType <> 3) AND (MR2.BudgetDate <> BudgetData.MonthBudgetDate) AND (BudgetData.MonthBudgetDate != 0) AND MR2.Month = BudgetData.Month AND MR2.State = 1 AND MR2.BudgetHeaderId = BudgetData.BudgetHeaderId");

            gateway.ExecuteCommand(queryString);
        }
        #endregion

        #region データ取得クエリ
        /// <summary>
        /// 予算テーブルの情報を取得する
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBudgetData> Select(bool withUpdlock)
        {
            // Reads every row through the gateway's select phrase. The WhereQueryBuilder receives
            // no conditions here, so it supplies only an empty parameter set.
            var ret = new List<BEBudgetData>();
            var gateway = new BudgetDataGateway();
            var queryString = new StringBuilder();
            var where = new WhereQueryBuilder(queryString);

            queryString.Append(gateway.SelectPhrase);

            // ロックを併用して使用する（予算管理テーブルの更新系メソッドと同じにする。
            if (withUpdlock)
            {
                // When withUpdlock is set, the for-update hint is appended so the rows read here
                // are locked in the same way as the header update methods lock theirs.
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // ロックを併用して使用する（予算管理テーブルの更新系メソッドと同じにする。
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Each row goes through CreateFromReader, which reads only the leading KmkId, CyuId,
            // ShoId and DistributionMode columns of the select phrase.
            using (var reader = gateway.ExecuteReader(queryString, where.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(DABudgetData.CreateFromReader(reader));
                }
            }

            return ret;
        }
        #endregion

        #region リスト取得用
        /// <summary>
        /// 予算データ(BudgetData)を取得する。
        /// </summary>
        /// <param name="beBudgetHeader">対象の予算管理テーブルBudgetHeaderのインスタンス</param>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBudgetData> Select(BEBudgetHeader beBudgetHeader)
        {
            // Loads one header's monthly rows first and its detail rows second, then merges them.
            // Because CreateBudgetData lets each later row overwrite DistributionMode, the mode of
            // the last row read for a key is the one kept.
            var beBudgetKmkDataList = new List<BEBudgetKmkData>();

            var headerIdList = new List<int>();
            headerIdList.Add(beBudgetHeader.Id);

            GetBudgetKmkDataList(beBudgetKmkDataList, headerIdList, BudgetDataType.MonthBudget);
            GetBudgetKmkDataList(beBudgetKmkDataList, headerIdList, BudgetDataType.DetailsMoney);

            return CreateBudgetData(beBudgetKmkDataList);
        }

        /// <summary>
        /// 予算データ(BudgetData)を取得する。
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBudgetData> Select(BEAccCondition beCondition, List<BEBudgetHeader> budgetHeaderList, int mgrId, List<int> buIdList, bool getItemflag, bool isJisseki)
        {
            var beBudgetKmkDataList = new List<BEBudgetKmkData>();

            // The header ids are taken in list order. An empty list makes GetBudgetKmkDataList
            // return without running a query.
            var headerIdList = budgetHeaderList.Select(target => target.Id).ToList();

            // Index shared by the batching loop below.
            int i = 0;

            // [OneProject] 会計_Server_01519_　対応 ここから
            if (isJisseki == true)
            {
                if (buIdList.Count > 0)
                {

                    // Splits the department ids into chunks of 2000 so each query stays within the
                    // parameter batch size. For example, 4500 ids give the ranges 0–1999,
                    // 2000–3999 and 4000–4499, where the last range takes only the 500 ids that
                    // remain.
                    for (i = 0; i < buIdList.Count; i += 2000)
                    {
                        List<int> reduceBuIdList = null;
                        if ((i + 2000) >= buIdList.Count)
                        {
                            reduceBuIdList = buIdList.GetRange(i, buIdList.Count - i);
                        }
                        else
                        {
                            reduceBuIdList = buIdList.GetRange(i, 2000);
                        }
                        // Each chunk runs as a separate query and appends its rows to the shared
                        // list. When the same key shows up in several chunks, CreateBudgetData
                        // later sums the amounts month by month.
                        GetBudgetKmkDataResultList(beBudgetKmkDataList, mgrId, reduceBuIdList, beCondition);
                    }
                }
                else
                {
                    // With no department ids, CreateWhereQuery adds no BuId filter, so only the
                    // MgrId filter (if any) limits the result rows.
                    GetBudgetKmkDataResultList(beBudgetKmkDataList, mgrId, buIdList, beCondition);
                }
            }
            // [OneProject] 会計_Server_01519_　対応 ここまで

            GetBudgetKmkDataList(beBudgetKmkDataList, headerIdList, BudgetDataType.MonthBudget);
            // Detail rows are loaded only when asked for. Without them, BudgetItemizeItemList
            // stays as BEBudgetData leaves it on entries built from monthly rows.
            if (getItemflag)
            {
                GetBudgetKmkDataList(beBudgetKmkDataList, headerIdList, BudgetDataType.DetailsMoney);
            }

            // Result rows come first in the list, so for any key that has budget rows as well,
            // those budget rows are merged in after the results.
            return CreateBudgetData(beBudgetKmkDataList);
        }


        /// <summary>
        /// 予算データ(BudgetData)を取得する。
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBudgetCheckListDataCore> Select(BEAccCondition condition, List<BEBudgetCheckListHeader> checkListHeaderList, int mgrId, List<int> buIdList, bool getItemflag, List<BEMonthRange> monthRangeList)
        {
            var beBudgetKmkDataList = new List<BEBudgetKmkData>();

            // The header ids come from each checklist header's BudgetHederId property.
            var headerIdList = checkListHeaderList.Select(target => target.BudgetHederId).ToList();

            int i = 0;

            // [OneProject] 会計_Server_01519_　対応 ここから
            // 主管理の予算データも予算リストに取得する。
            if (buIdList.Count > 0)
            {

                // Same 2000-id chunking as in the other Select overload. Each chunk runs its own
                // result query and appends to beBudgetKmkDataList.
                for (i = 0; i < buIdList.Count; i += 2000)
                {
                    List<int> reduceBuIdList = null;
                    if ((i + 2000) >= buIdList.Count)
                    {
                        reduceBuIdList = buIdList.GetRange(i, buIdList.Count - i);
                    }
                    else
                    {
                        reduceBuIdList = buIdList.GetRange(i, 2000);
                    }
                    GetBudgetKmkDataResultList(beBudgetKmkDataList, mgrId, reduceBuIdList, condition);
                }
            }
            else
            {
                // An empty department list still runs one query, filtered only by MgrId when mgrId
                // is nonzero.
                GetBudgetKmkDataResultList(beBudgetKmkDataList, mgrId, buIdList, condition);
            }
            // [OneProject] 会計_Server_01519_　対応 ここまで

            GetBudgetKmkDataList(beBudgetKmkDataList, headerIdList, BudgetDataType.MonthBudget);
            if (getItemflag)
            {
                GetBudgetKmkDataList(beBudgetKmkDataList, headerIdList, BudgetDataType.DetailsMoney);
            }

            // Passing the condition makes the conversion also set ExistMonthResult for the months
            // found in monthRangeList.
            return CreateBudgetCheckListDataCoreList(beBudgetKmkDataList, monthRangeList, condition);
        }

        /// <summary>
        /// 予算データ(BudgetData)を取得する。
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public List<BEBudgetCheckListDataCore> SelectItem(List<BEBudgetCheckListHeader> checkListHeaderList, List<BEMonthRange> monthRangeList)
        {
            // Loads only detail rows. The built entries therefore have empty monthly lists and
            // carry only itemized items.
            var beBudgetKmkDataList = new List<BEBudgetKmkData>();

            var headerIdList = checkListHeaderList.Select(target => target.BudgetHederId).ToList();

            GetBudgetKmkDataList(beBudgetKmkDataList, headerIdList, BudgetDataType.DetailsMoney);

            // No condition is passed, so ExistMonthResult is left unset. ExistMoney can become
            // true only from in-range monthly rows, and there are none here.
            return CreateBudgetCheckListDataCoreList(beBudgetKmkDataList, monthRangeList);
        }


        /// <summary>
        /// 予算科目データ取得
        /// </summary>
        private void GetBudgetKmkDataResultList(List<BEBudgetKmkData> BudgetKmkDataList, int mgrId, List<int> buIdList, BEAccCondition beCondition)
        {
            // Loads actual (result) amounts of monthly rows into MoneyResult through type 0 reads.
            // When NpcBudgetType is None, the method returns without running any query and the
            // list is left unchanged.
            Database database = new Database();
            var queryString = new StringBuilder();
            var inParamString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            string sqlMonth = SelectSqlMonth.ToString();


            if (beCondition.NpcBudgetType == NpcBudgetType.None)
            {
                return;
            }

            queryString.Append(sqlMonth);
            // Inner subquery: BudgetData joined with Kmk, limited to monthly rows (BudgetDataType
            // 0). SelectSqlMonth wraps this subquery, and HojoJoinSql closes it.
            queryString.AppendFormat(" SELECT * FROM {0} INNER JOIN Kmk ON Kmk.Id = KmkId", "BudgetData");
            queryString.Append(" WHERE BudgetDataType = 0");
            queryString.Append(HojoJoinSql.ToString());
            // BudgetHeader is joined so that the header filters below can use NpcBudgetType,
            // BudgetNumber, BudgetDate, MgrId and BuId.
            queryString.Append(" INNER JOIN BudgetHeader on Budget.BudgetHeaderId = BudgetHeader.Id");

            // [OneProject] 会計_ServerOPS_05449_ 2015/12/21 修正 対応 ここから
            if (beCondition.NpcBudgetType == NpcBudgetType.Custom1)
            {
                // Custom1 includes every type 0 header, type 1 headers numbered strictly below
                // @BudgetNumber, and type 2 headers dated strictly before @BudgetDate. For
                // example, with BudgetNumber 3, type 1 headers numbered 1 and 2 are included and
                // number 3 is excluded.
                queryString.Append(" WHERE ( (NpcBudgetType = 0) OR (NpcBudgetType = 1 AND BudgetHeader.BudgetNumber < @BudgetNumber) OR (NpcBudgetType = 2 AND BudgetHeader.BudgetDate < @BudgetDate))");
            }
            else if (beCondition.NpcBudgetType == NpcBudgetType.Custom2)
            {
                // Custom2 swaps which header type is filtered by date and which by number. Type 1
                // headers are compared by date, using <= so the given date itself is included, and
                // type 2 headers by a number strictly below @BudgetNumber.
                queryString.Append(" WHERE ( (NpcBudgetType = 0) OR (NpcBudgetType = 1 AND BudgetHeader.BudgetDate <= @BudgetDate) OR (NpcBudgetType = 2 AND BudgetHeader.BudgetNumber < @BudgetNumber))");
            }
            else if (beCondition.NpcBudgetType == NpcBudgetType.All)
            {
                // All includes every header except those of NpcBudgetType 3.
                queryString.Append(" WHERE ( NpcBudgetType <> 3 )");
            }
            // [OneProject] 会計_ServerOPS_05449_ 2015/12/21 修正 対応 ここまで


            inParamString = CreateWhereQuery(mgrId, buIdList.Count);

            // The department and manager filter text and its parameters are added together, so the
            // names @MgrId and @BuIdN always have matching parameters.
            if (inParamString.Length > 0)
            {
                queryString.Append(inParamString);
                cmdParams = SetWhereCmdParams(cmdParams, mgrId, buIdList);
            }

            queryString.Append(" AND BudgetRegisterState = 1");
            // The ordering by KmkId, CyuId, ShoId and Month groups the rows for each key before
            // they are merged.
            queryString.Append(" ORDER BY Budget.KmkId, Budget.CyuId, Budget.ShoId, Budget.Month");

            // [OneProject] 会計_ServerOPS_05449_ 2015/12/21 修正 対応 ここから

            cmdParams.Add(DatabaseFactory.CreateParameter("@BudgetNumber", DbType.Int16, beCondition.BudgetNumber));
            // Both parameters are added whichever NpcBudgetType branch was taken above.
            cmdParams.Add(DatabaseFactory.CreateParameter("@BudgetDate", DbType.Int32, beCondition.BudgetDate));
            // [OneProject] 会計_ServerOPS_05449_ 2015/12/21 修正 対応 ここまで

            using (IDataReader reader = database.ExecuteReader(queryString.ToString(), cmdParams.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Type 0 puts the amount into MoneyResult and forces DistributionMode to
                    // Average.
                    BudgetKmkDataList.Add(CreateFromReaderBEBudgetKmkData(reader, 0));
                }
            }
        }

        /// <summary>
        ///     引数で渡された部門の予算数を取得する
        /// </summary>
        /// <param name="mgrId">管理部門ID</param>
        /// <param name="buIdListCount">部門ID件数</param>
        /// <returns>部門・管理部門の予算数検索用WhereQueryビルダーオブジェクト</returns>
        private StringBuilder CreateWhereQuery(int mgrId, int buIdListCount)
        {
            // Builds filter text that begins with AND and so is appended after an existing WHERE.
            // For example, mgrId 5 with 3 departments gives " AND MgrId = @MgrId AND BuId IN
            // (@BuId1, @BuId2, @BuId3)". Numbering starts at 1 so the names match
            // SetWhereCmdParams. When both inputs are zero, empty text is returned.
            StringBuilder queryString = new StringBuilder();

            if (mgrId == 0 && buIdListCount == 0)
            {
                return queryString;
            }

            if (mgrId != 0)
            {
                queryString.Append(" AND MgrId = @MgrId");
            }

            int paramNum = 0;
            if (buIdListCount > 0)
            {
                while (paramNum < buIdListCount)
                {
                    if (0 == paramNum)
                    {
                        queryString.Append(" AND BuId IN (");
                    }
                    paramNum++;
                    queryString.AppendFormat("@BuId{0}, ", paramNum.ToString());
                }

                if (paramNum > 0)
                {
                    // Removes the trailing ", " left after the last parameter name before the IN
                    // list is closed.
                    queryString.Remove(queryString.Length - 2, 2);
                    queryString.Append(")");
                }
            }
            return queryString;
        }



        /// <summary>
        ///     パラメータ配列に引数で渡された文字列の分のパラメータを追加し返却する
        /// </summary>
        /// <param name="cmdParams">パラメータ配列</param>
        /// <param name="mgrId">管理部門のID</param>
        /// <param name="buIdList">部門のIDリスト</param>
        /// <returns>パラメータ配列</returns>
        private List<IDbDataParameter> SetWhereCmdParams(List<IDbDataParameter> cmdParams, int mgrId, List<int> buIdList)
        {
            // Adds the parameters named in the CreateWhereQuery text: @MgrId and then
            // @BuId1..@BuIdN, in the order of buIdList. The list passed in is modified in place
            // and also returned.
            if (mgrId > 0)
            {
                cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            }

            int counter = 0;
            foreach (int buId in buIdList)
            {
                counter++;
                cmdParams.Add(DatabaseFactory.CreateParameter("@BuId" + counter.ToString(), DbType.Int32, buId));
            }


            return cmdParams;
        }


        /// <summary>
        /// 予算科目データ取得
        /// </summary>
        private void GetBudgetKmkDataList(List<BEBudgetKmkData> BudgetKmkDataList, List<int> headerIdList, BudgetDataType budgetDataType)
        {
            // Loads monthly or detail rows for the given headers, in batches of at most 2000
            // header-id parameters. An empty id list returns at once without any query.
            Database database = new Database();
            StringBuilder queryString = new StringBuilder();
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            if (headerIdList.Count == 0)
            {
                return;
            }

            if (budgetDataType == BudgetDataType.MonthBudget)
            {
                string sqlMonth = SelectSqlMonth.ToString();
                // Monthly form: the rows are ordered by key and month so that the merge sees each
                // key's months together.
                queryStringBase.Append(sqlMonth);
                queryStringBase.AppendFormat(" SELECT * FROM {0} INNER JOIN Kmk ON Kmk.Id = KmkId", "BudgetData");
                queryStringBase.Append(" WHERE BudgetDataType = 0 AND BudgetHeaderId IN({0})");
                queryStringBase.Append(HojoJoinSql.ToString());
                queryStringBase.Append(" ORDER BY Budget.KmkId, Budget.CyuId, Budget.ShoId, Budget.Month");
            }
            else
            {
                string sqlMonth = SelectSqlMonth.ToString();

                // Detail form: BudgetHeader is joined only so that the results can be ordered by
                // LineNumber, then MgrId, then BuId. That order becomes the order of the itemized
                // list.
                queryStringBase.Append(sqlMonth);
                queryStringBase.AppendFormat(" SELECT * FROM {0} INNER JOIN Kmk ON Kmk.Id = KmkId", "BudgetData");
                queryStringBase.Append(" WHERE BudgetDataType = 1 AND BudgetHeaderId IN({0})");
                queryStringBase.Append(HojoJoinSql.ToString());
                queryStringBase.Append(" INNER JOIN BudgetHeader on Budget.BudgetHeaderId = BudgetHeader.Id");
                queryStringBase.Append(" ORDER BY Budget.LineNumber, BudgetHeader.MgrId, BudgetHeader.BuId");
            }

            int paramNumber = 0;
            // Each header id becomes a numbered parameter in the IN list. Once 2000 parameters
            // have accumulated, the batch runs and the numbering starts again at @BudgetHeaderId1.
            // For example, 4500 ids produce queries with 2000, 2000 and 500 parameters.
            headerIdList.ForEach(headerId =>
            {
                paramNumber++;
                if (inParamString.Length > 0)
                {
                    inParamString.Append(", ");
                }
                string paramName = string.Format("@BudgetHeaderId{0}", paramNumber);
                inParamString.Append(paramName);
                cmdParams.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, headerId));

                if (cmdParams.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    // The {0} placeholder in the base text is filled with the parameter names
                    // through string formatting. Any brace added to the base SQL would therefore
                    // break this format call.
                    queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());

                    using (IDataReader reader = database.ExecuteReader(queryString.ToString(), cmdParams.ToArray(), CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            // Type 1 keeps DistributionMode from the row and stores the signed
                            // amount in Money.
                            BudgetKmkDataList.Add(CreateFromReaderBEBudgetKmkData(reader, 1));
                        }
                    }
                    inParamString = new StringBuilder();
                    cmdParams.Clear();
                    paramNumber = 0;
                }
            });

            // Runs the remaining partial batch. When the id count is an exact multiple of 2000,
            // inParamString is empty at this point and no extra query runs.
            if (inParamString.Length > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());

                using (IDataReader reader = database.ExecuteReader(queryString.ToString(), cmdParams.ToArray(), CommandBehavior.Default))
                {
                    while (reader.Read())
                    {
                        BudgetKmkDataList.Add(CreateFromReaderBEBudgetKmkData(reader, 1));
                    }
                }
            }
        }

        /// <summary>
        /// 予算リスト作成
        /// </summary>
        private List<BEBudgetData> CreateBudgetData(List<BEBudgetKmkData> budgetKmkDataList)
        {
            // Folds flat rows into one BEBudgetData per KmkId/CyuId/ShoId, finding each key by a
            // linear search. For a known key, a monthly row adds its Money and MoneyResult to the
            // item for the same month, or adds a new month item. A detail row is appended to the
            // itemized list. For example, a result row (month 4, MoneyResult 300) followed by a
            // budget row (month 4, Money 1000) becomes one item with Money 1000 and MoneyResult
            // 300.
            var budgetDataList = new List<BEBudgetData>();

            budgetKmkDataList.ForEach(data =>
            {
                int index = budgetDataList.FindIndex(target => target.KmkId == data.KmkId && target.CyuId == data.CyuId && target.ShoId == data.ShoId);
                if (index >= 0)
                {
                    if (data.budgetDataType == BudgetDataType.MonthBudget)
                    {
                        int indexDb = budgetDataList[index].BudgetMonthlyItemList.FindIndex(target => target.Month == data.Month);
                        if (indexDb >= 0)
                        {
                            budgetDataList[index].BudgetMonthlyItemList[indexDb].Money = budgetDataList[index].BudgetMonthlyItemList[indexDb].Money + data.Money;
                            budgetDataList[index].BudgetMonthlyItemList[indexDb].MoneyResult = budgetDataList[index].BudgetMonthlyItemList[indexDb].MoneyResult + data.MoneyResult;
                        }
                        else
                        {
                            budgetDataList[index].BudgetMonthlyItemList.Add(CreateMonthlyItem(data));
                        }
                    }
                    else
                    {
                        if (budgetDataList[index].BudgetItemizeItemList == null)
                        {
                            // The itemized list is created lazily, because an entry first built
                            // from a monthly row may have no itemized list.
                            budgetDataList[index].BudgetItemizeItemList = new List<BEBudgetItemizeItem>();
                        }

                        budgetDataList[index].BudgetItemizeItemList.Add(CreateItemizeItem(data));
                    }
                    // Each later row overwrites DistributionMode. Result rows carry Average, but
                    // budget rows are appended to the input after them, so a budget row's mode
                    // wins whenever one exists for the key. DrCrMode keeps the value from the
                    // first row seen.
                    budgetDataList[index].DistributionMode = data.DistributionMode;
                }
                else
                {
                    // The first row of a key creates the entry. CreateBEBudgetData places that row
                    // into the monthly or the itemized list according to its type.
                    budgetDataList.Add(CreateBEBudgetData(data));
                }
            });

            return budgetDataList;
        }

        /// <summary>
        /// 予算データリストを予算チェックリスト用データへ変換する
        /// </summary>
        private List<BEBudgetCheckListDataCore> CreateBudgetCheckListDataCoreList(List<BEBudgetKmkData> budgetKmkDataList, List<BEMonthRange> monthRangeList, BEAccCondition condition = null)
        {
            // Performs the same key merge as CreateBudgetData, but wraps each entry in a checklist
            // record and tracks ExistMoney. monthHash holds the months of the requested range, and
            // only those months affect the flags.
            var budgetCheckListDataCoreList = new List<BEBudgetCheckListDataCore>();
            var monthHash = new HashSet<int>(monthRangeList.Select(target => target.Month));

            foreach (BEBudgetKmkData data in budgetKmkDataList)
            {
                var index = budgetCheckListDataCoreList.FindIndex(target => target.beBudgetData.KmkId == data.KmkId && target.beBudgetData.CyuId == data.CyuId && target.beBudgetData.ShoId == data.ShoId);
                if (index >= 0)
                {
                    if (data.budgetDataType == BudgetDataType.MonthBudget)
                    {
                        // ExistMoney is checked against the incoming row before it is merged. Only
                        // that row's own Money is looked at, not the running monthly total.
                        SetExistMoney(data, budgetCheckListDataCoreList[index], monthHash);

                        int indexDb = budgetCheckListDataCoreList[index].beBudgetData.BudgetMonthlyItemList.FindIndex(target => target.Month == data.Month);
                        if (indexDb >= 0)
                        {
                            budgetCheckListDataCoreList[index].beBudgetData.BudgetMonthlyItemList[indexDb].Money = budgetCheckListDataCoreList[index].beBudgetData.BudgetMonthlyItemList[indexDb].Money + data.Money;
                            budgetCheckListDataCoreList[index].beBudgetData.BudgetMonthlyItemList[indexDb].MoneyResult = budgetCheckListDataCoreList[index].beBudgetData.BudgetMonthlyItemList[indexDb].MoneyResult + data.MoneyResult;
                        }
                        else
                        {
                            budgetCheckListDataCoreList[index].beBudgetData.BudgetMonthlyItemList.Add(CreateMonthlyItem(data));
                        }
                    }
                    else
                    {
                        if (budgetCheckListDataCoreList[index].beBudgetData.BudgetItemizeItemList == null)
                        {
                            budgetCheckListDataCoreList[index].beBudgetData.BudgetItemizeItemList = new List<BEBudgetItemizeItem>();
                        }

                        budgetCheckListDataCoreList[index].beBudgetData.BudgetItemizeItemList.Add(CreateItemizeItem(data));
                    }
                    // As in CreateBudgetData, the last row processed for a key decides
                    // DistributionMode.
                    budgetCheckListDataCoreList[index].beBudgetData.DistributionMode = data.DistributionMode;
                }
                else
                {
                    var add = new BEBudgetCheckListDataCore();
                    add.beBudgetData = CreateBEBudgetData(data);
                    // A new entry is checked against its first row as well, so ExistMoney can
                    // already be true when the entry is added to the list.
                    SetExistMoney(data, add, monthHash);
                    budgetCheckListDataCoreList.Add(add);
                }
            }

            // 検索条件取得月度の予算実績額存在判定
            SetExistMonthResult(budgetCheckListDataCoreList, monthHash, condition);

            return budgetCheckListDataCoreList;
        }

        /// <summary>
        /// 予算金額存在
        /// </summary>
        private void SetExistMoney(BEBudgetKmkData beBudgetKmkData, BEBudgetCheckListDataCore beBudgetCheckListDataCore, HashSet<int> monthHash)
        {
            // Turns ExistMoney on once any in-range row has nonzero Money. It never turns the flag
            // off, and rows outside the month range are ignored.
            if (!monthHash.Contains(beBudgetKmkData.Month))
            {
                return;
            }
            if (beBudgetCheckListDataCore.ExistMoney)
            {
                return;
            }
            if (beBudgetKmkData.Money != decimal.Zero)
            {
                beBudgetCheckListDataCore.ExistMoney = true;
            }
        }

        /// <summary>
        /// 予算実績額存在判定
        /// </summary>
        private void SetExistMonthResult(IEnumerable<BEBudgetCheckListDataCore> beBudgetCheckListDataCores, HashSet<int> monthHash, BEAccCondition condition)
        {
            // Callers that pass no condition, such as SelectItem, skip this step, and
            // ExistMonthResult keeps the default set by BEBudgetCheckListDataCore.
            if (condition == null)
            {
                return;
            }

            // Entries with a null or empty monthly list are skipped and keep their current
            // ExistMonthResult.
            var targets = beBudgetCheckListDataCores.Where(target => (target.beBudgetData.BudgetMonthlyItemList?.Count ?? 0) > 0);
            foreach (var target in targets)
            {
                SetExistMonthResult(target, monthHash, condition);
            }
        }

        /// <summary>
        /// 予算実績額存在判定
        /// </summary>
        private void SetExistMonthResult(BEBudgetCheckListDataCore beBudgetCheckListDataCore, HashSet<int> monthHash, BEAccCondition condition)
        {
            // Only months inside the requested range count toward the result.
            var beBudgetMonthlyItemList = beBudgetCheckListDataCore.beBudgetData.BudgetMonthlyItemList.Where(target => monthHash.Contains(target.Month)).ToList();

            if (condition.BudgetKind == YearMonthType.Total)
            {
                // For Total, the summed result must be nonzero. For example, items with
                // MoneyResult 500 and −500 sum to 0 and give false, whereas the per-month rule
                // below would give true.
                beBudgetCheckListDataCore.ExistMonthResult =
                    (beBudgetMonthlyItemList.Sum(target => target.MoneyResult) != decimal.Zero);
                return;
            }

            // For every other kind, a single in-range month with a nonzero result is enough to set
            // the flag.
            beBudgetCheckListDataCore.ExistMonthResult =
                (beBudgetMonthlyItemList.Any(target => target.MoneyResult != decimal.Zero));
        }

        /// <summary>
        /// BEBudgetデータ作成
        /// </summary>
        private BEBudgetData CreateBEBudgetData(BEBudgetKmkData beBudgetKmkData)
        {
            // Starts a new entry from the first row of a key. A monthly row gives a one-item
            // monthly list. A detail row gives an empty monthly list and a one-item itemized list,
            // so later monthly rows for the same key can still be added. For any other type,
            // neither list is set here.
            var beBudgetData = new BEBudgetData();

            beBudgetData.KmkId = beBudgetKmkData.KmkId;
            beBudgetData.CyuId = beBudgetKmkData.CyuId;
            beBudgetData.ShoId = beBudgetKmkData.ShoId;
            beBudgetData.DrCrMode = beBudgetKmkData.DrCrMode;
            beBudgetData.DistributionMode = beBudgetKmkData.DistributionMode;

            if (beBudgetKmkData.budgetDataType == BudgetDataType.MonthBudget)
            {
                beBudgetData.BudgetMonthlyItemList = new List<BEBudgetMonthlyItem>()
                {
                    CreateMonthlyItem(beBudgetKmkData)
                };
            }
            if (beBudgetKmkData.budgetDataType == BudgetDataType.DetailsMoney)
            {
                beBudgetData.BudgetMonthlyItemList = new List<BEBudgetMonthlyItem>();

                beBudgetData.BudgetItemizeItemList = new List<BEBudgetItemizeItem>()
                {
                    CreateItemizeItem(beBudgetKmkData)
                };
            }

            return beBudgetData;
        }

        /// <summary>
        /// 品目データ作成
        /// </summary>
        private BEBudgetItemizeItem CreateItemizeItem(BEBudgetKmkData beBudgetKmkData)
        {
            // BudgetMoney takes the signed Money produced by SelectSqlMonth, so the debit/credit
            // mode has already been applied.
            var beBudgetItemizeItem = new BEBudgetItemizeItem();

            beBudgetItemizeItem.Month = beBudgetKmkData.Month;
            beBudgetItemizeItem.Summary = beBudgetKmkData.Summary;
            beBudgetItemizeItem.Price = beBudgetKmkData.Price;
            beBudgetItemizeItem.Quantity1 = beBudgetKmkData.Quantity1;
            beBudgetItemizeItem.Unit1 = beBudgetKmkData.Unit1;
            beBudgetItemizeItem.Quantity2 = beBudgetKmkData.Quantity2;
            beBudgetItemizeItem.Unit2 = beBudgetKmkData.Unit2;
            beBudgetItemizeItem.BudgetMoney = beBudgetKmkData.Money;
            beBudgetItemizeItem.InTranType = beBudgetKmkData.InTranType;

            return beBudgetItemizeItem;
        }

        /// <summary>
        /// 月度明細データ作成
        /// </summary>
        private BEBudgetMonthlyItem CreateMonthlyItem(BEBudgetKmkData beBudgetKmkData)
        {
            // Copies both amounts. On a result row Money is 0, and on a budget row MoneyResult is
            // 0.
            var beBudgetMonthlyItem = new BEBudgetMonthlyItem();
            beBudgetMonthlyItem.Month = beBudgetKmkData.Month;
            beBudgetMonthlyItem.Money = beBudgetKmkData.Money;
            beBudgetMonthlyItem.MoneyResult = beBudgetKmkData.MoneyResult;

            return beBudgetMonthlyItem;
        }
        #endregion

        #region 件数取得用(ヘッダIDリスト指定)
        /// <summary>
        /// データ件数取得
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(List<BEBudgetHeader> budgetHeaderList)
        {
            // Counts monthly rows that have a nonzero debit or credit amount across the given
            // headers, in batches of 2000 header-id parameters. The per-batch counts are added
            // together, and an empty header list returns 0.
            int count = 0;

            Database database = new Database();
            StringBuilder queryString = new StringBuilder();
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            queryStringBase.AppendFormat("SELECT Count(*) FROM {0}", "BudgetData");
            queryStringBase.Append(" WHERE BudgetDataType = 0 AND (DrMoney != 0 OR CrMoney != 0) AND BudgetHeaderId IN ({0})");

            int paramNumber = 0;
            budgetHeaderList.ForEach(budgetHeader =>
            {
                paramNumber++;
                if (inParamString.Length > 0)
                {
                    inParamString.Append(", ");
                }
                string paramName = string.Format("@BudgetHeaderId{0}", paramNumber);
                inParamString.Append(paramName);
                cmdParams.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, budgetHeader.Id));

                if (cmdParams.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
                    // The COUNT(*) scalar is cast straight to int and added to the running total
                    // before the batch state is reset.
                    count += (int)database.ExecuteScalar(queryString.ToString(), cmdParams.ToArray());

                    inParamString = new StringBuilder();
                    cmdParams.Clear();
                    paramNumber = 0;
                }
            });

            if (inParamString.Length > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
                count += (int)database.ExecuteScalar(queryString.ToString(), cmdParams.ToArray());
            }

            return count;
        }
        #endregion

        #region 件数取得用(科目、部門、管理部門IDリスト指定)
        /// <summary>
        /// 件数取得
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCountZeroData(EntryItemType entryItemType, int masterId)
        {
            // Derives the parameter name from the mapped column. For example, Kmk maps to
            // "BD.KmkId" and gives "@KmkId", and Mgr maps to "BH.MgrId" and gives "@MgrId".
            Func<string> masterIdParam = () =>
            {
                var paramNames = ColumnNameArray[entryItemType].Split('.');
                return string.Format("@{0}", paramNames[1]);
            };

            Database database = new Database();
            var queryString = new StringBuilder();
            var cmdParams = new List<IDbDataParameter>();

            // Kmk, Cyu and Sho are columns of BudgetData itself, so no join is needed for them.
            if (entryItemType == EntryItemType.Kmk || entryItemType == EntryItemType.Cyu || entryItemType == EntryItemType.Sho)
            {
                var masterIdParamName = masterIdParam();

                queryString.AppendFormat("SELECT COUNT(*) FROM {0} AS BD", "BudgetData");
                // Counts detail rows with this id, plus monthly rows with this id that have any
                // nonzero amount. Monthly rows with zero amounts are not counted.
                queryString.AppendFormat(" WHERE ( BD.BudgetDataType = 1 AND {0} = {1}) OR (BD.BudgetDataType = 0 AND ( BD.DrMoney <> 0 OR BD.CrMoney <> 0) AND {0} = {1})",
                    ColumnNameArray[entryItemType],
                    masterIdParamName);

                cmdParams.Add(DatabaseFactory.CreateParameter(masterIdParamName, DbType.Int32, masterId));
            }
            else if (entryItemType == EntryItemType.Mgr || entryItemType == EntryItemType.Bu)
            {
                var masterIdParamName = masterIdParam();

                // Mgr and Bu are BudgetHeader columns, so BudgetHeader is joined under the BH
                // alias that ColumnNameArray expects.
                queryString.AppendFormat("SELECT COUNT(*) FROM {0} AS BD INNER JOIN {1} AS BH ON BD.BudgetHeaderId = BH.Id", "BudgetData", "BudgetHeader");
                queryString.AppendFormat(" WHERE ( BD.BudgetDataType = 1 AND {0} = {1}) OR (BD.BudgetDataType = 0 AND ( BD.DrMoney <> 0 OR BD.CrMoney <> 0) AND {0} = {1})",
                    ColumnNameArray[entryItemType],
                    masterIdParamName);

                cmdParams.Add(DatabaseFactory.CreateParameter(masterIdParamName, DbType.Int32, masterId));
            }

            return (int)database.ExecuteScalar(queryString.ToString(), cmdParams.ToArray());
        }
        #endregion

        #region 件数取得用(予算管理テーブルのPrimaryKeyを指定)
        /// <summary>
        /// 件数データ取得
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(int headerId, bool is0Yen)
        {
            // When is0Yen is true, every row of the header is counted, including detail rows and
            // zero-amount rows. Otherwise only monthly rows with a nonzero debit or credit amount
            // are counted.
            BudgetDataGateway GATEWAY = new BudgetDataGateway();
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();


            queryString.AppendFormat("SELECT COUNT(*) FROM {0}", "BudgetData");
            queryString.Append(" WHERE BudgetHeaderId = @BudgetHeaderId");
            cmdParams.Add(DatabaseFactory.CreateParameter("@BudgetHeaderId", DbType.Int32, headerId));

            if (!is0Yen)
            {
                queryString.Append(" AND BudgetDataType = 0 AND ( DrMoney <> 0 OR CrMoney <> 0)");
            }

            return (int)GATEWAY.ExecuteScalar(queryString, cmdParams);
        }

        #endregion

        #region 取得(汎用)
        /// <summary>
        /// 指定された項目Idを持つ予算テーブルデータを取得する
        /// </summary>
        /// <param name="entryItemType">項目タイプ</param>
        /// <param name="masterId">マスタID</param>
        /// <returns>引数で渡された情報から取得した予算データ情報型リスト</returns>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBudgetDataCore> Select(EntryItemType entryItemType, int masterId)
        {
            // Returns full rows that match one master id. CreateFromReaderBEBudgetDataCore reads
            // the SELECT * result by position.
            List<BEBudgetDataCore> ret = new List<BEBudgetDataCore>();
            BudgetDataGateway gateway = new BudgetDataGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(queryString);

            queryString.AppendFormat("SELECT * FROM {0} AS BD", "BudgetData");

            where.Append(ColumnNameArray[entryItemType], masterId);

            // 科目の場合、補助・部門には科目の１行目しか入力不可なので、一緒に条件に入れる
            if (entryItemType == EntryItemType.Kmk)
            {
                where.AppendNull("BD.CyuId", true);
                where.AppendNull("BD.ShoId", true);
            }

            // 補助の場合、部門には補助の１行目しか入力不可なので、一緒に条件に入れる
            if (entryItemType == EntryItemType.Cyu)
            {
                where.AppendNull("BD.ShoId", true);
            }

            // The WhereQueryBuilder holds both the condition text and its parameters, and they are
            // passed to the gateway together.
            using (IDataReader reader = gateway.ExecuteReader(queryString, where.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(DABudgetData.CreateFromReaderBEBudgetDataCore(reader));
                }
            }

            return ret;
        }

        /// <summary>
        /// 予算期間を取得
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual IntDate SelectBudgetDate()
        {
            // Runs the gateway's count phrase with no conditions, then casts the scalar first to
            // int and then to IntDate.
            var gateway = new BudgetDataGateway();
            var queryString = new StringBuilder();
            var where = new WhereQueryBuilder(queryString);

            queryString.Append(gateway.SelectCountPhrase);
            return (IntDate)(int)gateway.ExecuteScalar(queryString, where.Parameters);
        }


        /// <summary>
        /// 予算テーブルのヘッダIDを取得する
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual List<int> SelectHeaderId(EntryItemType entryItemType, List<int> masterIdList)
        {
            // Lists the header ids of rows whose mapped column matches any id in masterIdList.
            // GROUP BY returns each header id only once.
            List<int> ret = new List<int>();
            BudgetDataGateway gateway = new BudgetDataGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(queryString);

            queryString.AppendFormat("SELECT BD.BudgetHeaderId FROM {0} AS BD", "BudgetData");

            where.AppendCollection(ColumnNameArray[entryItemType], masterIdList);

            // 主キーでグループ化する
            queryString.Append(" GROUP BY BD.BudgetHeaderId");

            using (IDataReader reader = gateway.ExecuteReader(queryString, where.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return ret;
        }

        #endregion

        #region 登録系

        /// <summary>
        /// 一括登録を行う。
        /// </summary>
        /// <param name="budgetDataCoreList">登録する明細</param>
        /// <returns>登録した明細</returns>
        [MethodException(ExceptionVerbType.BatchModify), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBudgetDataCore> BatchInsert(List<BEBudgetDataCore> budgetDataCoreList, int headerId)
        {
            // Builds one INSERT statement per entity and concatenates them into a single command.
            // SetCmdParams adds 18 parameters per entity, so a batch runs after 112 entities (112
            // × 18 = 2016 ≥ 2000) and the numbering starts again at 1. The list is returned as it
            // was passed in.
            BudgetDataGateway gateway = new BudgetDataGateway();
            var queryString = new StringBuilder();

            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            int number = 0;

            budgetDataCoreList.ForEach(budgetDataCore =>
            {
                number++;
                // The suffix number makes each statement's parameter names unique within the
                // batch, for example @KmkId1 and @KmkId2.
                queryString = MakeInsertSQL(queryString, number.ToString(), "BudgetData", gateway.ColumnList);

                cmdParams = SetCmdParams(cmdParams, number.ToString(), budgetDataCore, headerId);

                if (cmdParams.Count >= 2000)
                {
                    gateway.ExecuteCommand(queryString, cmdParams);
                    queryString = new StringBuilder();
                    cmdParams = new List<IDbDataParameter>();
                    number = 0;
                }
            });

            // Runs the remaining statements. When the list is empty, or the last batch was just
            // flushed, queryString is empty and nothing runs.
            if(queryString.Length > 0)
            {
                gateway.ExecuteCommand(queryString, cmdParams);
            }

            return budgetDataCoreList;
        }

        /// <summary>
        /// InsertSQL文を作成する
        /// </summary>
        /// <param name="queryString">クエリ文字列</param>
        /// <param name="numberString">番号</param>
        /// <param name="physicalTableName">テーブル名</param>
        /// <param name="columns">カラム名配列</param>
        private StringBuilder MakeInsertSQL(StringBuilder queryString, string numberString, string physicalTableName, string[] columns)
        {
            // insert文作成
            queryString.AppendFormat("INSERT INTO {0} (", physicalTableName);

            // Example with the columns KmkId and Month and number "3": the result is "INSERT INTO
            // BudgetData (KmkId, Month) VALUES (@KmkId3", a newline, ", @Month3", a newline, ");"
            // and a final newline. The parameter names are built from the column names, so
            // ColumnList and SetCmdParams must use the same column names.
            foreach (string column in columns)
            {
                queryString.Append(column);
                queryString.Append(", ");
            }

            // Removes the trailing ", " after the last column name.
            queryString.Remove(queryString.Length - 2, 2);
            queryString.AppendFormat(") VALUES (", numberString);

            foreach (string column in columns)
            {
                queryString.Append("@");
                queryString.Append(column);
                // AppendLine puts a newline after each parameter name. SQL treats that newline as
                // whitespace before the comma.
                queryString.AppendLine(numberString);
                queryString.Append(", ");
            }

            // This removes only the final ", ", so a newline stays after the last parameter name.
            queryString.Remove(queryString.Length - 2, 2);
            queryString.AppendFormat(");", numberString);
            queryString.AppendLine();

            return queryString;
        }




        /// <summary>
        /// SQLコマンドパラメータを作成する
        /// </summary>
        /// <param name="cmdParams">SQLコマンドパラメータリスト</param>
        /// <param name="numberString">識別番号</param>
        /// <param name="beBudgetDataCore">予算テーブル(明細)ビジネスエンティティ</param>
        /// <returns>引数で渡されたビジネスエンティティ情報から作成したSQLコマンドパラメータリスト</returns>
        private List<IDbDataParameter> SetCmdParams(List<IDbDataParameter> cmdParams, string numberString, BEBudgetDataCore beBudgetDataCore, int headerId)
        {
            // A nonzero headerId overrides the BudgetHeaderId of every entity. Passing 0 keeps
            // each entity's own header id.
            if (headerId != 0)
            {
                cmdParams.Add(DatabaseFactory.CreateParameter("@BudgetHeaderId" + numberString, DbType.Int32, headerId));
            }
            else
            {
                cmdParams.Add(DatabaseFactory.CreateParameter("@BudgetHeaderId" + numberString, DbType.Int32, beBudgetDataCore.BudgetHeaderId));
            }
            cmdParams.Add(DatabaseFactory.CreateParameter("@KmkId" + numberString, DbType.Int32, beBudgetDataCore.KmkId));
            // Cyu and Sho ids go through TableGateway.ToDBInt before being bound, unlike KmkId.
            cmdParams.Add(DatabaseFactory.CreateParameter("@CyuId" + numberString, DbType.Int32, TableGateway.ToDBInt(beBudgetDataCore.CyuId)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ShoId" + numberString, DbType.Int32, TableGateway.ToDBInt(beBudgetDataCore.ShoId)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@BudgetDataType" + numberString, DbType.Int16, beBudgetDataCore.BudgetDataType));
            cmdParams.Add(DatabaseFactory.CreateParameter("@LineNumber" + numberString, DbType.Int16, beBudgetDataCore.LineNumber));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Month" + numberString, DbType.Int32, beBudgetDataCore.Month));
            cmdParams.Add(DatabaseFactory.CreateParameter("@DistributionMode" + numberString, DbType.Int16, beBudgetDataCore.DistributionMode));
            cmdParams.Add(DatabaseFactory.CreateParameter("@MonthBudgetDate" + numberString, DbType.Int32, beBudgetDataCore.MonthBudgetDate));
            cmdParams.Add(DatabaseFactory.CreateParameter("@DrMoney" + numberString, DbType.Currency, beBudgetDataCore.DrMoney));
            cmdParams.Add(DatabaseFactory.CreateParameter("@CrMoney" + numberString, DbType.Currency, beBudgetDataCore.CrMoney));
            // Summary is bound with size 36, and Unit1 and Unit2 with size 4.
            cmdParams.Add(DatabaseFactory.CreateParameter("@Summary" + numberString, DbType.String, 36, beBudgetDataCore.Summary));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Price" + numberString, DbType.Currency, beBudgetDataCore.Price));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Quantity1" + numberString, DbType.Currency, beBudgetDataCore.Quantity1));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Unit1" + numberString, DbType.String, 4, beBudgetDataCore.Unit1));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Quantity2" + numberString, DbType.Currency, beBudgetDataCore.Quantity2));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Unit2" + numberString, DbType.String, 4, beBudgetDataCore.Unit2));
            cmdParams.Add(DatabaseFactory.CreateParameter("@InTranType" + numberString, DbType.Int16, beBudgetDataCore.InTranType));

            return cmdParams;
        }

        #endregion

        #region 削除系

        /// <summary>
        /// 科目、補助の指定
        /// 科目：科目部門は自分自身のみ削除（科目の下-補助、科目の下-補助の下-部門がついてたらエラー）
        /// 補助：部門ご自身のみ削除（補助の下-部門がついてたらエラー）
        /// </summary>
        [MethodException(ExceptionVerbType.BatchModify), TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDelete(int budgetHeaderId, List<BEBudgetData> budgetDataList, BudgetEraseType budgetEraseType)
        {
            // Builds one DELETE statement with an OR-ed group per entry. Each group always matches
            // the header and KmkId, and also CyuId or ShoId when those are nonzero. A zero level
            // therefore leaves that level unconstrained: Kmk 10 with Cyu 0 and Sho 0 deletes every
            // row of Kmk 10 in the header. The method returns the sum of the row counts reported
            // by each command.
            BudgetDataGateway gateway = new BudgetDataGateway();
            var queryString = new StringBuilder();
            var queryString2 = new StringBuilder();
            var cmdParams = new List<IDbDataParameter>();
            int counter = 0;
            int paramNumber = 0;

            queryString.AppendFormat("DELETE FROM {0} ", "BudgetData");

            foreach (var budgetData in budgetDataList)
            {
                counter++;
                if (counter == 1)
                {
                    queryString2.Append("WHERE ");
                }
                else
                {
                    queryString2.Append("OR ");
                }
                // Each group uses the suffix counter in its parameter names. The counter restarts
                // after a flush, so each batch uses @Id1, @KmkId1 and so on again.
                queryString2.AppendFormat("(BudgetHeaderId = @Id{0} AND KmkId = @KmkId{0}", counter.ToString());

                if (budgetEraseType == BudgetEraseType.BudgetOnly)
                {
                    // BudgetOnly limits each group to monthly rows and keeps the detail rows.
                    queryString2.Append(" AND BudgetDataType = 0");
                }

                cmdParams.Add(DatabaseFactory.CreateParameter("@Id" + counter.ToString(), DbType.Int32, budgetHeaderId));
                cmdParams.Add(DatabaseFactory.CreateParameter("@KmkId" + counter.ToString(), DbType.Int32, budgetData.KmkId));

                if (budgetData.CyuId != 0)
                {
                    queryString2.AppendFormat(" AND CyuId = @CyuId{0}", counter.ToString());
                    cmdParams.Add(DatabaseFactory.CreateParameter("@CyuId" + counter.ToString(), DbType.Int32, budgetData.CyuId));
                }

                if (budgetData.ShoId != 0)
                {
                    queryString2.AppendFormat(" AND ShoId = @ShoId{0} ", counter.ToString());
                    cmdParams.Add(DatabaseFactory.CreateParameter("@ShoId" + counter.ToString(), DbType.Int32, budgetData.ShoId));
                }

                queryString2.Append(")");

                // Each group adds two to four parameters, so a batch runs once 2000 or more
                // parameters have collected. The counter is reset so that the next group writes
                // WHERE again.
                if (cmdParams.Count >= 2000)
                {
                    StringBuilder queryString3 = new StringBuilder();
                    queryString3.AppendFormat("{0}{1}", queryString, queryString2);
                    paramNumber += gateway.ExecuteCommand(queryString3, cmdParams);

                    queryString2 = new StringBuilder();
                    cmdParams.Clear();
                    counter = 0;
                }
            }

            // Runs the remaining groups. An empty entry list runs no command and returns 0.
            if (queryString2.Length > 0)
            {
                StringBuilder queryString3 = new StringBuilder();
                queryString3.AppendFormat("{0}{1}", queryString, queryString2);
                paramNumber += gateway.ExecuteCommand(queryString3, cmdParams);
            }

            return paramNumber;
        }

        /// <summary>
        /// 月度を削除します
        /// </summary>
        [MethodException(ExceptionVerbType.BatchModify), TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int budgetHeaderId, BudgetEraseType budgetEraseType, List<int> kmkIdList)
        {
            // BudgetOnly deletes only monthly rows. Every other erase type deletes both monthly
            // and detail rows. The nested call's result is discarded and 0 is returned.
            if (budgetEraseType == BudgetEraseType.BudgetOnly)
            {
                Delete(budgetHeaderId, true, false, kmkIdList);
            }
            else
            {
                Delete(budgetHeaderId, true, true, kmkIdList);
            }

            return 0;
        }

        /// <summary>
        /// 月度、品目
        /// </summary>
        [MethodException(ExceptionVerbType.BatchModify), TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int budgetHeaderId, bool budaget, bool itemize, List<int> kmkIdList)
        {
            // Deletes the rows of one header, filtered by data type and optionally by KmkId. When
            // both flags are false, no type filter is added and every row matching the header (and
            // KmkId list, if any) is deleted.
            BudgetDataGateway gateway = new BudgetDataGateway();
            var deleteQueryString = new StringBuilder();
            var queryString = new StringBuilder();
            var dataTypeQueryString = new StringBuilder();
            var outerQueryParameter = new StringBuilder();
            var cmdParams = new List<IDbDataParameter>();
            int counter = 0;

            deleteQueryString.AppendFormat("DELETE FROM {0} ", "BudgetData");
            // [OneProject] 会計_Server_01605_ 予算渡し再振時の定型科目削除追加 2013/4/24 修正 対応 ここから
            deleteQueryString.AppendFormat(" WHERE BudgetHeaderId = @Id");
            // [OneProject] 会計_Server_01605_ 予算渡し再振時の定型科目削除追加 2013/4/24 修正 対応 ここまで

            if (budaget)
            {
                dataTypeQueryString.AppendFormat("(BudgetDataType = 0)");
            }
            if (itemize)
            {
                if (dataTypeQueryString.Length > 0)
                {
                    dataTypeQueryString.Append(" OR ");
                }
                dataTypeQueryString.AppendFormat("(BudgetDataType = 1)");
            }
            if (dataTypeQueryString.Length > 0)
            {
                // The type conditions are combined with OR inside their own parentheses, so they
                // do not mix with the AND conditions.
                deleteQueryString.AppendFormat(" AND ({0})", dataTypeQueryString);
            }

            // An empty KmkId list deletes across the whole header and returns the affected count,
            // unlike the batched path below, which returns 0.
            if (kmkIdList.Count == 0)
            {
                cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, budgetHeaderId));
                outerQueryParameter = deleteQueryString;
                return gateway.ExecuteCommand(outerQueryParameter, cmdParams);
            }

            foreach (int kmkId in kmkIdList)
            {
                if (counter == 0)
                {
                    // @Id is added at the start of every batch, so a batch holds @Id plus at most
                    // 1999 KmkId parameters. For example, 2500 ids produce batches of @Id + 1999
                    // and @Id + 501.
                    cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, budgetHeaderId));
                }
                counter++;
                outerQueryParameter.AppendFormat("@kmkId{0}, ", counter.ToString());
                cmdParams.Add(DatabaseFactory.CreateParameter("@kmkId" + counter.ToString(), DbType.Int32, kmkId));

                if (cmdParams.Count >= 2000)
                {
                    // Removes the trailing ", " before the IN list is closed.
                    outerQueryParameter.Remove(outerQueryParameter.Length - 2, 2);
                    queryString.AppendFormat("{0} AND KmkId IN ({1})", deleteQueryString.ToString(), outerQueryParameter.ToString());
                    gateway.ExecuteCommand(queryString, cmdParams);

                    queryString = new StringBuilder();
                    outerQueryParameter = new StringBuilder();
                    cmdParams = new List<IDbDataParameter>();
                    counter = 0;
                }
            }

            // Runs the remaining partial batch. cmdParams is empty here only when the last id
            // happened to complete a full batch.
            if (cmdParams.Count > 0)
            {
                outerQueryParameter.Remove(outerQueryParameter.Length - 2, 2);
                queryString.AppendFormat("{0} AND KmkId IN ({1})", deleteQueryString.ToString(), outerQueryParameter.ToString());
                gateway.ExecuteCommand(queryString, cmdParams);
            }

            return 0;
        }

        /// <summary>
        /// 項目タイプとマスタリストインデックスを指定して予算テーブルデータを削除する
        /// </summary>
        /// <param name="entryItemType">項目タイプ</param>
        /// <param name="masterIdList">マスタリストインデックス</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.BatchModify), TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(EntryItemType entryItemType, List<int> masterIdList, int headerId, bool IsUnderLevel)
        {
            // For Mgr and Bu, all rows of headerId are deleted and masterIdList is not used. For
            // Kmk, Cyu and Sho, rows are deleted by the listed ids and headerId is not used. This
            // method uses TransactionMode.Supported, unlike the Required used elsewhere, and
            // always returns 0.
            BudgetDataGateway gateway = new BudgetDataGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(queryString);

            queryString.AppendFormat("DELETE FROM {0}", "BudgetData");

            if (entryItemType == EntryItemType.Mgr || entryItemType == EntryItemType.Bu)
            {
                where.Append("BudgetHeaderId", headerId);
            }
            else if (entryItemType == EntryItemType.Kmk)
            {
                where.AppendCollection("KmkId", masterIdList);
                // IsUnderLevel adds null conditions on the lower levels, so only rows stored at
                // the Kmk level itself are matched.
                if (IsUnderLevel)
                {
                    where.AppendNull("CyuId", true);
                    where.AppendNull("ShoId", true);
                }
            }
            else if (entryItemType == EntryItemType.Cyu)
            {
                where.AppendCollection("CyuId", masterIdList);
                // For Cyu, IsUnderLevel adds a null condition on ShoId, so only rows stored at the
                // Cyu level are matched.
                if (IsUnderLevel)
                {
                    where.AppendNull("ShoId", true);
                }
            }
            else if (entryItemType == EntryItemType.Sho)
            {
                where.AppendCollection("ShoId", masterIdList);
            }

            // Any entry type not handled above adds no condition to the DELETE.
            gateway.ExecuteCommand(queryString, where.Parameters);

            return 0;
        }
        #endregion
        #endregion

        #region 件数取得
        /// <summary>
        /// データ件数取得
        /// </summary>
        [MethodException(ExceptionVerbType.Find), TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount()
        {
            // Counts through the gateway's count phrase with no conditions.
            BudgetDataGateway gateway = new BudgetDataGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(queryString);

            queryString.Append(gateway.SelectCountPhrase);
            return (int)gateway.ExecuteScalar(queryString, where.Parameters);
        }
        #endregion

        #region 項目が存在しているか確認する
        /// <summary>
        /// 項目が存在しているか確認する
        /// </summary>
        /// <param name="entryItemType">項目タイプ</param>
        /// <param name="masterId">マスタID</param>
        /// <returns>存在しているかどうか</returns>
        [MethodException(ExceptionVerbType.Check), TransactionSupport(TransactionMode.Required)]
        public virtual bool ExistsData(EntryItemType entryItemType, int masterId)
        {
            // BudgetHeader is joined as BH so that Mgr and Bu, which map to BH columns, can be
            // filtered as well.
            BudgetDataGateway gateway = new BudgetDataGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(queryString);

            queryString.AppendFormat("SELECT COUNT(*) FROM {0} AS BD INNER JOIN {1} AS BH ON (BD.BudgetHeaderId = BH.Id)", "BudgetData", "BudgetHeader");

            where.Append(ColumnNameArray[entryItemType], masterId);
            where.AppendQuery(" AND (BD.DrMoney != 0 OR BD.CrMoney != 0)");

            return ((int)gateway.ExecuteScalar(queryString, where.Parameters) > 0);
        }

        /// <summary>
        /// 債務負担行為で１次予算申請処理が行われたか確認する
        /// </summary>
        /// <returns>存在しているかどうか</returns>
        [MethodException(ExceptionVerbType.Check), TransactionSupport(TransactionMode.Required)]
        public virtual bool ExistsFirstBudgetApproveData()
        {
            // The NpcBudgetType value is written into the SQL text as a literal integer rather
            // than bound as a parameter.
            Database database = new Database();
            StringBuilder queryString = new StringBuilder();

            queryString.AppendFormat("SELECT COUNT(*) FROM {0} AS BH WHERE (BH.NpcBudgetType = {1}) AND (ApprovalAreaUserId1 IS NOT NULL OR ApprovalAreaUserId2 IS NOT NULL OR ApprovalAreaUserId3 IS NOT NULL OR ApprovalAreaUserId4 IS NOT NULL OR ApprovalAreaUserId5 IS NOT NULL)",
                "BudgetHeader", (int)NpcBudgetType.None);

            // Returns true when at least one header of that type has any of its five approval user
            // columns filled in.
            return ((int)database.ExecuteScalar(queryString.ToString()) > 0);
        }
        #endregion
    }
}
