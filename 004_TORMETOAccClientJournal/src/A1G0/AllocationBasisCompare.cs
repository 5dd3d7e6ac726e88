/*
 * Orders allocation basis entries by the master codes of their Mgr, Bu, Kmk, Hojo and Sho ids,
 * compared under the given database collation. The constructor turns each master list into an
 * id-to-code map, keeping the first code when an id repeats; a null list gives an empty map.
 * Compare checks the five keys in turn and stops at the first one that differs.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 配賦基準の明細を、会計区分・事業・科目・補助・小科目のコードの順（照合順序で比べます）に並べます。
    /// マスタにない（0 の）ものは先に並びます。
    /// </summary>
    internal class AllocationBasisCompare : IComparer<BEAllocationBasisEntry>
    {
        private readonly Dictionary<int, string> m_MgrCodes;
        private readonly Dictionary<int, string> m_BuCodes;
        private readonly Dictionary<int, string> m_KmkCodes;
        private readonly Dictionary<int, string> m_HojoCodes;
        private readonly DatabaseCollationType m_Collation;

        public AllocationBasisCompare(List<BEMgr> mgrList, List<BEBu> buList, List<BEKmk> kmkList, List<BEHojoSimple> hojoList, DatabaseCollationType collation)
        {
            m_MgrCodes = (mgrList ?? new List<BEMgr>()).GroupBy(mgr => mgr.Id).ToDictionary(group => group.Key, group => group.First().Code);
            m_BuCodes = (buList ?? new List<BEBu>()).GroupBy(bu => bu.Id).ToDictionary(group => group.Key, group => group.First().Code);
            m_KmkCodes = (kmkList ?? new List<BEKmk>()).GroupBy(kmk => kmk.Id).ToDictionary(group => group.Key, group => group.First().Code);
            m_HojoCodes = (hojoList ?? new List<BEHojoSimple>()).GroupBy(hojo => hojo.Id).ToDictionary(group => group.Key, group => group.First().Code);
            m_Collation = collation;
        }

        public int Compare(BEAllocationBasisEntry x, BEAllocationBasisEntry y)
        {
            int c = this.CompareCode(m_MgrCodes, x.MgrId, y.MgrId);
            if (c == 0) c = this.CompareCode(m_BuCodes, x.BuId, y.BuId);
            if (c == 0) c = this.CompareCode(m_KmkCodes, x.KmkId, y.KmkId);
            if (c == 0) c = this.CompareCode(m_HojoCodes, x.HojoId, y.HojoId);
            // Sho ids are resolved through the Hojo code map, as Sho entries come from the same
            // Hojo master list.
            if (c == 0) c = this.CompareCode(m_HojoCodes, x.ShoId, y.ShoId);
            return c;
        }

        private int CompareCode(Dictionary<int, string> codes, int xId, int yId)
        {
            if (xId == yId)
            {
                return 0;
            }
            string xCode;
            string yCode;
            codes.TryGetValue(xId, out xCode);
            codes.TryGetValue(yId, out yCode);
            if (xCode == null || yCode == null)
            {
                // An id with no code sorts before one that has a code, and two ids without codes
                // fall back to numeric order. For example, xId 0 against a yId with a code gives
                // -1.
                return xCode == null ? (yCode == null ? xId.CompareTo(yId) : -1) : 1;
            }
            int c = StringTool.Compare(xCode, yCode, m_Collation);
            // Equal codes are split by id, so this returns 0 only when the two ids are equal.
            return c != 0 ? c : xId.CompareTo(yId);
        }
    }
}
