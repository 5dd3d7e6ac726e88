/*
 * Selects an approval hierarchy level: None is 0, Rank1 to Rank5 are 1 to 5 and AllRank is 9. The
 * remaining members are aliases without display text, plus the values 10 to 14, which no rank
 * shares.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 承認階層区分
    /// </summary>
    public enum ApprovalClass {
        /// <summary>指定なし</summary>
        [EnumFieldText("※指定なし")]
        None = 0,
        /// <summary>承認階層1</summary>
        [EnumFieldText("承認階層１")]
        Rank1 = 1,
        /// <summary>承認階層2</summary>
        [EnumFieldText("承認階層２")]
        Rank2 = 2,
        /// <summary>承認階層3</summary>
        [EnumFieldText("承認階層３")]
        Rank3 = 3,
        /// <summary>承認階層4</summary>
        [EnumFieldText("承認階層４")]
        Rank4 = 4,
        /// <summary>承認階層5</summary>
        [EnumFieldText("承認階層５")]
        Rank5 = 5,
        /// <summary>全階層</summary>
        [EnumFieldText("全階層")]
        AllRank = 9,
        /// <summary>
        /// Approval1 to Approval5 equal Rank1 to Rank5, so a value stored under either name
        /// compares equal.
        /// </summary>
        Approval1 = Rank1,
        Approval2 = Rank2,
        Approval3 = Rank3,
        Approval4 = Rank4,
        Approval5 = Rank5,
        All = AllRank,
        /// <summary>
        /// InputDate to ProcessFlag take 10 to 14, which keeps them clear of the rank values and of
        /// 9.
        /// </summary>
        InputDate = 10,
        ExecutionDate = 11,
        ApprovalDate = 12,
        UserTime = 13,
        ProcessFlag = 14,
        /// <summary>
        /// Department equals AllRank and All; all three are 9.
        /// </summary>
        Department = AllRank,
    }
}
