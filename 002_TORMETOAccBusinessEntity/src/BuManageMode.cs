/*
 * Department or business management mode with three base values, NotManage 0, AllKmk 1 and PLKmk
 * 2, which are the only members with display text. Nearly every other member is an alias of one of
 * these; SinHan and Prior are 3 and DoubleMode is 2501. Because aliases share values, a switch can
 * hold only one case label per value, and turning a value into a name may return any alias bound
 * to it.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>事業管理区分</summary>
    public enum BuManageMode {

        /// <summary>管理しない</summary>
        [EnumFieldText("管理しない")]
        NotManage = 0,

        /// <summary>全科目</summary>
        [EnumFieldText("全科目")]
        AllKmk = 1,

        /// <summary>貸借対照表以外</summary>
        [EnumFieldText("貸借対照表以外")]
        PLKmk = 2,
        /// <summary>
        /// EachOfTheDepartments and OnlySubjectToBs both resolve to PLKmk (2).
        /// </summary>
        EachOfTheDepartments = PLKmk,
        /// <summary>貸借対照表以外（部門ロックは貸借対照表科目以外で効きます）</summary>
        OnlySubjectToBs = PLKmk,
        /// <summary>
        /// DontManage and PerformTarget both resolve to NotManage (0), which is also the value of a
        /// default-initialized field.
        /// </summary>
        DontManage = NotManage,
        /// <summary>部門を管理しない（見出しは会計区分だけ）</summary>
        PerformTarget = NotManage,
        /// <summary>
        /// All, Manage, Buimd, KaiBu and BuId resolve to AllKmk (1), so testing for any of them is
        /// a test for 1.
        /// </summary>
        All = AllKmk,
        /// <summary>
        /// OnlyBS, MeishoBu, Split, YosanOnly and ExpandAccount resolve to PLKmk (2).
        /// </summary>
        OnlyBS = PLKmk,
        MeishoBu = PLKmk,
        ManageNone = NotManage,
        /// <summary>
        /// None, NONE, ManageNone, UnUsed, KamoKaisya and Mgr resolve to NotManage (0).
        /// </summary>
        None = NotManage,
        UnUsed = NotManage,
        Split = PLKmk,
        YosanOnly = PLKmk,
        Manage = AllKmk,
        NONE = NotManage,
        Buimd = AllKmk,
        KamoKaisya = NotManage,
        KaiBu = AllKmk,
        ExpandAccount = PLKmk,
        BuId = AllKmk,
        Mgr = NotManage,
        // 他の版の名前（管理しない）
        NoManage = NotManage, NotManaged = NotManage, 無 = NotManage,
        // 他の版の名前
        Comp = NotManage, なし = NotManage, Nothing = NotManage, 会計区分毎管理 = NotManage, OFF = NotManage, Account = NotManage, NoInput = NotManage, Disuse = NotManage, HeadOfficeControl = NotManage, Multi = NotManage, Use = PLKmk, IncludeMiddleMgrAndBu = PLKmk,
        // 他の版の名前
        BuKeiManage = NotManage, Disable = NotManage,
        // 他の版の名前（部門管理「共通」: 部門を管理しない）
        Common = NotManage,
        Unused = NotManage, Off = NotManage,
        // 他の版の名前
        ExceptBalanceSheet = PLKmk,
        // 他の版の名前 (A160)
        資産負債事業 = PLKmk, Zero = NotManage, Mode0 = NotManage, No = NotManage, Mode2 = PLKmk, CyuAndBu = AllKmk, BuiltInBusiness = PLKmk, BuiltInBusinessAndIndependent = AllKmk,
        // 他の版の名前 (N310/N810)
        BuNone = NotManage, Invalid = NotManage, Nashi = NotManage, NonUse = NotManage,
        // 別の版の名前（A210）
        NoBu = NotManage,
        PLOnly = PLKmk,
        部門管理しない = NotManage,
        /// <summary>
        /// SinHan takes 3, a value none of the three base modes uses. Prior is also 3, so the two
        /// cannot be told apart at run time.
        /// </summary>
        SinHan = 3,
        // N910 の名前（別名・別の版の値）
        NotUse = NotManage,
        /// <summary>
        /// MgrGroup is 0, the same as NotManage.
        /// </summary>
        MgrGroup = NotManage,
        Prior = 3,
        // AB61
        When = NotManage, Used = AllKmk, Mixed = PLKmk, 使用しない = NotManage, 口座_相手ともに = AllKmk, 口座のみ = PLKmk,
        /// <summary>
        /// Required and Normal equal AllKmk (1); Recommended and Main equal PLKmk (2).
        /// </summary>
        Required = AllKmk, Recommended = PLKmk, Normal = AllKmk, Main = PLKmk,
        // A260 の名前（別名・別の版の値）
        DontUse = NotManage, 不要 = NotManage, Task = AllKmk,
        // NH30 の名前（別名・別の版の値）
        Always = AllKmk,
        /// <summary>
        /// MgrNotManaged is 0 (NotManage).
        /// </summary>
        MgrNotManaged = NotManage,
        // AI40 の名前（別名・別の版の値）
        BS = PLKmk, DeemedManage = PLKmk, Disused = NotManage, NotUsed = NotManage,
        // N210 の名前（別名・別の版の値）
        Unuse = NotManage, NotMange = NotManage, ManageBu = AllKmk, BsPlManegement = AllKmk, Mgr1stLayer = NotManage, MultipleManage = AllKmk, UnitManage = PLKmk,
        // A280 の名前（別名・別の版の値）
        ControlMgrNonControlBu = PLKmk, Electronic = PLKmk, NotControlMgrNotControlBu = NotManage, OnEveryKmk = AllKmk, OptionAll = AllKmk, Single = NotManage, UnManaged = NotManage, 取引 = PLKmk,
        // A250 の名前（別名・別の版の値）
        NoUse = NotManage, BuMode = AllKmk, Fix = AllKmk, DisableMode = NotManage, Management = NotManage, DoubleMode = 2501,
        // A270 の名前（別名・別の版の値）
        Close = NotManage, EntryOff = NotManage, PopupRegulation = AllKmk,
    }

}
