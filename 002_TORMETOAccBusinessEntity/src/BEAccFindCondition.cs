/*
 * Holds the search condition for fetching journal-book data and checks it before use. The
 * constructor gives each nested condition object and string member a non-null default, so the
 * checks that reject a null object or string pass on a freshly built instance. Validate runs many
 * of the fields through static ValidateXxx helpers with throwOnError set to true, catches each
 * TormetoBEException, joins the messages line by line into m_InvalidMessage and returns false if
 * any were caught; GetInvalidMessage reads that field afterwards. The helpers wrap EntityValidator
 * and AccEntityValidator calls in ValidateItemHelper, and the caption constants name each item in
 * the messages. AdjastFromTo swaps reversed number and money ranges.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳帳データ取得用のパラメータ用BusinessEntity
    /// </summary>
    [Serializable]
    public class BEAccFindCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEAccFindCondition()
        {
            // Starts empty so GetInvalidMessage returns an empty string until a Validate run has
            // failed.
            m_InvalidMessage = String.Empty;
            // Validate and ValidateMgrCondition reject a null MgrCondition, so a default instance
            // is created here; its MgrId keeps whatever MgrCondition's own constructor gives it.
            MgrCondition = new MgrCondition();

            // Only the first department condition is stored on this class; Bu2Caption has no
            // matching property here.
            Bu1 = new BuCondition();
            // ValidateJournalCondition rejects null before reading the Dr/Cr members, so a default
            // instance is needed.
            JournalCondition = new JournalCondition();

            // ValidateLabelSetting needs a non-null object here; PreviousLabelSetting gets its own
            // instance from its property initializer instead.
            LabelSetting = new LabelSetting();

            // ValidateText calls CheckNull before the length check, so these text filters start as
            // empty strings rather than null; empty passes because every call here allows empty.
            Number1 = String.Empty;
            Number2 = String.Empty;
            Rem = String.Empty;
            InputModule = String.Empty;

            // The default sort order, journal date ascending, is one of the six combinations that
            // Validate accepts.
            SortOrderType = SortOrderTypeFlags.JournalDate | SortOrderTypeFlags.Asc;

            // The current-year in-house transaction filter starts with None combined with the Mgr,
            // BuGroup and Bu flags.
            InTranType = InTranTypeFlags.None | InTranTypeFlags.Mgr | InTranTypeFlags.BuGroup | InTranTypeFlags.Bu;
            // The previous-year filter starts with the same combination as the current-year one.
            PreviousInTranType = InTranTypeFlags.None | InTranTypeFlags.Mgr | InTranTypeFlags.BuGroup | InTranTypeFlags.Bu;

            // Created here so code that reads OtherCondition does not meet null on a new instance.
            OtherCondition = new OtherCondition();
        }

        #endregion // constructor

        #region const

        #region ValidateCaption

        /// <summary>
        /// Captions passed as item names to the validators, so each failure message names the field
        /// the user sees.
        /// </summary>
        public const string CalcDateFromCaption = "集計日付(開始)";
        public const string CalcDateToCaption = "集計日付(終了)";
        public const string InputDateFromCaption = "入力期間(開始)";
        public const string InputDateToCaption = "入力期間(終了)";
        public const string JournalClassFromCaption = "仕訳区分(開始)";
        public const string JournalClassToCaption = "仕訳区分(終了)";
        public const string JournalNumFromCaption = "伝票番号(開始)";
        public const string JournalNumToCaption = "伝票番号(終了)";
        public const string InTranTypeCaption = "内部取引区分";
        public const string PreviousInTranTypeCaption = "前年度内部取引区分";
        public const string LabelCaption = "フセン";
        public const string PreviousLabelCaption = "前年度フセン";
        public const string LabelIdCaption = "フセンID";
        public const string LabelTextCaption = "フセン文字列";
        /// <summary>
        /// static readonly rather than const because the value comes from BEMgr.MasterName, which
        /// is not a compile-time constant.
        /// </summary>
        public static readonly string MgrCaption = BEMgr.MasterName;
        public const string Kmk1Caption = "主科目 (自分 or 借方 or 単一指定)";
        public const string Kmk2Caption = "主科目 (相手 or 貸方)";
        public const string Hojo1Caption = "補助・中科目 (自分 or 借方 or 単一指定)";
        public const string Hojo2Caption = "補助・中科目 (相手 or 貸方)";
        public const string Sho1Caption = "小科目 (自分 or 借方 or 単一指定)";
        public const string Sho2Caption = "小科目 (相手 or 貸方)";
        /// <summary>
        /// Built with String.Format at type initialization, so it also cannot be const; the
        /// department master name is placed before the role text.
        /// </summary>
        public static readonly string Bu1Caption = String.Format("{0} (自分 or 借方 or 単一指定)", BEBu.MasterName);
        public static readonly string Bu2Caption = String.Format("{0} (相手 or 貸方)", BEBu.MasterName);
        public const string AllocationBasisCaption = "配賦基準";
        public const string RemCaption = "摘要";
        public const string Number1Caption = "数字１";
        public const string Number2Caption = "数字２";
        public const string MoneyFromCaption = "金額（開始）";
        public const string MoneyToCaption = "金額（終了）";
        public const string JournalConditionCaption = "伝票形式";
        public const string InputUserCaption = "入力担当者";
        public const string PreviousInputUserCaption = "前年度入力担当者";
        public const string ApproveUserCaption = "承認担当者";
        public const string InputModuleCaption = "入力モジュール";
        public const string InputProgramClassCaption = "入力処理";
        public const string FindTypeCaption = "検索タイプ";
        public const string SortOrderTypeCaption = "並び順";

        #endregion // ValidateCaption

        #endregion // const

        #region field

        /// <summary>
        /// Filled only by Validate when at least one check fails; it holds the collected messages,
        /// one per line.
        /// </summary>
        private string m_InvalidMessage;

        #endregion // field

        #region Autoproperty

        /// <summary>
        /// 検索タイプ
        /// </summary>
        public FindType FindType { get; set; }
        /// <summary>集計日付開始</summary>
        public IntDate CalcDateFrom { get; set; }
        /// <summary>集計日付終了</summary>
        public IntDate CalcDateTo { get; set; }
        /// <summary>入力期間開始</summary>
        public IntDate InputDateFrom { get; set; }
        /// <summary>入力期間終了</summary>
        public IntDate InputDateTo { get; set; }
        /// <summary>伝票番号開始</summary>
        public Int32 JournalNumFrom { get; set; }
        /// <summary>伝票番号終了</summary>
        public Int32 JournalNumTo { get; set; }
        /// <summary>仕訳区分開始</summary>
        public JournalClass JournalClassFrom { get; set; }
        /// <summary>仕訳区分終了</summary>
        public JournalClass JournalClassTo { get; set; }
        /// <summary>内部取引区分</summary>
        public InTranTypeFlags InTranType { get; set; }
        /// <summary>フセン</summary>
        public LabelSetting LabelSetting { get; set; }
        /// <summary>
        /// Management condition; ValidateMgrCondition requires it to be non-null and checks its
        /// MgrId against 0.
        /// </summary>
        public MgrCondition MgrCondition { get; set; }
        /// <summary>主科目 (自分 or 借方 or 単一指定)</summary>
        public Int32 Kmk1 { get; set; }
        /// <summary>主科目 (相手 or 貸方)</summary>
        public Int32 Kmk2 { get; set; }
        /// <summary>補助・中科目 (自分 or 借方 or 単一指定)</summary>
        public Int32 Hojo1 { get; set; }
        /// <summary>補助・中科目 (相手 or 貸方)</summary>
        public Int32 Hojo2 { get; set; }
        /// <summary>小科目 (自分 or 借方 or 単一指定)</summary>
        public Int32 Sho1 { get; set; }
        /// <summary>小科目 (相手 or 貸方)</summary>
        public Int32 Sho2 { get; set; }
        /// <summary>部門 (自分 or 借方)</summary>
        public BuCondition Bu1 { get; set; }
        /// <summary>配賦基準</summary>
        public Int32 AllocationBasis { get; set; }
        /// <summary>摘要は空か</summary>
        public bool IsRemEmpty { get; set; }
        /// <summary>摘要</summary>
        public String Rem { get; set; }
        /// <summary>数字1</summary>
        public String Number1 { get; set; }
        /// <summary>数字2</summary>
        public String Number2 { get; set; }
        /// <summary>金額（開始）</summary>
        public decimal MoneyFrom { get; set; }
        /// <summary>金額（終了）</summary>
        public decimal MoneyTo { get; set; }
        /// <summary>伝票形式</summary>
        public JournalCondition JournalCondition { get; set; }
        /// <summary>入力担当者</summary>
        public Int32 InputUser { get; set; }
        /// <summary>承認担当者</summary>
        public Int32 ApproveUser { get; set; }
        /// <summary>入力処理</summary>
        public InputProgramClass InputProgramClass { get; set; }
        /// <summary>入力モジュール</summary>
        public string InputModule { get; set; }
        /// <summary>並び順</summary>
        public SortOrderTypeFlags SortOrderType { get; set; }
        /// <summary>その他科目条件</summary>
        public OtherCondition OtherCondition { get; set; }

        /// <summary>主科目グループ（自分借方用）GLCODE，B/SCODE の取得用</summary>
        public List<Int32> KmkGroup1 { get; set; }
        /// <summary>主科目グループ（相手貸方用）GLCODE，B/SCODE の取得用</summary>
        public List<Int32> KmkGroup2 { get; set; }
        /// <summary>前年度内部取引区分</summary>
        public InTranTypeFlags PreviousInTranType { get; set; }
        /// <summary>前年度フセン</summary>
        public LabelSetting PreviousLabelSetting { get; set; } = new LabelSetting();
        /// <summary>前年度の入力担当者 SKIUSR 検索用</summary>
        public Int32 PreviousInputUser { get; set; }

        #endregion // Autoproperty

        #region public method

        /// <summary>
        /// 入力チェック用メソッド
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns whatever the last failing Validate stored, or the empty string from the
            // constructor if none has failed yet.
            return m_InvalidMessage;
        }

        /// <summary>
        /// ValidateメソッドのThrowOnErrorをtrueで実行しthrowした時はfalseと合わせて実行したとき
        /// </summary>
        public Boolean Validate()
        {
            // Collects the message of each failed check so one call can report all problems at
            // once.
            StringBuilder sb = new StringBuilder();

            // Each check has its own try/catch so a failure in one does not skip the rest; only
            // TormetoBEException is caught, so any other exception stops Validate and reaches its
            // caller.
            try
            {
                ValidateDate(CalcDateFrom, true, CalcDateFromCaption, CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateDate(CalcDateTo, true, CalcDateToCaption, CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // Correlation check between start and end dates, run after each date has been
                // checked on its own.
                ValidateDateFromTo(CalcDateFrom, CalcDateTo, true, CalcDateFromCaption, CalcDateToCaption, CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // The input-period dates go through the same three-step pattern as the calculation
                // dates above.
                ValidateDate(InputDateFrom, true, InputDateFromCaption, InputDateFrom);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateDate(InputDateTo, true, InputDateToCaption, InputDateTo);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateDateFromTo(InputDateFrom, InputDateTo, true, InputDateFromCaption, InputDateToCaption, InputDateTo);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // Takes the calculation dates as well, because the from/to journal class
                // comparison only applies when both dates are equal.
                ValidateJournalClass(JournalClassFrom, JournalClassTo, CalcDateFrom, CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // The same helper checks the current-year and previous-year label settings, both
                // with the label captions.
                ValidateLabelSetting(LabelSetting, true, LabelSetting);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateLabelSetting(PreviousLabelSetting, true, PreviousLabelSetting);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // User IDs are checked against 0 with CheckGreater, the same as the subject and
                // department IDs below.
                ValidateId(InputUser, true, InputUserCaption, InputUser);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateId(PreviousInputUser, true, PreviousInputUserCaption, PreviousInputUser);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // Uses MgrCaption, which is taken from BEMgr.MasterName when the type is
                // initialized.
                ValidateMgrCondition(MgrCondition, true, MgrCaption, MgrCondition);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // The six subject IDs (main, auxiliary/middle and small, each for self/debit and
                // counterpart/credit) are checked one after another, each with its own caption.
                ValidateId(Kmk1, true, Kmk1Caption, Kmk1);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateId(Kmk2, true, Kmk2Caption, Kmk2);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateId(Hojo1, true, Hojo1Caption, Hojo1);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateId(Hojo2, true, Hojo2Caption, Hojo2);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateId(Sho1, true, Sho1Caption, Sho1);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateId(Sho2, true, Sho2Caption, Sho2);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // Checks that Bu1 is non-null and that its BuId passes CheckGreater against 0.
                ValidateBuCondition(Bu1, true, Bu1Caption, Bu1);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // Maximum lengths passed here: 摘要 256, 数字１ 6, 数字２ 23, 入力モジュール 64; the first true
                // allows an empty string.
                ValidateText(Rem, 256, true, true, RemCaption, Rem);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateText(Number1, 6, true, true, Number1Caption, Number1);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateText(Number2, 23, true, true, Number2Caption, Number2);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateId(ApproveUser, true, ApproveUserCaption, ApproveUser);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateText(InputModule, 64, true, true, InputModuleCaption, InputModule);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // typeof(InputProgramClass) is passed so CheckEnum can check the value against
                // that enum's members.
                ValidateEnumValue(InputProgramClass, typeof(InputProgramClass), true, InputProgramClassCaption, InputProgramClass);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // Any number of failures inside the journal condition come back here as one
                // exception, so they add one block to the collected text.
                ValidateJournalCondition(JournalCondition, true, JournalCondition);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateEnumValue(FindType, typeof(FindType), true, FindTypeCaption, FindType);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // The list gives the only accepted combinations: journal number, journal date or
                // input date, each with Asc or Desc; a value must equal one entry exactly.
                BEAccCondition.ValidateSortOrderTypeFlags(SortOrderType, new List<SortOrderTypeFlags>
                {
                    SortOrderTypeFlags.Asc | SortOrderTypeFlags.JournalNumber,
                    SortOrderTypeFlags.Desc | SortOrderTypeFlags.JournalNumber,
                    SortOrderTypeFlags.JournalDate | SortOrderTypeFlags.Asc,
                    SortOrderTypeFlags.JournalDate | SortOrderTypeFlags.Desc,
                    SortOrderTypeFlags.InpDate | SortOrderTypeFlags.Asc,
                    SortOrderTypeFlags.InpDate | SortOrderTypeFlags.Desc
                }, true, SortOrderTypeCaption, SortOrderType);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                // The allocation basis ID is checked against 0 like the other IDs.
                ValidateId(AllocationBasis, true, AllocationBasisCaption, AllocationBasis);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // The result depends only on whether any message was collected, so every check must
            // report a failure by throwing TormetoBEException, not by returning false.
            if (0 < sb.Length)
            {
                // Stored only on failure, for the caller to read through GetInvalidMessage.
                m_InvalidMessage = sb.ToString();

                return false;
            }

            return true;
        }

        /// <summary>
        /// プロパティの値を他のインスタンスシリアライズして、正しいインスタンスに移します
        /// </summary>
        /// <param name="obj">このビジネスエンティティのプロパティ値の移す先</param>
        public void CopyTo(BEAccFindCondition obj)
        {
            // Delegates the property transfer to BusinessEntityBase.CopyTo; this overload only
            // narrows the parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        public new BEAccFindCondition Clone()
        {
            // new hides the base Clone so callers get a BEAccFindCondition without casting; the
            // copy itself is made by the base class.
            return (BEAccFindCondition)base.Clone();
        }

        #endregion // public method

        #region internal method

        /// <summary>
        /// From To の値の再設定
        /// </summary>
        internal void AdjastFromTo()
        {
            // 大小が逆だったら入れ替える
            if (JournalNumFrom > JournalNumTo)
            {
                // Example: JournalNumFrom 50 and JournalNumTo 10 become 10 and 50; equal values
                // are left as they are.
                Int32 tmp = JournalNumTo;
                JournalNumTo = JournalNumFrom;
                JournalNumFrom = tmp;
            }

            // The money range follows the same rule independently of the number range, so one can
            // be swapped while the other is not.
            if (MoneyFrom > MoneyTo)
            {
                Decimal tmp = MoneyTo;
                MoneyTo = MoneyFrom;
                MoneyFrom = tmp;
            }
        }
        #endregion // internal method

        #region ValidateメソッドのThrowOnError

        #region 日付

        /// <summary>
        /// 暦日のチェック
        /// </summary>
        public static Boolean ValidateDate(IntDate date, Boolean throwOnError, String itemName, object tag)
        {
            // With throwOnError true, the TormetoBEException from the check reaches the caller,
            // and Validate relies on that to collect the message.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Passes false as the second argument to CheckDateEmpty.
                EntityValidator.CheckDateEmpty(date, false, itemName, tag);
            });
        }

        /// <summary>
        /// 日付開始の相関チェック
        /// </summary>
        private static Boolean ValidateDateFromTo(IntDate dateFrom, IntDate dateTo, Boolean throwOnError, String fromItemName, String toItemName, object tag)
        {
            // Private, so only Validate uses it; the same tag is passed for both dates.
            return ValidateItemHelper(throwOnError, () =>
            {
                AccEntityValidator.CheckMagnitudeCorrelationDate(dateFrom, dateTo, toItemName, fromItemName, tag);
            });
        }

        #endregion // 日付

        #region ID

        /// <summary>
        /// IDの0チェック
        /// </summary>
        public static Boolean ValidateId(Int32 Id, Boolean throwOnError, String itemName, Object tag)
        {
            // Public and static, so other classes can reuse this check with their own item names.
            return ValidateItemHelper(throwOnError, () =>
             {
                 // Compares the ID with 0 through CheckGreater; an ID left at its default 0 is
                 // tested against the same bound.
                 EntityValidator.CheckGreater(Id, 0, itemName, tag);
             });
        }

        #endregion // ID

        #region 列挙体値チェック

        /// <summary>
        /// 列挙体値チェック
        /// </summary>
        public static Boolean ValidateEnumValue(object target, Type enumType, Boolean throwOnError, String itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // target is taken as object, so any enum value can be passed together with its
                // Type.
                EntityValidator.CheckEnum(target, enumType, itemName, tag);
            });
        }

        #endregion // 列挙体値チェック

        #region 仕訳区分のチェック

        /// <summary>
        /// 仕訳区分のチェック
        /// </summary>
        private static Boolean ValidateJournalClass(JournalClass journalClassFrom, JournalClass journalClassTo, IntDate calcDateFrom, IntDate calcDateTo, Boolean throwOnError)
        {
            // Unlike Validate, these checks share one lambda, so the first failure stops the
            // remaining journal class checks.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型の値のチェック
                EntityValidator.CheckEnum(journalClassFrom, typeof(JournalClass), JournalClassFromCaption, journalClassFrom);
                // 残高は-9以上
                AccEntityValidator.CheckJournalClassZan(journalClassFrom, JournalClassFromCaption, journalClassFrom);

                // 列挙型の値のチェック
                EntityValidator.CheckEnum(journalClassTo, typeof(JournalClass), JournalClassToCaption, journalClassTo);
                // 残高は-9以上
                AccEntityValidator.CheckJournalClassZan(journalClassTo, JournalClassToCaption, journalClassTo);

                // 集計日付が両方一致して、
                if (calcDateFrom == calcDateTo)
                {
                    // 正負の相関
                    AccEntityValidator.CheckMagnitudeCorrelationInt((int)journalClassFrom, (int)journalClassTo, JournalClassFromCaption, JournalClassToCaption, journalClassTo);
                }
            });
        }

        #endregion // 仕訳区分のチェック

        #region LabelSetting

        /// <summary>
        /// LabelSetting
        /// </summary>
        private static Boolean ValidateLabelSetting(LabelSetting target, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check must come first; the next lines read IdList and Text and would
                // fail on a null target.
                EntityValidator.CheckNull(target, LabelCaption, tag);
                EntityValidator.CheckNull(target.IdList, LabelIdCaption, tag);

                // Each ID in the list is checked against 0; an empty list passes this step.
                target.IdList.ForEach(id =>
                    EntityValidator.CheckGreater(id, 0, LabelIdCaption, tag)
                    );

                // The label text is limited to 30 characters.
                EntityValidator.CheckLength(target.Text, 30, LabelTextCaption, tag);
            });
        }

        #endregion // LabelSetting

        #region MgrCondition

        /// <summary>
        /// 管理チェック
        /// </summary>
        private static Boolean ValidateMgrCondition(MgrCondition mgrCondition, Boolean throwOnError, String itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Checked before MgrId is read, so a null condition is reported with the item name
                // instead of failing on member access.
                EntityValidator.CheckNull(mgrCondition, itemName, tag);

                EntityValidator.CheckGreater(mgrCondition.MgrId, 0, itemName, tag);
            });
        }

        #endregion // MgrCondition

        #region BuCondition

        /// <summary>
        /// 部門条件チェック
        /// </summary>
        private static Boolean ValidateBuCondition(BuCondition buCondition, Boolean throwOnError, String itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same order as the management check: null first, then BuId against 0.
                EntityValidator.CheckNull(buCondition, itemName, tag);

                EntityValidator.CheckGreater(buCondition.BuId, 0, itemName, tag);
            });
        }

        #endregion

        #region テキストチェック

        /// <summary>
        /// null、長さをチェック
        /// </summary>
        private static Boolean ValidateText(String target, Int32 maxlength, Boolean allowEmpty, Boolean throwOnError, String itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null is checked even when empty is allowed, so a null string fails while an
                // empty one passes.
                EntityValidator.CheckNull(target, itemName, tag);

                // 空は許容しないという場合
                if (!allowEmpty)
                {
                    EntityValidator.CheckEmpty(target, itemName, tag);
                }

                // The length limit is applied last and holds for empty and non-empty strings
                // alike.
                EntityValidator.CheckLength(target, maxlength, itemName, tag);
            });
        }

        #endregion // テキストチェック

        #region JournalCondition

        /// <summary>
        /// 伝票形式チェック
        /// </summary>
        private static Boolean ValidateJournalCondition(JournalCondition journalCondition, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // If this throws, the per-field checks below never run.
                EntityValidator.CheckNull(journalCondition, JournalConditionCaption, tag);

                // Collects the nested failures the same way Validate does, so every bad field of
                // the journal condition is reported.
                StringBuilder sb = new StringBuilder();

                try
                {
                    // Each ID is passed with a caption that prefixes 伝票形式 and names the debit or
                    // credit field.
                    ValidateId(journalCondition.DrKmk, true, $"{JournalConditionCaption}の借方主科目", journalCondition.DrKmk);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateId(journalCondition.CrKmk, true, $"{JournalConditionCaption}の貸方主科目", journalCondition.CrKmk);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateId(journalCondition.DrHojo, true, $"{JournalConditionCaption}の借方補助・中科目", journalCondition.DrHojo);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateId(journalCondition.CrHojo, true, $"{JournalConditionCaption}の貸方補助・中科目", journalCondition.CrHojo);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateId(journalCondition.DrSho, true, $"{JournalConditionCaption}の借方小科目", journalCondition.DrSho);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateId(journalCondition.CrSho, true, $"{JournalConditionCaption}の貸方小科目", journalCondition.CrSho);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    // The department captions come from JournalCondition's own caption constants
                    // rather than literal text.
                    ValidateId(journalCondition.DrBu, true, $"{JournalConditionCaption}の{JournalCondition.DrBuCaption}", journalCondition.DrBu);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateId(journalCondition.CrBu, true, $"{JournalConditionCaption}の{JournalCondition.CrBuCaption}", journalCondition.CrBu);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateId(journalCondition.DrTax, true, $"{JournalConditionCaption}の借方税区分", journalCondition.DrTax);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateId(journalCondition.CrTax, true, $"{JournalConditionCaption}の貸方税区分", journalCondition.CrTax);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    // The text limits match the top-level ones: 256 for 摘要, 6 for 数字１, 23 for 数字２.
                    ValidateText(journalCondition.Rem, 256, true, true, $"{JournalConditionCaption}の摘要", journalCondition.Rem);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateText(journalCondition.Number1, 6, true, true, $"{JournalConditionCaption}の数字１", journalCondition.Number1);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                try
                {
                    ValidateText(journalCondition.Number2, 23, true, true, $"{JournalConditionCaption}の数字２", journalCondition.Number2);
                }
                catch (TormetoBEException ex)
                {
                    sb.AppendLine(ex.Message);
                }

                // All collected lines are thrown together as one TormetoBEEnumException under the
                // 伝票形式 caption, with the original tag.
                if (0 < sb.Length)
                {
                    throw new TormetoBEEnumException(JournalConditionCaption, sb.ToString(), tag);
                }
            });
        }

        #endregion // JournalConditionチェック

        #region SortOrderTypeFlags

        /// <summary>
        /// Flagsの値の示す値が、指定したリストに含まれているかのチェック
        /// </summary>
        public static Boolean ValidateSortOrderTypeFlags(SortOrderTypeFlags dispOrderTypeFlags, List<SortOrderTypeFlags> flagsList, Boolean throwOnError, String itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckFlags runs first, so the value is checked against the SortOrderTypeFlags
                // type even when the list check below is skipped.
                EntityValidator.CheckFlags(dispOrderTypeFlags, typeof(SortOrderTypeFlags), itemName, tag);

                // チェックリストが未定義または空の場合はチェックしない
                if (flagsList != null && 0 < flagsList.Count)
                {
                    // Exists compares with ==, so the whole combined value must match; JournalDate
                    // alone fails even though JournalDate | Asc is listed.
                    if (!flagsList.Exists((flags) => flags == dispOrderTypeFlags))
                    {
                        // The message is built with two line breaks before a fixed line that names
                        // the calling method.
                        String message = $"{itemName}に設定可能な値ではありません。";
                        message += $"{Environment.NewLine}{Environment.NewLine}";
                        message += "呼び出し元メソッドは、BEAccCondition.ValidateDispOrderTypeFlags です。";

                        throw new TormetoBEFlagsException(itemName, message, tag);
                    }
                }
            });
        }

        #endregion

        #endregion // ValidateメソッドのThrowOnError
    }
}
