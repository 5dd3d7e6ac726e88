using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AF80
{
	/// <summary>
	/// Tempファイルの伝票データ
	/// </summary>
	internal class TempSlipDataEntity
	{
		// Temp.datの伝票番号
		public int LineNumber { get; set; }
		// 管理コード
		public string MgrCode { get; set; }
		// 課税売上/課税仕入 (1~8)
		public TaxCalcMode TaxCalcMode { get; set; }

		///<summary>借部門</summary>
		public string DrBuCode { get; set; }
		///<summary>借科目</summary>
		public string DrKmkCode { get; set; }
		///<summary>借補助</summary>
		public string DrHojoCode { get; set; }
		///<summary>借枝番</summary>
		public string DrShoCode { get; set; }
		///<summary>借消費税コード</summary>
		public string DrTaxClassCode { get; set; }
		///<summary>借金額</summary>
		public decimal DrMoney { get; set; }
		///<summary>借消費税額</summary>
		public decimal DrTaxMoney { get; set; }

		///<summary>貸部門</summary>
		public string CrBuCode { get; set; }
		///<summary>貸科目</summary>
		public string CrKmkCode { get; set; }
		///<summary>貸補助</summary>
		public string CrHojoCode { get; set; }
		///<summary>貸枝番</summary>
		public string CrShoCode { get; set; }
		///<summary>貸消費税コード</summary>
		public string CrTaxClassCode { get; set; }
		///<summary>貸金額</summary>
		public decimal CrMoney { get; set; }
		///<summary>貸消費税額</summary>
		public decimal CrTaxMoney { get; set; }

		// 摘要
		public string Summary { get; set; }
	}
}
