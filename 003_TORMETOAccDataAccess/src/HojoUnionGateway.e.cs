/*
 * Gives data access to the HojoUnion table through the TableGateway base type. Insert and Update
 * each bind nineteen typed parameters and run command text from the base type. Select and Delete
 * work on the single Id key. Besides the Table, Columns and Keys overrides, it publishes the table
 * and column names as constants. Those constants are fixed at "HojoUnion" and do not change when
 * the string constructor assigns a different table to m_Table. The size of FormalName comes from
 * BEHojo.FormalNameLength, so that parameter follows the business-entity constant.
 */
#pragma warning disable 1591

using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.DataAccess
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Text;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	///HojoUnion テーブルへアクセスするゲートウェイです。
	/// </summary>
	internal class HojoUnionGateway : TableGateway
	{
        #region "更新系"

        /// <summary>
        /// 行を挿入します。
        /// </summary>
		public virtual int Insert(object id, 
            object hojoType, 
            object code, 
            object extendedCode, 
            object name, 
            object kana, 
            object formalName, 
            object formalKana, 
            object zipCode, 
            object address1, 
            object address2, 
            object tel, 
            object fax, 
            object closeDay, 
            object payDay, 
            object corporateMyNumber, 
            object invoiceIssuerType, 
            object registrationNumber, 
            object eInvoiceReceiveMode)
        {
            // Parameters are named after the columns with an @ prefix and added in s_Columns
            // order; Update builds the identical list.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();

            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@HojoType", DbType.Int16, hojoType));
            // Code is StringFixedLength with size 10, a fixed width, while ExtendedCode is a
            // variable-length String of size 16.
            prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 10,  code));
            prms.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 16,  extendedCode));
            prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14,  name));
            prms.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5,  kana));
            // The FormalName size is read from BEHojo.FormalNameLength rather than written here,
            // so changing that constant changes the declared parameter size in both Insert and
            // Update.
            prms.Add(DatabaseFactory.CreateParameter("@FormalName", DbType.String, BEHojo.FormalNameLength,  formalName));
            prms.Add(DatabaseFactory.CreateParameter("@FormalKana", DbType.String, 30,  formalKana));
            prms.Add(DatabaseFactory.CreateParameter("@ZipCode", DbType.String, 8,  zipCode));
            prms.Add(DatabaseFactory.CreateParameter("@Address1", DbType.String, 40,  address1));
            prms.Add(DatabaseFactory.CreateParameter("@Address2", DbType.String, 40,  address2));
            prms.Add(DatabaseFactory.CreateParameter("@Tel", DbType.String, 26,  tel));
            prms.Add(DatabaseFactory.CreateParameter("@Fax", DbType.String, 26,  fax));
            // CloseDay and PayDay are declared Int32.
            prms.Add(DatabaseFactory.CreateParameter("@CloseDay", DbType.Int32, closeDay));
            prms.Add(DatabaseFactory.CreateParameter("@PayDay", DbType.Int32, payDay));
            // CorporateMyNumber is fixed-length with size 13.
            prms.Add(DatabaseFactory.CreateParameter("@CorporateMyNumber", DbType.StringFixedLength, 13,  corporateMyNumber));
            prms.Add(DatabaseFactory.CreateParameter("@InvoiceIssuerType", DbType.Int16, invoiceIssuerType));
            // RegistrationNumber is fixed-length with size 14, one more than CorporateMyNumber.
            prms.Add(DatabaseFactory.CreateParameter("@RegistrationNumber", DbType.StringFixedLength, 14,  registrationNumber));
            prms.Add(DatabaseFactory.CreateParameter("@EInvoiceReceiveMode", DbType.Int16, eInvoiceReceiveMode));
            // Runs the base type's InsertCommand with all nineteen parameters.
            return this.ExecuteCommand(InsertCommand, prms);
        }

        /// <summary>
        /// 行を更新します。
        /// </summary>
        public virtual int Update(object id, 
            object hojoType, 
            object code, 
            object extendedCode, 
            object name, 
            object kana, 
            object formalName, 
            object formalKana, 
            object zipCode, 
            object address1, 
            object address2, 
            object tel, 
            object fax, 
            object closeDay, 
            object payDay, 
            object corporateMyNumber, 
            object invoiceIssuerType, 
            object registrationNumber, 
            object eInvoiceReceiveMode)
        {
            // Builds the same nineteen parameters as Insert, so any column change must be applied
            // to both methods, s_Columns and ColumnNames.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@HojoType", DbType.Int16, hojoType));
            prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 10,  code));
            prms.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 16,  extendedCode));
            prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14,  name));
            prms.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5,  kana));
            prms.Add(DatabaseFactory.CreateParameter("@FormalName", DbType.String, BEHojo.FormalNameLength,  formalName));
            prms.Add(DatabaseFactory.CreateParameter("@FormalKana", DbType.String, 30,  formalKana));
            prms.Add(DatabaseFactory.CreateParameter("@ZipCode", DbType.String, 8,  zipCode));
            prms.Add(DatabaseFactory.CreateParameter("@Address1", DbType.String, 40,  address1));
            prms.Add(DatabaseFactory.CreateParameter("@Address2", DbType.String, 40,  address2));
            prms.Add(DatabaseFactory.CreateParameter("@Tel", DbType.String, 26,  tel));
            prms.Add(DatabaseFactory.CreateParameter("@Fax", DbType.String, 26,  fax));
            prms.Add(DatabaseFactory.CreateParameter("@CloseDay", DbType.Int32, closeDay));
            prms.Add(DatabaseFactory.CreateParameter("@PayDay", DbType.Int32, payDay));
            prms.Add(DatabaseFactory.CreateParameter("@CorporateMyNumber", DbType.StringFixedLength, 13,  corporateMyNumber));
            prms.Add(DatabaseFactory.CreateParameter("@InvoiceIssuerType", DbType.Int16, invoiceIssuerType));
            prms.Add(DatabaseFactory.CreateParameter("@RegistrationNumber", DbType.StringFixedLength, 14,  registrationNumber));
            prms.Add(DatabaseFactory.CreateParameter("@EInvoiceReceiveMode", DbType.Int16, eInvoiceReceiveMode));
            // Runs the base type's UpdateCommand, Id included among the parameters.
            return this.ExecuteCommand(UpdateCommand, prms);
        }
        #endregion

		#region フィールド

		/// <summary>テーブル名。</summary>
		protected override string Table
		{
			get
			{
				// Returns the per-instance value, which can differ from the TableName constant.
				return m_Table;
			}
		}
		/// <summary>カラムの一覧。</summary>
		protected override string[] Columns
		{
			get
			{
				return s_Columns;
			}
		}
		#endregion

		#region フィールド
        /// <summary>
        /// Default name, kept when the constructor gets null or an empty string.
        /// </summary>
        private string m_Table = "HojoUnion";
        /// <summary>
        /// The new modifier hides an inherited TableName member. As a const, it always reads
        /// "HojoUnion", even when m_Table has been replaced.
        /// </summary>
        public new const string TableName = "HojoUnion";
        /// <summary>
        /// One constant per column, listed alphabetically; it holds the same nineteen names as
        /// s_Columns, which lists them in parameter order.
        /// </summary>
        public static class ColumnNames
        {
            public const string Address1 = "Address1";
            public const string Address2 = "Address2";
            public const string CloseDay = "CloseDay";
            public const string Code = "Code";
            public const string CorporateMyNumber = "CorporateMyNumber";
            public const string EInvoiceReceiveMode = "EInvoiceReceiveMode";
            public const string ExtendedCode = "ExtendedCode";
            public const string Fax = "Fax";
            public const string FormalKana = "FormalKana";
            public const string FormalName = "FormalName";
            public const string HojoType = "HojoType";
            public const string Id = "Id";
            public const string InvoiceIssuerType = "InvoiceIssuerType";
            public const string Kana = "Kana";
            public const string Name = "Name";
            public const string PayDay = "PayDay";
            public const string RegistrationNumber = "RegistrationNumber";
            public const string Tel = "Tel";
            public const string ZipCode = "ZipCode";
        }
        /// <summary>
        /// Set from TableName at compile time, so it is also always "HojoUnion" and ignores
        /// m_Table.
        /// </summary>
        public const string TableNameWhereQuery = TableName;
		#endregion

		#region コンストラクタ
		public HojoUnionGateway()
		{
		}

		/// <summary>
		/// Example: new HojoUnionGateway("") keeps "HojoUnion" as Table, and any non-empty argument
		/// changes Table but neither constant.
		/// </summary>
		public HojoUnionGateway(string table)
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
                // Id is the sole key, matching the single @Id used by Select and Delete.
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
            // Binds only @Id for the base type's SelectByKeysQuery and returns the reader unread.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            return this.ExecuteReader(this.SelectByKeysQuery, prms);
        }
        
        #endregion

        #region Delete
        #region 基本Delete

        /// <summary>
        /// 指定された行を削除します。
        /// </summary>
        public virtual int Delete(int id)
        {
            // Delete binds just @Id, so the statement is limited to that key.
            IList<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The statement targets TableForArea, not the TableName constant, and the @Id
            // placeholder must match the parameter name above.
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
				"HojoType",
				"Code",
				"ExtendedCode",
				"Name",
				"Kana",
				"FormalName",
				"FormalKana",
				"ZipCode",
				"Address1",
				"Address2",
				"Tel",
				"Fax",
				"CloseDay",
				"PayDay",
				"CorporateMyNumber",
				"InvoiceIssuerType",
				"RegistrationNumber",
				"EInvoiceReceiveMode"};

		/// <summary>キーカラムの一覧。</summary>
        private static string[] s_Keys = new string[]{
                "Id"};

		#endregion

    }
}
