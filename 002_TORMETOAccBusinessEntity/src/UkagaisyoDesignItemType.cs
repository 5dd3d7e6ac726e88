using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書デザインの項目の種類
    /// </summary>
    public enum UkagaisyoDesignItemType
    {
        /// <summary>固定文字</summary>
        [EnumFieldText("固定文字")]
        FixedText = 0,

        /// <summary>管理項目</summary>
        [EnumFieldText("管理項目")]
        ManageItem = 1,

        /// <summary>線</summary>
        [EnumFieldText("線")]
        Line = 2,

        /// <summary>矩形</summary>
        [EnumFieldText("矩形")]
        Rectangle = 3,

        /// <summary>その他</summary>
        [EnumFieldText("その他")]
        Other = 4,
    }
}
