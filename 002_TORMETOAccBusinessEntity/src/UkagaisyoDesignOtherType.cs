using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書デザインのその他項目の種類
    /// </summary>
    public enum UkagaisyoDesignOtherType
    {
        /// <summary>ページ番号</summary>
        [EnumFieldText("ページ番号")]
        Page = 0,

        /// <summary>印刷日付</summary>
        [EnumFieldText("印刷日付")]
        PrintDate = 1,
    }
}
