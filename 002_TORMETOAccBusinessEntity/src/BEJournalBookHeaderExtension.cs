/*
 * Fills the entity references of each header from Id-keyed dictionaries built once from the
 * supplied lists. It sets the input area user, allocation basis, allocation manager, department,
 * account, auxiliary and sub-auxiliary, then the manager itself. Area user, department, account
 * and auxiliaries fall back to their Empty instances on a miss; allocation basis and both manager
 * references fall back to null. The list is changed in place.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Journal 関連の Entity に対する拡張メソッド
    /// </summary>
    public static class BEJournalBookHeaderExtension
    {
        /// <summary>
        /// 具体的な Entity と JournalBookHeaderList から任意に指定してもらってくっつける
        /// </summary>
        /// <param name="headerList"></param>
        /// <param name="areaUserList"></param>
        /// <param name="buList"></param>
        /// <param name="allocationBasisList"></param>
        /// <param name="mgrList"></param>
        /// <param name="kmkList"></param>
        /// <param name="hojoList"></param>
        public static void Join(this List<BEJournalBookHeader> headerList,
                                               IList<BEAreaUser> areaUserList,
                                               IList<BEBu> buList,
                                               IList<BEAllocationBasis> allocationBasisList,
                                               IList<BEMgr> mgrList,
                                               IList<BEKmk> kmkList,
                                               IList<BEHojoSimple> hojoList)
        {
            // ToDictionary throws on a null list or on a duplicate Id, so each list must hold
            // unique Ids.
            Dictionary<int, BEKmk> kmk_D = kmkList.ToDictionary(k => k.Id);
            Dictionary<int, BEHojoSimple> hojo_D = hojoList.ToDictionary(k => k.Id);
            Dictionary<int, BEAreaUser> areaUser_D = areaUserList.ToDictionary(k => k.Id);
            Dictionary<int, BEBu> bu_D = buList.ToDictionary(k => k.Id);
            Dictionary<int, BEMgr> mgr_D = mgrList.ToDictionary(k => k.Id);
            Dictionary<int, BEAllocationBasis> allocationBasis_D = allocationBasisList.ToDictionary(k => k.Id);

            // The lambda shares these out targets across headers; each is consumed immediately, so
            // no value carries over from one header to the next.
            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            BEAreaUser areaUser = null;
            BEBu bu = null;
            BEMgr mgr;
            BEAllocationBasis beAllocationBasis = null;
            headerList.ForEach(header =>
            {
                header.InputAreaUser = areaUser_D.TryGetValue(header.InputAreaUserId, out areaUser) ? areaUser : BEAreaUser.Empty;
                header.AllocationBasis = allocationBasis_D.TryGetValue(header.AllocationBasisId, out beAllocationBasis) ? beAllocationBasis : null;
                header.AllocationMgr = mgr_D.TryGetValue(header.AllocationMgrId, out mgr) ? mgr : null;
                header.AllocationBu = bu_D.TryGetValue(header.AllocationBuId, out bu) ? bu : BEBu.Empty;
                header.AllocationKmk = kmk_D.TryGetValue(header.AllocationKmkId, out kmk) ? kmk : BEKmk.Empty;
                header.AllocationHojo = hojo_D.TryGetValue(header.AllocationHojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                // Sub-auxiliary IDs resolve against the same auxiliary dictionary used for
                // AllocationHojo.
                header.AllocationSho = hojo_D.TryGetValue(header.AllocationShoId, out hojo) ? hojo : BEHojoSimple.Empty;
                // The key is the Id of the BEMgr already held in Mgr, not MgrId. The stored object
                // is then replaced by the dictionary entry with that Id, or by null on a miss.
                header.Mgr = mgr_D.TryGetValue(header.Mgr.Id, out mgr) ? mgr : null;
            });
        }
    }
}
