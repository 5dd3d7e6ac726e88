using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
    /// セルの高さを定義します
	/// </summary>
	internal static class CellHeight
	{
		#region 定数

		/// <summary>
		/// 1行
		/// </summary>
		public const float OneRow = 1f;

        /// <summary>
        /// 2行
        /// </summary>
        public const float TwoRows = 2f;

        /// <summary>
        /// 3行
        /// </summary>
        public const float ThreeRows = 3f;

		/// <summary>
		/// 4行
		/// </summary>
		public const float FourRows = 4f;
		#endregion
	}
}
