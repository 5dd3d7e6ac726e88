using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Logic;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>Gateway class for JournalPay table.</summary>
    internal class JournalPayGateway : TableGateway 
    {
        /// <summary>Method to delete all the data in the table.</summary>
        public virtual int Delete()
        {
            // The statement has no WHERE clause, so every row of the table currently addressed by
            // TableForArea is removed. The return value is the affected-row count that
            // ExecuteCommand reports.
            StringBuilder builder = new StringBuilder("DELETE FROM " + this.TableForArea);
            return this.ExecuteCommand(builder);
        }
        #region Table Information

            /// <summary>Property to return the corresponding name of the table for the insert/update/delete/select queries.</summary>
            protected override string Table
            {
                get
                {
                    return m_Table;
                }
            }

            /// <summary>Property to return the corresponding names of all the columns for the insert/update/delete/select(for multiple records) queries.</summary>
            protected override string[] Columns
            {
                get
                {
                    // The order of this array must match the parameter lists built in Insert and
                    // Update, because the base class derives its column-based queries from it. If
                    // a column is added here, it must also be added in both methods.
                    return s_Columns;
                }
            }

            /// <summary>Property to return the table name.</summary>
            private string m_Table = "JournalPay";
            public new const string TableName = "JournalPay";
            public const string CrHojoId = "CrHojoId";
            public const string CrKmkId = "CrKmkId";
            public const string CrShoId = "CrShoId";
            public const string CrTaxClassId = "CrTaxClassId";
            public const string DrHojoId = "DrHojoId";
            public const string DrKmkId = "DrKmkId";
            public const string DrShoId = "DrShoId";
            public const string DrTaxClassId = "DrTaxClassId";

            /// <summary>Names of all the columns of the table.</summary>
            private static string[] s_Columns = new string[] { "LineNumber", "DrKmkId", "DrHojoId", "DrShoId", "DrTaxClassId", "CrKmkId", "CrHojoId", "CrShoId", "CrTaxClassId", "UpdateTime" };

            /// <summary>Names of the key columns of the table.</summary>
            private static string[] s_Keys = new string[] { "LineNumber" };
        #endregion

        #region Constructor

        /// <summary>Constructor.</summary>
        public JournalPayGateway()
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="table">table name for movement area</param>
        public JournalPayGateway(string table)
        {
            // A null or empty name keeps the default "JournalPay", so passing "" behaves like the
            // parameterless constructor. Any other text is used verbatim as the table name.
            // Because it is concatenated into SQL rather than bound as a parameter, it must be a
            // real table name.
            if (string.IsNullOrEmpty(table) == false) m_Table = table;
        }
        #endregion
       
        #region Methods

        /// <summary>Property to return the corresponding names of the key columns for the select(single record)/update/delete queries.
        /// If only one column is the primary key for table, return a string array containing only that one element.
        /// </summary>
        protected override string[] Keys
        {
            get
            {
                return s_Keys;
            }
        }

        /// <summary>Method to select a record where the key columns equal to the specified parameters in the order of primary keys</summary>
        /// <param name="lineNumber"></param>
        public virtual IDataReader Select(int lineNumber)
        {
            // The caller owns the returned reader and must close it to release the connection
            // resources it holds.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The parameter name must be the key column prefixed with "@", because
            // SelectByKeysQuery is built from Keys and expects exactly that name.
            parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            return this.ExecuteReader(this.SelectByKeysQuery, parameters);
        }
        
        /// <summary>Method to insert one record into the table.</summary>
        public virtual int Insert(object lineNumber, object drKmkId, object drHojoId, object drShoId, object drTaxClassId, object crKmkId, object crHojoId, object crShoId, object crTaxClassId, object updateTime)
        {
            // The values are typed as object so a caller can pass DBNull.Value for columns that
            // allow nulls. Each value must still convert to the declared DbType when the command
            // runs.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // LineNumber is the key, so an insert with an existing line number fails on the
            // primary key instead of overwriting the row.
            parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }

        /// <summary>Method to update one record where the key columns equal to the specified parameters in the order of primary keys</summary>
        public virtual int Update(object lineNumber, object drKmkId, object drHojoId, object drShoId, object drTaxClassId, object crKmkId, object crHojoId, object crShoId, object crTaxClassId, object updateTime)
        {
            // LineNumber picks the row to change, and the remaining parameters replace every other
            // column. A zero return means no row had that line number.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }

        /// <summary>Method to delete one record where the key columns equal to the specified parameters in the order of primary keys</summary>
        /// <param name="lineNumber"></param>
        public virtual int Delete(int lineNumber)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            // The key is bound as a parameter, but the table name is concatenated directly into
            // the SQL. This makes the command follow the same work-area table as every other
            // statement.
            StringBuilder builder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE LineNumber = @LineNumber ");
            return this.ExecuteCommand(builder, parameters);
        }
        #endregion
     }
}
