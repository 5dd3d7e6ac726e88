/*
 * Output record for the H3300 documents. It copies a BEH3300 and adds the per-record layout state
 * that the document classes set and read: RowType and the AnyRowTypes list of extra rows. It also
 * adds aggregate amounts, captions, and bookmark values that expose Key1Code, Key1Mei1 and
 * Key1Mei2.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H3300 {
    /// <summary>
    /// 受注残高一覧表のデータクラス
    /// </summary>
    internal class H3300OutputEntity : BEH3300, IPelrinixBookMarkOutputEntity {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">対象</param>
        public H3300OutputEntity (BEH3300 target) {
            // Inherited values come from target via CopyTo; no layout fields are set here, and
            // AnyRowTypes starts as a fresh list from its field initializer.
            target.CopyTo (this);
        }

        #region "集計表"
        /// <summary>
        /// 受注金額【集計表】
        /// </summary>
        public decimal JuchuKingaku { get; set; }
        /// <summary>
        /// 受注残高【集計表】
        /// </summary>
        public decimal JuchuZandaka { get; set; }

        /// <summary>
        /// 摘要(３)コード名称【一覧表】
        /// </summary>
        public string Key3CodeMei1 { get; set; }
        /// <summary>
        /// 摘要(３)名２品名１【一覧表】
        /// </summary>
        public string Key3Mei2Item { get; set; }
        #endregion

        #region "ブックマーク"
        /// <summary>ブックマークコード</summary>
        public string BookMarkCode { get { return Key1Code; } }
        /// <summary>ブックマーク名称１</summary>
        public string BookMarkMei1 { get { return Key1Mei1; } }
        /// <summary>ブックマーク名称２</summary>
        public string BookMarkMei2 { get { return Key1Mei2; } }
        #endregion

        #region "一覧表"
        /// <summary>
        /// 行タイプ
        /// </summary>
        public string RowType { get; set; }
        /// <summary>集計タイトルキャプション</summary>
        public string Key2Title { get; set; }
        /// <summary>摘要(２)小計キャプション</summary>
        public string Key2TotalCaption { get; set; }
        /// <summary>摘要(１)小計キャプション</summary>
        public string Key1TotalCaption { get; set; }

        /// <summary> 任意で行挿入するための行タイプ</summary>
        internal List<string> AnyRowTypes { get { return m_AnyRowTypes; } }
        /// <summary>
        /// Readonly, so SetRowType clears and refills the list in place rather than replacing it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string> ();
        #endregion
    }
}
