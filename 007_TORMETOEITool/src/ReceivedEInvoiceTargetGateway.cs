/*
 * Reads and writes the ReceivedEInvoiceTarget table through the TableGateway base, using fixed
 * static column and key lists, so no table object is needed. A row is identified by the pair of
 * registration number and CheckAreaUserId. Insert binds all three columns and uses the base
 * class's insert statement. Delete writes its own statement that matches both key columns.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信対象取引先ゲートウェイ
	/// </summary>
	internal class ReceivedEInvoiceTargetGateway : TableGateway
	{
		/// <summary>カラムの配列</summary>
		private static string[] s_Columns = new string[] { "BusinessRegistrationNumber", "BusinessRegistrationName", "CheckAreaUserId" };

		/// <summary>テーブル</summary>
		private string m_Table = "ReceivedEInvoiceTarget";

		/// <summary>キーであるすべてのカラム名</summary>
		private static string[] s_Keys = new string[] { "BusinessRegistrationNumber", "CheckAreaUserId" };

		/// <summary>
		/// 対象となるテーブルの物理テーブル名を取得する。
		/// </summary>
		protected override string Table
		{
			get { return m_Table; }
		}

		/// <summary>
		/// 対象となるテーブルのすべてのカラム名の配列を取得する。
		/// </summary>
		protected override string[] Columns
		{
			get { return s_Columns; }
		}

		/// <summary>
		/// 対象となるテーブルのキーであるすべてのカラム名の配列を取得する。
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}

		/// <summary>
		/// 新しいレコードを登録する。
		/// </summary>
		/// <returns>登録件数</returns>
		public virtual int Insert(object businessRegistrationNumber, object businessRegistrationName, object checkAreaUserId)
		{
			var parameters = new List<IDbDataParameter>();

			// Parameter names use "@" plus the column name, in the same order as s_Columns. The
			// number is bound as fixed length 14 and the name with size 40, the sizes
			// ReceivedEInvoice gives those columns.
			parameters.AddRange(
				new IDbDataParameter[]{
						DatabaseFactory.CreateParameter("@BusinessRegistrationNumber", DbType.StringFixedLength, 14, businessRegistrationNumber),
						DatabaseFactory.CreateParameter("@BusinessRegistrationName", DbType.String, 40, businessRegistrationName),
						DatabaseFactory.CreateParameter("@CheckAreaUserId", DbType.Int32, checkAreaUserId)
					}
			);

			return ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// プライマリキーを条件にレコードを削除する。
		/// </summary>
		/// <returns>削除件数</returns>
		public virtual int Delete(string businessRegistrationNumber, int checkAreaUserId)
		{
			var parameters = new List<IDbDataParameter>();
			// Both values must match for a row to be removed. A number listed under several
			// CheckAreaUserId values therefore loses only the one pairing passed in.
			parameters.AddRange(
				new IDbDataParameter[]{
					DatabaseFactory.CreateParameter("@BusinessRegistrationNumber", DbType.String, businessRegistrationNumber),
					DatabaseFactory.CreateParameter("@CheckAreaUserId", DbType.Int32, checkAreaUserId)
				}
			);

			// Both key columns from s_Keys appear in the WHERE clause, joined by AND.
			var command = new StringBuilder("DELETE FROM " + TableForArea + " WHERE BusinessRegistrationNumber = @BusinessRegistrationNumber AND "+ " CheckAreaUserId = @CheckAreaUserId");
			return ExecuteCommand(command, parameters);
		}
	}
}
