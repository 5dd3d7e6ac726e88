/*
 * Holds one allocation line of a slip as an extension of BEInputSlipData. It adds the target
 * accounting unit, business and account IDs, two ratios, the allocated amount and tax, a
 * counterpart business, an internal-transaction type and an update timestamp, each paired with a
 * caption used in messages. Each field has a static check that hands EntityValidator range tests
 * to ValidateItemHelper as a delegate. The instance Validate runs the base validation first, then
 * the local checks, and keeps the collected failure text in m_InvalidMessage. GetInvalidMessage
 * reads that text, so it reflects only the most recent Validate call.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 配賦伝票業務単位クラス
	/// </summary>
    /// <remarks>可変長（直接修正可）</remarks>
	[Serializable]
	public class BEInputSlipAllocationData : BEInputSlipData
	{
		#region メンバ変数
		#region 伝票番号メンバ変数
		/// <summary>
		/// 伝票番号の文字列
		/// </summary>
		public const string JournalNumberCaption = "伝票番号";
		/// <summary>
		/// 伝票番号メンバ変数
		/// </summary>
		private int m_JournalNumber;
		#endregion 伝票番号メンバ変数

		#region 初期伝票番号メンバ変数
		/// <summary>
		/// 初期伝票番号の文字列
		/// </summary>
		public const string InitJournalNumberCaption = "初期伝票番号";
		/// <summary>
		/// 初期伝票番号メンバ変数
		/// </summary>
		private int m_InitJournalNumber;
		#endregion 初期伝票番号メンバ変数

		#region 配賦先会計区分IDメンバ変数
		/// <summary>
		/// 配賦先会計区分IDの文字列
		/// </summary>
		public static readonly string MgrIdCaption = string.Format("配賦先{0}ID", TermTool.会計区分);
		/// <summary>
		/// 配賦先会計区分IDメンバ変数
		/// </summary>
		/// <remarks>BEInputSlipData.MatchBuIdへマッピング。</remarks>
		private int m_MgrId;
		#endregion 配賦先会計区分IDメンバ変数

        #region 配賦先事業IDメンバ変数
        /// <summary>
        /// 配賦先事業IDの文字列
        /// </summary>
        public static readonly string BuIdCaption = string.Format("配賦先{0}ID", TermTool.事業);
        /// <summary>
        /// 配賦先事業IDメンバ変数
        /// </summary>
        /// <remarks>BEInputSlipData(DrBuId/CrBuId)へマッピング。</remarks>
        private int m_BuId;
        #endregion 配賦先事業IDメンバ変数
		#region 配賦先科目IDメンバ変数
		/// <summary>
		/// 配賦先科目ID「配賦先主科目ID」の文字列
		/// </summary>
		public const string KmkIdCaption = "配賦先主科目ID";
		/// <summary>
		/// 配賦先科目IDメンバ変数
		/// </summary>
		/// <remarks>BEInputSlipData.TempKmkCodeへマッピング。</remarks>
		private int m_KmkId;
		#endregion 配賦先科目IDメンバ変数

		#region 配賦先補助科目IDメンバ変数
		/// <summary>
		/// 配賦先補助科目ID「配賦先補助・中科目ID」の文字列
		/// </summary>
		public const string HojoIdCaption = "配賦先補助・中科目ID";
		/// <summary>
		/// 配賦先補助科目IDメンバ変数
		/// </summary>
		private int m_HojoId;
		#endregion 配賦先補助科目IDメンバ変数

		#region 配賦先小科目IDメンバ変数
		/// <summary>
		/// 配賦先小科目ID「配賦先小科目ID」の文字列
		/// </summary>
		public const string ShoIdCaption = "配賦先小科目ID";
		/// <summary>
		/// 配賦先小科目IDメンバ変数
		/// </summary>
		private int m_ShoId;
		#endregion 配賦先小科目IDメンバ変数

		#region 比率（事業用）メンバ変数
		/// <summary>
		/// 事業比率「比率（事業用）」の文字列
		/// </summary>
		public const string BuRatioCaption = "事業比率";
		/// <summary>
		/// 比率（事業用）メンバ変数
		/// </summary>
		private decimal m_BuRatio;
		/// <summary>
		/// [比率（事業用）]の上限値
		/// </summary>
		private static readonly decimal MaximumBuRatio = 999999999999.99m;
		/// <summary>
		/// [比率（事業用）]の下限値
		/// </summary>
		private static readonly decimal MinimumBuRatio = -99999999999.99m;
		#endregion 比率（事業用）メンバ変数

		#region 比率（実績配賦用）メンバ変数
		/// <summary>
		/// 比率（実績配賦用）「比率（実績配賦用）」の文字列
		/// </summary>
		public const string KmkRatioCaption = "比率（実績配賦用）";
		/// <summary>
		/// 比率（実績配賦用）メンバ変数
		/// </summary>
		private decimal m_KmkRatio;
		/// <summary>
		/// [比率（実績配賦用）]の上限値
		/// </summary>
		private static readonly decimal MaximumKmkRatio = 9999.99m;
		/// <summary>
		/// [比率（実績配賦用）]の下限値
		/// </summary>
		private static readonly decimal MinimumKmkRatio = -999.99m;
		#endregion 比率（実績配賦用）メンバ変数

		#region 配賦金額メンバ変数
		/// <summary>
		/// 配賦金額「配賦金額」の文字列
		/// </summary>
		public const string MoneyCaption = "配賦金額";
		/// <summary>
		/// 配賦金額メンバ変数
		/// </summary>
		private decimal m_Money;
		#endregion 配賦金額メンバ変数

		#region 配賦消費税額メンバ変数
		/// <summary>
		/// 配賦消費税額「配賦消費税額」の文字列
		/// </summary>
		public const string TaxMoneyCaption = "配賦消費税額";
		/// <summary>
		/// 配賦消費税額メンバ変数
		/// </summary>
		private decimal m_TaxMoney;
		#endregion 配賦消費税額メンバ変数

		#region 自動計算配賦消費税額メンバ変数
		/// <summary>
		/// 自動計算配賦消費税額「自動計算配賦消費税額」の文字列
		/// </summary>
		public const string TaxOrgMoneyCaption = "自動計算配賦消費税額";
		/// <summary>
		/// 自動計算配賦消費税額メンバ変数
		/// </summary>
		private decimal m_TaxOrgMoney;
		#endregion 自動計算配賦消費税額メンバ変数
		#region 相手事業IDメンバ変数
		/// <summary>
		/// 相手事業IDの文字列
		/// </summary>
		public static readonly string MatchBuIdCaption = string.Format("相手{0}ID", TermTool.事業);
		/// <summary>
		/// 相手事業IDメンバ変数
		/// </summary>
		/// <remarks>BEInputSlipData.TempBuIdへマッピング。</remarks>
		private int m_MatchBuId;
		#endregion 相手事業IDメンバ変数
		#region 仮科目内部取引区分メンバ変数
		/// <summary>
		/// 仮科目内部取引区分「仮科目内部取引区分」の文字列
		/// </summary>
		public static readonly string TempKmkInTranTypeCaption = "仮科目内部取引区分";
		/// <summary>
		/// 仮科目内部取引区分メンバ変数
		/// </summary>
		/// <remarks>BEInputSlipData.InTranTypeへマッピング。</remarks>
		private InTranType m_TempKmkInTranType;
		#endregion 仮科目内部取引区分メンバ変数
		#region 更新日付時間メンバ変数
		/// <summary>
		/// 更新日付時間「更新日付時間」の文字列
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";
		/// <summary>
		/// 更新日付時間メンバ変数
		/// </summary>
		/// <remarks>BEInputSlipDate.UpdateDateとBEInputSlipTime.UpdateTimeへマッピング。</remarks>
		private DateTime m_UpdateTime;
		#endregion 更新日付時間メンバ変数
		/// <summary>
		/// チェック用エラーメッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		#endregion メンバ変数
		#region プロパティ
		#region 伝票番号プロパティ
		/// <summary>
		/// 伝票番号
		/// </summary>
		public int JournalNumber
		{
			// The property stores any int without checking it. A value is tested against 0 and
			// 99999 only when ValidateJournalNumber or Validate runs, so an out-of-range number
			// can sit in the object until then.
			get { return m_JournalNumber; }
			set { m_JournalNumber = value; }
		}
		#endregion 伝票番号プロパティ

		#region 初期伝票番号プロパティ
		/// <summary>
		/// 初期伝票番号
		/// </summary>
		public int InitJournalNumber
		{
			// The initial number uses the same bounds as JournalNumber, 0 and 99999, through
			// ValidateInitJournalNumber, and is stored unchecked in the same way.
			get { return m_InitJournalNumber; }
			set { m_InitJournalNumber = value; }
		}
		#endregion 初期伝票番号プロパティ
		#region 配賦先会計区分IDプロパティ
		/// <summary>
		/// 配賦先会計区分ID
		/// </summary>
		/// <remarks>BEInputSlipData.MatchBuIdへマッピング。</remarks>
		[ToStringParameter()]
		public int MgrId
		{
			// MgrId is the only ID in this class whose lower bound given to CheckGreater is 1
			// rather than 0. It also has no upper bound.
			get { return m_MgrId; }
			set { m_MgrId = value; }
		}
		#endregion 配賦先会計区分IDプロパティ

        #region 配賦先事業IDプロパティ
        /// <summary>
        /// 配賦先事業ID
        /// </summary>
        /// <remarks>BEInputSlipData(DrBuId/CrBuId)へマッピング。</remarks>
        [ToStringParameter()]
        public int BuId
        {
            // ValidateBuId tests this ID only against a lower bound of 0, with no upper limit.
            get { return m_BuId; }
            set { m_BuId = value; }
        }
        #endregion 配賦先事業IDプロパティ
		#region 配賦先主科目IDプロパティ
		/// <summary>
		/// 配賦先主科目ID
		/// </summary>
		/// <remarks>BEInputSlipData.TempKmkCodeへマッピング。</remarks>
		[ToStringParameter()]
		public int KmkId
		{
			// KmkId, HojoId and ShoId are each tested on their own against a lower bound of 0,
			// with no upper limit.
			get { return m_KmkId; }
			set { m_KmkId = value; }
		}
		#endregion 配賦先主科目IDプロパティ
		#region 配賦先補助・中科目IDプロパティ
		/// <summary>
		/// 配賦先補助・中科目ID
		/// </summary>
		[ToStringParameter()]
		public int HojoId
		{
			get { return m_HojoId; }
			set { m_HojoId = value; }
		}
		#endregion 配賦先補助・中科目IDプロパティ
		#region 配賦先小科目IDプロパティ
		/// <summary>
		/// 配賦先小科目ID
		/// </summary>
		[ToStringParameter()]
		public int ShoId
		{
			get { return m_ShoId; }
			set { m_ShoId = value; }
		}
		#endregion 配賦先小科目IDプロパティ
		#region 事業比率プロパティ
		/// <summary>
		/// 事業比率
		/// </summary>
		public decimal BuRatio
		{
			// ValidateBuRatio tests this ratio against MinimumBuRatio, -99999999999.99, and
			// MaximumBuRatio, 999999999999.99. It also calls CheckZeroEnd with 2 as its digits
			// argument.
			get { return m_BuRatio; }
			set { m_BuRatio = value; }
		}
		#endregion 事業比率プロパティ
		#region 比率（実績配賦用）プロパティ
		/// <summary>
		/// 比率（実績配賦用）
		/// </summary>
		public decimal KmkRatio
		{
			// This ratio has a much narrower range than BuRatio: MinimumKmkRatio -999.99 to
			// MaximumKmkRatio 9999.99. CheckZeroEnd is again called with 2.
			get { return m_KmkRatio; }
			set { m_KmkRatio = value; }
		}
		#endregion 比率（実績配賦用）プロパティ
		#region 配賦金額プロパティ
		/// <summary>
		/// 配賦金額
		/// </summary>
		public decimal Money
		{
			// The amount bounds are -99999999999 and 999999999999. CheckZeroEnd receives 0 here
			// instead of the 2 used for the ratios.
			get { return m_Money; }
			set { m_Money = value; }
		}
		#endregion 配賦金額プロパティ
		#region 配賦消費税額プロパティ
		/// <summary>
		/// 配賦消費税額
		/// </summary>
		public decimal TaxMoney
		{
			// TaxMoney and TaxOrgMoney share the bounds -9999999999 and 99999999999, one digit
			// narrower on each side than Money.
			get { return m_TaxMoney; }
			set { m_TaxMoney = value; }
		}
		#endregion 配賦消費税額プロパティ
		#region 自動計算配賦消費税額プロパティ
		/// <summary>
		/// 自動計算配賦消費税額
		/// </summary>
		public decimal TaxOrgMoney
		{
			// This value is kept separately from TaxMoney, and Validate checks the two
			// independently, so they may differ.
			get { return m_TaxOrgMoney; }
			set { m_TaxOrgMoney = value; }
		}
		#endregion 自動計算配賦消費税額プロパティ
		#region 相手事業IDプロパティ
		/// <summary>
		/// 相手事業ID
		/// </summary>
		/// <remarks>BEInputSlipData.TempBuIdへマッピング。</remarks>
		[ToStringParameter()]
		public int MatchBuId
		{
			// ValidateMatchBuId tests this ID only against a lower bound of 0.
			get { return m_MatchBuId; }
			set { m_MatchBuId = value; }
		}
		#endregion 相手事業IDプロパティ
		#region 仮科目内部取引区分プロパティ
		/// <summary>
		/// 仮科目内部取引区分
		/// </summary>
		/// <remarks>BEInputSlipData.InTranTypeへマッピング。</remarks>
		[ToStringParameter()]
		public InTranType TempKmkInTranType
		{
			// Validate checks this value with the base class's ValidateInTranType.
			// ValidateTempKmkInTranType, by contrast, checks it with CheckEnum against InTranType.
			get { return m_TempKmkInTranType; }
			set { m_TempKmkInTranType = value; }
		}
		#endregion 仮科目内部取引区分プロパティ
		#region 更新日付時間プロパティ
		/// <summary>
		/// 更新日付時間
		/// </summary>
		/// <remarks>BEInputSlipDate.UpdateDateとBEInputSlipTime.UpdateTimeへマッピング。</remarks>
		public DateTime UpdateTime
		{
			// None of the Validate methods in this class check the timestamp.
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
		#endregion 更新日付時間プロパティ
		#endregion プロパティ

		#region メソッド
		#region 有効性チェック(財務会計用)
		#region 伝票番号有効性チェック
		/// <summary>
		/// [伝票番号]の有効性チェック
		/// </summary>
		/// <param name="journalNumber">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateJournalNumber(int journalNumber, bool throwOnError, object tag)
		{
			// The checks run inside an anonymous delegate so that ValidateItemHelper, given
			// throwOnError, decides whether a failure surfaces as an exception or as a false
			// result. The lower bound runs before the upper bound. If CheckGreater throws,
			// CheckLessThan never runs, so only one bound failure is reported per call.
			return ValidateItemHelper(throwOnError, delegate
			{
				EntityValidator.CheckGreater(journalNumber, 0, JournalNumberCaption, tag);
				EntityValidator.CheckLessThan(journalNumber, 99999, JournalNumberCaption, tag);
			});
		}
		#endregion 伝票番号有効性チェック

		#region 初期伝票番号有効性チェック
		/// <summary>
		/// [初期伝票番号]の有効性チェック
		/// </summary>
		/// <param name="initJournalNumber">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateInitJournalNumber(int initJournalNumber, bool throwOnError, object tag)
		{
			// This check has the same order and bounds, 0 then 99999, as ValidateJournalNumber,
			// but reports failures under InitJournalNumberCaption.
			return ValidateItemHelper(throwOnError, delegate
			{
				EntityValidator.CheckGreater(initJournalNumber, 0, InitJournalNumberCaption, tag);
				EntityValidator.CheckLessThan(initJournalNumber, 99999, InitJournalNumberCaption, tag);
			});
		}
		#endregion 初期伝票番号有効性チェック

		#region 配賦先会計区分ID有効性チェック
		/// <summary>
		/// [配賦先会計区分ID]の有効性チェック
		/// </summary>
		/// <param name="mgrId">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
		{
			// Only one check runs in this delegate. Its result alone decides what
			// ValidateItemHelper reports.
			return ValidateItemHelper(throwOnError, delegate
			{
				// The lower bound is 1 here, whereas every other ID check in this class uses 0.
				EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
			});
		}
		#endregion 配賦先会計区分ID有効性チェック

        #region 配賦先事業ID有効性チェック
        /// <summary>
        /// [配賦先事業ID]の有効性チェック
        /// </summary>
        /// <param name="buId">有効性チェック対象とする値</param>
        /// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
        /// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
        /// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
        /// <remarks>財務会計用</remarks>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            // There is a single lower-bound check. MgrIdCaption and BuIdCaption are built at type
            // initialization from TermTool terms, so their wording follows those terms.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
            });
        }
        #endregion 配賦先事業ID有効性チェック

		#region 配賦先科目ID有効性チェック
		/// <summary>
		/// [配賦先科目ID]の有効性チェック
		/// </summary>
		/// <param name="kmkId">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// There is no upper bound, and no relationship between KmkId, HojoId and ShoId is
				// checked here.
				EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
			});
		}
		#endregion 配賦先科目ID有効性チェック

		#region 配賦先補助科目ID有効性チェック
		/// <summary>
		/// [配賦先補助科目ID]の有効性チェック
		/// </summary>
		/// <param name="hojoId">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
			});
		}
		#endregion 配賦先補助科目ID有効性チェック

		#region 配賦先小科目ID有効性チェック
		/// <summary>
		/// [配賦先小科目ID]の有効性チェック
		/// </summary>
		/// <param name="shoId">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
			});
		}
		#endregion 配賦先小科目ID有効性チェック

		#region 比率（事業用）有効性チェック
		/// <summary>
		/// [比率（事業用）]の有効性チェック
		/// </summary>
		/// <param name="buRatio">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateBuRatio(decimal buRatio, bool throwOnError, object tag)
		{
			// CheckZeroEnd comes first for the ratios. With throwing on, a digit failure is
			// reported before any range failure, and the range checks are skipped.
			return ValidateItemHelper(throwOnError, delegate
			{
				EntityValidator.CheckZeroEnd(buRatio, 2, BuRatioCaption, tag);
				// The lower bound comes from MinimumBuRatio, shown above, so changing that field
				// changes this check.
				EntityValidator.CheckGreater(buRatio, MinimumBuRatio, BuRatioCaption, tag);
				EntityValidator.CheckLessThan(buRatio, MaximumBuRatio);
			});
		}
		#endregion 比率（事業用）有効性チェック

		#region 比率（実績配賦用）有効性チェック
		/// <summary>
		/// [比率（実績配賦用）]の有効性チェック
		/// </summary>
		/// <param name="kmkRatio">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateKmkRatio(decimal kmkRatio, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// The order matches ValidateBuRatio: CheckZeroEnd with 2 first, then the range
				// from MinimumKmkRatio and MaximumKmkRatio.
				EntityValidator.CheckZeroEnd(kmkRatio, 2, KmkRatioCaption, tag);
				EntityValidator.CheckGreater(kmkRatio, MinimumKmkRatio, KmkRatioCaption, tag);
				EntityValidator.CheckLessThan(kmkRatio, MaximumKmkRatio);
			});
		}
		#endregion 比率（実績配賦用）有効性チェック

		#region 配賦金額有効性チェック
		/// <summary>
		/// [配賦金額]の有効性チェック
		/// </summary>
		/// <param name="money">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateMoney(decimal money, bool throwOnError, object tag)
		{
			// For amounts the order is reversed from the ratio checks: the range is tested first
			// and CheckZeroEnd last. With throwing on, an out-of-range value is reported before
			// any digit problem.
			return ValidateItemHelper(throwOnError, delegate
			{
				EntityValidator.CheckGreater(money, -99999999999m, MoneyCaption, tag);
				EntityValidator.CheckLessThan(money, 999999999999m, MoneyCaption, tag);
				// The digits argument is 0 for all three amount checks, compared with 2 for the
				// ratios.
				EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag);
			});
		}
		#endregion 配賦金額有効性チェック

		#region 配賦消費税額有効性チェック
		/// <summary>
		/// [配賦消費税額]の有効性チェック
		/// </summary>
		/// <param name="taxMoney">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// The same literals appear in ValidateTaxOrgMoney, so the two tax amounts accept
				// identical ranges.
				EntityValidator.CheckGreater(taxMoney, -9999999999m, TaxMoneyCaption, tag);
				EntityValidator.CheckLessThan(taxMoney, 99999999999m, TaxMoneyCaption, tag);
				EntityValidator.CheckZeroEnd(taxMoney, 0, TaxMoneyCaption, tag);
			});
		}
		#endregion 配賦消費税額有効性チェック

		#region 自動計算配賦消費税額有効性チェック
		/// <summary>
		/// [自動計算配賦消費税額]の有効性チェック
		/// </summary>
		/// <param name="taxOrgMoney">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateTaxOrgMoney(decimal taxOrgMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// The bounds are written as literals rather than shared fields, so they must be
				// changed here and in ValidateTaxMoney together.
				EntityValidator.CheckGreater(taxOrgMoney, -9999999999m, TaxOrgMoneyCaption, tag);
				EntityValidator.CheckLessThan(taxOrgMoney, 99999999999m, TaxOrgMoneyCaption, tag);
				EntityValidator.CheckZeroEnd(taxOrgMoney, 0, TaxOrgMoneyCaption, tag);
			});
		}
		#endregion 自動計算配賦消費税額有効性チェック

		#region 相手事業ID有効性チェック
		/// <summary>
		/// [相手事業ID]の有効性チェック
		/// </summary>
		/// <param name="matchBuId">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateMatchBuId(int matchBuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// A single lower-bound check of 0, the same as for the target business ID.
				EntityValidator.CheckGreater(matchBuId, 0, MatchBuIdCaption, tag);
			});
		}
		#endregion 相手事業ID有効性チェック

		#region 仮科目内部取引区分有効性チェック
		/// <summary>
		/// [仮科目内部取引区分]の有効性チェック
		/// </summary>
		/// <param name="tempKmkInTranType">有効性チェック対象とする値</param>
		/// <param name="throwOnError">基底クラスのスロー有無設定値（ture:例外送出あり／false:例外送出なし）</param>
		/// <param name="tag">例外発生時に情報付加させたいオブジェクト(nullの場合は本フィールド値となる)</param>
		/// <returns>有効性チェック結果（ture:有効な値／false:無効な値）</returns>
		/// <remarks>財務会計用</remarks>
		public static bool ValidateTempKmkInTranType(InTranType tempKmkInTranType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// The enum value is boxed to object and checked by CheckEnum against
				// typeof(InTranType).
				EntityValidator.CheckEnum((object)tempKmkInTranType, typeof(InTranType), TempKmkInTranTypeCaption, tag);
			});
		}
		#endregion 仮科目内部取引区分有効性チェック
		#endregion 有効性チェック(財務会計用)

		#region 汎用のクローンメソッド
		public void CopyTo(BEInputSlipAllocationData obj)
		{
			// Copying is left entirely to base.CopyTo. Whether the allocation fields declared in
			// this class are carried over depends on that base implementation.
			base.CopyTo(obj);
		}
		#endregion 汎用のクローンメソッド

		#region ディープクローンメソッド
		public new BEInputSlipAllocationData Clone()
		{
			// The new modifier hides the base Clone. A call through a BEInputSlipData reference
			// reaches the base method, not this one. The cast throws InvalidCastException if
			// base.Clone returns an object whose runtime type is not this class.
			return (BEInputSlipAllocationData)base.Clone();
		}
		#endregion ディープクローンメソッド

		#region InvalidBooleanメソッド
		public bool Validate()
		{
			// The base result is stored and not acted on yet, so the local checks still run when
			// the base validation fails. It is combined with the local result at the end.
			bool validate = base.Validate();
			// A new builder and a cleared m_InvalidMessage on each call stop text from an earlier
			// Validate run leaking into this one.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			m_InvalidMessage = string.Empty;
			#region 財務会計用

			#region 伝票番号チェック
			// Each check runs inside its own try block so that one failure does not skip the rest.
			// Every message is collected, one per line. Exceptions other than TormetoBEException
			// are not caught and leave the method immediately.
			try
			{
				// Passing true makes the static check throw on failure so the catch below can
				// record it. The value itself is passed as the tag attached to the exception.
				ValidateJournalNumber(JournalNumber, true, JournalNumber);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 伝票番号チェック

			#region 初期伝票番号チェック
			try
			{
				ValidateInitJournalNumber(InitJournalNumber, true, InitJournalNumber);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 初期伝票番号チェック

			#region 配賦先会計区分IDチェック
			try
			{
				// The tag here is the ID itself. The same value-as-tag pattern is used for every
				// check in this method.
				ValidateMgrId(MgrId, true, MgrId);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 配賦先会計区分IDチェック

            #region 配賦先事業IDチェック
            try
            {
                ValidateBuId(BuId, true, BuId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion 配賦先事業IDチェック

			#region 配賦先科目IDチェック
			try
			{
				ValidateKmkId(KmkId, true, KmkId);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 配賦先科目IDチェック

			#region 配賦先補助科目IDチェック
			try
			{
				ValidateHojoId(HojoId, true, HojoId);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 配賦先補助科目IDチェック

			#region 配賦先小科目IDチェック
			try
			{
				ValidateShoId(ShoId, true, ShoId);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 配賦先小科目IDチェック

			#region 比率（事業用）チェック
			try
			{
				// The ratio is boxed as the tag. Its message is added after the ID messages
				// because the checks run in declaration order.
				ValidateBuRatio(BuRatio, true, BuRatio);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 比率（事業用）チェック

			#region 比率（実績配賦用）チェック
			try
			{
				ValidateKmkRatio(KmkRatio, true, KmkRatio);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 比率（実績配賦用）チェック

			#region 配賦金額チェック
			try
			{
				ValidateMoney(Money, true, Money);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 配賦金額チェック

			#region 配賦消費税額チェック
			try
			{
				ValidateTaxMoney(TaxMoney, true, TaxMoney);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 配賦消費税額チェック

			#region 自動計算配賦消費税額チェック
			try
			{
				ValidateTaxOrgMoney(TaxOrgMoney, true, TaxOrgMoney);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 自動計算配賦消費税額チェック

			#region 相手事業IDチェック
			try
			{
				ValidateMatchBuId(MatchBuId, true, MatchBuId);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 相手事業IDチェック

			#region 仮科目内部取引区分チェック
			try
			{
				// This check uses the base class's InTranType validation rather than
				// ValidateTempKmkInTranType. Its message follows the same catch-and-append path.
				BEInputSlipData.ValidateInTranType(TempKmkInTranType, true, TempKmkInTranType);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			#endregion 仮科目内部取引区分チェック
			#endregion 財務会計用
			// Example: if the base passes and only the money check fails, sb holds one line,
			// m_InvalidMessage becomes that line, and the method returns false. If the base fails
			// and all fourteen local checks pass, m_InvalidMessage becomes empty and the method
			// still returns false.
			if (!validate || 0 < sb.Length)
			{
				m_InvalidMessage = sb.ToString();
				return false;
			}
			return true;
		}

		public new string GetInvalidMessage()
		{
			// A non-empty base message takes priority, and the local text is returned only when
			// the base has none, so the two never appear together. Because this method hides the
			// base one with new, a caller holding a BEInputSlipData reference sees only the base
			// message.
			string invalidMessage = base.GetInvalidMessage();
			if (!String.IsNullOrEmpty(invalidMessage))
			{
				return invalidMessage;
			}
			return m_InvalidMessage;
		}
		#endregion InvalidBooleanメソッド
		#endregion メソッド
	}
}
