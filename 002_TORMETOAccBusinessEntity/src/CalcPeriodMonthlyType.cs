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
        Pre4
    }
}
