using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 振込方法
    /// </summary>
    public enum TransferMode
    {
        /// <summary>電信</summary>
        [EnumFieldText("電信")]
        Cable = 1,

        /// <summary>文書</summary>
        [EnumFieldText("文書")]
        Mail = 2,
    }
}
