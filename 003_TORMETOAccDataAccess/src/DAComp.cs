/*
 * Reads and writes the company record of the Comp table and keeps the local cache informed of
 * every change. Reads go through CompGateway (or CompOriginalGateway for the original copy) and
 * can be pointed at LocalDatabase when byCache is set. Each row is turned into a BEComp by reading
 * the columns strictly by position, so the mappers depend on the column order of the gateway's
 * select phrase. Insert and Update pass every field positionally to the gateway, while
 * UpdateDataVersion and UpdateProductType build their own UPDATE text with named parameters. After
 * each write, a sync log entry for "Comp" is recorded in the local database, and SyncCache asks
 * the local database to resynchronize the table.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Util;
using TORMETO.Acc.BusinessEntity;

#endregion

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 会社テーブルのデータアクセスを行います。
	/// </summary>
	/// <remarks>
	///		<table border="1" cellspacing="0" bgcolor="white" borderColor="black" cellpadding="3" width="100%">
	///		<tr bgcolor="gainsboro">
	///		<th align="center">修正用コメント</th><th align="center">理由</th>
	///		</tr>
	///		<tr>
	///		<td align="center"></td><td align="center"></td>
	///		</tr>
	///		</table>
	/// </remarks>
	[TORMETO.BaseFramework.ExceptionContext(DAComp.Info, DAComp.ErrCode, TORMETO.BaseFramework.ServerLayerType.DataAccess)]
	[TORMETO.BaseFramework.LoggingContext]
	[TORMETO.BaseFramework.SessionContext(TORMETO.BaseFramework.SessionMode.FullAuto)]
	internal class DAComp : ContextBoundObject
	{
        /// <summary>
        /// Criteria text handed to every WriteSyncLog call in this class, so every write log entry
        /// for "Comp" carries this same condition whichever method produced it.
        /// </summary>
        private const string SyncLogCriteria = "Id = 1";

		#region クラス情報

		/// <summary>
		/// 法人基本情報
		/// </summary>
		internal const string Info = "法人基本情報";

		/// <summary>
		/// DACMP
		/// </summary>
        internal const string ErrCode = "DACMP";

		#endregion

		#region パブリック メソッド

		/// <summary>
		/// 会社情報を取得します
		/// </summary>
		/// <param name="withUpdlock">更新なしでテーブルをロックする</param>
		/// <param name="byCache">ローカルデータベースを参照する</param>
		/// <returns>法人基本情報のリスト</returns>
		/// <remarks>
		/// 対応するストアドプロシージャはありません
		/// </remarks>
		[MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEComp> Select(Boolean withUpdlock, Boolean byCache)
        {
			// Starts empty, so a query that returns no rows gives the caller an empty list rather
			// than null.
			var beComps = new List<BEComp>();

            // A new gateway is made on every call, so the cache switch below affects only this
            // call and nothing is shared between calls on the same DAComp.
            var tableGateway = new CompGateway();
            var sqlQuery = new StringBuilder();
            // The builder wraps the same StringBuilder as the query, but no conditions are added
            // to it here, so the select covers every row the select phrase yields and only its
            // Parameters collection is passed on.
            var whereBuilder = new WhereQueryBuilder(sqlQuery);

            // The reader has to be swapped before ExecuteReader runs; setting DatabaseReader
            // afterwards would have no effect on this query.
            if (byCache)
            {
                // ローカルデータベースを参照
                tableGateway.DatabaseReader = new LocalDatabase();
            }

            // The select phrase must come first because the lock hint text below is appended after
            // it.
            sqlQuery.Append(tableGateway.SelectPhrase);

            // ロックヒントの追加
            if (withUpdlock)
            {
                // The hint text comes from DatabaseFactory for QueryLockHint.ForUpdate. The
                // leading space keeps it from running into the end of the select phrase.
                sqlQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (withUpdlock)
            {
                sqlQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

			// The using block disposes the reader even when CreateFromReader throws partway
			// through a row.
			using (IDataReader reader = tableGateway.ExecuteReader(sqlQuery, whereBuilder.Parameters))
			{
                // Each call to Read moves to the next row, and CreateFromReader consumes that
                // row's columns by position, so the list keeps the order the reader returns.
                while (reader.Read())
				{
					// データリーダーから読み込んでオブジェクトを生成します。
					beComps.Add(CreateFromReader(reader));
				}
			}

            return beComps;
        }
        /// <summary>
        /// 会社情報を取得します
        /// </summary>
        /// <returns>法人基本情報のリスト</returns>
        /// <remarks>
        /// 対応するストアドプロシージャはありません
        /// </remarks>
		[MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
		public virtual List<BEComp> Select()
        {
            // Delegates with no lock hint and no cache, so this overload always reads the server
            // database.
            return this.Select(false, false);
        }

        /// <summary>
        /// 原本用会社基本情報を取得します
        /// </summary>
        /// <returns>法人基本情報のリスト</returns>
        /// <remarks>
        /// 対応するストアドプロシージャはありません
        /// </remarks>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEComp> SelectOriginal()
        {
            // Same pattern as Select, but with no cache option and no lock hint. Rows are mapped
            // with CreateFromReaderOriginal.
            var beComps = new List<BEComp>();

            // CompOriginalGateway supplies the select phrase and executes the query; its column
            // order must match CreateFromReaderOriginal.
            var tableGateway = new CompOriginalGateway();
            var sqlQuery = new StringBuilder();
            var whereBuilder = new WhereQueryBuilder(sqlQuery);

            sqlQuery.Append(tableGateway.SelectPhrase);
            
            // The reader is disposed when the block ends, including on a mapping failure.
            using (IDataReader reader = tableGateway.ExecuteReader(sqlQuery, whereBuilder.Parameters))
            {
                while (reader.Read())
                {
                    // データリーダーから読み込んでオブジェクトを生成します。
                    beComps.Add(CreateFromReaderOriginal(reader));
                }
            }

            return beComps;
        }

        /// <summary>
        /// DBから読み込んだ値を使用して原本用法人基本情報BEを構築します
        /// </summary>
        /// <param name="reader">データリーダー</param>
        /// <returns>原本用法人基本情報BE</returns>
        protected static BEComp CreateFromReaderOriginal(IDataReader reader)
        {
            // Every assignment below reads the column at index and then advances it. Adding,
            // removing or reordering a line therefore shifts every later field onto the wrong
            // column. For example, StartDate is read from ordinal 12, after Id, Code and the ten
            // text columns.
            BEComp beComp = new BEComp();
            int index = 0;

            // Id occupies ordinal 0; GetInt32 expects the column to be a 32-bit integer and
            // non-null.
            beComp.Id = reader.GetInt32(index++);
            beComp.Code = reader.FromDBString(index++);
            beComp.Kana = reader.FromDBString(index++);
            beComp.Name = reader.FromDBString(index++);
            beComp.FormalName = reader.FromDBString(index++);
            beComp.ZipCode = reader.FromDBString(index++);
            beComp.Address1 = reader.FromDBString(index++);
            beComp.Address2 = reader.FromDBString(index++);
            beComp.Address1Kana = reader.FromDBString(index++);
            beComp.Address2Kana = reader.FromDBString(index++);
            beComp.Tel = reader.FromDBString(index++);
            beComp.Fax = reader.FromDBString(index++);
            // Dates are stored as 32-bit integers and cast to IntDate; the same cast in reverse is
            // used when writing.
            beComp.StartDate = (IntDate)reader.GetInt32(index++);
            beComp.EndDate = (IntDate)reader.GetInt32(index++);
            // The GetInt16 calls require the column to be a 16-bit integer; a wider column type
            // would make the typed getter fail.
            beComp.Number = reader.GetInt16(index++);
            // Casting a short to an enum does not check the value, so a stored number with no
            // matching KoyomiMode member passes through unchanged.
            beComp.KoyomiMode = (KoyomiMode)reader.GetInt16(index++);
            beComp.KmkCodeLength = reader.GetInt16(index++);
            // Any nonzero value maps to true. A stored 2 therefore reads as true, and writing it
            // back stores 1.
            beComp.KmkCodeFillZero = (reader.GetInt16(index++) == 0) ? false : true;
            beComp.CyuCodeLength = reader.GetInt16(index++);
            beComp.CyuCodeFillZero = (reader.GetInt16(index++) == 0) ? false : true;
            beComp.ShoCodeLength = reader.GetInt16(index++);
            beComp.ShoCodeFillZero = (reader.GetInt16(index++) == 0) ? false : true;
            beComp.HojoCodeLength = reader.GetInt16(index++);
            beComp.HojoCodeFillZero = (reader.GetInt16(index++) == 0) ? false : true;
            beComp.BuManageMode = (BuManageMode)reader.GetInt16(index++);
            beComp.BuCodeLength = reader.GetInt16(index++);
            beComp.BuGroupCodeLength = reader.GetInt16(index++);
            beComp.JournalNumberMode = (JournalNumberMode)reader.GetInt16(index++);
            beComp.JournalNumberAutoMode = (JournalNumberAutoMode)reader.GetInt16(index++);
            beComp.JournalNumberCheckMode = (JournalNumberCheckMode)reader.GetInt16(index++);
            beComp.AccLayoutPattern = (AccLayoutPatternType)reader.GetInt16(index++);
            beComp.FormalNameOutputMode = (FormalNameOutputMode)reader.GetInt16(index++);
            beComp.JournalLockDate = (IntDate)reader.GetInt32(index++);
            beComp.YosanApprovalMode = (YosanApprovalMode)reader.GetInt16(index++);
            beComp.YosanApprovalRank = (ApprovalRank)reader.GetInt16(index++);
            beComp.YosanApprovalRank1Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.YosanApprovalRank2Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.YosanApprovalRank3Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.YosanApprovalRank4Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.YosanApprovalRank5Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.JournalApprovalMode = (JournalApprovalMode)reader.GetInt16(index++);
            beComp.JournalApprovalRank = (ApprovalRank)reader.GetInt16(index++);
            beComp.JournalApprovalRank1Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.JournalApprovalRank2Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.JournalApprovalRank3Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.JournalApprovalRank4Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.JournalApprovalRank5Level = (ApprovalLevel)reader.GetInt16(index++);
            beComp.JournalApprovalUserMode = (reader.GetInt16(index++) == 0) ? false : true;
            beComp.TaxMode = (TaxMode)reader.GetInt16(index++);
            beComp.TaxCalcMode = (TaxCalcMode)reader.GetInt16(index++);
            beComp.TaxRoundMode = (TaxRoundType)reader.GetInt16(index++);
            beComp.TaxAccountMode = (TaxAccountMode)reader.GetInt16(index++);
            beComp.CarryingOverMode = (CarryingOverMode)reader.GetInt16(index++);
            beComp.EBookSaveMode = (reader.GetInt16(index++) == 0) ? false : true;
            beComp.NotDeleteHistoryDays = reader.GetInt16(index++);
            beComp.CombinationMode = (CombinationMode)reader.GetInt16(index++);
            // GUID
            beComp.Guid = new Guid(reader.FromDBBytes(index++));
            beComp.PreviousAreaName = reader.FromDBString(index++);
            beComp.DefaultKmkAttributePattern = reader.GetInt32(index++);
            // 製品タイプ
            beComp.ProductType = (NpcProductType)reader.GetInt16(index++);
            // 初期科目体系レベル
            beComp.InitialKmkLevel = reader.GetInt16(index++);
            // データバージョン
            beComp.DataVersion = reader.FromDBString(index++);
            // 予約数値1
            beComp.Reserve1 = reader.GetInt32(index++);
            // 予約数値2
            beComp.Reserve2 = reader.GetInt32(index++);
            // 予約数値3
            beComp.Reserve3 = reader.GetInt32(index++);
            // 更新時刻
            beComp.UpdateTime = reader.FromDBDateTime(index++);
            // カスタム状態
            beComp.CustomState = (CustomStateFlags)reader.GetInt16(index++);
            // SDOデータバージョン
            beComp.SDODataVersion = reader.FromDBString(index++);
            // This is the last column read here. RegistrationNumber and FromExemptAccountMode keep
            // whatever value a new BEComp starts with.
            beComp.CorporateMyNumber = reader.FromDBString(index++);

            // Returns a fully new object for each row; nothing is cached between rows.
            return beComp;
        }

        /// <summary>
        /// 会社情報件数を取得します
        /// </summary>
        /// <param name="byCache">ローカルデータベースを参照する</param>
        /// <returns>件数</returns>
        /// <remarks>
        /// 対応するストアドプロシージャはありません
        /// </remarks>
		[MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(Boolean byCache)
        {
			// Uses the same gateway as Select, so the count and the list come from the same table
			// and, with byCache, from the same local database.
			var gateway = new CompGateway();
			var queryText = new StringBuilder();
			var whereBuilder = new WhereQueryBuilder(queryText);

            // As in Select, the reader must be replaced before ExecuteScalar is called.
            if (byCache)
            {
                // ローカルデータベースを参照
                gateway.DatabaseReader = new LocalDatabase();
            }

            // Only the count phrase is appended; no WHERE conditions are added, so the result
            // covers the whole table.
            queryText.Append(gateway.SelectCountPhrase);

			// ExecuteScalar returns the first column of the first row as an object.
			object retVal = gateway.ExecuteScalar(queryText, whereBuilder.Parameters);

			// Unboxing requires the scalar to be exactly an Int32. A count returned as Int64 or
			// DBNull would raise InvalidCastException instead of converting.
			return (int)retVal;
        }
		/// <summary>
		/// 会社情報を登録します。
		/// </summary>
		/// <param name="beInsert">法人基本情報</param>
		/// <returns>登録した法人基本情報</returns>
		[MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEComp Insert(BEComp beInsert)
        {
			// A fresh gateway per call, as in the read methods.
			CompGateway gateway = new CompGateway();
			
			// The timestamp is set on the caller's object before the insert, so the returned
			// BEComp carries the same local-time value that was written.
			beInsert.UpdateTime = DateTime.Now;

			// Arguments are positional and must follow the gateway's Insert parameter order
			// exactly. Booleans go in as 1 or 0, enums as short, and IntDate as int, which is the
			// reverse of the conversions in CreateFromReader. ToDBString is applied to the
			// optional text fields, while Code, Name, FormalName, DataVersion and SDODataVersion
			// are passed as they are.
			gateway.Insert(beInsert.Id,
			               beInsert.Code,
			               beInsert.Kana.ToDBString(),
			               beInsert.Name,
			               beInsert.FormalName,
			               beInsert.ZipCode.ToDBString(),
			               beInsert.Address1.ToDBString(),
			               beInsert.Address2.ToDBString(),
			               beInsert.Address1Kana.ToDBString(),
			               beInsert.Address2Kana.ToDBString(),
			               beInsert.Tel.ToDBString(),
			               beInsert.Fax.ToDBString(),
			               (int)beInsert.StartDate,
			               (int)beInsert.EndDate,
			               beInsert.Number,
			               (short)beInsert.KoyomiMode,
			               beInsert.KmkCodeLength,
			               beInsert.KmkCodeFillZero ? (short)1 : (short)0,
			               beInsert.CyuCodeLength,
			               beInsert.CyuCodeFillZero ? (short)1 : (short)0,
			               beInsert.ShoCodeLength,
			               beInsert.ShoCodeFillZero ? (short)1 : (short)0,
			               beInsert.HojoCodeLength,
			               beInsert.HojoCodeFillZero ? (short)1 : (short)0,
			               (short)beInsert.BuManageMode,
			               beInsert.BuCodeLength,
			               beInsert.BuGroupCodeLength,
			               (short)beInsert.JournalNumberMode,
			               (short)beInsert.JournalNumberAutoMode,
			               (short)beInsert.JournalNumberCheckMode,
			               (short)beInsert.AccLayoutPattern,
			               (short)beInsert.FormalNameOutputMode,
			               (int)beInsert.JournalLockDate,
			               (short)beInsert.YosanApprovalMode,
			               (short)beInsert.YosanApprovalRank,
			               (short)beInsert.YosanApprovalRank1Level,
			               (short)beInsert.YosanApprovalRank2Level,
			               (short)beInsert.YosanApprovalRank3Level,
			               (short)beInsert.YosanApprovalRank4Level,
			               (short)beInsert.YosanApprovalRank5Level,
			               (short)beInsert.JournalApprovalMode,
			               (short)beInsert.JournalApprovalRank,
			               (short)beInsert.JournalApprovalRank1Level,
			               (short)beInsert.JournalApprovalRank2Level,
			               (short)beInsert.JournalApprovalRank3Level,
			               (short)beInsert.JournalApprovalRank4Level,
			               (short)beInsert.JournalApprovalRank5Level,
			               beInsert.JournalApprovalUserMode ? (short)1 : (short)0,
			               (short)beInsert.TaxMode,
			               (short)beInsert.TaxCalcMode,
			               (short)beInsert.TaxRoundMode,
			               (short)beInsert.TaxAccountMode,
			               (short)beInsert.CarryingOverMode,
			               beInsert.EBookSaveMode ? (short)1 : (short)0,
			               beInsert.NotDeleteHistoryDays,
			               (short)beInsert.CombinationMode,
			               beInsert.Guid.ToByteArray(),
			               beInsert.PreviousAreaName.ToDBString(),
			               beInsert.DefaultKmkAttributePattern,
			               (short)beInsert.ProductType,
			               beInsert.InitialKmkLevel,
			               beInsert.DataVersion,
			               beInsert.Reserve1,
			               beInsert.Reserve2,
			               beInsert.Reserve3,
			               beInsert.UpdateTime.ToDBDateTime(),
			               (short)beInsert.CustomState,
			               beInsert.SDODataVersion,
                           beInsert.CorporateMyNumber.ToDBString(),
                           beInsert.RegistrationNumber.ToDBString(),
                           (short)beInsert.FromExemptAccountMode
                           );

            // ローカルキャッシュに書込ログを作成
            LocalDatabase localDB = new LocalDatabase();
            // Reached only after gateway.Insert returns, so a failing insert leaves no log entry.
            // The local database records the change so a later synchronization can pick it up.
            localDB.WriteSyncLog("Comp", SyncCommandType.Insert, DAComp.SyncLogCriteria);
			
			// Returns the same instance that was passed in, now with UpdateTime filled.
			return beInsert;
        }

        /// <summary>
        /// 法人情報を削除します
        /// </summary>
        /// <returns>削除行数</returns>
        /// <param name="beDelete">削除する会社情報</param>
        /// <remarks>
        /// 対応するストアドプロシージャはありません
        /// </remarks>
		[MethodException(ExceptionVerbType.Execute | ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEComp beDelete)
        {
			// The gateway's parameterless Delete is called, and its reported row count becomes the
			// return value.
			int deletedRows = new CompGateway().Delete();

            // ローカルキャッシュに書込ログを作成
            LocalDatabase localDB = new LocalDatabase();
            // Written after the delete returns, so an exception from the gateway skips the log
            // entry.
            localDB.WriteSyncLog("Comp", SyncCommandType.Update, DAComp.SyncLogCriteria);
            
            // Passes back the row count the gateway reported.
            return deletedRows;
        }
        /// <summary>
        /// 法人情報をすべて削除します
        /// </summary>
        /// <returns>削除行数</returns>
        /// <remarks>
        /// 対応するストアドプロシージャはありません
        /// </remarks>
		[MethodException(ExceptionVerbType.Execute | ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete()
        {
			// Same gateway call as the overload taking a BEComp; the result is the number of rows
			// the gateway reports as deleted.
			int deletedRows = new CompGateway().Delete();

            // ローカルキャッシュに書込ログを作成
            LocalDatabase localDB = new LocalDatabase();
            // The log entry uses the shared criteria string, like every other write in this class.
            localDB.WriteSyncLog("Comp", SyncCommandType.Update, DAComp.SyncLogCriteria);

            // Returns the gateway's row count unchanged.
            return deletedRows;
        }
		/// <summary>
		/// 会社情報を更新します。
		/// </summary>
		/// <param name="beUpdate">更新する法人基本情報</param>
		/// <param name="updatedCount">更新した行数</param>
		/// <returns>更新した法人基本情報</returns>
		[MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEComp Update(BEComp beUpdate, out int updatedCount)
        {
			// One gateway per call, as in Insert.
			CompGateway gateway = new CompGateway();

			// Set before the update so the value sent to the database and the value left on the
			// returned object are identical.
			beUpdate.UpdateTime = DateTime.Now;
			
			// The argument order must match the gateway's Update signature, which here mirrors
			// Insert field for field. The gateway's return value is handed straight to the out
			// parameter.
			updatedCount = gateway.Update(beUpdate.Id,
				                beUpdate.Code,
				                beUpdate.Kana.ToDBString(),
				                beUpdate.Name,
				                beUpdate.FormalName,
				                beUpdate.ZipCode.ToDBString(),
				                beUpdate.Address1.ToDBString(),
				                beUpdate.Address2.ToDBString(),
				                beUpdate.Address1Kana.ToDBString(),
				                beUpdate.Address2Kana.ToDBString(),
				                beUpdate.Tel.ToDBString(),
				                beUpdate.Fax.ToDBString(),
				                (int)beUpdate.StartDate,
				                (int)beUpdate.EndDate,
				                beUpdate.Number,
				                (short)beUpdate.KoyomiMode,
				                beUpdate.KmkCodeLength,
				                beUpdate.KmkCodeFillZero ? (short)1 : (short)0,
				                beUpdate.CyuCodeLength,
				                beUpdate.CyuCodeFillZero ? (short)1 : (short)0,
				                beUpdate.ShoCodeLength,
				                beUpdate.ShoCodeFillZero ? (short)1 : (short)0,
				                beUpdate.HojoCodeLength,
				                beUpdate.HojoCodeFillZero ? (short)1 : (short)0,
				                (short)beUpdate.BuManageMode,
				                beUpdate.BuCodeLength,
				                beUpdate.BuGroupCodeLength,
				                (short)beUpdate.JournalNumberMode,
				                (short)beUpdate.JournalNumberAutoMode,
				                (short)beUpdate.JournalNumberCheckMode,
				                (short)beUpdate.AccLayoutPattern,
				                (short)beUpdate.FormalNameOutputMode,
				                (int)beUpdate.JournalLockDate,
				                (short)beUpdate.YosanApprovalMode,
				                (short)beUpdate.YosanApprovalRank,
				                (short)beUpdate.YosanApprovalRank1Level,
				                (short)beUpdate.YosanApprovalRank2Level,
				                (short)beUpdate.YosanApprovalRank3Level,
				                (short)beUpdate.YosanApprovalRank4Level,
				                (short)beUpdate.YosanApprovalRank5Level,
				                (short)beUpdate.JournalApprovalMode,
				                (short)beUpdate.JournalApprovalRank,
				                (short)beUpdate.JournalApprovalRank1Level,
				                (short)beUpdate.JournalApprovalRank2Level,
				                (short)beUpdate.JournalApprovalRank3Level,
				                (short)beUpdate.JournalApprovalRank4Level,
				                (short)beUpdate.JournalApprovalRank5Level,
				                beUpdate.JournalApprovalUserMode ? (short)1 : (short)0,
				                (short)beUpdate.TaxMode,
				                (short)beUpdate.TaxCalcMode,
				                (short)beUpdate.TaxRoundMode,
				                (short)beUpdate.TaxAccountMode,
				                (short)beUpdate.CarryingOverMode,
				                beUpdate.EBookSaveMode ? (short)1 : (short)0,
				                beUpdate.NotDeleteHistoryDays,
				                (short)beUpdate.CombinationMode,
				                beUpdate.Guid.ToByteArray(),
				                beUpdate.PreviousAreaName.ToDBString(),
				                beUpdate.DefaultKmkAttributePattern,
				                (short)beUpdate.ProductType,
				                beUpdate.InitialKmkLevel,
				                beUpdate.DataVersion,
				                beUpdate.Reserve1,
				                beUpdate.Reserve2,
				                beUpdate.Reserve3,
				                beUpdate.UpdateTime.ToDBDateTime(),
				                (short)beUpdate.CustomState,
                                beUpdate.SDODataVersion,
                                beUpdate.CorporateMyNumber.ToDBString(),
                                beUpdate.RegistrationNumber.ToDBString(),
                                (short)beUpdate.FromExemptAccountMode
                                );

            // ローカルキャッシュに書込ログを作成
            LocalDatabase localDB = new LocalDatabase();
            // Written whatever updatedCount is, including 0, as long as the gateway call did not
            // throw.
            localDB.WriteSyncLog("Comp", SyncCommandType.Update, DAComp.SyncLogCriteria);
			
			// Returns the caller's instance with only UpdateTime changed by this method.
			return beUpdate;
		}

        /// <summary>
        /// 会社情報のデータバージョンを更新します。
        /// </summary>
        /// <param name="beComp">会社情報</param>
        /// <param name="updatedCount">更新した行数</param>
        /// <returns>更新した会社情報</returns>
        /// <remarks>
        /// SDOデータバージョンも更新します。
        /// </remarks>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEComp UpdateDataVersion(BEComp beComp, out int updatedCount)
        {
            // Builds the statement by hand instead of using the gateway, so only the listed
            // columns change and every other column is left as stored.
            var sqlBuilder = new StringBuilder();
            // Assigned before the parameters are created so the @UpdateTime parameter and the
            // returned object hold the same value.
            beComp.UpdateTime = DateTime.Now;
            // The builder shares sqlBuilder, so whatever it appends lands after the SET clause
            // written next.
            var whereBuilder = new WhereQueryBuilder(sqlBuilder);
            // The table name is formatted in as the fixed text "Comp"; only the values travel as
            // parameters.
            sqlBuilder.AppendFormat(
                "UPDATE {0} SET DataVersion = @DataVersion, UpdateTime = @UpdateTime, SDODataVersion = @SDODataVersion",
                "Comp");
            // Declared as a string parameter of size 10; SDODataVersion below is declared with
            // size 20.
            whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@DataVersion", DbType.String, 10, beComp.DataVersion));
            whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beComp.UpdateTime));
            whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@SDODataVersion", DbType.String, 20, beComp.SDODataVersion));
            // Adds the Id condition to the shared StringBuilder and its parameter to the
            // collection. It must follow the SET text; appended earlier, the condition would land
            // before the SET clause.
            whereBuilder.Append<int>("Id", beComp.Id);

            // GetParameterArray supplies the three SET parameters plus the Id parameter. The
            // command runs on a new Database rather than on a gateway, and its affected-row count
            // becomes updatedCount.
            updatedCount = new Database().ExecuteCommand(sqlBuilder.ToString(), whereBuilder.GetParameterArray());
            // ローカルキャッシュに書込ログを作成
            var localDB = new LocalDatabase();
            // Logged after the command returns, whatever the affected-row count.
            localDB.WriteSyncLog("Comp", SyncCommandType.Update, DAComp.SyncLogCriteria);

            // Returns the caller's object, whose UpdateTime now matches the database.
            return beComp;
        }

        /// <summary>
        /// 会社情報の製品タイプと初期科目体系レベルを更新します。
        /// </summary>
        /// <param name="beComp">会社情報</param>
        /// <param name="updatedCount">更新した行数</param>
        /// <returns>更新した会社情報</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEComp UpdateProductType(BEComp beComp, out int updatedCount)
        {
            // Same hand-built pattern as UpdateDataVersion, touching only ProductType,
            // InitialKmkLevel and UpdateTime.
            var sqlBuilder = new StringBuilder();
            // Set first so the @UpdateTime parameter created below picks up the new value.
            beComp.UpdateTime = DateTime.Now;
            // The builder appends its condition into sqlBuilder, so the SET text has to be in
            // place before Append is called.
            var whereBuilder = new WhereQueryBuilder(sqlBuilder);
            sqlBuilder.AppendFormat(
                "UPDATE {0} SET ProductType = @ProductType, InitialKmkLevel = @InitialKmkLevel, UpdateTime = @UpdateTime",
                "Comp");
            // The parameters are matched by name in the SET text, so the order in which they are
            // added does not matter to the statement.
            whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@ProductType", DbType.Int16, beComp.ProductType));
            whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@InitialKmkLevel", DbType.Int16, beComp.InitialKmkLevel));
            whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beComp.UpdateTime));
            // Restricts the update to the row whose Id matches the caller's object.
            whereBuilder.Append<int>("Id", beComp.Id);

            // The returned affected-row count is passed back through updatedCount.
            updatedCount = new Database().ExecuteCommand(sqlBuilder.ToString(), whereBuilder.GetParameterArray());

            // ローカルキャッシュに書込ログを作成
            var localDB = new LocalDatabase();
            // Same log call as the other writes, made after the command succeeds.
            localDB.WriteSyncLog("Comp", SyncCommandType.Update, DAComp.SyncLogCriteria);

            // Returns the same instance that was passed in.
            return beComp;
        }

		#endregion
	
		#region ローカルキャッシュ関連

		/// <summary>
		/// このテーブルのキャッシュをサーバーと同期を取る。
		/// </summary>
		/// <param name="subTableNames">指定したサブテーブルのみ同期したい場合に指定する。null の場合は全て。</param>
		/// <returns>同期した件数</returns>
		[MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            // AccLog.Lap marks timing points. The three markers bracket object creation and the
            // synchronization call so their durations can be told apart in the log.
            AccLog.Lap("DAComp.SyncCache 1");
			var localDB = new LocalDatabase();
			// The gateway is used only for its TableName here; no query is run through it.
			var gateway = new CompGateway();
            AccLog.Lap("DAComp.SyncCache 2");
            // Synchronization is delegated to LocalDatabase with
            // DataSyncType.FullOnlyIfColdRemake. subTableNames is passed through unchanged, and
            // the count it returns becomes the result.
            int count = localDB.Synchronize(DataSyncType.FullOnlyIfColdRemake, gateway.TableName, subTableNames);
            AccLog.Lap("DAComp.SyncCache 3");
            // Returns the number reported by Synchronize without adjustment.
            return count;
		}

		#endregion

		#region 非パブリック メソッド

		#region 未使用

		/// <summary>
		/// 会社情報を取得します
		/// </summary>
		/// <param name="withUpdlock">更新なしでテーブルをロックする</param>
		/// <returns>法人基本情報のリスト</returns>
		/// <remarks>
		/// 使用しません
		/// </remarks>
		[MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
		public virtual List<BEComp> Select(Boolean withUpdlock)
        {
            // Always throws TormetoDAException, so callers must use Select() or Select(bool, bool)
            // instead.
            throw new TormetoDAException("使用しません。");
        }

		/// <summary>
		/// 会社情報の件数を取得します
		/// </summary>
		/// <returns>件数</returns>
		/// <remarks>
		/// 使用しません
		/// </remarks>
		[MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount()
        {
            // Always throws TormetoDAException; SelectCount(bool) is the working overload.
            throw new TormetoDAException("使用しません。");
        }

		#endregion

		/// <summary>
		/// DBから読み込んだ値を使用して法人基本情報BEを構築します
		/// </summary>
		/// <param name="reader">データリーダー</param>
		/// <returns>法人基本情報BE</returns>
		protected static BEComp CreateFromReader(IDataReader reader)
		{
			// Same positional mapping as CreateFromReaderOriginal, plus two trailing columns. The
			// reader must come from CompGateway's select phrase so the ordinals line up.
			BEComp beComp = new BEComp();
			// Advanced after every read; after the last column it equals the number of columns
			// consumed.
			int index = 0;

			beComp.Id = reader.GetInt32(index++);
			beComp.Code = reader.FromDBString(index++);
			beComp.Kana = reader.FromDBString(index++);
			beComp.Name = reader.FromDBString(index++);
			beComp.FormalName = reader.FromDBString(index++);
			beComp.ZipCode = reader.FromDBString(index++);
			beComp.Address1 = reader.FromDBString(index++);
			beComp.Address2 = reader.FromDBString(index++);
			beComp.Address1Kana = reader.FromDBString(index++);
			beComp.Address2Kana = reader.FromDBString(index++);
			beComp.Tel = reader.FromDBString(index++);
			beComp.Fax = reader.FromDBString(index++);
			beComp.StartDate = (IntDate)reader.GetInt32(index++);
			beComp.EndDate = (IntDate)reader.GetInt32(index++);
			beComp.Number = reader.GetInt16(index++);
			beComp.KoyomiMode = (KoyomiMode)reader.GetInt16(index++);
			beComp.KmkCodeLength = reader.GetInt16(index++);
			// Nonzero means true and 0 means false; Insert and Update write these flags back as 1
			// or 0.
			beComp.KmkCodeFillZero = (reader.GetInt16(index++) == 0)? false : true;
			beComp.CyuCodeLength = reader.GetInt16(index++);
			beComp.CyuCodeFillZero = (reader.GetInt16(index++) == 0) ? false : true;
			beComp.ShoCodeLength = reader.GetInt16(index++);
			beComp.ShoCodeFillZero = (reader.GetInt16(index++) == 0) ? false : true;
			beComp.HojoCodeLength = reader.GetInt16(index++);
			beComp.HojoCodeFillZero = (reader.GetInt16(index++) == 0) ? false : true;
			beComp.BuManageMode = (BuManageMode)reader.GetInt16(index++);
			beComp.BuCodeLength = reader.GetInt16(index++);
			beComp.BuGroupCodeLength = reader.GetInt16(index++);
			beComp.JournalNumberMode = (JournalNumberMode)reader.GetInt16(index++);
			beComp.JournalNumberAutoMode = (JournalNumberAutoMode)reader.GetInt16(index++);
			beComp.JournalNumberCheckMode= (JournalNumberCheckMode)reader.GetInt16(index++);
			beComp.AccLayoutPattern = (AccLayoutPatternType)reader.GetInt16(index++);
			beComp.FormalNameOutputMode = (FormalNameOutputMode)reader.GetInt16(index++);
			// The lock date is an int cast to IntDate, like StartDate and EndDate.
			beComp.JournalLockDate = (IntDate)reader.GetInt32(index++);
			beComp.YosanApprovalMode = (YosanApprovalMode)reader.GetInt16(index++);
			beComp.YosanApprovalRank = (ApprovalRank)reader.GetInt16(index++);
			beComp.YosanApprovalRank1Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.YosanApprovalRank2Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.YosanApprovalRank3Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.YosanApprovalRank4Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.YosanApprovalRank5Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.JournalApprovalMode = (JournalApprovalMode)reader.GetInt16(index++);
			beComp.JournalApprovalRank = (ApprovalRank)reader.GetInt16(index++);
			beComp.JournalApprovalRank1Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.JournalApprovalRank2Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.JournalApprovalRank3Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.JournalApprovalRank4Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.JournalApprovalRank5Level = (ApprovalLevel)reader.GetInt16(index++);
			beComp.JournalApprovalUserMode = (reader.GetInt16(index++) == 0) ? false : true;
			beComp.TaxMode = (TaxMode)reader.GetInt16(index++);
			beComp.TaxCalcMode = (TaxCalcMode)reader.GetInt16(index++);
			beComp.TaxRoundMode = (TaxRoundType)reader.GetInt16(index++);
			beComp.TaxAccountMode = (TaxAccountMode)reader.GetInt16(index++);
			beComp.CarryingOverMode = (CarryingOverMode)reader.GetInt16(index++);
			beComp.EBookSaveMode = (reader.GetInt16(index++) == 0) ? false : true;
			beComp.NotDeleteHistoryDays = reader.GetInt16(index++);
			beComp.CombinationMode = (CombinationMode)reader.GetInt16(index++);
            // GUID
            beComp.Guid = new Guid(reader.FromDBBytes(index++));
			beComp.PreviousAreaName = reader.FromDBString(index++);
			beComp.DefaultKmkAttributePattern = reader.GetInt32(index++);
            // 製品タイプ
            beComp.ProductType = (NpcProductType)reader.GetInt16(index++);
            // 初期科目体系レベル
            beComp.InitialKmkLevel = reader.GetInt16(index++);
            // データバージョン
            beComp.DataVersion = reader.FromDBString(index++);
            // 予約数値1
            beComp.Reserve1 = reader.GetInt32(index++);                                              
            // 予約数値2
            beComp.Reserve2 = reader.GetInt32(index++);                                              
            // 予約数値3
            beComp.Reserve3 = reader.GetInt32(index++);
            // 更新時刻
            beComp.UpdateTime = reader.FromDBDateTime(index++);
            // カスタム状態
            beComp.CustomState = (CustomStateFlags)reader.GetInt16(index++);
            // SDOデータバージョン
            beComp.SDODataVersion = reader.FromDBString(index++);
            // The read order matches the argument order used in Insert and Update for the trailing
            // fields.
            beComp.CorporateMyNumber = reader.FromDBString(index++);
            // Read right after CorporateMyNumber. Moving it would shift FromExemptAccountMode onto
            // the wrong column.
            beComp.RegistrationNumber = reader.FromDBString(index++);
            // The final column, read as a short and cast to the enum without range checking,
            // matching the short cast used when writing.
            beComp.FromExemptAccountMode = (FromExemptAccountMode)reader.GetInt16(index++);

            // A fresh BEComp per row, with every field set from the current reader position.
            return beComp;
        }

		#endregion
	}
}
