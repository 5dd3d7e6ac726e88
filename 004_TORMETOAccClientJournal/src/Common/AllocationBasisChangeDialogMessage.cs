namespace TORMETO.Acc.Client.Journal.Common
{
	/// <summary>
    /// 配賦基準変更ダイアログで使用するメッセージの宣言を行います。
	/// </summary>
	internal static class AllocationBasisChangeDialogMessage
	{
		#region 定数
		/// <summary>
		/// 基準となる科目または集計科目が指定されていない場合に表示するメッセージです。
		/// </summary>
		public const string NoSpecifyResultKmk = "基準となる科目または集計科目を指定してください。";

		/// <summary>
		/// 配賦基準または実績科目が指定されていない場合に表示するメッセージです。
		/// </summary>
		public const string NoSpecifyAllocationBasisOrResultKmk = "配賦基準または実績科目を指定してください。";
		#endregion
	}
}
