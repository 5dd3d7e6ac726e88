using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004 (h4 of session 5): N210 (配賦仕訳入力) and A280 (配賦伝票入力), the allocation slip programs, opened from the launcher's menu.
    /// </summary>
    public class Part004N210Tests
    {
        private static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property.GetValue(target);
                }
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>A company with a source account (共通費), a destination account (本社費), two business units and a tax class.</summary>
        private static string Seed(int areaUserId)
        {
            int year = (int)IntDate.Today / 10000;
            string sql = Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表004d" }, { "ProductType", 1 }, { "LayoutPattern", 1 } })
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "ProductType", 0 }, { "Pattern", 0 }, { "LinkNumber", 100100 }, { "Name", "経費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 0x10 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "共通費004d" }, { "DrCrMode", 1 }, { "UseMode", 0 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "102" }, { "ExtendedCode", "102" }, { "Name", "本社費004d" }, { "DrCrMode", 1 }, { "UseMode", 0 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社004d" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "支社004d" } })
                + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0" }, { "Name", "対象外" }, { "PriorId", 1 }, { "DisplayMode", 1 } });
            for (int month = 0; month < 12; month++)
            {
                var from = new DateTime(year, 1, 1).AddMonths(month);
                sql += Part004bTests.InsertRow("MonthRange", new Dictionary<string, object> { { "Id", month + 1 }, { "Month", from.Month }, { "FromDate", from.Year * 10000 + from.Month * 100 + 1 },
                    { "ToDate", (int)new IntDate(from.AddMonths(1).AddDays(-1)) }, { "State", 1 }, { "OrderNumber", month + 1 } });
            }
            return sql;
        }

        /// <summary>
        /// The allocation slip N210 registers (its controller's Create): the source (credit 共通費 10,000) allocated to two
        /// business units by ratio 3:1 makes one slip in the accounting unit with two lines, and the slip is found again by its
        /// source account and read back with its lines; erasing it leaves nothing to find.
        /// </summary>
        [Fact]
        public void N210RegistersAnAllocationSlipAndFindsItAgain()
        {
            Part004bTests.InCompany("配賦仕訳004d", Seed, (host, callerId) =>
            {
                string n210 = callerId + ";ProgramId=N210";
                var allocation = new BEInputAllocation
                {
                    InputProgramClass = InputProgramClass.Allocation,
                    Date = IntDate.Today,
                    JournalClass = JournalClass.Normal,
                    AllocationSplitMode = AllocationSplitMode.Mgr,
                    AllocationBasis = AllocationBasis.Manual,
                    DrCrMode = DrCrMode.Cr,
                    MgrId = 1,
                    KmkId = 10,
                    CrKmkId = 10,
                    TaxClassId = 1,
                    CrTaxClassId = 1,
                    Money = 10000m,
                    CrMoney = 10000m,
                    Summary = "共通費配賦004d",
                    DataList = new List<BEInputSlipAllocationData>
                    {
                        new BEInputSlipAllocationData { LineNumber = 1, MgrId = 1, BuId = 1, BuRatio = 3m },
                        new BEInputSlipAllocationData { LineNumber = 2, MgrId = 1, BuId = 2, BuRatio = 1m },
                    },
                };
                // The form works the lines out from the ratios (MainForm.CalcMoneyByRatio): 7,500 and 2,500.
                TORMETO.Acc.ClTools.JournalCommonTools.CalcMoneyByRatio(allocation.DataList, 10000m, 0m, true);
                foreach (BEInputSlipAllocationData line in allocation.DataList)
                {
                    line.DrKmkId = 11; line.DrBuId = line.BuId; line.DrTaxClassId = 1; line.DrMoney = line.Money;
                    line.CrKmkId = 10; line.CrBuId = line.BuId; line.CrTaxClassId = 1; line.CrMoney = line.Money;
                    line.Summary = "共通費配賦004d"; line.JournalNumber = 1;
                }
                Assert.Equal(new[] { 7500m, 2500m }, allocation.DataList.Select(line => line.Money));

                var created = CPJournalAllocationFactory.Create().Create(n210, allocation);
                Assert.True(created.Status != BusinessStatus.Error, created.ErrorMessage);
                Assert.NotEqual(0, created.Target.Id);
                Assert.NotNull(created.TargetInputSlip);
                Assert.Equal(created.Target.Id, created.TargetInputSlip.Header.JournalAllocationId);

                var condition = new BEInputSlipAllocationCondition { KmkId = 10 };
                BEInputSlipAllocation found = Assert.Single(CPJournalAllocationFactory.Create().Find(n210, condition).Target);
                Assert.Equal(new object[] { created.Target.Id, 10000m, "共通費配賦004d" }, new object[] { found.Id, found.Money, found.Summary });

                var read = CPJournalAllocationFactory.Create().Get(n210, found.Id, false);
                Assert.True(read.Status != BusinessStatus.Error, read.ErrorMessage);
                Assert.Equal(new[] { "1:11:7500", "2:11:2500" }, read.Target.DataList.Select(line => line.BuId + ":" + line.DrKmkId + ":" + line.DrMoney.ToString("0")));

                Assert.True(CPJournalAllocationFactory.Create().Erase(n210, read.Target).Status != BusinessStatus.Error);
                Assert.Empty(CPJournalAllocationFactory.Create().Find(n210, new BEInputSlipAllocationCondition { KmkId = 10 }).Target);
            });
        }

        /// <summary>
        /// A280's job through its client proxies: the balance of the source account (a registered slip of 共通費 12,000 in
        /// 本社) is calculated for the period, then the allocation slips made from it are registered in one batch.
        /// </summary>
        [Fact]
        public void A280CalculatesTheSourceBalanceAndRegistersTheSlipsInABatch()
        {
            Part004bTests.InCompany("配賦伝票004d", Seed, (host, callerId) =>
            {
                string a280 = callerId + ";ProgramId=A280";
                var slip = new BEInputSlip();
                slip.Header.MgrId = 1;
                slip.Header.Date = IntDate.Today;
                slip.Header.State = JournalState.Registered;
                slip.DataList.Add(new BEInputSlipData { LineNumber = 1, DrKmkId = 10, DrBuId = 1, DrTaxClassId = 1, DrMoney = 12000m, CrKmkId = 11, CrBuId = 1, CrTaxClassId = 1, CrMoney = 12000m });
                Assert.True(CPJournalFactory.Create().Create(a280, slip).Status != BusinessStatus.Error);

                var condition = new BEZanCalcCondition
                {
                    CalcDateFrom = IntDate.Today, CalcDateTo = IntDate.Today,
                    JournalClassFrom = JournalClass.Zan, JournalClassTo = JournalClass.Close3,
                    CalcTypes = CalcTypeForZanCalcFlags.Current,
                };
                condition.ExcludedInputProgramClassList.Add(InputProgramClass.AllocationSlip);
                var balances = CPZanCalcFactory.Create().Calculate(a280, condition);
                Assert.True(balances.Status != BusinessStatus.Error, balances.ErrorMessage);
                BEZanCalc source = balances.Target.Single(balance => balance.KmkId == 10);
                Assert.Equal(new object[] { 1, 1, 12000m, 0m }, new object[] { source.MgrId, source.BuId, source.DrMoney, source.CrMoney });

                var allocation = new BEInputAllocation
                {
                    InputProgramClass = InputProgramClass.BatchAllocation, Date = IntDate.Today, JournalClass = JournalClass.Normal,
                    AllocationSplitMode = AllocationSplitMode.Mgr, DrCrMode = DrCrMode.Cr, MgrId = 1, BuId = 1, KmkId = 10, TaxClassId = 1, Money = source.DrMoney,
                    DataList = new List<BEInputSlipAllocationData>
                    {
                        new BEInputSlipAllocationData { LineNumber = 1, MgrId = 1, BuId = 2, DrKmkId = 10, DrBuId = 2, DrMoney = 12000m, CrKmkId = 10, CrBuId = 1, CrMoney = 12000m, JournalNumber = 2 },
                    },
                };
                var results = CPJournalAllocationFactory.Create().BatchCreate(a280, new List<BEInputAllocation> { allocation });
                BusinessEntityResult<BEInputAllocation> created = Assert.Single(results.Target);
                Assert.True(created.Status != BusinessStatus.Error, created.ErrorMessage);
                Assert.Equal(created.Target.Id, results.TargetInputSlip.Header.JournalAllocationId);

                // The allocation slip moved the balance to 支社; allocation slips are left out of the next calculation.
                var after = CPZanCalcFactory.Create().Calculate(a280, condition).Target.Where(balance => balance.KmkId == 10).ToList();
                Assert.Equal(new[] { "1:12000:0" }, after.Select(balance => balance.BuId + ":" + balance.DrMoney.ToString("0") + ":" + balance.CrMoney.ToString("0")));
            });
        }
    }
}
