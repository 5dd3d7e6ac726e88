/*
 * Pairs a registered budget-number date record with the calendar mode used to display it, for use
 * as a selectable item. Equality, the == and != operators and the hash code all compare only
 * BudgetGetNumberDate.BudgetNumber, so two values with the same number but different dates or
 * KoyomiMode count as equal. ToString builds the display label from the number text, adding a date
 * or a date range only when the record is registered and has a start date.
 */
using System;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.N910
{
	/// <summary>
	/// 登録済み予算番号
	/// </summary>
	internal struct BudgetGetNumberDateInfo
	{
		/// <summary>
		/// 予算番号日付情報
		/// </summary>
		public BEBudgetGetNumberDate BudgetGetNumberDate { get; set; }

		/// <summary>
		/// 和暦・西暦の区分
		/// </summary>
		public KoyomiMode KoyomiMode { get; set; }

		/// <summary>
		/// オブジェクトが等しいかどうかを判断する
		/// </summary>
		/// <param name="obj">評価対象のオブジェクト</param>
		/// <returns>このインスタンスが指定されたオブジェクトと等しい場合はtrue。それ以外の場合はfalse。</returns>
		public override bool Equals(object obj)
		{
			// The as-cast to the nullable struct yields null for null or for any object that is
			// not a boxed BudgetGetNumberDateInfo, so those cases return false.
			BudgetGetNumberDateInfo? val = obj as BudgetGetNumberDateInfo?;
			if (val == null)
			{
				return false;
			}
			return this.BudgetGetNumberDate.BudgetNumber == val.Value.BudgetGetNumberDate.BudgetNumber;
		}

		/// <summary>
		/// ==演算子のオーバーロード
		/// </summary>
		/// <param name="d1">左辺</param>
		/// <param name="d2">右辺</param>
		/// <returns>等しければtrue。</returns>
		public static bool operator ==(BudgetGetNumberDateInfo d1, BudgetGetNumberDateInfo d2)
		{
			return d1.BudgetGetNumberDate.BudgetNumber == d2.BudgetGetNumberDate.BudgetNumber;
		}

		/// <summary>
		/// !=演算子のオーバーロード
		/// </summary>
		/// <param name="d1">左辺</param>
		/// <param name="d2">右辺</param>
		/// <returns>等しければfalse。</returns>
		public static bool operator !=(BudgetGetNumberDateInfo d1, BudgetGetNumberDateInfo d2)
		{
			return !(d1.BudgetGetNumberDate.BudgetNumber == d2.BudgetGetNumberDate.BudgetNumber);
		}

		/// <summary>
		/// オブジェクトを文字列に変換する
		/// </summary>
		/// <returns>オブジェクトを表す文字列</returns>
		public override string ToString()
		{
			// 予算番号で入力
			string NumDateText = this.BudgetGetNumberDate.BudgetNumberText;

			// 日付範囲反映フラグ
			if ((this.BudgetGetNumberDate.BudgetDateFrom.IsEmpty()) ||
				(!this.BudgetGetNumberDate.BudgetRegister))
			{
				// An empty start date or an unregistered record shows only the number text,
				// without dates.
				return string.Format("{0}", NumDateText);
			}
			else
			{
				// 先頭日付
				string dateFrom = this.BudgetGetNumberDate.BudgetDateFrom.ToDisplayString(this.KoyomiMode, IntDateDisplayStyle.Full);

				// 末尾日付
				string dateTo = this.BudgetGetNumberDate.BudgetDateTo.ToDisplayString(this.KoyomiMode, IntDateDisplayStyle.Full);

				// 日付範囲が同じならば１つのみ表示
				if (this.BudgetGetNumberDate.BudgetDateFrom.Equals(this.BudgetGetNumberDate.BudgetDateTo))
				{
					// When start and end dates are equal, the date is shown once, as in "number
					// date".
					return string.Format("{0} {1}", NumDateText, dateFrom);
				}
				else
				{
					// Otherwise the two dates are joined by a full-width tilde, as in "number
					// from～to".
					return string.Format("{0} {1}～{2}", NumDateText, dateFrom, dateTo);
				}
			}
		}

		/// <summary>
		/// ハッシュ コードを取得します
		/// </summary>
		/// <returns>ハッシュ コード</returns>
		public override int GetHashCode()
		{
			// The hash uses the same key as Equals, so values that compare equal always hash
			// equal.
			return BudgetGetNumberDate.BudgetNumber.GetHashCode();
		}
	}
}
