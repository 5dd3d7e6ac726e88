using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Logic;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>Gateway class for KmkMemo table.</summary>
    internal class KmkMemoGateway : TableGateway 
    {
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
                    // Insert and Update bind five parameters in this exact order, so this list and
                    // both methods must stay aligned.
                    return s_Columns;
                }
            }

            /// <summary>Property to return the table name.</summary>
            private string m_Table = "KmkMemo";

            /// <summary>Names of all the columns of the table.</summary>
            private static string[] s_Columns = new string[] { "Id", "KmkId", "HojoId", "Summary", "UpdateTime" };

            /// <summary>Names of the key columns of the table.</summary>
            private static string[] s_Keys = new string[] { "Id" };
        #endregion

        #region Constructor

        /// <summary>Constructor.</summary>
        public KmkMemoGateway()
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="table">table name for movement area</param>
        public KmkMemoGateway(string table)
        {
            // A null or empty argument keeps "KmkMemo". Any other value is spliced into SQL as the
            // table name.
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
        /// <param name="id"></param>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // Id is the sole key, so at most one memo row comes back. The caller closes the
            // reader.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            return this.ExecuteReader(this.SelectByKeysQuery, parameters);
        }
        
        /// <summary>Method to insert one record into the table.</summary>
        public virtual int Insert(object id, object kmkId, object hojoId, object summary, object updateTime)
        {
            // Id is the key, so a duplicate Id makes the insert fail rather than add a second
            // memo.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            // Summary is capped at 740 characters, which is far longer than the other text fields
            // in these tables.
            parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 740, summary));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }

        /// <summary>Method to update one record where the key columns equal to the specified parameters in the order of primary keys</summary>
        public virtual int Update(object id, object kmkId, object hojoId, object summary, object updateTime)
        {
            // The update matches on Id and rewrites KmkId, HojoId, Summary and UpdateTime
            // together. A zero return means no memo had that Id.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 740, summary));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }

        /// <summary>Method to delete one record where the key columns equal to the specified parameters in the order of primary keys</summary>
        /// <param name="id"></param>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The memo is removed by Id alone, from the table chosen at construction.
            StringBuilder builder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
            return this.ExecuteCommand(builder, parameters);
        }
        #endregion
     }
}
