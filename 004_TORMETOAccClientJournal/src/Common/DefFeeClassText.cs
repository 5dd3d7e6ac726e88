namespace TORMETO.Acc.Client.Journal.Common
{
	/// <summary>
	/// 既定の手数料区分のテキスト情報を定義します
	/// </summary>
	public static class DefFeeClassText
	{
        /// <summary>
        /// 円未満
        /// </summary>
        public const string Under = "円未満";
        /// <summary>
        /// 円以上
        /// </summary>
        public const string Over = "円以上";
        /// <summary>
        /// 円
        /// </summary>
        public const string Yen = "円";
	}
}
