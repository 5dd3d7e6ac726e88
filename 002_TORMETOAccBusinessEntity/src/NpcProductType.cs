/*
 * Identifies the product type, one per accounting standard: Koeki20 (1), Koeki62 (2) and Syafuku23
 * (3), with Unclear (0) for unknown. Only these four carry EnumFieldText display text, and every
 * other member either reuses one of these values or adds a number outside 0 to 3.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 公益・社福の製品種別を示す。
    /// なお、データベースの値および他処理との連携で利用する製品種別とも異なるため
    /// 対応が必要な場合は、別途変換処理を実装すること。
    /// </summary>
    public enum NpcProductType
    {
        /// <summary>
        /// 不明
        /// </summary>
        [EnumFieldText("不明")]
        Unclear = 0,

        /// <summary>
        /// 平成20年施行
        /// </summary>
        [EnumFieldText("平成20年施行")]
        Koeki20 = 1,

        /// <summary>
        /// 昭和62年施行
        /// </summary>
        [EnumFieldText("昭和62年施行")]
        Koeki62 = 2,

        /// <summary>
        /// 平成23年施行
        /// </summary>
        [EnumFieldText("平成23年施行")]
        Syafuku23 = 3,
        /// <summary>
        /// Accounting, Unknown and Kaikei all equal 0, as Unclear does. Because several names share
        /// each value, turning a value back into a name, for example with ToString, may return any
        /// one of them, so compare values rather than names.
        /// </summary>
        Accounting = Unclear,
        /// <summary>平成20年施行（法人税の納付科目を使う、別名）</summary>
        CorpTax = Koeki20,
        /// <summary>昭和62年施行（法人税の納付科目を使う、別名）</summary>
        IncomeTax = Koeki62,
        /// <summary>平成23年施行（消費税の納付科目を使う、別名）</summary>
        ConsumptionTax = Syafuku23,
        CkAccounting = Koeki20,
        CkCareAccounting = Koeki62,
        CkSocialAccounting = Syafuku23,
        Unknown = Unclear,
        // 他の製品の種別（この版の会社は持たない）
        Npc31 = 31, Scm = 32,
        // 他の版の名前
        GeneralFXAccount = Koeki20, BusinessAccountingModeConsulting = Koeki62, ConstructionAccount = Syafuku23,
        // 他の版の名前 (A160)
        _10 = Koeki20,
        // N910 の名前（別名・別の版の値）
        Kaikei = Accounting,
        SirushitokanrikakuIedaiYosan = 33,
        SirushitokanrikakuKikanYosan = 34,
        // NH30 の名前（別名・別の版の値）
        Npc = 5000,
        DesktopCloud = 5001,
        // N810 の名前（別名・別の版の値）
        RND = 2000,
        All = 2001,
        // N210 の名前（別名・別の版の値）
        Standard = 4000, Support = 4001, SupportStd = 4002,
        // A280 の名前（別名・別の版の値）
        Jimuro = 4003, Sekisan = 4004, MiniMoney = 4005, NB = 4006,
        // A250 の名前（別名・別の版の値）
        Gcs = Koeki20, Gc = Koeki62, Cw = Syafuku23,
        // A270 の名前（別名・別の版の値）
        NpcKyodan = 5010, NpcDokuji = 5011,
        /// <summary>
        /// These aliases chain through other members, but each resolves to a fixed number at
        /// compile time: Cf through Class1 are 5000, Syusi through Class3 are 5010, and
        /// SimpleAccount and Class2 are 5011. Standard to SupportStd (4000 to 4002) equal the 流動性預金
        /// values of NpcKmkAttributeGroupType, but the two enums are separate types and need a cast
        /// to be compared.
        /// </summary>
        Cf = Npc, CfPlus = Npc, NPCone = Npc, FreeSoftUsingAccounting = Npc, IPALUS = Npc, Class1 = Npc,
        Syusi = NpcKyodan, Syushi = NpcKyodan, NPCoop = NpcKyodan, BulkSoftUsingAccounting = NpcKyodan, PCAIX = NpcKyodan, Class3 = NpcKyodan,
        SimpleAccount = NpcDokuji, Class2 = NpcDokuji,
    }
}
