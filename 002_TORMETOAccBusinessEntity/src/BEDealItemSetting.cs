/*
 * Models one deal data item setting. It pairs an item number with a linked column name and display
 * names, a display flag, a priority, a HubeDOC property name, an amount breakdown kind and tax
 * settings. Each string setter turns null into an empty string and trims trailing whitespace, so
 * the getters never return null. Validate runs the static per-field validators one by one and
 * gathers the messages of any TormetoBEException they throw, one per line. It stores those
 * messages for GetInvalidMessage and returns false if there were any. The static validators wrap
 * EntityValidator checks and can also be called without an instance, with a tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 取引データ項目設定情報
    /// </summary>
    [System.Serializable]
    public class BEDealItemSetting : TORMETO.BaseFramework.BusinessEntityBase, ICloneable, TORMETO.BaseFramework.IBusinessEntityBase, TORMETO.BaseFramework.IMasterEntity, TORMETO.BaseFramework.IEntityUpdateTime
    {


        /// <summary>
        /// 項目番号に関する静的情報
        /// </summary>
        public const string ItemNumberCaption = "項目番号";
        /// <summary>
        /// 元名称に関する静的情報
        /// </summary>
        public const string OrgNameCaption = "元名称";
        /// <summary>
        /// 元名称に関する静的情報
        /// </summary>
        public const int OrgNameLength = 40;
        /// <summary>
        /// 変更区分に関する静的情報
        /// </summary>
        public const string CustomizeTypeCaption = "変更区分";
        /// <summary>
        /// 取引データ項目名に関する静的情報
        /// </summary>
        public const string DealDataColNameCaption = "取引データ項目名";
        /// <summary>
        /// 取引データ項目名に関する静的情報
        /// </summary>
        public const int DealDataColNameLength = 40;
        /// <summary>
        /// HubeDOCプロパティ必須フラグに関する静的情報
        /// </summary>
        public const string IndispensableHubeDOCCaption = "HubeDOCプロパティ必須フラグ";
        /// <summary>
        /// 名称に関する静的情報
        /// </summary>
        public const string NameCaption = "名称";
        /// <summary>
        /// 名称に関する静的情報
        /// </summary>
        public const int NameLength = 40;
        /// <summary>
        /// 表示区分に関する静的情報
        /// </summary>
        public const string DisplayModeCaption = "表示区分";
        /// <summary>
        /// 優先順位に関する静的情報
        /// </summary>
        public const string PriorityCaption = "優先順位";
        /// <summary>
        /// 重複判定使用フラグに関する静的情報
        /// </summary>
        public const string UseDuplicateCheckCaption = "重複判定使用フラグ";
        /// <summary>
        /// HubeDOCプロパティに関する静的情報
        /// </summary>
        public const string HubeDOCStringCaption = "HubeDOCプロパティ";
        /// <summary>
        /// HubeDOCプロパティに関する静的情報
        /// </summary>
        public const int HubeDOCStringLength = 256;
        /// <summary>
        /// HubeDOCプロパティに関する静的情報
        /// </summary>
        public const int HubeDOCStringUnicodeLength = 128;
        /// <summary>
        /// 更新日付時間に関する静的情報
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// 金額内訳フラグに関する静的情報
        /// </summary>
        public const string AmountBreakdownTypeCaption = "金額内訳フラグ";
        /// <summary>
        /// 課税分類に関する静的情報
        /// </summary>
        public const string TaxClassificationCaption = "課税分類";
        /// <summary>
        /// 税率に関する静的情報
        /// </summary>
        public const string TaxRateCaption = "税率";

        /// <summary>
        /// 取引データ項目設定情報の物理名
        /// </summary>
        public const string PhysicalTableName = "DealItemSetting";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "取引データ項目設定";
        /// <summary>
        /// 項目番号
        /// </summary>
        private int m_ItemNumber;

        /// <summary>
        /// 元名称
        /// </summary>
        private string m_OrgName = string.Empty;

        /// <summary>
        /// 変更区分
        /// </summary>
        private CustomizeTypeFlags m_CustomizeType;

        /// <summary>
        /// 業務データと紐づける項目名
        /// </summary>
        private string m_DealDataColName = string.Empty;

        /// <summary>
        /// trueの場合、プロパティを設定していないタグがあった場合取込エラー
        /// </summary>
        private bool m_IndispensableHubeDOC;

        /// <summary>
        /// 名称
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// 0:非表示，1:表示
        /// </summary>
        private bool m_DisplayMode;

        /// <summary>
        /// 数値が小さいほど優先順位が高い
        /// </summary>
        private int m_Priority;

        /// <summary>
        /// refマークのチェックにのみ使用　変更区分の値が「未設定」のときのみ、trueが設定される
        /// </summary>
        private bool m_UseDuplicateCheck;

        /// <summary>
        /// 取込ファイルのHubeDOCプロパティ名称（例　InterchangeCode）
        /// </summary>
        private string m_HubeDOCString = string.Empty;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 金額内訳フラグ
        /// </summary>
        private AmountBreakdownType m_AmountBreakdownType;

        /// <summary>
        /// 課税分類
        /// </summary>
        private TaxClassification m_TaxClassification;

        /// <summary>
        /// 課税分類が外税、内税、課税混合の場合のみ使用
        /// </summary>
        private short m_TaxRate;
        #region フィールド情報（プロパティ）

        /// <summary>
        /// 項目番号
        /// </summary>
        public int ItemNumber
        {
            // Stored exactly as given. A new entity starts at 0 because the field has no
            // initializer, and that is the same bound ValidateItemNumber compares against.
            get
            {
                return this.m_ItemNumber;
            }
            set
            {
                this.m_ItemNumber = value;
            }
        }


        /// <summary>
        /// 元名称
        /// </summary>
        [ToStringParameter]
        public string OrgName
        {
            get
            {
                return this.m_OrgName;
            }
            set
            {
                // Null becomes an empty string and trailing whitespace is cut off, but leading
                // whitespace is kept. For example, "  Code  " is stored as "  Code". A value made
                // only of spaces is stored as "", which then fails the empty check in
                // ValidateOrgName.
                this.m_OrgName = (value ?? string.Empty).TrimEnd();
            }
        }


        /// <summary>
        /// 変更区分
        /// </summary>
        [ToStringParameter]
        public CustomizeTypeFlags CustomizeType
        {
            get
            {
                return this.m_CustomizeType;
            }
            set
            {
                this.m_CustomizeType = value;
            }
        }


        /// <summary>
        /// 業務データと紐づける項目名
        /// </summary>
        [ToStringParameter]
        public string DealDataColName
        {
            get
            {
                return this.m_DealDataColName;
            }
            set
            {
                // Uses the same normalisation as OrgName. Because of it, the CheckNull in
                // ValidateDealDataColName can only fail when null is passed straight to the static
                // method, never when called from Validate.
                this.m_DealDataColName = (value ?? string.Empty).TrimEnd();
            }
        }


        /// <summary>
        /// trueの場合、プロパティを設定していないタグがあった場合取込エラー
        /// </summary>
        public bool IndispensableHubeDOC
        {
            get
            {
                return this.m_IndispensableHubeDOC;
            }
            set
            {
                this.m_IndispensableHubeDOC = value;
            }
        }


        /// <summary>
        /// 名称
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                // Null is turned into an empty string and trailing whitespace is trimmed. A
                // 40-character name followed by spaces therefore still fits within NameLength once
                // stored.
                this.m_Name = (value ?? string.Empty).TrimEnd();
            }
        }


        /// <summary>
        /// 0:非表示，1:表示
        /// </summary>
        public bool DisplayMode
        {
            get
            {
                return this.m_DisplayMode;
            }
            set
            {
                this.m_DisplayMode = value;
            }
        }


        /// <summary>
        /// 数値が小さいほど優先順位が高い
        /// </summary>
        public int Priority
        {
            get
            {
                return this.m_Priority;
            }
            set
            {
                this.m_Priority = value;
            }
        }


        /// <summary>
        /// refマークのチェックにのみ使用　変更区分の値が「未設定」のときのみ、trueが設定される
        /// </summary>
        public bool UseDuplicateCheck
        {
            get
            {
                return this.m_UseDuplicateCheck;
            }
            // Stores any value. Nothing in this class links this flag to CustomizeType, and
            // Validate does not check it.
            set
            {
                this.m_UseDuplicateCheck = value;
            }
        }


        /// <summary>
        /// 取込ファイルのHubeDOCプロパティ名称（例　InterchangeCode）
        /// </summary>
        public string HubeDOCString
        {
            get
            {
                return this.m_HubeDOCString;
            }
            set
            {
                // Normalised like the other strings. Validate does not call ValidateHubeDOCString,
                // so this value is length-checked only where a caller runs that method itself.
                this.m_HubeDOCString = (value ?? string.Empty).TrimEnd();
            }
        }


        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return this.m_UpdateTime;
            }
            // Set as given. Validate does not look at UpdateTime.
            set
            {
                this.m_UpdateTime = value;
            }
        }


        /// <summary>
        /// 金額内訳フラグ
        /// </summary>
        [ToStringParameter]
        public AmountBreakdownType AmountBreakdownType
        {
            get
            {
                return this.m_AmountBreakdownType;
            }
            set
            {
                this.m_AmountBreakdownType = value;
            }
        }


        /// <summary>
        /// 課税分類
        /// </summary>
        public TaxClassification TaxClassification
        {
            get
            {
                return this.m_TaxClassification;
            }
            set
            {
                this.m_TaxClassification = value;
            }
        }


        /// <summary>
        /// 課税分類が外税、内税、課税混合の場合のみ使用
        /// </summary>
        public short TaxRate
        {
            get
            {
                return this.m_TaxRate;
            }
            set
            {
                // Stored without any check. No validator here reads TaxRate or compares it with
                // TaxClassification.
                this.m_TaxRate = value;
            }
        }

        #endregion
        #region モデル共通処理

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// モデルのデータをエンティティコピーします
        /// </summary>
        /// <param name="obj">モデル</param>
        public void CopyTo(BEDealItemSetting obj)
        {
            // Hands the copy to BusinessEntityBase. No field of this class is copied here by name,
            // so the base class decides what is transferred.
            base.CopyTo(obj);
        }

        /// <summary>
        /// モデルを複製します。
        /// </summary>
        /// <returns>複製後のオブジェクト</returns>
        public new BEDealItemSetting Clone()
        {
            // The new modifier hides the base Clone so callers get a typed BEDealItemSetting. The
            // copying itself is done by the base class.
            return (BEDealItemSetting)base.Clone();
        }

        /// <summary>
        /// 表示用エンティティ
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result is always MasterName alone, whatever the field values are. The
                // builder receives a single Append.
                StringBuilder entity = new StringBuilder();
                entity.Append(BEDealItemSetting.MasterName);
                return entity.ToString();
            }
        }

        /// <summary>
        /// エラーメッセージを返します
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate call. It is empty before the
            // first call and after a passing one.
            return this.m_InvalidMessage;
        }

        #region Validate

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns>true 入力値に問題なし</returns>
        public bool Validate()
        {
            // Collects the messages from every failing field, so one call reports all problems
            // instead of stopping at the first one.
            StringBuilder errors = new StringBuilder();
            // Clearing the message first means a passing Validate leaves it empty even after an
            // earlier call failed.
            this.m_InvalidMessage = string.Empty;

            // Each field has its own try block, so a TormetoBEException from one field does not
            // skip the fields after it. The bool each validator returns is thrown away; only a
            // caught TormetoBEException adds to errors. That is why every call passes true for
            // throwOnError, with the value itself as tag.
            try
            {
                BEDealItemSetting.ValidateItemNumber(this.ItemNumber, true, this.ItemNumber);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine puts each message on its own line, so the stored text ends with a
                // line break.
                errors.AppendLine(ex.Message);
            }
            try
            {
                BEDealItemSetting.ValidateOrgName(this.OrgName, true, this.OrgName);
            }
            catch (TormetoBEException ex)
            {
                errors.AppendLine(ex.Message);
            }
            try
            {
                BEDealItemSetting.ValidateCustomizeType(this.CustomizeType, true, this.CustomizeType);
            }
            catch (TormetoBEException ex)
            {
                errors.AppendLine(ex.Message);
            }
            try
            {
                BEDealItemSetting.ValidateDealDataColName(this.DealDataColName, true, this.DealDataColName);
            }
            catch (TormetoBEException ex)
            {
                errors.AppendLine(ex.Message);
            }
            try
            {
                BEDealItemSetting.ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                errors.AppendLine(ex.Message);
            }
            try
            {
                BEDealItemSetting.ValidatePriority(this.Priority, true, this.Priority);
            }
            catch (TormetoBEException ex)
            {
                errors.AppendLine(ex.Message);
            }
            try
            {
                BEDealItemSetting.ValidateAmountBreakdownType(this.AmountBreakdownType, true, this.AmountBreakdownType);
            }
            catch (TormetoBEException ex)
            {
                errors.AppendLine(ex.Message);
            }
            try
            {
                BEDealItemSetting.ValidateTaxClassification(this.TaxClassification, true, this.TaxClassification);
            }
            catch (TormetoBEException ex)
            {
                errors.AppendLine(ex.Message);
            }

            // The length is above zero exactly when at least one validator threw a
            // TormetoBEException that was caught above.
            if (0 < errors.Length)
            {
                this.m_InvalidMessage = errors.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 項目番号のバリデーションを行います。
        /// </summary>
        /// <param name="itemNumber">対象の入力値</param>
        /// <param name="throwOnError">trueの場合、例外をスローします。</param>
        /// <param name="tag">チェック対象が入力チェックの場合は、対象のコントロールを指定する</param>
        /// <returns>true 入力値に問題なし</returns>
        public static bool ValidateItemNumber(int itemNumber, bool throwOnError, object tag)
        {
            // Wraps the check in an anonymous delegate that ValidateItemHelper runs together with
            // throwOnError. The delegate captures itemNumber and tag and reads them only when the
            // helper invokes it.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Compares the number with 0, and the caption 項目番号 is used to build the message.
                // The unset default of 0 is the boundary case of this check.
                EntityValidator.CheckGreater(itemNumber, 0, BEDealItemSetting.ItemNumberCaption, tag);
            });
        }
        /// <summary>
        /// 元名称のバリデーションを行います。
        /// </summary>
        /// <param name="orgName">対象の入力値</param>
        /// <param name="throwOnError">trueの場合、例外をスローします。</param>
        /// <param name="tag">チェック対象が入力チェックの場合は、対象のコントロールを指定する</param>
        /// <returns>true 入力値に問題なし</returns>
        public static bool ValidateOrgName(string orgName, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The order of checks matters. Once a check throws, the rest of the delegate does
                // not run, so a null value reports only the null error.
                EntityValidator.CheckNull(orgName, BEDealItemSetting.OrgNameCaption, tag);
                // The limit is OrgNameLength, which is 40. When called from Validate, the length
                // is that of the already trimmed value. The cast has no effect because the
                // constant is already an int.
                EntityValidator.CheckLength(orgName, (int)OrgNameLength, BEDealItemSetting.OrgNameCaption, tag);
                // The empty check comes last. An empty string gets past the null and length checks
                // and is caught here.
                EntityValidator.CheckEmpty(orgName, BEDealItemSetting.OrgNameCaption, tag);
            });
        }
        /// <summary>
        /// 変更区分のバリデーションを行います。
        /// </summary>
        /// <param name="customizeType">対象の入力値</param>
        /// <param name="throwOnError">trueの場合、例外をスローします。</param>
        /// <param name="tag">チェック対象が入力チェックの場合は、対象のコントロールを指定する</param>
        /// <returns>true 入力値に問題なし</returns>
        public static bool ValidateCustomizeType(CustomizeTypeFlags customizeType, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // CustomizeTypeFlags is checked with CheckFlags rather than CheckEnum, unlike
                // AmountBreakdownType and TaxClassification. The flags type is passed along so the
                // value can be tested against that type.
                EntityValidator.CheckFlags(customizeType, typeof(CustomizeTypeFlags), BEDealItemSetting.CustomizeTypeCaption, tag);
            });
        }
        /// <summary>
        /// 取引データ項目名のバリデーションを行います。
        /// </summary>
        /// <param name="dealDataColName">対象の入力値</param>
        /// <param name="throwOnError">trueの場合、例外をスローします。</param>
        /// <param name="tag">チェック対象が入力チェックの場合は、対象のコントロールを指定する</param>
        /// <returns>true 入力値に問題なし</returns>
        public static bool ValidateDealDataColName(string dealDataColName, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Same sequence as ValidateOrgName: null first, then length, then empty. If a
                // check throws, the checks after it are skipped.
                EntityValidator.CheckNull(dealDataColName, BEDealItemSetting.DealDataColNameCaption, tag);
                // The limit is DealDataColNameLength, which is 40.
                EntityValidator.CheckLength(dealDataColName, (int)DealDataColNameLength, BEDealItemSetting.DealDataColNameCaption, tag);
                // A column name made only of spaces reaches this check as "" when it was set
                // through the property, and fails here.
                EntityValidator.CheckEmpty(dealDataColName, BEDealItemSetting.DealDataColNameCaption, tag);
            });
        }
        /// <summary>
        /// 名称のバリデーションを行います。
        /// </summary>
        /// <param name="name">対象の入力値</param>
        /// <param name="throwOnError">trueの場合、例外をスローします。</param>
        /// <param name="tag">チェック対象が入力チェックの場合は、対象のコントロールを指定する</param>
        /// <returns>true 入力値に問題なし</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Same null, length, empty order as the other string fields. The first check to
                // throw ends the delegate.
                EntityValidator.CheckNull(name, BEDealItemSetting.NameCaption, tag);
                // The limit is NameLength, which is 40.
                EntityValidator.CheckLength(name, (int)NameLength, BEDealItemSetting.NameCaption, tag);
                EntityValidator.CheckEmpty(name, BEDealItemSetting.NameCaption, tag);
            });
        }
        /// <summary>
        /// 優先順位のバリデーションを行います。
        /// </summary>
        /// <param name="priority">対象の入力値</param>
        /// <param name="throwOnError">trueの場合、例外をスローします。</param>
        /// <param name="tag">チェック対象が入力チェックの場合は、対象のコントロールを指定する</param>
        /// <returns>true 入力値に問題なし</returns>
        public static bool ValidatePriority(int priority, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Compares the priority with 0. Per the field's description, a smaller number
                // means a higher priority, and an unset priority of 0 is the boundary case.
                EntityValidator.CheckGreater(priority, 0, BEDealItemSetting.PriorityCaption, tag);
            });
        }
        /// <summary>
        /// HubeDOCプロパティのバリデーションを行います。
        /// </summary>
        /// <param name="hubeDOCString">対象の入力値</param>
        /// <param name="throwOnError">trueの場合、例外をスローします。</param>
        /// <param name="tag">チェック対象が入力チェックの場合は、対象のコントロールを指定する</param>
        /// <returns>true 入力値に問題なし</returns>
        public static bool ValidateHubeDOCString(string hubeDOCString, bool throwOnError, object tag)
        {
            // Public for other callers. Validate does not include it, so neither the HubeDOC
            // property name nor IndispensableHubeDOC is checked there.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(hubeDOCString, BEDealItemSetting.HubeDOCStringCaption, tag);
                // Uses CheckUnicodeLength with HubeDOCStringUnicodeLength, which is 128, rather
                // than HubeDOCStringLength, which is 256.
                EntityValidator.CheckUnicodeLength(hubeDOCString, (int)HubeDOCStringUnicodeLength, BEDealItemSetting.HubeDOCStringCaption, tag);
                // Whenever this validator is used, an empty property name fails here. A name of
                // only spaces set through the property counts as empty.
                EntityValidator.CheckEmpty(hubeDOCString, BEDealItemSetting.HubeDOCStringCaption, tag);
            });
        }
        /// <summary>
        /// 金額内訳フラグのバリデーションを行います。
        /// </summary>
        /// <param name="amountBreakdownType">対象の入力値</param>
        /// <param name="throwOnError">trueの場合、例外をスローします。</param>
        /// <param name="tag">チェック対象が入力チェックの場合は、対象のコントロールを指定する</param>
        /// <returns>true 入力値に問題なし</returns>
        public static bool ValidateAmountBreakdownType(AmountBreakdownType amountBreakdownType, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Passes the type as well, so the value is tested against AmountBreakdownType
                // rather than checked as a flag combination.
                EntityValidator.CheckEnum(amountBreakdownType, typeof(AmountBreakdownType), BEDealItemSetting.AmountBreakdownTypeCaption, tag);
            });
        }
        /// <summary>
        /// 課税分類のバリデーションを行います。
        /// </summary>
        /// <param name="taxClassification">対象の入力値</param>
        /// <param name="throwOnError">trueの場合、例外をスローします。</param>
        /// <param name="tag">チェック対象が入力チェックの場合は、対象のコントロールを指定する</param>
        /// <returns>true 入力値に問題なし</returns>
        public static bool ValidateTaxClassification(TaxClassification taxClassification, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Tested against TaxClassification in the same way as AmountBreakdownType.
                // TaxRate, which the field's description ties to some of these values, gets no
                // check alongside it.
                EntityValidator.CheckEnum(taxClassification, typeof(TaxClassification), BEDealItemSetting.TaxClassificationCaption, tag);
            });
        }


        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEDealItemSetting() { }

        #endregion
    }

}
