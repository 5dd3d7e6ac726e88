/*
 * Holds one past-year balance row: year and period, journal class, tax mode, the MgrId, BuId,
 * KmkId, HojoId and ShoId keys, a debit/credit side with its amount and tax amount, and three
 * lock-type values. Each field has a static ValidateX that wraps one rule in ValidateItemHelper.
 * Validate runs all twelve of them with throwOnError true and collects every TormetoBEException
 * message for GetInvalidMessage. Some rules fix a field outright: TaxCalcMode must be NotCalc and
 * TaxMoney must be zero. CanCreateBeginningBalance is a separate static test on an account entity.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 過年度実績データに対応するビジネスエンティティクラス。
	/// </summary>
	[Serializable]
	public class BEPastZan : BusinessEntityBase, ICloneable, IMasterEntity, IKmkMasterLock, IBuMasterLock, IMgrMasterLock
	{
		#region 定数・変数、プロパティのリージョン
		#region PhysicalTableName
		/// <summary>
		/// テーブル物理名。
		/// </summary>
		public const string PhysicalTableName = "PastZan";
		#endregion
		#region MasterName
		/// <summary>
		/// マスタ名。
		/// </summary>
		public const string MasterName = "過年度実績データ";
		#endregion
		#region YearBeforeCaption, YearBefore
		public const string YearBeforeCaption = "年区分";
		/// <summary>
		/// YearBeforeが正常かどうか確認します。
		/// </summary>
		public static bool ValidateYearBefore(YearBefore yearBefore, bool throwOnError, Object tag)
		{
			// The explicit test after CheckEnum is what rejects YearBefore.None, which is a member
			// of the enum.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 区分が有効な値かどうか
				EntityValidator.CheckEnum(yearBefore, typeof(YearBefore), YearBeforeCaption, tag);
				// 指定なしでないかどうか（外部仕様決め１）
				if (yearBefore == YearBefore.None)
					throw new TormetoBEEnumException(YearBeforeCaption, string.Format("{0}にYearBefore.None(指定なし)を設定することはできません。", YearBeforeCaption), tag);
			});
		}

		/// <summary>
		/// 前年・当年・元号を取得します。
		/// </summary>
		public YearBefore YearBefore
		{
			get { return m_YearBefore; }
			set { m_YearBefore = value; }
		}
		private YearBefore m_YearBefore;
		#endregion
		#region MonthCaption, Month
		public const string MonthCaption = "月度";
		/// <summary>
		/// Monthが正常かどうか確認します。
		/// </summary>
		public static bool ValidateMonth(int month, bool throwOnError, Object tag)
		{
			// The lower bound is 0, one below BEPastMonthRange.ValidateMonth, so a balance row can
			// sit in period 0, which a month-range row cannot.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 0～12であること（0は期首月残高、12は決算月）
				EntityValidator.CheckGreater<int>(month, 0, BEPastZan.MonthCaption, tag);
				EntityValidator.CheckLessThan<int>(month, 12, BEPastZan.MonthCaption, tag);
			});
		}

		/// <summary>
		/// 会計及び年次集計において当年・前年の1年内の期間を月度で表し、識別するためのキーとなるデータを取得・設定します。
		/// </summary>
		public int Month
		{
			get { return m_Month; }
			set { m_Month = value; }
		}
		private int m_Month;
		#endregion
		#region JournalClassCaption, JournalClass
		public const string JournalClassCaption = "仕訳区分";
		/// <summary>
		/// JournalClassが正常かどうか確認します。
		/// </summary>
		public static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, Object tag)
		{
			// Only the enum range is checked; no JournalClass member is excluded.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 区分が有効な値かどうか
				EntityValidator.CheckEnum(journalClass, typeof(JournalClass), JournalClassCaption, tag);
			});
		}

		/// <summary>
		/// 仕訳区分を取得・設定します。
		/// </summary>
		public JournalClass JournalClass
		{
			get { return m_JournalClass; }
			set { m_JournalClass = value; }
		}
		private JournalClass m_JournalClass;
		#endregion
		#region TaxCalcModeCaption, TaxCalcMode
		public const string TaxCalcModeCaption = "税計算モード";
		/// <summary>
		/// TaxCalcModeが正常かどうか確認します。
		/// </summary>
		public static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode, bool throwOnError, Object tag)
		{
			// Only TaxCalcMode.NotCalc passes, so any other defined value throws and a row that
			// validates carries no tax calculation mode.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 区分値が有効な値かどうか
				EntityValidator.CheckEnum(taxCalcMode, typeof(TaxCalcMode), TaxCalcModeCaption, tag);
				// 税計算しない以外の値でないかどうか
				if (taxCalcMode != TaxCalcMode.NotCalc)
					throw new TormetoBEEnumException(TaxCalcModeCaption, string.Format("{0}にTaxCalcMode.NotCalc(税計算しない)以外を設定することはできません。", TaxCalcModeCaption), tag);
			});
		}

		/// <summary>
		/// 税計算モードを取得・設定します。
		/// </summary>
		public TaxCalcMode TaxCalcMode
		{
			get { return m_TaxCalcMode; }
			set { m_TaxCalcMode = value; }
		}
		private TaxCalcMode m_TaxCalcMode;
		#endregion
		#region MgrIdCaption, MgrId
		/// <summary>
		/// This is static readonly rather than const because the text is built at type
		/// initialisation from TermTool.会計区分 plus an "ID" suffix; BuIdCaption below is built the
		/// same way.
		/// </summary>
		public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
		/// <summary>
		/// MgrIdが正常かどうか確認します。
		/// </summary>
		public static bool ValidateMgrId(int mgrId, bool throwOnError, Object tag)
		{
			// MgrId and KmkId take 1 as their lower bound, while BuId, HojoId and ShoId take 0.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 1以上であること（0はNG）
				EntityValidator.CheckGreater<int>(mgrId, 1, BEPastZan.MgrIdCaption, tag);
			});
		}

		/// <summary>
		/// 管理IDを取得・設定します。
		/// </summary>
		[ToStringParameterAttribute()]
		public int MgrId
		{
			get { return m_MgrId; }
			set { m_MgrId = value; }
		}
		private int m_MgrId;
		#endregion
		#region BuIdCaption, BuId
		public static readonly string BuIdCaption = string.Format("{0}ID", TermTool.事業);
		/// <summary>
		/// BuIdが正常かどうか確認します。
		/// </summary>
		public static bool ValidateBuId(int buId, bool throwOnError, Object tag)
		{
			// BuId admits 0, unlike MgrId and KmkId; none of the ID checks applies an upper bound.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 0以上であること
				EntityValidator.CheckGreater<int>(buId, 0, BEPastZan.BuIdCaption, tag);
			});
		}

		/// <summary>
		/// 部門IDを取得・設定します。
		/// </summary>
		[ToStringParameterAttribute()]
		public int BuId
		{
			get { return m_BuId; }
			set { m_BuId = value; }
		}
		private int m_BuId;
		#endregion
		#region KmkIdCaption, KmkId
		public const string KmkIdCaption = "主科目ID";
		/// <summary>
		/// KmkIdが正常かどうか確認します。
		/// </summary>
		public static bool ValidateKmkId(int kmkId, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// 1以上であること（0はNG）
				EntityValidator.CheckGreater<int>(kmkId, 1, BEPastZan.KmkIdCaption, tag);
			});
		}

		/// <summary>
		/// 科目IDを取得・設定します。
		/// </summary>
		[ToStringParameterAttribute()]
		public int KmkId
		{
			get { return m_KmkId; }
			set { m_KmkId = value; }
		}
		private int m_KmkId;
		#endregion
		#region HojoIdCaption, HojoId
		public const string HojoIdCaption = "補助中科目ID";
		/// <summary>
		/// HojoIdが正常かどうか確認します。
		/// </summary>
		public static bool ValidateHojoId(int hojoId, bool throwOnError, Object tag)
		{
			// HojoId and ShoId use the same 0 lower bound, so a row with only a main account and
			// no sub-levels still validates.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 0以上であること（0は残高なし）
				EntityValidator.CheckGreater<int>(hojoId, 0, BEPastZan.HojoIdCaption, tag);
			});
		}

		/// <summary>
		/// 補助中科目IDを取得・設定します。
		/// </summary>
		[ToStringParameterAttribute()]
		public int HojoId
		{
			get { return m_HojoId; }
			set { m_HojoId = value; }
		}
		private int m_HojoId;
		#endregion
		#region ShoIdCaption, ShoId
		public const string ShoIdCaption = "小科目ID";
		/// <summary>
		/// ShoIdが正常かどうか確認します。
		/// </summary>
		public static bool ValidateShoId(int shoId, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// 0以上であること（0は残高なし）
				EntityValidator.CheckGreater<int>(shoId, 0, BEPastZan.ShoIdCaption, tag);
			});
		}

		/// <summary>
		/// 小科目IDを取得・設定します。
		/// </summary>
		[ToStringParameterAttribute()]
		public int ShoId
		{
			get { return m_ShoId; }
			set { m_ShoId = value; }
		}
		private int m_ShoId;
		#endregion
		#region DrCrModeCaption, DrCrMode
		public const string DrCrModeCaption = "貸借区分";
		/// <summary>
		/// DrCrModeが正常かどうか確認します。
		/// </summary>
		public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// 区分が有効な値かどうか
				EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
				// 指定なしでないかどうか
				if (drCrMode == DrCrMode.None)
					throw new TormetoBEEnumException(DrCrModeCaption, string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption), tag);
			});
		}

		/// <summary>
		/// 貸借区分を取得・設定します。
		/// </summary>
		public DrCrMode DrCrMode
		{
			get { return m_DrCrMode; }
			set { m_DrCrMode = value; }
		}
		/// <summary>
		/// Initialised to Dr, so a freshly constructed instance already passes ValidateDrCrMode's
		/// None check.
		/// </summary>
		private DrCrMode m_DrCrMode = DrCrMode.Dr;
		#endregion
		#region MoneyCaption, Money
		public const string MoneyCaption = "金額";
		/// <summary>
		/// Moneyが正常かどうか確認します。
		/// </summary>
		public static bool ValidateMoney(decimal money, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// Only CheckZeroEnd is applied, with 0 as its second argument; unlike TaxMoney, no
				// lower or upper bound is checked.
				EntityValidator.CheckZeroEnd(money, 0, BEPastZan.MoneyCaption, tag);
			});
		}

		/// <summary>
		/// 金額を取得・設定します。
		/// </summary>
		public decimal Money
		{
			get { return m_Money; }
			set { m_Money = value; }
		}
		private decimal m_Money;
		#endregion
		#region TaxMoneyCaption, TaxMoney
		public const string TaxMoneyCaption = "消費税額";
		/// <summary>
		/// TaxMoneyが正常かどうか確認します。
		/// </summary>
		public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, Object tag)
		{
			// Both bounds are decimal.Zero, which pins TaxMoney to zero; this matches TaxCalcMode
			// being limited to NotCalc.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 0であること
				EntityValidator.CheckGreater<decimal>(taxMoney, decimal.Zero, BEPastZan.TaxMoneyCaption, tag);
				EntityValidator.CheckLessThan<decimal>(taxMoney, decimal.Zero, BEPastZan.TaxMoneyCaption, tag);
			});
		}


		/// <summary>
		/// 消費税額を取得・設定します。
		/// </summary>
		public decimal TaxMoney
		{
			get { return m_TaxMoney; }
			set { m_TaxMoney = value; }
		}
		private decimal m_TaxMoney;
		#endregion
		#region BuLockType, KmkLockType, MgrLockType
		/// <summary>
		/// その科目の部門コード
		/// </summary>
		public MasterLockType BuLockType
		{
			// The three lock types have no ValidateX methods, and Validate does not check them.
			get;
			set;
		}
		/// <summary>
		/// その科目の科目コード
		/// </summary>
		public MasterLockType KmkLockType
		{
			get;
			set;
		}
		/// <summary>
		/// その科目の会計区分
		/// </summary>
		public MasterLockType MgrLockType
		{
			get;
			set;
		}
		#endregion
		#endregion

		#region Validate
		/// <summary>
		/// データの妥当性をチェックします。
		/// </summary>
		public bool Validate()
		{
			// Runs all twelve field checks in declaration order, each inside its own try, so a row
			// with several bad fields reports every one of them.
			StringBuilder builder = new StringBuilder();
			// Resetting first means a passing call clears text left by an earlier failing call.
			m_InvalidMessage = string.Empty;
			///////////////////////////////////////////////////////////
			// BEの検証をそれぞれで行います。
			///////////////////////////////////////////////////////////
			// YearBeforeに対して
			try { ValidateYearBefore(this.YearBefore, true, this.YearBefore); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// Monthに対して
			try { ValidateMonth(this.Month, true, this.Month); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// JournalClassに対して
			try { ValidateJournalClass(this.JournalClass, true, this.JournalClass); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// TaxCalcModeに対して
			try { ValidateTaxCalcMode(this.TaxCalcMode, true, this.TaxCalcMode); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }

			// MgrIdに対して
			try { ValidateMgrId(this.MgrId, true, this.MgrId); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// BuIdに対して
			try { ValidateBuId(this.BuId, true, this.BuId); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// KmkIdに対して
			try { ValidateKmkId(this.KmkId, true, this.KmkId); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// HojoIdに対して
			try { ValidateHojoId(this.HojoId, true, this.HojoId); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// ShoIdに対して
			try { ValidateShoId(this.ShoId, true, this.ShoId); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// DrCrModeに対して
			try { ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// Moneyに対して
			try { ValidateMoney(this.Money, true, this.Money); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// TaxMoneyに対して
			try { ValidateTaxMoney(this.TaxMoney, true, this.TaxMoney); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			///////////////////////////////////////////////////////////
			// エラーメッセージを持っているかどうか
			///////////////////////////////////////////////////////////
			if (0 < builder.Length)
			{
				// A non-empty builder means at least one check failed; the collected lines, each
				// ending in a newline, become the stored message.
				m_InvalidMessage = builder.ToString();
				return false;
			}
			return true;
		}
		#endregion
		#region GetInvalidMessage
		private string m_InvalidMessage = string.Empty;
		/// <summary>
		/// エラーがある場合にエラーメッセージを返します。
		/// </summary>
		public string GetInvalidMessage()
		{
			// Empty before any Validate call and after a passing one; otherwise it holds the lines
			// from the latest failing call.
			return m_InvalidMessage;
		}
		#endregion
		#region CopyTo
		/// <summary>
		/// 自己の内容を引数objにコピーします。
		/// </summary>
		/// <exception cref="System.ArgumentNullException">引数objがnullのときに発生します。</exception>
		public void CopyTo(BEPastZan obj)
		{
			// The cast to Object selects BusinessEntityBase's general CopyTo overload, which does
			// the copying.
			base.CopyTo((Object)obj);
		}
		#endregion
		#region Clone()
		/// <summary>
		/// 現在の BEPastZan オブジェクトの複製を作成します。
		/// </summary>
		/// <returns>現在の BEPastZan オブジェクトのクローン。</returns>
		public new BEPastZan Clone()
		{
			// The new modifier hides the base Clone to give a typed result; the cast requires the
			// base to return a BEPastZan.
			return (BEPastZan)base.Clone();
		}
		#endregion
		#region DisplayEntity
		/// <summary>
		/// 人間にとって判りやすい型式で画面に表示する際の文字列。
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// Always just MasterName, the same for every instance.
				StringBuilder buff = new StringBuilder();
				buff.Append(BEPastZan.MasterName);
				return buff.ToString();
			}
		}
		#endregion
		public static bool CanCreateBeginningBalance(Acc.BusinessEntity.BEKmk kmk)
		{
			// True when the account has the 期首残使用可 expansion flag or belongs to the listed group
			// type. Because || short-circuits, IsGroupType is called only when the flag test is
			// false. The method reads only kmk and no instance state.
			return kmk.IsExpansionType(Acc.BusinessEntity.KmkExpansionFlags.期首残使用可) ||
				   kmk.IsGroupType(Acc.BusinessEntity.NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書_その他共通_期首残高);
		}
	}
}
