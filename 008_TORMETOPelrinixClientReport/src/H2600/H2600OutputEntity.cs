/*
 * Wraps one BEH2600 record for report output. The constructor copies the source record into this
 * entity through CopyTo. ReportOutputDocument then sets the row type and may fill AnyRowTypes with
 * extra rows to insert after it. The extra properties carry display text and amount totals for the
 * form. The three BookMark properties expose the first-level key under Book-only output keys.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H2600
{
    /// <summary>
    /// Each instance owns its own AnyRowTypes list, created empty by the field initializer before
    /// the constructor body runs.
    /// </summary>
    public class H2600OutputEntity : BEH2600, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        // *****************************************************************************
        /// <summary>
        /// あり得ない行タイプのリスト
        /// </summary>
        // *****************************************************************************
        private readonly List<string> m_AnyRowTypes = new List<string>();

        // *****************************************************************************
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">コピー元</param>
        // *****************************************************************************
        public H2600OutputEntity(BEH2600 target)
        {
            // Field initializers run before this call, and property initializers in `new
            // H2600OutputEntity(entity) { RowType = ... }` run after it. A RowType given there
            // therefore takes effect for blank and extra rows.
            target.CopyTo(this);
        }

        // *****************************************************************************
        /// <summary>2階層目部門グループ名</summary>
        // *****************************************************************************
        public string Key2Title { get; set; }

        // *****************************************************************************
        /// <summary>2階層目小計文言名</summary>
        // *****************************************************************************
        public string Key2TotalCaption { get; set; }

        // *****************************************************************************
        /// <summary>1階層目小計文言名</summary>
        // *****************************************************************************
        public string Key1TotalCaption { get; set; }

        // *****************************************************************************
        /// <summary>3階層目コード + 3階層目名１</summary>
        // *****************************************************************************
        public string Key3CodeAndMei1 { get; set; }

        /// <summary>3階層目名１（SCD）1行用</summary>
        public string Key3_1Line { get; set; }

        /// <summary>3階層目名１（SCD）2行用</summary>
        public string Key3_2Line { get; set; }

        // *****************************************************************************
        /// <summary>成約高</summary>
        // *****************************************************************************
        public decimal Seiyakudaka { get; set; }

        // *****************************************************************************
        /// <summary>キャンセル高</summary>
        // *****************************************************************************
        public decimal Canceldaka { get; set; }

        // *****************************************************************************
        /// <summary>見積残高</summary>
        // *****************************************************************************
        public decimal MitsumoriZandaka { get; set; }

        // *****************************************************************************
        /// <summary>あり得ない行タイプ</summary>
        // *****************************************************************************
        internal List<string> AnyRowTypes { get { return m_AnyRowTypes; } }

        // *****************************************************************************
        /// <summary>行タイプ</summary>
        // *****************************************************************************
        public string RowType { get; set; }

        #region 画面上部見出し互換出力
        /// <summary>集計明細コード</summary>
        [EbOutputProperty(OutputKey = "画面見出し明細コード", OutputTarget = OutputTarget.Book)]
        public string BookMarkCode
        {
            // These three properties are read-only views of the first-level key. The Book output
            // always shows the copied Key1 values and cannot be set separately.
            get { return base.Key1Code; }
        }
        /// <summary>集計明細名１</summary>
        [EbOutputProperty(OutputKey = "画面見出し名", OutputTarget = OutputTarget.Book)]
        public string BookMarkMei1
        {
            get { return base.Key1Mei1; }
        }
        /// <summary>集計明細名２</summary>
        [EbOutputProperty(OutputKey = "画面見出し名２", OutputTarget = OutputTarget.Book)]
        public string BookMarkMei2
        {
            get { return base.Key1Mei2; }
        }
        #endregion
    }
}
