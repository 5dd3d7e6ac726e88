using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 伝票検索ダイアログ（Common/SearchDialog）がバインドする条件です。
    /// </summary>
    public partial class FindConditionEx
    {
        /// <summary>
        /// 当期を対象とするか（前年度を選んだときは false）。年度を選べる日付範囲（AccRangeDateSettingAllowTerm）が
        /// 書き込み、入力担当者・内部取引区分は当期なら InputUser/InTranType、前年度なら Previous* を使います。
        /// </summary>
        public bool IsCurrentTerm { get; set; } = true;

        /// <summary>伝票の並び順（登録順／伝票日付順）</summary>
        public BEInputSlipCondition.OrderByType InputSlipOrder { get; set; } = BEInputSlipCondition.OrderByType.Id;
    }
}
