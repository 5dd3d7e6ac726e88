using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力する帳票の種類
    /// </summary>
    public enum BookType
    {
        /// <summary>試算表</summary>
        [EnumFieldText("試算表")]
        Trial = 0,

        /// <summary>決算書</summary>
        [EnumFieldText("決算書")]
        Settlement = 1,
    }
}
