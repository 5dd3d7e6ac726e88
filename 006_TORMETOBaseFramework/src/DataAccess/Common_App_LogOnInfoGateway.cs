namespace TORMETO.BaseFramework.DataAccess {

	using System;
	using System.Data;
	using System.Collections.Generic;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// Table - Common_App_LogOnInfo データベースアクセスデータクラス
	/// </summary>
	internal class Common_App_LogOnInfoGateway : TableGateway {

		/// <summary>
		/// テーブル名
		/// </summary>
		/// <value>The table.</value>
		protected override string Table { get { return s_Table; } }

		/// <summary>
		/// カラム名
		/// </summary>
		/// <value>The columns.</value>
		protected override string[] Columns { get { return s_Columns; } }

		/// <summary>
		/// 主キー
		/// </summary>
		/// <value>The keys.</value>
		protected override string[] Keys { get { return s_Keys; } }

		/// <summary>
		/// テーブルをチェックして結果を返します。
		/// </summary>
		/// <param name="Id"> ID </param>
		/// <returns> データリーダー </returns>
		public virtual IDataReader Select(byte[] Id) {

			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// The Id is a 16-byte binary key and the only primary key of the table.
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Binary, 16, Id ));

			// The caller owns the returned reader and must dispose it.
			return this.ExecuteReader(SelectByKeysQuery, parameters);
		}


		/// <summary>
		/// 指定された引数のレコードをテーブルに挿入します。
		/// </summary>
		/// <param name="Id"> ID </param>
		/// <param name="UnitId"> 制御単位ID </param>
		/// <param name="AppId"> アプリケーションID </param>
		/// <param name="Alias"> エイリアス </param>
		/// <param name="UserId"> ユーザID </param>
		/// <param name="DataArea"> データ領域名 </param>
		/// <param name="ComputerName"> コンピュータ名 </param>
		/// <param name="ClientType"> クライアント種別 </param>
		/// <param name="UpdateTime"> 更新日時 </param>
		/// <param name="UserIdBranch"> 利用者支店ID </param>
		/// <param name="LastAccessTime"> 最終アクセス日時 </param>
		/// <returns> DBへの影響を与えた件数 </returns>
		public virtual int Insert(
			byte[] Id,
			string UnitId,
			string AppId,
			object Alias,
			string UserId,
			string DataArea,
			string ComputerName,
			short ClientType,
			System.DateTime UpdateTime,
			string UserIdBranch,
			System.DateTime LastAccessTime) {

			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Binary, 16, Id ));
			parameters.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId ));
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId ));
			// Alias is an object so that a null can be passed; it is bound as a string of up to 16
			// characters.
			parameters.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias ));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId ));
			parameters.Add(DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, DataArea ));
			parameters.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName ));
			parameters.Add(DatabaseFactory.CreateParameter("@ClientType", DbType.Int16, ClientType ));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime ));
			parameters.Add(DatabaseFactory.CreateParameter("@UserIdBranch", DbType.String, 36, UserIdBranch ));
			parameters.Add(DatabaseFactory.CreateParameter("@LastAccessTime", DbType.DateTime, LastAccessTime ));

			// The parameters must use the same @Column names as s_Columns, because the base class
			// builds its commands from that list.
			return this.ExecuteCommand(InsertCommand, parameters);
		}


		/// <summary>
		/// 指定された引数のレコードをテーブルに更新します。
		/// </summary>
		/// <param name="Id"> ID </param>
		/// <param name="UnitId"> 制御単位ID </param>
		/// <param name="AppId"> アプリケーションID </param>
		/// <param name="Alias"> エイリアス </param>
		/// <param name="UserId"> ユーザID </param>
		/// <param name="DataArea"> データ領域名 </param>
		/// <param name="ComputerName"> コンピュータ名 </param>
		/// <param name="ClientType"> クライアント種別 </param>
		/// <param name="UpdateTime"> 更新日時 </param>
		/// <param name="UserIdBranch"> 利用者支店ID </param>
		/// <param name="LastAccessTime"> 最終アクセス日時 </param>
		/// <returns> DBへの影響を与えた件数 </returns>
		public virtual int Update(
			byte[] Id,
			string UnitId,
			string AppId,
			object Alias,
			string UserId,
			string DataArea,
			string ComputerName,
			short ClientType,
			System.DateTime UpdateTime,
			string UserIdBranch,
			System.DateTime LastAccessTime) {

			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Binary, 16, Id ));
			parameters.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId ));
			parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId ));
			parameters.Add(DatabaseFactory.CreateParameter("@Alias", DbType.String, 16, Alias ));
			parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId ));
			parameters.Add(DatabaseFactory.CreateParameter("@DataArea", DbType.String, 20, DataArea ));
			parameters.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName ));
			parameters.Add(DatabaseFactory.CreateParameter("@ClientType", DbType.Int16, ClientType ));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime ));
			parameters.Add(DatabaseFactory.CreateParameter("@UserIdBranch", DbType.String, 36, UserIdBranch ));
			parameters.Add(DatabaseFactory.CreateParameter("@LastAccessTime", DbType.DateTime, LastAccessTime ));

			// All eleven parameters are passed, including the key; the base class decides which
			// ones go in SET and which in WHERE.
			return this.ExecuteCommand(UpdateCommand, parameters);
		}


		/// <summary>
		/// 主キーを元にレコードをテーブルから削除します。
		/// </summary>
		/// <param name="Id"> ID </param>
		/// <returns> DBへの影響を与えた件数 </returns>
		public virtual int Delete(byte[] Id) {

			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Binary, 16, Id ));

			return this.ExecuteCommand(DeleteCommand, parameters);
		}


		/// <summary>
		/// 全てのレコードを削除します。
		/// </summary>
		/// <returns> DBへの影響を与えた件数 </returns>
		public virtual int Delete() {

			// This deletes every logon row, for every application and unit, because there is no
			// WHERE.
			return this.ExecuteCommand(DeleteAllCommand);
		}


		#region ローカル変数etc
		private static string s_Table = "Common_App_LogOnInfo";
		/// <summary>
		/// The order of the columns gives the order of the reader's columns, so code that reads by
		/// index depends on it.
		/// </summary>
		private static string[] s_Columns = {
						"Id",
						"UnitId",
						"AppId",
						"Alias",
						"UserId",
						"DataArea",
						"ComputerName",
						"ClientType",
						"UpdateTime",
						"UserIdBranch",
						"LastAccessTime",
					};
		private static string[] s_Keys = {
						"Id",
					};
		#endregion
	}
}
