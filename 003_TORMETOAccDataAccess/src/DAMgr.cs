/*
 * Extends DAMgr with operations beyond plain CRUD. It reads the rows marked not deletable, changes
 * codes with hand-built UPDATE statements, and inserts or updates many rows at once through
 * framework batch commands. Each write that changes at least one row then writes a sync log entry
 * to a LocalDatabase, using the text "Id = {id}". The batch methods describe columns as lists of
 * BatchCommandData built by small factory methods, and list order is column order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Util;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	[ExceptionContext("会計区分", "DAMGR", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal partial class DAMgr : ContextBoundObject
	{
		// 汎用テーブル同期ログ書込み用
		private const string SyncLogFormat = "Id = {0}";

		/// <summary>
		/// エラー時処理用の情報、エラーコードを取得
		/// </summary>
		internal const string Info = "会計区分";
		/// <summary>
		/// Info and ErrCode repeat the strings given to the ExceptionContext attribute on the
		/// class.
		/// </summary>
		internal const string ErrCode = "DAMGR";


		#region カスタムメソッド
		/// <summary>
		///  削除可能でない会計区分を取得します。
		/// </summary>
		/// <returns>削除可能でない会計区分のリスト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEMgr> SelectNotDeletableMgrs()
		{
			List<BEMgr> beSelectNotDeletableMgrList = new List<BEMgr>();
			MgrGateway gw = new MgrGateway();
			StringBuilder tsqlBuilder = new StringBuilder();
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(tsqlBuilder);

			tsqlBuilder.Append(gw.SelectPhrase);
			// Unlike Select, this ignores cache and conditions and always sorts by Code ascending.
			// The WHERE term is appended before ORDER BY because the builder writes into the same
			// StringBuilder.
			whereBuilder.Append<short>("Deletable", (short)Deletable.No);
			tsqlBuilder.Append(" ORDER BY Code ASC");
			using (IDataReader reader1 = gw.ExecuteReader(tsqlBuilder, whereBuilder.Parameters))
			{
				while (reader1.Read()) beSelectNotDeletableMgrList.Add(CreateFromReader(reader1));
			}
			return beSelectNotDeletableMgrList;
		}

		/// <summary>
		/// 会計区分のコードを変更します。
		/// </summary>
		/// <param name="beChangeCode">会計区分</param>
		/// <param name="updatedCount">コード変更の結果を格納する変数</param>
		/// <returns>処理結果</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute | ExceptionVerbType.Lock)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEMgr ChangeCode(BEMgr beChangeCode, out int updatedCount)
		{
			StringBuilder tsqlBuilder = new StringBuilder();
			// データ更新日
			beChangeCode.UpdateTime = DateTime.Now;
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(tsqlBuilder);
			// データ更新SQL作成
			tsqlBuilder.AppendFormat("UPDATE {0} SET Code = @Code, ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime", "Mgr");
			whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, beChangeCode.Code));
			whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, beChangeCode.ExtendedCode));
			whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
			// Id is added after the SET text, so it becomes the WHERE term that limits the update
			// to that one row.
			whereBuilder.Append<int>("Id", beChangeCode.Id);

			MgrGateway gw = new MgrGateway();
			// 同期処理を明示的に指定する
			gw.SyncType = DataSyncType.DirectWithLocal;
			// データベースへUPDATE
			updatedCount = gw.ExecuteCommand(tsqlBuilder, new List<IDbDataParameter>(whereBuilder.GetParameterArray()));
			// The log is written only when a row changed; for Id 12 the entry text is Id = 12.
			if (updatedCount > 0)
			{
				// 汎用テーブルへの同期ログ書き込み
				LocalDatabase localDb = new LocalDatabase();
				localDb.WriteSyncLog("Mgr", SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.Id.ToString()));
			}

			return beChangeCode;
		}

		/// <summary>
		/// 会計区分の拡張用コードを変更します。
		/// </summary>
		/// <param name="beChangeCode">会計区分</param>
		/// <param name="updatedCount">コード変更の結果を格納する変数</param>
		/// <returns>処理結果</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute | ExceptionVerbType.Lock)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEMgr ChangeExtendedCode(BEMgr beChangeCode, out int updatedCount)
		{
			StringBuilder tsqlBuilder = new StringBuilder();
			// データ更新日
			beChangeCode.UpdateTime = DateTime.Now;
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(tsqlBuilder);
			// データ更新SQL作成
			tsqlBuilder.AppendFormat("UPDATE {0} SET ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime", "Mgr");
			// Unlike ChangeCode, no size is given for the ExtendedCode parameter here.
			whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, beChangeCode.ExtendedCode));
			whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
			whereBuilder.Append<int>("Id", beChangeCode.Id);

			MgrGateway gw = new MgrGateway();
			// 同期処理を明示的に指定する
			gw.SyncType = DataSyncType.DirectWithLocal;
			// データベースへUPDATE
			updatedCount = gw.ExecuteCommand(tsqlBuilder, new List<IDbDataParameter>(whereBuilder.GetParameterArray()));
			if (updatedCount > 0)
			{
				// 汎用テーブルへの同期ログ書き込み
				LocalDatabase localDb = new LocalDatabase();
				localDb.WriteSyncLog("Mgr", SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.Id.ToString()));
			}

			return beChangeCode;
		}
		#endregion

		#region 配列追加/更新メソッド
		/// <summary>
		/// 【内容】配列の追加を行います。
		/// </summary>
		/// <param name="beInsertList">[ I]追加データオブジェクト配列</param>
		/// <param name="insertedCount">[OUT]追加件数</param>
		/// <returns>パラメータで指定した管理情報の追加を行ったデータオブジェクト配列</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute | ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEMgr> BatchInsert(List<BEMgr> beInsertList, out int insertedCount)
		{
			// Null or empty input returns a new empty list with a count of 0, and no IDs are
			// requested.
			if (beInsertList == null || beInsertList.Count == 0)
			{
				insertedCount = 0;
				return new List<BEMgr>();
			}

			List<BatchCommandData<BEMgr>> beBatchCommandDataList = CreateInsertCommandDataList();

			// IDを採番するために、挿入データのうちIDが0であるデータをカウントする。
			int newDataCount = beInsertList.Count(beMgr => (beMgr.Id == 0));
			// 必要な数のIDを取得する。
			int beginId = new DAIdGenerator().New("Mgr", newDataCount);

			// IDs are requested only for entries whose Id is 0. For example, 5 entries with 3 zero
			// Ids request 3 IDs, and beginId, the first of them, goes to the command, which issues
			// at most 10 rows per statement.
			BatchInsertCommand<BEMgr> command = new BatchInsertCommand<BEMgr>(
				"Mgr"											// 対象テーブル名
				, 10											// コマンド発行1回あたりの最大行数
				, beBatchCommandDataList						// 一括更新・挿入用コマンドデータの配列
				, CreateSyncLogString							// 同期ログ文字列作成メソッド
				, beginId										// 採番開始ID
				);

			// 一括更新・挿入の実行
			insertedCount = command.Execute(beInsertList);
			// Criterias holds what the command collected through CreateSyncLogString and is logged
			// as one Insert entry set.
			if (insertedCount > 0)
			{
				// 汎用テーブルへの同期ログ書き込み
				LocalDatabase localDb = new LocalDatabase();
				localDb.WriteSyncLog("Mgr", SyncCommandType.Insert, command.Criterias);
			}

			// The caller's list object is returned, not a copy.
			return beInsertList;
		}

		/// <summary>
		/// カラム名のリストを作成します。
		/// 順番に注意して下さい。
		/// </summary>
		/// <returns>カラム名のリスト</returns>
		private List<BatchCommandData<BEMgr>> CreateInsertCommandDataList()
		{
			// This order is the insert column order, and it matches the eight columns
			// CreateFromReader reads by position.
			return new List<BatchCommandData<BEMgr>>{
				CreateIdCommandData(),
				CreateCodeCommandData(),
				CreateExtendedCodeCommandData(),
				CreateNameCommandData(),
				CreateKanaCommandData(),
				CreateDeletableCommandData(),
				CreateOrgIdCommandData(),
				CreateUpdateTimeCommandData()
				};
		}

		/// <summary>
		/// 所属プロジェクトIDのみを更新する配列を更新します。
		/// </summary>
		/// <param name="beUpdateList">会計区分</param>
		/// <returns>処理結果</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute | ExceptionVerbType.Lock)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEMgr> BatchUpdateOrgId(List<BEMgr> beUpdateList)
		{
			// There is no count output; the Execute result only decides whether a sync log is
			// written.
			if (beUpdateList == null || beUpdateList.Count == 0)
			{
				return new List<BEMgr>();
			}

			List<BatchCommandData<BEMgr>> beBatchCommandDataList = CreateUpdateOrgIdCommandDataList();
			// Id is the only WHERE column, so each entity updates its own row. UpdateTime is not
			// set to now here, so the entity's current value is written as it is.
			List<BatchCommandData<BEMgr>> wheres = new List<BatchCommandData<BEMgr>>
				{
					new BatchCommandData<BEMgr>("Id", DbType.Int32, null, beMgr => beMgr.Id),
				};

			BatchUpdateCommand<BEMgr> command = new BatchUpdateCommand<BEMgr>(
				"Mgr"											// 対象テーブル名
				, 10											// コマンド発行1回あたりの最大行数
				, beBatchCommandDataList						// 一括更新・挿入用コマンドデータの配列
				, CreateSyncLogString							// 同期ログ文字列作成メソッド
				, wheres										// Where句のパラメータ情報
			);

			// 一括更新・挿入の実行
			if (command.Execute(beUpdateList) > 0)
			{
				// 汎用テーブルへの同期ログ書き込み
				LocalDatabase localDb = new LocalDatabase();
				localDb.WriteSyncLog("Mgr", SyncCommandType.Update, command.Criterias);
			}

			return beUpdateList;
		}

		/// <summary>
		/// カラム名のリストを作成します。
		/// 順番に注意して下さい。
		/// </summary>
		/// <returns>カラム名のリスト</returns>
		private List<BatchCommandData<BEMgr>> CreateUpdateOrgIdCommandDataList()
		{
			return new List<BatchCommandData<BEMgr>>{
				CreateOrgIdCommandData(),
				CreateUpdateTimeCommandData()
				};
		}

		private BatchCommandData<BEMgr> CreateIdCommandData()
		{
			return new BatchCommandData<BEMgr>("Id", DbType.Int32, null, beMgr => beMgr.Id);
		}

		private BatchCommandData<BEMgr> CreateCodeCommandData()
		{
			return new BatchCommandData<BEMgr>("Code", DbType.StringFixedLength, 3, beMgr => beMgr.Code);
		}

		private BatchCommandData<BEMgr> CreateExtendedCodeCommandData()
		{
			return new BatchCommandData<BEMgr>("ExtendedCode", DbType.String, 20, beMgr => beMgr.ExtendedCode);
		}

		private BatchCommandData<BEMgr> CreateNameCommandData()
		{
			return new BatchCommandData<BEMgr>("Name", DbType.String, 40, beMgr => beMgr.Name);
		}

		private BatchCommandData<BEMgr> CreateKanaCommandData()
		{
			// Kana is limited to 5 and Name to 40. Kana goes through ToDBString, as in Insert and
			// Update.
			return new BatchCommandData<BEMgr>("Kana", DbType.String, 5, beMgr => TableGateway.ToDBString(beMgr.Kana));
		}

		private BatchCommandData<BEMgr> CreateDeletableCommandData()
		{
			// Stores the CommonConstants short values, the same mapping Insert and Update use.
			return new BatchCommandData<BEMgr>("Deletable", DbType.Int16, null, beMgr => beMgr.Deletable ? (short)CommonConstants.Deletable : (short)CommonConstants.NotDeletable);
		}

		private BatchCommandData<BEMgr> CreateOrgIdCommandData()
		{
			// OrgId is passed without ToDBInt here, while Insert and Update convert it.
			return new BatchCommandData<BEMgr>("OrgId", DbType.Int32, null, beMgr => beMgr.OrgId);
		}

		private BatchCommandData<BEMgr> CreateUpdateTimeCommandData()
		{
			return new BatchCommandData<BEMgr>("UpdateTime", DbType.DateTime, null, beMgr => TableGateway.ToDBDateTime(beMgr.UpdateTime));
		}

		/// <summary>
		/// 汎用テーブルログ書込み用文字列を生成する
		/// </summary>
		/// <param name="beMgr">同期ログ対象クエリーパラメータのデータオブジェクト</param>
		/// <returns>同期ログ文字列</returns>
		private string CreateSyncLogString(BEMgr beMgr)
		{
			// Produces the same Id = {id} text that ChangeCode and ChangeExtendedCode log.
			return string.Format(DAMgr.SyncLogFormat, beMgr.Id.ToString());
		}
		#endregion
	}
}
