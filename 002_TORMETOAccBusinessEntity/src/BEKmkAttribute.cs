/*
 * Holds one account-subject attribute record as a serializable business entity, with one field per
 * stored column, setters that normalize strings, bitmask queries, and validation for each field.
 * Each static Validate method wraps its checks in a delegate and hands it to ValidateItemHelper
 * together with throwOnError, so a single value can be checked before it is assigned. The instance
 * Validate method runs those same static checks over the current property values and collects
 * every failure message. It stores the result for GetInvalidMessage, so that message only reflects
 * the state at the last Validate call. BEKmkAttributeCondition reuses the static checks for its
 * search values, and BEKmkAttributeForApi converts this entity to and from its API shape.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEクラスは自動生成されます。
    /// エンティティの構造を変更する場合は、アセンブリ内の構造定義ファイルを変更してください。
    /// プロパティ部分にユーザーが記述した処理は保存されます。
    /// </summary>
    [Serializable]
    public class BEKmkAttribute : BusinessEntityBase, IKmkIsType, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        #region 定数
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "KmkAttribute";
        /// <summary>エンティティ名称</summary>
        public const string MasterName = "勘定科目属性";
        /// <summary>項目ID：キャプション</summary>
        public const string IdCaption = "ID";
        /// <summary>項目製品種別：キャプション</summary>
        public const string ProductTypeCaption = "製品種別";
        /// <summary>項目連結番号：キャプション</summary>
        public const string LinkNumberCaption = "連結番号";
        /// <summary>項目属性グループ名称：キャプション</summary>
        public const string GroupNameCaption = "属性グループ名称";
        /// <summary>項目属性グループ名称：長さ</summary>
        public const int GroupNameLength = 28;
        /// <summary>項目名称：キャプション</summary>
        public const string NameCaption = "名称";
        /// <summary>項目名称：長さ</summary>
        public const int NameLength = 34;
        /// <summary>項目貸借区分：キャプション</summary>
        public const string DrCrModeCaption = "貸借区分";
        /// <summary>項目借方税区分ID：キャプション</summary>
        public const string DrTaxClassIdCaption = "借方税区分ID";
        /// <summary>項目貸方税区分ID：キャプション</summary>
        public const string CrTaxClassIdCaption = "貸方税区分ID";
        /// <summary>項目子階層科目区分：キャプション</summary>
        public const string CombineTypeCaption = "子階層科目区分";
        /// <summary>項目削除可能フラグ：キャプション</summary>
        public const string DeletableCaption = "削除可能フラグ";
        /// <summary>項目帳票区分：キャプション</summary>
        public const string PaperTypeCaption = "帳票区分";
        /// <summary>項目特殊科目区分：キャプション</summary>
        public const string SpecialModeCaption = "特殊科目区分";
        /// <summary>項目初期資金科目：キャプション</summary>
        public const string InitFundModeCaption = "初期資金科目";
        /// <summary>項目拡張科目パラメータ：キャプション</summary>
        public const string ExpansionParameterCaption = "拡張科目パラメータ";
        /// <summary>項目並び順：キャプション</summary>
        public const string OrderNumberCaption = "並び順";
        /// <summary>項目分類タイプ：キャプション</summary>
        public const string GroupTypeCaption = "分類タイプ";
        /// <summary>項目データパターン：キャプション</summary>
        public const string PatternCaption = "データパターン";
        /// <summary>項目データバージョン：キャプション</summary>
        public const string VersionCaption = "データバージョン";
        /// <summary>項目更新日付時間：キャプション</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        #endregion

        #region フィールド
        /// <summary>
        /// Holds the combined failure text from the last Validate call. It is reset to empty at the
        /// start of every call and read back through GetInvalidMessage.
        /// </summary>
        private string m_InvalidMessage = String.Empty;
        private int m_Id;
        private NpcProductType m_ProductType;
        private int m_LinkNumber;
        private string m_GroupName = String.Empty;
        private string m_Name = String.Empty;
        /// <summary>
        /// Starts at Dr, so a new entity does not carry DrCrMode.None, which ValidateDrCrMode
        /// rejects.
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.Dr;
        private int m_DrTaxClassId;
        private int m_CrTaxClassId;
        private KmkCombineMode m_CombineType;
        /// <summary>
        /// New entities start deletable. Validate does not check this flag.
        /// </summary>
        private Boolean m_Deletable = true;
        private NpcPaperType m_PaperType;
        private KmkSpecialMode m_SpecialMode;
        private Boolean m_InitFundMode;
        /// <summary>
        /// Bitmask of KmkExpansionFlags. It is read through IsExpansionType and built by OR-ing
        /// flags in BEKmkAttributeForApi.ConvertEntity.
        /// </summary>
        private KmkExpansionFlags m_ExpansionParameter;
        private int m_OrderNumber;
        /// <summary>
        /// Bitmask tested by IsGroupType and passed with Pattern to KmkAttributeGroupTool.IsBS. No
        /// static validator exists for it.
        /// </summary>
        private long m_GroupType;
        /// <summary>
        /// Besides being validated, Pattern decides which bit mask IsGroupType and IsBS derive for
        /// a given group type.
        /// </summary>
        private int m_Pattern;
        private int m_Version;
        private DateTime m_UpdateTime;
        #endregion

        /// <summary>
        /// プロパティ拡張区分の種類チェック
        /// </summary>
        /// <param name="kmkExpansionFlags">KmkExpansionFlags</param>
        /// <returns>判定結果</returns>
        public bool IsExpansionType(KmkExpansionFlags kmkExpansionFlags)
        {
            // True only when every bit of the argument is set, not just any one of them. Example:
            // with ExpansionParameter holding flags A and B, asking for A gives true, and asking
            // for A combined with C gives false. An argument with no bits set always gives true.
            return (ExpansionParameter & kmkExpansionFlags) == kmkExpansionFlags;
        }

        /// <summary>
        /// プロパティ拡張区分の種類チェック
        /// </summary>
        /// <param name="kmkAttributeGroupType">NpcKmkAttributeGroupType</param>
        /// <returns>判定結果</returns>
        public bool IsGroupType(NpcKmkAttributeGroupType kmkAttributeGroupType)
        {
            // 分類タイプを多言語化対応で切り替えて判定する
            long groupType = KmkAttributeGroupTool.GetGroupType(this.Pattern, kmkAttributeGroupType);
            // Same subset test as IsExpansionType, but the mask comes from GetGroupType and
            // depends on Pattern, so one enum value can map to different bits for entities with
            // different patterns. Example: GroupType 0b0110 against mask 0b0010 gives true, and
            // against 0b1010 gives false.
            if ((GroupType & groupType) == groupType)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 残高区分
        /// </summary>
        /// <param name="productType"></param>
        /// <returns></returns>
        public bool IsBS(NpcProductType productType)
        {
            // Passes this entity's GroupType and Pattern along with the caller's productType. The
            // argument is used here, not this entity's own ProductType.
            return KmkAttributeGroupTool.IsBS(this.GroupType, this.Pattern, productType);
        }

        /// <summary>
        /// 項目検証(ID)
        /// </summary>
        /// <param name="id">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The checks run inside a delegate, so ValidateItemHelper receives any
            // TormetoBEException raised by EntityValidator and handles it according to
            // throwOnError. Every static validator below follows this pattern, and the tag is
            // forwarded into the exception.
            return ValidateItemHelper(throwOnError, delegate
            {
                // The lower bound 1 is shared by the Id, tax class ID, OrderNumber, Pattern and
                // Version checks.
                EntityValidator.CheckGreater(id, 1, IdCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(ProductType)
        /// </summary>
        /// <param name="productType">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateProductType(NpcProductType productType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckEnum(productType, typeof(NpcProductType), ProductTypeCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(LinkNumber)
        /// </summary>
        /// <param name="linkNumber">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateLinkNumber(int linkNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // The lower bound runs first, and a throw there ends the delegate before the upper
                // check, so each value produces at most one message.
                EntityValidator.CheckGreater(linkNumber, 100000, LinkNumberCaption, tag);
                EntityValidator.CheckLessThan(linkNumber, 999999, LinkNumberCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(GroupName)
        /// </summary>
        /// <param name="groupName">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateGroupName(string groupName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // CheckNull runs first, so the length and empty checks never see null. The first
                // check to throw ends the delegate, so a null value yields only the null message.
                // Values read from the GroupName property are never null because its setter turns
                // null into empty.
                EntityValidator.CheckNull(groupName, GroupNameCaption, tag);
                EntityValidator.CheckLength(groupName, GroupNameLength, GroupNameCaption, tag);
                EntityValidator.CheckEmpty(groupName, GroupNameCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(Name)
        /// </summary>
        /// <param name="name">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Same null, length, empty order as ValidateGroupName, with NameLength (34) as the
                // limit instead of GroupNameLength (28).
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(DrCrMode)
        /// </summary>
        /// <param name="drCrMode">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // After the enum membership check, the explicit test rejects DrCrMode.None with
                // its own TormetoBEEnumException, whatever CheckEnum decides about that value.
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
                if (drCrMode == DrCrMode.None)
                {
                    throw new TormetoBEEnumException(DrCrModeCaption, string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption), tag);
                }
            });
        }

        /// <summary>
        /// 項目検証(DrTaxClassID)
        /// </summary>
        /// <param name="drTaxClassId">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(drTaxClassId, 1, DrTaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(CrTaxClassID)
        /// </summary>
        /// <param name="crTaxClassId">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(crTaxClassId, 1, CrTaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(CombineType)
        /// </summary>
        /// <param name="combineType">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateCombineType(KmkCombineMode combineType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckEnum(combineType, typeof(KmkCombineMode), CombineTypeCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(PaperType)
        /// </summary>
        /// <param name="paperType">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidatePaperType(NpcPaperType paperType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckEnum(paperType, typeof(NpcPaperType), PaperTypeCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(SpecialMode)
        /// </summary>
        /// <param name="specialMode">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateSpecialMode(KmkSpecialMode specialMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckEnum(specialMode, typeof(KmkSpecialMode), SpecialModeCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(ExpansionParameter)
        /// </summary>
        /// <param name="expansionParameter">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateExpansionParameter(KmkExpansionFlags expansionParameter, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Uses CheckFlags rather than CheckEnum because the value may be a bitwise
                // combination of KmkExpansionFlags members rather than a single member.
                EntityValidator.CheckFlags(expansionParameter, typeof(KmkExpansionFlags), ExpansionParameterCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(OrderNumber)
        /// </summary>
        /// <param name="orderNumber">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateOrderNumber(int orderNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(orderNumber, 1, OrderNumberCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(Pattern)
        /// </summary>
        /// <param name="pattern">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidatePattern(int pattern, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(pattern, 1, PatternCaption, tag);
            });
        }

        /// <summary>
        /// 項目検証(Version)
        /// </summary>
        /// <param name="version">検証対象</param>
        /// <param name="throwOnError">エラー時例外を投げるか</param>
        /// <param name="tag">例外処理時識別子</param>
        /// <returns>検証結果</returns>
        public static bool ValidateVersion(int version, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(version, 1, VersionCaption, tag);
            });
        }

        /// <summary>
        /// エンティティ検証
        /// </summary>
        /// <returns>検証結果</returns>
        public bool Validate()
        {
            // Each check runs in its own try block with throwOnError true. A failure is caught as
            // TormetoBEException and appended as one line while the remaining checks still run, so
            // a single call reports every invalid field.
            StringBuilder invalid = new System.Text.StringBuilder();
            this.m_InvalidMessage = String.Empty;
            // The current value is passed as the tag, so each exception carries the value that
            // failed.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateProductType(this.ProductType, true, this.ProductType); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateLinkNumber(this.LinkNumber, true, this.LinkNumber); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateGroupName(this.GroupName, true, this.GroupName); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateDrTaxClassId(this.DrTaxClassId, true, this.DrTaxClassId); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateCrTaxClassId(this.CrTaxClassId, true, this.CrTaxClassId); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateCombineType(this.CombineType, true, this.CombineType); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidatePaperType(this.PaperType, true, this.PaperType); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateSpecialMode(this.SpecialMode, true, this.SpecialMode); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateExpansionParameter(this.ExpansionParameter, true, this.ExpansionParameter); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateOrderNumber(this.OrderNumber, true, this.OrderNumber); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidatePattern(this.Pattern, true, this.Pattern); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }
            try { ValidateVersion(this.Version, true, this.Version); } catch (TormetoBEException e) { invalid.AppendLine(e.Message); }

            // Any appended line means failure, and the text is kept for GetInvalidMessage.
            // Deletable, InitFundMode, GroupType, UpdateTime, FormalName, FormalKana and
            // ActiveLawsMode are not checked by this method.
            if (invalid.Length > 0)
            {
                this.m_InvalidMessage = invalid.ToString();
                return false;
            }
            return true;
        }

        #region プロパティ
        /// <summary>
        /// [PIDMKVFF] ID
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// [PDCTYPF] 製品種別
        /// </summary>
        [ToStringParameter]
        public NpcProductType ProductType
        {
            get { return m_ProductType; }
            set { m_ProductType = value; }
        }

        /// <summary>
        /// [PLNMB6F] 連結番号
        /// </summary>
        public int LinkNumber
        {
            get { return m_LinkNumber; }
            set { m_LinkNumber = value; }
        }

        /// <summary>
        /// [PGRPNMV] 属性グループ名称
        /// </summary>
        [ToStringParameter]
        public string GroupName
        {
            get { return m_GroupName; }
            // Null becomes empty and trailing whitespace is dropped, so "ab  " is stored as "ab"
            // and the GroupNameLength check later sees the trimmed text.
            set { m_GroupName = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// [PNAMEV] 名称
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            get { return m_Name; }
            // Same normalization as GroupName. Leading whitespace is kept because only TrimEnd is
            // applied.
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// [PDCAF] 貸借区分
        /// </summary>
        public DrCrMode DrCrMode
        {
            get { return m_DrCrMode; }
            set { m_DrCrMode = value; }
        }

        /// <summary>
        /// [PDRZEIF] 借方税区分ID
        /// </summary>
        [ToStringParameter]
        public int DrTaxClassId
        {
            get { return m_DrTaxClassId; }
            set { m_DrTaxClassId = value; }
        }

        /// <summary>
        /// [PCRZEIF] 貸方税区分ID
        /// </summary>
        [ToStringParameter]
        public int CrTaxClassId
        {
            get { return m_CrTaxClassId; }
            set { m_CrTaxClassId = value; }
        }

        /// <summary>
        /// [PKM1CNVF] 子階層科目区分
        /// </summary>
        [ToStringParameter]
        public KmkCombineMode CombineType
        {
            get { return m_CombineType; }
            set { m_CombineType = value; }
        }

        /// <summary>
        /// [PDELTYPF] 削除可能フラグ
        /// </summary>
        public Boolean Deletable
        {
            get { return m_Deletable; }
            set { m_Deletable = value; }
        }

        /// <summary>
        /// [PCHSKUBNF] 帳票区分
        /// </summary>
        [ToStringParameter]
        public NpcPaperType PaperType
        {
            get { return m_PaperType; }
            set { m_PaperType = value; }
        }

        /// <summary>
        /// [PRKMTYPF] 特殊科目区分
        /// </summary>
        public KmkSpecialMode SpecialMode
        {
            get { return m_SpecialMode; }
            set { m_SpecialMode = value; }
        }

        /// <summary>
        /// [PRKMODEF] 初期資金科目
        /// </summary>
        public Boolean InitFundMode
        {
            get { return m_InitFundMode; }
            set { m_InitFundMode = value; }
        }

        /// <summary>
        /// [PREXTESF] 拡張科目パラメータ
        /// </summary>
        public KmkExpansionFlags ExpansionParameter
        {
            get { return m_ExpansionParameter; }
            set { m_ExpansionParameter = value; }
        }

        /// <summary>
        /// [PODRNMRF] 並び順
        /// </summary>
        public int OrderNumber
        {
            get { return m_OrderNumber; }
            set { m_OrderNumber = value; }
        }

        /// <summary>
        /// [PBKSBTSF] 分類タイプ
        /// </summary>
        [ToStringParameter]
        public long GroupType
        {
            get { return m_GroupType; }
            set { m_GroupType = value; }
        }

        /// <summary>
        /// [PDTPATNF] データパターン
        /// </summary>
        public int Pattern
        {
            get { return m_Pattern; }
            set { m_Pattern = value; }
        }

        /// <summary>
        /// [PVERSNF] データバージョン
        /// </summary>
        public int Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// [PUPTDTF] 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        /// <summary>
        /// 正式名称
        /// </summary>
        public string FormalName
        {
            get { return m_FormalName; }
            // FormalName and FormalKana get the same null-to-empty and TrimEnd normalization as
            // Name, but no validator checks them.
            set { m_FormalName = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_FormalName = String.Empty;

        /// <summary>
        /// ｶﾅ索引
        /// </summary>
        public string FormalKana
        {
            get { return m_FormalKana; }
            set { m_FormalKana = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_FormalKana = String.Empty;

        /// <summary>
        /// 現行法で使用される科目属性か（参照ダイアログは使用されない属性を灰色で表示し、選択時に確認します）
        /// </summary>
        public bool ActiveLawsMode
        {
            // Starts true, so an entity counts as used under current law until something sets it
            // to false.
            get { return m_ActiveLawsMode; }
            set { m_ActiveLawsMode = value; }
        }
        private bool m_ActiveLawsMode = true;

        #endregion

        /// <summary>
        /// Validateで発生したメッセージを返す
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            // Returns the text from the most recent Validate call. It is empty after a passing
            // call or before any call, and otherwise holds one line per failed check.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// オブジェクトの内容を指定されたオブジェクトにコピー
        /// </summary>
        /// <param name="obj">変更先オブジェクト</param>
        public void CopyTo(BEKmkAttribute obj)
        {
            // Typed overload that forwards to BusinessEntityBase, which alone decides what gets
            // copied.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトのクローン作成
        /// </summary>
        /// <returns>新オブジェクト</returns>
        new public BEKmkAttribute Clone()
        {
            // Hides the base Clone to give a typed result. The cast relies on base.Clone returning
            // an object of this runtime type.
            return (BEKmkAttribute)base.Clone();
        }

        /// <summary>
        /// 表示文字列を取得・設定する
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Builds the label from MasterName and the Name in brackets. A Name of "X" gives
                // "勘定科目属性 [X]", and an empty Name gives "勘定科目属性 []".
                StringBuilder sb = new StringBuilder();
                sb.Append(MasterName).Append(" [")
                        .Append(this.Name)
                        .Append("]");

                return sb.ToString();
            }
        }
    }
}
