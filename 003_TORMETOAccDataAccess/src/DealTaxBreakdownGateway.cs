/*
 * Maps rows of a deal tax breakdown table, by default DealTaxBreakdown, to parameterised SQL
 * commands. The static column list and the empty key list are handed to the TableGateway base
 * through overrides. The base supplies InsertCommand, UpdateCommand, TableForArea and the execute
 * helpers. Insert and Update each build one IDbDataParameter per column, named '@' plus the column
 * name, and return the count from ExecuteCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    internal class DealTaxBreakdownGateway : TableGateway
    {
        /// <summary>
        /// Insert and Update add their parameters in this same column order, so keep the three
        /// lists in step when a column is added.
        /// </summary>
        private static string[] s_Columns = new string[] {
				"DealDataId",
				"LineNumber",
				"TaxClassification",
				"TaxRate",
				"Money",
				"TaxMoney"};

        protected override string Table
        {
            get { return this.m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        private string m_Table = "DealTaxBreakdown";

        public DealTaxBreakdownGateway()
            : base()
        {
        }

        /// <summary>
        /// A null or empty table argument keeps the default name, so passing "" behaves like the
        /// parameterless constructor.
        /// </summary>
        public DealTaxBreakdownGateway(string table)
            : base()
        {
            if ( !string.IsNullOrEmpty( table ) )
                this.m_Table = table;
        }

        protected override string[] Keys
        {
            get { return s_Keys; }
        }
        /// <summary>
        /// Left empty, so the class offers no Select by key: Update supplies its own filter and
        /// Delete has none.
        /// </summary>
        private static string[] s_Keys = new string[] {
		};


        /// <summary>
        /// TaxRate is bound as Int16 rather than a decimal type, so callers pass a whole number.
        /// Money and TaxMoney go as Currency.
        /// </summary>
        public virtual int Insert(object dealDataId, object lineNumber, object taxClassification, object taxRate, object money, object taxMoney)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@DealDataId", DbType.Int32, dealDataId));
            _list.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            _list.Add(DatabaseFactory.CreateParameter("@TaxClassification", DbType.Int16, taxClassification));
            _list.Add(DatabaseFactory.CreateParameter("@TaxRate", DbType.Int16, taxRate));
            _list.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
            _list.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney));

            int _ret = this.ExecuteCommand(this.InsertCommand, _list);
            return _ret;
        }


        public virtual int Update(object dealDataId, object lineNumber, object taxClassification, object taxRate, object money, object taxMoney)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@DealDataId", DbType.Int32, dealDataId));
            _list.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            _list.Add(DatabaseFactory.CreateParameter("@TaxClassification", DbType.Int16, taxClassification));
            _list.Add(DatabaseFactory.CreateParameter("@TaxRate", DbType.Int16, taxRate));
            _list.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
            _list.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney));

            // No key is declared, so the row is matched here on DealDataId and LineNumber.
            int _ret = this.ExecuteCommand(this.UpdateCommand.Append(" WHERE DealDataId = @DealDataId AND LineNumber = @LineNumber"), _list);
            return _ret;
        }

        public virtual int Delete()
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();

            // No WHERE clause is added, so this removes every row in TableForArea. The empty
            // parameter list is still passed to ExecuteCommand.
            StringBuilder _command = new StringBuilder("DELETE FROM " + this.TableForArea);

            int _ret = this.ExecuteCommand(_command, _list);
            return _ret;
        }
    }
}
