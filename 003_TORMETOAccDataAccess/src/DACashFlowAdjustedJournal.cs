/*
 * Reads and writes cash-flow-adjusted journals, each stored as one header row with many data
 * (line) rows and many Rem rows that point back to it through HeaderId. Inserts write the header
 * first so its Id can be copied into the lines and Rem rows, which are then sent in bulk through
 * one prepared command per table with ids drawn as a consecutive block. Searches either return
 * journal Ids from a join of header and data rows with an optional Rem subquery, or load whole
 * journals: headers first, then all their lines and Rem rows in one two-statement batch. Any IN
 * list of ids is split into chunks of 2000 before it reaches the database. The remaining methods
 * update header, Rem and state values and run single-table aggregate queries for counts, maxima
 * and the ids in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DataAccess;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// Methods that carry MethodException and TransactionSupport are the public or protected entry
	/// points. The private Core helpers carry neither attribute and are called from those methods.
	/// </summary>
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	[ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
	internal class DACashFlowAdjustedJournal : ContextBoundObject
	{
		/// <summary>
		/// Info and ErrCode are declared const so they can serve as arguments to the
		/// ExceptionContext attribute above, which receives them together with the data access
		/// layer type.
		/// </summary>
		internal const string Info = "キャッシュ・フロー調整仕訳";
		internal const string ErrCode = "DACFA";

		#region Protected Method

		/// <summary>
		/// Writes the WHERE clause for the joined header-and-data query that SelectCore and
		/// SelectNeighbor build. The join test is always the first line, so the clause is a valid
		/// join even when no filter is given. Columns found in both tables (Date, MgrId, Number,
		/// State, UpdateTime) are prefixed with the header table name, and the others are left
		/// bare.
		/// </summary>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BECashFlowAdjustedSlipCondition beCondition)
		{
			// 検索条件の抽出
			whereQuery.AppendQuery("WHERE CashFlowAdjustedJournalHeader.Id = CashFlowAdjustedJournalData.HeaderId");
			// With a null condition only the join line is written and no parameters are added, so
			// SelectCore returns the Id of every journal that has at least one data row.
			if (beCondition == null) return;

			// 仕訳番号
			if (beCondition.HeaderId != 0 || beCondition.HeaderIdCollection.Count > 0)
				WhereQueryBuilderHelper.Append(whereQuery, beCondition.HeaderIdOperator,"HeaderId", beCondition.HeaderId, beCondition.HeaderIdCollection);
			// 日付
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.DateOperator, "CashFlowAdjustedJournalHeader.Date", beCondition.Date, beCondition.DateCollection);
			// 管理区分ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.MgrIdOperator, "CashFlowAdjustedJournalHeader.MgrId", beCondition.MgrId, beCondition.MgrIdCollection);
			// 入力者ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputAreaUserIdOperator, "InputAreaUserId", beCondition.InputAreaUserId, beCondition.InputAreaUserIdCollection);
			// 入力日時
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputDateTimeOperator, "InputDateTime", beCondition.InputDateTime, beCondition.InputDateTimeCollection);
			// 勘定科目ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection);
			// 補助科目ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.HojoIdOperator, "HojoId", beCondition.HojoId, beCondition.HojoIdCollection);
			// 集計コードID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.ShoIdOperator, "ShoId", beCondition.ShoId, beCondition.ShoIdCollection);
			// 部門ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.BuIdOperator, "BuId", beCondition.BuId, beCondition.BuIdCollection);
			// 連番
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.NumberOperator, "CashFlowAdjustedJournalHeader.Number", beCondition.Number, beCondition.NumberCollection);
			// 金額
			// 金額が計の時は、明細行２の金額でWhere句を作成
			if (beCondition.MoneyOperator == WhereQueryOperator.Between)
			{
				// The money filter is written only for Between, and it needs exactly two values:
				// MoneyCollection[0] is the lower bound and [1] the upper. A null list, or one
				// with one or three entries, throws before any money condition is appended. Every
				// other MoneyOperator adds nothing here.
				if (beCondition.MoneyCollection == null || beCondition.MoneyCollection.Count != 2)
					throw new TormetoDAException("WhereQueryOperator.Between は2つのパラメータのみ指定可能です。");

				// The null test on the data table's KmkId goes into the same WHERE as the Money
				// range below, so both apply to one data row of the journal, not to separate rows.
				whereQuery.AppendNull("CashFlowAdjustedJournalData.KmkId", false);
				// Example: MoneyCollection {1000, 5000} becomes a BERangeCondition from 1000 to
				// 5000 on the Money column.
				whereQuery.AppendRange("Money", new BERangeCondition<decimal>(beCondition.MoneyCollection[0], beCondition.MoneyCollection[1]));
			}
			// 状態
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.StateOperator, "CashFlowAdjustedJournalHeader.State", beCondition.State, beCondition.StateCollection);
			// 更新日時
			WhereQueryBuilderHelper.Append<DateTime>(whereQuery, beCondition.UpdateTimeOperator, "CashFlowAdjustedJournalHeader.UpdateTime", beCondition.UpdateTime, null);
			
			// 付箋
			if (IsWhereRem(beCondition))
			{
				// The Rem subquery gets its own StringBuilder and WhereQueryBuilder so that its
				// conditions land inside the parentheses opened below and not in the outer WHERE.
				// The finished text and its parameters are moved into whereQuery at the end of
				// this block.
				StringBuilder queryBuilder = new StringBuilder();
				WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);
				// A journal matches when at least one of its Rem rows meets every label, summary
				// and number condition. All of these conditions are tested against the same Rem
				// row.
				queryBuilder.Append("HeaderId IN (SELECT HeaderId FROM CashFlowAdjustedJournalRem");
				// IncludeNoLabel changes the query only with In or NotIn. Every other operator
				// takes the same call as the else branch, with the collection unchanged.
				if (beCondition.IncludeNoLabel)
				{
					if (beCondition.LabelIdOperator == WhereQueryOperator.In || beCondition.LabelIdOperator == WhereQueryOperator.NotIn)
					{
						// Cast<int?> widens the ints so that null can be added. Because a new list
						// is built, beCondition.LabelIdCollection itself stays untouched. Example:
						// {3, 5} becomes {3, 5, null}.
						List<int?> labelIdCollection = new List<int?>(beCondition.LabelIdCollection.Cast<int?>().ToArray());
						labelIdCollection.Add(null);
						WhereQueryBuilderHelper.Append(whereQueryBuilder, beCondition.LabelIdOperator, "LabelId", beCondition.LabelId, labelIdCollection);
					}
					else
					{
						WhereQueryBuilderHelper.Append(whereQueryBuilder, beCondition.LabelIdOperator, "LabelId", beCondition.LabelId, beCondition.LabelIdCollection);
					}
				}
				else
				{
					WhereQueryBuilderHelper.Append(whereQueryBuilder, beCondition.LabelIdOperator, "LabelId", beCondition.LabelId, beCondition.LabelIdCollection);
				}
				// The length arguments 30, 256, 6 and 23 are the same sizes BatchInsertRem
				// declares for LabelString, Summary, Number1 and Number2. Only Summary also takes
				// a collection; the other three take a single value.
				WhereQueryBuilderHelper.AppendString(whereQueryBuilder, beCondition.LabelStringOperator, "LabelString", beCondition.LabelString, null, 30);
				WhereQueryBuilderHelper.AppendString(whereQueryBuilder, beCondition.SummaryOperator, "Summary", beCondition.Summary, beCondition.SummaryCollection, 256);
				WhereQueryBuilderHelper.AppendString(whereQueryBuilder, beCondition.Number1Operator, "Number1", beCondition.Number1, null, 6);
				WhereQueryBuilderHelper.AppendString(whereQueryBuilder, beCondition.Number2Operator, "Number2", beCondition.Number2, null, 23);
				// Closes the parenthesis opened by "HeaderId IN (". It must come after every
				// Append on whereQueryBuilder, or the later conditions would fall outside the
				// subquery.
				queryBuilder.Append(")");

			    // Only whereQuery's parameters are passed to the database later. Without copying
			    // the inner builder's parameters, the placeholders in the subquery text would have
			    // no values.
			    whereQuery.AppendSubQuery(queryBuilder.ToString());
				whereQuery.Parameters.AddRange(whereQueryBuilder.Parameters);
			}
		}

		/// <summary>
		/// Decides whether the Rem subquery is needed. The result is true only when the condition
		/// is non-null and at least one of the five operators for LabelId, LabelString, Summary,
		/// Number1 and Number2 is not None. IncludeNoLabel on its own, with all five operators
		/// None, adds no subquery.
		/// </summary>
		private static bool IsWhereRem(BECashFlowAdjustedSlipCondition beCondition)
		{
			return !(beCondition == null ||
				(beCondition.LabelIdOperator == WhereQueryOperator.None &&
				 beCondition.LabelStringOperator == WhereQueryOperator.None &&
				 beCondition.SummaryOperator == WhereQueryOperator.None &&
				 beCondition.Number1Operator == WhereQueryOperator.None &&
				 beCondition.Number2Operator == WhereQueryOperator.None));
		}

		#endregion Protected Method

		#region Public Method

		#region Insert

		/// <summary>
		/// 仕訳全体を挿入するＤＡメソッド
		/// ヘッダがなくなったらデータ明細もなくなるので、データ明細はこの関数内で一括挿入する
		/// </summary>
		/// <param name="beInsert">入力情報：一仕訳全体</param>
		/// <returns>入力後一仕訳全体</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BECashFlowAdjustedJournal InsertWrapper(BECashFlowAdjustedJournal beInsert)
		{
			// 仕訳ヘッダ情報をすべて挿入するＤＡメソッドを呼ぶ
			BECashFlowAdjustedJournal insertedData = beInsert;
			// InsertHeader draws a new Id, stamps UpdateTime and can fill OrgId, all on the object
			// it is given. It must run before the two ForEach loops, because they copy Header.Id
			// into the lines and Rem rows. insertedData and beInsert are the same reference, so
			// the journal that is returned already holds the stored header.
			insertedData.Header = this.InsertHeader(beInsert.Header);
			// 仕訳明細情報をすべて挿入するＤＡメソッドを呼ぶ
			beInsert.DataList.ForEach(delegate(BECashFlowAdjustedJournalData target) { target.HeaderId = insertedData.Header.Id; });
			// BatchInsertData overwrites each line's Id with a newly issued one and sets its
			// UpdateTime. The objects in beInsert.DataList therefore come back with their stored
			// keys.
			this.BatchInsertData(beInsert.DataList);

			// 仕訳付箋情報をすべて挿入するＤＡメソッドを呼ぶ
			beInsert.RemList.ForEach(delegate(BECashFlowAdjustedJournalRem target) { target.HeaderId = insertedData.Header.Id; });
			// Rem rows are written last. Like the lines, they get their own Id and UpdateTime from
			// BatchInsertRem and carry the header Id set just above.
			this.BatchInsertRem(beInsert.RemList);

			// 入力した資金繰り調整仕訳情報全体を返す
			return beInsert;
		}

		/// <summary>
		/// 仕訳全体一括挿入する
		/// </summary>
		/// <remarks>
		/// 呼び元で、データ関連の主キー（採番）を設定する必要があります。
		/// </remarks>
		/// <param name="beInsertList"></param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BECashFlowAdjustedJournal> BatchInsert(List<BECashFlowAdjustedJournal> beInsertList)
		{
			// ヘッダ一時テーブル登録用
			List<BECashFlowAdjustedJournalHeader> beJournalHeaderList = new List<BECashFlowAdjustedJournalHeader>();
			// Unlike InsertWrapper, this path draws no header Id. BatchInsertHeader writes the Id
			// each header already has, so the caller must set it beforehand.
			beInsertList.ForEach(delegate(BECashFlowAdjustedJournal beCashFlowAdjustedJournal)
			{
				beJournalHeaderList.Add(beCashFlowAdjustedJournal.Header);
			});
			// SQL共同利用は期待できないため個別実行
			this.BatchInsertHeader(beJournalHeaderList);

			// 明細テーブル登録用
			List<BECashFlowAdjustedJournalData> beJournalDataList = new List<BECashFlowAdjustedJournalData>();
			// Lines and Rem rows from all journals are gathered into one list per table, so each
			// table is written through a single prepared command rather than once per journal.
			List<BECashFlowAdjustedJournalRem> beJournalRemList = new List<BECashFlowAdjustedJournalRem>();
			beInsertList.ForEach(delegate(BECashFlowAdjustedJournal beJournal)
			{
				// HeaderId is copied from the header Id the caller chose, which BatchInsertHeader
				// leaves unchanged. This is what ties each line to its own journal in the combined
				// list.
				beJournal.DataList.ForEach(delegate(BECashFlowAdjustedJournalData target) { target.HeaderId = beJournal.Header.Id; });
				beJournal.RemList.ForEach(delegate(BECashFlowAdjustedJournalRem target) { target.HeaderId = beJournal.Header.Id; });
				beJournalDataList.AddRange(beJournal.DataList);
				beJournalRemList.AddRange(beJournal.RemList);
			});
			// SQL共同利用は期待できないため個別実行
			this.BatchInsertData(beJournalDataList);
			// Rem rows are inserted after the lines. Both calls assign fresh Ids to the gathered
			// entities, and these are the same objects held in each journal's lists.
			this.BatchInsertRem(beJournalRemList);

			// The list returned is the input list. Its headers keep their Ids, and their lines and
			// Rem rows now carry generated Ids and UpdateTime.
			return beInsertList;
		}

		/// <summary>
		/// 資金繰り調整仕訳データベースへヘッダを登録する
		/// </summary>
		/// <param name="beInsert">登録する資金繰り調整仕訳ヘッダ情報</param>
		/// <returns>登録された仕訳ヘッダ情報（キー情報が入る）</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BECashFlowAdjustedJournalHeader InsertHeader(BECashFlowAdjustedJournalHeader beInsert)
		{
			// ヘッダGateway
			CashFlowAdjustedJournalHeaderGateway cashFlowAdjustedJournalHeaderGateway = new CashFlowAdjustedJournalHeaderGateway();

			// ＩＤ
			beInsert.Id = new DAIdGenerator().New(CashFlowAdjustedJournalHeaderGateway.TableName);
			// 更新日時
			beInsert.UpdateTime = DateTime.Now;
			// 元ＩＤに値が入っていなければ、このデータ種類のＩＤを代入する（ＩＤと同値）
			if (beInsert.OrgId == 0) beInsert.OrgId = beInsert.Id;

			//
			// テーブルにInsertする
			//
			cashFlowAdjustedJournalHeaderGateway.Insert(beInsert.Id, beInsert.MgrId, (int)beInsert.Date, beInsert.Number, (short)beInsert.State, beInsert.LineTotalCount, (int)beInsert.AccProcessDate, TableGateway.ToDBDateTime(beInsert.InputDateTime), beInsert.InputAreaUserId, TableGateway.ToDBDateTime(beInsert.DeleteDateTime), TableGateway.ToDBInt(beInsert.DeleteAreaUserId), (short)beInsert.ApprovalRank, TableGateway.ToDBInt(beInsert.ApprovalAreaUserId1), TableGateway.ToDBInt(beInsert.ApprovalAreaUserId2), TableGateway.ToDBInt(beInsert.ApprovalAreaUserId3), TableGateway.ToDBInt(beInsert.ApprovalAreaUserId4), TableGateway.ToDBInt(beInsert.ApprovalAreaUserId5), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime1), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime2), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime3), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime4), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime5), TableGateway.ToDBInt(beInsert.OldId), beInsert.OrgId, beInsert.Reserve1, beInsert.Reserve2, beInsert.Reserve3, beInsert.ReserveMoney1, beInsert.ReserveMoney2, beInsert.ReserveMoney3, TableGateway.ToDBString(beInsert.ReserveString1), TableGateway.ToDBString(beInsert.ReserveString2), TableGateway.ToDBString(beInsert.ReserveString3), TableGateway.ToDBDateTime(beInsert.UpdateTime));

			// The object returned is beInsert itself, now holding the generated Id, the current
			// UpdateTime and an OrgId. Example: a new Id of 120 with OrgId 0 leaves OrgId 120,
			// while an OrgId of 77 is kept as is. The gateway's Insert takes its arguments in the
			// same order as the column list in BatchInsertHeader.
			return beInsert;
		 }
		 
		/// <summary>
		/// 資金繰り調整仕訳データベースへ登録情報を一括登録するメソッド
		/// </summary>
		/// <param name="beInsertList">登録情報</param>
		/// <returns>登録情報（ＩＤ等キー情報が入る）</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BECashFlowAdjustedJournalHeader> BatchInsertHeader(List<BECashFlowAdjustedJournalHeader> beInsertList)
		{
			// One timestamp is taken before the loop, so every header written by this call gets
			// the same UpdateTime.
			DateTime dateTime = DateTime.Now;
			// Databaseを生成し、プリペアドコマンドを設定
			Database database = new Database();
			{
				CashFlowAdjustedJournalHeaderGateway cashFlowAdjustedJournalHeaderGateway = new CashFlowAdjustedJournalHeaderGateway();
				// The order of these 34 Append calls sets the parameter order that
				// ExecutePreparedCommand fills positionally in the loop below. It also matches the
				// ordinals that CreateHeaderFromReader reads, so a column added here must be added
				// in the same place in both.
				InsertCommandBuilder insertQuery = new InsertCommandBuilder(CashFlowAdjustedJournalHeaderGateway.TableName);
				insertQuery.Append("Id", DbType.Int32);
				insertQuery.Append("MgrId", DbType.Int32);
				insertQuery.Append("Date", DbType.Int32);
				insertQuery.Append("Number", DbType.Int32);
				insertQuery.Append("State", DbType.Int16);
				insertQuery.Append("LineTotalCount", DbType.Int32);
				insertQuery.Append("AccProcessDate", DbType.Int32);
				insertQuery.Append("InputDateTime", DbType.DateTime);
				insertQuery.Append("InputAreaUserId", DbType.Int32);
				insertQuery.Append("DeleteDateTime", DbType.DateTime);
				insertQuery.Append("DeleteAreaUserId", DbType.Int32);
				insertQuery.Append("ApprovalRank", DbType.Int16);
				insertQuery.Append("ApprovalAreaUserId1", DbType.Int32);
				insertQuery.Append("ApprovalAreaUserId2", DbType.Int32);
				insertQuery.Append("ApprovalAreaUserId3", DbType.Int32);
				insertQuery.Append("ApprovalAreaUserId4", DbType.Int32);
				insertQuery.Append("ApprovalAreaUserId5", DbType.Int32);
				insertQuery.Append("ApprovalDateTime1", DbType.DateTime);
				insertQuery.Append("ApprovalDateTime2", DbType.DateTime);
				insertQuery.Append("ApprovalDateTime3", DbType.DateTime);
				insertQuery.Append("ApprovalDateTime4", DbType.DateTime);
				insertQuery.Append("ApprovalDateTime5", DbType.DateTime);
				insertQuery.Append("OldId", DbType.Int32);
				insertQuery.Append("OrgId", DbType.Int32);
				insertQuery.Append("Reserve1", DbType.Int32);
				insertQuery.Append("Reserve2", DbType.Int32);
				insertQuery.Append("Reserve3", DbType.Int32);
				insertQuery.Append("ReserveMoney1", DbType.Currency);
				insertQuery.Append("ReserveMoney2", DbType.Currency);
				insertQuery.Append("ReserveMoney3", DbType.Currency);
				// The three reserve strings are declared with sizes 64, 128 and 256, the only
				// length-limited columns in the header insert.
				insertQuery.Append("ReserveString1", DbType.String, 64);
				insertQuery.Append("ReserveString2", DbType.String, 128);
				insertQuery.Append("ReserveString3", DbType.String, 256);
				insertQuery.Append("UpdateTime", DbType.DateTime);
				// The statement is prepared once here. The loop then supplies only values, so the
				// SQL text is never rebuilt for each header.
				database.CreatePreparedCommand(insertQuery.ToString(), insertQuery.GetParameterArray());
			}

			// 最大IDを取得（後でまとめてIDを払い出すため）
			int maxId = 0;

			// ExecutePreparedCommandはコマンド生成済みのExecuteを連続で実行できる
			beInsertList.ForEach(delegate(BECashFlowAdjustedJournalHeader beInsert)
			{
				// Tracks the highest Id the caller supplied. Example: headers with Ids 101, 105
				// and 103 leave maxId at 105. An empty list leaves it at 0.
				maxId = Math.Max(maxId, beInsert.Id);
				// 更新日時
				beInsert.UpdateTime = dateTime;

				//
				// テーブルにInsertする
				//

				database.ExecutePreparedCommand(beInsert.Id, beInsert.MgrId, (int)beInsert.Date, beInsert.Number, (short)beInsert.State, beInsert.LineTotalCount, (int)beInsert.AccProcessDate, TableGateway.ToDBDateTime(beInsert.InputDateTime), beInsert.InputAreaUserId, TableGateway.ToDBDateTime(beInsert.DeleteDateTime), TableGateway.ToDBInt(beInsert.DeleteAreaUserId), (short)beInsert.ApprovalRank, TableGateway.ToDBInt(beInsert.ApprovalAreaUserId1), TableGateway.ToDBInt(beInsert.ApprovalAreaUserId2), TableGateway.ToDBInt(beInsert.ApprovalAreaUserId3), TableGateway.ToDBInt(beInsert.ApprovalAreaUserId4), TableGateway.ToDBInt(beInsert.ApprovalAreaUserId5), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime1), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime2), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime3), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime4), TableGateway.ToDBDateTime(beInsert.ApprovalDateTime5), TableGateway.ToDBInt(beInsert.OldId), beInsert.OrgId, beInsert.Reserve1, beInsert.Reserve2, beInsert.Reserve3, beInsert.ReserveMoney1, beInsert.ReserveMoney2, beInsert.ReserveMoney3, TableGateway.ToDBString(beInsert.ReserveString1), TableGateway.ToDBString(beInsert.ReserveString2), TableGateway.ToDBString(beInsert.ReserveString3), TableGateway.ToDBDateTime(beInsert.UpdateTime));
			});

			// バッファに溜めたプリペアドコマンドを実行する
			database.ExecuteBufferingPreparedCommand();
			// プリペアドコマンドをクリアする
			database.ClearPreparedCommand();

			// ID払い出し
			DAIdGenerator dAIdGenerator = new DAIdGenerator();
			// The generator's session state for the header table is reset first, and then
			// NewInCurrentSession receives maxId. Both calls depend on the Ids above already being
			// written.
			dAIdGenerator.ResetInCurrentSession(CashFlowAdjustedJournalHeaderGateway.TableName);
			dAIdGenerator.NewInCurrentSession(CashFlowAdjustedJournalHeaderGateway.TableName, maxId);

			// Returns the same list. Each header's Id is unchanged and UpdateTime is set to the
			// shared timestamp.
			return beInsertList;
		}

		/// <summary>
		/// 明細を一括登録する
		/// </summary>
		/// <remarks>
		/// 呼び元で、データ関連の主キー（採番）を設定する必要があります。
		/// </remarks>
		/// <param name="beInsertList"></param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BECashFlowAdjustedJournalData> BatchInsertData(List<BECashFlowAdjustedJournalData> beInsertList)
		{
			// Gatewayの取得
			CashFlowAdjustedJournalDataGateway cashFlowAdjustedJournalDataGateway = new CashFlowAdjustedJournalDataGateway();

			// ID払い出し
			int id = new DAIdGenerator().New(CashFlowAdjustedJournalDataGateway.TableName, beInsertList.Count);
			// All lines written in one call share this UpdateTime.
			DateTime dateTime = DateTime.Now;

			// Databaseを生成し、プリペアドコマンドを設定
			Database database = new Database();
			{
				// These 22 columns give the positional order of the ExecutePreparedCommand
				// arguments below and of the ordinals in CreateDataFromReader.
				InsertCommandBuilder insertQuery = new InsertCommandBuilder(CashFlowAdjustedJournalDataGateway.TableName);
				insertQuery.Append("Id", DbType.Int32);
				insertQuery.Append("HeaderId", DbType.Int32);
				insertQuery.Append("MgrId", DbType.Int32);
				insertQuery.Append("Number", DbType.Int32);
				insertQuery.Append("DrCrMode", DbType.Int16);
				insertQuery.Append("Date", DbType.Int32);
				insertQuery.Append("State", DbType.Int16);
				insertQuery.Append("LineNumber", DbType.Int32);
				insertQuery.Append("KmkId", DbType.Int32);
				insertQuery.Append("HojoId", DbType.Int32);
				insertQuery.Append("ShoId", DbType.Int32);
				insertQuery.Append("BuId", DbType.Int32);
				insertQuery.Append("Money", DbType.Currency);
				insertQuery.Append("MatchLineNumber", DbType.Int32);
				insertQuery.Append("MatchKmkId", DbType.Int32);
				insertQuery.Append("MatchHojoId", DbType.Int32);
				insertQuery.Append("MatchShoId", DbType.Int32);
				insertQuery.Append("MatchBuId", DbType.Int32);
				insertQuery.Append("Reserve1", DbType.Int32);
				insertQuery.Append("Reserve2", DbType.Int32);
				insertQuery.Append("Reserve3", DbType.Int32);
				insertQuery.Append("UpdateTime", DbType.DateTime);
				database.CreatePreparedCommand(insertQuery.ToString(), insertQuery.GetParameterArray());
			}

			// ExecutePreparedCommandはコマンド生成済みのExecuteを連続で実行できる
			beInsertList.ForEach(delegate(BECashFlowAdjustedJournalData beInsert)
			{
				// New(table, count) is used as the first value of a consecutive block. Example:
				// three lines and a returned 500 give Ids 500, 501 and 502 in list order.
				beInsert.Id = id++;
				beInsert.UpdateTime = dateTime;

				//
				// テーブルにInsertする
				//

				database.ExecutePreparedCommand(beInsert.Id, beInsert.HeaderId, beInsert.MgrId, beInsert.Number, (short)beInsert.DrCrMode, TableGateway.ToDBInt((int)beInsert.Date), (short)beInsert.State, beInsert.LineNumber, TableGateway.ToDBInt(beInsert.KmkId), TableGateway.ToDBInt(beInsert.HojoId), TableGateway.ToDBInt(beInsert.ShoId), TableGateway.ToDBInt(beInsert.BuId), beInsert.Money, beInsert.MatchLineNumber, TableGateway.ToDBInt(beInsert.MatchKmkId), TableGateway.ToDBInt(beInsert.MatchHojoId), TableGateway.ToDBInt(beInsert.MatchShoId), TableGateway.ToDBInt(beInsert.MatchBuId), beInsert.Reserve1, beInsert.Reserve2, beInsert.Reserve3, TableGateway.ToDBDateTime(beInsert.UpdateTime));
			});

			// Sends the rows buffered by the loop and then clears the prepared command. Until this
			// point nothing from this call has reached the table.
			database.ExecuteBufferingPreparedCommand();
			database.ClearPreparedCommand();

			// Returns the input list, with each line's Id and UpdateTime filled in.
			return beInsertList;
		}

		/// <summary>
		/// 付箋を一括挿入する
		/// </summary>
		/// <remarks>
		/// 呼び元で、データ関連の主キー（採番）を設定する必要があります。
		/// </remarks>
		/// <param name="beInsertList"></param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BECashFlowAdjustedJournalRem> BatchInsertRem(List<BECashFlowAdjustedJournalRem> beInsertList)
		{
			// Gatewayの取得
			CashFlowAdjustedJournalRemGateway cashFlowAdjustedJournalRemGateway = new CashFlowAdjustedJournalRemGateway();
			// Databaseを生成し、プリペアドコマンドを設定
			Database database = new Database();
			// One block of Ids as large as the list is drawn before the loop. Example: four Rem
			// rows and a returned 30 give 30 to 33.
			int id = new DAIdGenerator().New(cashFlowAdjustedJournalRemGateway.TableName, beInsertList.Count);
			DateTime dateTime = DateTime.Now;
			{
				// Nine columns, in the order the ExecutePreparedCommand arguments below and
				// CreateRemFromReader both follow.
				InsertCommandBuilder insertQuery = new InsertCommandBuilder(cashFlowAdjustedJournalRemGateway.TableName);
				insertQuery.Append("Id", DbType.Int32);
				insertQuery.Append("HeaderId", DbType.Int32);
				insertQuery.Append("LineNumber", DbType.Int32);
				// The string sizes here (6, 23, 30, 256) are the same lengths that
				// AppendWherePhrase gives for Number1, Number2, LabelString and Summary.
				insertQuery.Append("Number1", DbType.String, 6);
				insertQuery.Append("Number2", DbType.String, 23);
				insertQuery.Append("LabelId", DbType.Int32);
				insertQuery.Append("LabelString", DbType.String, 30);
				insertQuery.Append("Summary", DbType.String, 256);
				insertQuery.Append("UpdateTime", DbType.DateTime);
				database.CreatePreparedCommand(insertQuery.ToString(), insertQuery.GetParameterArray());
			}

			// ExecutePreparedCommandはコマンド生成済みのExecuteを連続で実行できる
			beInsertList.ForEach(delegate(BECashFlowAdjustedJournalRem beInsert)
			{
				// Ids are handed out in list order from the block drawn above, and every row gets
				// the same UpdateTime.
				beInsert.Id = id++;
				beInsert.UpdateTime = dateTime;

				//
				// テーブルにInsertする
				//

				database.ExecutePreparedCommand(beInsert.Id, beInsert.HeaderId, beInsert.LineNumber, TableGateway.ToDBString(beInsert.Number1), TableGateway.ToDBString(beInsert.Number2), TableGateway.ToDBInt(beInsert.LabelId), TableGateway.ToDBString(beInsert.LabelString), TableGateway.ToDBString(beInsert.Summary), TableGateway.ToDBDateTime(beInsert.UpdateTime));
			});

			// バッファに溜めたプリペアドコマンドを実行する
			database.ExecuteBufferingPreparedCommand();
			// ClearPreparedCommandでプリペアドコマンドをクリアする
			database.ClearPreparedCommand();

			// Returns the input list, with each Rem row's Id and UpdateTime set.
			return beInsertList;
		}

		#endregion Insert

		#region Update

		/// <summary>
		/// 仕訳情報を更新
		/// </summary>
		/// <param name="beUpdate">更新する情報</param>
		/// <param name="updatedCount">更新した件数</param>
		/// <returns>更新後データ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BECashFlowAdjustedJournal UpdateJournalState(BECashFlowAdjustedJournal beUpdate, out int updatedCount)
		{
			// ヘッダと明細の状態を更新
			this.UpdateHeader (beUpdate.Header, out updatedCount);
			// After the header row is rewritten, every data row under that header has its State
			// set to the header's State, so header and lines agree. updatedCount reports only the
			// header update, and the line count is not returned.
			this.UpdateDataState(new List<int>{beUpdate.Header.Id}, beUpdate.Header.State);
			
			// 更新後データを返す
			return beUpdate;
		}

		/// <summary>
		/// 仕訳情報を更新
		/// </summary>
		/// <param name="beUpdate">更新する情報</param>
		/// <param name="updatedCount">更新した件数</param>
		/// <returns>更新後データ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BECashFlowAdjustedJournal UpdateJournalRem(BECashFlowAdjustedJournal beUpdate, out int updatedCount)
		{
			// ヘッダを更新
			this.UpdateHeader(beUpdate.Header, out updatedCount);

			// 付箋を個別更新
			beUpdate.RemList.ForEach(delegate(BECashFlowAdjustedJournalRem target) { int generalPurpose; this.UpdateRem(target, out generalPurpose); });

			// 更新後データを返す
			return beUpdate;
		}

		/// <summary>
		/// [メソッドの概要]
		/// 資金繰り調整仕訳ヘッダテーブルを更新するメソッド
		/// </summary>
		/// <param name="beUpdate">更新するデータ</param>
		/// <returns>ヘッダテーブル更新後データ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BECashFlowAdjustedJournalHeader UpdateHeader(BECashFlowAdjustedJournalHeader beUpdate, out int updatedCount)
		{
			// ヘッダGateway
			CashFlowAdjustedJournalHeaderGateway cashFlowAdjustedJournalHeaderGateway = new CashFlowAdjustedJournalHeaderGateway();

			// 更新日を現在日時に変更
			beUpdate.UpdateTime = DateTime.Now;

			// Gatewayを使ってヘッダテーブルにupdateする
			updatedCount = cashFlowAdjustedJournalHeaderGateway.Update( beUpdate.Id, beUpdate.MgrId, (int)beUpdate.Date, beUpdate.Number, (short)beUpdate.State, beUpdate.LineTotalCount, (int)beUpdate.AccProcessDate, TableGateway.ToDBDateTime(beUpdate.InputDateTime), beUpdate.InputAreaUserId, TableGateway.ToDBDateTime(beUpdate.DeleteDateTime), TableGateway.ToDBInt(beUpdate.DeleteAreaUserId), (short)beUpdate.ApprovalRank, TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId1), TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId2), TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId3), TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId4), TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId5), TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime1), TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime2), TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime3), TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime4), TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime5), TableGateway.ToDBInt(beUpdate.OldId), beUpdate.OrgId, beUpdate.Reserve1, beUpdate.Reserve2, beUpdate.Reserve3, beUpdate.ReserveMoney1, beUpdate.ReserveMoney2, beUpdate.ReserveMoney3, TableGateway.ToDBString(beUpdate.ReserveString1), TableGateway.ToDBString(beUpdate.ReserveString2), TableGateway.ToDBString(beUpdate.ReserveString3), TableGateway.ToDBDateTime(beUpdate.UpdateTime));

			// 更新後データを返す
			return beUpdate;
		}

		/// <summary>
		/// 付箋情報を更新するＤＡメソッド
		/// </summary>
		/// <param name="beUpdate">更新する情報</param>
		/// <param name="updatedCount">更新した件数</param>
		/// <returns>更新後データ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual BECashFlowAdjustedJournalRem UpdateRem(BECashFlowAdjustedJournalRem beUpdate, out int updatedCount)
		{
			// 付箋Gateway
			CashFlowAdjustedJournalRemGateway cashFlowAdjustedJournalRemGateway = new CashFlowAdjustedJournalRemGateway();

			// 更新日を現在日時に変更
			beUpdate.UpdateTime = DateTime.Now;

			// Gatewayを使って付箋テーブルにupdateする
			updatedCount = cashFlowAdjustedJournalRemGateway.Update( beUpdate.Id, beUpdate.HeaderId, beUpdate.LineNumber, TableGateway.ToDBString(beUpdate.Number1), TableGateway.ToDBString(beUpdate.Number2), TableGateway.ToDBInt(beUpdate.LabelId), TableGateway.ToDBString(beUpdate.LabelString), TableGateway.ToDBString(beUpdate.Summary), TableGateway.ToDBDateTime(beUpdate.UpdateTime));

			// 更新後データを返す
			return beUpdate;
		}

		/// <summary>
		/// 仕訳明細の状態を更新
		/// </summary>
		/// <param name="headerIdList">更新対象の仕訳明細のヘッダIdリスト</param>
		/// <param name="journalState">設定する状態</param>
		/// <returns>更新した件数</returns>
		[MethodException(ExceptionVerbType.Modify)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual int UpdateDataState(List<int> headerIdList, JournalState journalState)
		{
			// A null list returns 0 without touching the database. An empty list skips the loop
			// and also returns 0.
			int count = 0;
			if (headerIdList == null)
				return count;

			// パラメータが設定できる上限数が2100個なので、ループで複数回SQLを発行する
			int ctr = 0;
			// Ids are processed in slices of 2000. Example: 4500 Ids give three UPDATE statements,
			// covering 0 to 1999, 2000 to 3999, and the last 500 starting at 4000.
			while (ctr < headerIdList.Count)
			{
				List<int> tmpHeadIdList = null;
				// The final slice takes only what is left, so GetRange never runs past the end of
				// the list.
				if (ctr + 2000 >= headerIdList.Count)
				{
					tmpHeadIdList = headerIdList.GetRange(ctr, headerIdList.Count - ctr);
				}
				else
				{
					tmpHeadIdList = headerIdList.GetRange(ctr, 2000);
				}
				ctr += 2000;

				// A new gateway, StringBuilder and WhereQueryBuilder are made for each slice, so
				// parameters from an earlier slice never build up in the next statement.
				CashFlowAdjustedJournalDataGateway cashFlowAdjustedJournalDataGateway = new CashFlowAdjustedJournalDataGateway();

				StringBuilder queryBuilder = new StringBuilder();
				WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);

				// The statement becomes UPDATE on the data table, setting State, with the WHERE
				// from the helper below. Only State is changed; UpdateTime on the lines is left as
				// it was.
				queryBuilder.Append("UPDATE " + CashFlowAdjustedJournalDataGateway.CashFlowAdjustedJournalData);
				queryBuilder.Append(" SET State = @State");

				// @State is added to the same parameter list the WHERE helper fills, so one list
				// carries every placeholder of the statement.
				whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, (short)journalState));

				if (tmpHeadIdList != null)
				{
					// The HeaderId IN list of this slice goes into the WHERE. The single-value
					// argument 0 goes unused with In.
					WhereQueryBuilderHelper.Append(whereQueryBuilder, WhereQueryOperator.In, "HeaderId", 0, tmpHeadIdList);
				}
				// count adds up the rows each slice reports, so the total covers every slice.
				count += cashFlowAdjustedJournalDataGateway.ExecuteCommand(queryBuilder, whereQueryBuilder.Parameters);
			}
			return count;
		}
		#endregion Update

		#region Select

		/// <summary>
		/// 条件に合う仕訳のIdを取得する
		/// </summary>
		/// <param name="beCondition">条件情報</param>
		/// <returns>仕訳Idのリスト</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<int> Select(BECashFlowAdjustedSlipCondition beCondition)
		{
			// An In condition on HeaderId is split into slices of 2000 Ids, and each slice is
			// searched through SelectCore on a cloned condition. Any other condition goes to
			// SelectCore in one call.
			List<int> results = new List<int>();

			// 仕訳を特定する条件が指定された場合は分割して取得する
			if (beCondition != null &&
				beCondition.HeaderIdOperator == WhereQueryOperator.In &&
				beCondition.HeaderIdCollection != null)
			{
				// クローンを生成
				BECashFlowAdjustedSlipCondition ca = beCondition.Clone();

				// 2000件ずつループを回して抽出
				for (int ctr = 0; ctr < beCondition.HeaderIdCollection.Count; ctr += 2000)
				{
					// 一定量ごとパーツ化
					List<int> slip = null;
					// The last slice takes the remaining Ids. Example: 2500 Ids are searched as
					// 2000 and then 500.
					if (ctr + 2000 >= beCondition.HeaderIdCollection.Count)
						slip = beCondition.HeaderIdCollection.GetRange(ctr, beCondition.HeaderIdCollection.Count - ctr);
					else
						slip = beCondition.HeaderIdCollection.GetRange(ctr, 2000);

					// パーツとして取得したIdコレクションをCloneしたコレクションに入れる
					// （Inリストは2100コまでしか指定できないため）
					ca.HeaderIdCollection.Clear();
					// The clone's HeaderId list is refilled for each slice, while all other
					// filters are taken over unchanged from the clone.
					ca.HeaderIdCollection.AddRange(slip);

					// 取得処理を呼ぶ
					results.AddRange(SelectCore(ca));
				}
				// Results are joined in slice order, so any ORDER BY applies within each slice and
				// not across the whole result.
				return results;
			}
			else
				// 取得処理を呼ぶ
				return SelectCore(beCondition);
		}

		/// <summary>
		/// 条件に合う仕訳のIdを取得する
		/// </summary>
		/// <param name="beCondition">条件情報</param>
		/// <returns>仕訳Idのリスト</returns>
		private List<int> SelectCore(BECashFlowAdjustedSlipCondition beCondition)
		{
			// Builds the SQL in the form SELECT HeaderId FROM ( joined header and data rows with
			// WHERE ) AS Temp GROUP BY HeaderId, Date, Number, optionally followed by ORDER BY.
			// Grouping turns the many data rows of one journal into a single Id.
			List<int> results = new List<int>();

			Database database = new Database();
			StringBuilder queryBuilder = new StringBuilder();
			WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);
			queryBuilder.Append("SELECT HeaderId FROM (");
			// The inner select lists the header table after the data table. AppendWherePhrase then
			// adds the join line that ties header Id to data HeaderId.
			queryBuilder.AppendFormat("SELECT {0}.HeaderId AS HeaderId, {1}.Date AS Date, {1}.Number AS Number FROM {1}, {0}", CashFlowAdjustedJournalDataGateway.CashFlowAdjustedJournalData, CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);
			// whereQueryBuilder writes into the same queryBuilder, so the WHERE lands inside the
			// parentheses, before ") AS Temp".
			AppendWherePhrase(whereQueryBuilder, beCondition);
			queryBuilder.Append(") AS Temp");
			queryBuilder.Append(" GROUP BY HeaderId, Date, Number");

			// A null condition sorts by HeaderId ascending.
			BECashFlowAdjustedSlipCondition.OrderByType ob = BECashFlowAdjustedSlipCondition.OrderByType.Id;
			if (beCondition != null)
				ob = beCondition.OrderBy;

			List<string> orderIdList = new List<string>();
			// With Id the result is ordered by HeaderId. With Journal it is ordered by Date,
			// Number and then HeaderId. Any other OrderBy value leaves orderIdList empty, and no
			// ORDER BY is written.
			switch (ob)
			{
				case BECashFlowAdjustedSlipCondition.OrderByType.Id:
					orderIdList.Add( "HeaderId");
					break;
				case BECashFlowAdjustedSlipCondition.OrderByType.Journal:
					orderIdList.Add( "Date");
					orderIdList.Add( "Number");
					orderIdList.Add( "HeaderId");
					break;
			}
			if (orderIdList.Count > 0)
			{
				// The direction is added to every sort column. Example: Journal and descending
				// give "ORDER BY Date DESC, Number DESC, HeaderId DESC".
				string ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";
				queryBuilder.Append(" ORDER BY " + String.Join(", ", orderIdList.ConvertAll<String>(delegate(string s) { return s + ascdesc; }).ToArray()));
			}

			// クエリ
			using (IDataReader reader = database.ExecuteReader(queryBuilder.ToString(), whereQueryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					// Only column 0, HeaderId, is read from each grouped row.
					results.Add( TableGateway.FromDBInt(reader, 0));
				}
			}

			return results;
		}

		/// <summary>
		/// 資金繰り調整仕訳テーブルSELECT
		/// </summary>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BECashFlowAdjustedJournal> SelectJournal(BECashFlowAdjustedJournalHeaderCondition beCondition, bool withUpdlock)
		{
			// Loads whole journals, meaning headers together with their lines and Rem rows, for a
			// header condition. The withUpdlock flag is passed on to every select.
			return this.SelectJounalCore(beCondition, withUpdlock);
		}

		/// <summary>
		/// 〔範囲，以外〕仕訳ヘッダの条件で，仕訳全体を取得するメソッド
		/// </summary>
		/// <param name="beCondition"></param>
		/// <param name="withUpdlock"></param>
		/// <returns></returns>
		private List<BECashFlowAdjustedJournal> SelectJounalCore(BECashFlowAdjustedJournalHeaderCondition beCondition, bool withUpdlock)
		{
			// Headers come first. Their Ids then decide which lines and Rem rows MargeAll fetches.
			List<BECashFlowAdjustedJournalHeader> headerList = this.SelectHeader(beCondition, withUpdlock);

			//仕訳検索結果なし
			if (headerList.Count == 0)
			{
				// When no header matches, an empty list is returned and the line and Rem query is
				// not run.
				return new List<BECashFlowAdjustedJournal>();
			}
			// Each header is wrapped in a new BECashFlowAdjustedJournal. MargeAll then appends
			// into the DataList and RemList of those same objects.
			List<BECashFlowAdjustedJournal> result = headerList.ConvertAll<BECashFlowAdjustedJournal>(
				delegate(BECashFlowAdjustedJournalHeader target) { return new BECashFlowAdjustedJournal { Header = target }; });

			//ヘッダと明細，付箋を複合してリストを作る
			this.MargeAll(result, withUpdlock);

			// The list returned is the one MargeAll filled in place.
			return result;
		}

		/// <summary>
		/// 付箋Idとヘッダ情報から付箋を含む仕訳情報を取得する。
		/// </summary>
		/// <param name="journalRemId">付箋Id</param>
		/// <param name="withUpdlock">行ロックチェックしたオブジェクトを返す場合、真</param>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BECashFlowAdjustedJournal SelectJournalRemAndHeader(int journalRemId, bool withUpdlock)
		{
			//条件作成（付箋Id）
			BECashFlowAdjustedJournalRemCondition remCondition = new BECashFlowAdjustedJournalRemCondition()
			{
				Id = journalRemId
			};

			//付箋を取得
			List<BECashFlowAdjustedJournalRem> remList = this.SelectRem(remCondition, withUpdlock);
			// No Rem row with this Id gives null.
			if (remList.Count == 0)
			{
				return null;
			}
			// The Rem row's HeaderId is what leads to its journal header.
			BECashFlowAdjustedJournalRem rem = remList[0];

			//条件作成（付箋Idに紐づく仕訳Id）
			BECashFlowAdjustedJournalHeaderCondition headerCondition = new BECashFlowAdjustedJournalHeaderCondition()
			{
				Id = rem.HeaderId
			};

			//ヘッダー情報取得
			List<BECashFlowAdjustedJournalHeader> headerList = this.SelectHeader(headerCondition, withUpdlock);

			//取得できない場合
			if (headerList.Count == 0)
			{
				// A Rem row whose header cannot be read also gives null.
				return null;
			}

			// The result holds the header and this single Rem row only, with no data lines. The
			// nested initializer adds rem to the RemList the new entity already holds.
			return new BECashFlowAdjustedJournal
			{
				Header = headerList[0],
				RemList = 
				{
					rem
				}
			};
		}

		/// <summary>
		/// 指定した資金繰り調整仕訳の隣にある仕訳の仕訳Idを取得する
		/// </summary>
		/// <param name="beCondition">仕訳を特定する条件情報</param>
		/// <returns>指定した仕訳の隣にある仕訳のId</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectNeighbor(BECashFlowAdjustedSlipCondition beCondition)
		{
			// Returns the HeaderId of the first row under the WHERE and order built below, or 0
			// when nothing matches.
			List<int> idList = new List<int>();
			CashFlowAdjustedJournalHeaderGateway cashFlowAdjustedJournalHeaderGateway = new CashFlowAdjustedJournalHeaderGateway();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
			// The one-row limit is asked for twice: once before the column list and once after
			// ORDER BY. These are the positions of SQL Server's TOP and PostgreSQL's LIMIT.
			queryString.AppendFormat("SELECT {0} ", DatabaseFactory.GetTopForSqlServer(1));
			// HeaderId is unqualified because only the data table has that column. The header
			// table holds Id.
			queryString.AppendFormat("HeaderId FROM {0}, {1}", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader, CashFlowAdjustedJournalDataGateway.CashFlowAdjustedJournalData);

			// A null condition writes no WHERE.
			if (beCondition != null)
				AppendWherePhrase(whereQuery, beCondition);

			StringBuilder orderClause = new StringBuilder();
			orderClause.AppendFormat(" ORDER BY HeaderId");
			// Descending when there is no HeaderId (the highest Id) or the operator is LessThan
			// (the nearest lower Id, the previous journal). Otherwise ascending, so it lands on
			// the nearest Id beyond the bound that the condition sets.
			orderClause.Append(beCondition == null || beCondition.HeaderId == 0 || beCondition.HeaderIdOperator == WhereQueryOperator.LessThan ? " DESC" : " ASC");
			queryString.Append(orderClause.ToString());


			// This limit has to follow ORDER BY, so it is appended after the order clause.
			queryString.AppendFormat(" {0}", DatabaseFactory.GetTopForPostgeSql(1));

			using (IDataReader reader = cashFlowAdjustedJournalHeaderGateway.ExecuteReader(queryString, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					idList.Add(TableGateway.FromDBInt(reader, 0));
				}
			}
			// Only the first Id read is used. When the result is empty, 0 is returned.
			return (idList.Count == 0) ? 0 : idList[0];
		}

		/// <summary>
		/// 総件数を返す処理。
		/// </summary>
		/// <returns>総件数</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual EntityDataCount SelectDataCount()
		{
			// HeaderCount is the number of header rows. DataCount is the sum of their
			// LineTotalCount values.
			EntityDataCount results = new EntityDataCount();

			Database database = new Database();
			string queryString = string.Format("SELECT COUNT(*), SUM(LineTotalCount) FROM {0}", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
			{
				int i = 0;

				if (reader.Read())
				{
					results.HeaderCount = reader.GetInt32(i++);
					// The sum is read through TableGateway.FromDBInt, while the count column uses
					// GetInt32 directly.
					results.DataCount = TableGateway.FromDBInt(reader, i++);
				}
			}

			return results;
		}

		/// <summary>
		/// 仕訳ヘッダテーブルWHERE条件メソッド
		/// </summary>
		/// <param name="whereQuery">sql文と条件句パラメータを持ったインスタンス</param>
		/// <param name="beCondition">条件情報</param>
		protected static void AppendWherePhraseHeader(WhereQueryBuilder whereQuery, BECashFlowAdjustedJournalHeaderCondition beCondition)
		{
			// Column names are unqualified because this WHERE is used only on the header table. It
			// is applied to SelectHeaderCore's single-table query.
			if (beCondition == null)
				return;

			// ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			// 管理区分ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);
			// 日付
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.DateOperator, "Date", beCondition.Date, beCondition.DateCollection);
			// 連番
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.NumberOperator, "Number", beCondition.Number, beCondition.NumberCollection);
			// 状態
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.StateOperator, "State", beCondition.State, beCondition.StateCollection);
			// 入力日時
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputDateTimeOperator, "InputDateTime", beCondition.InputDateTime, beCondition.InputDateTimeCollection);
			// 入力者
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputAreaUserIdOperator, "InputAreaUserId", beCondition.InputAreaUserId, beCondition.InputAreaUserIdCollection);
			// 承認者1
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId1Operator, "ApprovalAreaUserId1", beCondition.ApprovalAreaUserId1, beCondition.ApprovalAreaUserId1Collection, 0);
			// 承認者2
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId2Operator, "ApprovalAreaUserId2", beCondition.ApprovalAreaUserId2, beCondition.ApprovalAreaUserId2Collection, 0);
			// 承認者3
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId3Operator, "ApprovalAreaUserId3", beCondition.ApprovalAreaUserId3, beCondition.ApprovalAreaUserId3Collection, 0);
			// 承認者4
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId4Operator, "ApprovalAreaUserId4", beCondition.ApprovalAreaUserId4, beCondition.ApprovalAreaUserId4Collection, 0);
			// 承認者5
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.ApprovalAreaUserId5Operator, "ApprovalAreaUserId5", beCondition.ApprovalAreaUserId5, beCondition.ApprovalAreaUserId5Collection, 0);
			// 更新日時
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, beCondition.UpdateTimeCollection);
		}

		/// <summary>
		/// 仕訳ヘッダテーブルデータリーダからインスタンスを生成するメソッド
		/// </summary>
		/// <param name="reader">読込データリーダ</param>
		/// <returns>仕訳ヘッダ情報</returns>
		protected static BECashFlowAdjustedJournalHeader CreateHeaderFromReader(IDataReader reader)
		{
			// Fields are read by ordinal, in the column order of BatchInsertHeader. The gateway's
			// SelectPhrase must return the columns in that same order.
			BECashFlowAdjustedJournalHeader results = new BECashFlowAdjustedJournalHeader();

			int i = 0;
			results.Id = reader.GetInt32(i++);
			results.MgrId = reader.GetInt32(i++);
			// Date and AccProcessDate are stored as Int32 and cast to IntDate. State and
			// ApprovalRank are stored as Int16 and cast to their enums.
			results.Date = (IntDate)reader.GetInt32(i++);
			results.Number = reader.GetInt32(i++);
			results.State = (JournalState)reader.GetInt16(i++);
			results.LineTotalCount = reader.GetInt32(i++);
			results.AccProcessDate = (IntDate)reader.GetInt32(i++);
			results.InputDateTime = TableGateway.FromDBDateTime(reader, i++);
			results.InputAreaUserId = reader.GetInt32(i++);
			results.DeleteDateTime = TableGateway.FromDBDateTime(reader, i++);
			results.DeleteAreaUserId = TableGateway.FromDBInt(reader, i++);
			results.ApprovalRank = (ApprovalRank)reader.GetInt16(i++);
			results.ApprovalAreaUserId1 = TableGateway.FromDBInt(reader, i++);
			results.ApprovalAreaUserId2 = TableGateway.FromDBInt(reader, i++);
			results.ApprovalAreaUserId3 = TableGateway.FromDBInt(reader, i++);
			results.ApprovalAreaUserId4 = TableGateway.FromDBInt(reader, i++);
			results.ApprovalAreaUserId5 = TableGateway.FromDBInt(reader, i++);
			results.ApprovalDateTime1 = TableGateway.FromDBDateTime(reader, i++);
			results.ApprovalDateTime2 = TableGateway.FromDBDateTime(reader, i++);
			results.ApprovalDateTime3 = TableGateway.FromDBDateTime(reader, i++);
			results.ApprovalDateTime4 = TableGateway.FromDBDateTime(reader, i++);
			results.ApprovalDateTime5 = TableGateway.FromDBDateTime(reader, i++);
			results.OldId = TableGateway.FromDBInt(reader, i++);
			results.OrgId = reader.GetInt32(i++);
			results.Reserve1 = reader.GetInt32(i++);
			results.Reserve2 = reader.GetInt32(i++);
			results.Reserve3 = reader.GetInt32(i++);
			results.ReserveMoney1 = reader.GetDecimal(i++);
			results.ReserveMoney2 = reader.GetDecimal(i++);
			results.ReserveMoney3 = reader.GetDecimal(i++);
			results.ReserveString1 = TableGateway.FromDBString(reader, i++);
			results.ReserveString2 = TableGateway.FromDBString(reader, i++);
			results.ReserveString3 = TableGateway.FromDBString(reader, i++);
			results.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

			return results;
		}

		/// <summary>
		/// 仕訳ヘッダテーブルSELECT
		/// </summary>
		/// <param name="beCondition">条件情報</param>
		/// <returns>仕訳ヘッダ情報</returns>
		private List<BECashFlowAdjustedJournalHeader> SelectHeaderCore(BECashFlowAdjustedJournalHeaderCondition beCondition, bool withUpdlock)
		{
			// Builds the header query: the gateway's SelectPhrase, an optional lock hint, the
			// WHERE from AppendWherePhraseHeader, ORDER BY, and a second optional lock hint.
			List<BECashFlowAdjustedJournalHeader> results = new List<BECashFlowAdjustedJournalHeader>();

			CashFlowAdjustedJournalHeaderGateway cashFlowAdjustedJournalHeaderGateway = new CashFlowAdjustedJournalHeaderGateway();

			StringBuilder queryBuilder = new StringBuilder();
			WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);

			// The first lock hint goes straight after the SELECT phrase and before WHERE, which is
			// where a SQL Server table hint sits.
			queryBuilder.Append(cashFlowAdjustedJournalHeaderGateway.SelectPhrase);
			// ロック関数が入っている場合は先に追加
			if (withUpdlock)
				queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

			if (beCondition != null)
				AppendWherePhraseHeader(whereQueryBuilder, beCondition);

			List<string> orderIdList = new List<string>();
			// A null condition sorts by Id. Date sorts by Date, Number and then Id. Any other
			// value writes no ORDER BY.
			switch (beCondition != null ? beCondition.OrderBy : BECashFlowAdjustedJournalHeaderCondition.OrderByType.Id)
			{
				case BECashFlowAdjustedJournalHeaderCondition.OrderByType.Id:
					orderIdList.Add("Id");
					break;
				case BECashFlowAdjustedJournalHeaderCondition.OrderByType.Date:
					orderIdList.Add("Date");
					orderIdList.Add("Number");
					orderIdList.Add("Id");
					break;
			}

			if (orderIdList.Count > 0)
			{
				// The direction is added to each column. Example: Date and ascending give "ORDER
				// BY Date ASC, Number ASC, Id ASC".
				string ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";
				queryBuilder.AppendFormat(" ORDER BY {0}", String.Join(", ", orderIdList.ConvertAll<String>(delegate(string s) { return s + ascdesc; }).ToArray()));
			}

			// ロック関数が入っている場合は後に追加
			if (withUpdlock)
				queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));

			// Each row becomes a header through CreateHeaderFromReader, in the order the query
			// returns.
			using (IDataReader reader = cashFlowAdjustedJournalHeaderGateway.ExecuteReader(queryBuilder, whereQueryBuilder.Parameters))
			{
				while (reader.Read())
				{
					results.Add(CreateHeaderFromReader(reader));
				}
			}

			return results;
		}

		/// <summary>
		/// 仕訳ヘッダテーブルSelect
		/// </summary>
		/// <param name="beCondition"></param>
		/// <param name="withUpdlock"></param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BECashFlowAdjustedJournalHeader> SelectHeader(BECashFlowAdjustedJournalHeaderCondition beCondition, bool withUpdlock)
		{
			// An In condition on Id is split into slices of 2000 on a cloned condition. Any other
			// condition is passed to SelectHeaderCore as is.
			List<BECashFlowAdjustedJournalHeader> results = new List<BECashFlowAdjustedJournalHeader>();

			#region 分割して検索を行う対応

			//分割して検索を行う必要がある場合
			if (beCondition != null &&
				 beCondition.IdOperator == WhereQueryOperator.In &&
				 beCondition.IdCollection != null
				)
			{
				BECashFlowAdjustedJournalHeaderCondition searchCondition = beCondition.Clone();
				int searchAreaSize = 2000;
				for (int enumerator = 0; enumerator < beCondition.IdCollection.Count; enumerator += searchAreaSize)
				{
					List<int> searchList = null;
					// The last slice takes the remainder. Example: 4100 Ids are searched as 2000,
					// 2000 and 100.
					if (enumerator + searchAreaSize >= beCondition.IdCollection.Count)
					{
						searchList = beCondition.IdCollection.GetRange(enumerator, beCondition.IdCollection.Count - enumerator);
					}
					else
					{
						searchList = beCondition.IdCollection.GetRange(enumerator, searchAreaSize);
					}
					searchCondition.IdCollection.Clear();
					searchCondition.IdCollection.AddRange(searchList);
					// Each slice's headers are appended in slice order, so any sort holds only
					// within a slice.
					results.AddRange(this.SelectHeaderCore(searchCondition, withUpdlock));
				}

				return results;
			}

			#endregion
			else
			{
				return this.SelectHeaderCore(beCondition, withUpdlock);
			}
		}

		/// <summary>
		/// ヘッダ一覧をキーとして，明細レコードを取得し，
		/// 明細,ヘッダを複合したリストを返す
		/// </summary>
		/// <param name="beCashFlowAdjustedJournalList">補強したい元のリスト(仕訳Id,仕訳ヘッダ[仕訳ヘッダ内にlistは存在しない]の状態で存在)</param>
		/// <param name="withUpdlock">行ロックチェックしたオブジェクトを返す場合，真</param>
		protected virtual void MargeAllCore(List<BECashFlowAdjustedJournal> beCashFlowAdjustedJournalList, bool withUpdlock)
		{
			// The journals' Id values become the HeaderId IN list for both the line query and the
			// Rem query. MargeAll keeps that list at 2000 entries or fewer.
			List<int> cashFlowAdjustedJournalIdList = beCashFlowAdjustedJournalList.ConvertAll(delegate(BECashFlowAdjustedJournal target) { return target.Id; });

			// 明細情報Gateway
			CashFlowAdjustedJournalDataGateway cashFlowAdjustedJournalDataGateway = new CashFlowAdjustedJournalDataGateway();

			// 明細情報クエリ文章
			StringBuilder dataQueryBuilder = new StringBuilder();
			// 明細情報条件
			WhereQueryBuilder dataWhereQueryBuilder = new WhereQueryBuilder(dataQueryBuilder);
			// 明細用の絞込管理オブジェクト
			BECashFlowAdjustedJournalDataCondition dataBeCondition = new BECashFlowAdjustedJournalDataCondition();
			// 仕訳Idで絞込み抽出する為のデータベース管理オブジェクトにIdをセット
			dataBeCondition.HeaderIdCollection = cashFlowAdjustedJournalIdList;
			// 仕訳Idで絞込み抽出する為のデータベース管理オブジェクトに抽出条件式を絞込みに設定
			dataBeCondition.HeaderIdOperator = WhereQueryOperator.In;
			// 抽出範囲に現在表示しているデータの仕訳Idを設定
			dataQueryBuilder.Append(cashFlowAdjustedJournalDataGateway.SelectPhrase);

			// 付箋情報Gateway
			CashFlowAdjustedJournalRemGateway cashFlowAdjustedJournalRemGateway = new CashFlowAdjustedJournalRemGateway();

			// 付箋情報クエリ文章
			StringBuilder remQueryBuilder = new StringBuilder();
			// 付箋情報条件
			WhereQueryBuilder remWhereQueryBuilder = new WhereQueryBuilder(remQueryBuilder);
			// 付箋用の絞込管理オブジェクト
			BECashFlowAdjustedJournalRemCondition remBeCondition = new BECashFlowAdjustedJournalRemCondition();
			// 仕訳Idで絞込抽出する為のデータベース管理オブジェクトにIdをセット
			remBeCondition.HeaderIdCollection = cashFlowAdjustedJournalIdList;
			// 仕訳Idで絞込み抽出する為のデータベース管理オブジェクトに抽出条件式を絞込みに設定
			remBeCondition.HeaderIdOperator = WhereQueryOperator.In;
			// 抽出範囲に現在表示しているデータの仕訳Idを設定
			remQueryBuilder.Append(cashFlowAdjustedJournalRemGateway.SelectPhrase);

			// ロック関数が入っている場合は先に追加
			if (withUpdlock)
			{
				// With withUpdlock the hint goes after the SELECT phrase of both statements, and a
				// second hint is added further down, after the ORDER BY.
				dataQueryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
				remQueryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			//明細情報将絞込条件式作成の基となるメソッドに渡す準備を行う
			AppendWherePhraseData(dataWhereQueryBuilder, dataBeCondition);
			//付箋情報の絞込条件式作成の基となるメソッドに渡す準備を行う
			AppendWherePhraseRem(remWhereQueryBuilder, remBeCondition);

			// ソート条件
			StringBuilder dataOrderByQuery = new StringBuilder();
			// dataBeCondition is newly built, so the line ORDER BY is written only if its OrderBy
			// is Journal. The Rem query gets no ORDER BY.
			if (dataBeCondition.OrderBy == BECashFlowAdjustedJournalDataCondition.OrderByType.Journal)
			{
				dataOrderByQuery.Append(" ORDER BY HeaderId, LineNumber, DrCrMode");
			}
			if (dataOrderByQuery.Length > 0)
			{
				// The direction keyword binds only to DrCrMode. HeaderId and LineNumber stay in
				// ascending order either way.
				dataOrderByQuery.Append(dataBeCondition.OrderByDirection ? " ASC" : " DESC");
			}
			dataQueryBuilder.Append(dataOrderByQuery.ToString());

			// ロック関数が入っている場合は後に追加
			if (withUpdlock)
			{
				dataQueryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
				remQueryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}
			// The semicolons and the AppendLine calls below join both SELECTs into one command
			// text. ReadCore then reads them as two result sets: lines first, then Rem rows.
			dataQueryBuilder.Append(";");
			remQueryBuilder.Append(";");

			//
			//明細情報クエリ文章と明細情報条件をもとにコマンドを作成する
			//
			StringBuilder queryString = new StringBuilder();
			// The data statement has to come first. ReadCore reads the first result set with
			// CreateDataFromReader and the second with CreateRemFromReader.
			queryString.AppendLine(dataQueryBuilder.ToString());
			queryString.AppendLine(remQueryBuilder.ToString());

			// ReadCore runs the combined text through the data gateway and appends the rows it
			// reads into the journals in beCashFlowAdjustedJournalList.
			ReadCore(beCashFlowAdjustedJournalList, cashFlowAdjustedJournalDataGateway, dataWhereQueryBuilder, queryString);
		}

		/// <summary>
		/// 2000件ずつに分割して明細，付箋を複合する
		/// </summary>
		/// <param name="beCashFlowAdjustedJournalList"></param>
		/// <param name="withUpdlock"></param>
		protected virtual void MargeAll(List<BECashFlowAdjustedJournal> beCashFlowAdjustedJournalList, bool withUpdlock)
		{

			#region 分割してHeader,Data,Rem付きで検索

			// Journals are passed to MargeAllCore in chunks of 2000, so each HeaderId IN list
			// stays at 2000 entries or fewer. An empty list makes no call at all.
			List<BECashFlowAdjustedJournal> tmpResults = new List<BECashFlowAdjustedJournal>();
			int searchAreaSize = 2000;

			for (int enumerator = 0; enumerator < beCashFlowAdjustedJournalList.Count; enumerator += searchAreaSize)
			{
				// Example: 4500 journals cause three MargeAllCore calls, with 2000, 2000 and 500
				// entries.
				if (enumerator + searchAreaSize >= beCashFlowAdjustedJournalList.Count)
				{
					tmpResults.AddRange(beCashFlowAdjustedJournalList.GetRange(enumerator, beCashFlowAdjustedJournalList.Count - enumerator));
				}
				else
				{
					tmpResults.AddRange(beCashFlowAdjustedJournalList.GetRange(enumerator, searchAreaSize));
				}

				// tmpResults holds the same journal objects as the caller's list. Rows appended by
				// MargeAllCore therefore show up in the caller's list.
				this.MargeAllCore(tmpResults, withUpdlock);
				// The buffer is cleared so the next chunk starts empty. Without this, earlier
				// journals would be queried and filled again.
				tmpResults.Clear();
			}
			#endregion


		}

		/// <summary>
		/// 明細一覧をキーとして，明細レコードを取得し，
		/// 明細,ヘッダを複合したリストを返す
		/// </summary>
		/// <param name="beCashFlowAdjustedJournalList">補強したい元のリスト(仕訳Id,仕訳ヘッダ[仕訳ヘッダ内にlistは存在しない]の状態で存在)</param>
		/// <param name="dataGateway"></param>
		/// <param name="dataWhereQuery"></param>
		/// <param name="queryString"></param>
		private static void ReadCore(List<BECashFlowAdjustedJournal> beCashFlowAdjustedJournalList,
			TableGateway dataGateway, WhereQueryBuilder dataWhereQuery, StringBuilder queryString)
		{

			// All rows are read into two lists first. They are then grouped by HeaderId and handed
			// out to the journals.
			List<BECashFlowAdjustedJournalData> beCashFlowAdjustedJournalDataList = new List<BECashFlowAdjustedJournalData>();
			List<BECashFlowAdjustedJournalRem> beCashFlowAdjustedJournalRemList = new List<BECashFlowAdjustedJournalRem>();

			using (IDataReader reader = dataGateway.ExecuteReader(queryString, dataWhereQuery.Parameters))
			{
				while (reader.Read())
				{
					beCashFlowAdjustedJournalDataList.Add(CreateDataFromReader(reader));
				}
				// If the reader has no second result set, the method returns before any lines or
				// Rem rows are added to the journals.
				if (reader.NextResult())
				{
					while (reader.Read())
					{
						beCashFlowAdjustedJournalRemList.Add(CreateRemFromReader(reader));
					}
				}
				else
				{
					return;
				}
			}

			// ToLookup groups rows by HeaderId and keeps the order in which they were read.
			// Indexing a HeaderId that has no rows yields an empty sequence.
			ILookup<int, BECashFlowAdjustedJournalData> dataLookup =
				beCashFlowAdjustedJournalDataList.ToLookup(delegate(BECashFlowAdjustedJournalData target) { return target.HeaderId; });
			ILookup<int, BECashFlowAdjustedJournalRem> remLookup =
				beCashFlowAdjustedJournalRemList.ToLookup(delegate(BECashFlowAdjustedJournalRem target) { return target.HeaderId; });

			beCashFlowAdjustedJournalList.ForEach(delegate(BECashFlowAdjustedJournal beCashFlowAdjustedJournal)
			{
				// AddRange appends to what the journal already holds. A journal with no matching
				// rows is left unchanged.
				beCashFlowAdjustedJournal.DataList.AddRange(dataLookup[beCashFlowAdjustedJournal.Id]);
				beCashFlowAdjustedJournal.RemList.AddRange(remLookup[beCashFlowAdjustedJournal.Id]);
			});
		}

		/// <summary>
		/// 明細テーブルWHERE条件メソッド
		/// </summary>
		/// <param name="whereQuery">sql文と条件句パラメータを持ったインスタンス</param>
		/// <param name="beCondition">明細データテーブル条件情報</param>
		protected static void AppendWherePhraseData(WhereQueryBuilder whereQuery, BECashFlowAdjustedJournalDataCondition beCondition)
		{
			// A null condition writes nothing. MargeAllCore uses this with only the HeaderId In
			// list set.
			if (beCondition == null)
				return;

			// ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			// ヘッダID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.HeaderIdOperator, "HeaderId", beCondition.HeaderId, beCondition.HeaderIdCollection);
			// 連番
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.NumberOperator, "Number", beCondition.Number, beCondition.NumberCollection);
			// 勘定科目
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection, 0);
		}

		/// <summary>
		/// 明細テーブルデータリーダからインスタンスを生成するメソッド
		/// </summary>
		/// <param name="reader">読込データリーダ</param>
		/// <returns>仕訳明細情報</returns>
		protected static BECashFlowAdjustedJournalData CreateDataFromReader(IDataReader reader)
		{
			// Ordinals follow the 22-column order of BatchInsertData. KmkId, HojoId, ShoId, BuId
			// and the four Match ids go through FromDBInt, while the other integer columns use
			// GetInt32.
			BECashFlowAdjustedJournalData results = new BECashFlowAdjustedJournalData();
			int i = 0;
			results.Id = reader.GetInt32(i++);
			results.HeaderId = reader.GetInt32(i++);
			results.MgrId = reader.GetInt32(i++);
			results.Number = reader.GetInt32(i++);
			results.DrCrMode = (DrCrMode)reader.GetInt16(i++);
			results.Date = (IntDate)reader.GetInt32(i++);
			results.State = (JournalState)reader.GetInt16(i++);
			results.LineNumber = reader.GetInt32(i++);
			results.KmkId = TableGateway.FromDBInt(reader, i++);
			results.HojoId = TableGateway.FromDBInt(reader, i++);
			results.ShoId = TableGateway.FromDBInt(reader, i++);
			results.BuId = TableGateway.FromDBInt(reader, i++);
			results.Money = reader.GetDecimal(i++);
			results.MatchLineNumber = reader.GetInt32(i++);
			results.MatchKmkId = TableGateway.FromDBInt(reader, i++);
			results.MatchHojoId = TableGateway.FromDBInt(reader, i++);
			results.MatchShoId = TableGateway.FromDBInt(reader, i++);
			results.MatchBuId = TableGateway.FromDBInt(reader, i++);
			results.Reserve1 = reader.GetInt32(i++);
			results.Reserve2 = reader.GetInt32(i++);
			results.Reserve3 = reader.GetInt32(i++);
			results.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

			return results;
		}

		/// <summary>
		/// 明細をWhere条件として明細を取得する
		/// <para>重要：引数で指定した明細Idで絞込、明細行、明細行の貸借SEQでソートして取得する</para>
		/// </summary>
		/// <remarks>
		/// 仕訳Id一覧から、明細を抽出する場合はwithUpdLockをfalseにしてください
		/// </remarks>
		/// <param name="beCondition">明細を特定できる条件、及び参照先ロック付きで取得するか指定した条件情報</param>
		/// <param name="withUpdlock">行ロックチェックしたオブジェクトを返す場合、真</param>
		/// <returns>指定した明細情報のリスト</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BECashFlowAdjustedJournalData> SelectData(BECashFlowAdjustedJournalDataCondition beCondition, bool withUpdlock)
		{
			// 取得した明細情報を格納するためのリスト
			List<BECashFlowAdjustedJournalData> results = new List<BECashFlowAdjustedJournalData>();

			// 明細を特定する条件が指定された場合は分割して明細を取得する
			if (beCondition != null &&
				beCondition.HeaderIdOperator == WhereQueryOperator.In &&
				beCondition.HeaderIdCollection != null)
			{
				// クローンを生成
				BECashFlowAdjustedJournalDataCondition ca = beCondition.Clone();

				// 2000件ずつループを回して明細を抽出
				for (int ctr = 0; ctr < beCondition.HeaderIdCollection.Count; ctr += 2000)
				{
					// 一定量ごとパーツ化
					List<int> slip = null;
					// The last slice takes the remainder. Example: 2001 HeaderIds are searched as
					// 2000 and then 1.
					if (ctr + 2000 >= beCondition.HeaderIdCollection.Count)
						slip = beCondition.HeaderIdCollection.GetRange(ctr, beCondition.HeaderIdCollection.Count - ctr);
					else
						slip = beCondition.HeaderIdCollection.GetRange(ctr, 2000);

					// パーツとして取得した明細IdコレクションをCloneしたコレクションに入れる
					// （Inリストは2100コまでしか指定できないため）
					ca.HeaderIdCollection.Clear();
					// The clone keeps every other filter. Only its HeaderId list changes from
					// slice to slice.
					ca.HeaderIdCollection.AddRange(slip);

					// 明細の取得処理を呼ぶ
					results.AddRange(this.SelectDataCore(ca, withUpdlock));
				}

				// 取得した明細情報をリターン
				return results;
			}
			else
				// 取得した明細情報をリターン
				return this.SelectDataCore(beCondition, withUpdlock);
		}

		/// <summary>
		/// 明細を取得する（Whereが解析メソッド）
		/// </summary>
		/// <param name="beCondition">明細を特定できる条件、及び参照先ロック付きで取得するか指定した条件情報</param>
		/// <param name="withUpdlock">行ロックチェックしたオブジェクトを返す場合、真</param>
		/// <returns>明細情報のリスト</returns>
		private List<BECashFlowAdjustedJournalData> SelectDataCore(BECashFlowAdjustedJournalDataCondition beCondition, bool withUpdlock)
		{
			//
			// 戻り値になる明細情報リスト
			//
			List<BECashFlowAdjustedJournalData> results = new List<BECashFlowAdjustedJournalData>();

			//
			// CashFlowAdjustedJournalDataGateway生成
			//
			CashFlowAdjustedJournalDataGateway cashFlowAdjustedJournalDataGateway = new CashFlowAdjustedJournalDataGateway();


			//
			// クエリ文章
			//
			StringBuilder queryBuilder = new StringBuilder();
			// 条件文作成
			WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);

			// 固定のSELECT文章
			queryBuilder.Append(cashFlowAdjustedJournalDataGateway.SelectPhrase);
			// ロック関数が入っている場合は先に追加
			if (withUpdlock)
				queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

			//
			// 条件設定
			//
			if (beCondition != null)
				AppendWherePhraseData(whereQueryBuilder, beCondition);

			// ソート条件
			StringBuilder orderByQuery = new StringBuilder();
			// A null condition counts as Journal ordering, so results are sorted by HeaderId,
			// LineNumber and DrCrMode in ascending order. Any other OrderBy leaves the order
			// unspecified.
			if ((beCondition != null ? beCondition.OrderBy : BECashFlowAdjustedJournalDataCondition.OrderByType.Journal) == BECashFlowAdjustedJournalDataCondition.OrderByType.Journal)
			{
				orderByQuery.Append(" ORDER BY HeaderId, LineNumber, DrCrMode");
			}
			if (orderByQuery.Length > 0)
			{
				// The direction attaches to DrCrMode only. HeaderId and LineNumber sort ascending
				// in either case.
				orderByQuery.Append(beCondition == null || beCondition.OrderByDirection ? " ASC" : " DESC");
			}
			queryBuilder.Append(orderByQuery.ToString());

			// ロック関数が入っている場合は後に追加
			if (withUpdlock)
				queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));

			//
			// 条件リスト作成
			//
			List<IDbDataParameter> parameters = whereQueryBuilder.Parameters;

			//
			// クエリにより得られたデータリーダより
			// 明細情報を生成し格納する
			//
			using (IDataReader reader = cashFlowAdjustedJournalDataGateway.ExecuteReader(queryBuilder, parameters))
			{
				while (reader.Read())
				{
					results.Add(CreateDataFromReader(reader));
				}
			}

			// The lines are returned in query order, one entity per row read.
			return results;
		}

		/// <summary>
		/// 付箋テーブルデータリーダからインスタンスを生成するメソッド
		/// </summary>
		/// <param name="reader">読込データリーダ</param>
		/// <returns>仕訳付箋情報</returns>
		protected static BECashFlowAdjustedJournalRem CreateRemFromReader(IDataReader reader)
		{
			// Ordinals follow the nine Rem columns of BatchInsertRem.
			BECashFlowAdjustedJournalRem results = new BECashFlowAdjustedJournalRem();
			int i = 0;
			results.Id = reader.GetInt32(i++);
			results.HeaderId = reader.GetInt32(i++);
			results.LineNumber = reader.GetInt32(i++);
			results.Number1 = TableGateway.FromDBString(reader, i++);
			results.Number2 = TableGateway.FromDBString(reader, i++);
			results.LabelId = TableGateway.FromDBInt(reader, i++);
			results.LabelString = TableGateway.FromDBString(reader, i++);
			results.Summary = TableGateway.FromDBString(reader, i++);
			results.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
			return results;
		}

		/// <summary>
		/// 付箋テーブルWHERE条件メソッド
		/// </summary>
		/// <param name="whereQuery">sql文と条件句パラメータを持ったインスタンス</param>
		/// <param name="beCondition">付箋テーブル条件情報</param>
		protected static void AppendWherePhraseRem(WhereQueryBuilder whereQuery, BECashFlowAdjustedJournalRemCondition beCondition)
		{
			// A null condition adds nothing. SelectJournalRemAndHeader sets only Id, and
			// MargeAllCore sets only the HeaderId In list.
			if (beCondition == null)
				return;

			// ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			// ヘッダID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.HeaderIdOperator, "HeaderId", beCondition.HeaderId, beCondition.HeaderIdCollection);
			// 仕訳明細行
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.LineNumberOperator, "LineNumber", beCondition.LineNumber, beCondition.LineNumberCollection);
		}

		/// <summary>
		/// 付箋を検索する
		/// </summary>
		/// <param name="beCondition">条件情報</param>
		/// <param name="withUpdlock">行ロックチェックしたオブジェクトを返す場合、真</param>
		/// <returns>付箋情報のリスト</returns>
		private List<BECashFlowAdjustedJournalRem> SelectRemCore(BECashFlowAdjustedJournalRemCondition beCondition, bool withUpdlock)
		{
			// Builds the Rem query with optional lock hints before and after the WHERE. No ORDER
			// BY is written, so row order is up to the database.
			List<BECashFlowAdjustedJournalRem> results = new List<BECashFlowAdjustedJournalRem>();

			CashFlowAdjustedJournalRemGateway cashFlowAdjustedJournalRemGateway = new CashFlowAdjustedJournalRemGateway();

			StringBuilder queryBuilder = new StringBuilder();
			WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);

			queryBuilder.Append(cashFlowAdjustedJournalRemGateway.SelectPhrase);
			// ロック関数が入っている場合は先に追加
			if (withUpdlock)
				queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

			if (beCondition != null)
				AppendWherePhraseRem(whereQueryBuilder, beCondition);

			// ロック関数が入っている場合は後に追加
			if (withUpdlock)
				queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));

			using (IDataReader reader = cashFlowAdjustedJournalRemGateway.ExecuteReader(queryBuilder, whereQueryBuilder.Parameters))
			{
				while (reader.Read())
				{
					results.Add(CreateRemFromReader(reader));
				}
			}

			return results;
		}

		/// <summary>
		/// 付箋を検索する
		/// </summary>
		/// <param name="beCondition">条件情報</param>
		/// <param name="withUpdlock">行ロックチェックしたオブジェクトを返す場合、真</param>
		/// <returns>付箋情報のリスト</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BECashFlowAdjustedJournalRem> SelectRem(BECashFlowAdjustedJournalRemCondition beCondition, bool withUpdlock)
		{
			// An In condition on HeaderId is split into slices of 2000 on a cloned condition. Any
			// other condition, such as the single Id from SelectJournalRemAndHeader, goes straight
			// to SelectRemCore.
			List<BECashFlowAdjustedJournalRem> results = new List<BECashFlowAdjustedJournalRem>();

			#region 分割して検索を行う対応

			//分割して検索を行う必要がある場合
			if (beCondition != null &&
				 beCondition.HeaderIdOperator == WhereQueryOperator.In &&
				 beCondition.HeaderIdCollection != null
				)
			{
				BECashFlowAdjustedJournalRemCondition searchCondition = beCondition.Clone();
				int searchAreaSize = 2000;
				for (int enumerator = 0; enumerator < beCondition.HeaderIdCollection.Count; enumerator += searchAreaSize)
				{
					List<int> searchList = null;
					// The last slice takes the remainder. Example: 3000 HeaderIds are searched as
					// 2000 and then 1000.
					if (enumerator + searchAreaSize >= beCondition.HeaderIdCollection.Count)
					{
						searchList = beCondition.HeaderIdCollection.GetRange(enumerator, beCondition.HeaderIdCollection.Count - enumerator);
					}
					else
					{
						searchList = beCondition.HeaderIdCollection.GetRange(enumerator, searchAreaSize);
					}
					searchCondition.HeaderIdCollection.Clear();
					searchCondition.HeaderIdCollection.AddRange(searchList);
					results.AddRange(this.SelectRemCore(searchCondition, withUpdlock));
				}

				return results;
			}

			#endregion
			else
			{
				return this.SelectRemCore(beCondition, withUpdlock);
			}
		}

		/// <summary>
		/// 資金繰り調整仕訳テーブルから前回最終登録データを取得します
		/// </summary>
		/// <returns>登録日</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int GetLastJournalDate()
		{
			// MAX(Date) always yields one row. It is read through FromDBInt and returned as the
			// stored integer date. The start value 0 is kept only when no row is read.
			int lastJournalDate = 0;
			Database database = new Database();

			// 最終日付を取得するクエリ
			string levelQuery1 = string.Format("SELECT MAX(Date) FROM {0}", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			// クエリ
			using (IDataReader reader = database.ExecuteReader(levelQuery1, CommandBehavior.Default))
			{
				if (reader.Read())
				{
					lastJournalDate = TableGateway.FromDBInt(reader, 0);
				}
			}

			return lastJournalDate;
		}

		/// <summary>
		/// 資金繰り調整仕訳テーブルから番号の最大値を取得します
		/// </summary>
		/// <returns>番号の最大値</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int GetMaxJournaNumber()
		{
			// MAX(Number) over all headers, read through FromDBInt. The start value 0 is kept only
			// when no row is read.
			int maxJournalNumber = 0;
			Database database = new Database();

			// 番号の最大値を取得するクエリ
			string levelQuery = string.Format("SELECT MAX(Number) FROM {0}", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			// クエリ
			using (IDataReader reader = database.ExecuteReader(levelQuery, CommandBehavior.Default))
			{
				if (reader.Read())
				{
					maxJournalNumber = TableGateway.FromDBInt(reader, 0);
				}
			}
			return maxJournalNumber;
		}

		/// <summary>
		/// 使用されている最高の承認権限レベルを取得します
		/// </summary>
		/// <returns>最高承認権限レベル</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEApprovalLevel GetHighestApprovalLevel()
		{
			// Runs five separate queries, one for each approval slot. Each joins the header table
			// to AccAreaUser on that slot's user Id and takes the largest ApprovalRight found.
			Database database = new Database();

			// 承認者1のレベルを取得するクエリ
			string levelQuery1 = string.Format("SELECT MAX(ApprovalRight) FROM ( SELECT ApprovalRight FROM {0}, AccAreaUser WHERE ApprovalAreaUserId1 = AccAreaUser.Id )TARGET", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			// 承認者2のレベルを取得するクエリ
			string levelQuery2 = string.Format("SELECT MAX(ApprovalRight) FROM ( SELECT ApprovalRight FROM {0}, AccAreaUser WHERE ApprovalAreaUserId2 = AccAreaUser.Id )TARGET", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			// 承認者3のレベルを取得するクエリ
			string levelQuery3 = string.Format("SELECT MAX(ApprovalRight) FROM ( SELECT ApprovalRight FROM {0}, AccAreaUser WHERE ApprovalAreaUserId3 = AccAreaUser.Id )TARGET", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			// 承認者4のレベルを取得するクエリ
			string levelQuery4 = string.Format("SELECT MAX(ApprovalRight) FROM ( SELECT ApprovalRight FROM {0}, AccAreaUser WHERE ApprovalAreaUserId4 = AccAreaUser.Id )TARGET", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			// 承認者5のレベルを取得するクエリ
			string levelQuery5 = string.Format("SELECT MAX(ApprovalRight) FROM ( SELECT ApprovalRight FROM {0}, AccAreaUser WHERE ApprovalAreaUserId5 = AccAreaUser.Id )TARGET", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			BEApprovalLevel beApprovalLevel = new BEApprovalLevel();

			// 承認者1のレベル取得クエリ
			using (IDataReader reader = database.ExecuteReader(levelQuery1, CommandBehavior.Default))
			{
				if (reader.Read())
				{
					// MAX returns NULL when no header has a user in that slot, and that NULL
					// becomes ApprovalLevel.None.
					if (reader == null || reader.IsDBNull(0))
					{
						beApprovalLevel.ApprovalLevel1 = ApprovalLevel.None;
					}
					else
					{
						// ApprovalRight is read as Int16 and cast straight to ApprovalLevel.
						beApprovalLevel.ApprovalLevel1 = (ApprovalLevel)reader.GetInt16(0);
					}
				}
			}

			// 承認者2のレベル取得クエリ
			using (IDataReader reader = database.ExecuteReader(levelQuery2, CommandBehavior.Default))
			{
				if (reader.Read())
				{
					if (reader == null || reader.IsDBNull(0))
					{
						beApprovalLevel.ApprovalLevel2 = ApprovalLevel.None;
					}
					else
					{
						beApprovalLevel.ApprovalLevel2 = (ApprovalLevel)reader.GetInt16(0);
					}
				}
			}

			// 承認者3のレベル取得クエリ
			using (IDataReader reader = database.ExecuteReader(levelQuery3, CommandBehavior.Default))
			{
				if (reader.Read())
				{
					if (reader == null || reader.IsDBNull(0))
					{
						beApprovalLevel.ApprovalLevel3 = ApprovalLevel.None;
					}
					else
					{
						beApprovalLevel.ApprovalLevel3 = (ApprovalLevel)reader.GetInt16(0);
					}
				}
			}

			// 承認者4のレベル取得クエリ
			using (IDataReader reader = database.ExecuteReader(levelQuery4, CommandBehavior.Default))
			{
				if (reader.Read())
				{
					if (reader == null || reader.IsDBNull(0))
					{
						beApprovalLevel.ApprovalLevel4 = ApprovalLevel.None;
					}
					else
					{
						beApprovalLevel.ApprovalLevel4 = (ApprovalLevel)reader.GetInt16(0);
					}
				}
			}

			// 承認者5のレベル取得クエリ
			using (IDataReader reader = database.ExecuteReader(levelQuery5, CommandBehavior.Default))
			{
				if (reader.Read())
				{
					if (reader == null || reader.IsDBNull(0))
					{
						beApprovalLevel.ApprovalLevel5 = ApprovalLevel.None;
					}
					else
					{
						beApprovalLevel.ApprovalLevel5 = (ApprovalLevel)reader.GetInt16(0);
					}
				}
			}

			// Each of ApprovalLevel1 to ApprovalLevel5 is set only by its own query, so the slots
			// are never mixed.
			return beApprovalLevel;
		}

		/// <summary>
		/// 登録者のリストを取得します
		/// </summary>
		/// <returns>ユーザＩＤリスト</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<int> GetInputUserList()
		{
			Database database = new Database();

			// DISTINCT returns each input user once, and the ORDER BY sorts them ascending.
			string queryString = string.Format("SELECT DISTINCT InputAreaUserId FROM {0} ORDER BY InputAreaUserId", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);
			List<int> userList = new List<int>();

			// クエリ
			using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
			{
				while (reader.Read())
				{
					userList.Add(TableGateway.FromDBInt(reader, 0));
				}
			}

			return userList;
		}

		/// <summary>
		/// 承認者のリストを取得します
		/// </summary>
		/// <returns>ユーザＩＤリスト</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<int> GetApprovalUserListList()
		{
			Database database = new Database();

			StringBuilder queryString = new StringBuilder();
			// The five approval slots are stacked with UNION ALL, NULLs removed, and then made
			// unique with DISTINCT. A user who approved in several slots appears once. No ORDER BY
			// is written, so the order is not fixed.
			queryString.Append("SELECT DISTINCT ApproveUser FROM ");
			queryString.Append(" (");
			queryString.AppendFormat(" SELECT ApprovalAreaUserId1 AS ApproveUser FROM {0} WHERE ApprovalAreaUserId1 IS NOT NULL", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);
			queryString.Append(" UNION ALL");
			queryString.AppendFormat(" SELECT ApprovalAreaUserId2 AS ApproveUser FROM {0} WHERE ApprovalAreaUserId2 IS NOT NULL", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);
			queryString.Append(" UNION ALL");
			queryString.AppendFormat(" SELECT ApprovalAreaUserId3 AS ApproveUser FROM {0} WHERE ApprovalAreaUserId3 IS NOT NULL", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);
			queryString.Append(" UNION ALL");
			queryString.AppendFormat(" SELECT ApprovalAreaUserId4 AS ApproveUser FROM {0} WHERE ApprovalAreaUserId4 IS NOT NULL", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);
			queryString.Append(" UNION ALL");
			queryString.AppendFormat(" SELECT ApprovalAreaUserId5 AS ApproveUser FROM {0} WHERE ApprovalAreaUserId5 IS NOT NULL", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);
			queryString.Append(" )JH");

			List<int> apuserList = new List<int>();

			// クエリ
			using (IDataReader reader = database.ExecuteReader(queryString.ToString(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					apuserList.Add(TableGateway.FromDBInt(reader, 0));
				}
			}

			return apuserList;
		}

		/// <summary>
		/// 削除済み伝票の件数を取得します
		/// </summary>
		/// <returns>件数</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual EntityDataCount SelectDeletedDataCount()
		{
			EntityDataCount results = new EntityDataCount();

			Database database = new Database();
			StringBuilder queryBuilder = new StringBuilder();
			WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);

			// Returns the header count and the sum of LineTotalCount for headers whose State is in
			// the two deleted states, in the same shape as SelectDataCount.
			queryBuilder.AppendFormat("SELECT COUNT(*), SUM(LineTotalCount) FROM {0}", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			// 削除済み伝票指定
			WhereQueryBuilderHelper.Append(whereQueryBuilder, WhereQueryOperator.In, "State", JournalState.Registered,
										new List<JournalState>(){	
																	JournalState.Deleted, 
																	JournalState.TemporaryDeleted
																});

			// クエリ
			using (IDataReader reader = database.ExecuteReader(queryBuilder.ToString(), whereQueryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				// The WHERE helper writes into queryBuilder, so the string passed to ExecuteReader
				// already holds the State IN filter. Its parameters go along as an array.
				int i = 0;

				if (reader.Read())
				{
					results.HeaderCount = reader.GetInt32(i++);
					results.DataCount = TableGateway.FromDBInt(reader, i++);
				}
			}

			return results;
		}

		/// <summary>
		/// 使用されている勘定科目コードのリストを取得します
		/// </summary>
		/// <returns>勘定科目コードリスト</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<int> GetUsedKmkList()
		{
			// GROUP BY returns each used KmkId once, in ascending order. NULLs are excluded in
			// SQL, so GetInt32 never meets one.
			List<int> result = new List<int>();
			Database database = new Database();

			string queryString = string.Format("SELECT KmkId FROM {0} WHERE KmkId IS NOT NULL GROUP BY KmkId ORDER BY KmkId ASC", CashFlowAdjustedJournalDataGateway.CashFlowAdjustedJournalData);

			// クエリ
			using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
			{
				while (reader.Read())
				{
					result.Add(reader.GetInt32(0));
				}
			}
			return result;
		}

		/// <summary>
		/// 使用されている補助科目コードのリストを取得します
		/// </summary>
		/// <returns>補助科目コードリスト</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<int> GetUsedCyuList()
		{
			// Same pattern as GetUsedKmkList, applied to HojoId on the data table.
			List<int> result = new List<int>();
			Database database = new Database();

			string queryString = string.Format("SELECT HojoId FROM {0} WHERE HojoId IS NOT NULL GROUP BY HojoId ORDER BY HojoId ASC", CashFlowAdjustedJournalDataGateway.CashFlowAdjustedJournalData);

			// クエリ
			using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
			{
				while (reader.Read())
				{
					result.Add(reader.GetInt32(0));
				}
			}
			return result;
		}

		/// <summary>
		/// 使用されている集計コードコードのリストを取得します
		/// </summary>
		/// <returns>集計コードコードリスト</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<int> GetUsedShoList()
		{
			// Same pattern, applied to ShoId on the data table.
			List<int> result = new List<int>();
			Database database = new Database();

			string queryString = string.Format("SELECT ShoId FROM {0} WHERE ShoId IS NOT NULL GROUP BY ShoId ORDER BY ShoId ASC", CashFlowAdjustedJournalDataGateway.CashFlowAdjustedJournalData);

			// クエリ
			using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
			{
				while (reader.Read())
				{
					result.Add(reader.GetInt32(0));
				}
			}
			return result;
		}

		/// <summary>
		/// 使用されている部門コードのリストを取得します
		/// </summary>
		/// <returns>部門コードリスト</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<int> GetUsedBuList()
		{
			// Same pattern, applied to BuId on the data table.
			List<int> result = new List<int>();
			Database database = new Database();

			string queryString = string.Format("SELECT BuId FROM {0} WHERE BuId IS NOT NULL GROUP BY BuId ORDER BY BuId ASC", CashFlowAdjustedJournalDataGateway.CashFlowAdjustedJournalData);

			// クエリ
			using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
			{
				while (reader.Read())
				{
					result.Add(reader.GetInt32(0));
				}
			}
			return result;
		}

		/// <summary>
		/// 管理区分の使用状態リストを取得します
		/// </summary>
		/// <returns>管理区分の使用状態リスト</returns>
		[MethodException(ExceptionVerbType.Get)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<int> GetUsedMgrList()
		{
			// Unlike the other GetUsed lists, MgrId is read from the header table.
			List<int> result = new List<int>();
			Database database = new Database();

			string queryString = string.Format("SELECT MgrId FROM {0} WHERE MgrId IS NOT NULL GROUP BY MgrId ORDER BY MgrId ASC", CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);

			// クエリ
			using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
			{
				while (reader.Read())
				{
					result.Add(reader.GetInt32(0));
				}
			}
			return result;
		}

		/// <summary>
		/// 指定された使用者IDを資金繰り調整仕訳が使用しているかを調べます
		/// </summary>
		/// <param name="areaUserId">UserId</param>
		/// <returns>true[使用中] : false[未使用]</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual bool ContainsAreaUserId(int areaUserId)
		{
			Database database = new Database();

			StringBuilder queryBuilder = new StringBuilder();
			WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);

			queryBuilder.AppendFormat("SELECT {0} Id FROM {1} ", DatabaseFactory.GetTopForSqlServer(1), CashFlowAdjustedJournalHeaderGateway.CashFlowAdjustedJournalHeader);
			// One parameter, @AreaUserId, is compared against the input, delete and five approval
			// user columns. A match on any one of them counts as in use.
			whereQueryBuilder.AppendQuery("WHERE InputAreaUserId = @AreaUserId OR DeleteAreaUserId = @AreaUserId OR ApprovalAreaUserId1 = @AreaUserId OR ApprovalAreaUserId2 = @AreaUserId OR ApprovalAreaUserId3 = @AreaUserId OR ApprovalAreaUserId4 = @AreaUserId OR ApprovalAreaUserId5 = @AreaUserId ");
			whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", areaUserId));
			// This limit is appended after the WHERE, so the WHERE has to be written first.
			queryBuilder.AppendFormat("{0} ", DatabaseFactory.GetTopForPostgeSql(1));

			bool results = false;

			using (IDataReader reader = database.ExecuteReader(queryBuilder.ToString(), whereQueryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				// Read() is true when at least one row matches. The Id itself is never read.
				results = reader.Read();
			}

			return results;
		}

		#endregion Select

		#endregion Public Method
	}
}
