namespace TORMETO.Acc.Client.Journal.A1D0
{
    /// <summary>
    /// A1D0で複数言語対応のために使っている定義です。
    /// </summary>
    internal static class A1D0Define
    {
		#region 定数

		/// <summary>
		/// ユーザ科目名称の最大数
		/// </summary>
		public const int ReserveUserMaxCount = 5;
		#endregion
    }
}
