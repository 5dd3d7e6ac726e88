using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 承認階層
    /// </summary>
    public enum ApprovalRank {
        /// <summary>未承認</summary>
        [EnumFieldText("未承認")]
        None = 0,
        /// <summary>
        /// 承認階層5
        /// </summary>
        [EnumFieldText("承認階層５")]
        Rank5,
        /// <summary>
        /// 承認階層4
        /// </summary>
        [EnumFieldText("承認階層４")]
        Rank4,
        /// <summary>
        /// 承認階層3
        /// </summary>
        [EnumFieldText("承認階層３")]
        Rank3,
        /// <summary>
        /// 承認階層2
        /// </summary>
        [EnumFieldText("承認階層２")]
        Rank2,
        /// <summary>
        /// 承認階層1
        /// </summary>
        [EnumFieldText("承認階層１")]
        Rank1,
        /// <summary>管理者（承認階層1）</summary>
        管理者 = Rank1,
        /// <summary>上級（承認階層2）</summary>
        上級 = Rank2,
        /// <summary>中級（承認階層3）</summary>
        中級 = Rank3,
        /// <summary>初級（承認階層4）</summary>
        初級 = Rank4,
        /// <summary>承認印（承認階層5）</summary>
        承認印 = Rank5,
        Process = None,
    }
}
