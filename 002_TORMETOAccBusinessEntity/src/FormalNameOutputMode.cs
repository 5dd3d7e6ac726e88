/*
 * Formal name output modes: the three with display text take implicit values 0 to 2, and aliases
 * reuse them.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public enum FormalNameOutputMode
    {
        [EnumFieldText("入力通り")]
        Normal,
        [EnumFieldText("均等割付")]
        EqualSpacing,
        [EnumFieldText("スペース削除")]
        SpaceCut,
        // 他の版の名前 (N310/N810)
        NormalAlignment = Normal, RightAlignment = EqualSpacing, NoSpace = SpaceCut,
        // N910 の名前（別名・別の版の値）
        Regular = Normal,
        /// <summary>
        /// Numbering resumes at 3 so these never collide with the implicit 0 to 2.
        /// </summary>
        All = 3,
        ReadableWithPunctuation = 4,
        ReadableWithoutPunctuation = 5,
        Squeeze = 6,
    }
}
