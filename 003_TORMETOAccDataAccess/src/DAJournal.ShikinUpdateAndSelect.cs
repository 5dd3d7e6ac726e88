/*
 * Part of the journal data-access class that writes fund and cash-flow adjustment columns of
 * JournalShikin rows in batches, updates JournalData rows singly or by bank transfer state, and
 * reads journals by a header condition. The two batch methods each build a list of column
 * definitions, each pairing a column name and DbType with a delegate that reads the value from a
 * BEJournalShikin, plus a WHERE definition on Id, and hand both to BatchUpdateCommand together
 * with the entity list. The bank transfer update builds its own UPDATE text for each chunk of ids
 * and sums the affected counts. Both select methods share one core routine that loads headers
 * first, wraps each in a BEJournal and then passes that list to MargeAll with the lock and tyobo
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	#region データベースアクセスクラス DAJournal

	/// <summary>
	/// 仕訳データベースアクセスクラスの定義。
	/// </summary>
	internal partial class DAJournal : ContextBoundObject
	{

		#region 資金調整項目一括更新

		/// <summary>
		/// 資金調整項目を一括で更新するメソッド
		/// </summary>
		/// <param name="beUpdateList">更新内容</param>
		/// <returns>更新件数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int BatchUpdateJournalShikinList(List<BEJournalShikin> beUpdateList)
		{
			// Null and empty lists both return 0 before any command is built, so the caller gets a
			// count of zero without a database call.
			if (beUpdateList == null || beUpdateList.Count == 0)
			{
				return 0;
			}

			//更新カラム設定
			List<BatchCommandData<BEJournalShikin>> updateColumnDefList = new List<BatchCommandData<BEJournalShikin>>
			{

				new BatchCommandData<BEJournalShikin>("ShikinReplaceClass", DbType.Int16, null, delegate(BEJournalShikin beJournalShikin)
				{
					// Boolean flags are bound as Int16: true becomes 1 and false becomes 0,
					// matching the DbType.Int16 declared for this column; the same mapping is used
					// for CfReplaceClass and CfPLTradeMode below.
					return (beJournalShikin.ShikinReplaceClass == true ? (short)1 : (short)0);
				}),

				new BatchCommandData<BEJournalShikin>("ShikinKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					// Every id column from here through SubKikinId goes through
					// TableGateway.ToDBInt before being bound as Int32, so a new id column added
					// to this list should follow the same pattern.
					return TableGateway.ToDBInt(beJournalShikin.ShikinKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("ShikinCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.ShikinCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("ShikinShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.ShikinShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("MatchShikinKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.MatchShikinKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("MatchShikinCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.MatchShikinCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("MatchShikinShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.MatchShikinShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("TaxShikinKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.TaxShikinKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("TaxShikinCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.TaxShikinCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("TaxShikinShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.TaxShikinShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfReplaceClass", DbType.Int16, null, delegate(BEJournalShikin beJournalShikin)
				{
					return (beJournalShikin.CfReplaceClass == true ? (short)1 : (short)0);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfDirectKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfDirectKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfDirectCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfDirectCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfDirectShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfDirectShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("MatchCfDirectKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.MatchCfDirectKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("MatchCfDirectCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.MatchCfDirectCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("MatchCfDirectShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.MatchCfDirectShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfDirectTaxKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfDirectTaxKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfDirectTaxCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfDirectTaxCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfDirectTaxShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfDirectTaxShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfIndirectKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfIndirectKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfIndirectCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfIndirectCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfIndirectShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfIndirectShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("MatchCfIndirectKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.MatchCfIndirectKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("MatchCfIndirectCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.MatchCfIndirectCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("MatchCfIndirectShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.MatchCfIndirectShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfIndirectTaxKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfIndirectTaxKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfIndirectTaxCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfIndirectTaxCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfIndirectTaxShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfIndirectTaxShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfAdjustmentKmkId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfAdjustmentKmkId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfAdjustmentCyuId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfAdjustmentCyuId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfAdjustmentShoId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.CfAdjustmentShoId);
				}),
				
				new BatchCommandData<BEJournalShikin>("ShomiId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.ShomiId);
				}),
				
				new BatchCommandData<BEJournalShikin>("KikinId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.KikinId);
				}),
				
				new BatchCommandData<BEJournalShikin>("SubKikinId", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBInt(beJournalShikin.SubKikinId);
				}),
				
				new BatchCommandData<BEJournalShikin>("CfPLTradeMode", DbType.Int16, null, delegate(BEJournalShikin beJournalShikin)
				{
					return (beJournalShikin.CfPLTradeMode == true ? (short)1 : (short)0);
				}),
				
				new BatchCommandData<BEJournalShikin>("UpdateTime", DbType.DateTime, null, delegate(BEJournalShikin beJournalShikin)
				{
					// UpdateTime is taken from each entity as the caller set it; this method does
					// not stamp the current time itself, unlike UpdateData.
					return TableGateway.ToDBDateTime(beJournalShikin.UpdateTime);
				})
			};
			//WHERE句設定
			List<BatchCommandData<BEJournalShikin>> searchConditionDefList = new List<BatchCommandData<BEJournalShikin>>
			{
				new BatchCommandData<BEJournalShikin>("Id", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					// Id is the only WHERE column, so each entity targets the JournalShikin row
					// carrying its own Id.
					return beJournalShikin.Id;
				})
			};

			//一括更新コマンド生成
			BatchUpdateCommand<BEJournalShikin> batchCommand =
				new BatchUpdateCommand<BEJournalShikin>("JournalShikin", BatchUpdateDrCrMatchNumberBlockCount,
					updateColumnDefList,
					null,
					searchConditionDefList);

			//一括更新コマンド実行
			int updateCount = batchCommand.Execute(beUpdateList);

			// The result is whatever BatchUpdateCommand.Execute reports for the whole list, with
			// BatchUpdateDrCrMatchNumberBlockCount passed as the command's second argument.
			return updateCount;
		}

		#endregion

		#region 科目調整項目一括更新

		/// <summary>
		/// 科目調整項目を一括で更新するメソッド
		/// </summary>
		/// <param name="beUpdateList">現金科目</param>
		/// <returns>更新データ</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual List<BEJournalShikin> BatchUpdateCfReplaceClass(List<BEJournalShikin> beUpdateList)
		{
			// Unlike the method above, null or empty input is handed back as given, so null stays
			// null rather than becoming a count.
			if (beUpdateList == null || beUpdateList.Count == 0)
			{
				return beUpdateList;
			}

			//更新カラム設定
			List<BatchCommandData<BEJournalShikin>> updateColumnDefList = new List<BatchCommandData<BEJournalShikin>>
			{
				new BatchCommandData<BEJournalShikin>("CfReplaceClass", DbType.Int16, null, delegate(BEJournalShikin beJournalShikin)
				{
					// CfReplaceClass is passed as the entity's own value, without the true-to-1
					// and false-to-0 conversion that BatchUpdateJournalShikinList applies to the
					// same column.
					return beJournalShikin.CfReplaceClass;
				}),
				new BatchCommandData<BEJournalShikin>("UpdateTime", DbType.DateTime, null, delegate(BEJournalShikin beJournalShikin)
				{
					return TableGateway.ToDBDateTime(beJournalShikin.UpdateTime);
				})
			};
			//WHERE句設定
			List<BatchCommandData<BEJournalShikin>> searchConditionDefList = new List<BatchCommandData<BEJournalShikin>>
			{
				new BatchCommandData<BEJournalShikin>("Id", DbType.Int32, null, delegate(BEJournalShikin beJournalShikin)
				{
					return beJournalShikin.Id;
				})
			};

			//一括更新コマンド生成
			BatchUpdateCommand<BEJournalShikin> batchCommand =
				new BatchUpdateCommand<BEJournalShikin>("JournalShikin", BatchUpdateDrCrMatchNumberBlockCount,
					updateColumnDefList,
					null,
					searchConditionDefList);

			//一括更新コマンド実行
			batchCommand.Execute(beUpdateList);

			// The count from Execute is not kept; the caller receives the same list instance it
			// passed in.
			return beUpdateList;
		}
		#endregion

		#region 仕訳データ更新

		/// <summary>
		/// 仕訳データを更新するメソッド
		/// </summary>
		/// <param name="beUpdate">更新対象のデータ</param>
		/// <returns>更新したデータ</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		protected virtual BEJournalData UpdateData(BEJournalData beUpdate, out int updatedCount)
		{
			// Before the gateway call, beUpdate.UpdateTime is overwritten with DateTime.Now, so
			// the caller's object is changed in place and the returned reference is that same
			// object carrying the new timestamp.
			JournalDataGateway gateway = new JournalDataGateway();

			//システム時刻セット
			beUpdate.UpdateTime = DateTime.Now;

			//対象データ更新
			updatedCount = gateway.Update(
				beUpdate.Id,
				beUpdate.HeaderId,
				beUpdate.MgrId,
				beUpdate.Number,
				(short)beUpdate.DrCrMode,
				beUpdate.DateClass,
				(short)beUpdate.State,
				beUpdate.LineNumber,
				(short)beUpdate.TaxCalcMode,
				TableGateway.ToDBInt(beUpdate.BuId),
				TableGateway.ToDBInt(beUpdate.KmkId),
				TableGateway.ToDBInt(beUpdate.HojoId),
				TableGateway.ToDBInt(beUpdate.ShoId),
				TableGateway.ToDBInt(beUpdate.TaxClassId),
				TableGateway.ToDBInt(beUpdate.TaxKmkId),
				beUpdate.Money,
				beUpdate.TaxMoney,
				beUpdate.TaxOrgMoney,
				beUpdate.NonVanishMoney,
				beUpdate.MatchLineNumber,
				TableGateway.ToDBInt(beUpdate.MatchBuId),
				TableGateway.ToDBInt(beUpdate.MatchKmkId),
				TableGateway.ToDBInt(beUpdate.MatchHojoId),
				TableGateway.ToDBInt(beUpdate.MatchShoId),
				TableGateway.ToDBInt(beUpdate.MatchTaxClassId),
				TableGateway.ToDBInt(beUpdate.MatchTaxKmkId),
				beUpdate.MatchTaxMoney,
				beUpdate.MatchTaxOrgMoney,
				(short)beUpdate.Stamp,
				(short)beUpdate.BankTransferState,
				(short)beUpdate.LineType,
				beUpdate.Reserve1,
				beUpdate.Reserve2,
				beUpdate.Reserve3,
				TableGateway.ToDBDateTime(beUpdate.UpdateTime),
				beUpdate.DrCrMatchNumber);
			// updatedCount carries the gateway's result out through the out parameter, while the
			// return value is the input entity, so callers can check the row count and keep using
			// the stamped object. Enum fields are cast to short and id fields pass through ToDBInt
			// before the call.
			return beUpdate;
		}
		#endregion


		#region 仕訳データ銀行振込状態更新

		/// <summary>
		/// 仕訳データ銀行振込状態を仕訳データ更新するメソッド
		/// </summary>
		/// <param name="journalDataIdList">更新対象となる仕訳データIDの一覧</param>
		/// <param name="transferState">銀行振込状態</param>
		/// <returns>更新したデータ</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int UpdateDataBankTransferState(List<int> journalDataIdList, BankTransferState transferState)
		{
			// The total starts at 0 and is returned unchanged for a null list; an empty list also
			// gives 0 because the loop body never runs.
			int updateCount = 0;
			if (journalDataIdList == null)
				return updateCount;
			
			// i advances by 2000, so each pass covers ids from i up to i+2000. With 4500 ids: i=0
			// takes 2000, i=2000 takes 2000 (4000 < 4500), and i=4000 reaches the first branch and
			// takes the remaining 500.
			for (int i = 0; i < journalDataIdList.Count; i += 2000)
			{
				// 引数の仕訳データIDが2000件以上ではSQLServerの仕様によりエラーになるため、
				// 2000件ずつに分割し、指定の銀行振込状態に更新する

				List<int> updateIdList = null;
				// The >= test lets an exact multiple end cleanly: with 2000 ids, 0+2000 >= 2000
				// selects GetRange(0, 2000) as the last chunk and the loop stops at i=2000.
				if (i + 2000 >= journalDataIdList.Count)
				{
					// Count - i is the number of ids left, so the final chunk never reads past the
					// end of the list.
					updateIdList = journalDataIdList.GetRange(i, journalDataIdList.Count - i);
				}
				else
				{
					// A full chunk of 2000 is taken only when more ids remain after it.
					updateIdList = journalDataIdList.GetRange(i, 2000);
				}


				// 対象データ更新
				JournalDataGateway gateway = new JournalDataGateway();

				//SQLソース用の文字列バッファ
				StringBuilder sqlSource = new StringBuilder();

				//WHERE句生成ヘルパー
				WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(sqlSource);

				// A fresh gateway, buffer and WHERE builder are made for each chunk, so SQL text
				// and parameters from one chunk never carry into the next. The builder is
				// constructed over sqlSource, so the IN clause the helper writes follows this SET
				// text in the same buffer.
				sqlSource.Append(@"UPDATE JournalData");
				sqlSource.Append(@" SET BankTransferState = @BankTransferState");
				// The state parameter goes into the builder's parameter collection, the same
				// collection passed to ExecuteCommand, so it travels together with whatever the
				// WHERE helper adds.
				whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@BankTransferState", DbType.Int16, (short)transferState));

				if (updateIdList != null)
				{
					// Restricts the UPDATE to this chunk's ids through an IN condition on the Id
					// column.
					WhereQueryBuilderHelper.Append(whereQueryBuilder,
						WhereQueryOperator.In, "Id", 0, updateIdList);
				}

				// Each chunk's affected row count is added to the running total, so the method
				// returns the sum over all chunks.
				updateCount += gateway.ExecuteCommand(sqlSource, whereQueryBuilder.Parameters);
			}
			return updateCount;
		}
		#endregion


		#region 仕訳取得（伝票IDから一括）

		/// <summary>
		/// 仕訳ヘッダ情報を取得するメソッド
		/// </summary>
		/// <param name="beCondition">仕訳ヘッダ条件情報</param>
		/// <param name="withUpdlock">行ロックのON/OFFフラグ</param>
		/// <returns>仕訳情報一覧</returns>
		[MethodExceptionAttribute()]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEJournal> SelectJournal(BEJournalHeaderCondition beCondition, bool withUpdlock)
		{
			// Calls the core routine with tyobo set to false; SelectJournalTyobo is the same
			// except that it passes true.
			return SelectJounalCore(beCondition, withUpdlock, false);
		}


		/// <summary>
		/// 仕訳ヘッダ情報を取得するメソッド
		/// </summary>
		/// <param name="beCondition">仕訳ヘッダ条件情報</param>
		/// <param name="withUpdlock">行ロックのON/OFFフラグ</param>
		/// <returns>仕訳情報一覧</returns>
		[MethodExceptionAttribute()]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEJournal> SelectJournalTyobo(BEJournalHeaderCondition beCondition, bool withUpdlock)
		{
			// Same as SelectJournal except for tyobo being true, which only changes the flag
			// handed on to MargeAll.
			return SelectJounalCore(beCondition, withUpdlock, true);
		}

		/// <summary>
		/// 仕訳ヘッダ情報を取得するコアなメソッド
		/// </summary>
		/// <param name="beCondition">仕訳ヘッダ条件情報</param>
		/// <param name="withUpdlock">行ロックのON/OFFフラグ</param>
		/// <param name="tyobo">帳簿かどうか</param>
		/// <returns>仕訳情報一覧</returns>
		private List<BEJournal> SelectJounalCore(BEJournalHeaderCondition beCondition, bool withUpdlock, bool tyobo)
		{
			// The AccLog.Lap calls mark numbered checkpoints 1 to 5 between the steps of header
			// selection, wrapping and merging.
			AccLog.Lap("DAJournal SelectJournal() 1");
			// Headers are read first with the caller's withUpdlock choice; the rest of the result
			// is built from this list.
			List<BEJournalHeader> beJournalHeaderList = SelectHeader(beCondition, withUpdlock);

			AccLog.Lap("DAJournal SelectJournal() 2");
			// With no matching headers the method returns a new empty list and skips MargeAll, so
			// callers get an empty list rather than null.
			if (beJournalHeaderList.Count == 0)
			{
				return new List<BEJournal>();
			}

			AccLog.Lap("DAJournal SelectJournal() 3");
			// Each header becomes one BEJournal whose Header is that header; ConvertAll keeps the
			// order in which SelectHeader returned them.
			List<BEJournal> beJournalList = beJournalHeaderList.ConvertAll<BEJournal>(
				delegate(BEJournalHeader target)
				{
					return new BEJournal() { Header = target };
				});
			AccLog.Lap("DAJournal SelectJournal() 4");
			// MargeAll receives the wrapped list with the same lock flag and the tyobo flag; the
			// list returned below is that same instance after MargeAll has run.
			MargeAll(beJournalList, withUpdlock, tyobo);
			AccLog.Lap("DAJournal SelectJournal() 5");

			return beJournalList;
		}
		#endregion
	}
	#endregion
}
