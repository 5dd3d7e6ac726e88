namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 月次計算期間区分
    /// </summary>
    public enum CalcPeriodMonthlyType {
        /// <summary>指定月</summary>
        Manual,
        /// <summary>当月</summary>
        Current,
        /// <summary>1ヶ月前</summary>
        Pre1,
        /// <summary>2ヶ月前</summary>
        Pre2,
        /// <summary>3ヶ月前</summary>
        Pre3,
        /// <summary>4ヶ月前</summary>
        Pre4,
        /// <summary>（他の版の月次表示タイプ）期間全体で表示する</summary>
        All,
        /// <summary>（他の版の月次表示タイプ）月次で表示する</summary>
        Monthly,
        // 部品（005）での呼び名
        ClosingAccBefore1 = Pre1, ClosingAccBefore2 = Pre2, ClosingAccBefore3 = Pre3, ClosingAccBefore4 = Pre4, SelfDefine = Manual, ThisPeriod = Current,
    }
}
