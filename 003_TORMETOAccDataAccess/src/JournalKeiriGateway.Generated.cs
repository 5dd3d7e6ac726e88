/*
 * Exposes the "JournalKeiri" table, or another table named at construction, through TableGateway.
 * The static column and key arrays reach the base through overridden properties. Each method binds
 * parameters named after those columns and passes them to a base execute helper. Select, Insert
 * and Update use the query and commands that the base supplies, while Delete composes its own
 * statement against TableForArea.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	///-----------------------------------------------------------------------
	/// <summary>
	///     JournalKeiri(仕訳ヘッダ情報（経理伝票モード）)テーブルを操作するクラス（自動生成）
	///     <para>
	///         「JournalKeiri」に対するデータアクセスレイヤ。<br />
	///         テーブルの全カラムに対して、個々の処理に必要なカラム数分の
	///         メソッドと、メソッド毎にCommandを保持する。<br />
	/// 		Select / Insert / Update / Delete 処理用の SQL 文は、
	///         TableGateway 基底クラスにより自動生成されます。<br />
	///         Comment: 仕訳ヘッダ情報（経理伝票モード）
	///     </para>
	/// </summary>
	///-----------------------------------------------------------------------
	internal class JournalKeiriGateway : TableGateway
	{
		#region Fields
		/// <summary>
		/// Six columns whose order matches the parameter order in Insert and Update. Each parameter
		/// name is "@" plus a column name, so adding a column here means adding a parameter to both
		/// methods.
		/// </summary>
		private static string[] s_Columns = new string[6]
		{
			"Id", "HeaderId", "DetailInputStyle", "Remarks", "VoucherMode", "UpdateTime" };

		/// <summary>
		/// Id alone is the key, so Select and Delete take a single integer.
		/// </summary>
		private static string[] s_Keys = new string[1]
		{
			"Id" };

		private string m_Table = "JournalKeiri";
		#endregion
		
		#region Constructors
		public JournalKeiriGateway()
		{
		}
		
		/// <summary>
		/// A null or empty name keeps "JournalKeiri", and any other string replaces it for this
		/// instance only.
		/// </summary>
		public JournalKeiriGateway(string table)
		{
			if (!String.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// アクセスするテーブル名
		/// </summary>
		protected override string Table
		{
			get { return m_Table; }
		}

		/// <summary>
		/// テーブルのカラム一覧
		/// </summary>
		protected override string[] Columns
		{
			get { return s_Columns; }
		}

		/// <summary>
		/// テーブルのキーとなるカラム一覧
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}

		#endregion


		/// <summary>
		/// Id 指定による読み込みを行う。
		/// </summary>
		public virtual IDataReader Select(Int32 id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// Only @Id is bound, matching the single key column.
			return ExecuteReader(SelectByKeysQuery, paramList);
		}
		/// <summary>
		/// レコードの追加を行う。
		/// </summary>
		public virtual Int32 Insert(object id, object headerId, object detailInputStyle, object remarks, object voucherMode, object updateTime)
		{
			// The arguments are typed object so one signature accepts any value per column. The
			// DbType given with each argument decides how it is sent.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			// DetailInputStyle and VoucherMode are both bound as Int16, while Id and HeaderId are
			// Int32.
			paramList.Add(DatabaseFactory.CreateParameter("@DetailInputStyle", DbType.Int16, detailInputStyle));
			// Remarks is the only string column and is bound with a size of 68.
			paramList.Add(DatabaseFactory.CreateParameter("@Remarks", DbType.String, 68, remarks));
			paramList.Add(DatabaseFactory.CreateParameter("@VoucherMode", DbType.Int16, voucherMode));
			// UpdateTime comes from the caller and is bound as DateTime, because nothing in this
			// method fills it in.
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(InsertCommand, paramList);
		}
		/// <summary>
		/// レコードの更新を行う。
		/// </summary>
		public virtual Int32 Update(object id, object headerId, object detailInputStyle, object remarks, object voucherMode, object updateTime)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// Update uses the same six parameters as Insert, with Id bound like any other column.
			// Only the command executed differs.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			paramList.Add(DatabaseFactory.CreateParameter("@DetailInputStyle", DbType.Int16, detailInputStyle));
			paramList.Add(DatabaseFactory.CreateParameter("@Remarks", DbType.String, 68, remarks));
			paramList.Add(DatabaseFactory.CreateParameter("@VoucherMode", DbType.Int16, voucherMode));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(UpdateCommand, paramList);
		}
		/// <summary>
		/// Id 指定によるレコードの削除を行う。
		/// </summary>
		public virtual Int32 Delete(Int32 id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Delete builds its own DELETE from TableForArea instead of using a base command,
			// filtering on the same @Id name used above.
			StringBuilder query = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
			return ExecuteCommand(query, paramList);
		}

	}
}
