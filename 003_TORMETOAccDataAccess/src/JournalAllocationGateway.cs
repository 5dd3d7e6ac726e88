/*
 * Maps the JournalAllocation table, or another table with the same columns named at construction,
 * onto the TableGateway base class. It supplies the table name, the full column list and the
 * single key column through overridden properties. Select, Insert and Update each build a list of
 * typed IDbDataParameter objects, named "@" plus the column name. Each method then hands its list,
 * with the base class's SelectByKeysQuery, InsertCommand or UpdateCommand, to ExecuteReader or
 * ExecuteCommand. Delete writes its own statement instead. Each instance holds only its table
 * name; the column and key arrays are static and shared by every instance.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// JournalAllocationTable（振分データ取り込み用テーブル）
    /// </summary>
    internal class JournalAllocationGateway : TableGateway
    {
        #region "主キー項目"
            /// <summary>
            /// Every column of the table, in the same order in which Insert and Update add their
            /// parameters. Each parameter name is "@" plus an entry here, so when a column is added
            /// or renamed, this array and both parameter lists must change together.
            /// </summary>
            private static string[] s_Columns = new string[]
            {
              "Id"
            , "InputProgramClass"
            , "Date"
            , "JournalClass"
            , "State"
            , "CalcPeriodFrom"
            , "CalcPeriodTo"
            , "JournalClassCalcFrom"
            , "JournalClassCalcTo"
            , "AllocationSplitMode"
            , "AllocationTempKmkUseMode"
            , "DrCrMode"
            , "TaxCalcMode"
            , "MgrId"
            , "BuId"
            , "KmkId"
            , "HojoId"
            , "ShoId"
            , "TaxClassId"
            , "FundTradeMode"
            , "AllocationBasisId"
            , "AllocationBasis"
            , "CalcPaperType"
            , "CalcKmkId"
            , "CalcHojoId"
            , "CalcShoId"
            , "CalculationCode"
            , "Money"
            , "TaxMoney"
            , "DrTaxCalcMode"
            , "DrKmkId"
            , "DrHojoId"
            , "DrShoId"
            , "DrTaxClassId"
            , "DrMoney"
            , "DrTaxMoney"
            , "CrTaxCalcMode"
            , "CrKmkId"
            , "CrHojoId"
            , "CrShoId"
            , "CrTaxClassId"
            , "CrMoney"
            , "CrTaxMoney"
            , "Summary"
            , "UpdateTime"
            };
            private static string[] s_Keys = new string[]
            { 
              "Id"
            };
        #endregion

		#region "初期化"
		/// <summary>
        /// JournalAllocationGateway の新しいインスタンスを初期化します。
        /// </summary>
        public JournalAllocationGateway()
        {
		}

		/// <summary>
        /// JournalAllocationGateway の新しいインスタンスを初期化します。
        /// </summary>
        public JournalAllocationGateway(string table)
        {
			// A null or empty name keeps the default already set in m_Table, so passing "" behaves
			// exactly like the parameterless constructor.
			if(string.IsNullOrEmpty(table) == false)
			{
				m_Table = table;
			}
		}

		/// <summary>
		/// Instance-level table name returned by the Table override. It starts as
		/// "JournalAllocation", and only the string constructor can replace it, so the same gateway
		/// can point at another table that has these columns.
		/// </summary>
		private string m_Table = "JournalAllocation";
		/// <summary>
		/// Hides the inherited TableName with a constant. It stays "JournalAllocation" even when an
		/// instance was built with another name, so it does not follow m_Table.
		/// </summary>
		public new const string TableName = "JournalAllocation";
		/// <summary>
		/// Column-name constants for callers. Both values also appear in s_Columns, and Id is the
		/// sole entry of s_Keys.
		/// </summary>
		public const string Id = "Id";
		public const string State = "State";
		#endregion

		#region "TableGatewayプロパティ"
		/// <summary>
        /// テーブル名を取得します。
        /// </summary>
        protected override string Table
        {
            // Read per instance, so two gateways built with different names report different
            // tables.
            get { return m_Table; }
        }

        /// <summary>
        /// 列名のリストを取得します。
        /// </summary>
        protected override string[] Columns
        {
            // Returns the shared static array itself, not a copy, so any change made through it is
            // seen by every instance.
            get { return s_Columns; }
        }
        /// <summary>
        /// 主キーのリストを取得します。
        /// </summary>
        protected override string[] Keys
        {
            get { return s_Keys; }
        }
        #endregion

        /// <summary>
        /// Id を指定して Select を実行します。
        /// </summary>
        /// <param name="id">Id プロパティの条件値</param>
        /// <returns>該当するレコードを読み取るリーダー</returns>
        public virtual IDataReader Select(int id)
        {
            // A one-entry key list is enough here, because Id is the only entry in s_Keys.
            List<IDbDataParameter> keys = new List<IDbDataParameter>();
            // The name "@Id" follows the same "@" plus column-name pattern as every other
            // parameter in this class, and the value is typed Int32.
            keys.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The caller receives the IDataReader; this method does not read or close it.
            return this.ExecuteReader(this.SelectByKeysQuery, keys);
        }
        #region "Insert"
        /// <summary>
        /// Insert を実行します。
        /// </summary>
        /// <returns>実行結果</returns>
		public virtual int Insert(
			object id
			, object inputProgramClass
			, object date
			, object journalClass
			, object state
			, object calcPeriodFrom
			, object calcPeriodTo
			, object journalClassCalcFrom
			, object journalClassCalcTo
			, object allocationSplitMode
			, object allocationTempKmkUseMode
			, object drCrMode
			, object taxCalcMode
			, object mgrId
			, object buId
			, object kmkId
			, object hojoId
			, object shoId
			, object taxClassId
			, object fundTradeMode
			, object allocationBasisId
			, object allocationBasis
			, object calcPaperType
			, object calcKmkId
			, object calcHojoId
			, object calcShoId
			, object calculationCode
			, object money
			, object taxMoney
			, object drTaxCalcMode
			, object drKmkId
			, object drHojoId
			, object drShoId
			, object drTaxClassId
			, object drMoney
			, object drTaxMoney
			, object crTaxCalcMode
			, object crKmkId
			, object crHojoId
			, object crShoId
			, object crTaxClassId
			, object crMoney
			, object crTaxMoney
			, object summary
			, object updateTime
			)
		{
            // Builds one parameter per column, in s_Columns order. Int16 is used for the class,
            // mode, state and type columns, for AllocationBasis and for JournalClassCalcFrom/To.
            // Int32 is used for the Id columns, Date and CalcPeriodFrom/To. Currency is used for
            // the amounts.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			// The id is passed in by the caller; nothing in this method generates it.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@InputProgramClass", DbType.Int16, inputProgramClass));
			// Date travels as an Int32 rather than a date type, so the caller must supply it in
			// the integer form the column holds.
			paramList.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalClass", DbType.Int16, journalClass));
			paramList.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			// The period bounds are also Int32, while the JournalClassCalcFrom/To bounds a few
			// lines below are Int16; the two pairs are typed differently.
			paramList.Add(DatabaseFactory.CreateParameter("@CalcPeriodFrom", DbType.Int32, calcPeriodFrom));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcPeriodTo", DbType.Int32, calcPeriodTo));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalClassCalcFrom", DbType.Int16, journalClassCalcFrom));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalClassCalcTo", DbType.Int16, journalClassCalcTo));
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationSplitMode", DbType.Int16, allocationSplitMode));
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationTempKmkUseMode", DbType.Int16, allocationTempKmkUseMode));
			paramList.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
			paramList.Add(DatabaseFactory.CreateParameter("@FundTradeMode", DbType.Int16, fundTradeMode));
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationBasisId", DbType.Int32, allocationBasisId));
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationBasis", DbType.Int16, allocationBasis));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcPaperType", DbType.Int16, calcPaperType));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcKmkId", DbType.Int32, calcKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcHojoId", DbType.Int32, calcHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcShoId", DbType.Int32, calcShoId));
			// The extra argument 4 is the parameter size, the fixed length given to
			// CalculationCode.
			paramList.Add(DatabaseFactory.CreateParameter("@CalculationCode", DbType.StringFixedLength, 4, calculationCode));
			// Money, TaxMoney and all the debit and credit amounts below use DbType.Currency.
			paramList.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney));
			// The Dr group of parameters mirrors the Cr group further down, field for field and
			// type for type. A type change to one side is not applied to the other automatically.
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxCalcMode", DbType.Int16, drTaxCalcMode));
			paramList.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxMoney", DbType.Currency, drTaxMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxCalcMode", DbType.Int16, crTaxCalcMode));
			paramList.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxMoney", DbType.Currency, crTaxMoney));
			// Summary is a variable-length string with size 256, unlike the fixed-length
			// CalculationCode.
			paramList.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			// UpdateTime comes from the caller like every other value; nothing in this method sets
			// the current time.
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// Runs the base class's InsertCommand with the list above and returns the int that
			// ExecuteCommand reports.
			return this.ExecuteCommand(this.InsertCommand, paramList);
		}
		#endregion
        #region "Update"
        /// <summary>
        /// Update を実行します。
        /// </summary>
        /// <returns>実行結果</returns>
		public virtual int Update(
			object id
			, object inputProgramClass
			, object date
			, object journalClass
			, object state
			, object calcPeriodFrom
			, object calcPeriodTo
			, object journalClassCalcFrom
			, object journalClassCalcTo
			, object allocationSplitMode
			, object allocationTempKmkUseMode
			, object drCrMode
			, object taxCalcMode
			, object mgrId
			, object buId
			, object kmkId
			, object hojoId
			, object shoId
			, object taxClassId
			, object fundTradeMode
			, object allocationBasisId
			, object allocationBasis
			, object calcPaperType
			, object calcKmkId
			, object calcHojoId
			, object calcShoId
			, object calculationCode
			, object money
			, object taxMoney
			, object drTaxCalcMode
			, object drKmkId
			, object drHojoId
			, object drShoId
			, object drTaxClassId
			, object drMoney
			, object drTaxMoney
			, object crTaxCalcMode
			, object crKmkId
			, object crHojoId
			, object crShoId
			, object crTaxClassId
			, object crMoney
			, object crTaxMoney
			, object summary
			, object updateTime
			)
		{
			// Builds the same list as Insert, name for name and type for type, @Id included. A
			// change to one column's parameter must be repeated in both methods.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			// @Id sits in the list together with the new column values, exactly as in Insert.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@InputProgramClass", DbType.Int16, inputProgramClass));
			paramList.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalClass", DbType.Int16, journalClass));
			paramList.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcPeriodFrom", DbType.Int32, calcPeriodFrom));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcPeriodTo", DbType.Int32, calcPeriodTo));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalClassCalcFrom", DbType.Int16, journalClassCalcFrom));
			paramList.Add(DatabaseFactory.CreateParameter("@JournalClassCalcTo", DbType.Int16, journalClassCalcTo));
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationSplitMode", DbType.Int16, allocationSplitMode));
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationTempKmkUseMode", DbType.Int16, allocationTempKmkUseMode));
			paramList.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
			paramList.Add(DatabaseFactory.CreateParameter("@FundTradeMode", DbType.Int16, fundTradeMode));
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationBasisId", DbType.Int32, allocationBasisId));
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationBasis", DbType.Int16, allocationBasis));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcPaperType", DbType.Int16, calcPaperType));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcKmkId", DbType.Int32, calcKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcHojoId", DbType.Int32, calcHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcShoId", DbType.Int32, calcShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalculationCode", DbType.StringFixedLength, 4, calculationCode));
			paramList.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxCalcMode", DbType.Int16, drTaxCalcMode));
			paramList.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxMoney", DbType.Currency, drTaxMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxCalcMode", DbType.Int16, crTaxCalcMode));
			paramList.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxMoney", DbType.Currency, crTaxMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// Runs the base class's UpdateCommand with these parameters; which of them selects the
			// row is decided by that command.
			return this.ExecuteCommand(this.UpdateCommand, paramList);
		}
		#endregion
        #region "Delete"
        /// <summary>
        /// Delete を実行します。
        /// </summary>
        /// <returns>実行結果</returns>
		public virtual int Delete(int id)
		{
			// Only @Id is needed, because the statement below filters on Id alone.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Writes its own statement rather than using a base-class command. The table is named
            // through the base class's TableForArea rather than the Table override, while the id
            // still goes in as a parameter.
            StringBuilder builder = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
            // Returns the int from ExecuteCommand. An Id that matches no row still runs the
            // DELETE, which then removes nothing.
            return this.ExecuteCommand(builder, paramList);
		}
		#endregion
    }
}
