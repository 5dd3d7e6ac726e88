using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 内訳書等の内訳入力方式
    /// </summary>
    public enum DetailInputStyle {
        /// <summary>通常</summary>
        [EnumFieldText("通常")]
        Normal = 0,

        /// <summary>借方下階層科目指定</summary>
        [EnumFieldText("借方下階層科目指定")]
        Dr = 1,

        /// <summary>貸方下階層科目指定</summary>
        [EnumFieldText("貸方下階層科目指定")]
        Cr = 2,
    }
}
