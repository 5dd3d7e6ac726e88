/*
 * Writes journal records to the database. Four batch insert methods give each row of a list a
 * consecutive Id from DAIdGenerator and one shared timestamp, then send every row through a single
 * prepared INSERT. The public update methods that take a whole BEJournal first rewrite the header
 * through UpdateHeader and then change a chosen set of child rows: whole JournalData and
 * JournalRem replacement, line state, label or type columns, or Shikin replace classes. Each of
 * them reports only the header's update count in its out parameter; counts from the child-row
 * steps are discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 仕訳DAのファイルです。
	/// </summary>
	internal partial class DAJournal : ContextBoundObject
	{

		/// <summary>
		/// 仕訳共通項目一括登録処理
		/// </summary>
		/// <param name="beInsertList">仕訳共通項目リスト</param>
		/// <returns>登録した仕訳共通項目リスト</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BEJournalData> BatchInsertData(List<BEJournalData> beInsertList)
		{
			JournalDataGateway gateway = new JournalDataGateway();

			Database db = new Database();
			// The returned value is used as the first of beInsertList.Count consecutive ids, and
			// rows are numbered from it in list order. If it returns 500 for three rows, they get
			// 500, 501 and 502. A null list throws here at Count, before any SQL is built.
			int id = new DAIdGenerator().New("JournalData", beInsertList.Count);
			// Read once, before the loop, so every row inserted by this call carries the same
			// UpdateTime, and the entities hold exactly the value that was written.
			DateTime dateTime = System.DateTime.Now;

			// INSERT文作成
			InsertCommandBuilder builder = new InsertCommandBuilder(JournalDataGateway.TableName);
			// The order of these Append calls sets the parameter order of the prepared INSERT. The
			// values passed to ExecutePreparedCommand below must follow the same order, so adding
			// or moving a column means changing both lists together.
			builder.Append("Id", DbType.Int32);
			builder.Append("HeaderId", DbType.Int32);
			builder.Append("MgrId", DbType.Int32);
			builder.Append("Number", DbType.Int32);
			builder.Append("DrCrMode", DbType.Int16);
			builder.Append("DateClass", DbType.Int32);
			builder.Append("State", DbType.Int16);
			builder.Append("LineNumber", DbType.Int32);
			builder.Append("TaxCalcMode", DbType.Int16);
			builder.Append("BuId", DbType.Int32);
			builder.Append("KmkId", DbType.Int32);
			builder.Append("HojoId", DbType.Int32);
			builder.Append("ShoId", DbType.Int32);
			builder.Append("TaxClassId", DbType.Int32);
			builder.Append("TaxKmkId", DbType.Int32);
			builder.Append("Money", DbType.Currency);
			builder.Append("TaxMoney", DbType.Currency);
			builder.Append("TaxOrgMoney", DbType.Currency);
			builder.Append("NonVanishMoney", DbType.Currency);
			builder.Append("MatchLineNumber", DbType.Int32);
			builder.Append("MatchBuId", DbType.Int32);
			builder.Append("MatchKmkId", DbType.Int32);
			builder.Append("MatchHojoId", DbType.Int32);
			builder.Append("MatchShoId", DbType.Int32);
			builder.Append("MatchTaxClassId", DbType.Int32);
			builder.Append("MatchTaxKmkId", DbType.Int32);
			builder.Append("MatchTaxMoney", DbType.Currency);
			builder.Append("MatchTaxOrgMoney", DbType.Currency);
			builder.Append("Stamp", DbType.Int16);
			builder.Append("BankTransferState", DbType.Int16);
			builder.Append("LineType", DbType.Int16);
			builder.Append("Reserve1", DbType.Int32);
			builder.Append("Reserve2", DbType.Int32);
			builder.Append("Reserve3", DbType.Int32);
			builder.Append("UpdateTime", DbType.DateTime);
			builder.Append("DrCrMatchNumber", DbType.Int32);

			// The SQL text and parameter definitions are built once and reused for every row. Only
			// the values change inside the loop.
			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			beInsertList.ForEach(delegate(BEJournalData beInsert)
			{
				// The entity itself is changed: the caller's objects receive their new Id and
				// UpdateTime. The same list is returned, so callers can read the assigned keys
				// from it.
				beInsert.Id = id++;
				beInsert.UpdateTime = dateTime;

				// Values here are passed raw, without the TableGateway converters used in the
				// other inserts, so every property must already be acceptable to the column as it
				// stands. The enum and state fields are narrowed with explicit casts.
				db.ExecutePreparedCommand(
					beInsert.Id,
					beInsert.HeaderId,
					beInsert.MgrId,
					beInsert.Number,
					(int)beInsert.DrCrMode,
					beInsert.DateClass,
					(short)beInsert.State,
					beInsert.LineNumber,
					(short)beInsert.TaxCalcMode,
					beInsert.BuId,
					beInsert.KmkId,
					beInsert.HojoId,
					beInsert.ShoId,
					beInsert.TaxClassId,
					beInsert.TaxKmkId,
					beInsert.Money,
					beInsert.TaxMoney,
					beInsert.TaxOrgMoney,
					beInsert.NonVanishMoney,
					beInsert.MatchLineNumber,
					beInsert.MatchBuId,
					beInsert.MatchKmkId,
					beInsert.MatchHojoId,
					beInsert.MatchShoId,
					beInsert.MatchTaxClassId,
					beInsert.MatchTaxKmkId,
					beInsert.MatchTaxMoney,
					beInsert.MatchTaxOrgMoney,
					(short)beInsert.Stamp,
					(short)beInsert.BankTransferState,
					(short)beInsert.LineType,
					beInsert.Reserve1,
					beInsert.Reserve2,
					beInsert.Reserve3,
					beInsert.UpdateTime,
					beInsert.DrCrMatchNumber
				);
			});
			// Runs only after every row has been handed to ExecutePreparedCommand.
			// ClearPreparedCommand then clears the prepared statement from this Database instance.
			// An empty list reaches these calls with no rows passed.
			db.ExecuteBufferingPreparedCommand();
			db.ClearPreparedCommand();
			return beInsertList;
		}

		/// <summary>
		/// 仕訳摘要一括登録処理
		/// </summary>
		/// <param name="beInsertList">仕訳摘要リスト</param>
		/// <returns>登録した仕訳摘要リスト</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BEJournalRem> BatchInsertRem(List<BEJournalRem> beInsertList)
		{
			JournalRemGateway gateway = new JournalRemGateway();

			Database db = new Database();
			// Same numbering scheme as the JournalData insert, but with its own "JournalRem"
			// sequence name, so Rem ids are counted separately from Data ids.
			int id = new DAIdGenerator().New("JournalRem", beInsertList.Count);
			DateTime dateTime = System.DateTime.Now;


			// INSERT文作成
			InsertCommandBuilder builder = new InsertCommandBuilder(JournalRemGateway.TableName);
			builder.Append("Id", DbType.Int32);
			builder.Append("HeaderId", DbType.Int32);
			builder.Append("LineNumber", DbType.Int32);
			// The string parameters carry explicit sizes: 6, 23, 30 and 256 for Number1, Number2,
			// LabelString and Summary. Longer values depend on how the database layer treats the
			// declared size.
			builder.Append("Number1", DbType.String, 6);
			builder.Append("Number2", DbType.String, 23);
			builder.Append("LabelId", DbType.Int32);
			builder.Append("LabelString", DbType.String, 30);
			builder.Append("InTranType", DbType.Int16);
			builder.Append("Summary", DbType.String, 256);
			builder.Append("UpdateTime", DbType.DateTime);

			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			beInsertList.ForEach(
				delegate(BEJournalRem beInsert)
				{
					beInsert.Id = id++;
					beInsert.UpdateTime = dateTime;

					// Nullable or string fields go through TableGateway.ToDBString, ToDBInt and
					// ToDBDateTime before binding. InTranType is passed as is, even though its
					// column is declared Int16.
					db.ExecutePreparedCommand(
						beInsert.Id,
						beInsert.HeaderId,
						beInsert.LineNumber,
						TableGateway.ToDBString(beInsert.Number1),
						TableGateway.ToDBString(beInsert.Number2),
						TableGateway.ToDBInt(beInsert.LabelId),
						TableGateway.ToDBString(beInsert.LabelString),
						beInsert.InTranType,
						TableGateway.ToDBString(beInsert.Summary),
						TableGateway.ToDBDateTime(beInsert.UpdateTime));
				});


			db.ExecuteBufferingPreparedCommand();
			db.ClearPreparedCommand();
			return beInsertList;
		}

		/// <summary>
		/// 仕訳資金一括登録処理
		/// </summary>
		/// <param name="beInsertList">仕訳資金リスト</param>
		/// <returns>登録した仕訳資金リスト</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BEJournalShikin> BatchInsertShikin(List<BEJournalShikin> beInsertList)
		{
			JournalShikinGateway gateway = new JournalShikinGateway();

			// 一括登録用
			Database db = new Database();
			// The id sequence here is keyed by gateway.TableName instead of a literal string. The
			// numbering then proceeds the same way as in the other batch inserts.
			int id = new DAIdGenerator().New(gateway.TableName, beInsertList.Count);
			DateTime dateTime = System.DateTime.Now;


			// INSERT文作成
			InsertCommandBuilder builder = new InsertCommandBuilder(gateway.TableName);
			builder.Append("Id", DbType.Int32, id);
			builder.Append("HeaderId", DbType.Int32);
			builder.Append("DrCrMode", DbType.Int16);
			builder.Append("LineNumber", DbType.Int32);
			builder.Append("ShikinReplaceClass", DbType.Int16);
			builder.Append("ShikinKmkId", DbType.Int32);
			builder.Append("ShikinCyuId", DbType.Int32);
			builder.Append("ShikinShoId", DbType.Int32);
			builder.Append("MatchShikinKmkId", DbType.Int32);
			builder.Append("MatchShikinCyuId", DbType.Int32);
			builder.Append("MatchShikinShoId", DbType.Int32);
			builder.Append("TaxShikinKmkId", DbType.Int32);
			builder.Append("TaxShikinCyuId", DbType.Int32);
			builder.Append("TaxShikinShoId", DbType.Int32);
			builder.Append("CfReplaceClass", DbType.Int16);
			builder.Append("CfDirectKmkId", DbType.Int32);
			builder.Append("CfDirectCyuId", DbType.Int32);
			builder.Append("CfDirectShoId", DbType.Int32);
			builder.Append("MatchCfDirectKmkId", DbType.Int32);
			builder.Append("MatchCfDirectCyuId", DbType.Int32);
			builder.Append("MatchCfDirectShoId", DbType.Int32);
			builder.Append("CfDirectTaxKmkId", DbType.Int32);
			builder.Append("CfDirectTaxCyuId", DbType.Int32);
			builder.Append("CfDirectTaxShoId", DbType.Int32);
			builder.Append("CfIndirectKmkId", DbType.Int32);
			builder.Append("CfIndirectCyuId", DbType.Int32);
			builder.Append("CfIndirectShoId", DbType.Int32);
			builder.Append("MatchCfIndirectKmkId", DbType.Int32);
			builder.Append("MatchCfIndirectCyuId", DbType.Int32);
			builder.Append("MatchCfIndirectShoId", DbType.Int32);
			builder.Append("CfIndirectTaxKmkId", DbType.Int32);
			builder.Append("CfIndirectTaxCyuId", DbType.Int32);
			builder.Append("CfIndirectTaxShoId", DbType.Int32);
			builder.Append("CfAdjustmentKmkId", DbType.Int32);
			builder.Append("CfAdjustmentCyuId", DbType.Int32);
			builder.Append("CfAdjustmentShoId", DbType.Int32);
			builder.Append("ShomiId", DbType.Int32);
			builder.Append("KikinId", DbType.Int32);
			builder.Append("SubKikinId", DbType.Int32);
			builder.Append("CfPLTradeMode", DbType.Int16);
			builder.Append("CfAutoCalcTaxMode", DbType.Int16);
			builder.Append("UpdateTime", DbType.DateTime);

			// The order of the Append calls above fixes the argument order below. With this many
			// Shikin and Cf columns, a single misplaced value would bind silently to a
			// neighbouring column of the same type.
			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			beInsertList.ForEach(
				delegate(BEJournalShikin beInsert)
				{
					beInsert.Id = id++;
					beInsert.UpdateTime = dateTime;

					// Convert.ToInt16 is used for the replace-class and mode fields, while
					// DrCrMode uses a cast. Convert.ToInt16 throws OverflowException for a value
					// outside the Int16 range instead of wrapping it.
					db.ExecutePreparedCommand(
						beInsert.Id,
						beInsert.HeaderId,
						(short)beInsert.DrCrMode,
						beInsert.LineNumber,
						Convert.ToInt16(beInsert.ShikinReplaceClass),
						beInsert.ShikinKmkId,
						beInsert.ShikinCyuId,
						beInsert.ShikinShoId,
						beInsert.MatchShikinKmkId,
						beInsert.MatchShikinCyuId,
						beInsert.MatchShikinShoId,
						beInsert.TaxShikinKmkId,
						beInsert.TaxShikinCyuId,
						beInsert.TaxShikinShoId,
						Convert.ToInt16(beInsert.CfReplaceClass),
						beInsert.CfDirectKmkId,
						beInsert.CfDirectCyuId,
						beInsert.CfDirectShoId,
						beInsert.MatchCfDirectKmkId,
						beInsert.MatchCfDirectCyuId,
						beInsert.MatchCfDirectShoId,
						beInsert.CfDirectTaxKmkId,
						beInsert.CfDirectTaxCyuId,
						beInsert.CfDirectTaxShoId,
						beInsert.CfIndirectKmkId,
						beInsert.CfIndirectCyuId,
						beInsert.CfIndirectShoId,
						beInsert.MatchCfIndirectKmkId,
						beInsert.MatchCfIndirectCyuId,
						beInsert.MatchCfIndirectShoId,
						beInsert.CfIndirectTaxKmkId,
						beInsert.CfIndirectTaxCyuId,
						beInsert.CfIndirectTaxShoId,
						beInsert.CfAdjustmentKmkId,
						beInsert.CfAdjustmentCyuId,
						beInsert.CfAdjustmentShoId,
						beInsert.ShomiId,
						beInsert.KikinId,
						beInsert.SubKikinId,
						Convert.ToInt16(beInsert.CfPLTradeMode),
						Convert.ToInt16(beInsert.CfAutoCalcTaxMode),
						beInsert.UpdateTime);
				}
				);
			db.ExecuteBufferingPreparedCommand();
			db.ClearPreparedCommand();
			return beInsertList;
		}

		/// <summary>
		/// 仕訳計理一括登録処理
		/// </summary>
		/// <param name="beInsertList">仕訳計理リスト</param>
		/// <returns>登録した仕訳計理リスト</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BEJournalKeiri> BatchInsertKeiri(List<BEJournalKeiri> beInsertList)
		{
			JournalKeiriGateway gateway = new JournalKeiriGateway();

			//一括登録用
			Database db = new Database();
			// Keiri rows use the same pattern: consecutive ids from the table-name sequence and
			// one shared timestamp.
			int id = new DAIdGenerator().New(gateway.TableName, beInsertList.Count);
			DateTime dateTime = System.DateTime.Now;

			// INSERT文作成
			InsertCommandBuilder builder = new InsertCommandBuilder(gateway.TableName);
			builder.Append("Id", DbType.Int32);
			builder.Append("HeaderId", DbType.Int32);
			builder.Append("DetailInputStyle", DbType.Int16);
			// Remarks is declared with size 68 and is passed without ToDBString, unlike the string
			// fields in the Rem insert.
			builder.Append("Remarks", DbType.String, 68);
			builder.Append("VoucherMode", DbType.Int16);
			builder.Append("UpdateTime", DbType.DateTime);

			db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
			beInsertList.ForEach(
				delegate(BEJournalKeiri beInsert)
				{
					beInsert.Id = id++;
					beInsert.UpdateTime = dateTime;

					db.ExecutePreparedCommand(
						beInsert.Id,
						beInsert.HeaderId,
						(short)beInsert.DetailInputStyle,
						beInsert.Remarks,
						(short)beInsert.VoucherMode,
						beInsert.UpdateTime);
				}
				);
			db.ExecuteBufferingPreparedCommand();
			db.ClearPreparedCommand();
			return beInsertList;
		}


		/// <summary>
		/// 仕訳の更新
		/// </summary>
		/// <param name="beUpdate">仕訳エンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新した仕訳エンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEJournal UpdateJournal(BEJournal beUpdate, out int updatedCount)
		{
			int resultHeader;
			// The header is written first. Its row count is the only count this method reports
			// through updatedCount.
			UpdateHeader(beUpdate.Header, out resultHeader);

			// All existing JournalData and JournalRem rows of this journal are deleted, then
			// recreated from the entity lists. Shikin and Keiri rows are left untouched. The
			// delete must come first, or the old lines would remain beside the new ones.
			DeleteData(new BEJournalDataCondition() { HeaderId = beUpdate.Id, HeaderIdOperator = WhereQueryOperator.Equals });
			DeleteRem(new BEJournalRemCondition() { HeaderId = beUpdate.Id, HeaderIdOperator = WhereQueryOperator.Equals });

			beUpdate.DataList.ForEach(
				delegate(BEJournalData target)
				{
					// Each line is pointed at this journal's Id before insert, so lines moved in
					// from elsewhere, or new ones, end up under the correct header.
					target.HeaderId = beUpdate.Id;
				}
			);
			// Re-inserting draws fresh ids from DAIdGenerator, so the lines' previous Id values
			// are replaced both in the database and on the entities.
			BatchInsertData(beUpdate.DataList);

			beUpdate.RemList.ForEach(
				delegate(BEJournalRem target)
				{
					target.HeaderId = beUpdate.Id;
				}
			);
			BatchInsertRem(beUpdate.RemList);

			updatedCount = resultHeader;
			return beUpdate;
		}

		/// <summary>
		/// 状態の更新（支払締から仮受に更新するときのみ）
		/// </summary>
		/// <param name="beUpdate">仕訳エンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新した仕訳エンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEJournal UpdateJournalState(BEJournal beUpdate, out int updatedCount)
		{
			int resultHeader;
			// Writes the header, including its new State, then copies that same State onto every
			// JournalData row whose HeaderId equals the header's Id.
			UpdateHeader(beUpdate.Header, out resultHeader);

			UpdateDataState(new List<int> { beUpdate.Header.Id }, beUpdate.Header.State);

			updatedCount = resultHeader;
			return beUpdate;
		}

		/// <summary>
		/// 仕訳ヘッダ更新
		/// </summary>
		/// <param name="beUpdate">仕訳ヘッダエンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新した仕訳ヘッダエンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEJournalHeader UpdateHeader(BEJournalHeader beUpdate, out int updatedCount)
		{
			JournalHeaderGateway gateway = new JournalHeaderGateway();
			// UpdateTime is stamped on the entity before the write, so the caller's object matches
			// the stored value after the call returns.
			beUpdate.UpdateTime = System.DateTime.Now;
			// updatedCount is the value gateway.Update returns. Date and AccProcessDate are cast
			// to int for their columns, and nullable ids, dates and strings go through the
			// TableGateway converters.
			updatedCount = gateway.Update(
				beUpdate.Id,
				beUpdate.MgrId,
				(int)beUpdate.Date,
				beUpdate.Number,
				(short)beUpdate.JournalClass,
				beUpdate.DateClass,
				(short)beUpdate.State,
				beUpdate.LineTotalCount,
				(int)beUpdate.AccProcessDate,
				TableGateway.ToDBDateTime(beUpdate.InputDateTime),
				beUpdate.InputAreaUserId,
				TableGateway.ToDBInt(beUpdate.InputUserMgrId),
				TableGateway.ToDBInt(beUpdate.InputUserBuGroupId),
				TableGateway.ToDBDateTime(beUpdate.DeleteDateTime),
				TableGateway.ToDBInt(beUpdate.DeleteAreaUserId),
				(short)beUpdate.InputProgramClass,
				TableGateway.ToDBInt(beUpdate.JournalAllocationId),
				(short)beUpdate.InputMode,
				(short)beUpdate.AuxiliaryInputMode,
				TableGateway.ToDBString(beUpdate.InputModuleName),
				(short)beUpdate.ApprovalRank,
				TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId1),
				TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId2),
				TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId3),
				TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId4),
				TableGateway.ToDBInt(beUpdate.ApprovalAreaUserId5),
				TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime1),
				TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime2),
				TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime3),
				TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime4),
				TableGateway.ToDBDateTime(beUpdate.ApprovalDateTime5),
				TableGateway.ToDBInt(beUpdate.OldId),
				beUpdate.OrgId,
				beUpdate.Reserve1,
				beUpdate.Reserve2,
				beUpdate.Reserve3,
				beUpdate.ReserveMoney1,
				beUpdate.ReserveMoney2,
				beUpdate.ReserveMoney3,
				TableGateway.ToDBString(beUpdate.ReserveString1),
				TableGateway.ToDBString(beUpdate.ReserveString2),
				TableGateway.ToDBString(beUpdate.ReserveString3),
				TableGateway.ToDBDateTime(beUpdate.UpdateTime)
			);
			return beUpdate;
		}

		/// <summary>
		/// 仕訳共通項目状態一括更新処理
		/// </summary>
		/// <param name="headerIdList">仕訳ヘッダIDリスト</param>
		/// <param name="journalState">状態</param>
		/// <returns>更新件数</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual int UpdateDataState(List<int> headerIdList, JournalState journalState)
		{
			int updatedCount = 0;
			// A null list returns 0 without touching the database. An empty list also returns 0,
			// because the loop body never runs.
			if (headerIdList == null)
			{
				return updatedCount;
			}

			// Header ids are processed in blocks of 2000, so each IN list holds at most 2000 ids.
			// For 4500 ids the blocks are [0,2000), [2000,4000) and [4000,4500).
			for (int roopCount = 0;
				roopCount < headerIdList.Count;
				roopCount += 2000)
			{
				List<int> getHeaderIdList = null;
				// The last block takes whatever remains. With exactly 2000 ids, 0 + 2000 >= 2000
				// holds and the first branch takes all 2000 in one pass.
				if (roopCount + 2000 >= headerIdList.Count)
				{
					getHeaderIdList = headerIdList.GetRange(roopCount, headerIdList.Count - roopCount);
				}
				else
				{
					getHeaderIdList = headerIdList.GetRange(roopCount, 2000);
				}

				JournalDataGateway gateway = new JournalDataGateway();

				StringBuilder sb = new StringBuilder();
				WhereQueryBuilder wBuilder = new WhereQueryBuilder(sb);

				// The statement text goes into sb. wBuilder writes into the same StringBuilder, so
				// the HeaderId IN condition is appended after the SET clause, and its parameters
				// are collected next to @State.
				sb.Append("UPDATE JournalData");
				sb.Append(" SET State = @State");
				wBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, (short)journalState));

				if (getHeaderIdList != null)
				{
					wBuilder.Append(WhereQueryOperator.In, "HeaderId", 0, getHeaderIdList);
				}

				// The rows affected by each block are added up, so the return value is the total
				// across all blocks.
				updatedCount += gateway.ExecuteCommand(sb, wBuilder.Parameters);
			}
			return updatedCount;
		}

		/// <summary>
		/// 仕訳摘要(ラベル)のみの更新
		/// </summary>
		/// <param name="beUpdate">仕訳エンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新した仕訳エンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEJournal UpdateJournalRemLabel(BEJournal beUpdate, out int updatedCount)
		{
			int resultHeader;
			// Writes the header, then only the label columns of the Rem rows. The Rem update count
			// is discarded.
			UpdateHeader(beUpdate.Header, out resultHeader);

			BatchUpdateJournalRemLabel(beUpdate.RemList);

			updatedCount = resultHeader;
			return beUpdate;
		}

		/// <summary>
		/// 仕訳摘要(ラベル)更新
		/// </summary>
		/// <param name="beUpdateList">仕訳摘要リスト</param>
		/// <returns>更新件数</returns>
		private int BatchUpdateJournalRemLabel(List<BEJournalRem> beUpdateList)
		{
			// Nothing to update: returns 0 without building a command.
			if (beUpdateList == null || beUpdateList.Count == 0)
			{
				return 0;
			}

			//更新Idキー
			List<BatchCommandData<BEJournalRem>> keyDataBitList =
				new List<BatchCommandData<BEJournalRem>>
				{
					new BatchCommandData<BEJournalRem>("Id",
						DbType.Int32, //型
						null, //Size
						new Func<BEJournalRem, object>(
						(BEJournalRem beJournalRem) =>
						{
							return beJournalRem.Id;
						})),
				};

			//更新項目
			List<BatchCommandData<BEJournalRem>> beUpdateDataList =
				new List<BatchCommandData<BEJournalRem>>
				{
					new BatchCommandData<BEJournalRem>(
						"LabelId",
						DbType.Int32, //型
						null, //Size
						new Func<BEJournalRem, object>((BEJournalRem beJournalRem) =>
						{
							return TableGateway.ToDBInt(beJournalRem.LabelId);
						})
					),
					new BatchCommandData<BEJournalRem>(
						"LabelString",
						DbType.String, //型
						30, //Size
						new Func<BEJournalRem, object>((BEJournalRem beJournalRem) =>
						{
							return TableGateway.ToDBString(beJournalRem.LabelString);
						})
					),
					new BatchCommandData<BEJournalRem>(
						"UpdateTime",
						DbType.DateTime, //型
						null, //Size
						new Func<BEJournalRem, object>((BEJournalRem beJournalRem) =>
						{
							return TableGateway.ToDBDateTime(beJournalRem.UpdateTime);
						})
					)
				};

			//一括更新クラスを作成
			BatchUpdateCommand<BEJournalRem> batchEntity =
				new BatchUpdateCommand<BEJournalRem>(
						"JournalRem", //更新テーブル名
						BatchUpdateDrCrMatchNumberBlockCount, //クエリブロック数
						beUpdateDataList, //更新項目リスト
						null, //Where用条件データリスト
						keyDataBitList); //更新キー情報

			// 更新件数を取得する
			int updatedCount = batchEntity.Execute(beUpdateList);
			return updatedCount;
		}

		/// <summary>
		/// 仕訳摘要(種別)のみの更新
		/// </summary>
		/// <param name="beUpdate">仕訳エンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新した仕訳エンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEJournal UpdateJournalRemInTran(BEJournal beUpdate, out int updatedCount)
		{
			int resultHeader;
			// Writes the header, then only InTranType and UpdateTime of the Rem rows. The Rem
			// count is discarded.
			UpdateHeader(beUpdate.Header, out resultHeader);

			BatchUpdateJournalRemInTran(beUpdate.RemList);

			updatedCount = resultHeader;
			return beUpdate;
		}

		/// <summary>
		/// 仕訳摘要(種別)更新
		/// </summary>
		/// <param name="beUpdateList">仕訳摘要リスト</param>
		/// <returns>更新件数</returns>
		private int BatchUpdateJournalRemInTran(List<BEJournalRem> beUpdateList)
		{
			// Returns 0 for a null or empty list without touching the database.
			if (beUpdateList == null || beUpdateList.Count == 0)
			{
				return 0;
			}

			//更新Idキー
			List<BatchCommandData<BEJournalRem>> keyDataBitList =
				new List<BatchCommandData<BEJournalRem>>
				{
					new BatchCommandData<BEJournalRem>("Id",
						DbType.Int32, //型
						null, //Size
						new Func<BEJournalRem, object>(
						(BEJournalRem beJournalRem) =>
						{
							return beJournalRem.Id;
						})),
				};

			//更新項目
			List<BatchCommandData<BEJournalRem>> beUpdateDataList =
				new List<BatchCommandData<BEJournalRem>>
				{
					new BatchCommandData<BEJournalRem>(
						"InTranType",
						DbType.Int16, //型
						null, //Size
						new Func<BEJournalRem, object>((BEJournalRem beJournalRem) =>
						{
							// InTranType is narrowed to short to match the Int16 parameter type.
							return (short)beJournalRem.InTranType;
						})
					),
					new BatchCommandData<BEJournalRem>(
						"UpdateTime",
						DbType.DateTime, //型
						null, //Size
						new Func<BEJournalRem, object>((BEJournalRem beJournalRem) =>
						{
							// UpdateTime is taken from the entity as is. The caller must set it if
							// the stored timestamp should change.
							return TableGateway.ToDBDateTime(beJournalRem.UpdateTime);
						})
					)
				};

			//一括更新クラスを作成
			BatchUpdateCommand<BEJournalRem> batchEntity =
				new BatchUpdateCommand<BEJournalRem>(
						"JournalRem", //更新テーブル名
						BatchUpdateDrCrMatchNumberBlockCount, //クエリブロック数
						beUpdateDataList, //更新項目リスト
						null, //Where用条件データリスト
						keyDataBitList); //更新キー情報

			// 更新件数を取得する
			int updatedCount = batchEntity.Execute(beUpdateList);
			return updatedCount;
		}

		/// <summary>
		/// 仕訳共通項目の更新（借貸対応番号のBulkUpdateのみ）
		/// </summary>
		/// <param name="beUpdate">仕訳エンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新した仕訳エンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEJournal UpdateJournalData(BEJournal beUpdate, out int updatedCount)
		{
			int resultHeader;
			// After the header write, each data line is passed to UpdateData one at a time rather
			// than in a batch. Per-line counts are thrown away.
			UpdateHeader(beUpdate.Header, out resultHeader);

			beUpdate.DataList.ForEach(
				delegate(BEJournalData target)
				{
					int countDummy;
					UpdateData(target, out countDummy);
				}
			);

			updatedCount = resultHeader;
			return beUpdate;
		}

		/// <summary>
		/// 仕訳資金(差替区分)のみの更新
		/// </summary>
		/// <param name="beUpdate">仕訳エンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新した仕訳エンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEJournal UpdateJournalShikinReplaceClass(BEJournal beUpdate, out int updatedCount)
		{
			int resultHeader;
			// Writes the header, then only ShikinReplaceClass and UpdateTime of the Shikin rows,
			// matched by Id.
			UpdateHeader(beUpdate.Header, out resultHeader);

			BatchUpdateShikinReplaceClass(beUpdate.ShikinList);

			updatedCount = resultHeader;
			return beUpdate;
		}

		/// <summary>
		/// 仕訳資金(差替区分)更新
		/// </summary>
		/// <param name="beUpdateList">仕訳資金リスト</param>
		/// <returns>更新した仕訳資金リスト</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BEJournalShikin> BatchUpdateShikinReplaceClass(List<BEJournalShikin> beUpdateList)
		{
			// A null or empty list is returned unchanged, so a null input yields null.
			if (beUpdateList == null || beUpdateList.Count == 0)
			{
				return beUpdateList;
			}

			//更新Idキー
			List<BatchCommandData<BEJournalShikin>> keyDataBitList =
				new List<BatchCommandData<BEJournalShikin>>
				{
					new BatchCommandData<BEJournalShikin>("Id",
						DbType.Int32, //型
						null, //Size
						new Func<BEJournalShikin, object>(
						(BEJournalShikin beJournalShikin) =>
						{
							return beJournalShikin.Id;
						})),
				};

			//更新項目
			List<BatchCommandData<BEJournalShikin>> beUpdateDataList =
				new List<BatchCommandData<BEJournalShikin>>
				{
					new BatchCommandData<BEJournalShikin>(
						"ShikinReplaceClass",
						DbType.Int16, //型
						null, //Size
						new Func<BEJournalShikin, object>((BEJournalShikin beJournalShikin) =>
						{
							// The value is returned without conversion. It is bound through the
							// parameter declared as Int16.
							return beJournalShikin.ShikinReplaceClass;
						})
					),
					new BatchCommandData<BEJournalShikin>(
						"UpdateTime",
						DbType.DateTime, //型
						null, //Size
						new Func<BEJournalShikin, object>((BEJournalShikin beJournalShikin) =>
						{
							return TableGateway.ToDBDateTime(beJournalShikin.UpdateTime);
						})
					)
				};

			//一括更新クラスを作成
			BatchUpdateCommand<BEJournalShikin> batchEntity =
				new BatchUpdateCommand<BEJournalShikin>(
						"JournalShikin", //更新テーブル名
						BatchUpdateDrCrMatchNumberBlockCount, //クエリブロック数
						beUpdateDataList, //更新項目リスト
						null, //Where用条件データリスト
						keyDataBitList); //更新キー情報

			// The affected-row count from Execute is not used. The method returns the same list it
			// received.
			batchEntity.Execute(beUpdateList);
			return beUpdateList;
		}

		/// <summary>
		/// 仕訳資金(資金＿CF差替区分)のみの更新
		/// </summary>
		/// <param name="beUpdate">仕訳エンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新した仕訳エンティティ</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEJournal UpdateJournalShikinCfReplaceClass(BEJournal beUpdate, out int updatedCount)
		{
			int resultHeader;
			// Writes the header, then passes the Shikin list to BatchUpdateCfReplaceClass.
			// updatedCount still reflects only the header write.
			UpdateHeader(beUpdate.Header, out resultHeader);

			BatchUpdateCfReplaceClass(beUpdate.ShikinList);

			updatedCount = resultHeader;
			return beUpdate;
		}
	}
}
