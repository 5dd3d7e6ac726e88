/*
 * Builds and runs the SQL that finds the counter side of sundry (諸口) lines for the general ledger,
 * and supplies the SELECT text, reader helpers and batching used to collect neighbouring ids.
 * SelectCFBreakdownOfSundryCore splits its input rows by source type. It builds a query for each
 * non-empty group from CreateSelectCFPartQueryBreakdownOfSundry, joins them with UNION, then runs
 * the command once and maps every row back into a ledger entity. SelectNeighborIdList cuts a large
 * BuIdList into slices and merges what the core queries return. The two reader helpers read result
 * columns by position, so they depend on the column order of the query that produced the reader.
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
    /// <summary>
    /// 帳票データアクセスクラスです。アクセス層では常駐機能が使われるため、通常クラスでも<br/>
    /// コンテキスト属性にてアクセス層の拡張をサポートしています。<br/>
    /// 
    /// </summary>
    internal partial class DAGeneralLedger : ContextBoundObject
    {
        #region 決められた範囲で並べられたIdの配列を返す　※隣接データの取得に使用
        /// <summary>
        /// 諸口の相手側データを分解して返す
        /// </summary>
        /// <param name="sundryDataIdList">諸口のデータの配列</param>
        /// <param name="sundryId">諸口のID</param>
        /// <param name="cFCalcType">キャッシュフローの計算種別</param>
        /// <returns></returns>
        private List<BEGeneralLedgerData> SelectCFBreakdownOfSundryCore(List<BEGeneralLedgerData> sundryDataIdList, int sundryId, CFCalcType cFCalcType)
        {
            // One StringBuilder carries the whole statement, and whereBuilder writes its
            // conditions into it. whereBuilder.Parameters is the list handed to ExecuteReader, so
            // every parameter must end up there.
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(sb);

            List<int> idList = new List<int>();
            List<int> cfIdList = new List<int>();
            // Sorts the ids by source type, and the Contains checks drop duplicates. Rows of type
            // CashFlowAdjustedJournal go to cfIdList. Every other source type goes to idList. For
            // example, ids 5, 5 and 7 from journal rows give idList {5, 7}.
            sundryDataIdList.ForEach(target =>
            {
                if (target.SourceType == GeneralLedgerSourceType.CashFlowAdjustedJournal)
                {
                    if (!cfIdList.Contains(target.JournalDataId))
                    {
                        cfIdList.Add(target.JournalDataId);
                    }
                }
                else 
                {
                    if (!idList.Contains(target.JournalDataId))
                    {
                        idList.Add(target.JournalDataId);
                    }
                }
            });

            // The journal branch goes first, so when both lists are filled it becomes the left
            // side of the UNION.
            if (idList.Count > 0)
            {
                sb.Append(CreateSelectCFPartQueryBreakdownOfSundry(GeneralLedgerSourceType.Journal, cFCalcType));
                whereBuilder.AppendCollection("JD1.Id", idList);
                // A counter line qualifies if its MatchKmkId points back at the sundry line's
                // KmkId or at the sundry id itself. The placeholder stays named as @SundryId, and
                // its value is added only once, further down.
                whereBuilder.AppendQueryFormat("AND (JD2.MatchKmkId=JD1.KmkId OR JD2.MatchKmkId = {0})", "@SundryId");
                // Pairs the lines by DrCrMatchNumber and leaves out headers of the CarryOver input
                // program class. The cash-flow branch applies neither condition.
                whereBuilder.AppendQuery("AND (JD2.DrCrMatchNumber = JD1.DrCrMatchNumber)");
                whereBuilder.AppendQuery("AND (JH2.InputProgramClass <> @InputProgramClass)");
                whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@InputProgramClass", InputProgramClass.CarryOver));
            }

            if (cfIdList.Count > 0)
            {
                StringBuilder sb2 = new StringBuilder();
                WhereQueryBuilder whereBuilder2 = new WhereQueryBuilder(sb2);

                // UNION is added only when the journal part already produced text, so a query with
                // only cash-flow rows does not start with a stray keyword.
                if (sb.Length > 0)
                {
                    sb.Append("UNION ");
                }
                // The cash-flow part is built in its own sb2 with its own whereBuilder2.
                // AppendCollection then writes its id filter next to the cash-flow SELECT, not
                // into the journal part's conditions.
                sb2.Append(CreateSelectCFPartQueryBreakdownOfSundry(GeneralLedgerSourceType.CashFlowAdjustedJournal, cFCalcType));
                whereBuilder2.AppendCollection("CFD1.Id", cfIdList);
                sb2.Append(string.Format(" AND (CFD2.MatchKmkId = CFD1.KmkId OR CFD2.MatchKmkId = {0}) ", "@SundryId"));
                sb.Append(sb2);

                // From here on only whereBuilder.Parameters reaches ExecuteReader, so anything
                // collected by whereBuilder2 has to be carried over into whereBuilder by this
                // call.
                MergeWhereQuery(whereBuilder, whereBuilder2);
            }

            if (sb.Length > 0)
            {
                // Both branches refer to the same @SundryId placeholder, so one parameter serves
                // the whole UNION.
                whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@SundryId", DbType.Int32, sundryId));

                // The sort keys HDate, Number, HeaderId, JSHeaderId and LineNumber are aliases
                // that both SELECT parts define. Cash-flow rows carry JSHeaderId -1, so with DESC
                // they come after rows with a non-negative JSHeaderId when the earlier keys are
                // equal.
                sb.Append(" ORDER BY HDate ASC, Number ASC, HeaderId ASC, JSHeaderId DESC, LineNumber ASC ");
            }

            List<BEGeneralLedgerData> resultList = new List<BEGeneralLedgerData>();
            using (IDataReader reader = new Database().ExecuteReader(sb.ToString(), whereBuilder.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Every row is marked IsBreakdownSundry. That is how callers can tell these
                    // counter-side entries apart from ordinary ledger rows.
                    BEGeneralLedgerCashFlowDetail beGenaralLedgerDetail = CreateCFDataFromReader(reader, true);
                    beGenaralLedgerDetail.beGeneralLedgerData.IsBreakdownSundry = true;
                    resultList.Add(beGenaralLedgerDetail.beGeneralLedgerData);
                }
            }
            return resultList;
        }

        /// <summary>
        /// 諸口分解の隣接SELECT文の作成
        /// </summary>
        /// <param name="kmkType">検索対象の科目か補助科目</param>
        protected string CreateSelectPartQueryBreakdownOfSundry(FindKmkType kmkType)
        {
            // Returns only the SELECT and FROM parts, with no WHERE clause. The caller appends the
            // conditions that use JD1 and JD2.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append("JD1.Id, JD2.HeaderId, JD2.Id, JH2.Date, JH2.MgrId, JD2.DrCrMode, JD2.LineNumber, JD2.TaxCalcMode, JD2.BuId, JD2.KmkId, JD2.HojoId, JD2.ShoId, JD2.TaxClassId, JD2.TaxKmkId, ");
            sb.Append("JD2.Money, JD2.TaxMoney, JD2.Stamp, JD2.BankTransferState, JD2.Reserve1, JD2.Reserve2, JD2.Reserve3, JD2.MatchBuId, JD2.MatchKmkId, JD2.MatchHojoId, JD2.MatchShoId, JD2.MatchTaxClassId, JD2.DrCrMatchNumber, ");
            sb.Append("JR.Id, JR.Number1, JR.Number2, JR.LabelId, JR.LabelString, JR.InTranType, JR.Summary, ");
            sb.Append("JH2.Id, JH2.Date, JH2.Number, JH2.JournalClass, JH2.State, JH2.InputDateTime, JH2.InputProgramClass, JH2.DeleteDateTime, JH2.InputMode, JH2.InputModuleName, ");
            sb.Append("JH2.Reserve1, JH2.Reserve2, JH2.Reserve3, JH2.ReserveMoney1, JH2.ReserveMoney2, JH2.ReserveMoney3, JH2.ReserveString1, JH2.ReserveString2, JH2.ReserveString3, JH2.UpdateTime");

            
            // Normal and All leave the column list as it is. Any other kmkType adds the
            // JournalShikin columns from both sides, JS2 for the counter line and JS1 for the
            // sundry line, with aliases.
            switch (kmkType)
            {
                case FindKmkType.Normal:
                case FindKmkType.All:
                    break;
                default:
                    sb.Append(", JS2.HeaderId AS JSHeaderId, JS2.Id AS JournalShikinId, JS2.DrCrMode AS JSDrCrMode, JS2.LineNumber AS JSLineNumber, JS2.ShikinKmkId AS ShikinKmkId, JS2.ShikinCyuId AS ShikinCyuId, JS2.ShikinShoId AS ShikinShoId, JS1.ShikinKmkId AS MatchShikinKmkId, JS1.ShikinCyuId AS MatchShikinCyuId, JS1.ShikinShoId AS MatchShikinShoId, JS2.TaxShikinKmkId AS TaxShikinKmkId, JS2.TaxShikinCyuId AS TaxShikinCyuId, JS2.TaxShikinShoId AS TaxShikinShoId, JS1.ShomiId AS ShomiId, JS1.KikinId AS KikinId, JS1.SubKikinId AS SubKikinId");
                    break;
            }

            sb.Append(" FROM ");
            sb.Append("JournalData AS JD1 ");
            // JD2 is a line in the same header and Number as JD1 but on the opposite DrCrMode,
            // which makes it JD1's counter line. The left joins keep JD2 rows that have no remark
            // or shikin row.
            sb.Append("INNER JOIN JournalData AS JD2  ON (JD1.HeaderId = JD2.HeaderId AND JD1.Number = JD2.Number AND JD1.DrCrMode <> JD2.DrCrMode) ");
            sb.Append("INNER JOIN JournalHeader AS JH2 ON JD2.HeaderId = JH2.Id ");
            sb.Append("LEFT OUTER JOIN JournalRem AS JR ON (JD2.HeaderId = JR.HeaderId AND JD2.LineNumber = JR.LineNumber) ");
            sb.Append("LEFT OUTER JOIN JournalShikin AS JS1 ON (JD1.HeaderId = JS1.HeaderId AND JD1.LineNumber = JS1.LineNumber AND JD1.DrCrMode = JS1.DrCrMode) ");
            sb.Append("LEFT OUTER JOIN JournalShikin AS JS2 ON (JD2.HeaderId = JS2.HeaderId AND JD2.LineNumber = JS2.LineNumber AND JD2.DrCrMode = JS2.DrCrMode) ");

            return sb.ToString();
        }

        /// <summary>
        /// 諸口分解の隣接SELECT文の作成
        /// </summary>
        /// <param name="generalLedgerSourceType">仕訳日記帳かキャッシュフロー計算書仕訳データか</param>
        protected string CreateSelectCFPartQueryBreakdownOfSundry(GeneralLedgerSourceType generalLedgerSourceType, CFCalcType cFCalcType)
        {
            // CFKmkId等のバインド変数がキーワードに引っかからないように名称を変える
            Func<string, string> f = (name) =>
            {            
                // f keeps only the text after the last dot. For example, "A.B.C" becomes "C", and
                // a name with no dot comes back unchanged.
                string[] temp = name.Split('.');
                return temp[temp.Count() - 1];
            };

            var sb = new StringBuilder();
            // The column names for the chosen cFCalcType fill placeholders {0} through {8}, so the
            // list needs at least nine entries in that order.
            var columnList = m_CfColumnNameDict[cFCalcType];

            // select指定
            if (generalLedgerSourceType == GeneralLedgerSourceType.Journal)
            {
                sb.Append("SELECT ");
                // The aliases HDate, HeaderId, LineNumber and Number are the ones the caller's
                // ORDER BY relies on. 0 AS MatchLineNumber fills the column that the cash-flow
                // branch takes from CFD2.
                sb.Append("JD1.Id, JD2.HeaderId AS HeaderId, JD2.Id, JH2.Date AS HDate, JH2.MgrId, JD2.DrCrMode, JD2.LineNumber AS LineNumber, JD2.TaxCalcMode, JD2.BuId, JD2.KmkId, JD2.HojoId, JD2.ShoId, JD2.TaxClassId, JD2.TaxKmkId, ");
                sb.Append("JD2.Money, JD2.TaxMoney, JD2.Stamp, JD2.BankTransferState, JD2.Reserve1, JD2.Reserve2, JD2.Reserve3, JD2.MatchBuId, JD2.MatchKmkId, JD2.MatchHojoId, JD2.MatchShoId, JD2.MatchTaxClassId, JD2.DrCrMatchNumber, ");
                sb.Append("JR.Id, JR.Number1, JR.Number2, JR.LabelId, JR.LabelString, JR.InTranType, JR.Summary, ");
                sb.Append("JH2.Id, JH2.Date, JH2.Number AS Number, JH2.JournalClass, JH2.State, JH2.InputDateTime, JH2.InputProgramClass, JH2.DeleteDateTime, JH2.InputMode, JH2.InputModuleName, ");
                sb.Append("JH2.Reserve1, JH2.Reserve2, JH2.Reserve3, JH2.ReserveMoney1, JH2.ReserveMoney2, JH2.ReserveMoney3, JH2.ReserveString1, JH2.ReserveString2, JH2.ReserveString3, JH2.UpdateTime, 0 AS MatchLineNumber");
                // The CF columns all come from JS2, the counter line's shikin row. This includes
                // the Match columns, which use the same JS2 row.
                sb.AppendFormat(", JS2.HeaderId AS JSHeaderId, JS2.Id AS JournalShikinId, JS2.DrCrMode AS JSDrCrMode, JS2.LineNumber AS JSLineNumber, JS2.{0} AS CFKmkId, JS2.{1} AS CFCyuId, JS2.{2} AS CFShoId, JS2.{3} AS MatchCFKmkId, JS2.{4} AS MatchCFCyuId, JS2.{5} AS MatchCFShoId, JS2.{6} AS CFTaxKmkId, JS2.{7} AS CFTaxCyuId, JS2.{8} AS CFTaxShoId, JS2.CfAdjustmentKmkId AS CfAdjustmentKmkId, JS2.CfAdjustmentCyuId AS CfAdjustmentCyuId, JS2.CfAdjustmentShoId AS CfAdjustmentShoId, JS2.CfReplaceClass AS CfReplaceClass",
                                                   f(columnList[0]), f(columnList[1]), f(columnList[2]), f(columnList[3]), f(columnList[4]), f(columnList[5]), f(columnList[6]), f(columnList[7]), f(columnList[8]));
                sb.Append(" FROM ");
                sb.Append("JournalData AS JD1 ");
                sb.Append("INNER JOIN JournalData AS JD2  ON (JD1.HeaderId = JD2.HeaderId AND JD1.Number = JD2.Number AND JD1.DrCrMode <> JD2.DrCrMode) ");
                sb.Append("INNER JOIN JournalHeader AS JH2 ON JD2.HeaderId = JH2.Id ");
                sb.Append("LEFT OUTER JOIN JournalRem AS JR ON (JD2.HeaderId = JR.HeaderId AND JD2.LineNumber = JR.LineNumber) ");
                sb.Append("LEFT OUTER JOIN JournalShikin AS JS1 ON (JD1.HeaderId = JS1.HeaderId AND JD1.LineNumber = JS1.LineNumber AND JD1.DrCrMode = JS1.DrCrMode) ");
                sb.Append("LEFT OUTER JOIN JournalShikin AS JS2 ON (JD2.HeaderId = JS2.HeaderId AND JD2.LineNumber = JS2.LineNumber AND JD2.DrCrMode = JS2.DrCrMode) ");
            }
            else if (generalLedgerSourceType == GeneralLedgerSourceType.CashFlowAdjustedJournal )
            {
                sb.Append("SELECT ");
                // Constants and CASTs stand in for columns the cash-flow tables do not provide.
                // They keep this SELECT the same width, in the same order and with compatible
                // types as the journal SELECT, so the two parts can be joined with UNION.
                sb.Append("CFD1.Id, CFD2.HeaderId AS HeaderId, CFD2.Id, CFH2.Date AS HDate, CFH2.MgrId, CFD2.DrCrMode, CFD2.LineNumber AS LineNumber, CAST(0 as smallint), CFD2.BuId, CFD2.KmkId, CFD2.HojoId, CFD2.ShoId, 0, 0, ");
                sb.Append("CFD2.Money, CAST(0 as decimal), CAST(0 as smallint), CAST(0 as smallint), CFD2.Reserve1, CFD2.Reserve2, CFD2.Reserve3, CFD2.MatchBuId, CFD2.MatchKmkId, CFD2.MatchHojoId, CFD2.MatchShoId, 0, 0, ");
                sb.Append("CFR2.Id, CFR2.Number1, CFR2.Number2, CFR2.LabelId, CFR2.LabelString, CAST(0 as smallint), CFR2.Summary, ");
                sb.Append("CFH2.Id, CFH2.Date, CFH2.Number AS Number, CAST(21 as smallint), CFH2.State, CFH2.InputDateTime, CAST(0 as smallint), CFH2.DeleteDateTime,CAST(0 as smallint),'', ");
                sb.Append("CFH2.Reserve1, CFH2.Reserve2, CFH2.Reserve3, CFH2.ReserveMoney1, CFH2.ReserveMoney2, CFH2.ReserveMoney3, CFH2.ReserveString1, CFH2.ReserveString2, CFH2.ReserveString3, CFH2.UpdateTime, CFD2.MatchLineNumber AS MatchLineNumber");
                // The shikin and CF columns are filled with fixed values here, -1 for JSHeaderId
                // and zeros for the rest, because this branch has no JournalShikin join.
                sb.Append(", -1 AS JSHeaderId, 0 AS JournalShikinId, CAST(0 as smallint) AS JSDrCrMode, 0 AS JSLineNumber, 0 AS CFKmkId, 0 AS CFCyuId, 0 AS CFShoId, 0 AS MatchCFKmkId, 0 AS MatchCFCyuId, 0 AS MatchCFShoId, 0 AS CFTaxKmkId, 0 AS CFTaxCyuId, 0 AS CFTaxShoId, 0 AS CfAdjustmentKmkId, 0 AS CfAdjustmentCyuId, 0 AS CfAdjustmentShoId, CAST(0 as smallint) AS CfReplaceClass");
                sb.Append(" FROM ");
                sb.Append("CashFlowAdjustedJournalData AS CFD1 ");
                // The counter line is paired the same way as in the journal branch: same header
                // and Number, opposite DrCrMode. A source type that matches neither branch returns
                // an empty string.
                sb.Append("INNER JOIN CashFlowAdjustedJournalData AS CFD2  ON (CFD1.HeaderId = CFD2.HeaderId AND CFD1.Number = CFD2.Number AND CFD1.DrCrMode <> CFD2.DrCrMode) ");
                sb.Append("INNER JOIN CashFlowAdjustedJournalHeader AS CFH2 ON CFD2.HeaderId = CFH2.Id ");
                sb.Append("LEFT OUTER JOIN CashFlowAdjustedJournalRem AS CFR2 ON (CFD2.HeaderId = CFR2.HeaderId AND CFD2.LineNumber = CFR2.LineNumber) ");
            }

            return sb.ToString();
        }

        #region 隣接したBuIdを取得する関数（SQL発行部分）

        /// <summary>
        /// 隣接したIdを取得する関数（SQL発行部分）
        /// </summary>
        /// <param name="reader">検索結果をもったIDataReaderの実装クラスのインスタンス</param>
        /// <param name="collection">IDのリスト</param>
        protected void SetGeneralLedgerNeighborIdFromReader(IDataReader reader, HashSet<int> collection)
        {
            // Zero ids are skipped, and because the collection is a HashSet, an id seen on several
            // rows is stored once.
            Action<int> add = (id) =>
            {
                if (id != 0)
                {
                    collection.Add(id);
                }
            };
            // Reads the current row by column position, so the reader must already be on a row.
            // Column 0 is an id, and column 1 is an Int16 flag. Column 2 is read only when the
            // flag is non-zero. Otherwise it is skipped so that columns 3, 4 and 5 still line up.
            int column = 0;
            add(TableGateway.FromDBInt(reader, column++));
            bool isKou = (reader.GetInt16(column++) != 0);
            if (isKou)
            {
                add(TableGateway.FromDBInt(reader, column++));
            }
            else
            {
                column++;
            }
            add(TableGateway.FromDBInt(reader, column++));
            add(TableGateway.FromDBInt(reader, column++));
            add(TableGateway.FromDBInt(reader, column++));
        }

        /// <summary>
        /// 隣接したIdを取得する関数（SQL発行部分）
        /// </summary>
        /// <param name="reader">検索結果をもったIDataReaderの実装クラスのインスタンス</param>
        /// <param name="collection">IDのリスト</param>
        protected void SetGeneralLedgerNeighborCFIdFromReader(IDataReader reader, HashSet<int> collection)
        {
            Action<int> add = (id) =>
            {
                if (id != 0)
                {
                    collection.Add(id);
                }
            };
            int column = 0;
            // Only the first two columns of the current row are collected, with the same zero
            // filtering as the non-cash-flow version.
            add(TableGateway.FromDBInt(reader, column++));
            add(TableGateway.FromDBInt(reader, column++));
        }

        /// <summary>
        /// 隣接したIdを取得する為の定型部分のSELECT文を作成する
        /// </summary>
        protected string CreateSelectPartQuerySelectNeighborTransferIdList()
        {
            // Returns SELECT and FROM with no WHERE clause. The text ends right after the last
            // join's parenthesis with no trailing space, so whatever the caller appends must begin
            // with a separator.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append("Bu.Id AS buId, JD.HeaderId AS HeaderId, JD.Id AS DataId, JD.DrCrMode AS DrCrMode, JD.MatchKmkId AS MatchKmkId, JD.MatchHojoId AS MatchHojoId, JD.BankTransferState AS BankTransferState, ");
            sb.Append("Kmk.Code AS KmkCode, BankTransfer.Id AS BankTransferId, BankTransfer.HojoUnionId AS HojoUnionId, HojoUnion.Code AS HojoCode, Mgr.Code AS MgrCode, Bu.Code AS BuCode, JD.DateClass / 100 AS DateClass, JD.Number AS Number, JD.LineNumber AS LineNumber ");
            sb.Append("FROM JournalData AS JD ");
            sb.Append("LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
            // The inner joins on Mgr and Bu drop any line whose MgrId or BuId has no matching row.
            // The left joins that follow keep lines with no Hojo, Kmk or bank transfer.
            sb.Append("INNER JOIN Mgr ON (JD.MgrId = Mgr.Id) ");
            sb.Append("INNER JOIN Bu ON (JD.BuId = Bu.Id)");
            sb.Append(" LEFT JOIN Hojo AS Hojo ON  (JD.HojoId = Hojo.Id)");
            sb.Append(" LEFT JOIN HojoUnion AS HojoUnion ON  (Hojo.HojoUnionId = HojoUnion.Id)");
            sb.Append(" LEFT JOIN Kmk AS Kmk ON  (JD.KmkId = Kmk.Id)");
            // BankTransfer is matched through HojoUnion, so a line can come back once for each
            // BankTransfer row that shares that HojoUnionId.
            sb.Append(" LEFT JOIN BankTransfer AS BankTransfer ON  (HojoUnion.Id = BankTransfer.HojoUnionId)");

            return sb.ToString();
        }
        #endregion
        #endregion
        #region 隣接したIdのリストを返却する
        /// <summary>
        /// 隣接したIdのリストを返却する
        /// </summary>
        /// <param name="searchType">検索対象の種別</param>
        /// <param name="beCondition">検索条件</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Required)]
        public virtual List<int> SelectNeighborIdList(SearchType searchType, BEGeneralLedgerIdListCondition beCondition, bool isCashFlow = false, bool isZenZan = false)
        {
            // More than 2000 BuIds are processed in slices of at most 2000. A list of exactly 2000
            // or fewer goes straight to the core query.
            if (beCondition.BuIdList != null && beCondition.BuIdList.Count > 2000)
            {
                HashSet<int> resultHashSet = null;
                int i = 0;
                BEGeneralLedgerIdListCondition tmpCondition = beCondition.Clone();
                for (; i < beCondition.BuIdList.Count; i = i + 2000)
                {
                    List<int> buIds = null;
                    // For example, with 4500 ids the slices start at 0, 2000 and 4000. At i =
                    // 4000, 4000 + 2000 >= 4500, so the last slice is GetRange(4000, 500). Each
                    // slice is at most 2000 ids, so the recursive call always takes the direct
                    // branch.
                    if (i + 2000 >= beCondition.BuIdList.Count)
                    {
                        buIds = beCondition.BuIdList.GetRange(i, beCondition.BuIdList.Count - i);
                    }
                    else
                    {
                        buIds = beCondition.BuIdList.GetRange(i, 2000);
                    }
                    tmpCondition.BuIdList = buIds;
                    // The same cloned condition is reused for every slice, and only its BuIdList
                    // is replaced each time. The caller's isZenZan value is passed down to every
                    // slice.
                    List<int> idList = SelectNeighborIdList(searchType, tmpCondition, isCashFlow, isZenZan);
                    // The first slice seeds the HashSet and later slices add to it. Ids returned
                    // by several slices therefore appear once in the merged result.
                    if (i == 0)
                    {
                        resultHashSet = new HashSet<int>(idList);
                    }
                    else
                    {
                        idList.ForEach(target =>
                        {
                            resultHashSet.Add(target);
                        });
                    }
                }
                return resultHashSet.ToList<int>();
            }
            else
            {
                // isZenZan is passed only to the cash-flow core and is ignored when isCashFlow is
                // false. On this direct path the core's list is returned as it is, without the
                // HashSet merge.
                if (!isCashFlow)
                {
                    return SelectNeighborIdListCore(searchType, beCondition);
                }
                else
                {
                    return SelectNeighborCFIdListCore(searchType, beCondition, isZenZan);
                }
            }

        }
        #endregion
    }
}
