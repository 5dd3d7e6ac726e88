/*
 * Orders keys by Kmk code, then Hojo code, then Sho code, then tax class code, comparing codes
 * with StringTool under the given collation. The constructor turns each master list into an
 * id-to-code map, keeping the first code for a repeated id and treating a null list as empty. Ids
 * missing from a map sort before known ones, and ties fall back to numeric id order, so distinct
 * ids never compare equal.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 科目・補助・小科目・税区分のキーを、それぞれのコードの順（照合順序で比べます）に並べます。
    /// マスタにない（0 の）ものは先に並びます。
    /// </summary>
    internal class KmkHojoShoUniqueKeyCompare<T> : IComparer<KmkHojoShoUniqueKey> where T : BEHojoSimple
    {
        private readonly Dictionary<int, string> m_KmkCodes;
        private readonly Dictionary<int, string> m_HojoCodes;
        private readonly Dictionary<int, string> m_TaxClassCodes;
        private readonly DatabaseCollationType m_Collation;

        public KmkHojoShoUniqueKeyCompare(List<BEKmk> kmkList, List<T> hojoList, List<BETaxClass> taxClassList, DatabaseCollationType collation)
        {
            m_KmkCodes = (kmkList ?? new List<BEKmk>()).GroupBy(kmk => kmk.Id).ToDictionary(group => group.Key, group => group.First().Code);
            m_HojoCodes = (hojoList ?? new List<T>()).GroupBy(hojo => hojo.Id).ToDictionary(group => group.Key, group => group.First().Code);
            m_TaxClassCodes = (taxClassList ?? new List<BETaxClass>()).GroupBy(tax => tax.Id).ToDictionary(group => group.Key, group => group.First().Code);
            m_Collation = collation;
        }

        public int Compare(KmkHojoShoUniqueKey x, KmkHojoShoUniqueKey y)
        {
            int c = this.CompareCode(m_KmkCodes, x.KmkId, y.KmkId);
            if (c == 0) c = this.CompareCode(m_HojoCodes, x.HojoId, y.HojoId);
            // Sho ids are looked up in the same map as Hojo ids.
            if (c == 0) c = this.CompareCode(m_HojoCodes, x.ShoId, y.ShoId);
            if (c == 0) c = this.CompareCode(m_TaxClassCodes, x.TaxClassId, y.TaxClassId);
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
                // If only x is unknown, the result is -1, and if only y is unknown, it is 1. If
                // both are unknown, ids 3 and 7 compare by id, so 3 comes first.
                return xCode == null ? (yCode == null ? xId.CompareTo(yId) : -1) : 1;
            }
            int c = StringTool.Compare(xCode, yCode, m_Collation);
            // Codes that the collation treats as equal still order by id, which keeps the sort
            // stable across calls.
            return c != 0 ? c : xId.CompareTo(yId);
        }
    }
}
