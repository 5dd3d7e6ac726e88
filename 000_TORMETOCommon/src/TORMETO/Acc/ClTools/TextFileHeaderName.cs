using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// テキストファイル（クリップボード）の見出しのうち、版の用語（部門・会計区分の呼び名）で変わるものです。
    /// </summary>
    public static partial class TextFileHeaderName
    {
        /// <summary>借方部門コード</summary>
        public static string DrBuCode { get { return "借方" + TermTool.事業 + "コード"; } }

        /// <summary>借方部門名</summary>
        public static string DrBuName { get { return "借方" + TermTool.事業 + "名"; } }

        /// <summary>貸方部門コード</summary>
        public static string CrBuCode { get { return "貸方" + TermTool.事業 + "コード"; } }

        /// <summary>貸方部門名</summary>
        public static string CrBuName { get { return "貸方" + TermTool.事業 + "名"; } }

        /// <summary>配賦先会計区分コード</summary>
        public static string AllocationTargetMgrCode { get { return "配賦先" + TermTool.会計区分 + "コード"; } }

        /// <summary>配賦先会計区分名</summary>
        public static string AllocationTargetMgrName { get { return "配賦先" + TermTool.会計区分 + "名"; } }

        /// <summary>配賦先部門コード</summary>
        public static string NpcAllocationTargetBuCode { get { return "配賦先" + TermTool.事業 + "コード"; } }

        /// <summary>配賦先部門名</summary>
        public static string NpcAllocationTargetBuName { get { return "配賦先" + TermTool.事業 + "名"; } }
    }
}
