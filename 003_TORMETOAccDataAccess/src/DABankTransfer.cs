/*
 * Reads, counts, inserts, updates and deletes rows of the bank transfer destination table, mapping
 * each row to a BEBankTransfer, and resynchronizes the local cache copy of that table. Select and
 * SelectCount build their SQL text in one StringBuilder that a WhereQueryBuilder also writes into,
 * so the SELECT phrase, lock hints and WHERE clause must be appended in that order. Both share
 * AppendWherePhrase, and Select turns each row into an entity through CreateFromReader, which
 * reads columns by position. Single-row writes go through BankTransferGateway with SyncType TypeB,
 * the same type SyncCache synchronizes, while BatchInsert runs one prepared INSERT per entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 振込先テーブルへのデータアクセス用の基底クラスです。
	/// </summary>
	[ExceptionContext("振込先", "DABAT", ServerLayerType.BusinessComponent)]
	[LoggingContext()]
	[SessionContext(SessionMode.FullAuto)]
	internal class DABankTransfer : ContextBoundObject
	{
		/// <summary>
		/// Same text as the first argument of the ExceptionContext attribute on this class.
		/// </summary>
		internal const string Info = "振込先";

		/// <summary>
		/// Same code as the second argument of the ExceptionContext attribute on this class.
		/// </summary>
		internal const string ErrCode = "DABAT";

		#region 共通化したメソッド

		#region public Select

		/// <summary>
		/// 検索条件を指定することで、振込先ビジネスエンティティのコレクションを取得します。
		/// </summary>
		/// <param name="beCondition">
		///		<para>検索条件ビジネスエンティティ</para>
		///		<para>nullの場合は条件指定せず、全てデータを返します。</para>
		///		<para>
		///			条件項目に<see cref="TORMETO.BaseFramework.DB.WhereQueryBuilder"/>.OperatorがNoneのものがありますが、
		///			この条件項目は他の条件項目が優先して扱われ、SQLのWHERE文には反映されません。
		///			その場合は拡張情報に値を格納する事で検索条件を指定してください。
		///		</para>
		/// </param>
		/// <param name="withUpdlock">行に対する更新ロックをかける場合はtrue</param>
		/// <returns>振込先ビジネスエンティティのコレクション</returns>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodExceptionAttribute(ExceptionVerbType.Cancel)]
		public virtual List<BEBankTransfer> Select(BEBankTransferCondition beCondition, bool withUpdlock)
		{
			// Starts empty, so a query that matches no rows returns an empty list rather than
			// null.
			List<BEBankTransfer> list = new List<BEBankTransfer>();

			BankTransferGateway gateway = new BankTransferGateway();
			StringBuilder query = new StringBuilder();
			// The builder writes into the same query buffer, so the WHERE text lands wherever the
			// buffer ends when AppendWherePhrase runs.
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

			// ByCache sends the read to a LocalDatabase instead of the gateway's default reader; a
			// null condition always uses the default.
			if (beCondition != null && beCondition.ByCache)
			{
				gateway.DatabaseReader = new LocalDatabase();
			}

			// SELECT文
			query.Append(gateway.SelectPhrase);

			// ロック単位をセットする SQL Server時のみ有効になる
			if (withUpdlock)
			{
				// This hint follows the SELECT phrase directly and so comes before any WHERE
				// clause.
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// WHERE句
			if (beCondition != null)
			{
				// With a null condition nothing is appended, so every row of the table is read.
				AppendWherePhrase(whereQuery, beCondition);
			}

			if (withUpdlock)
			{
				// This second hint is appended after the WHERE clause, at the end of the
				// statement, where a PostgreSQL row-locking clause belongs; when withUpdlock is
				// true, both hint calls run.
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The using block disposes the reader even when mapping a row throws.
			using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					list.Add(CreateFromReader(reader));
				}
			}

			return list;
		}

		/// <summary>
		/// 同期データ挿入の為のBatch処理
		/// 
		/// 通常のDatabase.Insert等とは異なり、
		/// Insert結果としてではなく引数として挿入済みBEを返す。
		/// </summary>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual List<BEBankTransfer> BatchInsert(List<BEBankTransfer> beInsertList, out int insertedCount)
		{
			// A null or empty list returns a new empty list with a count of 0, before any id is
			// reserved or any command is prepared.
			if (beInsertList == null
				|| beInsertList.Count == 0)
			{
				insertedCount = 0;
				return new List<BEBankTransfer>();
			}

			BankTransferGateway gate = new BankTransferGateway();
			Database database = new Database();

			// Reserves one id for each entity; the returned value is used as the first id of a
			// consecutive block, so for 3 entities and a returned 100 the rows get 100, 101 and
			// 102.
			int id = id = new DAIdGenerator().New("BankTransfer", beInsertList.Count);
			// Taken once, so every row in the batch gets the same UpdateTime.
			DateTime dateTime = DateTime.Now;

			// ＳＱＬを生成する
			InsertCommandBuilder commandBuilder = new InsertCommandBuilder(gate.TableName);
			// The columns are declared in the same order as the values passed to
			// ExecutePreparedCommand below; changing one order without the other puts values into
			// the wrong columns.
			commandBuilder.Append("Id", DbType.Int32);
			commandBuilder.Append("HojoUnionId", DbType.Int32);
			// The lengths 40 for Name and 30 for Kana match the lengths AppendWherePhrase uses for
			// these columns.
			commandBuilder.Append("Name", DbType.String, 40);
			commandBuilder.Append("Kana", DbType.String, 30);
			commandBuilder.Append("OverWriteMode", DbType.Int16);
			commandBuilder.Append("BankBranchId", DbType.Int32);
			commandBuilder.Append("AccountNumber", DbType.String, 8);
			commandBuilder.Append("AccountKind", DbType.Int16);
			commandBuilder.Append("TransferMode", DbType.Int16);
			commandBuilder.Append("BurdenMode", DbType.Int16);
			commandBuilder.Append("BorderMoney", DbType.Currency);
			commandBuilder.Append("BankAccountId", DbType.Int32);
			commandBuilder.Append("IdentificationType", DbType.Int16);
			commandBuilder.Append("CustomerCode1", DbType.String, 10);
			commandBuilder.Append("CustomerCode2", DbType.String, 10);
			commandBuilder.Append("EDIInformation", DbType.String, 20);
			commandBuilder.Append("UpdateTime", DbType.DateTime);

			// SQL文を元に、事前処理文を作成する
			database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

			int iCount = 0;

			beInsertList.ForEach(delegate(BEBankTransfer beInsert)
			{
				// Overwrites any Id already on the caller's entity; the post-increment hands out
				// the reserved block in list order.
				beInsert.Id = id++;

				beInsert.UpdateTime = dateTime;

				// Adds up the counts returned for each row; the argument order must follow the
				// column declarations above.
				iCount += database.ExecutePreparedCommand(
					beInsert.Id,
					beInsert.HojoUnionId,
					beInsert.Name,
					TableGateway.ToDBString(beInsert.Kana),
					(Int16)beInsert.OverWriteMode,
					beInsert.BankBranchId,
					TableGateway.ToDBString(beInsert.AccountNumber),
					(Int16)beInsert.AccountKind,
					(Int16)beInsert.TransferMode,
					(Int16)beInsert.BurdenMode,
					beInsert.BorderMoney,
					beInsert.BankAccountId,
					(Int16)beInsert.IdentificationType,
					TableGateway.ToDBString(beInsert.CustomerCode1),
					TableGateway.ToDBString(beInsert.CustomerCode2),
					TableGateway.ToDBString(beInsert.EDIInformation),
					TableGateway.ToDBDateTime(beInsert.UpdateTime)
				);
			}
			);

			// Adds the count reported for the command's buffered work, so insertedCount also
			// covers rows counted only at this step.
			iCount += database.ExecuteBufferingPreparedCommand();
			// Releases the prepared command after the batch completes.
			database.ClearPreparedCommand();
			insertedCount = iCount;

			// Returns the caller's own list instance, whose entities now carry their new Id and
			// UpdateTime.
			return beInsertList;
		}

		#endregion

		#region protected メソッド

		/// <summary>
		/// 検索条件ビジネスエンティティをもとにして、検索条件をSQLのWHERE句として生成し、
		/// パラメータを付加します。
		/// </summary>
		/// <param name="whereQuery">検索クエリビルダ</param>
		/// <param name="beCondition">検索条件ビジネスエンティティ</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBankTransferCondition beCondition)
		{
			// Returns without adding any condition, so a null condition filters nothing.
			if (beCondition == null)
			{
				return;
			}

			// ID
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			// Only Id, HojoUnionId, Name, Kana, BankBranchId, BankAccountId and UpdateTime can be
			// filtered here; the other columns cannot be used as conditions through this method.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.HojoUnionIdOperator, "HojoUnionId", beCondition.HojoUnionId, beCondition.HojoUnionIdCollection);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 40);
			// Unlike the Name call, this one passes an extra true argument before the length.
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.KanaOperator, "Kana", beCondition.Kana, beCondition.KanaCollection, true, 30);
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.BankBranchIdOperator, "BankBranchId", beCondition.BankBranchId, beCondition.BankBranchIdCollection);
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.BankAccountIdOperator, "BankAccountId", beCondition.BankAccountId, beCondition.BankAccountIdCollection);
			// UpdateTime takes a single value and no collection, unlike the other conditions.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime);

		}

		/// <summary>
		/// 取得した<see cref="IDataReader"/>のデータを元に<see cref="BEBankTransfer"/>を作成します。
		/// </summary>
		/// <param name="reader">SELECTした結果のIDataReader</param>
		/// <returns>振込先ビジネスエンティティ</returns>
		protected static BEBankTransfer CreateFromReader(IDataReader reader)
		{
			BEBankTransfer beSelected = new BEBankTransfer();

			// Incremented after each read, so the indexes run 0 for Id through 16 for UpdateTime;
			// the SELECT phrase must return these 17 columns in this order.
			int iField = 0;

			beSelected.Id = reader.GetInt32(iField++);
			beSelected.HojoUnionId = reader.GetInt32(iField++);
			beSelected.Name = TableGateway.FromDBString(reader, iField++);
			beSelected.Kana = TableGateway.FromDBString(reader, iField++);
			// The column is read as Int16 and widened to int before the enum cast; the other Int16
			// enum columns are mapped the same way.
			beSelected.OverWriteMode = (TORMETO.Acc.BusinessEntity.OverWriteMode)(int)reader.GetInt16(iField++);
			beSelected.BankBranchId = reader.GetInt32(iField++);
			beSelected.AccountNumber = TableGateway.FromDBString(reader, iField++);
			beSelected.AccountKind = (TORMETO.Acc.BusinessEntity.AccountKind)(int)reader.GetInt16(iField++);
			beSelected.TransferMode = (TORMETO.Acc.BusinessEntity.TransferMode)(int)reader.GetInt16(iField++);
			beSelected.BurdenMode = (TORMETO.Acc.BusinessEntity.BurdenMode)(int)reader.GetInt16(iField++);
			// BorderMoney is written as DbType.Currency and read back here as a decimal.
			beSelected.BorderMoney = reader.GetDecimal(iField++);
			beSelected.BankAccountId = reader.GetInt32(iField++);
			beSelected.IdentificationType = (TORMETO.Acc.BusinessEntity.IdentificationType)(int)reader.GetInt16(iField++);
			beSelected.CustomerCode1 = TableGateway.FromDBString(reader, iField++);
			beSelected.CustomerCode2 = TableGateway.FromDBString(reader, iField++);
			beSelected.EDIInformation = TableGateway.FromDBString(reader, iField++);
			beSelected.UpdateTime = TableGateway.FromDBDateTime(reader, iField++);

			return beSelected;
		}

		#endregion

		#endregion


		#region 個別メソッド

		#region public Select

		/// <summary>
		/// 検索条件を指定することで、振込先ビジネスエンティティのコレクションを取得します。
		/// </summary>
		/// <param name="beCondition">
		///		<para>検索条件ビジネスエンティティ</para>
		///		<para>nullの場合は条件指定せず、全てデータを返します。</para>
		///		<para>
		///			条件項目に<see cref="TORMETO.BaseFramework.DB.WhereQueryBuilder"/>.OperatorがNoneのものがありますが、
		///			この条件項目は他の条件項目が優先して扱われ、SQLのWHERE文には反映されません。
		///			その場合は拡張情報に値を格納する事で検索条件を指定してください。
		///		</para>
		/// </param>
		/// <returns>振込先ビジネスエンティティのコレクション</returns>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodExceptionAttribute(ExceptionVerbType.Cancel)]
		public virtual List<BEBankTransfer> Select(BEBankTransferCondition beCondition)
		{
			// Delegates to the main Select without taking an update lock.
			return this.Select(beCondition, false);
		}

		/// <summary>
		/// 検索条件に指定された検索クエリで取得できる件数を取得します。
		/// </summary>
		/// <param name="beCondition">
		///		<para>検索条件ビジネスエンティティ</para>
		///		<para>nullの場合は条件指定せず、全てデータを返します。</para>
		///		<para>
		///			条件項目に<see cref="TORMETO.BaseFramework.DB.WhereQueryBuilder"/>.OperatorがNoneのものがありますが、
		///			この条件項目は他の条件項目が優先して扱われ、SQLのWHERE文には反映されません。
		///			その場合は拡張情報に値を格納する事で検索条件を指定してください。
		///		</para>
		/// </param>
		/// <returns>検索できた件数</returns>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodExceptionAttribute(ExceptionVerbType.Cancel)]
		public virtual int SelectCount(BEBankTransferCondition beCondition)
		{
			BankTransferGateway gateway = new BankTransferGateway();
			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

			// Chooses the cached reader on the same rule as Select, so the count and the rows can
			// come from the same source.
			if (beCondition != null && beCondition.ByCache)
			{
				gateway.DatabaseReader = new LocalDatabase();
			}

			// SELECT COUNT(*)文
			query.Append(gateway.SelectCountPhrase);

			// WHERE句
			if (beCondition != null)
			{
				// Uses the same WHERE builder as Select, so for a given condition the count
				// matches the number of rows Select would return.
				AppendWherePhrase(whereQuery, beCondition);
			}

			// The unboxing cast requires ExecuteScalar to return a boxed Int32; any other numeric
			// type throws InvalidCastException.
			return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
		}

		#endregion

		#region public Insert

		/// <summary>
		/// <paramref name="beInsert">挿入するデータ</paramref>をテーブルに挿入し、
		/// 基幹テーブルに挿入したデータを返します。
		/// </summary>
		/// <param name="beInsert">挿入するデータ</param>
		/// <returns>挿入したデータ</returns>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual BEBankTransfer Insert(BEBankTransfer beInsert)
		{
			BankTransferGateway gateway = new BankTransferGateway();
			// TypeB is the same sync type SyncCache passes to LocalDatabase.Synchronize for this
			// table.
			gateway.SyncType = DataSyncType.TypeB;
			// A fresh id replaces any Id already set on the entity, and the caller sees it on the
			// returned object.
			beInsert.Id = new DAIdGenerator().New("BankTransfer");

			// Stamped just before the write, so the returned entity carries the stored UpdateTime.
			beInsert.UpdateTime = DateTime.Now;

			gateway.Insert(beInsert.Id, beInsert.HojoUnionId,
						   beInsert.Name, TableGateway.ToDBString(beInsert.Kana),
						   (Int16)beInsert.OverWriteMode, beInsert.BankBranchId,
						   beInsert.AccountNumber, (Int16)beInsert.AccountKind,
						   (Int16)beInsert.TransferMode, (Int16)beInsert.BurdenMode,
						   beInsert.BorderMoney, beInsert.BankAccountId,
						   (Int16)beInsert.IdentificationType, TableGateway.ToDBString(beInsert.CustomerCode1),
						   TableGateway.ToDBString(beInsert.CustomerCode2), TableGateway.ToDBString(beInsert.EDIInformation),
						   TableGateway.ToDBDateTime(beInsert.UpdateTime));

			return beInsert;
		}

		#endregion


		#region public Delete

		/// <summary>
		/// <paramref name="beDelete">削除対象を検索する際に使用したビジネスエンティティ</paramref>に
		/// 指定された条件で、振込先を削除します。
		/// </summary>
		/// <param name="beDelete">削除対象を検索する際に使用したビジネスエンティティ</param>
		/// <returns>削除した件数</returns>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodExceptionAttribute(ExceptionVerbType.Erase)]
		public virtual int Delete(BEBankTransfer beDelete)
		{
			BankTransferGateway gateway = new BankTransferGateway();
			gateway.SyncType = DataSyncType.TypeB;
			// Only beDelete.Id is used; the other properties have no effect on which row is
			// deleted.
			return gateway.Delete(beDelete.Id);
		}

		/// <summary>
		/// <paramref name="id">削除対象を検索する際に使用するキー</paramref>で指定された条件で、振込先を削除します。
		/// </summary>
		/// <param name="id">削除対象を検索する際のキー</param>
		/// <returns>削除した件数</returns>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodExceptionAttribute(ExceptionVerbType.Erase)]
		public virtual int Delete(int id)
		{
			BankTransferGateway gateway = new BankTransferGateway();
			gateway.SyncType = DataSyncType.TypeB;
			// Returns the gateway's reported count for the delete.
			return gateway.Delete(id);
		}

		#endregion

		#region public Update

		/// <summary>
		/// <paramref name="beUpdate.Id"/>で指定された行を、指定された値で更新します。
		/// </summary>
		/// <param name="beUpdate">Idで指定された振込先ビジネスエンティティ</param>
		/// <param name="updatedCount">更新した件数</param>
		/// <returns>更新後のビジネスエンティティ</returns>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual BEBankTransfer Update(BEBankTransfer beUpdate, out int updatedCount)
		{
			BankTransferGateway gateway = new BankTransferGateway();

			gateway.SyncType = DataSyncType.TypeB;

			// The timestamp is refreshed on every update, and the caller's entity is changed in
			// place.
			beUpdate.UpdateTime = DateTime.Now;

			// The row is chosen by beUpdate.Id, which is passed as the key and left unchanged;
			// updatedCount takes the gateway's reported count.
			updatedCount = gateway.Update(beUpdate.Id, beUpdate.HojoUnionId,
										  beUpdate.Name, TableGateway.ToDBString(beUpdate.Kana),
										  (Int16)beUpdate.OverWriteMode, beUpdate.BankBranchId,
										  beUpdate.AccountNumber, (Int16)beUpdate.AccountKind,
										  (Int16)beUpdate.TransferMode, (Int16)beUpdate.BurdenMode,
										  beUpdate.BorderMoney, beUpdate.BankAccountId,
										  (Int16)beUpdate.IdentificationType, TableGateway.ToDBString(beUpdate.CustomerCode1),
										  TableGateway.ToDBString(beUpdate.CustomerCode2), TableGateway.ToDBString(beUpdate.EDIInformation),
										  TableGateway.ToDBDateTime(beUpdate.UpdateTime));

			return beUpdate;
		}
		#endregion

		#region public SyncCache

		/// <summary>
		/// 操作対象のテーブルが、基幹テーブルと関連テーブルに於いてデータの不整合が生じている際に
		/// その不整合を解決する為の機能呼び出しAPIです。
		/// </summary>
		/// <param name="subTableNames">関連テーブルの名称候補一覧</param>
		/// <returns>同期処理にて変更された件数</returns>
		[TransactionSupport(TransactionMode.NotSupported)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual int SyncCache(params string[] subTableNames)
		{
			// ローカルデータベースの取得
			LocalDatabase localDatabase = new LocalDatabase();

			BankTransferGateway gateway = new BankTransferGateway();

			// Runs outside any transaction, as the NotSupported attribute specifies, and passes
			// this table's name together with the candidate related table names; the return value
			// is the number of rows the synchronization changed.
			return localDatabase.Synchronize(DataSyncType.TypeB, gateway.TableName, subTableNames);
		}
		#endregion

		#endregion
	}
}
