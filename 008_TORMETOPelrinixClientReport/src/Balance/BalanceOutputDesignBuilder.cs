/*
 * Builds the print layout of a balance report on top of BalanceOutputDesignBase, with one override
 * each for page setup, row types, header items and body items. Items refer to rows and columns
 * only by string. Each RowType must equal a name yielded by CreateRowTypes, and each ColumnType is
 * the ColumnTypeName of the base's TorihikisakiColumn or of one of its KingakuColumns. Items that
 * depend on columns come from loops over KingakuColumns, so the header and body get one set per
 * amount column, in the order that sequence yields them. Positions inside a band or row are
 * fraction strings such as "1/2" or "1/7".
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class BalanceOutputDesignBuilder : BalanceOutputDesignBase
    {
        /// <summary>
        /// Both arguments go straight to the base constructor and nothing is stored here.
        /// KingakuColumns and TorihikisakiColumn, read below, are members of the base.
        /// </summary>
        public BalanceOutputDesignBuilder(string torihikisakiCaption, IEnumerable<IBalanceOutputTarget> kingakuColumns)
            : base(torihikisakiCaption, kingakuColumns)
        {
        }

        #region ページ設定

        /// <summary>
        /// GraphicsUnit.Document is 1/300 inch. Read in that unit, the 150 and 100 margins are half
        /// an inch and a third of an inch, and the 350 header is just over an inch.
        /// </summary>
        protected override void InitializePageSetting()
        {
            // Only the paper name is set on this PaperSize; its width and height are not assigned
            // here.
            Page.PaperSize = new PaperSize { PaperName = "B4" };
            Page.Landscape = true;
            Page.GraphicsUnit = GraphicsUnit.Document;
            Page.Margin = new MarginF(150, 100, 150, 100);
            Page.HeightStyle = HeightStyle.Row;
            Page.HeaderHeight = 350;
            Page.FooterHeight = 50;
            Page.SectionCount = 1;
            Page.Padding = new PaddingF(0, 0, 0, 0);
            Page.LineInterval = 4;
            Page.AutoSize = true;
            Page.Magnification = 100;
            Page.AutoSizeStyle = AutoSizeStyle.FitColumnDigit;
            Page.MinWidth = 2496F;
            Page.RowBase = false;
            Page.Frame = FrameStyle.All;
            Page.FooterTopLine = true;
            Page.OuterFramePenType = "Line";
            Page.BaseFont = new Font("ＭＳ ゴシック", 10.8F);
        }

        #endregion

        #region 行タイプ

        /// <summary>
        /// Row heights use the page's units: 150 for the caption row, 100 for detail and total
        /// rows, 50 for the blank row. Items find their row by these names in RowType, so renaming
        /// one here without renaming it in the item builders leaves those items pointing at a row
        /// type that does not exist.
        /// </summary>
        protected override IEnumerable<RowType> CreateRowTypes()
        {
            yield return new RowType("Caption", 150F, RowKind.Caption);
            yield return new RowType("RowKey2", 100F, RowKind.Cell);
            yield return new RowType("RowDefault", 100F, RowKind.Cell) { Default = true };
            yield return new RowType("RowKey2Total", 100F, RowKind.Cell);
            yield return new RowType("RowKey1Total", 100F, RowKind.Cell);
            yield return new RowType("RowKikanTotal", 100F, RowKind.Cell);
            yield return new RowType("RowBlank", 50F, RowKind.Cell);
        }

        #endregion

        #region ヘッダー部品

        /// <summary>
        /// Yields the six fixed header items and two horizontal rules. Then, for each amount
        /// column, it yields a caption and, for four specific column names, a second label under
        /// it. Those labels letter the columns so the balance reads as a formula: KurikoshiZandaka
        /// is A, Total is B, FurikaeTotal is C, and SashihikiZandaka shows (A+B-C).
        /// </summary>
        protected override IEnumerable<OutputItem> CreateHeaderItems()
        {
            yield return CreateHeaderItemTitle();
            yield return CreateHeaderItemCompName();
            yield return CreateHeaderItemPage();
            yield return CreateHeaderItemKey1Title();
            yield return CreateHeaderItemTitleOther();
            yield return CreateHeaderItemTorihikisakiName();

            yield return CreateHeaderItemLine("4/7");
            yield return CreateHeaderItemLine("6/7");

            foreach (var column in KingakuColumns)
            {
                yield return CreateHeaderItemKingakuCaption(column.ColumnTypeName, column.Name, column.Caption);
                // Names are compared exactly and case-sensitively. Any other column gets only its
                // caption and no formula label.
                if (column.Name == "KurikoshiZandaka")
                {
                    yield return CreateHeaderItemKeisanshikiCaption(column.ColumnTypeName, column.Name, "A   ");
                }
                else if (column.Name == "Total")
                {
                    yield return CreateHeaderItemKeisanshikiCaption(column.ColumnTypeName, column.Name, "B  ");
                }
                else if (column.Name == "FurikaeTotal")
                {
                    yield return CreateHeaderItemKeisanshikiCaption(column.ColumnTypeName, column.Name, "C   ");
                }
                else if (column.Name == "SashihikiZandaka")
                {
                    yield return CreateHeaderItemKeisanshikiCaption(column.ColumnTypeName, column.Name, "(A+B-C)");
                }
            }
        }

        /// <summary>
        /// The title fills the header width (DockH Fill), is 2/7 of the header tall with a rule
        /// under it, and uses 21.6 point type, twice the 10.8 point base font.
        /// </summary>
        private OutputItem CreateHeaderItemTitle()
        {
            return new OutputItem
            {
                RowType = "",
                ColumnType = "",
                Name = "Title",
                Type = OutputItemType.Variable,
                DockH = DockingStyle.Fill,
                WidthDigits = 24,
                Height = "2/7",
                BorderBottom = LineStyle.Solid,
                Alignment = TormetoStringAlignment.Horizontal2_Center,
                FontSize = 21.6F,
                DisplayDigits = 24,
                ColorType = "Title",
                PenType = "Line"
            };
        }

        /// <summary>
        /// Docked left at Top 1/7 with height 1/7, the same band as the page item, which is docked
        /// right.
        /// </summary>
        private OutputItem CreateHeaderItemCompName()
        {
            return new OutputItem
            {
                RowType = "",
                ColumnType = "",
                Name = "CompName",
                Type = OutputItemType.Field,
                DockH = DockingStyle.Left,
                Top = "1/7",
                WidthDigits = 32,
                Height = "1/7",
                Alignment = TormetoStringAlignment.Left,
                DisplayDigits = 32,
                ColorType = "Title",
                PenType = "Line"
            };
        }

        /// <summary>
        /// Uses the same Top and Height as CompName, but sets Left to 6873, an absolute value
        /// rather than a fraction.
        /// </summary>
        private OutputItem CreateHeaderItemPage()
        {
            return new OutputItem
            {
                RowType = "",
                ColumnType = "",
                Name = "Page",
                Type = OutputItemType.Field,
                DockH = DockingStyle.Right,
                Left = "6873",
                Top = "1/7",
                WidthDigits = 10,
                Height = "1/7",
                Alignment = TormetoStringAlignment.Right,
                DisplayDigits = 10,
                ColorType = "Title",
                PenType = "Line"
            };
        }

        /// <summary>
        /// Left-hand item of the 3/7 band, with room for 57 digits; its over-length action is
        /// DbcsToSbcs.
        /// </summary>
        private OutputItem CreateHeaderItemKey1Title()
        {
            return new OutputItem
            {
                RowType = "",
                ColumnType = "",
                Name = "Key1Title",
                Type = OutputItemType.Variable,
                Top = "3/7",
                WidthDigits = 57,
                Height = "1/7",
                Alignment = TormetoStringAlignment.Left,
                DisplayDigits = 57,
                LengthOverAction = LengthOverAction.DbcsToSbcs,
                ColorType = "Key1",
                PenType = "Line"
            };
        }

        /// <summary>
        /// Right-hand counterpart of Key1Title in the same 3/7 band, placed with an absolute Left
        /// of 6324.
        /// </summary>
        private OutputItem CreateHeaderItemTitleOther()
        {
            return new OutputItem
            {
                RowType = "",
                ColumnType = "",
                Name = "TitleOther",
                Type = OutputItemType.Variable,
                DockH = DockingStyle.Right,
                Left = "6324",
                Top = "3/7",
                WidthDigits = 35,
                Height = "1/7",
                Alignment = TormetoStringAlignment.Right,
                DisplayDigits = 34,
                ColorType = "Title",
                PenType = "Line"
            };
        }

        /// <summary>
        /// Caption of the customer column in the Caption row, named as the column name plus
        /// "Caption", like the amount captions. Seven spaces precede DistributeCaption, and
        /// PaddingLeft 24 matches the padding of that column's body cells.
        /// </summary>
        private OutputItem CreateHeaderItemTorihikisakiName()
        {
            return new OutputItem
            {
                RowType = "Caption",
                ColumnType = TorihikisakiColumn.ColumnTypeName,
                Name = TorihikisakiColumn.Name + "Caption",
                Type = OutputItemType.FixedText,
                FixText = new string(' ', 7) + TorihikisakiColumn.DistributeCaption,
                Width = "1/1",
                Height = "1/3",
                PaddingLeft = 24F,
                Alignment = TormetoStringAlignment.Left,
                DisplayDigits = 55,
                LengthOverAction = LengthOverAction.DbcsToSbcs,
                ColorType = "Title",
                PenType = "Line"
            };
        }

        /// <summary>
        /// Draws a rule at the given Top. The two calls at 4/7 and 6/7 put one rule at the lower
        /// edge of the 3/7 Key1Title band and another further down.
        /// </summary>
        private OutputItem CreateHeaderItemLine(string top)
        {
            return new OutputItem
            {
                RowType = "",
                ColumnType = "",
                Name = "Line",
                Type = OutputItemType.Line,
                DockH = DockingStyle.Bottom,
                Top = top,
                ColorType = "Title",
                PenType = "Line"
            };
        }

        /// <summary>
        /// With Top left unset, the caption sits in the top third of the Caption row. It is
        /// right-aligned, like the amounts below it.
        /// </summary>
        private OutputItem CreateHeaderItemKingakuCaption(string columnType, string name, string caption)
        {
            return new OutputItem
            {
                RowType = "Caption",
                ColumnType = columnType,
                Name = name + "Caption",
                Type = OutputItemType.FixedText,
                FixText = caption,
                Width = "1/1",
                Height = "1/3",
                Alignment = TormetoStringAlignment.Right,
                LengthOverAction = LengthOverAction.DbcsToSbcs,
                ColorType = "Title",
                PenType = "Line"
            };
        }
        
        /// <summary>
        /// Placed at Top 1/3, the middle third of the Caption row. The KeisanshikiCaption suffix
        /// keeps its name distinct from the caption item of the same column.
        /// </summary>
        private OutputItem CreateHeaderItemKeisanshikiCaption(string columnType, string name, string caption)
        {
            return new OutputItem
            {
                RowType = "Caption",
                ColumnType = columnType,
                Name = name + "KeisanshikiCaption",
                Type = OutputItemType.FixedText,
                FixText = caption,
                Width = "1/1",
                Height = "1/3",
                Top = "1/3",
                Alignment = TormetoStringAlignment.Right,
                LengthOverAction = LengthOverAction.DbcsToSbcs,
                ColorType = "Title",
                PenType = "Line"
            };
        }
        #endregion

        #region 明細部品
        /// <summary>
        /// Body rows are split into halves. The Key2 heading goes in RowKey2. RowDefault shows the
        /// customer code and first name at the top and the second name at 1/2, and each total row
        /// puts its caption at 1/2. Each amount column then adds seven items: the detail amount,
        /// plus a rule and an amount for each of the three total rows. With five amount columns
        /// that is 6 + 5 × 7 = 41 items.
        /// </summary>
        protected override IEnumerable<OutputItem> CreateBodyItems()
        {
            yield return CreateBodyItemKey2Title("RowKey2");
            yield return CreateBodyItemTorihikisaki("RowDefault", "TorihikisakiCodeMei1");
            yield return CreateBodyItemTorihikisaki("RowDefault", "TorihikisakiMei2", "1/2");
            yield return CreateBodyItemCaption("RowKey2Total", TorihikisakiColumn.ColumnTypeName, "Key2TotalCaption", "Key2");
            yield return CreateBodyItemCaption("RowKey1Total", TorihikisakiColumn.ColumnTypeName, "Key1TotalCaption", "Key1");
            yield return CreateBodyItemCaption("RowKikanTotal", TorihikisakiColumn.ColumnTypeName, "KikanTotalCaption", "KikanTotal");

            foreach (var column in KingakuColumns)
            {
                yield return CreateBodyItemKingaku("RowDefault", column.ColumnTypeName, column.Name, "Detail");
                yield return CreateBodyItemLine("RowKey2Total", column.ColumnTypeName);
                yield return CreateBodyItemKingaku("RowKey2Total", column.ColumnTypeName, column.Name, "Key2", "1/2");
                yield return CreateBodyItemLine("RowKey1Total", column.ColumnTypeName);
                yield return CreateBodyItemKingaku("RowKey1Total", column.ColumnTypeName, column.Name, "Key1", "1/2");
                yield return CreateBodyItemLine("RowKikanTotal", column.ColumnTypeName);
                yield return CreateBodyItemKingaku("RowKikanTotal", column.ColumnTypeName, column.Name, "KikanTotal", "1/2");
            }
        }

        /// <summary>
        /// Offset by Left "24" instead of padding. It is 48 digits wide, 47 are displayed, and
        /// over-length text uses DbcsToSbcs.
        /// </summary>
        private OutputItem CreateBodyItemKey2Title(string rowType)
        {
            return new OutputItem
            {
                RowType = rowType,
                ColumnType = "",
                Name = "Key2Title",
                Type = OutputItemType.Variable,
                Left = "24",
                WidthDigits = 48,
                Height = "1/2",
                Alignment = TormetoStringAlignment.Left,
                DisplayDigits = 47,
                LengthOverAction = LengthOverAction.DbcsToSbcs,
                ColorType = "Key2",
                PenType = "Line"
            };
        }

        /// <summary>
        /// Top defaults to "0", the upper half of the row; the second customer line passes "1/2".
        /// </summary>
        private OutputItem CreateBodyItemTorihikisaki(string rowType, string name, string top = "0")
        {
            return new OutputItem
            {
                RowType = rowType,
                ColumnType = TorihikisakiColumn.ColumnTypeName,
                Name = name,
                Type = OutputItemType.Variable,
                Top = top,
                Width = "1/1",
                Height = "1/2",
                PaddingLeft = 24F,
                Alignment = TormetoStringAlignment.Left,
                ColorType = "Detail",
                PenType = "Line"
            };
        }
        
        /// <summary>
        /// Puts the total-row caption in the customer column's lower half, at Top 1/2. The caller
        /// picks the color type for each total level.
        /// </summary>
        private OutputItem CreateBodyItemCaption(string rowType, string columnType, string name, string colorType)
        {
            return new OutputItem
            {
                RowType = rowType,
                ColumnType = columnType,
                Name = name,
                Type = OutputItemType.Variable,
                Top = "1/2",
                Width = "1/1",
                Height = "1/2",
                Alignment = TormetoStringAlignment.Right,
                ColorType = colorType,
                PenType = "Line"
            };
        }
        
        /// <summary>
        /// Rule in a total row at Top 1/4, docked to the bottom, above the amount placed at 1/2.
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
                Top = "1/4",
                ColorType = "Title",
                PenType = "Line"
            };
        }

        /// <summary>
        /// Right-aligned numeric cell with the "ZZZ,ZZ9" format and 13 display digits. Negative
        /// values switch to the Minus color type; other values keep the color type passed in, which
        /// is what tells detail apart from each total level.
        /// </summary>
        private OutputItem CreateBodyItemKingaku(string rowType, string columnType, string name, string colorType, string top = "0")
        {
            return new OutputItem
            {
                RowType = rowType,
                ColumnType = columnType,
                Name = name,
                Type = OutputItemType.Variable,
                DataType = DataType.Number,
                Top = top,
                Width = "1/1",
                Height = "1/2",
                PaddingLeft = 24F,
                Alignment = TormetoStringAlignment.Right,
                Format = "ZZZ,ZZ9",
                DisplayDigits = 13,
                ColorType = colorType,
                MinusValueColorType = "Minus",
                PenType = "Line"
            };
        }
        #endregion
    }
}
