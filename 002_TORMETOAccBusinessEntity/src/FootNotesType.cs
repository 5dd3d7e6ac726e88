/*
 * Foot (0) and Notes (1) carry display text, TOP aliases Foot, and File adds the value 2.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 脚注タイプ
    /// </summary>
    public enum FootNotesType
    {
        [EnumFieldText("脚注")]
        Foot,
        [EnumFieldText("備考")]
        Notes,
        TOP = Foot,
        // N910 の名前（別名・別の版の値）
        File = 2,
    }
}
