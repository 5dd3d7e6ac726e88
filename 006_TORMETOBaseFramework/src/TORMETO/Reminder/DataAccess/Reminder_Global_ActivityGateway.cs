using System;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Reminder.DataAccess
{
	/// <summary>
	/// リマインダ 共有 活動記録 アクセスゲートウェイクラスです。
	/// </summary>
	internal class Reminder_Global_ActivityGateway : TableGateway
	{
		private static string m_Table = "Reminder_Global_Activity"; // SQL文に含むテーブル名
		private static string[] m_Columns = new string[] {
			// ●テーブル項目
			"Id",
			"TaskId",
			"TaskName",
			"SystemUserId",
			"Number",
			"Status",
			"ActivityType",
			"Caption",
			"Text",
			"CreateTime",
		};
		private static string[] m_Keys = new string[] {
			// ●主キー
			"Id",
		};

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むテーブル名を取得します。)
		/// </summary>
		protected override string Table { get { return m_Table; } }

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むフィールド名を取得します。)
		/// </summary>
		protected override string[] Columns { get { return m_Columns; } }

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むキーのフィールド名を取得します。)
		/// </summary>
		protected override string[] Keys { get { return m_Keys; } }

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むフィールド数を取得します。)
		/// </summary>
		internal static int RecordCount { get { return m_Columns.Length; } }

		/// <summary>
		/// 登録処理を行います。
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="taskId">タスクID</param>
		/// <param name="taskName">タスク名</param>
		/// <param name="systemUserId">処理者</param>
		/// <param name="number">対象Noなど</param>
		/// <param name="status">処理状態</param>
		/// <param name="activityType">処理タイプ</param>
		/// <param name="caption">件名</param>
		/// <param name="text">本文</param>
		/// <param name="createTime">処理日時</param>
		/// <returns>処理件数</returns>
		public virtual int Insert(object id, object taskId, object taskName, object systemUserId, object number, object status, object activityType, object caption, object text, object createTime)
		{

			System.Collections.ArrayList @params = new System.Collections.ArrayList();

			//ID
			@params.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
			//タスクID
			@params.Add(DatabaseFactory.CreateParameter("@TaskId", System.Data.DbType.Int32, taskId));
			//タスク名
			@params.Add(DatabaseFactory.CreateParameter("@TaskName", System.Data.DbType.String, 90, taskName));
			//処理者
			@params.Add(DatabaseFactory.CreateParameter("@SystemUserId", System.Data.DbType.String, 90, systemUserId));
			//対象No
			@params.Add(DatabaseFactory.CreateParameter("@Number", System.Data.DbType.Int32, number));
			//処理状態
			@params.Add(DatabaseFactory.CreateParameter("@Status", System.Data.DbType.Int16, status));
			//処理種別
			@params.Add(DatabaseFactory.CreateParameter("@ActivityType", System.Data.DbType.Int16, activityType));
			//対象件名
			@params.Add(DatabaseFactory.CreateParameter("@Caption", System.Data.DbType.String, 90, caption));
			//本文
			@params.Add(DatabaseFactory.CreateParameter("@Text", System.Data.DbType.String, -1, text));
			//処理日時
			@params.Add(DatabaseFactory.CreateParameter("@CreateTime", System.Data.DbType.DateTime, createTime));

			return this.ExecuteCommand(InsertCommand, @params);
		}

		/// <summary>
		/// リマインダ 共有 活動記録 アクセスゲートウェイクラスのコンストラクタです。
		/// </summary>
		public Reminder_Global_ActivityGateway()
		{
		}
	}
}
