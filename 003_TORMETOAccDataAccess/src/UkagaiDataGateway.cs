/*
 * Gives the data layer typed access to one table, named UkagaiData unless a constructor supplies
 * another name, by overriding the Table, Columns and Keys members of TableGateway. Each public
 * method builds a list of IDbDataParameter objects with DatabaseFactory.CreateParameter and passes
 * it, with a command or query, to the inherited ExecuteCommand or ExecuteReader. Insert and Update
 * use the inherited InsertCommand and UpdateCommand, and Select uses SelectByKeysQuery. Delete
 * instead writes its own SQL text against TableForArea. The only instance state is the table name,
 * fixed at construction, so one instance can serve any number of calls in any order.
 */
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// L[ăe[uAANZXł
    /// </summary>
    internal class UkagaiDataGateway : TableGateway
    {

        /// <summary>
        /// R[híś
        /// </summary>
        /// <param name="headerId">żŠě`[No.</param>
        public virtual int Delete(int headerId)
        {
            // Delete removes every row sharing the given header number, not one row by its key Id;
            // when no row matches, the statement still runs and removes nothing.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Unlike the parameters in the other methods, this one is created without a DbType, so
            // its type is left to the CreateParameter overload that takes only a name and a value.
            paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", headerId));

            // Only the table name is concatenated into the SQL text; the header number travels
            // separately as @HeaderId, and that name has to match the placeholder written here.
            StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE HeaderId = @HeaderId");

            // The method returns whatever the inherited ExecuteCommand gives for this statement
            // and parameter list.
            return this.ExecuteCommand(query, paramList);
        }

        /// <summary>
        /// Column names in the order exposed through Columns. Insert and Update each add one
        /// parameter per entry in this same order, named as the column with an @ prefix. Changing
        /// an entry here therefore means changing the matching parameter in both methods so the
        /// lists stay alike.
        /// </summary>
        private static String[] s_Columns = { "Id", "HeaderId", "MgrId", "Number", "DrCrMode", "CreateDate", "ApprovalDate", "EnforceDate", "TransDate", "LineNumber", "TaxCalcMode", "BuId", "KmkId", "HojoId", "ShoId", "TaxClassId", "TaxKmkId", "Money", "TaxMoney", "TaxOrgMoney", "ReserveStr1", "ReserveStr2", "ReserveStr3", "ReserveStr4", "ReserveStr5", "ReserveInt1", "ReserveInt2", "ReserveInt3", "ReserveInt4", "ReserveInt5", "ReserveMoney1", "ReserveMoney2", "ReserveMoney3", "ReserveMoney4", "ReserveMoney5", "UpdateTime" };
		/// <summary>
		/// Default table name. Only the string constructor replaces it, and only with a non-empty
		/// name; nothing else writes it.
		/// </summary>
		private string m_Table = "UkagaiData";

        /// <summary>
        /// źéęŤŚęé¨ćă¤ăłăżăŽćşć˛ˇčĄ¨ čžć¸ćĄćĄăă¤ăn
        /// έζşë§ąάυκ©λιά½ί άδάΚθιΦλ\ή€ ϊήΐ ςΐ¬ ΟΏαιΜΗȝHnB
        /// </summary>
        protected override String Table
        {
            // Returns the name fixed at construction, which is either the default or the
            // constructor argument.
            get { 
                return m_Table;
            }
        }

        /// <summary>
        /// Returns the shared static array itself rather than a copy, so changing its elements
        /// would change the column list for every instance.
        /// </summary>
        protected override String[] Columns
        {
            get
            {
                return s_Columns;
            }
        }

        /// <summary>
        /// Leaves m_Table at its default, UkagaiData.
        /// </summary>
        public UkagaiDataGateway()
        {
        }

        /// <summary>
        /// wačeeuAΌwθ·éRXgN^
        /// </summary>
        /// <param name="table">eeuAΌ</param>
        public UkagaiDataGateway(string table)
        {
            // A null or empty name is ignored. For example, new UkagaiDataGateway("") and new
            // UkagaiDataGateway(null) both keep UkagaiData, while new UkagaiDataGateway("X") uses
            // X.
            if (!String.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }

        /// <summary>
        /// vC}L[ρ
        /// </summary>
        protected override String[] Keys
        {
            get 
            {
                return s_Keys;
            }
        }

        /// <summary>
        /// Single-column key: rows are identified by Id alone, which is also the only parameter
        /// that Select supplies.
        /// </summary>
        private static String[] s_Keys = { "Id" };

        /// <summary>
        /// źéęŤŚęé¨ćă¤ăłăł vCL[I
        /// </summary>
        /// <param name="id">źéęŤŚÏˇžç¯ă¤ăłăżID</param>
        public virtual int Insert(
            object id,
            object headerId,
            object mgrId,
            object number,
            object drCrMode,
            object createDate,
            object approvalDate,
            object enforceDate,
            object transDate,
            object lineNumber,
            object taxCalcMode,
            object buId,
            object kmkId,
            object hojoId,
            object shoId,
            object taxClassId,
            object taxKmkId,
            object money,
            object taxMoney,
            object taxOrgMoney,
            object reserveStr1,
            object reserveStr2,
            object reserveStr3,
            object reserveStr4,
            object reserveStr5,
            object reserveInt1,
            object reserveInt2,
            object reserveInt3,
            object reserveInt4,
            object reserveInt5,
            object reserveMoney1,
            object reserveMoney2,
            object reserveMoney3,
            object reserveMoney4,
            object reserveMoney5,
            object updateTime)
        {
            // Every column arrives as an object, so callers can pass any boxed value; each value
            // gets its database type here from the DbType given to CreateParameter.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // The parameters follow s_Columns one for one, 36 in all, from @Id through
            // @UpdateTime.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
            paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            paramList.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
            // DrCrMode and, further down, TaxCalcMode are typed Int16. Every other whole-number
            // column in this list is typed Int32, including the date columns and ReserveInt1 to
            // ReserveInt5.
            paramList.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            // CreateDate, ApprovalDate, EnforceDate and TransDate are passed as Int32 values, not
            // as DateTime; only UpdateTime uses DbType.DateTime.
            paramList.Add(DatabaseFactory.CreateParameter("@CreateDate", DbType.Int32, createDate));
            paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDate", DbType.Int32, approvalDate));
            paramList.Add(DatabaseFactory.CreateParameter("@EnforceDate", DbType.Int32, enforceDate));
            paramList.Add(DatabaseFactory.CreateParameter("@TransDate", DbType.Int32, transDate));
            paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            paramList.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxKmkId", DbType.Int32, taxKmkId));
            // Money, TaxMoney, TaxOrgMoney and the five ReserveMoney columns all use
            // DbType.Currency.
            paramList.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxOrgMoney", DbType.Currency, taxOrgMoney));
            // ReserveStr1 to ReserveStr5 are strings, each passed with a size argument of 128.
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr4", DbType.String, 128, reserveStr4));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr5", DbType.String, 128, reserveStr5));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt4", DbType.Int32, reserveInt4));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt5", DbType.Int32, reserveInt5));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney4", DbType.Currency, reserveMoney4));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney5", DbType.Currency, reserveMoney5));
            // UpdateTime is the only DateTime parameter in the list.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // The list is paired with the inherited InsertCommand, and the method returns what
            // ExecuteCommand gives for that pair.
            return this.ExecuteCommand(this.InsertCommand, paramList);
        }

        /// <summary>
        /// źéęŤŚęé¨ćă¤ăłăł XV I
        /// </summary>
        /// <param name="id">źéęŤŚÏˇžç¯ă¤ăłăżID</param>
        public virtual int Update(
            object id,
            object headerId,
            object mgrId,
            object number,
            object drCrMode,
            object createDate,
            object approvalDate,
            object enforceDate,
            object transDate,
            object lineNumber,
            object taxCalcMode,
            object buId,
            object kmkId,
            object hojoId,
            object shoId,
            object taxClassId,
            object taxKmkId,
            object money,
            object taxMoney,
            object taxOrgMoney,
            object reserveStr1,
            object reserveStr2,
            object reserveStr3,
            object reserveStr4,
            object reserveStr5,
            object reserveInt1,
            object reserveInt2,
            object reserveInt3,
            object reserveInt4,
            object reserveInt5,
            object reserveMoney1,
            object reserveMoney2,
            object reserveMoney3,
            object reserveMoney4,
            object reserveMoney5,
            object updateTime)
        {
            // Update builds exactly the same 36 parameters as Insert, @Id included, so the two
            // methods should be edited together whenever a column changes.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
            paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            paramList.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
            paramList.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            paramList.Add(DatabaseFactory.CreateParameter("@CreateDate", DbType.Int32, createDate));
            paramList.Add(DatabaseFactory.CreateParameter("@ApprovalDate", DbType.Int32, approvalDate));
            paramList.Add(DatabaseFactory.CreateParameter("@EnforceDate", DbType.Int32, enforceDate));
            paramList.Add(DatabaseFactory.CreateParameter("@TransDate", DbType.Int32, transDate));
            paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            paramList.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxKmkId", DbType.Int32, taxKmkId));
            paramList.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxOrgMoney", DbType.Currency, taxOrgMoney));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr4", DbType.String, 128, reserveStr4));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveStr5", DbType.String, 128, reserveStr5));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt4", DbType.Int32, reserveInt4));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveInt5", DbType.Int32, reserveInt5));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney4", DbType.Currency, reserveMoney4));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveMoney5", DbType.Currency, reserveMoney5));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Runs the inherited UpdateCommand with the full list; Id is the only entry in Keys.
            return this.ExecuteCommand(this.UpdateCommand, paramList);
        }

		/// <summary>
		/// źéęŤŚęé¨ćă¤ăłăżăéˇăŚ ăźăăŤ ăŚ 
		/// </summary>
		/// <param name="id">źéęŤŚÏˇžç¯ă¤ăłăżID</param>
        public virtual IDataReader Select(int id)
        {
            // Looks a row up by Id, the single key column, typed Int32.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The reader is returned without being read or closed here, so the caller owns it and
            // should dispose of it when done.
            return this.ExecuteReader(this.SelectByKeysQuery, paramList);
        }

	}
}
