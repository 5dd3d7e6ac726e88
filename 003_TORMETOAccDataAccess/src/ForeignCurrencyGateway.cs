/*
 * Table gateway for the ForeignCurrency table, keyed by Id, with columns Code, Name, Kana,
 * ISOCurrencyCode, DecimalPlaces, OrgId and UpdateTime. It passes the table name, eight columns
 * and the key Id to TableGateway. Select, Insert and Update bind typed parameters to query and
 * command text from the base class, and Delete runs its own keyed DELETE against
 * base.TableForArea. The class touches only its own table;
 * ExchangeRateEntryGateway.DeleteByForeignCurrency deletes ExchangeRateEntry rows by
 * ForeignCurrencyId.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ForeignCurrencyГGeвЂєdАCГgТ§њОK[
    /// NXБF ATArea
    /// КDжт№сAз­RЗФАoAСХАoО2КSРOP ммРм dѕхО РyдеE}ЬИ€йTеm
    /// sт№сAџуНАoAеСхLINQК2КсSРP ммРм dѕхО
    /// /// </summary>
    ///----------------------------------------------------------------------
    internal class ForeignCurrencyGateway : TableGateway
    {
        //eu
        private static string[] s_Columns = new string[] {
            "Id", "Code", "Name", "Kana", "ISOCurrencyCode", "DecimalPlaces", "OrgId", "UpdateTime"
        };

        /// <summary>
        /// Id is the sole key, used by both Select and Delete.
        /// </summary>
        private static string[] s_Keys = new string[] { "Id" };

        /// <summary>
        /// Only the string constructor writes this field.
        /// </summary>
        private string m_Table = "ForeignCurrency";

        protected override string Table
        {
            get { return m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        //RXgN^
        public ForeignCurrencyGateway() : base() { }

        /// <summary>
        /// £^ŢBFSeBELk?????
        /// </summary>
        /// <param name="table">eu</param>
        ///----------------------------------------------------------------------
        public ForeignCurrencyGateway(string table)
            : base()
        {
            // A null or empty argument keeps "ForeignCurrency"; any other string replaces what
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
        ///<param name="id">ForeignCurrency</param>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The parameter carries the name of the key column Id and is sent as Int32.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The reader goes straight back to the caller, who is left to dispose it.
            return this.ExecuteReader(base.SelectByKeysQuery, parameters);
        }

        #endregion

        #region INSERT

        /// <summary>
        /// _INSERT
        /// </summary>
        ///<param name="id">O};[самRhomIADjm</param>
        ///<param name="code">R[h.RI^ADj</param>
        ///<param name="name">XN.RI^ADj</param>
        ///<param name="kana">t.RI^ADj</param>
        ///<param name="iSOCurrencyCode">ISOК}[R[h.RI^ADj</param>
        ///<param name="decimalPlaces">ϋ»ΚΠ.RI^ADj</param>
        ///<param name="orgId">qΗΰΙp.RI^ADj</param>
        ///<param name="updateTime">XVБz.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Insert(object id, object code, object name, object kana, object iSOCurrencyCode, object decimalPlaces, object orgId, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // The parameter order matches s_Columns, Id through UpdateTime.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Code is StringFixedLength with size 3. ISOCurrencyCode also has size 3 but is a
            // variable-length String. Name has size 40 and Kana size 5.
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, code));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            parameters.Add(DatabaseFactory.CreateParameter("@ISOCurrencyCode", DbType.String, 3, iSOCurrencyCode));
            // DecimalPlaces is sent as Int16 and OrgId as Int32.
            parameters.Add(DatabaseFactory.CreateParameter("@DecimalPlaces", DbType.Int16, decimalPlaces));
            parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            // UpdateTime is taken from the caller as it is.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // The result of ExecuteCommand is passed back unchanged.
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// _UPDATE
        /// </summary>
        ///<param name="id">O};[самRhomIADjm</param>
        ///<param name="code">R[h.RI^ADj</param>
        ///<param name="name">XN.RI^ADj</param>
        ///<param name="kana">t.RI^ADj</param>
        ///<param name="iSOCurrencyCode">ISOК}[R[h.RI^ADj</param>
        ///<param name="decimalPlaces">ϋ»ΚΠ.RI^ADj</param>
        ///<param name="orgId">qΗΰΙp.RI^ADj</param>
        ///<param name="updateTime">XVБz.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Update(object id, object code, object name, object kana, object iSOCurrencyCode, object decimalPlaces, object orgId, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Update mirrors Insert, with the same order, types and sizes, so change both
            // together.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, code));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            parameters.Add(DatabaseFactory.CreateParameter("@ISOCurrencyCode", DbType.String, 3, iSOCurrencyCode));
            parameters.Add(DatabaseFactory.CreateParameter("@DecimalPlaces", DbType.Int16, decimalPlaces));
            parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Only the base command text differs from Insert.
            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }
        #endregion

        #region CUSTOM
        /// <summary>
        /// _DELETE
        /// </summary>
        ///<param name="id">O};[самRhomIADjm</param>
        ///----------------------------------------------------------------------
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The key is bound as Int32, and the table name is concatenated into the SQL.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            //SQΟsτ΅AΊροΰB
            //κΪNGν(ΙΎW)
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");

            // This removes the rows with that Id and returns the result of ExecuteCommand
            // unchanged.
            return this.ExecuteCommand(sql, parameters);
        }

        #endregion
    }
}
