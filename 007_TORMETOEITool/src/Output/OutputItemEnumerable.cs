/*
 * Lets a single foreach walk the header, body and footer collections in that order, as if they
 * were one sequence. Each call to GetEnumerator builds a new OutputItemEnumerator over the three
 * stored collections. Items come out typed as object.
 */
using System.Collections.Generic;
using System.Collections;

namespace TORMETO.OutputTools
{
    class OutputItemEnumerable : IEnumerable
    {
        /// <summary>
        /// ヘッダー部のデータ
        /// </summary>
        private OutputItemCollection m_HeaderItems;

        /// <summary>
        /// 明細部のデータ
        /// </summary>
        private OutputItemCollection m_BodyItems;

        /// <summary>
        /// フッター部のデータ
        /// </summary>
        private OutputItemCollection m_FooterItems;

        /// <summary>
        /// OutputItemEnumerableのコンストラクタ
        /// </summary>
        public OutputItemEnumerable(OutputItemCollection headerItems, OutputItemCollection bodyItems ,OutputItemCollection footerItems)
        {
            m_HeaderItems = headerItems;
            m_BodyItems = bodyItems;
            m_FooterItems = footerItems;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new OutputItemEnumerator(m_HeaderItems, m_BodyItems, m_FooterItems);
        }
    }
}
