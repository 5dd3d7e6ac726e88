using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 合計の位置
    /// </summary>
    public enum TotalPosition
    {
        /// <summary>下</summary>
        [EnumFieldText("下")]
        Bottom = 0,

        /// <summary>上</summary>
        [EnumFieldText("上")]
        Top = 1,
    }
}
