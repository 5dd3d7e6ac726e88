/*
 * Reads and writes rows carrying AreaUserId, MgrId, a BSKmk flag, a BuId that may be null, and
 * UpdateTime, mostly by delegating to InitialBuGateway. Select builds its SQL in one buffer:
 * select phrase, optional SQL Server lock hint, the WHERE phrase, then an optional PostgreSQL lock
 * clause. It maps the rows with CreateFromReader. Insert and Update stamp the entity's UpdateTime
 * with the current time before writing, and store BSKmk as 1 or 0, the same encoding
 * CreateFromReader decodes.
 */
using System;
using TORMETO.BaseFramework;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
	#region DAInitialBu
	/// <summary>
	/// 入力初期事業
	/// </summary>
	[ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAInitialBu : ContextBoundObject
	{
		internal const string Info = "入力初期事業";
		internal const string ErrCode = "DAIBU";


		/// <summary>
		/// 削除
		/// </summary>
		/// <param name="mgrId">管理ID</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(int mgrId)
		{
			// Deletion by mgrId is left entirely to the gateway, whose row count is returned as
			// is.
			return (new InitialBuGateway()).Delete(mgrId);
		}


		/// <summary>
		/// 管理部門単位の削除
		/// </summary>
		/// <param name="areaUserId">管理部門ID</param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteAreaUser(int areaUserId)
		{
			var db = new Database();
			var dataAccess = new InitialBuGateway();
			// The WHERE builder is seeded with the DELETE text, so its ToString yields the full
			// command with the AreaUserId condition appended.
			string deleteCommand = string.Format("DELETE FROM {0}", dataAccess.TableName);
			var whereQuery = new WhereQueryBuilder(deleteCommand);
			whereQuery.Append("AreaUserId", areaUserId);

			// Returns the number of deleted rows for that AreaUserId, or zero when none match.
			return db.ExecuteCommand(whereQuery.ToString(), whereQuery.GetParameterArray());
		}


		/// <summary>
		/// 入力初期の部門をnullに更新する。
		/// </summary>
		/// <param name="buId">部門Id</param>
		/// <returns>更新件数</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int UpdateToNull(int buId)
		{
			InitialBuGateway gateway = new InitialBuGateway();
			DateTime updateTime = DateTime.Now;

			// The current time is taken here and passed to the gateway with buId; the count comes
			// straight from the gateway.
			return gateway.UpdateToNull(buId, updateTime);
		}


		/// <summary>
		/// 入力初期のBS科目をfalseに更新する。
		/// </summary>
		/// <returns>更新件数</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int UpdateBSKmkToFalse()
		{
			InitialBuGateway gateway = new InitialBuGateway();
			DateTime updateTime = DateTime.Now;

			return gateway.UpdateBSKmkToFalse(updateTime);
		}


		/// <summary>
		/// 一括で入力初期事業テーブルを更新します。
		/// </summary>
		/// <param name="beUpdateList">新規追加する部門入力初期情報</param>
		/// <param name="insertCount">新規追加した件数</param>
		/// <returns>
		/// 更新した入力初期事業テーブルの情報
		/// </returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEInitialBu> BatchInsert(List<BEInitialBu> beUpdateList, out int insertCount)
		{
			var gateway = new InitialBuGateway();

			// 挿入
			insertCount = gateway.BatchInsert(beUpdateList);

			// insertCount comes from the gateway, and the returned list is the input list, which
			// this method does not change.
			return beUpdateList;
		}



		/// <summary>
		/// IDataReaderからBusinessEntityを生成
		/// </summary>
		/// <param name="reader"></param>
		/// <returns>BusinessEntity</returns>
		protected static BEInitialBu CreateFromReader(IDataReader reader)
		{
			BEInitialBu entity = new BEInitialBu();

			// Columns are read by position, so the select phrase must return AreaUserId, MgrId,
			// BSKmk, BuId and UpdateTime in that order.
			int index = 0;

			entity.AreaUserId = reader.GetInt32(index++);
			entity.MgrId = reader.GetInt32(index++);
			// BSKmk is stored as a short. 0 reads as false and any other value reads as true, so a
			// stored 2 also reads as true.
			entity.BSKmk = (reader.GetInt16(index++) == (short)0 ? false : true);
			// BuId goes through FromDBInt, matching the ToDBInt used when Insert and Update write
			// it.
			entity.BuId = TableGateway.FromDBInt(reader, index++);
			entity.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

			return entity;
		}

		/// <summary>
		/// 条件フレーズを追加する
		/// </summary>
		/// <param name="whereQuery">WhereQueryBuilder</param>
		/// <param name="beCondition">Condition</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInitialBuCondition beCondition)
		{
			// A null condition adds nothing. Otherwise the AreaUserId filter and then the MgrId
			// filter are appended, each from its operator, value and collection.
			if (beCondition == null)
			{
				return;
			}
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.AreaUserIdOperator, "AreaUserId", beCondition.AreaUserId, beCondition.AreaUserIdCollection);
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);
		}

		#region Select
		#region Select()
		/// <summary>
		/// テーブルを条件指定して全件検索する
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <param name="withUpdlock">排他制御を行うか。行う場合はtrue</param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEInitialBu> Select(BEInitialBuCondition beCondition, bool withUpdlock)
		{
			//出力Businessエンティティ
			List<BEInitialBu> outList = new List<BEInitialBu>();

			// DataAccess
			var gateway = new InitialBuGateway();

			// Where句はWhereQueryBuilderを利用して文字列として取得する
			StringBuilder buffer = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(buffer);
			buffer.Append(gateway.SelectPhrase);

			//SQL Serverでは、WHERE句の前にロックヒントを挿入
			if (withUpdlock)
			{
				// The hint must come before the WHERE phrase, which is why it is appended before
				// AppendWherePhrase writes into the shared buffer.
				buffer.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// 検索情報指定時
			if ((beCondition != null))
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			//PostgreSQLでは、ORDER BY句の後にロック文を挿入
			if (withUpdlock)
			{
				// No ORDER BY is built here, so this clause follows the WHERE phrase directly, and
				// row order is whatever the database returns.
				buffer.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// ExecuteDataReaderは後始末を保証する
			using (var reader = gateway.ExecuteReader(
				buffer,
				whereQuery.Parameters))
			{
				while (reader.Read())
				{
					outList.Add(CreateFromReader(reader));
				}
			}
			return outList;
		}

		/// <summary>
		/// テーブルを条件指定して全件検索する
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEInitialBu> Select(BEInitialBuCondition beCondition)
		{
			// The one-argument overload reads without locking.
			return Select(beCondition, false);
		}
		#endregion
		#endregion


		#region Insert
		/// <summary>
		/// テーブルに行を挿入する
		/// </summary>
		/// <param name="beInsert">挿入する行</param>
		/// <returns>現在のDB上の行</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEInitialBu Insert(BEInitialBu beInsert)
		{
			// DataAccess
			var gateway = new InitialBuGateway();

			// 入力値のフォーマット/補正はBusinessLogicで行う事。
			// 楽観的排他の為の更新タイムスタンプを更新する。
			beInsert.UpdateTime = DateTime.Now;

			// 挿入
			gateway.Insert(
				beInsert.AreaUserId,
				beInsert.MgrId,
				beInsert.BSKmk ? (short)1 : (short)0,
				TableGateway.ToDBInt( beInsert.BuId ),
				TableGateway.ToDBDateTime(beInsert.UpdateTime));

			// Returns the input entity, now carrying the UpdateTime that was written. BSKmk is
			// sent as 1 or 0, and BuId goes through ToDBInt.
			return beInsert;
		}
		#endregion


		#region Update
		/// <summary>
		/// テーブルに行を更新する
		/// </summary>
		/// <param name="beUpdate">更新する行(キー検索のみで条件はなし)</param>
		/// <param name="updatedCount">更新した件数</param>
		/// <returns>現在のDB上の行(更新しない場合は入力の同一行)</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEInitialBu Update(BEInitialBu beUpdate, out int updatedCount)
		{
			// DataAccess
			var gateway = new InitialBuGateway();

			// 入力値のフォーマット/補正はBusinessLogicで行う事。
			// 楽観的排他の為の更新タイムスタンプを更新する。
			beUpdate.UpdateTime = DateTime.Now;

			// 更新
			updatedCount = gateway.Update(
				beUpdate.AreaUserId,
				beUpdate.MgrId,
				beUpdate.BSKmk ? (short)1 : (short)0,
				TableGateway.ToDBInt(beUpdate.BuId),
				TableGateway.ToDBDateTime(beUpdate.UpdateTime));

			// updatedCount is the gateway's count. The returned entity is the input with its new
			// UpdateTime, whether or not a row changed.
			return beUpdate;
		}
		#endregion

	}

	#endregion

}
