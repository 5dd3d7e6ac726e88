// *********************************************************************
// Table Gateway Class
// *********************************************************************
using System;
using System.Data;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;


namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// Common_App_Cache テーブルへのアクセスクラス
	///	（自動生成ツールによる生成）
	/// </summary>
	internal class Common_App_CacheGateway : TableGateway
	{
		/// <summary>テーブル名称です。</summary>
		private static string s_Table = "Common_App_Cache";

		/// <summary>テーブル列名の配列です。</summary>
		private static string[] s_Columns = new string[] {
			"AppId",
			"Guid",
			"Name",
			"BinaryImage",
			"UpdateTime",
		};

		/// <summary>キー列名の配列です。</summary>
		private static string[] s_Keys = new string[] {
			"AppId",
			"Guid",
			"Name",
			};

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Common_App_CacheGateway()
		{
		}

		#region TableGateway メンバオーバーライド

		/// <summary>
		/// データベーステーブル名を返します。
		/// </summary>
		/// <value>
		/// データベーステーブル名
		/// </value>
		protected override string Table
		{
			get
			{
				// This is the only table name the base class sees; it builds its generated SQL
				// from this value, so renaming the table means changing it here.
				return s_Table;
			}
		}

		/// <summary>
		/// テーブル列名の配列を返します。
		/// </summary>
		/// <value>
		/// テーブル列名の配列
		/// </value>
		protected override string[] Columns
		{
			get
			{
				// The order here is the column order the base class uses for its generated
				// statements, and DACache.Select reads rows by ordinal in this same order (0 AppId
				// through 4 UpdateTime), so inserting or reordering a column shifts every index
				// there.
				return s_Columns;
			}
		}

		/// <summary>
		/// キー列名の配列を返します。
		/// </summary>
		/// <value>
		/// キー列名の配列
		/// </value>
		protected override string[] Keys
		{
			get
			{
				// The three columns together form the row key; single-row select, update and
				// delete match on all three, and AppId alone being first is what the one-argument
				// Delete relies on.
				return s_Keys;
			}
		}
		#endregion

		#region データアクセスメソッド

		/// <summary>
		/// Common_App_Cache テーブルから該当するデータを取得します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 各フィールドが該当するデータを持つ IDataReader オブジェクト
		/// </returns>
		public virtual IDataReader Select(
			string AppId,
			byte[] Guid,
			string Name)
		{
			// Parameter sizes must match the column widths: AppId up to 10 characters, Guid
			// exactly 16 bytes as produced by Guid.ToByteArray, Name up to 64 characters.
			List<IDbDataParameter> l_QueryParams = new List<IDbDataParameter>();
			// 検索Key:AppId
			l_QueryParams.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			// 検索Key:Guid
			l_QueryParams.Add(DatabaseFactory.CreateParameter("@Guid", DbType.Binary, 16, Guid));
			// 検索Key:Name
			l_QueryParams.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 64, Name));

			// The caller owns the returned reader and must dispose it to release the connection.
			return ExecuteReader(SelectByKeysQuery, l_QueryParams);
		}

		/// <summary>
		/// Common_App_Cache テーブルにデータを挿入します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 挿入した行数
		/// </returns>
		public virtual int Insert(
			string AppId,
			byte[] Guid,
			string Name,
			byte[] BinaryImage,
			DateTime UpdateTime)
		{
			// BinaryImage is passed with size -1 so the provider treats it as unbounded binary
			// rather than truncating the cached image.
			List<IDbDataParameter> l_Params = new List<IDbDataParameter>();
			// AppId
			l_Params.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			// Guid
			l_Params.Add(DatabaseFactory.CreateParameter("@Guid", DbType.Binary, 16, Guid));
			// Name
			l_Params.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 64, Name));
			// BinaryImage
			l_Params.Add(DatabaseFactory.CreateParameter("@BinaryImage", DbType.Binary, -1, BinaryImage));
			// UpdateTime
			l_Params.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));

			// Returns the affected row count; a duplicate of the three-part key fails in the
			// database rather than returning zero.
			return ExecuteCommand(InsertCommand, l_Params);
		}

		/// <summary>
		/// Common_App_Cache テーブルのデータを更新します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 更新した行数
		/// </returns>
		public virtual int Update(
			string AppId,
			byte[] Guid,
			string Name,
			byte[] BinaryImage,
			DateTime UpdateTime)
		{
			List<IDbDataParameter> l_Params = new List<IDbDataParameter>();
			// AppId
			l_Params.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			// Guid
			l_Params.Add(DatabaseFactory.CreateParameter("@Guid", DbType.Binary, 16, Guid));
			// Name
			l_Params.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 64, Name));
			// BinaryImage
			l_Params.Add(DatabaseFactory.CreateParameter("@BinaryImage", DbType.Binary, -1, BinaryImage));
			// UpdateTime
			l_Params.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));

			// Updates the row whose AppId, Guid and Name all match; zero means no such row, and
			// the key columns themselves cannot be changed this way.
			return ExecuteCommand(UpdateCommand, l_Params);
		}

		/// <summary>
		/// Common_App_Cache テーブルのデータを削除します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 削除した行数
		/// </returns>
		public virtual int Delete(
			string AppId,
			byte[] Guid,
			string Name)
		{
			List<IDbDataParameter> l_Params = new List<IDbDataParameter>();
			// AppId
			l_Params.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			// Guid
			l_Params.Add(DatabaseFactory.CreateParameter("@Guid", DbType.Binary, 16, Guid));
			// Name
			l_Params.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 64, Name));

			// Returns zero when no row matches the full key, so deleting an absent entry is not an
			// error.
			return ExecuteCommand(DeleteCommand, l_Params);
		}

		/// <summary>
		/// Common_App_Cache テーブルのデータを削除します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 削除した行数
		/// </returns>
		public virtual int Delete(
			string AppId)
		{
			List<IDbDataParameter> l_Params = new List<IDbDataParameter>();
			// AppId
			l_Params.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));

			// Removes every cached object for one application, whatever its Guid or Name.
			return ExecuteCommand(DeleteByFirstKeyCommand, l_Params);
		}

		/// <summary>
		/// Common_App_Cache テーブルのデータを削除します
		/// （自動生成ツールによる生成）
		/// </summary>
		/// <returns>
		/// 削除した行数
		/// </returns>
		public virtual int Delete()
		{
			// Runs without parameters and clears the table for all applications.
			return ExecuteCommand(DeleteAllCommand);
		}
		#endregion
	}
}
