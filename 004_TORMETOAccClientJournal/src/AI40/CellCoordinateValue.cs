/*
 * Holds one float cell coordinate constant, Zero, equal to 0.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// セルの座標を定義します
	/// </summary>
	internal static class CellCoordinateValue
	{
		#region 定数

		public const float Zero = 0f;
		#endregion
	}
}
