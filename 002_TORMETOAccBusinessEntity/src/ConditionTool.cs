using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// <see cref="IConditionAreaType"/> の拡張機能を定義したクラスです。
	/// </summary>
	public static class ConditionTool
	{
		/// <summary>
		/// <see cref="IConditionAreaType"/> から抽出エリアが前期エリアかどうかを取得します。
		/// </summary>
		/// <param name="condition">設定値</param>
		/// <returns>前期エリアであるかどうか</returns>
		/// <remarks>
		/// 引数に null を指定した場合は常に false を戻します。<br/>
		/// 抽出エリアが PreviousArea の場合に true を戻します。
		/// </remarks>
		public static bool IsPreviousArea(IConditionAreaType condition)
		{
			// Null is treated as "not the previous area" rather than an error.
			return condition != null && condition.AreaType == AreaType.PreviousArea;
		}
	}
}
