/*
 * Lists budget kinds as explicit integers from 0 to 28. Only the first four members carry
 * EnumFieldText display text.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算の種類
    /// </summary>
    public enum NpcBudgetType
    {
        /// <summary>当初予算</summary>
        [BaseFramework.EnumFieldText("当初予算")]
        First = 0,
        /// <summary>補正予算</summary>
        [BaseFramework.EnumFieldText("補正予算")]
        Revision = 1,
        /// <summary>予算流用</summary>
        [BaseFramework.EnumFieldText("予算流用")]
        Divert = 2,
        /// <summary>次年度予算</summary>
        [BaseFramework.EnumFieldText("次年度予算")]
        Next = 3,
        /// <summary>
        /// The values run 0–4, then 10–28, leaving 5–9 unused. All (17) is an ordinary sequential
        /// value rather than a combination of the other members.
        /// </summary>
        Request = 4,
        NoUse = 10,
        TormetoPosting = 11,
        Posting = 12,
        Previous = 13,
        None = 14,
        Custom1 = 15,
        Custom2 = 16,
        All = 17,
        Budget = 18,
        Actual = 19,
        Prospective = 20,
        // N910 の名前（別名・別の版の値）
        N910 = First,
        /// <summary>
        /// Because N910 equals First (0), formatting the value 0 as a name may yield either member.
        /// </summary>
        N920 = 21,
        N930 = 22,
        N940 = 23,
        Jikitoshokisan = 24,
        Jikitousokusansyusei = 25,
        Jissekisan = 26,
        SubsidySetting = 27,
        ZennenzenkiJisseki = 28,
    }
}
