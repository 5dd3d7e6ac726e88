/*
 * Prepares slips for reuse and for consumption tax revisions. CreateCopyJournal clones a slip and
 * clears its identity, approval and update fields, and CreateInputSlipData copies row values by
 * reflection over the IInputSlipData interfaces. GetTaxClassForDate follows RevisedId links from a
 * tax class that is out of term on the slip date. ReAdjustTaxClassForInvoice uses it to swap
 * classes and recompute tax. The two message builders use FindOutOfTermTaxClassNames to list
 * out-of-term classes of one kind for a confirmation prompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 伝票の複写・明細の作り替え・税区分の改正の確認（経理規程伝票 N310 ほか）です。
    /// </summary>
    public static partial class JournalCommonTools
    {
        /// <summary>
        /// 確認済みの伝票エラーメッセージ（<paramref name="checkedMessageIds"/>）を除いて、明細に当てはまる伝票エラーメッセージを返します。
        /// </summary>
        public static List<BEJournalErrorMessage> CheckJournalErrorMessage<TIds>(int mgrId, IEnumerable<IDrCrKmkAndHojo> lines,
            List<BEJournalErrorMessage> journalErrorMessageList, TIds checkedMessageIds) where TIds : ISet<int>
        {
            // 型引数で受けるのは、null を渡す既存の呼び出し（Predicate 版）と紛れないようにするためです。
            return CheckJournalErrorMessage(mgrId, lines, journalErrorMessageList, (Predicate<IDrCrKmkAndHojo>)null)
                .FindAll(message => checkedMessageIds == null || !checkedMessageIds.Contains(message.Id));
        }

        /// <summary>摘要の文（入力できる文字数を指定します）</summary>
        public static TormetoCell CreateBodyCell_RemText(string name, float x, float y, float height, int limitLength)
        {
            // Builds the cell with the four-argument overload, then replaces its length limit, so
            // the limit given here wins over any set there.
            TormetoCell cell = CreateBodyCell_RemText(name, x, y, height);
            cell.LimitLength = limitLength;
            return cell;
        }

        /// <summary>
        /// 摘要に使う補助科目・中科目の一覧（小科目と使えない科目のものを除きます）を作ります。
        /// </summary>
        public static List<T> CreateHojoRemList<T>(List<T> hojoList) where T : BEHojo
        {
            // A null list yields an empty list rather than throwing, and FindAll returns a new
            // list, so the caller's list is left as it is.
            return (hojoList ?? new List<T>()).FindAll(hojo => hojo.HojoType != HojoType.Sho && hojo.KmkLockType == MasterLockType.None);
        }

        /// <summary>
        /// 明細の値（借方・貸方の科目、部門、税区分、税計算、金額、数字、付箋、摘要）を写した新しい明細を作ります。
        /// </summary>
        public static T CreateInputSlipData<T>(IInputSlipData source) where T : IInputSlipData, new()
        {
            T target = new T();
            // Type.GetProperties on an interface returns only that interface's own members, so its
            // base interfaces from GetInterfaces are added to reach every inherited property.
            var interfaces = new[] { typeof(IInputSlipData) }.Concat(typeof(IInputSlipData).GetInterfaces());
            foreach (PropertyInfo property in interfaces.SelectMany(type => type.GetProperties()))
            {
                // Read-only and write-only properties are skipped. Values are assigned directly,
                // so reference-typed properties point to the same objects in source and target.
                if (property.CanRead && property.CanWrite)
                {
                    // The PropertyInfo comes from the interface, so GetValue and SetValue dispatch
                    // to each object's implementation; source and target may be different concrete
                    // types.
                    property.SetValue(target, property.GetValue(source, null), null);
                }
            }
            return target;
        }

        /// <summary>
        /// 伝票を複写して新しい伝票（ID・番号・承認・更新日時を持たない、修正できる伝票）を作ります。
        /// </summary>
        public static BEInputSlip CreateCopyJournal(BEInputSlip source)
        {
            // All resets below are made on the object Clone returns, and the source slip is not
            // touched.
            BEInputSlip copy = source.Clone();
            BEInputSlipHeader header = copy.Header;
            // Zeroing the IDs and the number leaves the copy without the source's identity.
            header.Id = 0;
            header.OldId = 0;
            header.OrgId = 0;
            header.Number = 0;
            header.LockType = MasterLockType.None;
            header.VanishState = false;
            // The five approval user slots and their five times are cleared together, so the copy
            // carries no approval from the source.
            header.ApprovalAreaUserId1 = 0;
            header.ApprovalAreaUserId2 = 0;
            header.ApprovalAreaUserId3 = 0;
            header.ApprovalAreaUserId4 = 0;
            header.ApprovalAreaUserId5 = 0;
            header.ApprovalDateTime1 = default(DateTime);
            header.ApprovalDateTime2 = default(DateTime);
            header.ApprovalDateTime3 = default(DateTime);
            header.ApprovalDateTime4 = default(DateTime);
            header.ApprovalDateTime5 = default(DateTime);
            header.UpdateTime = default(DateTime);
            copy.DataList.ForEach(data =>
            {
                // Each row's header link and its debit and credit IDs are cleared, matching the
                // header reset.
                data.HeaderId = 0;
                data.DrId = 0;
                data.CrId = 0;
            });
            // The copy is modifiable whatever state the source had.
            copy.SlipState = SlipState.Modifiable;
            return copy;
        }

        /// <summary>
        /// 伝票日付で使えない（使用期間外の）税区分を、改正後の税区分（RevisedId をたどります）に変え、変えた明細の税額を計算し直します。
        /// </summary>
        public static void ReAdjustTaxClassForInvoice(BEInputSlip slip, JournalMasters masters)
        {
            IntDate date = slip.Header.Date;
            foreach (BEInputSlipData data in slip.DataList)
            {
                BETaxClass dr = GetTaxClassForDate(masters, data.DrTaxClassId, date);
                // A row changes only when the resolved class differs. A class that is in term, has
                // no RevisedId, or has a revision that cannot be found resolves to itself and
                // keeps its tax amount. A zero ID gives null and is skipped.
                if (dr != null && dr.Id != data.DrTaxClassId)
                {
                    data.DrTaxClassId = dr.Id;
                    // Tax is recomputed from the row's own money and calculation mode, using the
                    // company's rounding mode from masters.Comp.
                    data.DrTaxMoney = CalcTaxMoney(data.DrMoney, dr, data.DrTaxCalcMode, masters.Comp.TaxRoundMode, masters.Comp);
                }
                BETaxClass cr = GetTaxClassForDate(masters, data.CrTaxClassId, date);
                if (cr != null && cr.Id != data.CrTaxClassId)
                {
                    data.CrTaxClassId = cr.Id;
                    data.CrTaxMoney = CalcTaxMoney(data.CrMoney, cr, data.CrTaxCalcMode, masters.Comp.TaxRoundMode, masters.Comp);
                }
            }
        }

        /// <summary>
        /// 伝票日付では使用期間外となる、改正前の税率の税区分（改正後の税区分 RevisedId を持つもの）を使う伝票なら、確かめるメッセージを返します（なければ空）。
        /// </summary>
        public static string CreateConsumptionTaxRevisionMessage(BEInputSlip slip, JournalMasters masters)
        {
            // Only classes with a RevisedId count here; the invoice version selects by
            // InvoiceEligibleId instead.
            List<string> names = FindOutOfTermTaxClassNames(slip, masters, taxClass => taxClass.RevisedId != 0);
            // An empty string means there is nothing to confirm. Names are joined with the
            // Japanese comma: classes A and B give "（A、B）".
            return names.Count == 0 ? string.Empty
                : string.Format("伝票日付では使用できない改正前の税率の税区分（{0}）が指定されています。このまま登録してもよろしいですか？", string.Join("、", names));
        }

        /// <summary>
        /// 伝票日付ではインボイス制度の税区分に替わっている税区分（InvoiceEligibleId を持つもの）を使う伝票なら、確かめるメッセージを返します（なければ空）。
        /// </summary>
        public static string CreateInvoiceTaxRevisionMessage(BEInputSlip slip, JournalMasters masters)
        {
            List<string> names = FindOutOfTermTaxClassNames(slip, masters, taxClass => taxClass.InvoiceEligibleId != 0);
            return names.Count == 0 ? string.Empty
                : string.Format("伝票日付ではインボイス制度の税区分に替わっている税区分（{0}）が指定されています。このまま登録してもよろしいですか？", string.Join("、", names));
        }

        private static bool IsTaxClassInTerm(BETaxClass taxClass, IntDate date)
        {
            // An empty start or end date leaves that bound open. Both bounds are inclusive, so a
            // class whose EndDate equals the slip date is still in term.
            return (taxClass.StartDate.IsEmpty() || taxClass.StartDate <= date)
                && (taxClass.EndDate.IsEmpty() || date <= taxClass.EndDate);
        }

        private static BETaxClass GetTaxClassForDate(JournalMasters masters, int taxClassId, IntDate date)
        {
            // ID 0 means no tax class and returns null without a lookup.
            BETaxClass taxClass = taxClassId == 0 ? null : masters.GetTaxClass(taxClassId);
            var visited = new HashSet<int>();
            // Follows RevisedId only while the current class is out of term. visited.Add returns
            // false for an ID already seen, so a cycle of links ends the loop. Example: A (ended)
            // → B (ended) → C (in term) returns C. If C were also out of term with no RevisedId, C
            // would still be returned.
            while (taxClass != null && !IsTaxClassInTerm(taxClass, date) && taxClass.RevisedId != 0 && visited.Add(taxClass.Id))
            {
                BETaxClass revised = masters.GetTaxClass(taxClass.RevisedId);
                if (revised == null)
                {
                    // A RevisedId that matches no known class stops at the last class found.
                    break;
                }
                taxClass = revised;
            }
            return taxClass;
        }

        private static List<string> FindOutOfTermTaxClassNames(BEInputSlip slip, JournalMasters masters, Predicate<BETaxClass> kind)
        {
            var names = new List<string>();
            foreach (BEInputSlipData data in slip.DataList)
            {
                foreach (int id in new[] { data.DrTaxClassId, data.CrTaxClassId })
                {
                    BETaxClass taxClass = id == 0 ? null : masters.GetTaxClass(id);
                    // Names are deduplicated by name, so a class used on several rows or sides
                    // appears once, in first-seen order.
                    if (taxClass != null && kind(taxClass) && !IsTaxClassInTerm(taxClass, slip.Header.Date) && !names.Contains(taxClass.Name))
                    {
                        names.Add(taxClass.Name);
                    }
                }
            }
            return names;
        }
    }
}
