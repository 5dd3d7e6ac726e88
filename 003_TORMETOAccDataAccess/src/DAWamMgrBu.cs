/*
 * Loads and bulk-edits WamMgrBu rows through a WamMgrBuGateway kept for the object's lifetime,
 * either injected or created by the constructor. BatchInsert reserves a block of consecutive Ids
 * from DAIdGenerator and prepares one parameterised INSERT. It runs that INSERT once per entity
 * and finishes with a buffering call. BatchDeleteRefMasterWamMgrBu turns master Ids into OR-joined
 * equality conditions on the column picked by the entry item type, then deletes them in chunks
 * through DeleteRefMasterWamMgrBuCore. Select builds a filtered query with AppendWherePhrase and
 * maps each row with CreateFromReader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// WamMgrBuの非トランザクションデータアクセスクラスです。
	/// </summary>
	[ExceptionContext(DAWamMgrBu.Info, DAWamMgrBu.ErrCode, ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAWamMgrBu : ContextBoundObject
	{
		#region Data Access Object
		internal const string Info = "電子開示システム事業区分・サービス区分";
		internal const string ErrCode = "DAWMB";

		/// <summary>
		/// Used by BatchInsert for the table name and by Select for the select phrase and reader;
		/// the delete methods build their own Database and SQL instead.
		/// </summary>
		private readonly WamMgrBuGateway m_Gateway;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public DAWamMgrBu()
			:this(null)
		{
		}
		public DAWamMgrBu(WamMgrBuGateway gateway)
		{
			// A null argument, which the parameterless constructor always passes, falls back to a
			// new gateway, so m_Gateway is never null.
			m_Gateway = gateway ?? new WamMgrBuGateway();
		}
		#endregion

		#region Access to database by query
		/// <summary>
		/// 行を一括で挿入します。挿入できないときは例外をスローします。
		/// 主キーが入っている場合でも上書きします。
		/// 挿入したときはIdを設定して返します。一括で挿入してIdを除いて全く同じになるはずです。
		/// </summary>
		/// <param name="beInsertList">挿入する値。動的プロパティは任意です。</param>
		/// <returns>Idを設定しました。挿入しなかったときは空のリストを返します。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEWamMgrBu> BatchInsert(List<BEWamMgrBu> beInsertList)
		{
			// Null or empty input returns a fresh empty list before DAIdGenerator is called, so no
			// Ids are reserved.
			if (beInsertList == null || beInsertList.Count == 0)
			{
				return new List<BEWamMgrBu>();
			}

			Database database = new TORMETO.BaseFramework.DB.Database();
			// idFrom is used as the first of Count consecutive Ids: with 3 entities and idFrom
			// 100, the entities receive 100, 101 and 102 in list order.
			int idFrom = new DAIdGenerator().New(WamMgrBuGateway.TableKey, beInsertList.Count);

			// The time is read once before the loop, so every row inserted by this call gets the
			// same UpdateTime.
			DateTime now = DateTime.Now;

			// The columns are declared here in the same order as the values array built for each
			// entity, with Code fixed at length 8 and Data up to 512, so the two lists must be
			// edited together.
			InsertCommandBuilder insertBuilder = new InsertCommandBuilder(m_Gateway.TableName);
			insertBuilder.Append(WamMgrBuGateway.IdKey, DbType.Int32);
			insertBuilder.Append(WamMgrBuGateway.TypeKey, DbType.Int16);
			insertBuilder.Append(WamMgrBuGateway.MgrIdKey, DbType.Int32);
			insertBuilder.Append(WamMgrBuGateway.BuGroupIdKey, DbType.Int32);
			insertBuilder.Append(WamMgrBuGateway.BuIdKey, DbType.Int32);
			insertBuilder.Append(WamMgrBuGateway.IsTargetKey, DbType.Int16);
			insertBuilder.Append(WamMgrBuGateway.CodeKey, DbType.StringFixedLength, 8);
			insertBuilder.Append(WamMgrBuGateway.DataKey, DbType.String, 512);
			insertBuilder.Append(WamMgrBuGateway.UpdateTimeKey, DbType.DateTime);
			database.CreatePreparedCommand(insertBuilder.ToString(), insertBuilder.GetParameterArray());

			int insertCount = 0;
			beInsertList.ForEach(beInsert =>
				{
					// Id and UpdateTime are written back into the caller's own entities, which is
					// how the returned list carries the new Ids.
					beInsert.Id = idFrom++;
					beInsert.UpdateTime = now;

					// Nullable Ids, strings and the time go through the TableGateway To*
					// converters, and IsTarget becomes DBTrue or DBFalse to fit the Int16 column.
					object[] values = new object[]
						{
							beInsert.Id,
							beInsert.Type,
							TableGateway.ToDBInt(beInsert.MgrId),
							TableGateway.ToDBInt(beInsert.BuGroupId),
							TableGateway.ToDBInt(beInsert.BuId),
							beInsert.IsTarget ? GatewayConst.DBTrue : GatewayConst.DBFalse,
							TableGateway.ToDBString(beInsert.Code),
							TableGateway.ToDBString(beInsert.Data),
							TableGateway.ToDBDateTime(beInsert.UpdateTime),
						};
					insertCount += database.ExecutePreparedCommand(values);
				});
			// The buffering call runs only after every entity has been passed in, and the prepared
			// command is cleared only after that call.
			insertCount += database.ExecuteBufferingPreparedCommand();
			database.ClearPreparedCommand();

			// The returned list is the same instance the caller passed in, now holding the new Ids
			// and timestamps.
			return beInsertList;
		}

		/// <summary>
		/// 行をすべて削除します。削除できないときは例外をスローします。
		/// </summary>
		/// <returns>削除した行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteAll()
		{
			// With no WHERE clause, this removes every row of the table named by TableKey and
			// returns the affected-row count.
			string query = String.Format("DELETE FROM {0}", WamMgrBuGateway.TableKey);
			return new Database().ExecuteCommand(query);
		}

		/// <summary>
		/// リストのマスターを参照している行を削除します。マスター項目によって参照しているフィールドが異なります。
		/// </summary>
		/// <param name="entryItemType">マスター項目</param>
		/// <param name="masterIdList">マスターIdのリスト</param>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void BatchDeleteRefMasterWamMgrBu(EntryItemType entryItemType, List<int> masterIdList)
		{
			// Null or empty input returns without running any statement.
			if (masterIdList == null || masterIdList.Count == 0)
			{
				return;
			}

			List<string> conditionList = new List<string>();
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			for (int index = 0; index < masterIdList.Count; index++)
			{
				int masterId = masterIdList[index];
				// The loop index is used as the parameter suffix, so names such as column0,
				// column1 stay unique for the whole call, even across chunks.
				conditionList.Add(GetConditionQueryForRefMaster(entryItemType, masterId, parameters, index.ToString()));
				// Each condition adds exactly one parameter, so a chunk is sent at 2000; 4500 Ids
				// are deleted as 2000, then 2000 inside the loop, and the last 500 after it.
				if (parameters.Count >= 2000)
				{
					string whereQuery = string.Format("WHERE {0}", string.Join(" OR", conditionList.ToArray()));
					DeleteRefMasterWamMgrBuCore(whereQuery, parameters);
					// Both lists are cleared together so that the next chunk's conditions and
					// parameters stay paired.
					conditionList.Clear();
					parameters.Clear();
				}
			}

			// Sends the remainder; this is skipped when the Id count is an exact multiple of 2000,
			// because the loop already deleted the last chunk.
			if (conditionList.Count > 0)
			{
				string whereQuery = string.Format("WHERE {0}", string.Join(" OR", conditionList.ToArray()));
				DeleteRefMasterWamMgrBuCore(whereQuery, parameters);
			}
		}

		/// <summary>
		/// マスター項目とマスターIdの条件クエリを取得します。
		/// パラメータは、トランザクション単位で削除を行うためユニークであることが保障されたサフィックスがついたパラメータ名になります。
		/// </summary>
		/// <param name="entryItemType">マスター項目</param>
		/// <param name="masterId">マスターId</param>
		/// <param name="parameters">パラメータの格納コレクション</param>
		/// <param name="suffix">パラメータ名に付加するサフィックス。ただしトランザクション単位で一意でないとならないことに注意</param>
		/// <returns>マスター項目とマスターId等値チェックの条件クエリ</returns>
		protected static string GetConditionQueryForRefMaster(EntryItemType entryItemType, int masterId, List<IDbDataParameter> parameters, string suffix = "")
		{
			string columnName = string.Empty;
			// Only Mgr, BuGroup and Bu map to a column; any other entry item type throws
			// TormetoArgumentException before a parameter is added.
			switch (entryItemType)
			{
				case EntryItemType.Mgr:
					columnName = WamMgrBuGateway.MgrIdKey;
					break;
				case EntryItemType.BuGroup:
					columnName = WamMgrBuGateway.BuGroupIdKey;
					break;
				case EntryItemType.Bu:
					columnName = WamMgrBuGateway.BuIdKey;
					break;
				default:
					// 有りえないはず
					throw new TormetoArgumentException("不正なマスター項目です。");
			}

			// For suffix 5 this produces a parameter named @ followed by the column name and 5,
			// and returns the condition text (column = @column5).
			string parameterKey = string.Format("@{0}{1}", columnName, suffix);
			parameters.Add(DatabaseFactory.CreateParameter(parameterKey, DbType.Int32, masterId));

			return string.Format("({0} = {1})", columnName, parameterKey);
		}

		/// <summary>
		/// 引数に指定したマスター参照行を削除します。
		/// </summary>
		/// <param name="whereQuery">削除するマスター参照行を指定するクエリ</param>
		/// <param name="parameters">パラメータの格納コレクション</param>
		protected virtual void DeleteRefMasterWamMgrBuCore(string whereQuery, List<IDbDataParameter> parameters)
		{
			// whereQuery is inserted as given after the table name, so it must already begin with
			// WHERE; the values travel separately in parameters.
			StringBuilder queryBuilder = new StringBuilder();
			queryBuilder.AppendFormat(
				"DELETE FROM {0} {1}",
				WamMgrBuGateway.TableKey,
				whereQuery
				);

			Database db = new Database();
			db.ExecuteCommand(queryBuilder.ToString(), parameters.ToArray());
		}

		#endregion

		#region Access to database by key
		/// <summary>
		/// リストを取得します。検索対象がないときは空のリストを返します。引数にnullを与えたとき全数取得します。
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <param name="withUpdlock">更新ロックを使用するかどうか。更新ロックは範囲選択では使用できません。Idを主キーにして絞り込んでください。</param>
		/// <returns>検索結果のリスト。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Find)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEWamMgrBu> Select(BEWamMgrBuCondition beCondition, Boolean withUpdlock)
		{
			List<BEWamMgrBu> beResultList = new List<BEWamMgrBu>();

			// SELECT句
			StringBuilder sql = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
			sql.Append(m_Gateway.SelectPhrase);

			// The SQL Server hint goes right after the select phrase, ahead of any WHERE text,
			// while the PostgreSQL hint is appended after the WHERE clause at the end.
			if (withUpdlock)
			{
				sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// WHERE句
			if (beCondition != null)
			{
				// TIPS 全数取得の場合はWHERE句がありません。
				AppendWherePhrase(whereQuery, beCondition);
			}

			if (withUpdlock)
			{
				sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The reader is closed by the using block, and when no rows match the method returns
			// an empty list.
			using (IDataReader reader = m_Gateway.ExecuteReader(sql, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					beResultList.Add(CreateFromReader(reader));
				}
			}

			return beResultList;
		}

		/// <summary>
		/// 更新ロックを使用せずにリストを取得します。検索対象がないときは空のリストを返します。引数にnullを与えたとき全数取得します。
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <returns>検索結果のリスト。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Find)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEWamMgrBu> Select(BEWamMgrBuCondition beCondition)
		{
			return Select(beCondition, false);
		}

		/// <summary>
		/// 件数を取得します。
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <returns>件数。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Find)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount(BEWamMgrBuCondition beCondition)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 新規行を挿入します。挿入できないときは例外をスローします。
		/// </summary>
		/// <param name="beInsert">挿入する値。動的プロパティは任意です。</param>
		/// <returns>Idを設定しました。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEWamMgrBu Insert(BEWamMgrBu beInsert)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 行を削除します。削除できないときは例外をスローします。
		/// </summary>
		/// <param name="beDelete">削除する行を表すBE。</param>
		/// <returns>削除した行数。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEWamMgrBu beDelete)
		{
			throw new NotImplementedException("使っていません。");
		}
		/// <summary>
		/// 行を削除します。削除できないときは例外をスローします。
		/// </summary>
		/// <param name="id">削除する行の行Id。</param>
		/// <returns>削除した行数。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(int id)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 行を更新します。更新できないときは例外をスローします。
		/// </summary>
		/// <param name="beUpdate">更新する行を表すBE。動的プロパティは任意です。Mapの値が正しい行が更新対象となります。</param>
		/// <param name="updatedCount">更新した行数</param>
		/// <returns>更新した値。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEWamMgrBu Update(BEWamMgrBu beUpdate, out int updatedCount)
		{
			throw new NotImplementedException("使っていません。");
		}
		#endregion

		#region Translate ResultSet to BusinessEntity
		/// <summary>
		/// 引数の行データリーダーをもとにBusinessEntityを生成して返します。
		/// 各クラスごとに用意されます。
		/// </summary>
		/// <param name="reader">元になる行データリーダー。Selectから受け取ります。</param>
		/// <returns>生成されたBusinessEntity。</returns>
		protected static BEWamMgrBu CreateFromReader(IDataReader reader)
		{
			BEWamMgrBu beWamMgrBu = new BEWamMgrBu();

			// Columns are read by position as Id, Type, MgrId, BuGroupId, BuId, IsTarget, Code,
			// Data, UpdateTime, which is the same order BatchInsert declares them in.
			int i = 0;
			beWamMgrBu.Id = reader.GetInt32(i++);
			beWamMgrBu.Type = (WamMgrBuType)reader.GetInt16(i++);
			// The TableGateway From* helpers read the nullable columns, mirroring the To*
			// converters used on insert.
			beWamMgrBu.MgrId = TableGateway.FromDBInt(reader, i++);
			beWamMgrBu.BuGroupId = TableGateway.FromDBInt(reader, i++);
			beWamMgrBu.BuId = TableGateway.FromDBInt(reader, i++);
			// Any stored value other than DBFalse reads as true.
			beWamMgrBu.IsTarget = reader.GetInt16(i++) == GatewayConst.DBFalse ? false : true;
			beWamMgrBu.Code = TableGateway.FromDBString(reader, i++);
			beWamMgrBu.Data = TableGateway.FromDBString(reader, i++);
			beWamMgrBu.UpdateTime = TableGateway.FromDBDateTime(reader, i);

			return beWamMgrBu;
		}
		#endregion

		#region Append ConditionPhrase
		/// <summary>
		/// 検索の条件句を追加します。
		/// </summary>
		/// <param name="whereQuery">条件句Builder</param>
		/// <param name="beCondition">検索条件のBE</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEWamMgrBuCondition beCondition)
		{
			// For null no condition is added, so Select reads every row. The three foreign-key
			// conditions below also pass DBZero to the helper, which the Id and Type conditions do
			// not.
			if (beCondition == null)
			{
				return;
			}

			// Id
			WhereQueryBuilderHelper.Append<Int32>(whereQuery, beCondition.IdOperator, WamMgrBuGateway.IdKey, beCondition.Id, beCondition.IdCollection);
			// Type
			WhereQueryBuilderHelper.Append<WamMgrBuType>(whereQuery, beCondition.TypeOperator, WamMgrBuGateway.TypeKey, beCondition.Type, beCondition.TypeCollection);
			// MgrId
			WhereQueryBuilderHelper.Append<Int32>(whereQuery, beCondition.MgrIdOperator, WamMgrBuGateway.MgrIdKey, beCondition.MgrId, beCondition.MgrIdCollection, GatewayConst.DBZero);
			// BuGroupId
			WhereQueryBuilderHelper.Append<Int32>(whereQuery, beCondition.BuGroupIdOperator, WamMgrBuGateway.BuGroupIdKey, beCondition.BuGroupId, beCondition.BuGroupIdCollection, GatewayConst.DBZero);
			// BuId
			WhereQueryBuilderHelper.Append<Int32>(whereQuery, beCondition.BuIdOperator, WamMgrBuGateway.BuIdKey, beCondition.BuId, beCondition.BuIdCollection, GatewayConst.DBZero);
		}
		#endregion
	}
}
