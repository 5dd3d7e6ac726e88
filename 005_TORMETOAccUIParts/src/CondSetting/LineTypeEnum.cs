using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 線の種別
    /// </summary>
    public enum LineTypeEnum
    {
        /// <summary>
        /// 格子を描きます。
        /// </summary>
        Side,

        /// <summary>
        /// 右上コーナーの線を描きます。
        /// </summary>
        UpperRightCorner,

        /// <summary>
        /// 左下コーナーの線を描きます。
        /// </summary>
        LowerLeftCorner
    }
}
