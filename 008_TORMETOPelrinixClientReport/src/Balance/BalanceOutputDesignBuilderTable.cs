/*
 * Defines a paged balance table layout on B4 landscape. It has a page header with Title, CompName,
 * Page and key titles, a Caption row, and five body row types whose cells are split into upper and
 * lower halves. Page-level items use empty RowType and ColumnType strings, while the other items
 * bind to the inherited TorihikisakiColumn or to each KingakuColumns entry. Box lines are separate
 * Line items: an EndLine per header or row, plus a divider Line per kingaku column. Unlike the
 * Excel builder, the TorihikisakiColumn has a single column type whose cell holds two stacked
 * items.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
	public class BalanceOutputDesignBuilderTable : BalanceOutputDesignBase
	{
		/// <summary>
		/// Passes both arguments unchanged to the base, as the Excel builder does.
		/// </summary>
		public BalanceOutputDesignBuilderTable(string torihikisakiCaption, IEnumerable<IBalanceOutputTarget> kingakuColumns)
			: base(torihikisakiCaption, kingakuColumns)
		{
		}

		/// <summary>
		/// Unlike the Excel builder, this sets nonzero margins, a header height of 300, a footer
		/// height of 50, width-based AutoSize at Magnification 100 with MinWidth 2496, an
		/// AreaFrame, and a 10.8 font.
		/// </summary>
		protected override void InitializePageSetting()
		{
			Page.PaperSize = new PaperSize
			{
				PaperName = "B4",
			};

			Page.Landscape = true;
			Page.GraphicsUnit = GraphicsUnit.Document;
			Page.Margin = new MarginF(150, 100, 150, 100);
			Page.HeightStyle = HeightStyle.Point;
			Page.HeaderHeight = 300;
			Page.FooterHeight = 50;
			Page.SectionCount = 1;
			Page.Padding = new PaddingF(0, 0, 0, 0);
			Page.LineInterval = 4;
			Page.AutoSize = true;
			Page.Magnification = 100;
			Page.AutoSizeStyle = AutoSizeStyle.Width;
			Page.MinWidth = 2496;
			Page.RowBase = false;
			Page.Frame = FrameStyle.AreaFrame;

			Page.BaseFont = new Font("ＭＳ ゴシック", 10.8F);
		}

		/// <summary>
		/// Every row type is 100 high. RowKey2 is an extra body row holding only its EndLine and
		/// the Key2Title.
		/// </summary>
		protected override IEnumerable<RowType> CreateRowTypes()
		{
			yield return new RowType("Caption", 100, RowKind.Header);

			yield return new RowType("RowKey2", 100, RowKind.Body);
			yield return new RowType("RowDefault", 100, RowKind.Body)
			{
				Default = true
			};
			yield return new RowType("RowKey2Total", 100, RowKind.Body);
			yield return new RowType("RowKey1Total", 100, RowKind.Body);
			yield return new RowType("RowKikanTotal", 100, RowKind.Body);
		}

		/// <summary>
		/// Yields six page-level items, then the TorihikisakiColumn caption. For each kingaku
		/// column it then yields a divider Line and a caption, plus a Keisanshiki caption for four
		/// specific names. For the columns KurikoshiZandaka, Total and one other, that is 7 + 6 + 2
		/// = 15 items.
		/// </summary>
		protected override IEnumerable<OutputItem> CreateHeaderItems()
		{
			yield return CreateHeaderItemTitle();
			yield return CreateHeaderItemCompName();
			yield return CreateHeaderItemPage();
			yield return CreateHeaderItemKey1Title();
			yield return CreateHeaderItemTitleOther();
			yield return CreateHeaderItemEndLine();

			yield return CreateHeaderItemTorihikisakiCaption();
			foreach (var column in KingakuColumns)
			{
				yield return CreateHeaderItemLine(column.ColumnTypeName);
				yield return CreateHeaderItemCaption(column.ColumnTypeName, column.Name, column.Caption);
				// Only these four names get a lower-half label: "A", "B", "C" or "(A+B-C)". The
				// comparison is case-sensitive string equality, and any other name gets no label.
				if (column.Name == "KurikoshiZandaka") yield return CreateHeaderItemKeisanshikiCaption(column.ColumnTypeName, column.Name, "A");
				else if (column.Name == "Total") yield return CreateHeaderItemKeisanshikiCaption(column.ColumnTypeName, column.Name, "B");
				else if (column.Name == "FurikaeTotal") yield return CreateHeaderItemKeisanshikiCaption(column.ColumnTypeName, column.Name, "C");
				else if (column.Name == "SashihikiZandaka") yield return CreateHeaderItemKeisanshikiCaption(column.ColumnTypeName, column.Name, "(A+B-C)");
			}
		}

		/// <summary>
		/// Docked with Fill, the Title takes the top third of the header with a bottom border,
		/// bottom-centered at font size 21.6.
		/// </summary>
		private OutputItem CreateHeaderItemTitle()
		{
			return new OutputItem
			{
				RowType = "",
				ColumnType = "",
				Name = "Title",
				Type = OutputItemType.String,
				DockH = DockingStyle.Fill,
				WidthDigits = 24,
				Height = "1/3",
				BorderBottom = LineStyle.Normal,
				Alignment = TormetoStringAlignment.BottomCenter,
				FontSize = 21.6f,
				DisplayDigits = 24,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		/// <summary>
		/// CompName is an Item type rather than a String, in the band from Top 1/6 with height 1/6,
		/// docked left.
		/// </summary>
		private OutputItem CreateHeaderItemCompName()
		{
			return new OutputItem
			{
				RowType = "",
				ColumnType = "",
				Name = "CompName",
				Type = OutputItemType.Item,
				DockH = DockingStyle.Left,
				Top = "1/6",
				WidthDigits = 32,
				Height = "1/6",
				Alignment = TormetoStringAlignment.Left,
				DisplayDigits = 32,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Page shares the CompName band but is docked right with a fixed Left of 6873.
		/// </summary>
		private OutputItem CreateHeaderItemPage()
		{
			return new OutputItem
			{
				RowType = "",
				ColumnType = "",
				Name = "Page",
				Type = OutputItemType.Item,
				DockH = DockingStyle.Right,
				Left = "6873",
				Top = "1/6",
				WidthDigits = 10,
				Height = "1/6",
				Alignment = TormetoStringAlignment.Right,
				DisplayDigits = 10,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Key1Title has no DockH and starts at Top 1/2; past 57 display digits
		/// LengthOverAction.Twice applies.
		/// </summary>
		private OutputItem CreateHeaderItemKey1Title()
		{
			return new OutputItem
			{
				RowType = "",
				ColumnType = "",
				Name = "Key1Title",
				Type = OutputItemType.String,
				Top = "1/2",
				WidthDigits = 57,
				Height = "1/6",
				Alignment = TormetoStringAlignment.Left,
				DisplayDigits = 57,
				LengthOverAction = LengthOverAction.Twice,
				ColorType = "Key1",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Shares the Key1Title band, docked right with a fixed Left of 6324.
		/// </summary>
		private OutputItem CreateHeaderItemTitleOther()
		{
			return new OutputItem
			{
				RowType = "",
				ColumnType = "",
				Name = "TitleOther",
				Type = OutputItemType.String,
				DockH = DockingStyle.Right,
				Left = "6324",
				Top = "1/2",
				WidthDigits = 35,
				Height = "1/6",
				Alignment = TormetoStringAlignment.Right,
				DisplayDigits = 34,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Covers the bottom third from Top 2/3 with left, top and right borders. The per-column
		/// Lines in the same band add only side borders, giving vertical dividers inside this box.
		/// </summary>
		private OutputItem CreateHeaderItemEndLine()
		{
			return new OutputItem
			{
				RowType = "",
				ColumnType = "",
				Name = "EndLine",
				Type = OutputItemType.Line,
				DockH = DockingStyle.Bottom,
				Top = "2/3",
				Height = "1/3",
				BorderLeft = LineStyle.Normal,
				BorderTop = LineStyle.Normal,
				BorderRight = LineStyle.Normal,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Fills its column in the upper half and shows DistributeCaption rather than Caption,
		/// indented 24. LengthOverAction.Twice applies past 55 display digits.
		/// </summary>
		private OutputItem CreateHeaderItemTorihikisakiCaption()
		{
			return new OutputItem
			{
				RowType = "Caption",
				ColumnType = TorihikisakiColumn.ColumnTypeName,
				Name = TorihikisakiColumn.Name + "Caption",
				Type = OutputItemType.Fix,
				FixText = TorihikisakiColumn.DistributeCaption,
				Width = "1/1",
				Height = "1/2",
				PaddingLeft = 24,
				Alignment = TormetoStringAlignment.Center,
				DisplayDigits = 55,
				LengthOverAction = LengthOverAction.Twice,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		private OutputItem CreateHeaderItemLine(string columnType)
		{
			return new OutputItem
			{
				RowType = "",
				ColumnType = columnType,
				Name = "Line",
				Type = OutputItemType.Line,
				DockH = DockingStyle.Bottom,
				Top = "2/3",
				Height = "1/3",
				BorderLeft = LineStyle.Normal,
				BorderRight = LineStyle.Normal,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		private OutputItem CreateHeaderItemCaption(string columnType, string name, string caption)
		{
			return new OutputItem
			{
				RowType = "Caption",
				ColumnType = columnType,
				Name = name + "Caption",
				Type = OutputItemType.Fix,
				FixText = caption,
				Width = "1/1",
				Height = "1/2",
				Alignment = TormetoStringAlignment.Center,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Top 1/2 matches the Height 1/2 of the plain caption, so this label stacks directly under
		/// it in the same column.
		/// </summary>
		private OutputItem CreateHeaderItemKeisanshikiCaption(string columnType, string name, string caption)
		{
			return new OutputItem
			{
				RowType = "Caption",
				ColumnType = columnType,
				Name = name + "KeisanshikiCaption",
				Type = OutputItemType.Fix,
				FixText = caption,
				Width = "1/1",
				Height = "1/2",
				Top = "1/2",
				Alignment = TormetoStringAlignment.Center,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Each body row type gets a four-sided EndLine. The total captions and kingaku values sit
		/// in the lower half, while RowDefault splits its TorihikisakiColumn cell into two halves.
		/// Three kingaku columns give 11 + 8 times 3 = 35 items.
		/// </summary>
		protected override IEnumerable<OutputItem> CreateBodyItems()
		{
			yield return CreateBodyItemEndLine("RowKey2");

			yield return CreateBodyItemKey2Title("RowKey2");

			yield return CreateBodyItemEndLine("RowDefault");

			// TorihikisakiCodeMei1 takes the upper half and TorihikisakiMei2 the lower half of the
			// same cell.
			yield return CreateBodyItemTorihikisaki("RowDefault", "TorihikisakiCodeMei1");
			yield return CreateBodyItemTorihikisaki("RowDefault", "TorihikisakiMei2", "1/2");

			yield return CreateBodyItemEndLine("RowKey2Total");

			// Each total caption uses its own color type, Key2, Key1 or KikanTotal, the same one
			// its row's kingaku values use.
			yield return CreateBodyItemCaption("RowKey2Total", TorihikisakiColumn.ColumnTypeName, "Key2TotalCaption", "Key2");

			yield return CreateBodyItemEndLine("RowKey1Total");

			yield return CreateBodyItemCaption("RowKey1Total", TorihikisakiColumn.ColumnTypeName, "Key1TotalCaption", "Key1");

			yield return CreateBodyItemEndLine("RowKikanTotal");

			yield return CreateBodyItemCaption("RowKikanTotal", TorihikisakiColumn.ColumnTypeName, "KikanTotalCaption", "KikanTotal");

			// For each kingaku column and each body row except RowKey2, yields a side-bordered
			// divider Line and a value whose color type follows the row: Detail, Key2, Key1 or
			// KikanTotal.
			foreach (var column in KingakuColumns)
			{
				yield return CreateBodyItemLine("RowDefault", column.ColumnTypeName);
				yield return CreateBodyItemKingaku("RowDefault", column.ColumnTypeName, column.Name, "Detail");

				yield return CreateBodyItemLine("RowKey2Total", column.ColumnTypeName);
				yield return CreateBodyItemKingaku("RowKey2Total", column.ColumnTypeName, column.Name, "Key2");

				yield return CreateBodyItemLine("RowKey1Total", column.ColumnTypeName);
				yield return CreateBodyItemKingaku("RowKey1Total", column.ColumnTypeName, column.Name, "Key1");

				yield return CreateBodyItemLine("RowKikanTotal", column.ColumnTypeName);
				yield return CreateBodyItemKingaku("RowKikanTotal", column.ColumnTypeName, column.Name, "KikanTotal");
			}
		}

		/// <summary>
		/// Unlike the header EndLine, this one has all four borders and full height 1/1, boxing the
		/// whole row.
		/// </summary>
		private OutputItem CreateBodyItemEndLine(string rowType)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = "",
				Name = "EndLine",
				Type = OutputItemType.Line,
				DockH = DockingStyle.Bottom,
				Height = "1/1",
				BorderLeft = LineStyle.Normal,
				BorderTop = LineStyle.Normal,
				BorderRight = LineStyle.Normal,
				BorderBottom = LineStyle.Normal,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Key2Title is bound to no column and starts at Left 24 in the upper half of RowKey2;
		/// LengthOverAction.Twice applies past 47 display digits.
		/// </summary>
		private OutputItem CreateBodyItemKey2Title(string rowType)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = "",
				Name = "Key2Title",
				Type = OutputItemType.String,
				Left = "24",
				WidthDigits = 48,
				Height = "1/2",
				Alignment = TormetoStringAlignment.Left,
				DisplayDigits = 47,
				LengthOverAction = LengthOverAction.Twice,
				ColorType = "Key2",
				PenType = "Line",
			};
		}

		/// <summary>
		/// The default top of "0" puts the item in the upper half, and "1/2" puts it in the lower
		/// half.
		/// </summary>
		private OutputItem CreateBodyItemTorihikisaki(string rowType, string name, string top = "0")
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = TorihikisakiColumn.ColumnTypeName,
				Name = name,
				Type = OutputItemType.String,
				Top = top,
				Width = "1/1",
				Height = "1/2",
				PaddingLeft = 12,
				PaddingRight = 12,
				Alignment = TormetoStringAlignment.Left,
				ColorType = "Detail",
				PenType = "Line",
			};
		}

		private OutputItem CreateBodyItemCaption(string rowType, string columnType, string name, string colorType)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = columnType,
				Name = name,
				Type = OutputItemType.String,
				Top = "1/2",
				Width = "1/1",
				Height = "1/2",
				Alignment = TormetoStringAlignment.Right,
				ColorType = colorType,
				PenType = "Line",
			};
		}

		/// <summary>
		/// Full-height with only left and right borders, so inside the row's EndLine box it
		/// separates adjacent kingaku cells.
		/// </summary>
		private OutputItem CreateBodyItemLine(string rowType, string columnType)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = columnType,
				Name = "Line",
				Type = OutputItemType.Line,
				DockH = DockingStyle.Bottom,
				Height = "1/1",
				BorderLeft = LineStyle.Normal,
				BorderRight = LineStyle.Normal,
				ColorType = "Title",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Differs from the Excel kingaku cell by its lower-half position, 12 padding on each side,
		/// 13 display digits and a color type chosen by the caller.
		/// </summary>
		private OutputItem CreateBodyItemKingaku(string rowType, string columnType, string name, string colorType)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = columnType,
				Name = name,
				Type = OutputItemType.String,
				DataType = DataType.Long,
				Top = "1/2",
				Width = "1/1",
				Height = "1/2",
				PaddingLeft = 12,
				PaddingRight = 12,
				Alignment = TormetoStringAlignment.Right,
				Format = "ZZZ,ZZ9",
				DisplayDigits = 13,
				ColorType = colorType,
				MinusValueColorType = "Minus",
				PenType = "Line",
			};
		}
	}
}
