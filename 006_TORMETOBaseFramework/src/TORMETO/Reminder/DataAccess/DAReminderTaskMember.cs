/*
 * Reads, batch-inserts and deletes reminder task member rows through
 * Reminder_Global_TaskMemberGateway. Select adds a LEFT JOIN to Common_Global_SystemUser so that
 * each member also carries its user name. AppendWherePhrase is internal and takes an optional
 * column prefix, so other queries can reuse it. It filters on TaskId, SystemUserId, Status and a
 * NoticeTime range, and it can also keep only members whose user still exists in the user table.
 * DeleteByCondition applies that same filter to a DELETE statement.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace TORMETO.Reminder.DataAccess
{

	/// <summary>
	/// リマインダータスクメンバー データアクセス層クラスです。
	/// </summary>
	[ExceptionContext("リマインダータスクメンバー", "DARMM000900", ServerLayerType.DataAccess)]
	[LoggingContext()]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAReminderTaskMember : ContextBoundObject
	{
		/// <summary>業務用件名</summary>
		internal const string Subject = "リマインダータスクメンバー";
		/// <summary>コード </summary>
		internal const string Code = "DARMM";

		/// <summary>ユニーク制約キー名</summary>
		internal const string UK_ReminderTaskMember_TaskId_SystemUserId = "UK_ReminderTaskMember_TaskId_SystemUserId";

		/// <summary>外部参照キー名</summary>
		internal const string FK_ReminderTaskMember_TaskId = "FK_ReminderTaskMember_TaskId";
		internal const string FK_ReminderTaskMember_SystemUserId = "FK_ReminderTaskMember_SystemUserId";

		/// <summary>
		/// リマインダータスクメンバー　データアクセスクラスのコンストラクタです。
		/// </summary>
		public DAReminderTaskMember()
		{
		}

		/// <summary>
		/// データ１件を読む
		/// </summary>
		/// <param name="reader">解析するデータベース行</param>
		/// <returns>データ</returns>
		protected BEReminderTaskMember Read1Record(IDataReader reader)
		{
			// Positions follow Select's list: TM.TaskId, TM.SystemUserId, SU.Name, TM.Status,
			// TM.NoticeTime, TM.CompleteTime.
			BEReminderTaskMember entity = new BEReminderTaskMember();
			int index = 0;
			entity.TaskId = reader.GetInt32(index++);
			entity.SystemUserId = TableGateway.FromDBString(reader, index++);
			// SU.Name comes from the LEFT JOIN, so it is NULL when the member's SystemUserId has
			// no matching UserId.
			entity.SystemUserName = TableGateway.FromDBString(reader, index++);
			// Status is stored as a 16-bit integer and cast to the enum here, while the insert
			// writes (short)Status, so the two conversions must stay in step.
			entity.Status = (ReminderTaskMemberStatus)reader.GetInt16(index++);
			// NoticeTime is read directly, without FromDBDateTime, so this column is expected to
			// be non-null; the insert also writes it unconverted.
			entity.NoticeTime = reader.GetDateTime(index++);
			entity.CompleteTime = TableGateway.FromDBDateTime(reader, index++);
			return entity;
		}

		/// <summary>
		///  条件指定のWhere文を設定します。
		/// </summary>
		/// <param name="whereQuery">ビルダー</param>
		/// <param name="beCondition">条件</param>
		/// <param name="prefix">プリフィックス</param>
		internal static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEReminderTaskMemberCondition beCondition, string prefix = null)
		{
			// The prefix is prepended to each column name, for example "TM." gives "TM.TaskId"; a
			// null prefix concatenates as an empty string.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.TaskIdOperator, prefix + "TaskId", beCondition.TaskId, beCondition.TaskIdCollection);
			// SystemUserId is filtered with length 90, the same size used by the insert parameter.
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.SystemUserIdOperator, prefix + "SystemUserId", beCondition.SystemUserId, beCondition.SystemUserIdCollection, 90);
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.StatusOperator, prefix + "Status", beCondition.Status, beCondition.StatusCollection);
			// NoticeTimeRange adds a range condition on the NoticeTime column.
			whereQuery.AppendRange(prefix + "NoticeTime", beCondition.NoticeTimeRange);

			// This subquery always uses the unprefixed SystemUserId, whatever prefix was passed
			// in.
			if (beCondition.IgnoreInvalidUser)
			{
				var commonQuery = new StringBuilder();
				// The condition keeps only members whose SystemUserId appears as a UserId in
				// Common_Global_SystemUser.
				commonQuery.Append("SystemUserId IN(");
				commonQuery.Append("SELECT UserId FROM Common_Global_SystemUser ");
				commonQuery.Append(")");
				whereQuery.AppendSubQuery(commonQuery.ToString());
			}
		}

		/// <summary>
		/// リマインダータスクメンバー　データアクセス層の取得を行うメソッドです。
		/// </summary>
		/// <param name="beCondition">主キー値</param>
		/// <returns>BEReminderTaskMember[]</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEReminderTaskMember> Select(BEReminderTaskMemberCondition beCondition)
		{
			var beList = new List<BEReminderTaskMember>();
			var gateway = new Reminder_Global_TaskMemberGateway();

			var query = new StringBuilder();
			query.Append("SELECT TM.TaskId, TM.SystemUserId, SU.Name, TM.Status, TM.NoticeTime, TM.CompleteTime FROM " + gateway.TableName + " AS TM ");
			// A LEFT JOIN keeps member rows even when no user row matches, and those rows have a
			// null name.
			query.Append("LEFT JOIN Common_Global_SystemUser AS SU ON TM.SystemUserId = SU.UserId ");
			var whereQuery = new WhereQueryBuilder(query);
			// A null prefix leaves the filter columns unqualified even though the FROM clause uses
			// the TM alias.
			AppendWherePhrase(whereQuery, beCondition, null);
			if (!string.IsNullOrEmpty(beCondition.Sort))
			{
				query.Append(" ORDER BY " + beCondition.Sort);
			}

			using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
			{
				while (reader.Read()) beList.Add(this.Read1Record(reader));
			}

			return beList;
		}

		/// <summary>
		/// リマインダータスクメンバー 複数登録処理
		/// </summary>
		/// <param name="beInserts">リマインダータスクメンバー</param>
		/// <returns>登録した行</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEReminderTaskMember> BatchInsert(List<BEReminderTaskMember> beInserts)
		{
			// A null or empty input returns a new empty list without any database call.
			if (beInserts == null || beInserts.Count == 0)
			{
				return new List<BEReminderTaskMember>();
			}

			// Gateway作成まで
			var gateway = new Reminder_Global_TaskMemberGateway();

			// 更新するデータを設定するまで
			var fieldList = CreateInsertMemberCommandDataList();

			// SQLを実行するまで
			var runner = new BatchInsertCommand<BEReminderTaskMember>(gateway.TableName, 10, fieldList, null);

			// 登録実行
			runner.Execute(beInserts);

			// The caller receives the same list object that was passed in.
			return beInserts;
		}

		/// <summary>
		/// TaskMemberテーブルに対してINSERTする際の条件をリストで作成する
		/// </summary>
		/// <returns>更新内容のリスト</returns>
		private static List<BatchCommandData<BEReminderTaskMember>> CreateInsertMemberCommandDataList()
		{
			// The column sizes here (SystemUserId 90) match the lengths used when filtering in
			// AppendWherePhrase.
			var fieldFuncList = new List<BatchCommandData<BEReminderTaskMember>>();

			// TaskId
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskMember>("TaskId", DbType.Int32, null, member => member.TaskId));

			// SystemUserId
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskMember>("SystemUserId", DbType.String, 90, member => TableGateway.ToDBString(member.SystemUserId)));

			// Status
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskMember>("Status", DbType.Int16, null, member => (short)member.Status));

			// NoticeTime
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskMember>("NoticeTime", DbType.DateTime, null, member => member.NoticeTime));

			// CompleteTime
			fieldFuncList.Add(new BatchCommandData<BEReminderTaskMember>("CompleteTime", DbType.DateTime, null, member => TableGateway.ToDBDateTime(member.CompleteTime)));

			return fieldFuncList;
		}

		/// <summary>
		/// 条件指定のメンバー情報を削除します。
		/// </summary>
		/// <param name="beCondition">主キー値</param>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteByCondition(BEReminderTaskMemberCondition beCondition)
		{
			var gateway = new Reminder_Global_TaskMemberGateway();
			var query = new StringBuilder();
			query.Append("DELETE FROM " + gateway.TableName);
			var whereQuery = new WhereQueryBuilder(query);
			// The DELETE targets the table without an alias, so no prefix is passed.
			AppendWherePhrase(whereQuery, beCondition, null);
			return gateway.Database.ExecuteCommand(query.ToString(), whereQuery.Parameters.ToArray());
		}
	}
}
