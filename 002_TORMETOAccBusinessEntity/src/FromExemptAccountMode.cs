/*
 * Whether the amount is calculated automatically on input (0) or adjusted manually (1).
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public enum FromExemptAccountMode
    {
        [EnumFieldText("入力時に自動計算")]
        Auto = 0,
        [EnumFieldText("手動で調整")]
        Manual = 1,
        // AI40 の名前（別名・別の版の値）
        Checked = Manual,
    }
}
