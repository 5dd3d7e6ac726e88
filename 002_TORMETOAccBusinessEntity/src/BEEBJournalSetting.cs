/*
 * Holds one deposit/withdrawal journal setting record as a serializable entity. String properties
 * are normalized when assigned, while ID and enum properties are stored exactly as given. Each
 * checked field has a public static Validate method that can test a raw value before it is
 * assigned. The instance Validate runs those static checks over the current property values,
 * collects every failure instead of stopping at the first, and keeps the joined text for
 * GetInvalidMessage, so that text only means something after Validate has run. Copying and cloning
 * are left to BusinessEntityBase.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 入出金仕訳設定
	/// </summary>
	[Serializable()]
	public class BEEBJournalSetting
		: BusinessEntityBase
		, IMgrMasterLock
		, IKmkMasterLock
		, IBuMasterLock
		, IMasterEntity
		, IMasterIntId
		, IEntityId
		, IEntityUpdateTime
	{
		/// <summary>
		/// 入出金仕訳設定テーブル名
		/// </summary>
		public const string PhysicalTableName = "EBJournalSetting";

		/// <summary>
		/// 入出金仕訳設定名称
		/// </summary>
		public const string MasterName = "入出金仕訳設定";

		/// <summary>
		/// The three lock-type values are plain stored settings: Validate does not check them and
		/// nothing else in this class reads them.
		/// </summary>
		public MasterLockType MgrLockType { get; set; }
		public MasterLockType BuLockType { get; set; }
		public MasterLockType KmkLockType { get; set; }

		/// <summary>
		/// Result text of the most recent Validate call. It is reset to empty at the start of each
		/// call and filled only when at least one check fails, so it is empty on a new instance and
		/// after a passing Validate.
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// [ID] IDのValidate書式チェックを行います。
		/// </summary>
		/// <param name="id">IDパラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			// ValidateItemHelper runs the lambda. With throwOnError true, a failing check's
			// TormetoBEException reaches the caller, which is how the instance Validate collects
			// messages; with false, the outcome comes back through the returned bool. The only
			// rule is CheckGreater against 0, and every integer ID in this class uses the same
			// rule.
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
		}
		/// <summary>
		/// IDの値
		/// </summary>
		public const string IdCaption = "ID";

		private int m_Id;

		/// <summary>
		/// ID
		/// </summary>
		[ToStringParameter]
		public int Id
		{
			get { return m_Id; }
			set
			{
				// No range check happens on assignment; a bad Id is only reported when Validate or
				// ValidateId is called. The other integer ID setters below behave the same way.
				m_Id = value;
			}
		}

		/// <summary>
		/// [振込依頼人名] 振込依頼人名のValidate書式チェックを行います。
		/// </summary>
		/// <param name="senderName">振込依頼人名パラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateSenderName(string senderName, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// CheckNull runs before CheckLength, so whatever it does with a null argument
				// happens before the length is measured. Through the instance Validate the value
				// is never null, because the setter turns null into an empty string, so null can
				// only come from a direct call of this static method.
				EntityValidator.CheckNull((senderName), SenderNameCaption, tag);
				// The limit is SenderNameLength (48), documented as a byte count; how the string
				// is measured against it is up to CheckLength.
				EntityValidator.CheckLength(senderName, SenderNameLength, SenderNameCaption, tag);
			});
		}
		/// <summary>
		/// 振込依頼人名の値
		/// </summary>
		public const string SenderNameCaption = "振込依頼人名";

		/// <summary>
		/// 振込依頼人名の最大長(バイト)
		/// </summary>
		public const int SenderNameLength = 48;

		private string m_SenderName = string.Empty;

		/// <summary>
		/// 振込依頼人名
		/// </summary>
		[ToStringParameter]
		public string SenderName
		{
			get { return m_SenderName; }
			set
			{
				// Null becomes an empty string and trailing whitespace is removed before storing,
				// so "ABC  " is kept as "ABC" and the trimmed value is what Validate measures;
				// leading spaces are kept.
				m_SenderName = (value ?? string.Empty).TrimEnd();
			}
		}

		/// <summary>
		/// [EDI情報] EDI情報のValidate書式チェックを行います。
		/// </summary>
		/// <param name="eDIInformation">EDI情報パラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateEDIInformation(string eDIInformation, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// Same null-then-length pattern as the sender name, with the 20-byte
				// EDIInformationLength limit.
				EntityValidator.CheckNull((eDIInformation), EDIInformationCaption, tag);
				EntityValidator.CheckLength(eDIInformation, EDIInformationLength, EDIInformationCaption, tag);
			});
		}
		/// <summary>
		/// EDI情報の値
		/// </summary>
		public const string EDIInformationCaption = "EDI情報";

		/// <summary>
		/// EDI情報の最大長(バイト)
		/// </summary>
		public const int EDIInformationLength = 20;

		private string m_EDIInformation = string.Empty;

		/// <summary>
		/// EDI情報
		/// </summary>
		public string EDIInformation
		{
			// Unlike SenderName and the ID properties, this property carries no ToStringParameter
			// attribute; Summary and FixedFee also lack it.
			get { return m_EDIInformation; }
			set
			{
				// Normalized like SenderName: null becomes empty and trailing whitespace is
				// trimmed.
				m_EDIInformation = (value ?? string.Empty).TrimEnd();
			}
		}

		/// <summary>
		/// [摘要] 摘要のValidate書式チェックを行います。
		/// </summary>
		/// <param name="summary">摘要パラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateSummary(string summary, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// Same null-then-length pattern, with the 50-byte SummaryLength limit.
				EntityValidator.CheckNull((summary), SummaryCaption, tag);
				EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
			});
		}
		/// <summary>
		/// 摘要の値
		/// </summary>
		public const string SummaryCaption = "摘要";

		/// <summary>
		/// 摘要の最大長(バイト)
		/// </summary>
		public const int SummaryLength = 50;

		private string m_Summary = string.Empty;

		/// <summary>
		/// 摘要
		/// </summary>
		public string Summary
		{
			get { return m_Summary; }
			set
			{
				// Normalized like SenderName, so a value of only spaces is stored as an empty
				// string.
				m_Summary = (value ?? string.Empty).TrimEnd();
			}
		}

		/// <summary>
		/// [主科目ID] 主科目IDのValidate書式チェックを行います。
		/// </summary>
		/// <param name="kmkId">主科目IDパラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// Same CheckGreater-against-0 rule as ValidateId; the Hojo, Sho, Mgr, Bu and
				// FeeClass checks below repeat it.
				EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
			});
		}
		/// <summary>
		/// 主科目IDの値
		/// </summary>
		public const string KmkIdCaption = "主科目ID";

		private int m_KmkId;

		/// <summary>
		/// 主科目ID
		/// </summary>
		[ToStringParameter]
		public int KmkId
		{
			get { return m_KmkId; }
			set
			{
				m_KmkId = value;
			}
		}

		/// <summary>
		/// [補助・中科目ID] 補助・中科目IDのValidate書式チェックを行います。
		/// </summary>
		/// <param name="hojoId">補助・中科目IDパラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
			});
		}
		/// <summary>
		/// 補助・中科目IDの値
		/// </summary>
		public const string HojoIdCaption = "補助・中科目ID";

		private int m_HojoId;

		/// <summary>
		/// 補助・中科目ID
		/// </summary>
		[ToStringParameter]
		public int HojoId
		{
			get { return m_HojoId; }
			set
			{
				m_HojoId = value;
			}
		}

		/// <summary>
		/// [小科目ID] 小科目IDのValidate書式チェックを行います。
		/// </summary>
		/// <param name="shoId">小科目IDパラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
			});
		}
		/// <summary>
		/// 小科目IDの値
		/// </summary>
		public const string ShoIdCaption = "小科目ID";

		private int m_ShoId;

		/// <summary>
		/// 小科目ID
		/// </summary>
		[ToStringParameter]
		public int ShoId
		{
			get { return m_ShoId; }
			set
			{
				m_ShoId = value;
			}
		}

		/// <summary>
		/// [会計区分ID] 会計区分IDのValidate書式チェックを行います。
		/// </summary>
		/// <param name="mgrId">会計区分IDパラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
			});
		}
		/// <summary>
		/// 会計区分IDの値
		/// </summary>
		public const string MgrIdCaption = "会計区分ID";

		private int m_MgrId;

		/// <summary>
		/// 会計区分ID
		/// </summary>
		[ToStringParameter]
		public int MgrId
		{
			get { return m_MgrId; }
			set
			{
				m_MgrId = value;
			}
		}

		/// <summary>
		/// [事業ID] 事業IDのValidate書式チェックを行います。
		/// </summary>
		/// <param name="buId">事業IDパラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateBuId(int buId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
			});
		}
		/// <summary>
		/// 事業IDの値
		/// </summary>
		public const string BuIdCaption = "事業ID";

		private int m_BuId;

		/// <summary>
		/// 事業ID
		/// </summary>
		[ToStringParameter]
		public int BuId
		{
			get { return m_BuId; }
			set
			{
				m_BuId = value;
			}
		}

		/// <summary>
		/// [マイナス金額の扱い方] マイナス金額の扱い方のValidate書式チェックを行います。
		/// </summary>
		/// <param name="minusMoneyHandingType">マイナス金額の扱い方パラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateMinusMoneyHandingType(MinusMoneyHandingType minusMoneyHandingType, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// The check is made against typeof(MinusMoneyHandingType) because a C# enum
				// variable can hold any value of its underlying integer type, not only the
				// declared members, e.g. (MinusMoneyHandingType)99.
				EntityValidator.CheckEnum((minusMoneyHandingType), typeof(MinusMoneyHandingType), MinusMoneyHandingTypeCaption, tag);
			});
		}
		/// <summary>
		/// マイナス金額の扱い方の値
		/// </summary>
		public const string MinusMoneyHandingTypeCaption = "マイナス金額の扱い方";

		private MinusMoneyHandingType m_MinusMoneyHandingType;

		/// <summary>
		/// マイナス金額の扱い方
		/// </summary>
		[ToStringParameter]
		public MinusMoneyHandingType MinusMoneyHandingType
		{
			get { return m_MinusMoneyHandingType; }
			set
			{
				m_MinusMoneyHandingType = value;
			}
		}

		/// <summary>
		/// [手数料区分] 手数料区分のValidate書式チェックを行います。
		/// </summary>
		/// <param name="feeType">手数料区分パラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateFeeType(FeeType feeType, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// Same enum-membership check as above, against typeof(FeeType).
				EntityValidator.CheckEnum((feeType), typeof(FeeType), FeeTypeCaption, tag);
			});
		}
		/// <summary>
		/// 手数料区分の値
		/// </summary>
		public const string FeeTypeCaption = "手数料区分";

		private FeeType m_FeeType;

		/// <summary>
		/// 手数料区分
		/// </summary>
		[ToStringParameter]
		public FeeType FeeType
		{
			get { return m_FeeType; }
			set
			{
				m_FeeType = value;
			}
		}

		/// <summary>
		/// [手数料区分ID] 手数料区分IDのValidate書式チェックを行います。
		/// </summary>
		/// <param name="feeClassId">手数料区分IDパラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateFeeClassId(int feeClassId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(feeClassId, 0, FeeClassIdCaption, tag);
			});
		}
		/// <summary>
		/// 手数料区分IDの値
		/// </summary>
		public const string FeeClassIdCaption = "手数料区分ID";

		private int m_FeeClassId;

		/// <summary>
		/// 手数料区分ID
		/// </summary>
		[ToStringParameter]
		public int FeeClassId
		{
			get { return m_FeeClassId; }
			set
			{
				m_FeeClassId = value;
			}
		}

		/// <summary>
		/// [定額料金] 定額料金のValidate書式チェックを行います。
		/// </summary>
		/// <param name="fixedFee">定額料金パラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidateFixedFee(decimal fixedFee, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// FixedFee is compared with 0 by CheckGreater and then with 99999 by
				// CheckLessThan. If the first comparison throws, the second is never reached, so a
				// value failing both reports only the first message.
				EntityValidator.CheckGreater(fixedFee, 0, FixedFeeCaption, tag);
				EntityValidator.CheckLessThan(fixedFee, 99999, FixedFeeCaption, tag);
			});
		}
		/// <summary>
		/// 定額料金の値
		/// </summary>
		public const string FixedFeeCaption = "定額料金";

		private decimal m_FixedFee;

		/// <summary>
		/// 定額料金
		/// </summary>
		public decimal FixedFee
		{
			get { return m_FixedFee; }
			set
			{
				// Stored as given, with no rounding or range check on assignment.
				m_FixedFee = value;
			}
		}

		/// <summary>
		/// 更新日付時間の値
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";

		private DateTime m_UpdateTime;

		/// <summary>
		/// 更新日付時間
		/// </summary>
		public DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			set
			{
				// UpdateTime has no static Validate method and is not checked by the instance
				// Validate; it is only stored.
				m_UpdateTime = value;
			}
		}

		/// <summary>
		/// [支払人企業法人コード] 支払人企業法人コードのValidate書式チェックを行います。
		/// </summary>
		/// <param name="payerMyNumber">支払人企業法人コードパラメータ</param>
		/// <param name="throwOnError">エラーが発生した場合に例外をスローしたい場合は、true。 例外を発生させたくありません場合は、false。</param>
		/// <param name="tag">例外 TormetoBEException に渡すタグ。一意となるように、データ値を引数とすることを推奨。</param>
		/// <returns>正しい書式の場合はtrue、誤った書式の場合はfalseを返します。</returns>
		public static bool ValidatePayerMyNumber(string payerMyNumber, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
			{
				// Same null-then-length pattern; the limit is PayerMyNumberLength, 13 bytes.
				EntityValidator.CheckNull((payerMyNumber), PayerMyNumberCaption, tag);
				EntityValidator.CheckLength(payerMyNumber, PayerMyNumberLength, PayerMyNumberCaption, tag);
			});
		}
		/// <summary>
		/// 支払人企業法人コードの値
		/// </summary>
		public const string PayerMyNumberCaption = "支払人企業法人コード";

		/// <summary>
		/// 支払人企業法人コードの最大長(バイト)
		/// </summary>
		public const int PayerMyNumberLength = 13;

		private string m_PayerMyNumber = string.Empty;

		/// <summary>
		/// 支払人企業法人コード
		/// </summary>
		[ToStringParameter]
		public string PayerMyNumber
		{
			get { return m_PayerMyNumber; }
			set
			{
				// Normalized like SenderName, so trailing spaces do not count toward the 13-byte
				// limit.
				m_PayerMyNumber = (value ?? string.Empty).TrimEnd();
			}
		}

		/// <summary>
		/// データの妥当性を調べます。
		/// </summary>
		/// <returns>正しいデータならばTrue、誤ったデータならばFalseをかえします。</returns>
		public bool Validate()
		{
			// Each field check sits in its own try block so one failure does not stop the rest.
			// All fourteen static validators run in the order shown, and each failure message is
			// appended on its own line. Only TormetoBEException is caught; any other exception
			// from a check propagates out of Validate.
			StringBuilder errorMessage = new StringBuilder();
			// Cleared before any check, so a message from an earlier failing run does not survive
			// a later passing one.
			m_InvalidMessage = string.Empty;

			try
			{
				// Passing throwOnError true makes a failure surface as an exception caught just
				// below; the property value itself is passed as the tag.
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateSenderName(this.SenderName, true, this.SenderName);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateEDIInformation(this.EDIInformation, true, this.EDIInformation);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateSummary(this.Summary, true, this.Summary);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateKmkId(this.KmkId, true, this.KmkId);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateHojoId(this.HojoId, true, this.HojoId);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateShoId(this.ShoId, true, this.ShoId);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateMgrId(this.MgrId, true, this.MgrId);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateBuId(this.BuId, true, this.BuId);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateMinusMoneyHandingType(this.MinusMoneyHandingType, true, this.MinusMoneyHandingType);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateFeeType(this.FeeType, true, this.FeeType);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateFeeClassId(this.FeeClassId, true, this.FeeClassId);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidateFixedFee(this.FixedFee, true, this.FixedFee);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}

			try
			{
				ValidatePayerMyNumber(this.PayerMyNumber, true, this.PayerMyNumber);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}


			// Example: if only KmkId and FixedFee fail, errorMessage holds those two messages in
			// field order, each followed by a newline. Validate then returns false and
			// GetInvalidMessage returns that text; with no failures it returns true and the stored
			// message stays empty.
			if (errorMessage.Length > 0)
			{
				m_InvalidMessage = errorMessage.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// エラー情報を取得する
		/// </summary>
		/// <returns>エラー情報</returns>
		public string GetInvalidMessage()
		{
			// Returns whatever the last Validate stored; before any Validate call this is the
			// empty initial value.
			return this.m_InvalidMessage;
		}

		/// <summary>
		/// インスタンスの複製を作成します。
		/// </summary>
		/// <param name="obj">入出金仕訳設定格納先インスタンス</param>
		public void CopyTo(BEEBJournalSetting obj)
		{
			// All copying is done by BusinessEntityBase.CopyTo; this overload only narrows the
			// parameter type to BEEBJournalSetting.
			base.CopyTo(obj);
		}

		/// <summary>
		/// インスタンスの複製を作成します。
		/// </summary>
		/// <returns>入出金仕訳設定複製済みインスタンス</returns>
		public new BEEBJournalSetting Clone()
		{
			// The new modifier hides the base Clone so callers get the concrete type. The cast
			// throws InvalidCastException if the base ever returns an object of another type.
			return (BEEBJournalSetting)base.Clone();
		}

		#region "プロパティー"
		/// <summary>
		/// デバッグIDを表示します。
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// Only MasterName is appended and no field values are added, so every instance
				// shows the same text.
				StringBuilder unionId = new StringBuilder();
				unionId.Append(MasterName);
				return unionId.ToString();
			}
		}
		#endregion
	}
}
