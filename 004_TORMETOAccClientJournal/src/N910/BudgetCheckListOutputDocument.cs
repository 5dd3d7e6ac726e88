/*
 * Turns the displayed budget into the printable rows of the budget checklist and picks a row
 * layout for each row while it is printed. CreateRecords builds sections from the product type.
 * SirushitokanrikakuKikanYosan and SirushitokanrikakuIedaiYosan get one section from
 * IeBudgetKmkList, and any other product type gets the NvBudgetKmkList section followed by the
 * IeBudgetKmkList one. Each section becomes a headline row followed by one row per account. During
 * output, OnBeginRecord prints headline-like rows with the name-only layout and leaves account and
 * total rows on the default layout.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 予算チェックリスト（予算入力の印刷等）の出力ドキュメントです。見出しは PrintHeader（会計区分・予算区分・予算日付）、
    /// 行は画面のタブの見出しと、表示している予算の科目の行ごとの BEBudgetCheckListDetail（科目名と年間の予算額）で、出力設計書
    /// config/designs/TORMETO.Acc.N910.BudgetCheckList.OutputDesign.xml の項目名はこれらのプロパティ名です。
    /// </summary>
    public class BudgetCheckListOutputDocument : ReportOutputDocumentBase
    {
        /// <summary>予算チェックリストの見出し</summary>
        public class PrintHeader
        {
            /// <summary>会計区分（事業）の名前</summary>
            public string MgrBuName { get; set; }

            /// <summary>予算区分の名前（当初予算など）</summary>
            public string BudgetTypeName { get; set; }

            /// <summary>予算日付（yyyy/MM/dd）</summary>
            public string BudgetDate { get; set; }
        }

        /// <summary>
        /// 予算の科目の行を出力する行にします。画面のタブごと（正味・収支、予算だけの製品は収支だけ）に、タブの名前の見出しの行と
        /// 科目の行（画面の並び）です。科目の行の名前は画面と同じ（補助があれば補助の正式名、なければ科目の正式名と項目名）に
        /// 項目名の前置きを付けたもの、予算額は月々の予算の合計です。
        /// </summary>
        /// <param name="report">表示している予算</param>
        /// <param name="productType">商品区分（画面のタブを決めます）</param>
        public static List<BEBudgetCheckListDetail> CreateRecords(BEBudgetReport report, NpcProductType productType)
        {
            // Each pair is the headline text of one section and its account list, and the order of
            // this list is the print order.
            var sections = new List<KeyValuePair<string, List<BEBudgetKmk>>>();
            if (productType == NpcProductType.SirushitokanrikakuKikanYosan)
            {
                sections.Add(new KeyValuePair<string, List<BEBudgetKmk>>("資金収支予算", report.IeBudgetKmkList));
            }
            else if (productType == NpcProductType.SirushitokanrikakuIedaiYosan)
            {
                sections.Add(new KeyValuePair<string, List<BEBudgetKmk>>("収支予算", report.IeBudgetKmkList));
            }
            else
            {
                sections.Add(new KeyValuePair<string, List<BEBudgetKmk>>("収支予算(正味)", report.NvBudgetKmkList));
                sections.Add(new KeyValuePair<string, List<BEBudgetKmk>>("収支予算(収支)", report.IeBudgetKmkList));
            }
            var records = new List<BEBudgetCheckListDetail>();
            foreach (KeyValuePair<string, List<BEBudgetKmk>> section in sections)
            {
                // A null or empty list adds no rows at all, not even its headline, so a section
                // with nothing to show simply disappears from the printout.
                if (section.Value == null || section.Value.Count == 0)
                {
                    continue;
                }
                // The headline row carries only the section text, and its HeadLine type makes
                // OnBeginRecord choose the name-only layout.
                records.Add(new BEBudgetCheckListDetail { DisplayItemType = DisplayItemType.HeadLine, ItemName = section.Key });
                // Non-Kmk rows print the prefix plus ItemName. Kmk rows print the prefix plus the
                // Hojo formal name when a Hojo is set, otherwise the Kmk formal name (empty if no
                // Kmk) plus ItemName. BudgetMoney1 is the sum of the monthly Money values, so
                // twelve months of 1,000 give 12,000, and a null monthly list gives 0. The monthly
                // list object itself is handed on with the row.
                records.AddRange(section.Value.Select(budgetKmk => new BEBudgetCheckListDetail
                {
                    DisplayItemType = budgetKmk.DisplayItemType,
                    IndentCount = budgetKmk.IndentCount,
                    KmkId = budgetKmk.KmkId,
                    CyuId = budgetKmk.CyuId,
                    ShoId = budgetKmk.ShoId,
                    ItemNamePrefix = budgetKmk.ItemNamePrefix,
                    ItemName = budgetKmk.ItemNamePrefix + (budgetKmk.DisplayItemType != DisplayItemType.Kmk ? budgetKmk.ItemName
                        : budgetKmk.Hojo != null ? budgetKmk.Hojo.FormalName
                        : (budgetKmk.Kmk != null ? budgetKmk.Kmk.FormalName : string.Empty) + budgetKmk.ItemName),
                    BudgetMoney1 = budgetKmk.BudgetMonthlyItemList == null ? 0m : budgetKmk.BudgetMonthlyItemList.Sum(item => item.Money),
                    BudgetMonthlyItemList = budgetKmk.BudgetMonthlyItemList,
                }));
            }
            return records;
        }

        /// <summary>科目・集計の行は名前と予算額の行（RowDefault）、見出しや罫線などほかの行は名前だけの行（RowHeadLine）にします。</summary>
        protected override void OnBeginRecord(DocumentContext context)
        {
            // The base sets up the record and its default row type first, and this override only
            // changes the row type afterwards.
            base.OnBeginRecord(context);
            var record = context.Record as BEBudgetCheckListDetail;
            // A record that is not a BEBudgetCheckListDetail gives null here and keeps the row
            // type the base chose, as do Kmk and Calculation rows.
            if (record != null && record.DisplayItemType != DisplayItemType.Kmk && record.DisplayItemType != DisplayItemType.Calculation)
            {
                context.RowType = "RowHeadLine";
            }
        }
    }
}
