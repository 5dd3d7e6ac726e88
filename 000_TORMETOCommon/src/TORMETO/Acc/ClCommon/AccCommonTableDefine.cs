/*
 * Supplies column header texts for accounting tables, plus the bracket characters shown around
 * money columns. The headers are properties rather than constants, so each read builds a new
 * string from the current TermTool terms. Headers joined with slashes name several values in one
 * header.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 会計の画面の表で共通に使う見出しと文字です。
    /// </summary>
    public static class AccCommonTableDefine
    {
        /// <summary>表の見出し</summary>
        public static class HeaderString
        {
            /// <summary>
            /// Evaluated on every access, so a changed TermTool term shows up in any header read
            /// afterwards.
            /// </summary>
            public static string MgrText { get { return TermTool.会計区分; } }
            public static string MgrNameText { get { return TermTool.会計区分 + "名"; } }
            public static string MgrAndBuText { get { return TermTool.会計区分 + "／" + TermTool.事業; } }
            public static string MgrDateText { get { return TermTool.会計区分 + "／日付"; } }
            public static string MgrDateNumberText { get { return TermTool.会計区分 + "／日付／番号"; } }
            public static string TaxAndBuShortText { get { return "税区分／" + TermTool.事業; } }
            /// <summary>
            /// Uses a half-width slash, unlike the full-width slash in TaxAndBuShortText just
            /// above; keep the two apart when editing.
            /// </summary>
            public static string TaxAndBuHalfShortText { get { return "税区分/" + TermTool.事業; } }
            public static string DateTaxBuText { get { return "日付／税区分／" + TermTool.事業; } }
            public static string DateNumberTaxBuText { get { return "日付／番号／税区分／" + TermTool.事業; } }
            public static string KmkTaxBuText { get { return "科目／税区分／" + TermTool.事業; } }
            public static string DrKmkAndTaxAndBuText { get { return "借方科目／税区分／" + TermTool.事業; } }
            public static string CrKmkAndTaxAndBuText { get { return "貸方科目／税区分／" + TermTool.事業; } }
            public static string RemAndMatchBuText { get { return "摘要／相手" + TermTool.事業; } }
            public static string AllocationDestinationMgr { get { return "配賦先" + TermTool.会計区分; } }
            public static string AllocationDestinationBu { get { return "配賦先" + TermTool.事業; } }
            public static string JournalSyushiText { get { return TermTool.収支_キャッシュ_フロー仕訳; } }
        }

        /// <summary>表の文字</summary>
        public static class StringDefine
        {
            /// <summary>金額欄の括弧の左（isLeft）または右の文字です。</summary>
            public static string GetStringBracket(MoneyColumnBracket bracket, bool isLeft)
            {
                // Example: Parenthesis with isLeft true gives "(" and with isLeft false gives ")".
                // Any value not listed here gives an empty string, not null, so callers can
                // concatenate the result directly.
                switch (bracket)
                {
                    case MoneyColumnBracket.Bracket:
                        return isLeft ? "[" : "]";
                    case MoneyColumnBracket.Parenthesis:
                        return isLeft ? "(" : ")";
                    case MoneyColumnBracket.DiamondSquare:
                        // Full-width angle brackets, so they take a wider cell than the half-width
                        // ones above.
                        return isLeft ? "〈" : "〉";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
