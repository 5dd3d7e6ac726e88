/*
 * Table gateway for the ExchangeRateEntry table, which has six columns and no key columns declared
 * to TableGateway. It has no Select, Insert or Update of its own. It only offers two hand-written
 * DELETE statements against base.TableForArea, one filtered by ExchangeRateId and one by
 * ForeignCurrencyId, and each can remove several rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ExchangeRateEntryГGeвЂєdАCГgТ§њОK[
    /// NXБF ATArea
    /// КDжт№сAз­RЗФАoAСХАoО2КSРOP ммРм dѕхО РyдеE}ЬИ€йTеm
    /// sт№сAџуНАoAеСхLINQК2КсSРP ммРм dѕхО
    /// /// </summary>
    ///----------------------------------------------------------------------
    internal class ExchangeRateEntryGateway : TableGateway
    {
        #region NR

        //eu
        private static string[] s_Columns = new string[] {
            "ExchangeRateId", "ForeignCurrencyId", "StartDate", "EndDate", "MonthRangeId", "Rate"
        };

        /// <summary>
        /// The key list is empty, so rows are addressed only through the column filters in the two
        /// delete methods.
        /// </summary>
        private static string[] s_Keys = new string[] { };

        private string m_Table = "ExchangeRateEntry";
        /// <summary>
        /// A constant kept apart from m_Table: the string constructor changes what Table returns
        /// but never this value, which always reads "ExchangeRateEntry".
        /// </summary>
        public new const string TableName = "ExchangeRateEntry";

        protected override string Table
        {
            get { return m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        //RXgN^
        public ExchangeRateEntryGateway() : base() { }

        /// <summary>
        /// £^ŢBFSeBELk?????
        /// </summary>
        /// <param name="table">eu</param>
        ///----------------------------------------------------------------------
        public ExchangeRateEntryGateway(string table)
            : base()
        {
            // A null or empty argument keeps the default "ExchangeRateEntry".
            if (!string.IsNullOrEmpty(table)) this.m_Table = table;
        }

        //Keys
        protected override string[] Keys
        {
            get { return s_Keys; }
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
            // The id argument is bound to @ExchangeRateId, so Delete(5) removes every entry whose
            // ExchangeRateId is 5.
            parameters.Add(DatabaseFactory.CreateParameter("@ExchangeRateId", DbType.Int32, id));
            //SQΟsτ΅AΊροΰB
            //κΪNGν(ΙΎW)
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE ExchangeRateId = @ExchangeRateId ");

            // The result of ExecuteCommand is returned unchanged.
            return this.ExecuteCommand(sql, parameters);
        }

        /// <summary>
        /// _DELETE
        /// </summary>
        ///<param name="foreignCurrencyId">O};[R[homIADjm</param>
        ///----------------------------------------------------------------------
        public virtual int DeleteByForeignCurrency(int foreignCurrencyId)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // This has the same shape as Delete, but filters on ForeignCurrencyId, so one call
            // removes the entries for that currency whatever their ExchangeRateId.
            parameters.Add(DatabaseFactory.CreateParameter("@ForeignCurrencyId", DbType.Int32, foreignCurrencyId));
            //SQΟsτ΅AΊροΰB
            //κΪNGν(ΙΎW)
            StringBuilder sql = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE ForeignCurrencyId = @ForeignCurrencyId ");

            // The result of ExecuteCommand is returned unchanged.
            return this.ExecuteCommand(sql, parameters);
        }
        #endregion
    }
}
