/*
 * Holds the settings of one breakdown-pattern master record together with its list of
 * BEAnalysisPatternEntry rows, and checks them. Property setters store values as given, except
 * that string setters turn null into an empty string and cut trailing whitespace. Each static
 * Validate* method checks one value and, according to throwOnError, reports a failure as a
 * TormetoBEException or a false result. The instance Validate runs every one of them, collects all
 * failure messages into m_InvalidMessage and returns false if any failed; GetInvalidMessage reads
 * that text, so it is only meaningful after Validate. CanUse decides whether the pattern may be
 * offered, using LockType, the requested BuManageMode, ApplicationConfig.AppId, ProgramId, the
 * entries and several output settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 内訳パターン情報
    /// </summary>
    [Serializable]
    public class BEAnalysisPattern : BusinessEntityBase, IMasterName, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        #region 定数宣言

        /// <summary>
        /// 列数最小値
        /// </summary>
        public const int MinColumnCount = 3;

        /// <summary>
        /// 列数最大値
        /// </summary>
        public const int MaxColumnCount = 8;

        #endregion

        #region 内訳パターン内容

        /// <summary>
        /// 内訳パターン内容の日本語名を定義します。
        /// </summary>
        public const string EntryListCaption = "内訳パターン内容";

        #endregion

        #region 固有定数宣言

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "AnalysisPattern";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "内訳パターン";

        #endregion

        #region 項目定数宣言

        /// <summary>
        /// オブジェクトIDの日本語名
        /// </summary>
        public const string IdCaption = "内訳パターンID";

        /// <summary>
        /// 処理IDの日本語名
        /// </summary>
        public const string ProgramIdCaption = "処理ID";

        /// <summary>
        /// 処理IDの長さ
        /// </summary>
        public const int ProgramIdLength = 10;

        /// <summary>
        /// 内訳パターン名の日本語名
        /// </summary>
        public const string NameCaption = "内訳パターン名";

        /// <summary>
        /// 内訳パターン名の長さ
        /// </summary>
        public const int NameLength = 40;

        /// <summary>
        /// １ページに出力する列数の日本語名
        /// </summary>
        public const string ColumnCountCaption = "１ページに出力する列数";

        /// <summary>
        /// 施設の日本語名
        /// </summary>
        public const string InstitutionCaption = "施設";

        /// <summary>
        /// 帳票タイトルの固定文字付加の日本語名
        /// </summary>
        public const string AddReportTitleCaption = "帳票タイトルの固定文字付加";

        /// <summary>
        /// 帳票タイトルの固定文字付加文字列の日本語名
        /// </summary>
        public const string AdditionalReportTitleCaption = "帳票タイトルの固定文字付加文字列";

        /// <summary>
        /// 帳票タイトルの固定文字付加文字列の長さ
        /// </summary>
        public const int AdditionalReportTitleLength = 14;

        /// <summary>
        /// 出力階層の日本語名
        /// </summary>
        public const string OutputRankCaption = "出力階層";

        /// <summary>
        /// 総合計を出力の日本語名
        /// </summary>
        public const string OutputTotalCaption = "総合計を出力";

        /// <summary>
        /// 総合計名称の日本語名
        /// </summary>
        public const string TotalNameCaption = "総合計名称";

        /// <summary>
        /// 総合計名称の長さ
        /// </summary>
        public const int TotalNameLength = 14;

        /// <summary>
        /// １階層の小計を出力の日本語名
        /// </summary>
        public const string OutputSubTotal1Caption = "１階層の小計を出力";

        /// <summary>
        /// １階層の小計名称の日本語名
        /// </summary>
        public const string SubTotal1NameCaption = "１階層の小計名称";

        /// <summary>
        /// １階層の小計名称の長さ
        /// </summary>
        public const int SubTotal1NameLength = 14;

        /// <summary>
        /// ２階層の小計を出力の日本語名
        /// </summary>
        public const string OutputSubTotal2Caption = "２階層の小計を出力";

        /// <summary>
        /// ２階層の小計名称の日本語名
        /// </summary>
        public const string SubTotal2NameCaption = "２階層の小計名称";

        /// <summary>
        /// ２階層の小計名称の長さ
        /// </summary>
        public const int SubTotal2NameLength = 14;

        /// <summary>
        /// 合計出力位置の日本語名
        /// </summary>
        public const string TotalPositionCaption = "合計出力位置";

        /// <summary>
        /// 管理グループを表示の日本語名
        /// </summary>
        public const string DisplayMgrGroupCaption = "管理グループを表示";

        /// <summary>
        /// 内部取引消去を出力の日本語名
        /// </summary>
        public const string OutputInTranEliminationCaption = "内部取引消去を出力";

        /// <summary>
        /// 内部取引区分の日本語名
        /// </summary>
        public const string InTranTypeCaption = "内部取引区分";

        /// <summary>
        /// 出力様式の日本語名
        /// </summary>
        public const string OutputTypeCaption = "出力様式";

        /// <summary>
        /// 管理グループIDの日本語名
        /// </summary>
        public const string MgrGroupIdCaption = "管理グループID";

        /// <summary>
        /// 会計区分IDの日本語名
        /// </summary>
        public const string MgrIdCaption = "会計区分ID";

        /// <summary>
        /// 事業グループIDの日本語名
        /// </summary>
        public const string BuGroupIdCaption = "事業グループID";

        /// <summary>
        /// 貸借対照表 (財産目録) の内訳を展開するの日本語名
        /// </summary>
        public const string ExpandBSCaption = "貸借対照表 (財産目録) の内訳を展開する";

        /// <summary>
        /// グループの内訳を展開するの日本語名
        /// </summary>
        public const string ExpandBuGroupCaption = "グループの内訳を展開する";

        /// <summary>
        /// 展開した内訳の小計を出力するの日本語名
        /// </summary>
        public const string OutputExpandedSubtotalCaption = "展開した内訳の小計を出力する";

        /// <summary>
        /// 帳票タイトルに多機能型事業所等用を付加するの日本語名
        /// </summary>
        public const string AddMultipleFunctionsReportTitleCaption = "帳票タイトルに多機能型事業所等用を付加する";

        /// <summary>
        /// 列見出しを出力するの日本語名
        /// </summary>
        public const string OutputHeaderTitleCaption = "列見出しを出力する";

        /// <summary>
        /// 標準値を出力するの日本語名
        /// </summary>
        public const string OutputStandardValueCaption = "標準値を出力する";

        /// <summary>
        /// 対標準比率を出力するの日本語名
        /// </summary>
        public const string OutputStandardRateCaption = "対標準比率を出力する";

        /// <summary>
        /// 更新日付時間の日本語名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        #endregion

        /// <summary>
        /// マスタのロック種別を取得または設定します。
        /// </summary>
        public MasterLockType LockType { get; set; }

        #region フィールド

        /// <summary>
        /// 内訳パターン内容のフィールド
        /// </summary>
        private List<BEAnalysisPatternEntry> m_EntryList = new List<BEAnalysisPatternEntry>();

        /// <summary>
        /// 不正メッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// オブジェクトID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// 処理ID
        /// </summary>
        private string m_ProgramId = string.Empty;

        /// <summary>
        /// 内訳パターン名
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// １ページに出力する列数
        /// </summary>
        private int m_ColumnCount = 6;

        /// <summary>
        /// 施設
        /// </summary>
        private InstitutionType m_Institution;

        /// <summary>
        /// 帳票タイトルの固定文字付加
        /// </summary>
        private bool m_AddReportTitle;

        /// <summary>
        /// 帳票タイトルの固定文字付加文字列
        /// </summary>
        private string m_AdditionalReportTitle = string.Empty;

        /// <summary>
        /// 出力階層
        /// </summary>
        private AnalysisOutputRank m_OutputRank;

        /// <summary>
        /// 総合計を出力
        /// </summary>
        private bool m_OutputTotal = true;

        /// <summary>
        /// 総合計名称
        /// </summary>
        private string m_TotalName = ApplicationConfig.AppId == "Psc20" ? "合計" : "総合計";

        /// <summary>
        /// １階層の小計を出力
        /// </summary>
        private bool m_OutputSubTotal1;

        /// <summary>
        /// １階層の小計名称
        /// </summary>
        private string m_SubTotal1Name = "事務所計";

        /// <summary>
        /// ２階層の小計を出力
        /// </summary>
        private bool m_OutputSubTotal2;

        /// <summary>
        /// ２階層の小計名称
        /// </summary>
        private string m_SubTotal2Name = "合計";

        /// <summary>
        /// 合計出力位置
        /// </summary>
        private TotalPosition m_TotalPosition;

        /// <summary>
        /// 管理グループを表示
        /// </summary>
        private bool m_DisplayMgrGroup;

        /// <summary>
        /// 内部取引消去を出力
        /// </summary>
        private bool m_OutputInTranElimination;

        /// <summary>
        /// 内部取引区分
        /// </summary>
        private InTranType m_InTranType;

        /// <summary>
        /// 出力様式
        /// </summary>
        private AnalysisMgrBuOutputType m_OutputType;

        /// <summary>
        /// 管理グループID
        /// </summary>
        private int m_MgrGroupId;

        /// <summary>
        /// 会計区分ID
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// 事業グループID
        /// </summary>
        private int m_BuGroupId;

        /// <summary>
        /// 貸借対照表 (財産目録) の内訳を展開する
        /// </summary>
        private bool m_ExpandBS = true;

        /// <summary>
        /// グループの内訳を展開する
        /// </summary>
        private bool m_ExpandBuGroup;

        /// <summary>
        /// 展開した内訳の小計を出力する
        /// </summary>
        private bool m_OutputExpandedSubtotal;

        /// <summary>
        /// 帳票タイトルに多機能型事業所等用を付加する
        /// </summary>
        private bool m_AddMultipleFunctionsReportTitle;

        /// <summary>
        /// 列見出しを出力する
        /// </summary>
        private bool m_OutputHeaderTitle;

        /// <summary>
        /// 標準値を出力する
        /// </summary>
        private bool m_OutputStandardValue = true;

        /// <summary>
        /// 対標準比率を出力する
        /// </summary>
        private bool m_OutputStandardRate;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;

        #endregion

        #region プロパティ

        /// <summary>
        /// 内訳パターン内容を取得または設定します
        /// </summary>
        public List<BEAnalysisPatternEntry> EntryList
        {
            // Returns the list object held by this instance, so callers that add or remove entries
            // through it change this pattern directly. A newly constructed pattern starts with an
            // empty list rather than null.
            get { return m_EntryList; }
            // Accepts null without complaint. ValidateEntryList treats a null list as valid, so
            // neither this setter nor Validate reports a missing list.
            set { m_EntryList = value; }
        }

        /// <summary>
        /// オブジェクトIDを取得または設定します
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            // Stores any int, including the default 0 and negative values. The rule that the ID
            // must pass CheckGreater against 0 is applied only in ValidateId, so a bad ID is held
            // here until Validate runs.
            set { this.m_Id = value; }
            get
            {
                return this.m_Id;
            }
        }

        /// <summary>
        /// 処理IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public string ProgramId
        {
            // Never returns null, because both the field initializer and the setter replace null
            // with an empty string.
            get { return this.m_ProgramId; }

            // Null becomes an empty string and trailing whitespace is cut, so "N760  " is stored
            // as "N760" and then matches the exact comparisons in IsBuNotManagePattern. Leading
            // spaces are kept, so " N760" would not match.
            set { this.m_ProgramId = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 内訳パターン名を取得または設定します。
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            // Never returns null, for the same reason as ProgramId. DisplayEntity places this
            // value directly between the brackets of the log text.
            get { return this.m_Name; }

            // Trailing whitespace is removed before storage, so the ProgramId and Name checks in
            // Validate see the trimmed text. A 38-character name followed by five spaces is stored
            // as 38 characters and is measured that way against NameLength 40.
            set { this.m_Name = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// １ページに出力する列数を取得または設定します。
        /// </summary>
        public int ColumnCount
        {
            // Starts at 6, which lies between MinColumnCount 3 and MaxColumnCount 8, the bounds
            // used by ValidateColumnCount.
            get { return this.m_ColumnCount; }

            // The setter does not enforce the column range. A value such as 10 is stored as is and
            // is only reported when Validate calls ValidateColumnCount.
            set { this.m_ColumnCount = value; }
        }

        /// <summary>
        /// 施設を取得または設定します。
        /// </summary>
        public InstitutionType Institution
        {
            // A new instance holds the zero value of InstitutionType until a value is assigned.
            get { return this.m_Institution; }

            // Any value of the enum type is stored, including an integer cast to InstitutionType
            // that the enum does not define. Such a value is caught only by the CheckEnum call in
            // ValidateInstitution.
            set { this.m_Institution = value; }
        }

        /// <summary>
        /// 帳票タイトルの固定文字付加を取得または設定します。
        /// </summary>
        public bool AddReportTitle
        {
            // False until set.
            get { return this.m_AddReportTitle; }

            // Nothing here or in Validate ties this flag to AdditionalReportTitle. The text is
            // length-checked whether the flag is true or false, and an empty text is accepted
            // while the flag is true.
            set { this.m_AddReportTitle = value; }
        }

        /// <summary>
        /// 帳票タイトルの固定文字付加文字列を取得または設定します。
        /// </summary>
        public string AdditionalReportTitle
        {
            get { return this.m_AdditionalReportTitle; }

            // Null becomes an empty string and trailing whitespace is cut. The
            // AdditionalReportTitleLength limit of 14 applies to the trimmed text. An empty string
            // passes, because ValidateAdditionalReportTitle has no CheckEmpty step, unlike
            // ValidateName and ValidateProgramId.
            set { this.m_AdditionalReportTitle = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 出力階層を取得または設定します。
        /// </summary>
        public AnalysisOutputRank OutputRank
        {
            get { return this.m_OutputRank; }

            // Stored unchecked. ValidateOutputRank later runs CheckEnum against
            // typeof(AnalysisOutputRank).
            set { this.m_OutputRank = value; }
        }

        /// <summary>
        /// 総合計を出力を取得または設定します。
        /// </summary>
        public bool OutputTotal
        {
            // Defaults to true through the field initializer, unlike most other flags here, which
            // start false.
            get { return this.m_OutputTotal; }

            set { this.m_OutputTotal = value; }
        }

        /// <summary>
        /// 総合計名称を取得または設定します。
        /// </summary>
        [ToStringParameter]
        public string TotalName
        {
            // The initial value is fixed when the instance is constructed, from
            // ApplicationConfig.AppId: "合計" when AppId equals "Psc20", otherwise "総合計". A later
            // change of AppId does not alter an existing instance.
            get { return this.m_TotalName; }

            // Trimmed like the other strings. ValidateTotalName limits the stored text to
            // TotalNameLength 14 and accepts an empty string.
            set { this.m_TotalName = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// １階層の小計を出力を取得または設定します。
        /// </summary>
        public bool OutputSubTotal1
        {
            get { return this.m_OutputSubTotal1; }

            // Stored separately from SubTotal1Name. Validate checks the name's length whether or
            // not this flag is set.
            set { this.m_OutputSubTotal1 = value; }
        }

        /// <summary>
        /// １階層の小計名称を取得または設定します。
        /// </summary>
        [ToStringParameter]
        public string SubTotal1Name
        {
            // Starts as "事務所計" from the field initializer.
            get { return this.m_SubTotal1Name; }

            // Trimmed on assignment. The 14-character SubTotal1NameLength limit applies only when
            // Validate runs.
            set { this.m_SubTotal1Name = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// ２階層の小計を出力を取得または設定します。
        /// </summary>
        public bool OutputSubTotal2
        {
            get { return this.m_OutputSubTotal2; }

            // Stored separately from SubTotal2Name, with no cross-check in Validate.
            set { this.m_OutputSubTotal2 = value; }
        }

        /// <summary>
        /// ２階層の小計名称を取得または設定します。
        /// </summary>
        [ToStringParameter]
        public string SubTotal2Name
        {
            // Starts as "合計" from the field initializer, whatever ApplicationConfig.AppId is,
            // unlike TotalName.
            get { return this.m_SubTotal2Name; }

            // Trimmed on assignment. The 14-character SubTotal2NameLength limit is enforced only
            // by ValidateSubTotal2Name.
            set { this.m_SubTotal2Name = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 合計出力位置を取得または設定します。
        /// </summary>
        public TotalPosition TotalPosition
        {
            get { return this.m_TotalPosition; }

            // Stored unchecked. ValidateTotalPosition runs CheckEnum against
            // typeof(TotalPosition).
            set { this.m_TotalPosition = value; }
        }

        /// <summary>
        /// 管理グループを表示を取得または設定します。
        /// </summary>
        public bool DisplayMgrGroup
        {
            get { return this.m_DisplayMgrGroup; }

            // Plain flag. Its only check in Validate is ValidateDisplayMgrGroup.
            set { this.m_DisplayMgrGroup = value; }
        }

        /// <summary>
        /// 内部取引消去を出力を取得または設定します。
        /// </summary>
        public bool OutputInTranElimination
        {
            // Read by IsBuNotManagePattern when AppId is "Psc20" and ProgramId is "N760" or
            // "N790". If it is true while InTranType is not InTranType.Mgr, CanUse refuses
            // BuManageMode.NotManage.
            get { return this.m_OutputInTranElimination; }

            set { this.m_OutputInTranElimination = value; }
        }

        /// <summary>
        /// 内部取引区分を取得または設定します。
        /// </summary>
        [ToStringParameter]
        public InTranType InTranType
        {
            // InTranType.Mgr is the only value that lets the "Psc20" checks for "N760", "N790" and
            // "NH50" pass. Any other value blocks "NH50" outright, and blocks the other two when
            // OutputInTranElimination is true.
            get { return this.m_InTranType; }

            // Stored unchecked. ValidateInTranType runs CheckEnum against typeof(InTranType).
            set { this.m_InTranType = value; }
        }

        /// <summary>
        /// 出力様式を取得または設定します。
        /// </summary>
        [ToStringParameter]
        public AnalysisMgrBuOutputType OutputType
        {
            // When AppId is "Ssc20", the values AnalysisMgrBuOutputType.BuGroup and
            // AnalysisMgrBuOutputType.Bu make CanUse refuse BuManageMode.NotManage for program IDs
            // "N760", "N770", "NH50" and "A650".
            get { return this.m_OutputType; }

            // Stored unchecked. ValidateOutputType runs CheckEnum against
            // typeof(AnalysisMgrBuOutputType).
            set { this.m_OutputType = value; }
        }

        /// <summary>
        /// 管理グループIDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int MgrGroupId
        {
            get { return this.m_MgrGroupId; }

            // Any int is accepted, 0 and negative values included. ValidateMgrGroupId applies only
            // CheckNull, with no range check like the one ValidateId has.
            set { this.m_MgrGroupId = value; }
        }

        /// <summary>
        /// 会計区分IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            get { return this.m_MgrId; }

            // Any int is accepted. ValidateMgrId applies only CheckNull.
            set { this.m_MgrId = value; }
        }

        /// <summary>
        /// 事業グループIDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int BuGroupId
        {
            get { return this.m_BuGroupId; }

            // Any int is accepted. ValidateBuGroupId applies only CheckNull.
            set { this.m_BuGroupId = value; }
        }

        /// <summary>
        /// 貸借対照表 (財産目録) の内訳を展開すると表示を取得または設定します。
        /// </summary>
        public bool ExpandBS
        {
            // Defaults to true through the field initializer.
            get { return this.m_ExpandBS; }

            set { this.m_ExpandBS = value; }
        }

        /// <summary>
        /// グループの内訳を展開する/しないを取得または設定します。
        /// </summary>
        public bool ExpandBuGroup
        {
            // Defaults to false.
            get { return this.m_ExpandBuGroup; }

            set { this.m_ExpandBuGroup = value; }
        }

        /// <summary>
        /// 展開した内訳の小計を出力するを取得または設定します。
        /// </summary>
        public bool OutputExpandedSubtotal
        {
            // Defaults to false. No rule in this class links it to ExpandBS or ExpandBuGroup.
            get { return this.m_OutputExpandedSubtotal; }

            set { this.m_OutputExpandedSubtotal = value; }
        }

        /// <summary>
        /// 帳票タイトルに多機能型事業所等用を付加するを取得または設定します。
        /// </summary>
        public bool AddMultipleFunctionsReportTitle
        {
            get { return this.m_AddMultipleFunctionsReportTitle; }

            // Plain flag, defaulting to false and checked only by
            // ValidateAddMultipleFunctionsReportTitle.
            set { this.m_AddMultipleFunctionsReportTitle = value; }
        }

        /// <summary>
        /// 列見出しを出力するを取得または設定します。
        /// </summary>
        public bool OutputHeaderTitle
        {
            get { return this.m_OutputHeaderTitle; }

            // Plain flag, defaulting to false.
            set { this.m_OutputHeaderTitle = value; }
        }

        /// <summary>
        /// 標準値を出力するを取得または設定します。
        /// </summary>
        public bool OutputStandardValue
        {
            // Defaults to true through the field initializer.
            get { return this.m_OutputStandardValue; }

            set { this.m_OutputStandardValue = value; }
        }

        /// <summary>
        /// 対標準比率を出力するを取得または設定します。
        /// </summary>
        public bool OutputStandardRate
        {
            // Defaults to false. It is stored independently of OutputStandardValue, with no
            // cross-check.
            get { return this.m_OutputStandardRate; }

            set { this.m_OutputStandardRate = value; }
        }

        /// <summary>
        /// 更新日付時間を取得または設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            // Holds default(DateTime), which is DateTime.MinValue, until assigned.
            get { return this.m_UpdateTime; }

            // Stored unchecked. ValidateUpdateTime runs only CheckNull on it.
            set { this.m_UpdateTime = value; }
        }

        #endregion


        /// <summary>
        /// 不正メッセージを返します。
        /// </summary>
        /// <returns>不正メッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns the text built by the most recent Validate call. It is an empty string
            // before any call and after a passing call. After a failing call it holds one line per
            // failed check, each ending in a newline.
            return m_InvalidMessage;
        }

        #region オブジェクト内容確認

        /// <summary>
        /// オブジェクトIDのValidateを行います。
        /// </summary>
        /// <param name="id">確認対象となるオブジェクトID</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">範囲外の場合にスローされます。</exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The delegate holds the checks and ValidateItemHelper runs it. Per the throwOnError
            // contract above, the helper either lets a failure surface as an exception or turns it
            // into a false result.
            return ValidateItemHelper(throwOnError, delegate
            {
                // Runs first, so a failure here is reported before the range check is reached.
                EntityValidator.CheckNull(id, IdCaption, tag);
                // The ID is compared with 0 through CheckGreater. The default m_Id of 0 is
                // therefore the value this check is aimed at.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }
        /// <summary>
        /// 処理IDのValidateを行います。
        /// </summary>
        /// <param name="programId">確認対象となる処理ID</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">長さエラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">未設定エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">文字エラーの場合にスローされます。</exception>
        public static bool ValidateProgramId(string programId, bool throwOnError, object tag)
        {
            // Validate calls this with throwOnError true and catches the TormetoBEException to
            // collect its message.
            return ValidateItemHelper(throwOnError, delegate
            {
                // The checks run in this order: null, length against ProgramIdLength 10, empty,
                // then characters. A null value fails at this first step.
                EntityValidator.CheckNull(programId, ProgramIdCaption, tag);
                // The setter has already trimmed trailing spaces, so the length compared with
                // ProgramIdLength 10 excludes them.
                EntityValidator.CheckLength(programId, ProgramIdLength, ProgramIdCaption, tag);
                // Stops an empty ProgramId. An empty ProgramId would also match none of the
                // program IDs tested in IsBuNotManagePattern.
                EntityValidator.CheckEmpty(programId, ProgramIdCaption, tag);
                // The character check runs last, so an overlong value is reported as a length
                // error before its characters are examined.
                EntityValidator.CheckHarfCharacters(programId, ProgramIdCaption, tag);
            });
        }
        /// <summary>
        /// 内訳パターン名のValidateを行います。
        /// </summary>
        /// <param name="name">確認対象となる内訳パターン名</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">長さエラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">未設定エラーの場合にスローされます。</exception>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            // Unlike ValidateProgramId, this has no character check, so any characters are allowed
            // in the name.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(name, NameCaption, tag);
                // NameLength 40 applies to the trimmed text stored by the Name setter.
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                // Rejects an empty name. An all-space name becomes empty after the setter trims it
                // and is rejected here as well.
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }
        /// <summary>
        /// １ページに出力する列数のValidateを行います。
        /// </summary>
        /// <param name="columnCount">確認対象となる１ページに出力する列数</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">範囲外の場合にスローされます。</exception>
        public static bool ValidateColumnCount(int columnCount, bool throwOnError, object tag)
        {
            // The bounds come from MinColumnCount 3 and MaxColumnCount 8, and the field default is
            // 6.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(columnCount, ColumnCountCaption, tag);
                // Compared with MinColumnCount 3 through CheckGreater.
                EntityValidator.CheckGreater(columnCount, MinColumnCount, ColumnCountCaption, tag);
                // Compared with MaxColumnCount 8 through CheckLessThan. A setting of 10 fails here
                // and produces one message in Validate.
                EntityValidator.CheckLessThan(columnCount, MaxColumnCount, ColumnCountCaption, tag);
            });
        }
        /// <summary>
        /// 施設のValidateを行います。
        /// </summary>
        /// <param name="institution">確認対象となる施設</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">未設定エラーの場合にスローされます。</exception>
        public static bool ValidateInstitution(InstitutionType institution, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(institution, InstitutionCaption, tag);
                // CheckEnum receives typeof(InstitutionType), so the value is judged against the
                // members of that enum type.
                EntityValidator.CheckEnum(institution, typeof(InstitutionType), InstitutionCaption, tag);
            });
        }
        /// <summary>
        /// 帳票タイトルの固定文字付加のValidateを行います。
        /// </summary>
        /// <param name="addReportTitle">確認対象となる帳票タイトルの固定文字付加</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateAddReportTitle(bool addReportTitle, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Each boolean flag in this class is validated by this same single CheckNull
                // pattern, with its own caption.
                EntityValidator.CheckNull(addReportTitle, AddReportTitleCaption, tag);
            });
        }
        /// <summary>
        /// 帳票タイトルの固定文字付加文字列のValidateを行います。
        /// </summary>
        /// <param name="additionalReportTitle">確認対象となる帳票タイトルの固定文字付加文字列</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">長さエラーの場合にスローされます。</exception>
        public static bool ValidateAdditionalReportTitle(string additionalReportTitle, bool throwOnError, object tag)
        {
            // Unlike ValidateName, there is no CheckEmpty step, so an empty additional title is
            // valid.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(additionalReportTitle, AdditionalReportTitleCaption, tag);
                // AdditionalReportTitleLength 14 applies to the trimmed text.
                EntityValidator.CheckLength(additionalReportTitle, AdditionalReportTitleLength, AdditionalReportTitleCaption, tag);
            });
        }
        /// <summary>
        /// 出力階層のValidateを行います。
        /// </summary>
        /// <param name="outputRank">確認対象となる出力階層</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">未設定エラーの場合にスローされます。</exception>
        public static bool ValidateOutputRank(AnalysisOutputRank outputRank, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputRank, OutputRankCaption, tag);
                // CheckEnum receives typeof(AnalysisOutputRank), so the value must belong to that
                // enum type.
                EntityValidator.CheckEnum(outputRank, typeof(AnalysisOutputRank), OutputRankCaption, tag);
            });
        }
        /// <summary>
        /// 総合計を出力のValidateを行います。
        /// </summary>
        /// <param name="outputTotal">確認対象となる総合計を出力</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateOutputTotal(bool outputTotal, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputTotal, OutputTotalCaption, tag);
            });
        }
        /// <summary>
        /// 総合計名称のValidateを行います。
        /// </summary>
        /// <param name="totalName">確認対象となる総合計名称</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">長さエラーの場合にスローされます。</exception>
        public static bool ValidateTotalName(string totalName, bool throwOnError, object tag)
        {
            // No CheckEmpty step is present, so an empty TotalName is accepted.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(totalName, TotalNameCaption, tag);
                // TotalNameLength 14 limits the stored, trimmed name.
                EntityValidator.CheckLength(totalName, TotalNameLength, TotalNameCaption, tag);
            });
        }
        /// <summary>
        /// １階層の小計を出力のValidateを行います。
        /// </summary>
        /// <param name="outputSubTotal1">確認対象となる１階層の小計を出力</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateOutputSubTotal1(bool outputSubTotal1, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputSubTotal1, OutputSubTotal1Caption, tag);
            });
        }
        /// <summary>
        /// １階層の小計名称のValidateを行います。
        /// </summary>
        /// <param name="subTotal1Name">確認対象となる１階層の小計名称</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">長さエラーの場合にスローされます。</exception>
        public static bool ValidateSubTotal1Name(string subTotal1Name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(subTotal1Name, SubTotal1NameCaption, tag);
                // SubTotal1NameLength 14 limits the text. The default "事務所計" is four characters.
                EntityValidator.CheckLength(subTotal1Name, SubTotal1NameLength, SubTotal1NameCaption, tag);
            });
        }
        /// <summary>
        /// ２階層の小計を出力のValidateを行います。
        /// </summary>
        /// <param name="outputSubTotal2">確認対象となる２階層の小計を出力</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateOutputSubTotal2(bool outputSubTotal2, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputSubTotal2, OutputSubTotal2Caption, tag);
            });
        }
        /// <summary>
        /// ２階層の小計名称のValidateを行います。
        /// </summary>
        /// <param name="subTotal2Name">確認対象となる２階層の小計名称</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">長さエラーの場合にスローされます。</exception>
        public static bool ValidateSubTotal2Name(string subTotal2Name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(subTotal2Name, SubTotal2NameCaption, tag);
                // SubTotal2NameLength 14 limits the text. Empty is allowed because there is no
                // CheckEmpty.
                EntityValidator.CheckLength(subTotal2Name, SubTotal2NameLength, SubTotal2NameCaption, tag);
            });
        }
        /// <summary>
        /// 合計出力位置のValidateを行います。
        /// </summary>
        /// <param name="totalPosition">確認対象となる合計出力位置</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">未設定エラーの場合にスローされます。</exception>
        public static bool ValidateTotalPosition(TotalPosition totalPosition, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(totalPosition, TotalPositionCaption, tag);
                // CheckEnum receives typeof(TotalPosition), so the value is judged against that
                // enum type.
                EntityValidator.CheckEnum(totalPosition, typeof(TotalPosition), TotalPositionCaption, tag);
            });
        }
        /// <summary>
        /// 管理グループを表示のValidateを行います。
        /// </summary>
        /// <param name="displayMgrGroup">確認対象となる管理グループを表示</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateDisplayMgrGroup(bool displayMgrGroup, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(displayMgrGroup, DisplayMgrGroupCaption, tag);
            });
        }
        /// <summary>
        /// 内部取引消去を出力のValidateを行います。
        /// </summary>
        /// <param name="outputInTranElimination">確認対象となる内部取引消去を出力</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateOutputInTranElimination(bool outputInTranElimination, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputInTranElimination, OutputInTranEliminationCaption, tag);
            });
        }
        /// <summary>
        /// 内部取引区分のValidateを行います。
        /// </summary>
        /// <param name="inTranType">確認対象となる内部取引区分</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">未設定エラーの場合にスローされます。</exception>
        public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(inTranType, InTranTypeCaption, tag);
                // CheckEnum receives typeof(InTranType). Passing here says nothing about whether
                // the value is InTranType.Mgr, which IsBuNotManagePattern requires in some cases.
                EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
            });
        }
        /// <summary>
        /// 出力様式のValidateを行います。
        /// </summary>
        /// <param name="outputType">確認対象となる出力様式</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">未設定エラーの場合にスローされます。</exception>
        public static bool ValidateOutputType(AnalysisMgrBuOutputType outputType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputType, OutputTypeCaption, tag);
                // CheckEnum receives typeof(AnalysisMgrBuOutputType). BuGroup and Bu both pass
                // here, even though CanUse can refuse them.
                EntityValidator.CheckEnum(outputType, typeof(AnalysisMgrBuOutputType), OutputTypeCaption, tag);
            });
        }
        /// <summary>
        /// 管理グループIDのValidateを行います。
        /// </summary>
        /// <param name="mgrGroupId">確認対象となる管理グループID</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateMgrGroupId(int mgrGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Only CheckNull is applied, so, unlike ValidateId, there is no greater-than-zero
                // rule for this ID.
                EntityValidator.CheckNull(mgrGroupId, MgrGroupIdCaption, tag);
            });
        }
        /// <summary>
        /// 会計区分IDのValidateを行います。
        /// </summary>
        /// <param name="mgrId">確認対象となる会計区分ID</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Same single check as ValidateMgrGroupId, with no range limit on the value.
                EntityValidator.CheckNull(mgrId, MgrIdCaption, tag);
            });
        }
        /// <summary>
        /// 事業グループIDのValidateを行います。
        /// </summary>
        /// <param name="buGroupId">確認対象となる事業グループID</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateBuGroupId(int buGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Same single check as the other group IDs, so 0 is accepted.
                EntityValidator.CheckNull(buGroupId, BuGroupIdCaption, tag);
            });
        }
        /// <summary>
        /// 貸借対照表 (財産目録) の内訳を展開するのValidateを行います。
        /// </summary>
        /// <param name="expandBS">確認対象となる貸借対照表 (財産目録) の内訳を展開する</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateExpandBS(bool expandBS, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(expandBS, ExpandBSCaption, tag);
            });
        }
        /// <summary>
        /// グループの内訳を展開するのValidateを行います。
        /// </summary>
        /// <param name="expandBuGroup">確認対象となるグループの内訳を展開する</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateExpandBuGroup(bool expandBuGroup, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(expandBuGroup, ExpandBuGroupCaption, tag);
            });
        }
        /// <summary>
        /// 展開した内訳の小計を出力するのValidateを行います。
        /// </summary>
        /// <param name="outputExpandedSubtotal">確認対象となる展開した内訳の小計を出力する</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateOutputExpandedSubtotal(bool outputExpandedSubtotal, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputExpandedSubtotal, OutputExpandedSubtotalCaption, tag);
            });
        }
        /// <summary>
        /// 帳票タイトルに多機能型事業所等用を付加するのValidateを行います。
        /// </summary>
        /// <param name="addMultipleFunctionsReportTitle">確認対象となる帳票タイトルに多機能型事業所等用を付加する</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateAddMultipleFunctionsReportTitle(bool addMultipleFunctionsReportTitle, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(addMultipleFunctionsReportTitle, AddMultipleFunctionsReportTitleCaption, tag);
            });
        }
        /// <summary>
        /// 列見出しを出力するのValidateを行います。
        /// </summary>
        /// <param name="outputHeaderTitle">確認対象となる列見出しを出力する</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateOutputHeaderTitle(bool outputHeaderTitle, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputHeaderTitle, OutputHeaderTitleCaption, tag);
            });
        }
        /// <summary>
        /// 標準値を出力するのValidateを行います。
        /// </summary>
        /// <param name="outputStandardValue">確認対象となる標準値を出力する</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateOutputStandardValue(bool outputStandardValue, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputStandardValue, OutputStandardValueCaption, tag);
            });
        }
        /// <summary>
        /// 対標準比率を出力するのValidateを行います。
        /// </summary>
        /// <param name="outputStandardRate">確認対象となる対標準比率を出力する</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateOutputStandardRate(bool outputStandardRate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(outputStandardRate, OutputStandardRateCaption, tag);
            });
        }
        /// <summary>
        /// 更新日付時間のValidateを行います。
        /// </summary>
        /// <param name="updateTime">確認対象となる更新日付時間</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">必須エラーの場合にスローされます。</exception>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Only CheckNull is applied, so the default DateTime.MinValue is not rejected by
                // this method.
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            });
        }
        /// <summary>
        /// 内訳パターン内容のValidateを行います。
        /// </summary>
        /// <param name="entryList">確認対象となる内訳パターン内容</param>
        /// <param name="throwOnError">Trueの場合、確認エラー時に例外がスローされます。</param>
        /// <param name="tag">例外メッセージに付与する任意の文字列</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">下位フィールドのValidateエラー時にスローされます。</exception>
        public static bool ValidateEntryList(List<BEAnalysisPatternEntry> entryList, bool throwOnError, object tag)
        {
            // A null list counts as valid. Nothing reaches the loop, and nothing is thrown even
            // when throwOnError is true.
            if (entryList == null)
            {
                return true;
            }

            // Entries are visited in list order. An empty list passes straight to the final true.
            foreach (BEAnalysisPatternEntry entry in entryList)
            {
                // Each entry runs its own Validate. That call also prepares the message that
                // entry.GetInvalidMessage returns on the next line.
                if (!entry.Validate())
                {
                    if (throwOnError)
                    {
                        // The exception carries only the first failing entry's message, under
                        // EntryListCaption. Later entries are not examined once one fails.
                        throw new TormetoBEException(EntryListCaption, entry.GetInvalidMessage(), tag);
                    }

                    // With throwOnError false, the first bad entry ends the scan with false and
                    // its message is not kept anywhere by this method.
                    return false;
                }
            }

            // Reached only when every entry passed or the list was empty.
            return true;
        }
        /// <summary>
        /// 項目をValidateを行います。
        /// </summary>
        /// <returns>項目内容が正しい場合にTrueを、不正な場合にはfalseを戻します。</returns>
        public bool Validate()
        {
            // Collects the message of every failed check, so one Validate call reports all
            // problems rather than only the first.
            StringBuilder invalidMessage = new StringBuilder();
            // Cleared first, so a failure text from an earlier call does not survive a run that
            // now passes.
            m_InvalidMessage = string.Empty;

            try
            {
                // Each check passes throwOnError true so that the failure comes back as a
                // TormetoBEException whose message can be collected; only that exception type is
                // caught, so any other exception leaves Validate.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine puts a newline after each message. An empty Name and a ColumnCount of
                // 10 therefore give two lines, Name first, following the call order below.
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateProgramId(this.ProgramId, true, this.ProgramId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                // As in every call here, the checked value itself is passed as the tag attached to
                // the exception message.
                ValidateColumnCount(this.ColumnCount, true, this.ColumnCount);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                // An undefined enum value fails CheckEnum here, and the remaining checks still
                // run.
                ValidateInstitution(this.Institution, true, this.Institution);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateAddReportTitle(this.AddReportTitle, true, this.AddReportTitle);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateAdditionalReportTitle(this.AdditionalReportTitle, true, this.AdditionalReportTitle);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputRank(this.OutputRank, true, this.OutputRank);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputTotal(this.OutputTotal, true, this.OutputTotal);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                // The same trimmed value the setter stored is checked, so trailing spaces never
                // count toward TotalNameLength.
                ValidateTotalName(this.TotalName, true, this.TotalName);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputSubTotal1(this.OutputSubTotal1, true, this.OutputSubTotal1);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateSubTotal1Name(this.SubTotal1Name, true, this.SubTotal1Name);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputSubTotal2(this.OutputSubTotal2, true, this.OutputSubTotal2);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateSubTotal2Name(this.SubTotal2Name, true, this.SubTotal2Name);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateTotalPosition(this.TotalPosition, true, this.TotalPosition);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateDisplayMgrGroup(this.DisplayMgrGroup, true, this.DisplayMgrGroup);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputInTranElimination(this.OutputInTranElimination, true, this.OutputInTranElimination);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateInTranType(this.InTranType, true, this.InTranType);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputType(this.OutputType, true, this.OutputType);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrGroupId(this.MgrGroupId, true, this.MgrGroupId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateExpandBS(this.ExpandBS, true, this.ExpandBS);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateExpandBuGroup(this.ExpandBuGroup, true, this.ExpandBuGroup);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputExpandedSubtotal(this.OutputExpandedSubtotal, true, this.OutputExpandedSubtotal);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateAddMultipleFunctionsReportTitle(this.AddMultipleFunctionsReportTitle, true, this.AddMultipleFunctionsReportTitle);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputHeaderTitle(this.OutputHeaderTitle, true, this.OutputHeaderTitle);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputStandardValue(this.OutputStandardValue, true, this.OutputStandardValue);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateOutputStandardRate(this.OutputStandardRate, true, this.OutputStandardRate);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                // Only CheckNull runs, so a default UpdateTime adds no line unless that check
                // rejects it.
                ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                // Runs last. Only the first failing entry contributes a line, so fixing it may
                // reveal a failure in a later entry on the next run.
                ValidateEntryList(this.EntryList, true, this.EntryList);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            // Any appended message, from any of the checks, makes the whole pattern invalid.
            if (invalidMessage.Length > 0)
            {
                // Saved before returning false, so GetInvalidMessage can show the collected lines.
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }

            // The message stays empty on this path because of the reset at the start.
            return true;
        }

        #endregion


        /// <summary>
        /// 指定したBuManageModeを使用できるかを判断します。
        /// </summary>
        /// <param name="buManageMode">BUManageMode</param>
        /// <returns>指定したBuManageModeを使用できる場合True</returns>
        public bool CanUse(BuManageMode buManageMode)
        {
            // A reference lock wins over everything else. The pattern is refused before the
            // requested mode is even looked at.
            if (LockType == MasterLockType.Reference)
            {
                return false;
            }

            // Only BuManageMode.NotManage triggers the per-program check in IsBuNotManagePattern;
            // any other mode returns true as long as the pattern is not reference-locked.
            if ((BuManageMode.NotManage == buManageMode) && !IsBuNotManagePattern())
            {
                // Reached only for BuManageMode.NotManage. Any other mode skips
                // IsBuNotManagePattern and returns true once the lock check has passed.
                return false;
            }

            // For NotManage, this is reached only when IsBuNotManagePattern found no blocking
            // setting.
            return true;
        }

        /// <summary>
        /// 事業所管理しない条件で使用できるか判定します。
        /// </summary>
        /// <returns>事業所管理しない条件で使用できるか</returns>
        private bool IsBuNotManagePattern()
        {
            // AppId is compared exactly. Values other than "Psc20" and "Ssc20" skip both branches
            // and are subject only to the final "A450" check.
            if (ApplicationConfig.AppId == "Psc20")
            {
                // 多機能型表・集計表を使用した場合に事業所順を指定していたら使用不可
                if (this.ProgramId == "N760" || this.ProgramId == "NH50")
                {
                    // CommonBaseEntityを使用しているため、UpperMgrGroupId は存在せず、UpperMgrId は会計区分階層ごとの合計にのみ使用しているので、数値が設定されていたら合計行であるとして使用不可
                    if (this.EntryList.Any(entry => entry.UpperMgrId != 0 && (entry.Type == TotalType.SubTotal || entry.BuId != 0 || entry.BuGroupId != 0)))
                    {
                        // Each entry is tested for a nonzero UpperMgrId together with either Type
                        // TotalType.SubTotal, a nonzero BuId or a nonzero BuGroupId. For example,
                        // an entry with UpperMgrId 5 and BuId 3 blocks the pattern, while one with
                        // UpperMgrId 0 and BuId 3 does not.
                        return false;
                    }
                }

                // 内部取引表・内部取引月別推移表において会計区分を使用しない条件で内部取引消去を行う場合は使用不可
                if (this.ProgramId == "N760" || this.ProgramId == "N790")
                {
                    // For "N760", this test runs after the entry test above, so both rules apply
                    // to that program. Example: OutputInTranElimination true with an InTranType
                    // other than Mgr returns false, and the same InTranType with elimination off
                    // passes this rule.
                    if (this.OutputInTranElimination && this.InTranType != InTranType.Mgr)
                    {
                        return false;
                    }
                }

                // 多機能型集計表において事業所順を指定している場合は使用不可
                if (this.ProgramId == "NH50" && this.InTranType != InTranType.Mgr)
                {
                    // For "NH50", any InTranType other than Mgr blocks the pattern, whether or not
                    // OutputInTranElimination is set.
                    return false;
                }
            }
            else if (ApplicationConfig.AppId == "Ssc20")
            {
                // 様式が、事業所グループか事業所である場合に使用不可
                if (this.ProgramId == "N760" || this.ProgramId == "N770" || this.ProgramId == "NH50" || this.ProgramId == "A650")
                {
                    // Example: with AppId "Ssc20", ProgramId "N770" and OutputType Bu,
                    // CanUse(BuManageMode.NotManage) returns false. The same pattern with another
                    // OutputType passes on to the "A450" check.
                    if (this.OutputType == AnalysisMgrBuOutputType.BuGroup || this.OutputType == AnalysisMgrBuOutputType.Bu)
                    {
                        return false;
                    }
                }
            }

            // 損益計算書 (活動計算書) の行取捨選択表は使用不可
            if (this.ProgramId == "A450")
            {
                // This rule sits outside both AppId branches, so "A450" is refused for NotManage
                // under every AppId.
                return false;
            }

            // Reached when no program-specific rule blocked the pattern, including any ProgramId
            // not named above.
            return true;
        }

        #region ICloneable メンバ

        /// <summary>
        /// 指定されたBEAnalysisPatternへ現在のインスタンスの値をコピーします。
        /// </summary>
        /// <param name="obj">コピー先のBEAnalysisPattern</param>
        public void CopyTo(BEAnalysisPattern obj)
        {
            // Passes the copy straight to the base class's CopyTo. No field of this class is
            // copied by code in this method.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のインスタンスの複製を作成します。
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEAnalysisPattern Clone()
        {
            // Declared with new, so it hides the base Clone and returns the typed pattern. The
            // cast relies on the base Clone returning an instance of this class.
            return (BEAnalysisPattern)base.Clone();
        }

        #endregion

        /// <summary>
        /// マスタエラーログ表示時の文言用のテキストを返します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Builds the text shown in master error logs.
                StringBuilder buffer = new StringBuilder();

                buffer.Append("内訳パターン [");
                // Name is never null because its setter and initializer replace null, so an
                // unnamed pattern yields "内訳パターン []". A Name of "月次" gives "内訳パターン [月次]".
                buffer.Append(this.Name);
                buffer.Append("]");

                // The value is rebuilt on each read, so it always reflects the current Name.
                return buffer.ToString();
            }
        }
    }
}
