/*
 * Models one allocation source row: the source's accounting-division, business, account and tax
 * keys, the base destination account keys, the allocation basis, aggregation targets, a
 * calculation code and a summary, plus the child destination rows it owns. Each field has a static
 * validator that wraps one or more EntityValidator checks in ValidateItemHelper. Validate runs all
 * of them, gathering every failure as one line of text, and only then validates the children,
 * copying the first failing child's message. Two IEqualityComparer classes match sources by their
 * account IDs, one of them by tax class as well.
 */
using System.Text.RegularExpressions;
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦元情報（親エンティティ）
    /// </summary>
    [Serializable]
    public class BEAllocationSource : BusinessEntityBase, ICloneable, IMasterEntity, IMasterIntId
    {
        #region 定数
        /// <summary>
        /// The pattern has no anchors. CheckCalculationCode enforces a whole-string match itself by
        /// comparing the length of the first match with the length of the string.
        /// </summary>
        private const string CalculationCodePattern = @"T\d{3}"; //  ※ BEAllocationDestinaton.cs のパターンと同じにすること
        /// <summary>物理テーブル名</summary>
		public const string PhysicalTableName = "AllocationSource";
        /// <summary>情報の名称</summary>
		public const string MasterName = "配賦元情報";
        /// <summary>配賦元情報IDの項目名</summary>
        public const string IdCaption = "配賦元情報ID";
        /// <summary>配賦パターンIDの項目名</summary>
        public const string AllocationPatternIdCaption = "配賦パターンID";
        /// <summary>配賦元会計区分IDの項目名</summary>
        public const string MgrIdCaption = "配賦元会計区分ID";
        /// <summary>配賦元事業IDの項目名</summary>
        public const string BuIdCaption = "配賦元事業ID";
        /// <summary>配賦元主科目IDの項目名</summary>
        public const string KmkIdCaption = "配賦元主科目ID";
        /// <summary>配賦元補助・中科目IDの項目名</summary>
        public const string HojoIdCaption = "配賦元補助・中科目ID";
        /// <summary>配賦元小科目IDの項目名</summary>
        public const string ShoIdCaption = "配賦元小科目ID";
        /// <summary>配賦元税区分IDの項目名</summary>
        public const string TaxClassIdCaption = "配賦元税区分ID";
        /// <summary>配賦先基本科目IDの項目名</summary>
        public const string BaseKmkIdCaption = "配賦先基本科目ID";
        /// <summary>配賦先基本補助・中科目IDの項目名</summary>
        public const string BaseHojoIdCaption = "配賦先基本補助・中科目ID";
        /// <summary>配賦先基本小科目IDの項目名</summary>
        public const string BaseShoIdCaption = "配賦先基本小科目ID";
        /// <summary>配賦基準IDの項目名</summary>
        public const string AllocationBasisIdCaption = "配賦基準ID";
        /// <summary>配賦基準の項目名</summary>
        public const string AllocationBasisCaption = "配賦基準";
        /// <summary>集計帳票区分の項目名</summary>
        public const string CalcPaperTypeCaption = "集計帳票区分";
        /// <summary>集計科目IDの項目名</summary>
        public const string CalcKmkIdCaption = "集計科目ID";
        /// <summary>集計補助・中科目IDの項目名</summary>
        public const string CalcHojoIdCaption = "集計補助・中科目ID";
        /// <summary>集計小科目IDの項目名</summary>
        public const string CalcShoIdCaption = "集計小科目ID";
        /// <summary>集計項目コードの項目名</summary>
        public const string CalculationCodeCaption = "集計項目コード";
        /// <summary>集計項目コードの項目の最大長</summary>
        public const int CalculationCodeLength = 4;
        /// <summary>摘要の項目名</summary>
        public const string SummaryCaption = "摘要";
        /// <summary>摘要の項目の最大長</summary>
        public const int SummaryLength = 256;
        #endregion

        #region プロパティ

        /// <summary>ID</summary>
        /// <value>配賦元情報ID</value>
        [ToStringParameter]
        public int Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
        /// <summary>
        /// Every int ID starts at 0 here. Validate compares each ID against a lower bound of 0, or
        /// 1 for MgrId and BuId, so defaults are reported by Validate.
        /// </summary>
        private int m_Id = 0;

        /// <summary>配賦パターンID</summary>
        /// <value>配賦パターンID</value>
        [ToStringParameter]
        public int AllocationPatternId
        {
            get { return this.m_AllocationPatternId; }
            set { this.m_AllocationPatternId = value; }
        }
        private int m_AllocationPatternId = 0;

        /// <summary>配賦元会計区分ID</summary>
        /// <value>配賦元会計区分ID</value>
        [ToStringParameter]
        public int MgrId
        {
            get { return this.m_MgrId; }
            set { this.m_MgrId = value; }
        }
        private int m_MgrId = 0;

        /// <summary>配賦元事業ID</summary>
        /// <value>配賦元事業ID</value>
        [ToStringParameter]
        public int BuId
        {
            get { return this.m_BuId; }
            set { this.m_BuId = value; }
        }
        private int m_BuId = 0;

        /// <summary>配賦元主科目ID</summary>
        /// <value>配賦元主科目ID</value>
        [ToStringParameter]
        public int KmkId
        {
            get { return this.m_KmkId; }
            set { this.m_KmkId = value; }
        }
        private int m_KmkId = 0;

        /// <summary>配賦元補助・中科目ID</summary>
        /// <value>配賦元補助・中科目ID</value>
        [ToStringParameter]
        public int HojoId
        {
            get { return this.m_HojoId; }
            set { this.m_HojoId = value; }
        }
        private int m_HojoId = 0;

        /// <summary>配賦元小科目ID</summary>
        /// <value>配賦元小科目ID</value>
        [ToStringParameter]
        public int ShoId
        {
            get { return this.m_ShoId; }
            set { this.m_ShoId = value; }
        }
        private int m_ShoId = 0;

        /// <summary>配賦元税区分ID</summary>
        /// <value>配賦元税区分ID</value>
        [ToStringParameter]
        public int TaxClassId
        {
            get { return this.m_TaxClassId; }
            set { this.m_TaxClassId = value; }
        }
        private int m_TaxClassId = 0;

        /// <summary>配賦先基本科目ID</summary>
        /// <value>配賦先基本科目ID</value>
        /// <remarks>配賦反証を行う場合は任意の値を設定可能。その場合は注意が必要。</remarks>
        [ToStringParameter]
        public int BaseKmkId
        {
            get { return this.m_BaseKmkId; }
            set { this.m_BaseKmkId = value; }
        }
        private int m_BaseKmkId = 0;

        /// <summary>配賦先基本補助・中科目ID</summary>
        /// <value>配賦先基本補助・中科目ID</value>
        /// <remarks>配賦反証を行う場合は任意の値を設定可能。その場合は注意が必要。</remarks>
        [ToStringParameter]
        public int BaseHojoId
        {
            get { return this.m_BaseHojoId; }
            set { this.m_BaseHojoId = value; }
        }
        private int m_BaseHojoId = 0;

        /// <summary>配賦先基本小科目ID</summary>
        /// <value>配賦先基本小科目ID</value>
        /// <remarks>配賦反証を行う場合は任意の値を設定可能。その場合は注意が必要。</remarks>
        [ToStringParameter]
        public int BaseShoId
        {
            get { return this.m_BaseShoId; }
            set { this.m_BaseShoId = value; }
        }
        private int m_BaseShoId = 0;

        /// <summary>配賦基準ID</summary>
        /// <value>配賦基準ID</value>
        [ToStringParameter]
        public int AllocationBasisId
        {
            get { return this.m_AllocationBasisId; }
            set { this.m_AllocationBasisId = value; }
        }
        private int m_AllocationBasisId = 0;

        /// <summary>配賦基準</summary>
        public AllocationBasis AllocationBasis
        {
            get { return m_AllocationBasis; }
            set { m_AllocationBasis = value; }
        }
        /// <summary>
        /// No initializer, so a new entity holds the enum's zero value, which
        /// ValidateAllocationBasis then passes to CheckEnum.
        /// </summary>
        private AllocationBasis m_AllocationBasis;

        /// <summary>集計帳票区分</summary>
        [ToStringParameter]
        public NpcPaperType CalcPaperType
        {
            get { return m_CalcPaperType; }
            set { this.m_CalcPaperType = value; }
        }
        /// <summary>
        /// Also left at the enum's zero value until set; Validate checks it through CheckEnum.
        /// </summary>
        private NpcPaperType m_CalcPaperType;

        /// <summary>集計科目ID</summary>
        /// <value>集計科目ID</value>
        [ToStringParameter]
        public int CalcKmkId
        {
            get { return this.m_CalcKmkId; }
            set { this.m_CalcKmkId = value; }
        }
        /// <summary>
        /// No initializer; it defaults to 0 like the other IDs.
        /// </summary>
        private int m_CalcKmkId;

        /// <summary>集計補助科目ID</summary>
        /// <value>集計補助科目ID</value>
        [ToStringParameter]
        public int CalcHojoId
        {
            get { return this.m_CalcHojoId; }
            set { this.m_CalcHojoId = value; }
        }
        private int m_CalcHojoId;

        /// <summary>集計小科目ID</summary>
        /// <value>集計小科目ID</value>
        [ToStringParameter]
        public int CalcShoId
        {
            get { return this.m_CalcShoId; }
            set { this.m_CalcShoId = value; }
        }
        private int m_CalcShoId;

        /// <summary>集計項目コード</summary>
        /// <value>
        /// 集計項目コード
        /// 任意に設定する項目。集計結果を管理者が区分するために使用
        /// T001～T999が入ることを想定（前後紐付時の場合）
        /// </value>
        [ToStringParameter]
        public string CalculationCode
        {
            get { return this.m_CalculationCode; }
            // Null becomes an empty string and trailing whitespace is removed, because TrimEnd
            // with an empty char array trims white space. A value stored here therefore never ends
            // in a space, while leading spaces are kept and are rejected later by
            // CheckCalculationCode.
            set { this.m_CalculationCode = (value ?? string.Empty).TrimEnd(new char[] { }); }
        }
        private string m_CalculationCode = string.Empty;

        /// <summary>摘要</summary>
        /// <value>摘要</value>
        public string Summary
        {
            get { return this.m_Summary; }
            // Same normalisation as CalculationCode: null reads back as empty and trailing
            // whitespace is dropped before ValidateSummary measures the length.
            set { this.m_Summary = (value ?? string.Empty).TrimEnd(new char[] { }); }
        }
        private string m_Summary = string.Empty;


        /// <summary>子エンティティ</summary>
        public List<BEAllocationDestination> AllocationDestinationList { get; set; }


        #endregion

        /// <summary>コンストラクタ</summary>
        /// <remarks>初期化処理が必要な場合は実装します</remarks>
        public BEAllocationSource()
        {
            // Starts with an empty child list so that Validate can call Find on it directly. The
            // property has a public setter, and Validate needs whatever replaces the list to be
            // non-null.
            this.AllocationDestinationList = new List<BEAllocationDestination>();
        }


        #region 検証メソッド

        /// <summary>ID検証</summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Every static validator runs its check inside ValidateItemHelper with the caller's
            // throwOnError. Validate calls each with true and catches TormetoBEException, so it
            // relies on failures arriving as that exception.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
            });
        }

        /// <summary>配賦パターンID検証</summary>
        /// <param name="allocationPatternId">配賦パターンID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦パターンIDが不正な場合、このクラスの文脈での例外</exception>
        public static bool ValidateAllocationPatternId(int allocationPatternId, bool throwOnError, object tag)
        {
            // Uses the same lower bound of 0 as the entity ID.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(allocationPatternId, 0, AllocationPatternIdCaption, tag);
            });
        }

        /// <summary>配賦元会計区分ID検証</summary>
        /// <param name="mgrId">配賦元会計区分ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦元会計区分IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Compares against 1, where the other ID checks compare against 0.
                EntityValidator.CheckGreater<int>(mgrId, 1, MgrIdCaption, tag);
            });
        }

        /// <summary>配賦元事業ID検証</summary>
        /// <param name="buId">配賦元事業ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦元事業IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Uses the same bound of 1 as MgrId.
                EntityValidator.CheckGreater<int>(buId, 1, BuIdCaption, tag);
            });
        }

        /// <summary>配賦元主科目ID検証</summary>
        /// <param name="kmkId">配賦元主科目ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦元主科目IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(kmkId, 0, KmkIdCaption, tag);
            });
        }

        /// <summary>配賦元補助・中科目ID検証</summary>
        /// <param name="hojoId">配賦元補助・中科目ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦元補助・中科目IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(hojoId, 0, HojoIdCaption, tag);
            });
        }

        /// <summary>配賦元小科目ID検証</summary>
        /// <param name="shoId">配賦元小科目ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦元小科目IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(shoId, 0, ShoIdCaption, tag);
            });
        }

        /// <summary>配賦元税区分ID検証</summary>
        /// <param name="taxClassId">配賦元税区分ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦元税区分IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateTaxClassId(int taxClassId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(taxClassId, 0, TaxClassIdCaption, tag);
            });
        }

        /// <summary>配賦先基本科目ID検証</summary>
        /// <param name="baseKmkId">配賦先基本科目ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦先基本科目IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateBaseKmkId(int baseKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(baseKmkId, 0, BaseKmkIdCaption, tag);
            });
        }

        /// <summary>配賦先基本補助・中科目ID検証</summary>
        /// <param name="baseHojoId">配賦先基本補助・中科目ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦先基本補助・中科目IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateBaseHojoId(int baseHojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(baseHojoId, 0, BaseHojoIdCaption, tag);
            });
        }

        /// <summary>配賦先基本小科目ID検証</summary>
        /// <param name="baseShoId">配賦先基本小科目ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦先基本小科目IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateBaseShoId(int baseShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(baseShoId, 0, BaseShoIdCaption, tag);
            });
        }

        /// <summary>配賦基準ID検証</summary>
        /// <param name="allocationBasisId">配賦基準ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦基準IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateAllocationBasisId(int allocationBasisId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(allocationBasisId, 0, AllocationBasisIdCaption, tag);
            });
        }

        /// <summary>配賦基準検証</summary>
        /// <param name="allocationBasis">配賦基準</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">配賦基準が不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateAllocationBasis(AllocationBasis allocationBasis, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum fields go through CheckEnum against their declared type instead of a
                // numeric bound.
                EntityValidator.CheckEnum(allocationBasis, typeof(AllocationBasis), AllocationBasisCaption, tag);
            });
        }

        /// <summary>集計帳票区分検証</summary>
        /// <param name="calcPaperType">集計帳票区分</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">集計帳票区分が不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateCalcPaperType(NpcPaperType calcPaperType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Only membership in NpcPaperType is checked here; its relation to the CalcKmkId,
                // CalcHojoId and CalcShoId values is not.
                EntityValidator.CheckEnum(calcPaperType, typeof(NpcPaperType), CalcPaperTypeCaption, tag);
            });
        }


        /// <summary>集計科目ID検証</summary>
        /// <param name="calcKmkId">集計科目ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">集計科目IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateCalcKmkId(int calcKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(calcKmkId, 0, CalcKmkIdCaption, tag);
            });
        }

        /// <summary>集計補助科目ID検証</summary>
        /// <param name="calcHojoId">集計補助科目ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">集計補助科目IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateCalcHojoId(int calcHojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(calcHojoId, 0, CalcHojoIdCaption, tag);
            });
        }

        /// <summary>集計小科目ID検証</summary>
        /// <param name="calcShoId">集計小科目ID</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">集計小科目IDが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateCalcShoId(int calcShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 0以下チェック
                EntityValidator.CheckGreater<int>(calcShoId, 0, CalcShoIdCaption, tag);
            });
        }

        /// <summary>集計項目コード検証</summary>
        /// <param name="calculationCode">集計項目コード</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">集計項目コードが不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateCalculationCode(string calculationCode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckNull runs first, ahead of the pattern check, which calls Match, Length,
                // StartsWith and EndsWith on the string.
                EntityValidator.CheckNull(calculationCode, CalculationCodeCaption, tag);
                // CalculationCodeLength is 4, exactly the length of a T followed by three digits.
                EntityValidator.CheckLength(calculationCode, CalculationCodeLength, CalculationCodeCaption, tag);
                CheckCalculationCode(calculationCode, CalculationCodeCaption, tag);
            });
        }

        // 集計項目コードの形式（半角数字　3桁、先頭Ｔ）をチェック
        private static void CheckCalculationCode(string target, string itemName, object tag)
        {
            // A new Regex is built from the unanchored pattern on every call.
            var regex = new Regex(CalculationCodePattern);

            // A value passes only when the first match covers the whole string and the string
            // neither starts nor ends with a space. "T001" gives a match of length 4 against
            // length 4 and passes. "AT001" matches "T001", length 4 against 5, and fails. "T01"
            // does not match, so length 0 against 3 fails. An empty string gives a failed match of
            // length 0 against length 0 and so passes this particular check.
            if (regex.Match(target).Length != target.Length || target.StartsWith(" ") ||
                target.EndsWith(" "))
            {
                // When no caption is given, the message text falls back to a generic label, but
                // the exception's item-name argument still receives itemName unchanged.
                string actualItemName = itemName;
                if (string.IsNullOrEmpty(actualItemName))
                {
                    actualItemName = "この項目";
                }

                // The pattern is handed to the exception along with the message text.
                throw new TormetoBEStringRegexException(itemName, string.Format("{0}に半角英数字、半角カナ、半角スペース(文字間のみ)以外を入力することはできません。", actualItemName), tag,
                                            CalculationCodePattern);
            }
        }

        /// <summary>摘要検証</summary>
        /// <param name="summary">摘要</param>
        /// <param name="throwOnError">例外スロー指定</param>
        /// <param name="tag">追加情報</param>
        /// <exception cref="TormetoBEException">摘要が不正な場合、このクラスの文脈における例外</exception>
        public static bool ValidateSummary(string summary, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // NOT NULLで桁数が多い場合はエラー
                EntityValidator.CheckNull(summary, SummaryCaption, tag);
                // SummaryLength is 256. Trailing whitespace does not count toward it when the
                // value came through the Summary setter.
                EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
            });
        }

        #endregion

        #region 検証

        /// <summary>
        /// 配賦元情報の各プロパティを検証する
        /// </summary>
        /// <returns>検証結果</returns>
        /// <remarks>検証に失敗した場合はエンティティに違反情報が設定されます</remarks>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            // Cleared so that a passing run leaves no message from an earlier call.
            this.m_InvalidMessage = string.Empty;

            // IDの検証
            try
            {
                // Each field is checked in its own try block, so one failure does not stop the
                // rest, and each caught message becomes one line. The field's own value is passed
                // as the tag. A MgrId of 0 and a BuId of 0, for example, yield two lines.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦パターンIDの検証
            try
            {
                ValidateAllocationPatternId(this.AllocationPatternId, true, this.AllocationPatternId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦元会計区分IDの検証
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦元事業IDの検証
            try
            {
                ValidateBuId(this.BuId, true, this.BuId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦元主科目IDの検証
            try
            {
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦元補助・中科目IDの検証
            try
            {
                ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦元小科目IDの検証
            try
            {
                ValidateShoId(this.ShoId, true, this.ShoId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦元税区分IDの検証
            try
            {
                ValidateTaxClassId(this.TaxClassId, true, this.TaxClassId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦先基本科目IDの検証
            try
            {
                ValidateBaseKmkId(this.BaseKmkId, true, this.BaseKmkId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦先基本補助・中科目IDの検証
            try
            {
                ValidateBaseHojoId(this.BaseHojoId, true, this.BaseHojoId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦先基本小科目IDの検証
            try
            {
                ValidateBaseShoId(this.BaseShoId, true, this.BaseShoId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦基準IDの検証
            try
            {
                ValidateAllocationBasisId(this.AllocationBasisId, true, this.AllocationBasisId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 配賦基準の検証
            try
            {
                // The enum value is boxed to serve as the tag, as the int IDs are in the calls
                // above.
                ValidateAllocationBasis(this.AllocationBasis, true, this.AllocationBasis);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 集計帳票区分の検証
            try
            {
                ValidateCalcPaperType(this.CalcPaperType, true, this.CalcPaperType);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 集計科目IDの検証
            try
            {
                ValidateCalcKmkId(this.CalcKmkId, true, this.CalcKmkId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 集計補助科目IDの検証
            try
            {
                ValidateCalcHojoId(this.CalcHojoId, true, this.CalcHojoId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 集計小科目IDの検証
            try
            {
                ValidateCalcShoId(this.CalcShoId, true, this.CalcShoId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 集計項目コードの検証
            try
            {
                // Values read through the property are never null, because the setter turns null
                // into an empty string.
                ValidateCalculationCode(this.CalculationCode, true, this.CalculationCode);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 摘要の検証
            try
            {
                ValidateSummary(this.Summary, true, this.Summary);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // Children are validated only when all of the parent's own fields pass, so a parent
            // error hides any child error.
            if (0 < sb.Length)
            {
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            // Find stops at the first destination whose Validate returns false. Destinations after
            // it are not validated in this call, and their stored messages stay as they were.
            BEAllocationDestination invalidEntry = this.AllocationDestinationList.Find(delegate(BEAllocationDestination entry)
            {
                return entry.Validate() == false;
            });
            if (invalidEntry != null)
            {
                // The child's message becomes the whole message; the parent's own builder is empty
                // at this point.
                this.m_InvalidMessage = invalidEntry.GetInvalidMessage();
                return false;
            }
            return true;
        }

        #endregion

        #region IConvertibleEntity メンバ

        #region technical

        /// <summary>
        /// Written only by Validate; GetInvalidMessage returns whatever the last call left.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// ValidateメソッドをCallしたときに違反していた制約条件のメッセージを返す
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        #endregion
                
        #endregion


        /// <summary>値をコピーする</summary>
        /// <param name="obj"></param>
        public void CopyTo(BEAllocationSource obj)
        {
            // How the fields and the child list are copied is decided entirely by
            // BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }
        /// <summary>クローンを作成する</summary>
        /// <returns></returns>
        public new BEAllocationSource Clone()
        {
            // The cast throws InvalidCastException if the base clone is not a BEAllocationSource.
            return (BEAllocationSource)base.Clone();
        }


        #region IMasterEntity メンバ

        /// <summary>マスター情報名称</summary>
        public string DisplayEntity
        {
            get
            {
                // The result is always MasterName; the builder holds nothing else.
                var sb = new StringBuilder();
                sb.Append(MasterName);
                return sb.ToString();
            }
        }

        #endregion

    }

    /// <summary>配賦元情報の一致を判定する比較クラス</summary>
    /// <remarks>配賦元情報のリストに対して一致範囲を指定する場合はこのクラスを使用。</remarks>
    public class AllocationSourceComparer : IEqualityComparer<BEAllocationSource>
    {
        #region IEqualityComparer<BEAllocationSource> メンバ

        /// <summary>判定条件メソッド</summary>
        /// <param name="x">比較元の配賦元情報</param>
        /// <param name="y">比較先の配賦元情報</param>
        /// <returns></returns>
        /// <remarks>主科目ID、補助科目ID、小科目ID が全て一致した場合 true</remarks>
        public bool Equals(BEAllocationSource x, BEAllocationSource y)
        {
            // Only the main, sub and small account IDs are compared; pattern, division, business,
            // tax class and every other field are ignored. Both arguments must be non-null,
            // because their members are read without a check.
            return x.KmkId == y.KmkId && x.HojoId == y.HojoId && x.ShoId == y.ShoId;
        }

        /// <summary>ハッシュメソッド</summary>
        /// <param name="obj">配賦元情報のクラス</param>
        /// <returns>ハッシュ値</returns>
        public int GetHashCode(BEAllocationSource obj)
        {
            // int.GetHashCode returns the value itself, so the hash is KmkId ^ HojoId ^ ShoId: IDs
            // 5, 3 and 6 give 5^3 = 6, then 6^6 = 0. Sources that are equal always hash alike
            // because the same three fields are combined. Swapped values such as (1,2,3) and
            // (3,2,1) collide and are told apart by Equals.
            return obj.KmkId.GetHashCode() ^ obj.HojoId.GetHashCode() ^ obj.ShoId.GetHashCode();
        }

        #endregion
    }

    /// <summary>配賦元情報の一致を判定する比較クラス</summary>
    /// <remarks>配賦元情報のリストに対して一致範囲を指定する場合はこのクラスを使用。</remarks>
    public class AllocationSourceComparerWithTaxClass : IEqualityComparer<BEAllocationSource>
    {
        #region IEqualityComparer<BEAllocationSource> メンバ

        /// <summary>判定条件メソッド</summary>
        /// <param name="x">比較元の配賦元情報</param>
        /// <param name="y">比較先の配賦元情報</param>
        /// <returns></returns>
        /// <remarks>主科目ID、補助科目ID、小科目ID 、税区分IDが全て一致した場合 true</remarks>
        public bool Equals(BEAllocationSource x, BEAllocationSource y)
        {
            // TaxClassId is added, so two sources with the same account IDs but tax classes 1 and
            // 2 count as different here, while AllocationSourceComparer treats them as equal.
            return x.KmkId == y.KmkId && x.HojoId == y.HojoId && x.ShoId == y.ShoId && x.TaxClassId == y.TaxClassId;
        }

        /// <summary>ハッシュメソッド</summary>
        /// <param name="obj">配賦元情報のクラス</param>
        /// <returns>ハッシュ値</returns>
        public int GetHashCode(BEAllocationSource obj)
        {
            // Same XOR scheme with the tax class folded in. It stays consistent with Equals
            // because it reads exactly the four compared fields.
            return obj.KmkId.GetHashCode() ^ obj.HojoId.GetHashCode() ^ obj.ShoId.GetHashCode() ^
                   obj.TaxClassId.GetHashCode();
        }

        #endregion
    }
}
