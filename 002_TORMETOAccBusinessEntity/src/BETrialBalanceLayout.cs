/*
 * Holds one row of a trial balance layout together with the rules for checking it. Most properties
 * have a caption constant and a static Validate* method that runs EntityValidator checks through
 * ValidateItemHelper. The instance Validate calls each of those methods in throw mode and joins
 * every TormetoBEException message into m_InvalidMessage, which GetInvalidMessage then returns, so
 * Validate must run first. The string setters turn null into an empty string and trim trailing
 * whitespace before any check sees the text. Copying and cloning are done entirely by
 * BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.Acc;
using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 試算表レイアウト エンティティクラスです。
    /// </summary>
    [System.Serializable]
    public class BETrialBalanceLayout : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>
        /// Holds the newline-separated messages from the latest Validate call. It is empty on a new
        /// instance and cleared at the start of each Validate, and only that method writes it. It
        /// therefore shows the state at that call, not any property change made afterwards.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region プロパティ上の定数定義

        /// <summary>
        /// プレフィックス番号の長さを取得します。
        /// </summary>
        public const int PrefixNumberLength = 4;

        /// <summary>
        /// サフィックスの長さを取得します。
        /// </summary>
        public const int SuffixLength = 4;

        /// <summary>
        /// データベース上の物理テーブル名を取得します。
        /// </summary>
        public const string PhysicalTableName = "TrialBalance";

        /// <summary>
        /// マスタ名称を取得します。
        /// </summary>
        public const string MasterName = "試算表レイアウト";

        /// <summary>
        /// ID の名称
        /// </summary>
        public const string IdCaption = "ID";

        /// <summary>
        /// ID
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            // Validate passes Id to ValidateId, which runs CheckNull and then CheckGreater with a
            // bound of 0. A new instance leaves Id at the int default of 0, and that is the value
            // the bound is compared with until Id is set.
            get;
            set;
        }

        /// <summary>
        /// 試算表ヘッダーID の名称
        /// </summary>
        public const string TrialBalanceHeaderIdCaption = "試算表ヘッダーID";

        /// <summary>
        /// 試算表ヘッダーID
        /// </summary>
        [ToStringParameter]
        public int TrialBalanceHeaderId
        {
            // Checked the same way as Id: ValidateTrialBalanceHeaderId runs CheckNull, then
            // CheckGreater against 0. TrialBalanceHeaderIdCaption names the field in any message.
            get;
            set;
        }

        /// <summary>
        /// 出力順位 の名称
        /// </summary>
        public const string OrderNumberCaption = "出力順位";

        /// <summary>
        /// 出力順位
        /// </summary>
        public int OrderNumber
        {
            // Unlike most properties here, it has no ToStringParameter attribute.
            // ValidateOrderNumber still compares it with 0 through CheckGreater.
            get;
            set;
        }

        /// <summary>
        /// 帳票区分 の名称
        /// </summary>
        public const string PaperTypeCaption = "帳票区分";

        /// <summary>
        /// 帳票区分
        /// </summary>
        [ToStringParameter]
        public NpcPaperType NpcPaperType
        {
            // The property has the same name as its enum type. Validate passes the property's
            // value, while ValidatePaperType names the enum explicitly through typeof.
            get;
            set;
        }

        /// <summary>
        /// Backing field for DisplayItemType with an explicit start value. A new instance holds
        /// DisplayItemType.Calculation instead of the enum's zero value, which is where the
        /// auto-properties of the other enum types start.
        /// </summary>
        private DisplayItemType m_DisplayItemType = DisplayItemType.Calculation;
        /// <summary>
        /// 出力区分 の名称
        /// </summary>
        public const string DisplayItemTypeCaption = "出力区分";

        /// <summary>
        /// 出力区分
        /// </summary>
        [ToStringParameter]
        public DisplayItemType DisplayItemType
        {
            get
            {
                return this.m_DisplayItemType;
            }
            set
            {
                // Stored as given, with no normalization. The value is only put through CheckNull
                // and CheckEnum later, when Validate runs ValidateDisplayItemType.
                this.m_DisplayItemType = value;
            }
        }

        /// <summary>
        /// 出力開始位置 の名称
        /// </summary>
        public const string IndentCaption = "出力開始位置";

        /// <summary>
        /// 出力開始位置
        /// </summary>
        public IndentCount Indent
        {
            // Starts at the zero value of IndentCount. ValidateIndent runs CheckNull and then
            // CheckEnum against IndentCount on it.
            get;
            set;
        }

        /// <summary>
        /// 集計グループの種類 の名称
        /// </summary>
        public const string GroupCategoryCaption = "集計グループの種類";

        /// <summary>
        /// 集計グループの種類
        /// </summary>
        public GroupCategory GroupCategory
        {
            // Starts at the zero value of GroupCategory. ValidateGroupCategory runs CheckNull and
            // then CheckEnum against GroupCategory on it.
            get;
            set;
        }

        /// <summary>
        /// 集計グループ の名称
        /// </summary>
        public const string GroupTypeCaption = "集計グループ";

        /// <summary>
        /// 集計グループ
        /// </summary>
        [ToStringParameter]
        public long GroupType
        {
            // A long with no bound check. ValidateGroupType runs only CheckNull, so any long
            // value, including 0 or a negative one, meets CheckNull alone.
            get;
            set;
        }

        /// <summary>
        /// 貸借区分 の名称
        /// </summary>
        public const string DrCrModeCaption = "集計項目貸借区分";

        /// <summary>
        /// 集計対象の貸借区分を表す列挙型。
        ///   Dr=借方
        ///   Cr=貸方
        ///   Zero=無し
        ///   Convert=残高計算によって確定（貸借区分が逆転）
        /// </summary>
        public DrCrMode DrCrMode
        {
            // As an enum auto-property it starts at the enum's zero value. The setter stores any
            // value unchanged.
            get;
            set;
        }

        /// <summary>
        /// Starts as an empty string, and the setter never stores null, so ValidateItemCode always
        /// receives a string when called from Validate.
        /// </summary>
        private string m_ItemCode = string.Empty;
        /// <summary>
        /// 項目名コード の名称
        /// </summary>
        public const string ItemCodeCaption = "集計項目コード";

        /// <summary>
        /// 項目名コードの長さを取得します。
        /// </summary>
        public const int ItemCodeLength = 4;

        /// <summary>
        /// 項目名コード
        /// </summary>
        [ToStringParameter]
        public string ItemCode
        {
            get
            {
                return this.m_ItemCode;
            }
            set
            {
                // Null becomes an empty string, and trailing whitespace is cut while leading
                // whitespace is kept. For example, "A01  " is stored as "A01", but "  A01" stays
                // as it is. The later length check counts the trimmed text.
                this.m_ItemCode = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// Same normalization as m_ItemCode. ItemNameLength (40) is the limit that ValidateItemName
        /// passes to CheckLength.
        /// </summary>
        private string m_ItemName = string.Empty;
        /// <summary>
        /// 項目名 の名称
        /// </summary>
        public const string ItemNameCaption = "集計項目名";
        /// <summary>
        /// 項目名の長さを取得します。
        /// </summary>
        public const int ItemNameLength = 40;
        /// <summary>
        /// 項目名
        /// </summary>
        [ToStringParameter]
        public string ItemName
        {
            get
            {
                return this.m_ItemName;
            }
            set
            {
                // Null becomes an empty string and trailing whitespace is dropped, so "Cash   " is
                // stored as "Cash".
                this.m_ItemName = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// 編成比 の名称
        /// </summary>
        public const string ComponentRatioDivIdCaption = "構成比の分母となる金額を持つ試算表レイアウトID";

        /// <summary>
        /// 編成比
        /// </summary>
        [ToStringParameter]
        public int ComponentRatioDivId
        {
            // Per its caption, this holds the ID of another trial balance layout row whose amount
            // is the denominator of the component ratio. ValidateComponentRatioDivId applies
            // CheckGreater with a bound of 0, so on a new instance that check sees the default 0.
            get;
            set;
        }

        /// <summary>
        /// 項目名プレフィックスタイプ の名称
        /// </summary>
        public const string ItemNamePrefixTypeCaption = "項目名プレフィックスタイプ";

        /// <summary>
        /// 項目名プレフィックスタイプ
        /// </summary>
        [ToStringParameter]
        public LayoutItemNamePrefixType ItemNamePrefixType
        {
            // ValidateItemNamePrefixType runs only CheckEnum on this value, with no CheckNull step
            // before it.
            get;
            set;
        }

        /// <summary>
        /// Same null-to-empty and TrimEnd normalization as the other string fields.
        /// ValidateItemNameSuffix measures the trimmed text against ItemNameSuffixLength (8).
        /// </summary>
        private string m_ItemNameSuffix = string.Empty;
        /// <summary>
        /// 項目名サフィックス の名称
        /// </summary>
        public const string ItemNameSuffixCaption = "項目名サフィックス";
        /// <summary>
        /// 項目名サフィックスの長さを取得します。
        /// </summary>
        public const int ItemNameSuffixLength = 8;
        /// <summary>
        /// 項目名サフィックス
        /// </summary>
        public string ItemNameSuffix
        {
            get
            {
                return this.m_ItemNameSuffix;
            }
            set
            {
                this.m_ItemNameSuffix = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// 集計項目の出力区分 の名称
        /// </summary>
        public const string CalculationOutputTypeCaption = "集計項目の出力区分";

        /// <summary>
        /// 集計項目の出力区分
        /// </summary>
        [ToStringParameter]
        public CalculationOutputType CalculationOutputType
        {
            // Starts at the enum's zero value. ValidateCalculationOutputType runs CheckNull and
            // then CheckEnum on it.
            get;
            set;
        }

        /// <summary>
        /// 発生額の集約モード の名称
        /// </summary>
        public const string CalculationMoneyModeCaption = "発生額の貸借集約区分";

        /// <summary>
        /// 発生額の集約モード
        /// </summary>
        public bool CalculationMoneyMode
        {
            // A plain bool. No Validate* method in this class takes it, and Validate passes it to
            // no check.
            get;
            set;
        }


        /// <summary>
        /// 変更出力科目属性 の名称
        /// </summary>
        public const string ChangeKmkAttributeIdCaption = "変更出力科目属性";

        /// <summary>
        /// 変更出力科目属性
        /// </summary>
        [ToStringParameter]
        public int ChangeKmkAttributeId
        {
            get;
            set;
        }


        /// <summary>
        /// 製品種別 の名称
        /// </summary>
        public const string ProductTypeCaption = "製品種別";

        /// <summary>
        /// 製品種別
        /// </summary>
        [ToStringParameter]
        public NpcProductType ProductType
        {
            // Starts at the zero value of NpcProductType. ValidateProductType runs CheckNull and
            // CheckEnum on it.
            get;
            set;
        }

        /// <summary>
        /// 財務諸表レイアウトパターン の名称
        /// </summary>
        public const string LayoutPatternCaption = "財務諸表レイアウトパターン";

        /// <summary>
        /// 財務諸表レイアウトパターン
        /// </summary>
        public AccLayoutPatternType LayoutPattern
        {
            // ValidateLayoutPattern runs CheckNull and then CheckEnum against AccLayoutPatternType
            // on this value.
            get;
            set;
        }

        /// <summary>
        /// データバージョン の名称
        /// </summary>
        public const string VersionCaption = "データバージョン";

        /// <summary>
        /// データバージョン
        /// </summary>
        public int Version
        {
            // Compared with 0 through CheckGreater in ValidateVersion, like Id. A new instance
            // therefore starts at the int default that this bound sees.
            get;
            set;
        }

        /// <summary>
        /// 更新日付時間 の名称
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            // DateTime is a value type, so the property holds DateTime.MinValue until it is set.
            // ValidateUpdateTime runs only CheckNull on it, with no range check.
            get;
            set;
        }

        #endregion

        #region ファクトリメソッド

        /// <summary>
        /// IDが有効かどうかを確認する。
        /// </summary>
        /// <param name="id">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateId(
              int id
            , bool throwOnError
            , object tag)
        {
            // The lambda holds the checks and ValidateItemHelper runs it. When throwOnError is
            // true, a failed check reaches the caller as TormetoBEException, and Validate relies
            // on this to collect messages. The checks run in order, so the first one that fails
            // decides the message.
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(id, IdCaption, tag);
                    EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                }
            );
        }


        /// <summary>
        /// 試算表ヘッダーIDが有効かどうかを確認する。
        /// </summary>
        /// <param name="trialBalanceHeaderId">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateTrialBalanceHeaderId(
              int trialBalanceHeaderId
            , bool throwOnError
            , object tag)
        {
            // Same pattern as ValidateId. Only the parameter and the caption differ, so any
            // message for this field is labelled with TrialBalanceHeaderIdCaption.
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(trialBalanceHeaderId, TrialBalanceHeaderIdCaption, tag);
                    EntityValidator.CheckGreater(trialBalanceHeaderId, 0, TrialBalanceHeaderIdCaption, tag);
                }
            );
        }


        /// <summary>
        /// 出力順位が有効かどうかを確認する。
        /// </summary>
        /// <param name="orderNumber">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateOrderNumber(
              int orderNumber
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(orderNumber, OrderNumberCaption, tag);
                    // CheckGreater with a bound of 0, labelled with OrderNumberCaption.
                    EntityValidator.CheckGreater(orderNumber, 0, OrderNumberCaption, tag);
                }
            );
        }


        /// <summary>
        /// 帳票区分が有効かどうかを確認する。
        /// </summary>
        /// <param name="paperType">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidatePaperType(
              NpcPaperType paperType
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(paperType, PaperTypeCaption, tag);
                    // CheckEnum receives the enum's Type object so it can test the value against
                    // that enum. The property shares the name NpcPaperType, which is why the type
                    // is spelled out through typeof.
                    EntityValidator.CheckEnum(paperType, typeof(NpcPaperType), PaperTypeCaption, tag);
                }
            );
        }


        /// <summary>
        /// 出力区分が有効かどうかを確認する。
        /// </summary>
        /// <param name="displayItemType">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateDisplayItemType(
              DisplayItemType displayItemType
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(displayItemType, DisplayItemTypeCaption, tag);
                    // The enum check is labelled with DisplayItemTypeCaption. It runs only if
                    // CheckNull above did not throw.
                    EntityValidator.CheckEnum(displayItemType, typeof(DisplayItemType), DisplayItemTypeCaption, tag);
                }
            );
        }


        /// <summary>
        /// 出力開始位置が有効かどうかを確認する。
        /// </summary>
        /// <param name="indent">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateIndent(
              IndentCount indent
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(indent, IndentCaption, tag);
                    // Tests the value against IndentCount, labelled with IndentCaption.
                    EntityValidator.CheckEnum(indent, typeof(IndentCount), IndentCaption, tag);
                }
            );
        }


        /// <summary>
        /// 集計グループの種類が有効かどうかを確認する。
        /// </summary>
        /// <param name="groupCategory">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateGroupCategory(
              GroupCategory groupCategory
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(groupCategory, GroupCategoryCaption, tag);
                    // Tests the value against GroupCategory, labelled with GroupCategoryCaption.
                    EntityValidator.CheckEnum(groupCategory, typeof(GroupCategory), GroupCategoryCaption, tag);
                }
            );
        }


        /// <summary>
        /// 集計グループが有効かどうかを確認する。
        /// </summary>
        /// <param name="groupType">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateGroupType(
              long groupType
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    // Only CheckNull runs for this long. Unlike the int IDs in this class, it has
                    // no CheckGreater bound.
                    EntityValidator.CheckNull(groupType, GroupTypeCaption, tag);
                }
            );
        }


        /// <summary>
        /// 集計項目貸借区分が有効かどうかを確認する。
        /// </summary>
        /// <param name="drCrMode">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateDrCrMode(
              DrCrMode drCrMode
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    // The item name is the literal 貸借区分, not DrCrModeCaption, so messages for this
                    // field carry that shorter label. There is no CheckNull step before the enum
                    // check.
                    EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), "貸借区分", tag);
                }
            );
        }


        /// <summary>
        /// 集計項目コードが有効かどうかを確認する。
        /// </summary>
        /// <param name="itemCode">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateItemCode(
              String itemCode
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(itemCode, ItemCodeCaption, tag);
                    // When called from Validate, the text has already passed through the ItemCode
                    // setter's TrimEnd. A direct call with untrimmed input has its trailing spaces
                    // counted: "AB12 " is 5 characters against ItemCodeLength 4.
                    EntityValidator.CheckLength(itemCode, ItemCodeLength, ItemCodeCaption, tag);
                }
            );
        }


        /// <summary>
        /// 集計項目名が有効かどうかを確認する。
        /// </summary>
        /// <param name="itemName">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateItemName(
              String itemName
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(itemName, ItemNameCaption, tag);
                    // Same two steps as ValidateItemCode, with ItemNameLength 40 as the limit.
                    // Direct callers must trim the text themselves if trailing spaces should not
                    // count.
                    EntityValidator.CheckLength(itemName, ItemNameLength, ItemNameCaption, tag);
                }
            );
        }


        /// <summary>
        /// 編成比が有効かどうかを確認する。
        /// </summary>
        /// <param name="componentRatioDivId">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateComponentRatioDivId(
              int componentRatioDivId
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(componentRatioDivId, ComponentRatioDivIdCaption, tag);
                    // CheckNull and then CheckGreater against 0, labelled with the long
                    // ComponentRatioDivIdCaption text.
                    EntityValidator.CheckGreater(componentRatioDivId, 0, ComponentRatioDivIdCaption, tag);
                }
            );
        }


        /// <summary>
        /// 項目名プレフィックスタイプが有効かどうかを確認する。
        /// </summary>
        /// <param name="itemNamePrefixType">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateItemNamePrefixType(
              LayoutItemNamePrefixType itemNamePrefixType
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    // CheckEnum runs with no CheckNull before it.
                    EntityValidator.CheckEnum(itemNamePrefixType, typeof(LayoutItemNamePrefixType), ItemNamePrefixTypeCaption, tag);
                }
            );
        }


        /// <summary>
        /// 項目名サフィックスが有効かどうかを確認する。
        /// </summary>
        /// <param name="itemNameSuffix">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateItemNameSuffix(
              String itemNameSuffix
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(itemNameSuffix, ItemNameSuffixCaption, tag);
                    // ItemNameSuffixLength 8 is the limit. From Validate, the suffix arrives
                    // already trimmed by its setter.
                    EntityValidator.CheckLength(itemNameSuffix, ItemNameSuffixLength, ItemNameSuffixCaption, tag);
                }
            );
        }



        /// <summary>
        /// 集計項目の出力区分が有効かどうかを確認する。
        /// </summary>
        /// <param name="calculationOutputType">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateCalculationOutputType(
              CalculationOutputType calculationOutputType
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(calculationOutputType, CalculationOutputTypeCaption, tag);
                    // CheckEnum against CalculationOutputType, run only after CheckNull has
                    // passed.
                    EntityValidator.CheckEnum(calculationOutputType, typeof(CalculationOutputType), CalculationOutputTypeCaption, tag);
                }
            );
        }

        /// <summary>
        /// 変更出力科目属性が有効かどうかを確認する。
        /// </summary>
        /// <param name="changeKmkAttributeId">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateChangeKmkAttributeId(
              int changeKmkAttributeId
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    // Only CheckGreater against 0 runs here, with no CheckNull step before it.
                    EntityValidator.CheckGreater(changeKmkAttributeId, 0, ChangeKmkAttributeIdCaption, tag);
                }
            );
        }

        /// <summary>
        /// 製品種別が有効かどうかを確認する。
        /// </summary>
        /// <param name="productType">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateProductType(
              NpcProductType productType
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(productType, ProductTypeCaption, tag);
                    // Tests the value against NpcProductType after CheckNull.
                    EntityValidator.CheckEnum(productType, typeof(NpcProductType), ProductTypeCaption, tag);
                }
            );
        }

        /// <summary>
        /// パターン区分が有効かどうかを確認する。
        /// </summary>
        /// <param name="layoutPattern">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateLayoutPattern(
              AccLayoutPatternType layoutPattern
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(layoutPattern, LayoutPatternCaption, tag);
                    // Tests the value against AccLayoutPatternType after CheckNull.
                    EntityValidator.CheckEnum(layoutPattern, typeof(AccLayoutPatternType), LayoutPatternCaption, tag);
                }
            );
        }

        /// <summary>
        /// データバージョンが有効かどうかを確認する。
        /// </summary>
        /// <param name="version">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateVersion(
              int version
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckNull(version, VersionCaption, tag);
                    // CheckGreater against 0, labelled with VersionCaption.
                    EntityValidator.CheckGreater(version, 0, VersionCaption, tag);
                }
            );
        }


        /// <summary>
        /// 更新日付時間が有効かどうかを確認する。
        /// </summary>
        /// <param name="updateTime">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateUpdateTime(
              DateTime updateTime
            , bool throwOnError
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    // Only CheckNull runs, so no range is imposed on the timestamp.
                    EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
                }
            );
        }


        #endregion

        #region パブリック メソッド

        /// <summary>
        /// クラスの状態が有効かどうかを確認する。
        /// </summary>
        /// <returns>
        /// クラスの状態が有効な場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public Boolean Validate()
        {
            // Each check runs in its own try block so that one failure does not stop the rest.
            // Every TormetoBEException message is appended as its own line, which means a single
            // call reports every bad field at once.
            var builder = new StringBuilder();
            // Resetting first means the result covers this call only. If every check passes, the
            // field stays empty and GetInvalidMessage returns an empty string.
            m_InvalidMessage = string.Empty;
            // Only TormetoBEException is caught. Any other exception type thrown by a check leaves
            // Validate at once, and m_InvalidMessage keeps the empty value set just above.
            try
            {
                // The field's own value is passed as tag, so the exception raised for a bad field
                // carries the value that failed.
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateTrialBalanceHeaderId(TrialBalanceHeaderId, true, TrialBalanceHeaderId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateOrderNumber(OrderNumber, true, OrderNumber);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // Both arguments here are the NpcPaperType property, not the enum type of the same
                // name.
                ValidatePaperType(NpcPaperType, true, NpcPaperType);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateDisplayItemType(DisplayItemType, true, DisplayItemType);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateIndent(Indent, true, Indent);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateGroupCategory(GroupCategory, true, GroupCategory);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateGroupType(GroupType, true, GroupType);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateDrCrMode(DrCrMode, true, DrCrMode);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateItemCode(ItemCode, true, ItemCode);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateItemName(ItemName, true, ItemName);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                ValidateComponentRatioDivId(ComponentRatioDivId, true, ComponentRatioDivId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // The try blocks run in a fixed order, so the lines of the joined message follow
                // this order, not the order of the property declarations.
                ValidateItemNamePrefixType(ItemNamePrefixType, true, ItemNamePrefixType);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateItemNameSuffix(ItemNameSuffix, true, ItemNameSuffix);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalculationOutputType(CalculationOutputType, true, CalculationOutputType);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateProductType(ProductType, true, ProductType);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateLayoutPattern(LayoutPattern, true, LayoutPattern);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateVersion(Version, true, Version);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateUpdateTime(UpdateTime, true, UpdateTime);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            // The builder is non-empty only if some catch block appended a message. For example,
            // with Id = 0 and Version = 0, both CheckGreater calls against 0 run and any messages
            // they throw appear in that order, Id's first, and the method returns false.
            if (builder.Length > 0)
            {
                // AppendLine ends every message with a newline, so the stored text ends with a
                // line break.
                m_InvalidMessage = builder.ToString();
                return false;
            }
            // No check threw, and m_InvalidMessage remains the empty string set at the start.
            return true;
        }

        /// <summary>
        ///  エラーメッセージを返します
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Does not re-run any check. Call Validate first, or the value is empty or left over
            // from an earlier state.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定された オブジェクト にコピーします。
        /// </summary>
        /// <param name="obj">コピー先のオブジェクトを指定します。</param>
        public void CopyTo(BETrialBalanceLayout obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo; this overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        ///自分自身のコピーを取得します。
        /// </summary>
        /// <returns>BETrialBalanceLayoutオブジェクトのコピーの参照。</returns>
        public new BETrialBalanceLayout Clone()
        {
            // The new modifier hides the base Clone only for callers that hold a
            // BETrialBalanceLayout reference, giving them a typed result. Calls through a
            // base-type or ICloneable reference reach the base method instead.
            return (BETrialBalanceLayout)base.Clone();
        }

        /// <summary>
        /// エンティティの情報が一目で分かる形式の文字列に変換します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                var ret = new StringBuilder();
                // Only MasterName is appended, so every instance gives the same string whatever
                // its field values.
                ret.Append(MasterName);
                return ret.ToString();
            }
        }

        #endregion

    }
}
