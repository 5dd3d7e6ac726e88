/*
 * Reads and writes journal allocation rows: it turns a condition object into a parameterized WHERE
 * clause, maps reader rows to BEJournalAllocation entities column by column, and writes entities
 * back with single, batch and bulk-update statements. Select keeps long IN lists on the manager,
 * department, account, sub-account and sundry ID conditions within a per-statement parameter
 * budget. It cuts each list into blocks, builds every combination of blocks and runs SelectCore
 * once per combination on a cloned condition, concatenating the results. SelectCount, SelectCore
 * and the update methods share AppendWherePhrase or WhereQueryBuilderHelper for clause building.
 * The INSERT column lists and CreateFromReader all rely on the same 45-column order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// クラス名: DAJournalAllocation
	/// クラス概要: 仕訳配賦データアクセスクラス
	/// </summary>
	[ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAJournalAllocation : ContextBoundObject
	{
		#region フィールド
		/// <summary>
		/// 検索ID条件の１ブロックあたりの最大個数
		/// </summary>
		private const int SelectBlockMaxCount = 400;

		/// <summary>
		/// クラスの情報
		/// </summary>
		internal const string Info = "仕訳配賦";

		/// <summary>
		/// エラーコード定数
		/// </summary>
		internal const string ErrCode = "DAJNA";
		#endregion

		#region メソッド
		/// <summary>
		/// WHERE文字列を連結する
		/// </summary>
		/// <param name="whereQuery">WHERE文連結オブジェクト</param>
		/// <param name="beCondition">入力仕訳抽出条件</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInputSlipAllocationCondition beCondition)
		{
			// A null condition adds no clause, so callers get the unfiltered SELECT or COUNT
			// phrase.
			if (beCondition == null)
				return;

			//SQLパラメータと、カラム名を渡してCLAUSEを作る
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.StateOperator					, "State"							, beCondition.State							, beCondition.StateCollection);// 仕訳状態
			// Each call pairs one condition property, its operator and its collection with a
			// column name, so the clauses appear in the SQL in the order of these calls.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator						, "Id"								, beCondition.Id							, beCondition.IdCollection);// 仕訳配賦ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.InputProgramClassOperator		, "InputProgramClass"				, beCondition.InputProgramClass				, beCondition.InputProgramClassCollection);// 伝票入力プログラム区分
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.DateOperator						, "Date"							, beCondition.Date							, beCondition.DateCollection);// 伝票起票日
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.MgrIdOperator					, "MgrId"							, beCondition.MgrId							, beCondition.MgrIdCollection);// 管理ID
			// The four calls with a trailing 0 (BuId, HojoId, ShoId, AllocationBasisId) cover the
			// same columns that CreateFromReader reads through TableGateway.FromDBInt rather than
			// GetInt32.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.BuIdOperator						, "BuId"							, beCondition.BuId							, beCondition.BuIdCollection, 0);// 部門ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.KmkIdOperator					, "KmkId"							, beCondition.KmkId							, beCondition.KmkIdCollection);// 勘定科目ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.HojoIdOperator					, "HojoId"							, beCondition.HojoId						, beCondition.HojoIdCollection, 0);// 補助科目ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.ShoIdOperator					, "ShoId"							, beCondition.ShoId							, beCondition.ShoIdCollection, 0);// 諸口科目ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.TaxClassIdOperator				, "TaxClassId"						, beCondition.TaxClassId					, beCondition.TaxClassIdCollection);// 消費税区分ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.FundTradeModeOperator			, "FundTradeMode"					, beCondition.FundTradeMode					, beCondition.FundTradeModeCollection);// 資金関連取引区分
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.AllocationBasisIdOperator		, "AllocationBasisId"				, beCondition.AllocationBasisId				, beCondition.AllocationBasisIdCollection, 0);// 配賦基準階層エントリID
			// Summary is the only text column filtered here and goes through AppendString with its
			// 256 length, the same length BatchInsert declares for that column.
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.SummaryOperator			, "Summary"							, beCondition.Summary						, beCondition.SummaryCollection, true, 256);// 摘要
		}

		/// <summary>
		/// 仕訳配賦パラメータで指定されたキー順に該当する、入力仕訳の一覧を返却する。
		/// </summary>
		/// <param name="beCondition">抽出条件</param>
		/// <returns>入力仕訳リスト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual List<BEJournalAllocation> Select(BEInputSlipAllocationCondition beCondition)
		{
			// Delegates with withUpdlock false, so this overload never adds a lock hint.
			return this.Select(beCondition, false);
		}

		/// <summary>
		/// 仕訳配賦パラメータで指定されたキー順に該当する、入力仕訳の一覧を返却する。
		/// </summary>
		/// <param name="beCondition">抽出条件</param>
		/// <param name="withUpdlock">UPDLOCK付加フラグ</param>
		/// <returns>入力仕訳リスト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual List<BEJournalAllocation> Select(BEInputSlipAllocationCondition beCondition, bool withUpdlock)
		{
			// 条件の検索IDにIN/NOT IN指定されたものがなければ、そのままSelectする
			if ( !( beCondition != null &&
					( beCondition.MgrIdCollection.Count > 0 && ( beCondition.MgrIdOperator == WhereQueryOperator.In || beCondition.MgrIdOperator == WhereQueryOperator.NotIn ) ||
						beCondition.BuIdCollection.Count > 0 && ( beCondition.BuIdOperator == WhereQueryOperator.In || beCondition.BuIdOperator == WhereQueryOperator.NotIn ) ||
						beCondition.KmkIdCollection.Count > 0 && ( beCondition.KmkIdOperator == WhereQueryOperator.In || beCondition.KmkIdOperator == WhereQueryOperator.NotIn ) ||
						beCondition.HojoIdCollection.Count > 0 && ( beCondition.HojoIdOperator == WhereQueryOperator.In || beCondition.HojoIdOperator == WhereQueryOperator.NotIn ) ||
						beCondition.ShoIdCollection.Count > 0 && ( beCondition.ShoIdOperator == WhereQueryOperator.In || beCondition.ShoIdOperator == WhereQueryOperator.NotIn ) ) ) )
			{
				// A null condition also lands here, because the negated test is true when
				// beCondition is null; so does a condition whose ID collections are all empty,
				// whatever their operators.
				return SelectCore(beCondition, withUpdlock);
			}

			// Results of every block combination are appended in the order the combinations were
			// built; no overall re-sort or de-duplication is done across blocks.
			List<BEJournalAllocation> beResult = new List<BEJournalAllocation>();

			// 検索条件IDをブロックに分割しすべての組み合わせのTupleを作成しておく。
			List<PTuple<List<int>, List<int>, List<int>, List<int>, List<int>>> splitParametersTupleList = CreateSplitParametersTupleList(beCondition);

			// beConditionを直接使用すると、再帰的に使われた際にID条件が増えてしまうため検索条件をコピーしておく
			BEInputSlipAllocationCondition beConditionCopy = beCondition.Clone();

			// 分割後の検索IDのすべての組み合わせを使用して検索する
			foreach ( PTuple<List<int>, List<int>, List<int>, List<int>, List<int>> parameters in splitParametersTupleList )
			{
				// 検索IDを空にする
				beConditionCopy.MgrIdCollection.Clear();
				beConditionCopy.BuIdCollection.Clear();
				beConditionCopy.KmkIdCollection.Clear();
				beConditionCopy.HojoIdCollection.Clear();
				beConditionCopy.ShoIdCollection.Clear();

				// 検索IDに分割ブロックをそれぞれセットする
				beConditionCopy.MgrIdCollection.AddRange(parameters.Item1);
				// Item order in the tuple is Mgr, Bu, Kmk, Hojo, Sho, matching the argument order
				// of PTuple.Create in CreateSplitParametersTupleList; swapping them would filter
				// the wrong column.
				beConditionCopy.BuIdCollection.AddRange(parameters.Item2);
				beConditionCopy.KmkIdCollection.AddRange(parameters.Item3);
				beConditionCopy.HojoIdCollection.AddRange(parameters.Item4);
				beConditionCopy.ShoIdCollection.AddRange(parameters.Item5);

				// 検索IDを分割したものでSelectする
				beResult.AddRange(SelectCore(beConditionCopy, withUpdlock));
			}

			// The number of SelectCore calls equals the product of the block counts. For example,
			// 950 MgrIds with In (blocks 400, 400, 150) and 500 KmkIds with In (400, 100), with
			// the other lists empty, give 3 × 2 = 6 queries.
			return beResult;
		}

		/// <summary>
		/// 検索IDを分割しすべての組み合わせを保持できるTupleのリストを作成します。
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		private List<PTuple<List<int>, List<int>, List<int>, List<int>, List<int>>> CreateSplitParametersTupleList(BEInputSlipAllocationCondition beCondition)
		{
			// Every tuple holds one block per ID condition; unspecified conditions contribute an
			// empty block, so the tuple shape stays the same in every case.
			List<PTuple<List<int>, List<int>, List<int>, List<int>, List<int>>> splitParametersTupleList = new List<PTuple<List<int>, List<int>, List<int>, List<int>, List<int>>>();

			// Each ID list except HojoId is cut into blocks of at most SelectBlockMaxCount (400);
			// a NOT IN list stays whole in one block.
			// An empty list still gives one empty block, so the nested loops below always run at
			// least once.
			List<List<int>> mgrIdBlockList = this.SplitIdCollection(beCondition.MgrIdCollection, beCondition.MgrIdOperator, SelectBlockMaxCount);
			List<List<int>> buIdBlockList = this.SplitIdCollection(beCondition.BuIdCollection, beCondition.BuIdOperator, SelectBlockMaxCount);
			List<List<int>> kmkIdBlockList = this.SplitIdCollection(beCondition.KmkIdCollection, beCondition.KmkIdOperator, SelectBlockMaxCount);
			List<List<int>> shoIdBlockList = this.SplitIdCollection(beCondition.ShoIdCollection, beCondition.ShoIdOperator, SelectBlockMaxCount);
			// These counts are written by the outer lambdas and read by the innermost one;
			// List.ForEach runs synchronously, so each read sees the block of the enclosing
			// iteration.
			int mgrIdCount = 0;
			int buIdCount = 0;
			int kmkIdCount = 0;
			mgrIdBlockList.ForEach(mgrIdBlock =>
			{
				mgrIdCount = mgrIdBlock.Count;
				buIdBlockList.ForEach(buIdBlock =>
				{
					buIdCount = buIdBlock.Count;
					kmkIdBlockList.ForEach(kmkIdBlock =>
					{
						kmkIdCount = kmkIdBlock.Count;
						shoIdBlockList.ForEach(shoIdBlock =>
						{
							const int MaxParameterLength = 2000;
							// The HojoId block size is whatever remains of the 2000-parameter
							// budget after the other four blocks. For example, four full blocks of
							// 400 leave 2000 - 1600 = 400. With no other ID conditions, up to 2000
							// HojoIds can go into one block.
							// The remainder is never taken below SelectBlockMaxCount, because an
							// unsplit NOT IN list may use up the budget.
							int arrange = Math.Max(MaxParameterLength - mgrIdCount - buIdCount - kmkIdCount - shoIdBlock.Count, SelectBlockMaxCount);

							// HojoId is split again for every combination of the other four
							// blocks, because its block size depends on them. For example, a
							// 400-ID MgrId block and a 150-ID KmkId block leave 2000 - 550 = 1450,
							// so 3000 HojoIds become blocks of 1450, 1450 and 100.
							List<List<int>> hojoIdBlockList = this.SplitIdCollection(beCondition.HojoIdCollection, beCondition.HojoIdOperator, arrange);
							hojoIdBlockList.ForEach(hojoIdBlock =>
							{
								// The same block list instances are shared by many tuples; Select
								// only reads them through AddRange.
								var oneParametersTuple = PTuple.Create(
									mgrIdBlock, buIdBlock, kmkIdBlock, hojoIdBlock, shoIdBlock);
		
								splitParametersTupleList.Add(oneParametersTuple);
							});
						});
					});
				});
			});
		
			// The list is never empty, because every SplitIdCollection call returns at least one
			// block.
			return splitParametersTupleList;
		}

		/// <summary>
		/// 検索ID条件のリストをブロックし２次元の２次元リストを作成します。
		/// </summary>
		/// <param name="ids">検索ID条件リスト</param>
		/// <param name="targetIdOperator">検索ID条件の演算子</param>
		/// <param name="blockMaxCount">１ブロックあたりの最大個数</param>
		/// <returns>検索ID条件２次元リスト</returns>
		private List<List<int>> SplitIdCollection(List<int> ids, WhereQueryOperator targetIdOperator, int blockMaxCount)
		{
			// Returns the IDs as consecutive, non-overlapping ranges of at most blockMaxCount
			// entries each, in their original order. For example, 950 IDs with a limit of 400 give
			// 400, 400 and 150. A NOT IN list is returned whole as a single block.
			List<List<int>> splitedIdCollection = new List<List<int>>();

			// ID条件が指定されていない場合
			if ( ids.Count <= 0 )
			{
				// ブロックを作成して返す
				splitedIdCollection.Add(new List<int>());
				// ids must not be null, since Count is read before anything else.
				return splitedIdCollection;
			}

			// NOT IN の除外条件はブロックごとに分けられないため、１ブロックで返す
			if ( targetIdOperator == WhereQueryOperator.NotIn )
			{
				// A new list is built here, so the single NOT IN block does not share the caller's
				// list instance.
				splitedIdCollection.Add(new List<int>(ids));
				return splitedIdCollection;
			}

			// 指定された個数ごとにIDをブロックし、２次元リストに設定する
			int offset = 0;
			// blockMaxCount must be positive, or length stays 0 and offset never advances; every
			// caller here passes at least SelectBlockMaxCount.
			while ( offset < ids.Count )
			{
				int idLength = ids.Count - offset;
				// Only the last block can be shorter than blockMaxCount; an exact multiple such as
				// 800 IDs with 400 gives two full blocks and no empty tail.
				int length = idLength <= blockMaxCount ? idLength : blockMaxCount;

				splitedIdCollection.Add(ids.GetRange(offset, length));

				offset += length;
			}

			// Blocks come from List.GetRange, so each is a separate list holding copies of the
			// IDs.
			return splitedIdCollection;
		}

		/// <summary>
		/// 仕訳配賦パラメータで指定されたキー順に該当する、入力仕訳の一覧を返却する。
		/// </summary>
		/// <param name="beCondition">抽出条件</param>
		/// <param name="withUpdlock">UPDLOCK付加フラグ</param>
		/// <returns>入力仕訳リスト</returns>
		protected virtual List<BEJournalAllocation> SelectCore(BEInputSlipAllocationCondition beCondition, bool withUpdlock)
		{
			// Runs exactly one SELECT with whatever ID lists the condition holds; Select calls it
			// once per block combination.
			List<BEJournalAllocation> beResult = new List<BEJournalAllocation>();
			JournalAllocationGateway gw = new JournalAllocationGateway();
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
			// WhereQueryBuilder writes into the same StringBuilder, so the SELECT phrase has to be
			// in place before AppendWherePhrase appends the WHERE part.
			query.Append(gw.SelectPhrase);

			if (withUpdlock == true)
			{
				// This hint is placed before the WHERE clause, where a SQL Server table hint
				// follows the table name.
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			//抽出条件が指定されている場合はクエリ文字列を追加
			if (beCondition != null)
				AppendWherePhrase(whereQuery, beCondition);

			if (withUpdlock == true)
			{
				// This hint goes after the WHERE clause, where a PostgreSQL row-lock clause is
				// written; the two calls must keep these positions relative to AppendWherePhrase.
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The using block disposes the reader even if CreateFromReader throws part-way
			// through.
			using (IDataReader rd = gw.ExecuteReader(query, whereQuery.Parameters))
			{
				while (rd.Read())
				{
					// Each row becomes one entity in reader order; the row order is whatever the
					// query yields.
					beResult.Add(CreateFromReader(rd));
				}
			}
			return beResult;
		}

		/// <summary>
		/// 仕訳配賦パラメータで指定された条件で何件抽出できそうかを考慮した数を返却する。
		/// </summary>
		/// <param name="beCondition">抽出条件</param>
		/// <returns>件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual int SelectCount(BEInputSlipAllocationCondition beCondition)
		{
			JournalAllocationGateway gw = new JournalAllocationGateway();
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
			query.Append(gw.SelectCountPhrase);

			//抽出条件が指定されている場合はクエリ文字列を追加
			if (beCondition != null)
				AppendWherePhrase(whereQuery, beCondition);

			// This count does no ID splitting, so every ID list goes into one statement. The
			// unboxing cast needs the scalar to arrive as a boxed int.
			return (int)gw.ExecuteScalar(query, whereQuery.Parameters);
		}

		/// <summary>
		/// 仕訳配賦データクラス内のDataReaderからデータを読み込ます際に使用する汎用メソッド
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>BE仕訳配賦データクラス</returns>
		protected static BEJournalAllocation CreateFromReader(IDataReader reader)
		{
			BEJournalAllocation allocation = new BEJournalAllocation();
			// Columns are read strictly by position through the running index, so their order must
			// match the gateway's SelectPhrase; inserting a column means shifting every later
			// read.
			int i = 0;

			allocation.Id					= reader.GetInt32(i++);
			allocation.InputProgramClass	= (InputProgramClass)reader.GetInt16(i++);
			allocation.Date					= (IntDate)reader.GetInt32(i++);
			allocation.JournalClass			= (JournalClass)reader.GetInt16(i++);
			allocation.State				= (JournalState)reader.GetInt16(i++);
			// Columns read through TableGateway.FromDBInt or FromDBString are the ones BatchInsert
			// and Insert write through ToDBInt or ToDBString; the others use typed getters
			// directly.
			allocation.CalcPeriodFrom		= (IntDate)TableGateway.FromDBInt(reader, i++);
			allocation.CalcPeriodTo			= (IntDate)TableGateway.FromDBInt(reader, i++);
			allocation.JournalClassCalcFrom	= (JournalClass)reader.GetInt16(i++);
			allocation.JournalClassCalcTo	= (JournalClass)reader.GetInt16(i++);
			allocation.AllocationSplitMode	= (AllocationSplitMode)reader.GetInt16(i++);
			allocation.AllocationTempKmkUseMode = (AllocationTempKmkUseMode)reader.GetInt16(i++);
			allocation.DrCrMode				= (DrCrMode)reader.GetInt16(i++);
			allocation.TaxCalcMode			= (TaxCalcMode)reader.GetInt16(i++);
			allocation.MgrId				= reader.GetInt32(i++);
			allocation.BuId					= TableGateway.FromDBInt(reader, i++);
			allocation.KmkId				= reader.GetInt32(i++);
			allocation.HojoId				= TableGateway.FromDBInt(reader, i++);
			allocation.ShoId				= TableGateway.FromDBInt(reader, i++);
			allocation.TaxClassId			= reader.GetInt32(i++);
			// Any nonzero stored value reads as true, while both insert paths write only 1 or 0.
			allocation.FundTradeMode		= reader.GetInt16(i++) == 0 ? false : true;
			allocation.AllocationBasisId	= TableGateway.FromDBInt(reader, i++);
			allocation.AllocationBasis		= (AllocationBasis)reader.GetInt16(i++);
			allocation.CalcPaperType		= (NpcPaperType)reader.GetInt16(i++);
			allocation.CalcKmkId			= TableGateway.FromDBInt(reader, i++);
			allocation.CalcHojoId			= TableGateway.FromDBInt(reader, i++);
			allocation.CalcShoId			= TableGateway.FromDBInt(reader, i++);
			allocation.CalculationCode		= TableGateway.FromDBString(reader, i++);
			allocation.Money				= reader.GetDecimal(i++);
			allocation.TaxMoney				= reader.GetDecimal(i++);
			allocation.DrTaxCalcMode		= (TaxCalcMode)reader.GetInt16(i++);
			allocation.DrKmkId				= TableGateway.FromDBInt(reader, i++);
			allocation.DrHojoId				= TableGateway.FromDBInt(reader, i++);
			allocation.DrShoId				= TableGateway.FromDBInt(reader, i++);
			allocation.DrTaxClassId			= TableGateway.FromDBInt(reader, i++);
			allocation.DrMoney				= reader.GetDecimal(i++);
			allocation.DrTaxMoney			= reader.GetDecimal(i++);
			allocation.CrTaxCalcMode		= (TaxCalcMode)reader.GetInt16(i++);
			allocation.CrKmkId				= TableGateway.FromDBInt(reader, i++);
			allocation.CrHojoId				= TableGateway.FromDBInt(reader, i++);
			allocation.CrShoId				= TableGateway.FromDBInt(reader, i++);
			allocation.CrTaxClassId			= TableGateway.FromDBInt(reader, i++);
			allocation.CrMoney				= reader.GetDecimal(i++);
			allocation.CrTaxMoney			= reader.GetDecimal(i++);
			allocation.Summary				= TableGateway.FromDBString(reader, i++);
			// UpdateTime is the 45th and last column, matching the last parameter in both insert
			// paths.
			allocation.UpdateTime			= TableGateway.FromDBDateTime(reader, i++);

			return allocation;
		}

		/// <summary>
		/// 仕訳配賦データの更新処理を行う。
		/// </summary>
		/// <remarks>
		/// 本メソッドは使用されていません。<br />
		/// ご使用しないでください。<br />
		/// </remarks>
		/// <param name="beUpdate">更新条件</param>
		/// <param name="updatedCount">[ Output ] 更新件数</param>
		/// <returns>更新後仕訳配賦</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual BEJournalAllocation Update(BEJournalAllocation beUpdate, out int updatedCount)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 仕訳配賦データを仕訳状態の更新を行う。
		/// </summary>
		/// <remarks>
		/// 本メソッドは廃止予定です。<br />
		/// ご使用しないでください。<br />
		/// </remarks>
		/// <param name="beJournalAllocation">入力仕訳配賦</param>
		/// <param name="updatedCount">[ Output ] 更新件数</param>
		/// <returns>入力仕訳配賦</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual BEJournalAllocation UpdateJournalAllocationState(BEJournalAllocation beJournalAllocation, out int updatedCount)
		{
			// The entity's Id and State are the only values used; the entity is returned unchanged
			// and the affected row count goes out through updatedCount.
			updatedCount = this.UpdateJournalAllocationStateCore(new List<int>() { beJournalAllocation.Id }, beJournalAllocation.State);
			
			return beJournalAllocation;
		}

		/// <summary>
		/// 仕訳配賦IDのリストをキーに仕訳状態の更新を行う。
		/// </summary>
		/// <remarks>
		/// 本メソッドは廃止予定です。<br />
		/// ご使用しないでください。<br />
		/// </remarks>
		/// <param name="beJournalAllocationIdList">仕訳配賦IDリスト</param>
		/// <param name="journalState">仕訳状態</param>
		/// <returns>更新件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		protected virtual int UpdateJournalAllocationStateCore(List<int> beJournalAllocationIdList, JournalState journalState)
		{
			int updatedCount = 0;
			// An empty list skips the loop and also returns 0, so no statement runs.
			if (beJournalAllocationIdList == null) return updatedCount;

			// 2000個毎に分割して更新を実行
			for (int ix = 0; ix < beJournalAllocationIdList.Count; )
			{
				List<int> idList = null;
				// IDs are taken in chunks of 2000. For example, 4500 IDs run as 2000, 2000 and
				// 500, giving three UPDATE statements whose affected counts are summed.
				if (ix + 2000 >= beJournalAllocationIdList.Count)
				{
					idList = beJournalAllocationIdList.GetRange(ix, beJournalAllocationIdList.Count - ix);
				}
				else
				{
					idList = beJournalAllocationIdList.GetRange(ix, 2000);
				}
				ix += 2000;

				// A new gateway and builder are created per chunk, so the parameter list starts
				// empty each time and holds one @State plus that chunk's IDs.
				JournalAllocationGateway gw = new JournalAllocationGateway();
				StringBuilder setPhrase = new StringBuilder();
				WhereQueryBuilder whereQuery = new WhereQueryBuilder(setPhrase);
				string paramState = "@State";

				// SET句
				setPhrase.AppendFormat("UPDATE {0}", JournalAllocationGateway.TableName);
				setPhrase.AppendFormat(" SET State = {0}", paramState);
				// The state is sent as Int16, the same width CreateFromReader reads back with
				// GetInt16.
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramState, DbType.Int16, (short)journalState));
				// WHERE句
				if (idList != null)
				{
					WhereQueryBuilderHelper.Append(whereQuery, BaseFramework.WhereQueryOperator.In, "Id", 0, idList);
				}
				// The WHERE clause was appended to setPhrase through whereQuery, so the command
				// text holds both SET and WHERE parts.
				updatedCount += gw.ExecuteCommand(setPhrase, whereQuery.Parameters);
			}
			return updatedCount;
		}

		/// <summary>
		/// 仕訳配賦資金取引対象区分を一括更新する
		/// </summary>
		/// <param name="beJournalAllocationList">編集後仕訳配賦リスト</param>
		/// <returns>更新後仕訳配賦リスト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual List<BEJournalAllocation> UpdateFundTradeMode(List<BEJournalAllocation> beJournalAllocationList)
		{
			// Null or empty input returns a new empty list rather than the argument itself.
			if (beJournalAllocationList == null || beJournalAllocationList.Count == 0)
				return new List<BEJournalAllocation>();

			//更新日時を更新
			DateTime updateTime = DateTime.Now;
			// All entities get the same timestamp, set in memory before the batch runs, so the
			// returned list already carries the value written to the database.
			beJournalAllocationList.ForEach((beJournalAllocation) =>
			{
				beJournalAllocation.UpdateTime = updateTime;
			});

            // Only FundTradeMode and UpdateTime are written; the other columns of each row stay as
            // stored.
            List<BatchCommandData<BEJournalAllocation>> _columns = new List<BatchCommandData<BEJournalAllocation>>
            {
                new BatchCommandData<BEJournalAllocation>("FundTradeMode"	        ,DbType.Int16                                                   ,default(int?)      ,(each) => each.FundTradeMode),
                new BatchCommandData<BEJournalAllocation>("UpdateTime"				,System.Data.DbType.DateTime									,default(int?)      ,(each) => each.UpdateTime),
            };

            // Rows are matched by Id alone, so each entity must carry the Id of an existing row.
            List<BatchCommandData<BEJournalAllocation>> _wheres = new List<BatchCommandData<BEJournalAllocation>>
            {
			    new BatchCommandData<BEJournalAllocation>("Id"				        ,DbType.Int32	                                        , default(int?)      ,(each) => each.Id),
            };

            // The table name is given here as a literal, whereas the other methods use
            // JournalAllocationGateway.TableName.
            BatchUpdateCommand<BEJournalAllocation> batch = new BatchUpdateCommand<BEJournalAllocation>("JournalAllocation", 10, _columns, null, _wheres);
			batch.Execute(beJournalAllocationList);

			// The same list instance is returned with its UpdateTime values replaced.
			return beJournalAllocationList;
		}

		/// <summary>
		/// 仕訳配賦データの登録を行う。
		/// </summary>
		/// <paaram name="beInsertList">追加後仕訳配賦リスト</paaram>
		/// <returns>追加後手動仕訳</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual List<BEJournalAllocation> BatchInsert(List<BEJournalAllocation> beInsertList)
		{
			// PreparedStatement効率をよくするためにバッファリングを使用してInsertを実行する
			Database db = new Database();
			// Unlike Insert, no Id is generated here, so each entity must already carry its Id;
			// the gateway instance is not used afterwards.
			JournalAllocationGateway gw = new JournalAllocationGateway();

			// 更新日時用
			DateTime dateTime = DateTime.Now;

			// The Append order defines the parameter order of the prepared INSERT and must stay in
			// step with the argument order of ExecutePreparedCommand below.
			InsertCommandBuilder query = new InsertCommandBuilder(JournalAllocationGateway.TableName);
			query.Append("Id",						DbType.Int32);
			query.Append("InputProgramClass",		DbType.Int16);
			query.Append("Date",					DbType.Int32);
			query.Append("JournalClass",			DbType.Int16);
			query.Append("State",					DbType.Int16);
			query.Append("CalcPeriodFrom",			DbType.Int32);
			query.Append("CalcPeriodTo",			DbType.Int32);
			query.Append("JournalClassCalcFrom",	DbType.Int16);
			query.Append("JournalClassCalcTo",		DbType.Int16);
			query.Append("AllocationSplitMode",		DbType.Int16);
			query.Append("AllocationTempKmkUseMode",DbType.Int16);
			query.Append("DrCrMode",				DbType.Int16);
			query.Append("TaxCalcMode",				DbType.Int16);
			query.Append("MgrId",					DbType.Int32);
			query.Append("BuId",					DbType.Int32);
			query.Append("KmkId",					DbType.Int32);
			query.Append("HojoId",					DbType.Int32);
			query.Append("ShoId",					DbType.Int32);
			query.Append("TaxClassId",				DbType.Int32);
			query.Append("FundTradeMode",			DbType.Int16);
			query.Append("AllocationBasisId",		DbType.Int32);
			query.Append("AllocationBasis",			DbType.Int16);
			query.Append("CalcPaperType",			DbType.Int16);
			query.Append("CalcKmkId",				DbType.Int32);
			query.Append("CalcHojoId",				DbType.Int32);
			query.Append("CalcShoId",				DbType.Int32);
			query.Append("CalculationCode",			DbType.StringFixedLength, 4);
			query.Append("Money",					DbType.Currency);
			query.Append("TaxMoney",				DbType.Currency);
			query.Append("DrTaxCalcMode",			DbType.Int16);
			query.Append("DrKmkId",					DbType.Int32);
			query.Append("DrHojoId",				DbType.Int32);
			query.Append("DrShoId",					DbType.Int32);
			query.Append("DrTaxClassId",			DbType.Int32);
			query.Append("DrMoney",					DbType.Currency);
			query.Append("DrTaxMoney",				DbType.Currency);
			query.Append("CrTaxCalcMode",			DbType.Int16);
			query.Append("CrKmkId",					DbType.Int32);
			query.Append("CrHojoId",				DbType.Int32);
			query.Append("CrShoId",					DbType.Int32);
			query.Append("CrTaxClassId",			DbType.Int32);
			query.Append("CrMoney",					DbType.Currency);
			query.Append("CrTaxMoney",				DbType.Currency);
			query.Append("Summary",					DbType.String, 256);
			query.Append("UpdateTime",				DbType.DateTime);

			// The statement is prepared once with all 45 parameters and then reused for every
			// entity in the loop.
			db.CreatePreparedCommand(query.ToString(), query.GetParameterArray());

			beInsertList.ForEach((beInsert) =>
			{
				// Every row in one call shares the same UpdateTime, taken once before the loop.
				beInsert.UpdateTime = dateTime;

				// Values are passed positionally: enums as short, booleans as 1 or 0, and nullable
				// IDs, codes, text and dates through the ToDB helpers, mirroring the reads in
				// CreateFromReader.
				db.ExecutePreparedCommand(
					beInsert.Id
					, (short)beInsert.InputProgramClass
					, beInsert.Date.ToInt()
					, (short)beInsert.JournalClass
					, (short)beInsert.State
					, TableGateway.ToDBInt(beInsert.CalcPeriodFrom)
					, TableGateway.ToDBInt(beInsert.CalcPeriodTo)
					, (short)beInsert.JournalClassCalcFrom
					, (short)beInsert.JournalClassCalcTo
					, (short)beInsert.AllocationSplitMode
					, (short)beInsert.AllocationTempKmkUseMode
					, (short)beInsert.DrCrMode
					, (short)beInsert.TaxCalcMode
					, beInsert.MgrId
					, TableGateway.ToDBInt(beInsert.BuId)
					, beInsert.KmkId
					, TableGateway.ToDBInt(beInsert.HojoId)
					, TableGateway.ToDBInt(beInsert.ShoId)
					, beInsert.TaxClassId
					, beInsert.FundTradeMode?(short)1:(short)0
					, TableGateway.ToDBInt(beInsert.AllocationBasisId)
					, (short)beInsert.AllocationBasis
					, (short)beInsert.CalcPaperType
					, TableGateway.ToDBInt(beInsert.CalcKmkId)
					, TableGateway.ToDBInt(beInsert.CalcHojoId)
					, TableGateway.ToDBInt(beInsert.CalcShoId)
					, TableGateway.ToDBString(beInsert.CalculationCode)
					, beInsert.Money
					, beInsert.TaxMoney
					, (short)beInsert.DrTaxCalcMode
					, TableGateway.ToDBInt(beInsert.DrKmkId)
					, TableGateway.ToDBInt(beInsert.DrHojoId)
					, TableGateway.ToDBInt(beInsert.DrShoId)
					, TableGateway.ToDBInt(beInsert.DrTaxClassId)
					, beInsert.DrMoney
					, beInsert.DrTaxMoney
					, (short)beInsert.CrTaxCalcMode
					, TableGateway.ToDBInt(beInsert.CrKmkId)
					, TableGateway.ToDBInt(beInsert.CrHojoId)
					, TableGateway.ToDBInt(beInsert.CrShoId)
					, TableGateway.ToDBInt(beInsert.CrTaxClassId)
					, beInsert.CrMoney
					, beInsert.CrTaxMoney
					, TableGateway.ToDBString(beInsert.Summary)
					, TableGateway.ToDBDateTime(beInsert.UpdateTime)
				);
			});
			// Rows buffered by ExecutePreparedCommand are sent here, so nothing may be assumed
			// written until this call returns; the prepared command is then cleared.
			db.ExecuteBufferingPreparedCommand();
			db.ClearPreparedCommand();

			// The input list is returned with its UpdateTime values filled in; an empty list
			// inserts no rows.
			return beInsertList;
		}

		/// <summary>
		/// 仕訳配賦データの登録を行う。
		/// </summary>
		/// <remarks>
		/// 本メソッドは廃止予定です。<br />
		/// ご使用しないでください。<br />
		/// </remarks>
		/// <paaram name="beInsert">追加条件</paaram>
		/// <returns>追加後手動仕訳</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual BEJournalAllocation Insert(BEJournalAllocation beInsert)
		{
			// The entity is changed in place: it receives a new Id from DAIdGenerator for this
			// table and the current time as UpdateTime before the row is written.
			JournalAllocationGateway gw = new JournalAllocationGateway();

			// Id = 新規Id
			beInsert.Id = new DAIdGenerator().New(JournalAllocationGateway.TableName);

			// UpdateTime = Now
			beInsert.UpdateTime = System.DateTime.Now;

			// Arguments follow the same column order and conversions as BatchInsert.
			gw.Insert(
				beInsert.Id
				, (short)beInsert.InputProgramClass
				, beInsert.Date.ToInt()
				, (short)beInsert.JournalClass
				, (short)beInsert.State
				, TableGateway.ToDBInt(beInsert.CalcPeriodFrom)
				, TableGateway.ToDBInt(beInsert.CalcPeriodTo)
				, (short)beInsert.JournalClassCalcFrom
				, (short)beInsert.JournalClassCalcTo
				, (short)beInsert.AllocationSplitMode
				, (short)beInsert.AllocationTempKmkUseMode
				, (short)beInsert.DrCrMode
				, (short)beInsert.TaxCalcMode
				, beInsert.MgrId
				, TableGateway.ToDBInt(beInsert.BuId)
				, beInsert.KmkId
				, TableGateway.ToDBInt(beInsert.HojoId)
				, TableGateway.ToDBInt(beInsert.ShoId)
				, beInsert.TaxClassId
				, beInsert.FundTradeMode?(short)1:(short)0
				, TableGateway.ToDBInt(beInsert.AllocationBasisId)
				, (short)beInsert.AllocationBasis
				, (short)beInsert.CalcPaperType
				, TableGateway.ToDBInt(beInsert.CalcKmkId)
				, TableGateway.ToDBInt(beInsert.CalcHojoId)
				, TableGateway.ToDBInt(beInsert.CalcShoId)
				, TableGateway.ToDBString(beInsert.CalculationCode)
				, beInsert.Money
				, beInsert.TaxMoney
				, (short)beInsert.DrTaxCalcMode
				, TableGateway.ToDBInt(beInsert.DrKmkId)
				, TableGateway.ToDBInt(beInsert.DrHojoId)
				, TableGateway.ToDBInt(beInsert.DrShoId)
				, TableGateway.ToDBInt(beInsert.DrTaxClassId)
				, beInsert.DrMoney
				, beInsert.DrTaxMoney
				, (short)beInsert.CrTaxCalcMode
				, TableGateway.ToDBInt(beInsert.CrKmkId)
				, TableGateway.ToDBInt(beInsert.CrHojoId)
				, TableGateway.ToDBInt(beInsert.CrShoId)
				, TableGateway.ToDBInt(beInsert.CrTaxClassId)
				, beInsert.CrMoney
				, beInsert.CrTaxMoney
				, TableGateway.ToDBString(beInsert.Summary)
				, TableGateway.ToDBDateTime(beInsert.UpdateTime)
			);

			// The caller gets the same instance back, now carrying the generated Id.
			return beInsert;
		}

		/// <summary>
		/// 仕訳配賦データの削除を行う。
		/// </summary>
		/// <param name="beDelete">削除条件</param>
		/// <returns>残件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual int Delete(BEJournalAllocation beDelete)
		{
			JournalAllocationGateway gw = new JournalAllocationGateway();
			// Only the Id of beDelete is used; the result is whatever the gateway's Delete
			// returns, the same call Delete(int) makes.
			return gw.Delete(beDelete.Id);
		}

		/// <summary>
		/// 仕訳配賦データの削除を行う。
		/// </summary>
		/// <param name="id">削除対象の仕訳配賦ID</param>
		/// <returns>残件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual int Delete(int id)
		{
			JournalAllocationGateway gw = new JournalAllocationGateway();
			// Identical to the entity overload, taking the Id directly.
			return gw.Delete(id);
		}
		#endregion
	}
}
