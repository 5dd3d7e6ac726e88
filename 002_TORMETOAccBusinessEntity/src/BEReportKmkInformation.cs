/*
 * Holds one record stored under the ReportKmkInformation table name: a program ID, report kind and
 * item, an attribute link number, four code strings, a fund-mode flag and an update time. Each
 * field has a public static Validate* method that runs EntityValidator checks inside a delegate
 * passed to ValidateItemHelper, so a candidate value can be checked before it is assigned. The
 * instance Validate calls every one of them with throwOnError true, catches each
 * TormetoBEException and gathers the messages into m_InvalidMessage, which GetInvalidMessage
 * returns afterwards. String setters turn null into an empty string and trim trailing whitespace,
 * so the checks always see the stored, trimmed values. Copying and cloning are left to
 * BusinessEntityBase.
 */
using System;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 帳票別集計科目情報
	/// </summary>
	[Serializable]
	public class BEReportKmkInformation
		: BusinessEntityBase, ICloneable, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
	{

		#region 物理的テーブル名
		/// <summary>
		/// 物理的テーブル名
		/// </summary>
		public const string PhysicalTableName = "ReportKmkInformation";
		#endregion

		#region エンティティ名

		/// <summary>
		/// マスタ名
		/// </summary>
		public const string MasterName = "帳票別集計科目情報";
		#endregion

		#region IdID

		/// <summary>
		/// IdID
		/// </summary>
		public const string IdCaption = "ID";

		#region Id
		/// <summary>
		/// Id
		/// </summary>
		private Int32 m_Id;	
		#endregion

		#endregion

		#region 処理ID

		/// <summary>
		/// 処理ID
		/// </summary>
		public const string ProgramIdCaption = "処理ID";

		/// <summary>
		/// 処理ID
		/// </summary>
		public const int ProgramIdLength = 4;

		#region ProgramId
		/// <summary>
		/// ProgramId
		/// </summary>
		private string m_ProgramId = string.Empty;	
		#endregion

		#endregion

		#region 帳票種類

		/// <summary>
		/// 帳票種類
		/// </summary>
		public const string ReportKindCaption = "帳票種類";

		#region ReportKind
		/// <summary>
		/// ReportKind
		/// </summary>
		private Int32 m_ReportKind;	
		#endregion

		#endregion

		#region 帳票項目

		/// <summary>
		/// 帳票項目
		/// </summary>
		public const string ReportItemCaption = "帳票項目";

		#region ReportItem
		/// <summary>
		/// ReportItem
		/// </summary>
		private ReportItem m_ReportItem;	
		#endregion

		#endregion

		#region 科目属性連結番号

		/// <summary>
		/// 科目属性連結番号
		/// </summary>
		public const string KmkAttributeLinkNumberCaption = "科目属性連結番号";

		#region KmkAttributeLinkNumber
		/// <summary>
		/// KmkAttributeLinkNumber
		/// </summary>
		private Int32 m_KmkAttributeLinkNumber;	
		#endregion

		#endregion

		#region 主科目コード

		/// <summary>
		/// 主科目コード
		/// </summary>
		public const string KmkCodeCaption = "主科目コード";

		/// <summary>
		/// 主科目コード
		/// </summary>
		public const int KmkCodeLength = 10;

		#region KmkCode
		/// <summary>
		/// KmkCode
		/// </summary>
		private string m_KmkCode = string.Empty;	
		#endregion

		#endregion

		#region 補助科目コード

		/// <summary>
		/// 補助科目コード
		/// </summary>
		public const string HojoCodeCaption = "補助科目コード";

		/// <summary>
		/// 補助科目コード
		/// </summary>
		public const int HojoCodeLength = 10;

		#region HojoCode
		/// <summary>
		/// HojoCode
		/// </summary>
		private string m_HojoCode = string.Empty;	
		#endregion

		#endregion

		#region 中科目コード

		/// <summary>
		/// 中科目コード
		/// </summary>
		public const string CyuCodeCaption = "中科目コード";

		/// <summary>
		/// 中科目コード
		/// </summary>
		public const int CyuCodeLength = 10;

		#region CyuCode
		/// <summary>
		/// CyuCode
		/// </summary>
		private string m_CyuCode = string.Empty;	
		#endregion

		#endregion

		#region 小科目コード

		/// <summary>
		/// 小科目コード
		/// </summary>
		public const string ShoCodeCaption = "小科目コード";

		/// <summary>
		/// 小科目コード
		/// </summary>
		public const int ShoCodeLength = 10;

		#region ShoCode
		/// <summary>
		/// ShoCode
		/// </summary>
		private string m_ShoCode = string.Empty;	
		#endregion

		#endregion

		#region 資金収支資金科目フラグ条件

		/// <summary>
		/// 資金収支資金科目フラグ条件
		/// </summary>
		public const string ShikinFundModeCaption = "資金収支資金科目フラグ条件";

		#region ShikinFundMode
		/// <summary>
		/// ShikinFundMode
		/// </summary>
		private Boolean m_ShikinFundMode;	
		#endregion

		#endregion

		#region 更新日付時間

		/// <summary>
		/// 更新日付時間
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";

		#region UpdateTime
		/// <summary>
		/// UpdateTime
		/// </summary>
		private DateTime m_UpdateTime;	
		#endregion

		#endregion


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BEReportKmkInformation() {}


		/// <summary>
		/// Idのバリデートを行なう
		/// </summary>
		public static bool ValidateId(
		  Int32 id, bool throwOnError, object tag)
		{
			// Every static Validate* method here has this shape: the checks for one value run in
			// order inside an anonymous delegate given to ValidateItemHelper along with
			// throwOnError, and the bool that helper returns is passed back unchanged.
			return ValidateItemHelper(throwOnError,
				delegate
				{
					// Each Validate* helper takes the value, a throwOnError flag and a tag.
					// Validate() always passes true and catches TormetoBEException, so a failed
					// check is expected to surface as that exception.
					EntityValidator.CheckNull(id, IdCaption, tag);
					// Id has no length or empty check; the comparison with 0 is its only range
					// rule.
					EntityValidator.CheckGreater(id, 0, IdCaption, tag);
				});
		}
		
		/// <summary>
		/// ProgramIdのバリデートを行なう
		/// </summary>
		public static bool ValidateProgramId(
		  string programId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					// ProgramId is the only string in this entity given null, length and empty
					// checks. From Validate the value comes through the setter, which stores null
					// as an empty string, so a null assigned to the property reaches these checks
					// as an empty string.
					EntityValidator.CheckNull(programId, ProgramIdCaption, tag);
					// The limit is ProgramIdLength (4), measured after the setter's trim, so
					// assigning "AB12  " stores "AB12" with length 4 and the padding does not
					// count.
					EntityValidator.CheckLength(programId, ProgramIdLength, ProgramIdCaption, tag);
					EntityValidator.CheckEmpty(programId, ProgramIdCaption, tag);
				});
		}
		
		/// <summary>
		/// ReportKindのバリデートを行なう
		/// </summary>
		public static bool ValidateReportKind(
		  Int32 reportKind, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckNull(reportKind, ReportKindCaption, tag);
					// ReportKind is a plain Int32, so the comparison with 0 is the only bound it
					// gets here.
					EntityValidator.CheckGreater(reportKind, 0, ReportKindCaption, tag);
				});
		}
		
		/// <summary>
		/// ReportItemのバリデートを行なう
		/// </summary>
		public static bool ValidateReportItem(
		  ReportItem reportItem, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckNull(reportItem, ReportItemCaption, tag);
					// An enum field can hold any integer cast to ReportItem, so CheckEnum is
					// handed typeof(ReportItem) to test the value against that type.
					EntityValidator.CheckEnum(reportItem, typeof(ReportItem), ReportItemCaption, tag);
				});
		}
		
		/// <summary>
		/// KmkAttributeLinkNumberのバリデートを行なう
		/// </summary>
		public static bool ValidateKmkAttributeLinkNumber(
		  Int32 kmkAttributeLinkNumber, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckNull(kmkAttributeLinkNumber, KmkAttributeLinkNumberCaption, tag);
					// Same rule as ReportKind: a comparison with 0 and nothing more.
					EntityValidator.CheckGreater(kmkAttributeLinkNumber, 0, KmkAttributeLinkNumberCaption, tag);
				});
		}
		
		/// <summary>
		/// KmkCodeのバリデートを行なう
		/// </summary>
		public static bool ValidateKmkCode(
		  string kmkCode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					// The four code fields get only null and length checks, with no CheckEmpty as
					// ProgramId has, so an empty code, which is also what the setter stores for
					// null, meets no empty check. Each limit of 10 applies after trailing
					// whitespace has been trimmed.
					EntityValidator.CheckNull(kmkCode, KmkCodeCaption, tag);
					EntityValidator.CheckLength(kmkCode, KmkCodeLength, KmkCodeCaption, tag);
				});
		}
		
		/// <summary>
		/// HojoCodeのバリデートを行なう
		/// </summary>
		public static bool ValidateHojoCode(
		  string hojoCode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckNull(hojoCode, HojoCodeCaption, tag);
					EntityValidator.CheckLength(hojoCode, HojoCodeLength, HojoCodeCaption, tag);
				});
		}
		
		/// <summary>
		/// CyuCodeのバリデートを行なう
		/// </summary>
		public static bool ValidateCyuCode(
		  string cyuCode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckNull(cyuCode, CyuCodeCaption, tag);
					EntityValidator.CheckLength(cyuCode, CyuCodeLength, CyuCodeCaption, tag);
				});
		}
		
		/// <summary>
		/// ShoCodeのバリデートを行なう
		/// </summary>
		public static bool ValidateShoCode(
		  string shoCode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckNull(shoCode, ShoCodeCaption, tag);
					EntityValidator.CheckLength(shoCode, ShoCodeLength, ShoCodeCaption, tag);
				});
		}
		
		/// <summary>
		/// ShikinFundModeのバリデートを行なう
		/// </summary>
		public static bool ValidateShikinFundMode(
		  Boolean shikinFundMode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckNull(shikinFundMode, ShikinFundModeCaption, tag);
				});
		}
		
		/// <summary>
		/// UpdateTimeのバリデートを行なう
		/// </summary>
		public static bool ValidateUpdateTime(
		  DateTime updateTime, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				delegate
				{
					// UpdateTime has no range check; until assigned it holds default(DateTime),
					// that is DateTime.MinValue.
					EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
				});
		}
		
		
		/// <summary>
		/// 無効メッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// エンティティ全体のバリデートを行います
		/// </summary>
		/// <returns>バリデートの成否</returns>
		public bool Validate()
		{
			StringBuilder sb = new StringBuilder();
			// Reset before any check, so a failure text from an earlier Validate call does not
			// survive a later call that succeeds.
			this.m_InvalidMessage = string.Empty;
			
			// Each check sits in its own try block, so one failure does not stop the rest: every
			// field is checked and each failure adds one line, in the order of the calls below.
			// Only TormetoBEException is caught; any other exception leaves Validate with
			// m_InvalidMessage still empty.
			try
			{
				// The tag passed is the value being checked. It travels with the
				// TormetoBEException.
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException ex)
			{
				// AppendLine adds a line break even when ex.Message is empty, so any caught
				// failure makes sb non-empty and Validate return false.
				sb.AppendLine(ex.Message);
			}
			try
			{
				// The tag is the trimmed ProgramId as stored, not necessarily the text the caller
				// first assigned.
				ValidateProgramId(this.ProgramId, true, this.ProgramId);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			try
			{
				ValidateReportKind(this.ReportKind, true, this.ReportKind);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			try
			{
				ValidateReportItem(this.ReportItem, true, this.ReportItem);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			try
			{
				ValidateKmkAttributeLinkNumber(this.KmkAttributeLinkNumber, true, this.KmkAttributeLinkNumber);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			try
			{
				ValidateKmkCode(this.KmkCode, true, this.KmkCode);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			try
			{
				ValidateHojoCode(this.HojoCode, true, this.HojoCode);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			try
			{
				ValidateCyuCode(this.CyuCode, true, this.CyuCode);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			try
			{
				ValidateShoCode(this.ShoCode, true, this.ShoCode);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			try
			{
				ValidateShikinFundMode(this.ShikinFundMode, true, this.ShikinFundMode);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			try
			{
				ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			// For example, if only the ProgramId and KmkCode checks throw, the stored message has
			// two lines, ProgramId's first, and false is returned; with no failure the message
			// stays empty and true is returned.
			if (0 < sb.Length)
			{
				this.m_InvalidMessage = sb.ToString();
				return false;
			}
			return true;
		}
		

		/// <summary>
		/// Id
		/// </summary>
		[ToStringParameter]
		public Int32 Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		
		/// <summary>
		/// ProgramId
		/// </summary>
		[ToStringParameter]
		public string ProgramId
		{
			get { return m_ProgramId; }
			// Null becomes an empty string and trailing whitespace is trimmed, while leading
			// whitespace is kept; since the field also starts as string.Empty, this getter never
			// returns null.
			set { m_ProgramId = (value ?? string.Empty).TrimEnd(); }
		}
		
		/// <summary>
		/// ReportKind
		/// </summary>
		public Int32 ReportKind
		{
			get { return m_ReportKind; }
			set { m_ReportKind = value; }
		}
		
		/// <summary>
		/// ReportItem
		/// </summary>
		public ReportItem ReportItem
		{
			get { return m_ReportItem; }
			set { m_ReportItem = value; }
		}
		
		/// <summary>
		/// KmkAttributeLinkNumber
		/// </summary>
		public Int32 KmkAttributeLinkNumber
		{
			get { return m_KmkAttributeLinkNumber; }
			set { m_KmkAttributeLinkNumber = value; }
		}
		
		/// <summary>
		/// KmkCode
		/// </summary>
		[ToStringParameter]
		public string KmkCode
		{
			get { return m_KmkCode; }
			set { m_KmkCode = (value ?? string.Empty).TrimEnd(); }
		}
		
		/// <summary>
		/// HojoCode
		/// </summary>
		[ToStringParameter]
		public string HojoCode
		{
			get { return m_HojoCode; }
			set { m_HojoCode = (value ?? string.Empty).TrimEnd(); }
		}
		
		/// <summary>
		/// CyuCode
		/// </summary>
		[ToStringParameter]
		public string CyuCode
		{
			get { return m_CyuCode; }
			set { m_CyuCode = (value ?? string.Empty).TrimEnd(); }
		}
		
		/// <summary>
		/// ShoCode
		/// </summary>
		[ToStringParameter]
		public string ShoCode
		{
			get { return m_ShoCode; }
			set { m_ShoCode = (value ?? string.Empty).TrimEnd(); }
		}
		
		/// <summary>
		/// ShikinFundMode
		/// </summary>
		public Boolean ShikinFundMode
		{
			get { return m_ShikinFundMode; }
			set { m_ShikinFundMode = value; }
		}
		
		/// <summary>
		/// UpdateTime
		/// </summary>
		public DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}

		/// <summary>
		/// バリデートで無効となった場合のメッセージを取得します。
		/// </summary>
		/// <returns>無効メッセージ</returns>
		public string GetInvalidMessage()
		{
			// Returns the text built by the most recent Validate call: empty before any call and
			// after a call that succeeded.
			return this.m_InvalidMessage;
		}

		/// <summary>
		/// メンバの値を指定した別のオブジェクトにコピーする
		/// </summary>
		/// <param name="obj">BEReportKmkInformationオブジェクト</param>
		public void CopyTo(BEReportKmkInformation obj)
		{
			// All copying is done by the base class; this overload only narrows the parameter
			// type.
			base.CopyTo(obj);
		}
		/// <summary>
		/// ディープ コピーとして BEReportKmkInformation インスタンスを作成して返します
		/// </summary>
		/// <returns>BEReportKmkInformation インスタンス</returns>
		public new BEReportKmkInformation Clone()
		{
			// The new modifier hides the base Clone: a caller holding this type gets a typed
			// result, while a call through a BusinessEntityBase reference reaches the base method.
			// The cast throws InvalidCastException if base.Clone returns an object of another
			// type.
			return (BEReportKmkInformation)base.Clone();
		}
		
		/// <summary>
		/// エンティティ表示名
		/// </summary>
		public string DisplayEntity
		{
			get
			{
			// The display name is the constant MasterName alone, so every instance yields the same
			// text whatever its field values.
			StringBuilder name = new StringBuilder();
			
			name.Append(MasterName);

				return name.ToString();
			}
		}

	}
}
