/*
 * Float widths for the three rate columns.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// カラムの幅の定義を提供します。
	/// </summary>
	internal static class ColumnWidths
	{
		#region 定数

		/// <summary>
		/// Rate plus RateMoney is exactly 40.0; all three sum to 59.915.
		/// </summary>
		public const float Rate = 20.085f;
		public const float RateMoney = 19.915f;
		public const float RateTaxMoney = 19.915f;
		#endregion
	}
}
