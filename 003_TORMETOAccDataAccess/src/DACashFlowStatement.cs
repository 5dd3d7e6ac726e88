/*
 * Reads cash-flow statement calculation rows from the database: journal lines joined with their
 * remark and cash-flow mapping rows, and rows from the cash-flow adjusted journal table. Each
 * public method builds a SELECT text, lets WhereQueryBuilder and its helper append filters and
 * parameters, runs it through a new Database reader and maps every row into an entity by column
 * position. The condition-driven methods split a manager-group or BU-group ID list longer than
 * 2000 entries into blocks, run one query per block on a cloned condition and concatenate the
 * results. The annual-update methods take no condition and filter only on registered state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseLogic;
using TORMETO.BusinessComponent;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// Framework attributes on the class set the exception category, logging and session handling
    /// for its calls; the public methods add their own exception verb and transaction mode on top.
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DACashFlowStatement : ContextBoundObject
    {
        /// <summary>
        /// Largest number of IDs put into one IN filter. A group list with more entries than this
        /// is queried in blocks of this size; a list of exactly this size still goes out as one
        /// query because the size checks use a strict greater-than.
        /// </summary>
        private const int MaxConditionItemCount = 2000;

        #region CalculationDataFromJournal

        /// <summary>
        /// Returns journal calculation rows for the condition. The group type is checked before the
        /// size test, so a MgrGroup condition is only split on its MgrGroup list and a BuGroup
        /// condition only on its BuGroup list; every other case, including a group that is null or
        /// small enough, runs a single query.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public List<CalculationDataFromJournal> SelectCalculationDataFromJournal(BEAccCondition condition)
        {
            if (condition.MgrBu.Type == MgrBuConditionType.MgrGroup && this.IsMgrGroupAndOverParameterCount(condition.MgrBu))
            {
                return (this.SelectJournalCalculationDataByBlock_MgrGroup(condition));
            }
            else if (condition.MgrBu.Type == MgrBuConditionType.BuGroup && this.IsBuGroupAndOverParameterCount(condition.MgrBu))
            {
                return (this.SelectJournalCalculationDataByBlock_BuGroup(condition));
            }
            else
            {
                return (this.SelectJournalCalculationData(condition));
            }
        }

        /// <summary>
        /// True only when a manager group is present and its expanded ID list has more than
        /// MaxConditionItemCount entries; a null group counts as not over, so the caller falls
        /// through to the single query.
        /// </summary>
        private bool IsMgrGroupAndOverParameterCount(MgrBuCondition mgrBuCondition)
        {
            if (mgrBuCondition.MgrGroup == null)
            {
                return (false);
            }
            return (mgrBuCondition.MgrGroup.ExpandIdList.Count > DACashFlowStatement.MaxConditionItemCount);
        }

        /// <summary>
        /// Same test as IsMgrGroupAndOverParameterCount, applied to the BU group: null gives false,
        /// and 2001 or more IDs give true.
        /// </summary>
        private bool IsBuGroupAndOverParameterCount(MgrBuCondition mgrBuCondition)
        {
            if (mgrBuCondition.BuGroup == null)
            {
                return (false);
            }
            return (mgrBuCondition.BuGroup.ExpandIdList.Count > DACashFlowStatement.MaxConditionItemCount);
        }

        /// <summary>
        /// Runs the journal query once per slice of the manager group's expanded ID list and
        /// appends each slice's rows in order. Example with 4500 IDs: start 0 takes 2000, start
        /// 2000 takes 2000, start 4000 finds 6000 &gt;= 4500 and takes the remaining 500, so three
        /// queries run. Rows are concatenated as returned, with no merging across blocks.
        /// </summary>
        private List<CalculationDataFromJournal> SelectJournalCalculationDataByBlock_MgrGroup(BEAccCondition condition)
        {
            List<CalculationDataFromJournal> list = new List<CalculationDataFromJournal>();
            // One clone is made before the loop and reused; each pass replaces its ID list, while
            // the loop bound and the slices are read from the incoming condition.
            BEAccCondition blockCondition = condition.Clone();
            for (int start = 0; start < condition.MgrBu.MgrGroup.ExpandIdList.Count; start += DACashFlowStatement.MaxConditionItemCount)
            {
                List<int> expandIdList = null;
                // Last block: when the slice would reach or pass the end of the list, take only
                // the remaining count so GetRange stays inside the list.
                if ((start + DACashFlowStatement.MaxConditionItemCount) >= condition.MgrBu.MgrGroup.ExpandIdList.Count)
                {
                    expandIdList = condition.MgrBu.MgrGroup.ExpandIdList.GetRange(start, condition.MgrBu.MgrGroup.ExpandIdList.Count - start);
                }
                else
                {
                    expandIdList = condition.MgrBu.MgrGroup.ExpandIdList.GetRange(start, DACashFlowStatement.MaxConditionItemCount);
                }

                // Clearing before AddRange leaves the clone holding only the current slice;
                // without it IDs from earlier blocks would pile up and the IN list would grow past
                // the limit.
                blockCondition.MgrBu.MgrGroup.ExpandIdList.Clear();
                blockCondition.MgrBu.MgrGroup.ExpandIdList.AddRange(expandIdList);
                list.AddRange(this.SelectJournalCalculationData(blockCondition));
            }

            return (list);
        }

        /// <summary>
        /// Same block loop as the manager-group version, slicing the BU group's expanded ID list
        /// instead; for example 2001 IDs give a 2000-ID query followed by a 1-ID query.
        /// </summary>
        private List<CalculationDataFromJournal> SelectJournalCalculationDataByBlock_BuGroup(BEAccCondition condition)
        {
            List<CalculationDataFromJournal> list = new List<CalculationDataFromJournal>();
            BEAccCondition blockCondition = condition.Clone();
            for (int start = 0; start < condition.MgrBu.BuGroup.ExpandIdList.Count; start += DACashFlowStatement.MaxConditionItemCount)
            {
                List<int> expandIdList = null;
                if ((start + DACashFlowStatement.MaxConditionItemCount) >= condition.MgrBu.BuGroup.ExpandIdList.Count)
                {
                    expandIdList = condition.MgrBu.BuGroup.ExpandIdList.GetRange(start, condition.MgrBu.BuGroup.ExpandIdList.Count - start);
                }
                else
                {
                    expandIdList = condition.MgrBu.BuGroup.ExpandIdList.GetRange(start, DACashFlowStatement.MaxConditionItemCount);
                }

                // As in the manager-group loop, the clone's BU list is replaced, not extended,
                // before each block's query.
                blockCondition.MgrBu.BuGroup.ExpandIdList.Clear();
                blockCondition.MgrBu.BuGroup.ExpandIdList.AddRange(expandIdList);
                list.AddRange(this.SelectJournalCalculationData(blockCondition));
            }

            return (list);
        }

        /// <summary>
        /// Builds and runs one journal query: the shared SELECT with joins, the JournalData filters
        /// from the condition, then one of two JournalShikin phrases chosen by the tax flag. The
        /// order of these appends is the order of the SQL text, so the JournalData filters have to
        /// come before the phrase that begins with AND.
        /// </summary>
        private List<CalculationDataFromJournal> SelectJournalCalculationData(BEAccCondition condition)
        {
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(this.CreateSelectPhraseJournalCalculationData());
            this.AppendWherePhraseJournalCalculationData_JournalData(whereQuery, condition);
            // With IsInTax true, rows qualify when CfReplaceClass or CfPLTradeMode is set;
            // otherwise the Exclude phrase also lets rows through when CfAutoCalcTaxMode is set.
            if (condition.OtherCondition.IsInTax == true)
            {
                this.AppendWherePhraseJournalCalculationData_JournalShikin_Include(whereQuery);
            }
            else
            {
                this.AppendWherePhraseJournalCalculationData_JournalShikin_Exclude(whereQuery);
            }

            whereQuery.AppendQuery(";");

            return (this.ReadJournalCalculationData(whereQuery));
        }

        /// <summary>
        /// SELECT text for the journal query. JournalData lines are joined to JournalRem on
        /// HeaderId and LineNumber, and to JournalShikin on HeaderId, DrCrMode and LineNumber, so
        /// only lines with a matching row in both tables come back. Column order here is the order
        /// CreateJournalCalculationDataFromReader reads by position: six JournalData columns,
        /// eighteen JournalShikin columns, then InTranType, 25 in all.
        /// </summary>
        private string CreateSelectPhraseJournalCalculationData()
        {
            StringBuilder sqlQuery = new StringBuilder();
            // DrCrMode appears twice, once from JournalData here and once from JournalShikin on
            // the next line; both are read by position, never by name.
            sqlQuery.AppendFormat("SELECT {0}.DrCrMode, {0}.KmkId, {0}.HojoId, {0}.ShoId, {0}.Money, {0}.TaxMoney, ", TableName.JournalData);
            sqlQuery.AppendFormat("{0}.DrCrMode, {0}.CfReplaceClass, {0}.CfDirectKmkId, {0}.CfDirectCyuId, {0}.CfDirectShoId, ", TableName.JournalShikin);
            sqlQuery.AppendFormat("{0}.CfDirectTaxKmkId, {0}.CfDirectTaxCyuId, {0}.CfDirectTaxShoId, ", TableName.JournalShikin);
            sqlQuery.AppendFormat("{0}.CfIndirectKmkId, {0}.CfIndirectCyuId, {0}.CfIndirectShoId, {0}.CfIndirectTaxKmkId, {0}.CfIndirectTaxCyuId, {0}.CfIndirectTaxShoId, ", TableName.JournalShikin);
            sqlQuery.AppendFormat("{0}.CfAdjustmentKmkId, {0}.CfAdjustmentCyuId, {0}.CfAdjustmentShoId, {0}.CfPLTradeMode, ", TableName.JournalShikin);
            sqlQuery.AppendFormat("{0}.InTranType ", TableName.JournalRem); // 消費税-入出金の取引区分.
            sqlQuery.AppendFormat("FROM {0} ", TableName.JournalData);
            sqlQuery.AppendFormat("INNER JOIN {0} ", TableName.JournalRem);
            sqlQuery.AppendFormat("ON {0}.HeaderId = {1}.HeaderId AND {0}.LineNumber = {1}.LineNumber ", TableName.JournalData, TableName.JournalRem);
            sqlQuery.AppendFormat("INNER JOIN {0} ", TableName.JournalShikin);
            sqlQuery.AppendFormat("ON {0}.HeaderId = {1}.HeaderId AND {0}.DrCrMode = {1}.DrCrMode AND {0}.LineNumber = {1}.LineNumber ", TableName.JournalData, TableName.JournalShikin);

            return (sqlQuery.ToString());
        }

        /// <summary>
        /// Adds the JournalData filters: registered state, a DateClass range, then a manager or BU
        /// filter chosen by the condition type. The state filter is always added first, so the
        /// JournalShikin phrase that follows, which begins with AND, always comes after an earlier
        /// filter.
        /// </summary>
        private void AppendWherePhraseJournalCalculationData_JournalData(WhereQueryBuilder whereQuery, BEAccCondition condition)
        {
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "JournalData.State", JournalState.Registered, null);

            // Each bound combines a calculation date with its journal class through
            // BEJournalTool.GetDateClass, so the range is compared on JournalData.DateClass rather
            // than on a plain date.
            int dateClass_From = BEJournalTool.GetDateClass(condition.CalcDateFrom, condition.JournalClassFrom);
            int dateClass_To = BEJournalTool.GetDateClass(condition.CalcDateTo, condition.JournalClassTo);
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Between, "JournalData.DateClass", 0, new List<int>() { dateClass_From, dateClass_To });

            // Mgr type: an Id of 0 adds no manager filter, so rows from every manager within the
            // date range come back.
            if (condition.MgrBu.Type == MgrBuConditionType.Mgr)
            {
                if (condition.MgrBu.Id != 0)
                {
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "JournalData.MgrId", condition.MgrBu.Id, null);
                }
            }
            else
            {
                // The MgrGroup and BuGroup lists both filter JournalData.BuId with IN; when
                // reached through the block methods these lists hold at most MaxConditionItemCount
                // IDs.
                if (condition.MgrBu.Type == MgrBuConditionType.MgrGroup)
                {
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.In, "JournalData.BuId", 0, condition.MgrBu.MgrGroup.ExpandIdList);
                }
                else if (condition.MgrBu.Type == MgrBuConditionType.BuGroup)
                {
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.In, "JournalData.BuId", 0, condition.MgrBu.BuGroup.ExpandIdList);
                }
                else if (condition.MgrBu.Type == MgrBuConditionType.Bu)
                {
                    // A Bu Id of 0 adds no BU filter, and any type not matched in this chain adds
                    // none either.
                    if (condition.MgrBu.Id != 0)
                    {
                        WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "JournalData.BuId", condition.MgrBu.Id, null);
                    }
                }
            }
        }

        /// <summary>
        /// Both flags are bound as Int16 1 (Convert.ToInt16(true)), matching the 0/1 values read
        /// back with GetInt16. The parameter names are fixed, and each caller adds only one of this
        /// phrase or the Exclude phrase to a builder.
        /// </summary>
        private void AppendWherePhraseJournalCalculationData_JournalShikin_Include(WhereQueryBuilder whereQuery)
        {
            whereQuery.AppendQueryFormat("AND ({0}.CfReplaceClass = @CfReplaceClass OR {0}.CfPLTradeMode = @CfPLTradeMode) ", TableName.JournalShikin);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CfReplaceClass", DbType.Int16, Convert.ToInt16(true)));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CfPLTradeMode", DbType.Int16, Convert.ToInt16(true)));
        }

        /// <summary>
        /// Like the Include phrase but with a third OR branch on CfAutoCalcTaxMode, so it matches
        /// every row the Include phrase does plus rows whose only set flag is CfAutoCalcTaxMode.
        /// </summary>
        private void AppendWherePhraseJournalCalculationData_JournalShikin_Exclude(WhereQueryBuilder whereQuery)
        {
            whereQuery.AppendQueryFormat("AND ({0}.CfReplaceClass = @CfReplaceClass OR {0}.CfPLTradeMode = @CfPLTradeMode OR {0}.CfAutoCalcTaxMode = @CfAutoCalcTaxMode) ", TableName.JournalShikin);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CfReplaceClass", DbType.Int16, Convert.ToInt16(true)));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CfPLTradeMode", DbType.Int16, Convert.ToInt16(true)));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CfAutoCalcTaxMode", DbType.Int16, Convert.ToInt16(true)));
        }

        /// <summary>
        /// Executes the built text with its collected parameters and maps each row; the using block
        /// disposes the reader even if mapping throws. No rows give an empty list, never null.
        /// </summary>
        private List<CalculationDataFromJournal> ReadJournalCalculationData(WhereQueryBuilder whereQuery)
        {
            List<CalculationDataFromJournal> list = new List<CalculationDataFromJournal>();

            Database database = new Database();
            using (IDataReader reader = database.ExecuteReader(whereQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    list.Add(this.CreateJournalCalculationDataFromReader(reader));
                }
            }

            return (list);
        }

        /// <summary>
        /// Reads by position, so the columns must stay in the exact order of
        /// CreateSelectPhraseJournalCalculationData. Int16 flags become true for any non-zero value
        /// and false only for 0. ID columns go through TableGateway.FromDBInt, while Money,
        /// TaxMoney and the Int16 columns are read directly.
        /// </summary>
        private CalculationDataFromJournal CreateJournalCalculationDataFromReader(IDataReader reader)
        {
            CalculationDataFromJournal entity = new CalculationDataFromJournal();
            int ordinal = 0;
            entity.DataDrCrMode = (DrCrMode)reader.GetInt16(ordinal++);
            entity.KmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.HojoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.ShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.Money = reader.GetDecimal(ordinal++);
            entity.TaxMoney = reader.GetDecimal(ordinal++);

            // Ordinal 6 is the JournalShikin DrCrMode, kept apart from the JournalData one read at
            // ordinal 0.
            entity.ShikinDrCrMode = (DrCrMode)reader.GetInt16(ordinal++);
            entity.CfReplaceClass = reader.GetInt16(ordinal++) == 0 ? false : true;
            entity.CfDirectKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectTaxKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectTaxCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectTaxShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectTaxKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectTaxCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectTaxShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfAdjustmentKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfAdjustmentCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfAdjustmentShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfPLTradeMode = reader.GetInt16(ordinal++) == 0 ? false : true;
            // InTranType is the last column, ordinal 24, taken from JournalRem.
            entity.InTranType = (InTranType)reader.GetInt16(ordinal++);

            return (entity);
        }

        #endregion

        #region CalculationDataFromCashFlowAdjustedJournalData

        /// <summary>
        /// Adjusted-journal counterpart of SelectCalculationDataFromJournal with the same dispatch:
        /// oversized group lists are queried in blocks, anything else in one query. No tax flag
        /// applies here.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public List<CalculationDataFromCashFlowAdjustedJournalData> SelectCalculationDataFromCashFlowAdjustedJournalData(BEAccCondition condition)
        {
            if (condition.MgrBu.Type == MgrBuConditionType.MgrGroup && this.IsMgrGroupAndOverParameterCount(condition.MgrBu))
            {
                return (this.SelectCashFlowAdjustedJournalDataCalculationDataByBlock_MgrGroup(condition));
            }
            else if (condition.MgrBu.Type == MgrBuConditionType.BuGroup && this.IsBuGroupAndOverParameterCount(condition.MgrBu))
            {
                return (this.SelectCashFlowAdjustedJournalDataCalculationDataByBlock_BuGroup(condition));
            }
            else
            {
                return (this.SelectCashFlowAdjustedJournalDataCalculationData(condition));
            }
        }

        /// <summary>
        /// Block loop over the manager group's ID list, slicing exactly as the journal version does
        /// but running the adjusted-journal query for each slice.
        /// </summary>
        private List<CalculationDataFromCashFlowAdjustedJournalData> SelectCashFlowAdjustedJournalDataCalculationDataByBlock_MgrGroup(BEAccCondition condition)
        {
            List<CalculationDataFromCashFlowAdjustedJournalData> list = new List<CalculationDataFromCashFlowAdjustedJournalData>();
            // The clone is reused across blocks; only its manager group ID list changes between
            // queries.
            BEAccCondition blockCondition = condition.Clone();
            for (int start = 0; start < condition.MgrBu.MgrGroup.ExpandIdList.Count; start += DACashFlowStatement.MaxConditionItemCount)
            {
                List<int> expandIdList = null;
                if ((start + DACashFlowStatement.MaxConditionItemCount) >= condition.MgrBu.MgrGroup.ExpandIdList.Count)
                {
                    expandIdList = condition.MgrBu.MgrGroup.ExpandIdList.GetRange(start, condition.MgrBu.MgrGroup.ExpandIdList.Count - start);
                }
                else
                {
                    expandIdList = condition.MgrBu.MgrGroup.ExpandIdList.GetRange(start, DACashFlowStatement.MaxConditionItemCount);
                }

                blockCondition.MgrBu.MgrGroup.ExpandIdList.Clear();
                blockCondition.MgrBu.MgrGroup.ExpandIdList.AddRange(expandIdList);
                list.AddRange(this.SelectCashFlowAdjustedJournalDataCalculationData(blockCondition));
            }

            return (list);
        }

        /// <summary>
        /// BU-group block loop for adjusted-journal rows; slicing and concatenation match
        /// SelectJournalCalculationDataByBlock_BuGroup.
        /// </summary>
        private List<CalculationDataFromCashFlowAdjustedJournalData> SelectCashFlowAdjustedJournalDataCalculationDataByBlock_BuGroup(BEAccCondition condition)
        {
            List<CalculationDataFromCashFlowAdjustedJournalData> list = new List<CalculationDataFromCashFlowAdjustedJournalData>();
            BEAccCondition blockCondition = condition.Clone();
            for (int start = 0; start < condition.MgrBu.BuGroup.ExpandIdList.Count; start += DACashFlowStatement.MaxConditionItemCount)
            {
                List<int> expandIdList = null;
                if ((start + DACashFlowStatement.MaxConditionItemCount) >= condition.MgrBu.BuGroup.ExpandIdList.Count)
                {
                    expandIdList = condition.MgrBu.BuGroup.ExpandIdList.GetRange(start, condition.MgrBu.BuGroup.ExpandIdList.Count - start);
                }
                else
                {
                    expandIdList = condition.MgrBu.BuGroup.ExpandIdList.GetRange(start, DACashFlowStatement.MaxConditionItemCount);
                }

                blockCondition.MgrBu.BuGroup.ExpandIdList.Clear();
                blockCondition.MgrBu.BuGroup.ExpandIdList.AddRange(expandIdList);
                list.AddRange(this.SelectCashFlowAdjustedJournalDataCalculationData(blockCondition));
            }

            return (list);
        }

        /// <summary>
        /// Single adjusted-journal query: a plain SELECT from one table with no joins, then the
        /// condition filters.
        /// </summary>
        private List<CalculationDataFromCashFlowAdjustedJournalData> SelectCashFlowAdjustedJournalDataCalculationData(BEAccCondition condition)
        {
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(this.CreateSelectPhraseCashFlowAdjustedJournalData());
            this.AppendWherePhraseCashFlowAdjustedJournalData(whereQuery, condition);

            whereQuery.AppendQuery(";");

            return (this.ReadCashFlowAdjustedJournalDataCalculationData(whereQuery));
        }

        private string CreateSelectPhraseCashFlowAdjustedJournalData()
        {
            StringBuilder sqlQuery = new StringBuilder();
            // Five columns in the order CreateCashFlowAdjustedJournalDataCalculationDataFromReader
            // reads them; unlike the journal query there is no TaxMoney and no mapping columns.
            sqlQuery.AppendFormat("SELECT DrCrMode, KmkId, HojoId, ShoId, Money FROM {0} ", TableName.CashFlowAdjustedJournalData);

            return (sqlQuery.ToString());
        }

        private void AppendWherePhraseCashFlowAdjustedJournalData(WhereQueryBuilder whereQuery, BEAccCondition condition)
        {
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "CashFlowAdjustedJournalData.State", JournalState.Registered, null);
            // This table is filtered on its Date column with the raw calculation dates cast to
            // int; the journal classes in the condition play no part, unlike the DateClass range
            // used for JournalData.
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Between, "CashFlowAdjustedJournalData.Date", 0, new List<int>() { (int)condition.CalcDateFrom, (int)condition.CalcDateTo });

            // Manager and BU filtering follows the same rules as the journal query: an Id of 0
            // adds nothing, and both group types use IN on BuId.
            if (condition.MgrBu.Type == MgrBuConditionType.Mgr)
            {
                if (condition.MgrBu.Id != 0)
                {
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "CashFlowAdjustedJournalData.MgrId", condition.MgrBu.Id, null);
                }
            }
            else
            {
                if (condition.MgrBu.Type == MgrBuConditionType.MgrGroup)
                {
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.In, "CashFlowAdjustedJournalData.BuId", 0, condition.MgrBu.MgrGroup.ExpandIdList);
                }
                else if (condition.MgrBu.Type == MgrBuConditionType.BuGroup)
                {
                    WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.In, "CashFlowAdjustedJournalData.BuId", 0, condition.MgrBu.BuGroup.ExpandIdList);
                }
                else if (condition.MgrBu.Type == MgrBuConditionType.Bu)
                {
                    if (condition.MgrBu.Id != 0)
                    {
                        WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "CashFlowAdjustedJournalData.BuId", condition.MgrBu.Id, null);
                    }
                }
            }            
        }

        /// <summary>
        /// Same read loop as ReadJournalCalculationData, mapping each row into an adjusted-journal
        /// entity.
        /// </summary>
        private List<CalculationDataFromCashFlowAdjustedJournalData> ReadCashFlowAdjustedJournalDataCalculationData(WhereQueryBuilder whereQuery)
        {
            List<CalculationDataFromCashFlowAdjustedJournalData> list = new List<CalculationDataFromCashFlowAdjustedJournalData>();

            Database database = new Database();
            using (IDataReader reader = database.ExecuteReader(whereQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    list.Add(this.CreateCashFlowAdjustedJournalDataCalculationDataFromReader(reader));
                }
            }

            return (list);
        }

        /// <summary>
        /// Ordinals 0 to 4 follow the SELECT list: DrCrMode, KmkId, HojoId, ShoId, Money.
        /// </summary>
        private CalculationDataFromCashFlowAdjustedJournalData CreateCashFlowAdjustedJournalDataCalculationDataFromReader(IDataReader reader)
        {
            CalculationDataFromCashFlowAdjustedJournalData entity = new CalculationDataFromCashFlowAdjustedJournalData();
            int ordinal = 0;
            entity.DrCrMode = (DrCrMode)reader.GetInt16(ordinal++);
            entity.KmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.HojoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.ShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.Money = reader.GetDecimal(ordinal++);
            return (entity);
        }

        #endregion

        #region CalculationDataFromJournal_AnnualUpdate

        /// <summary>
        /// Annual-update read with the Include JournalShikin phrase. There is no condition, so
        /// every registered journal line with CfReplaceClass or CfPLTradeMode set is read, across
        /// all dates, managers and BUs.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public List<CalculationDataFromJournal_AnnualUpdate> SelectCalculationDataFromJournal_AnnualUpdate_Include()
        {
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(this.CreateSelectPhraseJournalCalculationData_AnnualUpdate());
            this.AppendWherePhraseJournalCalculationData_JournalData_AnnualUpdate(whereQuery);
            this.AppendWherePhraseJournalCalculationData_JournalShikin_Include(whereQuery);

            whereQuery.AppendQuery(";");

            return (this.ReadJournalCalculationData_AnnualUpdate(whereQuery));
        }

        /// <summary>
        /// Same as the Include variant but with the Exclude phrase, which also admits rows flagged
        /// only by CfAutoCalcTaxMode.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public List<CalculationDataFromJournal_AnnualUpdate> SelectCalculationDataFromJournal_AnnualUpdate_Exclude()
        {
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(this.CreateSelectPhraseJournalCalculationData_AnnualUpdate());
            this.AppendWherePhraseJournalCalculationData_JournalData_AnnualUpdate(whereQuery);
            this.AppendWherePhraseJournalCalculationData_JournalShikin_Exclude(whereQuery);

            whereQuery.AppendQuery(";");

            return (this.ReadJournalCalculationData_AnnualUpdate(whereQuery));
        }

        /// <summary>
        /// Journal SELECT with MgrId, DateClass and BuId added to the JournalData columns, since no
        /// filter narrows them and each row carries them instead. The joins match the
        /// condition-driven query; 28 columns are read back by position.
        /// </summary>
        private string CreateSelectPhraseJournalCalculationData_AnnualUpdate()
        {
            StringBuilder sqlQuery = new StringBuilder();
            sqlQuery.AppendFormat("SELECT {0}.MgrId, {0}.DrCrMode, {0}.DateClass, {0}.BuId, {0}.KmkId, {0}.HojoId, {0}.ShoId, {0}.Money, {0}.TaxMoney, ", TableName.JournalData);
            sqlQuery.AppendFormat("{0}.DrCrMode, {0}.CfReplaceClass, {0}.CfDirectKmkId, {0}.CfDirectCyuId, {0}.CfDirectShoId, ", TableName.JournalShikin);
            sqlQuery.AppendFormat("{0}.CfDirectTaxKmkId, {0}.CfDirectTaxCyuId, {0}.CfDirectTaxShoId, ", TableName.JournalShikin);
            sqlQuery.AppendFormat("{0}.CfIndirectKmkId, {0}.CfIndirectCyuId, {0}.CfIndirectShoId, {0}.CfIndirectTaxKmkId, {0}.CfIndirectTaxCyuId, {0}.CfIndirectTaxShoId, ", TableName.JournalShikin);
            sqlQuery.AppendFormat("{0}.CfAdjustmentKmkId, {0}.CfAdjustmentCyuId, {0}.CfAdjustmentShoId, {0}.CfPLTradeMode, ", TableName.JournalShikin);
            sqlQuery.AppendFormat("{0}.InTranType ", TableName.JournalRem);
            sqlQuery.AppendFormat("FROM {0} ", TableName.JournalData);
            sqlQuery.AppendFormat("INNER JOIN {0} ", TableName.JournalRem);
            sqlQuery.AppendFormat("ON {0}.HeaderId = {1}.HeaderId AND {0}.LineNumber = {1}.LineNumber ", TableName.JournalData, TableName.JournalRem);
            sqlQuery.AppendFormat("INNER JOIN {0} ", TableName.JournalShikin);
            sqlQuery.AppendFormat("ON {0}.HeaderId = {1}.HeaderId AND {0}.DrCrMode = {1}.DrCrMode AND {0}.LineNumber = {1}.LineNumber ", TableName.JournalData, TableName.JournalShikin);

            return (sqlQuery.ToString());
        }

        /// <summary>
        /// Only the registered-state filter is added; it also gives the following AND phrase an
        /// earlier filter to follow.
        /// </summary>
        private void AppendWherePhraseJournalCalculationData_JournalData_AnnualUpdate(WhereQueryBuilder whereQuery)
        {
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "JournalData.State", JournalState.Registered, null);
        }

        private List<CalculationDataFromJournal_AnnualUpdate> ReadJournalCalculationData_AnnualUpdate(WhereQueryBuilder whereQuery)
        {
            List<CalculationDataFromJournal_AnnualUpdate> list = new List<CalculationDataFromJournal_AnnualUpdate>();

            Database database = new Database();
            using (IDataReader reader = database.ExecuteReader(whereQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    list.Add(this.CreateJournalCalculationDataFromReader_AnnualUpdate(reader));
                }
            }

            return (list);
        }

        /// <summary>
        /// Ordinals 0 to 8 are MgrId, DataDrCrMode, DateClass, BuId, KmkId, HojoId, ShoId, Money
        /// and TaxMoney; from ordinal 9 the layout matches CreateJournalCalculationDataFromReader
        /// shifted by three.
        /// </summary>
        private CalculationDataFromJournal_AnnualUpdate CreateJournalCalculationDataFromReader_AnnualUpdate(IDataReader reader)
        {
            CalculationDataFromJournal_AnnualUpdate entity = new CalculationDataFromJournal_AnnualUpdate();
            int ordinal = 0;
            entity.MgrId = TableGateway.FromDBInt(reader, ordinal++);
            entity.DataDrCrMode = (DrCrMode)reader.GetInt16(ordinal++);
            entity.DateClass = TableGateway.FromDBInt(reader, ordinal++);
            entity.BuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.KmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.HojoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.ShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.Money = reader.GetDecimal(ordinal++);
            entity.TaxMoney = reader.GetDecimal(ordinal++);

            entity.ShikinDrCrMode = (DrCrMode)reader.GetInt16(ordinal++);
            entity.CfReplaceClass = reader.GetInt16(ordinal++) == 0 ? false : true;
            entity.CfDirectKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectTaxKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectTaxCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfDirectTaxShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectTaxKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectTaxCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfIndirectTaxShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfAdjustmentKmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfAdjustmentCyuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfAdjustmentShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.CfPLTradeMode = reader.GetInt16(ordinal++) == 0 ? false : true;
            entity.InTranType = (InTranType)reader.GetInt16(ordinal++);

            return (entity);
        }

        #endregion

        #region CalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate

        /// <summary>
        /// Reads every registered adjusted-journal row, with no date, manager or BU filter.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public List<CalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate> SelectCalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate()
        {
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(this.CreateSelectPhraseCashFlowAdjustedJournalData_AnnualUpdate());
            this.AppendWherePhraseCashFlowAdjustedJournalData_AnnualUpdate(whereQuery);

            whereQuery.AppendQuery(";");

            return (this.ReadCashFlowAdjustedJournalDataCalculationData_AnnualUpdate(whereQuery));
        }

        private string CreateSelectPhraseCashFlowAdjustedJournalData_AnnualUpdate()
        {
            StringBuilder sqlQuery = new StringBuilder();
            // Column order is MgrId, DrCrMode, Date, KmkId, HojoId, ShoId, BuId, Money; BuId sits
            // after ShoId here, and the reader follows this same order.
            sqlQuery.AppendFormat("SELECT MgrId, DrCrMode, Date, KmkId, HojoId, ShoId, BuId, Money FROM {0} ", TableName.CashFlowAdjustedJournalData);

            return (sqlQuery.ToString());
        }

        private void AppendWherePhraseCashFlowAdjustedJournalData_AnnualUpdate(WhereQueryBuilder whereQuery)
        {
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "CashFlowAdjustedJournalData.State", JournalState.Registered, null);
        }

        private List<CalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate> ReadCashFlowAdjustedJournalDataCalculationData_AnnualUpdate(WhereQueryBuilder whereQuery)
        {
            List<CalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate> list = new List<CalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate>();

            Database database = new Database();
            using (IDataReader reader = database.ExecuteReader(whereQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    list.Add(this.CreateCashFlowAdjustedJournalDataCalculationDataFromReader_AnnualUpdate(reader));
                }
            }

            return (list);
        }

        /// <summary>
        /// Reads the eight columns by position; Date goes through TableGateway.FromDBInt like the
        /// ID columns.
        /// </summary>
        private CalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate CreateCashFlowAdjustedJournalDataCalculationDataFromReader_AnnualUpdate(IDataReader reader)
        {
            CalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate entity = new CalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate();
            int ordinal = 0;
            entity.MgrId = TableGateway.FromDBInt(reader, ordinal++);
            entity.DrCrMode = (DrCrMode)reader.GetInt16(ordinal++);
            entity.Date = TableGateway.FromDBInt(reader, ordinal++);
            entity.KmkId = TableGateway.FromDBInt(reader, ordinal++);
            entity.HojoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.ShoId = TableGateway.FromDBInt(reader, ordinal++);
            entity.BuId = TableGateway.FromDBInt(reader, ordinal++);
            entity.Money = reader.GetDecimal(ordinal++);
            return (entity);
        }

        #endregion
    }
}
