using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目展開パターンの集計項目を展開するかどうか
    /// </summary>
    public enum NpcExpandFlag
    {
        /// <summary>展開しない</summary>
        [EnumFieldText("展開しない")]
        OFF = 0,

        /// <summary>展開する</summary>
        [EnumFieldText("展開する")]
        ON = 1,
    }
}
