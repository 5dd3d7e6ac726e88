using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Logic;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>Gateway class for KmkAttribute table.</summary>
    internal class KmkAttributeGateway : TableGateway 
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
                    // These 19 column names must stay in the same order as the parameters added in
                    // Insert and Update.
                    return s_Columns;
                }
            }

            /// <summary>Property to return the table name.</summary>
            private string m_Table = "KmkAttribute";

            /// <summary>Names of all the columns of the table.</summary>
            private static string[] s_Columns = new string[] { "Id", "ProductType", "LinkNumber", "GroupName", "Name", "DrCrMode", "DrTaxClassId", "CrTaxClassId", "CombineType", "Deletable", "PaperType", "SpecialMode", "InitFundMode", "ExpansionParameter", "OrderNumber", "GroupType", "Pattern", "Version", "UpdateTime" };

            /// <summary>Names of the key columns of the table.</summary>
            private static string[] s_Keys = new string[] { "Id" };
        #endregion

        #region Constructor

        /// <summary>Constructor.</summary>
        public KmkAttributeGateway()
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="table">table name for movement area</param>
        public KmkAttributeGateway(string table)
        {
            // A null or empty name leaves the default "KmkAttribute" in place. Any other string
            // becomes the table for every statement, unescaped.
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
            // The result is a reader over zero or one row, because Id is the only key. The caller
            // must close it.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            return this.ExecuteReader(this.SelectByKeysQuery, parameters);
        }
        
        /// <summary>Method to insert one record into the table.</summary>
        public virtual int Insert(object id, object productType, object linkNumber, object groupName, object name, object drCrMode, object drTaxClassId, object crTaxClassId, object combineType, object deletable, object paperType, object specialMode, object initFundMode, object expansionParameter, object orderNumber, object groupType, object pattern, object version, object updateTime)
        {
            // DBNull.Value is allowed for nullable fields. Each value must be convertible to its
            // declared DbType, or execution fails.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@ProductType", DbType.Int16, productType));
            parameters.Add(DatabaseFactory.CreateParameter("@LinkNumber", DbType.Int32, linkNumber));
            // GroupName is limited to 28 characters and Name to 34, which differs from the Name
            // limit in the Kmk table.
            parameters.Add(DatabaseFactory.CreateParameter("@GroupName", DbType.String, 28, groupName));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 34, name));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@CombineType", DbType.Int16, combineType));
            parameters.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            parameters.Add(DatabaseFactory.CreateParameter("@PaperType", DbType.Int16, paperType));
            parameters.Add(DatabaseFactory.CreateParameter("@SpecialMode", DbType.Int16, specialMode));
            parameters.Add(DatabaseFactory.CreateParameter("@InitFundMode", DbType.Int16, initFundMode));
            parameters.Add(DatabaseFactory.CreateParameter("@ExpansionParameter", DbType.Int32, expansionParameter));
            parameters.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));
            // GroupType is the only Int64 column in this table, so values beyond the Int32 range
            // are accepted here.
            parameters.Add(DatabaseFactory.CreateParameter("@GroupType", DbType.Int64, groupType));
            parameters.Add(DatabaseFactory.CreateParameter("@Pattern", DbType.Int32, pattern));
            parameters.Add(DatabaseFactory.CreateParameter("@Version", DbType.Int32, version));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }

        /// <summary>Method to update one record where the key columns equal to the specified parameters in the order of primary keys</summary>
        public virtual int Update(object id, object productType, object linkNumber, object groupName, object name, object drCrMode, object drTaxClassId, object crTaxClassId, object combineType, object deletable, object paperType, object specialMode, object initFundMode, object expansionParameter, object orderNumber, object groupType, object pattern, object version, object updateTime)
        {
            // Id selects the row to update. A return of zero means no attribute had that Id, and
            // nothing was changed.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@ProductType", DbType.Int16, productType));
            parameters.Add(DatabaseFactory.CreateParameter("@LinkNumber", DbType.Int32, linkNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@GroupName", DbType.String, 28, groupName));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 34, name));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@CombineType", DbType.Int16, combineType));
            parameters.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            parameters.Add(DatabaseFactory.CreateParameter("@PaperType", DbType.Int16, paperType));
            parameters.Add(DatabaseFactory.CreateParameter("@SpecialMode", DbType.Int16, specialMode));
            parameters.Add(DatabaseFactory.CreateParameter("@InitFundMode", DbType.Int16, initFundMode));
            parameters.Add(DatabaseFactory.CreateParameter("@ExpansionParameter", DbType.Int32, expansionParameter));
            parameters.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@GroupType", DbType.Int64, groupType));
            parameters.Add(DatabaseFactory.CreateParameter("@Pattern", DbType.Int32, pattern));
            parameters.Add(DatabaseFactory.CreateParameter("@Version", DbType.Int32, version));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }

        /// <summary>Method to delete one record where the key columns equal to the specified parameters in the order of primary keys</summary>
        /// <param name="id"></param>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The table name comes from TableForArea, so deletes follow the same work-area
            // redirection as the inserts and updates.
            StringBuilder builder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
            return this.ExecuteCommand(builder, parameters);
        }
        #endregion
     }
}
