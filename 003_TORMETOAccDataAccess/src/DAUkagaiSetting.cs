/*
 * Reads and updates the initial-settings row of the UkagaiSetting table through
 * UkagaiSettingGateway, and can rebuild a local cached copy of that table. Select can read from a
 * LocalDatabase instead of the default source and can append update-lock hints, then maps each row
 * by column position in CreateFromReader. Update stamps the entity with the current time, writes
 * it through the gateway with booleans and enums flattened to shorts, and then records a sync-log
 * entry for the UkagaiSetting table. SyncCache pulls the table, plus any named sub-tables, into
 * the local database. The class attributes attach logging, exception and session contexts, and the
 * exception context takes the Info and ErrCode constants below.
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
	/// <summary>
	/// Data Access Component for 「伺書初期設定」. 
	/// This module provides all the methods to
	/// perform various database operations on TABLE [UkagaiSetting].
	/// </summary>
	[LoggingContext()]
	[ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
	[SessionContext]
	internal class DAUkagaiSetting : ContextBoundObject
	{
		/// <summary>
		/// Fixed criteria that Update writes to the sync log; it names Id = 1 regardless of the Id
		/// the updated entity carries.
		/// </summary>
		const string SyncLogCriteria = "Id = 1";
		internal const string Info = "伺書初期設定";
		internal const string ErrCode = "DAUSE";

		#region コンストラクタ

		/// <summary>
		/// 「DAUkagaiSetting」クラス の新しいインスタンスを初期化します。 
		/// </summary>
		public DAUkagaiSetting()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// 伺書初期設定を取得する。
		/// </summary>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEUkagaiSetting> Select(bool withUpdlock, bool byCache)
		{
			List<BEUkagaiSetting> listResult = new List<BEUkagaiSetting>();

			UkagaiSettingGateway gw = new UkagaiSettingGateway();
			StringBuilder queryBuf = new StringBuilder();
			// No conditions are added through sqlHelper, so the query is the select phrase plus
			// any lock hints, and every row the source returns is mapped.
			WhereQueryBuilder sqlHelper = new WhereQueryBuilder(queryBuf);

			// When byCache is true, the gateway reads through a LocalDatabase instead of its
			// default reader, so rows come from the local copy.
			if (byCache) {
				gw.DatabaseReader = new LocalDatabase();
			}

			queryBuf.Append(gw.SelectPhrase);

			// With withUpdlock, the ForUpdate hint from each DatabaseFactory helper is appended
			// after the select phrase, each preceded by a space.
			if (withUpdlock)
				queryBuf.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			if (withUpdlock)
				queryBuf.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));

			// The using block disposes the reader even if mapping a row throws; an empty table
			// yields an empty list, not null.
			using (IDataReader reader = gw.ExecuteReader(queryBuf, sqlHelper.Parameters)) {
				while (reader.Read()) {
					listResult.Add(CreateFromReader(reader));
				}
			}

			return listResult;
		}

		/// <summary>
		/// 会計データからローカルキャッシュを生成する。
		/// </summary>
		/// <exception cref="TormetoApplicationException">処理に失敗している場合。</exception>
		/// <exception cref="TormetoConnectionException">データベースに接続できない場合。</exception>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int SyncCache(params string[] subTableNames)
		{
			LocalDatabase localdb = new LocalDatabase();
			UkagaiSettingGateway gw = new UkagaiSettingGateway();
			// Synchronizes the gateway's table and any subTableNames into the local database and
			// returns Synchronize's result; with no arguments, subTableNames is an empty array.
			return localdb.Synchronize(DataSyncType.Auto, gw.TableName, subTableNames);
		}

		/// <summary>
		/// 伺書初期設定を更新する。
		/// </summary>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BEUkagaiSetting Update(BEUkagaiSetting beUpdate, out int updatedCount)
		{
			UkagaiSettingGateway gw = new UkagaiSettingGateway();
			// The timestamp is set on the caller's own entity before the write, so both the
			// returned object and the caller's reference carry the new UpdateTime.
			beUpdate.UpdateTime = DateTime.Now;

			// Arguments follow the column order CreateFromReader reads. Each bool becomes 1 or 0
			// and each enum is cast to short, the reverse of that mapping: ZanContain true is sent
			// as 1, and any nonzero short read back gives true.
			updatedCount = gw.Update(beUpdate.Id, (beUpdate.ZanContain ? (short)1 : (short)0),
				(short)beUpdate.ZanTaxMode, (short)beUpdate.ZanCalcMode, (short)beUpdate.ZanDispMode, (short)beUpdate.PriorityYosan,
				(short)beUpdate.NumberMode, (short)beUpdate.NumberAutoMode, (short)beUpdate.NumberCheckMode,
				(beUpdate.NumberRest ? (short)1 : (short)0), beUpdate.NumberRestNumber,
				(short)beUpdate.UkNumberMode, (short)beUpdate.UkNumberAutoMode, (short)beUpdate.UkNumberCheckMode,
				(short)beUpdate.TransHead, (beUpdate.TransUkNumber ? (short)1 : (short)0),
				(beUpdate.TransRemString ? (short)1 : (short)0), (beUpdate.TransMatchString1 ? (short)1 : (short)0), (beUpdate.TransMatchString2 ? (short)1 : (short)0),
				TableGateway.ToDBString(beUpdate.ReserveStr1), TableGateway.ToDBString(beUpdate.ReserveStr2), TableGateway.ToDBString(beUpdate.ReserveStr3),
				beUpdate.ReserveInt1, beUpdate.ReserveInt2, beUpdate.ReserveInt3,
				TableGateway.ToDBDateTime(beUpdate.UpdateTime), (short)beUpdate.UkNumberSetting
				);

			LocalDatabase localdb = new LocalDatabase();
			// The sync-log entry is written after the update whatever updatedCount turned out to
			// be, including 0.
			localdb.WriteSyncLog("UkagaiSetting", SyncCommandType.Update, SyncLogCriteria);

			return beUpdate;
		}

		#endregion // Public Methods

		#region Obsolete Methods

		/// <summary>
		/// 伺書初期設定を取得する。
		/// </summary>
		/// <exception cref="TormetoApplicationException">処理に失敗している場合。</exception>
		/// <exception cref="TormetoConnectionException">データベースに接続できない場合。</exception>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEUkagaiSetting> Select(bool withUpdlock)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 伺書初期設定を取得する。
		/// </summary>
		/// <exception cref="TormetoApplicationException">処理に失敗している場合。</exception>
		/// <exception cref="TormetoConnectionException">データベースに接続できない場合。</exception>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEUkagaiSetting> Select() { throw new NotImplementedException("使っていません。"); }

		/// <summary>
		/// 伺書初期設定の件数を取得する。
		/// </summary>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int SelectCount()
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 伺書初期設定を登録する。
		/// </summary>
		[MethodException(ExceptionVerbType.Create)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BEUkagaiSetting Insert(BEUkagaiSetting beInsert)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 伺書初期設定を削除する。
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(BEUkagaiSetting beDelete)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 伺書初期設定を削除する。
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete()
		{
			throw new NotImplementedException("使っていません。");
		}

		#endregion // Obsolete Methods

		#region Private Method

		/// <summary>
		/// Map Reader with Entity.
		/// </summary>
		/// <param name="reader">IDataReader instance to be mapped.</param>
		/// <returns>BEUkagaiSetting</returns>
		protected static BEUkagaiSetting CreateFromReader(IDataReader reader)
		{
			BEUkagaiSetting be = new BEUkagaiSetting();
			int index = 0;
			// Columns are read strictly by position, 0 through 26, so the select phrase must list
			// them in exactly this order; inserting a column shifts every later index.
			be.Id = reader.GetInt32(index++);
			// Flags are stored as shorts; 0 maps to false and any other value, such as 1 or 2,
			// maps to true.
			be.ZanContain = (reader.GetInt16(index++) == 0 ? false : true);
			// Enum fields are cast from the stored short without a range check, so an undefined
			// number passes through as an unnamed enum value.
			be.ZanTaxMode = (UkagaisyoTaxCalcMode)reader.GetInt16(index++);
			be.ZanCalcMode = (BudgetCalcDate)reader.GetInt16(index++);
			be.ZanDispMode = (UkagaisyoOutputBudget)reader.GetInt16(index++);
			be.PriorityYosan = (PriorityBudget)reader.GetInt16(index++);
			be.NumberMode = (JournalNumberMode)reader.GetInt16(index++);
			be.NumberAutoMode = (JournalNumberAutoMode)reader.GetInt16(index++);
			be.NumberCheckMode = (JournalNumberCheckMode)reader.GetInt16(index++);
			be.NumberRest = (reader.GetInt16(index++) == 0 ? false : true);
			be.NumberRestNumber = reader.GetInt32(index++);
			be.UkNumberMode = (JournalNumberMode)reader.GetInt16(index++);
			be.UkNumberAutoMode = (JournalNumberAutoMode)reader.GetInt16(index++);
			be.UkNumberCheckMode = (JournalNumberCheckMode)reader.GetInt16(index++);
			be.TransHead = (UkagaisyoTransHedderMode)reader.GetInt16(index++);
			be.TransUkNumber = (reader.GetInt16(index++) == 0 ? false : true);
			be.TransRemString = (reader.GetInt16(index++) == 0 ? false : true);
			be.TransMatchString1 = (reader.GetInt16(index++) == 0 ? false : true);
			be.TransMatchString2 = (reader.GetInt16(index++) == 0 ? false : true);
			// Strings and the update time go through TableGateway helpers rather than direct
			// getters, matching the ToDBString and ToDBDateTime conversions that Update applies.
			be.ReserveStr1 = TableGateway.FromDBString(reader, index++);
			be.ReserveStr2 = TableGateway.FromDBString(reader, index++);
			be.ReserveStr3 = TableGateway.FromDBString(reader, index++);
			be.ReserveInt1 = reader.GetInt32(index++);
			be.ReserveInt2 = reader.GetInt32(index++);
			be.ReserveInt3 = reader.GetInt32(index++);
			be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
			be.UkNumberSetting = (UkagaisyoNumberSetting)reader.GetInt16(index++); 
			return be;
		}

		#endregion
	}
}
