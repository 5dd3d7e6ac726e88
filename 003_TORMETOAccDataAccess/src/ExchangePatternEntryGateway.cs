/*
 * Table gateway for the ExchangePatternEntry table, whose rows hold an ExchangePatternId together
 * with a KmkId and a HojoId. It gives TableGateway three columns and an empty key list, and binds
 * three Int32 parameters for Insert and Update. Two hand-written DELETE statements remove rows:
 * one removes every row with a given ExchangePatternId, the other removes every row in the table.
 * The table name is fixed at construction and is exposed to the base class through Table.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;

using TORMETO.BaseFramework.DB;
using System.Collections;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ExchangePatternEntryГGeвЂєdАCГgТ§њОK[
    /// NXБF ATArea
    /// КDжт№сAз­RЗФАoAСХАoО2КSРOP ммРм dѕхО РyдеE}ЬИ€йTеm
    /// sт№сAџуНАoAеСхLINQК2КсSРP ммРм dѕхО
    /// /// </summary>
    ///----------------------------------------------------------------------
    internal class ExchangePatternEntryGateway : TableGateway
    {
        #region NR

        //eu
        private static string[] s_Columns = new string[] {
            "ExchangePatternId", "KmkId", "HojoId"
        };

        /// <summary>
        /// The key list is empty and the class has no Select. Rows are removed by ExchangePatternId
        /// in Delete(int) instead, and one call can match many rows.
        /// </summary>
        private static string[] s_Keys = new string[] { };

        private string m_Table = "ExchangePatternEntry";

        protected override string Table
        {
            get { return m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        //RXgN^
        public ExchangePatternEntryGateway() : base() { }

        /// <summary>
        /// £^ŢBFSeBELk?????
        /// </summary>
        /// <param name="table">eu</param>
        ///----------------------------------------------------------------------
        public ExchangePatternEntryGateway(string table)
            : base()
        {
            // A null or empty argument keeps the default "ExchangePatternEntry"; any other string
            // replaces what Table returns.
            if (!string.IsNullOrEmpty(table)) this.m_Table = table;
        }

        //Keys
        protected override string[] Keys
        {
            get { return s_Keys; }
        }
        #endregion
        #region INSERT

        /// <summary>
        /// _INSERT
        /// </summary>
        ///<param name="exchangePatternId">U֞p^[uRhomIADjm</param>
        ///<param name="kmkId">Ȗид.RI^ADj</param>
        ///<param name="hojoId">зд.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Insert(object exchangePatternId, object kmkId, object hojoId)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // The order matches s_Columns: ExchangePatternId, KmkId, HojoId, all sent as Int32.
            parameters.Add(DatabaseFactory.CreateParameter("@ExchangePatternId", DbType.Int32, exchangePatternId));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));

            // The result of ExecuteCommand is passed back unchanged.
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }
        #endregion

        #region UPDATE

        /// <summary>
        /// _UPDATE
        /// </summary>
        ///<param name="exchangePatternId">U֞p^[uRhomIADjm</param>
        ///<param name="kmkId">Ȗид.RI^ADj</param>
        ///<param name="hojoId">зд.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Update(object exchangePatternId, object kmkId, object hojoId)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Update takes the same three parameters in the same order as Insert and differs only
            // in using the base UpdateCommand.
            parameters.Add(DatabaseFactory.CreateParameter("@ExchangePatternId", DbType.Int32, exchangePatternId));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));

            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }
        #endregion
        #region DELETE

        /// <summary>
        /// _DELETE
        /// </summary>
        ///<param name="exchangePatternId">U֞p^[uRhomIADjm</param>
        ///----------------------------------------------------------------------
        public virtual int Delete(int exchangePatternId)
        {
            // Unlike the other methods, this one collects its parameter in a non-generic ArrayList
            // and calls the CreateParameter overload that takes no DbType, so that overload
            // decides the parameter type.
            ArrayList parameters = new ArrayList();
            parameters.Add(DatabaseFactory.CreateParameter("@ExchangePatternId", exchangePatternId));
            //SQLОsн№сАoAє№сУ\аB
            //кЪNGэ(Й®Wд)
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE ExchangePatternId = @ExchangePatternId");

            // Every row whose ExchangePatternId equals the argument is removed; for example, three
            // entries under pattern 12 all go in one call.
            return this.ExecuteCommand(sql, parameters);
        }
        /// <summary>
        /// _DELETE
        /// </summary>
        ///----------------------------------------------------------------------
        public virtual int Delete()
        {
            // The parameter list stays empty because the statement below has no WHERE clause.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            //SQLОsн№сАoAє№сУ\аB
            //кЪNGэ(Й®Wд)
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea);

            // This removes every row of base.TableForArea, with no filter.
            return this.ExecuteCommand(sql, parameters);
        }

        #endregion
    }
}
