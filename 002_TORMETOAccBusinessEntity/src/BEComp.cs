/*
 * Holds one corporation's basic settings record as a serializable entity and checks its fields.
 * The private fields carry defaults, and every string property maps null to an empty string and
 * trims trailing whitespace when set. Each public static Validate method builds a short list of
 * EntityValidator checks as a lambda and passes it, with throwOnError and a caller tag, to the
 * inherited ValidateItemHelper. The instance Validate runs those checks with throwOnError true,
 * catches TormetoBEException item by item, joins the messages and returns false if any were
 * collected. GetInvalidMessage reads that text afterwards, so it is only meaningful after Validate
 * has run.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 法人基本情報のエンティティクラスです。
    /// </summary>
    [Serializable]
    public class BEComp : BusinessEntityBase,
        IMasterCodeAndName
    {
        /// <summary>
        /// Holds the messages collected by the most recent Validate call. Validate clears it first
        /// and sets it only when at least one item failed. After a passing run, or before Validate
        /// has ever been called, GetInvalidMessage therefore returns an empty string.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// Identifier defaulting to 1. Validate has no block for Id, so any int stored here
        /// survives validation unchanged.
        /// </summary>
        private int m_Id = 1;
        /// <summary>
        /// The default code has four digits, which equals CodeLength (4) and is entirely numeric. A
        /// new instance's code therefore reaches CheckEqualLength and CheckNumber in ValidateCode
        /// as a well-formed value. A three-digit value such as 001 would not match CodeLength.
        /// </summary>
        private string m_Code = "0001";
        /// <summary>
        /// Kana starts empty. ValidateKana applies null, length and CheckHarfCharacters checks but
        /// never an emptiness check, so unlike Name, an empty kana is never passed to CheckEmpty.
        /// </summary>
        private string m_Kana = string.Empty;
        /// <summary>
        /// Name and FormalName start as the same non-empty literal. ValidateName and
        /// ValidateFormalName both end with CheckEmpty, so a fresh instance presents a real value
        /// to that check rather than an empty string.
        /// </summary>
        private string m_Name = "空き領域";
        /// <summary>
        /// FormalName is limited by FormalNameLength (60), which is twenty characters more than the
        /// NameLength (40) that applies to Name.
        /// </summary>
        private string m_FormalName = "空き領域";
        /// <summary>
        /// The zip code starts empty. ValidateZipCode checks it against ZipCodeLength (8, the
        /// length of a hyphenated value such as 123-4567) and CheckZip, and it applies no emptiness
        /// check.
        /// </summary>
        private string m_ZipCode = string.Empty;
        /// <summary>
        /// The four address fields start empty, and each has a 40-character limit. Their validators
        /// use only CheckNull and CheckLength, and the two kana variants add CheckHarfCharacters.
        /// </summary>
        private string m_Address1 = string.Empty;
        private string m_Address2 = string.Empty;
        private string m_Address1Kana = string.Empty;
        private string m_Address2Kana = string.Empty;
        /// <summary>
        /// Tel and Fax start empty. Both are limited to 26 characters and go through the same
        /// CheckTel, so any change to that helper affects both fields.
        /// </summary>
        private string m_Tel = string.Empty;
        private string m_Fax = string.Empty;
        /// <summary>
        /// The term number defaults to 1, which equals MinNumber. ValidateNumber bounds it by
        /// MinNumber (1) and MaxNumber (999).
        /// </summary>
        private short m_Number = 1;
        /// <summary>
        /// Calendar mode default. ValidateKoyomiMode only runs CheckEnum on this value.
        /// </summary>
        private KoyomiMode m_KoyomiMode = KoyomiMode.Wareki;
        /// <summary>
        /// KmkCodeLength defaults to MinKmkCodeLength (3). ValidateKmkCodeLength bounds it by 3 and
        /// MaxKmkCodeLength (10), so the default sits on the lower bound.
        /// </summary>
        private short m_KmkCodeLength = 3;
        /// <summary>
        /// The Cyu, Sho and Hojo code lengths all default to 5, which is also each one's minimum
        /// constant. Each of the three has 10 as its maximum.
        /// </summary>
        private short m_CyuCodeLength = 5;
        private short m_ShoCodeLength = 5;
        private short m_HojoCodeLength = 5;
        /// <summary>
        /// The Bu and BuGroup code lengths default to 3, their minimum constants. Both are bounded
        /// above by 6.
        /// </summary>
        private short m_BuCodeLength = 3;
        private short m_BuGroupCodeLength = 3;
        /// <summary>
        /// JournalNumberCheckMode defaults to Allow. ValidateJournalNumberCheckMode only confirms
        /// the value through CheckEnum.
        /// </summary>
        private JournalNumberCheckMode m_JournalNumberCheckMode = JournalNumberCheckMode.Allow;
        /// <summary>
        /// YosanApprovalRank defaults to Rank5, not None, so it clears the explicit None comparison
        /// in ValidateApprovalRankHelper.
        /// </summary>
        private ApprovalRank m_YosanApprovalRank = ApprovalRank.Rank5;
        /// <summary>
        /// All five Yosan approval levels default to Level9 rather than None, the one value that
        /// ValidateApprovalLevelHelper rejects by its own comparison. Each level is validated
        /// separately, whatever YosanApprovalRank holds.
        /// </summary>
        private ApprovalLevel m_YosanApprovalRank1Level = ApprovalLevel.Level9;
        private ApprovalLevel m_YosanApprovalRank2Level = ApprovalLevel.Level9;
        private ApprovalLevel m_YosanApprovalRank3Level = ApprovalLevel.Level9;
        private ApprovalLevel m_YosanApprovalRank4Level = ApprovalLevel.Level9;
        private ApprovalLevel m_YosanApprovalRank5Level = ApprovalLevel.Level9;
        /// <summary>
        /// JournalApprovalRank also defaults to Rank5 and goes through the same rank helper as the
        /// Yosan rank.
        /// </summary>
        private ApprovalRank m_JournalApprovalRank = ApprovalRank.Rank5;
        /// <summary>
        /// The five journal approval levels mirror the Yosan levels. Each defaults to Level9 and is
        /// passed separately to ValidateApprovalLevelHelper.
        /// </summary>
        private ApprovalLevel m_JournalApprovalRank1Level = ApprovalLevel.Level9;
        private ApprovalLevel m_JournalApprovalRank2Level = ApprovalLevel.Level9;
        private ApprovalLevel m_JournalApprovalRank3Level = ApprovalLevel.Level9;
        private ApprovalLevel m_JournalApprovalRank4Level = ApprovalLevel.Level9;
        private ApprovalLevel m_JournalApprovalRank5Level = ApprovalLevel.Level9;
        /// <summary>
        /// JournalApprovalUserMode defaults to true and has no validator, so Validate does not
        /// examine it.
        /// </summary>
        private bool m_JournalApprovalUserMode = true;
        /// <summary>
        /// TaxMode defaults to Proportional and is checked only by CheckEnum.
        /// </summary>
        private TaxMode m_TaxMode = TaxMode.Proportional;
        /// <summary>
        /// TaxCalcMode defaults to Auto. ValidateTaxCalcMode refuses NoneSpecified by direct
        /// comparison, even though NoneSpecified is a member of the enum.
        /// </summary>
        private TaxCalcMode m_TaxCalcMode = TaxCalcMode.Auto;
        /// <summary>
        /// TaxAccountMode defaults to Include, and only CheckEnum applies to it.
        /// </summary>
        private TaxAccountMode m_TaxAccountMode = TaxAccountMode.Include;
        /// <summary>
        /// EBookSaveMode defaults to true. Like the other bool settings in this class, it has no
        /// validator.
        /// </summary>
        private bool m_EBookSaveMode = true;
        /// <summary>
        /// NotDeleteHistoryDays defaults to 7, which is MaxNotDeleteHistoryDays, while
        /// MinNotDeleteHistoryDays is 0. The default therefore sits at the top of its range.
        /// </summary>
        private short m_NotDeleteHistoryDays = 7;
        /// <summary>
        /// PreviousAreaName starts empty. It is limited to PreviousAreaNameLength (20) and passed
        /// to CheckHarfCharacters, with no emptiness check.
        /// </summary>
        private string m_PreviousAreaName = string.Empty;
        /// <summary>
        /// InitialKmkLevel defaults to 3, which is MinInitialKmkLevel. Its upper bound,
        /// MaxInitialKmkLevel, is 4.
        /// </summary>
        private short m_InitialKmkLevel = 3;
        /// <summary>
        /// DataVersion starts empty, but ValidateDataVersion ends with CheckEmpty. Validate
        /// therefore passes an empty string to that check until a version is assigned.
        /// </summary>
        private string m_DataVersion = string.Empty;
        /// <summary>
        /// SDODataVersion also starts empty rather than holding CurrentSDODataVersion.
        /// ValidateSDODataVersion applies CheckEmpty as well, so Validate sees an empty value until
        /// one is assigned.
        /// </summary>
        private string m_SDODataVersion = string.Empty;
        /// <summary>
        /// CorporateMyNumber starts empty. ValidateCorporateMyNumber passes it to
        /// CheckCorporateMyNumber with the flag set to true, the same call that validates the
        /// digits inside RegistrationNumber.
        /// </summary>
        private string m_CorporateMyNumber = string.Empty;
        /// <summary>
        /// RegistrationNumber starts empty. RegistrationNumberLength (14) equals the one-character
        /// RegistrationNumberPrefix plus CorporateMyNumberLength (13), and
        /// ValidateRegistrationNumber splits the value along that layout.
        /// </summary>
        private string m_RegistrationNumber = string.Empty;

        /// <summary>
        /// 主科目コードの最小長さを表す定数です。
        /// </summary>
        public const short MinKmkCodeLength = 3;

        /// <summary>
        /// 主科目コードの最大長さを表す定数です。
        /// </summary>
        public const short MaxKmkCodeLength = 10;

        /// <summary>
        /// 補助科目コードの最小長さを表す定数です。
        /// </summary>
        public const short MinHojoCodeLength = 5;

        /// <summary>
        /// 補助科目コードの最大長さを表す定数です。
        /// </summary>
        public const short MaxHojoCodeLength = 10;

        /// <summary>
        /// 中科目コードの最小長さを表す定数です。
        /// </summary>
        public const short MinCyuCodeLength = 5;

        /// <summary>
        /// 中科目コードの最大長さを表す定数です。
        /// </summary>
        public const short MaxCyuCodeLength = 10;

        /// <summary>
        /// 小科目コードの最小長さを表す定数です。
        /// </summary>
        public const short MinShoCodeLength = 5;

        /// <summary>
        /// 小科目コードの最大長さを表す定数です。
        /// </summary>
        public const short MaxShoCodeLength = 10;

        /// <summary>
        /// 部門コードの最小長さを表す定数です。
        /// </summary>
        public const short MinBuCodeLength = 3;

        /// <summary>
        /// 部門コードの最大長さを表す定数です。
        /// </summary>
        public const short MaxBuCodeLength = 6;

        /// <summary>
        /// 部門グループコードの最小長さを表す定数です。
        /// </summary>
        public const short MinBuGroupCodeLength = 3;

        /// <summary>
        /// 部門グループコードの最大長さを表す定数です。
        /// </summary>
        public const short MaxBuGroupCodeLength = 6;


        /// <summary>
        /// 訂正削除の履歴を残さない日数の最小長さを表す定数です。
        /// </summary>
        public const short MinNotDeleteHistoryDays = 0;

        /// <summary>
        /// 訂正削除の履歴を残さない日数の最大長さを表す定数です。
        /// </summary>
        public const short MaxNotDeleteHistoryDays = 7;

        /// <summary>
        /// 期数の最小長さを表す定数です。
        /// </summary>
        public const short MinNumber = 1;

        /// <summary>
        /// 期数の最大長さを表す定数です。
        /// </summary>
        public const short MaxNumber = 999;

        /// <summary>
        /// 本支店の期数の最小長さを表す定数です。
        /// </summary>
        private const short MinPreviousNumber = 0;
        /// <summary>
        /// 本支店の期数の最大長さを表す定数です。
        /// </summary>
        private const short MaxPreviousNumber = 999;

        /// <summary>
        /// 初期科目階層の最小長さを表す定数です。
        /// </summary>
        public const short MinInitialKmkLevel = 3;
        /// <summary>
        /// 初期科目階層の最大長さを表す定数です。
        /// </summary>
        public const short MaxInitialKmkLevel = 4;

        /// <summary>
        /// 期首日の下限値を表す定数です。
        /// </summary>
        public static readonly IntDate MinStartDate = new IntDate(new DateTime(1900, 01, 01));

        /// <summary>
        /// 現在のSDOデータバージョンを表す定数です。
        /// </summary>
        public const string CurrentSDODataVersion = "1.0";

        /// <summary>
        /// 消費税申告時の登録番号コード（全角文字列）の書式を表す正規表現文字列です。
        /// </summary>
        private const string RegistrationNumberCodePattern = @"^T";

        /// <summary>
        /// 適格請求書発行事業者の登録番号の先頭値を表す定数です。
        /// </summary>
        public static readonly string RegistrationNumberPrefix = "T";

        /// <summary>
        /// 郵便番号の文字列長を表す定数です。
        /// </summary>
        public const int ZipCodeLength = 8;

        #region 定数群

        #region 法人基本情報マスタ
        /// <summary>
        /// 物理テーブル名を表す定数です。
        /// </summary>
        public const string PhysicalTableName = "Comp";

        /// <summary>
        /// マスタ名を表す定数です。
        /// </summary>
        public const string MasterName = "法人基本情報";

        /// <summary>
        /// ID項目の表示名を表す定数です。
        /// </summary>
        public const string IdCaption = "法人ID";

        /// <summary>
        /// コード項目の表示名を表す定数です。
        /// </summary>
        public const string CodeCaption = "法人コード";

        /// <summary>
        /// コード項目の長さを表す定数です。
        /// </summary>
        public const int CodeLength = 4;

        /// <summary>
        /// フリガナ項目の表示名を表す定数です。
        /// </summary>
        public const string KanaCaption = "法人ﾌﾘｶﾞﾅ";

        /// <summary>
        /// フリガナ項目の長さを表す定数です。
        /// </summary>
        public const int KanaLength = 40;

        /// <summary>
        /// 名称項目の表示名を表す定数です。
        /// </summary>
        public const string NameCaption = "法人名";

        /// <summary>
        /// 名称項目の長さを表す定数です。
        /// </summary>
        public const int NameLength = 40;

        /// <summary>
        /// 正式名称項目の表示名を表す定数です。
        /// </summary>
        public const string FormalNameCaption = "法人正式名";

        /// <summary>
        /// 正式名称項目の長さを表す定数です。
        /// </summary>
        public const int FormalNameLength = 60;

        /// <summary>
        /// 郵便番号項目の表示名を表す定数です。
        /// </summary>
        public const string ZipCodeCaption = "郵便番号";


        /// <summary>
        /// 住所１項目の表示名を表す定数です。
        /// </summary>
        public const string Address1Caption = "住所１";

        /// <summary>
        /// 住所１項目の長さを表す定数です。
        /// </summary>
        public const int Address1Length = 40;

        /// <summary>
        /// 住所２項目の表示名を表す定数です。
        /// </summary>
        public const string Address2Caption = "住所２";

        /// <summary>
        /// 住所２項目の長さを表す定数です。
        /// </summary>
        public const int Address2Length = 40;

        /// <summary>
        /// 住所１(フリガナ)項目の表示名を表す定数です。
        /// </summary>
        public const string Address1KanaCaption = "住所１ﾌﾘｶﾞﾅ";

        /// <summary>
        /// 住所１(フリガナ)項目の長さを表す定数です。
        /// </summary>
        public const int Address1KanaLength = 40;

        /// <summary>
        /// 住所２(フリガナ)項目の表示名を表す定数です。
        /// </summary>
        public const string Address2KanaCaption = "住所２ﾌﾘｶﾞﾅ";

        /// <summary>
        /// 住所２(フリガナ)項目の長さを表す定数です。
        /// </summary>
        public const int Address2KanaLength = 40;

        /// <summary>
        /// 電話番号項目の表示名を表す定数です。
        /// </summary>
        public const string TelCaption = "TEL";

        /// <summary>
        /// 電話番号項目の長さを表す定数です。
        /// </summary>
        public const int TelLength = 26;

        /// <summary>
        /// FAX番号項目の表示名を表す定数です。
        /// </summary>
        public const string FaxCaption = "FAX";

        /// <summary>
        /// FAX番号項目の長さを表す定数です。
        /// </summary>
        public const int FaxLength = 26;

        /// <summary>
        /// 期首日項目の表示名を表す定数です。
        /// </summary>
        public const string StartDateCaption = "期首日";

        /// <summary>
        /// 期首日項目のプロパティフィールドです。
        /// </summary>
        private IntDate m_StartDate;

        /// <summary>
        /// 期末日項目の表示名を表す定数です。
        /// </summary>
        public const string EndDateCaption = "期末日";

        /// <summary>
        /// 期末日項目のプロパティフィールドです。
        /// </summary>
        private IntDate m_EndDate;

        /// <summary>
        /// 期数項目の表示名を表す定数です。
        /// </summary>
        public const string NumberCaption = "期数";

        /// <summary>
        /// 暦モード項目の表示名を表す定数です。
        /// </summary>
        public const string KoyomiModeCaption = "使用する暦";

        /// <summary>
        /// 主科目コード桁数項目の表示名を表す定数です。
        /// </summary>
        public const string KmkCodeLengthCaption = "主科目コード桁数";

        /// <summary>
        /// 主科目のコード詰め項目の表示名を表す定数です。
        /// </summary>
        public const string KmkCodeFillZeroCaption = "主科目０詰め";

        /// <summary>
        /// 主科目のコード詰め項目のプロパティフィールドです。
        /// </summary>
        private bool m_KmkCodeFillZero;

        /// <summary>
        /// 中科目コード桁数項目の表示名を表す定数です。
        /// </summary>
        public const string CyuCodeLengthCaption = "中科目コード桁数";

        /// <summary>
        /// 中科目のコード詰め項目の表示名を表す定数です。
        /// </summary>
        public const string CyuCodeFillZeroCaption = "中科目０詰め";

        /// <summary>
        /// 中科目のコード詰め項目のプロパティフィールドです。
        /// </summary>
        private bool m_CyuCodeFillZero;

        /// <summary>
        /// 小科目コード桁数項目の表示名を表す定数です。
        /// </summary>
        public const string ShoCodeLengthCaption = "小科目コード桁数";

        /// <summary>
        /// 小科目のコード詰め項目の表示名を表す定数です。
        /// </summary>
        public const string ShoCodeFillZeroCaption = "小科目０詰め";

        /// <summary>
        /// 小科目のコード詰め項目のプロパティフィールドです。
        /// </summary>
        private bool m_ShoCodeFillZero;

        /// <summary>
        /// 補助科目コード桁数項目の表示名を表す定数です。
        /// </summary>
        public const string HojoCodeLengthCaption = "補助科目コード桁数";

        /// <summary>
        /// 補助科目のコード詰め項目の表示名を表す定数です。
        /// </summary>
        public const string HojoCodeFillZeroCaption = "補助科目０詰め";

        /// <summary>
        /// 補助科目のコード詰め項目のプロパティフィールドです。
        /// </summary>
        private bool m_HojoCodeFillZero;

        /// <summary>
        /// 部門管理表示項目の表示名を表す定数です。
        /// </summary>
        public static readonly string BuManageModeCaption = TermTool.事業管理;

        /// <summary>
        /// 部門管理表示項目のプロパティフィールドです。
        /// </summary>
        private BuManageMode m_BuManageMode;

        /// <summary>
        /// 部門コード桁数項目の表示名を表す定数です。
        /// </summary>
        public static readonly string BuCodeLengthCaption = GetMasterCodeLengthCaption( BEBu.MasterName );

        /// <summary>
        /// 部門グループコード桁数項目の表示名を表す定数です。
        /// </summary>
        public static readonly string BuGroupCodeLengthCaption = GetMasterCodeLengthCaption( BEBuGroup.MasterName );

        /// <summary>
        /// 伝票番号管理項目の表示名を表す定数です。
        /// </summary>
        public const string JournalNumberModeCaption = "伝票番号管理";

        /// <summary>
        /// 適格請求書発行事業者の登録番号項目の表示名を表す定数です。
        /// </summary>
        public const string RegistrationNumberCaption = "適格請求書発行事業者の登録番号";

        /// <summary>
        /// 適格請求書発行事業者の登録番号項目の長さを表す定数です。
        /// </summary>
        public const int RegistrationNumberLength = 14;

        /// <summary>
        /// 伝票番号管理項目のプロパティフィールドです。
        /// </summary>
        private JournalNumberMode m_JournalNumberMode;

        /// <summary>
        /// 伝票番号自動付番単位項目の表示名を表す定数です。
        /// </summary>
        public const string JournalNumberAutoModeCaption = "伝票番号自動付番単位";

        /// <summary>
        /// 伝票番号自動付番単位項目のプロパティフィールドです。
        /// </summary>
        private JournalNumberAutoMode m_JournalNumberAutoMode;

        /// <summary>
        /// 重複伝票番号項目の表示名を表す定数です。
        /// </summary>
        public const string JournalNumberCheckModeCaption = "重複伝票番号";

        /// <summary>
        /// 財務諸表レイアウトパターン項目の表示名を表す定数です。
        /// </summary>
        public const string AccLayoutPatternCaption = "財務諸表レイアウトパターン";

        /// <summary>
        /// 財務諸表レイアウトパターン項目のプロパティフィールドです。
        /// </summary>
        private AccLayoutPatternType m_AccLayoutPattern;

        /// <summary>
        /// 正式名称出力形態項目の表示名を表す定数です。
        /// </summary>
        public const string FormalNameOutputModeCaption = "正式名称出力形態";

        /// <summary>
        /// 正式名称出力形態項目のプロパティフィールドです。
        /// </summary>
        private FormalNameOutputMode m_FormalNameOutputMode;

        /// <summary>
        /// 仕訳締切日付項目の表示名を表す定数です。
        /// </summary>
        public const string JournalLockDateCaption = "仕訳締切日付";

        /// <summary>
        /// 仕訳締切日付項目のプロパティフィールドです。
        /// </summary>
        private IntDate m_JournalLockDate;

        /// <summary>
        /// 予算承認項目の表示名を表す定数です。
        /// </summary>
        public const string YosanApprovalModeCaption = "予算データ反映";

        /// <summary>
        /// 予算承認項目のプロパティフィールドです。
        /// </summary>
        private YosanApprovalMode m_YosanApprovalMode;

        /// <summary>
        /// 予算承認階層項目の表示名を表す定数です。
        /// </summary>
        public const string YosanApprovalRankCaption = "予算データ反映承認階層";

        /// <summary>
        /// 予算承認階層１項目の表示名を表す定数です。
        /// </summary>
        public const string YosanApprovalRank1LevelCaption = "予算承認階層１";

        /// <summary>
        /// 予算承認階層２項目の表示名を表す定数です。
        /// </summary>
        public const string YosanApprovalRank2LevelCaption = "予算承認階層２";

        /// <summary>
        /// 予算承認階層３項目の表示名を表す定数です。
        /// </summary>
        public const string YosanApprovalRank3LevelCaption = "予算承認階層３";

        /// <summary>
        /// 予算承認階層４項目の表示名を表す定数です。
        /// </summary>
        public const string YosanApprovalRank4LevelCaption = "予算承認階層４";

        /// <summary>
        /// 予算承認階層５項目の表示名を表す定数です。
        /// </summary>
        public const string YosanApprovalRank5LevelCaption = "予算承認階層５";

        /// <summary>
        /// 仕訳承認項目の表示名を表す定数です。
        /// </summary>
        public const string JournalApprovalModeCaption = "仕訳データ反映";

        /// <summary>
        /// 仕訳承認項目のプロパティフィールドです。
        /// </summary>
        private JournalApprovalMode m_JournalApprovalMode;

        /// <summary>
        /// 仕訳承認階層項目の表示名を表す定数です。
        /// </summary>
        public const string JournalApprovalRankCaption = "仕訳データ反映承認階層";

        /// <summary>
        /// 仕訳承認階層１項目の表示名を表す定数です。
        /// </summary>
        public const string JournalApprovalRank1LevelCaption = "伝票承認階層１";

        /// <summary>
        /// 仕訳承認階層２項目の表示名を表す定数です。
        /// </summary>
        public const string JournalApprovalRank2LevelCaption = "伝票承認階層２";

        /// <summary>
        /// 仕訳承認階層３項目の表示名を表す定数です。
        /// </summary>
        public const string JournalApprovalRank3LevelCaption = "伝票承認階層３";

        /// <summary>
        /// 仕訳承認階層４項目の表示名を表す定数です。
        /// </summary>
        public const string JournalApprovalRank4LevelCaption = "伝票承認階層４";

        /// <summary>
        /// 仕訳承認階層５項目の表示名を表す定数です。
        /// </summary>
        public const string JournalApprovalRank5LevelCaption = "伝票承認階層５";

        /// <summary>
        /// 自分起票仕訳項目の表示名を表す定数です。
        /// </summary>
        public const string JournalApprovalUserModeCaption = "自分入力仕訳";

        /// <summary>
        /// 消費税管理項目の表示名を表す定数です。
        /// </summary>
        public const string TaxModeCaption = "消費税管理";

        /// <summary>
        /// 消費税自動計算項目の表示名を表す定数です。
        /// </summary>
        public const string TaxCalcModeCaption = "消費税自動計算";

        /// <summary>
        /// 消費税端数処理項目の表示名を表す定数です。
        /// </summary>
        public const string TaxRoundModeCaption = "消費税端数処理";

        /// <summary>
        /// 消費税端数処理項目のプロパティフィールドです。
        /// </summary>
        private TaxRoundType m_TaxRoundMode;

        /// <summary>
        /// 消費税経理方式項目の表示名を表す定数です。
        /// </summary>
        public const string TaxAccountModeCaption = "消費税経理方法";


        /// <summary>
        /// 消費税繰越方式項目の表示名を表す定数です。
        /// </summary>
        public const string CarryingOverModeCaption = "前期からの消費税の更新方法";

        /// <summary>
        /// 消費税繰越方式項目のプロパティフィールドです。
        /// </summary>
        private CarryingOverMode m_CarryingOverMode;


        /// <summary>
        /// 電子帳簿保存項目の表示名を表す定数です。
        /// </summary>
        public const string EBookSaveModeCaption = "電子帳簿保存";

        /// <summary>
        /// 訂正削除の履歴を残さない日数項目の表示名を表す定数です。
        /// </summary>
        public const string NotDeleteHistoryDaysCaption = "訂正削除の履歴を残さない日数";

        /// <summary>
        /// 合算フラグ項目の表示名を表す定数です。
        /// </summary>
        public const string CombinationModeCaption = "合算領域フラグ";

        /// <summary>
        /// 合算フラグ項目のプロパティフィールドです。
        /// </summary>
        private CombinationMode m_CombinationMode;

        /// <summary>
        /// GUID項目の表示名を表す定数です。
        /// </summary>
        public const string GuidCaption = "領域GUID";

        /// <summary>
        /// GUID項目のプロパティフィールドです。
        /// </summary>
        private Guid m_Guid;

        /// <summary>
        /// 前年度データ領域名項目の表示名を表す定数です。
        /// </summary>
        public const string PreviousAreaNameCaption = "前年度データ領域名";

        /// <summary>
        /// 前年度データ領域名項目の長さを表す定数です。
        /// </summary>
        public const int PreviousAreaNameLength = 20;

        /// <summary>
        /// 既定の科目属性パターン項目の表示名を表す定数です。
        /// </summary>
        public const string DefaultKmkAttributePatternCaption = "既定の科目属性パターン";

        /// <summary>
        /// 既定の科目属性パターン項目のプロパティフィールドです。
        /// </summary>
        private int m_DefaultKmkAttributePattern;

        /// <summary>
        /// 製品種別項目の表示名を表す定数です。
        /// </summary>
        public const string ProductTypeCaption = "製品種別";

        /// <summary>
        /// 製品種別項目のプロパティフィールドです。
        /// </summary>
        private NpcProductType m_ProductType;

        /// <summary>
        /// 初期科目階層項目の表示名を表す定数です。
        /// </summary>
        public const string InitialKmkLevelCaption = "初期科目階層";

        /// <summary>
        /// データバージョン項目の表示名を表す定数です。
        /// </summary>
        public const string DataVersionCaption = "データバージョン";

        /// <summary>
        /// データバージョン項目の長さを表す定数です。
        /// </summary>
        public const int DataVersionLength = 10;

        /// <summary>
        /// 予備１項目の表示名を表す定数です。
        /// </summary>
        public const string Reserve1Caption = "予備１";

        /// <summary>
        /// 予備１項目のプロパティフィールドです。
        /// </summary>
        private int m_Reserve1;

        /// <summary>
        /// 予備２項目の表示名を表す定数です。
        /// </summary>
        public const string Reserve2Caption = "予備２";

        /// <summary>
        /// 予備２項目のプロパティフィールドです。
        /// </summary>
        private int m_Reserve2;

        /// <summary>
        /// 予備３項目の表示名を表す定数です。
        /// </summary>
        public const string Reserve3Caption = "予備３";

        /// <summary>
        /// 予備３項目のプロパティフィールドです。
        /// </summary>
        private int m_Reserve3;

        /// <summary>
        /// 更新日付項目の表示名を表す定数です。
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 更新日付項目のプロパティフィールドです。
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 拡張データ反映情報項目の表示名を表す定数です。
        /// </summary>
        public const string CustomStateCaption = "拡張データ反映情報";

        /// <summary>
        /// 拡張データ反映情報項目のプロパティフィールドです。
        /// </summary>
        private CustomStateFlags m_CustomState;

        /// <summary>
        /// SDOデータバージョン項目の表示名を表す定数です。
        /// </summary>
        public const string SDODataVersionCaption = "SDOデータバージョン";

        /// <summary>
        /// SDOデータバージョン項目の長さを表す定数です。
        /// </summary>
        public const int SDODataVersionLength = 20;

        /// <summary>
        /// 法人番号の表示名を表す定数です。
        /// </summary>
        public const string CorporateMyNumberCaption = "法人番号";

        /// <summary>
        /// 法人番号の文字列長を表す定数です。
        /// </summary>
        public const int CorporateMyNumberLength = 13;
        #endregion

        #region 法人課税業務設定テーブル
        /// <summary>
        /// 免税関連の経理方法項目の表示名を表す定数です。
        /// </summary>
        public const string FromExemptAccountModeCaption = "免税事業者等からの課税仕入れの経理方法";

        /// <summary>
        /// 免税関連の経理方法項目のプロパティフィールドです。
        /// </summary>
        private FromExemptAccountMode m_FromExemptAccountMode;
        #endregion
        #endregion

        #region 静的メソッド群
        /// <summary>
        /// 法人コードの有効性を検査します。
        /// </summary>
        /// <param name="code">検査するコード</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateCode( string code, bool throwOnError, object tag )
        {
            // Each static validator hands its lambda to the inherited ValidateItemHelper together
            // with throwOnError. The checks inside run in written order, and the first one that
            // throws ends the lambda, so each call produces at most one failure for Validate to
            // record.
            return ValidateItemHelper( throwOnError, () =>
            {
                // Null is tested first, so a null code is reported through the null check rather
                // than through one of the later emptiness, length or digit checks.
                EntityValidator.CheckNull( code, CodeCaption, tag );
                EntityValidator.CheckEmpty( code, CodeCaption, tag );
                // CheckEqualLength compares the code against CodeLength (4). The Code setter trims
                // trailing whitespace, so a value set as 0001 followed by spaces arrives here as
                // 0001 and has the required length.
                EntityValidator.CheckEqualLength( code, CodeLength, false, CodeCaption, tag );
                // The digit check runs last. A value like 12A4 therefore passes the length step
                // and is reported by this check.
                EntityValidator.CheckNumber( code, CodeCaption, tag );
            } );
        }

        /// <summary>
        /// 法人ﾌﾘｶﾞﾅの有効性を検査します。
        /// </summary>
        /// <param name="kana">検査するﾌﾘｶﾞﾅ</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateKana( string kana, bool throwOnError, object tag )
        {
            // Kana is checked for null, against KanaLength (40) and with CheckHarfCharacters.
            // There is no emptiness check, so Kana is optional in a way that Name is not.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( kana, KanaCaption, tag );
                EntityValidator.CheckLength( kana, KanaLength, KanaCaption, tag );
                // CheckHarfCharacters is also applied to the two address kana fields,
                // PreviousAreaName and SDODataVersion. A change to it affects all five items.
                EntityValidator.CheckHarfCharacters( kana, KanaCaption, tag );
            } );
        }

        /// <summary>
        /// 法人名の有効性を検査します。
        /// </summary>
        /// <param name="name">検査する名称</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateName( string name, bool throwOnError, object tag )
        {
            // Name checks run null, then length, then emptiness. This order decides which message
            // a bad value produces, and it differs from ValidateCode, where the emptiness check
            // comes before the length check.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( name, NameCaption, tag );
                EntityValidator.CheckLength( name, NameLength, NameCaption, tag );
                // The emptiness check comes after CheckLength. An over-long name is reported by
                // the length check, and only a name within the limit reaches this line.
                EntityValidator.CheckEmpty( name, NameCaption, tag );
            } );
        }

        /// <summary>
        /// 法人正式名の有効性を検査します。
        /// </summary>
        /// <param name="formalName">検査する名称</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateFormalName( string formalName, bool throwOnError, object tag )
        {
            // FormalName uses the same null, length and empty order as Name, but with
            // FormalNameLength (60) and its own caption in the messages.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( formalName, FormalNameCaption, tag );
                EntityValidator.CheckLength( formalName, FormalNameLength, FormalNameCaption, tag );
                EntityValidator.CheckEmpty( formalName, FormalNameCaption, tag );
            } );
        }

        /// <summary>
        /// 郵便番号の有効性を検査します。
        /// </summary>
        /// <param name="zipCode">検査する郵便番号</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateZipCode( string zipCode, bool throwOnError, object tag )
        {
            // Zip code checks run null, then length, then CheckZip. There is no CheckEmpty call,
            // so whether an empty value passes is left to CheckLength and CheckZip.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( zipCode, ZipCodeCaption, tag );
                // ZipCodeLength is 8, which is exactly the length of a value like 123-4567: three
                // digits, a hyphen and four digits.
                EntityValidator.CheckLength( zipCode, ZipCodeLength, ZipCodeCaption, tag );
                EntityValidator.CheckZip( zipCode, ZipCodeCaption, tag );
            } );
        }

        /// <summary>
        /// 住所１の有効性を検査します。
        /// </summary>
        /// <param name="address1">検査する住所１</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateAddress1( string address1, bool throwOnError, object tag )
        {
            // Address1 is checked only for null and against Address1Length (40). No character-set
            // or emptiness rule applies.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( address1, Address1Caption, tag );
                EntityValidator.CheckLength( address1, Address1Length, Address1Caption, tag );
            } );
        }

        /// <summary>
        /// 住所２の有効性を検査します。
        /// </summary>
        /// <param name="address2">検査する住所２</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateAddress2( string address2, bool throwOnError, object tag )
        {
            // Address2 mirrors Address1, with its own 40-character limit and caption.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( address2, Address2Caption, tag );
                EntityValidator.CheckLength( address2, Address2Length, Address2Caption, tag );
            } );
        }

        /// <summary>
        /// 住所１フリガナの有効性を検査します。
        /// </summary>
        /// <param name="address1Kana">検査する住所１フリガナ</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateAddress1Kana( string address1Kana, bool throwOnError, object tag )
        {
            // Address1Kana adds CheckHarfCharacters to the null and 40-character checks, the same
            // rules that apply to Kana.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( address1Kana, Address1KanaCaption, tag );
                EntityValidator.CheckLength( address1Kana, Address1KanaLength, Address1KanaCaption, tag );
                EntityValidator.CheckHarfCharacters( address1Kana, Address1KanaCaption, tag );
            } );
        }

        /// <summary>
        /// 住所２フリガナの有効性を検査します。
        /// </summary>
        /// <param name="address2Kana">検査する住所２フリガナ</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateAddress2Kana( string address2Kana, bool throwOnError, object tag )
        {
            // Address2Kana repeats the Address1Kana rules under its own caption.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( address2Kana, Address2KanaCaption, tag );
                EntityValidator.CheckLength( address2Kana, Address2KanaLength, Address2KanaCaption, tag );
                EntityValidator.CheckHarfCharacters( address2Kana, Address2KanaCaption, tag );
            } );
        }

        /// <summary>
        /// 電話番号の有効性を検査します。
        /// </summary>
        /// <param name="tel">検査する電話番号</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateTel( string tel, bool throwOnError, object tag )
        {
            // Telephone checks run null, then TelLength (26), then CheckTel. ValidateFax follows
            // the same pattern with its own caption.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( tel, TelCaption, tag );
                EntityValidator.CheckLength( tel, TelLength, TelCaption, tag );
                EntityValidator.CheckTel( tel, TelCaption, tag );
            } );
        }

        /// <summary>
        /// FAX番号の有効性を検査します。
        /// </summary>
        /// <param name="fax">検査するFAX番号</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateFax( string fax, bool throwOnError, object tag )
        {
            // Fax reuses CheckTel, so any format rule for telephone numbers also applies to fax
            // numbers. Only the caption in the message differs.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( fax, FaxCaption, tag );
                EntityValidator.CheckLength( fax, FaxLength, FaxCaption, tag );
                EntityValidator.CheckTel( fax, FaxCaption, tag );
            } );
        }

        /// <summary>
        /// 期首日の有効性を検査します。
        /// </summary>
        /// <param name="startDate">検査する期首日</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateStartDate( IntDate startDate, bool throwOnError, object tag )
        {
            // The start date is checked on its own here: CheckDateEmpty with false as its flag, a
            // lower bound at MinStartDate, and CheckYear on its year. Its relation to the end date
            // and the lock date is checked only in the instance methods.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckDateEmpty( startDate, false, StartDateCaption, tag );
                // MinStartDate is 1900-01-01, built once as a static IntDate from a DateTime.
                // CheckGreater compares the start date against it.
                EntityValidator.CheckGreater( startDate, MinStartDate, StartDateCaption, tag );
                // Only the year part goes to CheckYear, again with false as the flag. The lock
                // date validator passes true at the same position.
                EntityValidator.CheckYear( startDate.Year, false, StartDateCaption, tag );
            } );
        }

        /// <summary>
        /// 期末日の有効性を検査します。
        /// </summary>
        /// <param name="endDate">検査する期末日</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateEndDate( IntDate endDate, bool throwOnError, object tag )
        {
            // This static overload sees a single date and cannot compare it with the start date.
            // That comparison is done by the instance ValidateEndDate(bool, object), and Validate
            // calls both overloads.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckDateEmpty( endDate, false, EndDateCaption, tag );
                EntityValidator.CheckYear( endDate.Year, false, EndDateCaption, tag );
            } );
        }

        /// <summary>
        /// 期数の有効性を検査します。
        /// </summary>
        /// <param name="number">検査する期数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateNumber( short number, bool throwOnError, object tag )
        {
            // The term number is held between MinNumber (1) and MaxNumber (999) by CheckGreater
            // and CheckLessThan. Whether each bound is inclusive is decided inside those helpers.
            // The default of 1 sits on the lower bound.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckGreater( number, MinNumber, NumberCaption, tag );
                EntityValidator.CheckLessThan( number, MaxNumber, NumberCaption, tag );
            } );
        }

        /// <summary>
        /// 暦モードの有効性を検査します。
        /// </summary>
        /// <param name="koyomiMode">検査する暦モード</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateKoyomiMode( KoyomiMode koyomiMode, bool throwOnError, object tag )
        {
            // Mode settings such as KoyomiMode are validated only with CheckEnum. The enum type is
            // passed as a separate argument alongside the value.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( koyomiMode, typeof( KoyomiMode ), KoyomiModeCaption, tag );
            } );
        }

        /// <summary>
        /// 主科目コード桁数の有効性を検査します。
        /// </summary>
        /// <param name="kmkCodeLength">検査する主科目コード桁数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateKmkCodeLength( short kmkCodeLength, bool throwOnError, object tag )
        {
            // KmkCodeLength must fall between MinKmkCodeLength (3) and MaxKmkCodeLength (10). The
            // default of 3 is the lower bound.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckGreater( kmkCodeLength, MinKmkCodeLength, KmkCodeLengthCaption, tag );
                EntityValidator.CheckLessThan( kmkCodeLength, MaxKmkCodeLength, KmkCodeLengthCaption, tag );
            } );
        }

        /// <summary>
        /// 中科目コード桁数の有効性を検査します。
        /// </summary>
        /// <param name="cyuCodeLength">検査する中科目コード桁数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateCyuCodeLength( short cyuCodeLength, bool throwOnError, object tag )
        {
            // CyuCodeLength is bounded by 5 and 10, and its default is the lower bound.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckGreater( cyuCodeLength, MinCyuCodeLength, CyuCodeLengthCaption, tag );
                EntityValidator.CheckLessThan( cyuCodeLength, MaxCyuCodeLength, CyuCodeLengthCaption, tag );
            } );
        }

        /// <summary>
        /// 小科目コード桁数の有効性を検査します。
        /// </summary>
        /// <param name="shoCodeLength">検査する小科目コード桁数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateShoCodeLength( short shoCodeLength, bool throwOnError, object tag )
        {
            // ShoCodeLength uses the same 5 to 10 bounds as CyuCodeLength.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckGreater( shoCodeLength, MinShoCodeLength, ShoCodeLengthCaption, tag );
                EntityValidator.CheckLessThan( shoCodeLength, MaxShoCodeLength, ShoCodeLengthCaption, tag );
            } );
        }

        /// <summary>
        /// 補助科目コード桁数の有効性を検査します。
        /// </summary>
        /// <param name="hojoCodeLength">検査する補助科目コード桁数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateHojoCodeLength( short hojoCodeLength, bool throwOnError, object tag )
        {
            // HojoCodeLength also uses the 5 to 10 bounds.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckGreater( hojoCodeLength, MinHojoCodeLength, HojoCodeLengthCaption, tag );
                EntityValidator.CheckLessThan( hojoCodeLength, MaxHojoCodeLength, HojoCodeLengthCaption, tag );
            } );
        }

        /// <summary>
        /// 部門管理の有効性を検査します。
        /// </summary>
        /// <param name="buManageMode">検査する部門管理</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateBuManageMode( BuManageMode buManageMode, bool throwOnError, object tag )
        {
            // BuManageModeCaption is read from TermTool when the type is initialized rather than
            // being a const. The caption in messages here is whatever that TermTool member holds.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( buManageMode, typeof( BuManageMode ), BuManageModeCaption, tag );
            } );
        }

        /// <summary>
        /// 部門コード桁数の有効性を検査します。
        /// </summary>
        /// <param name="buCodeLength">検査する部門コード桁数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateBuCodeLength( short buCodeLength, bool throwOnError, object tag )
        {
            // BuCodeLength is bounded by MinBuCodeLength (3) and MaxBuCodeLength (6). Its caption
            // is composed by GetMasterCodeLengthCaption from BEBu.MasterName.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckGreater( buCodeLength, MinBuCodeLength, BuCodeLengthCaption, tag );
                EntityValidator.CheckLessThan( buCodeLength, MaxBuCodeLength, BuCodeLengthCaption, tag );
            } );
        }

        /// <summary>
        /// 部門グループコード桁数の有効性を検査します。
        /// </summary>
        /// <param name="buGroupCodeLength">検査する部門グループコード桁数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateBuGroupCodeLength( short buGroupCodeLength, bool throwOnError, object tag )
        {
            // BuGroupCodeLength uses the same 3 to 6 bounds, with a caption built from
            // BEBuGroup.MasterName.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckGreater( buGroupCodeLength, MinBuGroupCodeLength, BuGroupCodeLengthCaption, tag );
                EntityValidator.CheckLessThan( buGroupCodeLength, MaxBuGroupCodeLength, BuGroupCodeLengthCaption, tag );
            } );
        }

        /// <summary>
        /// 伝票番号管理の有効性を検査します。
        /// </summary>
        /// <param name="journalNumberMode">検査する伝票番号管理</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalNumberMode( JournalNumberMode journalNumberMode, bool throwOnError, object tag )
        {
            // m_JournalNumberMode has no initializer, so a fresh instance presents the enum's zero
            // value to CheckEnum here until the property is assigned.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( journalNumberMode, typeof( JournalNumberMode ), JournalNumberModeCaption, tag );
            } );
        }

        /// <summary>
        /// 伝票番号自動付番単位の有効性を検査します。
        /// </summary>
        /// <param name="journalNumberAutoMode">検査する伝票番号自動付番単位</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalNumberAutoMode( JournalNumberAutoMode journalNumberAutoMode, bool throwOnError, object tag )
        {
            // JournalNumberAutoMode is checked under JournalNumberAutoModeCaption. Its property's
            // log attribute uses a different, shorter literal label.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( journalNumberAutoMode, typeof( JournalNumberAutoMode ), JournalNumberAutoModeCaption, tag );
            } );
        }

        /// <summary>
        /// 重複伝票番号の有効性を検査します。
        /// </summary>
        /// <param name="journalNumberCheckMode">検査する重複伝票番号</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalNumberCheckMode( JournalNumberCheckMode journalNumberCheckMode, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( journalNumberCheckMode, typeof( JournalNumberCheckMode ), JournalNumberCheckModeCaption, tag );
            } );
        }

        /// <summary>
        /// 財務諸表レイアウトパターンの有効性を検査します。
        /// </summary>
        /// <param name="accLayoutPattern">検査する財務諸表レイアウトパターン</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateAccLayoutPattern( AccLayoutPatternType accLayoutPattern, bool throwOnError, object tag )
        {
            // The enum type passed to CheckEnum is AccLayoutPatternType, whose name differs from
            // the property name AccLayoutPattern.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( accLayoutPattern, typeof( AccLayoutPatternType ), AccLayoutPatternCaption, tag );
            } );
        }

        /// <summary>
        /// 正式名称出力形態の有効性を検査します。
        /// </summary>
        /// <param name="formalNameOutputMode">検査する正式名称出力形態</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateFormalNameOutputMode( FormalNameOutputMode formalNameOutputMode, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( formalNameOutputMode, typeof( FormalNameOutputMode ), FormalNameOutputModeCaption, tag );
            } );
        }

        /// <summary>
        /// 仕訳締切日付の有効性を検査します。
        /// </summary>
        /// <param name="journalLockDate">検査する仕訳締切日付</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalLockDate( IntDate journalLockDate, bool throwOnError, object tag )
        {
            // The lock date passes true to both CheckDateEmpty and CheckYear, where the start and
            // end dates pass false. That flag is the only difference between the single-date
            // checks for these fields.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckDateEmpty( journalLockDate, true, JournalLockDateCaption, tag );
                EntityValidator.CheckYear( journalLockDate.Year, true, JournalLockDateCaption, tag );
            } );
        }

        /// <summary>
        /// 予算データ反映の有効性を検査します。
        /// </summary>
        /// <param name="yosanApprovalMode">検査する予算データ反映</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateYosanApprovalMode( YosanApprovalMode yosanApprovalMode, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( yosanApprovalMode, typeof( YosanApprovalMode ), YosanApprovalModeCaption, tag );
            } );
        }

        /// <summary>
        /// 予算データ反映承認層数の有効性を検査します。
        /// </summary>
        /// <param name="yosanApprovalRank">検査する予算データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateYosanApprovalRank( ApprovalRank yosanApprovalRank, bool throwOnError, object tag )
        {
            // Rank items go through ValidateApprovalRankHelper, which adds a refusal of
            // ApprovalRank.None to the enum check. The caption is passed in as the item name.
            return ValidateApprovalRankHelper( yosanApprovalRank, throwOnError, YosanApprovalRankCaption, tag );
        }

        /// <summary>
        /// 予算データ反映承認階層１の有効性を検査します。
        /// </summary>
        /// <param name="yosanApprovalRank1Level">検査する予算データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateYosanApprovalRank1Level( ApprovalLevel yosanApprovalRank1Level, bool throwOnError, object tag )
        {
            // Each Yosan level validator differs only in the value and caption it passes to
            // ValidateApprovalLevelHelper. Levels 2 to 5 below follow the same pattern.
            return ValidateApprovalLevelHelper( yosanApprovalRank1Level, throwOnError, YosanApprovalRank1LevelCaption, tag );
        }

        /// <summary>
        /// 予算データ反映承認階層２の有効性を検査します。
        /// </summary>
        /// <param name="yosanApprovalRank2Level">検査する予算データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateYosanApprovalRank2Level( ApprovalLevel yosanApprovalRank2Level, bool throwOnError, object tag )
        {
            return ValidateApprovalLevelHelper( yosanApprovalRank2Level, throwOnError, YosanApprovalRank2LevelCaption, tag );
        }

        /// <summary>
        /// 予算データ反映承認階層３の有効性を検査します。
        /// </summary>
        /// <param name="yosanApprovalRank3Level">検査する予算データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateYosanApprovalRank3Level( ApprovalLevel yosanApprovalRank3Level, bool throwOnError, object tag )
        {
            return ValidateApprovalLevelHelper( yosanApprovalRank3Level, throwOnError, YosanApprovalRank3LevelCaption, tag );
        }

        /// <summary>
        /// 予算データ反映承認階層４の有効性を検査します。
        /// </summary>
        /// <param name="yosanApprovalRank4Level">検査する予算データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateYosanApprovalRank4Level( ApprovalLevel yosanApprovalRank4Level, bool throwOnError, object tag )
        {
            return ValidateApprovalLevelHelper( yosanApprovalRank4Level, throwOnError, YosanApprovalRank4LevelCaption, tag );
        }

        /// <summary>
        /// 予算データ反映承認階層５の有効性を検査します。
        /// </summary>
        /// <param name="yosanApprovalRank5Level">検査する予算データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateYosanApprovalRank5Level( ApprovalLevel yosanApprovalRank5Level, bool throwOnError, object tag )
        {
            return ValidateApprovalLevelHelper( yosanApprovalRank5Level, throwOnError, YosanApprovalRank5LevelCaption, tag );
        }

        /// <summary>
        /// 仕訳データ反映の有効性を検査します。
        /// </summary>
        /// <param name="journalApprovalMode">検査する仕訳データ反映</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalApprovalMode( JournalApprovalMode journalApprovalMode, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( journalApprovalMode, typeof( JournalApprovalMode ), JournalApprovalModeCaption, tag );
            } );
        }

        /// <summary>
        /// 仕訳データ反映承認階層の有効性を検査します。
        /// </summary>
        /// <param name="journalApprovalRank">検査する仕訳データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalApprovalRank( ApprovalRank journalApprovalRank, bool throwOnError, object tag )
        {
            // The journal rank shares the rank helper with the Yosan rank, so both refuse
            // ApprovalRank.None.
            return ValidateApprovalRankHelper( journalApprovalRank, throwOnError, JournalApprovalRankCaption, tag );
        }

        /// <summary>
        /// 仕訳データ反映承認階層１の有効性を検査します。
        /// </summary>
        /// <param name="journalApprovalRank1Level">検査する仕訳データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalApprovalRank1Level( ApprovalLevel journalApprovalRank1Level, bool throwOnError, object tag )
        {
            // The journal level validators mirror the Yosan ones and differ only in their
            // captions.
            return ValidateApprovalLevelHelper( journalApprovalRank1Level, throwOnError, JournalApprovalRank1LevelCaption, tag );
        }

        /// <summary>
        /// 仕訳データ反映承認階層２の有効性を検査します。
        /// </summary>
        /// <param name="journalApprovalRank2Level">検査する仕訳データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalApprovalRank2Level( ApprovalLevel journalApprovalRank2Level, bool throwOnError, object tag )
        {
            return ValidateApprovalLevelHelper( journalApprovalRank2Level, throwOnError, JournalApprovalRank2LevelCaption, tag );
        }

        /// <summary>
        /// 仕訳データ反映承認階層３の有効性を検査します。
        /// </summary>
        /// <param name="journalApprovalRank3Level">検査する仕訳データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalApprovalRank3Level( ApprovalLevel journalApprovalRank3Level, bool throwOnError, object tag )
        {
            return ValidateApprovalLevelHelper( journalApprovalRank3Level, throwOnError, JournalApprovalRank3LevelCaption, tag );
        }

        /// <summary>
        /// 仕訳データ反映承認階層４の有効性を検査します。
        /// </summary>
        /// <param name="journalApprovalRank4Level">検査する仕訳データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalApprovalRank4Level( ApprovalLevel journalApprovalRank4Level, bool throwOnError, object tag )
        {
            return ValidateApprovalLevelHelper( journalApprovalRank4Level, throwOnError, JournalApprovalRank4LevelCaption, tag );
        }

        /// <summary>
        /// 仕訳データ反映承認階層５の有効性を検査します。
        /// </summary>
        /// <param name="journalApprovalRank5Level">検査する仕訳データ反映承認層数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateJournalApprovalRank5Level( ApprovalLevel journalApprovalRank5Level, bool throwOnError, object tag )
        {
            return ValidateApprovalLevelHelper( journalApprovalRank5Level, throwOnError, JournalApprovalRank5LevelCaption, tag );
        }

        /// <summary>
        /// 消費税管理の有効性を検査します。
        /// </summary>
        /// <param name="taxMode">検査する消費税管理</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateTaxMode( TaxMode taxMode, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( taxMode, typeof( TaxMode ), TaxModeCaption, tag );
            } );
        }

        /// <summary>
        /// 消費税自動計算有無の有効性を検査します。
        /// </summary>
        /// <param name="taxCalcMode">検査する消費税自動計算有無</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateTaxCalcMode( TaxCalcMode taxCalcMode, bool throwOnError, object tag )
        {
            // TaxCalcMode first goes through CheckEnum, and then NoneSpecified is refused by
            // direct comparison.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( taxCalcMode, typeof( TaxCalcMode ), TaxCalcModeCaption, tag );
                // NoneSpecified is a named member of TaxCalcMode, so this comparison rejects it
                // whatever CheckEnum accepts. The TormetoBEEnumException receives the caption as
                // the item name, a formatted message and the tag.
                if ( taxCalcMode == TaxCalcMode.NoneSpecified )
                {
                    throw new TormetoBEEnumException(TaxCalcModeCaption, string.Format("{0}に TaxCalcMode.NoneSpecified を設定することはできません。", TaxCalcModeCaption), tag);
                }
            } );
        }

        /// <summary>
        /// 消費税端数処理の有効性を検査します。
        /// </summary>
        /// <param name="taxRoundMode">検査する消費税端数処理</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateTaxRoundMode( TaxRoundType taxRoundMode, bool throwOnError, object tag )
        {
            // TaxRoundMode follows the same two-step pattern as TaxCalcMode, with
            // TaxRoundType.NoneSpecified as the refused value.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( taxRoundMode, typeof( TaxRoundType ), TaxRoundModeCaption, tag );
                // m_TaxRoundMode has no initializer, so a new instance holds the enum's zero value
                // until the property is assigned. Validate checks that value here like any other.
                if ( taxRoundMode == TaxRoundType.NoneSpecified )
                {
                    throw new TormetoBEEnumException(TaxRoundModeCaption, string.Format("{0}に TaxRoundType.NoneSpecified を設定することはできません。", TaxRoundModeCaption), tag);
                }
            } );
        }

        /// <summary>
        /// 消費税経理方法の有効性を検査します。
        /// </summary>
        /// <param name="taxAccountMode">検査する消費税経理方法</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateTaxAccountMode( TaxAccountMode taxAccountMode, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( taxAccountMode, typeof( TaxAccountMode ), TaxAccountModeCaption, tag );
            } );
        }


        /// <summary>
        /// 消費税繰越方式の有効性を検査します。
        /// </summary>
        /// <param name="carryingOverMode">検査する繰越方式</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateCarryingOverMode( CarryingOverMode carryingOverMode, bool throwOnError, object tag )
        {
            // m_CarryingOverMode also has no initializer, so its zero value is what a new instance
            // presents to CheckEnum.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( carryingOverMode, typeof( CarryingOverMode ), CarryingOverModeCaption, tag );
            } );
        }

        /// <summary>
        /// 訂正削除の履歴を残さない日数の有効性を検査します。
        /// </summary>
        /// <param name="notDeleteHistoryDays">検査する訂正削除の履歴を残さない日数</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateNotDeleteHistoryDays( short notDeleteHistoryDays, bool throwOnError, object tag )
        {
            // NotDeleteHistoryDays is bounded by MinNotDeleteHistoryDays (0) and
            // MaxNotDeleteHistoryDays (7). The default of 7 is the upper bound.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckGreater( notDeleteHistoryDays, MinNotDeleteHistoryDays, NotDeleteHistoryDaysCaption, tag );
                EntityValidator.CheckLessThan( notDeleteHistoryDays, MaxNotDeleteHistoryDays, NotDeleteHistoryDaysCaption, tag );
            } );
        }

        /// <summary>
        /// 合算フラグの有効性を検査します。
        /// </summary>
        /// <param name="combinationMode">検査する合算フラグ</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateCombinationMode( CombinationMode combinationMode, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( combinationMode, typeof( CombinationMode ), CombinationModeCaption, tag );
            } );
        }

        /// <summary>
        /// GUIDの有効性を検査します。
        /// </summary>
        /// <param name="guid">検査するGUID</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateGuid( Guid guid, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                // m_Guid has no initializer, so a new instance holds Guid.Empty, and that is the
                // value CheckGuidEmpty receives until a GUID is assigned.
                EntityValidator.CheckGuidEmpty( guid, GuidCaption, tag );
            } );
        }

        /// <summary>
        /// 前年度データ領域名の有効性を検査します。
        /// </summary>
        /// <param name="previousAreaName">検査する前年度データ領域名</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidatePreviousAreaName( string previousAreaName, bool throwOnError, object tag )
        {
            // PreviousAreaName is checked for null, against PreviousAreaNameLength (20) and with
            // CheckHarfCharacters. There is no emptiness check, so the empty default is never
            // passed to CheckEmpty.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( previousAreaName, PreviousAreaNameCaption, tag );
                EntityValidator.CheckLength( previousAreaName, PreviousAreaNameLength, PreviousAreaNameCaption, tag );
                EntityValidator.CheckHarfCharacters( previousAreaName, PreviousAreaNameCaption, tag );
            } );
        }

        /// <summary>
        /// 製品種別の有効性を検査します。
        /// </summary>
        /// <param name="productType">検査する製品種別</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateProductType( NpcProductType productType, bool throwOnError, object tag )
        {
            // m_ProductType has no initializer. NpcProductType values are checked only by
            // CheckEnum.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( productType, typeof( NpcProductType ), ProductTypeCaption, tag );
            } );
        }

        /// <summary>
        /// データバージョンの有効性を検査します。
        /// </summary>
        /// <param name="dataVersion">検査するデータバージョン</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateDataVersion( string dataVersion, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                // DataVersion checks run null, then DataVersionLength (10), then emptiness, the
                // same order that Name uses.
                EntityValidator.CheckNull( dataVersion, DataVersionCaption, tag );
                EntityValidator.CheckLength( dataVersion, DataVersionLength, DataVersionCaption, tag );
                EntityValidator.CheckEmpty( dataVersion, DataVersionCaption, tag );
            } );
        }

        /// <summary>
        /// 拡張データ反映情報の有効性を検査します。
        /// </summary>
        /// <param name="customState">検査する拡張データ反映情報</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateCustomState( CustomStateFlags customState, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                // CustomState is the only item in this class checked with CheckFlags instead of
                // CheckEnum. A value that combines several CustomStateFlags members is judged by
                // that helper.
                EntityValidator.CheckFlags( customState, typeof( CustomStateFlags ), CustomStateCaption, tag );
            } );
        }

        /// <summary>
        /// 初期科目階層の有効性を検査します。
        /// </summary>
        /// <param name="initialKmkLevel">検査する初期科目階層</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateInitialKmkLevel( short initialKmkLevel, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                // InitialKmkLevel is bounded by MinInitialKmkLevel (3) and MaxInitialKmkLevel (4),
                // and the default of 3 is the lower bound.
                EntityValidator.CheckGreater( initialKmkLevel, MinInitialKmkLevel, InitialKmkLevelCaption, tag );
                EntityValidator.CheckLessThan( initialKmkLevel, MaxInitialKmkLevel, InitialKmkLevelCaption, tag );
            } );
        }

        /// <summary>
        /// SDOデータバージョンの有効性を検査します。
        /// </summary>
        /// <param name="sDODataVersion">検査するSDOデータバージョン</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateSDODataVersion( string sDODataVersion, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                // SDODataVersion runs four checks: null, SDODataVersionLength (20), emptiness and
                // CheckHarfCharacters. CurrentSDODataVersion has three characters and is well
                // inside that limit.
                EntityValidator.CheckNull( sDODataVersion, SDODataVersionCaption, tag );
                EntityValidator.CheckLength( sDODataVersion, SDODataVersionLength, SDODataVersionCaption, tag );
                EntityValidator.CheckEmpty( sDODataVersion, SDODataVersionCaption, tag );
                EntityValidator.CheckHarfCharacters( sDODataVersion, SDODataVersionCaption, tag );
            } );
        }

        /// <summary>
        /// 法人番号の有効性を検査します。
        /// </summary>
        /// <param name="corporateMyNumber">検査する法人番号</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateCorporateMyNumber( string corporateMyNumber, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                // CorporateMyNumber gets no separate null or length check here.
                // CheckCorporateMyNumber receives the raw value, with true as its flag, and judges
                // it alone.
                EntityValidator.CheckCorporateMyNumber( corporateMyNumber, true, CorporateMyNumberCaption, tag );
            } );
        }

        /// <summary>
        /// 適格請求書発行事業者の登録番号の有効性を検査します。
        /// </summary>
        /// <param name="registrationNumber">検査する登録番号</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateRegistrationNumber( string registrationNumber, bool throwOnError, object tag )
        {
            // The registration number is checked in four steps: null, RegistrationNumberLength
            // (14), the prefix test, and then the characters after the prefix through
            // CheckCorporateMyNumber. For example, T followed by 13 digits is 14 characters long
            // and passes the prefix test, and its last 13 characters go to the corporate-number
            // check.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckNull( registrationNumber, RegistrationNumberCaption, tag );
                EntityValidator.CheckLength( registrationNumber, RegistrationNumberLength, RegistrationNumberCaption, tag );
                // The prefix test is skipped for an empty value, so an empty registration number
                // moves straight to the corporate-number check. A non-empty value such as
                // X1234567890123 is stopped here.
                if ( !string.IsNullOrEmpty(registrationNumber) && !registrationNumber.StartsWith( RegistrationNumberPrefix ) )
                {
                    // The thrown TormetoBEStringRegexException carries
                    // RegistrationNumberCodePattern, an anchored pattern for the prefix, but the
                    // test itself is the StartsWith call above.
                    throw new TormetoBEStringRegexException( registrationNumber, string.Format( "適格請求書発行事業者の登録番号の先頭を「{0}」以外にすることはできません。", RegistrationNumberPrefix ), tag, RegistrationNumberCodePattern );
                }
                // StringTool.GetSubString is asked for CorporateMyNumberLength (13) characters
                // starting at position 1, which skips the one-character prefix when positions
                // count from zero. The result is validated under RegistrationNumberCaption, so
                // messages name the registration number rather than the corporate number.
                EntityValidator.CheckCorporateMyNumber( StringTool.GetSubString( registrationNumber, 1, CorporateMyNumberLength ), true, RegistrationNumberCaption, tag );
            } );
        }

        /// <summary>
        /// 免税関連の経理方法の有効性を検査します。
        /// </summary>
        /// <param name="fromExemptAccountMode">検査する免税関連の経理方法</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool ValidateFromExemptAccountMode( FromExemptAccountMode fromExemptAccountMode, bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( fromExemptAccountMode, typeof( FromExemptAccountMode ), FromExemptAccountModeCaption, tag );
            } );
        }
        #endregion

        #region パラメータ付私用静的メソッド
        /// <summary>
        /// 承認階層項目のVaridateメソッドに処理を共通化するためのメソッドです。
        /// </summary>
        /// <param name="target">検査する項目の値</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、false:エラーダイアログを出す場合はfalse</param>
        /// <param name="itemName">検査する項目名</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        private static bool ValidateApprovalRankHelper( ApprovalRank target, bool throwOnError, string itemName, object tag )
        {
            // This helper is shared by the two rank validators: CheckEnum runs first, then
            // ApprovalRank.None is refused explicitly. The method is private and the class is not
            // partial, so every caller is in this class, and each passes a non-empty caption
            // constant.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( target, typeof( ApprovalRank ), itemName, tag );
                if ( ApprovalRank.None == target )
                {
                    // The fallback text is used only when itemName is null or empty, which none of
                    // the callers here pass. The exception still receives the raw itemName as its
                    // first argument.
                    string itemNameString = string.IsNullOrEmpty( itemName ) ? "この項目" : itemName;
                    throw new TormetoBEEnumException(itemName, string.Format("{0}に ApprovalRank.None を設定することはできません。", itemNameString), tag);
                }
            } );
        }

        /// <summary>
        /// 承認階層1からの項目のVaridateメソッドに処理を共通化するためのメソッドです。
        /// </summary>
        /// <param name="target">検査する項目の値</param>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、false:エラーダイアログを出す場合はfalse</param>
        /// <param name="itemName">検査する項目名</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        private static bool ValidateApprovalLevelHelper( ApprovalLevel target, bool throwOnError, string itemName, object tag )
        {
            // Same structure as the rank helper, but for ApprovalLevel. All ten level validators
            // use it: five for Yosan and five for journal.
            return ValidateItemHelper( throwOnError, () =>
            {
                EntityValidator.CheckEnum( target, typeof( ApprovalLevel ), itemName, tag );

                // ApprovalLevel.None is refused by this comparison whatever CheckEnum accepts.
                // Every level field defaults to Level9, so a fresh instance does not hit this
                // branch.
                if ( ApprovalLevel.None == target )
                {
                    string itemNameString = string.IsNullOrEmpty( itemName ) ? "この項目" : itemName;
                    throw new TormetoBEEnumException(itemName, string.Format("{0}に ApprovalLevel.None を設定することはできません。", itemNameString), tag);
                }
            } );
        }
        #endregion

        #region 検査メソッド群
        /// <summary>
        /// 期末日のエンティティ検査を行います。
        /// </summary>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public bool ValidateEndDate( bool throwOnError, object tag )
        {
            // This instance overload compares the current StartDate and EndDate property values
            // through AccEntityValidator.CheckPeriodEndDate and reports under EndDateCaption. Both
            // dates must be set before it is called for the result to mean anything.
            return ValidateItemHelper( throwOnError, () =>
            {
                AccEntityValidator.CheckPeriodEndDate( this.StartDate, this.EndDate, EndDateCaption, tag );
            } );
        }

        /// <summary>
        /// 仕訳締切日付のエンティティ検査を行います。
        /// </summary>
        /// <param name="throwOnError">エラー発生時の例外処理の有無、エラー内容及びタグパラメータを渡す場合はスロー、エラーダイアログを出す場合はfalse</param>
        /// <param name="tag">エラー時の参照用タグ</param>
        /// <returns>true:有効、false:無効</returns>
        public bool ValidateJournalLockDate( bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError, () =>
            {
                // CheckDateRange places JournalLockDate against StartDate and EndDate, with true
                // as its flag, the same flag the static lock date check uses. This relation is
                // tested only here, never in the setters.
                EntityValidator.CheckDateRange( this.JournalLockDate, this.StartDate, this.EndDate, true, JournalLockDateCaption, tag );
            } );
        }

        /// <summary>
        /// エンティティの有効性を検査します。
        /// </summary>
        /// <returns>true：有効、false：無効</returns>
        public bool Validate()
        {
            // Messages from every failing item are gathered here, one line each through
            // AppendLine, so a single Validate call reports all independent problems at once
            // instead of stopping at the first.
            StringBuilder builder = new StringBuilder();
            // Clearing the field first stops a message from an earlier failed run from surviving a
            // later passing one. If an exception other than TormetoBEException escapes, the field
            // stays empty.
            m_InvalidMessage = string.Empty;
            try
            {
                // Each value is passed both as the value to check and as the tag, so the exception
                // carries the offending value. Only TormetoBEException is caught, and any other
                // exception type propagates out of Validate.
                ValidateCode( this.Code, true, this.Code );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateKana( this.Kana, true, this.Kana );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateName( this.Name, true, this.Name );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateFormalName( this.FormalName, true, this.FormalName );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateZipCode( this.ZipCode, true, this.ZipCode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateAddress1( this.Address1, true, this.Address1 );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateAddress2( this.Address2, true, this.Address2 );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateAddress1Kana( this.Address1Kana, true, this.Address1Kana );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateAddress2Kana( this.Address2Kana, true, this.Address2Kana );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateTel( this.Tel, true, this.Tel );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateFax( this.Fax, true, this.Fax );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                // All five date checks share one try block, so the first failure skips the rest. A
                // bad start date hides any end date or lock date problem until it is corrected,
                // and each run records at most one date message.
                ValidateStartDate( this.StartDate, true, this.StartDate );
                ValidateEndDate( this.EndDate, true, this.EndDate );
                // The cross-field end date check runs only after both single-date checks have
                // passed, so it never compares against a start date that already failed its own
                // check.
                ValidateEndDate( true, this.EndDate );
                ValidateJournalLockDate(this.JournalLockDate, true , this.JournalLockDate);
                // The lock date range check comes last, after StartDate, EndDate and their
                // relation have all passed, so the range it uses was already accepted by
                // CheckPeriodEndDate.
                ValidateJournalLockDate( true, this.JournalLockDate );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateNumber( this.Number, true, this.Number );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateKoyomiMode( this.KoyomiMode, true, this.KoyomiMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateKmkCodeLength( this.KmkCodeLength, true, this.KmkCodeLength );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateCyuCodeLength( this.CyuCodeLength, true, this.CyuCodeLength );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateShoCodeLength( this.ShoCodeLength, true, this.ShoCodeLength );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateHojoCodeLength( this.HojoCodeLength, true, this.HojoCodeLength );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateBuManageMode( this.BuManageMode, true, this.BuManageMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateBuCodeLength( this.BuCodeLength, true, this.BuCodeLength );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateBuGroupCodeLength( this.BuGroupCodeLength, true, this.BuGroupCodeLength );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalNumberMode( this.JournalNumberMode, true, this.JournalNumberMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalNumberAutoMode( this.JournalNumberAutoMode, true, this.JournalNumberAutoMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalNumberCheckMode( this.JournalNumberCheckMode, true, this.JournalNumberCheckMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateAccLayoutPattern( this.AccLayoutPattern, true, this.AccLayoutPattern );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateFormalNameOutputMode( this.FormalNameOutputMode, true, this.FormalNameOutputMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateYosanApprovalMode( this.YosanApprovalMode, true, this.YosanApprovalMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                // The rank and the five levels are validated in separate blocks, without reference
                // to each other. Every level must therefore pass the level helper whatever rank is
                // chosen, and the same holds for the journal rank and levels.
                ValidateYosanApprovalRank( this.YosanApprovalRank, true, this.YosanApprovalRank );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateYosanApprovalRank1Level( this.YosanApprovalRank1Level, true, this.YosanApprovalRank1Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateYosanApprovalRank2Level( this.YosanApprovalRank2Level, true, this.YosanApprovalRank2Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateYosanApprovalRank3Level( this.YosanApprovalRank3Level, true, this.YosanApprovalRank3Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateYosanApprovalRank4Level( this.YosanApprovalRank4Level, true, this.YosanApprovalRank4Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateYosanApprovalRank5Level( this.YosanApprovalRank5Level, true, this.YosanApprovalRank5Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalApprovalMode( this.JournalApprovalMode, true, this.JournalApprovalMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalApprovalRank( this.JournalApprovalRank, true, this.JournalApprovalRank );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalApprovalRank1Level( this.JournalApprovalRank1Level, true, this.JournalApprovalRank1Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalApprovalRank2Level( this.JournalApprovalRank2Level, true, this.JournalApprovalRank2Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalApprovalRank3Level( this.JournalApprovalRank3Level, true, this.JournalApprovalRank3Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalApprovalRank4Level( this.JournalApprovalRank4Level, true, this.JournalApprovalRank4Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateJournalApprovalRank5Level( this.JournalApprovalRank5Level, true, this.JournalApprovalRank5Level );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateTaxMode( this.TaxMode, true, this.TaxMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateTaxCalcMode( this.TaxCalcMode, true, this.TaxCalcMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateTaxRoundMode( this.TaxRoundMode, true, this.TaxRoundMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateTaxAccountMode( this.TaxAccountMode, true, this.TaxAccountMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateCarryingOverMode( this.CarryingOverMode, true, this.CarryingOverMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }
            try
            {
                ValidateNotDeleteHistoryDays( this.NotDeleteHistoryDays, true, this.NotDeleteHistoryDays );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateCombinationMode( this.CombinationMode, true, this.CombinationMode );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                // A new instance reaches this check with Guid.Empty unless a GUID has been
                // assigned.
                ValidateGuid( this.Guid, true, this.Guid );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidatePreviousAreaName( this.PreviousAreaName, true, this.PreviousAreaName );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateProductType( this.ProductType, true, this.ProductType );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateInitialKmkLevel( this.InitialKmkLevel, true, this.InitialKmkLevel );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateDataVersion( this.DataVersion, true, this.DataVersion );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateCustomState( this.CustomState, true, this.CustomState );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateSDODataVersion( this.SDODataVersion, true, this.SDODataVersion );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                ValidateCorporateMyNumber( this.CorporateMyNumber, true, this.CorporateMyNumber );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine( exc.Message );
            }

            try
            {
                // RegistrationNumber and FromExemptAccountMode, the two fields in the second
                // property region, are validated in the same pass as the master fields, and their
                // messages join the same builder.
                ValidateRegistrationNumber( this.RegistrationNumber, true, this.RegistrationNumber );
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine(exc.Message);
            }

            try
            {
                ValidateFromExemptAccountMode(this.FromExemptAccountMode, true, this.FromExemptAccountMode);
            }
            catch ( TormetoBEException exc )
            {
                builder.AppendLine(exc.Message);
            }

            // Validate has no block for Id, the four FillZero flags, JournalApprovalUserMode,
            // EBookSaveMode, SegmentSettings, DefaultKmkAttributePattern, the Reserve fields or
            // UpdateTime. Any value in those members leaves the result unchanged. A non-empty
            // builder means at least one validated item failed.
            if ( builder.Length > 0 )
            {
                // The joined text, with a line break after each message, is stored so that
                // GetInvalidMessage can report the reasons after Validate returns false.
                m_InvalidMessage = builder.ToString();
                return false;
            }
            // On success the stored message stays empty from the reset at the top of the method.
            return true;
        }
        #endregion

        #region プロパティ群
        #region 法人基本情報マスタ
        /// <summary>
        /// 法人正式名を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [ToStringParameter]
        [OperationLogDetailItem(FormalNameCaption, ConversionExplicitly = true )]
        public string FormalName
        {
            get { return m_FormalName; }
            // Like every string property in this class, the setter maps null to an empty string
            // and trims trailing whitespace. Through these setters and the field initializers, a
            // string field never holds null, and the length checks count the trimmed text.
            set { m_FormalName = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 伝票番号管理を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(JournalNumberModeCaption, Important = true, ConversionExplicitly = true )]
        public JournalNumberMode JournalNumberMode
        {
            // Enum setters store the value unchecked. An undefined value is only examined when
            // Validate or the matching static validator runs.
            get { return m_JournalNumberMode; }
            set { m_JournalNumberMode = value; }
        }

        /// <summary>
        /// 伝票番号自動付番単位を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem("自動付番単位", Important = true, ConversionExplicitly = true )]
        public JournalNumberAutoMode JournalNumberAutoMode
        {
            // The label passed to OperationLogDetailItem here is a literal rather than
            // JournalNumberAutoModeCaption, so changing that constant does not change the label
            // this attribute receives.
            get { return m_JournalNumberAutoMode; }
            set { m_JournalNumberAutoMode = value; }
        }

        /// <summary>
        /// 財務諸表レイアウトパターンを取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(AccLayoutPatternCaption, Important = true, ConversionExplicitly = true )]
        public AccLayoutPatternType AccLayoutPattern
        {
            get { return m_AccLayoutPattern; }
            set { m_AccLayoutPattern = value; }
        }

        /// <summary>
        /// 予算承認階層１を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(YosanApprovalRank1LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel YosanApprovalRank1Level
        {
            get { return m_YosanApprovalRank1Level; }
            // The level setters accept None without complaint. Only ValidateApprovalLevelHelper
            // refuses it, and only when a validator runs.
            set { m_YosanApprovalRank1Level = value; }
        }

        /// <summary>
        /// 予算承認階層２を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(YosanApprovalRank2LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel YosanApprovalRank2Level
        {
            get { return m_YosanApprovalRank2Level; }
            set { m_YosanApprovalRank2Level = value; }
        }

        /// <summary>
        /// 予算承認階層３を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(YosanApprovalRank3LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel YosanApprovalRank3Level
        {
            get { return m_YosanApprovalRank3Level; }
            set { m_YosanApprovalRank3Level = value; }
        }

        /// <summary>
        /// 予算承認階層４を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(YosanApprovalRank4LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel YosanApprovalRank4Level
        {
            get { return m_YosanApprovalRank4Level; }
            set { m_YosanApprovalRank4Level = value; }
        }

        /// <summary>
        /// 予算承認階層５を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(YosanApprovalRank5LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel YosanApprovalRank5Level
        {
            get { return m_YosanApprovalRank5Level; }
            set { m_YosanApprovalRank5Level = value; }
        }

        /// <summary>
        /// 仕訳承認階層１を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(JournalApprovalRank1LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel JournalApprovalRank1Level
        {
            get { return m_JournalApprovalRank1Level; }
            set { m_JournalApprovalRank1Level = value; }
        }

        /// <summary>
        /// 仕訳承認階層２を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(JournalApprovalRank2LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel JournalApprovalRank2Level
        {
            get { return m_JournalApprovalRank2Level; }
            set { m_JournalApprovalRank2Level = value; }
        }

        /// <summary>
        /// 仕訳承認階層３を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(JournalApprovalRank3LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel JournalApprovalRank3Level
        {
            get { return m_JournalApprovalRank3Level; }
            set { m_JournalApprovalRank3Level = value; }
        }

        /// <summary>
        /// 仕訳承認階層４を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(JournalApprovalRank4LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel JournalApprovalRank4Level
        {
            get { return m_JournalApprovalRank4Level; }
            set { m_JournalApprovalRank4Level = value; }
        }

        /// <summary>
        /// 仕訳承認階層５を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(JournalApprovalRank5LevelCaption, Important = true, ConversionExplicitly = true )]
        public ApprovalLevel JournalApprovalRank5Level
        {
            get { return m_JournalApprovalRank5Level; }
            set { m_JournalApprovalRank5Level = value; }
        }

        /// <summary>
        /// 予算データ反映を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(YosanApprovalModeCaption, Important = true, ConversionExplicitly = true )]
        public YosanApprovalMode YosanApprovalMode
        {
            get { return m_YosanApprovalMode; }
            set { m_YosanApprovalMode = value; }
        }

        /// <summary>
        /// 仕訳データ反映を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(JournalApprovalModeCaption, Important = true, ConversionExplicitly = true )]
        public JournalApprovalMode JournalApprovalMode
        {
            get { return m_JournalApprovalMode; }
            set { m_JournalApprovalMode = value; }
        }

        /// <summary>
        /// 自分入力仕訳を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(JournalApprovalUserModeCaption, Important = true, ConversionExplicitly = true )]
        public bool JournalApprovalUserMode
        {
            get { return m_JournalApprovalUserMode; }
            // JournalApprovalUserMode carries a log attribute but has no validator.
            set { m_JournalApprovalUserMode = value; }
        }

        /// <summary>
        /// 仕訳締切日付を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(JournalLockDateCaption, Important = true, ConversionExplicitly = true )]
        public IntDate JournalLockDate
        {
            get { return m_JournalLockDate; }
            // JournalLockDate is stored as given. Its single-date checks and its StartDate/EndDate
            // range check run only from Validate or the validators.
            set { m_JournalLockDate = value; }
        }

        /// <summary>
        /// 電子帳簿保存を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [OperationLogDetailItem(EBookSaveModeCaption, Important = true, ConversionExplicitly = true )]
        public bool EBookSaveMode
        {
            get { return m_EBookSaveMode; }
            set { m_EBookSaveMode = value; ; }
        }
        #endregion

        #region 静的メソッド
        /// <summary>
        /// 各マスタのコードを表示するテキストボックスの持つコードの桁数を指定する値の表示名を作成します。
        /// </summary>
        /// <param name="masterName">マスタ名</param>
        /// <returns>文字列型の表示名</returns>
        private static string GetMasterCodeLengthCaption( string masterName )
        {
            // For a master name M, this returns M followed by コード桁数. The static captions for the
            // Bu and BuGroup code lengths are built this way when the type is initialized.
            return string.Format( "{0}コード桁数", masterName );
        }
        #endregion

        #region 法人基本情報マスタ
        /// <summary>
        /// ID項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        /// PCA共通Id
        [ToStringParameter]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// コード項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        /// PCA共通Code
        [ToStringParameter]
        public string Code
        {
            get { return m_Code; }
            // Code is trimmed on set, so a code entered as 0001 followed by two spaces is stored
            // as 0001 and matches the four-character CodeLength in ValidateCode. Leading spaces
            // are kept and would count toward the length.
            set { m_Code = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// フリガナ項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        /// PCA共通Kana
        public string Kana
        {
            get { return m_Kana; }
            set { m_Kana = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 名称項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        /// PCA共通Name
        [ToStringParameter]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }


        /// <summary>
        /// 郵便番号項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [ToStringParameter]
        public string ZipCode
        {
            get { return m_ZipCode; }
            set { m_ZipCode = ( value ?? string.Empty ).TrimEnd(); }
        }

        /// <summary>
        /// 住所１項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string Address1
        {
            get { return m_Address1; }
            set { m_Address1 = ( value ?? string.Empty ).TrimEnd(); }
        }

        /// <summary>
        /// 住所２項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string Address2
        {
            get { return m_Address2; }
            set { m_Address2 = ( value ?? string.Empty ).TrimEnd(); }
        }

        /// <summary>
        /// 住所１(フリガナ)項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string Address1Kana
        {
            get { return m_Address1Kana; }
            set { m_Address1Kana = ( value ?? string.Empty ).TrimEnd(); }
        }

        /// <summary>
        /// 住所２(フリガナ)項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string Address2Kana
        {
            get { return m_Address2Kana; }
            set { m_Address2Kana = ( value ?? string.Empty ).TrimEnd(); }
        }

        /// <summary>
        /// 電話番号項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string Tel
        {
            get { return m_Tel; }
            set { m_Tel = ( value ?? string.Empty ).TrimEnd(); }
        }

        /// <summary>
        /// FAX番号項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string Fax
        {
            get { return m_Fax; }
            set { m_Fax = ( value ?? string.Empty ).TrimEnd(); }
        }

        /// <summary>
        /// 期首日項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public IntDate StartDate
        {
            get { return m_StartDate; }
            // StartDate and EndDate are stored without checks, so they can be set in any order.
            // Their relation is only examined by the instance ValidateEndDate and
            // ValidateJournalLockDate.
            set { m_StartDate = value; }
        }

        /// <summary>
        /// 期末日項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public IntDate EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

        /// <summary>
        /// セグメント設定（セグメント１～３の名称）を取得、設定します。
        /// </summary>
        public BESegmentSettings SegmentSettings { get; set; }

        /// <summary>
        /// 期数項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public short Number
        {
            get { return m_Number; }
            // Number is not clamped. Values outside MinNumber and MaxNumber are stored as given
            // and only reported by ValidateNumber.
            set { m_Number = value; }
        }

        /// <summary>
        /// 暦モード項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public KoyomiMode KoyomiMode
        {
            get { return m_KoyomiMode; }
            set { m_KoyomiMode = value; }
        }

        /// <summary>
        /// 主科目コード桁数項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public short KmkCodeLength
        {
            get { return m_KmkCodeLength; }
            // The code length settings are stored as given. Their bounds checks exist only in the
            // corresponding static validators.
            set { m_KmkCodeLength = value; }
        }

        /// <summary>
        /// 主科目コードの詰めモードを取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public bool KmkCodeFillZero
        {
            get { return m_KmkCodeFillZero; }
            // The FillZero flags have no validator, and no other member of this class reads them.
            set { m_KmkCodeFillZero = value; }
        }

        /// <summary>
        /// 中科目コード桁数項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public short CyuCodeLength
        {
            get { return m_CyuCodeLength; }
            set { m_CyuCodeLength = value; }
        }

        /// <summary>
        /// 中科目コードの詰めモードを取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public bool CyuCodeFillZero
        {
            get { return m_CyuCodeFillZero; }
            set { m_CyuCodeFillZero = value; }
        }

        /// <summary>
        /// 小科目コード桁数項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public short ShoCodeLength
        {
            get { return m_ShoCodeLength; }
            set { m_ShoCodeLength = value; }
        }

        /// <summary>
        /// 小科目コードの詰めモードを取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public bool ShoCodeFillZero
        {
            get { return m_ShoCodeFillZero; }
            set { m_ShoCodeFillZero = value; }
        }

        /// <summary>
        /// 補助科目コード桁数項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public short HojoCodeLength
        {
            get { return m_HojoCodeLength; }
            set { m_HojoCodeLength = value; }
        }

        /// <summary>
        /// 補助科目コードの詰めモードを取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public bool HojoCodeFillZero
        {
            get { return m_HojoCodeFillZero; }
            set { m_HojoCodeFillZero = value; }
        }

        /// <summary>
        /// 部門管理表示項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public BuManageMode BuManageMode
        {
            get { return m_BuManageMode; }
            set { m_BuManageMode = value; }
        }

        /// <summary>
        /// 部門コード桁数項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public short BuCodeLength
        {
            get { return m_BuCodeLength; }
            set { m_BuCodeLength = value; }
        }

        /// <summary>
        /// 部門グループコード桁数項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public short BuGroupCodeLength
        {
            get { return m_BuGroupCodeLength; }
            set { m_BuGroupCodeLength = value; }
        }

        /// <summary>
        /// 重複伝票番号項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public JournalNumberCheckMode JournalNumberCheckMode
        {
            get { return m_JournalNumberCheckMode; }
            set { m_JournalNumberCheckMode = value; }
        }

        /// <summary>
        /// 正式名称出力形態項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public FormalNameOutputMode FormalNameOutputMode
        {
            get { return m_FormalNameOutputMode; }
            set { m_FormalNameOutputMode = value; }
        }

        /// <summary>
        /// 予算承認項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public ApprovalRank YosanApprovalRank
        {
            get { return m_YosanApprovalRank; }
            set { m_YosanApprovalRank = value; }
        }

        /// <summary>
        /// 仕訳承認項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public ApprovalRank JournalApprovalRank
        {
            get { return m_JournalApprovalRank; }
            set { m_JournalApprovalRank = value; }
        }

        /// <summary>
        /// 消費税管理を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public TaxMode TaxMode
        {
            get { return m_TaxMode; }
            set { m_TaxMode = value; }
        }

        /// <summary>
        /// 消費税自動計算を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public TaxCalcMode TaxCalcMode
        {
            get { return m_TaxCalcMode; }
            set { m_TaxCalcMode = value; }
        }

        /// <summary>
        /// 消費税端数処理を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public TaxRoundType TaxRoundMode
        {
            get { return m_TaxRoundMode; }
            set { m_TaxRoundMode = value; }
        }

        /// <summary>
        /// 消費税経理方法を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public TaxAccountMode TaxAccountMode
        {
            get { return m_TaxAccountMode; }
            set { m_TaxAccountMode = value; }
        }


        /// <summary>
        /// 消費税繰越方式を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public CarryingOverMode CarryingOverMode
        {
            get { return m_CarryingOverMode; }
            set { m_CarryingOverMode = value; }
        }

        /// <summary>
        /// 訂正削除の履歴を残さない日数項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public short NotDeleteHistoryDays
        {
            get { return m_NotDeleteHistoryDays; }
            set { m_NotDeleteHistoryDays = value; }
        }

        /// <summary>
        /// 合算フラグ項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public CombinationMode CombinationMode
        {
            get { return m_CombinationMode; }
            set { m_CombinationMode = value; }
        }

        /// <summary>
        /// GUID項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [ToStringParameter]
        public Guid Guid
        {
            get { return m_Guid; }
            // Guid has no initializer, so it reads as Guid.Empty until assigned. Its only check is
            // the CheckGuidEmpty call that Validate reaches.
            set { m_Guid = value; }
        }

        /// <summary>
        /// 前年度データ領域名項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [ToStringParameter]
        public string PreviousAreaName
        {
            get { return m_PreviousAreaName; }
            set { m_PreviousAreaName = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 既定の科目属性パターン項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public int DefaultKmkAttributePattern
        {
            get { return m_DefaultKmkAttributePattern; }
            // DefaultKmkAttributePattern is a plain int with no validator or bounds.
            set { m_DefaultKmkAttributePattern = value; }
        }

        /// <summary>
        /// 製品種別項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [ToStringParameter]
        public NpcProductType ProductType
        {
            get { return m_ProductType; }
            set { m_ProductType = value; }
        }

        /// <summary>
        /// 初期科目階層項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public short InitialKmkLevel
        {
            get { return m_InitialKmkLevel; }
            set { m_InitialKmkLevel = value; }
        }

        /// <summary>
        /// データバージョン項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string DataVersion
        {
            get { return m_DataVersion; }
            set { m_DataVersion = ( value ?? string.Empty ).TrimEnd(); }
        }

        /// <summary>
        /// 予備１項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public int Reserve1
        {
            get { return m_Reserve1; }
            // The Reserve fields are plain ints with no validator, and Validate does not look at
            // them.
            set { m_Reserve1 = value; }
        }

        /// <summary>
        /// 予備２項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public int Reserve2
        {
            get { return m_Reserve2; }
            set { m_Reserve2 = value; }
        }

        /// <summary>
        /// 予備３項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public int Reserve3
        {
            get { return m_Reserve3; }
            set { m_Reserve3 = value; }
        }

        /// <summary>
        /// 更新日付項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            // UpdateTime is stored as given and has no validator. No member of this class sets it.
            set { m_UpdateTime = value; }
        }

        /// <summary>
        /// 拡張データ反映情報項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        [ToStringParameter]
        public CustomStateFlags CustomState
        {
            get { return m_CustomState; }
            // CustomState is the flags-typed setting in this class, and Validate passes it to
            // CheckFlags.
            set { m_CustomState = value; }
        }

        /// <summary>
        /// SDOデータバージョン項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string SDODataVersion
        {
            get { return m_SDODataVersion; }
            set { m_SDODataVersion = ( value ?? string.Empty ).TrimEnd(); }
        }
     
        /// <summary>
        /// 法人番号項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string CorporateMyNumber
        {
            get { return m_CorporateMyNumber; }
            // CorporateMyNumber trims trailing whitespace before storing, so the value that
            // CheckCorporateMyNumber sees has no trailing spaces.
            set { m_CorporateMyNumber = ( value ?? string.Empty ).TrimEnd(); }
        }
        #endregion
        #region 法人課税業務設定テーブル
        /// <summary>
        /// 適格請求書発行事業者の登録番号項目を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string RegistrationNumber
        {
            get { return m_RegistrationNumber; }
            // Trimming matters for the 14-character limit. A registration number set as T plus 13
            // digits and a trailing space is stored as 14 characters.
            set { m_RegistrationNumber = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 免税関連の経理方法を取得、設定します。
        /// </summary>
        /// <valule>記載無し</valule>
        public FromExemptAccountMode FromExemptAccountMode
        {
            get { return m_FromExemptAccountMode; }
            set { m_FromExemptAccountMode = value; }
        }
        #endregion
        #endregion

        #region メソッド群
        /// <summary>
        /// 無効になった理由を表す文字列を返却します。
        /// </summary>
        /// <returns>理由を表す文字列</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate call. Nothing else sets it, so
            // call Validate first.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 領域GUIDを除いて引数に渡された法人基本情報マスタエンティティに値をコピーします。
        /// </summary>
        /// <param name="obj">値のコピー先法人基本情報マスタエンティティ</param>
        public void CopyTo( BEComp obj )
        {
            // All copying is delegated to the base-class CopyTo. This typed overload only narrows
            // the parameter to BEComp.
            base.CopyTo( obj );
        }

        /// <summary>
        /// このインスタンスのクローンとして新規インスタンスを生成します。
        /// </summary>
        /// <returns>新規作成された法人基本情報エンティティ</returns>
        public BEComp Clone()
        {
            // The base-class Clone result is cast to BEComp. If it returned an object of another
            // type, the cast would throw InvalidCastException.
            return (BEComp)base.Clone();
        }
        #endregion

        #region IMasterCodeAndName メンバ

        /// <summary>
        /// 表示形態を取得、します。
        /// </summary>
        /// <valule>記載無し</valule>
        public string DisplayEntity
        {
            get
            {
                // DisplayEntity ignores instance state and returns a new string equal to
                // MasterName on every read.
                StringBuilder viewBuilder = new StringBuilder(  );
                viewBuilder.Append( MasterName );
                return viewBuilder.ToString();
            }
        }
        #endregion
    }
}
