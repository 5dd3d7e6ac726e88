/*
 * Gives data access to the EBJournalSetting table through the TableGateway base type. It fills
 * parameter lists for a keyed Select, a fifteen-column Insert and Update, a keyed Delete and an
 * unconditional Delete of every row. The Table, Columns and Keys overrides give the base type the
 * table name, the column list and the single Id key. Select, Insert and Update run command text
 * from the base type, while both Delete overloads build their own SQL against TableForArea.
 * Parameter names are the column names with an @ prefix, in the same order as s_Columns.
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
	///EBJournalSetting テーブルへアクセスするゲートウェイです。
	/// </summary>
	internal class EBJournalSettingGateway : TableGateway
	{
		#region 基本Delete

        /// <summary>
        /// 条件を指定せずに、全てのレコードを削除します。
        /// </summary>
        public virtual int Delete()
        {
            // The list stays empty but is still passed, because ExecuteCommand takes a parameter
            // collection even when the SQL has no placeholders.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();

            // With no WHERE clause, this statement targets every row of TableForArea, not one key.
            // Use Delete(int) to remove a single row.
            StringBuilder cmd = new StringBuilder(
                  "DELETE "
                + "FROM " + this.TableForArea);
            return this.ExecuteCommand(cmd, prms);
        }
        #endregion

        #region フィールド

        /// <summary>テーブル名。</summary>
        protected override string Table
        {
            get
            {
                // Per-instance value, so it reflects any name given to the string constructor.
                return m_Table;
            }
        }
        /// <summary>カラムの一覧。</summary>
        protected override string[] Columns
        {
            get
            {
                // The same static array is shared by all instances.
                return s_Columns;
            }
        }
        #endregion

        #region フィールド
        /// <summary>
        /// Default name, kept when the constructor gets null or an empty string.
        /// </summary>
        private string m_Table = "EBJournalSetting";
		#endregion

		#region コンストラクタ
		public EBJournalSettingGateway()
		{
		}

		public EBJournalSettingGateway(string table)
		{
			// Example: new EBJournalSettingGateway("") keeps "EBJournalSetting", while a non-empty
			// argument replaces it for this instance.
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
                // Id is the sole key, matching the single @Id parameter used by Select and
                // Delete(int).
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
            // Only @Id is supplied, which the base type's SelectByKeysQuery uses, and the reader
            // is returned without being read.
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
            object senderName, 
            object eDIInformation, 
            object summary, 
            object kmkId, 
            object hojoId, 
            object shoId, 
            object mgrId, 
            object buId, 
            object minusMoneyHandingType, 
            object feeType, 
            object feeClassId, 
            object fixedFee, 
            object updateTime,
            object payerMyNumber)
        {
            // Arguments are typed object; the DbType given to each parameter, not the argument's
            // runtime type, is what the parameter declares.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // SenderName is a String limited to size 48.
            prms.Add(DatabaseFactory.CreateParameter("@SenderName", DbType.String, 48,  senderName));
            // EDIInformation is StringFixedLength with size 20, unlike the variable-length String
            // parameters around it.
            prms.Add(DatabaseFactory.CreateParameter("@EDIInformation", DbType.StringFixedLength, 20,  eDIInformation));
            // Summary is a String of size 50.
            prms.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 50,  summary));
            prms.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            prms.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            prms.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            prms.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            prms.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            // MinusMoneyHandingType and FeeType are declared Int16, while the Id columns are
            // Int32.
            prms.Add(DatabaseFactory.CreateParameter("@MinusMoneyHandingType", DbType.Int16, minusMoneyHandingType));
            prms.Add(DatabaseFactory.CreateParameter("@FeeType", DbType.Int16, feeType));
            prms.Add(DatabaseFactory.CreateParameter("@FeeClassId", DbType.Int32, feeClassId));
            // FixedFee uses DbType.Currency.
            prms.Add(DatabaseFactory.CreateParameter("@FixedFee", DbType.Currency, fixedFee));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // PayerMyNumber is created without a size, unlike the other string parameters in this
            // method.
            prms.Add(DatabaseFactory.CreateParameter("@PayerMyNumber", DbType.String, payerMyNumber));
            return this.ExecuteCommand(InsertCommand, prms);
        }
        #endregion

        #region Update
        
        /// <summary>
        /// 行を更新します。
        /// </summary>
        public virtual int Update(
            object id, 
            object senderName, 
            object eDIInformation, 
            object summary, 
            object kmkId, 
            object hojoId, 
            object shoId, 
            object mgrId, 
            object buId, 
            object minusMoneyHandingType, 
            object feeType, 
            object feeClassId, 
            object fixedFee, 
            object updateTime,
            object payerMyNumber)
        {
            // Update builds the same fifteen parameters in the same order as Insert, so a column
            // change must be applied to both methods and to s_Columns.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@SenderName", DbType.String, 48,  senderName));
            // Same fixed width of 20 as in Insert.
            prms.Add(DatabaseFactory.CreateParameter("@EDIInformation", DbType.StringFixedLength, 20,  eDIInformation));
            prms.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 50,  summary));
            prms.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            prms.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            prms.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            prms.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            prms.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            prms.Add(DatabaseFactory.CreateParameter("@MinusMoneyHandingType", DbType.Int16, minusMoneyHandingType));
            prms.Add(DatabaseFactory.CreateParameter("@FeeType", DbType.Int16, feeType));
            prms.Add(DatabaseFactory.CreateParameter("@FeeClassId", DbType.Int32, feeClassId));
            prms.Add(DatabaseFactory.CreateParameter("@FixedFee", DbType.Currency, fixedFee));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // As in Insert, this parameter carries no size.
            prms.Add(DatabaseFactory.CreateParameter("@PayerMyNumber", DbType.String, payerMyNumber));
            // Runs the base type's UpdateCommand with the full parameter set, Id included.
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
            // Unlike Delete(), this overload binds @Id and so narrows the statement to one key
            // value.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The literal @Id in the WHERE clause must match the parameter name added above.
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
				"SenderName",
				"EDIInformation",
				"Summary",
				"KmkId",
				"HojoId",
				"ShoId",
				"MgrId",
				"BuId",
				"MinusMoneyHandingType",
				"FeeType",
				"FeeClassId",
				"FixedFee",
				"UpdateTime",
				"PayerMyNumber"};

		/// <summary>キーカラムの一覧。</summary>
        private static string[] s_Keys = new string[]{
                "Id"};

		#endregion

    }
}
