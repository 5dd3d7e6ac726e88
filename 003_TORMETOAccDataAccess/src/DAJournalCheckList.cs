/*
 * Builds and runs SQL that reads journal headers for the check-list reports, filtered by a
 * condition object and company settings, and maps each result row onto BEJournalCheckListHeader
 * objects. A query is assembled in one StringBuilder in a fixed order. CreateSelectPartQuery
 * writes SELECT and FROM. AppendWherePhrase writes the header filters and optional IN subqueries
 * over the journal lines (per line, per total and tax checks). CreateOrderPartQuery writes ORDER
 * BY. Subquery parameters are merged into the outer list, skipping names already bound.
 * JournalCheckList reads the CashFlowAdjusted tables and every other type reads the Journal
 * tables; when a Bu or Mgr group expands to more than 2000 ids, rows are read with their
 * debit/credit master ids and the nested JournalCheckListWithMasterId class decides in memory
 * which headers pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 仕訳チェック表データベースアクセスクラスです
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.BusinessComponent)] //例外処理バウンダリーの設定
    [LoggingContext()] //ログ機能バウンダリーの設定
    [SessionContextAttribute()] //セッション管理機能バウンダリーの設定
    internal class DAJournalCheckList : ContextBoundObject
    {
        #region SQLクエリ
        #region 読み込み

        #region SELECT句

        /// <summary>
        /// クエリのSELECT句を返します。
        /// </summary>
        protected virtual string CreateSelectPartQuery(bool isJournal, bool allocationJoin, bool selectMaster)
        {
            // Columns are appended in a fixed order that CreateFromReader and
            // SetJournalCheckListWithBuIdListFromReader read back by position, so any column
            // added, removed or moved here must be mirrored in both readers under the same flags.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT JH.Id");
            if (selectMaster)
            {
                // With selectMaster, eight master ids follow JH.Id directly: Kmk, Hojo, Sho and Bu
                // for the debit row, then the same four for the credit row.
                // SetJournalCheckListWithBuIdListFromReader reads them at positions 1 to 8, before
                // the header columns.
                sb.Append(", JDDR.KmkId, JDDR.HojoId, JDDR.ShoId, JDDR.BuId, JDCR.KmkId, JDCR.HojoId, JDCR.ShoId, JDCR.BuId");
            }
            sb.Append(", JH.MgrId, JH.Date, JH.Number");
            // JournalClass, the two input-user columns and the three input-program columns exist
            // only in the Journal tables. When isJournal is false the readers skip those positions
            // and fill defaults instead.
            if (isJournal)
            {
                sb.Append(", JH.JournalClass");
            }
            sb.Append(", JH.State, JH.LineTotalCount, JH.InputDateTime, JH.InputAreaUserId");
            if (isJournal)
            {
                sb.Append(", JH.InputUserMgrId, JH.InputUserBuGroupId");
            }
            sb.Append(", JH.DeleteDateTime, JH.DeleteAreaUserId");
            if (isJournal)
            {
                sb.Append(", JH.InputProgramClass, JH.InputMode, JH.InputModuleName");
            }
            // The LabelId subquery yields the largest LabelId among this header's remark rows, or
            // NULL when the header has none; the readers reduce it to the Label flag. The remark
            // table follows isJournal, like the header table.
            sb.AppendFormat(", JH.ApprovalAreaUserId1, JH.ApprovalAreaUserId2, JH.ApprovalAreaUserId3, JH.ApprovalAreaUserId4, JH.ApprovalAreaUserId5, JH.ApprovalDateTime1, JH.ApprovalDateTime2, JH.ApprovalDateTime3, JH.ApprovalDateTime4, JH.ApprovalDateTime5, JH.OldId, JH.OrgId, JH.Reserve1, JH.Reserve2, JH.Reserve3, JH.ReserveMoney1, JH.ReserveMoney2, JH.ReserveMoney3, JH.ReserveString1, JH.ReserveString2, JH.ReserveString3, JH.UpdateTime, (SELECT MAX({0}.LabelId) FROM {0} GROUP BY HeaderId HAVING {0}.HeaderId = JH.Id) AS LabelId", GetJournalRemTable(isJournal));
            // The JA columns come after LabelId. The readers store JA.Id as JournalAllocationId
            // and read the other eight JA columns only when that id is non-zero.
            if (allocationJoin)
            {
                sb.Append(", JA.Id, JA.CalcPeriodFrom, JA.CalcPeriodTo, JA.JournalClassCalcFrom, JA.JournalClassCalcTo, JA.FundTradeMode, JA.AllocationSplitMode, JA.AllocationTempKmkUseMode, JA.AllocationBasisId");
            }
            sb.Append(" FROM");
            if (selectMaster)
            {
                // For the master read, FROM starts with the line table joined to itself: one row
                // per line number that has both a debit (JDDR) and a credit (JDCR) row. A header
                // with three such line numbers therefore yields three result rows. The Dr and Cr
                // enum values are written into the SQL as integer literals.
                sb.AppendFormat(" {0} AS JDDR INNER JOIN {0} AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = {1}) AND (JDCR.DrCrMode = {2}) ", GetJournalDataTable(isJournal), (int)DrCrMode.Dr, (int)DrCrMode.Cr);
                // The INNER JOIN keyword is left open here; the header alias written next and the
                // ON clause below complete it.
                sb.AppendFormat("INNER JOIN");
            }
            sb.AppendFormat(" {0} AS JH", GetJournalHeaderTable(isJournal));

            if (selectMaster)
            {
                // Links each debit/credit line pair to its header. Without selectMaster the header
                // table stands alone and no ON is written.
                sb.Append(" ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) ");
            }
            if (allocationJoin)
            {
                // LEFT OUTER keeps headers that have no allocation row; their JA columns come back
                // NULL.
                sb.Append(" LEFT OUTER JOIN JournalAllocation AS JA ON JH.JournalAllocationId = JA.Id");
            }

            // No filtering is written here; the caller appends WHERE text to the same
            // StringBuilder afterwards, before the ORDER BY.
            return sb.ToString();
        }

        /// <summary>
        /// Maps isJournal to the header table: true gives the Journal tables and false the
        /// CashFlowAdjusted ones. The data and remark helpers below follow the same rule, so all
        /// three names always come from one family.
        /// </summary>
        private static string GetJournalHeaderTable(bool isJournal)
        {
            return isJournal ? "JournalHeader" : "CashFlowAdjustedJournalHeader";
        }

        private static string GetJournalDataTable(bool isJournal)
        {
            return isJournal ? "JournalData" : "CashFlowAdjustedJournalData";
        }

        private static string GetJournalRemTable(bool isJournal)
        {
            return isJournal ? "JournalRem" : "CashFlowAdjustedJournalRem";
        }

        #endregion

        #region 部分共通

        /// <summary>
        /// BEと、IDataReaderから、BEを作る
        /// </summary>
        protected static BEJournalCheckListHeader CreateFromReader(IDataReader reader, bool isJournal, bool readAllocation)
        {
            // Positions must line up with CreateSelectPartQuery called with selectMaster false and
            // the same isJournal and allocation flags. A mismatched flag shifts every later
            // column, so a typed read fails or lands on the wrong field.
            var journalCheckListHeader = new BEJournalCheckListHeader();

            //1行ずつ取得 
            var i = 0; //カラム順位を管理するカウンタ 
            journalCheckListHeader.Id = reader.GetInt32(i++);
            journalCheckListHeader.MgrId = reader.GetInt32(i++);
            journalCheckListHeader.Date = (IntDate)reader.GetInt32(i++);
            journalCheckListHeader.Number = reader.GetInt32(i++);
            if (isJournal)
            {
                // The column is read as a short and widened to int before the enum cast; the same
                // pattern is used for State, InputProgramClass and InputMode.
                journalCheckListHeader.JournalClass = (JournalClass)(int)reader.GetInt16(i++);
            }
            else
            {
                // Rows from the CashFlowAdjusted tables have no JournalClass column, so the
                // counter is not advanced and Normal is used.
                journalCheckListHeader.JournalClass = JournalClass.Normal;
            }
            journalCheckListHeader.State = (JournalState)(int)reader.GetInt16(i++);
            journalCheckListHeader.LineTotalCount = reader.GetInt32(i++);
            // Columns read through TableGateway helpers may be NULL in the result. Those read with
            // the reader's own typed getters, such as GetInt32 and GetDecimal, must hold a value,
            // since those getters do not accept DBNull.
            journalCheckListHeader.InputDateTime = TableGateway.FromDBDateTime(reader, i++);
            journalCheckListHeader.InputAreaUserId = reader.GetInt32(i++);
            if (isJournal)
            {
                journalCheckListHeader.InputUserMgrId = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.InputUserBuGroupId = TableGateway.FromDBInt(reader, i++);
            }
            journalCheckListHeader.DeleteDateTime = TableGateway.FromDBDateTime(reader, i++);
            journalCheckListHeader.DeleteAreaUserId = TableGateway.FromDBInt(reader, i++);
            if (isJournal)
            {
                journalCheckListHeader.InputProgramClass = (InputProgramClass)(int)reader.GetInt16(i++);
                journalCheckListHeader.InputMode = (JournalInputMode)(int)reader.GetInt16(i++);
                journalCheckListHeader.InputModuleName = TableGateway.FromDBString(reader, i++);
            }
            else
            {
                // Cash-flow adjusted rows have no input-program columns. Other and Manual are
                // fixed defaults, and InputModuleName keeps the object's initial value.
                journalCheckListHeader.InputProgramClass = InputProgramClass.Other;
                journalCheckListHeader.InputMode = JournalInputMode.Manual;
            }
            journalCheckListHeader.ApprovalAreaUserId1 = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.ApprovalAreaUserId2 = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.ApprovalAreaUserId3 = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.ApprovalAreaUserId4 = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.ApprovalAreaUserId5 = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.ApprovalDateTime1 = TableGateway.FromDBDateTime(reader, i++);
            journalCheckListHeader.ApprovalDateTime2 = TableGateway.FromDBDateTime(reader, i++);
            journalCheckListHeader.ApprovalDateTime3 = TableGateway.FromDBDateTime(reader, i++);
            journalCheckListHeader.ApprovalDateTime4 = TableGateway.FromDBDateTime(reader, i++);
            journalCheckListHeader.ApprovalDateTime5 = TableGateway.FromDBDateTime(reader, i++);
            journalCheckListHeader.OldId = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.OrgId = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.Reserve1 = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.Reserve2 = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.Reserve3 = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.ReserveMoney1 = reader.GetDecimal(i++);
            journalCheckListHeader.ReserveMoney2 = reader.GetDecimal(i++);
            journalCheckListHeader.ReserveMoney3 = reader.GetDecimal(i++);
            journalCheckListHeader.ReserveString1 = TableGateway.FromDBString(reader, i++);
            journalCheckListHeader.ReserveString2 = TableGateway.FromDBString(reader, i++);
            journalCheckListHeader.ReserveString3 = TableGateway.FromDBString(reader, i++);
            journalCheckListHeader.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            // Only whether the value read is non-zero is kept in Label; the id itself is not
            // stored on the header.
            var labelId = TableGateway.FromDBInt(reader, i++);
            journalCheckListHeader.Label = labelId != 0;
            // When readAllocation is true, JA.Id is read into JournalAllocationId. If that id is
            // zero the eight remaining JA columns are not read; nothing follows them in the row,
            // so no later position shifts.
            if (readAllocation)
            {
                journalCheckListHeader.JournalAllocationId = TableGateway.FromDBInt(reader, i++);
                if (journalCheckListHeader.JournalAllocationId != 0)
                {
                    journalCheckListHeader.AllocationCalcPeriodFrom = (IntDate)TableGateway.FromDBInt(reader, i++);
                    journalCheckListHeader.AllocationCalcPeriodTo = (IntDate)TableGateway.FromDBInt(reader, i++);
                    journalCheckListHeader.AllocationJournalClassCalcFrom = (JournalClass)(int)TableGateway.FromDBShort(reader, i++);
                    journalCheckListHeader.AllocationJournalClassCalcTo = (JournalClass)(int)TableGateway.FromDBShort(reader, i++);
                    // FundTradeMode is stored as a short, and any non-zero value becomes true.
                    journalCheckListHeader.AllocationFundTradeMode = (TableGateway.FromDBShort(reader, i++) != (short)0); //資金決算
                    journalCheckListHeader.AllocationSplitMode = (AllocationSplitMode)(int)TableGateway.FromDBShort(reader, i++);
                    journalCheckListHeader.AllocationTempKmkUseMode = (AllocationTempKmkUseMode)(int)TableGateway.FromDBShort(reader, i++);
                    journalCheckListHeader.AllocationBasisId = TableGateway.FromDBInt(reader, i++);
                }
            }
            return journalCheckListHeader;
        }

        /// <summary>
        /// Called once per row of the selectMaster query. The first row for a header id creates a
        /// JournalCheckListWithMasterId, reads every header column and registers the entry in both
        /// collections. Later rows for the same id only add that row's debit and credit master ids.
        /// The list keeps first-seen order, which follows the ORDER BY, and the dictionary provides
        /// lookup by id.
        /// </summary>
        private void SetJournalCheckListWithBuIdListFromReader(IDataReader reader, bool isJournal, bool readAllocation, List<JournalCheckListWithMasterId> journalCheckListWithBuIdList, Dictionary<int, JournalCheckListWithMasterId> journalCheckListWithBuIdDict)
        {
            int i = 0;
            var id = reader.GetInt32(i++);
            // Repeated rows for one header come from different line numbers and carry the same
            // header columns, so for a known id only positions 1 to 8 are read.
            if (journalCheckListWithBuIdDict.ContainsKey(id))
            {
                var buInfo = journalCheckListWithBuIdDict[id];
                // C# evaluates the arguments left to right, so the four i++ reads take positions 1
                // to 4 (debit Kmk, Hojo, Sho, Bu) and the next call takes 5 to 8 for the credit
                // side, matching the JDDR and JDCR order in the SELECT.
                buInfo.AddDr(TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++));
                buInfo.AddCr(TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++));
            }
            else
            {
                var journalCheckListWithMasterId = new JournalCheckListWithMasterId();
                journalCheckListWithMasterId.AddDr(TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++));
                journalCheckListWithMasterId.AddCr(TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++), TableGateway.FromDBInt(reader, i++));
                // The header object is created by JournalCheckListWithMasterId itself and filled
                // in place here, so the entry and its header stay one object.
                var journalCheckListHeader = journalCheckListWithMasterId.JournalCheckListHeader;

                // From here the column order matches CreateFromReader shifted by eight, because
                // the master ids sit between JH.Id and JH.MgrId.
                journalCheckListHeader.Id = id;
                journalCheckListHeader.MgrId = reader.GetInt32(i++);
                journalCheckListHeader.Date = (IntDate)reader.GetInt32(i++);
                journalCheckListHeader.Number = reader.GetInt32(i++);
                if (isJournal)
                {
                    journalCheckListHeader.JournalClass = (JournalClass)(int)reader.GetInt16(i++);
                }
                else
                {
                    journalCheckListHeader.JournalClass = JournalClass.Normal;
                }
                journalCheckListHeader.State = (JournalState)(int)reader.GetInt16(i++);
                journalCheckListHeader.LineTotalCount = reader.GetInt32(i++);
                journalCheckListHeader.InputDateTime = TableGateway.FromDBDateTime(reader, i++);
                journalCheckListHeader.InputAreaUserId = reader.GetInt32(i++);
                if (isJournal)
                {
                    journalCheckListHeader.InputUserMgrId = TableGateway.FromDBInt(reader, i++);
                    journalCheckListHeader.InputUserBuGroupId = TableGateway.FromDBInt(reader, i++);
                }
                journalCheckListHeader.DeleteDateTime = TableGateway.FromDBDateTime(reader, i++);
                journalCheckListHeader.DeleteAreaUserId = TableGateway.FromDBInt(reader, i++);
                if (isJournal)
                {
                    journalCheckListHeader.InputProgramClass = (InputProgramClass)(int)reader.GetInt16(i++);
                    journalCheckListHeader.InputMode = (JournalInputMode)(int)reader.GetInt16(i++);
                    journalCheckListHeader.InputModuleName = TableGateway.FromDBString(reader, i++);
                }
                else
                {
                    journalCheckListHeader.InputProgramClass = InputProgramClass.Other;
                    journalCheckListHeader.InputMode = JournalInputMode.Manual;
                }
                journalCheckListHeader.ApprovalAreaUserId1 = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.ApprovalAreaUserId2 = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.ApprovalAreaUserId3 = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.ApprovalAreaUserId4 = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.ApprovalAreaUserId5 = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.ApprovalDateTime1 = TableGateway.FromDBDateTime(reader, i++);
                journalCheckListHeader.ApprovalDateTime2 = TableGateway.FromDBDateTime(reader, i++);
                journalCheckListHeader.ApprovalDateTime3 = TableGateway.FromDBDateTime(reader, i++);
                journalCheckListHeader.ApprovalDateTime4 = TableGateway.FromDBDateTime(reader, i++);
                journalCheckListHeader.ApprovalDateTime5 = TableGateway.FromDBDateTime(reader, i++);
                journalCheckListHeader.OldId = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.OrgId = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.Reserve1 = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.Reserve2 = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.Reserve3 = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.ReserveMoney1 = reader.GetDecimal(i++);
                journalCheckListHeader.ReserveMoney2 = reader.GetDecimal(i++);
                journalCheckListHeader.ReserveMoney3 = reader.GetDecimal(i++);
                journalCheckListHeader.ReserveString1 = TableGateway.FromDBString(reader, i++);
                journalCheckListHeader.ReserveString2 = TableGateway.FromDBString(reader, i++);
                journalCheckListHeader.ReserveString3 = TableGateway.FromDBString(reader, i++);
                journalCheckListHeader.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
                var labelId = TableGateway.FromDBInt(reader, i++);
                journalCheckListHeader.Label = labelId != 0;
                if (readAllocation)
                {
                    journalCheckListHeader.JournalAllocationId = TableGateway.FromDBInt(reader, i++);
                    if (journalCheckListHeader.JournalAllocationId != 0)
                    {
                        journalCheckListHeader.AllocationCalcPeriodFrom = (IntDate)TableGateway.FromDBInt(reader, i++);
                        journalCheckListHeader.AllocationCalcPeriodTo = (IntDate)TableGateway.FromDBInt(reader, i++);
                        journalCheckListHeader.AllocationJournalClassCalcFrom = (JournalClass)(int)TableGateway.FromDBShort(reader, i++);
                        journalCheckListHeader.AllocationJournalClassCalcTo = (JournalClass)(int)TableGateway.FromDBShort(reader, i++);
                        journalCheckListHeader.AllocationFundTradeMode = (TableGateway.FromDBShort(reader, i++) != (short)0); //資金決算
                        journalCheckListHeader.AllocationSplitMode = (AllocationSplitMode)(int)TableGateway.FromDBShort(reader, i++);
                        journalCheckListHeader.AllocationTempKmkUseMode = (AllocationTempKmkUseMode)(int)TableGateway.FromDBShort(reader, i++);
                        journalCheckListHeader.AllocationBasisId = TableGateway.FromDBInt(reader, i++);
                    }
                }
                // The entry is added to both collections only after the whole row has been read.
                // The ContainsKey check above sends repeated ids to the other branch, so the
                // dictionary's Add never meets a duplicate key here.
                journalCheckListWithBuIdList.Add(journalCheckListWithMasterId);
                journalCheckListWithBuIdDict.Add(id, journalCheckListWithMasterId);
            }
        }

        #endregion

        #region ORDER BY句

        /// <summary>
        /// クエリのORDER BY句を返します。
        /// </summary>
        protected virtual string CreateOrderPartQuery(SortOrderTypeFlags flags, JournalNumberMode journalNumberMode)
        {
            // Each sort flag is compared for equality, with one branch per type. JH.Id is always
            // the last key, so rows with equal dates and numbers keep their input order.
            StringBuilder sb = new StringBuilder();
            sb.Append(" ORDER BY ");
            if (flags == SortOrderTypeFlags.DateAndNumberAndInputOrderAsc)
            {
                //日付 ⇒ 伝票番号 ⇒ 入力順
                sb.Append("JH.Date ASC, JH.Number ASC, JH.Id ASC");
            }
            else if (flags == SortOrderTypeFlags.DateAndNumberAndInputOrderDesc)
            {
                //日付 ⇒ 伝票番号 ⇒ 入力順（降順）
                sb.Append("JH.Date DESC, JH.Number DESC, JH.Id DESC");
            }
            else if (flags == SortOrderTypeFlags.InputOrderAndInputUserAsc)
            {
                //入力順 ⇒ 入力順
                sb.Append("JH.InputDateTime ASC, JH.Id ASC");
            }
            else if (flags == SortOrderTypeFlags.InputOrderAndInputUserDesc)
            {
                //入力順（降順） ⇒ 入力順
                sb.Append("JH.InputDateTime DESC, JH.Id DESC");
            }
            else if (flags == SortOrderTypeFlags.NumberAndDateAndInputOrderAsc)
            {
                //伝票番号 ⇒ 日付 ⇒ 入力順
                if (journalNumberMode == JournalNumberMode.Monthly || journalNumberMode == JournalNumberMode.Yearly)
                {
                    // For Monthly or Yearly numbering, the first key is the OrderNumber of the
                    // MonthRange row whose FromDate to ToDate span contains the header date.
                    // Numbers are therefore sorted within each range before the next range starts.
                    sb.Append("(SELECT OrderNumber FROM MonthRange WHERE JH.Date BETWEEN FromDate AND ToDate) ASC, JH.Number ASC, JH.Date ASC, JH.Id ASC");
                }
                else
                {
                    sb.Append("JH.Number ASC, JH.Date ASC, JH.Id ASC");
                }
            }
            else if (flags == SortOrderTypeFlags.NumberAndDateAndInputOrderDesc)
            {
                //伝票番号（降順） ⇒ 日付 ⇒ 入力順（降順）
                if (journalNumberMode == JournalNumberMode.Monthly || journalNumberMode == JournalNumberMode.Yearly)
                {
                    // The MonthRange key stays ascending even in this descending variant; only
                    // number, date and id are reversed within each range.
                    sb.Append("(SELECT OrderNumber FROM MonthRange WHERE JH.Date BETWEEN FromDate AND ToDate) ASC, JH.Number DESC, JH.Date DESC, JH.Id DESC");
                }
                else
                {
                    sb.Append("JH.Number DESC, JH.Date DESC, JH.Id DESC");
                }
            }

            return sb.ToString();
        }

        #endregion

        #region WHERE句

        #region 全体

        /// <summary>
        /// クエリのWHERE句を返します。
        /// </summary>
        protected virtual void AppendWherePhrase(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            // The four parts run in this order: header filters first, then the per-line IN
            // subquery, the total HAVING subquery and the tax subquery. Each subquery part appends
            // its own AND text and merges its parameters into whereQuery, skipping names already
            // present.
            AppendWherePhrase_Header(type, whereQuery, beCondition, beComp);
            AppendWherePhrase_EachData(type, whereQuery, beCondition, beComp);
            AppendWherePhrase_TotalData(type, whereQuery, beCondition, beComp);
            AppendWherePhrase_TaxCheckList(type, whereQuery, beCondition, beComp);
        }

        #endregion

        #region 全体

        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// </summary>
        protected virtual void AppendWherePhrase_Header(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            //日付
            AppendWherePhrase_Date(type, whereQuery, beCondition);
            //入力日（仕訳入力日）に対するWHERE句
            AppendWherePhrase_InputDate(whereQuery, beCondition);
            //伝票番号
            AppendWherePhrase_Number(whereQuery, beCondition);
            //承認ランク
            AppendWherePhrase_ApprovedRank(whereQuery, beCondition);
            //未承認ランク
            AppendWherePhrase_UnapprovedRank(whereQuery, beCondition);
            //承認者
            AppendWherePhrase_ApproveUser(whereQuery, beCondition);
            //入力者
            AppendWherePhrase_InputUser(whereQuery, beCondition);
            //入力モジュール
            AppendWherePhrase_InputModule(type, whereQuery, beCondition);
            //入力プログラム区分
            AppendWherePhrase_InputProgramClass(type, whereQuery, beCondition);
            //部門
            AppendWherePhrase_Mgr(whereQuery, beCondition);
            //データ区分
            AppendWherePhrase_State(type, whereQuery, beCondition);
        }

        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 日付に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_Date(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            if (type != CheckListType.JournalCheckList)
            {
                // For types other than JournalCheckList, the range is on JH.DateClass.
                // GetDateClass computes it from each date combined with the matching journal
                // class, so the From and To class settings narrow the range at both ends.
                var fromDateClass = beCondition.CalcDateFrom.GetDateClass(beCondition.JournalClassFrom);
                var toDateClass = beCondition.CalcDateTo.GetDateClass(beCondition.JournalClassTo);
                whereQuery.AppendRange("JH.DateClass", new BERangeCondition<Int32>(fromDateClass, true, toDateClass, true));
            }
            else
            {
                // JournalCheckList reads the CashFlowAdjusted header, which has no JournalClass
                // column, so a plain IntDate range on JH.Date is used.
                whereQuery.AppendRange("JH.Date", new BERangeCondition<IntDate>(beCondition.CalcDateFrom, beCondition.CalcDateTo));
            }
        }

        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 入力日（仕訳入力日）に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_InputDate(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            DateTime dt1 = (DateTime)beCondition.InputDateFrom;
            // The To date is stretched to the last millisecond of that day. A To value at midnight
            // becomes 23:59:59.999 of the same day, so any input time on the To day still falls
            // inside the inclusive range.
            DateTime dt2 = ((DateTime)beCondition.InputDateTo).AddDays(1).AddMilliseconds(-1);//1日足して日付以降を条件にして、BETWEENのエラー解消
            whereQuery.AppendRange("JH.InputDateTime", new BERangeCondition<DateTime>(dt1, dt2));
        }

        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 伝票番号に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_Number(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // The Int32 range uses the constructor with two boolean flags, as the DateClass range
            // does, while the date ranges use the two-argument form.
            whereQuery.AppendRange("JH.Number", new BERangeCondition<Int32>(beCondition.JournalNumFrom, true, beCondition.JournalNumTo, true));
        }

        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 承認ランクに対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_ApprovedRank(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // AllRank means no approval filter at all. Otherwise the rank selects which of the
            // five approver columns is tested.
            if (beCondition.ApprovedRank != ApprovalClass.AllRank)
            {
                switch (beCondition.ApprovedRank)
                {
                    case ApprovalClass.Rank1:
                        // AppendNull gets false here and true in the unapproved filter on the same
                        // columns, so the two filters test opposite null states of
                        // ApprovalAreaUserIdN.
                        whereQuery.AppendNull("JH.ApprovalAreaUserId1", false);
                        break;
                    case ApprovalClass.Rank2:
                        whereQuery.AppendNull("JH.ApprovalAreaUserId2", false);
                        break;
                    case ApprovalClass.Rank3:
                        whereQuery.AppendNull("JH.ApprovalAreaUserId3", false);
                        break;
                    case ApprovalClass.Rank4:
                        whereQuery.AppendNull("JH.ApprovalAreaUserId4", false);
                        break;
                    case ApprovalClass.Rank5:
                        whereQuery.AppendNull("JH.ApprovalAreaUserId5", false);
                        break;
                    // None adds nothing. Any value outside the listed cases raises the
                    // invalid-enum exception.
                    case ApprovalClass.None:
                        break;
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException("ApprovedRank");
                }
            }
        }

        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 未承認ランクに対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_UnapprovedRank(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // Unlike the approved filter, AllRank here adds a real condition: JH.ApprovalRank must
            // equal 0. Rank1 to Rank5 each test one approver column.
            switch (beCondition.UnapprovedRank)
            {
                case ApprovalClass.Rank1:
                    whereQuery.AppendNull("JH.ApprovalAreaUserId1", true);
                    break;
                case ApprovalClass.Rank2:
                    whereQuery.AppendNull("JH.ApprovalAreaUserId2", true);
                    break;
                case ApprovalClass.Rank3:
                    whereQuery.AppendNull("JH.ApprovalAreaUserId3", true);
                    break;
                case ApprovalClass.Rank4:
                    whereQuery.AppendNull("JH.ApprovalAreaUserId4", true);
                    break;
                case ApprovalClass.Rank5:
                    whereQuery.AppendNull("JH.ApprovalAreaUserId5", true);
                    break;
                case ApprovalClass.AllRank:
                    whereQuery.Append<ApprovalRank>("JH.ApprovalRank", 0);
                    break;
                case ApprovalClass.None:
                    break;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("UnapprovedRank");
            }
        }

        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 承認者に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_ApproveUser(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // An ApproveUser of 0 means no filter. One parameter is bound once and reused in all
            // five comparisons, so a header matches when that user appears at any rank.
            if (beCondition.ApproveUser != 0)
            {
                whereQuery.AppendQuery("AND ((JH.ApprovalAreaUserId1 = @ApprovalAreaUserId) OR (JH.ApprovalAreaUserId2 = @ApprovalAreaUserId) OR (JH.ApprovalAreaUserId3 = @ApprovalAreaUserId) OR (JH.ApprovalAreaUserId4 = @ApprovalAreaUserId) OR (JH.ApprovalAreaUserId5 = @ApprovalAreaUserId))");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId", DbType.Int32, beCondition.ApproveUser));
            }
        }

        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 入力者に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_InputUser(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // 0 means any input user; otherwise only headers whose InputAreaUserId equals the
            // given id remain.
            if (beCondition.InputUser != 0)
            {
                whereQuery.AppendQuery("AND (JH.InputAreaUserId = @InputAreaUserId)");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, beCondition.InputUser));
            }
        }


        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 入力モジュールに対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_InputModule(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // Skipped for JournalCheckList, whose CashFlowAdjusted header has no input-mode
            // columns, and for a null or empty module name.
            if (type != CheckListType.JournalCheckList && !String.IsNullOrEmpty(beCondition.InputModule))
            {
                // Three fixed module names map to InputMode values instead of a name comparison.
                // Any other text is compared with JH.InputModuleName through AppendString, with a
                // width of 64.
                if (beCondition.InputModule == "会計")
                {
                    whereQuery.Append("JH.InputMode", JournalInputMode.Manual);
                }
                else if (beCondition.InputModule == "汎用受入")
                {
                    whereQuery.Append("JH.InputMode", JournalInputMode.InputOfficeData);
                }
                else if (beCondition.InputModule == "伺書転送")
                {
                    whereQuery.Append("JH.InputMode", JournalInputMode.TransRuiji);
                }
                else
                {
                    whereQuery.AppendString("JH.InputModuleName", beCondition.InputModule, 64);
                }
            }
        }


        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 入力プログラム区分に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_InputProgramClass(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // Uses the same type guard as the input-module filter; None means no restriction.
            if (type != CheckListType.JournalCheckList && beCondition.InputProgramClass != InputProgramClass.None)
            {
                whereQuery.Append("JH.InputProgramClass", beCondition.InputProgramClass);
            }
        }


        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// 部門に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_Mgr(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            //指定なしの場合
            if (0 == beCondition.MgrBu.Id || MgrBuConditionType.None != beCondition.MgrBu.Type)
            {
                // The header MgrId filter applies only when Type is None and Id is non-zero. Other
                // types are filtered on the line BuId by AppendWherePhrase_Bu, whose guard is the
                // reverse, so at most one of the two fires for any condition.
                return;
            }
            whereQuery.Append("JH.MgrId", beCondition.MgrBu.Id);
        }

        /// <summary>
        /// クエリのWHERE句(ヘッダー部)を返します
        /// データ区分に対するWHERE句を追加します
        /// </summary>
        protected virtual void AppendWherePhrase_State(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // IsDelLine affects each type differently. For Unapproved, TaxCheckList and
            // JournalCheckList it removes the State condition entirely; for Approved it adds
            // Deleted to Registered.
            switch (type)
            {
                case CheckListType.Unapproved:
                    {
                        if (!beCondition.IsDelLine)
                        {
                            whereQuery.AppendCollection("JH.State", new List<JournalState> { JournalState.Registered, JournalState.Temporary });
                        }
                    }
                    break;
                case CheckListType.Approved:
                    {
                        List<JournalState> journalStates = new List<JournalState> { JournalState.Registered };
                        if (beCondition.IsDelLine)
                        {
                            journalStates.Add(JournalState.Deleted);
                        }
                        whereQuery.AppendCollection("JH.State", journalStates);
                    }
                    break;
                case CheckListType.TaxCheckList:
                case CheckListType.JournalCheckList:
                    {
                        if (!beCondition.IsDelLine)
                        {
                            whereQuery.AppendCollection("JH.State", new List<JournalState> { JournalState.Registered, JournalState.Temporary });
                        }
                    }
                    break;
                default:
                    // Any other CheckListType raises the invalid-enum exception, so a new type
                    // must be added here before it can be queried.
                    throw AccExceptionFactory.CreateInvalidEnumException("type");
            }
        }

        #endregion

        #region 明細部 WHERE句

        /// <summary>
        /// クエリのWHERE句(明細部)を返します
        /// </summary>
        protected virtual void AppendWherePhrase_EachData(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            // IsEachData gates the whole per-line subquery; when it is false, no IN clause is
            // written.
            if (!beCondition.IsEachData)
            {
                return;
            }
            whereQuery.AppendQuery(" AND JH.Id IN (");
            // With SpecifiedDrCrKmk, the debit and credit conditions become two subqueries
            // combined by a set operation. Otherwise a single subquery carries both kmk filters.
            var subQuery = (beCondition.SpecifiedDrCrKmk)
                               ? CreateSubQueryWhereQueryBuilder_DrCrKmk(type, beCondition, beComp)
                               : CreateSubQueryWhereQueryBuilder_EachData(type, beCondition, beComp);
            whereQuery.AppendQuery(subQuery.ToString());
            whereQuery.AppendQuery(")");

            // The subquery builder collects its own parameters. Names already bound on whereQuery
            // are skipped, so a shared name such as @MoneyFrom is not bound twice and the outer
            // binding is kept.
            var parameters = new HashSet<string>(whereQuery.Parameters.Select(parameter => parameter.ParameterName));
            whereQuery.Parameters.AddRange(subQuery.Parameters.Where(target => !parameters.Contains(target.ParameterName)));
        }

        /// <summary>
        /// 指定された条件で明細部サブクエリを返します
        /// </summary>
        /// <remarks>
        /// 借方貸方科目指定時
        /// </remarks>
        protected virtual WhereQueryBuilder CreateSubQueryWhereQueryBuilder_DrCrKmk(CheckListType type, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            var eachDrDataQuery = CreateSubQueryWhereQueryBuilder_EachDrData(type, beCondition, beComp);
            var eachCrDataQuery = CreateSubQueryWhereQueryBuilder_EachCrData(type, beCondition, beComp);
            var subQuery = new WhereQueryBuilder();
            string calcType;
            // And gives INTERSECT: a header needs both a debit line and a credit line that pass
            // their filters. Or gives UNION: either side is enough.
            switch (beCondition.KmkCalcType)
            {
                case KmkCalcType.And:
                    calcType = "INTERSECT";
                    break;
                case KmkCalcType.Or:
                    calcType = "UNION";
                    break;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("KmkCalcType");
            }
            // Each builder's ToString supplies its SQL text. The debit query's parameters are
            // added in full; the credit query's are added only for new names, since both sides
            // bind shared names such as @MoneyFrom from the same condition.
            subQuery.AppendQuery("(" + eachDrDataQuery + ") " + calcType + " (" + eachCrDataQuery + ")");
            subQuery.Parameters.AddRange(eachDrDataQuery.Parameters);
            var drParameters = new HashSet<string>(eachDrDataQuery.Parameters.Select(parameter => parameter.ParameterName));
            subQuery.Parameters.AddRange(eachCrDataQuery.Parameters.Where(crParameter => !drParameters.Contains(crParameter.ParameterName)));
            return subQuery;
        }

        /// <summary>
        /// 指定された条件で明細部サブクエリを返します
        /// </summary>
        /// <remarks>
        /// 借方科目指定時
        /// </remarks>
        protected virtual WhereQueryBuilder CreateSubQueryWhereQueryBuilder_EachDrData(CheckListType type, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            // Selects distinct header ids from the line table, then adds the Bu, debit kmk, money,
            // remark and label filters. Each filter returns early when its setting is empty,
            // leaving the subquery unrestricted on that point.
            var subQuery = new WhereQueryBuilder(CreateEachDataSelectPart(type, beCondition));
            //部門
            AppendWherePhrase_Bu(subQuery, beCondition, beComp);
            //科目
            AppendWherePhrase_DrKmk(subQuery, beCondition);
            //金額
            AppendWherePhrase_Money(subQuery, beCondition);
            //摘要
            AppendWherePhrase_Rem(type, subQuery, beCondition);
            //ラベル
            AppendWherePhrase_Label(type, subQuery, beCondition);
            return subQuery;
        }

        /// <summary>
        /// 指定された条件で明細部サブクエリを返します
        /// </summary>
        /// <remarks>
        /// 貸方科目指定時
        /// </remarks>
        protected virtual WhereQueryBuilder CreateSubQueryWhereQueryBuilder_EachCrData(CheckListType type, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            // Same as the debit builder, with the credit kmk filter in place of the debit one.
            var subQuery = new WhereQueryBuilder(CreateEachDataSelectPart(type, beCondition));
            //部門
            AppendWherePhrase_Bu(subQuery, beCondition, beComp);
            //科目
            AppendWherePhrase_CrKmk(subQuery, beCondition);
            //金額
            AppendWherePhrase_Money(subQuery, beCondition);
            //摘要
            AppendWherePhrase_Rem(type, subQuery, beCondition);
            //ラベル
            AppendWherePhrase_Label(type, subQuery, beCondition);

            return subQuery;
        }

        /// <summary>
        /// 指定された条件で明細部サブクエリを返します
        /// </summary>
        /// <remarks>
        /// いずれでもない方を指定時
        /// </remarks>
        protected virtual WhereQueryBuilder CreateSubQueryWhereQueryBuilder_EachData(CheckListType type, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            // Both kmk filters go into this one subquery, each adding its own DrCrMode test on
            // SubJD.
            var subQuery = new WhereQueryBuilder(CreateEachDataSelectPart(type, beCondition));
            //部門
            AppendWherePhrase_Bu(subQuery, beCondition, beComp);
            //科目
            AppendWherePhrase_DrKmk(subQuery, beCondition);
            // Credit filter names (@CrMode, @CrKmk_n, @CrHojo, @CrSho) differ from the debit ones,
            // so both can share this builder's parameter list.
            AppendWherePhrase_CrKmk(subQuery, beCondition);
            //金額
            AppendWherePhrase_Money(subQuery, beCondition);
            //摘要
            AppendWherePhrase_Rem(type, subQuery, beCondition);
            //ラベル
            AppendWherePhrase_Label(type, subQuery, beCondition);

            return subQuery;
        }

        /// <summary>
        /// Selects distinct header ids from the line table of the same family as the outer query.
        /// The remark table is joined only when HasRemTable is set. The JR alias it introduces is
        /// needed by the remark and label filters, which is why they return early without it.
        /// </summary>
        private string CreateEachDataSelectPart(CheckListType type, BEJournalCheckListCondition beCondition)
        {
            bool isJournal = type != CheckListType.JournalCheckList;
            var sb = new StringBuilder("SELECT DISTINCT SubJD.HeaderId FROM " + GetJournalDataTable(isJournal) + " AS SubJD");
            if (beCondition.HasRemTable)
            {
                sb.Append(" INNER JOIN " + GetJournalRemTable(isJournal) + " AS JR ON (SubJD.HeaderId = JR.HeaderId AND SubJD.LineNumber = JR.LineNumber)");
            }
            return sb.ToString();
        }

        /// <summary>
        /// クエリのWHERE句(明細部)を返します
        /// 部門に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_Bu(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            //指定なしの場合
            if (beCondition.MgrBu.Id == 0 || beCondition.MgrBu.Type == MgrBuConditionType.None)
            {
                return;
            }
            if (beComp.BuManageMode == BuManageMode.PLKmk)
            {
                // This join text must come before any condition text, which is why every subquery
                // builder calls the Bu filter first.
                whereQuery.AppendQuery(" LEFT JOIN Kmk ON SubJD.KmkId = Kmk.Id");
            }

            // A single Bu matches BuId by equality, and a BuGroup or MgrGroup matches against its
            // expanded id list. SelectCheckList sends lists of more than 2000 ids to the in-memory
            // path.
            if (beCondition.MgrBu.Type == MgrBuConditionType.Bu)
            {
                whereQuery.Append("BuId", beCondition.MgrBu.Id);
            }
            else
            {
                whereQuery.AppendCollection("BuId", (beCondition.MgrBu.Type == MgrBuConditionType.BuGroup) ? beCondition.MgrBu.BuGroup.ExpandIdList : beCondition.MgrBu.MgrGroup.ExpandIdList);
            }

            //部門損益管理を仕様拡張科目で管理する設定の場合
            if (beComp.BuManageMode == BuManageMode.PLKmk)
            {
                // With PLKmk, lines whose Kmk attribute number lies between 100000 and 199999
                // inclusive fail the Bu match. A line without a Kmk row yields NULL from the LEFT
                // JOIN and fails this test as well. The bounds are bound as parameters.
                whereQuery.AppendQuery(" AND Kmk.KmkAttributeLinkNumber NOT BETWEEN @KmkAttributeNumber_From AND @KmkAttributeNumber_To");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_From", 100000));
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_To", 199999));
            }
        }

        /// <summary>
        /// クエリのWHERE句(明細部)を返します
        /// 科目についてのWHERE句(借方)
        /// </summary>
        protected virtual void AppendWherePhrase_DrKmk(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // Only an Only aggregation with a non-empty list and UsedDetails filters lines here.
            // Include is handled as a HAVING test in the totals subquery instead.
            if (!beCondition.DrKmkIdList.Any() || beCondition.DrKmkAggregationType != AggregationType.Only || !beCondition.UsedDetails)
            {
                return;
            }

            // AND or WHERE is chosen by whether the builder already holds any parameters: a
            // parameter from an earlier filter is taken to mean that a WHERE has been opened.
            if (whereQuery.Parameters.Any())
            {
                whereQuery.AppendQuery(" AND ");
            }
            else
            {
                whereQuery.AppendQuery(" WHERE ");
            }

            // @DrMode limits the subquery rows to debit lines before the kmk test.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrMode", DrCrMode.Dr));
            whereQuery.AppendQuery("SubJD.DrCrMode = @DrMode");

            // Select with an index numbers the parameters by position: kmk ids 5 and 9 become
            // @DrKmk_0 and @DrKmk_1, giving IN (@DrKmk_0, @DrKmk_1). The guard above keeps an
            // empty list from reaching this point.
            var kmkParameters = beCondition.DrKmkIdList.Select(CreateKmkParameter).ToArray();
            whereQuery.AppendQueryFormat("AND SubJD.KmkId IN ({0})", String.Join(", ", kmkParameters.Select(param => param.ParameterName)));
            whereQuery.Parameters.AddRange(kmkParameters);

            // Hojo and Sho ids of 0 mean no restriction, the same convention MatchKmk uses on the
            // in-memory path.
            if (beCondition.DrHojoId != 0)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrHojo", beCondition.DrHojoId));
                whereQuery.AppendQueryFormat(" AND SubJD.HojoId = {0}", "@DrHojo");
            }
            if (beCondition.DrShoId != 0)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrSho", beCondition.DrShoId));
                whereQuery.AppendQueryFormat(" AND SubJD.ShoId = {0}", "@DrSho");
            }

            #region Local Function

            IDbDataParameter CreateKmkParameter(int kmkId, int index)
            {
                return DatabaseFactory.CreateParameter("@DrKmk_" + index, kmkId);
            }

            #endregion
        }

        /// <summary>
        /// クエリのWHERE句(明細部)を返します
        /// 科目についてのWHERE句(貸方)
        /// </summary>
        protected virtual void AppendWherePhrase_CrKmk(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // Mirrors the debit filter using @CrMode and credit parameter names. The distinct
            // names let both filters live in one subquery without clashing.
            if (!beCondition.CrKmkIdList.Any() || beCondition.CrKmkAggregationType != AggregationType.Only || !beCondition.UsedDetails)
            {
                return;
            }

            if (whereQuery.Parameters.Any())
            {
                whereQuery.AppendQuery(" AND ");
            }
            else
            {
                whereQuery.AppendQuery(" WHERE ");
            }

            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrMode", DrCrMode.Cr));
            whereQuery.AppendQuery("SubJD.DrCrMode = @CrMode");

            // Ids are numbered the same way as on the debit side: a list of 7 and 3 gives @CrKmk_0
            // and @CrKmk_1.
            var kmkParameters = beCondition.CrKmkIdList.Select(CreateKmkParameter).ToArray();
            whereQuery.AppendQueryFormat(" AND SubJD.KmkId IN ({0})", String.Join(", ", kmkParameters.Select(param => param.ParameterName)));
            whereQuery.Parameters.AddRange(kmkParameters);

            if (beCondition.CrHojoId != 0)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrHojo", beCondition.CrHojoId));
                whereQuery.AppendQueryFormat(" AND SubJD.HojoId = {0}", "@CrHojo");
            }
            if (beCondition.CrShoId != 0)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrSho", beCondition.CrShoId));
                whereQuery.AppendQueryFormat(" AND SubJD.ShoId = {0}", "@CrSho");
            }

            #region Local Function

            IDbDataParameter CreateKmkParameter(int kmkId, int index)
            {
                return DatabaseFactory.CreateParameter("@CrKmk_" + index, kmkId);
            }

            #endregion
        }

        /// <summary>
        /// クエリのWHERE句(明細部)を返します
        /// 金額に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_Money(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // Only per-line money checks are handled here. A Total target is evaluated by
            // AppendHavingPhrase_TotalMoney on summed lines.
            if (beCondition.MoneyCalcTarget != MoneyCalcTarget.Each || !beCondition.UsedDetails)
            {
                return;
            }

            whereQuery.AppendNull("SubJD.KmkId", false);
            // AND joins the KmkId test written just above to the amount test. BETWEEN makes both
            // range ends inclusive.
            whereQuery.AppendQuery(" AND ");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyFrom", beCondition.MoneyFrom));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyTo", beCondition.MoneyTo));
            // Worked case with Money 1000, TaxMoney 100 and a range of 1050 to 1200: Auto tests
            // 1000 and fails, TaxExcluded tests 1100 and passes, Both passes through its second
            // branch, and TaxIncluded passes only when the line's TaxCalcMode is Inside.
            switch (beCondition.MoneyCalcType)
            {
                case MoneyCalcType.TaxIncluded:
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@InsideMode", TaxCalcMode.Inside));
                    // The Inside mode is bound as @InsideMode, so the CASE adds TaxMoney only on
                    // lines in that mode and compares Money alone otherwise.
                    whereQuery.AppendQueryFormat("((CASE SubJD.TaxCalcMode WHEN {0} THEN (SubJD.Money + SubJD.TaxMoney) ELSE SubJD.Money END) BETWEEN {1} AND {2})", "@InsideMode", "@MoneyFrom", "@MoneyTo");
                    break;
                case MoneyCalcType.Auto:
                    whereQuery.AppendQueryFormat("(SubJD.Money BETWEEN {0} AND {1})", "@MoneyFrom", "@MoneyTo");
                    break;
                case MoneyCalcType.TaxExcluded:
                    whereQuery.AppendQueryFormat("((SubJD.Money + SubJD.TaxMoney) BETWEEN {0} AND {1})", "@MoneyFrom", "@MoneyTo");
                    break;
                case MoneyCalcType.Both:
                    whereQuery.AppendQueryFormat("((SubJD.Money BETWEEN {0} AND {1}) OR ((SubJD.Money + SubJD.TaxMoney) BETWEEN {0} AND {1}))", "@MoneyFrom", "@MoneyTo");
                    break;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("MoneyCalcType");
            }
        }

        /// <summary>
        /// クエリのWHERE句(明細部)を返します
        /// 摘要についてのWHERE句
        /// </summary>
        /// <param name="type"></param>
        /// <param name="whereQuery">貼り付けて使用するWhere句</param>
        /// <param name="beCondition">検査の条件</param>
        protected virtual void AppendWherePhrase_Rem(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            // A remark search needs both search text and the JR join. Without HasRemTable no JR
            // alias exists in the subquery, so the filter is skipped.
            if (String.IsNullOrEmpty(beCondition.RemString) || !beCondition.HasRemTable)
            {
                return;
            }

            var remLength = 256;
            // AppendLike receives the column width of 256 together with the search text.
            whereQuery.AppendLike("JR.Summary", beCondition.RemString, remLength);
        }

        /// <summary>
        /// 一致するラベルが存在するか
        /// </summary>
        /// <param name="type"></param>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        protected virtual void AppendWherePhrase_Label(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {

            // An empty label setting or a missing remark join skips the filter entirely, including
            // the label-name part.
            if (beCondition.LabelSetting.IsEmpty || !beCondition.HasRemTable)
            {
                return;
            }
            // IncludeNoLabel adds a null to the id list, so a remark without a label can match
            // alongside the chosen ids. Otherwise only the listed ids are passed.
            IEnumerable<int?> labelIdParameter = !beCondition.LabelSetting.IncludeNoLabel ? beCondition.LabelSetting.IdList.Cast<int?>() : new List<int?>(beCondition.LabelSetting.IdList.Select(id => (int?)id)) { null };
            whereQuery.AppendCollection("JR.LabelId", labelIdParameter, true);

            // ラベル名
            if (!String.IsNullOrEmpty(beCondition.LabelSetting.Text))
            {
                // The label text adds a LIKE search on JR.LabelString with a width of 30, on top
                // of the id list condition.
                var labelLength = 30;
                whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text, labelLength);
            }
        }

        #endregion

        #region 合計部 WHERE句

        /// <summary>
        /// クエリのWHERE句(合計部)を返します
        /// </summary>
        protected virtual void AppendWherePhrase_TotalData(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            // IsTotalData gates the aggregate subquery. It is added as another IN over header ids
            // and merged by parameter name like the per-line one.
            if (!beCondition.IsTotalData)
            {
                return;
            }
            whereQuery.AppendQuery(" AND JH.Id IN (");
            var subQuery = CreateSubQueryWhereQueryBuilder_TotalData(type, beCondition, beComp);
            whereQuery.AppendQuery(subQuery.ToString());
            whereQuery.AppendQuery(")");

            var parameters = new HashSet<string>(whereQuery.Parameters.Select(parameter => parameter.ParameterName));
            whereQuery.Parameters.AddRange(subQuery.Parameters.Where(target => !parameters.Contains(target.ParameterName)));
        }

        /// <summary>
        /// 指定された条件で合計部サブクエリを返します
        /// </summary>
        protected virtual WhereQueryBuilder CreateSubQueryWhereQueryBuilder_TotalData(CheckListType type, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            var subQuery = new WhereQueryBuilder();
            bool isJournal = type != CheckListType.JournalCheckList;
            // Lines are grouped per header with no WHERE, so every condition lands in HAVING as
            // sums over all lines of that header.
            subQuery.AppendQuery("SELECT SubJD.HeaderId FROM " + GetJournalDataTable(isJournal) + " AS SubJD GROUP BY SubJD.HeaderId HAVING ");

            // The three parts run in this order. Each later part checks Parameters.Any to decide
            // whether it needs a leading AND.
            AppendHavingPhrase_TotalMoney(subQuery, beCondition, "@DrMode", "@CrMode");
            AppendHavingPhrase_OnlyDrKmk(subQuery, beCondition, "@DrMode");
            AppendHavingPhrase_OnlyCrKmk(subQuery, beCondition, "@CrMode");
            // @DrMode and @CrMode are bound after the three HAVING parts run. Binding them first
            // would make the first part open with AND directly after HAVING.
            subQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrMode", DrCrMode.Dr));
            subQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrMode", DrCrMode.Cr));

            return subQuery;
        }

        /// <summary>
        /// クエリのHAVING句(合計部)を返します
        /// 合計金額に対するHAVING句
        /// </summary>
        protected virtual void AppendHavingPhrase_TotalMoney(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, string drModeParam, string crModeParam)
        {
            // Applies only to a Total money target; per-line targets go through
            // AppendWherePhrase_Money.
            if (beCondition.MoneyCalcTarget != MoneyCalcTarget.Total)
            {
                return;
            }

            // Binding these two parameters also makes the following OnlyDr and OnlyCr parts start
            // with AND.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyFrom", beCondition.MoneyFrom));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyTo", beCondition.MoneyTo));

            whereQuery.AppendQuery("(");
            // Both tests four sums: Money, and Money plus TaxMoney, on each side. The header
            // passes if any one sum is in range.
            if (beCondition.MoneyCalcType == MoneyCalcType.Both)
            {
                // Worked case under Both: debit lines with Money 1000 and 500 and a range of 1400
                // to 1600 give a debit sum of 1500, so the header passes on this first branch even
                // if the credit sums are outside.
                whereQuery.AppendQueryFormat("(SUM(CASE WHEN SubJD.DrCrMode = {0} THEN SubJD.Money ELSE 0 END) BETWEEN {1} AND {2})", drModeParam, "@MoneyFrom", "@MoneyTo");
                whereQuery.AppendQuery(" OR ");
                whereQuery.AppendQueryFormat("(SUM(CASE WHEN SubJD.DrCrMode = {0} THEN SubJD.Money + SubJD.TaxMoney ELSE 0 END) BETWEEN {1} AND {2})", drModeParam, "@MoneyFrom", "@MoneyTo");
                whereQuery.AppendQuery(" OR ");
                whereQuery.AppendQueryFormat("(SUM(CASE WHEN SubJD.DrCrMode = {0} THEN SubJD.Money ELSE 0 END) BETWEEN {1} AND {2})", crModeParam, "@MoneyFrom", "@MoneyTo");
                whereQuery.AppendQuery(" OR ");
                whereQuery.AppendQueryFormat("(SUM(CASE WHEN SubJD.DrCrMode = {0} THEN SubJD.Money + SubJD.TaxMoney ELSE 0 END) BETWEEN {1} AND {2})", crModeParam, "@MoneyFrom", "@MoneyTo");
            }
            else if (beCondition.MoneyCalcType == MoneyCalcType.TaxIncluded)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@InsideMode", TaxCalcMode.Inside));
                // A line on the other side adds 0. On the tested side, Inside-mode lines add Money
                // plus TaxMoney and other lines add Money alone; either the debit total or the
                // credit total must lie in range.
                whereQuery.AppendQueryFormat("(SUM(CASE WHEN SubJD.DrCrMode <> {0} THEN 0 WHEN SubJD.TaxCalcMode = {1} THEN SubJD.Money + SubJD.TaxMoney ELSE SubJD.Money END) BETWEEN {2} AND {3})", drModeParam, "@InsideMode", "@MoneyFrom", "@MoneyTo");
                whereQuery.AppendQuery(" OR ");
                whereQuery.AppendQueryFormat("(SUM(CASE WHEN SubJD.DrCrMode <> {0} THEN 0 WHEN SubJD.TaxCalcMode = {1} THEN SubJD.Money + SubJD.TaxMoney ELSE SubJD.Money END) BETWEEN {2} AND {3})", crModeParam, "@InsideMode", "@MoneyFrom", "@MoneyTo");
            }
            else
            {
                // Auto and TaxExcluded differ only in the summed expression, which is substituted
                // into one shared template for both sides. Both and TaxIncluded are handled above,
                // so any other value throws.
                String field;
                switch (beCondition.MoneyCalcType)
                {
                    case MoneyCalcType.Auto:
                        field = "SubJD.Money";
                        break;
                    case MoneyCalcType.TaxExcluded:
                        field = "SubJD.Money + SubJD.TaxMoney";
                        break;
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException("MoneyCalcType");
                }
                whereQuery.AppendQueryFormat("(SUM(CASE WHEN SubJD.DrCrMode = {0} THEN {1} ELSE 0 END) BETWEEN {2} AND {3})", drModeParam, field, "@MoneyFrom", "@MoneyTo");
                whereQuery.AppendQuery(" OR ");
                whereQuery.AppendQueryFormat("(SUM(CASE WHEN SubJD.DrCrMode = {0} THEN {1} ELSE 0 END) BETWEEN {2} AND {3})", crModeParam, field, "@MoneyFrom", "@MoneyTo");
            }
            // The outer parentheses keep the OR branches together, so an AND added by a later part
            // applies to the whole money test.
            whereQuery.AppendQuery(")");
        }

        /// <summary>
        /// クエリのHAVING句(合計部)を返します
        /// 借方科目にしか存在しないものに対するHAVING句
        /// </summary>
        protected virtual void AppendHavingPhrase_OnlyDrKmk(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, string drModeParam)
        {
            // Include with a non-empty debit list requires every debit line that has a KmkId to
            // use one of the listed accounts.
            if (beCondition.DrKmkAggregationType != AggregationType.Include || beCondition.DrKmkIdList.Count == 0)
            {
                return;
            }

            if (whereQuery.Parameters.Any())
            {
                whereQuery.AppendQuery(" AND ");
            }

            #region サブクエリ
            whereQuery.AppendQuery("(");
            // The left sum counts debit lines with a KmkId; the right sum counts those whose KmkId
            // is in the list and, when set, whose Hojo and Sho match. With debit lines on kmk 5
            // and 9, a list of [5] gives 2 against 1 and the header is dropped, while [5, 9] gives
            // 2 against 2 and it stays.
            whereQuery.AppendQueryFormat("SUM(CASE WHEN SubJD.DrCrMode = {0} AND SubJD.KmkId IS NOT NULL THEN 1 ELSE 0 END) = SUM(CASE WHEN SubJD.DrCrMode = {0}", drModeParam);

            // Uses the same @DrKmk_n names as the per-line filter. When both subqueries are merged
            // into whereQuery, the first binding of a name is kept; both come from the same
            // condition.
            var kmkParameters = beCondition.DrKmkIdList.Select(CreateKmkParameter).ToArray();
            whereQuery.AppendQueryFormat(" AND SubJD.KmkId IN ({0})", String.Join(", ", kmkParameters.Select(param => param.ParameterName)));
            whereQuery.Parameters.AddRange(kmkParameters);

            if (beCondition.DrHojoId != 0)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrHojo", beCondition.DrHojoId));
                whereQuery.AppendQueryFormat(" AND SubJD.HojoId = {0}", "@DrHojo");
            }
            if (beCondition.DrShoId != 0)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrSho", beCondition.DrShoId));
                whereQuery.AppendQueryFormat(" AND SubJD.ShoId = {0}", "@DrSho");
            }

            // Closes the CASE opened in the format string above. The Hojo and Sho tests sit inside
            // it, so they narrow only the right-hand count.
            whereQuery.AppendQuery(" THEN 1 ELSE 0 END)");
            whereQuery.AppendQuery(")");

            #endregion

            #region Local Function

            IDbDataParameter CreateKmkParameter(int kmkId, int index)
            {
                return DatabaseFactory.CreateParameter("@DrKmk_" + index, kmkId);
            }

            #endregion
        }

        /// <summary>
        /// クエリのHAVING句(合計部)を返します
        /// 貸方科目にしか存在しないものに対するHAVING句
        /// </summary>
        protected virtual void AppendHavingPhrase_OnlyCrKmk(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, string crModeParam)
        {
            // Mirrors the debit check for credit lines, with the crModeParam and @CrKmk_n names.
            if (beCondition.CrKmkAggregationType != AggregationType.Include || beCondition.CrKmkIdList.Count == 0)
            {
                return;
            }

            if (whereQuery.Parameters.Any())
            {
                whereQuery.AppendQuery(" AND ");
            }

            #region サブクエリ
            whereQuery.AppendQuery("(");
            // The equality holds only when every credit line with a KmkId matches the list and the
            // optional Hojo and Sho ids.
            whereQuery.AppendQueryFormat("SUM(CASE WHEN SubJD.DrCrMode = {0} AND SubJD.KmkId IS NOT NULL THEN 1 ELSE 0 END) = SUM(CASE WHEN SubJD.DrCrMode = {0}", crModeParam);

            var kmkParameters = beCondition.CrKmkIdList.Select(CreateKmkParameter).ToArray();
            whereQuery.AppendQueryFormat(" AND SubJD.KmkId IN ({0})", String.Join(", ", kmkParameters.Select(param => param.ParameterName)));
            whereQuery.Parameters.AddRange(kmkParameters);

            if (beCondition.CrHojoId != 0)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrHojo", beCondition.CrHojoId));
                whereQuery.AppendQueryFormat(" AND SubJD.HojoId = {0}", "@CrHojo");
            }
            if (beCondition.CrShoId != 0)
            {
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrSho", beCondition.CrShoId));
                whereQuery.AppendQueryFormat(" AND SubJD.ShoId = {0}", "@CrSho");
            }

            whereQuery.AppendQuery(" THEN 1 ELSE 0 END)");
            whereQuery.AppendQuery(")");
            #endregion

            #region Local Function

            IDbDataParameter CreateKmkParameter(int kmkId, int index)
            {
                return DatabaseFactory.CreateParameter("@CrKmk_" + index, kmkId);
            }

            #endregion
        }

        #endregion

        #region 仕訳 WHERE句

        /// <summary>
        /// クエリのWHERE句(明細部)を返します
        /// </summary>
        protected virtual void AppendWherePhrase_TaxCheckList(CheckListType type, WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            // The tax subquery is added only for the Approved type; every other type returns
            // unchanged.
            if (type != CheckListType.Approved)
            {
                return;
            }
            whereQuery.AppendQuery(" AND JH.Id IN (");
            var subQuery = CreateSubQueryWhereQueryBuilder_TaxCheckList(beCondition, beComp);
            whereQuery.AppendQuery(subQuery.ToString());
            whereQuery.AppendQuery(")");

            // Merged by name, like the other subqueries, so a name already bound by an earlier
            // part keeps its first binding.
            var parameters = new HashSet<string>(whereQuery.Parameters.Select(parameter => parameter.ParameterName));
            whereQuery.Parameters.AddRange(subQuery.Parameters.Where(target => !parameters.Contains(target.ParameterName)));
        }

        /// <summary>
        /// 指定された条件で明細部サブクエリを返します
        /// </summary>
        protected virtual WhereQueryBuilder CreateSubQueryWhereQueryBuilder_TaxCheckList(BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            var subQuery = new WhereQueryBuilder();
            // Always reads JournalData, since only the Approved type reaches this builder and
            // Approved uses the Journal family.
            subQuery.AppendQuery("SELECT DISTINCT SubJD.HeaderId FROM JournalData AS SubJD");

            // CheckJournalType selects one of the two parts: All adds the tax-change test and
            // InputTaxKmk the account test. With any other value, neither part adds text and the
            // subquery returns every header id in JournalData.
            AppendWherePhrase_ChangeTaxOrgMoney(subQuery, beCondition);
            AppendWherePhrase_InputTaxKmk(subQuery, beCondition, beComp);


            return subQuery;
        }

        /// <summary>
        /// クエリのWHERE句(明細部)を返します
        /// 税額が変更された明細に対するWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_ChangeTaxOrgMoney(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition)
        {
            if (beCondition.CheckJournalType != CheckJournalType.All)
            {
                return;
            }

            // JournalShikin is added as a comma join. Its line match with SubJD is written at the
            // end of the method, after the WHERE opened below.
            whereQuery.AppendQuery(", JournalShikin AS SubJS");
            if (beCondition.BalanceAmountEffective)
            {
                String relationalOperator;
                // Over gives >= and Under gives <. With a value of 10, Over keeps differences of
                // 10 and more, and Under keeps differences below 10.
                switch (beCondition.BalanceAmountRangeType)
                {
                    //以上(>=)
                    case RangeType.Over:
                        relationalOperator = " >=";
                        break;
                    //未満(<)
                    case RangeType.Under:
                        relationalOperator = " <";
                        break;
                    default:
                        // Only Over and Under are accepted; any other range type raises the
                        // invalid-enum exception.
                        throw AccExceptionFactory.CreateInvalidEnumException("BalanceAmountEffective");
                }
                // ABS measures the size of the change in either direction: TaxOrgMoney 100 with
                // TaxMoney 90 gives 10, and so do 90 and 100.
                whereQuery.AppendQueryFormat(" WHERE (TaxOrgMoney != TaxMoney) AND (ABS (TaxOrgMoney - TaxMoney) {0} @BalanceAmountValue)", relationalOperator);
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BalanceAmountValue", DbType.Decimal, beCondition.BalanceAmountValue));
            }
            else
            {
                whereQuery.AppendQuery(" WHERE TaxOrgMoney != TaxMoney");
            }
            // Pairs each line with its JournalShikin row by header, side and line number. It drops
            // lines whose KmkId equals any of the three JournalShikin kmk columns; a NULL in one
            // of those columns never excludes the line.
            whereQuery.AppendQuery(" AND SubJD.HeaderId = SubJS.HeaderId AND SubJD.DrCrMode = SubJS.DrCrMode AND SubJD.LineNumber = SubJS.LineNumber AND ((SubJS.ShikinKmkId IS NULL OR SubJD.KmkId <> SubJS.ShikinKmkId) AND (SubJS.CfDirectKmkId IS NULL OR SubJD.KmkId <> SubJS.CfDirectKmkId) AND (SubJS.CfIndirectKmkId IS NULL OR SubJD.KmkId <> SubJS.CfIndirectKmkId))");
        }

        /// <summary>
        /// クエリのWHERE句(明細部)を返します
        /// 仮払金科目についてのWHERE句
        /// </summary>
        protected virtual void AppendWherePhrase_InputTaxKmk(WhereQueryBuilder whereQuery, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            if (beCondition.CheckJournalType != CheckJournalType.InputTaxKmk)
            {
                return;
            }
            // Kmk is joined so the line's account can be tested by its KmkAttributeLinkNumber.
            whereQuery.AppendQuery(" INNER JOIN Kmk ON SubJD.KmkId = Kmk.Id");

            var queryFormat = "WHERE (Kmk.KmkAttributeLinkNumber = {0}) OR (Kmk.KmkAttributeLinkNumber = {1})";

            // The two accepted attribute numbers depend on the product type. Koeki62 and Syafuku23
            // share one pair, Koeki20 has its own, and any other product raises the invalid-enum
            // exception. The numbers are written into the SQL text rather than bound.
            switch (beComp.ProductType)
            {
                case NpcProductType.Koeki62:
                    whereQuery.AppendQueryFormat(queryFormat, 118800.ToString(), 133500.ToString());
                    break;
                case NpcProductType.Syafuku23:
                    whereQuery.AppendQueryFormat(queryFormat, 118800.ToString(), 133500.ToString());
                    break;
                case NpcProductType.Koeki20:
                    whereQuery.AppendQueryFormat(queryFormat, 119100.ToString(), 132500.ToString());
                    break;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("ProductType");
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 指定された条件で仕訳を取得します
        /// </summary>
        /// <returns>該当データが無い場合は、空リストを返します</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        //EnterpriseServicesを利用しているメソッドなので属性を付加
        public virtual List<BEJournalCheckListHeader> SelectCheckList(CheckListType type, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            // 大量の部門が選ばれてるとき、SQLレベルで部門を絞ると、クエリが分割発行されてしまうので、アプリケーションレベルで部門を絞る
            if (IsOverBu(beCondition))
            {
                // IsOverBu decides the path; only group conditions can exceed its threshold.
                return SelectCheckListCoreOverBu(type, beCondition, beComp);
            }
            return SelectCheckListCore(type, beCondition, beComp);
        }

        /// <summary>
        /// 大量の部門指定かどうか
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        private bool IsOverBu(BEJournalCheckListCondition beCondition)
        {
            // No id, no type or a single Bu never counts as large. Only a BuGroup or MgrGroup with
            // more than 2000 expanded ids does, so a list of exactly 2000 stays on the SQL path.
            if (beCondition.MgrBu.Id == 0 || beCondition.MgrBu.Type == MgrBuConditionType.None || beCondition.MgrBu.Type == MgrBuConditionType.Bu)
            {
                return false;
            }
            return (beCondition.MgrBu.Type == MgrBuConditionType.BuGroup && beCondition.MgrBu.BuGroup.ExpandIdList.Count > 2000) ||
                   (beCondition.MgrBu.Type == MgrBuConditionType.MgrGroup && beCondition.MgrBu.MgrGroup.ExpandIdList.Count > 2000);
        }

        private List<BEJournalCheckListHeader> SelectCheckListCore(CheckListType type, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            var journalCheckListHeaderList = new List<BEJournalCheckListHeader>(); //戻り値
            var db = new Database();

            var sb = new StringBuilder();
            // whereQuery writes into the same StringBuilder, so the SELECT, WHERE and ORDER BY
            // text must be appended in exactly this order.
            var whereQuery = new WhereQueryBuilder(sb);

            // Only Unapproved and Approved join the allocation table. The same flag tells
            // CreateFromReader whether to read those columns.
            var joinAllocate = type == CheckListType.Unapproved || type == CheckListType.Approved;
            // JournalCheckList is the one type read from the CashFlowAdjusted tables. The flag
            // goes to both the SELECT builder and the reader, so the column positions agree.
            var isJournal = type != CheckListType.JournalCheckList;
            sb.Append(CreateSelectPartQuery(isJournal, joinAllocate, false)); //SELECT部
            AppendWherePhrase(type, whereQuery, beCondition, beComp);                      //WHERE部
            sb.Append(CreateOrderPartQuery(beCondition.SortOrderType, beComp.JournalNumberMode)); //ORDER BY部

            // Parameters are passed as an array built from the builder's list. The reader is
            // disposed when the loop ends, and a query with no rows returns an empty list.
            using (var reader = db.ExecuteReader(sb.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    journalCheckListHeaderList.Add(CreateFromReader(reader, isJournal, joinAllocate));
                }
            }
            return journalCheckListHeaderList;
        }

        private List<BEJournalCheckListHeader> SelectCheckListCoreOverBu(CheckListType type, BEJournalCheckListCondition beCondition, BEComp beComp)
        {
            // The query runs on a clone. buSet is taken from the original condition before
            // ClearMasterId is called on the clone, so the in-memory filter still sees the full
            // group.
            var searchCondition = beCondition.Clone();
            var buSet = beCondition.MgrBu.Type == MgrBuConditionType.BuGroup
                ? new HashSet<int>(beCondition.MgrBu.BuGroup.ExpandIdList)
                : new HashSet<int>(beCondition.MgrBu.MgrGroup.ExpandIdList);
            searchCondition.ClearMasterId();

            var db = new Database();
            var sb = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sb);

            var joinAllocate = type == CheckListType.Approved || type == CheckListType.Unapproved;
            var isJournal = type != CheckListType.JournalCheckList;
            // selectMaster true adds the eight debit/credit master ids to every row, one row per
            // line number, for the in-memory match below.
            sb.Append(CreateSelectPartQuery(isJournal, joinAllocate, true)); //SELECT部
            AppendWherePhrase(type, whereQuery, searchCondition, beComp);                                       //WHERE部
            sb.Append(CreateOrderPartQuery(searchCondition.SortOrderType, beComp.JournalNumberMode));                    //ORDER BY部

            var journalCheckListWithBuIdList = new List<JournalCheckListWithMasterId>();
            var journalCheckListWithBuIdDict = new Dictionary<int, JournalCheckListWithMasterId>();
            using (var reader = db.ExecuteReader(sb.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Rows for the same header merge into one entry, whose master lists grow by
                    // one debit and one credit id set per row.
                    SetJournalCheckListWithBuIdListFromReader(reader, isJournal, joinAllocate, journalCheckListWithBuIdList, journalCheckListWithBuIdDict);
                }
            }
            var journalCheckListHeaderList = new List<BEJournalCheckListHeader>();
            journalCheckListWithBuIdList.ForEach(journalCheckListWithBuId =>
            {
                // IsTarget receives beCondition, not the cleared clone, so the kmk lists and calc
                // type come from what the caller passed.
                if (journalCheckListWithBuId.IsTarget(buSet, beCondition))
                {
                    journalCheckListHeaderList.Add(journalCheckListWithBuId.JournalCheckListHeader);
                }
            });
            return journalCheckListHeaderList;
        }

        /// <summary>
        /// Holds one header and the master ids of each of its debit/credit line pairs, collected
        /// across rows by SetJournalCheckListWithBuIdListFromReader. IsTarget then decides whether
        /// the header passes the Bu and kmk conditions.
        /// </summary>
        private class JournalCheckListWithMasterId
        {
            public BEJournalCheckListHeader JournalCheckListHeader { get; } = new BEJournalCheckListHeader();
            /// <summary>
            /// Debit and credit ids are kept in separate lists that grow together, one entry each
            /// per result row.
            /// </summary>
            private List<DataMasterId> m_DrMasterIds = new List<DataMasterId>();
            private List<DataMasterId> m_CrMasterIds = new List<DataMasterId>();

            public void AddDr(int kmkId, int hojoId, int shoId, int buId)
            {
                m_DrMasterIds.Add(new DataMasterId(kmkId, hojoId, shoId, buId));
            }

            public void AddCr(int kmkId, int hojoId, int shoId, int buId)
            {
                m_CrMasterIds.Add(new DataMasterId(kmkId, hojoId, shoId, buId));
            }

            /// <summary>
            /// Three cases. With no kmk condition, the header passes when any debit or credit line
            /// has a BuId in the set. With both lists set and a calc type other than And, either
            /// side may match. Otherwise both sides must match, and an empty side counts as
            /// matched. Example: a debit list of [5] with no credit list under And makes MatchCr
            /// true, so the result depends on a debit line with kmk 5 whose Bu is in the set.
            /// </summary>
            public bool IsTarget(HashSet<int> buIds, BEJournalCheckListCondition condition)
            {
                // 科目指定が無い場合
                if (!condition.UsedDetails || (!condition.DrKmkIdList.Any() && !condition.CrKmkIdList.Any()))
                {
                    //BuIdが違う。ダメ
                    return m_DrMasterIds.Any(masterId => masterId.MatchBu(buIds)) ||
                           m_CrMasterIds.Any(masterId => masterId.MatchBu(buIds));
                }
                // 借方・貸方の両方が指定され、OR条件で検索する場合
                if (condition.KmkCalcType != KmkCalcType.And && condition.DrKmkIdList.Any() && condition.CrKmkIdList.Any())
                {
                    return MatchDr(buIds, condition) || MatchCr(buIds, condition);
                }
                return MatchDr(buIds, condition) && MatchCr(buIds, condition);
            }

            /// <summary>
            /// Bu and kmk must hold on the same line entry. A debit line with a matching kmk but a
            /// Bu outside the set does not count, even if another debit line has a Bu inside it.
            /// </summary>
            private bool MatchDr(HashSet<int> buIds, BEJournalCheckListCondition condition)
            {
                //科目指定がない、もしくはBuIdが違う
                return !condition.DrKmkIdList.Any() || m_DrMasterIds.Any(target => target.MatchBu(buIds) && target.MatchKmk(condition.DrKmkIdList, condition.DrHojoId, condition.DrShoId));
            }

            private bool MatchCr(HashSet<int> buIds, BEJournalCheckListCondition condition)
            {
                //科目指定がない、もしくはBuIdが違う
                return !condition.CrKmkIdList.Any() || m_CrMasterIds.Any(target => target.MatchBu(buIds) && target.MatchKmk(condition.CrKmkIdList, condition.CrHojoId, condition.CrShoId));
            }

            /// <summary>
            /// One line side's Kmk, Hojo, Sho and Bu ids, set once in the constructor and compared
            /// against the condition without SQL.
            /// </summary>
            private class DataMasterId
            {
                private int KmkId { get; }
                private int HojoId { get; }
                private int ShoId { get; }
                private int BuId { get; }

                public DataMasterId(int kmkId, int hojoId, int shoId, int buId)
                {
                    KmkId = kmkId;
                    HojoId = hojoId;
                    ShoId = shoId;
                    BuId = buId;
                }
                public bool MatchBu(HashSet<int> buIds)
                {
                    // Bu membership is checked in the HashSet built once per call to
                    // SelectCheckListCoreOverBu.
                    return buIds.Contains(BuId);
                }
                public bool MatchKmk(IEnumerable<int> kmkIds, int hojoId, int shoId)
                {
                    // An empty kmk list and Hojo or Sho ids of 0 act as wildcards, the same way
                    // the SQL kmk filters skip those conditions.
                    return (kmkIds.Any() == false || kmkIds.Contains(KmkId))
                        && (hojoId == 0 || HojoId == hojoId)
                        && (shoId == 0 || ShoId == shoId);
                }
            }
        }

        /// <summary>
        /// 指定された条件で仕訳を取得します
        /// </summary>
        /// <returns>該当データが無い場合は、空リストを返します</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        //EnterpriseServicesを利用しているメソッドなので属性を付加
        public virtual List<BEJournalCheckListHeader> SelectHistoryList(int id)
        {
            var journalCheckListHeaderList = new List<BEJournalCheckListHeader>(); //戻り値
            var db = new Database();

            var sb = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sb);

            // Always the Journal family, with no allocation join and no master columns, matching
            // the CreateFromReader flags below.
            sb.Append(CreateSelectPartQuery(true, false, false)); //SELECT部
            // Returns every header that shares the OrgId of the given id and has an Id no greater
            // than it, so later headers with that OrgId are left out. One @Id parameter serves
            // both uses. An unknown id makes the inner SELECT yield NULL, no row passes the
            // equality, and the list is empty.
            whereQuery.AppendQuery(" WHERE (JH.OrgId = (SELECT OrgId FROM JournalHeader WHERE Id = @Id)) AND (JH.Id <= @Id)");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Highest Id first, so the given header itself comes first when it exists.
            sb.Append(" ORDER BY JH.Id DESC"); //ORDER BY部

            using (var reader = db.ExecuteReader(sb.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    journalCheckListHeaderList.Add(CreateFromReader(reader, true, false));
                }
            }
            return journalCheckListHeaderList;
        }

        /// <summary>
        /// 仕訳からマスタIDリストを取得する。任意のマスタIDを指定できるので汎用的に使える。
        /// （部門チェックリストで使用しているが、注意しましょう）
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<JournalCheckListMasterId> SelectMasterId(CheckListType type, BEJournalCheckListCondition beCondition,BEComp beComp)
        {
            // 明細条件を扱わない
            var condition = beCondition.Clone();
            condition.DisableEachData();
            var whereQuery = new WhereQueryBuilder();

            bool isJournal = type != CheckListType.JournalCheckList;
            // One row per line: header, Mgr, side and the four master ids, plus a column that is 1
            // when the line's Kmk attribute number lies between the two bound parameters and 0
            // otherwise.
            whereQuery.AppendQuery("SELECT JD.HeaderId, JD.MgrId, JD.DrCrMode, JD.KmkId, JD.HojoId, JD.ShoId, JD.BuId");
            whereQuery.AppendQueryFormat(", (CASE WHEN Kmk.KmkAttributeLinkNumber BETWEEN {0} AND {1} THEN 1 ELSE 0 END)", "@KmkAttributeNumber_From", "@KmkAttributeNumber_To");
            whereQuery.AppendQueryFormat(" FROM {0} AS JD", GetJournalDataTable(isJournal));

            // 科目の取得のみ指定する
            whereQuery.AppendQuery(" LEFT JOIN Kmk ON JD.KmkId = Kmk.Id");
            // The remark table is joined only with HasRemTable, giving the JR alias used by the
            // remark and label filters after the subquery.
            if (beCondition.HasRemTable)
            {
                whereQuery.AppendQueryFormat(" INNER JOIN {0} AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)", GetJournalRemTable(isJournal));
            }
            // Bound before AppendWherePhrase runs, so these names are already present when
            // subquery parameters are merged in.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_From", 100000));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_To", 199999));

            // Header filters run inside an IN over the header table of the same family, so the JH
            // alias resolves within this subquery. Its closing parenthesis is written right after
            // AppendWherePhrase.
            whereQuery.AppendQueryFormat(" WHERE JD.HeaderId IN (SELECT DISTINCT JH.Id FROM {0} AS JH", GetJournalHeaderTable(isJournal));

            AppendWherePhrase(type, whereQuery, condition, beComp);
            whereQuery.AppendQuery(")");

            // 明細部に仕訳番口ごとの条件を指す
            if (beCondition.HasRemTable)
            {
                // Remark and label conditions apply to the outer line rows through the JR join,
                // using beCondition rather than the clone.
                AppendWherePhrase_Rem(type, whereQuery, beCondition);
                AppendWherePhrase_Label(type, whereQuery, beCondition);
            }
            // A per-line money condition is applied to each JD row here, with the same four
            // calculation types as AppendWherePhrase_Money but on the JD alias.
            if (beCondition.UsedDetails && beCondition.MoneyCalcTarget == MoneyCalcTarget.Each)
            {
                whereQuery.AppendQuery(" AND ");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyFrom", beCondition.MoneyFrom));
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyTo", beCondition.MoneyTo));
                switch (beCondition.MoneyCalcType)
                {
                    case MoneyCalcType.TaxIncluded:
                        {
                            var insideModeParam = DatabaseFactory.CreateParameter("@InsideMode", TaxCalcMode.Inside);
                            // @InsideMode may already be bound by AppendWherePhrase, for example
                            // by the total HAVING part, so it is added only when no parameter of
                            // that name exists.
                            if (!whereQuery.Parameters.Any(parameter => parameter.ParameterName == insideModeParam.ParameterName))
                            {
                                whereQuery.Parameters.Add(insideModeParam);
                            }
                            whereQuery.AppendQueryFormat("((CASE JD.TaxCalcMode WHEN {0} THEN (JD.Money + JD.TaxMoney) ELSE JD.Money END) BETWEEN {1} AND {2})", insideModeParam.ParameterName, "@MoneyFrom", "@MoneyTo");
                        }
                        break;
                    case MoneyCalcType.Auto:
                        whereQuery.AppendQueryFormat("(JD.Money BETWEEN {0} AND {1})", "@MoneyFrom", "@MoneyTo");
                        break;
                    case MoneyCalcType.TaxExcluded:
                        whereQuery.AppendQueryFormat("((JD.Money + JD.TaxMoney) BETWEEN {0} AND {1})", "@MoneyFrom", "@MoneyTo");
                        break;
                    case MoneyCalcType.Both:
                        whereQuery.AppendQueryFormat("((JD.Money BETWEEN {0} AND {1}) OR ((JD.Money + JD.TaxMoney) BETWEEN {0} AND {1}))", "@MoneyFrom", "@MoneyTo");
                        break;
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException("MoneyCalcType");
                }
            }
            // Grouping on every selected column removes duplicate rows, such as one line joined to
            // several remark rows. KmkAttributeLinkNumber is listed because the flag column is
            // computed from it.
            whereQuery.AppendQuery(" GROUP BY JD.HeaderId, JD.MgrId, JD.DrCrMode, JD.KmkId, JD.HojoId, JD.ShoId, JD.BuId, Kmk.KmkAttributeLinkNumber");

            var db = new Database();
            var list = new List<JournalCheckListMasterId>();
            using (var reader = db.ExecuteReader(whereQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    var gridIndex = 0;

                    // Columns are read by position in SELECT order: HeaderId, MgrId, DrCrMode as a
                    // short, Kmk, Hojo, Sho and Bu, then the attribute column, which becomes true
                    // only when it equals 1.
                    list.Add(new JournalCheckListMasterId(TableGateway.FromDBInt(reader, gridIndex++), TableGateway.FromDBInt(reader, gridIndex++), (DrCrMode)(int)TableGateway.FromDBShort(reader, gridIndex++), TableGateway.FromDBInt(reader, gridIndex++), TableGateway.FromDBInt(reader, gridIndex++), TableGateway.FromDBInt(reader, gridIndex++), TableGateway.FromDBInt(reader, gridIndex++), TableGateway.FromDBInt(reader, gridIndex++) == 1 ? true : false));
                }
            }
            // One entry per distinct grouped row; a header with no matching lines contributes
            // nothing, and no matches give an empty list.
            return list;
        }

        #endregion
    }
}
