/*
 * Rounding choices Floor (0), Ceiling (1), Round (2) and NoAssign (3), and every other name is an
 * alias of one of them. TaxTool.Calculate handles only Ceiling and Round specially, so Floor,
 * NoAssign and all their aliases, including None, round down there.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 税額の端数処理
    /// </summary>
    public enum TaxRoundType
    {
        /// <summary>切り捨て</summary>
        [EnumFieldText("切り捨て")]
        Floor = 0,

        /// <summary>切り上げ</summary>
        [EnumFieldText("切り上げ")]
        Ceiling = 1,

        /// <summary>四捨五入</summary>
        [EnumFieldText("四捨五入")]
        Round = 2,

        /// <summary>指定なし(上位の設定に従う)</summary>
        [EnumFieldText("指定なし")]
        NoAssign = 3,
        /// <summary>
        /// NearestAway is NoAssign (3), so TaxTool.Calculate rounds it down, not to the nearest
        /// unit.
        /// </summary>
        NoneSpecified = NoAssign, CarryOverCompTaxTiming = NoAssign, NearestAway = NoAssign, Low = NoAssign,
        // 他の版の名前 (N310/N810)
        UseDefault = NoAssign, None = NoAssign, Cut = Floor, InternalInc_Up = Ceiling,
        // 別の版の名前（A210）
        Max = NoAssign,
        Setting = NoAssign,
        // 別の版の名前（A210）
        Common = NoAssign,
        // A260 の名前（別名・別の版の値）
        UnUse = NoAssign,
        // AI40 の名前（別名・別の版の値）
        UndefinedNone = NoAssign,
        // N210 の名前（別名・別の版の値）
        NotSet = NoAssign, NoSet = NoAssign, FieldSetting = NoAssign,
        // A280 の名前（別名・別の版の値）
        Refuse = NoAssign,
        // A250 の名前（別名・別の版の値）
        Invalid = NoAssign,
    }
}
