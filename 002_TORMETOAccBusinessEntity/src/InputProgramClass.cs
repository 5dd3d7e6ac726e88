/*
 * InputProgramClass numbers the programs a journal can be entered from, 0x0000 to 0x0015, then
 * adds aliases and further codes at 22–38 and 4001–4014; it is not a flags type, so values are
 * compared, not combined. InputProgramClassTypeFlag instead gives eleven programs one bit each,
 * and WithOutTorihikiAndHaifu ORs nine of them to 0x73F, leaving out Torihiki (0x40) and Haifu
 * (0x80). The numberings differ: InputProgramClass.Yokin is 4, which cast to the flag type reads
 * as Genkin (0x4), not Yokin (0x8).
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 入力プログラム区分
    /// </summary>
    public enum InputProgramClass
    {
        /// <summary>未指定</summary>
        [EnumFieldTextAttribute("※指定なし")]
        None = 0x0000,

        /// <summary>コクヨ式</summary>
        [EnumFieldTextAttribute("コクヨ式")]
        Kokuyo = 0x0001,

        /// <summary>連想摘要</summary>
        [EnumFieldTextAttribute("連想摘要")]
        Rensou = 0x0002,

        /// <summary>現金出納帳入力</summary>
        [EnumFieldTextAttribute("現金出納帳入力")]
        Genkin = 0x0003,

        /// <summary>預金通帳入力</summary>
        [EnumFieldTextAttribute("預金通帳入力")]
        Yokin = 0x0004,

        /// <summary>帳簿入力</summary>
        [EnumFieldTextAttribute("帳簿入力")]
        Account = 0x0005,

        /// <summary>高速入力</summary>
        [EnumFieldTextAttribute("高速入力")]
        Kousoku = 0x0006,

        /// <summary>取引合計入力</summary>
        [EnumFieldTextAttribute("取引合計入力")]
        Torihiki = 0x0007,

        /// <summary>配賦入力</summary>
        [EnumFieldTextAttribute("配賦入力")]
        Fuhu = 0x0008,

        /// <summary>給与データ受入</summary>
        [EnumFieldTextAttribute("給与データ受入")]
        Kyuyo = 0x0009,

        /// <summary>その他（それ以外のプログラムからの起動）</summary>
        [EnumFieldTextAttribute("その他")]
        Other = 0x000A,

        /// <summary>入出金データ受入</summary>
        [EnumFieldTextAttribute("入出金データ受入")]
        EBReceive = 0x000B,

        /// <summary>銀行振込依頼書</summary>
        [EnumFieldTextAttribute("銀行振込依頼書")]
        Ginfuri = 0x000C,

        /// <summary>ほのぼのＮＥＸＴデータ受入</summary>
        [EnumFieldTextAttribute("ほのぼのNEXTデータ受入")]
        HnReceive = 0x000D,

        /// <summary>経理規程伝票入力</summary>
        [EnumFieldTextAttribute("経理規程伝票入力")]
        Keiri = 0x000E,

        /// <summary>簡単配賦入力</summary>
        [EnumFieldTextAttribute("簡単配賦入力")]
        SimpleAllocation = 0x000F,

        /// <summary>直接配賦入力</summary>
        [EnumFieldTextAttribute("直接配賦入力")]
        DirectAllocation = 0x0010,

        /// <summary>一括配賦入力</summary>
        [EnumFieldTextAttribute("一括配賦入力")]
        BatchAllocation = 0x0011,

        /// <summary>伺書転送</summary>
        [EnumFieldTextAttribute("伺書転送")]
        Ukagai = 0x0012,

        /// <summary>取引明細受入</summary>
        [EnumFieldTextAttribute("取引明細受入")]
        TorihikiMeisai = 0x0013,

        /// <summary>クイック仕訳転送</summary>
        [EnumFieldTextAttribute("クイック仕訳転送")]
        DealData = 0x0014,

        /// <summary>科目繰越伝票</summary>
        [EnumFieldTextAttribute("科目繰越伝票")]
        CarryOver = 0x0015,

        /// <summary>科目繰越伝票（雑取引の内訳から除く区分の別名）</summary>
        JirituType = CarryOver,
        /// <summary>
        /// Hurikae, like Furikae, Ginou, EntryInput, Work, Normal and several names below, is only
        /// another name for Kokuyo (1).
        /// </summary>
        Hurikae = Kokuyo,
        Unknown = None,
        Application = Other,
        /// <summary>
        /// All equals None, 0, the unspecified value, so a check for All cannot tell it apart from
        /// an unset program.
        /// </summary>
        All = None,
        入出金データの受入 = EBReceive,
        // 他の版の名前
        Normal = Kokuyo,
        // 他の版の名前
        IraProgram = Kokuyo,
        // 他の版の名前 (N310/N810)
        Input_Purchase_PlusMinus = Keiri,
        // 別の版の名前（A210）
        A210 = Kokuyo,
        Furikae = Kokuyo,
        /// <summary>
        /// A220 is 22, the next number after CarryOver (0x15 = 21); it is a value of its own, not
        /// an alias.
        /// </summary>
        A220 = 22,
        Renzoku = Rensou,
        Ginou = Kokuyo,
        /// <summary>
        /// Kanri (25), Calculator (27), AccountTransition (28) and Advance through Was (29–38) are
        /// distinct codes; no member here takes 23, 24 or 26.
        /// </summary>
        Kanri = 25,
        EntryInput = Kokuyo,
        Calculator = 27,
        AccountTransition = 28,
        /// <summary>
        /// Journal is TorihikiMeisai (0x13 = 19), not the Kokuyo value that JournalSlip and
        /// GeneralJournal use.
        /// </summary>
        Journal = TorihikiMeisai,
        // 別の版の名前（A210）
        Cash = Genkin,
        Advance = 29,
        BankCommission = 30,
        Buy = 31,
        Depreciation = 32,
        DepreciationForCopy = 33,
        DownPayment = 34,
        InitialForAsset = 35,
        Reverse = 36,
        Sale = 37,
        Was = 38,
        Work = Kokuyo,
        // N810 の名前（別名・別の版の値）
        JournalSlip = Kokuyo,
        // N210 の名前（別名・別の版の値）
        Allocation = SimpleAllocation, SimpleAllocationSlip = 4014, Wake = SimpleAllocation, NormalSlip = Kokuyo,
        /// <summary>
        /// Simple, Direct and Batch map onto SimpleAllocation (15), DirectAllocation (16) and
        /// BatchAllocation (17).
        /// </summary>
        Simple = SimpleAllocation, Direct = DirectAllocation, Batch = BatchAllocation,
        /// <summary>
        /// CancelationLineDialog is only BatchAllocation (17), while InputAllocationDialog,
        /// Chouseihyo and NyuHojo take codes of their own, 4001, 4003 and 4004.
        /// </summary>
        AllocationSlipEntry = SimpleAllocation, InputAllocationDialog = 4001, CancelationLineDialog = BatchAllocation, Chouseihyo = 4003, NyuHojo = 4004,
        /// <summary>
        /// FundSlip and InputAllocationCalc also resolve to BatchAllocation and InputAllocation to
        /// SimpleAllocation; Genka (4005) and InputTranAllocation (4009) are new codes.
        /// </summary>
        Genka = 4005, FundSlip = BatchAllocation, InputAllocation = SimpleAllocation, InputAllocationCalc = BatchAllocation, InputTranAllocation = 4009,
        NyuukinTransferForm = 4010, AllocationFromBase = 4011,
        // N210 の名前（別名・別の版の値）
        GeneralJournal = Kokuyo, CashJournal = Genkin,
        // A280 の名前（別名・別の版の値）
        A280 = DirectAllocation, A282 = BatchAllocation, AllocationSlip = BatchAllocation, BatchAllocationInput = BatchAllocation, DirectAllocationInput = DirectAllocation,
        /// <summary>
        /// EDocumentContract and RecognizingSlip continue the 4000 block at 4012 and 4013;
        /// SimpleAllocationSlip above takes 4014.
        /// </summary>
        EDocumentContract = 4012, RecognizingSlip = 4013,
        // A250 の名前（別名・別の版の値）
        A230 = Genkin, A240 = Yokin,
    }

    /// <summary>
    /// 入力プログラム区分
    /// </summary>
    [System.Flags]
    public enum InputProgramClassTypeFlag
    {
        /// <summary>コクヨ式</summary>
        Kokuyo = 0x1,

        /// <summary>連想摘要</summary>
        Rensou = 0x2,

        /// <summary>現金出納帳入力</summary>
        Genkin = 0x4,

        /// <summary>預金通帳入力</summary>
        Yokin = 0x8,

        /// <summary>給食費ちょう簿入力</summary>
        Tyoubo = 0x10,

        /// <summary>高速入力</summary>
        Kousoku = 0x20,

        /// <summary>取引合計入力</summary>
        Torihiki = 0x40,

        /// <summary>振分け入力</summary>
        Haifu = 0x80,

        /// <summary>連動仕訳入力</summary>
        Rendou = 0x100,

        /// <summary>給与データ受入</summary>
        Kyuyo = 0x200,

        /// <summary>その他（それ以外のプログラムからの起動）</summary>
        Other = 0x400,

        /// <summary>取引合計入力・振分け入力以外のフラグ</summary>
        WithOutTorihikiAndHaifu = Kokuyo | Rensou | Genkin | Yokin | Tyoubo | Kousoku | Rendou | Kyuyo | Other
    }

}
