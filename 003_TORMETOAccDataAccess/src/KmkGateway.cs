/*
 * Maps the Kmk table, or another table named at construction, onto single-row reads, inserts,
 * updates and deletes keyed by the integer Id column. The class gives its base gateway the table
 * name, the 25 column names and the one key column. It takes from that base the select-by-key
 * query and the insert and update commands that Select, Insert and Update run. Each of those
 * methods binds one named parameter per column, typed and sized here, so the column list and the
 * parameter lists must change together. Delete instead writes its own statement against the base's
 * TableForArea.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.Logic;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>Gateway class for Kmk table.</summary>
    internal class KmkGateway : TableGateway 
    {
        #region Table Information

            /// <summary>Property to return the corresponding name of the table for the insert/update/delete/select queries.</summary>
            protected override string Table
            {
                get
                {
                    // The base gateway reads the table name here. It stays "Kmk" unless the
                    // constructor was given a non-empty name.
                    return m_Table;
                }
            }

            /// <summary>Property to return the corresponding names of all the columns for the insert/update/delete/select(for multiple records) queries.</summary>
            protected override string[] Columns
            {
                get
                {
                    // The array is static, so every instance shares one list of 25 names. Its
                    // order is the order in which Insert and Update add their parameters.
                    return s_Columns;
                }
            }

            /// <summary>Property to return the table name.</summary>
            private string m_Table = "Kmk";
            /// <summary>
            /// Fixed at "Kmk" and hides the base member of the same name. Unlike Table, it does not
            /// follow a name passed to the constructor.
            /// </summary>
            public new const string TableName = "Kmk";

            /// <summary>Names of all the columns of the table.</summary>
            private static string[] s_Columns = new string[] { "Id", "KmkAttributeLinkNumber", "Code", "ExtendedCode", "Deletable", "Name", "FormalName", "Kana", "DrCrMode", "DrTaxClassId", "CrTaxClassId", "UseMode", "TaxCalcMode", "TaxRoundMode", "TaxCategory", "OrgId", "KmkGroupLevel", "KmkGroupId", "ShikinFundMode", "CfShikinFundMode", "InitInTranType", "Reserve1", "Reserve2", "Reserve3", "UpdateTime" };

            /// <summary>Names of the key columns of the table.</summary>
            private static string[] s_Keys = new string[] { "Id" };
        #endregion

        #region Constructor

        /// <summary>Constructor.</summary>
        public KmkGateway()
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="table">table name for movement area</param>
        public KmkGateway(string table)
        {
            // A null or empty argument keeps the default. For example, new KmkGateway(null) and
            // new KmkGateway("") both read Table as "Kmk". new KmkGateway("X") reads Table as "X",
            // while TableName still gives "Kmk".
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
                // The single entry "Id" is why Select and Delete each bind exactly one parameter,
                // @Id.
                return s_Keys;
            }
        }

        /// <summary>Method to select a record where the key columns equal to the specified parameters in the order of primary keys</summary>
        /// <param name="id"></param>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The parameter name is the key column with an @ prefix, matching the one name in
            // Keys.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The reader goes straight back to the caller, who reads the row and closes it.
            return this.ExecuteReader(this.SelectByKeysQuery, parameters);
        }
        
        /// <summary>Method to insert one record into the table.</summary>
        public virtual int Insert(object id, object kmkAttributeLinkNumber, object code, object extendedCode, object deletable, object name, object formalName, object kana, object drCrMode, object drTaxClassId, object crTaxClassId, object useMode, object taxCalcMode, object taxRoundMode, object taxCategory, object orgId, object kmkGroupLevel, object kmkGroupId, object shikinFundMode, object cfShikinFundMode, object initInTranType, object reserve1, object reserve2, object reserve3, object updateTime)
        {
            // Every argument arrives as object and gets its DbType here. These lines, not the
            // caller's value types, therefore decide how each column is sent.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeLinkNumber", DbType.Int32, kmkAttributeLinkNumber));
            // Code is bound as fixed-length text of size 10, while ExtendedCode on the next line
            // is variable-length text of the same size. Update repeats both bindings.
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 10, code));
            parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 10, extendedCode));
            parameters.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            // Name has size 14 and Kana size 5, the same sizes Update uses.
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
            // The size comes from BEKmk.FormalNameLength instead of a literal, so the entity
            // constant and both Insert and Update share one value.
            parameters.Add(DatabaseFactory.CreateParameter("@FormalName", DbType.String, BEKmk.FormalNameLength, formalName));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@UseMode", DbType.Int16, useMode));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxRoundMode", DbType.Int16, taxRoundMode));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxCategory", DbType.Int16, taxCategory));
            parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            // The group level is bound as Int16 while the group Id is Int32, like the other mode
            // and Id columns in this list.
            parameters.Add(DatabaseFactory.CreateParameter("@KmkGroupLevel", DbType.Int16, kmkGroupLevel));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkGroupId", DbType.Int32, kmkGroupId));
            parameters.Add(DatabaseFactory.CreateParameter("@ShikinFundMode", DbType.Int16, shikinFundMode));
            parameters.Add(DatabaseFactory.CreateParameter("@CfShikinFundMode", DbType.Int16, cfShikinFundMode));
            parameters.Add(DatabaseFactory.CreateParameter("@InitInTranType", DbType.Int16, initInTranType));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
            // UpdateTime is bound as DateTime, as in the other gateways here, and is taken from
            // the caller rather than set here.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Returns whatever ExecuteCommand reports for the insert command, unchanged.
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }

        /// <summary>Method to update one record where the key columns equal to the specified parameters in the order of primary keys</summary>
        public virtual int Update(object id, object kmkAttributeLinkNumber, object code, object extendedCode, object deletable, object name, object formalName, object kana, object drCrMode, object drTaxClassId, object crTaxClassId, object useMode, object taxCalcMode, object taxRoundMode, object taxCategory, object orgId, object kmkGroupLevel, object kmkGroupId, object shikinFundMode, object cfShikinFundMode, object initInTranType, object reserve1, object reserve2, object reserve3, object updateTime)
        {
            // Adds the same 25 parameters in the same order as Insert. Per the summary, @Id
            // selects the row and the other 24 supply its new values. A column added to s_Columns
            // therefore needs a matching line in both methods.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeLinkNumber", DbType.Int32, kmkAttributeLinkNumber));
            // Keep this size and type identical to Insert, or the same value could be bound
            // differently by the two paths.
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 10, code));
            parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 10, extendedCode));
            parameters.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
            // Uses the same BEKmk.FormalNameLength as Insert.
            parameters.Add(DatabaseFactory.CreateParameter("@FormalName", DbType.String, BEKmk.FormalNameLength, formalName));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@UseMode", DbType.Int16, useMode));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxRoundMode", DbType.Int16, taxRoundMode));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxCategory", DbType.Int16, taxCategory));
            parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkGroupLevel", DbType.Int16, kmkGroupLevel));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkGroupId", DbType.Int32, kmkGroupId));
            parameters.Add(DatabaseFactory.CreateParameter("@ShikinFundMode", DbType.Int16, shikinFundMode));
            parameters.Add(DatabaseFactory.CreateParameter("@CfShikinFundMode", DbType.Int16, cfShikinFundMode));
            parameters.Add(DatabaseFactory.CreateParameter("@InitInTranType", DbType.Int16, initInTranType));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Returns whatever ExecuteCommand reports for the update command.
            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }

        /// <summary>Method to delete one record where the key columns equal to the specified parameters in the order of primary keys</summary>
        /// <param name="id"></param>
        public virtual int Delete(int id)
        {
            // Deletion binds only the key, as in Select.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Builds its own DELETE text against TableForArea rather than Table, with the key
            // column written as the literal Id. This WHERE clause must stay in step with Keys and
            // with the @Id parameter above.
            StringBuilder builder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
            // Uses the ExecuteCommand overload that takes a StringBuilder plus parameters.
            // JournalPayGateway's whole-table Delete calls the same overload without parameters.
            return this.ExecuteCommand(builder, parameters);
        }
        #endregion
     }
}
