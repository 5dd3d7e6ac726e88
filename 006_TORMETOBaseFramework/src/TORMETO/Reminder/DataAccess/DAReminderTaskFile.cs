/*
 * Reads, batch-inserts and deletes rows of the reminder task attachment table through
 * Reminder_Global_TaskFileGateway. Select and DeleteByCondition both send their condition through
 * AppendWherePhrase, so the two filter on TaskId and FileName in the same way. Select builds its
 * column list in the exact order that Read1Record reads by position. BatchInsert passes the list
 * to BatchInsertCommand together with one value extractor per column. The bytes for each file come
 * from the entity itself or, when the entity holds none, from its local file path, which is read
 * at insert time.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;

namespace TORMETO.Reminder.DataAccess
{
	/// <summary>
	/// リマインダータスク添付書類 データアクセス層クラスです。
	/// </summary>
	[ExceptionContext("リマインダータスク添付書類", "DARMF000900", ServerLayerType.DataAccess)]
	[LoggingContext()]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAReminderTaskFile : ContextBoundObject
	{
		/// <summary>業務用件名</summary>
		internal const string Subject = "リマインダータスク添付書類";

		/// <summary>コード</summary>
		internal const string Code = "DARMF";

		/// <summary>ユニーク制約キー名</summary>
		internal const string UK_ReminderTaskFile_TaskId_FileName = "UK_ReminderTaskFile_TaskId_FileName";

		/// <summary>
		/// リマインダータスク添付書類　データアクセスクラスのコンストラクタです。
		/// </summary>
		public DAReminderTaskFile()
		{
		}

		/// <summary>
		/// 添付書類　データ１件を読む
		/// </summary>
		/// <param name="reader">解析するデータベース行</param>
		/// <returns>添付書類　データ</returns>
		protected BEReminderTaskFile Read1Record(IDataReader reader)
		{
			// Columns are read by position, so this order (TaskId, FileName, FileData, CreateTime,
			// UpdateTime) must stay identical to the SELECT list built in Select.
			BEReminderTaskFile entity = new BEReminderTaskFile();
			int index = 0;
			entity.TaskId = reader.GetInt32(index++);
			entity.FileName = TableGateway.FromDBString(reader, index++);
			// When Select ran with WithFileData false, this position holds the SQL literal NULL
			// rather than the stored bytes.
			entity.FileData = TableGateway.FromDBBytes(reader, index++);
			entity.CreateTime = TableGateway.FromDBDateTime(reader, index++);
			entity.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
			return entity;
		}

		/// <summary>
		///  Where文を設定します。
		/// </summary>
		/// <param name="whereQuery">ビルダー</param>
		/// <param name="beCondition">条件</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEReminderTaskFileCondition beCondition)
		{
			// TaskId and FileName are filtered through an operator plus a single value or a
			// collection, and FileName uses length 128, the same size as the insert parameter.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.TaskIdOperator, "TaskId", beCondition.TaskId, beCondition.TaskIdCollection);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.FileNameOperator, "FileName", beCondition.FileName, beCondition.FileNameCollection, 128);
		}

		/// <summary>
		/// リマインダータスク添付書類　データアクセス層の取得を行うメソッドです。
		/// </summary>
		/// <param name="beCondition">主キー値</param>
		/// <returns>添付書類　データ</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEReminderTaskFile> Select(BEReminderTaskFileCondition beCondition)
		{
			var beList = new List<BEReminderTaskFile>();
			var gateway = new Reminder_Global_TaskFileGateway();
			var query = new StringBuilder();
			// Putting NULL in place of FileData keeps the column count and positions unchanged, so
			// Read1Record works as-is while the binary payload is not fetched.
			query.Append(
				"SELECT TaskId, FileName, " + (beCondition.WithFileData ? "FileData" : "NULL") + ", CreateTime, UpdateTime FROM " + gateway.TableName + " "
			);
			// The builder appends into the same StringBuilder, so the WHERE text lands after FROM
			// and before the ORDER BY added below; the order of these appends matters.
			var whereQuery = new WhereQueryBuilder(query);
			AppendWherePhrase(whereQuery, beCondition);
			if (!string.IsNullOrEmpty(beCondition.Sort))
			{
				// Sort is inserted verbatim, so it must be valid ORDER BY text naming this table's
				// columns.
				query.Append(" ORDER BY " + beCondition.Sort);
			}

			using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
			{
				while (reader.Read()) beList.Add(this.Read1Record(reader));
			}

			return beList;
		}

		/// <summary>
		/// リマインダータスク添付書類 複数登録処理
		/// </summary>
		/// <param name="beInserts">リマインダータスク添付書類</param>
		/// <returns>登録した行</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEReminderTaskFile> BatchInsert(List<BEReminderTaskFile> beInserts)
		{
			// A null or empty input returns a new empty list without executing anything.
			if (beInserts == null || beInserts.Count == 0)
			{
				return new List<BEReminderTaskFile>();
			}

			// Gateway作成まで
			var gateway = new Reminder_Global_TaskFileGateway();

			// 更新するデータを設定するまで
			var fieldList = CreateInsertFileCommandDataList();

			// SQLを実行するまで
			var runner = new BatchInsertCommand<BEReminderTaskFile>(gateway.TableName, 10, fieldList, null);

			// 登録実行
			runner.Execute(beInserts);

			// Returns the same list instance that was passed in.
			return beInserts;
		}

		/// <summary>
		/// TaskFileテーブルに対してINSERTする際の条件をリストで作成する
		/// </summary>
		/// <returns>更新内容のリスト</returns>
		private static List<BatchCommandData<BEReminderTaskFile>> CreateInsertFileCommandDataList()
		{
			// Each entry is a column name, a DbType, a size (null when none is given) and a
			// function that extracts the value from an entity; FileData uses size -1.
			var fieldFuncList = new List<BatchCommandData<BEReminderTaskFile>>();
			
			// TaskId
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskFile>("TaskId", DbType.Int32, null, file => file.TaskId));
			
			// FileName
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskFile>("FileName", DbType.String, 128, file => TableGateway.ToDBString(file.FileName)));

			// FileData
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskFile>("FileData", DbType.Binary, -1, file =>TableGateway.ToDBBytes(GetFileData(file))));

			// CreateTime
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskFile>("CreateTime", DbType.DateTime, null, file => TableGateway.ToDBDateTime(file.CreateTime)));

			// UpdateTime
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskFile>("UpdateTime", DbType.DateTime, null, file => TableGateway.ToDBDateTime(file.UpdateTime)));

			return fieldFuncList;
		}

		/// <summary>
		/// ファイルデータを取得します。<br/>
		/// BEにデータが入っていない場合はローカルからファイルを取得する
		/// </summary>
		/// <param name="beEntity">添付ファイル情報</param>
		/// <returns>ファイルデータ</returns>
		private static Byte[] GetFileData(BEReminderTaskFile beEntity)
		{
			// Bytes already held on the entity take priority, then the local file; when the entity
			// has neither, the column receives null.
			if (beEntity.FileData != null) return beEntity.FileData;
			if (string.IsNullOrEmpty(beEntity.LocalFileName)) return null;

			Byte[] data = null;
			try
			{
				// The file is read inside Tool.ActionWithAggregatedException, and a
				// TormetoFileIOException propagates out of the insert.
				Tool.ActionWithAggregatedException(() => data = File.ReadAllBytes(beEntity.LocalFileName));
			}
			catch (TormetoFileIOException)
			{
				throw;
			}
			return data;
		}

		/// <summary>
		/// 条件指定の添付書類情報を削除します。
		/// </summary>
		/// <param name="beCondition">主キー値</param>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteByCondition(BEReminderTaskFileCondition beCondition)
		{
			var gateway = new Reminder_Global_TaskFileGateway();
			var query = new StringBuilder();
			query.Append("DELETE FROM  " + gateway.TableName);
			var whereQuery = new WhereQueryBuilder(query);
			AppendWherePhrase(whereQuery, beCondition);
			// Returns the count from ExecuteCommand, and it filters on the same fields as Select.
			return gateway.Database.ExecuteCommand(query.ToString(), whereQuery.Parameters.ToArray());
		}
	}
}
