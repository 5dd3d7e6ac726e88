/*
 * Names the item kinds a multiple-radio-button condition can hold, each with an explicit integer
 * value.
 */
namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 複数ラジオボタンのアイテムタイプ
    /// </summary>
    public enum MultiRadioButtonConditionItemType
    {
        /// <summary>
        /// The values run without gaps from 0 through 20, so moving a line does not change any
        /// member's number.
        /// </summary>
        ReconcileType = 0,
        KoyomiModeSetting = 1,
        CalcUnitType = 2,
        CalcType = 3,
        OutputRatioType1 = 4,
        OutputRaitoType2 = 5,
        DispType = 6,
        CheckItemType = 7,
        OutputCFCalcType = 8,
        CompositRatioType = 9,
        AnalysisRatio1 = 10,
        AnalysisRatio2 = 11,
        ComparisonType = 12,
        SortOrderType = 13,
        OutputSheet = 14,
        JournalClassType = 15,
        DateType = 16,
        CheckJournal = 17,
        NumberType = 18,
        BuCalcType = 19,
        /// <summary>
        /// OutputMoneyType is 20; InputSlipOrder continues at 21, and the members after it jump to
        /// 3000 and 3001, leaving room between.
        /// </summary>
        OutputMoneyType = 20,
        /// <summary>伝票の並び順（伝票検索）</summary>
        InputSlipOrder = 21,
        // AI40 の名前（別名・別の版の値）
        /// <summary>仕訳集約区分</summary>
        AggregateSlipType = 3000,
        /// <summary>伝票日付の設定区分</summary>
        CreateSlipDateType = 3001,
    }
}
