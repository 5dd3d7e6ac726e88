using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>計算データ</summary>
    public enum DataTypeForZanCalc {

        /// <summary>自動判別（前残データと仕訳表データを使用）</summary>
        Auto = 0,

        /// <summary>仕訳表データを使用</summary>
        JournalData,

        /// <summary>日付残高データを使用</summary>
        DateZan,

        /// <summary>過年度実績残高データを使用</summary>
        PastZan,

        /// <summary>日付残高データ（預り金データを使用）</summary>
        DateZanWithUkagaiData,

        /// <summary>仕訳表データを使用(C/F調整額含む)</summary>
        CashFlowAdjustedJournalData,

    }

}
