/*
 * Collects the record batches added to an OutputDocument. Each AddRecords call stores its whole
 * collection as one block, keeping batch boundaries apart.
 */
using System.Collections.Generic;

namespace TORMETO.OutputTools
{
    // 追加したデータごとにリストへ格納することにより
    // 改ページの処理を取ることができる
    /// <summary>
    /// 出力資料を定義したクラスです。
    /// </summary>
    internal class OutputRecords
    {
        /// <summary>
        /// 改頁ブロック数を取得します。
        /// </summary>
        public int BlockCount
        {
            get
            {
                // Counts blocks, not rows: two calls adding five rows each give 2.
                return this.m_Document.Count;
            }
        }

        /// <summary>
        /// 出力するデータを追加します
        /// </summary>
        /// <param name="records"></param>
        internal void AddRecords(object records)
        {
            this.m_Document.Add(records);
        }

        internal List<object> InternalDocument
        {
            get
            {
                // Exposes the live list, so callers see and can change stored blocks.
                return this.m_Document;
            }
        }

        private List<object> m_Document = new List<object>();
    }
}
