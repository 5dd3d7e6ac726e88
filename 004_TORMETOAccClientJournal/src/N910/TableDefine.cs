namespace TORMETO.Acc.Client.Journal.N910
{
	/// <summary>
	/// テーブル定義クラスです。
	/// </summary>
	internal static class TableDefine
	{
		#region テーブル型定義関連

		/// <summary>
		/// 予算月度データ
		/// </summary>
		public const string Monthly = "Monthly";
		/// <summary>
		/// 予算貸借
		/// </summary>
		public const string MoneyResult = "MoneyResult";
		/// <summary>
		/// 予算金額
		/// </summary>
		public const string Money = "Money";
		/// <summary>
		/// 予算金額
		/// </summary>
		public const string BudgetMoney = "BudgetMoney";
		/// <summary>
		/// 予算月度データ(マスタ参照時用）
		/// </summary>
		public const string Monthly2 = "Monthly2";
		/// <summary>
		/// 予算貸借（マスタ参照時用）
		/// </summary>
		public const string MoneyResult2 = "MoneyResult2";
		/// <summary>
		/// 予算金額（マスタ参照時用）
		/// </summary>
		public const string Money2 = "Money2";
		/// <summary>
		/// 摘要参照テーブル
		/// </summary>
		public const string RemText = "RemText";
		/// <summary>
		/// 単価
		/// </summary>
		public const string Price = "Price";
		/// <summary>
		/// 数量1
		/// </summary>
		public const string Quantity1 = "Quantity1";
		/// <summary>
		/// 単位1
		/// </summary>
		public const string Unit1 = "Unit1";
		/// <summary>
		/// 数量2
		/// </summary>
		public const string Quantity2 = "Quantity2";
		/// <summary>
		/// 単位2
		/// </summary>
		public const string Unit2 = "Unit2";
		/// <summary>
		/// 予算仕訳NO
		/// </summary>
		public const string InTran = "InTran";
		/// <summary>
		/// 合計
		/// </summary>
		public const string Total = "Total";
		/// <summary>
		/// 差額
		/// </summary>
		public const string Difference = "Difference";
		/// <summary>
		/// 合計金額
		/// </summary>
		public const string TotalMoney = "TotalMoney";
		/// <summary>
		/// 差額金額
		/// </summary>
		public const string DifferenceMoney = "DifferenceMoney";

		#endregion

		/// <summary>
		/// 数量最大桁数
		/// </summary>
		public const int MaxQuantityLimit = 4;
		/// <summary>
		/// 数量小数点桁数
		/// </summary>
		public const int MaxQuantityDigitLimit = 2;
		/// <summary>
		/// 数量マイナス書式時最大桁数
		/// </summary>
		public const int MaxQuantityMinusLimit = 3;

		/// <summary>
		/// 金額最大桁数
		/// </summary>
		public const int MaxMoneyLength = 12;
		/// <summary>
		/// 金額マイナス書式時最大桁数
		/// </summary>
		public const int MaxMoneyMinusLength = 11;

		/// <summary>
		/// 登録最大数
		/// </summary>
		public const int MaxDataCount = 100;

		/// <summary>
		/// 金額の最大値
		/// </summary>
		/// <remarks>内部では桁数をはみ出すデータは扱わないようにしているのでMaxMoneyLengthの桁数。</remarks>
		public const decimal MaxLimit = 999999999999m;

		/// <summary>
		/// 金額の最小値
		/// </summary>
		/// <remarks>内部では桁数をはみ出すデータは扱わないようにしているのでMaxMoneyMinusLengthの桁数。</remarks>
		public const decimal MinLimit = -99999999999m;
	}
}
