namespace TORMETO.Acc.BusinessEntity {
    /// <summary>計算式集計方法</summary>
    public enum CalculationOutputType {

        /// <summary>出力しない</summary>
        None = 0,

        /// <summary>.強制反転</summary>
        Compulsion,

        /// <summary>.プラス反転</summary>
        Plus,

        /// <summary>.マイナス反転</summary>
        Minus,
    }

}
