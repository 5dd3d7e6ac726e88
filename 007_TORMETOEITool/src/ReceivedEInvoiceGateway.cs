/*
 * Adapts a table description object, such as ReceivedEInvoice, to the TableGateway base. The
 * column names, key names and table name all come from that object. Insert and Update send the
 * table's Parameters list, which is built from the record it holds, so that record must be filled
 * before either call. Select and Delete bind only an Id value.
 */
using TORMETO.BaseFramework.DB;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信電子インボイスゲートウェイ
	/// </summary>
	internal class ReceivedEInvoiceGateway : TableGateway
	{
		/// <summary>テーブル</summary>
		private ITable m_Table;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="table">受信電子インボイステーブル</param>
		public ReceivedEInvoiceGateway(ITable table)
		{
			m_Table = table;
		}

		/// <summary>
		/// 対象となるテーブルのすべてのカラム名の配列を取得する。
		/// </summary>
		protected override string[] Columns
		{
			get
			{
				// Names come out in the order of the table's Columns list. For ReceivedEInvoice,
				// that is the order its Parameters zips values in, so names and values stay
				// aligned.
				return m_Table
					.Columns
					.Select(column => column.ColumnName)
					.ToArray();
			}
		}

		/// <summary>
		/// 対象となるテーブルのキーであるすべてのカラム名の配列を取得する。
		/// </summary>
		protected override string[] Keys
		{
			get
			{
				return m_Table.Keys;
			}
		}

		/// <summary>
		/// 対象となるテーブルの物理テーブル名を取得する。
		/// </summary>
		protected override string Table
		{
			get
			{
				return m_Table.Name;
			}
		}

		/// <summary>
		/// プライマリキー値からデータソースを取得する。
		/// </summary>
		/// <returns>データソース</returns>
		public virtual IDataReader Select(int id)
		{
			var parameters = new List<IDbDataParameter>();

			// The name follows the "@" plus column name form that Parameters uses. Id is
			// ReceivedEInvoice's only key.
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			return ExecuteReader(this.SelectByKeysQuery, parameters);
		}

		/// <summary>
		/// 新しいレコードを登録する。
		/// </summary>
		/// <returns>登録件数</returns>
		public virtual int Insert()
		{
			// Parameters is rebuilt on each read, so values set on the record after construction
			// are included.
			return ExecuteCommand(this.InsertCommand, m_Table.Parameters);
		}

		/// <summary>
		/// 対応区分を更新する
		/// </summary>
		/// <returns>更新件数</returns>
		public virtual int Update()
		{
			return ExecuteCommand(this.UpdateCommand, m_Table.Parameters);
		}

		/// <summary>
		/// プライマリキーを条件にレコードを削除する。
		/// </summary>
		/// <returns>削除件数</returns>
		public virtual int Delete(int id)
		{
			var parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// This statement is written here rather than taken from the base class, and Id is its
			// only condition.
			var command = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
			return ExecuteCommand(command, parameters);
		}

		internal string InsertCommandString => InsertCommand.ToString();
	}
}
