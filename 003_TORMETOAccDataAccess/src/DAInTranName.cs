/*
 * Reads and batch-updates internal-transaction name rows through InTranNameGateway. Select
 * assembles one SQL string in a shared buffer in a fixed order: select phrase, optional SQL Server
 * lock hint, the WHERE phrase from AppendWherePhrase, ORDER BY, then an optional PostgreSQL lock
 * clause. Each row is then mapped with CreateFromReader. BatchUpdate prepares one UPDATE command
 * and runs it once per entity, with values from CreateValues in the order the builders registered
 * the parameters.
 */
using System;
using TORMETO.BaseFramework;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	#region DAInTranName
	/// <summary>
	/// 内部取引区分名称
	/// </summary>	
	[ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAInTranName : ContextBoundObject
	{
		internal const string Info = "内部取引区分名称";
		internal const string ErrCode = "DAITN";

		/// <summary>
		/// テーブルを条件指定して全件検索する
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <param name="withUpdlock">排他制御を行うか。行う場合はtrue</param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEInTranName> Select(BEInTranNameCondition beCondition, bool withUpdlock )
		{
			//出力Businessエンティティ
			List<BEInTranName> outList = new List<BEInTranName>();

			// DataAccess
			var gateway = new InTranNameGateway();

			// Where句はWhereQueryBuilderを利用して文字列として取得する
			StringBuilder buffer = new StringBuilder();
			// The builder writes into this same buffer, so the WHERE text lands after whatever the
			// buffer holds when AppendWherePhrase runs. The select phrase and SQL Server hint must
			// therefore be appended first.
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(buffer);
			buffer.Append(gateway.SelectPhrase);

			//SQL Serverでは、WHERE句の前にロックヒントを挿入
			if (withUpdlock)
			{
				buffer.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// 検索情報指定時
			if ((beCondition != null))
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			// ソートフィールドの設定
			// ｸﾞﾘｯﾄﾞのﾌｨｰﾙﾄﾞ単位で重複ｿｰﾄすることは出来ないので
			// 予めソートの優先順位を求めておき、
			// 優先順位が高い結果から順に検索/ソートする
			List<string> sortColumnPriorityList = new List<string>();

			// A null condition or the InTranType order selects the InTranType column. Any other
			// OrderBy value leaves the list empty, and no ORDER BY is emitted.
			if (beCondition == null || beCondition.OrderBy == BEInTranNameCondition.OrderByType.InTranType)
			{
				sortColumnPriorityList.AddRange(new string[] { "InTranType" });
			}

			if (sortColumnPriorityList.Count > 0)
			{
				// asc is true only when a condition is given and its OrderByDirection is true, so
				// a null condition sorts with asc false.
				bool asc = (beCondition != null && beCondition.OrderByDirection ? true : false);
				StringBuilder orderByPhrase = new StringBuilder();
				orderByPhrase.Append(" ORDER BY ");
				orderByPhrase.Append(string.Join(", ", sortColumnPriorityList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
				buffer.Append(orderByPhrase.ToString());
			}

			//PostgreSQLでは、ORDER BY句の後にロック文を挿入
			if (withUpdlock)
			{
				// This clause must stay after ORDER BY, which is why it is appended after the sort
				// block rather than next to the SQL Server hint.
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
		public virtual List<BEInTranName> Select(BEInTranNameCondition beCondition)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 指定条件で検索し、データ件数を返す
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount(BEInTranNameCondition beCondition)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// テーブルに行を挿入する
		/// </summary>
		/// <param name="beInsert">挿入する行</param>
		/// <returns>現在のDB上の行</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEInTranName Insert(BEInTranName beInsert)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 論理的に行を削除する
		/// </summary>
		/// <param name="beDelete">削除する行</param>
		/// <returns>上書きする行</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEInTranName beDelete)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 論理的に行を削除する
		/// </summary>
		/// <param name="id">削除したい内部取引.Id</param>
		/// <returns>上書きする行</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(int id)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// テーブルに行を更新する
		/// </summary>
		/// <param name="beUpdate">更新する行(キー検索のみで条件はなし)</param>
		/// <param name="updatedCount">更新した件数</param>
		/// <returns>現在のDB上の行(更新しない場合は入力の同一行)</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEInTranName Update(BEInTranName beUpdate, out int updatedCount)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 内部取引区分名称の集合データをUPDATEします。
		/// </summary>
		/// <param name="beInTranNames">内部取引区分名称の集合データ</param>
		/// <param name="updatedCount">更新を行ったデータの件数</param>
		/// <returns>
		/// 現在のDB上の集合行(更新していない場合は入力の同一行)
		/// </returns>		
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEInTranName> BatchUpdate(List<BEInTranName> beInTranNames, out int updatedCount)
		{
			Database database = new Database();
			UpdateCommandBuilder commandBuilder = new UpdateCommandBuilder(new InTranNameGateway().TableName);

			//パラメータ生成用にWhereQueryBuilderも使用
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandBuilder.Buffer, commandBuilder.Parameters);

			// One timestamp is taken for the whole batch, so every updated row and every returned
			// entity carries the same UpdateTime.
			DateTime updateTime = DateTime.Now;
			int affectCount = 0;

			//SetフレーズとWhereフレーズの初期化
			commandBuilder.Append("InTranType", DbType.Int16);
			commandBuilder.Append("Name", DbType.String, 24);
			commandBuilder.Append("UpdateTime", DbType.DateTime);
			// Id is registered as the WHERE parameter after the three SET columns. This gives the
			// parameter order InTranType, Name, UpdateTime, Id, which CreateValues follows.
			whereQuery.Append("Id", DbType.Int32);

			//更新SQLコマンド生成
			database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

			// The finally block releases the prepared command even when an execution throws
			// partway through the list.
			try
			{
				//更新
				beInTranNames.ForEach(beInTranName =>
				{
					// The input entity is changed in place before its values are read, which is
					// why the returned list shows the new time.
					beInTranName.UpdateTime = updateTime;
					// affectCount sums the rows reported by each execution; an empty list leaves
					// it at 0.
					affectCount = affectCount + database.ExecutePreparedCommand(CreateValues(beInTranName));
				});
			}
			finally
			{
				database.ClearPreparedCommand();
			}

			// Update件数の取得
			updatedCount = affectCount;

			// The returned list is the input list itself, not rows re-read from the database.
			return beInTranNames;
		}

		/// <summary>
		/// パラメータ値の配列を生成
		/// </summary>
		/// <param name="beInTranName"></param>
		/// <returns></returns>
		private object[] CreateValues(BEInTranName beInTranName)
		{
			// The order must match the SET parameters and then the WHERE parameter registered in
			// BatchUpdate. InTranType is cast to short to match the Int16 parameter.
			return new object[]{
				(short)beInTranName.InTranType,
				beInTranName.Name,
				beInTranName.UpdateTime,
				beInTranName.Id};
		}

		#region CreateFromReader
		/// <summary>
		/// IDataReaderからBusinessEntityを生成
		/// </summary>
		/// <param name="reader"></param>
		/// <returns>BusinessEntity</returns>
		protected static BEInTranName CreateFromReader(IDataReader reader)
		{
			BEInTranName entity = new BEInTranName();

			// Columns are read by position from 0, so the select phrase must return Id,
			// InTranType, Name and UpdateTime in that order.
			int index = 0;

			entity.Id = reader.GetInt32(index++);
			entity.InTranType = (InTranType)reader.GetInt16(index++);
			entity.Name = TableGateway.FromDBString(reader, index++);
			entity.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

			return entity;
		}
		#endregion

		#region AppendWherePhrase
		/// <summary>
		/// 条件フレーズを追加する
		/// </summary>
		/// <param name="whereQuery">WhereQueryBuilder</param>
		/// <param name="beCondition">Condition</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInTranNameCondition beCondition)
		{
			// A null condition adds no filter, so the query covers every row.
			if (beCondition == null)
			{
				return;
			}

			// The Id filter is appended before the InTranType filter. Each is built from the
			// condition's operator, single value and collection for that column.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.InTranTypeOperator, "InTranType", beCondition.InTranType, beCondition.InTranTypeCollection);
		}
		#endregion

	}
	#endregion
}
