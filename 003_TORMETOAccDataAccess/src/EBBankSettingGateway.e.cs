/*
 * Reads, inserts, updates and deletes rows of the EBBankSetting table by building ADO.NET
 * parameter lists and passing them to the execution helpers inherited from TableGateway. The
 * Table, Columns and Keys overrides give the base type the table name (the default or the one
 * passed to the constructor), the four column names and the single Id key. Select, Insert and
 * Update run command text that the base type provides. Delete writes its own DELETE against
 * TableForArea. Each parameter is named after its column with an @ prefix.
 */
#pragma warning disable 1591

namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using System.Text;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	///EBBankSetting テーブルへアクセスするゲートウェイです。
	/// </summary>
	internal class EBBankSettingGateway : TableGateway
	{
		#region フィールド

		/// <summary>テーブル名。</summary>
		protected override string Table
		{
			// Returns the per-instance name, so gateways built with different constructor
			// arguments report different tables.
			get
			{
				return m_Table;
			}
		}
		/// <summary>カラムの一覧。</summary>
		protected override string[] Columns
		{
			get
			{
				// Returns the shared static array itself, so every instance sees the same four
				// names.
				return s_Columns;
			}
		}
		#endregion

		#region フィールド
        /// <summary>
        /// Default table name; only the string constructor can replace it, and only with a
        /// non-empty value.
        /// </summary>
        private string m_Table = "EBBankSetting";
		#endregion

		#region コンストラクタ
		public EBBankSettingGateway()
		{
		}

		/// <summary>
		/// Example: a null or "" argument leaves Table as "EBBankSetting", while a non-empty name
		/// replaces it for this instance only.
		/// </summary>
		public EBBankSettingGateway(string table)
		{
			if (!string.IsNullOrEmpty(table))
			{
                m_Table = table;
			}
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// キーカラムの一覧。
        /// </summary>
        protected override string[] Keys
        {
            get
            {
                // Id is the only key column, which is why Select and Delete take a single int.
                return s_Keys;
            }
        }
        #endregion

        
        #region フィールド


        #region Select

        /// <summary>
        /// 指定されたキーを持つレコードのみを抽出します。
        /// </summary>
        public virtual IDataReader Select(int id)
        {
            // A single @Id parameter feeds the base type's SelectByKeysQuery, and the reader from
            // ExecuteReader is returned to the caller unread.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            return this.ExecuteReader(this.SelectByKeysQuery, prms);
        }
        
        #endregion

        #region Insert
        
        /// <summary>
        /// 行を挿入します。
        /// </summary>
        public virtual int Insert(
            object id, 
            object eBBankInformation, 
            object bankAccountId, 
            object updateTime)
        {
            // Parameters are added in s_Columns order and named after those columns, so a new
            // column needs a matching entry in both places.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // EBBankInformation is declared as a String of size 104; the other three parameters
            // rely on their DbType alone.
            prms.Add(DatabaseFactory.CreateParameter("@EBBankInformation", DbType.String, 104,  eBBankInformation));
            prms.Add(DatabaseFactory.CreateParameter("@BankAccountId", DbType.Int32, bankAccountId));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return this.ExecuteCommand(InsertCommand, prms);
        }
        #endregion

        #region Update
        
        /// <summary>
        /// 行を更新します。
        /// </summary>
        public virtual int Update(
            object id, 
            object eBBankInformation, 
            object bankAccountId, 
            object updateTime)
        {
            // Update sends the same four parameters as Insert, Id included, but runs the inherited
            // UpdateCommand.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@EBBankInformation", DbType.String, 104,  eBBankInformation));
            prms.Add(DatabaseFactory.CreateParameter("@BankAccountId", DbType.Int32, bankAccountId));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return this.ExecuteCommand(UpdateCommand, prms);
        }
        #endregion

        #region Delete
        #region 基本Delete

        /// <summary>
        /// 指定された行を削除します。
        /// </summary>
        public virtual int Delete(int id)
        {
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The statement targets TableForArea rather than Table, and its @Id placeholder must
            // match the parameter name added above.
            StringBuilder cmd = new StringBuilder(
                  "DELETE "
                + "FROM " + this.TableForArea
                + " WHERE "
                    + " Id = @Id "
                                );
            return this.ExecuteCommand(cmd, prms);
        }
        #endregion
        #endregion
		


		/// <summary>カラムの一覧。</summary>
		private static string[] s_Columns = new string[] {
				"Id",
				"EBBankInformation",
				"BankAccountId",
				"UpdateTime"};

		/// <summary>キーカラムの一覧。</summary>
        private static string[] s_Keys = new string[]{
                "Id"};

		#endregion

    }
}
