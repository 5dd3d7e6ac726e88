/*
 * Holds one tax class master record: a code, name and caption, a rate, a usage date range, links
 * to related tax class IDs, and invoice transitional settings. The property setters normalize
 * strings as values arrive. Each field has a static Validate method that wraps EntityValidator
 * checks in BusinessEntityBase.ValidateItemHelper, so callers can check a single value before it
 * is stored. The instance Validate runs those same static checks on its own fields with
 * throwOnError true and collects every failure message. It stores that text for GetInvalidMessage,
 * so GetInvalidMessage only reports something after Validate has run. Copying and cloning are left
 * entirely to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 役割　：
	/// 引数　：
	/// 備考　：
	/// </summary>
	[Serializable]
	public class BETaxClass : BusinessEntityBase, ICloneable, IMasterEntity, IMasterIntId, IEntityId, IMasterCode, IEntityUpdateTime, IStandardMasterEntity
	{
		/// <summary>
		/// Two characters long, so it fits CodeLength exactly and uses only characters that
		/// CodePattern allows; it therefore passes ValidateCode.
		/// </summary>
		public const string UnrelatedConsumptionTaxCode = "00";
		/// <summary>
		/// CheckCode requires the first match of this class to cover the whole input, so it acts as
		/// a full-string filter even though it has no anchors. The error message it raises
		/// describes the allowed set as half-width uppercase letters, half-width kana and digits.
		/// </summary>
		private const string CodePattern = @"[A-Z｡-ﾟ0-9]+";

		#region 定数
		/// <summary>
		/// テーブル名
		/// </summary>
		public const string PhysicalTableName = "TaxClass";

		/// <summary>
		/// マスターエンティティ
		/// </summary>
		public const string MasterName = "税区分";
		#region 税区分ID {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string IdCaption = "税区分ID";						//キャプション
		#endregion

		#region 税区分コード {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string CodeCaption = 												//キャプション
			"税区分コード";
		/// <summary>
		/// This is an exact length, not a maximum: ValidateCode passes it to CheckEqualLength, so a
		/// one-character code such as "1" fails even though it is shorter than the limit.
		/// </summary>
		public const int CodeLength = 2;												//最大長
		#endregion

		#region 税区分名 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string NameCaption = 												//キャプション
			"税区分名";
		/// <summary>
		/// This is an upper bound only; ValidateName separately rejects an empty name through
		/// CheckEmpty.
		/// </summary>
		public const int NameLength = 14;												//最大長
		#endregion

		#region 説明文 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string CaptionCaption = 											//キャプション
			"説明文";
		/// <summary>
		/// Caption gets only a null check and this length check, so an empty caption passes
		/// validation.
		/// </summary>
		public const int CaptionLength = 40;											//最大長
		#endregion

		#region 税率 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string RateCaption = 									//キャプション
			"税率";
		#endregion

		#region 集計先科目属性ID {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string TargetKmkAttributeIdCaption = "集計先科目属性ID";						//キャプション
		#endregion

		#region 使用開始日 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string StartDateCaption = "使用開始日";						//キャプション
		#endregion

		#region 使用終了日 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string EndDateCaption = "使用終了日";						//キャプション
		#endregion

		#region 改正後税区分ID {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string RevisedIdCaption = "改正後税区分ID";						//キャプション
		#endregion

		#region 表示制御区分 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string DisplayModeCaption = "表示区分";				//キャプション
		#endregion

		#region 参照ウィンドウ表示グループ {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string RefGroupTypeCaption = "参照ウィンドウ表示グループ";		//キャプション
		#endregion

		#region 消費税管理別表示区分 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string ItemizedDisplayModeCaption = "消費税管理別表示区分";				//キャプション
		#endregion

		#region 貸借区分 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string DrCrModeCaption = "貸借区分";				        	//キャプション
		#endregion

		#region 税額計算集計キー {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string TaxCalcOrderNumberCaption = "消費税集計表での並び順";				//キャプション
		#endregion

		#region 更新日時 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string UpdateTimeCaption = "更新日付時間";					//キャプション
		#endregion

		#region 前身ID {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string PriorIdCaption = "改正前税区分ID";						//キャプション
		#endregion

		#region 税率軽減区分 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string ReducedTaxRateModeCaption = "軽減税率区分";				//キャプション
		#endregion

		#region 標準税率税区分ID {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string StandardTaxRateIdCaption = "標準税率税区分ID";				//キャプション
		#endregion

		#region インボイス適格対象税区分ID {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string InvoiceEligibleIdCaption = "インボイス適格税区分ID";          //キャプション
		#endregion

		#region 発行事業者以外又は登録番号なしから受けた金額用対象税区分ID {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string InvoiceIneligibleTransitionalNotApplicableIdCaption = "インボイス非適格経過措置なし税区分ID";			//キャプション
		#endregion

		#region 発行事業者以外又は登録番号なしから受けた金額用対象税区分ID {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string InvoiceIneligibleTransitionalApplicableIdCaption = "インボイス非適格経過措置あり税区分ID";		//キャプション
		#endregion

		#region 発行事業者以外又は登録番号なしから受けた金額用対象税区分開始日 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string InvoiceTransitionalApplicableStartDateCaption = "インボイス経過措置開始日";			//キャプション
		#endregion

		#region インボイス経過措置控除率 {プロパティ}
		// 登録時期	：Foundation作成
		// 初期値	：なし
		// 取りうる値	：[IX_002]

		public const string InvoiceTransitionalApplicableDeductionRateCaption = "インボイス経過措置控除率";			//キャプション
		#endregion

		#region 日付範囲 {プロパティ}

		///	制度開始年月日
		public static IntDate MinDate
		{
			// Lower bound of every date range check in this class. It equals the defaults of
			// m_StartDate and m_InvoiceTransitionalApplicableStartDate, so a fresh entity sits on
			// the boundary. A new IntDate is built on each read.
			get
			{
                return new IntDate(18680908);
			}
		}

        ///	最大値
		public static IntDate MaxDate
		{
			// Upper bound for the same date range checks; it equals the default of m_EndDate.
			get
			{
                return new IntDate(20871231);
			}
		}

        /// <summary>
        /// These are static readonly, so they are built once at type initialization, unlike MinDate
        /// and MaxDate, which build a new IntDate on every read.
        /// </summary>
        public static readonly IntDate Applied8PercentDate = new IntDate(20140401);
        public static readonly IntDate AppliedReverseChargeDate = new IntDate(20151001);
        public static readonly IntDate Applied10PercentDate = new IntDate(20191001);
        public static readonly IntDate AppliedInvoiceTransitionalApplicableStartDate = new IntDate(20231001);
        #endregion

        #region NullOrEmpty 消費税区分名エンティティのNullまたはEmptyか
        /// <summary>
        /// 消費税区分名エンティティのNullまたはEmptyか
        /// </summary>
        /// <param name="beTaxClass">確認する消費税区分エンティティ</param>
        /// <returns>True:NullまたはEmpty/False:NullまたはEmptyではない</returns>
        public static bool IsNullOrEmpty(BETaxClass beTaxClass)
        {
            // Compares by reference with the shared Empty instance. A freshly constructed
            // BETaxClass with identical default values therefore still counts as not empty.
            return (beTaxClass == null || object.ReferenceEquals(beTaxClass, Empty));
        }
        #endregion

        /// <summary>
        /// 空(Null)の消費税区分名エンティティ
        /// </summary>
        internal static readonly BETaxClass Empty = new BETaxClass();
		#endregion

		#region Field
		/// <summary>
		/// 税区分ID
		/// </summary>
		private int		m_Id;
		/// <summary>
		/// 税区分コード
		/// </summary>
		private string	m_Code = string.Empty;
		/// <summary>
		/// 税区分名
		/// </summary>
		private string	m_Name = string.Empty;
		/// <summary>
		/// 説明文
		/// </summary>
		private string	m_Caption = string.Empty;
		/// <summary>
		/// 税率
		/// </summary>
		private decimal m_Rate;
		/// <summary>
		/// 集計先科目属性ID
		/// </summary>
		private int		m_TargetKmkAttributeId;
		/// <summary>
		/// 使用開始日
		/// </summary>
		private IntDate m_StartDate = new IntDate( 18680908 );
		/// <summary>
		/// 使用終了日
		/// </summary>
		private IntDate m_EndDate = new IntDate( 20871231 );
		/// <summary>
		/// 改正後税区分ID
		/// </summary>
		private int		m_RevisedId;
		/// <summary>
		/// 表示区分
		/// </summary>
		private bool	m_DisplayMode;
		/// <summary>
		/// 参照ウィンドウ表示グループ
		/// </summary>
		private RefGroupType m_RefGroupType;
		/// <summary>
		/// 軽減対象税率管理表に表示□
		/// </summary>
		private bool	m_ItemizedDisplayMode;
		/// <summary>
		/// 貸借区分
		/// </summary>
		private DrCrMode m_DrCrMode;
		/// <summary>
		/// 消費税集計表での並び順
		/// </summary>
		private int m_TaxCalcOrderNumber;
		/// <summary>
		/// 更新日付時刻
		/// </summary>
		private DateTime m_UpdateTime;
		/// <summary>
		/// Predecessor tax class ID; its caption constant is PriorIdCaption, and ValidatePriorId
		/// checks it against 0.
		/// </summary>
		private int		m_PriorId;
		/// <summary>
		/// 軽減税率区分
		/// </summary>
		private bool	m_ReducedTaxRateMode;
		/// <summary>
		/// 標準税率税区分ID
		/// </summary>
		private int		m_StandardTaxRateId;
		/// <summary>
		/// インボイス適格対象税区分ID
		/// </summary>
		private int m_InvoiceEligibleId;
		/// <summary>
		/// 発行事業者以外又は登録番号なしから受けた金額用対象税区分ID
		/// </summary>
		private int m_InvoiceIneligibleTransitionalNotApplicableId;
		/// <summary>
		/// 発行事業者以外又は登録番号なしから受けた金額用対象税区分ID
		/// </summary>
		private int m_InvoiceIneligibleTransitionalApplicableId;
		/// <summary>
		/// 電子インボイスの経過措置開始日
		/// </summary>
		private IntDate m_InvoiceTransitionalApplicableStartDate = new IntDate(18680908);
		/// <summary>
		/// インボイス経過措置控除率
		/// </summary>
		private decimal m_InvoiceTransitionalApplicableDeductionRate = new decimal(10, 0, 0, false, 1);
		/// <summary>
		/// 検証結果メッセージ
		/// </summary>
		private string			m_InvalidMessage = string.Empty;
		#endregion

		#region ctor
		/// <summary>
		/// new時に呼び出される。
		/// </summary>
		public BETaxClass()
		{
		}
		#endregion

		#region Property
		/// <summary>
		/// 主キー
		/// </summary>
		[ToStringParameter]
		public int Id
		{
			get { return(this.m_Id); }
			set { this.m_Id = value; }
		}

		/// <summary>
		/// 税区分コード
		/// </summary>
		[ToStringParameter]
		public string Code
		{
			get { return m_Code; }
			set
			{
				// A null value becomes an empty string and trailing whitespace is trimmed, so "01
				// " is stored as "01" and the getter never returns null. Later validation
				// therefore measures length on the trimmed text.
				string val = value ?? string.Empty;
				m_Code = val.TrimEnd();
			}
		}

		/// <summary>
		/// 税区分名
		/// </summary>
		[ToStringParameter]
		public string Name
		{
			get { return m_Name; }
			set
			{
				// Same normalization as Code, so ValidateName sees "  " stored as an empty string
				// and rejects it through CheckEmpty.
				string val = value ?? string.Empty;
				m_Name = val.TrimEnd();
			}
		}

		/// <summary>
		/// 説明文
		/// </summary>
		public string Caption
		{
			get { return m_Caption; }
			set
			{
				// Same normalization as Code and Name; because Caption has no emptiness check, a
				// null assignment ends up as a valid empty caption.
				string val = value ?? string.Empty;
				m_Caption = val.TrimEnd();
			}
		}

		/// <summary>
		/// 税率
		/// </summary>
		public decimal Rate
		{
			get { return m_Rate; }
			set { m_Rate = value; }
		}
		
        /// <summary>
		/// 集計先科目属性ID
		/// </summary>
		[ToStringParameter]
		[XmlIgnore]
		public int TargetKmkAttributeId
		{
			// Marked XmlIgnore, as are DrCrMode, TaxCalcOrderNumber and UpdateTime, so
			// XmlSerializer output leaves these four properties out.
			get { return(this.m_TargetKmkAttributeId); }
			set { this.m_TargetKmkAttributeId = value; }
		}

		/// <summary>
		/// 使用開始日
		/// </summary>
		public IntDate StartDate
		{
			// No check runs on assignment; Validate later compares the value only with MinDate and
			// MaxDate.
			get { return(this.m_StartDate); }
			set { this.m_StartDate = value; }
		}

		/// <summary>
		/// 使用終了日
		/// </summary>
		public IntDate EndDate
		{
			// Defaults to the same value as MaxDate, so an untouched entity passes ValidateEndDate
			// at the upper edge.
			get { return(this.m_EndDate); }
			set { this.m_EndDate = value; }
		}

		/// <summary>
		/// 改正後税区分ID
		/// </summary>
		[ToStringParameter]
		public int RevisedId
		{
			get { return(this.m_RevisedId); }
			set { this.m_RevisedId = value; }
		}

		/// <summary>
		/// 表示区分
		/// </summary>
		public bool DisplayMode
		{
			get { return(this.m_DisplayMode); }
			set { this.m_DisplayMode = value; }
		}

		/// <summary>
		/// 参照ウィンドウ表示グループ
		/// </summary>
		[ToStringParameter]
		public RefGroupType RefGroupType
		{
			get { return(this.m_RefGroupType); }
			set { this.m_RefGroupType = value; }
		}

		/// <summary>
		/// 軽減対象税率管理表に表示□
		/// </summary>
		public bool ItemizedDisplayMode
		{
			get { return(this.m_ItemizedDisplayMode); }
			set { this.m_ItemizedDisplayMode = value; }
		}

		/// <summary>
		/// 貸借区分
		/// </summary>
		[XmlIgnore]
		public DrCrMode DrCrMode
		{
			get { return(this.m_DrCrMode); }
			set { this.m_DrCrMode = value; }
		}

		/// <summary>
		/// 消費税集計表での並び順
		/// </summary>
		[XmlIgnore]
		public int TaxCalcOrderNumber
		{
			get { return(this.m_TaxCalcOrderNumber); }
			set { this.m_TaxCalcOrderNumber = value; }
		}

		/// <summary>
		/// 更新日付時刻
		/// </summary>
		[XmlIgnore]
		public DateTime UpdateTime
		{
			get { return(this.m_UpdateTime); }
			set { this.m_UpdateTime = value; }
		}

		/// <summary>
		/// 前身ID
		/// </summary>
		[ToStringParameter]
		public int PriorId
		{
			get { return(this.m_PriorId); }
			set { this.m_PriorId = value; }
		}

		/// <summary>
		/// 軽減税率区分
		/// </summary>
		public bool ReducedTaxRateMode
		{
			get { return(this.m_ReducedTaxRateMode); }
			set { this.m_ReducedTaxRateMode = value; }
		}

		/// <summary>
		/// 標準税率税区分ID
		/// </summary>
		[ToStringParameter]
		public int StandardTaxRateId
		{
			get { return(this.m_StandardTaxRateId); }
			set { this.m_StandardTaxRateId = value; }
		}

		/// <summary>
		/// インボイス適格対象税区分ID
		/// </summary>
		[ToStringParameter]
		public int InvoiceEligibleId
		{
			// This and the two following IDs refer to other tax class records; in Validate each is
			// checked against 1, not 0.
			get { return (this.m_InvoiceEligibleId); }
			set { this.m_InvoiceEligibleId = value; }
		}

		/// <summary>
		/// 発行事業者以外又は登録番号なしから受けた金額用対象税区分ID
		/// </summary>
		[ToStringParameter]
		public int InvoiceIneligibleTransitionalNotApplicableId
		{
			get { return (this.m_InvoiceIneligibleTransitionalNotApplicableId); }
			set { this.m_InvoiceIneligibleTransitionalNotApplicableId = value; }
		}

		/// <summary>
		/// 発行事業者以外又は登録番号なしから受けた金額用対象税区分ID
		/// </summary>
		[ToStringParameter]
		public int InvoiceIneligibleTransitionalApplicableId
		{
			get { return (this.m_InvoiceIneligibleTransitionalApplicableId); }
			set { this.m_InvoiceIneligibleTransitionalApplicableId = value; }
		}

		/// <summary>
		/// インボイス経過措置開始日
		/// </summary>
		public IntDate InvoiceTransitionalApplicableStartDate
		{
			// Defaults to the same value as MinDate and is validated against the same MinDate to
			// MaxDate window as the usage dates.
			get { return(this.m_InvoiceTransitionalApplicableStartDate); }
			set { this.m_InvoiceTransitionalApplicableStartDate = value; }
		}

		/// <summary>
		/// インボイス経過措置控除率
		/// </summary>
		public decimal InvoiceTransitionalApplicableDeductionRate
		{
			// Defaults to 1.0, because the field is initialized with new decimal(10, 0, 0, false,
			// 1), which is 10 scaled by one decimal place. Validate applies no check to it.
			get { return (this.m_InvoiceTransitionalApplicableDeductionRate); }
			set { this.m_InvoiceTransitionalApplicableDeductionRate = value; }
		}
		#endregion

		#region GetInvalidMessage
		/// <summary>
		/// エンティティを部分的にチェックしたときの不正メッセージを取得する
		/// </summary>
		/// <returns>不正メッセージ/不正項目なし時はstring.Empty</returns>
		public string GetInvalidMessage()
		{
			// Returns the text stored by the most recent Validate call. It is empty before the
			// first call and after a passing call; otherwise it holds one line per failed check.
			return m_InvalidMessage;
		}
		#endregion

		#region コピー・複製
		/// <summary>
		/// クローンを作成する
		/// </summary>
		/// <param name="obj">クローン生成先</param>
		public void CopyTo(BETaxClass obj)
		{
			// All copying is done by the base class; this overload only narrows the parameter type
			// to BETaxClass.
			base.CopyTo(obj);
		}

		/// <summary>
		/// クローンを作成する
		/// </summary>
		public new BETaxClass Clone()
		{
			// Hides the base Clone with new and casts its result, so callers get a typed
			// BETaxClass without writing a cast.
			return (BETaxClass)base.Clone();
		}
		#endregion

		/// <summary>
		/// エンティティ表示用の文字列を取得(読み取り専用)
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// Uses Caption rather than Name: Code "10" with Caption "課税" gives "税区分 [10 課税]",
				// and an empty caption gives "税区分 [10 ]".
				StringBuilder sb = new StringBuilder();
				sb.Append("税区分" + " [");
				sb.Append(Code);
				sb.Append(" ");
				sb.Append(Caption);
				sb.Append("]");
				return sb.ToString();
			}
		}

		#region 入力検証
		/// <summary>
		/// Every static Validate method follows this shape: the lambda holds the EntityValidator
		/// checks, ValidateItemHelper receives throwOnError, and the caption and tag are passed
		/// through to each check. The instance Validate passes true and catches TormetoBEException.
		/// </summary>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
		}

		private static void CheckCode(string target, string itemName, object tag)
		{
			// A new Regex is built on each call rather than cached.
			var patternExpr = new Regex(CodePattern);

			// Regex.Match returns the first match, so its length equals the input length only when
			// every character is allowed. "A1" matches with length 2 and passes; "a1" first
			// matches "1" with length 1 and throws. An empty string gives a failed match of length
			// 0, which equals the input length and passes here.
			if (patternExpr.Match(target).Length != target.Length)
			{
				// The fallback text only changes the message; the exception still receives the
				// original itemName, even when that is null or empty.
				string name = itemName;
				if (string.IsNullOrEmpty(name))
				{
					name = "この項目";
				}
				throw new TormetoBEStringRegexException(itemName,
					string.Format("{0}に半角大文字アルファベット、半角カナ、数字以外を入力することはできません。",
						name),
					tag,
					CodePattern
				);
			}
		}

		public static bool ValidateCode(string code, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// The checks run in this order, and CheckCode comes last; CheckCode calls
				// Regex.Match, which throws ArgumentNullException for null input.
				EntityValidator.CheckNull(code, CodeCaption, tag);
				EntityValidator.CheckEqualLength(code, CodeLength, true, CodeCaption, tag);
				EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
				CheckCode(code, CodeCaption, tag);
			});
		}

		public static bool ValidateName(string name, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(name, NameCaption, tag);
				EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
				EntityValidator.CheckEmpty(name, NameCaption, tag);
			});
		}

		public static bool ValidateCaption(string caption, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(caption, CaptionCaption, tag);
				EntityValidator.CheckLength(caption, CaptionLength, CaptionCaption, tag);
			});
		}

		public static bool ValidateTargetKmkAttributeId(int targetKmkAttributeId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// Like Id, RevisedId and PriorId, this ID is compared against 0.
				EntityValidator.CheckGreater(targetKmkAttributeId, 0, TargetKmkAttributeIdCaption, tag);
			});
		}
	
		public static bool ValidateStartDate(IntDate startDate, bool throwOnError, object tag)
		{
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // Start and end dates are both checked against the same MinDate to MaxDate window;
                // nothing here relates StartDate to EndDate.
                EntityValidator.CheckDateRange(startDate, MinDate, MaxDate, true, StartDateCaption, tag);
            });
		}

		public static bool ValidateEndDate(IntDate endDate, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckDateRange(endDate, MinDate, MaxDate, true, EndDateCaption, tag);
			});
		}

		public static bool ValidateRevisedId(int revisedId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(revisedId, 0, RevisedIdCaption, tag);
			});
		}

		public static bool ValidateRefGroupType(RefGroupType refGroupType, bool throwOnError , object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(refGroupType, typeof(RefGroupType), RefGroupTypeCaption, tag);
			});
		}

		public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
			});
		}

		public static bool ValidatePriorId(int priorId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(priorId, 0, PriorIdCaption, tag);
			});
		}

		public static bool ValidateStandardTaxRateId(int standardTaxRateId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// The threshold here is 1, while Id, TargetKmkAttributeId, RevisedId and PriorId
				// use 0; the three invoice ID checks below also use 1.
				EntityValidator.CheckGreater(standardTaxRateId, 1, StandardTaxRateIdCaption, tag);
			});
		}

		public static bool ValidateInvoiceEligibleId(int invoiceEligibleId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(invoiceEligibleId, 1, InvoiceEligibleIdCaption, tag);
			});
		}

		public static bool ValidateInvoiceIneligibleTransitionalNotApplicableId(int invoiceIneligibleTransitionalNotApplicableId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(invoiceIneligibleTransitionalNotApplicableId, 1, InvoiceIneligibleTransitionalNotApplicableIdCaption, tag);
			});
		}

		public static bool ValidateInvoiceIneligibleTransitionalApplicableId(int invoiceIneligibleTransitionalApplicableId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(invoiceIneligibleTransitionalApplicableId, 1, InvoiceIneligibleTransitionalApplicableIdCaption, tag);
			});
		}

		public static bool ValidateInvoiceTransitionalApplicableStartDate(IntDate invoiceTransitionalApplicableStartDate, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// The invoice transitional start date shares the MinDate to MaxDate window, and
				// its field default equals MinDate.
				EntityValidator.CheckDateRange(invoiceTransitionalApplicableStartDate, MinDate, MaxDate, true, InvoiceTransitionalApplicableStartDateCaption, tag);
			});
		}

		/// <summary>
		/// Runs each field check separately, so one failure does not stop the rest, and passes the
		/// field value itself as the tag. Rate, DisplayMode, ItemizedDisplayMode,
		/// TaxCalcOrderNumber, UpdateTime, ReducedTaxRateMode and the deduction rate are not
		/// checked here.
		/// </summary>
		public bool Validate()
		{
			var ret = new StringBuilder();
			// Cleared first so that a message left by an earlier failed run does not survive a
			// later passing run.
			m_InvalidMessage = string.Empty;

			// Only TormetoBEException is caught; any other exception type leaves Validate with
			// m_InvalidMessage still empty from the reset above.
			try { ValidateId(this.Id, true, this.Id); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			// The code reaching here is already trimmed by the Code setter, so trailing spaces
			// never cause a length failure.
			try { ValidateCode(this.Code, true, this.Code); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

            try { ValidateName(this.Name, true, this.Name); }
            catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

            try { ValidateCaption(this.Caption, true, this.Caption); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateTargetKmkAttributeId(this.TargetKmkAttributeId, true, this.TargetKmkAttributeId); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateStartDate(this.StartDate, true, this.StartDate); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateEndDate(this.EndDate, true, this.EndDate); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateRevisedId(this.RevisedId, true, this.RevisedId); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateRefGroupType(this.RefGroupType, true, this.RefGroupType); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidatePriorId(this.PriorId, true, this.PriorId); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateStandardTaxRateId(this.StandardTaxRateId, true, this.StandardTaxRateId); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateInvoiceEligibleId(this.InvoiceEligibleId, true, this.InvoiceEligibleId); }
            catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

            try { ValidateInvoiceIneligibleTransitionalNotApplicableId(this.InvoiceIneligibleTransitionalNotApplicableId, true, this.InvoiceIneligibleTransitionalNotApplicableId); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateInvoiceIneligibleTransitionalApplicableId(this.InvoiceIneligibleTransitionalApplicableId, true, this.InvoiceIneligibleTransitionalApplicableId); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			try { ValidateInvoiceTransitionalApplicableStartDate(this.InvoiceTransitionalApplicableStartDate, true, this.InvoiceTransitionalApplicableStartDate); }
			catch (TormetoBEException ex) { ret.AppendLine(ex.Message); }

			// Each message was added with AppendLine, so two failing fields produce two lines; a
			// non-empty builder means at least one check failed.
			if (0 < ret.Length)
			{
				m_InvalidMessage = ret.ToString();
				return false;
			}

			return true;
		}
		#endregion
	}
}
