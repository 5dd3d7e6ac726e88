using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 承認権限
    /// </summary>
    public enum ApprovalLevel {
        /// <summary>承認権なし</summary>
        [EnumFieldText("承認権なし")]
        None = 0,
        /// <summary>
        /// レベル9
        /// </summary>
        [EnumFieldText("レベル９")]
        Level9 = 1,
        /// <summary>
        /// レベル8
        /// </summary>
        [EnumFieldText("レベル８")]
        Level8 = 2,
        /// <summary>
        /// レベル7
        /// </summary>
        [EnumFieldText("レベル７")]
        Level7 = 3,
        /// <summary>
        /// レベル6
        /// </summary>
        [EnumFieldText("レベル６")]
        Level6 = 4,
        /// <summary>
        /// レベル5
        /// </summary>
        [EnumFieldText("レベル５")]
        Level5 = 5,
        /// <summary>
        /// レベル4
        /// </summary>
        [EnumFieldText("レベル４")]
        Level4 = 6,
        /// <summary>
        /// レベル3
        /// </summary>
        [EnumFieldText("レベル３")]
        Level3 = 7,
        /// <summary>
        /// レベル2
        /// </summary>
        [EnumFieldText("レベル２")]
        Level2 = 8,
        /// <summary>
        /// レベル1
        /// </summary>
        [EnumFieldText("レベル１")]
        Level1 = 9,
        YosanNone = None,
        NoLevel = None,
    }
}
