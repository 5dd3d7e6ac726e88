using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// セルの幅の定義を提供します。
	/// </summary>
	internal static class CellWidths
	{
		#region 定数
		/// <summary>
		/// チェックボックス
		/// </summary>
		public const float CheckBox = 6f;

		/// <summary>
		/// 重複
		/// </summary>
		public const float Repeat = 6f;
		/// <summary>
		/// 証憑
		/// </summary>
		public const float Vouncher = 6f;

		/// <summary>
		/// 重複
		/// </summary>
		public const float ResultRepeat = 9f;
		/// <summary>
		/// 証憑
		/// </summary>
		public const float ResultVouncher = 9f;

		/// <summary>
		/// 状態
		/// </summary>
		public const float State = 12f;
		/// <summary>
		/// 発生日/取込日
		/// </summary>
		public const float Date = 18f;
		/// <summary>
		/// 取引先
		/// </summary>
		public const float Customer = 44f;

		/// <summary>
		/// 複
		/// </summary>
		public const float Multi = 3f;
		/// <summary>
		/// 金額
		/// </summary>
		public const float Money = 16f;
		/// <summary>
		/// 収支
		/// </summary>
		public const float Income = 9f;
		/// <summary>
		/// 部門
		/// </summary>
		public const float Bu = 9f;
		/// <summary>
		/// 摘要
		/// </summary>
		public const float Remarks = 18f;
		/// <summary>
		/// 備考
		/// </summary>
		public const float Comment = 18f;
		/// <summary>
		/// 税
		/// </summary>
		public const float TaxType = 2f;
		/// <summary>
		/// 余白
		/// </summary>
		public const float Margin = 2f;
		/// <summary>
		/// 余白
		/// </summary>
		public const float MarginWide = 4f;
		/// <summary>
		/// 更新
		/// </summary>
		public const float Update = 6f;
		/// <summary>
		/// 伝票日
		/// </summary>
		public const float DenpDate = 7f;
		/// <summary>
		/// 伝票拡張
		/// </summary>
		public const float DateExtension = 10f;
		/// <summary>
		/// 税区分名称
		/// </summary>
		public const float TaxClassName = 15f;
		/// <summary>
		/// 会計コード
		/// </summary>
		public const float MgrCode = 8f;
		/// <summary>
		/// 部門コード
		/// </summary>
		public const float BuCode = 8f;
		/// <summary>
		/// 税区分コード
		/// </summary>
		public const float TaxClassCode = 4f;
		/// <summary>
		/// 伝票金額
		/// </summary>
		public const float DenpMoney = 17f;
		/// <summary>
		/// 税計算方式
		/// </summary>
		public const float TaxCalcModeMark = 2f;
		/// <summary>
		/// 摘要
		/// </summary>
		public const float Rem = 32f;
		/// <summary>
		/// ラベル
		/// </summary>
		public const float Label = 4f;
		/// <summary>
		/// 数値1
		/// </summary>
		public const float Number1 = 8f;
		/// <summary>
		/// 借方
		/// </summary>
		public const float Dr = 17f;
		/// <summary>
		/// 貸方
		/// </summary>
		public const float Cr = 17f;
		/// <summary>
		/// 一般データ(簡易入力)用
		/// </summary>
		public const float Empty = 15f;
		#endregion
	}
}
