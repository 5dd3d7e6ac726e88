/*
 * Reads and writes rows of the FootNotes table and converts between those rows and BEFootNotes
 * entities. Each method builds parameterised SQL in a StringBuilder and runs it through
 * FootNotesGateway or a new Database instance. Large inputs are cut into several statements:
 * BatchInsert and both BatchDelete overloads flush once a parameter list reaches 2000, the
 * condition-based Delete splits long In lists and calls DeleteCore once per block combination, and
 * the copy-range Select queries MgrBuList ten entries at a time. New rows get their ids from
 * DAIdGenerator. The column order Id, type and number columns, the seven ID columns, Text,
 * UpdateTime is shared by CreateFromReader, SetCmdParams and the gateway Insert and Update calls,
 * so changing it in one place means changing all of them.
 */
namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using TORMETO.Acc.BusinessEntity;
	using TORMETO.BaseFramework;
	using TORMETO.BaseFramework.DataAccess;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// The class and most of its public methods carry framework attributes for exception context,
	/// logging, session and transactions. Deriving from ContextBoundObject lets such context
	/// attributes take part in calls to the object.
	/// </summary>
	[ExceptionContext("脚注・備考データ", "DAFNS", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAFootNotes : System.ContextBoundObject
	{
		#region メンバ
		/// <summary>指定ブロック数ごとに削除を行うための定数</summary>
		protected const int BatchDeleteBlockCount = 10;
		/// <summary>指定ブロック数ごとに選択を行うための定数</summary>
		protected const int BatchSelectBlockCount = 10;
		/// <summary>引き渡しパラメータ最大数の制約からSELECT抽出を行うID数</summary>
		private const int SelectBlockMaxCount = 280;
		/// <summary>情報用文字列</summary>
		internal const string Info = "脚注・備考データ";
		/// <summary>エラー対象用文字列</summary>
		internal const string ErrCode = "DAFNS";
		#endregion

		#region 更新メソッド
		/// <summary>
		/// 脚注・備考データの脚注テキストを更新します。テキストが空の場合はデータを削除します。
		/// </summary>
		/// <param name="beFootNotes">脚注・備考Beクラスのインスタンス</param>
		/// <param name="affectedCount">影響を受けた行数を受け取る参照型パラメータ</param>
		/// <returns>脚注・備考Beクラスのインスタンス</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEFootNotes UpDateBEFootNotesText(BEFootNotes beFootNotes, out int affectedCount)
		{
			// Both branches act on the row with beFootNotes.Id. When Text is null or empty, the
			// row is deleted and null is returned instead of the entity, so callers must handle a
			// null result. Otherwise only Text and UpdateTime are written, and the same entity
			// comes back with its new UpdateTime. In both branches affectedCount is the count the
			// call reports.
			var gw = new FootNotesGateway();

			// The time is stamped before the branch, so in the update branch the entity and the
			// stored row hold the same value.
			beFootNotes.UpdateTime = DateTime.Now;

			if (string.IsNullOrEmpty(beFootNotes.Text))
			{
				// 脚注テキストが空の場合は、レコードを削除します
				affectedCount = gw.Delete(beFootNotes.Id);
				beFootNotes = null;
			}
			else
			{
				var query = new StringBuilder();
				// builder is constructed over query, so any condition it adds lands in the same
				// text after the SET clause, and its Parameters list holds @Text and @UpdateTime
				// alongside its own.
				var builder = new WhereQueryBuilder(query);

				query.AppendFormat("UPDATE {0} SET Text = @Text, UpdateTime = @UpdateTime",
					"FootNotes");
				builder.Parameters.Add(DatabaseFactory.CreateParameter("@Text", DbType.String,
					4000, beFootNotes.Text));
				builder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime",
					DbType.DateTime, TableGateway.ToDBDateTime(beFootNotes.UpdateTime)));

				// The Id condition is added through builder, and its parameter is returned
				// together with @Text and @UpdateTime by GetParameterArray below.
				builder.Append<int>("Id", beFootNotes.Id, true);

				// This runs on a fresh Database instance rather than on the gateway. affectedCount
				// takes whatever ExecuteCommand reports.
				affectedCount = (new Database()).ExecuteCommand
					(query.ToString(), builder.GetParameterArray());
			}

			return beFootNotes;
		}

		/// <summary>
		/// 指定した脚注を一括追加します。
		/// PK値を設定します。
		/// </summary>
		/// <param name="beFootNotesList">指定した脚注</param>
		/// <param name="affectedCount">追加件数</param>
		/// <returns>PKがセットされた脚注</returns>
		[MethodException(ExceptionVerbType.Create)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEFootNotes> BatchInsert(
			List<BEFootNotes> beFootNotesList, out int affectedCount)
		{
			// Reserves a block of consecutive ids in a single DAIdGenerator call and assigns them
			// in list order. It then writes the rows as multi-statement INSERT batches. Each row
			// adds one INSERT statement and 15 parameters whose names end in the row's position
			// within the current batch, such as @Id1 and @Id2. The entities are changed in place,
			// the same list is returned, and affectedCount is the sum over all batches.
			var gw = new FootNotesGateway();

			StringBuilder queryString = new StringBuilder();
			List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

			// A single timestamp is taken for the whole call, so every row inserted here carries
			// the same UpdateTime.
			DateTime now = DateTime.Now;

			int batchObjectCounter = 0;

			affectedCount = 0;

			int? id = new DAIdGenerator().New("FootNotes", beFootNotesList.Count);

			foreach (BEFootNotes o in beFootNotesList)
			{
				batchObjectCounter++;

				o.Id = (int)id;
				o.UpdateTime = now;

				// The row's SQL text and its parameters must use the same suffix, so both take
				// batchObjectCounter as text.
				MakeInsertSQL(queryString, batchObjectCounter.ToString(),
					"FootNotes", gw.ColumnList);

				SetCmdParams(cmdParams, batchObjectCounter.ToString(), o);

				id++;

				// n行単位でDBを更新する
				if (cmdParams.Count >= 2000)
				{
					// Each row adds 15 parameters, so the first flush comes after the 134th row
					// (133 × 15 = 1995, 134 × 15 = 2010). The text, the parameter list and the
					// counter then start afresh, so names such as @Id1 repeat only in a new
					// statement.
					affectedCount += gw.ExecuteCommand(queryString, cmdParams);
					queryString = new StringBuilder();
					cmdParams = new List<IDbDataParameter>();
					batchObjectCounter = 0;
				}
			}

			// 残りをDBに書き出す
			if (queryString.Length > 0)
			{
				// Writes the rows left after the last flush. With an empty list nothing is written
				// and affectedCount stays 0.
				affectedCount += gw.ExecuteCommand(queryString, cmdParams);
			}

			return beFootNotesList;
		}

		/// <summary>
		/// insert文を作成します。
		/// </summary>
		/// <param name="queryString">StringBuilder</param>
		/// <param name="numberString">数字文字列</param>
		/// <param name="physicalTableName">物理テーブル名</param>
		/// <param name="columns">カラム名配列</param>
		/// <returns>StringBuilder</returns>
		private StringBuilder MakeInsertSQL(StringBuilder queryString,
			string numberString, string physicalTableName, string[] columns)
		{
			// Appends one statement of the form INSERT INTO table (c1, c2, ...) VALUES (@c1N,
			// @c2N, ...); where N is numberString, and returns the same builder it was given.
			// Placeholders are built from the column names, so each @<column>N needs a parameter
			// of exactly that name from SetCmdParams.
			queryString.AppendFormat("INSERT INTO {0} (", physicalTableName);

			foreach (string column in columns)
			{
				queryString.Append(column);
				queryString.Append(", ");
			}

			// Removes the ", " left after the last column name.
			queryString.Remove(queryString.Length - 2, 2);
			queryString.AppendFormat(") VALUES (", numberString);

			foreach (string column in columns)
			{
				queryString.Append("@");
				queryString.Append(column);
				// AppendLine ends each placeholder with a line break before its comma, giving for
				// example "@Id3" followed by a new line and ", ". SQL treats the break as
				// whitespace.
				queryString.AppendLine(numberString);
				queryString.Append(", ");
			}

			// Performs the same trim on the VALUES list, which leaves the line break after the
			// final placeholder in place.
			queryString.Remove(queryString.Length - 2, 2);
			queryString.AppendFormat(");", numberString);

			// Each statement ends with ";" and a line break, so the statements for many rows can
			// be sent together as one command text.
			queryString.AppendLine();

			return queryString;
		}

		/// <summary>
		/// SQL文で使用するパラメータセットを作成します。
		/// </summary>
		/// <param name="cmdParams">IDbDataParameterのリスト</param>
		/// <param name="numberString">数字文字列</param>
		/// <param name="beFootNoes">BEFootNotes</param>
		/// <returns>IDbDataParameterのリスト</returns>
		private List<IDbDataParameter> SetCmdParams(List<IDbDataParameter> cmdParams,
			string numberString, BEFootNotes beFootNoes)
		{
			// Adds the 15 parameters for one row, named @<column>N, in the same column order that
			// CreateFromReader reads. The nullable ID columns go through TableGateway.ToDBInt and
			// UpdateTime goes through ToDBDateTime, as in the single-row Insert, so batch and
			// single inserts convert values the same way. Text is declared with size 4000.
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@Id" + numberString, DbType.Int32, beFootNoes.Id));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@FootNotesProgramType" + numberString, DbType.Int16, beFootNoes.FootNotesProgramType));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@NpcPaperType" + numberString, DbType.Int16, beFootNoes.NpcPaperType));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@NpcBudgetType" + numberString, DbType.Int16, beFootNoes.NpcBudgetType));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@BudgetNumber" + numberString, DbType.Int16, beFootNoes.BudgetNumber));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@FootNotesType" + numberString, DbType.Int16, beFootNoes.FootNotesType));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@MgrId" + numberString, DbType.Int32, TableGateway.ToDBInt(beFootNoes.MgrId)));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@MgrGroupId" + numberString, DbType.Int32, TableGateway.ToDBInt(beFootNoes.MgrGroupId)));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@BuGroupId" + numberString, DbType.Int32, TableGateway.ToDBInt(beFootNoes.BuGroupId)));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@BuId" + numberString, DbType.Int32, TableGateway.ToDBInt(beFootNoes.BuId)));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@KmkId" + numberString, DbType.Int32, TableGateway.ToDBInt(beFootNoes.KmkId)));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@HojoId" + numberString, DbType.Int32, TableGateway.ToDBInt(beFootNoes.HojoId)));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@ShoId" + numberString, DbType.Int32, TableGateway.ToDBInt(beFootNoes.ShoId)));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@Text" + numberString, DbType.String, 4000, beFootNoes.Text));
			cmdParams.Add(DatabaseFactory.CreateParameter
				("@UpdateTime" + numberString, DbType.DateTime, TableGateway.ToDBDateTime(beFootNoes.UpdateTime)));
			return cmdParams;
		}
		#endregion

		#region 選択メソッド
		/// <summary>
		/// 指定した条件の脚注を複数取得
		/// </summary>
		/// <returns>脚注・備考Beクラスのインスタンスリスト（条件にマッチしない場合は空のリスト）</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public List<BEFootNotes> Select(BEBudgetCopyToFinancialStatementsCondition copyCondition)
		{
			// Runs SelectCore once for each block of up to 10 MgrBuList entries and joins the
			// results in block order. For example, 25 entries give blocks starting at 0, 10 and 20
			// with sizes 10, 10 and 5. With an empty MgrBuList the loop does not run and an empty
			// list is returned.
			var resultTable = new List<BEFootNotes>();
			for (int i = 0; i < copyCondition.MgrBuList.Count; i = i + 10)
			{
				List<MgrBuCondition> mgrBuList = null;
				// When 10 or fewer entries remain, the rest is taken. Because of the >=, an exact
				// final block of 10 also goes through this branch.
				if (i + 10 >= copyCondition.MgrBuList.Count)
				{
					mgrBuList = copyCondition.MgrBuList.GetRange(i, copyCondition.MgrBuList.Count - i);
				}
				else
				{
					mgrBuList = copyCondition.MgrBuList.GetRange(i, 10);
				}

				resultTable.AddRange(SelectCore(copyCondition, mgrBuList));
			}
			return resultTable;
		}

		/// <summary>
		/// 脚注テーブルからコピー対象のデータを選択する
		/// </summary>
		public List<BEFootNotes> SelectCore(BEBudgetCopyToFinancialStatementsCondition copyCondition, List<MgrBuCondition> mgrBuList)
		{
			// Builds one SELECT over FootNotes limited to budget-program footnote rows. A row must
			// match a paper type and a budget type derived from CopyType, and its Mgr/Bu columns
			// must match any entry of mgrBuList. Parameters go into cmdParams as their names are
			// written. Rows are mapped by CreateFromReader, so SELECT * must return the columns in
			// the order it expects.
			var resultTable = new List<BEFootNotes>();

			var footGw = new FootNotesGateway();
			var query = new StringBuilder();
			var whereText = new StringBuilder();
			var cmdParams = new List<IDbDataParameter>();

			query.AppendFormat("SELECT * FROM {0} WHERE FootNotesProgramType = @FootNotesProgramType AND FootNotesType = @FootNotesType",
				"FootNotes");
			cmdParams.Add(DatabaseFactory.CreateParameter("@FootNotesProgramType", (int)FootNotesProgramType.Budget));
			cmdParams.Add(DatabaseFactory.CreateParameter("@FootNotesType", DbType.Int16, (int)FootNotesType.Foot));

			// コピー範囲による範囲のQueryを作成
			int paramNumber = 0;
			// The helper adds @NpcPaperTypeN parameters to cmdParams and returns their names
			// joined by commas for the IN list. The budget-type helper does the same under its own
			// prefix, so both can number from 1 without clashing.
			whereText = CreateWherePaperType(copyCondition.CopyType, cmdParams);
			query.AppendFormat(" AND NpcPaperType IN({0})", whereText);

			whereText = new StringBuilder();
			whereText = CreateWhereBudgetType(copyCondition.CopyType, cmdParams);
			query.AppendFormat(" AND NpcBudgetType IN({0})", whereText);

			// コピー範囲元による範囲のQueryを作成
			paramNumber = 0;
			whereText = new StringBuilder();
			// Each entry becomes one parenthesised group, and the groups are joined by OR.
			// paramNumber is the entry's position in this block, which keeps names such as @MgrId1
			// and @BuId2 unique within one query. For example, [Mgr 0, Bu 7] gives (MgrId IS NULL
			// AND MgrGroupId IS NULL AND BuId IS NULL AND BuGroupId IS NULL) OR (BuId = @BuId2 AND
			// MgrGroupId IS NULL AND BuGroupId IS NULL).
			foreach (var mgrBu in mgrBuList)
			{
				if (whereText.Length > 0)
				{
					whereText.Append(" OR ");
				}

				paramNumber++;

				whereText.Append("(");
				if (mgrBu.Type == MgrBuConditionType.Mgr)
				{
					// A Mgr entry with Id 0 matches rows with no manager, manager group, unit or
					// unit group set, and it adds no parameter.
					if (mgrBu.Id == 0)
					{
						whereText.AppendFormat(" MgrId IS NULL", paramNumber.ToString());
						whereText.AppendFormat(" AND MgrGroupId IS NULL", paramNumber.ToString());
						whereText.AppendFormat(" AND BuId IS NULL", paramNumber.ToString());
						whereText.AppendFormat(" AND BuGroupId IS NULL", paramNumber.ToString());
					}
					else
					{
						whereText.AppendFormat(" MgrId = @MgrId{0}", paramNumber.ToString());
						whereText.AppendFormat(" AND MgrGroupId IS NULL", paramNumber.ToString());
						whereText.AppendFormat(" AND BuId IS NULL", paramNumber.ToString());
						whereText.AppendFormat(" AND BuGroupId IS NULL", paramNumber.ToString());
						cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
					}
				}
				else if (mgrBu.Type == MgrBuConditionType.MgrGroup)
				{
					whereText.AppendFormat(" MgrGroupId = @MgrGroupId{0}", paramNumber.ToString());
					whereText.AppendFormat(" AND MgrId IS NULL", paramNumber.ToString());
					whereText.AppendFormat(" AND BuId IS NULL", paramNumber.ToString());
					whereText.AppendFormat(" AND BuGroupId IS NULL", paramNumber.ToString());
					cmdParams.Add(DatabaseFactory.CreateParameter("@MgrGroupId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
				}
				else if (mgrBu.Type == MgrBuConditionType.Bu)
				{
					// A Bu entry does not test MgrId, so it matches rows for that unit whether or
					// not MgrId is set.
					whereText.AppendFormat(" BuId = @BuId{0}", paramNumber.ToString());
					whereText.AppendFormat(" AND MgrGroupId IS NULL", paramNumber.ToString());
					whereText.AppendFormat(" AND BuGroupId IS NULL", paramNumber.ToString());
					cmdParams.Add(DatabaseFactory.CreateParameter("@BuId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
				}
				else
				{
					whereText.AppendFormat(" BuGroupId = @BuGroupId{0}", paramNumber.ToString());
					whereText.AppendFormat(" AND MgrGroupId IS NULL", paramNumber.ToString());
					whereText.AppendFormat(" AND BuId IS NULL", paramNumber.ToString());
					cmdParams.Add(DatabaseFactory.CreateParameter("@BuGroupId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
				}
				whereText.Append(")");
			}

			// The whole OR list is wrapped in one pair of parentheses so that it binds as a single
			// condition after the earlier ANDs.
			query.AppendFormat(" AND ({0})", whereText);

			if (query.Length > 0)
			{
				// The using block disposes the reader once every row has been mapped.
				using (var reader = footGw.ExecuteReader(query, cmdParams))
				{
					while (reader.Read())
					{
						resultTable.Add(CreateFromReader(reader));
					}
				}
			}

			return resultTable;
		}

		/// <summary>
		/// コピータイプによるコピー範囲のQueryを作成
		/// </summary>
		private StringBuilder CreateWherePaperType(List<BudgetCopyToFinancialStatementsType> copyType, List<IDbDataParameter> cmdParams)
		{
			// Maps copy types to paper types. BNV or IE selects BS, IB or IBI selects PL, and FIE
			// or FIB selects Seizogenkateikeisan. Each paper type is added at most once, in that
			// fixed order, however many matching copy types there are. For example,
			// [FirstBudgetCopyToIE, NextBudgetCopyToFIB] gives "@NpcPaperType1, @NpcPaperType2"
			// with the values BS and Seizogenkateikeisan.
			int paramNumber = 0;
			var whereText = new StringBuilder();

			if (copyType.Exists(target =>
					target == BudgetCopyToFinancialStatementsType.FirstBudgetCopyToBNV
					|| target == BudgetCopyToFinancialStatementsType.FirstBudgetCopyToIE
			))
			{
				paramNumber++;
				var paramName = String.Format("@NpcPaperType{0}", paramNumber);
				whereText.Append(paramName);
				cmdParams.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int16, NpcPaperType.BS));
			}
			if (copyType.Exists(target =>
					target == BudgetCopyToFinancialStatementsType.NextBudgetCopyToIB
					|| target == BudgetCopyToFinancialStatementsType.NextBudgetCopyToIBI
			))
			{
				paramNumber++;
				// The comma is written only after an earlier name, so the text stays well formed
				// whichever of the blocks match.
				if (whereText.Length > 0)
				{
					whereText.Append(", ");
				}

				var paramName = String.Format("@NpcPaperType{0}", paramNumber);
				whereText.Append(paramName);
				cmdParams.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int16, NpcPaperType.PL));
			}
			if (copyType.Exists(target =>
					target == BudgetCopyToFinancialStatementsType.FirstBudgetCopyToFIE
					|| target == BudgetCopyToFinancialStatementsType.NextBudgetCopyToFIB
			))
			{
				paramNumber++;
				if (whereText.Length > 0)
				{
					whereText.Append(", ");
				}

				var paramName = String.Format("@NpcPaperType{0}", paramNumber);
				whereText.Append(paramName);
				cmdParams.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int16, NpcPaperType.Seizogenkateikeisan));
			}

			return whereText;
		}

		/// <summary>
		/// コピー対象（予算or決算）による範囲のQueryを作成
		/// </summary>
		private StringBuilder CreateWhereBudgetType(List<BudgetCopyToFinancialStatementsType> copyType, List<IDbDataParameter> cmdParams)
		{
			// Maps copy types to budget kinds. IB, BNV and FIE select Budget, while IBI, IE and
			// FIB select Actual. For the input [FirstBudgetCopyToIE, NextBudgetCopyToFIB] only the
			// second block matches, which gives "@NpcBudgetType1" bound to Actual. A list that
			// contains both kinds gives two names.
			int paramNumber = 0;
			var whereText = new StringBuilder();

			if (copyType.Exists(target =>
					target == BudgetCopyToFinancialStatementsType.NextBudgetCopyToIB
					|| target == BudgetCopyToFinancialStatementsType.FirstBudgetCopyToBNV
					|| target == BudgetCopyToFinancialStatementsType.FirstBudgetCopyToFIE
			))
			{
				paramNumber++;
				var paramName = String.Format("@NpcBudgetType{0}", paramNumber);
				whereText.Append(paramName);
				cmdParams.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int16, NpcBudgetType.Budget));
			}
			if (copyType.Exists(target =>
					target == BudgetCopyToFinancialStatementsType.NextBudgetCopyToIBI
					|| target == BudgetCopyToFinancialStatementsType.FirstBudgetCopyToIE
					|| target == BudgetCopyToFinancialStatementsType.NextBudgetCopyToFIB
			))
			{
				paramNumber++;
				if (whereText.Length > 0)
				{
					whereText.Append(", ");
				}

				var paramName = String.Format("@NpcBudgetType{0}", paramNumber);
				whereText.Append(paramName);
				cmdParams.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int16, NpcBudgetType.Actual));
			}

			return whereText;
		}
		#endregion

		#region 削除メソッド
		/// <summary>
		/// 指定した条件の脚注を一括で削除
		/// 削除されたレコード数を返します。
		/// </summary>
		/// <param name="beFootNotesCondition">Remove条件となるBEFootNotesCondition</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEFootNotesCondition beFootNotesCondition)
		{
			// A null condition goes straight to DeleteCore, which then adds no WHERE phrase, so
			// the statement covers every row of FootNotes.
			if (beFootNotesCondition == null)
			{
				return this.DeleteCore(beFootNotesCondition);
			}

			// && binds tighter than ||, so each collection's count is tested together with its own
			// operator. Splitting happens only when at least one ID collection is non-empty and
			// uses In or NotIn. Otherwise a single DeleteCore call handles the condition as given.
			if (beFootNotesCondition.MgrIdCollection.Count > 0
				&& (beFootNotesCondition.MgrIdOperator == WhereQueryOperator.In
					|| beFootNotesCondition.MgrIdOperator == WhereQueryOperator.NotIn)
				|| beFootNotesCondition.BuIdCollection.Count > 0
				&& (beFootNotesCondition.BuIdOperator == WhereQueryOperator.In
					|| beFootNotesCondition.BuIdOperator == WhereQueryOperator.NotIn)
				|| beFootNotesCondition.MgrGroupIdCollection.Count > 0
				&& (beFootNotesCondition.MgrGroupIdOperator == WhereQueryOperator.In
					|| beFootNotesCondition.MgrGroupIdOperator == WhereQueryOperator.NotIn)
				|| beFootNotesCondition.BuGroupIdCollection.Count > 0
				&& (beFootNotesCondition.BuGroupIdOperator == WhereQueryOperator.In
					|| beFootNotesCondition.BuGroupIdOperator == WhereQueryOperator.NotIn)
				|| beFootNotesCondition.KmkIdCollection.Count > 0
				&& (beFootNotesCondition.KmkIdOperator == WhereQueryOperator.In
					|| beFootNotesCondition.KmkIdOperator == WhereQueryOperator.NotIn)
				|| beFootNotesCondition.HojoIdCollection.Count > 0
				&& (beFootNotesCondition.HojoIdOperator == WhereQueryOperator.In
					|| beFootNotesCondition.HojoIdOperator == WhereQueryOperator.NotIn)
				|| beFootNotesCondition.ShoIdCollection.Count > 0
				&& (beFootNotesCondition.ShoIdOperator == WhereQueryOperator.In
					|| beFootNotesCondition.ShoIdOperator == WhereQueryOperator.NotIn))
			{
				// IDパラメータがInかNotInの場合は、SQL引数のパラメータ上限を超えないようにする
				var splitParametersTupleList = this.CreateSplitParametersTupleList(beFootNotesCondition);
				// One clone is reused throughout. Before each call its seven ID collections are
				// cleared and refilled from the tuple, while the other fields copied by Clone stay
				// the same for every call.
				var splitCondition = beFootNotesCondition.Clone();

				int deletedCount = 0;

				foreach (var parameterTuple in splitParametersTupleList)
				{
					splitCondition.MgrIdCollection.Clear();
					splitCondition.BuIdCollection.Clear();
					splitCondition.MgrGroupIdCollection.Clear();
					splitCondition.BuGroupIdCollection.Clear();
					splitCondition.KmkIdCollection.Clear();
					splitCondition.HojoIdCollection.Clear();
					splitCondition.ShoIdCollection.Clear();

					splitCondition.MgrIdCollection.AddRange(parameterTuple.Item1);
					splitCondition.BuIdCollection.AddRange(parameterTuple.Item2);
					splitCondition.MgrGroupIdCollection.AddRange(parameterTuple.Item3);
					splitCondition.BuGroupIdCollection.AddRange(parameterTuple.Item4);
					splitCondition.KmkIdCollection.AddRange(parameterTuple.Item5);
					splitCondition.HojoIdCollection.AddRange(parameterTuple.Item6);
					splitCondition.ShoIdCollection.AddRange(parameterTuple.Item7);

					// Each block combination runs as its own DELETE, and the returned counts are
					// added together.
					deletedCount += this.DeleteCore(splitCondition);
				}

				return deletedCount;
			}

			return this.DeleteCore(beFootNotesCondition);
		}

		/// <summary>
		/// 分割した引数のリストを作成し、作成したリストのタプルを取得する
		/// </summary>
		private List<PTuple<List<int>, List<int>, List<int>, List<int>, List<int>, List<int>, List<int>>>
			CreateSplitParametersTupleList(BEFootNotesCondition beCondition)
		{
			// Builds every combination of blocks across the seven ID collections as a nested
			// product in the order mgr × bu × mgrGroup × buGroup × kmk × sho × hojo. An empty
			// collection contributes one empty block, so it does not remove combinations. HojoId
			// is split last, inside each combination, with a block size that fills what the other
			// six blocks leave of 2000.
			var splitParametersTupleList =
				new List<PTuple<List<int>, List<int>, List<int>, List<int>, List<int>, List<int>, List<int>>>();

			// The nested lambdas capture these counts, and each outer ForEach overwrites its count
			// as it moves to the next block, so the innermost code sees the sizes of the current
			// blocks.
			int mgrIdCount = 0;
			int buIdCount = 0;
			int mgrGroupIdCount = 0;
			int buGroupIdCount = 0;
			int kmkIdCount = 0;

			// Every In list except HojoId is cut into blocks of SelectBlockMaxCount (280), while a
			// NotIn list stays whole. For example, 600 MgrIds give blocks of 280, 280 and 40.
			List<List<int>> mgrIdBlockList = this.SplitIdCollection(
				beCondition.MgrIdCollection, beCondition.MgrIdOperator, SelectBlockMaxCount);
			List<List<int>> buIdBlockList = this.SplitIdCollection(
				beCondition.BuIdCollection, beCondition.BuIdOperator, SelectBlockMaxCount);
			List<List<int>> mgrGroupIdBlockList = this.SplitIdCollection(
				beCondition.MgrGroupIdCollection, beCondition.MgrGroupIdOperator, SelectBlockMaxCount);
			List<List<int>> buGroupIdBlockList = this.SplitIdCollection(
				beCondition.BuGroupIdCollection, beCondition.BuGroupIdOperator, SelectBlockMaxCount);
			List<List<int>> kmkIdBlockList = this.SplitIdCollection(
				beCondition.KmkIdCollection, beCondition.KmkIdOperator, SelectBlockMaxCount);
			List<List<int>> shoIdBlockList = this.SplitIdCollection(
				beCondition.ShoIdCollection, beCondition.ShoIdOperator, SelectBlockMaxCount);

			mgrIdBlockList.ForEach(
				mgrIdBlock =>
				{
					mgrIdCount = mgrIdBlock.Count;

					buIdBlockList.ForEach(
						buIdBlock =>
						{
							buIdCount = buIdBlock.Count;

							mgrGroupIdBlockList.ForEach(
								mgrGroupIdBlock =>
								{
									mgrGroupIdCount = mgrGroupIdBlock.Count;

									buGroupIdBlockList.ForEach(
										buGroupIdBlock =>
										{
											buGroupIdCount = buGroupIdBlock.Count;

											kmkIdBlockList.ForEach(
												kmkIdBlock =>
												{
													kmkIdCount = kmkIdBlock.Count;

													shoIdBlockList.ForEach(
														shoIdBlock =>
														{
															// 条件パラメータの登録数を引いた件数を作成に使用する要素が取得できる
															int hojoBlockMaxCount 
																= 2000 
																- mgrIdCount - buIdCount - mgrGroupIdCount
																- buGroupIdCount - kmkIdCount
																- shoIdBlock.Count;

															// For example, one MgrId block of 280 with every
															// other collection empty leaves 2000 − 280 = 1720
															// for HojoId. 3500 HojoIds then split into 1720,
															// 1720 and 60, which gives three tuples for that
															// MgrId block. A NotIn HojoId list stays whole
															// whatever this size is.
															var hojoIdBlockList = this.SplitIdCollection(
																beCondition.HojoIdCollection, beCondition.HojoIdOperator, hojoBlockMaxCount);

															hojoIdBlockList.ForEach(
																(hojoIdBlock) =>
																{
																	// The tuple holds the block lists themselves, and
																	// Delete copies their items into the clone with
																	// AddRange.
																	var tuple = PTuple.Create(mgrIdBlock, buIdBlock, mgrGroupIdBlock,
																		buGroupIdBlock, kmkIdBlock, hojoIdBlock, shoIdBlock);
																	splitParametersTupleList.Add(tuple);
																});
														});
											});
									});
							});
					});
			});

			return splitParametersTupleList;
		}

		/// <summary>
		/// 引数を分割する件数ごとのリストにして列挙を返す
		/// </summary>
		/// <param name="ids">分割するパラメータの中身</param>
		/// <param name="targetIdOperator">IDsのオペレータ</param>
		/// <param name="blockMaxCount">分割する件数</param>
		/// <returns>引数を分割する件数の要素数を持ったリスト</returns>
		private List<List<int>> SplitIdCollection(List<int> ids, WhereQueryOperator targetIdOperator, int blockMaxCount)
		{
			// Splits ids into consecutive ranges of at most blockMaxCount items, keeping the
			// original order.
			var returnIdsCollection = new List<List<int>>();

			if (ids.Count <= 0)
			{
				// An empty input yields one empty block rather than none, so the nested loops in
				// CreateSplitParametersTupleList still run once for that collection.
				returnIdsCollection.Add(new List<int>());
				return returnIdsCollection;
			}

			// NOT IN の条件は分割すると除外範囲が変わるため、分割せずに1ブロックで返す
			if (targetIdOperator == WhereQueryOperator.NotIn)
			{
				// The input list itself is returned as the single block.
				returnIdsCollection.Add(ids);
				return returnIdsCollection;
			}

			int writeIndex = 0;

			while (writeIndex < ids.Count)
			{
				int remainingCount = ids.Count - writeIndex;
				// For example, 5 ids with a blockMaxCount of 2 give the ranges (0, 2), (2, 2) and
				// (4, 1).
				int blockCount = remainingCount <= blockMaxCount ? remainingCount : blockMaxCount;

				returnIdsCollection.Add(ids.GetRange(writeIndex, blockCount));

				writeIndex += blockCount;
			}

			return returnIdsCollection;
		}

		/// <summary>
		/// 指定した条件の脚注を一括で削除(SQL作成・実行部分)
		/// 削除されたレコード数を返します。
		/// </summary>
		/// <param name="beFootNotesCondition">Remove条件となるBEFootNotesCondition</param>
		/// <returns>削除件数</returns>
		public virtual int DeleteCore(BEFootNotesCondition beFootNotesCondition)
		{
			// Builds DELETE FROM FootNotes and adds the condition's WHERE phrase through builder2,
			// which writes into builder1. The statement then runs with the parameters that
			// builder2 collected. Delete calls this both for an unsplit condition and once for
			// each split block.
			var gw = new FootNotesGateway();
			var builder1 = new StringBuilder();
			var builder2 = new WhereQueryBuilder(builder1);

			builder1.Append("DELETE FROM FootNotes");

			if (beFootNotesCondition != null)
			{
				AppendWherePhrase(builder2, beFootNotesCondition);
			}

			return gw.ExecuteCommand(builder1, builder2.Parameters);
		}

		/// <summary>
		/// 脚注テーブルから削除する
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int BatchDelete(BEFootNotesCopyCondition beFootNotesCopyCondition, BuManageMode buManageMode, bool npcPaperTypeKind)
		{
			// Deletes rows with the condition's program type, budget type, budget number and
			// footnote type whose Mgr/Bu columns match any entry of CopyToMgrBuList. It uses the
			// same per-entry groups as SelectCore and runs as many statements as the parameter
			// limit requires.
			var queryBaseString = new StringBuilder();

			// queryで使用される共通パラメータを設定するラムダ式
			Action<List<IDbDataParameter>> setCmdParamsBase = cmdParam =>
			{
				cmdParam.Add(DatabaseFactory.CreateParameter("@FootNotesProgramType",
					DbType.Int16, beFootNotesCopyCondition.FootNotesProgramType));
				cmdParam.Add(DatabaseFactory.CreateParameter("@NpcBudgetType",
					DbType.Int16, beFootNotesCopyCondition.NpcBudgetType));
				cmdParam.Add(DatabaseFactory.CreateParameter("@BudgetNumber",
					DbType.Int16, beFootNotesCopyCondition.BudgetNumber));
				cmdParam.Add(DatabaseFactory.CreateParameter("@FootNotesType",
					DbType.Int16, beFootNotesCopyCondition.FootNotesType));
			};

			int deleteCount = 0;

			queryBaseString.AppendFormat("DELETE FROM {0} " +
				"WHERE FootNotesProgramType = @FootNotesProgramType AND NpcBudgetType = @NpcBudgetType AND BudgetNumber = @BudgetNumber AND FootNotesType = @FootNotesType",
				"FootNotes");

			// This is added with Append rather than AppendFormat, so "{0}" remains as a slot that
			// string.Format fills with the OR groups for each statement.
			queryBaseString.Append(" AND ({0})");

			var inParamString2 = new StringBuilder();
			List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
			int paramNumber = 0;

			// paramNumber numbers the entries within the current statement. A Mgr entry with Id 0
			// adds a group but no parameter, so only entries that carry a parameter count toward
			// the 2000 limit.
			foreach (var mgrBu in beFootNotesCopyCondition.CopyToMgrBuList)
			{
				paramNumber++;

				if (inParamString2.Length > 0)
				{
					inParamString2.Append(" OR");
				}

				if (mgrBu.Type == MgrBuConditionType.Mgr)
				{
					if (mgrBu.Id == 0)
					{
						inParamString2.Append(" (MgrId IS NULL");
						inParamString2.Append(" AND MgrGroupId IS NULL");
						inParamString2.Append(" AND BuId IS NULL");
						inParamString2.Append(" AND BuGroupId IS NULL)");
					}
					else
					{
						inParamString2.AppendFormat(" (MgrId = @MgrId{0}", paramNumber.ToString());
						cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
						inParamString2.Append(" AND MgrGroupId IS NULL");
						inParamString2.Append(" AND BuId IS NULL");
						inParamString2.Append(" AND BuGroupId IS NULL)");
					}
				}
				else if (mgrBu.Type == MgrBuConditionType.MgrGroup)
				{
					inParamString2.AppendFormat(" (MgrGroupId = @MgrGroupId{0}", paramNumber.ToString());
					cmdParams.Add(DatabaseFactory.CreateParameter("@MgrGroupId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
					inParamString2.Append(" AND MgrId IS NULL");
					inParamString2.Append(" AND BuId IS NULL");
					inParamString2.Append(" AND BuGroupId IS NULL)");
				}
				else if (mgrBu.Type == MgrBuConditionType.Bu)
				{
					inParamString2.AppendFormat(" (BuId = @BuId{0}", paramNumber);
					cmdParams.Add(DatabaseFactory.CreateParameter("@BuId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
					inParamString2.Append(" AND MgrGroupId IS NULL");
					inParamString2.Append(" AND BuGroupId IS NULL)");
				}
				else
				{
					inParamString2.AppendFormat(" (BuGroupId = @BuGroupId{0}", paramNumber.ToString());
					cmdParams.Add(DatabaseFactory.CreateParameter("@BuGroupId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
					inParamString2.Append(" AND MgrGroupId IS NULL");
					inParamString2.Append(" AND BuId IS NULL)");
				}

				// At 2000 entry parameters the statement runs with 2004 parameters in all, the
				// four shared ones first. The text, the list and the numbering then restart, so
				// the next statement again begins its names at 1.
				if (cmdParams.Count >= 2000)
				{
					string query = string.Format(queryBaseString.ToString(), inParamString2.ToString());
					var queryParams = new List<IDbDataParameter>();

					setCmdParamsBase.Invoke(queryParams);
					queryParams.AddRange(cmdParams);

					deleteCount += (new Database()).ExecuteCommand(query, queryParams.ToArray());

					inParamString2 = new StringBuilder();
					cmdParams = new List<IDbDataParameter>();
					paramNumber = 0;
				}
			}

			// Sends whatever is left after the last flush. An empty CopyToMgrBuList sends nothing,
			// and the method returns 0.
			if (inParamString2.Length > 0)
			{
				string query = string.Format(queryBaseString.ToString(), inParamString2.ToString());
				var queryParams = new List<IDbDataParameter>();

				setCmdParamsBase.Invoke(queryParams);
				queryParams.AddRange(cmdParams);

				deleteCount += (new Database()).ExecuteCommand(query, queryParams.ToArray());
			}

			return deleteCount;
		}

		/// <summary>
		/// 脚注テーブルから指定した範囲のデータを削除する
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int BatchDelete(BEBudgetCopyToFinancialStatementsCondition copyCondition)
		{
			// SQLのベースを作成
			var queryBaseString = new StringBuilder();
			// Deletes financial-statements footnote rows whose paper type is among those mapped
			// from CopyType and whose Mgr/Bu columns match any MgrBuList entry. Each statement
			// holds at most 2000 entry parameters. The lambdas below capture inParamString,
			// cmdParams, paramNumber and count, and the ForEach body reassigns them whenever it
			// flushes.
			var inParamString = new StringBuilder();

			// Copy types not listed here fall back to BS. This map is separate from
			// CreateWherePaperType and gives different paper types for some copy types (IE gives
			// B44First here but BS there), so a change to one is not carried into the other.
			Func<BudgetCopyToFinancialStatementsType, NpcPaperType> getNpcPaperType = copyType =>
			{
				switch (copyType)
				{
					case BudgetCopyToFinancialStatementsType.FirstBudgetCopyToFIE:
						return NpcPaperType.Seizogenkateikeisan;
					case BudgetCopyToFinancialStatementsType.NextBudgetCopyToIB:
						return NpcPaperType.PL;
					case BudgetCopyToFinancialStatementsType.NextBudgetCopyToIBI:
						return NpcPaperType.B44Second;
					case BudgetCopyToFinancialStatementsType.FirstBudgetCopyToBNV:
						return NpcPaperType.BS;
					case BudgetCopyToFinancialStatementsType.FirstBudgetCopyToIE:
						return NpcPaperType.B44First;
					case BudgetCopyToFinancialStatementsType.NextBudgetCopyToFIB:
						return NpcPaperType.B45First;
					default:
						return NpcPaperType.BS;
				}
			};

			// queryで使用される共通パラメータを設定
			Action<List<IDbDataParameter>> setCmdParamsBase = cmdParam =>
			{
				cmdParam.Add(DatabaseFactory.CreateParameter("@FootNotesProgramType",
					(int)FootNotesProgramType.FinancialStatements));
				cmdParam.Add(DatabaseFactory.CreateParameter("@FootNotesType",
					DbType.Int16, (int)FootNotesType.Foot));

				// number restarts on every call, which gives @NpcPaperType1..n in CopyType order,
				// the same numbering the IN list below uses. A duplicate copy type simply repeats
				// a value.
				int number = 0;

				copyCondition.CopyType.ForEach((target) =>
					cmdParam.Add(DatabaseFactory.CreateParameter(
						"@NpcPaperType" + (++number), DbType.Int16, getNpcPaperType(target))));
			};

			// ブロック単位でqueryを実行しないと、SQLの引き渡し上限でエラーになるため、loopで実行する
			queryBaseString.AppendFormat("DELETE FROM {0} WHERE FootNotesProgramType = @FootNotesProgramType AND FootNotesType = @FootNotesType",
				"FootNotes");

			// コピー範囲による範囲のQueryを作成
			int paramNumber = 0;
			int count = 0;
			// The IN list text is built once and stays in queryBaseString for every statement,
			// while its values are re-created for each statement by setCmdParamsBase.
			copyCondition.CopyType.ForEach(target =>
			{
				paramNumber++;

				if (inParamString.Length > 0) { inParamString.Append(", "); }

				inParamString.Append(string.Format("@NpcPaperType{0}", paramNumber));
			});
			queryBaseString.AppendFormat(" AND NpcPaperType IN({0})", inParamString);

			// コピー範囲元による範囲のQueryを作成
			queryBaseString.Append(" AND ({0})");
			// inParamString is reused here for the OR groups, since the IN list text has already
			// been copied into queryBaseString.
			inParamString = new StringBuilder();

			List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

			paramNumber = 0;
			copyCondition.MgrBuList.ForEach(mgrBu =>
			{
				paramNumber++;

				if (inParamString.Length > 0)
				{
					inParamString.Append(" OR");
				}

				if (mgrBu.Type == MgrBuConditionType.Mgr)
				{
					if (mgrBu.Id == 0)
					{
						inParamString.Append(" (MgrId IS NULL");
						inParamString.Append(" AND MgrGroupId IS NULL");
						inParamString.Append(" AND BuId IS NULL");
						inParamString.Append(" AND BuGroupId IS NULL)");
					}
					else
					{
						inParamString.AppendFormat(" (MgrId = @MgrId{0}", paramNumber.ToString());
						inParamString.Append(" AND MgrGroupId IS NULL");
						inParamString.Append(" AND BuId IS NULL");
						inParamString.Append(" AND BuGroupId IS NULL)");
						cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
					}
				}
				else if (mgrBu.Type == MgrBuConditionType.MgrGroup)
				{
					inParamString.AppendFormat(" (MgrGroupId = @MgrGroupId{0}", paramNumber.ToString());
					inParamString.Append(" AND MgrId IS NULL");
					inParamString.Append(" AND BuId IS NULL");
					inParamString.Append(" AND BuGroupId IS NULL)");
					cmdParams.Add(DatabaseFactory.CreateParameter("@MgrGroupId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
				}
				else if (mgrBu.Type == MgrBuConditionType.Bu)
				{
					inParamString.AppendFormat(" (BuId = @BuId{0}", paramNumber.ToString());
					inParamString.Append(" AND MgrGroupId IS NULL");
					inParamString.Append(" AND BuGroupId IS NULL)");
					cmdParams.Add(DatabaseFactory.CreateParameter("@BuId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
				}
				else
				{
					inParamString.AppendFormat(" (BuGroupId = @BuGroupId{0}", paramNumber.ToString());
					inParamString.Append(" AND MgrGroupId IS NULL");
					inParamString.Append(" AND BuId IS NULL)");
					cmdParams.Add(DatabaseFactory.CreateParameter("@BuGroupId" + paramNumber.ToString(), DbType.Int32, mgrBu.Id));
				}

				// For example, 2500 Bu entries give one statement with 2000 groups here and then
				// one with 500 groups from the final check below.
				if (cmdParams.Count >= 2000)
				{
					string query = string.Format(queryBaseString.ToString(), inParamString.ToString());
					var queryParams = new List<IDbDataParameter>();

					setCmdParamsBase.Invoke(queryParams);
					queryParams.AddRange(cmdParams);

					count += (new Database()).ExecuteCommand(query, queryParams.ToArray());
					inParamString = new StringBuilder();
					cmdParams = new List<IDbDataParameter>();
					paramNumber = 0;
				}
			});

			// Sends the groups left after the last flush. An empty MgrBuList sends nothing, and
			// the method returns 0.
			if (inParamString.Length > 0)
			{
				string query = string.Format(queryBaseString.ToString(), inParamString.ToString());
				var queryParams = new List<IDbDataParameter>();

				setCmdParamsBase.Invoke(queryParams);
				queryParams.AddRange(cmdParams);

				count += (new Database()).ExecuteCommand(query, queryParams.ToArray());
			}

			return count;
		}
		#endregion

		#region privateメソッド
		/// <summary>
		/// Maps one row by column position 0 to 14. The order is Id, the five small-int type and
		/// number columns, the seven nullable ID columns as MgrId, MgrGroupId, BuGroupId, BuId,
		/// KmkId, HojoId, ShoId, then Text and UpdateTime. Values are read by index, so a SELECT
		/// that returns its columns in another order would put values into the wrong properties.
		/// </summary>
		protected static BEFootNotes CreateFromReader(IDataReader reader)
		{
			var entity = new BEFootNotes();
			int index = 0;

			entity.Id = reader.GetInt32(index++);
			entity.FootNotesProgramType = (FootNotesProgramType)reader.GetInt16(index++);
			entity.NpcPaperType = (NpcPaperType)reader.GetInt16(index++);
			entity.NpcBudgetType = (NpcBudgetType)reader.GetInt16(index++);
			entity.BudgetNumber = reader.GetInt16(index++);
			entity.FootNotesType = (FootNotesType)reader.GetInt16(index++);
			entity.MgrId = TableGateway.FromDBInt(reader, index++);
			entity.MgrGroupId = TableGateway.FromDBInt(reader, index++);
			entity.BuGroupId = TableGateway.FromDBInt(reader, index++);
			entity.BuId = TableGateway.FromDBInt(reader, index++);
			entity.KmkId = TableGateway.FromDBInt(reader, index++);
			entity.HojoId = TableGateway.FromDBInt(reader, index++);
			entity.ShoId = TableGateway.FromDBInt(reader, index++);
			entity.Text = TableGateway.FromDBString(reader, index++);
			entity.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

			return entity;
		}

		/// <summary>
		/// Adds to whereQuery one condition for each column of BEFootNotesCondition, each with its
		/// operator, single value and collection. UpdateTime has no collection. The seven ID
		/// columns pass an extra argument 0 that the type and number columns do not. A null
		/// condition adds nothing.
		/// </summary>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery,
			BEFootNotesCondition beCondition)
		{
			if (beCondition == null)
			{
				return;
			}

			whereQuery.Append<int>(beCondition.IdOperator, "Id",
				beCondition.Id, beCondition.IdCollection);

			whereQuery.Append<FootNotesProgramType>(beCondition.FootNotesProgramTypeOperator,
				"FootNotesProgramType",
				beCondition.FootNotesProgramType,
				beCondition.FootNotesProgramTypeCollection);

			whereQuery.Append<NpcPaperType>(beCondition.NpcPaperTypeOperator, 
				"NpcPaperType", beCondition.NpcPaperType, 
				beCondition.NpcPaperTypeCollection);

			whereQuery.Append<NpcBudgetType>(beCondition.NpcBudgetTypeOperator,
				"NpcBudgetType",
				beCondition.NpcBudgetType,
				beCondition.NpcBudgetTypeCollection);

			whereQuery.Append<Int16>(beCondition.BudgetNumberOperator,
				"BudgetNumber",
				beCondition.BudgetNumber,
				beCondition.BudgetNumberCollection);

			whereQuery.Append<FootNotesType>(beCondition.FootNotesTypeOperator,
				"FootNotesType",
				beCondition.FootNotesType,
				beCondition.FootNotesTypeCollection);

			whereQuery.Append<int>(beCondition.MgrIdOperator,
				"MgrId", beCondition.MgrId, beCondition.MgrIdCollection, 0);

			whereQuery.Append<int>(beCondition.MgrGroupIdOperator,
				"MgrGroupId", beCondition.MgrGroupId,
				beCondition.MgrGroupIdCollection, 0);

			whereQuery.Append<int>(beCondition.BuGroupIdOperator,
				"BuGroupId", beCondition.BuGroupId,
				beCondition.BuGroupIdCollection, 0);

			whereQuery.Append<int>(beCondition.BuIdOperator,
				"BuId", beCondition.BuId,
				beCondition.BuIdCollection, 0);

			whereQuery.Append<int>(beCondition.KmkIdOperator,
				"KmkId", beCondition.KmkId,
				beCondition.KmkIdCollection, 0);

			whereQuery.Append<int>(beCondition.HojoIdOperator,
				"HojoId", beCondition.HojoId,
				beCondition.HojoIdCollection, 0);

			whereQuery.Append<int>(beCondition.ShoIdOperator,
				"ShoId", beCondition.ShoId,
				beCondition.ShoIdCollection, 0);

			whereQuery.Append<DateTime>(beCondition.UpdateTimeOperator,
				"UpdateTime",
				beCondition.UpdateTime);
		}
		#endregion

		#region 選択メソッド
		/// <summary>
		/// 指定した条件の脚注・備考を複数取得
		/// </summary>
		/// <param name="beCondition">Selectの条件となるBEFootNotesCondition</param>
		/// <param name="withUpdlock">更新ロックをする場合はtrue</param>
		/// <returns>脚注・備考Beクラスのインスタンスリスト（条件にマッチしない場合は空のリスト）</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEFootNotes> Select(BEFootNotesCondition beCondition,
			bool withUpdlock)
		{
			// Writes the gateway's select phrase, the optional lock hints and the condition's
			// WHERE phrase into builder1, in that order, and then maps every returned row.
			var returnTable = new List<BEFootNotes>();

			var gw = new FootNotesGateway();
			var builder1 = new StringBuilder();
			var builder2 = new WhereQueryBuilder(builder1);

			builder1.Append(gw.SelectPhrase);

			if (withUpdlock)
			{
				// SQL Server takes its update-lock table hint right after the table in the FROM
				// clause, so this hint goes before any WHERE phrase.
				builder1.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			if (beCondition != null)
			{
				AppendWherePhrase(builder2, beCondition);
			}

			if (withUpdlock)
			{
				// PostgreSQL takes FOR UPDATE at the end of the statement, so this hint goes after
				// the conditions.
				builder1.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			using (var reader = gw.ExecuteReader(builder1, builder2.Parameters))
			{
				while (reader.Read())
				{
					returnTable.Add(CreateFromReader(reader));
				}
			}

			return returnTable;
		}

		/// <summary>
		/// 指定した条件の脚注・備考を複数取得
		/// </summary>
		/// <param name="beCondition">Selectの条件となるBEFootNotesCondition</param>
		/// <returns>脚注・備考Beクラスのインスタンスリスト（条件にマッチしない場合は空のリスト）</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEFootNotes> Select(BEFootNotesCondition beCondition)
		{
			// Runs the same query without lock hints.
			return this.Select(beCondition, false);
		}

		/// <summary>
		/// 指定した条件の脚注・備考の件数を取得
		/// </summary>
		/// <param name="beCondition">Selectの条件となるBEFootNotesCondition</param>
		/// <returns>脚注・備考Beクラスのインスタンスリストの件数</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount(BEFootNotesCondition beCondition)
		{
			// Uses the gateway's count phrase with the same WHERE building as Select, and casts
			// the scalar result straight to int.
			var gw = new FootNotesGateway();
			var builder1 = new StringBuilder();
			var builder2 = new WhereQueryBuilder(builder1);

			builder1.Append(gw.SelectCountPhrase);

			if (beCondition != null)
			{
				AppendWherePhrase(builder2, beCondition);
			}

			return (int)gw.ExecuteScalar(builder1, builder2.Parameters);
		}
		#endregion

		#region 追加メソッド
		/// <summary>
		/// 指定した脚注・備考を追加します。
		/// </summary>
		/// <param name="beInsert">指定した脚注・備考</param>
		/// <returns>PKがセットされた脚注・備考</returns>
		[MethodException(ExceptionVerbType.Create)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEFootNotes Insert(BEFootNotes beInsert)
		{
			// Takes one id from DAIdGenerator, where the cast throws if it returns null, and
			// stamps UpdateTime. It then passes every column in the order used by SetCmdParams and
			// CreateFromReader, with enums sent as Int16 and nullable IDs sent through ToDBInt.
			// The same entity is returned with Id and UpdateTime filled in.
			FootNotesGateway gw = new FootNotesGateway();

			beInsert.Id = (int)new DAIdGenerator().New("FootNotes");

			beInsert.UpdateTime = DateTime.Now;

			gw.Insert(
				beInsert.Id,
				(Int16)beInsert.FootNotesProgramType,
				(Int16)beInsert.NpcPaperType,
				(Int16)beInsert.NpcBudgetType,
				beInsert.BudgetNumber,
				(Int16)beInsert.FootNotesType,
				TableGateway.ToDBInt(beInsert.MgrId),
				TableGateway.ToDBInt(beInsert.MgrGroupId),
				TableGateway.ToDBInt(beInsert.BuGroupId),
				TableGateway.ToDBInt(beInsert.BuId),
				TableGateway.ToDBInt(beInsert.KmkId),
				TableGateway.ToDBInt(beInsert.HojoId),
				TableGateway.ToDBInt(beInsert.ShoId),
				TableGateway.ToDBString(beInsert.Text),
				TableGateway.ToDBDateTime(beInsert.UpdateTime)
				);

			return beInsert;
		}
		#endregion

		#region 削除メソッド
		/// <summary>
		/// 指定した脚注・備考の削除を行います。
		/// </summary>
		/// <param name="beDelete">指定した脚注・備考</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEFootNotes beDelete)
		{
			// Only the entity's Id is used, and its other fields are ignored.
			var gw = new FootNotesGateway();

			return gw.Delete(beDelete.Id);
		}

		/// <summary>
		/// 指定した脚注・備考の削除を行います。
		/// </summary>
		/// <param name="id">指定した脚注・備考のID</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(int id)
		{
			var gw = new FootNotesGateway();

			// Returns the count the gateway reports for the row with this id.
			return gw.Delete(id);
		}
		#endregion

		#region 更新メソッド
		/// <summary>
		/// 指定した脚注・備考を更新します。
		/// </summary>
		/// <param name="beUpdate">指定した脚注・備考</param>
		/// <param name="updatedCount">影響を受けた行数</param>
		/// <returns>PKがセットされた脚注・備考</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEFootNotes Update(BEFootNotes beUpdate, out int updatedCount)
		{
			// Writes every column of the row with beUpdate.Id, unlike UpDateBEFootNotesText, which
			// writes only Text and UpdateTime. updatedCount is the count the gateway reports, and
			// the same entity is returned with its new UpdateTime.
			FootNotesGateway gw = new FootNotesGateway();

			beUpdate.UpdateTime = DateTime.Now;

			updatedCount = gw.Update(
				beUpdate.Id,
				(Int16)beUpdate.FootNotesProgramType,
				(Int16)beUpdate.NpcPaperType,
				(Int16)beUpdate.NpcBudgetType,
				beUpdate.BudgetNumber,
				(Int16)beUpdate.FootNotesType,

				TableGateway.ToDBInt(beUpdate.MgrId),
				TableGateway.ToDBInt(beUpdate.MgrGroupId),
				TableGateway.ToDBInt(beUpdate.BuGroupId),
				TableGateway.ToDBInt(beUpdate.BuId),
				TableGateway.ToDBInt(beUpdate.KmkId),
				TableGateway.ToDBInt(beUpdate.HojoId),
				TableGateway.ToDBInt(beUpdate.ShoId),
				TableGateway.ToDBString(beUpdate.Text),
				TableGateway.ToDBDateTime(beUpdate.UpdateTime)
				);

			return beUpdate;
		}
		#endregion
	}
}
