/*
 * Turns a MgrBuCondition into heading text of the form "code name／code name" for dialogs. The
 * constructor indexes the four master lists by Id once. GetText then lets the condition pick its
 * division and business from those indexes and formats the result.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 会計区分と事業の組み合わせ（MgrBuCondition）を「コード 名称」の文字にします（ダイアログの表示用）。
    /// </summary>
    internal sealed class MgrBuTexts
    {
        private readonly Dictionary<int, BEMgr> m_MgrDict;
        private readonly Dictionary<int, BEMgrGroup> m_MgrGroupDict;
        private readonly Dictionary<int, BEBu> m_BuDict;
        private readonly Dictionary<int, BEBuGroup> m_BuGroupDict;

        public MgrBuTexts(IEnumerable<BEMgr> mgrList, IEnumerable<BEMgrGroup> mgrGroupList, IEnumerable<BEBuGroup> buGroupList, IEnumerable<BEBu> buList)
        {
            // Grouping by Id first keeps the first item of any duplicate Id, where ToDictionary
            // alone would throw. A null list becomes an empty dictionary.
            m_MgrDict = (mgrList ?? Enumerable.Empty<BEMgr>()).GroupBy(x => x.Id).ToDictionary(x => x.Key, x => x.First());
            m_MgrGroupDict = (mgrGroupList ?? Enumerable.Empty<BEMgrGroup>()).GroupBy(x => x.Id).ToDictionary(x => x.Key, x => x.First());
            m_BuGroupDict = (buGroupList ?? Enumerable.Empty<BEBuGroup>()).GroupBy(x => x.Id).ToDictionary(x => x.Key, x => x.First());
            m_BuDict = (buList ?? Enumerable.Empty<BEBu>()).GroupBy(x => x.Id).ToDictionary(x => x.Key, x => x.First());
        }

        public string GetText(MgrBuCondition mgrBu)
        {
            if (mgrBu == null)
            {
                return string.Empty;
            }
            // GetMgr and GetBu may return null; a null part is left out of the text.
            IMasterCodeAndName mgr = mgrBu.GetMgr(m_MgrDict, m_MgrGroupDict, m_BuDict, m_BuGroupDict);
            IMasterCodeAndName bu = mgrBu.GetBu(m_BuDict, m_BuGroupDict);
            string text = mgr == null ? string.Empty : mgr.Code + " " + mgr.Name;
            if (bu != null)
            {
                // The business part is appended even when no division was found. For example, a
                // business alone with code 01 and name X gives ／01 X.
                text += "／" + bu.Code + " " + bu.Name;
            }
            return text;
        }
    }
}
