/*
 * Maps tax class definitions in a table, by default TaxClass, keyed by an integer Id, to
 * parameterised SQL. Twenty-three columns are declared, and Insert and Update each bind all of
 * them in column order, with '@' names matching the column names. A new column therefore needs an
 * entry in s_Columns and in both methods. Select goes through the inherited key query, Update
 * relies on the inherited UpdateCommand, and Delete writes its own filter on Id. All three write
 * methods return the count from ExecuteCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    internal class TaxClassGateway : TableGateway
    {
        /// <summary>
        /// Twenty-three names. Insert and Update add one parameter per name in exactly this order,
        /// so the counts must agree after any change.
        /// </summary>
        private static string[] s_Columns = new string[] {
				"Id",
				"Code",
				"Name",
				"Caption",
				"Rate",
				"TargetKmkAttributeId",
				"StartDate",
				"EndDate",
				"RevisedId",
				"DisplayMode",
				"RefGroupType",
				"ItemizedDisplayMode",
				"DrCrMode",
				"TaxCalcOrderNumber",
				"UpdateTime",
				"PriorId",
				"ReducedTaxRateMode",
				"StandardTaxRateId",
				"InvoiceEligibleId",
				"InvoiceIneligibleTransitionalNotApplicableId",
				"InvoiceIneligibleTransitionalApplicableId",
				"InvoiceTransitionalApplicableStartDate",
				"InvoiceTransitionalApplicableDeductionRate"};

        protected override string Table
        {
            get { return this.m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        private string m_Table = "TaxClass";

        public TaxClassGateway()
            : base()
        {
        }

        /// <summary>
        /// A null or empty table argument keeps TaxClass as the table name.
        /// </summary>
        public TaxClassGateway(string table)
            : base()
        {
            if ( !string.IsNullOrEmpty( table ) )
                this.m_Table = table;
        }

        protected override string[] Keys
        {
            get { return s_Keys; }
        }
        private static string[] s_Keys = new string[] {
				"Id"};


        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            return this.ExecuteReader(this.SelectByKeysQuery, _list);
        }



        /// <summary>
        /// Each argument is an object passed to CreateParameter unchecked. Nothing in this method
        /// converts or validates it, so DBNull.Value or a wrongly typed value reaches the provider
        /// as given.
        /// </summary>
        public virtual int Insert(object id, object code, object name, object caption, object rate, object targetKmkAttributeId, object startDate, object endDate, object revisedId, object displayMode, object refGroupType, object itemizedDisplayMode, object drCrMode, object taxCalcOrderNumber, object updateTime, object priorId, object reducedTaxRateMode, object standardTaxRateId, object invoiceEligibleId, object invoiceIneligibleTransitionalNotApplicableId, object invoiceIneligibleTransitionalApplicableId, object invoiceTransitionalApplicableStartDate, object invoiceTransitionalApplicableDeductionRate)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Code is fixed length 2, Name holds up to 14 characters and Caption up to 40. Update
            // repeats these sizes, and both places must stay the same.
            _list.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 2, code));
            _list.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
            _list.Add(DatabaseFactory.CreateParameter("@Caption", DbType.String, 40, caption));
            // Rate is bound as Currency, like the deduction rate at the end of the list, whereas
            // DealTaxBreakdownGateway binds its TaxRate as Int16.
            _list.Add(DatabaseFactory.CreateParameter("@Rate", DbType.Currency, rate));
            _list.Add(DatabaseFactory.CreateParameter("@TargetKmkAttributeId", DbType.Int32, targetKmkAttributeId));
            // StartDate and EndDate are bound as Int32, not DateTime, so callers pass integer
            // values. UpdateTime below is the only DateTime column.
            _list.Add(DatabaseFactory.CreateParameter("@StartDate", DbType.Int32, startDate));
            _list.Add(DatabaseFactory.CreateParameter("@EndDate", DbType.Int32, endDate));
            _list.Add(DatabaseFactory.CreateParameter("@RevisedId", DbType.Int32, revisedId));
            _list.Add(DatabaseFactory.CreateParameter("@DisplayMode", DbType.Int16, displayMode));
            _list.Add(DatabaseFactory.CreateParameter("@RefGroupType", DbType.Int16, refGroupType));
            _list.Add(DatabaseFactory.CreateParameter("@ItemizedDisplayMode", DbType.Int16, itemizedDisplayMode));
            _list.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            // TaxCalcOrderNumber goes as Int32, while the neighbouring mode columns go as Int16.
            _list.Add(DatabaseFactory.CreateParameter("@TaxCalcOrderNumber", DbType.Int32, taxCalcOrderNumber));
            _list.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            _list.Add(DatabaseFactory.CreateParameter("@PriorId", DbType.Int32, priorId));
            _list.Add(DatabaseFactory.CreateParameter("@ReducedTaxRateMode", DbType.Int16, reducedTaxRateMode));
            // The standard-rate and invoice ids are bound as Int32, like Id itself.
            _list.Add(DatabaseFactory.CreateParameter("@StandardTaxRateId", DbType.Int32, standardTaxRateId));
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceEligibleId", DbType.Int32, invoiceEligibleId));
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceIneligibleTransitionalNotApplicableId", DbType.Int32, invoiceIneligibleTransitionalNotApplicableId));
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceIneligibleTransitionalApplicableId", DbType.Int32, invoiceIneligibleTransitionalApplicableId));
            // This start date is also Int32, matching StartDate and EndDate above.
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceTransitionalApplicableStartDate", DbType.Int32, invoiceTransitionalApplicableStartDate));
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceTransitionalApplicableDeductionRate", DbType.Currency, invoiceTransitionalApplicableDeductionRate));

            int _ret = this.ExecuteCommand(this.InsertCommand, _list);
            return _ret;
        }


        /// <summary>
        /// Takes the same twenty-three arguments in the same order as Insert, Id included. It adds
        /// no filter of its own, so choosing the row is left to the inherited UpdateCommand.
        /// </summary>
        public virtual int Update(object id, object code, object name, object caption, object rate, object targetKmkAttributeId, object startDate, object endDate, object revisedId, object displayMode, object refGroupType, object itemizedDisplayMode, object drCrMode, object taxCalcOrderNumber, object updateTime, object priorId, object reducedTaxRateMode, object standardTaxRateId, object invoiceEligibleId, object invoiceIneligibleTransitionalNotApplicableId, object invoiceIneligibleTransitionalApplicableId, object invoiceTransitionalApplicableStartDate, object invoiceTransitionalApplicableDeductionRate)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            _list.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 2, code));
            _list.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
            _list.Add(DatabaseFactory.CreateParameter("@Caption", DbType.String, 40, caption));
            _list.Add(DatabaseFactory.CreateParameter("@Rate", DbType.Currency, rate));
            _list.Add(DatabaseFactory.CreateParameter("@TargetKmkAttributeId", DbType.Int32, targetKmkAttributeId));
            _list.Add(DatabaseFactory.CreateParameter("@StartDate", DbType.Int32, startDate));
            _list.Add(DatabaseFactory.CreateParameter("@EndDate", DbType.Int32, endDate));
            _list.Add(DatabaseFactory.CreateParameter("@RevisedId", DbType.Int32, revisedId));
            _list.Add(DatabaseFactory.CreateParameter("@DisplayMode", DbType.Int16, displayMode));
            _list.Add(DatabaseFactory.CreateParameter("@RefGroupType", DbType.Int16, refGroupType));
            _list.Add(DatabaseFactory.CreateParameter("@ItemizedDisplayMode", DbType.Int16, itemizedDisplayMode));
            _list.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            _list.Add(DatabaseFactory.CreateParameter("@TaxCalcOrderNumber", DbType.Int32, taxCalcOrderNumber));
            _list.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            _list.Add(DatabaseFactory.CreateParameter("@PriorId", DbType.Int32, priorId));
            _list.Add(DatabaseFactory.CreateParameter("@ReducedTaxRateMode", DbType.Int16, reducedTaxRateMode));
            _list.Add(DatabaseFactory.CreateParameter("@StandardTaxRateId", DbType.Int32, standardTaxRateId));
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceEligibleId", DbType.Int32, invoiceEligibleId));
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceIneligibleTransitionalNotApplicableId", DbType.Int32, invoiceIneligibleTransitionalNotApplicableId));
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceIneligibleTransitionalApplicableId", DbType.Int32, invoiceIneligibleTransitionalApplicableId));
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceTransitionalApplicableStartDate", DbType.Int32, invoiceTransitionalApplicableStartDate));
            _list.Add(DatabaseFactory.CreateParameter("@InvoiceTransitionalApplicableDeductionRate", DbType.Currency, invoiceTransitionalApplicableDeductionRate));

            int _ret = this.ExecuteCommand(this.UpdateCommand, _list);
            return _ret;
        }

        public virtual int Delete(int id)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();

            _list.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Builds its own DELETE with a WHERE on Id instead of using an inherited command. The
            // Int32 @Id matches the one bound in Select.
            StringBuilder _command = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            int _ret = this.ExecuteCommand(_command, _list);
            return _ret;
        }
    }
}
