/*
 * Carries the raw fields of one budget data row, such as header and account ids, month, amounts,
 * itemised details, quantities and units, as plain auto-properties with no validation of its own.
 */
using System;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>予算データの基本項目を保持するエンティティです。</summary>
	[Serializable]
	internal class BEBudgetDataCore : BusinessEntityBase
	{
		/// <summary>予算ヘッダーID</summary>
		public int BudgetHeaderId { get; set; }
		/// <summary>勘定科目ID</summary>
		public int KmkId { get; set; }
		/// <summary>中科目ID</summary>
		public int CyuId { get; set; }
		/// <summary>小科目ID</summary>
		public int ShoId { get; set; }
		/// <summary>予算データ区分</summary>
		public BudgetDataType BudgetDataType { get; set; }
		/// <summary>行番号</summary>
		public short LineNumber { get; set; }
		/// <summary>月度</summary>
		public int Month { get; set; }
		/// <summary>配分方法</summary>
		public DistributionMode DistributionMode { get; set; }
		/// <summary>月度予算日付</summary>
		public IntDate MonthBudgetDate { get; set; }
		/// <summary>借方金額</summary>
		public decimal DrMoney { get; set; }
		/// <summary>貸方金額</summary>
		public decimal CrMoney { get; set; }
		/// <summary>内訳内容</summary>
		public string Summary { get; set; }
		/// <summary>単価</summary>
		public decimal Price { get; set; }
		/// <summary>数量1</summary>
		public decimal Quantity1 { get; set; }
		/// <summary>単位1</summary>
		public string Unit1 { get; set; }
		/// <summary>数量2</summary>
		public decimal Quantity2 { get; set; }
		/// <summary>単位2</summary>
		public string Unit2 { get; set; }
		/// <summary>内部取引区分</summary>
		public InTranType InTranType { get; set; }

		/// <summary>コンストラクタ</summary>
		public BEBudgetDataCore()
		{
			// Only the three string properties need setting here; without this they would start as
			// null, while the numeric and enum properties already start at their zero values.
			this.Summary = string.Empty;
			this.Unit1 = string.Empty;
			this.Unit2 = string.Empty;
		}
	}
}
