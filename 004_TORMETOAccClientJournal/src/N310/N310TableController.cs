/*
 * Builds and reshapes the journal-entry grid held by an N310TormetoTable. InitializeTable
 * assembles four column groups into the table's head, body and foot collections: the Rem column,
 * the Dr and Cr tax columns, and the DrCrMoney column. The later methods look those columns and
 * cells up again by name to toggle, relabel or resize them, so those names must match the ones
 * given when the columns were created. Every public change method returns early until
 * InitializeTable has set m_IsInitialized, so it must run first. ChangeDrCrMode switches which
 * side's money and tax cells can be edited, ChangeDetailLineKmkCell chooses which of the
 * overlapping HojoCode, CyuCode and ShoCode cells accepts input, and ChangeTextWidth stretches the
 * Rem column to the panel width.
 */
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tormeto = TORMETO.Acc.BusinessEntity;
using TormetoCommon = TORMETO.Acc.ClCommon;
using CommonTools = TORMETO.Acc.ClTools.JournalCommonTools;

namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// テーブル操作
    /// </summary>
    internal class N310TableController
    {
        /// <summary>
        /// Supplies the code lengths and zero-fill flags used when the HojoCode, CyuCode and
        /// ShoCode cells are created.
        /// </summary>
        private readonly Tormeto.BEComp m_Comp;
        /// <summary>
        /// Table wrapper that owns the grid control, the panel width and the previously stored
        /// control size used by the width calculations.
        /// </summary>
        private readonly N310TormetoTable m_TableCore;
        /// <summary>
        /// Singleton definitions that name the Dr-side cells and header texts; methods choose
        /// between this and the Cr definition through IDrCrDefine.
        /// </summary>
        private readonly DrDefineClass m_DrDefine;
        private readonly CrDefineClass m_CrDefine;
        /// <summary>
        /// Width of each tax column, and half the width of the TotalMoney footer. It must be
        /// assigned before CreateTaxColumns and CreateTotalFoot run.
        /// </summary>
        private float m_ColumnTaxWidth;
        /// <summary>
        /// Gate for ChangeDrCrMode, ChangeTextWidth and ChangeDetailLineKmkCell, which do nothing
        /// until InitializeTable has built the columns.
        /// </summary>
        private bool m_IsInitialized;

        /// <summary>
        /// Name of the spacer cell between RemText and InTranName; ChangeTextWidth finds it by this
        /// name.
        /// </summary>
        private const string BlankRemName = "BlankRem";
        /// <summary>
        /// Name of the spacer cell in front of the code cells on the second body line;
        /// ChangeTextWidth and ChangeDetailLineKmkCell look it up by this name.
        /// </summary>
        private const string BlankDetailLineName = "BlankDetailLine";

        /// <summary>
        /// Side last passed to ChangeDrCrMode. It starts as Dr, matching the initial column setup
        /// in which only the Dr money and tax cells are enabled.
        /// </summary>
        public Tormeto.DrCrMode DrCrMoneyMode { get; private set; }
        /// <summary>
        /// Written only by ChangeDetailLineKmkCell: Dr or Cr for those modes, Normal for
        /// DrCrMode.None.
        /// </summary>
        public Tormeto.DetailInputStyle DetailLineCellInputStyle { get; private set; }
        /// <summary>
        /// Written by ChangeDetailLineKmkCell to the kind of code cell it enabled. A kmkType of
        /// None in Dr or Cr mode leaves the previous value in place.
        /// </summary>
        internal DetailLineKmkType DetailLineCellKmkType { get; private set; }

        /// <summary>
        /// Only stores references; no columns exist until InitializeTable is called.
        /// </summary>
        public N310TableController(N310TormetoTable table, Tormeto.BEComp comp)
        {
            m_TableCore = table;
            m_Comp = comp;
            m_DrDefine = DrDefineClass.Instance;
            m_CrDefine = CrDefineClass.Instance;
            DrCrMoneyMode = Tormeto.DrCrMode.Dr;
        }

        /// <summary>
        /// Clears and rebuilds every column, so a second call discards earlier columns together
        /// with any cell states set by the change methods.
        /// </summary>
        public void InitializeTable()
        {
            var table = m_TableCore.TableControl;

            // Set before the columns are built because CreateRemColumns places its second-line
            // cells at BodyTextHeight - 1f, which is 1 with this value.
            table.BodyTextHeight = 2f;
            table.FootTextHeight = 2.1f;

            // Assigned before the column list below is built, since CreateTaxColumns and
            // CreateTotalFoot read it; the result is 5.
            m_ColumnTaxWidth = Math.Max(5f, 4f);

            table.HeadColumns.Clear();
            table.BodyColumns.Clear();
            table.FootColumns.Clear();

            // テーブル列のデフォルトスタイルを設定
            table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;
            table.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            table.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            // FootRow must exist before the loop below adds the money group's row columns to
            // FootRow.Columns.
            if (table.FootRow == null) table.FootRow = new TormetoRow() { ReadOnly = false };
            if (table.HeadRow == null) table.HeadRow = new TormetoRow() { ReadOnly = false };

            // The group order sets the left-to-right column order: Rem, Dr tax, Cr tax, money.
            // Only the Dr tax group adds a footer, TotalMoney, which is twice the tax width. As a
            // result the footer has three columns spanning the four head columns. Only the money
            // group supplies row columns.
            new List<JournalTableColumns>()
            {
                CreateRemColumns(),
                CreateTaxColumns(Tormeto.DrCrMode.Dr),
                CreateTaxColumns(Tormeto.DrCrMode.Cr),
                CreateMoneyColumns(),
            }.ForEach(columns =>
                {
                    columns.HeaderColumn.ForEach(column => table.HeadColumns.Add(column));
                    columns.BodyColumns.ForEach(column => table.BodyColumns.Add(column));
                    columns.FooterColumns.ForEach(column => table.FootColumns.Add(column));
                    columns.RowColumns.ForEach(column => table.FootRow.Columns.Add(column));
                });

            // テーブルの行数を設定
            table.BodyRowCount = 6;

            // Set last, so the change methods cannot act on a half-built table.
            m_IsInitialized = true;
        }

        /// <summary>
        /// Replaces any existing image list with 20x20, 32-bit images. Label bitmaps are added
        /// first and in-tran bitmaps after them, so the in-tran images start at the index just past
        /// the last label bitmap.
        /// </summary>
        public void InitializeTableImageList(List<Tormeto.BELabel> labelList)
        {
            // ラベル、振替区分マーク(-)に使用する画像リスト作成
            var table = m_TableCore.TableControl;
            table.CellIamgeList = new ImageList();
            table.CellIamgeList.ImageSize = new Size(20, 20);
            table.CellIamgeList.ColorDepth = ColorDepth.Depth32Bit;
            table.CellIamgeList.Images.AddRange(TormetoCommon.ResourceManager.GetLabelBitmapList(labelList).ToArray());
            table.CellIamgeList.Images.AddRange(TormetoCommon.ResourceManager.GetInTranBitmapList().ToArray());
        }

        #region ChangeDrCrMode(貸借区分を借方か貸方かで切り替える)

        /// <summary>
        /// Updates both sides in one call. The chosen side's cells are enabled only when modifiable
        /// is true; the other side is always disabled. With modifiable false both sides end up
        /// disabled, but the header text still follows drCrMode. Before InitializeTable nothing
        /// changes, not even DrCrMoneyMode.
        /// </summary>
        public void ChangeDrCrMode(Tormeto.DrCrMode drCrMode, bool modifiable)
        {

            if (!m_IsInitialized) return;

            this.DrCrMoneyMode = drCrMode;
            var isDrMode = drCrMode == Tormeto.DrCrMode.Dr;

            this.ChangeDrCrModeCore(m_DrDefine, isDrMode, modifiable);
            this.ChangeDrCrModeCore(m_CrDefine, !isDrMode, modifiable);

            // テーブル表示の更新
            m_TableCore.TableControl.UpdateTable();
        }

        /// <summary>
        /// Only the selected side writes the money header text. The header lookup uses the
        /// full-width-spaced cell name given in CreateMoneyColumns. The money cell must exist,
        /// while the tax calc mode and tax money cells are null-checked. The tax calc mode cell
        /// gets Enabled only, not EditMode.
        /// </summary>
        private void ChangeDrCrModeCore(IDrCrDefine define, bool selected, bool modifiable)
        {
            // 金額列のパラメータ設定
            if (selected)
            {
                var headerMoneyColumn = m_TableCore.TableControl.HeadColumns["DrCrMoney"].Cells["金\u3000\u3000額"];
                if (headerMoneyColumn != null)
                {
                    headerMoneyColumn.CellStyle.FixText = define.ColumnTextMoney;
                }
            }

            var bodyDrCrMoneyColumns = m_TableCore.TableControl.BodyColumns["DrCrMoney"];

            var drMoneyCell = bodyDrCrMoneyColumns.Cells[define.BodyNameMoney];
            var drTaxCalcModeCell = bodyDrCrMoneyColumns.Cells[define.BodyNameTaxCalcMode];
            var drTaxMoneyCell = bodyDrCrMoneyColumns.Cells[define.BodyNameTaxMoney];

            // True only for the selected side when modifiable is true. For example, Cr with
            // modifiable true gives Cr cells true and Dr cells false.
            var enabled = modifiable && selected;
            drMoneyCell.Enabled = enabled;
            drMoneyCell.EditMode = enabled;

            if (drTaxCalcModeCell != null)
            {
                drTaxCalcModeCell.Enabled = enabled;
            }

            if (drTaxMoneyCell != null)
            {
                drTaxMoneyCell.Enabled = enabled;
                drTaxMoneyCell.EditMode = enabled;
            }
        }

        #endregion

        public void ChangeTextWidth()
        {
            // Also waits for the wrapper to report that its width is initialized, since the
            // calculation below divides by the stored old control size.
            if (!m_IsInitialized || !m_TableCore.IsInitializedTableWidth) return;

            var table = m_TableCore.TableControl;

            var headRemColumn = table.HeadColumns["Rem"];
            var bodyRemColumn = table.BodyColumns["Rem"];
            var footRemarksColmuns = table.FootColumns["Remarks"];

            var remTextCell = bodyRemColumn.Cells["RemText"];
            var blankRemCell = bodyRemColumn.Cells[BlankRemName];
            var inTranCell = bodyRemColumn.Cells["InTranName"];
            var blankDetailLineCell = bodyRemColumn.Cells[BlankDetailLineName];
            var hojoCodeCell = bodyRemColumn.Cells["HojoCode"];
            var cyuCodeCell = bodyRemColumn.Cells["CyuCode"];
            var shoCodeCell = bodyRemColumn.Cells["ShoCode"];
            var hojoCyuShoTextCell = bodyRemColumn.Cells["HojoCyuShoText"];

            var remarksCell = footRemarksColmuns.Cells["【備考】"];

            // テーブルの幅を算出
            var newRemWidth = m_TableCore.FlowLayoutPanelWidth
                / new ControlSizeUnit(table).BaseWidth + 6f + 3f;

            // Uses the same formula as the width in CreateRemColumns, applied to the size stored
            // at the end of the previous call, which holds the panel width and FootHeight. While
            // FootHeight is unchanged, this equals the previous newRemWidth. For example, an old
            // panel width of 700 gives 79, a delta of 10 from 89.
            var oldRemWidth = m_TableCore.OldControlSize.Width * table.FootHeight
                / m_TableCore.OldControlSize.Height / new ControlSizeUnit(table).BaseWidth + 6f + 3f;

            headRemColumn.TextWidth = newRemWidth;
            bodyRemColumn.TextWidth = newRemWidth;
            footRemarksColmuns.TextWidth = newRemWidth;
            remTextCell.TextWidth = newRemWidth;

            var headDrTaxColumn = table.HeadColumns["DrTax"];
            var headDrCrMoneyColumn = table.HeadColumns["DrCrMoney"];

            // Rem width plus twice the DrTax header width (Dr and Cr tax columns share one width)
            // plus the money header width, converted to pixels, plus the scroll bar. For example,
            // (89 + 2 × 5 + 17) × 10 = 1160 plus the scroll bar width.
            m_TableCore.TableMinimumWidth = (int)((newRemWidth + (headDrTaxColumn.TextWidth * 2f)
                + headDrCrMoneyColumn.TextWidth) * new ControlSizeUnit(table).BaseWidth)
                + SystemInformation.VerticalScrollBarWidth;

            // Applies the width delta to the first line: with a delta of 10 the spacer grows by 10
            // and InTranName moves 10 units right, keeping it at the right edge.
            if (blankRemCell != null)
            {
                // 摘要欄スペーサーは追従してくれないので
                blankRemCell.TextWidth += (newRemWidth - oldRemWidth);

                inTranCell.TextLocation = new PointF(
                    inTranCell.TextLocation.X + (newRemWidth - oldRemWidth),
                    inTranCell.TextLocation.Y);
            }

            // Applies the same delta to the second line: the spacer grows and all three code cells
            // plus HojoCyuShoText move right together. Only the spacer is null-checked; the other
            // four cells must exist.
            if (blankDetailLineCell != null)
            {
                blankDetailLineCell.TextWidth += (newRemWidth - oldRemWidth);

                hojoCodeCell.TextLocation = new PointF(
                    hojoCodeCell.TextLocation.X + (newRemWidth - oldRemWidth),
                    hojoCodeCell.TextLocation.Y);

                cyuCodeCell.TextLocation = new PointF(
                    cyuCodeCell.TextLocation.X + (newRemWidth - oldRemWidth),
                    cyuCodeCell.TextLocation.Y);

                shoCodeCell.TextLocation = new PointF(
                    shoCodeCell.TextLocation.X + (newRemWidth - oldRemWidth),
                    shoCodeCell.TextLocation.Y);

                hojoCyuShoTextCell.TextLocation = new PointF(
                    hojoCyuShoTextCell.TextLocation.X + (newRemWidth - oldRemWidth),
                    hojoCyuShoTextCell.TextLocation.Y);
            }

            // The remarks footer cell is widened by the delta rather than set to newRemWidth, so
            // it keeps any offset it had.
            remarksCell.TextWidth += (newRemWidth - oldRemWidth);

            // 表示を更新
            table.UpdateTable();

            // Stored after the update so the next call measures its delta from this width.
            m_TableCore.OldControlSize = new Size(m_TableCore.FlowLayoutPanelWidth, table.FootHeight);
        }

        /// <summary>
        /// Resets all three code cells to disabled, then enables at most one of them according to
        /// drCrMode and kmkType and sets the Rem header text from the matching side's definition.
        /// With withInitialization true it first blanks the code and text values in every data row.
        /// </summary>
        internal void ChangeDetailLineKmkCell(Tormeto.DrCrMode drCrMode, DetailLineKmkType kmkType, bool withInitialization)
        {
            if (!m_IsInitialized) return;

            var table = m_TableCore.TableControl;

            IDrCrDefine drCrDefine;

            var headRemRemarksCell = table.HeadColumns["Rem"].Cells["摘\u3000\u3000\u3000\u3000\u3000要"];

            var hojoCodeCell = table.BodyColumns["Rem"].Cells["HojoCode"];
            var cyuCodeCell = table.BodyColumns["Rem"].Cells["CyuCode"];
            var shoCodeCell = table.BodyColumns["Rem"].Cells["ShoCode"];

            var blankLineCell = table.BodyColumns["Rem"].Cells[BlankDetailLineName];

            // Clears the four code and text cells in every data row, so values typed for a
            // previous code kind do not survive the switch.
            if (withInitialization)
            {
                foreach (var row in Enumerable.Range(0, table.DataRowCount))
                {
                    table.SetCellValue(row, "HojoCode", string.Empty);
                    table.SetCellValue(row, "CyuCode", string.Empty);
                    table.SetCellValue(row, "ShoCode", string.Empty);
                    table.SetCellValue(row, "HojoCyuShoText", string.Empty);
                }
            }

            // Baseline for every mode: no code cell is editable and borders are restored, before
            // the switches below enable at most one cell.
            hojoCodeCell.Enabled = false;
            cyuCodeCell.Enabled = false;
            shoCodeCell.Enabled = false;
            hojoCodeCell.EditMode = false;
            cyuCodeCell.EditMode = false;
            shoCodeCell.EditMode = false;
            hojoCodeCell.CellStyle.Border = BorderStyle.Fixed3D;
            blankLineCell.CellStyle.Border = BorderStyle.Fixed3D;

            switch (drCrMode)
            {
                case Tormeto.DrCrMode.Dr:
                    drCrDefine = m_DrDefine;
                    this.DetailLineCellInputStyle = Tormeto.DetailInputStyle.Dr;
                    break;

                case Tormeto.DrCrMode.Cr:
                    drCrDefine = m_CrDefine;
                    this.DetailLineCellInputStyle = Tormeto.DetailInputStyle.Cr;
                    break;

                // Returns before kmkType is examined, so kmkType is ignored here and all three
                // code cells stay disabled with their borders hidden.
                case Tormeto.DrCrMode.None:
                    // 貸借区分指定なしだと補助科目欄を非表示にする
                    headRemRemarksCell.CellStyle.FixText = "摘\u3000\u3000\u3000\u3000\u3000要";
                    hojoCodeCell.CellStyle.Border = BorderStyle.None;
                    blankLineCell.CellStyle.Border = BorderStyle.None;
                    this.DetailLineCellKmkType = DetailLineKmkType.None;
                    this.DetailLineCellInputStyle = Tormeto.DetailInputStyle.Normal;
                    return;

                default:
                    // Any value other than Dr, Cr or None throws before a definition is used.
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }

            switch (kmkType)
            {
                case DetailLineKmkType.Hojo:
                    headRemRemarksCell.CellStyle.FixText = drCrDefine.ColumnTextRemAndHojo;
                    hojoCodeCell.Enabled = true;
                    hojoCodeCell.EditMode = true;
                    this.DetailLineCellKmkType = DetailLineKmkType.Hojo;
                    break;

                case DetailLineKmkType.Cyu:
                    headRemRemarksCell.CellStyle.FixText = drCrDefine.ColumnTextRemAndCyu;
                    cyuCodeCell.Enabled = true;
                    cyuCodeCell.EditMode = true;
                    this.DetailLineCellKmkType = DetailLineKmkType.Cyu;
                    break;

                case DetailLineKmkType.Sho:
                    headRemRemarksCell.CellStyle.FixText = drCrDefine.ColumnTextRemAndSho;
                    shoCodeCell.Enabled = true;
                    shoCodeCell.EditMode = true;
                    this.DetailLineCellKmkType = DetailLineKmkType.Sho;
                    break;

                // In Dr or Cr mode this keeps the previous header text and DetailLineCellKmkType,
                // while all code cells remain disabled from the reset above.
                case DetailLineKmkType.None:
                    // 補助科目を指定なしに切り換えたときの対応
                    // なにもしない
                    break;

                default:
                    throw new TormetoArgumentException("想定していない種類の科目が渡されました。");
            }
        }

        #region CreateColumns

        /// <summary>
        /// 摘要欄から作成
        /// </summary>
        /// <returns></returns>
        private JournalTableColumns CreateRemColumns()
        {
            // The header, body and footer columns share one width derived from the stored control
            // size.
            var table = m_TableCore.TableControl;
            var header = new JournalTableColumns();

            // Width in BaseWidth units plus 9. When OldControlSize.Height equals FootHeight, this
            // reduces to the stored width divided by BaseWidth plus 9, e.g. 800 / 10 + 9 = 89.
            var width = m_TableCore.OldControlSize.Width * table.FootHeight / m_TableCore.OldControlSize.Height
                / new ControlSizeUnit(table).BaseWidth + 6f + 3f;

            var column = new TormetoColumn("Rem", width) { CanResize = true };
            TormetoCell cell = null;

            #region --- Header ---
            cell = new TormetoCell("摘\u3000\u3000\u3000\u3000\u3000要", CellType.STRING);
            cell.CellStyle.FixText = "摘\u3000\u3000\u3000\u3000\u3000要";
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);

            #endregion

            var bodyColumn = new TormetoColumn("Rem", width) { CanResize = true };
            // RemText is 66 wide, which is also the x position of the spacer that follows it.
            var currentRemTextWidth = 66f;

            #region --- 摘要テキスト・振替区分 ---

            cell = CommonTools.CreateBodyCell_RemText("RemText", 0, 0, table.BodyTextHeight - 1f, 64);
            cell.TextWrap = true;
            cell.TextWrapLength = 0;
            cell.TextWidth = currentRemTextWidth;
            cell.InputTextBounds = new RectangleF(0, 0, currentRemTextWidth, table.BodyTextHeight - 1f);
            bodyColumn.Cells.Add(cell);

            // 摘要欄スペーサー
            cell = JournalTableTools.CreateBlankCell(currentRemTextWidth, 0, "HojoCyuShoCode", BlankRemName);
            // The spacer fills what RemText leaves, minus 3, and is clamped at 0. For example, a
            // width of 89 gives 89 - 66 - 3 = 20.
            cell.TextWidth = Math.Max(width - currentRemTextWidth - 3f, 0);
            cell.CanResize = true;
            cell.CellStyle.Anchor = CellAnchorStyles.TopLeft | CellAnchorStyles.TopRight;
            cell.CellStyle.Border = BorderStyle.None;
            bodyColumn.Cells.Add(cell);

            // 振替区分マーク
            cell = CommonTools.CreateBodyCell_InTran("InTranName", currentRemTextWidth + cell.TextWidth, 0);
            cell.CellStyle.Anchor = CellAnchorStyles.TopRight;
            cell.CanResize = true;
            bodyColumn.Cells.Add(cell);

            #endregion

            #region --- 摘要データ表示欄アイコン~ラベルパーツ類 ---

            // アイコン
            var cellWidth = 9f;
            // Second body line at y = BodyTextHeight - 1: a 9-wide icon, then the label button at
            // x 9.
            cell = CommonTools.CreateBodyCell_RemCode("RemCode", 0, table.BodyTextHeight - 1f);
            cell.TextWidth = cellWidth;
            bodyColumn.Cells.Add(cell);

            // ラベルボタン
            cell = CommonTools.CreateBodyCell_Label("Label", cellWidth, table.BodyTextHeight - 1f);
            cell.ToolTipVisible = false;
            bodyColumn.Cells.Add(cell);

            // ラベルタイトル表示部分
            cellWidth += 3f;
            cell = new TormetoCell("LabelString", CellType.LABEL, cellWidth, table.BodyTextHeight - 1f) { TextHeight = 1f };
            cell.TextWidth = 32f;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            bodyColumn.Cells.Add(cell);

            #endregion

            #region --- 科目コード入力用の隙間パーツ、科目コード・枝番コード・補助科目テキスト ---

            cellWidth += 32f;
            // 科目コード入力用の隙間
            var hojoCyuShoCodeMaxLength = Math.Max(m_Comp.CyuCodeLength, m_Comp.HojoCodeLength);
            hojoCyuShoCodeMaxLength = Math.Max(m_Comp.ShoCodeLength, hojoCyuShoCodeMaxLength);
            cell = JournalTableTools.CreateBlankCell(cellWidth, 1f, "HojoCyuShoCode", BlankDetailLineName);
            // Spacer width is the column width minus 16, minus (longest code + 2), minus 44,
            // clamped at 0. For example, width 89 and longest code 6 give 89 - 16 - 8 - 44 = 21.
            cell.TextWidth = Math.Max(width - 16f - (hojoCyuShoCodeMaxLength + 2) - cellWidth, 0);
            cell.CanResize = true;
            cell.CellStyle.Anchor = CellAnchorStyles.TopLeft | CellAnchorStyles.TopRight;
            cell.CellStyle.Border = BorderStyle.None;

            // cellWidth is now the shared x position of HojoCode, CyuCode and ShoCode, which
            // overlap. ChangeDetailLineKmkCell enables at most one of them.
            cellWidth += cell.TextWidth;
            bodyColumn.Cells.Add(cell);

            // 科目コード、科目枝番コード
            cell = CommonTools.CreateBodyCell_HojoCode("HojoCode", cellWidth, 1f, hojoCyuShoCodeMaxLength, m_Comp.HojoCodeFillZero);
            cell.CellStyle.Anchor = CellAnchorStyles.TopRight;
            cell.CanResize = true;
            cell.Enabled = false;
            cell.EditMode = false;
            cell.Partner = "CyuCode";
            bodyColumn.Cells.Add(cell);

            cell = CommonTools.CreateBodyCell_CyuCode("CyuCode", cellWidth, 1f, hojoCyuShoCodeMaxLength, m_Comp.CyuCodeFillZero);
            cell.CellStyle.Anchor = CellAnchorStyles.TopRight;
            cell.CanResize = true;
            cell.Enabled = false;
            cell.EditMode = false;
            cell.Partner = "ShoCode";
            bodyColumn.Cells.Add(cell);

            cell = CommonTools.CreateBodyCell_ShoCode("ShoCode", cellWidth, 1f, hojoCyuShoCodeMaxLength, m_Comp.ShoCodeFillZero);
            cell.CellStyle.Anchor = CellAnchorStyles.TopRight;
            cell.CanResize = true;
            cell.Enabled = false;
            cell.EditMode = false;
            bodyColumn.Cells.Add(cell);

            // Advances by ShoCode's width only, because the three code cells occupy the same spot.
            cellWidth += cell.TextWidth;

            // 科目テキスト
            cell = CommonTools.CreateBodyCell_HojoText("HojoCyuShoText", cellWidth, table.BodyTextHeight - 1f);
            // The text cell's partner is HojoCode, closing the chain of the second line.
            cell.Partner = "HojoCode";
            cell.CellStyle.Anchor = CellAnchorStyles.TopRight;
            cell.CanResize = true;
            bodyColumn.Cells.Add(cell);

            #endregion

            // フッター
            var footColumn = new TormetoColumn("Remarks", width)
            {
                Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor),
                Gradient = GradientEnabled.Enabled,
                CanResize = true
            };

            #region --- フッター ---
            // ChangeTextWidth looks this remarks cell up by this name. It starts as wide as the
            // column and grows with later width deltas.
            cell = new TormetoCell("【備考】", CellType.STRING, 0, 0.1f)
            {
                CellStyle = { Border = BorderStyle.FixedSingle, BorderSide = CellBorderSide.Bottom },
                TextHeight = 1.9f,
                TextWidth = width,
                CanResize = true,
            };

            cell.CellStyle.Anchor = CellAnchorStyles.TopLeft | CellAnchorStyles.TopRight;
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            footColumn.Cells.Add(cell);
            #endregion

            // 追加
            header.HeaderColumn.Add(column);
            header.BodyColumns.Add(bodyColumn);
            header.FooterColumns.Add(footColumn);

            return header;
        }

        /// <summary>
        /// 金額からの項目
        /// </summary>
        /// <returns></returns>
        private JournalTableColumns CreateMoneyColumns()
        {
            // The header cell's name, with full-width spaces, is what ChangeDrCrModeCore looks up.
            // Its initial text is the Dr label, matching the default Dr mode.
            var header = new JournalTableColumns();

            var dmc = new TormetoColumn("DrCrMoney", 17f);
            var cell = new TormetoCell("金\u3000\u3000額", CellType.STRING);
            cell.CellStyle.FixText = "借方金額";
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            dmc.Cells.Add(cell);

            header.HeaderColumn.Add(dmc);

            var bmc = new TormetoColumn("DrCrMoney", 17f);

            // Dr cells start enabled and Cr cells disabled, the same state ChangeDrCrMode produces
            // for Dr with modifiable true.
            cell = CommonTools.CreateBodyCell_Money("DrMoney", 0, 0, false);
            cell.Partner = "CrMoney";
            bmc.Cells.Add(cell);

            cell = CommonTools.CreateBodyCell_Money("CrMoney", 0, 0, false);
            cell.Enabled = false;
            cell.EditMode = false;
            bmc.Cells.Add(cell);

            cell = CommonTools.CreateBodyCell_TaxCalcMode("DrTaxCalcMode", 0, 1f);
            cell.Partner = "CrTaxCalcMode";
            bmc.Cells.Add(cell);

            cell = CommonTools.CreateBodyCell_TaxCalcMode("CrTaxCalcMode", 0, 1f);
            cell.Enabled = false;
            // Like ChangeDrCrModeCore, only Enabled is set on the tax calc mode cell, leaving
            // EditMode unchanged.
            bmc.Cells.Add(cell);

            // The tax money cells start at x equal to the CrTaxCalcMode width, to the right of the
            // calc mode cells.
            var width = cell.TextWidth;

            cell = CommonTools.CreateBodyCell_TaxMoney("DrTaxMoney", width, 1f);
            cell.Partner = "CrTaxMoney";
            bmc.Cells.Add(cell);

            cell = CommonTools.CreateBodyCell_TaxMoney("CrTaxMoney", width, 1f);
            cell.Enabled = false;
            cell.EditMode = false;
            bmc.Cells.Add(cell);

            header.BodyColumns.Add(bmc);

            var fmc = new TormetoColumn("DrCrMoney", 17f)
            {
                Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor),
                Gradient = GradientEnabled.Enabled,
            };

            // Each total cell gets a row column named after this footer column, "DrCrMoney",
            // holding a row cell of the same name. InitializeTable adds these row columns to
            // FootRow.
            cell = CommonTools.CreateFooterCell_Money("DrTotal", 0, 0);
            fmc.Cells.Add(cell);
            cell.Partner = "CrTotal";
            var rowColumn = new TormetoRowColumn(fmc.Name);
            var rowCell = new TormetoRowCell(cell.Name);
            rowColumn.Cells.Add(rowCell);
            header.RowColumns.Add(rowColumn);
            cell = CommonTools.CreateFooterCell_Money("CrTotal", 0, 0);
            fmc.Cells.Add(cell);

            header.FooterColumns.Add(fmc);
            rowColumn = new TormetoRowColumn(fmc.Name);
            rowCell = new TormetoRowCell(cell.Name);
            rowColumn.Cells.Add(rowCell);
            header.RowColumns.Add(rowColumn);

            return header;
        }

        /// <summary>
        /// 消費税関連
        /// </summary>
        /// <param name="drCrMode"></param>
        /// <returns></returns>
        private JournalTableColumns CreateTaxColumns(Tormeto.DrCrMode drCrMode)
        {
            // Only Dr and Cr are accepted; None or any other value throws.
            IDrCrDefine drCrDefine;

            switch (drCrMode)
            {
                case Tormeto.DrCrMode.Dr:
                    drCrDefine = m_DrDefine;
                    break;

                case Tormeto.DrCrMode.Cr:
                    drCrDefine = m_CrDefine;
                    break;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }

            var header = new JournalTableColumns();
            var hmc = new TormetoColumn(drCrDefine.ColumnNameTax, m_ColumnTaxWidth);
            var cell = new TormetoCell(drCrDefine.ColumnTextTax, CellType.STRING)
            {
                CellStyle =
                {
                    Border = BorderStyle.None,
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                }
            };
            hmc.Cells.Add(cell);
            header.HeaderColumn.Add(hmc);

            #region テーブル欄

            var bmc = new TormetoColumn(drCrDefine.ColumnNameTax, m_ColumnTaxWidth);

            // The enum name is appended so the Dr and Cr blank cells get distinct names. Each
            // side's partner chain runs from the blank cell to its tax class code, then to the
            // hojo text cell named by the definition.
            cell = CommonTools.CreateBodyCell_Blank("BlankTax" + drCrMode.ToString(), 0, 0);
            cell.Partner = drCrDefine.BodyNameTaxClassCode;
            cell.TextHeight = 1f;
            cell.CellStyle.Border = BorderStyle.None;
            bmc.Cells.Add(cell);

            cell = CommonTools.CreateBodyCell_TaxClassCode(drCrDefine.BodyNameTaxClassCode, 0, 0);
            cell.Partner = drCrDefine.BodyNameHojoText;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.TextWidth = 0;
            cell.ToolTipVisible = true;
            bmc.Cells.Add(cell);

            header.BodyColumns.Add(bmc);

            #endregion

            // フッター欄
            if (drCrMode == Tormeto.DrCrMode.Dr)
            {
                header.FooterColumns.Add(CreateTotalFoot());
            }

            return header;
        }

        private TormetoColumn CreateTotalFoot()
        {
            // Twice the tax width, e.g. 2 × 5 = 10, with the label cell made equally wide.
            var tmc = new TormetoColumn("TotalMoney", (m_ColumnTaxWidth * 2f));
            var cell = new TormetoCell("合\u3000\u3000計", CellType.STRING) { TextWidth = tmc.Width };
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            tmc.Cells.Add(cell);

            return tmc;
        }

        #endregion

        #region private class JournalTableColumns

        /// <summary>
        /// 仕訳入力テーブルの列
        /// </summary>
        private class JournalTableColumns
        {
            /// <summary>
            /// All four lists start empty, so a group without footers or row columns adds nothing
            /// in InitializeTable's merge loop.
            /// </summary>
            public JournalTableColumns()
            {
                HeaderColumn = new List<TormetoColumn>();
                BodyColumns = new List<TormetoColumn>();
                FooterColumns = new List<TormetoColumn>();
                RowColumns = new List<TormetoRowColumn>();
            }

            public List<TormetoColumn> HeaderColumn { get; set; }
            public List<TormetoColumn> BodyColumns { get; private set; }
            public List<TormetoColumn> FooterColumns { get; private set; }
            public List<TormetoRowColumn> RowColumns { get; private set; }
        }

        #endregion

        #region private static class JournalTableTools

        /// <summary>
        /// s_BlankNumber is static, so its count is shared by every controller instance.
        /// </summary>
        private static class JournalTableTools
        {
            private static int s_BlankNumber;

            /// <summary>
            /// 列幅を指定したコードの最大文字数とその名称の最大文字数、余白分を足して調整したものを返す
            /// </summary>
            /// <param name="maxCodeLength"></param>
            /// <param name="maxNameLength"></param>
            /// <returns></returns>
            public static int GetColumnWidth(int maxCodeLength, int maxNameLength)
            {
                // Code length plus name length plus 4 of padding, e.g. 4 + 10 + 4 = 18.
                return maxCodeLength + maxNameLength + 4;
            }

            public static TormetoColumn CreateBlankColumn(float textWidth)
            {
                // Produces names such as Blank0, Blank1. CreateBlankCell also advances the
                // counter, so the numbers can skip.
                var colName = "Blank" + s_BlankNumber.ToString();
                s_BlankNumber++;

                return new TormetoColumn(colName, textWidth);
            }

            public static TormetoCell CreateBlankCell(float x, float y, string partner, string cellName)
            {
                // The cell takes the caller's name. The shared counter still advances, which
                // affects later CreateBlankColumn names.
                var cell = CommonTools.CreateBodyCell_Blank(cellName, x, y);
                cell.Partner = partner;
                cell.TextHeight = 1f;
                s_BlankNumber++;

                return cell;
            }
        }

        #endregion
    }
}
