/*
 * Defines a flat grid layout for balance output. Each column is 10 wide, and there are no margins,
 * padding or frame. The columns are five fixed key and DataKubun columns, three columns derived
 * from the inherited TorihikisakiColumn, and one column per entry of KingakuColumns. Each override
 * yields one part of the design: row types, column types, color types, header items or body items.
 * Items reach their row and column only by matching the RowType and ColumnType strings, so a
 * renamed type must be renamed everywhere it is used. Every sequence is a lazy iterator, so the
 * inherited properties are read when the caller enumerates it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
	public class BalanceOutputDesignBuilderExcel : BalanceOutputDesignBase
	{
		/// <summary>
		/// Passes both arguments unchanged to the base; nothing is stored or checked here.
		/// </summary>
		public BalanceOutputDesignBuilderExcel(string torihikisakiCaption, IEnumerable<IBalanceOutputTarget> kingakuColumns)
			: base(torihikisakiCaption, kingakuColumns)
		{
		}

		/// <summary>
		/// The header and body builders use these constants, while CreateColumnTypes repeats the
		/// same values as literals, so a changed constant must also be changed there.
		/// </summary>
		public class ColumnTypeName
		{
			public const string ColKey1Code = "ColKey1Code";
			public const string ColKey1Mei1 = "ColKey1Mei1";
			public const string ColKey2Code = "ColKey2Code";
			public const string ColKey2Mei1 = "ColKey2Mei1";
			public const string ColDataKubun = "ColDataKubun";
		}

		/// <summary>
		/// For example, a base ColumnTypeName of "ColX" yields "ColXCode", "ColXMei1" and
		/// "ColXMei2". A base name of "ColKey1" would make the Code name equal to ColKey1Code,
		/// giving two column types one name.
		/// </summary>
		private string TorihikisakiColumnTypeNameCode => TorihikisakiColumn.ColumnTypeName + "Code";
		private string TorihikisakiColumnTypeNameMei1 => TorihikisakiColumn.ColumnTypeName + "Mei1";
		private string TorihikisakiColumnTypeNameMei2 => TorihikisakiColumn.ColumnTypeName + "Mei2";

		/// <summary>
		/// B4 landscape with zero margins and padding, a header height of 1, a footer height of 0
		/// and no frame.
		/// </summary>
		protected override void InitializePageSetting()
		{
			Page.PaperSize = new PaperSize
			{
				PaperName = "B4",
			};

			Page.Landscape = true;
			Page.GraphicsUnit = GraphicsUnit.Document;
			Page.Margin = new MarginF(0, 0, 0, 0);
			Page.HeightStyle = HeightStyle.Point;
			Page.HeaderHeight = 1;
			Page.FooterHeight = 0;
			Page.SectionCount = 1;
			Page.Padding = new PaddingF(0, 0, 0, 0);
			Page.LineInterval = 4;
			Page.AutoSize = false;
			Page.RowBase = false;
			Page.Frame = FrameStyle.NoFrame;

			Page.BaseFont = new Font("ＭＳ ゴシック", 10);
		}

		/// <summary>
		/// One header row holds the captions. RowDefault is the default body row, and the three
		/// total rows differ from it only in which cells CreateBodyItems fills.
		/// </summary>
		protected override IEnumerable<RowType> CreateRowTypes()
		{
			yield return new RowType("Caption", 1, RowKind.Header);
			yield return new RowType("RowDefault", 1, RowKind.Body)
			{
				Default = true
			};
			yield return new RowType("RowKey2Total", 1, RowKind.Body);
			yield return new RowType("RowKey1Total", 1, RowKind.Body);
			yield return new RowType("RowKikanTotal", 1, RowKind.Body);
		}

		/// <summary>
		/// Yields the five fixed columns, then the three TorihikisakiColumn columns, then one
		/// column per KingakuColumns entry in enumeration order, all with width 10. With three
		/// kingaku columns this gives 11 column types.
		/// </summary>
		protected override IEnumerable<ColumnType> CreateColumnTypes()
		{
			yield return new ColumnType
			{
				TypeName = "ColKey1Code",
				Width = 10,
			};
			yield return new ColumnType
			{
				TypeName = "ColKey1Mei1",
				Width = 10,
			};
			yield return new ColumnType
			{
				TypeName = "ColKey2Code",
				Width = 10,
			};
			yield return new ColumnType
			{
				TypeName = "ColKey2Mei1",
				Width = 10,
			};
			yield return new ColumnType
			{
				TypeName = "ColDataKubun",
				Width = 10,
			};
			yield return new ColumnType
			{
				TypeName = TorihikisakiColumnTypeNameCode,
				Width = 10,
			};
			yield return new ColumnType
			{
				TypeName = TorihikisakiColumnTypeNameMei1,
				Width = 10,
			};
			yield return new ColumnType
			{
				TypeName = TorihikisakiColumnTypeNameMei2,
				Width = 10,
			};
			foreach (var column in KingakuColumns)
			{
				yield return new ColumnType
				{
					TypeName = column.ColumnTypeName,
					Width = 10,
				};
			}
		}

		/// <summary>
		/// Both color types use black text, so values given the Minus color through
		/// MinusValueColorType print in the same color as Detail values.
		/// </summary>
		protected override IEnumerable<ColorType> CreateColorTypes()
		{
			yield return new ColorType
			{
				TypeName = "Detail",
				ForeColor = Color.Black,
			};
			yield return new ColorType
			{
				TypeName = "Minus",
				ForeColor = Color.Black,
			};
		}

		/// <summary>
		/// Yields one Caption-row item per column, in the same order as CreateColumnTypes. The four
		/// key captions are String items with no text of their own, while the DataKubun and
		/// TorihikisakiColumn captions carry FixText. With three kingaku columns this gives 11
		/// items.
		/// </summary>
		protected override IEnumerable<OutputItem> CreateHeaderItems()
		{
			yield return CreateHeaderItem("Caption", ColumnTypeName.ColKey1Code, "Key1CodeCaption");
			yield return CreateHeaderItem("Caption", ColumnTypeName.ColKey1Mei1, "Key1Mei1Caption");
			yield return CreateHeaderItem("Caption", ColumnTypeName.ColKey2Code, "Key2CodeCaption");
			yield return CreateHeaderItem("Caption", ColumnTypeName.ColKey2Mei1, "Key2Mei1Caption");
			yield return CreateHeaderItemFixText("Caption", ColumnTypeName.ColDataKubun, "DataKubunCaption", "データ区分");
			// The composed text is both the item name and its FixText, so all three captions
			// follow TorihikisakiColumn.Caption.
			yield return CreateHeaderItemFixText("Caption", TorihikisakiColumnTypeNameCode, TorihikisakiColumn.Caption + "コード", TorihikisakiColumn.Caption + "コード");
			yield return CreateHeaderItemFixText("Caption", TorihikisakiColumnTypeNameMei1, TorihikisakiColumn.Caption + "名１", TorihikisakiColumn.Caption + "名１");
			yield return CreateHeaderItemFixText("Caption", TorihikisakiColumnTypeNameMei2, TorihikisakiColumn.Caption + "名２", TorihikisakiColumn.Caption + "名２");
			foreach (var column in KingakuColumns)
			{
				// Each kingaku caption is named from column.Name plus "Caption" and shows
				// column.Caption.
				yield return CreateHeaderItemKingaku("Caption", column.ColumnTypeName, column.Name + "Caption", column.Caption);
			}
		}

		/// <summary>
		/// Centered one-cell String item with the Detail color and Line pen; the two Fix helpers
		/// below differ from it only in Type and FixText.
		/// </summary>
		private OutputItem CreateHeaderItem(string rowType, string columnType, string name)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = columnType,
				Name = name,
				Type = OutputItemType.String,
				Width = "1",
				Height = "1",
				Alignment = TormetoStringAlignment.Center,
				ColorType = "Detail",
				PenType = "Line",
			};
		}

		private OutputItem CreateHeaderItemFixText(string rowType, string columnType, string name, string fixText)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = columnType,
				Name = name,
				Type = OutputItemType.Fix,
				FixText = fixText,
				Width = "1",
				Height = "1",
				Alignment = TormetoStringAlignment.Center,
				ColorType = "Detail",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Given the same arguments, this builds the same item as CreateHeaderItemFixText.
		/// </summary>
		private OutputItem CreateHeaderItemKingaku(string rowType, string columnType, string name, string fixText)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = columnType,
				Name = name,
				Type = OutputItemType.Fix,
				FixText = fixText,
				Width = "1",
				Height = "1",
				Alignment = TormetoStringAlignment.Center,
				ColorType = "Detail",
				PenType = "Line",
			};
		}

		/// <summary>
		/// RowDefault fills all eight fixed columns. RowKey2Total leaves out the TorihikisakiColumn
		/// Code and Mei2 cells and puts its total caption in the Mei1 cell. RowKey1Total also
		/// leaves out both Key2 cells, and RowKikanTotal keeps only DataKubun and its caption.
		/// Three kingaku columns give 20 + 12 = 32 items.
		/// </summary>
		protected override IEnumerable<OutputItem> CreateBodyItems()
		{
			yield return CreateBodyItem("RowDefault", ColumnTypeName.ColKey1Code, "Key1Code", DataType.String);
			yield return CreateBodyItem("RowDefault", ColumnTypeName.ColKey1Mei1, "Key1Mei1", DataType.String);
			yield return CreateBodyItem("RowDefault", ColumnTypeName.ColKey2Code, "Key2Code", DataType.String);
			yield return CreateBodyItem("RowDefault", ColumnTypeName.ColKey2Mei1, "Key2Mei1", DataType.String);
			yield return CreateBodyItem("RowDefault", ColumnTypeName.ColDataKubun, "DataKubun", DataType.Integer);
			yield return CreateBodyItem("RowDefault", TorihikisakiColumnTypeNameCode, "TorihikisakiCode", DataType.String);
			yield return CreateBodyItem("RowDefault", TorihikisakiColumnTypeNameMei1, "TorihikisakiMei1", DataType.String);
			yield return CreateBodyItem("RowDefault", TorihikisakiColumnTypeNameMei2, "TorihikisakiMei2", DataType.String);
			yield return CreateBodyItem("RowKey2Total", ColumnTypeName.ColKey1Code, "Key1Code", DataType.String);
			yield return CreateBodyItem("RowKey2Total", ColumnTypeName.ColKey1Mei1, "Key1Mei1", DataType.String);
			yield return CreateBodyItem("RowKey2Total", ColumnTypeName.ColKey2Code, "Key2Code", DataType.String);
			yield return CreateBodyItem("RowKey2Total", ColumnTypeName.ColKey2Mei1, "Key2Mei1", DataType.String);
			yield return CreateBodyItem("RowKey2Total", ColumnTypeName.ColDataKubun, "DataKubun", DataType.Integer);
			yield return CreateBodyItem("RowKey2Total", TorihikisakiColumnTypeNameMei1, "Key2TotalCaption", DataType.String);
			yield return CreateBodyItem("RowKey1Total", ColumnTypeName.ColKey1Code, "Key1Code", DataType.String);
			yield return CreateBodyItem("RowKey1Total", ColumnTypeName.ColKey1Mei1, "Key1Mei1", DataType.String);
			yield return CreateBodyItem("RowKey1Total", ColumnTypeName.ColDataKubun, "DataKubun", DataType.Integer);
			yield return CreateBodyItem("RowKey1Total", TorihikisakiColumnTypeNameMei1, "Key1TotalCaption", DataType.String);
			yield return CreateBodyItem("RowKikanTotal", ColumnTypeName.ColDataKubun, "DataKubun", DataType.Integer);
			yield return CreateBodyItem("RowKikanTotal", TorihikisakiColumnTypeNameMei1, "KikanTotalCaption", DataType.String);
			// Four items per kingaku column, one for each body row type, all bound to the same
			// column.Name.
			foreach (var column in KingakuColumns)
			{
				yield return CreateBodyItemKingaku("RowDefault", column.ColumnTypeName, column.Name);
				yield return CreateBodyItemKingaku("RowKey2Total", column.ColumnTypeName, column.Name);
				yield return CreateBodyItemKingaku("RowKey1Total", column.ColumnTypeName, column.Name);
				yield return CreateBodyItemKingaku("RowKikanTotal", column.ColumnTypeName, column.Name);
			}
		}

		/// <summary>
		/// Right-aligns Integer data and left-aligns every other type, so DataKubun cells sit right
		/// and the String key and TorihikisakiColumn cells sit left.
		/// </summary>
		private OutputItem CreateBodyItem(string rowType, string columnType, string name, DataType dataType)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = columnType,
				Name = name,
				Type = OutputItemType.String,
				Width = "1",
				Height = "1",
				Alignment = (dataType == DataType.Integer) ? TormetoStringAlignment.Right : TormetoStringAlignment.Left,
				ColorType = "Detail",
				DataType = dataType,
				PenType = "Line",
			};
		}

		/// <summary>
		/// Kingaku cells hold Long values, right-aligned with the "ZZZ,ZZ9" format, and name Minus
		/// as their MinusValueColorType.
		/// </summary>
		private OutputItem CreateBodyItemKingaku(string rowType, string columnType, string name)
		{
			return new OutputItem
			{
				RowType = rowType,
				ColumnType = columnType,
				Name = name,
				Type = OutputItemType.String,
				DataType = DataType.Long,
				Width = "1",
				Height = "1",
				Alignment = TormetoStringAlignment.Right,
				Format = "ZZZ,ZZ9",
				ColorType = "Detail",
				MinusValueColorType = "Minus",
				PenType = "Line",
			};
		}

		/// <summary>
		/// Yields no footer items, consistent with the footer height of 0 set in
		/// InitializePageSetting.
		/// </summary>
		protected override IEnumerable<OutputItem> CreateFooterItems()
		{
			var outputItems = new List<OutputItem>();
			return outputItems;
		}
	}
}
