/*
 * Defines the string names of grid cells in caption, main, match, summary and footer groups, and
 * maps a cell name to the item label that describes it. ConvertToItemName holds the only logic: a
 * switch on the name string. In it the code and text cells of one field share a label, main-group
 * cells get labels starting with 借方, and match-group cells get labels starting with 貸方. Names with
 * no case throw, and that includes every caption name other than the manager one.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.AI40
{
	internal static class CellName
	{
		/// <summary>
		/// CellName.Blank, MatchColumn.Blank and SummaryColumn.Blank all hold the same string, so a
		/// comparison against "Blank" matches each of them alike.
		/// </summary>
		public const string Blank = "Blank";

		public static class CaptionColumn
		{
			public const string Kmk = "KmkCaption";
			public const string Hojo = "HojoCaption";
			public const string Sho = "ShoCaption";
			public const string TaxClass = "TaxClassCaption";
			public const string TaxCalcMode = "TaxCalcModeCaption";
			public const string Mgr = "MgrCaption";
			public const string Bu = "BuCaption";
			public const string Money = "MoneyCaption";
			public const string ConsumptionTax = "ConsumptionTaxCaption";
		}
		/// <summary>
		/// Each main-group name pairs with a match-group name for the same field and differs only
		/// by the Main or Match suffix; CustomerText has no match-group twin.
		/// </summary>
		internal static class MainColumn
		{
			public const string KmkCode = "KmkCodeMain";
			public const string KmkText = "KmkTextMain";
			public const string HojoCode = "HojoCodeMain";
			public const string HojoText = "HojoTextMain";
			public const string CyuCode = "CyuCodeMain";
			public const string ShoCode = "ShoCodeMain";
			public const string ShoText = "ShoTextMain";
			public const string TaxClassCode = "TaxClassCodeMain";
			public const string TaxClassText = "TaxClassTextMain";
			public const string TaxCalcMode = "TaxCalcModeMain";
			public const string CustomerText = "CustomerTextMain";
			public const string BuCode = "BuCodeMain";
			public const string BuText = "BuTextMain";
			public const string Money = "MoneyTextMain";
			public const string ConsumptionTax = "ConsumptionTaxTextMain";
			public const string TaxCalcModeMark = "TaxCalcModeMarkTextMain";
		}
		internal static class MatchColumn
		{
			public const string KmkCode = "KmkCodeMatch";
			public const string KmkText = "KmkTextMatch";
			public const string HojoCode = "HojoCodeMatch";
			public const string HojoText = "HojoTextMatch";
			public const string CyuCode = "CyuCodeMatch";
			public const string ShoCode = "ShoCodeMatch";
			public const string ShoText = "ShoTextMatch";
			public const string TaxClassCode = "TaxClassCodeMatch";
			public const string TaxClassText = "TaxClassTextMatch";
			public const string TaxCalcMode = "TaxCalcModeMatch";
			public const string BuCode = "BuCodeMatch";
			public const string BuText = "BuTextMatch";
			public const string Money = "MoneyTextMatch";
			public const string ConsumptionTax = "ConsumptionTaxTextMatch";
			public const string TaxCalcModeMark = "TaxCalcModeMarkTextMatch";
			public const string Blank = "Blank";
		}
		internal static class SummaryColumn
		{
			public const string Summary = "Summary";
			public const string Code = "RemCode";
			public const string Number1 = "Number1";
			public const string Number2 = "Number2";
			public const string Label = "Label";
			public const string InTran = "InTran";
			public const string Blank = "Blank";
		}
		internal static class FooterColumn
		{
			public const string DrTotalName = "DrTotal";
			public const string CrTotalName = "CrTotal";
			public const string DiffName = "Diff";
		}

		/// <summary>
		/// Returns the item label for a cell name by exact, case-sensitive string match; for
		/// example, both KmkCodeMain and KmkTextMain give 借方主科目.
		/// </summary>
		public static string ConvertToItemName(string cellName, BEComp comp)
		{
			switch (cellName)
			{
				#region 1カラム 返還する項目名がひとつの場合

				// This literal is the same string as CaptionColumn.Mgr, and the label comes from
				// TermTool rather than a literal.
				case "MgrCaption":
					return TermTool.会計区分;
					
				#endregion

				#region 2カラム 返還する項目名がふたつ存在する場合

				case MainColumn.KmkCode:
				case MainColumn.KmkText:
					return "借方主科目";
					
				case MainColumn.HojoCode:
				case MainColumn.HojoText:
					return "借方補助科目";
					
                // CyuCode has no text twin, so it is a case on its own.
                case MainColumn.CyuCode:
					return "借方中科目";

				case MainColumn.ShoCode:
				case MainColumn.ShoText:
					return "借方小科目";
					
				case MainColumn.TaxClassCode:
				case MainColumn.TaxClassText:
					return "借方税区分";

                case MainColumn.TaxCalcMode:
					return "借方税計算";

				// The label is built on each call from the 借方 prefix and TermTool.事業.
				case MainColumn.BuCode:
				case MainColumn.BuText:
					return "借方" + TermTool.事業;
					
				case MainColumn.Money:
					return "借方金額";

				case MainColumn.ConsumptionTax:
					return "借方消費税";

				case MatchColumn.KmkCode:
				case MatchColumn.KmkText:
					return "貸方主科目";
					
				case MatchColumn.HojoCode:
				case MatchColumn.HojoText:
					return "貸方補助科目";
					
				case MatchColumn.CyuCode:
					return "貸方中科目";

				case MatchColumn.ShoCode:
				case MatchColumn.ShoText:
					return "貸方小科目";
					
				case MatchColumn.TaxClassCode:
				case MatchColumn.TaxClassText:
					return "貸方税区分";

				case MatchColumn.TaxCalcMode:
					return "貸方税計算";

				case MatchColumn.BuCode:
				case MatchColumn.BuText:
					return "貸方" + TermTool.事業;
					
				case MatchColumn.Money:
					return "貸方金額";

				case MatchColumn.ConsumptionTax:
					return "貸方消費税";

				// Summary and RemCode share one label, while Number1, Number2, Label, InTran and
				// Blank fall to the default and throw.
				case SummaryColumn.Summary:
                case SummaryColumn.Code:
					return "摘要";

				#endregion

				// Unlisted names throw an invalid-operation exception that names cellName;
				// examples are CustomerTextMain, TaxCalcModeMarkTextMain, Blank, or any caption
				// name except MgrCaption.
				default:
					throw AccExceptionFactory.CreateInvalidOperationException("cellName");
			}
		}
	}
}
