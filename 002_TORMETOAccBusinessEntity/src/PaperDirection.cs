using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 用紙の向き
    /// </summary>
    public enum PaperDirection
    {
        /// <summary>既定</summary>
        [EnumFieldText("既定")]
        Default = 0,

        /// <summary>縦</summary>
        [EnumFieldText("縦")]
        Portrait = 1,

        /// <summary>横</summary>
        [EnumFieldText("横")]
        Landscape = 2,
    }
}
