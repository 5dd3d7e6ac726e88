/*
 * Reads and writes area-user rows that carry journal restriction start and end dates, overriding
 * the base data-access class so that each column mapping shown here includes those two date
 * columns. Select builds its SQL from the gateway's select phrase, optional lock hints, a WHERE
 * clause from the condition and an ORDER BY, then turns each row into an entity through the reader
 * factory. Insert and Update write one row at a time through a gateway with server sync.
 * BatchInsertAccAreaUser and BatchUpdate use batch commands over the same columns and write a
 * local sync log when rows were affected. BatchUpdate then deletes and reinserts the master locks
 * of the updated users.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 領域ユーザーのデータアクセスレイヤです。
	/// </summary>
	/// <seealso cref="BEAccAreaUser" />
	[LoggingContext()]
	[SessionContext(SessionMode.FullAuto)]
	[ExceptionContext("領域ユーザー", "DAARU", ServerLayerType.DataAccess)]
	internal class DAAccAreaUserJournalRestriction : DAAccAreaUser
	{
		#region Accessor

		/// <summary>
		/// 対象リーダから「領域ユーザー」を生成します。
		/// </summary>
		/// <param name="reader">対象リーダ</param>
		/// <returns>領域ユーザー</returns>
		protected static BEAccAreaUser CreateAccAreaUserJournalRestrictionFromReader(IDataReader reader)
		{
			// Columns are read by position, so the order here must match the column order of the
			// gateway's select phrase; the index advances once per column, eight in all.
			BEAccAreaUser record = new BEAccAreaUser();
			int index = 0;
			record.Id = reader.GetInt32(index++);
			// BuId is read through TableGateway.FromDBInt, the counterpart of the ToDBInt used on
			// every write path in this class.
			record.BuId = TableGateway.FromDBInt(reader, index++);
			record.AlterRight = (AlterRight)reader.GetInt16(index++);
			record.ApprovalRight = (ApprovalLevel)reader.GetInt16(index++);
			// Any nonzero value maps to true, so stored values 1 and 2 both read as true; writes
			// store only 1 or 0.
			record.JournalLockRight = (reader.GetInt16(index++) == 0 ? false : true);
			record.ReserveAnnounce = reader.GetInt16(index++);
			// Both restriction dates are plain int columns cast to IntDate here and cast back with
			// (int) on every write path.
			record.JournalRestrictionStartDate = (IntDate)reader.GetInt32(index++);
			record.JournalRestrictionEndDate = (IntDate)reader.GetInt32(index++);
			return record;
		}

		#endregion

		#region Select

		/// <summary>
		/// 対象条件に応じて、「領域ユーザー」を取得します。
		/// </summary>
		/// <param name="beCondition">取得対象条件</param>
		/// <param name="withUpdlock">同時更新排他制御条件付き取得フラグ</param>
		/// <returns>「領域ユーザー」のリスト</returns>
		/// <seealso cref="BEAccAreaUserCondition" />
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public override List<BEAccAreaUser> Select(BEAccAreaUserCondition beCondition, bool withUpdlock)
		{
			//必要な宣言
			List<BEAccAreaUser> list = new List<BEAccAreaUser>();
			AccAreaUserJournalRestrictionGateway gateway = new AccAreaUserJournalRestrictionGateway();
			StringBuilder sql = new StringBuilder();
			WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(sql);

			// 取得条件に応じて、データベースを切り替える
			if ((beCondition != null) && beCondition.ByCache)
			{
				// A cache request switches the reader to the local database; the same flag later
				// changes how ORDER BY columns are formatted.
				gateway.DatabaseReader = new LocalDatabase();
			}

			//取得処理
			sql.Append(gateway.SelectPhrase);
			if (withUpdlock)
			{
				// The SQL Server hint goes right after the select phrase, before WHERE, while the
				// PostgreSQL hint is appended after ORDER BY; both calls are made whenever
				// withUpdlock is true.
				sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}
			if (beCondition != null)
            {
                // The builder writes WHERE text into the same sql builder and collects the
                // matching parameters, which are passed to ExecuteReader.
                AppendWherePhrase(whereQueryBuilder, beCondition);
            }


            #region オーダーの設定

			// 並び順はデフォルト定義を参照し、取得条件に依存してASCをDESCに変更する
            List<string> columns = new List<string>();
			// A null condition orders by Id ascending; only OrderByType.Id adds a column, so any
			// other value leaves columns empty and no ORDER BY is emitted.
			BEAccAreaUserCondition.OrderByType orderBy = (beCondition != null) ? beCondition.OrderBy : BEAccAreaUserCondition.OrderByType.Id;
			switch (orderBy)
			{
				case BEAccAreaUserCondition.OrderByType.Id:
					columns.AddRange(new string[] { "Id" });
					break;
			}
			if (columns.Count > 0)
			{
				// OrderByDirection true means ascending. Example: OrderBy Id with OrderByDirection
				// false appends " ORDER BY " plus GetOrderbyColumn("Id", false, byCache).
				bool isAsc = (beCondition == null) || beCondition.OrderByDirection;
				bool byCache = (beCondition != null) && beCondition.ByCache;
				StringBuilder orderByPhrase = new StringBuilder();
				orderByPhrase.Append(" ORDER BY ");
				orderByPhrase.Append(string.Join(", ", columns.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, isAsc, byCache)).ToArray()));
				sql.Append(orderByPhrase.ToString());
			}

            #endregion

            if (withUpdlock)
            {
                // This hint must follow ORDER BY, so it cannot be added together with the earlier
                // one.
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

			using (IDataReader reader = gateway.ExecuteReader(sql, whereQueryBuilder.Parameters))
			{
				while (reader.Read())
				{
					list.Add(CreateAccAreaUserJournalRestrictionFromReader(reader));
				}
			}
			return list;
		}

		#endregion

		#region Update

		/// <summary>
		/// 領域ユーザーを追加します。
		/// </summary>
		/// <param name="beInsert">追加対象となる領域ユーザー</param>
		/// <returns>追加された領域ユーザー</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public override BEAccAreaUser Insert(BEAccAreaUser beInsert)
		{
			//必要な宣言
			AccAreaUserJournalRestrictionGateway gateway = new AccAreaUserJournalRestrictionGateway();
			// Server sync type is set before the write so the gateway uses it for this insert;
			// Update does the same.
			gateway.SyncType = DataSyncType.Server;

			//更新処理
			gateway.Insert(beInsert.Id, TableGateway.ToDBInt(beInsert.BuId), (short)beInsert.AlterRight,
				(short)beInsert.ApprovalRight, (beInsert.JournalLockRight ? (short)1 : (short)0), beInsert.ReserveAnnounce,
				(int)beInsert.JournalRestrictionStartDate, (int)beInsert.JournalRestrictionEndDate);
			// The same instance is returned unchanged; nothing read back from the database is
			// copied into it.
			return beInsert;
		}

		/// <summary>
		/// 領域ユーザーを更新します。
		/// </summary>
		/// <param name="beUpdate">更新対象となる領域ユーザー</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新された領域ユーザー</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public override BEAccAreaUser Update(BEAccAreaUser beUpdate, out int updatedCount)
		{
			//必要な宣言
			AccAreaUserJournalRestrictionGateway gateway = new AccAreaUserJournalRestrictionGateway();
			gateway.SyncType = DataSyncType.Server;

			//更新処理
			updatedCount = gateway.Update(beUpdate.Id, TableGateway.ToDBInt(beUpdate.BuId), (short)beUpdate.AlterRight,
				(short)beUpdate.ApprovalRight, (beUpdate.JournalLockRight ? (short)1 : (short)0), beUpdate.ReserveAnnounce,
				(int)beUpdate.JournalRestrictionStartDate, (int)beUpdate.JournalRestrictionEndDate);
			return beUpdate;
		}

		/// <summary>
		/// 領域ユーザーを一括追加します。
		/// </summary>
		/// <param name="beInsertList">追加対象となる領域ユーザーリスト</param>
		/// <returns>追加された対象となる領域ユーザーリスト</returns>
		protected override List<BEAccAreaUser> BatchInsertAccAreaUser(List<BEAccAreaUser> beInsertList)
		{
			// Null or empty input returns a new empty list rather than the argument, and no
			// command or sync log is run.
			if ((beInsertList == null) || (beInsertList.Count == 0))
			{
				return new List<BEAccAreaUser>();
			}

			var commandList = GetBatchCommandDataList();
			Func<BEAccAreaUser, string> logger = areaUser => string.Format(AccAreaUserSyncLogFormat, areaUser.Id);

			var insertCommand = new BatchInsertCommand<BEAccAreaUser>("AccAreaUser", 10, commandList, logger, 0);
			insertCommand.SetAllNewId = false;
			int registeredCount = insertCommand.Execute(beInsertList);

			// The sync log is written only when at least one row was registered, using the
			// criteria the command gathered during Execute.
			if (registeredCount > 0)
			{
				var local = new LocalDatabase();
				local.WriteSyncLog("AccAreaUser", SyncCommandType.Insert, insertCommand.Criterias);
			}

			return beInsertList;
		}

		/// <summary>
		/// 当テーブルをバッチ更新する際に必要なリストを取得する
		/// </summary>
		/// <returns></returns>
		private List<BatchCommandData<BEAccAreaUser>> GetBatchCommandDataList()
		{
			var commandList = new List<BatchCommandData<BEAccAreaUser>>();
			// Id is part of the insert column list, so each entity's own Id is written; each entry
			// pairs a column name and DbType with a selector that reads the value from the entity.
			commandList.Add(new BatchCommandData<BEAccAreaUser>("Id", System.Data.DbType.Int32, null, user => user.Id));
			commandList.Add(new BatchCommandData<BEAccAreaUser>("BuId", System.Data.DbType.Int32, null, user => TableGateway.ToDBInt(user.BuId)));
			commandList.Add(new BatchCommandData<BEAccAreaUser>("AlterRight", System.Data.DbType.Int16, null, user => (short)user.AlterRight));
			commandList.Add(new BatchCommandData<BEAccAreaUser>("ApprovalRight", System.Data.DbType.Int16, null, user => (short)user.ApprovalRight));
			// Booleans are stored as Int16 1 or 0, matching the reader's nonzero test.
			commandList.Add(new BatchCommandData<BEAccAreaUser>("JournalLockRight", System.Data.DbType.Int16, null, user => user.JournalLockRight ? (short)1 : (short)0));
			commandList.Add(new BatchCommandData<BEAccAreaUser>("ReserveAnnounce", System.Data.DbType.Int16, null, user => user.ReserveAnnounce));
			commandList.Add(new BatchCommandData<BEAccAreaUser>("JournalRestrictionStartDate", System.Data.DbType.Int32, null, user => (int)user.JournalRestrictionStartDate));
			commandList.Add(new BatchCommandData<BEAccAreaUser>("JournalRestrictionEndDate", System.Data.DbType.Int32, null, user => (int)user.JournalRestrictionEndDate));

			return commandList;
		}

		/// <summary>
		/// 領域ユーザーリストを対象に一括して領域ユーザーの内容を更新します。
		/// </summary>
		/// <param name="beUpdateList">領域ユーザーのリスト</param>
		/// <returns>更新された領域ユーザーのリスト</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public override List<BEAccAreaUser> BatchUpdate(List<BEAccAreaUser> beUpdateList)
		{
			if ((beUpdateList == null) || (beUpdateList.Count == 0))
			{
				return new List<BEAccAreaUser>();
			}

			// The update columns omit Id, which goes into criteriaList below as the row match key
			// instead.
			var updateCommandList = new List<BatchCommandData<BEAccAreaUser>>();
			updateCommandList.Add(new BatchCommandData<BEAccAreaUser>("BuId", System.Data.DbType.Int32, null, user => TableGateway.ToDBInt(user.BuId)));
			updateCommandList.Add(new BatchCommandData<BEAccAreaUser>("AlterRight", System.Data.DbType.Int16, null, user => (short)user.AlterRight));
			updateCommandList.Add(new BatchCommandData<BEAccAreaUser>("ApprovalRight", System.Data.DbType.Int16, null, user => (short)user.ApprovalRight));
			updateCommandList.Add(new BatchCommandData<BEAccAreaUser>("JournalLockRight", System.Data.DbType.Int16, null, user => user.JournalLockRight ? (short)1 : (short)0));
			updateCommandList.Add(new BatchCommandData<BEAccAreaUser>("ReserveAnnounce", System.Data.DbType.Int16, null, user => user.ReserveAnnounce));
			updateCommandList.Add(new BatchCommandData<BEAccAreaUser>("JournalRestrictionStartDate", System.Data.DbType.Int32, null, user => (int)user.JournalRestrictionStartDate));
			updateCommandList.Add(new BatchCommandData<BEAccAreaUser>("JournalRestrictionEndDate", System.Data.DbType.Int32, null, user => (int)user.JournalRestrictionEndDate));

			Func<BEAccAreaUser, string> logger = user => string.Format(AccAreaUserSyncLogFormat, user.Id);

			var criteriaList = new List<BatchCommandData<BEAccAreaUser>>();
			criteriaList.Add(new BatchCommandData<BEAccAreaUser>("Id", System.Data.DbType.Int32, null, bu => bu.Id));

			var updateCommand = new BatchUpdateCommand<BEAccAreaUser>("AccAreaUser", 10, updateCommandList, logger, criteriaList);
			int registeredCount = updateCommand.Execute(beUpdateList);
			if (registeredCount > 0)
			{
				var local = new LocalDatabase();
				local.WriteSyncLog("AccAreaUser", SyncCommandType.Update, updateCommand.Criterias);
			}

			// Every updated user's Id is collected, with duplicates collapsing in the set, and
			// each of its locks is stamped with that Id as AreaUserId. All locks for those Ids are
			// deleted before the collected ones are inserted; reversing the order would delete the
			// new locks. A user whose MasterLocks list is empty ends with no locks.
			var masterLockList = new List<BEMasterLock>();
			var eraseTargetIdSet = new HashSet<int>();
			beUpdateList.ForEach(user => 
			{
				eraseTargetIdSet.Add(user.Id);
				user.MasterLocks.ForEach(masterLock => masterLock.AreaUserId = user.Id);
				masterLockList.AddRange(user.MasterLocks);
			});

			BatchDeleteMasterLock(eraseTargetIdSet.ToList());
			BatchInsertMasterLock(masterLockList);

			return beUpdateList;
		}
		#endregion Update
	}
}
