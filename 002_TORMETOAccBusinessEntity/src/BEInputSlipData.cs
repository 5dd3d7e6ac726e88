/*
 * Holds one 伝票明細 line as two mirrored sets of debit (Dr) and credit (Cr) fields plus fields the
 * line shares, and offers static per-field validators that Validate runs one after another to
 * build a message. CreateAccessor hands out a DrDataAccessor or CrDataAccessor bound to this same
 * instance. Code that does not care about the side can then work through KmkId, Money and similar
 * members, while the Match* members reach the opposite side. NeedsWriteBu decides from company
 * settings and the account whether a side should carry a 事業 ID. CustomizedClone reduces a blank
 * line to a fresh instance keeping only both tax calc modes, and otherwise clones.
 */
using System;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 伝票明細マスタクラス
	/// </summary>
	[Serializable]
	public partial class BEInputSlipData 
		: BusinessEntityBase
		, ICustomClonable
		, IInputSlipData		
		, ILineNumber
		, IDrCrKmkAndHojo
		, IDrCrKmk
		, IDrCrBu 
		, IDrCrTaxClass
		, IDrCrTaxCalcMode
		, IDrCrMoney		
		, IRem
		, ISlipDataUniqueKey
		, IDrCrShikin
		, IDrCrTaxMoney
		, IDrCrTaxKmkId
		, IDrCrTaxOrgMoney
	{
		//
		// 各項目のキャプション
		//
		
		/// <summary>サマリー文字列の最大長 (繰越等)</summary>
		/// <remarks>※ SlipHeaderとSlipDataのサマリー文字列の最大長は同一</remarks>
		public const int SummaryLengthAtKeiri = 64;		

		/// <summary>DB上の「まとめ」に相当するテーブル名</summary>
		public const string PhysicalTableName = "InputSlipData";		

		/// <summary>マスタ名</summary>
		public new const string MasterName = "伝票明細";

		/// <summary>ヘッダーIDのキャプション</summary>
		public const string HeaderIdCaption = "ヘッダーID";

		/// <summary>借方事業IDのキャプション</summary>
		public readonly static string DrBuIdCaption = string.Format("借方{0}ID", TermTool.事業);

		/// <summary>貸方事業IDのキャプション</summary>
		public readonly static string CrBuIdCaption = string.Format("貸方{0}ID", TermTool.事業);

		/// <summary>行番号のキャプション</summary>
		public const string LineNumberCaption = "行番号";

		/// <summary>借方仕訳IDのキャプション</summary>
		public const string DrIdCaption = "借方仕訳ID";

		/// <summary>借方税計算モードのキャプション</summary>
		public const string DrTaxCalcModeCaption = "借方税計算モード";

		/// <summary>借方主科目IDのキャプション</summary>
		public const string DrKmkIdCaption = "借方主科目ID";

		/// <summary>借方補助・中科目IDのキャプション</summary>
		public const string DrHojoIdCaption = "借方補助・中科目ID";

		/// <summary>借方小科目IDのキャプション</summary>
		public const string DrShoIdCaption = "借方小科目ID";

		/// <summary>借方税区分IDのキャプション</summary>
		public const string DrTaxClassIdCaption = "借方税区分ID";

		/// <summary>借方税区分対応消費税科目IDのキャプション</summary>
		public const string DrTaxKmkIdCaption = "借方税区分対応消費税科目ID";

		/// <summary>借方金額のキャプション</summary>
		public const string DrMoneyCaption = "借方金額";

		/// <summary>借方消費税額のキャプション</summary>
		public const string DrTaxMoneyCaption = "借方消費税額";

		/// <summary>借方自動計算消費税額のキャプション</summary>
		public const string DrTaxOrgMoneyCaption = "借方自動計算消費税額";

		/// <summary>借方スタンプのキャプション</summary>
		public const string DrStampCaption = "借方スタンプ";

		/// <summary>借方銀行振込転送区分のキャプション</summary>
		public const string DrBankTransferStateCaption = "借方銀行振込転送区分";

		/// <summary>借方予備1のキャプション</summary>
		public const string DrReserve1Caption = "借方予備1";

		/// <summary>借方予備2のキャプション</summary>
		public const string DrReserve2Caption = "借方予備2";

		/// <summary>借方予備3のキャプション</summary>
		public const string DrReserve3Caption = "借方予備3";

		/// <summary>貸方仕訳IDのキャプション</summary>
		public const string CrIdCaption = "貸方仕訳ID";

		/// <summary>貸方税計算モードのキャプション</summary>
		public const string CrTaxCalcModeCaption = "貸方税計算モード";

		/// <summary>貸方主科目IDのキャプション</summary>
		public const string CrKmkIdCaption = "貸方主科目ID";

		/// <summary>貸方補助・中科目IDのキャプション</summary>
		public const string CrHojoIdCaption = "貸方補助・中科目ID";

		/// <summary>貸方小科目IDのキャプション</summary>
		public const string CrShoIdCaption = "貸方小科目ID";

		/// <summary>貸方税区分IDのキャプション</summary>
		public const string CrTaxClassIdCaption = "貸方税区分ID";

		/// <summary>貸方税区分対応消費税科目IDのキャプション</summary>
		public const string CrTaxKmkIdCaption = "貸方税区分対応消費税科目ID";

		/// <summary>貸方金額のキャプション</summary>
		public const string CrMoneyCaption = "貸方金額";

		/// <summary>貸方消費税額のキャプション</summary>
		public const string CrTaxMoneyCaption = "貸方消費税額";

		/// <summary>貸方自動計算消費税額のキャプション</summary>
		public const string CrTaxOrgMoneyCaption = "貸方自動計算消費税額";

		/// <summary>貸方スタンプのキャプション</summary>
		public const string CrStampCaption = "貸方スタンプ";

		/// <summary>貸方銀行振込転送区分のキャプション</summary>
		public const string CrBankTransferStateCaption = "貸方銀行振込転送区分";

		/// <summary>資金収支読替え区分のキャプション</summary>
		public const string ShikinReplaceClassCaption = "資金収支読替え区分";

		/// <summary>資金収支借方科目IDのキャプション</summary>
		public const string DrShikinKmkIdCaption = "資金収支借方主科目ID";

		/// <summary>資金収支中科目IDのキャプション</summary>
		public const string DrShikinCyuIdCaption = "資金収支借方中科目ID";

		/// <summary>資金収支小科目IDのキャプション</summary>
		public const string DrShikinShoIdCaption = "資金収支借方小科目ID";

		/// <summary>資金収支借方消費税科目IDのキャプション</summary>
		public const string DrTaxShikinKmkIdCaption = "借方消費税資金収支主科目ID";

		/// <summary>資金収支借方消費税中科目IDのキャプション</summary>
		public const string DrTaxShikinCyuIdCaption = "借方消費税資金収支中科目ID";

		/// <summary>資金収支借方消費税小科目IDのキャプション</summary>
		public const string DrTaxShikinShoIdCaption = "借方消費税資金収支小科目ID";

		/// <summary>正味財産増減計算書借方科目IDのキャプション</summary>
		public const string DrShomiIdCaption = "正味財産借方科目ID";

		/// <summary>基金相当額変動計算書借方科目IDのキャプション</summary>
		public const string DrKikinIdCaption = "基金借方科目ID";

		/// <summary>代替基金借方科目IDのキャプション</summary>
		public const string DrSubKikinIdCaption = "代替基金借方科目ID";


		/// <summary>資金収支貸方科目IDのキャプション</summary>
		public const string CrShikinKmkIdCaption = "資金収支貸方主科目ID";

		/// <summary>資金収支貸方中科目IDのキャプション</summary>
		public const string CrShikinCyuIdCaption = "資金収支貸方中科目ID";

		/// <summary>資金収支貸方小科目IDのキャプション</summary>
		public const string CrShikinShoIdCaption = "資金収支貸方小科目ID";

		/// <summary>資金収支貸方消費税科目IDのキャプション</summary>
		public const string CrTaxShikinKmkIdCaption = "貸方消費税資金収支主科目ID";

		/// <summary>資金収支貸方消費税中科目IDのキャプション</summary>
		public const string CrTaxShikinCyuIdCaption = "貸方消費税資金収支中科目ID";

		/// <summary>資金収支貸方消費税小科目IDのキャプション</summary>
		public const string CrTaxShikinShoIdCaption = "貸方消費税資金収支小科目ID";

		/// <summary>正味財産増減計算書貸方科目IDのキャプション</summary>
		public const string CrShomiIdCaption = "正味財産貸方科目ID";

		/// <summary>基金相当額変動計算書貸方科目IDのキャプション</summary>
		public const string CrKikinIdCaption = "基金貸方科目ID";

		/// <summary>代替基金貸方科目IDのキャプション</summary>
		public const string CrSubKikinIdCaption = "代替基金貸方科目ID";

		/// <summary>ＣＦ読替え区分のキャプション</summary>
		public const string CfReplaceClassCaption = "ＣＦ読替え区分";

		/// <summary>貸方予備1のキャプション</summary>
		public const string CrReserve1Caption = "貸方予備1";

		/// <summary>貸方予備2のキャプション</summary>
		public const string CrReserve2Caption = "貸方予備2";

		/// <summary>貸方予備3のキャプション</summary>
		public const string CrReserve3Caption = "貸方予備3";

		/// <summary>仕訳摘要IDのキャプション</summary>
		public const string RemIdCaption = "仕訳摘要ID";

		/// <summary>数字１のキャプション</summary>
		public const string Number1Caption = "数字１";

		/// <summary>数字１の最大長</summary>
		public const int Number1Length = 6;

		/// <summary>数字２のキャプション</summary>
		public const string Number2Caption = "数字２";

		/// <summary>数字２の最大長</summary>
		public const int Number2Length = 23;

		/// <summary>フセンのキャプション</summary>
		public const string LabelIdCaption = "フセン";

		/// <summary>フセン文字列のキャプション</summary>
		public const string LabelStringCaption = "フセン文字列";

		/// <summary>フセン文字列の最大長</summary>
		public const int LabelStringLength = 30;

		/// <summary>内部取引区分のキャプション</summary>
		public const string InTranTypeCaption = "内部取引区分";

		/// <summary>仕訳行区分のキャプション</summary>
		public const string LineTypeCaption = "仕訳行区分";

		/// <summary>仕訳摘要文字列のキャプション</summary>
		public const string SummaryCaption = "仕訳摘要文字列";

		/// <summary>仕訳摘要文字列の最大長</summary>
		public const int SummaryLength = 256;

		/// <summary>自動登録予約伝票IDのキャプション</summary>
		public const string ReserveIdCaption = "自動登録予約伝票ID";

		//
		// 各項目
		//		

		/// <summary>ヘッダーID</summary>
		[ToStringParameter]
		public int HeaderId
		{
			// ValidateHeaderId passes this value to CheckGreater with 0 as the bound. Validate
			// runs that check first, so a header ID failure is always the first line of the
			// collected message.
			get { return m_HeaderId; }
			set { m_HeaderId = value; }
		}
		private int m_HeaderId;

		/// <summary>行番号</summary>
		public int LineNumber
		{
			// LineNumber has no validator and is not among the fields CustomizedClone tests. A
			// line whose only content is a line number therefore counts as blank there, and the
			// instance returned keeps no line number.
			get { return m_LineNumber; }
			set { m_LineNumber = value; }
		}
		private int m_LineNumber;

		/// <summary>借方仕訳ID</summary>
		[ToStringParameter]
		public int DrId
		{
			// DrDataAccessor reads and writes this as Id, and CrDataAccessor as MatchId. Setting
			// the credit side's matching ID therefore lands here.
			get { return m_DrId; }
			set { m_DrId = value; }
		}
		private int m_DrId;

		/// <summary>借方税計算モード</summary>
		public TaxCalcMode DrTaxCalcMode
		{
			// This is one of the two values CustomizedClone carries over when every tested field
			// is blank. The Dr accessor exposes it as TaxCalcMode and the Cr accessor as
			// MatchTaxCalcMode.
			get { return m_DrTaxCalcMode; }
			set { m_DrTaxCalcMode = value; }
		}
		private TaxCalcMode m_DrTaxCalcMode;

		/// <summary>借方事業ID</summary>
		[ToStringParameter]
		public int DrBuId
		{
			// The property stores whatever it is given. Whether a side should hold a 事業 ID at all
			// is answered separately by NeedsWriteBu, from the account and the company's
			// BuManageMode.
			get { return m_DrBuId; }
			set { m_DrBuId = value; }
		}
		private int m_DrBuId;

		/// <summary>借方主科目ID</summary>
		[ToStringParameter]
		public int DrKmkId
		{
			// DrDataAccessor exposes this as KmkId. NeedsWriteBu treats a KmkId of 0 as no account
			// chosen and returns false before reading any company setting.
			get { return m_DrKmkId; }
			set { m_DrKmkId = value; }
		}
		private int m_DrKmkId;

		/// <summary>借方補助・中科目ID</summary>
		[ToStringParameter]
		public int DrHojoId
		{
			// The caption calls it 補助・中科目ID, so this one field holds an ID of either level.
			// CustomizedClone counts a non-zero value here as content.
			get { return m_DrHojoId; }
			set { m_DrHojoId = value; }
		}
		private int m_DrHojoId;

		/// <summary>借方小科目ID</summary>
		[ToStringParameter]
		public int DrShoId
		{
			// Like the other account IDs, it is validated against the bound 0 and counts as
			// content for CustomizedClone when non-zero.
			get { return m_DrShoId; }
			set { m_DrShoId = value; }
		}
		private int m_DrShoId;

		/// <summary>借方税区分ID</summary>
		[ToStringParameter]
		public int DrTaxClassId
		{
			// DrDataAccessor.GetDefaultTaxClassId returns BEHojoSimple.DrTaxClassId or
			// BEKmk.DrTaxClassId as this side's default and throws for a null argument. Copying
			// that default into this field is left to the caller.
			get { return m_DrTaxClassId; }
			set { m_DrTaxClassId = value; }
		}
		private int m_DrTaxClassId;

		/// <summary>借方税区分対応消費税科目ID</summary>
		[ToStringParameter]
		public int DrTaxKmkId
		{
			// CustomizedClone does not test this field, so a tax account ID set alone does not
			// stop the line from being treated as blank.
			get { return m_DrTaxKmkId; }
			set { m_DrTaxKmkId = value; }
		}
		private int m_DrTaxKmkId;

		/// <summary>借方金額</summary>
		public decimal DrMoney
		{
			// ValidateDrMoney passes -99999999999 and 999999999999 as its two bounds, then runs
			// CheckZeroEnd. CrDataAccessor reaches this value as MatchMoney.
			get { return m_DrMoney; }
			set { m_DrMoney = value; }
		}
		private decimal m_DrMoney;

		/// <summary>借方消費税額</summary>
		public decimal DrTaxMoney
		{
			// The bounds ValidateDrTaxMoney passes are -9999999999 and 99999999999, one digit
			// shorter on each side than those for DrMoney. CrDataAccessor reaches this value as
			// MatchTaxMoney.
			get { return m_DrTaxMoney; }
			set { m_DrTaxMoney = value; }
		}
		private decimal m_DrTaxMoney;

		/// <summary>借方自動計算消費税額</summary>
		public decimal DrTaxOrgMoney
		{
			// This is stored beside DrTaxMoney as a separate amount and validated with the same
			// bounds. CustomizedClone does not test it, so an automatically computed tax alone
			// leaves the line blank there.
			get { return m_DrTaxOrgMoney; }
			set { m_DrTaxOrgMoney = value; }
		}
		private decimal m_DrTaxOrgMoney;		

		/// <summary>借方スタンプ</summary>
		public StampMode DrStamp
		{
			// ValidateDrStamp only runs CheckEnum against StampMode. CustomizedClone does not test
			// the stamp, so the blank-line branch returns an instance without it.
			get { return m_DrStamp; }
			set { m_DrStamp = value; }
		}
		private StampMode m_DrStamp;		
		
		/// <summary>借方銀行振込転送区分</summary>
		[ToStringParameter]
		public BankTransferState DrBankTransferState
		{
			// Validation runs CheckNull and then CheckEnum against BankTransferState. Each
			// accessor exposes its own side's state as BankTransferState, and neither exposes the
			// opposite side's state.
			get { return m_DrBankTransferState; }
			set { m_DrBankTransferState = value; }
		}
		private BankTransferState m_DrBankTransferState;

		/// <summary>借方予備1</summary>
		public int DrReserve1
		{
			// Each of the three reserve values per side goes through CheckNull and then
			// CheckGreater with bound 0. The accessors expose them as Reserve1 to Reserve3 for
			// their own side only.
			get { return m_DrReserve1; }
			set { m_DrReserve1 = value; }
		}
		private int m_DrReserve1;

		/// <summary>借方予備2</summary>
		public int DrReserve2
		{
			get { return m_DrReserve2; }
			set { m_DrReserve2 = value; }
		}
		private int m_DrReserve2;

		/// <summary>借方予備3</summary>
		public int DrReserve3
		{
			get { return m_DrReserve3; }
			set { m_DrReserve3 = value; }
		}
		private int m_DrReserve3;

		/// <summary>貸方仕訳ID</summary>
		[ToStringParameter]
		public int CrId
		{
			// CrDataAccessor reads and writes this as Id, and DrDataAccessor as MatchId. This is
			// the mirror of DrId.
			get { return m_CrId; }
			set { m_CrId = value; }
		}
		private int m_CrId;

		/// <summary>貸方税計算モード</summary>
		public TaxCalcMode CrTaxCalcMode
		{
			// CustomizedClone's blank branch carries this over together with DrTaxCalcMode. The Cr
			// accessor exposes it as TaxCalcMode and the Dr accessor as MatchTaxCalcMode.
			get { return m_CrTaxCalcMode; }
			set { m_CrTaxCalcMode = value; }
		}
		private TaxCalcMode m_CrTaxCalcMode;

		/// <summary>貸方事業ID</summary>
		[ToStringParameter]
		public int CrBuId
		{
			// NeedsWriteBu, called with a Cr accessor, answers whether this side should hold a 事業
			// ID. The property itself applies no rule.
			get { return m_CrBuId; }
			set { m_CrBuId = value; }
		}
		private int m_CrBuId;

		/// <summary>貸方主科目ID</summary>
		[ToStringParameter]
		public int CrKmkId
		{
			// CrDataAccessor exposes this as KmkId. A value of 0 makes NeedsWriteBu return false
			// for the credit side.
			get { return m_CrKmkId; }
			set { m_CrKmkId = value; }
		}
		private int m_CrKmkId;

		/// <summary>貸方補助・中科目ID</summary>
		[ToStringParameter]
		public int CrHojoId
		{
			get { return m_CrHojoId; }
			set { m_CrHojoId = value; }
		}
		private int m_CrHojoId;

		/// <summary>貸方小科目ID</summary>
		[ToStringParameter]
		public int CrShoId
		{
			get { return m_CrShoId; }
			set { m_CrShoId = value; }
		}
		private int m_CrShoId;

		/// <summary>貸方税区分ID</summary>
		[ToStringParameter]
		public int CrTaxClassId
		{
			// CrDataAccessor.GetDefaultTaxClassId returns BEHojoSimple.CrTaxClassId or
			// BEKmk.CrTaxClassId as the credit default, so the two accessors pick opposite columns
			// of the same master record.
			get { return m_CrTaxClassId; }
			set { m_CrTaxClassId = value; }
		}
		private int m_CrTaxClassId;

		/// <summary>貸方税区分対応消費税科目ID</summary>
		[ToStringParameter]
		public int CrTaxKmkId
		{
			get { return m_CrTaxKmkId; }
			set { m_CrTaxKmkId = value; }
		}
		private int m_CrTaxKmkId;

		/// <summary>貸方金額</summary>
		public decimal CrMoney
		{
			// The bounds and the CheckZeroEnd step are the same as for DrMoney. DrDataAccessor
			// reaches this value as MatchMoney.
			get { return m_CrMoney; }
			set { m_CrMoney = value; }
		}
		private decimal m_CrMoney;

		/// <summary>貸方消費税額</summary>
		public decimal CrTaxMoney
		{
			// The validation bounds match DrTaxMoney. DrDataAccessor reaches this value as
			// MatchTaxMoney.
			get { return m_CrTaxMoney; }
			set { m_CrTaxMoney = value; }
		}
		private decimal m_CrTaxMoney;

		/// <summary>貸方自動計算消費税額</summary>
		public decimal CrTaxOrgMoney
		{
			// Validated with the tax amount bounds. Like DrTaxOrgMoney, it is not tested by
			// CustomizedClone.
			get { return m_CrTaxOrgMoney; }
			set { m_CrTaxOrgMoney = value; }
		}
		private decimal m_CrTaxOrgMoney;

		/// <summary>貸方スタンプ</summary>
		public StampMode CrStamp
		{
			// CrDataAccessor exposes this as Stamp. The blank-line branch of CustomizedClone does
			// not copy it.
			get { return this.m_CrStamp; }
			set { this.m_CrStamp = value; }
		}
		private StampMode m_CrStamp;

		/// <summary>貸方銀行振込転送区分</summary>
		[ToStringParameter]
		public BankTransferState CrBankTransferState
		{
			// Validation runs CheckNull and then CheckEnum, the same as the debit state.
			get { return this.m_CrBankTransferState; }
			set { this.m_CrBankTransferState = value; }
		}
		private BankTransferState m_CrBankTransferState;

		/// <summary>資金収支読替え区分(件数でない)</summary>
		public bool ShikinReplaceClass
		{
			// Validate runs no check on this flag, and CustomizedClone does not test it, so a
			// blank line loses it.
			get { return m_ShikinReplaceClass; }
			set { m_ShikinReplaceClass = value; }
		}
		private bool m_ShikinReplaceClass;

		/// <summary>資金収支借方主科目ID</summary>
		[ToStringParameter]
		public int DrShikinKmkId
		{
			// The 資金収支 IDs come in 主, 中 and 小 levels for each side. Each has a validator that
			// checks against the bound 0, and Validate runs all six of them.
			get { return m_DrShikinKmkId; }
			set { m_DrShikinKmkId = value; }
		}
		private int m_DrShikinKmkId;

		/// <summary>資金収支借方中科目ID</summary>
		[ToStringParameter]
		public int DrShikinCyuId
		{
			get { return m_DrShikinCyuId; }
			set { m_DrShikinCyuId = value; }
		}
		private int m_DrShikinCyuId;

		/// <summary>資金収支借方小科目ID</summary>
		[ToStringParameter]
		public int DrShikinShoId
		{
			get { return m_DrShikinShoId; }
			set { m_DrShikinShoId = value; }
		}
		private int m_DrShikinShoId;

		/// <summary>資金収支借方消費税主科目ID</summary>
		[ToStringParameter]
		public int DrTaxShikinKmkId
		{
			// The 消費税 資金収支 IDs have validators, but Validate calls none of the six for either
			// side. Callers that need those checks must call them directly.
			get { return m_DrTaxShikinKmkId; }
			set { m_DrTaxShikinKmkId = value; }
		}
		private int m_DrTaxShikinKmkId;

		/// <summary>資金収支借方消費税中科目ID</summary>
		[ToStringParameter]
		public int DrTaxShikinCyuId
		{
			get { return m_DrTaxShikinCyuId; }
			set { m_DrTaxShikinCyuId = value; }
		}
		private int m_DrTaxShikinCyuId;

		/// <summary>資金収支借方消費税小科目ID</summary>
		[ToStringParameter]
		public int DrTaxShikinShoId
		{
			get { return m_DrTaxShikinShoId; }
			set { m_DrTaxShikinShoId = value; }
		}
		private int m_DrTaxShikinShoId;

		/// <summary>正味財産増減計算書借方科目ID</summary>
		[ToStringParameter]
		public int DrShomiId
		{
			// 正味財産 ID for the debit side, checked against 0. Validate runs it after the three
			// debit 資金収支 checks.
			get { return m_DrShomiId; }
			set { m_DrShomiId = value; }
		}
		private int m_DrShomiId;

		/// <summary>基金相当額変動計算書借方科目ID</summary>
		[ToStringParameter]
		public int DrKikinId
		{
			// Checked against 0. Validate runs it after DrShomiId.
			get { return m_DrKikinId; }
			set { m_DrKikinId = value; }
		}
		private int m_DrKikinId;

		/// <summary>代替基金借方科目ID</summary>
		[ToStringParameter]
		public int DrSubKikinId
		{
			// Checked against 0. It is the last debit-side report ID that Validate checks before
			// moving to the credit 資金収支 IDs.
			get { return m_DrSubKikinId; }
			set { m_DrSubKikinId = value; }
		}
		private int m_DrSubKikinId;

		/// <summary>資金収支貸方主科目ID</summary>
		[ToStringParameter]
		public int CrShikinKmkId
		{
			get { return m_CrShikinKmkId; }
			set { m_CrShikinKmkId = value; }
		}
		private int m_CrShikinKmkId;

		/// <summary>資金収支貸方中科目ID</summary>
		[ToStringParameter]
		public int CrShikinCyuId
		{
			get { return m_CrShikinCyuId; }
			set { m_CrShikinCyuId = value; }
		}
		private int m_CrShikinCyuId;

		/// <summary>資金収支貸方小科目ID</summary>
		[ToStringParameter]
		public int CrShikinShoId
		{
			get { return m_CrShikinShoId; }
			set { m_CrShikinShoId = value; }
		}
		private int m_CrShikinShoId;

		/// <summary>資金収支貸方消費税主科目ID</summary>
		[ToStringParameter]
		public int CrTaxShikinKmkId
		{
			// Like its debit mirror, Validate does not run ValidateCrTaxShikinKmkId.
			get { return m_CrTaxShikinKmkId; }
			set { m_CrTaxShikinKmkId = value; }
		}
		private int m_CrTaxShikinKmkId;

		/// <summary>資金収支貸方消費税中科目ID</summary>
		[ToStringParameter]
		public int CrTaxShikinCyuId
		{
			get { return m_CrTaxShikinCyuId; }
			set { m_CrTaxShikinCyuId = value; }
		}
		private int m_CrTaxShikinCyuId;

		/// <summary>資金収支貸方消費税小科目ID</summary>
		[ToStringParameter]
		public int CrTaxShikinShoId
		{
			get { return m_CrTaxShikinShoId; }
			set { m_CrTaxShikinShoId = value; }
		}
		private int m_CrTaxShikinShoId;

		/// <summary>正味財産増減計算書貸方科目ID</summary>
		[ToStringParameter]
		public int CrShomiId
		{
			// Checked against 0. Validate runs it after the three credit 資金収支 checks.
			get { return m_CrShomiId; }
			set { m_CrShomiId = value; }
		}
		private int m_CrShomiId;

		/// <summary>基金相当額変動計算書貸方科目ID</summary>
		[ToStringParameter]
		public int CrKikinId
		{
			get { return m_CrKikinId; }
			set { m_CrKikinId = value; }
		}
		private int m_CrKikinId;

		/// <summary>代替基金貸方科目ID</summary>
		[ToStringParameter]
		public int CrSubKikinId
		{
			get { return m_CrSubKikinId; }
			set { m_CrSubKikinId = value; }
		}
		private int m_CrSubKikinId;

		/// <summary>ＣＦ読替え区分(件数でない)</summary>
		public bool CfReplaceClass
		{
			// This flag is treated like ShikinReplaceClass: Validate does not check it and
			// CustomizedClone does not test it.
			get { return m_CfReplaceClass; }
			set { m_CfReplaceClass = value; }
		}
		private bool m_CfReplaceClass;

		/// <summary>貸方予備1</summary>
		public int CrReserve1
		{
			// Mirror of DrReserve1, with the same CheckNull then CheckGreater sequence. Validate
			// runs the credit reserve checks after the credit report IDs.
			get { return m_CrReserve1; }
			set { m_CrReserve1 = value; }
		}
		private int m_CrReserve1;

		/// <summary>貸方予備2</summary>
		public int CrReserve2
		{
			get { return m_CrReserve2; }
			set { m_CrReserve2 = value; }
		}
		private int m_CrReserve2;

		/// <summary>貸方予備3</summary>
		public int CrReserve3
		{
			get { return m_CrReserve3; }
			set { m_CrReserve3 = value; }
		}
		private int m_CrReserve3;

		/// <summary>仕訳摘要ID</summary>
		[ToStringParameter]
		public int RemId
		{
			// Validated against 0. CustomizedClone tests the Summary text rather than this ID, so
			// a line with only a RemId counts as blank.
			get { return m_RemId; }
			set { m_RemId = value; }
		}
		private int m_RemId;

		/// <summary>数字１</summary>
		public string Number1
		{
			get { return m_Number1; }
			// A null value is stored as an empty string. TrimEnd with an empty char array removes
			// trailing white-space characters, so "12 " is stored as "12" and a value of only
			// spaces becomes empty.
			set { m_Number1 = (value ?? string.Empty).TrimEnd(new char[]{}); }
		}
		/// <summary>
		/// This starts empty rather than null, matching what the setter stores for a null value.
		/// </summary>
		private string m_Number1 = string.Empty;

		/// <summary>数字２</summary>
		public string Number2
		{
			get { return m_Number2; }
			// Null and trailing-space handling is the same as for Number1. The length limit used
			// by ValidateNumber2 is Number2Length, which is 23.
			set { m_Number2 = (value ?? string.Empty).TrimEnd(new char[] {}); }
		}
		private string m_Number2 = string.Empty;

		/// <summary>フセンID</summary>
		[ToStringParameter]
		public int LabelId
		{
			// Validated against 0. A non-zero value makes CustomizedClone treat the line as having
			// content.
			get { return m_LabelId; }
			set { m_LabelId = value; }
		}
		private int m_LabelId;

		/// <summary>フセン文字列</summary>
		public string LabelString
		{
			get { return m_LabelString; }
			// Trailing white space is trimmed before storing, so CustomizedClone's IsNullOrEmpty
			// test treats a label of only spaces as empty.
			set { m_LabelString = (value ?? string.Empty).TrimEnd(new char[] { }); }
		}
		private string m_LabelString = string.Empty;

		/// <summary>内部取引区分</summary>
		[ToStringParameter]
		public InTranType InTranType
		{
			// CustomizedClone compares this with default(InTranType), so any other value counts as
			// content.
			get { return m_InTranType; }
			set { m_InTranType = value; }
		}
		private InTranType m_InTranType;

		/// <summary>仕訳行区分</summary>
		[ToStringParameter]
		public LineType LineType
		{
			// Validated with CheckEnum only. CustomizedClone does not test it, so a blank line's
			// LineType is not kept.
			get { return m_LineType; }
			set { m_LineType = value; }
		}
		private LineType m_LineType;

		/// <summary>仕訳摘要文字列</summary>
		public string Summary
		{
			get { return m_Summary; }
			// Trailing white space is trimmed before storing. ValidateSummary's 256-character
			// limit and CustomizedClone's emptiness test therefore both see the trimmed text.
			set { m_Summary = (value ?? string.Empty).TrimEnd(new char[] { }); }
		}
		private string m_Summary = string.Empty;

		/// <summary>自動登録予約伝票ID</summary>
		[ToStringParameter]
		public int ReserveId
		{
			// Validate has no check for this field, and CustomizedClone does not test it.
			get { return m_ReserveId; }
			set { m_ReserveId = value; }
		}
		private int m_ReserveId;

		/// <summary>
		/// 借方税計算モードが手動で設定されたかどうか
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsManualSetDrTaxCalcMode { get; private set; }

		/// <summary>
		/// 貸方税計算モードが手動で設定されたかどうか
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsManualSetCrTaxCalcMode { get; private set; }


		/// <summary>
		/// Decides whether the side reached through accessor should carry a 事業 ID. It returns false
		/// when no account is set or when the company does not manage 事業. Under PLKmk it returns
		/// true only for an existing account that is not a balance-sheet account, and every other
		/// mode returns true. Both arguments are required.
		/// </summary>
		internal static bool NeedsWriteBu(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
		{

			// Both arguments are checked before anything is read, so a null container throws here
			// even when KmkId is 0.
			if (accessor == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("accessor");
			}
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}

			// 科目IDの指定がないケース
			if (accessor.KmkId == 0)
			{
				// Returning here before masterContainer.Comp is read means an empty side never
				// depends on company settings.
				return false;
			}

			// 事業がそもそも未使用ならば、事業IDを書く意味がない
			if (masterContainer.Comp.BuManageMode == BuManageMode.NotManage)
			{
				// NotManage returns before any account lookup is made.
				return false;
			}

			// 損益科目のみ事業管理する場合、貸借対照表科目には事業IDの書き込みは不要
			if (masterContainer.Comp.BuManageMode == BuManageMode.PLKmk)
			{
				// 指定された主科目が存在しない場合、事業登録は不要
				var kmk = masterContainer.GetKmk(accessor.KmkId);
				// A KmkId that GetKmk does not resolve gives false rather than an exception.
				if (kmk == null)
				{
					return false;
				}
				// IsBS is given the company's ProductType. For example, under PLKmk an account for
				// which IsBS answers true gives false here, and any other account gives true.
				return !kmk.IsBS(masterContainer.Comp.ProductType);
			}
		
			// This is reached for any BuManageMode other than NotManage and PLKmk, with a non-zero
			// account. No lookup is done on this path, so even an unknown KmkId answers true.
			return true;
		}

		/// <summary>
		/// 消費税額の再計算をしたときに、
		/// (内税方式で)課税対象外に変更する場合、特例で課税区分を税込み１０％にするか
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool NeedsSwitchTaxClassForInvoice {get; set;}

		//
		// メソッド
		//

		/// <summary>
		/// 既定のインスタンスを初期化します。
		/// </summary>
		public BEInputSlipData()
		{
		}

		/// <summary>
		/// このインスタンスへの、貸借区分ごとのデータアクセサを生成する。
		/// </summary>
		/// <param name="drCrMode">貸借区分。</param>
		/// <returns>データアクセサ。</returns>
		internal IInputSlipDataAllAccessor CreateAccessor(DrCrMode drCrMode)
		{
			// Each call returns a new accessor holding a reference to this instance, not a copy.
			// Writes through it change this object's fields directly, and two accessors for the
			// same side see each other's writes.
			switch (drCrMode)
			{
				case DrCrMode.Dr:
					// For Dr, Money, Id and similar members map to the Dr* fields, while
					// MatchMoney, MatchId, MatchTaxCalcMode and MatchTaxMoney map to the Cr*
					// fields. The accessor can set IsManualSetDrTaxCalcMode through its private
					// setter because a nested class may do so.
					return new DrDataAccessor(this);
				case DrCrMode.Cr:
					// This is the mirror case: CrDataAccessor maps its own members to the Cr*
					// fields and its Match* members to the Dr* fields.
					return new CrDataAccessor(this);
				// None and any value outside the enum both reach the ArgumentException, so a
				// caller must choose a side before asking for an accessor.
				case DrCrMode.None:
				default:
					// 貸借区分は決めてもらいましょう。
					throw AccExceptionFactory.CreateArgumentException("drCrMode");
			}
		}

		/// <summary>
		/// ヘッダーIDの値をバリデートします。
		/// </summary>
		/// <param name="headerId">ヘッダーID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
		{
			// Every ValidateXxx method wraps its checks in an anonymous delegate and passes it,
			// with throwOnError, to ValidateItemHelper, whose bool is returned. Validate passes
			// true and collects failures through its TormetoBEException catch blocks.
			return ValidateItemHelper(throwOnError, delegate
			{
				// HeaderIdCaption names the field in any failure. The tag is passed through
				// unchanged; Validate supplies the field value itself as the tag.
				EntityValidator.CheckGreater<int>(headerId, 0, HeaderIdCaption, tag);
			});
		}

		/// <summary>
		/// 借方仕訳IDの値をバリデートします。
		/// </summary>
		/// <param name="drId">借方仕訳ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrId(int drId, bool throwOnError, object tag)
		{
			// This follows the same single-check pattern as ValidateHeaderId, with DrIdCaption as
			// the field name.
			return ValidateItemHelper(throwOnError, delegate
			{
				EntityValidator.CheckGreater<int>(drId, 0, DrIdCaption, tag);
			});
		}

		/// <summary>
		/// 借方税計算モードの値をバリデートします。
		/// </summary>
		/// <param name="drTaxCalcMode">借方税計算モード</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrTaxCalcMode(TaxCalcMode drTaxCalcMode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// TaxCalcMode goes through CheckEnum only, with the enum type passed explicitly.
				// No bound check is added.
				EntityValidator.CheckEnum(drTaxCalcMode, typeof(TaxCalcMode), DrTaxCalcModeCaption, tag);
			});
		}

		/// <summary>
		/// 借方事業IDの値をバリデートします。
		/// </summary>
		/// <param name="drBuId">借方事業ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrBuId(int drBuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a plain bound-0 ID check. It does not consult NeedsWriteBu, so whether
				// the side should have a 事業 ID at all is a separate question.
				EntityValidator.CheckGreater<int>(drBuId, 0, DrBuIdCaption, tag);
			});
		}

		/// <summary>
		/// 借方主科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drKmkId">借方主科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// The account ID validator is the same bound-0 check used for every other ID,
				// regardless of what NeedsWriteBu would answer.
				EntityValidator.CheckGreater<int>(drKmkId, 0, DrKmkIdCaption, tag);
			});
		}

		/// <summary>
		/// 借方補助・中科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drHojoId">借方補助・中科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// The caption passed is DrHojoIdCaption, so a failure names the combined 補助・中科目
				// field.
				EntityValidator.CheckGreater<int>(drHojoId, 0, DrHojoIdCaption, tag);
			});
		}

		/// <summary>
		/// 借方小科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drShoId">借方小科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a single bound-0 check under DrShoIdCaption.
				EntityValidator.CheckGreater<int>(drShoId, 0, DrShoIdCaption, tag);
			});
		}

		/// <summary>
		/// 借方税区分IDの値をバリデートします。
		/// </summary>
		/// <param name="drTaxClassId">借方税区分ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This checks only the stored ID against 0; it does not compare it with the
				// default that GetDefaultTaxClassId would give.
				EntityValidator.CheckGreater<int>(drTaxClassId, 0, DrTaxClassIdCaption, tag);
			});
		}


		/// <summary>
		/// 借方税区分対応消費税科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drTaxKmkId">借方税区分対応消費税科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrTaxKmkId(int drTaxKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a single bound-0 check under DrTaxKmkIdCaption.
				EntityValidator.CheckGreater<int>(drTaxKmkId, 0, DrTaxKmkIdCaption, tag);
			});
		}

		/// <summary>
		/// 借方金額の値をバリデートします。
		/// </summary>
		/// <param name="drMoney">借方金額</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// The three checks run in order inside one delegate. If one throws, the later ones
				// do not run, so Validate records at most one amount message per side.
				EntityValidator.CheckGreater<decimal>(drMoney, -99999999999, DrMoneyCaption, tag);
				EntityValidator.CheckLessThan<decimal>(drMoney, 999999999999, DrMoneyCaption, tag);
				// CheckZeroEnd receives 0 as its second argument and runs only after both bound
				// checks have passed.
				EntityValidator.CheckZeroEnd(drMoney, 0, DrMoneyCaption, tag);
			});
		}

		/// <summary>
		/// 借方消費税額の値をバリデートします。
		/// </summary>
		/// <param name="drTaxMoney">借方消費税額</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrTaxMoney(decimal drTaxMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// These bounds are one digit shorter than the amount bounds. The same three-step
				// order as ValidateDrMoney applies.
				EntityValidator.CheckGreater<decimal>(drTaxMoney, -9999999999, DrTaxMoneyCaption, tag);
				EntityValidator.CheckLessThan<decimal>(drTaxMoney, 99999999999, DrTaxMoneyCaption, tag);
				EntityValidator.CheckZeroEnd(drTaxMoney, 0, DrTaxMoneyCaption, tag);
			});
		}

		/// <summary>
		/// 借方自動計算消費税額の値をバリデートします。
		/// </summary>
		/// <param name="drTaxOrgMoney">借方自動計算消費税額</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrTaxOrgMoney(decimal drTaxOrgMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This uses the same bounds and order as ValidateDrTaxMoney, so the computed tax
				// and the entered tax share one range.
				EntityValidator.CheckGreater<decimal>(drTaxOrgMoney, -9999999999, DrTaxOrgMoneyCaption, tag);
				EntityValidator.CheckLessThan<decimal>(drTaxOrgMoney, 99999999999, DrTaxOrgMoneyCaption, tag);
				EntityValidator.CheckZeroEnd(drTaxOrgMoney, 0, DrTaxOrgMoneyCaption, tag);
			});
		}

		/// <summary>
		/// 借方スタンプの値をバリデートします。
		/// </summary>
		/// <param name="drStamp">借方スタンプ</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrStamp(StampMode drStamp, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// StampMode is checked with CheckEnum only.
				EntityValidator.CheckEnum(drStamp, typeof(StampMode), DrStampCaption, tag);
			});
		}

		/// <summary>
		/// 借方銀行振込転送区分の値をバリデートします。
		/// </summary>
		/// <param name="drBankTransferState">借方銀行振込転送区分</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrBankTransferState(BankTransferState drBankTransferState, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// CheckNull runs on the boxed enum before CheckEnum. A CheckNull failure stops
				// CheckEnum from running for this call.
				EntityValidator.CheckNull(drBankTransferState, DrBankTransferStateCaption, tag);
				EntityValidator.CheckEnum(drBankTransferState, typeof(BankTransferState), DrBankTransferStateCaption, tag);
			});
		}

		/// <summary>
		/// 借方予備1の値をバリデートします。
		/// </summary>
		/// <param name="drReserve1">借方予備1</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrReserve1(int drReserve1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// CheckNull runs first, then CheckGreater with bound 0. All six reserve validators
				// share this shape.
				EntityValidator.CheckNull(drReserve1, DrReserve1Caption, tag);
				EntityValidator.CheckGreater<int>(drReserve1, 0, DrReserve1Caption, tag);
			});
		}

		/// <summary>
		/// 借方予備2の値をバリデートします。
		/// </summary>
		/// <param name="drReserve2">借方予備2</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrReserve2(int drReserve2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This has the same shape as ValidateDrReserve1, with DrReserve2Caption.
				EntityValidator.CheckNull(drReserve2, DrReserve2Caption, tag);
				EntityValidator.CheckGreater<int>(drReserve2, 0, DrReserve2Caption, tag);
			});
		}

		/// <summary>
		/// 借方予備3の値をバリデートします。
		/// </summary>
		/// <param name="drReserve3">借方予備3</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrReserve3(int drReserve3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This has the same shape as ValidateDrReserve1, with DrReserve3Caption.
				EntityValidator.CheckNull(drReserve3, DrReserve3Caption, tag);
				EntityValidator.CheckGreater<int>(drReserve3, 0, DrReserve3Caption, tag);
			});
		}

		/// <summary>
		/// 貸方仕訳IDの値をバリデートします。
		/// </summary>
		/// <param name="crId">貸方仕訳ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrId(int crId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This mirrors ValidateDrId with CrIdCaption.
				EntityValidator.CheckGreater<int>(crId, 0, CrIdCaption, tag);
			});
		}

		/// <summary>
		/// 貸方税計算モードの値をバリデートします。
		/// </summary>
		/// <param name="crTaxCalcMode">貸方税計算モード</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrTaxCalcMode(TaxCalcMode crTaxCalcMode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This mirrors ValidateDrTaxCalcMode and runs CheckEnum only.
				EntityValidator.CheckEnum(crTaxCalcMode, typeof(TaxCalcMode), CrTaxCalcModeCaption, tag);
			});
		}

		/// <summary>
		/// 貸方事業IDの値をバリデートします。
		/// </summary>
		/// <param name="crBuId">貸方事業ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrBuId(int crBuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This mirrors ValidateDrBuId. CrBuIdCaption is a static readonly field, not a
				// const, because it is built with string.Format from TermTool.事業.
				EntityValidator.CheckGreater<int>(crBuId, 0, CrBuIdCaption, tag);
			});
		}

		/// <summary>
		/// 貸方主科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crKmkId">貸方主科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check on the credit account ID.
				EntityValidator.CheckGreater<int>(crKmkId, 0, CrKmkIdCaption, tag);
			});
		}

		/// <summary>
		/// 貸方補助・中科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crHojoId">貸方補助・中科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check under CrHojoIdCaption.
				EntityValidator.CheckGreater<int>(crHojoId, 0, CrHojoIdCaption, tag);
			});
		}

		/// <summary>
		/// 貸方小科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crShoId">貸方小科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check under CrShoIdCaption.
				EntityValidator.CheckGreater<int>(crShoId, 0, CrShoIdCaption, tag);
			});
		}

		/// <summary>
		/// 貸方税区分IDの値をバリデートします。
		/// </summary>
		/// <param name="crTaxClassId">貸方税区分ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This checks only the stored value against 0, like its debit mirror.
				EntityValidator.CheckGreater<int>(crTaxClassId, 0, CrTaxClassIdCaption, tag);
			});
		}

		/// <summary>
		/// 貸方税区分対応消費税科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crTaxKmkId">貸方税区分対応消費税科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrTaxKmkId(int crTaxKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check under CrTaxKmkIdCaption.
				EntityValidator.CheckGreater<int>(crTaxKmkId, 0, CrTaxKmkIdCaption, tag);
			});
		}

		/// <summary>
		/// 貸方金額の値をバリデートします。
		/// </summary>
		/// <param name="crMoney">貸方金額</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// The bounds and order are the same as for the debit amount: lower bound, upper
				// bound, then CheckZeroEnd.
				EntityValidator.CheckGreater<decimal>(crMoney, -99999999999, CrMoneyCaption, tag);
				EntityValidator.CheckLessThan<decimal>(crMoney, 999999999999, CrMoneyCaption, tag);
				EntityValidator.CheckZeroEnd(crMoney, 0, CrMoneyCaption, tag);
			});
		}

		/// <summary>
		/// 貸方消費税額の値をバリデートします。
		/// </summary>
		/// <param name="crTaxMoney">貸方消費税額</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrTaxMoney(decimal crTaxMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This uses the tax amount bounds, one digit shorter than those for CrMoney.
				EntityValidator.CheckGreater<decimal>(crTaxMoney, -9999999999, CrTaxMoneyCaption, tag);
				EntityValidator.CheckLessThan<decimal>(crTaxMoney, 99999999999, CrTaxMoneyCaption, tag);
				EntityValidator.CheckZeroEnd(crTaxMoney, 0, CrTaxMoneyCaption, tag);
			});
		}

		/// <summary>
		/// 貸方自動計算消費税額の値をバリデートします。
		/// </summary>
		/// <param name="crTaxOrgMoney">貸方自動計算消費税額</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrTaxOrgMoney(decimal crTaxOrgMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This uses the same bounds as ValidateCrTaxMoney.
				EntityValidator.CheckGreater<decimal>(crTaxOrgMoney, -9999999999, CrTaxOrgMoneyCaption, tag);
				EntityValidator.CheckLessThan<decimal>(crTaxOrgMoney, 99999999999, CrTaxOrgMoneyCaption, tag);
				EntityValidator.CheckZeroEnd(crTaxOrgMoney, 0, CrTaxOrgMoneyCaption, tag);
			});
		}

		/// <summary>
		/// 貸方スタンプの値をバリデートします。
		/// </summary>
		/// <param name="crStamp">貸方スタンプ</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrStamp(StampMode crStamp, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This runs CheckEnum against StampMode only.
				EntityValidator.CheckEnum(crStamp, typeof(StampMode), CrStampCaption, tag);
			});
		}

		/// <summary>
		/// 貸方銀行振込転送区分の値をバリデートします。
		/// </summary>
		/// <param name="crBankTransferState">貸方銀行振込転送区分</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrBankTransferState(BankTransferState crBankTransferState, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// CheckNull then CheckEnum, mirroring ValidateDrBankTransferState.
				EntityValidator.CheckNull(crBankTransferState, CrBankTransferStateCaption, tag);
				EntityValidator.CheckEnum(crBankTransferState, typeof(BankTransferState), CrBankTransferStateCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支借方科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drShikinKmkId">資金収支借方科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrShikinKmkId(int drShikinKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is the first of the six 資金収支 ID validators that Validate runs. Each is a
				// bound-0 check.
				EntityValidator.CheckGreater<int>(drShikinKmkId, 0, DrShikinKmkIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支中科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drShikinCyuId">資金収支中科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrShikinCyuId(int drShikinCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check on the 中科目 level of debit 資金収支.
				EntityValidator.CheckGreater<int>(drShikinCyuId, 0, DrShikinCyuIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支小科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drShikinShoId">資金収支小科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrShikinShoId(int drShikinShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check on the 小科目 level of debit 資金収支.
				EntityValidator.CheckGreater<int>(drShikinShoId, 0, DrShikinShoIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支借方消費税科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drTaxShikinKmkId">資金収支借方消費税科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrTaxShikinKmkId(int drTaxShikinKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This can be called on its own. Validate does not include it, so Validate
				// returning true says nothing about this value.
				EntityValidator.CheckGreater<int>(drTaxShikinKmkId, 0, DrTaxShikinKmkIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支借方消費税中科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drTaxShikinCyuId">資金収支借方消費税中科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrTaxShikinCyuId(int drTaxShikinCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// Validate does not run this check either.
				EntityValidator.CheckGreater<int>(drTaxShikinCyuId, 0, DrTaxShikinCyuIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支借方消費税小科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drTaxShikinShoId">資金収支借方消費税小科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrTaxShikinShoId(int drTaxShikinShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// Validate does not run this check either.
				EntityValidator.CheckGreater<int>(drTaxShikinShoId, 0, DrTaxShikinShoIdCaption, tag);
			});
		}

		/// <summary>
		/// 正味財産増減計算書借方科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drShomiId">正味財産増減計算書借方科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrShomiId(int drShomiId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is run by Validate, with the caption 正味財産借方科目ID.
				EntityValidator.CheckGreater<int>(drShomiId, 0, DrShomiIdCaption, tag);
			});
		}

		/// <summary>
		/// 基金相当額変動計算書借方科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drKikinId">基金相当額変動計算書借方科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrKikinId(int drKikinId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is run by Validate after DrShomiId.
				EntityValidator.CheckGreater<int>(drKikinId, 0, DrKikinIdCaption, tag);
			});
		}

		/// <summary>
		/// 代替基金借方科目IDの値をバリデートします。
		/// </summary>
		/// <param name="drSubKikinId">代替基金借方科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateDrSubKikinId(int drSubKikinId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is run by Validate after DrKikinId.
				EntityValidator.CheckGreater<int>(drSubKikinId, 0, DrSubKikinIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支貸方科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crShikinKmkId">資金収支貸方科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrShikinKmkId(int crShikinKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is run by Validate after the three debit report IDs.
				EntityValidator.CheckGreater<int>(crShikinKmkId, 0, CrShikinKmkIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支貸方中科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crShikinCyuId">資金収支貸方中科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrShikinCyuId(int crShikinCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check on the 中科目 level of credit 資金収支.
				EntityValidator.CheckGreater<int>(crShikinCyuId, 0, CrShikinCyuIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支貸方小科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crShikinShoId">資金収支貸方小科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrShikinShoId(int crShikinShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check on the 小科目 level of credit 資金収支.
				EntityValidator.CheckGreater<int>(crShikinShoId, 0, CrShikinShoIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支貸方消費税科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crTaxShikinKmkId">資金収支貸方消費税科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrTaxShikinKmkId(int crTaxShikinKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// Validate does not run this check, matching its debit mirror.
				EntityValidator.CheckGreater<int>(crTaxShikinKmkId, 0, CrTaxShikinKmkIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支貸方消費税中科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crTaxShikinCyuId">資金収支貸方消費税中科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrTaxShikinCyuId(int crTaxShikinCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// Validate does not run this check.
				EntityValidator.CheckGreater<int>(crTaxShikinCyuId, 0, CrTaxShikinCyuIdCaption, tag);
			});
		}

		/// <summary>
		/// 資金収支貸方消費税小科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crTaxShikinShoId">資金収支貸方消費税小科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrTaxShikinShoId(int crTaxShikinShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// Validate does not run this check.
				EntityValidator.CheckGreater<int>(crTaxShikinShoId, 0, CrTaxShikinShoIdCaption, tag);
			});
		}

		/// <summary>
		/// 正味財産増減計算書貸方科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crShomiId">正味財産増減計算書貸方科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrShomiId(int crShomiId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is run by Validate after the credit 資金収支 IDs.
				EntityValidator.CheckGreater<int>(crShomiId, 0, CrShomiIdCaption, tag);
			});
		}

		/// <summary>
		/// 基金相当額変動計算書貸方科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crKikinId">基金相当額変動計算書貸方科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrKikinId(int crKikinId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is run by Validate after CrShomiId.
				EntityValidator.CheckGreater<int>(crKikinId, 0, CrKikinIdCaption, tag);
			});
		}

		/// <summary>
		/// 代替基金貸方科目IDの値をバリデートします。
		/// </summary>
		/// <param name="crSubKikinId">代替基金貸方科目ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrSubKikinId(int crSubKikinId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is the last report-ID check that Validate runs before the credit reserves.
				EntityValidator.CheckGreater<int>(crSubKikinId, 0, CrSubKikinIdCaption, tag);
			});
		}

		/// <summary>
		/// 貸方予備1の値をバリデートします。
		/// </summary>
		/// <param name="crReserve1">貸方予備1</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrReserve1(int crReserve1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// CheckNull then CheckGreater with bound 0, like the debit reserves.
				EntityValidator.CheckNull(crReserve1, CrReserve1Caption, tag);
				EntityValidator.CheckGreater<int>(crReserve1, 0, CrReserve1Caption, tag);
			});
		}

		/// <summary>
		/// 貸方予備2の値をバリデートします。
		/// </summary>
		/// <param name="crReserve2">貸方予備2</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrReserve2(int crReserve2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This has the same shape as ValidateCrReserve1.
				EntityValidator.CheckNull(crReserve2, CrReserve2Caption, tag);
				EntityValidator.CheckGreater<int>(crReserve2, 0, CrReserve2Caption, tag);
			});
		}

		/// <summary>
		/// 貸方予備3の値をバリデートします。
		/// </summary>
		/// <param name="crReserve3">貸方予備3</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateCrReserve3(int crReserve3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This has the same shape as ValidateCrReserve1.
				EntityValidator.CheckNull(crReserve3, CrReserve3Caption, tag);
				EntityValidator.CheckGreater<int>(crReserve3, 0, CrReserve3Caption, tag);
			});
		}

		/// <summary>
		/// 仕訳摘要IDの値をバリデートします。
		/// </summary>
		/// <param name="remId">仕訳摘要ID</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateRemId(int remId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check on the 仕訳摘要 ID. The text itself is validated by
				// ValidateSummary.
				EntityValidator.CheckGreater<int>(remId, 0, RemIdCaption, tag);
			});
		}

		/// <summary>
		/// 数字１の値をバリデートします。
		/// </summary>
		/// <param name="number1">数字１</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateNumber1(string number1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// The checks run in order: CheckNull, CheckLength against Number1Length (6),
				// CheckHarfCharacters, then AccEntityValidator.CheckSpace. The first one that
				// throws ends the delegate.
				EntityValidator.CheckNull(number1, Number1Caption, tag);
				EntityValidator.CheckLength(number1, Number1Length, Number1Caption, tag);
				EntityValidator.CheckHarfCharacters(number1, Number1Caption, tag);
				// CheckSpace comes from AccEntityValidator, not EntityValidator, and runs only
				// after the length and character checks have passed.
				AccEntityValidator.CheckSpace(number1, Number1Caption, tag);
			});
		}

		/// <summary>
		/// 数字２の値をバリデートします。
		/// </summary>
		/// <param name="number2">数字２</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateNumber2(string number2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This has the same four-step order as ValidateNumber1, with the limit
				// Number2Length, which is 23.
				EntityValidator.CheckNull(number2, Number2Caption, tag);
				EntityValidator.CheckLength(number2, Number2Length, Number2Caption, tag);
				EntityValidator.CheckHarfCharacters(number2, Number2Caption, tag);
				AccEntityValidator.CheckSpace(number2, Number2Caption, tag);
			});
		}

		/// <summary>
		/// フセンの値をバリデートします。
		/// </summary>
		/// <param name="labelId">フセン</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateLabelId(int labelId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This is a bound-0 check under LabelIdCaption.
				EntityValidator.CheckGreater<int>(labelId, 0, LabelIdCaption, tag);
			});
		}

		/// <summary>
		/// フセン文字列の値をバリデートします。
		/// </summary>
		/// <param name="labelString">フセン文字列</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateLabelString(string labelString, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// Only the null and length checks against LabelStringLength (30) run here. Unlike
				// Number1 and Number2, there is no character or space check.
				EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
				EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
			});
		}

		/// <summary>
		/// 内部取引区分の値をバリデートします。
		/// </summary>
		/// <param name="inTranType">内部取引区分</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// InTranType is checked with CheckEnum only.
				EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
			});
		}

		/// <summary>
		/// 仕訳行区分の値をバリデートします。
		/// </summary>
		/// <param name="lineType">仕訳行区分</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateLineType(LineType lineType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// LineType is checked with CheckEnum only.
				EntityValidator.CheckEnum(lineType, typeof(LineType), LineTypeCaption, tag);
			});
		}

		/// <summary>
		/// 仕訳摘要文字列の値をバリデートします。
		/// </summary>
		/// <param name="summary">仕訳摘要文字列</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateSummary(string summary, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// CheckNull and then CheckLength against SummaryLength (256). Validate runs this
				// check last.
				EntityValidator.CheckNull(summary, SummaryCaption, tag);
				EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
			});
		}
		/// <summary>
		/// 摘要の値をバリデートします。（繰越伝票）
		/// </summary>
		/// <param name="summary">仕訳摘要文字列</param>
		/// <param name="throwOnError">エラー時に例外をスローするか否か</param>
		/// <param name="tag">エラー時のフィールド情報</param>
		/// <returns>バリデートの結果</returns>
		public static bool ValidateSummaryForKeiri(string summary, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// This uses SummaryLengthAtKeiri (64) with the ordinary SummaryCaption and runs no
				// CheckNull. Validate does not call it, so the 64 limit applies only where a
				// caller asks for it.
				EntityValidator.CheckLength(summary, SummaryLengthAtKeiri, SummaryCaption, tag);
			});
		}
		
		/// <summary>
		/// マスタが正常であるかを確認します。<br />
		/// 正常である場合、はtrueが返却され、そうでない場合はfalseが返却されます。
		/// </summary>
		/// <returns>マスタが正常であるかどうか</returns>
		/// <remarks>
		/// Validate時のエラーは、GetInvalidMessage()で取得できます。
		/// </remarks>
		public bool Validate()
		{
			// 返却用文字列
			StringBuilder returnString = new StringBuilder();

			// The message is cleared first, so GetInvalidMessage after a passing run returns empty
			// text rather than a previous failure's text.
			m_InvalidMessage = string.Empty;

			//ヘッダーID
			try
			{
				// Each field check sits in its own try block, so a failure is recorded and the
				// next check still runs. The value doubles as the tag, and throwOnError is true so
				// failures reach the catch below.
				ValidateHeaderId(HeaderId, true, HeaderId);
			}
			catch (TormetoBEException ex)
			{					
				// Only TormetoBEException is caught. Any other exception from a validator escapes
				// Validate and leaves the message empty.
				returnString.AppendLine(ex.Message);
			}

			//借方仕訳ID
			try
			{
				// One try block can catch at most one exception, so each field adds at most one
				// line even when several of its checks would fail.
				ValidateDrId(DrId, true, DrId);
			}
			catch (TormetoBEException ex)
			{					
				// AppendLine ends each message with a line break, so the final text holds one
				// message per line and ends with a line break.
				returnString.AppendLine(ex.Message);
			}

			//借方税計算モード
			try
			{
				ValidateDrTaxCalcMode(DrTaxCalcMode, true, DrTaxCalcMode);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方事業ID
			try
			{
				ValidateDrBuId(DrBuId, true, DrBuId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方主科目ID
			try
			{
				ValidateDrKmkId(DrKmkId, true, DrKmkId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方補助・中科目ID
			try
			{
				ValidateDrHojoId(DrHojoId, true, DrHojoId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方小科目ID
			try
			{
				ValidateDrShoId(DrShoId, true, DrShoId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方税区分ID
			try
			{
				ValidateDrTaxClassId(DrTaxClassId, true, DrTaxClassId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方税区分対応消費税科目ID
			try
			{
				ValidateDrTaxKmkId(DrTaxKmkId, true, DrTaxKmkId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方金額
			try
			{
				ValidateDrMoney(DrMoney, true, DrMoney);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方消費税額
			try
			{
				ValidateDrTaxMoney(DrTaxMoney, true, DrTaxMoney);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方自動計算消費税額
			try
			{
				ValidateDrTaxOrgMoney(DrTaxOrgMoney, true, DrTaxOrgMoney);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方スタンプ
			try
			{
				ValidateDrStamp(DrStamp, true, DrStamp);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方銀行振込転送区分
			try
			{
				// The bank transfer check comes after the stamp. Messages follow the order of the
				// try blocks, not the order of the fields in the class.
				ValidateDrBankTransferState(DrBankTransferState, true, DrBankTransferState);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方予備1
			try
			{
				ValidateDrReserve1(DrReserve1, true, DrReserve1);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方予備2
			try
			{
				ValidateDrReserve2(DrReserve2, true, DrReserve2);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方予備3
			try
			{
				ValidateDrReserve3(DrReserve3, true, DrReserve3);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方仕訳ID
			try
			{
				ValidateCrId(CrId, true, CrId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方税計算モード
			try
			{
				ValidateCrTaxCalcMode(CrTaxCalcMode, true, CrTaxCalcMode);
			}
			catch (TormetoBEException ex)
			{

				// This catch has the same role as the others. Credit messages start here after all
				// debit-side ones.
				returnString.AppendLine(ex.Message);
			}

			//貸方事業ID
			try
			{
				ValidateCrBuId(CrBuId, true, CrBuId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方主科目ID
			try
			{
				ValidateCrKmkId(CrKmkId, true, CrKmkId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方補助・中科目ID
			try
			{
				ValidateCrHojoId(CrHojoId, true, CrHojoId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方小科目ID
			try
			{
				ValidateCrShoId(CrShoId, true, CrShoId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方税区分ID
			try
			{
				ValidateCrTaxClassId(CrTaxClassId, true, CrTaxClassId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方税区分対応消費税科目ID
			try
			{
				ValidateCrTaxKmkId(CrTaxKmkId, true, CrTaxKmkId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方金額
			try
			{
				ValidateCrMoney(CrMoney, true, CrMoney);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方消費税額
			try
			{
				ValidateCrTaxMoney(CrTaxMoney, true, CrTaxMoney);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方自動計算消費税額
			try
			{
				ValidateCrTaxOrgMoney(CrTaxOrgMoney, true, CrTaxOrgMoney);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方スタンプ
			try
			{
				ValidateCrStamp(CrStamp, true, CrStamp);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方銀行振込転送区分
			try
			{
				ValidateCrBankTransferState(CrBankTransferState, true, CrBankTransferState);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//資金収支借方科目ID
			try
			{
				// The debit 資金収支 checks start here. The 消費税 資金収支 IDs are skipped, and the sequence
				// goes straight from the 小科目 ID to DrShomiId.
				ValidateDrShikinKmkId(DrShikinKmkId, true, DrShikinKmkId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//資金収支借方中科目ID
			try
			{
				ValidateDrShikinCyuId(DrShikinCyuId, true, DrShikinCyuId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//資金収支借方小科目ID
			try
			{
				ValidateDrShikinShoId(DrShikinShoId, true, DrShikinShoId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//借方正味財産科目ID
			try
			{
				// The debit 正味財産 check runs between the 資金収支 and 基金 checks.
				ValidateDrShomiId(DrShomiId, true, DrShomiId);
			}
			catch (TormetoBEException ex)
			{
				returnString.AppendLine(ex.Message);
			}

			//資金収支借方基金科目ID
			try
			{
				ValidateDrKikinId(DrKikinId, true, DrKikinId);
			}
			catch (TormetoBEException ex)
			{
				returnString.AppendLine(ex.Message);
			}
			//資金収支借方代替基金科目ID
			try
			{
				ValidateDrSubKikinId(DrSubKikinId, true, DrSubKikinId);
			}
			catch (TormetoBEException ex)
			{
				returnString.AppendLine(ex.Message);
			}
			//資金収支貸方科目ID
			try
			{
				// The credit 資金収支 checks follow the same sequence as the debit ones.
				ValidateCrShikinKmkId(CrShikinKmkId, true, CrShikinKmkId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//資金収支貸方中科目ID
			try
			{
				ValidateCrShikinCyuId(CrShikinCyuId, true, CrShikinCyuId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//資金収支貸方小科目ID
			try
			{
				ValidateCrShikinShoId(CrShikinShoId, true, CrShikinShoId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方正味財産科目ID
			try
			{
				ValidateCrShomiId(CrShomiId, true, CrShomiId);
			}
			catch (TormetoBEException ex)
			{
				returnString.AppendLine(ex.Message);
			}

			//貸方基金科目ID
			try
			{
				ValidateCrKikinId(CrKikinId, true, CrKikinId);
			}
			catch (TormetoBEException ex)
			{
				returnString.AppendLine(ex.Message);
			}

			//貸方代替基金科目ID
			try
			{
				ValidateCrSubKikinId(CrSubKikinId, true, CrSubKikinId);
			}
			catch (TormetoBEException ex)
			{
				returnString.AppendLine(ex.Message);
			}

			//貸方予備1
			try
			{
				ValidateCrReserve1(CrReserve1, true, CrReserve1);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方予備2
			try
			{
				ValidateCrReserve2(CrReserve2, true, CrReserve2);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//貸方予備3
			try
			{
				ValidateCrReserve3(CrReserve3, true, CrReserve3);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//仕訳摘要ID
			try
			{
				// RemId is checked here, before the free-text fields.
				ValidateRemId(RemId, true, RemId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//数字１
			try
			{
				// The property value has already passed through the setter's null coalescing and
				// trimming, so the validators see the stored form.
				ValidateNumber1(Number1, true, Number1);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//数字２
			try
			{
				ValidateNumber2(Number2, true, Number2);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//フセンID
			try
			{
				ValidateLabelId(LabelId, true, LabelId);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			//フセン文字列
			try
			{
				// LabelString is checked for null and length only.
				ValidateLabelString(LabelString, true, LabelString);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			// 内部取引区分
			try
			{
				ValidateInTranType(InTranType, true, InTranType);
			}
			catch (TormetoBEException ex)
			{
				returnString.AppendLine(ex.Message);
			}

			// 仕訳行区分
			try
			{
				ValidateLineType(LineType, true, LineType);
			}
			catch (TormetoBEException ex)
			{
				returnString.AppendLine(ex.Message);
			}

			//仕訳摘要文字列
			try
			{
				// Summary is checked last, so its message, if any, is the final line.
				ValidateSummary(Summary, true, Summary);
			}
			catch(TormetoBEException ex)
			{					
				returnString.AppendLine(ex.Message);
			}

			// Any appended message makes the length positive. For example, failures on CrId and
			// Summary give two lines in that order; the text is stored for GetInvalidMessage and
			// the result is false.
			if (0 < returnString.Length)
			{
				m_InvalidMessage = returnString.ToString();
				return false;
			}
			// This is reached only when every check passed. m_InvalidMessage is still the empty
			// string set at the start.
			return true;
		}

		/// <summary>
		/// カスタムでクローンを返します。
		/// </summary>
		/// <returns>クローンしたオブジェクト</returns>
		public object CustomizedClone()
		{
			// 何も入力されていない場合は、貸借の税計算モードだけを引き継いだ新しいインスタンスを返す
			if (DrKmkId == 0 && CrKmkId == 0
				&& DrHojoId == 0 && CrHojoId == 0
				&& DrShoId == 0 && CrShoId == 0
				&& DrBuId == 0 && CrBuId == 0
				&& DrTaxClassId == 0 && CrTaxClassId == 0
				&& DrMoney == decimal.Zero && CrMoney == decimal.Zero
				&& DrTaxMoney == decimal.Zero && CrTaxMoney == decimal.Zero
				&& LabelId == 0
				&& InTranType == default(InTranType)
				&& string.IsNullOrEmpty(LabelString)
				&& string.IsNullOrEmpty(Summary)
				&& string.IsNullOrEmpty(Number1)
				&& string.IsNullOrEmpty(Number2))
			{
				// Every tested field is zero, default or empty, so a fresh instance carrying only
				// the two tax calc modes is returned. HeaderId, LineNumber, stamps, transfer
				// states, reserves, report and tax account IDs, RemId, ReserveId, the manual-set
				// flags and NeedsSwitchTaxClassForInvoice all start at their defaults.
				return new BEInputSlipData()
				{
					DrTaxCalcMode = DrTaxCalcMode,
					CrTaxCalcMode = CrTaxCalcMode,
				};
			}

			// Any tested field that is not blank sends the call to Clone, which casts the base
			// class's clone to this type.
			return Clone();
		}

		/// <summary>
		/// Validate時のエラーメッセージを取得します。
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Returns the text from the most recent Validate call, one line per failing field. It
			// is empty when that call passed or when Validate has not yet run on this instance.
			return m_InvalidMessage;
		}
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// 指定されたオブジェクトへ値をコピーします。
		/// </summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEInputSlipData obj)
		{
			// Forwards to the base class's CopyTo. This overload only narrows the parameter type
			// to BEInputSlipData.
			base.CopyTo(obj);
		}

		/// <summary>
		/// クローンを返します。
		/// </summary>
		/// <returns>クローンしたオブジェクト</returns>
		public new BEInputSlipData Clone()
		{
			// The new modifier hides the base Clone, so a caller holding a BEInputSlipData gets a
			// typed result. A caller holding the base type still calls the base method.
			return (BEInputSlipData)base.Clone();
		}

		/// <summary>
		/// 表示用の文字列
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// Always yields MasterName (伝票明細), whatever the field values are. The
				// StringBuilder only ever holds that one string.
				StringBuilder display = new StringBuilder();
				display.Append(MasterName);
				return display.ToString();
			}
		}
	}
}
