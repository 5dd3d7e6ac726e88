/*
 * Holds one fiscal-period row of a past year: the year (YearBefore), the period index Month, its
 * FromDate–ToDate span, quarter and half grouping, an on/off State and a display order. Each field
 * has a static ValidateX method that wraps its rule in ValidateItemHelper. The instance Validate
 * calls every one of them with throwOnError true, catches each TormetoBEException and gathers the
 * messages, which GetInvalidMessage then returns. State is not validated itself but turns on the
 * checks that forbid empty dates and QuarterMode.None. Year derives a calendar year from the two
 * dates and Month, and Clone and CopyTo defer to BusinessEntityBase.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 過年度月度範囲に対応するビジネスエンティティクラス。
	/// </summary>
	[Serializable]
	public class BEPastMonthRange : BusinessEntityBase, ICloneable, IMasterEntity, IMasterIntId
	{
		#region 定数・変数、プロパティのリージョン
		#region PhysicalTableName
		/// <summary>
		/// テーブル物理名。
		/// </summary>
		public const string PhysicalTableName = "PastMonthRange";
		#endregion
		#region MasterName
		/// <summary>
		/// マスタ名。
		/// </summary>
		public const string MasterName = "過年度月度範囲";
		#endregion
		#region IdCaption, Id
		/// <summary>
		/// Caption constants are passed to EntityValidator and to the exception constructors, so
		/// each one names its field inside the resulting error message.
		/// </summary>
		public const string IdCaption = "ID";
		/// <summary>
		/// IDが正常かどうか確認します。
		/// </summary>
		public static bool ValidateId(int id, bool throwOnError, Object tag)
		{
			// With throwOnError false the helper reports failure through its return value;
			// Validate passes true so each failure arrives as a TormetoBEException.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 1以上であること（0はNG）
				EntityValidator.CheckGreater<int>(id, 1, BEPastMonthRange.IdCaption, tag);
			});
		}

		/// <summary>
		/// IDを取得・設定します。
		/// </summary>
		[ToStringParameterAttribute()]
		public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		private int m_Id;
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
		/// 前年・当年・元号を取得・設定します。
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
			// Month is a position within the fiscal year rather than a calendar month; the same
			// bounds 1 and 12 are applied to OrderNumber below.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 1～12であること（1は期首、12は決算月）
				EntityValidator.CheckGreater<int>(month, 1, BEPastMonthRange.MonthCaption, tag);
				EntityValidator.CheckLessThan<int>(month, 12, BEPastMonthRange.MonthCaption, tag);
			});
		}

		/// <summary>
		/// 会計及び年次集計において当年・前年の1年内の期間を月度で表し、識別するためのキーとなるデータ。
		/// </summary>
		public int Month
		{
			get { return m_Month; }
			set { m_Month = value; }
		}
		private int m_Month;
		#endregion
		#region FromDateCaption, FromDate
		public const string FromDateCaption = "開始日";
		/// <summary>
		/// FromDateが正常かどうか確認します。
		/// </summary>
		public static bool ValidateFromDate(IntDate fromDate, bool state, bool throwOnError, Object tag)
		{
			// An empty FromDate is accepted while state is false, so a disabled period may leave
			// it unset; the rule reads the state argument, not the instance field.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 有効フラグがONのとき、開始日が未入動でないこと。
				if (state == true && fromDate == IntDate.Empty)
					throw new TormetoBEDateEmptyException(BEPastMonthRange.FromDateCaption, "有効無効フラグがONのとき、開始日を未設定にできません。", tag);
			});
		}

		/// <summary>
		/// 月度の開始日を表します。
		/// </summary>
		public IntDate FromDate
		{
			get { return m_FromDate; }
			set { m_FromDate = value; }
		}
		private IntDate m_FromDate;
		#endregion
		#region ToDateCaption, ToDate
		public const string ToDateCaption = "終了日";
		/// <summary>
		/// ToDateが正常かどうか確認します。
		/// </summary>
		public static bool ValidateToDate(IntDate toDate, bool state, bool throwOnError, Object tag)
		{
			// Same rule as ValidateFromDate, applied to ToDate; no ordering between FromDate and
			// ToDate is checked here.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 有効フラグがONのとき、終了日が未入動でないこと。
				if (state == true && toDate == IntDate.Empty)
					throw new TormetoBEDateEmptyException(BEPastMonthRange.ToDateCaption, "有効無効フラグがONのとき、終了日を未設定にできません。", tag);
			});
		}

		/// <summary>
		/// 月度の終了日を取得・設定します。
		/// </summary>
		public IntDate ToDate
		{
			get { return m_ToDate; }
			set { m_ToDate = value; }
		}
		private IntDate m_ToDate;
		#endregion
		#region QuarterModeCaption, QuarterMode
		public const string QuarterModeCaption = "四半期フラグ";
		/// <summary>
		/// QuarterModeが正常かどうか確認します。
		/// </summary>
		public static bool ValidateQuarterMode(QuarterMode quarterMode, bool state, bool throwOnError, Object tag)
		{
			// CheckEnum runs whatever state is, but QuarterMode.None is rejected only while state
			// is true.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 区分値が有効な値かどうか
				EntityValidator.CheckEnum(quarterMode, typeof(QuarterMode), QuarterModeCaption, tag);
				// 有効フラグがONのとき、四半期フラグがNone以外であること
				if (state == true && quarterMode == QuarterMode.None)
					throw new TormetoBEEnumException(BEPastMonthRange.QuarterModeCaption, "有効無効フラグがONのとき、四半期フラグはNoneにできません。", quarterMode);
			});
		}

		/// <summary>
		/// 試算表などの出力時に月度のまとめ方を設定します。
		/// </summary>
		public QuarterMode QuarterMode
		{
			get { return m_QuarterMode; }
			set { m_QuarterMode = value; }
		}
		private QuarterMode m_QuarterMode;

		#endregion
		#region HalfModeCaption, HalfMode
		public const string HalfModeCaption = "半期フラグ";
		/// <summary>
		/// HalfModeが正常かどうか確認します。
		/// </summary>
		public static bool ValidateHalfMode(HalfMode halfMode, bool throwOnError, Object tag)
		{
			// Unlike QuarterMode, no value is singled out beyond the enum range check, and State
			// plays no part.
			return ValidateItemHelper(throwOnError, delegate
			{
				// 区分値が有効な値かどうか
				EntityValidator.CheckEnum(halfMode, typeof(HalfMode), HalfModeCaption, tag);
			});
		}

		/// <summary>
		/// 試算表などの出力時に月度のまとめ方を設定します。
		/// </summary>
		public HalfMode HalfMode
		{
			get { return m_HalfMode; }
			set { m_HalfMode = value; }
		}
		private HalfMode m_HalfMode;
		#endregion
		#region StateCaption, State
		public const string StateCaption = "有効/無効フラグ";
		/// <summary>
		/// 有効/無効フラグを取得・設定します。
		/// </summary>
		[ToStringParameterAttribute()]
		public bool State
		{
			// Not validated on its own; Validate passes it into the FromDate, ToDate and
			// QuarterMode checks, where false relaxes their empty and None rules.
			get { return m_State; }
			set { m_State = value; }
		}
		private bool m_State;
		#endregion
		#region OrderNumberCaption, OrderNumber
		public const string OrderNumberCaption = "並び順";
		/// <summary>
		/// OrderNumberが正常かどうか確認します。
		/// </summary>
		public static bool ValidateOrderNumber(int orderNumber, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate
			{
				// 1～12であること（1は期首月、12は決算月）
				EntityValidator.CheckGreater<int>(orderNumber, 1, BEPastMonthRange.OrderNumberCaption, tag);
				EntityValidator.CheckLessThan<int>(orderNumber, 12, BEPastMonthRange.OrderNumberCaption, tag);
			});
		}

		/// <summary>
		/// 月度の並び順を設定します。
		/// </summary>
		public int OrderNumber
		{
			get { return m_OrderNumber; }
			set { m_OrderNumber = value; }
		}
		private int m_OrderNumber;
		#endregion
		#region Year
		/// <summary>
		/// 年
		/// </summary>
		public int Year
		{
			get
			{
				// Stays 0 when no branch matches. Example: FromDate in month 12 of year Y and
				// ToDate in month 1 of Y+1. With Month 12 the FromDate branch gives Y, with Month
				// 1 the ToDate branch gives Y+1, and with any other Month the result is 0.
				int year = 0;
				// Tested first, so a span inside one calendar year yields that year whatever Month
				// holds; the later branches compare Month directly with each date's calendar
				// month.
				if (this.FromDate.Year == this.ToDate.Year)
				{
					year = this.FromDate.Year;
				}
				else if (this.Month == this.FromDate.Month)
				{
					year = this.FromDate.Year;
				}
				else if (this.Month == this.ToDate.Month)
				{
					year = this.ToDate.Year;
				}
				return year;
			}
		}
		#endregion
		#endregion

		#region Validate
		/// <summary>
		/// データの妥当性をチェックします。
		/// </summary>
		public bool Validate()
		{
			// Each check sits in its own try, so one failure does not stop the rest, and every
			// failing field adds one line; each value is also passed as its own tag. Only
			// TormetoBEException is caught, and other exception types propagate out of Validate.
			StringBuilder builder = new StringBuilder();
			// Resetting first means a passing call clears text left by an earlier failing call.
			m_InvalidMessage = string.Empty;
			///////////////////////////////////////////////////////////
			// BEの検証をそれぞれで行います。
			///////////////////////////////////////////////////////////
			// Idに対して
			try { ValidateId(this.Id, true, this.Id); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// YearBeforeに対して
			try { ValidateYearBefore(this.YearBefore, true, this.YearBefore); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// Monthに対して
			try { ValidateMonth(this.Month, true, this.Month); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }

			// FromDateに対して
			try { ValidateFromDate(this.FromDate, this.State, true, this.FromDate); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// ToDateに対して
			try { ValidateToDate(this.ToDate, this.State, true, this.ToDate); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// QuarterModeに対して
			try { ValidateQuarterMode(this.QuarterMode, this.State, true, this.QuarterMode); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// HalfModeに対して
			try { ValidateHalfMode(this.HalfMode, true, this.HalfMode); }
			catch (TormetoBEException e) { builder.AppendLine(e.Message); }
			// OrderNumberに対して
			try { ValidateOrderNumber(this.OrderNumber, true, this.OrderNumber); }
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
		public void CopyTo(BEPastMonthRange obj)
		{
			// The cast to Object selects BusinessEntityBase's general CopyTo overload, which does
			// the copying.
			base.CopyTo((Object)obj);
		}
		#endregion
		#region Clone()
		/// <summary>
		/// 現在の BEPastMonthRange オブジェクトの複製を作成します。
		/// </summary>
		/// <returns>現在の BEPastMonthRange オブジェクトのクローン。</returns>
		public new BEPastMonthRange Clone()
		{
			// The new modifier hides the base Clone so that callers get a typed result; the cast
			// requires the base to return a BEPastMonthRange.
			return (BEPastMonthRange)base.Clone();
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
				// The text is always MasterName alone; no field of the instance appears in it.
				StringBuilder buff = new StringBuilder();
				buff.Append(BEPastMonthRange.MasterName);
				return buff.ToString();
			}
		}
		#endregion
		#region コンストラクタ
		/// <summary>
		/// 空の BEPastMonthRange クラスのインスタンスを初期化します。
		/// </summary>
		public BEPastMonthRange()
		{
		}
		#endregion
	}
}
