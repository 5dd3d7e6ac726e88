using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 表合計行の出力方法
    /// </summary>
    public enum OutPutMatrixType
    {
        /// <summary>
        /// 「該当なし」を出力する
        /// </summary>
        [EnumFieldText("「該当なし」を出力する")]
        None = 0,
        /// <summary>
        /// 出力しない
        /// </summary>
        [EnumFieldText("出力しない")]
        NotOutPut = 1,
        /// <summary>
        /// 出力する
        /// </summary>
        [EnumFieldText("出力する")]
        OutPut = 2
    }
}
