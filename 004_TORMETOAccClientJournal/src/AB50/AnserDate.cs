/*
 * Holds three month/day pairs read from ANSER-format data (account opening, handling and
 * reckoning) and turns them into one processing date. GetDate anchors each pair to a year with
 * CreateDateNum, relative to the company start-up date. It then returns the first candidate that
 * Tool.CheckDateSeireki accepts.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB50
{
	/// <summary>
	/// AnserFormat形式から読み込める日付
	/// 銀行コード、月、日、
	/// </summary>
	public class AnserDate
	{
		/// <summary>Invertionする場合の銀行コード</summary>
		private const string InversionTargetCode = "0501";

		/// <summary>口座開設日（月）</summary>
		public int Month { get; set; }

		/// <summary>口座開設日（日）</summary>
		public int Day { get; set; }


		/// <summary>取扱日（月）</summary>
		public int HandlingMonth { get; set; }

		/// <summary>取扱日（日）</summary>
		public int HandlingDay { get; set; }


		/// <summary>決算日（月）</summary>
		public int ReckoningMonth { get; set; }

		/// <summary>決算日（日）</summary>
		public int ReckoningDay { get; set; }


		/// <summary>銀行コードを参照して、適切な日付を返す</summary>
		/// <param name="startUpDate">会社開始日</param>
		/// <param name="bankCode">銀行コード</param>
		/// <returns>顧客データの処理日付</returns>
		public IntDate GetDate(IntDate startUpDate, string bankCode)
		{
			int kanjyoDateNum, torihikiDateNum;
			// For bank code 0501 the reckoning and handling pairs swap roles, so the reckoning
			// date becomes the first-priority transaction date.
			if (bankCode == InversionTargetCode)
			{
				torihikiDateNum = CreateDateNum(startUpDate, ReckoningMonth, ReckoningDay);
				kanjyoDateNum = CreateDateNum(startUpDate, HandlingMonth, HandlingDay);
			}
			else
			{
				torihikiDateNum = CreateDateNum(startUpDate, HandlingMonth, HandlingDay);
				kanjyoDateNum = CreateDateNum(startUpDate, ReckoningMonth, ReckoningDay);
			}

			var openDateNum = CreateDateNum(startUpDate, Month, Day);

			IntDate retDate = IntDate.Empty;
			// The priority is transaction date, then accounting date, then opening date. The first
			// candidate that passes Tool.CheckDateSeireki becomes the result.
			if (Tool.CheckDateSeireki(torihikiDateNum))
				retDate = new IntDate(torihikiDateNum);
			else if (Tool.CheckDateSeireki(kanjyoDateNum))
				retDate = new IntDate(kanjyoDateNum);
			else if (Tool.CheckDateSeireki(openDateNum))
				retDate = new IntDate(openDateNum);
			else
			{
				// No candidate passed the check, so the empty date is returned.
				return IntDate.Empty;
			}

			return retDate;
		}

		/// <summary>会社開始日と月日情報から正しい日付（数値）を求める</summary>
		/// <param name="startupDate">会社開始日</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <returns>日付数値</returns>
		/// <remarks>
		/// 月日情報が会社開始日の月日より後になる場合は、前年の日付として生成する。
		/// </remarks>
		private static int CreateDateNum(IntDate startupDate, int month, int day)
		{
			int tempYear = startupDate.Year;
			// A month/day later than the start-up month/day belongs to the previous year. An equal
			// month/day stays in the start-up year. For example, with start-up Y/04/01, 05/10
			// gives Y-1, while 03/31 and 04/01 give Y.
			if (startupDate.Month < month || (startupDate.Month == month && startupDate.Day < day))
				tempYear--;

			// Packs the date as yyyymmdd; for example, year Y, month 5, day 10 gives Y*10000+510.
			// Month and day are not range-checked here, so zero or out-of-range values reach the
			// Tool.CheckDateSeireki calls in GetDate unchanged.
			return tempYear * 10000 + month * 100 + day;
		}
	}
}
