/*
 * Builds the column layout of a debit and credit entry table and wraps the calls that select,
 * focus, count and refresh its rows. TableDenpManager holds one TormetoTable and one BEComp.
 * Initialize clears the table, sets colors and row height, then adds the head, body and foot
 * columns that HeaderCreator, BodyCreator and FootCreator build from those same two objects. All
 * three creators size their columns through ColumnCreatorTool, whose widths depend on the
 * company's code lengths and on BuManageMode, so header, body and footer columns line up.
 * SelectRow reads BodyColumns.Count, so it spans a full row only after Initialize has added the
 * columns.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.AI40
{
    internal class TableDenpManager
    {
        /// <summary>
        /// The single table that every method acts on; it is also passed to each creator as the
        /// TormetoView that owns the new column collections.
        /// </summary>
        private readonly TormetoTable m_TableDenp;

        /// <summary>
        /// Company settings that supply code lengths, fill-zero flags and BuManageMode; each
        /// Initialize call recomputes every width and cell set from it.
        /// </summary>
        private readonly BEComp m_Comp;

        /// <summary>
        /// Any non-zero BuManageMode counts as on; it adds a fourth line to each row, the Bu cells,
        /// and wider master columns.
        /// </summary>
        public bool IsBuManage => m_Comp.BuManageMode != 0;

        /// <summary>
        /// Top row of the current selection; after SelectRow this is the row that was passed in.
        /// </summary>
        public int SelectedRowIndex => m_TableDenp.SelectedArea.Y;

        /// <summary>
        /// Number of selected rows; zero for Rectangle.Empty, which ClearSelectedArea relies on.
        /// </summary>
        public int SelectedRowCount => m_TableDenp.SelectedArea.Height;

        public TableDenpManager(TormetoTable tableDenp, BEComp comp)
        {
            m_TableDenp = tableDenp;
            m_Comp = comp;
        }

        /// <summary>
        /// Rebuilds the whole layout from scratch: the row count, all three column sets and all
        /// rows are cleared before anything is added, so calling it again does not stack duplicate
        /// columns. Default styles are set before the columns are added, and UpdateView runs last,
        /// after all three column sets are in place.
        /// </summary>
        public void Initialize()
        {
            m_TableDenp.DataRowCount = 0;
            m_TableDenp.HeadColumns.Clear();
            m_TableDenp.BodyColumns.Clear();
            m_TableDenp.FootColumns.Clear();
            m_TableDenp.Rows.Clear();
            // Comes from the same three-or-four-row rule that BodyCreator uses to put the remarks
            // cells on the last line at height minus one, so the two rules must agree.
            m_TableDenp.BodyTextHeight = GetRowHeight();
            m_TableDenp.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            m_TableDenp.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TitleRowBackColor2;
            m_TableDenp.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportRowForeColor;
            m_TableDenp.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportRowBackColor;
            m_TableDenp.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.ReportRowAltForeColor;
            m_TableDenp.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.ReportRowAltBackColor;
            m_TableDenp.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            m_TableDenp.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TitleRowBackColor2;
            // Columns are added in the order each creator returns them; head and body use the same
            // five names in the same order (Dr master, Dr money, Cr master, Cr money, remarks),
            // while the foot has six columns of its own.
            foreach (TormetoColumn headColumn in CreateHeaderCollection())
            {
                m_TableDenp.HeadColumns.Add(headColumn);
            }

            foreach (TormetoColumn bodyColumn in CreateBodyCollection())
            {
                m_TableDenp.BodyColumns.Add(bodyColumn);
            }

            foreach (TormetoColumn footColumn in CreateFootCollection())
            {
                m_TableDenp.FootColumns.Add(footColumn);
            }

            m_TableDenp.UpdateView();
        }

        /// <summary>
        /// Replaces the table's image list with a new 20 by 20, 32-bit list. Label bitmaps are
        /// added first and the GetInTranBitmapList bitmaps follow, so an index below the label
        /// count refers to a label bitmap and higher indices to the others; changing the order
        /// shifts those indices.
        /// </summary>
        public void InitializeTableImageList(List<BELabel> labelList)
        {
            m_TableDenp.CellIamgeList = new ImageList
            {
                ImageSize = new Size(20, 20),
                ColorDepth = ColorDepth.Depth32Bit
            };
            m_TableDenp.CellIamgeList.Images.AddRange(ResourceManager.GetLabelBitmapList(labelList).ToArray());
            m_TableDenp.CellIamgeList.Images.AddRange(ResourceManager.GetInTranBitmapList().ToArray());
        }

        /// <summary>
        /// Three-row height normally and four-row height under Bu management, matching the extra
        /// line of Bu cells that BodyCreator adds; BodyCreator.GetRowHeight repeats this rule.
        /// </summary>
        private float GetRowHeight()
        {
            float result = CellHeight.ThreeRows;
            if (IsBuManage)
            {
                result = CellHeight.FourRows;
            }

            return result;
        }

        /// <summary>
        /// Each of these three methods builds a new creator per call, so nothing is cached between
        /// Initialize calls.
        /// </summary>
        private TormetoColumnCollection CreateHeaderCollection()
        {
            return new HeaderCreator(m_TableDenp, m_Comp).Execute();
        }

        private TormetoColumnCollection CreateBodyCollection()
        {
            return new BodyCreator(m_TableDenp, m_Comp).Execute();
        }

        private TormetoColumnCollection CreateFootCollection()
        {
            return new FootCreator(m_TableDenp, m_Comp).Execute();
        }

        /// <summary>
        /// Empties the data rows but keeps the columns and styles that Initialize set, so the table
        /// can be refilled without rebuilding the layout.
        /// </summary>
        public void ClearView()
        {
            m_TableDenp.DataRowCount = 0;
            m_TableDenp.Rows.Clear();
            m_TableDenp.UpdateView();
        }

        /// <summary>
        /// Sets only the count; unlike ClearView, it neither clears rows nor calls UpdateView.
        /// </summary>
        public void SetDataRowCount(int dataRowCount)
        {
            m_TableDenp.DataRowCount = dataRowCount;
        }

        /// <summary>
        /// Selects one whole row: x 0, the given row as y, all body columns as the width and a
        /// height of 1. For example, after Initialize has added five body columns, SelectRow(3)
        /// sets Rectangle(0, 3, 5, 1), so SelectedRowIndex reads 3 and SelectedRowCount reads 1.
        /// </summary>
        public void SelectRow(int rowIndex)
        {
            m_TableDenp.SelectedArea = new Rectangle(0, rowIndex, m_TableDenp.BodyColumns.Count, 1);
        }

        public void Focus()
        {
            m_TableDenp.Focus();
        }

        public void SetContextMenuStrip(ContextMenuStrip contextMenuStrip)
        {
            m_TableDenp.ContextMenuStrip = contextMenuStrip;
        }

        /// <summary>
        /// Assigns Rectangle.Empty only when some rows are selected; a selection with zero height
        /// is left as it is, so every call after the first does nothing.
        /// </summary>
        public void ClearSelectedArea()
        {
            if (SelectedRowCount != 0)
            {
                m_TableDenp.SelectedArea = Rectangle.Empty;
            }
        }

        /// <summary>
        /// A count of zero leaves the table untouched, including its TabStop and focus. Any other
        /// value, a negative one included, makes the table a tab stop, sets that value as the data
        /// row count and moves focus to it. TabStop is never set back to false here.
        /// </summary>
        public void ProcessCalculatedSetting(int detailCount)
        {
            if (detailCount != 0)
            {
                m_TableDenp.TabStop = true;
                m_TableDenp.DataRowCount = detailCount;
                Focus();
            }
        }

        public void RefreshCellValues()
        {
            m_TableDenp.RefreshCellValues();
        }

        /// <summary>
        /// Returns true only for the two Bu name cells and Summary, which are the cells BodyCreator
        /// creates with ToolTipBehaviour.AutoElseKeyTip. The match is exact and case-sensitive, and
        /// any other name, null included, falls to the default and returns false.
        /// </summary>
        public bool IsPopupOnlyBeyondCell(string cellName)
        {
            switch (cellName)
            {
                case "BuTextMain":
                case "BuTextMatch":
                case "Summary":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Common base for the three column builders: each subclass turns Comp and View into one
        /// TormetoColumnCollection through Execute. Comp and View are set once in the constructor,
        /// and because their setters are private, subclasses can only read them.
        /// </summary>
        private abstract class ColumnCollectionCreatorBase
        {
            public abstract TormetoColumnCollection Execute();

            protected BEComp Comp
            {
                get;
                private set;
            }

            /// <summary>
            /// Uses the same non-zero test as the manager's IsBuManage, so the manager and the
            /// creators agree on when Bu cells and wider columns appear.
            /// </summary>
            protected bool IsBuManage => Comp.BuManageMode != 0;

            protected TormetoView View
            {
                get;
                private set;
            }

            public ColumnCollectionCreatorBase(TormetoView view, BEComp comp)
            {
                View = view;
                Comp = comp;
            }
        }

        /// <summary>
        /// Builds one caption cell per column, reusing the body's column names and master widths so
        /// each caption sits over the matching body column.
        /// </summary>
        private class HeaderCreator : ColumnCollectionCreatorBase
        {
            public HeaderCreator(TormetoView view, BEComp comp)
                : base(view, comp)
            {
            }

            /// <summary>
            /// Columns have a fixed width unless canResize is passed; only the remarks header
            /// passes it, which matches the resizable remarks body column.
            /// </summary>
            protected TormetoColumn CreateHeaderColumn(string columnName, float cellWidth, string captionText, bool canResize = false)
            {
                TormetoColumn tormetoColumn = new TormetoColumn(columnName, cellWidth);
                tormetoColumn.Cells.Add(CreateHeaderCell(captionText));
                tormetoColumn.CanResize = canResize;
                return tormetoColumn;
            }

            /// <summary>
            /// The cell has an empty name, carries its caption in FixText, and is centered both
            /// ways inside a 3D border, one line tall.
            /// </summary>
            protected TormetoCell CreateHeaderCell(string captionText)
            {
                TormetoCell tormetoCell = new TormetoCell(string.Empty);
                tormetoCell.CellStyle.FixText = captionText;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.TextHeight = 1f;
                return tormetoCell;
            }

            /// <summary>
            /// Master widths come from ColumnCreatorTool, the same source the body uses, so the
            /// header and body master columns stay equal for any code lengths. The remarks caption
            /// spreads its two characters apart with five ideographic spaces.
            /// </summary>
            public override TormetoColumnCollection Execute()
            {
                return new TormetoColumnCollection(View)
                {
                    CreateHeaderColumn("DrMasterColumn", ColumnCreatorTool.GetMasterColumnWidth(Comp), GetMasterCaptionText(isDr: true)),
                    CreateHeaderColumn("DrMoneyColumn", CellWidths.Dr, "借方金額"),
                    CreateHeaderColumn("CrMasterColumn", ColumnCreatorTool.GetMasterColumnWidth(Comp), GetMasterCaptionText(isDr: false)),
                    CreateHeaderColumn("CrMoneyColumn", CellWidths.Cr, "貸方金額"),
                    CreateHeaderColumn("RemColumn", CellWidths.Rem, "摘\u3000\u3000\u3000\u3000\u3000要", canResize: true)
                };
            }

            /// <summary>
            /// Starts from the debit or credit caption and, only under Bu management, appends a
            /// full-width slash and TermTool.事業, in step with the Bu cells that BodyCreator adds to
            /// the master column.
            /// </summary>
            private string GetMasterCaptionText(bool isDr)
            {
                string text = (isDr ? "借方科目／税区分" : "貸方科目／税区分");
                if (IsBuManage)
                {
                    text = text + "／" + TermTool.事業;
                }
                return text;
            }
        }

        /// <summary>
        /// Builds the five body columns: a master column and a money column for the debit side, the
        /// same pair for the credit side, then remarks. Debit cell names end in Main and credit
        /// cell names in Match, and IsPopupOnlyBeyondCell matches three of these names, so renaming
        /// a cell changes its result.
        /// </summary>
        private class BodyCreator : ColumnCollectionCreatorBase
        {
            public BodyCreator(TormetoView view, BEComp comp)
                : base(view, comp)
            {
            }

            /// <summary>
            /// Same rule as the manager's GetRowHeight; CreateRemBodyColumn uses it to place its
            /// bottom-line cells at height minus one.
            /// </summary>
            public virtual float GetRowHeight()
            {
                float result = CellHeight.ThreeRows;
                if (IsBuManage)
                {
                    result = CellHeight.FourRows;
                }

                return result;
            }

            public override TormetoColumnCollection Execute()
            {
                TormetoColumnCollection tormetoColumnCollection = new TormetoColumnCollection(View);
                tormetoColumnCollection.Add(CreateMasterBodyColumn(DrCrMode.Dr));
                tormetoColumnCollection.Add(CreateMoneyBodyColumn(DrCrMode.Dr));
                tormetoColumnCollection.Add(CreateMasterBodyColumn(DrCrMode.Cr));
                tormetoColumnCollection.Add(CreateMoneyBodyColumn(DrCrMode.Cr));
                tormetoColumnCollection.Add(CreateRemBodyColumn());
                return tormetoColumnCollection;
            }

            private TormetoColumn CreateMasterBodyColumn(DrCrMode drCr)
            {
                string columnName = ((drCr == DrCrMode.Dr) ? "DrMasterColumn" : "CrMasterColumn");
                string buCodeCellName = ((drCr == DrCrMode.Dr) ? "BuCodeMain" : "BuCodeMatch");
                string buTextCellName = ((drCr == DrCrMode.Dr) ? "BuTextMain" : "BuTextMatch");
                string kmkCodeCellName = ((drCr == DrCrMode.Dr) ? "KmkCodeMain" : "KmkCodeMatch");
                string kmkTextCellName = ((drCr == DrCrMode.Dr) ? "KmkTextMain" : "KmkTextMatch");
                string taxClassCodeCellName = ((drCr == DrCrMode.Dr) ? "TaxClassCodeMain" : "TaxClassCodeMatch");
                string taxClassTextCellName = ((drCr == DrCrMode.Dr) ? "TaxClassTextMain" : "TaxClassTextMatch");
                string hojoCodeCellName = ((drCr == DrCrMode.Dr) ? "HojoCodeMain" : "HojoCodeMatch");
                string cyuCodeCellName = ((drCr == DrCrMode.Dr) ? "CyuCodeMain" : "CyuCodeMatch");
                string hojoTextCellName = ((drCr == DrCrMode.Dr) ? "HojoTextMain" : "HojoTextMatch");
                string shoCodeCellName = ((drCr == DrCrMode.Dr) ? "ShoCodeMain" : "ShoCodeMatch");
                string shoTextCellName = ((drCr == DrCrMode.Dr) ? "ShoTextMain" : "ShoTextMatch");
                float masterColumnWidth = ColumnCreatorTool.GetMasterColumnWidth(Comp);
                TormetoColumn tormetoColumn = new TormetoColumn(columnName, masterColumnWidth);
                float kmkColumnWidth = ColumnCreatorTool.GetKmkColumnWidth(Comp);
                // LimitLength is the company's own length for each code, while the width uses the
                // longest of all codes. For example, a 4-character Kmk code in a company whose
                // longest code is 6 still gets an 8-wide cell, so every name cell starts at the
                // same x.
                tormetoColumn.Cells.Add(CreateBodyCell_KmkCode(kmkCodeCellName, 0f, 0f, Comp.KmkCodeLength, ColumnCreatorTool.MaxCodeLength(Comp), Comp.KmkCodeFillZero));
                tormetoColumn.Cells.Add(CreateBodyCell_KmkName(kmkTextCellName, ColumnCreatorTool.GetKmkLocationX(Comp), 0f, kmkCodeCellName));
                tormetoColumn.Cells.Add(CreateBodyCell_TaxClassCode(taxClassCodeCellName, kmkColumnWidth, 0f, buCodeCellName));
                tormetoColumn.Cells.Add(CreateBodyCell_TaxClassName(taxClassTextCellName, ColumnCreatorTool.GetTaxClassNameLocationX(Comp), 0f, taxClassCodeCellName));
                tormetoColumn.Cells.Add(CreateBodyCell_HojoCode(hojoCodeCellName, 0f, 1f, Comp.HojoCodeLength, ColumnCreatorTool.MaxCodeLength(Comp), Comp.HojoCodeFillZero, cyuCodeCellName));
                tormetoColumn.Cells.Add(CreateBodyCell_CyuCode(cyuCodeCellName, 0f, 1f, Comp.CyuCodeLength, ColumnCreatorTool.MaxCodeLength(Comp), Comp.CyuCodeFillZero, kmkCodeCellName));
                tormetoColumn.Cells.Add(CreateBodyCell_HojoName(hojoTextCellName, ColumnCreatorTool.GetKmkLocationX(Comp), 1f, hojoCodeCellName));
                tormetoColumn.Cells.Add(CreateBodyCell_ShoCode(shoCodeCellName, 0f, 2f, Comp.ShoCodeLength, ColumnCreatorTool.MaxCodeLength(Comp), Comp.CyuCodeFillZero, cyuCodeCellName));
                tormetoColumn.Cells.Add(CreateBodyCell_ShoName(shoTextCellName, ColumnCreatorTool.GetKmkLocationX(Comp), 2f, shoCodeCellName));
                // The fourth line and its Bu cells exist only in this mode; otherwise the Bu code
                // and Bu name cells are not created, although TaxClassCode still names the Bu code
                // cell as its Partner.
                if (IsBuManage)
                {
                    tormetoColumn.Cells.Add(CreateBodyCell_BuCode(buCodeCellName, 0f, 3f, Comp.BuCodeLength, ColumnCreatorTool.MaxCodeLength(Comp), shoCodeCellName));
                    tormetoColumn.Cells.Add(CreateBodyCell_BuName(buTextCellName, ColumnCreatorTool.GetKmkLocationX(Comp), 3f, buCodeCellName));
                }

                return tormetoColumn;
            }

            /// <summary>
            /// Accepts half-width digits, letters and symbols, filters half-width space and turns
            /// the IME off; zero filling follows the company's Kmk flag. Unlike the other code
            /// cells, it sets no Partner.
            /// </summary>
            private TormetoCell CreateBodyCell_KmkCode(string cellName, float pointX, float pointY, short kmkCodeLength, short maxCodeLength, bool fillZero)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, pointX, pointY)
                {
                    HasRefButton = true,
                    LimitLength = kmkCodeLength,
                    EditMode = true,
                    TextHeight = 1f,
                    TextWidth = maxCodeLength + 2
                };
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.ImeMode = ImeMode.Off;
                tormetoCell.AllowTextFlags = (AllowTextFlags.HalfCharDigit | AllowTextFlags.HalfCharAlpha | AllowTextFlags.HalfCharSymbol);
                tormetoCell.FilterTextFlags = AllowTextFlags.HalfCharSpace;
                tormetoCell.FillZeroFlag = fillZero;
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.CellStyle.BorderSide = CellBorderSide.Left;
                return tormetoCell;
            }

            /// <summary>
            /// The width is the Kmk block width minus the name offset, so the name ends where the
            /// tax class code begins; with a longest code of 6, that is 24 minus 8, or 16. It draws
            /// both its left and right borders.
            /// </summary>
            private TormetoCell CreateBodyCell_KmkName(string cellName, float xPoint, float yPoint, string partner)
            {
                float kmkColumnWidth = ColumnCreatorTool.GetKmkColumnWidth(Comp);
                float kmkLocationX = ColumnCreatorTool.GetKmkLocationX(Comp);
                TormetoCell tormetoCell = CreateMasterNameCell(cellName, xPoint, yPoint, kmkColumnWidth - kmkLocationX, partner);
                tormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right;
                return tormetoCell;
            }

            /// <summary>
            /// A 4-wide cell for a code of at most 2 characters that also accepts full-width
            /// katakana. It is centered and placed at x equal to the Kmk block width, directly
            /// after the Kmk name.
            /// </summary>
            private TormetoCell CreateBodyCell_TaxClassCode(string cellName, float pointX, float pointY, string partner)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, pointX, pointY)
                {
                    TextWidth = 4f,
                    TextHeight = 1f,
                    CellStyle = 
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Center
                },
                    HasRefButton = true,
                    LimitLength = 2,
                    EditMode = true,
                    AllowTextFlags = (AllowTextFlags.FullCharKatakana | AllowTextFlags.HalfCharDigit | AllowTextFlags.HalfCharAlpha | AllowTextFlags.HalfCharSymbol),
                    FilterTextFlags = AllowTextFlags.HalfCharSpace,
                    ImeMode = ImeMode.Off,
                    Partner = partner
                };
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.CellStyle.BorderSide = CellBorderSide.Left;
                return tormetoCell;
            }

            private TormetoCell CreateBodyCell_TaxClassName(string cellName, float pointX, float pointY, string partner)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, pointX, pointY)
                {
                    Partner = partner,
                    TextHeight = 1f,
                    TextWidth = ColumnCreatorTool.GetTaxNameColumnWidth(Comp)
                };
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.TrimEndMode = true;
                tormetoCell.TrimStartMode = true;
                tormetoCell.CellStyle.Alignment = StringAlignment.Far;
                tormetoCell.FontRate = 0.85f;
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.CellStyle.BorderSide = CellBorderSide.Left;
                return tormetoCell;
            }

            /// <summary>
            /// The Hojo, Cyu and Sho code cells differ only in name, position, length, zero-fill
            /// flag and Partner; their shared settings are in CreateMasterCodeCell.
            /// </summary>
            private TormetoCell CreateBodyCell_HojoCode(string cellName, float pointX, float pointY, short hojoCodeLength, short maxCodeLength, bool fillZero, string partner)
            {
                return CreateMasterCodeCell(cellName, pointX, pointY, hojoCodeLength, maxCodeLength, fillZero, partner);
            }

            private TormetoCell CreateBodyCell_HojoName(string cellName, float xPoint, float yPoint, string partner)
            {
                float masterColumnWidth = ColumnCreatorTool.GetMasterColumnWidth(Comp);
                // The name width is the master width minus the name offset. Because the name
                // starts at code length + 2, it ends at the column's right edge.
                float width = masterColumnWidth - ColumnCreatorTool.GetKmkLocationX(Comp);
                return CreateMasterNameCell(cellName, xPoint, yPoint, width, partner);
            }

            private TormetoCell CreateBodyCell_CyuCode(string cellName, float pointX, float pointY, short cyuCodeLength, short maxCodeLength, bool fillZero, string partner)
            {
                return CreateMasterCodeCell(cellName, pointX, pointY, cyuCodeLength, maxCodeLength, fillZero, partner);
            }

            private TormetoCell CreateBodyCell_ShoCode(string cellName, float pointX, float pointY, short shoCodeLength, short maxCodeLength, bool fillZero, string partner)
            {
                return CreateMasterCodeCell(cellName, pointX, pointY, shoCodeLength, maxCodeLength, fillZero, partner);
            }

            /// <summary>
            /// Same width rule as the Hojo name: the full master width minus the code offset, so
            /// the name reaches the column's right edge.
            /// </summary>
            private TormetoCell CreateBodyCell_ShoName(string cellName, float xPoint, float yPoint, string partner)
            {
                float masterColumnWidth = ColumnCreatorTool.GetMasterColumnWidth(Comp);
                float width = masterColumnWidth - ColumnCreatorTool.GetKmkLocationX(Comp);
                return CreateMasterNameCell(cellName, xPoint, yPoint, width, partner);
            }

            /// <summary>
            /// Unlike the other code cells, it always zero-fills, accepts both half-width and
            /// full-width katakana, trims both ends, and draws left and right borders without
            /// setting a Border style.
            /// </summary>
            private TormetoCell CreateBodyCell_BuCode(string cellName, float pointX, float pointY, short buCodeLength, short maxCodeLength, string partner)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, pointX, pointY)
                {
                    EditMode = true,
                    TextHeight = 1f,
                    TextWidth = maxCodeLength + 2
                };
                tormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right;
                tormetoCell.CellStyle.Alignment = StringAlignment.Near;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.HasRefButton = true;
                tormetoCell.AllowTextFlags = (AllowTextFlags.HalfCharDigit | AllowTextFlags.HalfCharAlpha | AllowTextFlags.HalfCharKatakana | AllowTextFlags.HalfCharSymbol | AllowTextFlags.FullCharKatakana);
                tormetoCell.FilterTextFlags = AllowTextFlags.HalfCharSpace;
                tormetoCell.ImeMode = ImeMode.Off;
                tormetoCell.TrimEndMode = true;
                tormetoCell.TrimStartMode = true;
                tormetoCell.FillZeroFlag = true;
                tormetoCell.LimitLength = buCodeLength;
                tormetoCell.Partner = partner;
                return tormetoCell;
            }

            /// <summary>
            /// The fixed width of 42 equals the master width minus the name offset under Bu
            /// management, because that master width is the longest code plus 44 and the offset is
            /// the longest code plus 2. Its tooltip settings match Summary's.
            /// </summary>
            private TormetoCell CreateBodyCell_BuName(string cellName, float xPoint, float yPoint, string partner)
            {
                return new TormetoCell(cellName, CellType.UpdateText, xPoint, yPoint)
                {
                    TextHeight = 1f,
                    TextWidth = 42f,
                    CellStyle = 
                {
                    Border = BorderStyle.None,
                    LineAlignment = StringAlignment.Center
                },
                    TrimEndMode = true,
                    TrimStartMode = true,
                    ToolTipVisible = true,
                    ToolTipBehaviour = ToolTipBehaviour.AutoElseKeyTip,
                    Partner = partner
                };
            }

            /// <summary>
            /// Shared builder for the Hojo, Cyu and Sho codes: editable and one line tall, as wide
            /// as the longest code plus 2, with the caller's LimitLength, a reference button, the
            /// IME off, and the caller's zero-fill flag and Partner.
            /// </summary>
            private TormetoCell CreateMasterCodeCell(string cellName, float pointX, float pointY, short codeLength, short maxCodeLength, bool fillZero, string partner)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, pointX, pointY);
                tormetoCell.EditMode = true;
                tormetoCell.TextHeight = 1f;
                tormetoCell.LimitLength = codeLength;
                tormetoCell.TextWidth = maxCodeLength + 2;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.HasRefButton = true;
                tormetoCell.AllowTextFlags = AllowTextFlags.HalfCharSpace;
                tormetoCell.DenyChars = new char[1]
                {
                    ' '
                };
                tormetoCell.ImeMode = ImeMode.Off;
                tormetoCell.FillZeroFlag = fillZero;
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.CellStyle.BorderSide = CellBorderSide.Left;
                tormetoCell.Partner = partner;
                return tormetoCell;
            }

            /// <summary>
            /// Shared builder for name cells; the caller supplies the width, and the text is
            /// trimmed at both ends inside a left 3D border.
            /// </summary>
            private TormetoCell CreateMasterNameCell(string cellName, float xPoint, float yPoint, float width, string partner)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, xPoint, yPoint);
                tormetoCell.TextHeight = 1f;
                tormetoCell.TextWidth = width;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.TrimEndMode = true;
                tormetoCell.TrimStartMode = true;
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.CellStyle.BorderSide = CellBorderSide.Left;
                tormetoCell.Partner = partner;
                return tormetoCell;
            }

            private TormetoColumn CreateMoneyBodyColumn(DrCrMode drCr)
            {
                string columnName = ((drCr == DrCrMode.Dr) ? "DrMoneyColumn" : "CrMoneyColumn");
                string cellMoney = ((drCr == DrCrMode.Dr) ? "MoneyTextMain" : "MoneyTextMatch");
                string cellTaxCalcModeMark = ((drCr == DrCrMode.Dr) ? "TaxCalcModeMarkTextMain" : "TaxCalcModeMarkTextMatch");
                string cellTaxMoney = ((drCr == DrCrMode.Dr) ? "ConsumptionTaxTextMain" : "ConsumptionTaxTextMatch");
                return new TormetoColumn(columnName, CellWidths.DenpMoney)
                {
                    Cells = 
                {
                    CreateBodyCell_Money(cellMoney, 0f, 0f),
                    CreateBodyCell_TaxCalcModeMark(cellTaxCalcModeMark),
                    CreateBodyCell_TaxMoney(cellTaxMoney, 2f, 1f)
                }
                };
            }

            /// <summary>
            /// The limits fit together: MaxLimit has eleven nines with LimitLength 11, MinLimit has
            /// ten nines with MinusLimitLength 10, and LockText has eleven asterisk places grouped
            /// by three. Values are decimal, and this cell sets no TextWidth.
            /// </summary>
            private TormetoCell CreateBodyCell_Money(string cellName, float xPoint, float yPoint)
            {
                return new TormetoCell(cellName, CellType.UpdateNumeric, xPoint, yPoint)
                {
                    TableType = typeof(decimal),
                    EditMode = true,
                    TextHeight = 1f,
                    CellStyle = 
                {
                    Alignment = StringAlignment.Far,
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.None,
                    LockText = "**,***,***,***"
                },
                    AllowMinus = true,
                    ImeMode = ImeMode.Disable,
                    SuppressF8Key = false,
                    HasRefButton = false,
                    MaxLimit = 99999999999m,
                    MinLimit = -9999999999m,
                    LimitLength = 11,
                    MinusLimitLength = 10
                };
            }

            /// <summary>
            /// Display-only: neither editable nor enabled, with two spaces as LockText to match its
            /// width of 2.
            /// </summary>
            private TormetoCell CreateBodyCell_TaxCalcModeMark(string cellName)
            {
                return new TormetoCell(cellName, CellType.UpdateText, 0f, 1f)
                {
                    EditMode = false,
                    Enabled = false,
                    TextWidth = 2f,
                    TextHeight = 1f,
                    CellStyle = 
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.None,
                    LockText = "  "
                }
                };
            }

            /// <summary>
            /// One digit shorter than the amount cell: ten nines up, nine nines down, LimitLength
            /// 10 and MinusLimitLength 9, with a ten-place LockText. Its width of 15 starts at x 2,
            /// after the mark.
            /// </summary>
            private TormetoCell CreateBodyCell_TaxMoney(string cellName, float xPoint, float yPoint)
            {
                return new TormetoCell(cellName, CellType.UpdateNumeric, xPoint, yPoint)
                {
                    TableType = typeof(decimal),
                    EditMode = true,
                    TextWidth = 15f,
                    TextHeight = 1f,
                    CellStyle = 
                {
                    Alignment = StringAlignment.Far,
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.None,
                    LockText = "*,***,***,***"
                },
                    AllowMinus = true,
                    ImeMode = ImeMode.Disable,
                    MaxLimit = 9999999999m,
                    MinLimit = -999999999m,
                    LimitLength = 10,
                    MinusLimitLength = 9
                };
            }

            /// <summary>
            /// Puts Summary over every line but the last, and a strip of small cells on the last
            /// line at y equal to row height minus one. Along that line x advances: Label at 0.3, 3
            /// wide; InTran at 3.2, 3 wide; the offset becomes 6.4; Number1 at 6.4, 8 wide; the
            /// offset becomes 14.4; Number2 at 14.4, 25 wide. RemCode starts at x 0 with width 6.4
            /// and right-aligned text.
            /// </summary>
            private TormetoColumn CreateRemBodyColumn()
            {
                TormetoColumn tormetoColumn = new TormetoColumn("RemColumn", CellWidths.Rem);
                float pointY = GetRowHeight() - 1f;
                tormetoColumn.CanResize = true;
                float pointX = 0.3f;
                tormetoColumn.Cells.Add(CreateBodyCell_Label("Label", pointX, pointY));
                float offsetX = 3.3f;
                float inTranPointX = offsetX - 0.1f;
                tormetoColumn.Cells.Add(CreateBodyCell_InTran("InTran", inTranPointX, pointY));
                offsetX += 3.1f;
                tormetoColumn.Cells.Add(CreateBodyCell_RemCode("RemCode", 0f, GetRowHeight() - 1f, offsetX));
                // Summary starts at y 0 with a height of row height minus one, so it ends where
                // the bottom-line cells begin; under Bu management it gains one line.
                tormetoColumn.Cells.Add(CreateBodyCell_RemText("Summary", 0f, 0f, GetRowHeight() - 1f));
                float number1PointX = offsetX;
                tormetoColumn.Cells.Add(CreateBodyCell_Number1("Number1", number1PointX, pointY));
                offsetX += 8f;
                float number2PointX = offsetX;
                tormetoColumn.Cells.Add(CreateBodyCell_Number2("Number2", number2PointX, pointY));
                return tormetoColumn;
            }

            /// <summary>
            /// A static, centered cell, 3 wide, with its tooltip shown; IsPopupOnlyBeyondCell does
            /// not list it.
            /// </summary>
            private TormetoCell CreateBodyCell_Label(string cellName, float pointX, float pointY)
            {
                return new TormetoCell(cellName, CellType.StaticText, pointX, pointY)
                {
                    TextWidth = 3f,
                    TextHeight = 1f,
                    CellStyle = 
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Center
                },
                    ToolTipVisible = true
                };
            }

            /// <summary>
            /// Static and centered like Label, but without a tooltip.
            /// </summary>
            private TormetoCell CreateBodyCell_InTran(string cellName, float pointX, float pointY)
            {
                return new TormetoCell(cellName, CellType.StaticText, pointX, pointY)
                {
                    TextWidth = 3f,
                    TextHeight = 1f,
                    CellStyle = 
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Center
                }
                };
            }

            /// <summary>
            /// An editable code of at most 4 characters with a reference button and the IME off;
            /// its width comes from the caller's running offset.
            /// </summary>
            private TormetoCell CreateBodyCell_RemCode(string cellName, float pointX, float pointY, float width)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, pointX, pointY);
                tormetoCell.EditMode = true;
                tormetoCell.TextHeight = 1f;
                tormetoCell.TextWidth = width;
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.CellStyle.Alignment = StringAlignment.Far;
                tormetoCell.HasRefButton = true;
                tormetoCell.LimitLength = 4;
                tormetoCell.AllowTextFlags = AllowTextFlags.HalfCharSpace;
                tormetoCell.DenyChars = new char[1]
                {
                    ' '
                };
                tormetoCell.ImeMode = ImeMode.Off;
                return tormetoCell;
            }

            /// <summary>
            /// Editable up to 256 characters with a Hiragana IME, wrapped multiline display, an
            /// inside reference button and a tooltip; carriage return and line feed are listed in
            /// DenyChars. It is anchored top and bottom and can be resized.
            /// </summary>
            private TormetoCell CreateBodyCell_RemText(string cellName, float pointX, float pointY, float textHeight)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, pointX, pointY);
                tormetoCell.EditMode = true;
                tormetoCell.CanResize = true;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.TextHeight = textHeight;
                tormetoCell.TextWidth = 32f;
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Bottom;
                tormetoCell.LimitLength = 256;
                tormetoCell.ImeMode = ImeMode.Hiragana;
                tormetoCell.InputTextBounds = new RectangleF(0f, 0f, 0f, 0f);
                tormetoCell.ToolTipVisible = true;
                tormetoCell.ToolTipBehaviour = ToolTipBehaviour.AutoElseKeyTip;
                tormetoCell.HasRefButton = true;
                tormetoCell.InsideRefButton = true;
                tormetoCell.HideSelection = false;
                tormetoCell.DenyChars = new char[2]
                {
                    '\r',
                    '\n'
                };
                tormetoCell.TextWrap = true;
                tormetoCell.TextWrapLength = 0;
                tormetoCell.MultilineText = true;
                return tormetoCell;
            }

            /// <summary>
            /// Editable and 8 wide, taking at most 6 characters with the IME off.
            /// </summary>
            private TormetoCell CreateBodyCell_Number1(string cellName, float pointX, float pointY)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, pointX, pointY);
                tormetoCell.EditMode = true;
                tormetoCell.TextHeight = 1f;
                tormetoCell.TextWidth = 8f;
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.LimitLength = 6;
                tormetoCell.AllowTextFlags = AllowTextFlags.HalfCharSpace;
                tormetoCell.DenyChars = new char[1]
                {
                    ' '
                };
                tormetoCell.ImeMode = ImeMode.Off;
                return tormetoCell;
            }

            /// <summary>
            /// Like Number1, but 25 wide, up to 23 characters and resizable, in step with the
            /// resizable remarks column.
            /// </summary>
            private TormetoCell CreateBodyCell_Number2(string cellName, float pointX, float pointY)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateText, pointX, pointY);
                tormetoCell.EditMode = true;
                tormetoCell.TextHeight = 1f;
                tormetoCell.TextWidth = 25f;
                tormetoCell.CanResize = true;
                tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.LimitLength = 23;
                tormetoCell.AllowTextFlags = AllowTextFlags.HalfCharSpace;
                tormetoCell.DenyChars = new char[1]
                {
                    ' '
                };
                tormetoCell.ImeMode = ImeMode.Off;
                return tormetoCell;
            }
        }

        /// <summary>
        /// Builds six footer columns that alternate captions and totals: blank, debit total, a
        /// total caption, credit total, a difference caption and the difference. The first and
        /// third columns use the master width, the same as the body's two master columns.
        /// </summary>
        private class FootCreator : ColumnCollectionCreatorBase
        {
            /// <summary>
            /// Holds the same BEComp passed to the base; Execute reads the master widths from it.
            /// </summary>
            private BEComp m_Comp
            {
                get;
                set;
            }

            public FootCreator(TormetoView view, BEComp comp)
                : base(view, comp)
            {
                m_Comp = comp;
            }

            public override TormetoColumnCollection Execute()
            {
                return new TormetoColumnCollection(View)
                {
                    CreateFootColumn("Blank", ColumnCreatorTool.GetMasterColumnWidth(m_Comp), GetMasterCaptionText(isBlank: true)),
                    CreateFootMoneyColumn("DrTotalMoney", "DrTotal", 17f),
                    CreateFootColumn("TotalMoney", ColumnCreatorTool.GetMasterColumnWidth(m_Comp), GetMasterCaptionText(isBlank: false)),
                    CreateFootMoneyColumn("CrTotalMoney", "CrTotal", 17f),
                    CreateFootColumn("DiffMoneyTitle", 15f, "差\u3000\u3000額", canResize: true),
                    CreateFootMoneyColumn("DiffMoney", "Diff", 17f)
                };
            }

            /// <summary>
            /// Returns an empty caption for the blank column; otherwise it returns the total
            /// caption with ideographic spaces between its characters.
            /// </summary>
            private string GetMasterCaptionText(bool isBlank)
            {
                string result = "";
                if (!isBlank)
                {
                    result = "合\u3000\u3000計";
                }

                return result;
            }

            private TormetoColumn CreateFootColumn(string columnName, float cellWidth, string captionText, bool canResize = false)
            {
                TormetoColumn tormetoColumn = new TormetoColumn(columnName, cellWidth);
                tormetoColumn.Cells.Add(CreateFootCell(captionText));
                tormetoColumn.CanResize = canResize;
                return tormetoColumn;
            }

            /// <summary>
            /// Total columns get a column style built from the table row colors, while caption
            /// columns set no style of their own.
            /// </summary>
            private TormetoColumn CreateFootMoneyColumn(string columnName, string cellName, float cellWidth, bool canResize = false)
            {
                TormetoColumn tormetoColumn = new TormetoColumn(columnName, cellWidth);
                tormetoColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                tormetoColumn.Cells.Add(CreateFootMoneyCell(cellName));
                tormetoColumn.CanResize = canResize;
                return tormetoColumn;
            }

            /// <summary>
            /// Puts the caption in both FixText and LockText, with no border and an empty cell
            /// name.
            /// </summary>
            private TormetoCell CreateFootCell(string captionText)
            {
                TormetoCell tormetoCell = new TormetoCell(string.Empty);
                tormetoCell.CellStyle.FixText = captionText;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                tormetoCell.CellStyle.Border = BorderStyle.None;
                tormetoCell.CellStyle.LockText = captionText;
                return tormetoCell;
            }

            /// <summary>
            /// One digit longer than the body amount, with LimitLength 12, MinusLimitLength 11 and
            /// a twelve-place LockText, because a sum of several eleven-digit amounts can need more
            /// digits.
            /// </summary>
            private TormetoCell CreateFootMoneyCell(string cellName)
            {
                TormetoCell tormetoCell = new TormetoCell(cellName, CellType.UpdateNumeric);
                tormetoCell.TableType = typeof(decimal);
                tormetoCell.CellStyle.Alignment = StringAlignment.Far;
                tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                tormetoCell.CellStyle.Border = BorderStyle.None;
                tormetoCell.TextHeight = 1f;
                tormetoCell.LimitLength = 12;
                tormetoCell.MinusLimitLength = 11;
                tormetoCell.AllowMinus = true;
                tormetoCell.ImeMode = ImeMode.Off;
                tormetoCell.CellStyle.LockText = "***,***,***,***";
                return tormetoCell;
            }
        }

        /// <summary>
        /// Every width derives from the longest code length and fixed name lengths of 14, or 40 for
        /// the Bu line, through the formula code plus name plus 4.
        /// </summary>
        private static class ColumnCreatorTool
        {
            /// <summary>
            /// Without Bu management, the width is the Kmk block (longest code + 14 + 4) plus a
            /// 20-wide tax block (2 + 14 + 4), which is the longest code + 38. With it, the result
            /// is the larger of that and longest code + 40 + 4, which is always the second: longest
            /// code + 44. Example: a longest code of 6 gives 44, or 50 under Bu management.
            /// </summary>
            public static float GetMasterColumnWidth(BEComp comp)
            {
                int val = 14;
                int val2 = 14;
                int val3 = Math.Max(val, val2);
                short num = MaxCodeLength(comp);
                float columnWidth = GetColumnWidth(2, val);
                float columnWidth2 = GetColumnWidth(num, val3);
                if (comp.BuManageMode != 0)
                {
                    int val4 = 40;
                    float columnWidth3 = GetColumnWidth(num, val4);
                    return Math.Max(columnWidth2 + columnWidth, columnWidth3);
                }

                float columnWidth4 = GetColumnWidth(num, val3);
                return columnWidth4 + columnWidth;
            }

            public static float GetKmkColumnWidth(BEComp comp)
            {
                int val = 14;
                int val2 = 14;
                int maxNameLength = Math.Max(val, val2);
                short maxCodeLength = MaxCodeLength(comp);
                return GetColumnWidth(maxCodeLength, maxNameLength);
            }

            /// <summary>
            /// The part of the master width left after the Kmk block and the 4 taken by the tax
            /// class code: 16 without Bu management and 22 with it.
            /// </summary>
            public static float GetTaxNameColumnWidth(BEComp comp)
            {
                float masterColumnWidth = GetMasterColumnWidth(comp);
                float kmkColumnWidth = GetKmkColumnWidth(comp);
                return masterColumnWidth - (kmkColumnWidth + 2f + 2f);
            }

            /// <summary>
            /// Lies just past the 4-wide tax class code, which starts at the Kmk block width.
            /// </summary>
            public static float GetTaxClassNameLocationX(BEComp comp)
            {
                float kmkColumnWidth = GetKmkColumnWidth(comp);
                return kmkColumnWidth + 2f + 2f;
            }

            /// <summary>
            /// Code cells are the longest code plus 2 wide, so every name cell starts at this x.
            /// </summary>
            public static float GetKmkLocationX(BEComp comp)
            {
                return MaxCodeLength(comp) + 2;
            }

            /// <summary>
            /// Example: GetColumnWidth(6, 14) is 24.
            /// </summary>
            private static float GetColumnWidth(int maxCodeLength, int maxNameLength)
            {
                return maxCodeLength + maxNameLength + 4f;
            }

            /// <summary>
            /// Returns the longest of the Kmk, Hojo, Cyu and Sho lengths; the Bu length is included
            /// only when BuManageMode is not NotManage. Example: lengths 5, 4, 3 and 3 with a Bu
            /// length of 6 give 5 when Bu is not managed and 6 otherwise. Every width above grows
            /// with this value.
            /// </summary>
            public static short MaxCodeLength(BEComp comp)
            {
                List<short> source = new List<short>
                {
                    comp.KmkCodeLength,
                    comp.HojoCodeLength,
                    comp.CyuCodeLength,
                    comp.ShoCodeLength
                };
                if (comp.BuManageMode == BuManageMode.NotManage)
                {
                    return source.Max();
                }

                return Math.Max(comp.BuCodeLength, source.Max());
            }
        }
    }
}
