/*
 * Builds ID-to-code lookups once in the constructor, so each comparison needs only dictionary
 * lookups and at most two collated string comparisons before falling back to the line number.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal
{
    /// <summary>
    /// 配賦先の行を、会計区分のコード、事業（部門）のコードの順（クライアントの照合順序で）に並べます。同じなら行番号の順です。
    /// マスタにない会計区分・事業はコードが空として先に並びます。
    /// </summary>
    public class InputSlipAllocationDataCompare : IComparer<BEInputSlipAllocationData>
    {
        private readonly Dictionary<int, string> m_MgrCodes = new Dictionary<int, string>();
        private readonly Dictionary<int, string> m_BuCodes = new Dictionary<int, string>();
        private readonly DatabaseCollationType m_Collation;

        /// <summary>
        /// A null list gives an empty lookup; when IDs repeat, the last entry's code wins.
        /// </summary>
        public InputSlipAllocationDataCompare(List<BEMgr> mgrList, List<BEBu> buList, DatabaseCollationType collation)
        {
            (mgrList ?? new List<BEMgr>()).ForEach(mgr => m_MgrCodes[mgr.Id] = mgr.Code);
            (buList ?? new List<BEBu>()).ForEach(bu => m_BuCodes[bu.Id] = bu.Code);
            m_Collation = collation;
        }

        public int Compare(BEInputSlipAllocationData x, BEInputSlipAllocationData y)
        {
            int result = StringTool.Compare(GetCode(m_MgrCodes, x.MgrId), GetCode(m_MgrCodes, y.MgrId), m_Collation);
            if (result == 0)
            {
                result = StringTool.Compare(GetCode(m_BuCodes, x.BuId), GetCode(m_BuCodes, y.BuId), m_Collation);
            }
            return result != 0 ? result : x.LineNumber.CompareTo(y.LineNumber);
        }

        private static string GetCode(Dictionary<int, string> codes, int id)
        {
            string code;
            // An unknown ID and a null code both map to the empty string, so such rows tie on that
            // key.
            return codes.TryGetValue(id, out code) ? code ?? string.Empty : string.Empty;
        }
    }
}
