using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 評価勘定の表示方法
    /// </summary>
    public enum ValuationDisplayType
    {
        /// <summary>表示しない</summary>
        [EnumFieldText("表示しない")]
        None = 0,

        /// <summary>控除</summary>
        [EnumFieldText("控除")]
        Deduct = 1,

        /// <summary>加算</summary>
        [EnumFieldText("加算")]
        Add = 2,

        /// <summary>減価償却累計額に合算して記載（減損損失累計額の出力方法）</summary>
        [EnumFieldText("減価償却累計額に合算して記載")]
        TotalWithOther = 3,

        // 他の版の名前（控除した残額のみ記載: 評価勘定を表示しない）
        NetAmountOnly = None,
    }
}
