/*
 * Table gateway for the ExchangePattern table. Each row is identified by Id and carries Code,
 * Name, Kana, DrKmkId, DrHojoId, CrKmkId, CrHojoId, BuOrderType, BuId and UpdateTime. It gives
 * TableGateway the table name, eleven columns and the single key Id. Select, Insert and Update
 * bind typed parameters to query and command text supplied by that base class. Delete writes its
 * own keyed DELETE against base.TableForArea.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ExchangePatternГGeвЂєdАCГgТ§њОK[
    /// NXБF ATArea
    /// КDжт№сAз­RЗФАoAСХАoО2КSРOP ммРм dѕхО РyдеE}ЬИ€йTеm
    /// sт№сAџуНАoAеСхLINQК2КсSРP ммРм dѕхО
    /// /// </summary>
    ///----------------------------------------------------------------------
    internal class ExchangePatternGateway : TableGateway
    {
        //eu
        private static string[] s_Columns = new string[] {
            "Id", "Code", "Name", "Kana", "DrKmkId", "DrHojoId", "CrKmkId", "CrHojoId", "BuOrderType", "BuId", "UpdateTime"
        };

        /// <summary>
        /// Id alone is the key, so Select and Delete each take one int for it.
        /// </summary>
        private static string[] s_Keys = new string[] { "Id" };

        /// <summary>
        /// Only the string constructor writes this field; afterwards the name is fixed.
        /// </summary>
        private string m_Table = "ExchangePattern";

        protected override string Table
        {
            get { return m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        //RXgN^
        public ExchangePatternGateway() : base() { }

        /// <summary>
        /// £^ŢBFSeBELk?????
        /// </summary>
        /// <param name="table">eu</param>
        ///----------------------------------------------------------------------
        public ExchangePatternGateway(string table)
            : base()
        {
            // A null or empty argument keeps "ExchangePattern"; any other string replaces what
            // Table returns.
            if (!string.IsNullOrEmpty(table)) this.m_Table = table;
        }

        //Keys
        protected override string[] Keys
        {
            get { return s_Keys; }
        }

        #region SELECT

        /// <summary>
        /// _SELECT
        /// </summary>
        ///<param name="id">ExchangePattern</param>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The single parameter is named after the key column Id and sent as Int32.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The reader goes straight to the caller, who is left to dispose it.
            return this.ExecuteReader(base.SelectByKeysQuery, parameters);
        }

        #endregion

        #region INSERT

        /// <summary>
        /// _INSERT
        /// </summary>
        ///<param name="id">U֞p^[uRhomIADjm</param>
        ///<param name="code">R[h.RI^ADj</param>
        ///<param name="name">U֞p^[XN.RI^ADj</param>
        ///<param name="kana">t.RI^ADj</param>
        ///<param name="drKmkId">؈ҰпdЙКdid.RI^ADj</param>
        ///<param name="drHojoId">؈ҰпdЙобАВ_РЖdid.RI^ADj</param>
        ///<param name="crKmkId">؈ґпОЙКОid.RI^ADj</param>
        ///<param name="crHojoId">؈ґпОЙобАВ_РЖОid.RI^ADj</param>
        ///<param name="buOrderType">mrсA© рsКт№сAо рsI^.RI^ADj</param>
        ///<param name="buId">nъИ ID.RI^ADj</param>
        ///<param name="updateTime">XVУwt@C.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Insert(object id, object code, object name, object kana, object drKmkId, object drHojoId, object crKmkId, object crHojoId, object buOrderType, object buId, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // The order follows s_Columns exactly: eleven parameters from Id to UpdateTime. Adding
            // a column means adding it to s_Columns, here, and in Update.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Code is declared StringFixedLength with size 4, while Name (size 40) and Kana (size
            // 5) are variable-length String parameters.
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            // The four id values DrKmkId, DrHojoId, CrKmkId and CrHojoId are all Int32 and keep
            // the order they have in s_Columns.
            parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
            // BuOrderType is the only Int16 value in this list; BuId is Int32.
            parameters.Add(DatabaseFactory.CreateParameter("@BuOrderType", DbType.Int16, buOrderType));
            parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            // UpdateTime is whatever the caller supplies; nothing here sets the current time.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // The result of ExecuteCommand is passed back unchanged.
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// _UPDATE
        /// </summary>
        ///<param name="id">U֞p^[uRhomIADjm</param>
        ///<param name="code">R[h.RI^ADj</param>
        ///<param name="name">U֞p^[XN.RI^ADj</param>
        ///<param name="kana">t.RI^ADj</param>
        ///<param name="drKmkId">؈ҰпdЙКdid.RI^ADj</param>
        ///<param name="drHojoId">؈ҰпdЙобАВ_РЖdid.RI^ADj</param>
        ///<param name="crKmkId">؈ґпОЙКОid.RI^ADj</param>
        ///<param name="crHojoId">؈ґпОЙобАВ_РЖОid.RI^ADj</param>
        ///<param name="buOrderType">mrсA© рsКт№сAо рsI^.RI^ADj</param>
        ///<param name="buId">nъИ ID.RI^ADj</param>
        ///<param name="updateTime">XVУwt@C.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Update(object id, object code, object name, object kana, object drKmkId, object drHojoId, object crKmkId, object crHojoId, object buOrderType, object buId, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Update mirrors Insert parameter for parameter, including the sizes 4, 40 and 5 for
            // Code, Name and Kana, so the two lists must be edited together.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@BuOrderType", DbType.Int16, buOrderType));
            parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Only the command text taken from the base class differs from Insert.
            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }
        #endregion

        #region CUSTOM
        /// <summary>
        /// _DELETE
        /// </summary>
        ///<param name="id">U֞p^[uRhomIADjm</param>
        ///----------------------------------------------------------------------
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The key is bound as an Int32 parameter; only the table name is joined into the SQL
            // text.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            //SQLОsн№сАoAє№сУ\аB
            //кЪNGэ(Й®Wд)
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");

            // This removes the rows whose Id equals the argument and returns the result of
            // ExecuteCommand unchanged.
            return this.ExecuteCommand(sql, parameters);
        }

        #endregion
    }
}
