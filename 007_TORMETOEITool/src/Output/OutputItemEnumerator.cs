/*
 * Walks the header, body and footer collections as one index range: the first m_HeaderCount
 * positions map to header items, then body, then footer. The pointer starts at -1, before the
 * first item.
 */
using System.Collections;

namespace TORMETO.OutputTools
{
    internal class OutputItemEnumerator : IEnumerator
    {
        private int m_Pointer;

        private int m_HeaderCount;
        private int m_BodyCount;
        private int m_FooterCount;

        private OutputItemCollection m_HeaderItems;
        private OutputItemCollection m_BodyItems;
        private OutputItemCollection m_FooterItems;

        object IEnumerator.Current
        {
            get
            {
                // Example: with 2 header, 3 body and 1 footer item, pointer 4 maps to body index 2
                // and pointer 5 maps to footer index 0.
                if (0 <= m_Pointer && m_Pointer < m_HeaderCount)
                {
                    return m_HeaderItems[m_Pointer]; //ヘッダー部
                }
                else if (m_HeaderCount <= m_Pointer && m_Pointer < (m_HeaderCount + m_BodyCount))
                {
                    return m_BodyItems[m_Pointer - m_HeaderCount]; //明細部
                }
                else
                {
                    return m_FooterItems[m_Pointer - (m_HeaderCount + m_BodyCount)]; //フッター部
                }
            }
        }

        bool IEnumerator.MoveNext()
        { 
            // ポインタが、マーキングデータの最後のポインタを超えない場合
            if (m_Pointer < m_HeaderCount + m_BodyCount + m_FooterCount -1) 
            {
                m_Pointer++; 
                return true; 
            }
            return false;
        }

        void IEnumerator.Reset() { m_Pointer = -1; }

        /// <summary>
        /// Counts are taken once here, and a null collection counts as zero, so items added later
        /// are not seen.
        /// </summary>
        public OutputItemEnumerator(OutputItemCollection headerItems, OutputItemCollection bodyItems, OutputItemCollection footerItems)
        {
            // マーキングデータコレクション
            m_HeaderItems = headerItems;
            m_BodyItems = bodyItems;
            m_FooterItems = footerItems;

            // それぞれのマーキングデータの数
            m_HeaderCount = m_HeaderItems == null ? 0 : m_HeaderItems.Count;
            m_BodyCount = m_BodyItems == null ? 0 : m_BodyItems.Count;
            m_FooterCount = m_FooterItems == null ? 0 : m_FooterItems.Count;

            m_Pointer = -1;
        }
    }
}
