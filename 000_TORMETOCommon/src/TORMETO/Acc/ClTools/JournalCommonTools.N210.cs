/*
 * Helpers for allocation slips: an image cell for attached evidence documents, keeping the next
 * slip number within 1 to 99999, copying an allocation slip as a new one, a percentage from
 * amounts, and splitting the amount and tax over destination lines by ratio. CalcMoneyByRatio runs
 * Distribute twice, once for Money and once for TaxMoney, through setter and getter delegates. The
 * tax revision messages first turn an allocation into a plain input slip with ToTaxCheckSlip, so
 * the same slip checks can run on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    public static partial class JournalCommonTools
    {
        /// <summary>伝票番号の上限（表の伝票番号欄は 5 桁）</summary>
        private const int MaxJournalNumber = 99999;

        /// <summary>電子取引の書類（証憑）が付いていることを示す画像のセルです。</summary>
        public static TormetoCell CreateBodyCell_EDocIcon(string name, float x, float y)
        {
            return CreateCell(name, CellType.Image, x, y, 2.9f, false);
        }

        /// <summary>
        /// 次に使う伝票番号を伝票番号の範囲（1～99999）に収めます。上限を超えたら 1 に戻ります。
        /// </summary>
        public static int AdjustJournalNumber(int journalNumber)
        {
            // Any value outside the range, including 0 and negatives, becomes 1; 100000 becomes 1
            // and 99999 stays.
            if (journalNumber < 1 || journalNumber > MaxJournalNumber)
            {
                return 1;
            }
            return journalNumber;
        }

        /// <summary>
        /// 配賦伝票を複写した、新しく登録する配賦伝票を返します（ID・仕訳ヘッダー・伝票番号・更新日時を持たない）。
        /// </summary>
        public static BEInputAllocation CreateCopyJournalAllocation(BEInputAllocation source)
        {
            // The clone has its ids and numbers cleared and its state set to New, so it is saved
            // as a new slip.
            BEInputAllocation copy = source.Clone();
            copy.Id = 0;
            copy.HeaderId = 0;
            copy.JournalNumber = 0;
            copy.InitJournalNumber = 0;
            copy.DrId = 0;
            copy.CrId = 0;
            copy.RemId = 0;
            copy.SlipState = SlipState.New;
            // Each line is cloned with its header id, debit and credit ids and numbers cleared. A
            // null source list becomes an empty list, not null.
            copy.DataList = source.DataList == null ? new List<BEInputSlipAllocationData>()
                : source.DataList.Select(data =>
                {
                    BEInputSlipAllocationData line = data.Clone();
                    line.HeaderId = 0;
                    line.DrId = 0;
                    line.CrId = 0;
                    line.JournalNumber = 0;
                    line.InitJournalNumber = 0;
                    return line;
                }).ToList();
            return copy;
        }

        /// <summary>
        /// 行の金額が元の金額に占める割合（％、小数 2 桁に切り捨て）です。元の金額が 0 なら 0 です。
        /// </summary>
        public static decimal CalcParcentageByMoney(decimal totalMoney, decimal money)
        {
            if (totalMoney == decimal.Zero)
            {
                return decimal.Zero;
            }
            // Multiplying by 10000, truncating and dividing by 100 keeps two decimals, cut toward
            // zero: 1234 of 5000 gives 0.2468 × 10000 = 2468, then 24.68.
            return Math.Truncate(money / totalMoney * 10000m) / 100m;
        }

        /// <summary>
        /// 配賦元の金額と消費税額を配賦先の行に按分し、行の Money と TaxMoney に入れます。
        /// 会計区分（isBuManage なら会計区分と事業）ごとに事業比率（BuRatio）で分け、その中を科目比率（KmkRatio、
        /// すべて 0 なら等分）で分けます。1 円未満は切り捨て、残った端数は金額の最も大きい行に足します。
        /// </summary>
        public static void CalcMoneyByRatio(List<BEInputSlipAllocationData> dataList, decimal money, decimal taxMoney, bool isBuManage)
        {
            // Null or empty input leaves everything untouched.
            if (dataList == null || dataList.Count == 0)
            {
                return;
            }
            Distribute(dataList, money, isBuManage, (data, value) => data.Money = value, data => data.Money);
            Distribute(dataList, taxMoney, isBuManage, (data, value) => data.TaxMoney = value, data => data.TaxMoney);
        }

        private static void Distribute(List<BEInputSlipAllocationData> dataList, decimal total, bool isBuManage,
            Action<BEInputSlipAllocationData, decimal> set, Func<BEInputSlipAllocationData, decimal> get)
        {
            // Lines are grouped by MgrId, plus BuId when isBuManage; otherwise BuId is 0, so only
            // MgrId separates groups. Each group's BuRatio is read from its first line.
            var groups = dataList.GroupBy(data => new { data.MgrId, BuId = isBuManage ? data.BuId : 0 }).ToList();
            decimal ratioTotal = groups.Sum(group => group.First().BuRatio);
            // When every group ratio is zero, all lines are set to 0 and no remainder is added.
            if (ratioTotal == decimal.Zero)
            {
                dataList.ForEach(data => set(data, decimal.Zero));
                return;
            }
            foreach (var group in groups)
            {
                // For example, a total of 1000 over two groups with ratios 1 and 2 gives 333.33…
                // and 666.66….
                decimal groupMoney = total * group.First().BuRatio / ratioTotal;
                decimal kmkTotal = group.Sum(data => data.KmkRatio);
                int count = group.Count();
                foreach (BEInputSlipAllocationData data in group)
                {
                    // Within a group the share follows KmkRatio, or is equal when all KmkRatio
                    // values are zero, and is then truncated toward zero.
                    decimal share = kmkTotal == decimal.Zero ? groupMoney / count : groupMoney * data.KmkRatio / kmkTotal;
                    set(data, Math.Truncate(share));
                }
            }
            // The remainder is the total minus the truncated sum; in the example, 333 + 666 = 999
            // leaves 1, which is added to the 666 line to make 667. The largest line is chosen by
            // absolute value, and the first in list order wins a tie. get reads the field being
            // split, so the tax pass uses TaxMoney.
            decimal rest = total - dataList.Sum(get);
            if (rest != decimal.Zero)
            {
                BEInputSlipAllocationData largest = dataList.OrderByDescending(data => Math.Abs(get(data))).First();
                set(largest, get(largest) + rest);
            }
        }

        /// <summary>
        /// 伝票日付では使用期間外となる、改正前の税率の税区分を使う配賦伝票なら、確かめるメッセージを返します（なければ空）。
        /// </summary>
        public static string CreateConsumptionTaxRevisionMessage(BEInputAllocation allocation, JournalMasters masters)
        {
            return CreateConsumptionTaxRevisionMessage(ToTaxCheckSlip(allocation), masters);
        }

        /// <summary>
        /// 伝票日付ではインボイス制度の税区分に替わっている税区分を使う配賦伝票なら、確かめるメッセージを返します（なければ空）。
        /// </summary>
        public static string CreateBeforeInvoiceTaxRevisionMessage(BEInputAllocation allocation, JournalMasters masters)
        {
            return CreateInvoiceTaxRevisionMessage(ToTaxCheckSlip(allocation), masters);
        }

        /// <summary>改正前の税率の税区分を使う伝票なら、確かめるメッセージを返します（A270 の呼び方）。</summary>
        public static string CreateConsumptionTaxRevisionMessage<TMasters>(BEInputSlip slip, TMasters masters) where TMasters : JournalMasters
        {
            // The cast sends the call to the non-generic overload.
            return CreateConsumptionTaxRevisionMessage(slip, (JournalMasters)masters);
        }

        /// <summary>インボイス制度の税区分に替わっている税区分を使う伝票なら、確かめるメッセージを返します（A270 の呼び方）。</summary>
        public static string CreateBeforeInvoiceTaxRevisionMessage<TMasters>(BEInputSlip slip, TMasters masters) where TMasters : JournalMasters
        {
            return CreateInvoiceTaxRevisionMessage(slip, masters);
        }

        /// <summary>税区分の確認のため、配賦元と配賦先の行の税区分を持つ伝票です。</summary>
        private static BEInputSlip ToTaxCheckSlip(BEInputAllocation allocation)
        {
            // Under the allocation date, the first row carries the source's debit and credit tax
            // classes, and each destination line adds one row with its own tax classes; no other
            // fields are copied.
            var slip = new BEInputSlip();
            slip.Header.Date = allocation.Date;
            slip.DataList.Add(new BEInputSlipData { DrTaxClassId = allocation.DrTaxClassId, CrTaxClassId = allocation.CrTaxClassId });
            if (allocation.DataList != null)
            {
                slip.DataList.AddRange(allocation.DataList.Select(data => new BEInputSlipData { DrTaxClassId = data.DrTaxClassId, CrTaxClassId = data.CrTaxClassId }));
            }
            return slip;
        }
    }
}
