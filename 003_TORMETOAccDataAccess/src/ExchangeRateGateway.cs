/*
 * Table gateway for the ExchangeRate table, keyed by Id, with columns Code, Name, FormalName,
 * Kana, Unit and UpdateTime. It gives TableGateway the table name, seven columns and the key Id.
 * Insert and Update bind typed parameters to command text from the base class, and Delete runs a
 * keyed DELETE built on base.TableForArea. The class offers no keyed Select.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ExchangeRateГGeвЂєdАCГgТ§њОK[
    /// NXБF ATArea
    /// КDжт№сAз­RЗФАoAСХАoО2КSРOP ммРм dѕхО РyдеE}ЬИ€йTеm
    /// sт№сAџуНАoAеСхLINQК2КсSРP ммРм dѕхО
    /// /// </summary>
    ///----------------------------------------------------------------------
    internal class ExchangeRateGateway : TableGateway
    {
        //eu
        private static string[] s_Columns = new string[] {
            "Id", "Code", "Name", "FormalName", "Kana", "Unit", "UpdateTime"
        };

        /// <summary>
        /// Id is the single key and the only filter that Delete uses.
        /// </summary>
        private static string[] s_Keys = new string[] { "Id" };

        private string m_Table = "ExchangeRate";
        /// <summary>
        /// A fixed constant, independent of m_Table: a gateway built with another table name still
        /// reports "ExchangeRate" here.
        /// </summary>
        public new const string TableName = "ExchangeRate";

        protected override string Table
        {
            get { return m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        //RXgN^
        public ExchangeRateGateway() : base() { }

        /// <summary>
        /// £^ŢBFSeBELk?????
        /// </summary>
        /// <param name="table">eu</param>
        ///----------------------------------------------------------------------
        public ExchangeRateGateway(string table)
            : base()
        {
            // A null or empty argument keeps "ExchangeRate"; any other string replaces what Table
            // returns.
            if (!string.IsNullOrEmpty(table)) this.m_Table = table;
        }

        //Keys
        protected override string[] Keys
        {
            get { return s_Keys; }
        }

        #region INSERT

        /// <summary>
        /// _INSERT
        /// </summary>
        ///<param name="id">rΜ΅p^[uR[homIADjm</param>
        ///<param name="code">R[h.RI^ADj</param>
        ///<param name="name">XN.RI^ADj</param>
        ///<param name="formalName">☼Μ.RI^ADj</param>
        ///<param name="kana">t.RI^ADj</param>
        ///<param name="unit">P.RI^ADj</param>
        ///<param name="updateTime">XVύt@C.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Insert(object id, object code, object name, object formalName, object kana, object unit, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Parameters follow the order of s_Columns, from Id to UpdateTime.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Code is StringFixedLength with size 10; Name is a String of size 14, FormalName size
            // 40 and Kana size 5. These sizes differ from the Code and Name sizes in the other
            // gateways, so copy them with care.
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 10, code));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
            parameters.Add(DatabaseFactory.CreateParameter("@FormalName", DbType.String, 40, formalName));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            // Unit is sent as Int16.
            parameters.Add(DatabaseFactory.CreateParameter("@Unit", DbType.Int16, unit));
            // UpdateTime is passed through exactly as the caller gives it.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // The result of ExecuteCommand is passed back unchanged.
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// _UPDATE
        /// </summary>
        ///<param name="id">rΜ΅p^[uR[homIADjm</param>
        ///<param name="code">R[h.RI^ADj</param>
        ///<param name="name">XN.RI^ADj</param>
        ///<param name="formalName">☼Μ.RI^ADj</param>
        ///<param name="kana">t.RI^ADj</param>
        ///<param name="unit">P.RI^ADj</param>
        ///<param name="updateTime">XVύt@C.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Update(object id, object code, object name, object formalName, object kana, object unit, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Update uses the same parameters as Insert, in the same order and with the same types
            // and sizes; keep the two lists identical.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 10, code));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
            parameters.Add(DatabaseFactory.CreateParameter("@FormalName", DbType.String, 40, formalName));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            parameters.Add(DatabaseFactory.CreateParameter("@Unit", DbType.Int16, unit));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Only the base command text differs from Insert.
            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }
        #endregion

        #region CUSTOM
        /// <summary>
        /// _DELETE
        /// </summary>
        ///<param name="id">rΜ΅p^[uR[homIADjm</param>
        ///----------------------------------------------------------------------
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The key is bound as Int32; the table name is concatenated into the text.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            //SQΟsτ΅AΊροΰB
            //κΪNGν(ΙΎW)
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");

            // This statement touches only this table; rows in ExchangeRateEntry are removed by
            // ExchangeRateId through ExchangeRateEntryGateway.Delete(int).
            return this.ExecuteCommand(sql, parameters);
        }

        #endregion
    }
}
