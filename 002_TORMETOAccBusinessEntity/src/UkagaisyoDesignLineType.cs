using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書デザインの線の種類
    /// </summary>
    public enum UkagaisyoDesignLineType
    {
        /// <summary>実線</summary>
        [EnumFieldText("実線")]
        Solid = 0,

        /// <summary>破線</summary>
        [EnumFieldText("破線")]
        Dash = 1,

        /// <summary>点線</summary>
        [EnumFieldText("点線")]
        Dot = 2,
    }
}
