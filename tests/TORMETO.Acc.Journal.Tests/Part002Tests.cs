/*
 * Unit tests for accounting helpers in the journal module. Each test builds a small input by hand
 * and checks a tool's output with xUnit asserts: money rounding, comparison columns, date and
 * month validation, display text, tax, line flags, journal blocks, clones, query operators, bank
 * transfer filtering and a received deposit journal. No test depends on another or on shared
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    public class Part002Tests
    {
        [Fact]
        public void MoneyTool_RoundsToTheMonetaryUnit()
        {
            // RoundOffUnit gives the count of units, RoundOffUnitEx multiplies it back.
            Assert.Equal(12m, MoneyTool.RoundOffUnit(12345m, MonetaryUnitType.RoundOff1K));
            // 12,345 rounded up to the hundred is 12,400.
            Assert.Equal(12400m, MoneyTool.RoundOffUnitEx(12345m, MonetaryUnitType.RoundUp100));
            // Rounding down to the thousand drops the whole 999 remainder, so 12,999 becomes
            // 12,000.
            Assert.Equal(12000m, MoneyTool.RoundOffUnitEx(12999m, MonetaryUnitType.RoundDown1K));
        }

        [Fact]
        public void TrialBalancePastComparison_ColumnsFromOldestYear()
        {
            // Columns run from the oldest year to the current one.
            Assert.Equal(new List<YearColumnType> { YearColumnType.Before1Year, YearColumnType.Current },
                TrialBalancePastComparisonTool.GetYearColumnTypeList(ComparePeriod.Two, false));
            // With the second argument true, a Difference0Minus1 column is appended after the year
            // columns.
            Assert.Equal(new List<YearColumnType> { YearColumnType.Before1Year, YearColumnType.Current, YearColumnType.Difference0Minus1 },
                TrialBalancePastComparisonTool.GetYearColumnTypeList(ComparePeriod.Two, true));
        }

        [Fact]
        public void AccEntityValidator_PeriodEndDateAtMostOneYear()
        {
            // A period from 1 April to 31 March of the next year spans exactly one year, so it is
            // accepted.
            Assert.True(AccEntityValidator.IsSafePeriodEndDate(new IntDate(20230401), new IntDate(20240331)));
            // Ending on 1 April of the next year is one day longer than a year, so it is refused.
            Assert.False(AccEntityValidator.IsSafePeriodEndDate(new IntDate(20230401), new IntDate(20240401)));
            // An end date before the start date makes the checking method throw rather than return
            // false.
            Assert.Throws<TormetoBEEndDateException>(() => AccEntityValidator.CheckPeriodEndDate(new IntDate(20230401), new IntDate(20230301)));
        }

        [Fact]
        public void BudgetMonth_AcceptsOneToTwelve()
        {
            // Twelve is the highest month accepted.
            Assert.True(BEBudgetMonthlyItem.ValidateMonth(12, false, null));
            // With the flag false, an out-of-range month gives false instead of an exception.
            Assert.False(BEBudgetMonthlyItem.ValidateMonth(13, false, null));
            // With the flag true, month 0 throws a range exception.
            Assert.Throws<TormetoBERangeException>(() => BEBudgetMonthlyItem.ValidateMonth(0, true, null));
        }

        [Fact]
        public void YearBefore_NamesThePastTerm()
        {
            // The term number is the given current term less the years back: 10 - 2 = 8.
            Assert.Equal("第８期", YearBefore.Before2Year.ToStringEx(10));
            // Four years back from term 4 is term 0, which yields an empty string.
            Assert.Equal(string.Empty, YearBefore.Before4Year.ToStringEx(4));
            Assert.Equal("指定なし", YearBefore.None.ToStringEx(1));
        }

        [Fact]
        public void TaxCalcMode_DisplayText()
        {
            Assert.Equal("内税自動計算", TaxCalcMode.In.ToStringEx());
            // Out maps to the ">" symbol.
            Assert.Equal(">", TaxCalcMode.Out.ToStringExSymbol());
            // NoAssign has no symbol.
            Assert.Equal(string.Empty, TaxCalcMode.NoAssign.ToStringExSymbol());
        }

        [Fact]
        public void Reserve_OrdinalWeekdaysAndMonths()
        {
            // Second and last Monday of December 2024: the 9th and the 30th.
            Assert.Equal(new List<IntDate> { new IntDate(20241209), new IntDate(20241230) },
                ReserveTool.GetDateListByOrdinalDayOfWeek(2024, 12, WeekIndexFlags.Second | WeekIndexFlags.Last, DayOfWeekFlags.Monday));
            // Month flags come back as month numbers in ascending order.
            Assert.Equal(new List<int> { 3, 12 }, ReserveTool.GetMonthList(MonthFlags.March | MonthFlags.December));
        }

        [Fact]
        public void Hojo_FirstOfEachUnionIdKept()
        {
            // a and b share union id 1, so b is the duplicate.
            var a = new BEHojo { HojoUnionId = 1 };
            var b = new BEHojo { HojoUnionId = 1 };
            var c = new BEHojo { HojoUnionId = 2 };
            // Only the first entry for each union id survives, and list order is kept.
            Assert.Equal(new List<BEHojo> { a, c }, HojoTool.PickOutOverlappingHojo(new List<BEHojo> { a, b, c }));
        }

        [Fact]
        public void TaxTool_InsideAndOutsideTax()
        {
            // 10% tax: 1,100 tax-included holds 100; 1,005 tax-excluded gives 100.5.
            Assert.Equal(100m, TaxTool.Calculate(1100m, 0.1m, TaxCalcMode.In, TaxRoundType.Floor));
            // 1,005 × 0.1 = 100.5, which the floor rounding turns into 100.
            Assert.Equal(100m, TaxTool.Calculate(1005m, 0.1m, TaxCalcMode.Out, TaxRoundType.Floor));
            // The same 100.5 rounded up gives 101.
            Assert.Equal(101m, TaxTool.Calculate(1005m, 0.1m, TaxCalcMode.Out, TaxRoundType.Ceiling));
            // The fifth argument scales the tax: 1,000 × 0.1 = 100, then × 0.8 = 80.
            Assert.Equal(80m, TaxTool.Calculate(1000m, 0.1m, TaxCalcMode.Out, TaxRoundType.Floor, 0.8m));
            // Mode None yields no tax whatever the rate.
            Assert.Equal(0m, TaxTool.Calculate(1000m, 0.1m, TaxCalcMode.None, TaxRoundType.Floor));
        }
            /// <summary>
            /// Koeki62 balance sheet: the line row should follow the rightmost amount column of the
            /// row above it.
            /// </summary>
            [Fact]
        public void FinancialStatements_Koeki62BalanceLineFollowsRightmostAmount()
        {
            // On a Koeki62 balance sheet a line row is drawn under the rightmost column holding an amount in the row above.
            var kmk = new BEFinancialStatements { DisplayItemType = FsDisplayItemType.Kmk, PaperType = NpcPaperType.BS, HasMoney1 = true, HasMoney2 = true };
            // The line row has no amounts of its own; its flags are set from the row above.
            var line = new BEFinancialStatements { DisplayItemType = FsDisplayItemType.SingleLine, PaperType = NpcPaperType.BS };
            FinancialStatementsTool.SetLineFlags(new List<BEFinancialStatements> { kmk, line }, NpcProductType.Koeki62);
            // Both amount columns are filled, so the line goes under Money2.
            Assert.Equal(FinancialStatementsLineFlags.Money2, line.LineFlags);
            kmk.HasMoney2 = false;
            // Flags are recomputed on each call, so clearing Money2 moves the line to Money1.
            FinancialStatementsTool.SetLineFlags(new List<BEFinancialStatements> { kmk, line }, NpcProductType.Koeki62);
            Assert.Equal(FinancialStatementsLineFlags.Money1, line.LineFlags);
        }

        [Fact]
        public void JournalTool_SplitsIntoAtMostFiveBlocks()
        {
            // The block size is rounded up: 11 journals give blocks of 3, 3, 3 and 2; 3 journals give three of one.
            List<List<int>> blocks = BEJournalTool.CreateDelimitsBlock(new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 });
            Assert.Equal(new[] { 3, 3, 3, 2 }, blocks.ConvertAll(b => b.Count));
            // The last block holds the remainder, and items keep their input order.
            Assert.Equal(new List<int> { 10, 11 }, blocks[3]);
            // Three items with a block size of one give three blocks rather than five.
            Assert.Equal(3, BEJournalTool.CreateDelimitsBlock(new List<int> { 1, 2, 3 }).Count);
            // An empty list gives no blocks at all.
            Assert.Empty(BEJournalTool.CreateDelimitsBlock(new List<int>()));
        }

        [Fact]
        public void NextYearDate_FollowsTheCurrentTermEnd()
        {
            var comp = new BEComp { EndDate = new IntDate(20240331) };
            // The next term starts the day after the current end.
            Assert.Equal(new IntDate(20240401), NextYearDateTool.CalcNextStartDate(comp));
            // The next end date is the current end date plus one year.
            Assert.Equal(new IntDate(20250331), NextYearDateTool.CalcNextEndDate(comp));

            comp.EndDate = new IntDate(20240228);
            // 28 February 2024 is not the month end in a leap year, so the next end stays on the
            // 28th rather than moving to the last day of February.
            Assert.Equal(new IntDate(20250228), NextYearDateTool.CalcNextEndDate(comp));
        }

        [Fact]
        public void BuZanReportItems_CloneToTheirOwnType()
        {
            // Clone returns the concrete item type and copies Zan.
            Assert.Equal(5m, Assert.IsType<BEBuZanReportZanItem>((object)new BEBuZanReportZanItem { Zan = 5m }.Clone()).Zan);
            Assert.IsType<BEBuZanReportBudgetItem>((object)new BEBuZanReportBudgetItem().Clone());
            Assert.IsType<BEBuZanReportMonthlyItem>((object)new BEBuZanReportMonthlyItem().Clone());
        }

        [Fact]
        public void BudgetBalanceCondition_RejectsOnlyHeadingSubjects()
        {
            // A subject with no group level and the 当初予算使用可 flag is accepted.
            var kmk = new BEKmk { KmkGroupLevel = KmkGroupLevel.None, ExpansionParameter = KmkExpansionFlags.当初予算使用可 };
            Assert.True(BEBudgetBalanceCondition.ValidateKmk(kmk, false, null));
            kmk.KmkGroupLevel = KmkGroupLevel.Level2;
            // The same subject at Level2 is a heading, so it is refused.
            Assert.False(BEBudgetBalanceCondition.ValidateKmk(kmk, false, null));
        }

        [Fact]
        public void KmkAttributeConditions_ProductTypeListSearchesByTheList()
        {
            var types = new List<NpcProductType> { NpcProductType.Koeki20, NpcProductType.Koeki62 };
            // A product type list sets the operator from the list: Collection on the attribute
            // condition.
            Assert.Equal(WhereQueryOperator.Collection, new BEKmkAttributeCondition { ProductTypeCollection = types }.ProductTypeOperator);
            // The same list on the group condition gives In.
            Assert.Equal(WhereQueryOperator.In, new BEKmkAttributeGroupCondition { ProductTypeCollection = types }.ProductTypeOperator);
            // A single product type gives Equal.
            Assert.Equal(WhereQueryOperator.Equal, new BEKmkAttributeGroupCondition { ProductType = NpcProductType.Koeki20 }.ProductTypeOperator);
        }

        [Fact]
        public void BankTransferRequestFormJournal_KeepsOnlyTransferSourceLines()
        {
            // Bank transfer 3 is tied to union id 5, and only hojo 7 belongs to that union.
            var source = new BEHojo { Id = 7, HojoUnionId = 5, BankTransferMode = BankTransferMode.BankTransfer };
            var other = new BEHojo { Id = 8, HojoUnionId = 6, BankTransferMode = BankTransferMode.BankTransfer };
            var lines = new List<BEBankTransferRequestFormDetail>
            {
                new BEBankTransferRequestFormDetail { SlipData = new BEInputSlipData { HeaderId = 1, LineNumber = 1, DrHojoId = 7, CrHojoId = 8 }, DrMatchHojoId = 8 },
                new BEBankTransferRequestFormDetail { SlipData = new BEInputSlipData { HeaderId = 1, LineNumber = 2, DrHojoId = 8, CrHojoId = 8 } },
            };
            var result = BIBankTransferRequestFormJournalResult.PostprocessingReadOutput(lines, new List<BEBankTransfer> { new BEBankTransfer { Id = 3, HojoUnionId = 5 }, new BEBankTransfer { Id = 4, HojoUnionId = 6 } }, 3,
                new List<BEBankTransferRequestFormHeader>(), new List<BEMgr>(), new List<BEKmk>(), new List<BEHojo> { source, other },
                new List<BETaxClass>(), new List<BELabel>(), new List<BEBu>(), NpcProductType.Koeki20);
            Assert.Equal(new[] { 1 }, result.Select(line => line.SlipData.LineNumber));
        }

        [Fact]
        public void ReceivedJournal_InclusiveTaxDepositBacksOutItsTax()
        {
            // The container registers the two subjects and the 10% tax class so CreateJournal can
            // resolve ids 10, 11 and 2.
            var container = new ReceivedJournalMasterContainer { Comp = new BEComp() };
            container.AddKmk(new[] { new BEKmk { Id = 10 }, new BEKmk { Id = 11 } });
            container.AddTaxClass(new[] { new BETaxClass { Id = 2, Rate = 0.1m } });
            // AccountActivityType.Deposit marks the transaction as money received.
            var key = new BETransactionDetailKey(new TransactionDetailKey(new TransactionDetailKeyKind(default(KeyCreatorType), AccountActivityType.Deposit, default(SourceDetailType)), "1", "", ""));
            var id = new MLTransactionDetailId(1, new MLAccountId(MLIndustryType.Bank, 1));
            // Main and match elements hold the debit and credit subjects. The fee parts are empty,
            // so no fee journal is expected beside the main one.
            var journal = new BEReceivedJournal(id, key)
            {
                Detail = new BETransactionDetail(id, key) { TradingDate = new IntDate(20240510), Deposits = 1100m },
                MgrId = 1,
                MainElements = new BEJournalElements(BEJournalElements.JournalElementType.Main) { KmkId = 10, TaxClassId = 2, TaxCalcMode = TaxCalcMode.内税 },
                MatchElements = new BEJournalElements(BEJournalElements.JournalElementType.Match) { KmkId = 11 },
                JournalSummary = new BEJournalSummary(),
                FeeElements = new BEJournalFeeElements(),
                FeeJournalSummary = new BEJournalSummary(),
            };
            // 1,100 received with 10% tax inside: 100 of it is tax, 1,000 is the amount.
            Assert.Equal(1000m, journal.CreateJournal(container).Single().DrMoney);
        }
    }
}
