/*
 * Holds one allocation record: the source accounts and tax class, the allocation basis and
 * aggregation settings, the debit and credit accounts with their amounts and tax, a summary text,
 * and a list of BEInputSlip objects. Most properties are plain wrappers over backing fields. The
 * two string properties are the exception: their setters turn null into empty and trim trailing
 * whitespace. Validate walks the checked fields in a fixed order and calls the matching static
 * ValidateX method for each, with throwOnError set to true. It gathers every TormetoBEException
 * message into one text, which GetInvalidMessage returns afterwards. Because the ValidateX methods
 * are static and take the value as a parameter, a caller can also check a single value without
 * building an entity, and the slip list check calls Validate on each contained BEInputSlip.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// The Serializable attribute covers every instance field declared here, including the slip
	/// list and the cached validation message, alongside whatever BusinessEntityBase contributes.
	/// </summary>
	[Serializable]
	public class BEInputSlipAllocation : BusinessEntityBase, IMgrMasterLock, IBuMasterLock, IKmkMasterLock, TORMETO.Acc.BusinessEntity.IDrCrKmkAndHojo, TORMETO.Acc.BusinessEntity.IDrCrKmk
	{
		#region コンストラクタ

		/// <summary>
		/// Starts the slip list empty rather than null, so code that iterates InputSlipList,
		/// including ValidateInputSlipList, works on a fresh instance; the public setter can still
		/// replace it with null later.
		/// </summary>
		public BEInputSlipAllocation()
		{
			InputSlipList = new List<BEInputSlip>();
		}

		#endregion

		#region 伝票リスト

		/// <summary>
		/// Validate checks both the list and each element in it, and stops at the first element
		/// whose own Validate returns false.
		/// </summary>
		public List<BEInputSlip> InputSlipList { get; set; }

		/// <summary>
		/// Used only as the caption for the null check on the list itself; null elements inside the
		/// list are reported under MasterName instead.
		/// </summary>
		private const string InputSlipListCaption = "伝票リスト";

		#endregion

		#region プロパティ

		/// <summary>
		/// Builds a fixed label; no field value is appended, so every instance returns the same
		/// text whatever its contents.
		/// </summary>
		public override string DisplayEntity
		{
			get
			{
				var sb = new StringBuilder();

				// 仕訳
				sb.Append("仕訳");

		    return sb.ToString();
			}
		}

		#endregion

		#region マスタ年度ロック判定区分

		/// <summary>
		/// 会計区分のマスタロック種別
		/// </summary>
		/// <value>会計区分のマスタロック種別</value>
		/// <remarks>会計区分が会計区分年度のマスタロック判定に使用される</remarks>
		public MasterLockType MgrLockType { get; set; }

		/// <summary>
		/// 事業のマスタロック種別
		/// </summary>
		/// <value>事業のマスタロック種別</value>
		/// <remarks>事業が事業年度のマスタロック判定に使用される</remarks>
		public MasterLockType BuLockType { get; set; }

		/// <summary>
		/// 科目のマスタロック種別
		/// </summary>
		/// <value>科目のマスタロック種別</value>
		/// <remarks>科目が科目年度のマスタロック判定に使用される</remarks>
		public MasterLockType KmkLockType { get; set; }

		#endregion

		#region テーブル名

		/// <summary>
		/// テーブル名
		/// </summary>
		public const string PhysicalTableName = "InputSlipAllocation";

		#endregion

		#region マスタ名

		/// <summary>
		/// マスタ名
		/// </summary>
		public const string MasterName = "伝票配賦";

		#endregion

		#region 仕訳配賦ID

		/// <summary>
		/// 仕訳配賦IDのフィールド
		/// </summary>
		private int m_Id;

		/// <summary>
		/// Validate checks this with CheckGreater against 0, the same bound it uses for BuId,
		/// HojoId, ShoId and AllocationBasisId.
		/// </summary>
		[ToStringParameter]
		public int Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
			}
		}
		/// <summary>
		/// 仕訳配賦IDのキャプション
		/// </summary>
		public const string IdCaption = "仕訳配賦ID";
		#endregion

		#region 入力プログラム区分

		/// <summary>
		/// 入力プログラム区分のフィールド
		/// </summary>
		private InputProgramClass m_InputProgramClass;

		/// <summary>
		/// Besides being a defined enum value, Validate accepts only the three allocation program
		/// classes, SimpleAllocation, DirectAllocation and BatchAllocation, for this field.
		/// </summary>
		public InputProgramClass InputProgramClass
		{
			get
			{
				return m_InputProgramClass;
			}
			set
			{
				m_InputProgramClass = value;
			}
		}
		/// <summary>
		/// 入力プログラム区分のキャプション
		/// </summary>
		public const string InputProgramClassCaption = "入力プログラム区分";
		#endregion

		#region 伝票日付

		/// <summary>
		/// 伝票日付のフィールド
		/// </summary>
		private IntDate m_Date;

		/// <summary>
		/// Validate checks this with CheckDateEmpty; the period dates CalcPeriodFrom and
		/// CalcPeriodTo further down get no check at all in Validate.
		/// </summary>
		public IntDate Date
		{
			get
			{
				return m_Date;
			}
			set
			{
				m_Date = value;
			}
		}
		/// <summary>
		/// 伝票日付のキャプション
		/// </summary>
		public const string DateCaption = "伝票日付";
		#endregion

		#region 仕訳区分

		/// <summary>
		/// 仕訳区分のフィールド
		/// </summary>
		private JournalClass m_JournalClass;

		/// <summary>
		/// Only an enum-range check applies; Validate never compares this with JournalClassCalcFrom
		/// or JournalClassCalcTo.
		/// </summary>
		public JournalClass JournalClass
		{
			get
			{
				return m_JournalClass;
			}
			set
			{
				m_JournalClass = value;
			}
		}
		/// <summary>
		/// 仕訳区分のキャプション
		/// </summary>
		public const string JournalClassCaption = "仕訳区分";
		#endregion

		#region 集計開始日付

		/// <summary>
		/// 集計開始日付のフィールド
		/// </summary>
		private IntDate m_CalcPeriodFrom;

		/// <summary>
		/// Validate applies no check to this or to CalcPeriodTo, and nothing here compares the two,
		/// so an inverted period is not reported by this entity.
		/// </summary>
		public IntDate CalcPeriodFrom
		{
			get
			{
				return m_CalcPeriodFrom;
			}
			set
			{
				m_CalcPeriodFrom = value;
			}
		}
		/// <summary>
		/// 集計開始日付のキャプション
		/// </summary>
		public const string CalcPeriodFromCaption = "集計開始日付";
		#endregion

		#region 集計終了日付

		/// <summary>
		/// 集計終了日付のフィールド
		/// </summary>
		private IntDate m_CalcPeriodTo;

		public IntDate CalcPeriodTo
		{
			get
			{
				return m_CalcPeriodTo;
			}
			set
			{
				m_CalcPeriodTo = value;
			}
		}
		/// <summary>
		/// 集計終了日付のキャプション
		/// </summary>
		public const string CalcPeriodToCaption = "集計終了日付";
		#endregion

		#region 集計開始仕訳区分

		/// <summary>
		/// 集計開始仕訳区分のフィールド
		/// </summary>
		private JournalClass m_JournalClassCalcFrom;

		/// <summary>
		/// Checked only for being a defined JournalClass value, independently of
		/// JournalClassCalcTo, so a From later than To still passes here.
		/// </summary>
		public JournalClass JournalClassCalcFrom
		{
			get
			{
				return m_JournalClassCalcFrom;
			}
			set
			{
				m_JournalClassCalcFrom = value;
			}
		}
		/// <summary>
		/// 集計開始仕訳区分のキャプション
		/// </summary>
		public const string JournalClassCalcFromCaption = "集計開始仕訳区分";
		#endregion

		#region 集計終了仕訳区分

		/// <summary>
		/// 集計終了仕訳区分のフィールド
		/// </summary>
		private JournalClass m_JournalClassCalcTo;

		public JournalClass JournalClassCalcTo
		{
			get
			{
				return m_JournalClassCalcTo;
			}
			set
			{
				m_JournalClassCalcTo = value;
			}
		}
		/// <summary>
		/// 集計終了仕訳区分のキャプション
		/// </summary>
		public const string JournalClassCalcToCaption = "集計終了仕訳区分";
		#endregion

		#region 伝票起票単位

		/// <summary>
		/// 伝票起票単位のフィールド
		/// </summary>
		private AllocationSplitMode m_AllocationSplitMode;

		/// <summary>
		/// Validate checks only that this is a defined AllocationSplitMode value.
		/// </summary>
		public AllocationSplitMode AllocationSplitMode
		{
			get
			{
				return m_AllocationSplitMode;
			}
			set
			{
				m_AllocationSplitMode = value;
			}
		}
		/// <summary>
		/// 伝票起票単位のキャプション
		/// </summary>
		public const string AllocationSplitModeCaption = "伝票起票単位";
		#endregion

		#region 仮科目の使用

		/// <summary>
		/// 仮科目の使用のフィールド
		/// </summary>
		private AllocationTempKmkUseMode m_AllocationTempKmkUseMode;

		/// <summary>
		/// Validate checks only that this is a defined AllocationTempKmkUseMode value.
		/// </summary>
		public AllocationTempKmkUseMode AllocationTempKmkUseMode
		{
			get
			{
				return m_AllocationTempKmkUseMode;
			}
			set
			{
				m_AllocationTempKmkUseMode = value;
			}
		}
		/// <summary>
		/// 仮科目の使用のキャプション
		/// </summary>
		public const string AllocationTempKmkUseModeCaption = "仮科目の使用";
		#endregion

		#region 配賦対象科目

		/// <summary>
		/// 配賦対象科目のフィールド
		/// </summary>
		private DrCrMode m_DrCrMode;

		/// <summary>
		/// Checked only as a defined DrCrMode value; Validate does not relate it to which of the Dr
		/// or Cr account fields are filled in.
		/// </summary>
		public DrCrMode DrCrMode
		{
			get
			{
				return m_DrCrMode;
			}
			set
			{
				m_DrCrMode = value;
			}
		}
		/// <summary>
		/// 配賦対象科目のキャプション
		/// </summary>
		public const string DrCrModeCaption = "配賦対象科目";
		#endregion

		#region 配賦元税計算モード

		/// <summary>
		/// 配賦元税計算モードのフィールド
		/// </summary>
		private TaxCalcMode m_TaxCalcMode;

		/// <summary>
		/// Checked only as a defined TaxCalcMode value, the same check applied separately to
		/// DrTaxCalcMode and CrTaxCalcMode.
		/// </summary>
		public TaxCalcMode TaxCalcMode
		{
			get
			{
				return m_TaxCalcMode;
			}
			set
			{
				m_TaxCalcMode = value;
			}
		}
		/// <summary>
		/// 配賦元税計算モードのキャプション
		/// </summary>
		public const string TaxCalcModeCaption = "配賦元税計算モード";
		#endregion

		#region 配賦元会計区分ID

		/// <summary>
		/// 配賦元会計区分IDのフィールド
		/// </summary>
		private int m_MgrId;

		/// <summary>
		/// CheckGreater here uses a bound of 1, not the 0 used for BuId, HojoId and ShoId; KmkId
		/// and TaxClassId share this bound of 1.
		/// </summary>
		[ToStringParameter]
		public int MgrId
		{
			get
			{
				return m_MgrId;
			}
			set
			{
				m_MgrId = value;
			}
		}
		/// <summary>
		/// 配賦元会計区分IDのキャプション
		/// </summary>
		public const string MgrIdCaption = "配賦元会計区分ID";
		#endregion

		#region 配賦元事業ID

		/// <summary>
		/// 配賦元事業IDのフィールド
		/// </summary>
		private int m_BuId;

		/// <summary>
		/// Checked with CheckGreater against 0, unlike MgrId, which uses 1.
		/// </summary>
		[ToStringParameter]
		public int BuId
		{
			get
			{
				return m_BuId;
			}
			set
			{
				m_BuId = value;
			}
		}
		/// <summary>
		/// 配賦元事業IDのキャプション
		/// </summary>
		public const string BuIdCaption = "配賦元事業ID";
		#endregion

		#region 配賦元主科目ID

		/// <summary>
		/// 配賦元主科目IDのフィールド
		/// </summary>
		private int m_KmkId;

		/// <summary>
		/// Checked with CheckGreater against 1, while the Dr and Cr main account IDs and CalcKmkId
		/// are checked against 0.
		/// </summary>
		[ToStringParameter]
		public int KmkId
		{
			get
			{
				return m_KmkId;
			}
			set
			{
				m_KmkId = value;
			}
		}
		/// <summary>
		/// 配賦元主科目IDのキャプション
		/// </summary>
		public const string KmkIdCaption = "配賦元主科目ID";
		#endregion

		#region 配賦元補助・中科目ID

		/// <summary>
		/// 配賦元補助・中科目IDのフィールド
		/// </summary>
		private int m_HojoId;

		/// <summary>
		/// Checked with CheckGreater against 0, the same bound as the Dr, Cr and aggregation
		/// counterparts.
		/// </summary>
		[ToStringParameter]
		public int HojoId
		{
			get
			{
				return m_HojoId;
			}
			set
			{
				m_HojoId = value;
			}
		}
		/// <summary>
		/// 配賦元補助・中科目IDのキャプション
		/// </summary>
		public const string HojoIdCaption = "配賦元補助・中科目ID";
		#endregion

		#region 配賦元小科目ID

		/// <summary>
		/// 配賦元小科目IDのフィールド
		/// </summary>
		private int m_ShoId;

		/// <summary>
		/// Checked with CheckGreater against 0, the same bound as the Dr, Cr and aggregation
		/// counterparts.
		/// </summary>
		[ToStringParameter]
		public int ShoId
		{
			get
			{
				return m_ShoId;
			}
			set
			{
				m_ShoId = value;
			}
		}
		/// <summary>
		/// 配賦元小科目IDのキャプション
		/// </summary>
		public const string ShoIdCaption = "配賦元小科目ID";
		#endregion

		#region 配賦元税区分ID

		/// <summary>
		/// 配賦元税区分IDのフィールド
		/// </summary>
		private int m_TaxClassId;

		/// <summary>
		/// Checked with CheckGreater against 1, while DrTaxClassId and CrTaxClassId are checked
		/// against 0.
		/// </summary>
		[ToStringParameter]
		public int TaxClassId
		{
			get
			{
				return m_TaxClassId;
			}
			set
			{
				m_TaxClassId = value;
			}
		}
		/// <summary>
		/// 配賦元税区分IDのキャプション
		/// </summary>
		public const string TaxClassIdCaption = "配賦元税区分ID";
		#endregion

		#region 配賦元資金区分

		/// <summary>
		/// 配賦元資金区分のフィールド
		/// </summary>
		private bool m_FundTradeMode;

		public bool FundTradeMode
		{
			get
			{
				return m_FundTradeMode;
			}
			set
			{
				m_FundTradeMode = value;
			}
		}
		/// <summary>
		/// 配賦元資金区分のキャプション
		/// </summary>
		public const string FundTradeModeCaption = "配賦元資金区分";
		#endregion

		#region 配賦基準ID

		/// <summary>
		/// 配賦基準IDのフィールド
		/// </summary>
		private int m_AllocationBasisId;

		/// <summary>
		/// Checked with CheckGreater against 0; Validate checks it separately from the
		/// AllocationBasis enum and does not relate the two.
		/// </summary>
		[ToStringParameter]
		public int AllocationBasisId
		{
			get
			{
				return m_AllocationBasisId;
			}
			set
			{
				m_AllocationBasisId = value;
			}
		}
		/// <summary>
		/// 配賦基準IDのキャプション
		/// </summary>
		public const string AllocationBasisIdCaption = "配賦基準ID";
		#endregion

		#region 配賦基準

		/// <summary>
		/// 配賦基準のフィールド
		/// </summary>
		private AllocationBasis m_AllocationBasis;

		/// <summary>
		/// Checked only as a defined AllocationBasis value.
		/// </summary>
		public AllocationBasis AllocationBasis
		{
			get
			{
				return m_AllocationBasis;
			}
			set
			{
				m_AllocationBasis = value;
			}
		}
		/// <summary>
		/// 配賦基準のキャプション
		/// </summary>
		public const string AllocationBasisCaption = "配賦基準";
		#endregion

		#region 集計帳票区分

		/// <summary>
		/// 集計帳票区分のフィールド
		/// </summary>
		private NpcPaperType m_CalcPaperType;

		/// <summary>
		/// Checked only as a defined NpcPaperType value.
		/// </summary>
		[ToStringParameter]
		public NpcPaperType CalcPaperType
		{
			get
			{
				return m_CalcPaperType;
			}
			set
			{
				m_CalcPaperType = value;
			}
		}
		/// <summary>
		/// 集計帳票区分のキャプション
		/// </summary>
		public const string CalcPaperTypeCaption = "集計帳票区分";
		#endregion

		#region 集計科目ID

		/// <summary>
		/// 集計科目IDのフィールド
		/// </summary>
		private int m_CalcKmkId;

		/// <summary>
		/// Checked with CheckGreater against 0, a lower bound than the 1 used for the source KmkId.
		/// </summary>
		[ToStringParameter]
		public int CalcKmkId
		{
			get
			{
				return m_CalcKmkId;
			}
			set
			{
				m_CalcKmkId = value;
			}
		}
		/// <summary>
		/// 集計科目IDのキャプション
		/// </summary>
		public const string CalcKmkIdCaption = "集計科目ID";
		#endregion

		#region 集計補助・中科目ID

		/// <summary>
		/// 集計補助・中科目IDのフィールド
		/// </summary>
		private int m_CalcHojoId;

		[ToStringParameter]
		public int CalcHojoId
		{
			get
			{
				return m_CalcHojoId;
			}
			set
			{
				m_CalcHojoId = value;
			}
		}
		/// <summary>
		/// 集計補助・中科目IDのキャプション
		/// </summary>
		public const string CalcHojoIdCaption = "集計補助・中科目ID";
		#endregion

		#region 集計小科目ID

		/// <summary>
		/// 集計小科目IDのフィールド
		/// </summary>
		private int m_CalcShoId;

		[ToStringParameter]
		public int CalcShoId
		{
			get
			{
				return m_CalcShoId;
			}
			set
			{
				m_CalcShoId = value;
			}
		}
		/// <summary>
		/// 集計小科目IDのキャプション
		/// </summary>
		public const string CalcShoIdCaption = "集計小科目ID";
		#endregion

		#region 集計項目コード

		/// <summary>
		/// 集計項目コードのフィールド
		/// </summary>
		private string m_CalculationCode = string.Empty;

		/// <summary>
		/// Validate requires this to be non-null and checked against CalculationCodeLength. Beyond
		/// that, it must be either empty or exactly T followed by three digits, as
		/// CheckCalculationCode works out.
		/// </summary>
		[ToStringParameter]
		public string CalculationCode
		{
			get
			{
				return m_CalculationCode;
			}
			set
			{
				// Null becomes empty and trailing whitespace is trimmed, so the field never holds
				// null. Leading spaces stay, which is why CheckCalculationCode still tests
				// StartsWith. For example, "T012  " is stored as "T012".
				m_CalculationCode = (value ?? string.Empty).TrimEnd();
			}
		}
		/// <summary>
		/// 集計項目コードのキャプション
		/// </summary>
		public const string CalculationCodeCaption = "集計項目コード";
		/// <summary>
		/// 集計項目コードの文字列長
		/// </summary>
		public const int CalculationCodeLength = 4;

		/// <summary>
		/// 集計項目コードの使用可能文字
		/// </summary>
		private const string CalculationCodePattern = @"T\d{3}";
		#endregion

		#region 配賦対象金額

		/// <summary>
		/// 配賦対象金額のフィールド
		/// </summary>
		private decimal m_Money;

		/// <summary>
		/// Checked by CheckGreater against -99999999999 and by CheckLessThan against 999999999999,
		/// the same bounds as DrMoney and CrMoney, followed by CheckZeroEnd with 0.
		/// </summary>
		public decimal Money
		{
			get
			{
				return m_Money;
			}
			set
			{
				m_Money = value;
			}
		}
		/// <summary>
		/// 配賦対象金額のキャプション
		/// </summary>
		public const string MoneyCaption = "配賦対象金額";
		#endregion

		#region 消費税額

		/// <summary>
		/// 消費税額のフィールド
		/// </summary>
		private decimal m_TaxMoney;

		/// <summary>
		/// Uses bounds one digit shorter than Money: -9999999999 for CheckGreater and 99999999999
		/// for CheckLessThan, shared with DrTaxMoney and CrTaxMoney.
		/// </summary>
		public decimal TaxMoney
		{
			get
			{
				return m_TaxMoney;
			}
			set
			{
				m_TaxMoney = value;
			}
		}
		/// <summary>
		/// 消費税額のキャプション
		/// </summary>
		public const string TaxMoneyCaption = "消費税額";
		#endregion

		#region 借方税計算モード

		/// <summary>
		/// 借方税計算モードのフィールド
		/// </summary>
		private TaxCalcMode m_DrTaxCalcMode;

		/// <summary>
		/// Checked only as a defined TaxCalcMode value.
		/// </summary>
		public TaxCalcMode DrTaxCalcMode
		{
			get
			{
				return m_DrTaxCalcMode;
			}
			set
			{
				m_DrTaxCalcMode = value;
			}
		}
		/// <summary>
		/// 借方税計算モードのキャプション
		/// </summary>
		public const string DrTaxCalcModeCaption = "借方税計算モード";
		#endregion

		#region 借方主科目ID

		/// <summary>
		/// 借方主科目IDのフィールド
		/// </summary>
		private int m_DrKmkId;

		/// <summary>
		/// Checked with CheckGreater against 0; KmkId uses 1 for the same kind of ID.
		/// </summary>
		[ToStringParameter]
		public int DrKmkId
		{
			get
			{
				return m_DrKmkId;
			}
			set
			{
				m_DrKmkId = value;
			}
		}
		/// <summary>
		/// 借方主科目IDのキャプション
		/// </summary>
		public const string DrKmkIdCaption = "借方主科目ID";
		#endregion

		#region 借方補助・中科目ID

		/// <summary>
		/// 借方補助・中科目IDのフィールド
		/// </summary>
		private int m_DrHojoId;

		[ToStringParameter]
		public int DrHojoId
		{
			get
			{
				return m_DrHojoId;
			}
			set
			{
				m_DrHojoId = value;
			}
		}
		/// <summary>
		/// 借方補助・中科目IDのキャプション
		/// </summary>
		public const string DrHojoIdCaption = "借方補助・中科目ID";
		#endregion

		#region 借方小科目ID

		/// <summary>
		/// 借方小科目IDのフィールド
		/// </summary>
		private int m_DrShoId;

		[ToStringParameter]
		public int DrShoId
		{
			get
			{
				return m_DrShoId;
			}
			set
			{
				m_DrShoId = value;
			}
		}
		/// <summary>
		/// 借方小科目IDのキャプション
		/// </summary>
		public const string DrShoIdCaption = "借方小科目ID";
		#endregion

		#region 借方税区分ID

		/// <summary>
		/// 借方税区分IDのフィールド
		/// </summary>
		private int m_DrTaxClassId;

		[ToStringParameter]
		public int DrTaxClassId
		{
			get
			{
				return m_DrTaxClassId;
			}
			set
			{
				m_DrTaxClassId = value;
			}
		}
		/// <summary>
		/// 借方税区分IDのキャプション
		/// </summary>
		public const string DrTaxClassIdCaption = "借方税区分ID";
		#endregion

		#region 借方金額

		/// <summary>
		/// 借方金額のフィールド
		/// </summary>
		private decimal m_DrMoney;

		/// <summary>
		/// Same three checks and bounds as Money, applied independently; Validate does not compare
		/// DrMoney with CrMoney or with Money.
		/// </summary>
		public decimal DrMoney
		{
			get
			{
				return m_DrMoney;
			}
			set
			{
				m_DrMoney = value;
			}
		}
		/// <summary>
		/// 借方金額のキャプション
		/// </summary>
		public const string DrMoneyCaption = "借方金額";
		#endregion

		#region 借方消費税額

		/// <summary>
		/// 借方消費税額のフィールド
		/// </summary>
		private decimal m_DrTaxMoney;

		/// <summary>
		/// Same bounds as TaxMoney; no relation to DrMoney is checked.
		/// </summary>
		public decimal DrTaxMoney
		{
			get
			{
				return m_DrTaxMoney;
			}
			set
			{
				m_DrTaxMoney = value;
			}
		}
		/// <summary>
		/// 借方消費税額のキャプション
		/// </summary>
		public const string DrTaxMoneyCaption = "借方消費税額";
		#endregion

		#region 貸方税計算モード

		/// <summary>
		/// 貸方税計算モードのフィールド
		/// </summary>
		private TaxCalcMode m_CrTaxCalcMode;

		/// <summary>
		/// Checked only as a defined TaxCalcMode value.
		/// </summary>
		public TaxCalcMode CrTaxCalcMode
		{
			get
			{
				return m_CrTaxCalcMode;
			}
			set
			{
				m_CrTaxCalcMode = value;
			}
		}
		/// <summary>
		/// 貸方税計算モードのキャプション
		/// </summary>
		public const string CrTaxCalcModeCaption = "貸方税計算モード";
		#endregion

		#region 貸方主科目ID

		/// <summary>
		/// 貸方主科目IDのフィールド
		/// </summary>
		private int m_CrKmkId;

		/// <summary>
		/// Checked with CheckGreater against 0, matching DrKmkId.
		/// </summary>
		[ToStringParameter]
		public int CrKmkId
		{
			get
			{
				return m_CrKmkId;
			}
			set
			{
				m_CrKmkId = value;
			}
		}
		/// <summary>
		/// 貸方主科目IDのキャプション
		/// </summary>
		public const string CrKmkIdCaption = "貸方主科目ID";
		#endregion

		#region 貸方補助・中科目ID

		/// <summary>
		/// 貸方補助・中科目IDのフィールド
		/// </summary>
		private int m_CrHojoId;

		[ToStringParameter]
		public int CrHojoId
		{
			get
			{
				return m_CrHojoId;
			}
			set
			{
				m_CrHojoId = value;
			}
		}
		/// <summary>
		/// 貸方補助・中科目IDのキャプション
		/// </summary>
		public const string CrHojoIdCaption = "貸方補助・中科目ID";
		#endregion

		#region 貸方小科目ID

		/// <summary>
		/// 貸方小科目IDのフィールド
		/// </summary>
		private int m_CrShoId;

		[ToStringParameter]
		public int CrShoId
		{
			get
			{
				return m_CrShoId;
			}
			set
			{
				m_CrShoId = value;
			}
		}
		/// <summary>
		/// 貸方小科目IDのキャプション
		/// </summary>
		public const string CrShoIdCaption = "貸方小科目ID";
		#endregion

		#region 貸方税区分ID

		/// <summary>
		/// 貸方税区分IDのフィールド
		/// </summary>
		private int m_CrTaxClassId;

		/// <summary>
		/// Checked with CheckGreater against 0, matching DrTaxClassId, while the source TaxClassId
		/// uses 1.
		/// </summary>
		[ToStringParameter]
		public int CrTaxClassId
		{
			get
			{
				return m_CrTaxClassId;
			}
			set
			{
				m_CrTaxClassId = value;
			}
		}
		/// <summary>
		/// 貸方税区分IDのキャプション
		/// </summary>
		public const string CrTaxClassIdCaption = "貸方税区分ID";
		#endregion

		#region 貸方金額

		/// <summary>
		/// 貸方金額のフィールド
		/// </summary>
		private decimal m_CrMoney;

		/// <summary>
		/// Same three checks and bounds as Money and DrMoney.
		/// </summary>
		public decimal CrMoney
		{
			get
			{
				return m_CrMoney;
			}
			set
			{
				m_CrMoney = value;
			}
		}
		/// <summary>
		/// 貸方金額のキャプション
		/// </summary>
		public const string CrMoneyCaption = "貸方金額";
		#endregion

		#region 貸方消費税額

		/// <summary>
		/// 貸方消費税額のフィールド
		/// </summary>
		private decimal m_CrTaxMoney;

		/// <summary>
		/// Same bounds as TaxMoney and DrTaxMoney.
		/// </summary>
		public decimal CrTaxMoney
		{
			get
			{
				return m_CrTaxMoney;
			}
			set
			{
				m_CrTaxMoney = value;
			}
		}
		/// <summary>
		/// 貸方消費税額のキャプション
		/// </summary>
		public const string CrTaxMoneyCaption = "貸方消費税額";
		#endregion

		#region 配賦摘要

		/// <summary>
		/// 配賦摘要のフィールド
		/// </summary>
		private string m_Summary = string.Empty;

		/// <summary>
		/// Validate checks this for null and against SummaryLength.
		/// </summary>
		public string Summary
		{
			get
			{
				return m_Summary;
			}
			set
			{
				// Same normalisation as CalculationCode: null is stored as empty and trailing
				// whitespace is removed. For example, "rent  " becomes "rent", so the length check
				// sees the trimmed text.
				m_Summary = (value ?? string.Empty).TrimEnd();
			}
		}
		/// <summary>
		/// 配賦摘要のキャプション
		/// </summary>
		public const string SummaryCaption = "配賦摘要";
		/// <summary>
		/// 配賦摘要の文字列長
		/// </summary>
		public const int SummaryLength = 256;
		#endregion

		#region 更新日付時間

		/// <summary>
		/// 更新日付時間のフィールド
		/// </summary>
		private DateTime m_UpdateTime;

		/// <summary>
		/// 更新日付時間取得処理
		/// </summary>
		public DateTime UpdateTime
		{
			// Not among the fields Validate checks, so any DateTime value, including the default,
			// leaves its result unchanged.
			get
			{
				return m_UpdateTime;
			}
			set
			{
				m_UpdateTime = value;
			}
		}
		/// <summary>
		/// 更新日付時間のキャプション
		/// </summary>
		public new const string UpdateTimeCaption = "更新日付時間";
		#endregion


		#region プロパティの値の正当性確認

		/// <summary>
		/// 不正なメッセージのフィールド
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#region メソッド
		/// <summary>
		/// 不正なメッセージを返す
		/// </summary>
		public string GetInvalidMessage()
		{
			// Returns the text built by the most recent Validate call. It is empty before any call
			// and after a passing call; otherwise it holds one line per failed check, in
			// Validate's order.
			return m_InvalidMessage;
		}
		#endregion

		/// <summary>
		/// メンバ変数を確認する
		/// </summary>
		/// <remarks>メンバーの値のエンティティとしての正当性を確認をして、正しい場合はTrueを、不正な場合はMessage文字列を生成して、Falseを返す。</remarks>
		public bool Validate()
		{
			// Each check below sits in its own try block, so a failure in one field does not stop
			// the checks that follow it.
			StringBuilder resultMessage = new StringBuilder();

			// Clearing first means a failure from an earlier call is no longer returned by
			// GetInvalidMessage after a later call that passes.
			m_InvalidMessage = string.Empty;

			// 仕訳配賦IDを確認
			try
			{
				// Only TormetoBEException is caught in each block. Any other exception thrown by
				// a check leaves Validate and skips the remaining fields.
				ValidateId(Id, true, Id);
			}
			catch (TormetoBEException exp)
			{
				// AppendLine ends each message with a newline, so two failing checks leave two
				// lines in field order.
				resultMessage.AppendLine(exp.Message);
			}


			// 入力プログラム区分を確認
			try
			{
				// Like every check in this method, this passes the property value itself as the
				// tag, so the value travels with any exception raised.
				ValidateInputProgramClass(InputProgramClass, true, InputProgramClass);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 伝票日付を確認
			try
			{
				// The bool each ValidateX call returns is discarded throughout this method; only a
				// caught TormetoBEException adds a line.
				ValidateDate(Date, true, Date);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 仕訳区分を確認
			try
			{
				ValidateJournalClass(JournalClass, true, JournalClass);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 集計開始仕訳区分を確認
			try
			{
				ValidateJournalClassCalcFrom(JournalClassCalcFrom, true, JournalClassCalcFrom);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 集計終了仕訳区分を確認
			try
			{
				ValidateJournalClassCalcTo(JournalClassCalcTo, true, JournalClassCalcTo);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 伝票起票単位を確認
			try
			{
				ValidateAllocationSplitMode(AllocationSplitMode, true, AllocationSplitMode);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 仮科目の使用を確認
			try
			{
				ValidateAllocationTempKmkUseMode(AllocationTempKmkUseMode, true, AllocationTempKmkUseMode);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦対象科目を確認
			try
			{
				ValidateDrCrMode(DrCrMode, true, DrCrMode);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦元税計算モードを確認
			try
			{
				ValidateTaxCalcMode(TaxCalcMode, true, TaxCalcMode);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦元会計区分IDを確認
			try
			{
				// The source IDs are checked in the order management, business, main, sub and
				// small account, then tax class, and their messages appear in that order.
				ValidateMgrId(MgrId, true, MgrId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦元事業IDを確認
			try
			{
				ValidateBuId(BuId, true, BuId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦元主科目IDを確認
			try
			{
				ValidateKmkId(KmkId, true, KmkId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦元補助・中科目IDを確認
			try
			{
				ValidateHojoId(HojoId, true, HojoId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦元小科目IDを確認
			try
			{
				ValidateShoId(ShoId, true, ShoId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦元税区分IDを確認
			try
			{
				ValidateTaxClassId(TaxClassId, true, TaxClassId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦基準IDを確認
			try
			{
				ValidateAllocationBasisId(AllocationBasisId, true, AllocationBasisId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦基準を確認
			try
			{
				ValidateAllocationBasis(AllocationBasis, true, AllocationBasis);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 集計帳票区分を確認
			try
			{
				ValidateCalcPaperType(CalcPaperType, true, CalcPaperType);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 集計科目IDを確認
			try
			{
				ValidateCalcKmkId(CalcKmkId, true, CalcKmkId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 集計補助・中科目IDを確認
			try
			{
				ValidateCalcHojoId(CalcHojoId, true, CalcHojoId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 集計小科目IDを確認
			try
			{
				ValidateCalcShoId(CalcShoId, true, CalcShoId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 集計項目コードを確認
			try
			{
				// A null code cannot reach this check through the property, because the setter
				// stores empty instead.
				ValidateCalculationCode(CalculationCode, true, CalculationCode);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦対象金額を確認
			try
			{
				// The three amount checks of each money field raise at most one message here,
				// since the first exception ends that field's lambda.
				ValidateMoney(Money, true, Money);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 消費税額を確認
			try
			{
				ValidateTaxMoney(TaxMoney, true, TaxMoney);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 借方税計算モードを確認
			try
			{
				ValidateDrTaxCalcMode(DrTaxCalcMode, true, DrTaxCalcMode);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 借方主科目IDを確認
			try
			{
				ValidateDrKmkId(DrKmkId, true, DrKmkId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 借方補助・中科目IDを確認
			try
			{
				ValidateDrHojoId(DrHojoId, true, DrHojoId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 借方小科目IDを確認
			try
			{
				ValidateDrShoId(DrShoId, true, DrShoId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 借方税区分IDを確認
			try
			{
				ValidateDrTaxClassId(DrTaxClassId, true, DrTaxClassId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 借方金額を確認
			try
			{
				ValidateDrMoney(DrMoney, true, DrMoney);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 借方消費税額を確認
			try
			{
				ValidateDrTaxMoney(DrTaxMoney, true, DrTaxMoney);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 貸方税計算モードを確認
			try
			{
				ValidateCrTaxCalcMode(CrTaxCalcMode, true, CrTaxCalcMode);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 貸方主科目IDを確認
			try
			{
				ValidateCrKmkId(CrKmkId, true, CrKmkId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 貸方補助・中科目IDを確認
			try
			{
				ValidateCrHojoId(CrHojoId, true, CrHojoId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 貸方小科目IDを確認
			try
			{
				ValidateCrShoId(CrShoId, true, CrShoId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 貸方税区分IDを確認
			try
			{
				ValidateCrTaxClassId(CrTaxClassId, true, CrTaxClassId);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 貸方金額を確認
			try
			{
				ValidateCrMoney(CrMoney, true, CrMoney);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 貸方消費税額を確認
			try
			{
				ValidateCrTaxMoney(CrTaxMoney, true, CrTaxMoney);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 配賦摘要を確認
			try
			{
				// Checks the trimmed value the setter stored.
				ValidateSummary(Summary, true, Summary);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}


			// 伝票リストを確認
			try
			{
				// A failing slip produces one line naming its zero-based index, not the slip's own
				// messages.
				ValidateInputSlipList(InputSlipList, true, InputSlipList);
			}
			catch (TormetoBEException exp)
			{
				resultMessage.AppendLine(exp.Message);
			}

			// Any appended message makes the length positive, so a single failed check is enough
			// to return false and keep the text for GetInvalidMessage.
			if (0 < resultMessage.Length)
			{
				m_InvalidMessage = resultMessage.ToString();

				return false;
			}
			// Reached only when no check threw a TormetoBEException, leaving the message empty.
			return true;
		}
		#endregion


		#region compare
		/// <summary>
		/// Adds nothing to the base copy; which fields reach obj is decided entirely by
		/// BusinessEntityBase.CopyTo.
		/// </summary>
		public void CopyTo(BEInputSlipAllocation obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// Hides the base Clone with a typed result; the cast throws InvalidCastException if
		/// base.Clone returns an object that is not a BEInputSlipAllocation.
		/// </summary>
		public new BEInputSlipAllocation Clone()
		{
			return (BEInputSlipAllocation)base.Clone();
		}
		#endregion

		#region 配賦基準値チェック
		/// <summary>
		/// 仕訳配賦IDを確認
		/// </summary>
		public static bool ValidateId(int id, bool throwOnError, object tag = null) 
		{
			// Every ValidateX method puts its checks in a lambda and hands it to
			// ValidateItemHelper together with throwOnError; Validate always passes true and
			// catches TormetoBEException from these calls.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
				
			});
		}
		/// <summary>
		/// 入力プログラム区分を確認
		/// </summary>
		public static bool ValidateInputProgramClass(InputProgramClass inputProgramClass, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// First rejects values outside the enum's defined range; the next test narrows the
				// accepted set further.
				EntityValidator.CheckEnum(inputProgramClass, typeof(InputProgramClass), InputProgramClassCaption, tag);
				// Example: a defined InputProgramClass value other than these three passes
				// CheckEnum but fails here with TormetoBEEnumException.
				if (inputProgramClass != InputProgramClass.SimpleAllocation && inputProgramClass != InputProgramClass.DirectAllocation && inputProgramClass != InputProgramClass.BatchAllocation)
				{
					throw new TormetoBEEnumException(InputProgramClassCaption, string.Format("{0}にInputProgramClass.SimpleAllocationまたはInputProgramClass.DirectAllocationまたはInputProgramClass.BatchAllocation以外を設定することはできません。", InputProgramClassCaption), tag);
				}
				
			});
		}
		/// <summary>
		/// 伝票日付を確認
		/// </summary>
		public static bool ValidateDate(IntDate date, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The only check on the slip date; the second argument passed is false.
				EntityValidator.CheckDateEmpty(date, false, DateCaption, tag);
				
			});
		}
		/// <summary>
		/// 仕訳区分を確認
		/// </summary>
		public static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(journalClass, typeof(JournalClass), JournalClassCaption, tag);
				
			});
		}
		/// <summary>
		/// 集計開始仕訳区分を確認
		/// </summary>
		public static bool ValidateJournalClassCalcFrom(JournalClass journalClassCalcFrom, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(journalClassCalcFrom, typeof(JournalClass), JournalClassCalcFromCaption, tag);
				
			});
		}
		/// <summary>
		/// 集計終了仕訳区分を確認
		/// </summary>
		public static bool ValidateJournalClassCalcTo(JournalClass journalClassCalcTo, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(journalClassCalcTo, typeof(JournalClass), JournalClassCalcToCaption, tag);
				
			});
		}
		/// <summary>
		/// 伝票起票単位を確認
		/// </summary>
		public static bool ValidateAllocationSplitMode(AllocationSplitMode allocationSplitMode, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(allocationSplitMode, typeof(AllocationSplitMode), AllocationSplitModeCaption, tag);
				
			});
		}
		/// <summary>
		/// 仮科目の使用を確認
		/// </summary>
		public static bool ValidateAllocationTempKmkUseMode(AllocationTempKmkUseMode allocationTempKmkUseMode, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(allocationTempKmkUseMode, typeof(AllocationTempKmkUseMode), AllocationTempKmkUseModeCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦対象科目を確認
		/// </summary>
		public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦元税計算モードを確認
		/// </summary>
		public static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(taxCalcMode, typeof(TaxCalcMode), TaxCalcModeCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦元会計区分IDを確認
		/// </summary>
		public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Bound 1 here, against 0 for BuId and HojoId.
				EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦元事業IDを確認
		/// </summary>
		public static bool ValidateBuId(int buId, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦元主科目IDを確認
		/// </summary>
		public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(kmkId, 1, KmkIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦元補助・中科目IDを確認
		/// </summary>
		public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦元小科目IDを確認
		/// </summary>
		public static bool ValidateShoId(int shoId, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦元税区分IDを確認
		/// </summary>
		public static bool ValidateTaxClassId(int taxClassId, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Bound 1 here, against 0 for DrTaxClassId and CrTaxClassId.
				EntityValidator.CheckGreater(taxClassId, 1, TaxClassIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦基準IDを確認
		/// </summary>
		public static bool ValidateAllocationBasisId(int allocationBasisId, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(allocationBasisId, 0, AllocationBasisIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦基準を確認
		/// </summary>
		public static bool ValidateAllocationBasis(AllocationBasis allocationBasis, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(allocationBasis, typeof(AllocationBasis), AllocationBasisCaption, tag);
				
			});
		}
		/// <summary>
		/// 集計帳票区分を確認
		/// </summary>
		public static bool ValidateCalcPaperType(NpcPaperType calcPaperType, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(calcPaperType, typeof(NpcPaperType), CalcPaperTypeCaption, tag);
				
			});
		}
		/// <summary>
		/// 集計科目IDを確認
		/// </summary>
		public static bool ValidateCalcKmkId(int calcKmkId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(calcKmkId, 0, CalcKmkIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 集計補助・中科目IDを確認
		/// </summary>
		public static bool ValidateCalcHojoId(int calcHojoId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(calcHojoId, 0, CalcHojoIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 集計小科目IDを確認
		/// </summary>
		public static bool ValidateCalcShoId(int calcShoId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(calcShoId, 0, CalcShoIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 集計項目コードを確認
		/// </summary>
		public static bool ValidateCalculationCode(string calculationCode, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// CheckCalculationCode reads target.Length and so needs a non-null string; this
				// null check ahead of it is what screens that case.
				EntityValidator.CheckNull(calculationCode, CalculationCodeCaption, tag);
				// Runs before the pattern test, so an overlong code is reported as a length error
				// rather than a pattern error.
				EntityValidator.CheckLength(calculationCode, CalculationCodeLength, CalculationCodeCaption, tag);
				CheckCalculationCode(calculationCode, CalculationCodeCaption, tag);
				
			});
		}

		/// <summary>
		/// 集計項目コードの文字列確認
		/// </summary>
		private static void CheckCalculationCode(string target, string itemName, object tag)
		{
			// The pattern has no anchors, so Match finds the first T-plus-three-digits run
			// anywhere in the string. Comparing that match's length with the whole string is what
			// forces a full match. In .NET, \d also matches non-ASCII Unicode decimal digits.
			Regex regex = new Regex(CalculationCodePattern);
			// Worked cases: "T123" passes because the match length 4 equals the string length 4.
			// "XT123" fails (4 against 5), and so does "T1234". " T12" fails (no match, 0 against
			// 4). An empty string gives a failed match of length 0, equal to its length 0, and
			// passes.
			if (regex.Match(target).Length != target.Length || target.StartsWith(" ") || target.EndsWith(" "))
			{
				string caption = itemName;
				// The generic caption is used only in the message text; itemName itself is still
				// passed to the exception unchanged.
				if (string.IsNullOrEmpty(caption)) caption = "この項目";

				// The pattern is passed to the exception along with the field name and tag.
				throw new TormetoBEStringRegexException(itemName, string.Format("{0}に半角英数字、半角カナ、半角スペース(文字間のみ)以外を入力することはできません。", caption), tag, CalculationCodePattern);
			}
		}
		/// <summary>
		/// 配賦対象金額を確認
		/// </summary>
		public static bool ValidateMoney(decimal money, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Lower bound for the allocation amount; the upper bound on the next line has one
				// more digit, so the allowed range is not symmetric around zero.
				EntityValidator.CheckGreater(money, -99999999999, MoneyCaption, tag);
				EntityValidator.CheckLessThan(money, 999999999999, MoneyCaption, tag);
				// Runs only when both range checks passed, because any earlier exception ends the
				// lambda.
				EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag);
				
			});
		}
		/// <summary>
		/// 消費税額を確認
		/// </summary>
		public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Bounds one digit shorter than those for Money, DrMoney and CrMoney.
				EntityValidator.CheckGreater(taxMoney, -9999999999, TaxMoneyCaption, tag);
				EntityValidator.CheckLessThan(taxMoney, 99999999999, TaxMoneyCaption, tag);
				EntityValidator.CheckZeroEnd(taxMoney, 0, TaxMoneyCaption, tag);
				
			});
		}
		/// <summary>
		/// 借方税計算モードを確認
		/// </summary>
		public static bool ValidateDrTaxCalcMode(TaxCalcMode drTaxCalcMode, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(drTaxCalcMode, typeof(TaxCalcMode), DrTaxCalcModeCaption, tag);
				
			});
		}
		/// <summary>
		/// 借方主科目IDを確認
		/// </summary>
		public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Bound 0, unlike the 1 used for the source KmkId.
				EntityValidator.CheckGreater(drKmkId, 0, DrKmkIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 借方補助・中科目IDを確認
		/// </summary>
		public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drHojoId, 0, DrHojoIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 借方小科目IDを確認
		/// </summary>
		public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drShoId, 0, DrShoIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 借方税区分IDを確認
		/// </summary>
		public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Bound 0, unlike the 1 used for the source TaxClassId.
				EntityValidator.CheckGreater(drTaxClassId, 0, DrTaxClassIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 借方金額を確認
		/// </summary>
		public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drMoney, -99999999999, DrMoneyCaption, tag);
				EntityValidator.CheckLessThan(drMoney, 999999999999, DrMoneyCaption, tag);
				// Same sequence as ValidateMoney: range first, then CheckZeroEnd with 0.
				EntityValidator.CheckZeroEnd(drMoney, 0, DrMoneyCaption, tag);
				
			});
		}
		/// <summary>
		/// 借方消費税額を確認
		/// </summary>
		public static bool ValidateDrTaxMoney(decimal drTaxMoney, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drTaxMoney, -9999999999, DrTaxMoneyCaption, tag);
				EntityValidator.CheckLessThan(drTaxMoney, 99999999999, DrTaxMoneyCaption, tag);
				EntityValidator.CheckZeroEnd(drTaxMoney, 0, DrTaxMoneyCaption, tag);
				
			});
		}
		/// <summary>
		/// 貸方税計算モードを確認
		/// </summary>
		public static bool ValidateCrTaxCalcMode(TaxCalcMode crTaxCalcMode, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(crTaxCalcMode, typeof(TaxCalcMode), CrTaxCalcModeCaption, tag);
				
			});
		}
		/// <summary>
		/// 貸方主科目IDを確認
		/// </summary>
		public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crKmkId, 0, CrKmkIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 貸方補助・中科目IDを確認
		/// </summary>
		public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crHojoId, 0, CrHojoIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 貸方小科目IDを確認
		/// </summary>
		public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crShoId, 0, CrShoIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 貸方税区分IDを確認
		/// </summary>
		public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Bound 0, matching DrTaxClassId.
				EntityValidator.CheckGreater(crTaxClassId, 0, CrTaxClassIdCaption, tag);
				
			});
		}
		/// <summary>
		/// 貸方金額を確認
		/// </summary>
		public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crMoney, -99999999999, CrMoneyCaption, tag);
				EntityValidator.CheckLessThan(crMoney, 999999999999, CrMoneyCaption, tag);
				// Same sequence as ValidateMoney and ValidateDrMoney.
				EntityValidator.CheckZeroEnd(crMoney, 0, CrMoneyCaption, tag);
				
			});
		}
		/// <summary>
		/// 貸方消費税額を確認
		/// </summary>
		public static bool ValidateCrTaxMoney(decimal crTaxMoney, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crTaxMoney, -9999999999, CrTaxMoneyCaption, tag);
				EntityValidator.CheckLessThan(crTaxMoney, 99999999999, CrTaxMoneyCaption, tag);
				// Same bounds as ValidateTaxMoney and ValidateDrTaxMoney.
				EntityValidator.CheckZeroEnd(crTaxMoney, 0, CrTaxMoneyCaption, tag);
				
			});
		}
		/// <summary>
		/// 配賦摘要を確認
		/// </summary>
		public static bool ValidateSummary(string summary, bool throwOnError, object tag = null) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Null is checked first; through the Summary setter the stored value is never
				// null, so this guards direct static calls.
				EntityValidator.CheckNull(summary, SummaryCaption, tag);
				// Length is checked against SummaryLength on the string as passed; the property
				// has already trimmed trailing whitespace.
				EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
				
			});
		}
		/// <summary>
		/// 伝票リストを確認
		/// </summary>
		public static bool ValidateInputSlipList(List<BEInputSlip> inputSlipList, bool throwOnError, object tag) 
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The loop below reads inputSlipList.Count, so this null check has to come first.
				EntityValidator.CheckNull(inputSlipList, InputSlipListCaption, tag);
				// An empty list runs no iterations and passes.
				for (int i = 0; i < inputSlipList.Count; i++)
				{
					BEInputSlip element = inputSlipList[i];
					// Null elements are reported under MasterName, this entity's own name, not
					// under the list caption.
					EntityValidator.CheckNull(element, MasterName, tag);
					// Calls each slip's own Validate; the first slip returning false ends the
					// loop, so later slips are not checked.
					if (!element.Validate())
					{
						// The index is zero-based: if the third slip fails, the message names
						// index 2. Only this index line reaches the allocation's message, not the
						// slip's details.
						throw new TormetoBEException(string.Format("index {0} 番目の伝票リストが不正です。", i));
					}
				}
				
			});
		}
		#endregion

	}
}
