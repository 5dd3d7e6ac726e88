/*
 * Journal numbering modes kept as stored values: 0 monthly, 2 manual, 3 not used, 4 yearly, with
 * further codes at 1, 5–8, 2500–2502 and 4000–4005; the remaining members are aliases of these.
 * Since the numbers are stored, changing any value here would change what existing rows mean.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳番号採番モード
    /// </summary>
    /// <remarks>
    /// DB値との整合性を保つため、列挙値を変更不可であることに注意してください。
    /// ※1の列挙値に意味はありません。
    /// </remarks>
    public enum JournalNumberMode
    {
        /// <summary>月別自動付番</summary>
        [EnumFieldText("月別自動付番")]
        Monthly = 0,

        /// <summary>手入力</summary>
        [EnumFieldText("手入力")]
        Manually = 2,

        /// <summary>使用しない</summary>
        [EnumFieldText("使用しない")]
        NotUse = 3,

        /// <summary>年度別自動付番</summary>
        [EnumFieldText("年度別自動付番")]
        Yearly = 4,
        /// <summary>
        /// Input and Manual are both Manually, 2; the value 1 is left to Individual below.
        /// </summary>
        Input = Manually,
        Manual = Manually,
        OwnerAccount = NotUse,
        SeparatedMonth = Monthly,
        SeparatedPeriod = Yearly,
        MonthlyMgr = Monthly,
        /// <summary>
        /// MonthlyPerson (5) and SeparateInputerAndManager (6) are codes of their own, while
        /// MonthlyMgr beside them is Monthly (0).
        /// </summary>
        MonthlyPerson = 5,
        SeparateInputerAndManager = 6,
        /// <summary>
        /// ContinuousWithinYearMgr and SeparatedPeriod both equal Yearly (4).
        /// </summary>
        ContinuousWithinYearMgr = Yearly,
        // 他の版の名前（伝票番号を使用しない）
        None = NotUse,
        // 他の版の個別仕訳モード。この版では 1 に意味がない（どの会社もこのモードにならない）
        Individual = 1,
        // 他の版の名前 (N310/N810)
        Continuous = Manually,
        // 別の版の名前（A210）
        Auto = Monthly,
        /// <summary>
        /// Cache is NotUse (3); AutoFromEdi (7) and Consecutive2 (8) are new codes after
        /// SeparateInputerAndManager.
        /// </summary>
        Cache = NotUse,
        AutoFromEdi = 7,
        Consecutive2 = 8,
        // 他の版の名前 (N310/N810)
        NotPrint = NotUse,
        // A260 の名前（別名・別の版の値）
        Branch = Manually, Designation = Manually, RowInput = Manually, Mgr = NotUse, 連番制 = Manually,
        // N210 の名前（別名・別の版の値）
        AutoImmediate = Monthly, ImmediateManual = Manually, AutoAll = Monthly, EachSlip = Monthly, Generate = Monthly, Specific = Manually, Main = Manually, NotInput = NotUse,
        // A280 の名前（別名・別の版の値）
        AutoMode = Monthly, AutoNumber = Monthly, ManualMode = Manually, MonthMode = Monthly, NotManage = NotUse, 画面では入力しない = NotUse,
        /// <summary>元に戻した番号を使う</summary>
        Undo = 4005,
        /// <summary>主事業ごとの番号</summary>
        ByMainBuNumber = 4000,
        /// <summary>行ごとに違う伝票番号</summary>
        DifferenceSlipNumber = 4001,
        /// <summary>行で同じ伝票番号</summary>
        SameSlipNumber = 4002,
        /// <summary>削除した番号を使わない</summary>
        Delete = 4003,
        /// <summary>重ならない番号</summary>
        Unique = 4004,
        // A250 の名前（別名・別の版の値）
        AllClear = NotUse, Continuity = NotUse, NumberLocking = NotUse, Increment = Manually, Passive = Manually, SetNumber = Manually, CloseDateAuto = 2500, DateIncrementMode = 2501, Day = DateIncrementMode, NumberStyle2 = 2502,
        // A270 の名前（別名・別の版の値）
        InputMode = Manually,
    }
}
