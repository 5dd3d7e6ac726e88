using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 証憑の有無
    /// </summary>
    public enum VoucherMode
    {
        /// <summary>なし</summary>
        [EnumFieldText("なし")]
        NotExist = 0,

        /// <summary>あり</summary>
        [EnumFieldText("あり")]
        Exist = 1,
    }
}
