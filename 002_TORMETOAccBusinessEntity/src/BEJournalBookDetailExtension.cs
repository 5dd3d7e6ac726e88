/*
 * Attaches master entities to journal detail rows by ID. Each row is linked to its header by
 * HeaderId, and the ID fields of both its line data and that header are resolved through Id-keyed
 * dictionaries built once from the supplied lists. The shorter overload forwards to the full one
 * with empty area-user, manager and allocation-basis lists, so after it runs InputAreaUser is
 * always BEAreaUser.Empty and Mgr, AllocationMgr and AllocationBasis are always null. Details that
 * share a header write the same values onto that one header object again for each row.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Journal 関連の Entity に対する拡張メソッド
    /// </summary>
    public static class BEJournalBookDetailExtension
    {
        /// <summary>
        /// 予算申請なしバージョン
        /// </summary>
        /// <inheritdoc cref="Join(List{BEJournalBookDetail}, IList{BEJournalBookHeader}, IList{BEAreaUser}, IList{BEMgr}, IList{BEBu}, IList{BEKmk}, IList{BEHojoSimple}, IList{BETaxClass}, IList{BELabel}, IList{BEAllocationBasis})"/>
        public static void Join(this List<BEJournalBookDetail> detailList,
                          IList<BEJournalBookHeader> headerList,
                          IList<BEBu> buList,
                          IList<BEKmk> kmkList,
                          IList<BEHojoSimple> hojoList,
                          IList<BETaxClass> taxClassList,
                          IList<BELabel> labelList)
        {
            // Passing new empty lists instead of null keeps ToDictionary from throwing on the
            // lists this overload does not take.
            Join(detailList, headerList, new List<BEAreaUser>(), new List<BEMgr>(), buList, kmkList, hojoList, taxClassList, labelList, new List<BEAllocationBasis>());
        }

        /// <summary>
        /// 具体的な Entity と JournalBookHeaderList から任意に指定してもらってくっつける
        /// </summary>
        /// <param name="detailList"></param>
        /// <param name="headerList"></param>
        /// <param name="buList"></param>
        /// <param name="kmkList"></param>
        /// <param name="hojoList"></param>
        /// <param name="taxClassList"></param>
        /// <param name="labelList"></param>
        /// <param name="allocationBasisList"></param>
        public static void Join(this List<BEJournalBookDetail> detailList,
                                  IList<BEJournalBookHeader> headerList,
                                  IList<BEAreaUser> areaUserList,
                                  IList<BEMgr> mgrList,
                                  IList<BEBu> buList,
                                  IList<BEKmk> kmkList,
                                  IList<BEHojoSimple> hojoList,
                                  IList<BETaxClass> taxClassList,
                                  IList<BELabel> labelList,
                                  IList<BEAllocationBasis> allocationBasisList)
        {
            // Each ToDictionary call throws on a null list or on two entries with the same key.
            // Every list must therefore hold unique Ids, and headers must hold unique
            // JournalHeaderId values.
            Dictionary<int, BEKmk> kmk_D = kmkList.ToDictionary(k => k.Id);
            Dictionary<int, BEJournalBookHeader> head_D = headerList.ToDictionary(k => k.JournalHeaderId);
            Dictionary<int, BEHojoSimple> hojo_D = hojoList.ToDictionary(k => k.Id);
            // This dictionary is also built from hojoList, so sub-auxiliary IDs resolve against
            // the same entries as auxiliary IDs.
            Dictionary<int, BEHojoSimple> sho_D = hojoList.ToDictionary(k => k.Id);
            Dictionary<int, BELabel> label_D = labelList.ToDictionary(k => k.Id);
            Dictionary<int, BETaxClass> tax_D = taxClassList.ToDictionary(k => k.Id);
            Dictionary<int, BEBu> bu_D = buList.ToDictionary(k => k.Id);
            Dictionary<int, BEMgr> mgr_D = mgrList.ToDictionary(k => k.Id);
            Dictionary<int, BEAllocationBasis> allocationBasis_D = allocationBasisList.ToDictionary(k => k.Id);
            Dictionary<int, BEAreaUser> areaUser_D = areaUserList.ToDictionary(k => k.Id);

            // The lambda captures these out variables and reuses them for every row; each value is
            // consumed right after its TryGetValue, so nothing carries over between rows.
            BEJournalBookHeader head = null;
            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            BEHojoSimple sho = null;
            BETaxClass tax = null;
            BELabel label = null;
            BEBu bu = null;
            BEMgr mgr = null;
            BEAllocationBasis beAllocationBasis = null;
            BEAreaUser areaUser = null;
            detailList.ForEach(detail =>
            {
                // The header is assigned first because every later Header assignment writes
                // through detail.Header. An unmatched HeaderId yields null, unlike the Empty
                // fallbacks used for line data.
                detail.Header = head_D.TryGetValue(detail.Data.HeaderId, out head) ? head : null;
                detail.Header.InputAreaUser = areaUser_D.TryGetValue(detail.Header.InputAreaUserId, out areaUser) ? areaUser : BEAreaUser.Empty;
                detail.Data.DrBu = bu_D.TryGetValue(detail.Data.DrBuId, out bu) ? bu : BEBu.Empty;
                detail.Data.DrKmk = kmk_D.TryGetValue(detail.Data.DrKmkId, out kmk) ? kmk : BEKmk.Empty;
                detail.Data.DrHojo = hojo_D.TryGetValue(detail.Data.DrHojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                detail.Data.DrSho = sho_D.TryGetValue(detail.Data.DrShoId, out sho) ? sho : BEHojoSimple.Empty;
                detail.Data.DrTax = tax_D.TryGetValue(detail.Data.DrTaxClassId, out tax) ? tax : BETaxClass.Empty;
                detail.Data.DrTaxKmk = kmk_D.TryGetValue(detail.Data.DrTaxKmkId, out kmk) ? kmk : BEKmk.Empty;
                detail.Data.CrBu = bu_D.TryGetValue(detail.Data.CrBuId, out bu) ? bu : BEBu.Empty;
                detail.Data.CrKmk = kmk_D.TryGetValue(detail.Data.CrKmkId, out kmk) ? kmk : BEKmk.Empty;
                detail.Data.CrHojo = hojo_D.TryGetValue(detail.Data.CrHojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                detail.Data.CrSho = sho_D.TryGetValue(detail.Data.CrShoId, out sho) ? sho : BEHojoSimple.Empty;
                detail.Data.CrTax = tax_D.TryGetValue(detail.Data.CrTaxClassId, out tax) ? tax : BETaxClass.Empty;
                detail.Data.CrTaxKmk = kmk_D.TryGetValue(detail.Data.CrTaxKmkId, out kmk) ? kmk : BEKmk.Empty;
                // Manager and allocation-basis misses fall back to null rather than to an Empty
                // instance, so readers of Mgr, AllocationMgr and AllocationBasis must allow null.
                detail.Header.Mgr = mgr_D.TryGetValue(detail.Header.MgrId, out mgr) ? mgr : null;
                detail.Header.AllocationBasis = allocationBasis_D.TryGetValue(detail.Header.AllocationBasisId, out beAllocationBasis) ? beAllocationBasis : null;
                detail.Header.AllocationMgr = mgr_D.TryGetValue(detail.Header.AllocationMgrId, out mgr) ? mgr : null;
                // Allocation department, account and auxiliaries fall back to Empty:
                // AllocationBuId 0 with no department of Id 0 gives BEBu.Empty.
                detail.Header.AllocationBu = bu_D.TryGetValue(detail.Header.AllocationBuId, out bu) ? bu : BEBu.Empty;
                detail.Header.AllocationKmk = kmk_D.TryGetValue(detail.Header.AllocationKmkId, out kmk) ? kmk : BEKmk.Empty;
                detail.Header.AllocationHojo = hojo_D.TryGetValue(detail.Header.AllocationHojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                // AllocationSho looks up hojo_D, which holds the same entries as sho_D, and reuses
                // the hojo out variable.
                detail.Header.AllocationSho = hojo_D.TryGetValue(detail.Header.AllocationShoId, out hojo) ? hojo : BEHojoSimple.Empty;
                // The label is resolved last; a LabelId with no match gives BELabel.Empty.
                detail.Data.Label = label_D.TryGetValue(detail.Data.LabelId, out label) ? label : BELabel.Empty;
            });
        }
    }
}
