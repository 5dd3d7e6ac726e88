/*
 * Table gateway for the FinancialStatementsRetroaction table, whose rows hold a KmkId with DrMoney
 * and CrMoney amounts. It gives TableGateway three columns and no key columns. Insert and Update
 * bind parameters to base command text. The two Delete overloads write their own statements: one
 * removes the rows for a KmkId, the other empties the table.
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
    /// FinancialStatementsRetroactionГGeвЂєdАCГgТ§њОK[
    /// NXБF ATArea
    /// КDжт№сAз­RЗФАoAСХАoО2КSРOP ммРм dѕхО РyдеE}ЬИ€йTеm
    /// sт№сAџуНАoAеСхLINQК2КсSРP ммРм dѕхО
    /// /// </summary>
    ///----------------------------------------------------------------------
    internal class FinancialStatementsRetroactionGateway : TableGateway
    {
        //Яз
        private static string[] s_Columns = new string[] {
            "KmkId","DrMoney","CrMoney"
        };

        /// <summary>
        /// There are no key columns and no keyed Select; Delete(int) filters on KmkId instead.
        /// </summary>
        private static string[] s_Keys = new string[] { };

        //ZKД№ЬИДeuАdVadАo
        private string m_Table = "FinancialStatementsRetroaction";

        protected override string Table
        {
            get { return m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        //RXgN^
        public FinancialStatementsRetroactionGateway() : base() { }

        /// <summary>
        /// £^ŢBFSeBELk?????4[u­Qk#?5???[u?????BFSeBELk????_????SeBELk????[u?_
        /// </summary>
        /// <param name="table">Яз</param>
        ///----------------------------------------------------------------------
        public FinancialStatementsRetroactionGateway(string table)
            : base()
        {
            // A null or empty argument keeps "FinancialStatementsRetroaction"; any other name
            // replaces what Table returns.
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
        ///<param name="kmkId">ΘΪid.RI^ADj</param>
   ///<param name="drMoney">ιΫοz.RI^ADj</param>
        ///<param name="crMoney">ήΫοz.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Insert(object kmkId, object drMoney, object crMoney)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // The order follows s_Columns: KmkId, DrMoney, CrMoney.
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            // Both amounts are declared DbType.Currency, which corresponds to a .NET decimal.
            parameters.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));

            // The result of ExecuteCommand is passed back unchanged.
            return this.ExecuteCommand(this.InsertCommand, parameters);
        }
        #endregion

        #region UPDATE

        /// <summary>
        /// _UPDATE
        /// </summary>
        ///<param name="kmkId">ΘΪid.RI^ADj</param>
///<param name="drMoney">ιΫοz.RI^ADj</param>
        ///<param name="crMoney">ήΫοz.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Update(object kmkId, object drMoney, object crMoney)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Update uses the same three parameters and types as Insert; only the base command
            // differs.
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));

            return this.ExecuteCommand(this.UpdateCommand, parameters);
        }
        #endregion
        #region DELETE

        /// <summary>
        /// _DELETE
        /// </summary>
        ///<param name="kmkId">ΘΪid.RI^ADj</param>
        ///----------------------------------------------------------------------
        public virtual int Delete(int kmkId)
        {
            // This overload collects its parameter in an ArrayList and calls CreateParameter with
            // no DbType, unlike the parameterless Delete below, which uses a typed list.
            ArrayList parameters = new ArrayList();
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", kmkId));
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE KmkId = @KmkId ");

            // Every row with that KmkId is removed, however many there are.
            return this.ExecuteCommand(sql, parameters);
        }

        /// <summary>
        /// _DELETE
        /// </summary>
        ///----------------------------------------------------------------------
        public virtual int Delete()
        {
            // The list is empty because the statement below has no WHERE clause.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            //SQΟsτ΅AΊροΰB
            //κΪNGν(ΙΎW)
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea);

            // This removes all rows of base.TableForArea.
            return this.ExecuteCommand(sql, parameters);
        }

        #endregion
    }
}
