/*
 * Reads accounting journal headers and the rows that belong to them from the database and
 * assembles them into BEJournal objects. SelectHeader is the entry point for header queries. It
 * splits a large multiple-value Id filter into batches of 2000 and hands each batch to
 * SelectHeaderCore. SelectHeaderCore builds the SQL from the gateway's select phrase, the WHERE
 * clause from AppendWherePhraseHeader, an ORDER BY and optional update-lock hints, then maps each
 * row with CreateHeaderFromReader. The single-journal lookups and the tax-mode search read one
 * side first and then the other by header id, stopping with null or an empty list as soon as a
 * side is missing. MargeAllCore builds the data, remark, shikin and keiri statements for a set of
 * journals and passes the combined text to ReadCore. Where a method takes withUpdlock, it passes
 * it to every query it issues.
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
    /// 仕訳へのアクセスを提供する、ビジネスオブジェクトです。
    /// </summary>
    internal partial class DAJournal : ContextBoundObject
    {

        #region JournalDataList

        /// <summary>
        /// 無効が必要な消費税計算区分の仕訳データを返します。
        /// </summary>
        /// <returns></returns>
        [MethodException()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournal> SelectJournalWithUnusableTaxCalcMode(BEJournalHeaderCondition beCondition)
        {
            // Returns the journals that have at least one data line in TaxCalcMode.UnusableMode,
            // each with its header and every one of its data lines. Headers and lines are both
            // read without update locks. An empty list comes back when no header matches or when
            // the matching headers have no data lines.
            List<BEJournal> journalList = new List<BEJournal>();
            BEJournalDataCondition beCondition2 = new BEJournalDataCondition();

            List<BEJournalHeader> bEJournalHeaderList = this.SelectHeader(beCondition, false);
            if (bEJournalHeaderList.Count == 0)
            {
                return journalList;
            }
            // The header count is at least 1 here, so one of the two branches always replaces
            // beCondition2. A single header is filtered by plain HeaderId equality. Two or more
            // use a multiple-value filter over all of their ids.
            if (bEJournalHeaderList.Count == 1)
            {
                beCondition2 = new BEJournalDataCondition()
                {
                    HeaderId = bEJournalHeaderList.FirstOrDefault().Id,
                };
            }
            else if (bEJournalHeaderList.Count > 1)
            {
                beCondition2 = new BEJournalDataCondition()
                {
                    HeaderIdCollection = bEJournalHeaderList.ConvertAll<int>(
                        delegate(BEJournalHeader header)
                        {
                            return (header.Id);
                        }),
                    HeaderIdOperator = WhereQueryOperator.MultipleValue,
                };
            }
            List<BEJournalData> journalDataList = this.SelectData(beCondition2, false);
            if (journalDataList.Count == 0)
            {
                return journalList;
            }
            // Groups data lines by HeaderId so each header finds its lines without rescanning the
            // list. A header with no lines gets an empty group, so Any returns false and that
            // header is skipped.
            var dataLookup = journalDataList.ToLookup( target => ( target.HeaderId ));

            // Iterates the headers rather than the lookup groups, so the result keeps the order in
            // which SelectHeader returned the headers.
            bEJournalHeaderList.ForEach(delegate(BEJournalHeader header)
            {
                IEnumerable<BEJournalData> datas = dataLookup[header.Id];
                if (datas.Any(data => data.TaxCalcMode == TaxCalcMode.UnusableMode))
                {
                    BEJournal bEJournal = new BEJournal() { Header = header };
                    // All lines of the header are attached, including lines whose TaxCalcMode is
                    // not UnusableMode.
                    bEJournal.DataList.AddRange(datas);
                    journalList.Add(bEJournal);
                }
            });

            return journalList;


        }

        /// <summary>
        /// 仕訳データと仕訳ヘッダを取得します。
        /// </summary>
        /// <param name="journalDataId">仕訳データID</param>
        /// <param name="withUpdlock">UPDLOCK指定の有無</param>
        /// <returns></returns>
        [MethodException()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournal SelectJournalDataAndHeader(int journalDataId, bool withUpdlock)
        {
            // Fetches one data line by its Id, then its header by the line's HeaderId. The data
            // row must be read first because it supplies the header id. Both queries receive
            // withUpdlock, so when it is set the line is locked before its header. Returns null if
            // either row is missing. The BEJournal holds only this single line, not the header's
            // other lines.
            BEJournalDataCondition beCondition = new BEJournalDataCondition() { Id = journalDataId };
            List<BEJournalData> journalDataList = this.SelectData(beCondition, withUpdlock);
            if (journalDataList.Count == 0)
            {
                return null;
            }

            // Only the first row returned is used.
            BEJournalData journalData = journalDataList[0];

            BEJournalHeaderCondition beCondition2 = new BEJournalHeaderCondition() { Id = journalData.HeaderId };

            List<BEJournalHeader> journalHearderList = this.SelectHeader(beCondition2, withUpdlock);
            if (journalHearderList.Count == 0)
            {
                return null;
            }

            return new BEJournal
            {
                Header = journalHearderList[0],
                DataList = { journalData }
            };
        }


        /// <summary>
        /// 仕訳備考と仕訳ヘッダを取得します。
        /// </summary>
        /// <param name="journalRemId">仕訳備考ID</param>
        /// <param name="withUpdlock">UPDLOCK指定の有無</param>
        /// <returns></returns>
        [MethodException()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournal SelectJournalRemAndHeader(int journalRemId, bool withUpdlock)
        {
            // Same two-step lookup as SelectJournalDataAndHeader, but starting from a remark row,
            // with withUpdlock passed to both queries. Returns null if the remark or its header is
            // missing. RemList holds only this one remark, and DataList is not filled here.
            BEJournalRemCondition beCondition = new BEJournalRemCondition() { Id = journalRemId };
            List<BEJournalRem> journalRemList = this.SelectRem(beCondition, withUpdlock);
            if (journalRemList.Count == 0)
            {
                return null;
            }

            BEJournalRem journalRem = journalRemList[0];

            BEJournalHeaderCondition beCondition2 = new BEJournalHeaderCondition() { Id = journalRem.HeaderId };

            List<BEJournalHeader> journalHearderList = this.SelectHeader(beCondition2, withUpdlock);
            if (journalHearderList.Count == 0)
            {
                return null;
            }

            return new BEJournal
            {
                Header = journalHearderList[0],
                RemList = { journalRem }
            };
        }
        #endregion

        #region JournalHeaderList

        #region Commono
        /// <summary>
        /// 仕訳ヘッダ情報抽出に対するWHERE句を追加します。
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        protected static void AppendWherePhraseHeader(WhereQueryBuilder whereQuery, BEJournalHeaderCondition beCondition)
        {
            // A null condition adds nothing, so the header query stays unfiltered.
            if (beCondition == null)
            {
                return;
            }

            // Each call passes one condition field's operator, the column name, the single value
            // and the value collection to the helper. Only the header fields listed here can
            // filter the query; ApprovalRank, DateClass and DeleteDateTime, for example, have no
            // entry.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.DateOperator, "Date", beCondition.Date, beCondition.DateCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.NumberOperator, "Number", beCondition.Number, beCondition.NumberCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.JournalClassOperator, "JournalClass", beCondition.JournalClass, beCondition.JournalClassCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.StateOperator, "State", beCondition.State, beCondition.StateCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputDateTimeOperator, "InputDateTime", beCondition.InputDateTime, beCondition.InputDateTimeCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputAreaUserIdOperator, "InputAreaUserId", beCondition.InputAreaUserId, beCondition.InputAreaUserIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputUserMgrIdOperator, "InputUserMgrId", beCondition.InputUserMgrId, beCondition.InputUserMgrIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputUserBuGroupIdOperator, "InputUserBuGroupId", beCondition.InputUserBuGroupId, beCondition.InputUserBuGroupIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputProgramClassOperator, "InputProgramClass", beCondition.InputProgramClass, beCondition.InputProgramClassCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.JournalAllocationIdOperator, "JournalAllocationId", beCondition.JournalAllocationId, beCondition.JournalAllocationIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputModeOperator, "InputMode", beCondition.InputMode, beCondition.InputModeCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.AuxiliaryInputModeOperator, "AuxiliaryInputMode", beCondition.AuxiliaryInputMode, beCondition.AuxiliaryInputModeCollection);
            // InputModuleName is the only string column in this list and goes through AppendString
            // with its own extra arguments.
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.InputModuleNameOperator, "InputModuleName", beCondition.InputModuleName, beCondition.InputModuleNameCollection, true, 64);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId1Operator, "ApprovalAreaUserId1", beCondition.ApprovalAreaUserId1, beCondition.ApprovalAreaUserId1Collection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId2Operator, "ApprovalAreaUserId2", beCondition.ApprovalAreaUserId2, beCondition.ApprovalAreaUserId2Collection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId3Operator, "ApprovalAreaUserId3", beCondition.ApprovalAreaUserId3, beCondition.ApprovalAreaUserId3Collection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId4Operator, "ApprovalAreaUserId4", beCondition.ApprovalAreaUserId4, beCondition.ApprovalAreaUserId4Collection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId5Operator, "ApprovalAreaUserId5", beCondition.ApprovalAreaUserId5, beCondition.ApprovalAreaUserId5Collection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, beCondition.UpdateTimeCollection);
        }

        /// <summary>
        /// IDataReaderから仕訳ヘッダを生成する (Index指定なし)
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected static BEJournalHeader CreateHeaderFromReader(System.Data.IDataReader reader)
        {
            // Reads a header starting at column 0 and discards the position that follows the last
            // header column.
            int lastIndex;
            return CreateHeaderFromReader(reader, 0, out lastIndex);
        }

        /// <summary>
        /// IDataReaderから仕訳ヘッダを生成する (Index指定あり)
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static BEJournalHeader CreateHeaderFromReader(System.Data.IDataReader reader, int index, out int lastIndex)
        {
            // Columns are read strictly by position, so the order of the assignments below must
            // match the column order of JournalHeaderGateway.SelectPhrase exactly. Adding,
            // removing or reordering a column in either place shifts every later field. The header
            // spans 43 columns, so with index 0 lastIndex comes back as 43.
            BEJournalHeader beJournalHeader = new BEJournalHeader();

            int currentIndex = index;

            // Each typed getter must match the column's database type. JournalClass, State,
            // InputProgramClass, InputMode, AuxiliaryInputMode and ApprovalRank are read as Int16
            // and cast to their enums. Date and AccProcessDate are read as Int32 and cast to
            // IntDate.
            beJournalHeader.Id = reader.GetInt32(currentIndex++);
            beJournalHeader.MgrId = reader.GetInt32(currentIndex++);
            beJournalHeader.Date = (IntDate)reader.GetInt32(currentIndex++);
            beJournalHeader.Number = reader.GetInt32(currentIndex++);
            beJournalHeader.JournalClass = (JournalClass)reader.GetInt16(currentIndex++);
            beJournalHeader.DateClass = reader.GetInt32(currentIndex++);
            beJournalHeader.State = (JournalState)reader.GetInt16(currentIndex++);
            beJournalHeader.LineTotalCount = reader.GetInt32(currentIndex++);
            beJournalHeader.AccProcessDate = (IntDate)reader.GetInt32(currentIndex++);
            // Columns read through TableGateway.FromDBDateTime, FromDBInt or FromDBString are
            // converted by those gateway helpers. All other columns are read directly with the
            // reader's typed getters.
            beJournalHeader.InputDateTime = TableGateway.FromDBDateTime(reader, currentIndex++);
            beJournalHeader.InputAreaUserId = reader.GetInt32(currentIndex++);
            beJournalHeader.InputUserMgrId = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.InputUserBuGroupId = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.DeleteDateTime = TableGateway.FromDBDateTime(reader, currentIndex++);
            beJournalHeader.DeleteAreaUserId = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.InputProgramClass = (InputProgramClass)reader.GetInt16(currentIndex++);
            beJournalHeader.JournalAllocationId = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.InputMode = (JournalInputMode)reader.GetInt16(currentIndex++);
            beJournalHeader.AuxiliaryInputMode = (AuxiliaryInputMode)reader.GetInt16(currentIndex++);
            beJournalHeader.InputModuleName = TableGateway.FromDBString(reader, currentIndex++);
            beJournalHeader.ApprovalRank = (ApprovalRank)reader.GetInt16(currentIndex++);
            beJournalHeader.ApprovalAreaUserId1 = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.ApprovalAreaUserId2 = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.ApprovalAreaUserId3 = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.ApprovalAreaUserId4 = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.ApprovalAreaUserId5 = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.ApprovalDateTime1 = TableGateway.FromDBDateTime(reader, currentIndex++);
            beJournalHeader.ApprovalDateTime2 = TableGateway.FromDBDateTime(reader, currentIndex++);
            beJournalHeader.ApprovalDateTime3 = TableGateway.FromDBDateTime(reader, currentIndex++);
            beJournalHeader.ApprovalDateTime4 = TableGateway.FromDBDateTime(reader, currentIndex++);
            beJournalHeader.ApprovalDateTime5 = TableGateway.FromDBDateTime(reader, currentIndex++);
            beJournalHeader.OldId = TableGateway.FromDBInt(reader, currentIndex++);
            beJournalHeader.OrgId = reader.GetInt32(currentIndex++);
            beJournalHeader.Reserve1 = reader.GetInt32(currentIndex++);
            beJournalHeader.Reserve2 = reader.GetInt32(currentIndex++);
            beJournalHeader.Reserve3 = reader.GetInt32(currentIndex++);
            beJournalHeader.ReserveMoney1 = reader.GetDecimal(currentIndex++);
            beJournalHeader.ReserveMoney2 = reader.GetDecimal(currentIndex++);
            beJournalHeader.ReserveMoney3 = reader.GetDecimal(currentIndex++);
            beJournalHeader.ReserveString1 = TableGateway.FromDBString(reader, currentIndex++);
            beJournalHeader.ReserveString2 = TableGateway.FromDBString(reader, currentIndex++);
            beJournalHeader.ReserveString3 = TableGateway.FromDBString(reader, currentIndex++);
            beJournalHeader.UpdateTime = TableGateway.FromDBDateTime(reader, currentIndex++);

            // Returns the position after the last header column, so a caller reading a wider row
            // can continue from there.
            lastIndex = currentIndex;

            return beJournalHeader;
        }
        #endregion

        #region Header

        /// <summary>
        /// 仕訳ヘッダデータを抽出します。
        /// </summary>
        private List<BEJournalHeader> SelectHeaderCore(BEJournalHeaderCondition beCondition, bool withUpdlock)
        {
            // Builds one SELECT in selectPhrase in this order: the gateway's select phrase, an
            // optional SQL Server lock hint, the WHERE text added through whereQuery, ORDER BY,
            // and an optional PostgreSQL lock hint. It then runs the statement and maps every row
            // to a header.
            AccLog.Lap("DAJournal SelectHeaderCore() 1");

            List<BEJournalHeader> journalHeaderList = new List<BEJournalHeader>();
            JournalHeaderGateway gateway = new JournalHeaderGateway();

            StringBuilder selectPhrase = new StringBuilder();
            // whereQuery is built over selectPhrase itself, and its Parameters are what
            // ExecuteReader receives together with the text.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectPhrase);


            selectPhrase.Append(gateway.SelectPhrase);
            // The SQL Server hint goes right after the select phrase and before WHERE, because SQL
            // Server table hints follow the table reference in the FROM clause.
            if (withUpdlock)
            {
                selectPhrase.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                // 条件をWHERE句に追加する
                AppendWherePhraseHeader(whereQuery, beCondition);
            }

            List<string> orderItems = new List<string>();
            // A null condition falls back to ordering by Id.
            BEJournalHeaderCondition.OrderByType orderBy = 
                beCondition != null ? beCondition.OrderBy : 
                BEJournalHeaderCondition.OrderByType.Id;

            // Date ordering adds Number and Id as tie-breakers. Any OrderBy value not handled here
            // leaves orderItems empty, so no ORDER BY is emitted and the database decides the row
            // order.
            switch (orderBy)
            {
                case BEJournalHeaderCondition.OrderByType.Id:
                    orderItems.AddRange(new string[] { "Id" });
                    break;
                case BEJournalHeaderCondition.OrderByType.Date:
                    orderItems.AddRange(new string[] { "Date", "Number", "Id" });
                    break;
            }
            // Ascending is the default. DESC is used only when a condition is given and its
            // OrderByDirection is false. The direction applies to every column: OrderBy Date with
            // OrderByDirection false yields " ORDER BY Date DESC, Number DESC, Id DESC".
            if (orderItems.Count > 0)
            {
                // 並び順指示を作る。昇順か否か。
                string ascdesc =
                    !(beCondition != null && beCondition.OrderByDirection == false)
                    ? " ASC" : " DESC";
                string orderPhrase =
                    " ORDER BY " + string.Join(", ",
                    orderItems.ConvertAll<string>((s) => { return (s + ascdesc); }).ToArray());
                selectPhrase.Append(orderPhrase);
            }

            AccLog.Lap("DAJournal SelectHeaderCore() 2");

            // The PostgreSQL hint goes at the very end, after ORDER BY, because PostgreSQL's FOR
            // UPDATE locking clause follows ORDER BY.
            if (withUpdlock)
            {
                selectPhrase.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }


            // The reader is disposed before the method returns, so all rows are copied into the
            // list first.
            using (IDataReader reader = gateway.ExecuteReader(selectPhrase, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    journalHeaderList.Add(CreateHeaderFromReader(reader));
                }
            }

            AccLog.Lap("DAJournal SelectHeaderCore() 3");

            return (journalHeaderList);
        }

        /// <summary>
        /// 仕訳ヘッダデータを抽出します。
        /// </summary>
        [MethodException()]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalHeader> SelectHeader(BEJournalHeaderCondition beCondition, bool withUpdlock)
        {
            // Only a multiple-value Id filter with a non-null IdCollection is split into batches.
            // Every other condition, including null, goes to SelectHeaderCore as a single query.
            AccLog.Lap("DAJournal SelectHeader() 1");
            // Idが指定されていた場合、SQLの遅延を防ぐために2000件ごとに絞りこみをする
            List<BEJournalHeader> journalHeaderList = new List<BEJournalHeader>();
            if( beCondition != null &&
                beCondition.IdOperator == WhereQueryOperator.MultipleValue &&
                beCondition.IdCollection != null )
            {
                // Idコレクションを検索
                BEJournalHeaderCondition tempCondition = beCondition.Clone();
                // A batch starts every 2000 ids. With 4500 ids the loop runs for i = 0, 2000 and
                // 4000, taking 2000, 2000 and 4500 - 4000 = 500 ids. An empty IdCollection skips
                // the loop and returns an empty list without any query. Each batch is sorted by
                // its own query, so the combined list is ordered within each batch, not across
                // batches.
                for (int i = 0; i < beCondition.IdCollection.Count; i = i + 2000)
                {
                    List<int> idCollection = null;

                    // The >= test also covers an exact fit: with 4000 ids, the pass at i = 2000
                    // takes the remaining 2000 and the loop ends.
                    if ((i + 2000) >= beCondition.IdCollection.Count)
                    {
                        idCollection = beCondition.IdCollection.GetRange(i, beCondition.IdCollection.Count - i);
                    }
                    else
                    {
                        idCollection = beCondition.IdCollection.GetRange(i, 2000);
                    }

                    AccLog.Lap("DAJournal SelectHeader() 2");

                    // tempCondition is cloned once and its IdCollection is refilled for each
                    // batch. All other filters from the original condition stay the same in every
                    // batch, and withUpdlock applies to every batch query.
                    tempCondition.IdCollection.Clear();
                    tempCondition.IdCollection.AddRange(idCollection);
                    journalHeaderList.AddRange(this.SelectHeaderCore(tempCondition, withUpdlock));
                }

                AccLog.Lap("DAJournal SelectHeader() 3");

                return journalHeaderList;
            }
            else
            {
                AccLog.Lap("DAJournal SelectHeader() 4");

                return this.SelectHeaderCore(beCondition, withUpdlock);
            }
        }


        #endregion

        #endregion

        #region JournalMerge

        /// <summary>
        /// 仕訳全てを読みます。
        /// </summary>
        /// <param name="beCondition"></param>
        /// <mgrKey>
        ///     <jp>
        ///         <list type="table">
        ///             <listheader>
        ///                 <term>管理キー</term>
        ///                 <description>説明</description>
        ///                 <description>Value</description>
        ///             </listheader>
        ///             <item>
        ///                 <term>PKMGR</term>
        ///                 <description>BUG-3828 仕訳作成／仕訳データコピーで、パフォーマンスの低下対策(SQL高速化)。</description>
        ///                 <description>22.09</description>
        ///             </item>
        ///         </list>
        ///     </jp>
        /// </mgrKey>
        protected virtual void MargeAllCore(List<BEJournal> beJournalList, bool withUpdlock, bool tyobo)
        {

            // Builds four statements that read the data lines, remarks, shikin rows and keiri rows
            // of the given journals, each filtered by the journals' header ids, and hands them to
            // ReadCore together with beJournalList. The tyobo flag switches the data and shikin
            // statements to the tyobo gateways and leaves keiri out of the text passed on. Each
            // statement is assembled in the same order as in SelectHeaderCore: select phrase, SQL
            // Server hint, WHERE, ORDER BY (data only), PostgreSQL hint.
            AccLog.Lap("DAJournal MargeAllCore() 1");
            // The Id of every journal passed in becomes the header-id filter shared by all four
            // statements.
            List<int> headerIdList = beJournalList.ConvertAll<int>(delegate(BEJournal target)
            {
                return target.Id;
            });
            AccLog.Lap("DAJournal MargeAllCore() 2");

            JournalDataGateway journalDataGateway = new JournalDataGateway();
            JournalDataTyoboGateway journalDataGatewayTyobo = new JournalDataTyoboGateway();
            StringBuilder selectPhraseData = new StringBuilder();
            WhereQueryBuilder whereQueryData = new WhereQueryBuilder(selectPhraseData);
            // beCondition carries only the header-id filter. Its OrderBy and OrderByDirection keep
            // whatever values BEJournalDataCondition starts with, and those values decide the data
            // ordering further down.
            BEJournalDataCondition beCondition = new BEJournalDataCondition();
            {
                beCondition.HeaderIdCollection = headerIdList;
                beCondition.HeaderIdOperator = WhereQueryOperator.MultipleValue;
            }
            // 調整帳
            if (tyobo)
            {
                // The gateway chosen for the select phrase here is the same one passed to ReadCore
                // later, so the two branches must stay paired.
                selectPhraseData.Append(journalDataGatewayTyobo.SelectPhrase);
            }
            else
            {
                selectPhraseData.Append(journalDataGateway.SelectPhrase);
            }

            AccLog.Lap("DAJournal MargeAllCore() 3");

            JournalRemGateway journalRemGateway = new JournalRemGateway();
            StringBuilder selectPhraseRem = new StringBuilder();
            WhereQueryBuilder whereQueryRem = new WhereQueryBuilder(selectPhraseRem);
            BEJournalRemCondition rem = new BEJournalRemCondition();
            {
                rem.HeaderIdCollection = headerIdList;
                rem.HeaderIdOperator = WhereQueryOperator.MultipleValue;
            }

            selectPhraseRem.Append(journalRemGateway.SelectPhrase);

            JournalShikinGateway journalShikinGateway = new JournalShikinGateway();
            JournalShikinTyoboGateway journalShikinTyoboGateway = new JournalShikinTyoboGateway();
            StringBuilder selectPhraseShikin = new StringBuilder();
            WhereQueryBuilder whereQueryShikin = new WhereQueryBuilder(selectPhraseShikin);
            BEJournalShikinCondition shikin = new BEJournalShikinCondition();
            {
                shikin.HeaderIdCollection = headerIdList;
                shikin.HeaderIdOperator = WhereQueryOperator.MultipleValue;
            }
            // 調整帳
            if (tyobo)
            {
                selectPhraseShikin.Append(journalShikinTyoboGateway.SelectPhrase);
            }
            else
            {
                selectPhraseShikin.Append(journalShikinGateway.SelectPhrase);
            }

            // The keiri statement has no condition object; its HeaderId filter is added directly
            // with WhereQueryBuilderHelper further down.
            JournalKeiriGateway journalKeiriGateway = new JournalKeiriGateway();
            StringBuilder selectPhraseKeiri = new StringBuilder();
            WhereQueryBuilder whereQueryKeiri = new WhereQueryBuilder(selectPhraseKeiri);
            selectPhraseKeiri.Append(journalKeiriGateway.SelectPhrase);

            // Lock hints are added to all four statements, including keiri even when tyobo later
            // leaves it out.
            if (withUpdlock)
            {
                selectPhraseData.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
                selectPhraseRem.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
                selectPhraseShikin.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
                selectPhraseKeiri.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // ヘッダを抽出するための条件。
            AppendWherePhraseData(whereQueryData, beCondition);
            AppendWherePhraseRem(whereQueryRem, rem);
            AppendWherePhraseShikin(whereQueryShikin, shikin);
            // Keiri uses a multiple-value operator over the same headerIdList as the other three
            // statements.
            WhereQueryBuilderHelper.Append(whereQueryKeiri, WhereQueryOperator.MultipleValue, "HeaderId", 0, headerIdList);

            StringBuilder orderPhrase = new StringBuilder();
            // Only the data statement is ordered. The direction is appended once, after the last
            // column, so it applies to DrCrMode alone while HeaderId and LineNumber stay
            // ascending, as in " ORDER BY HeaderId, LineNumber, DrCrMode DESC".
            if (beCondition.OrderBy == BEJournalDataCondition.OrderByType.Journal)
            {
                orderPhrase.Append(" ORDER BY HeaderId, LineNumber, DrCrMode");
            }
            if (orderPhrase.Length > 0)
            {
                orderPhrase.Append(
                    beCondition.OrderByDirection ? " ASC" : " DESC");
            }
            selectPhraseData.Append(orderPhrase.ToString());

            AccLog.Lap("DAJournal MargeAllCore() 4");

            if (withUpdlock)
            {
                selectPhraseData.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
                selectPhraseRem.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
                selectPhraseShikin.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
                selectPhraseKeiri.AppendFormat(
                    " {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }


            // Each statement ends with a semicolon, and sqllog places them one per line as a
            // single multi-statement text.
            selectPhraseData.Append(";");
            selectPhraseRem.Append(";");
            selectPhraseShikin.Append(";");
            selectPhraseKeiri.Append(";");
            StringBuilder sqllog = new StringBuilder();
            sqllog.AppendLine(selectPhraseData.ToString());
            sqllog.AppendLine(selectPhraseRem.ToString());
            sqllog.AppendLine(selectPhraseShikin.ToString());
            // For tyobo the text holds the data, remark and shikin statements only; otherwise
            // keiri is appended as the fourth. In both cases ReadCore receives the data gateway
            // that matches tyobo, along with whereQueryData and sqllog.
            if (tyobo)
            {
                ReadCore(beJournalList, tyobo, journalDataGatewayTyobo, whereQueryData, sqllog);
            }
            else
            {
                sqllog.AppendLine(selectPhraseKeiri.ToString());
                ReadCore(beJournalList, tyobo, journalDataGateway, whereQueryData, sqllog);
            }

        }

        #endregion

    }
}
