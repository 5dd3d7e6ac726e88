/*
 * Hosts a one-row entry table and a fee button for editing a received-journal template: a shared
 * Mgr code, a Main and a Match element group (Kmk, Hojo or Cyu, Sho, tax class, tax calc mode,
 * optional Bu), and a summary with a Rem code and two number fields. Initialize must run first. It
 * stores the master container, builds the table layout from the company settings and creates the
 * reference dialogs. SetTargetValues then binds the BEReceivedJournal that cell validation, dialog
 * selections and the fee dialog all write into. After each such write, RefreshTableValues redraws
 * every cell from that target and InputDataChanged is raised. ValidateInputValues and
 * GetTargetValues read the cells back for error reporting and for copying values into another
 * journal object.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PCABEKmk = TORMETO.Acc.BusinessEntity.BEKmk;
using PCABEHojo = TORMETO.Acc.BusinessEntity.BEHojoSimple;
using PCABEHojoSimple = TORMETO.Acc.BusinessEntity.BEHojoSimple;
using PCABETaxClass = TORMETO.Acc.BusinessEntity.BETaxClass;
using PCABEMgr = TORMETO.Acc.BusinessEntity.BEMgr;
using PCABEBu = TORMETO.Acc.BusinessEntity.BEBu;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 受取仕訳テンプレートの入力エレメント部分を提供するパネルクラスです。
    /// </summary>
    public class InputJournalElementsPanel : UserControlBase, IReceivedJournalControl, IGetSetTargetValue<BEReceivedJournal>, ISetTargetValue<BEReceivedJournal>, ISupportStatusMessage
    {
        #region フィールド

        /// <summary>
        /// Client process stored by Initialize. Only the fee-journal button reads it again, to
        /// construct FeeJournalInputDialog; the reference dialogs receive it as a parameter
        /// instead.
        /// </summary>
        private IClientProcess m_ClientInfo;
        /// <summary>
        /// Master container set by RefreshRelationalMaster. Every code-to-entity lookup and every
        /// CreateMasterContainer call goes through it, and InitializeTable refuses to run while it
        /// is still null, which is why Initialize stores it before building the table.
        /// </summary>
        private IRelationalMaster m_RelationalMaster;
        /// <summary>
        /// Five reference dialogs created in Initialize, one per RefDialgType value.
        /// MainTable_ClickRefButton picks the first entry whose Type matches the clicked cell, so
        /// each type must appear once. Each dialog is also added to components so that Dispose
        /// releases it.
        /// </summary>
        private IEnumerable<IRefDialog> m_RefDialogs;
        /// <summary>
        /// Text handed to the host through GetStandardMessage. It starts as a single space,
        /// MainTable_PreEnter replaces it with the table's message for the focused cell, and
        /// MainTable_Leave puts the single space back.
        /// </summary>
        private string m_StatusMessage = " ";
        /// <summary>
        /// フォーカスするセルの名前
        /// </summary>
        private string m_NextFocusCell;
        /// <summary>
        /// 入力画面ターゲット
        /// </summary>
        private BEReceivedJournal m_Target;
        /// <summary>
        /// 入力された値に関するエラーメッセージ
        /// </summary>
        private string m_ErrorMessage;
        /// <summary>
        /// エラーがあるセルの名前
        /// </summary>
        private string m_ErrorCellName;

        /// <summary>
        /// Container that receives the reference dialogs in Initialize and is disposed in Dispose.
        /// The constructor creates it when InitializeComponent leaves it null, so Initialize can
        /// always add to it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Entry grid holding every input cell in data row 0. InitializeTable rebuilds its columns,
        /// and every SetCellValue and GetCellValue call in this class addresses row 0 only.
        /// </summary>
        private TormetoTable MainTable;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel;
        /// <summary>
        /// Opens FeeJournalInputDialog. AdjustControlEnabled enables it only when the bound
        /// target's activity type is Receipt.
        /// </summary>
        private TormetoButton ButtonInputFeeJournal;
        /// <summary>
        /// Panel to the right of the table holding the fee button and its guide label.
        /// MainTable_SizeChanged adds its width to the table width when sizing the whole control.
        /// </summary>
        private TormetoPanel FeePanel;
        private TormetoGuideLabel GuideLabel;

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// 入力エレメントの新しいインスタンスを生成します。
        /// </summary>
        public InputJournalElementsPanel()
        {
            // InitializeComponent creates the child controls and wires the table's ClickRefButton,
            // ClickF8Key, ValidatingCell and SizeChanged events. PreEnter and Leave are attached
            // just below.
            this.InitializeComponent();

            // LINQのメソッド構文を使用するためNULLを避けます。
            if (this.components == null)
            {
                // The InitializeComponent shown here never assigns components. This container is
                // therefore created here so that Initialize can add the reference dialogs and
                // Dispose can release them.
                this.components = new System.ComponentModel.Container();
            }
            // These two handlers keep m_StatusMessage in step with focus entering and leaving the
            // table. Both re-raise PreEnter so the host can read the new text.
            this.MainTable.PreEnter += new EventHandler(this.MainTable_PreEnter);
            this.MainTable.Leave += new EventHandler(this.MainTable_Leave);
        }

        #endregion コンストラクタ

        #region IReceivedJournalControl

        /// <inheritdoc/>
        public void Initialize(IClientProcess clientInfo, IRelationalMaster relationalMaster, SourceDetailType sourceDetailType)
        {
            // Null-checks the client process, the master and the master's Comp, Kmks, TaxClasses,
            // Bus and Rems collections together before any state is stored. The sourceDetailType
            // argument is not read here.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull,
                clientInfo,
                relationalMaster,
                relationalMaster.Comp,
                relationalMaster.Kmks,
                relationalMaster.TaxClasses,
                relationalMaster.Bus,
                relationalMaster.Rems);

            // Order matters below: the master must be stored before InitializeTable, which rejects
            // a null m_RelationalMaster, and the table must exist before the reference dialogs are
            // built around it.
            m_ClientInfo = clientInfo;

            this.RefreshRelationalMaster(relationalMaster);
            this.InitializeTable(relationalMaster);

            // Each dialog is created with the same client process and master. The cast to
            // IComponent lets the container own the dialog, so disposing this panel disposes the
            // dialogs as well.
            m_RefDialogs = this.CreateRefDialogs(clientInfo, relationalMaster);
            foreach (var d in m_RefDialogs)
            {
                this.components.Add((IComponent)d);
            }
        }

        /// <summary>
        /// Company settings taken from the current master, or null while no master is stored.
        /// AdjustCellEnabled and ReflectBu pass this value to DisplaysBuRow, which runs a null
        /// check on it.
        /// </summary>
        private BEComp Comp => m_RelationalMaster?.Comp;

        /// <inheritdoc/>
        public void RefreshRelationalMaster(IRelationalMaster relationalMaster)
        {
            // Only replaces the stored master reference. The table layout built by InitializeTable
            // (code lengths, Bu row) and the dialogs created in Initialize are left as they were,
            // so later lookups use the new master against the old layout.
            if (relationalMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(relationalMaster));
            }

            m_RelationalMaster = relationalMaster;
        }

        /// <inheritdoc/>
        public void ChangeSourceDetailType(SourceDetailType sourceDetailType)
        {
            // 「受取仕訳テンプレート」では仕訳の種類毎にレイアウトを切り替えないので実装なし
        }

        #endregion IReceivedJournalControl

        #region テーブル

        /// <summary>
        /// 表示エリアを初期化します。
        /// </summary>
        /// <param name="relationalMaster">会計マスタコンテナ</param>
        private void InitializeTable(IRelationalMaster relationalMaster)
        {
            // Throws when no master has been stored, then empties the table: cell values, row
            // count, head and body columns and rows are all cleared before the layout is rebuilt
            // from scratch.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, m_RelationalMaster);

            this.MainTable.ClearCellValues();
            this.MainTable.DataRowCount = 0;
            this.MainTable.HeadColumns.Clear();
            this.MainTable.BodyColumns.Clear();
            this.MainTable.Rows.Clear();

            // BodyTextHeight must be set before CreateTableColumnList runs, because
            // CreateSummaryBodyColumn reads it to size the summary. With a Bu row the body is 7
            // text rows high, so the summary text takes 6 rows; without one the body is 6 rows and
            // the summary takes 5.
            this.MainTable.BodyTextHeight = DisplaysBuRow(relationalMaster.Comp)
                ? CellHeight.SevenRows
                : CellHeight.SixRow;

            // Column-wide default colours; individual cells such as the caption labels override
            // them with their own styles.
            this.MainTable.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            this.MainTable.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            this.MainTable.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.MainTable.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;

            // Head and body columns are added in pairs from one TableColumn, so each header stays
            // at the same index as its body column. The order caption, items, summary is the
            // left-to-right order and also the order CacheNextFocus walks.
            this.CreateTableColumnList(relationalMaster.Comp).ForEach(tableColumn =>
            {
                this.MainTable.HeadColumns.Add(tableColumn.Header);
                this.MainTable.BodyColumns.Add(tableColumn.Body);
            });

            // The table holds exactly one data row, which is why every read and write in this
            // class uses row index 0. AdjustSize is called after UpdateTable so the size reflects
            // the new columns.
            this.MainTable.DataRowCount = 1;
            this.MainTable.UpdateTable();
            this.MainTable.AdjustSize(true, true);
        }

        /// <summary>
        /// テーブルの列リストを生成します。
        /// </summary>
        /// <param name="comp">自社情報</param>
        /// <returns><see cref="TableColumn"/>のリスト</returns>
        private List<TableColumn> CreateTableColumnList(BEComp comp)
        {
            // Fixed three-column layout: captions on the left, the Main/Match input block in the
            // middle, the summary block on the right. Changing this order also changes the order
            // in which CacheNextFocus searches for the next cell.
            return new List<TableColumn>
            {
                CreateCaptionColumn(comp),
                CreateItemsColumn(comp),
                CreateSummaryColumn(comp)
            };
        }

        #region キャプションカラム

        /// <summary>
        /// キャプションカラムを生成します。
        /// </summary>
        /// <param name="comp">自社情報</param>
        /// <returns><see cref="TableColumn"/></returns>
        private TableColumn CreateCaptionColumn(BEComp comp)
        {
            // The caption column uses the fixed width CellWidth.Caption (15) for both header and
            // body, independent of the company's code lengths.
            const int width = CellWidth.Caption;

            return new TableColumn(
                CreateHeaderColumn(ColumnName.Caption, width, ColumnText.Blank),
                CreateCaptionBodyColumn(width, comp));
        }

        /// <summary>
        /// ヘッダ用のカラムを生成します。
        /// </summary>
        /// <param name="name">カラム名</param>
        /// <param name="width">カラム幅</param>
        /// <param name="text">固定文字に表示する文字列</param>
        /// <returns><see cref="TormetoColumn"/></returns>
        private TormetoColumn CreateHeaderColumn(string name, float width, string text)
        {
            // Header columns carry one fixed-text cell. For the caption and summary columns this
            // cell is the whole header; the items column builds its own two-cell header instead.
            return new TormetoColumn(name, width)
            {
                Cells = { CreateHeaderFixTextCell(text) }
            };
        }

        /// <summary>
        /// Borderless, centred fixed-text cell. The coordinates default to 0, so a single header
        /// cell sits at the column origin.
        /// </summary>
        private TormetoCell CreateHeaderFixTextCell(string text, float x = 0, float y = 0)
        {
            return new TormetoCell(text, CellType.Fix, x, y)
            {
                CellStyle =
                {
                    Border = BorderStyle.None,
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                }
            };
        }

        /// <summary>
        /// キャプション用のボディカラムを生成します。
        /// </summary>
        /// <param name="width">カラム幅</param>
        /// <param name="comp">自社情報</param>
        /// <returns><see cref="TormetoColumn"/></returns>
        private TormetoColumn CreateCaptionBodyColumn(int width, BEComp comp)
        {
            // y advances by one row per label. The rows therefore line up with the items column: 0
            // Kmk, 1 Hojo/Cyu, 2 Sho, 3 tax class, 4 tax calc mode, 5 Mgr and, when the Bu row is
            // shown, 6 Bu.
            var bodyColumn = new TormetoColumn(ColumnName.Caption, width);
            int y = 0;

            bodyColumn.Cells.Add(this.CreateFixTextBodyCell(CellName.CaptionColumn.Kmk, 0, y++, ColumnText.Kmk));
            bodyColumn.Cells.Add(this.CreateFixTextBodyCell(CellName.CaptionColumn.Hojo, 0, y++, ColumnText.Hojo));
            bodyColumn.Cells.Add(this.CreateFixTextBodyCell(CellName.CaptionColumn.Sho, 0, y++, ColumnText.Sho));
            bodyColumn.Cells.Add(this.CreateFixTextBodyCell(CellName.CaptionColumn.TaxClass, 0, y++, ColumnText.TaxClass));
            bodyColumn.Cells.Add(this.CreateFixTextBodyCell(CellName.CaptionColumn.TaxCalcMode, 0, y++, ColumnText.TaxClacMode));
            bodyColumn.Cells.Add(this.CreateFixTextBodyCell(CellName.CaptionColumn.Mgr, 0, y++, ColumnText.Mgr));
            
            if (DisplaysBuRow(comp))
            {
                bodyColumn.Cells.Add(this.CreateFixTextBodyCell(CellName.CaptionColumn.Bu, 0, y++, ColumnText.Bu));
            }

            return bodyColumn;
        }

        /// <summary>
        /// Builds a one-row caption label at (x, y), given a 3D border on all four sides and the
        /// table-title colours with a gradient. The text comes from FixText while the cell name
        /// identifies the label.
        /// </summary>
        private TormetoCell CreateFixTextBodyCell(string cellName, float x, float y, string text)
        {
            return new TormetoCell(cellName, CellType.Fix, x, y)
            {
                Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor),
                TextHeight = 1,
                CellStyle =
                {
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Top | CellBorderSide.Left | CellBorderSide.Bottom | CellBorderSide.Right,
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center,
                    FixText = text
                },
                EditMode = true,
                Gradient = GradientEnabled.BothSide,
                GradientMode = LabelGradientMode.MediumBlue
            };
        }

        #endregion キャプションカラム

        #region 仕訳入力グループカラム

        /// <summary>
        /// 仕訳入力グループカラムを生成します。
        /// </summary>
        /// <param name="comp">自社情報</param>
        /// <returns><see cref="TableColumn"/></returns>
        private TableColumn CreateItemsColumn(BEComp comp)
        {
            // One CellWidth instance feeds both the header and the body, so the two always agree
            // on code and text widths for this company.
            var cellWidth = new CellWidth(comp);
            return new TableColumn(this.CreateItemsHeaderColumn(cellWidth), this.CreateItemsBodyColumn(cellWidth, comp));
        }

        /// <summary>
        /// 仕訳入力グループの分類列を生成します。
        /// </summary>
        /// <param name="cellWidth">セル幅</param>
        /// <returns><see cref="TormetoColumn"/></returns>
        private TormetoColumn CreateItemsHeaderColumn(CellWidth cellWidth)
        {
            // The header spans two code+text widths. Example: with CodeCellWidth 10 and
            // TextCellWidth 18 the column is 56 wide, the Main label starts at x 0 and the Match
            // label at x 28.
            return new TormetoColumn(ColumnName.Items, cellWidth.CodeAndTextCellWidth * 2)
            {
                Cells =
                {
                    this.CreateItemsHeaderCell(ColumnText.Main, 0, 0, cellWidth),
                    this.CreateItemsHeaderCell(ColumnText.Match, cellWidth.CodeAndTextCellWidth, 0, cellWidth)
                }
            };
        }

        /// <summary>
        /// Centred fixed label with a 3D border whose width is one code+text block, so each label
        /// covers exactly one half of the input block.
        /// </summary>
        private TormetoCell CreateItemsHeaderCell(string text, float x, float y, CellWidth cellWidth)
        {
            return new TormetoCell(text, CellType.Fix, x, y)
            {
                CellStyle =
                {
                    Border = BorderStyle.Fixed3D,
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                },
                TextWidth = cellWidth.CodeAndTextCellWidth
            };
        }

        /// <summary>
        /// 仕訳入力グループのボディ列を生成します。
        /// </summary>
        /// <param name="cellWidth">セル幅</param>
        /// <param name="comp">自社情報</param>
        /// <returns><see cref="TormetoColumn"/></returns>
        private TormetoColumn CreateItemsBodyColumn(CellWidth cellWidth, BEComp comp)
        {
            // The body is split into two halves of CodeAndTextCellWidth each. Main cells start at
            // x 0, Match cells start at x CodeAndTextCellWidth, and in each half the text cells
            // sit CodeCellWidth to the right of the code cells.
            var column = new TormetoColumn(ColumnName.Items, cellWidth.CodeAndTextCellWidth * 2);

            // Xがコードセルの左端
            int codeX = 0;
            // Xがテキストセルの左端
            int textX = cellWidth.CodeCellWidth;
            // y restarts at 0 for each half, so Main and Match cells for the same item share a
            // row.
            int y;
            
            // 口座の仕訳入力
            y = 0;
            column.Cells.Add(this.CreateKmkCodeBodyCell(CellName.MainColumn.KmkCode, codeX, y, comp, cellWidth));
            column.Cells.Add(this.CreateTextBodyCell(CellName.MainColumn.KmkText, textX, y++, cellWidth, CellName.MainColumn.KmkCode));
            // The Hojo code cell and the Cyu code cell are placed in the same slot. ReflectHojo
            // fills only one of them and AdjustCellEnabled enables them separately through
            // NeedsMainHojo and NeedsMainCyu, so only the relevant one is editable.
            column.Cells.Add(this.CreateHojoCodeBodyCell(CellName.MainColumn.HojoCode, codeX, y, comp, cellWidth, CellName.MainColumn.CyuCode));
            column.Cells.Add(this.CreateCyuCodeBodyCell(CellName.MainColumn.CyuCode, codeX, y, comp, cellWidth, CellName.MainColumn.KmkText));
            column.Cells.Add(this.CreateTextBodyCell(CellName.MainColumn.HojoText, textX, y++, cellWidth, CellName.MainColumn.HojoCode));
            column.Cells.Add(this.CreateShoCodeBodyCell(CellName.MainColumn.ShoCode, codeX, y, comp, cellWidth, CellName.MainColumn.HojoText));
            column.Cells.Add(this.CreateTextBodyCell(CellName.MainColumn.ShoText, textX, y++, cellWidth, CellName.MainColumn.ShoCode));
            column.Cells.Add(this.CreateTaxClassCodeBodyCell(CellName.MainColumn.TaxClassCode, codeX, y, cellWidth, CellName.MainColumn.KmkCode));
            column.Cells.Add(this.CreateTextBodyCell(CellName.MainColumn.TaxClassText, textX, y++, cellWidth, CellName.MainColumn.TaxClassCode));
            // The tax calc mode list has no text partner and spans the whole code+text width,
            // hence y advances here without a separate text cell.
            column.Cells.Add(this.CreateTaxCalcModeBodyCell(CellName.MainColumn.TaxCalcMode, codeX, y++, cellWidth, CellName.MainColumn.KmkCode));
            // Mgr exists once, in the Main half. Its text cell is MgrTextWidth wide and runs
            // across into the Match half. Example: with CodeCellWidth 10 and CodeAndTextCellWidth
            // 28, the text starts at x 10 and is 28*2-10 = 46 wide, ending at x 56, the column's
            // right edge.
            column.Cells.Add(this.CreateMgrCodeBodyCell(CellName.ItemsColumn.MgrCode, codeX, y, cellWidth));
            column.Cells.Add(this.CreateMgrTextBodyCell(CellName.ItemsColumn.MgrText, textX, y++, cellWidth));

            if (DisplaysBuRow(comp))
            {
                column.Cells.Add(this.CreateBuCodeBodyCell(CellName.MainColumn.BuCode, codeX, y, comp, cellWidth, CellName.MainColumn.KmkCode));
                // codeX + CodeCellWidth equals textX here, so the Main Bu text lines up with the
                // other Main text cells.
                column.Cells.Add(this.CreateBuTextBodyCell(CellName.MainColumn.BuText, codeX + cellWidth.CodeCellWidth, y++, cellWidth, CellName.MainColumn.BuCode));
            }

            // 相手の仕訳入力
            codeX = cellWidth.CodeAndTextCellWidth;
            textX = cellWidth.CodeAndTextCellWidth + cellWidth.CodeCellWidth;
            y = 0;
            column.Cells.Add(this.CreateKmkCodeBodyCell(CellName.MatchColumn.KmkCode, codeX, y, comp, cellWidth));
            column.Cells.Add(this.CreateTextBodyCell(CellName.MatchColumn.KmkText, textX, y++, cellWidth, CellName.MatchColumn.KmkCode));
            column.Cells.Add(this.CreateHojoCodeBodyCell(CellName.MatchColumn.HojoCode, codeX, y, comp, cellWidth, CellName.MatchColumn.CyuCode));
            column.Cells.Add(this.CreateCyuCodeBodyCell(CellName.MatchColumn.CyuCode, codeX, y, comp, cellWidth, CellName.MatchColumn.KmkText));
            column.Cells.Add(this.CreateTextBodyCell(CellName.MatchColumn.HojoText, textX, y++, cellWidth, CellName.MatchColumn.HojoCode));
            column.Cells.Add(this.CreateShoCodeBodyCell(CellName.MatchColumn.ShoCode, codeX, y, comp, cellWidth, CellName.MatchColumn.HojoText));
            column.Cells.Add(this.CreateTextBodyCell(CellName.MatchColumn.ShoText, textX, y++, cellWidth, CellName.MatchColumn.ShoCode));
            column.Cells.Add(this.CreateTaxClassCodeBodyCell(CellName.MatchColumn.TaxClassCode, codeX, y, cellWidth, CellName.MatchColumn.KmkCode));
            column.Cells.Add(this.CreateTextBodyCell(CellName.MatchColumn.TaxClassText, textX, y++, cellWidth, CellName.MatchColumn.TaxClassCode));
            column.Cells.Add(this.CreateTaxCalcModeBodyCell(CellName.MatchColumn.TaxCalcMode, codeX, y++, cellWidth, CellName.MatchColumn.KmkCode));
            
            // 相手の「会計区分」は口座の「会計区分」と共有のため入力不可
            y++;

            // Because row 5 was skipped just above, the Match Bu cells land on row 6, beside the
            // Main Bu cells and the Bu caption.
            if (DisplaysBuRow(comp))
            {
                column.Cells.Add(this.CreateBuCodeBodyCell(CellName.MatchColumn.BuCode, codeX, y, comp, cellWidth, CellName.MatchColumn.KmkCode));
                column.Cells.Add(this.CreateBuTextBodyCell(CellName.MatchColumn.BuText, textX, y++, cellWidth, CellName.MatchColumn.BuCode));
            }

            return column;
        }

        /// <summary>
        /// Mgr code: at most 3 non-negative digits, zero-filled, with a reference button that
        /// ConvertToRefDialgType maps to the Mgr dialog. It sets no Partner; the Mgr text cell
        /// names it as its partner instead.
        /// </summary>
        private TormetoCell CreateMgrCodeBodyCell(string cellName, float x, float y, CellWidth cellWidth)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                HasRefButton = true,
                LimitLength = 3,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.NumericNonMinus,
                FillZeroFlag = true,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left
                }
            };
        }

        /// <summary>
        /// Mgr text cell, trimmed at both ends and paired with the Mgr code cell. It is filled by
        /// ReflectMgr and is never read back by GetTargetValues.
        /// </summary>
        private TormetoCell CreateMgrTextBodyCell(string cellName, float x, float y, CellWidth cellWidth)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                TextHeight = 1,
                TextWidth = cellWidth.MgrTextWidth,
                TrimStartMode = true,
                TrimEndMode = true,
                Partner = CellName.ItemsColumn.MgrCode,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left
                }
            };
        }

        /// <summary>
        /// Kmk code: the length and zero-fill come from the company settings, and upper- and
        /// lower-case letters plus non-negative digits are accepted. The reference button maps to
        /// the KmkHojo dialog with EntityType.Kmk.
        /// </summary>
        private TormetoCell CreateKmkCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                HasRefButton = true,
                LimitLength = comp.KmkCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.NumericNonMinus | AllowTextFlags.AlphaCharaUpper | AllowTextFlags.AlphaCharaLower,
                FilterTextFlags = AllowTextFlags.NormalChars,
                FillZeroFlag = comp.KmkCodeFillZero,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left
                }
            };
        }

        /// <summary>
        /// Shared builder for the Kmk, Hojo, Sho and tax class text cells. The Partner argument
        /// links each text cell to its code cell, and the text is trimmed at both ends.
        /// </summary>
        private TormetoCell CreateTextBodyCell(string cellName, float x, float y, CellWidth cellWidth, string partnerCellName)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                TextHeight = 1,
                TextWidth = cellWidth.TextCellWidth,
                TrimStartMode = true,
                TrimEndMode = true,
                Partner = partnerCellName,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left | CellBorderSide.Right
                }
            };
        }

        /// <summary>
        /// Hojo code: the length and zero-fill come from the company settings, and spaces are
        /// denied. It is partnered with the Cyu code cell that shares its slot.
        /// </summary>
        private TormetoCell CreateHojoCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth, string partnerCellName)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                HasRefButton = true,
                LimitLength = comp.HojoCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.NormalChars,
                DenyChars = new[] { ' ' },
                FillZeroFlag = comp.HojoCodeFillZero,
                Partner = partnerCellName,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left
                }
            };
        }

        /// <summary>
        /// Cyu code: same input rules as the Hojo code but with the company's Cyu length and
        /// zero-fill. It is partnered with the Kmk text cell of the same half.
        /// </summary>
        private TormetoCell CreateCyuCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth, string partnerCellName)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                HasRefButton = true,
                LimitLength = comp.CyuCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.NormalChars,
                DenyChars = new[] { ' ' },
                FillZeroFlag = comp.CyuCodeFillZero,
                Partner = partnerCellName,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left
                }
            };
        }

        /// <summary>
        /// Sho code: the length and zero-fill come from the company settings, and spaces are
        /// denied. It is partnered with the Hojo text cell above it.
        /// </summary>
        private TormetoCell CreateShoCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth, string partnerCellName)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                HasRefButton = true,
                LimitLength = comp.ShoCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.NormalChars,
                DenyChars = new[] { ' ' },
                FillZeroFlag = comp.ShoCodeFillZero,
                Partner = partnerCellName,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left
                }
            };
        }

        /// <summary>
        /// Tax class code: at most 2 characters from letters, non-negative digits and hyphen, with
        /// no zero-fill. The reference button maps to the tax class dialog.
        /// </summary>
        private TormetoCell CreateTaxClassCodeBodyCell(string cellName, float x, float y, CellWidth cellWidth, string partnerCellName)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                HasRefButton = true,
                LimitLength = 2,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.NumericNonMinus | AllowTextFlags.AlphaCharaUpper | AllowTextFlags.AlphaCharaLower | AllowTextFlags.Hyphen,
                FilterTextFlags = AllowTextFlags.NormalChars,
                Partner = partnerCellName,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left
                }
            };
        }

        /// <summary>
        /// A list cell offering three TaxCalcModeSelectItem entries. Its value is either one of
        /// those items or null, and GetTaxCalcModeCellValue maps that back to a TaxCalcMode, with
        /// null becoming TaxCalcMode.NULL.
        /// </summary>
        private TormetoCell CreateTaxCalcModeBodyCell(string cellName, float x, float y, CellWidth cellWidth, string partnerCellName)
        {
            return new TormetoCell(cellName, CellType.List, x, y)
            {
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeAndTextCellWidth,
                TableType = typeof(object),
                SelectItems = new TaxCalcModeSelectItem[]
                {
                    new TaxCalcModeSelectItem(TaxCalcMode.taxable),
                    new TaxCalcModeSelectItem(TaxCalcMode.nonTaxable),
                    new TaxCalcModeSelectItem(TaxCalcMode.exempt)
                },
                Partner = partnerCellName,
                CellStyle =
                {
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left | CellBorderSide.Right
                }
            };
        }

        /// <summary>
        /// Bu code: the length comes from the company settings, and the code is always zero-filled
        /// and trimmed, with symbols and hyphen allowed. Unlike the other code cells it sets no
        /// border style.
        /// </summary>
        private TormetoCell CreateBuCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth, string partnerCellName)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                HasRefButton = true,
                LimitLength = comp.BuCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.NumericNonMinus | AllowTextFlags.AlphaCharaUpper | AllowTextFlags.AlphaCharaLower | AllowTextFlags.Symbol | AllowTextFlags.Hyphen,
                FilterTextFlags = AllowTextFlags.NormalChars,
                TrimStartMode = true,
                TrimEndMode = true,
                FillZeroFlag = true,
                Partner = partnerCellName,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center
                }
            };
        }

        /// <summary>
        /// Bu text: one text-cell width, with a tooltip that is always shown so that long names
        /// remain readable.
        /// </summary>
        private TormetoCell CreateBuTextBodyCell(string cellName, float x, float y, CellWidth cellWidth, string partnerCellName)
        {
            return new TormetoCell(cellName, CellType.Edit, x, y)
            {
                TextHeight = 1,
                TextWidth = cellWidth.TextCellWidth,
                TrimStartMode = true,
                TrimEndMode = true,
                Partner = partnerCellName,
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.Always,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D
                }
            };
        }

        #endregion 仕訳入力グループカラム

        #region 仕訳摘要カラム

        /// <summary>
        /// 仕訳摘要カラムを生成します。
        /// </summary>
        /// <param name="comp">自社情報</param>
        /// <returns><see cref="TableColumn"/></returns>
        private TableColumn CreateSummaryColumn(BEComp comp)
        {
            // Header and body both use GetSummaryWidth, which is RemCodeWidth + 8 + 25 = 6 + 33 =
            // 39.
            var cellWidth = new CellWidth(comp);

            return new TableColumn(
                this.CreateHeaderColumn(ColumnName.Summary, cellWidth.GetSummaryWidth(), ColumnText.Summary),
                this.CreateSummaryBodyColumn(cellWidth));
        }

        /// <summary>
        /// 仕訳摘要のボディカラムを生成します。
        /// </summary>
        /// <param name="cellWidth">セル幅</param>
        /// <returns><see cref="TormetoColumn"/></returns>
        private TormetoColumn CreateSummaryBodyColumn(CellWidth cellWidth)
        {
            // The summary text box fills the upper rows and the bottom row holds the Rem code
            // followed by the two number cells. Example: BodyTextHeight 7 gives textHeight 6, so
            // the summary covers rows 0 to 5 and the code row is row 6.
            var column = new TormetoColumn(ColumnName.Summary, cellWidth.GetSummaryWidth());

            int textHeight = (int)this.MainTable.BodyTextHeight - 1;// 最終行は摘要コードと金額に使用するので-1

            // 摘要コード
            var remCodeCell = this.CreateRemCodeBodyCell(0, textHeight, cellWidth);
            column.Cells.Add(remCodeCell);

            // 仕訳摘要
            column.Cells.Add(this.CreateSummaryBodyCell(0, 0, textHeight, cellWidth));

            // 摘要ボックス下側に摘要コードに続けて金額1,2を表示
            var number1Cell = CreateNumber1BodyCell(remCodeCell.TextWidth, textHeight);
            column.Cells.Add(number1Cell);
            column.Cells.Add(CreateNumber2BodyCell(remCodeCell.TextWidth + number1Cell.TextWidth, textHeight));

            return column;
        }

        /// <summary>
        /// Thin wrappers that pass this panel's fixed cell names to JournalCommonTools' number-cell
        /// builders.
        /// </summary>
        private TormetoCell CreateNumber1BodyCell(float x, float y)
        {
            return JournalCommonTools.CreateBodyCell_Number1(CellName.SummaryColumn.Number1, x, y);
        }

        private TormetoCell CreateNumber2BodyCell(float x, float y)
        {
            return JournalCommonTools.CreateBodyCell_Number2(CellName.SummaryColumn.Number2, x, y);
        }

        /// <summary>
        /// 仕訳摘要のセルを生成します。
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <param name="textHeight">セルの高さ</param>
        /// <param name="cellWidth">セル幅</param>
        /// <returns><see cref="TormetoCell"/></returns>
        private TormetoCell CreateSummaryBodyCell(float x, float y, int textHeight, CellWidth cellWidth)
        {
            // Multiline summary limited to 256 characters, with wrapping and a reference button
            // drawn inside the cell. Carriage return and line feed are denied, so the stored
            // summary has no line breaks. The button maps to the Rem dialog, and picks made there
            // go through RemRefDialog_ClosedByItemSelecting.
            return new TormetoCell(CellName.SummaryColumn.Summary, CellType.Edit, x, y)
            {
                HasRefButton = true,
                InsideRefButton = true,
                HideSelection = false,
                LimitLength = 256,
                EditMode = true,
                CanResize = true,
                TextHeight = textHeight,
                TextWidth = cellWidth.GetSummaryWidth(),
                MultilineText = true,
                TextWrap = true,
                TextWrapLength = 0,
                ImeMode = ImeMode.Hiragana,
                InputTextBounds = new RectangleF(0, 0, 0, 0),
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.Always,
                DenyChars = new[] { '\r', '\n' },
                CellStyle =
                {
                    LineAlignment = StringAlignment.Near,
                    Alignment = StringAlignment.Near,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Top | CellBorderSide.Left,
                    Anchor = CellAnchorStyles.Left | CellAnchorStyles.Top,
                }
            };
        }

        /// <summary>
        /// Rem code: at most 4 characters, no spaces, right-aligned. MainTable_ValidatingCell
        /// empties it after every entry, so it never holds a value for long.
        /// </summary>
        private TormetoCell CreateRemCodeBodyCell(float x, float y, CellWidth cellWidth)
        {
            return new TormetoCell(CellName.SummaryColumn.Code, CellType.Edit, x, y)
            {
                HasRefButton = true,
                LimitLength = 4,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.RemCodeWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.NormalChars,
                DenyChars = new[] { ' ' },
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Far,

                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left | CellBorderSide.Right
                }
            };
        }

        private TormetoCell CreateSummaryBalnkBodyCell(float x, float y, CellWidth cellWidth)
        {
            return new TormetoCell(CellName.SummaryColumn.Blank, CellType.Edit, x, y)
            {
                TextHeight = 1,
                TextWidth = cellWidth.GetSummaryBlankWidth(),
                CellStyle =
                {
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Left
                }
            };
        }

        #endregion 仕訳摘要カラム

        #endregion テーブル

        #region 参照ダイアログ

        /// <summary>
        /// Builds one dialog per RefDialgType value. MainTable_ClickRefButton relies on each Type
        /// appearing once, because it takes the first match.
        /// </summary>
        private IEnumerable<IRefDialog> CreateRefDialogs(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            return new List<IRefDialog>
            {
                this.CreateMgrRefDialog(clientProcess, relationalMaster),
                this.CreateBuRefDialog(clientProcess, relationalMaster),
                this.CreateKmkHojoRefDialog(clientProcess, relationalMaster),
                this.CreateTaxClassRefDialog(clientProcess, relationalMaster),
                this.CreateRemRefDialog(clientProcess, relationalMaster),
            };
        }

        /// <summary>
        /// Each factory subscribes this panel's handler to the dialog's ClosedByItemSelecting
        /// event. That handler writes the pick into m_Target, refreshes the cells and usually
        /// caches the next cell to focus.
        /// </summary>
        private KmkHojoRefDialog CreateKmkHojoRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            var dialog = new KmkHojoRefDialog(clientProcess, relationalMaster, false);
            dialog.ClosedByItemSelecting += this.KmkHojoRefDialog_ClosedByItemSelecting;
            return dialog;
        }

        private TaxClassRefDialog CreateTaxClassRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            var dialog = new TaxClassRefDialog(clientProcess, relationalMaster, false);
            dialog.ClosedByItemSelecting += this.TaxClassRefDialog_ClosedByItemSelecting;
            return dialog;
        }

        private MgrRefDialog CreateMgrRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            var dialog = new MgrRefDialog(clientProcess, relationalMaster, false);
            dialog.ClosedByItemSelecting += this.MgrRefDialog_ClosedByItemSelecting;
            return dialog;
        }

        private BuRefDialog CreateBuRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            var dialog = new BuRefDialog(clientProcess, relationalMaster, false);
            dialog.ClosedByItemSelecting += this.BuRefDialog_ClosedByItemSelecting;
            return dialog;
        }

        private RemRefDialog CreateRemRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            var dialog = new RemRefDialog(clientProcess, relationalMaster);
            dialog.ClosedByItemSelecting += this.RemRefDialog_ClosedByItemSelecting;
            return dialog;
        }

        /// <summary>
        /// 参照ボタンをクリックした時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="args">イベント情報</param>
        private void MainTable_ClickRefButton(object sender, CellEventArgs args)
        {
            // Runs for both the reference button and F8 (both events are wired to it in
            // InitializeComponent). Both conversions throw for a cell name without a dialog
            // mapping.
            var refDialgType = this.ConvertToRefDialgType(args.CellName);
            var entityType = this.ConvertToEntityType(args.CellName);

            // 参照ボタンが押されたときに呼ばれるのでリストは必ず存在する前提
            var currentDialog = this.m_RefDialogs.First(target => target.Type == refDialgType);
            if (currentDialog == null)
            {
                return;
            }

            // The condition carries the clicked cell's current code plus context such as the Mgr
            // Id or the pair Kmk/Cyu codes, built by CreateRefDialogCondition.
            currentDialog.ShowRefDialog(this.CreateRefDialogCondition(refDialgType, entityType, args.CellName));

            // A selection handler may cache a focus target through CacheNextFocus. It is applied
            // here, after ShowRefDialog returns, and then cleared so that a later click does not
            // reuse it.
            if (!string.IsNullOrWhiteSpace(this.m_NextFocusCell))
            {
                this.MainTable.SetCellFocus(this.MainTable.InputRow, this.m_NextFocusCell);
                this.m_NextFocusCell = null;
            }
        }

        /// <summary>
        /// セル名に対応した参照ダイアログの種別を取得します。
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <returns>参照ダイアログの種別</returns>
        private RefDialgType ConvertToRefDialgType(string cellName)
        {
            // The Kmk, Hojo, Cyu and Sho cells of both halves share the KmkHojo dialog.
            // ConvertToEntityType tells it which level was clicked. Any other cell name throws.
            switch (cellName)
            {
                case CellName.MainColumn.KmkCode:
                case CellName.MatchColumn.KmkCode:
                case CellName.MainColumn.HojoCode:
                case CellName.MatchColumn.HojoCode:
                case CellName.MainColumn.CyuCode:
                case CellName.MatchColumn.CyuCode:
                case CellName.MainColumn.ShoCode:
                case CellName.MatchColumn.ShoCode:
                    return RefDialgType.KmkHojo;

                case CellName.MainColumn.TaxClassCode:
                case CellName.MatchColumn.TaxClassCode:
                    return RefDialgType.TaxClass;

                case CellName.ItemsColumn.MgrCode:
                    return RefDialgType.Mgr;

                case CellName.MainColumn.BuCode:
                case CellName.MatchColumn.BuCode:
                    return RefDialgType.Bu;

                case CellName.SummaryColumn.Code:
                case CellName.SummaryColumn.Summary:
                    return RefDialgType.Rem;

                default:
                    throw AccExceptionFactory.CreateInvalidOperationException(nameof(cellName));
            }
        }

        /// <summary>
        /// セル名に対応したエンティティ種別の列挙体を取得します。
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <returns>エンティティ種別の列挙体</returns>
        private EntityType ConvertToEntityType(string cellName)
        {
            // Gives the entity level for a clicked cell. For the KmkHojo dialog it decides which
            // pair codes CreateKmkHojoRefDialogCondition gathers. Cells outside this mapping
            // throw.
            switch (cellName)
            {
                case CellName.ItemsColumn.MgrCode:
                    return EntityType.Mgr;

                case CellName.MainColumn.KmkCode:
                case CellName.MatchColumn.KmkCode:
                    return EntityType.Kmk;

                case CellName.MainColumn.HojoCode:
                case CellName.MatchColumn.HojoCode:
                    return EntityType.Hojo;

                case CellName.MainColumn.CyuCode:
                case CellName.MatchColumn.CyuCode:
                    return EntityType.Cyu;

                case CellName.MainColumn.ShoCode:
                case CellName.MatchColumn.ShoCode:
                    return EntityType.Sho;

                case CellName.MainColumn.TaxClassCode:
                case CellName.MatchColumn.TaxClassCode:
                    return EntityType.TaxClass;

                case CellName.MainColumn.BuCode:
                case CellName.MatchColumn.BuCode:
                    return EntityType.Bu;

                case CellName.SummaryColumn.Code:
                case CellName.SummaryColumn.Summary:
                    return EntityType.Rem;

                default:
                    throw AccExceptionFactory.CreateInvalidOperationException(nameof(cellName));
            }
        }

        /// <summary>
        /// Dispatches on the dialog type. TaxClass and Mgr only need the current code, while Bu,
        /// KmkHojo and Rem add context read from other cells.
        /// </summary>
        private RefDialogCondition CreateRefDialogCondition(RefDialgType type, EntityType entityType, string cellName)
        {
            switch (type)
            {
                case RefDialgType.TaxClass:
                case RefDialgType.Mgr:
                    return this.CreateCommonRefDialogCondition(cellName);

                case RefDialgType.Bu:
                    return this.CreateBuRefDialogCondition(cellName);

                case RefDialgType.KmkHojo:
                    return this.CreateKmkHojoRefDialogCondition(entityType, cellName);

                case RefDialgType.Rem:
                    return this.CreateRemRefDialogCondition(cellName);

                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(type));
            }
        }

        /// <summary>
        /// Parent form, a popup position taken from the table's reference button, and the clicked
        /// cell's current text.
        /// </summary>
        private RefDialogCondition CreateCommonRefDialogCondition(string cellName)
        {
            return new RefDialogCondition(
                this.ParentForm,
                ClTool.GetPopupLocation(this.MainTable.RefButton),
                this.GetCellValue(cellName));
        }

        private RefDialogCondition CreateBuRefDialogCondition(string cellName)
        {
            // Looks up the Mgr Id from the Mgr code cell. It falls back to 0 when the code does
            // not resolve, and that value is passed to the Bu dialog.
            int mgrId = this.m_RelationalMaster.GetMgr(this.GetCellValue(CellName.ItemsColumn.MgrCode))?.Id ?? 0;

            return new BuRefDialogCondition(
                this.ParentForm,
                ClTool.GetPopupLocation(this.MainTable.RefButton),
                this.GetCellValue(cellName),
                mgrId);
        }

        /// <summary>
        /// Collects the codes of the parent levels in the same half. Example: for ShoCodeMatch the
        /// pair Cyu cell is CyuCodeMatch and its pair Kmk cell is KmkCodeMatch, so both codes are
        /// read. A Kmk click sends no pair codes, and a Hojo or Cyu click sends only the Kmk code.
        /// </summary>
        private RefDialogCondition CreateKmkHojoRefDialogCondition(EntityType entityType, string cellName)
        {
            var pairKmkCode = string.Empty;
            var pairCyuCode = string.Empty;

            switch (entityType)
            {
                case EntityType.Kmk:
                    break;

                case EntityType.Hojo:
                case EntityType.Cyu:
                    pairKmkCode = this.GetCellValue(CellName.GetPairKmkCodeCellName(cellName));
                    break;

                case EntityType.Sho:
                    string cyuCellName = CellName.GetPairCyuCodeCellName(cellName);
                    pairCyuCode = this.GetCellValue(cyuCellName);
                    pairKmkCode = this.GetCellValue(CellName.GetPairKmkCodeCellName(cyuCellName));
                    break;

                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(entityType));
            }

            // The dialog also gets the Mgr Id resolved from the Mgr code cell, 0 when unresolved,
            // just as the Bu condition does.
            int mgrId = this.m_RelationalMaster.GetMgr(this.GetCellValue(CellName.ItemsColumn.MgrCode))?.Id ?? 0;
            return new KmkHojoRefDialogCondition(
                this.ParentForm,
                ClTool.GetPopupLocation(this.MainTable.RefButton),
                this.GetCellValue(cellName),
                entityType,
                mgrId,
                pairKmkCode,
                pairCyuCode);
        }

        private RefDialogCondition CreateRemRefDialogCondition(string cellName)
        {
            // Dr and Cr sides are mapped by ActivityType. For Receipt, Main is Dr and Match is Cr;
            // otherwise the two are swapped. Both Kmk codes are read before deciding which
            // condition to build.
            PCABEKmk drKmk = this.m_RelationalMaster.GetKmk(this.GetCellValue(this.GetDrKmkCodeCellName()), true);
            PCABEKmk crKmk = this.m_RelationalMaster.GetKmk(this.GetCellValue(this.GetCrKmkCodeCellName()), true);

            // When neither side's Kmk code resolves, the dialog gets only the Rem cell's text, and
            // all six Kmk/Hojo/Sho arguments are empty.
            if (drKmk == null && crKmk == null)
            {
                return new RemRefDialogCondition(this.ParentForm,
                                                 ClTool.GetPopupLocation(this.MainTable.RefButton),
                                                 this.GetCellValue(cellName),
                                                 string.Empty,
                                                 string.Empty,
                                                 string.Empty,
                                                 string.Empty,
                                                 string.Empty,
                                                 string.Empty);
            }

            // When at least one side resolves, all six codes are read from the cells. For a side
            // whose Kmk is null, the Hojo cell-name helper returns an empty name instead of
            // choosing between the Hojo and Cyu cells.
            return new RemRefDialogCondition(this.ParentForm,
                ClTool.GetPopupLocation(this.MainTable.RefButton),
                this.GetCellValue(cellName),
                this.GetCellValue(this.GetDrKmkCodeCellName()),
                this.GetCellValue(this.GetDrHojoCodeCellName(drKmk)),
                this.GetCellValue(this.GetDrShoCodeCellName()),
                this.GetCellValue(this.GetCrKmkCodeCellName()),
                this.GetCellValue(this.GetCrHojoCodeCellName(crKmk)),
                this.GetCellValue(this.GetCrShoCodeCellName()));
        }

        /// <summary>
        /// Dr Kmk cell: Main for Receipt, Match otherwise, mirrored by GetCrKmkCodeCellName.
        /// </summary>
        private string GetDrKmkCodeCellName()
        {
            return this.ActivityType == AccountActivityType.Receipt
                ? CellName.MainColumn.KmkCode
                : CellName.MatchColumn.KmkCode;
        }

        /// <summary>
        /// Chooses between the Hojo and Cyu code cells of the Dr side by HojoCount. Example: a Kmk
        /// with HojoCount 3 on a Receipt reads HojoCodeMain, while a Kmk with HojoCount 0 reads
        /// CyuCodeMain. A null Kmk yields an empty name.
        /// </summary>
        private string GetDrHojoCodeCellName(PCABEKmk kmk)
        {
            if (kmk == null)
            {
                return string.Empty;
            }

            string hojoCellName;
            string cyuCellName;
            if (this.ActivityType == AccountActivityType.Receipt)
            {
                hojoCellName = CellName.MainColumn.HojoCode;
                cyuCellName = CellName.MainColumn.CyuCode;
            }
            else
            {
                hojoCellName = CellName.MatchColumn.HojoCode;
                cyuCellName = CellName.MatchColumn.CyuCode;
            }

            return kmk.HojoCount > 0 ? hojoCellName : cyuCellName;
        }

        /// <summary>
        /// Dr Sho cell, using the same Receipt-to-Main rule as the Dr Kmk cell.
        /// </summary>
        private string GetDrShoCodeCellName()
        {
            return this.ActivityType == AccountActivityType.Receipt
                ? CellName.MainColumn.ShoCode
                : CellName.MatchColumn.ShoCode;
        }

        /// <summary>
        /// Cr Kmk cell: Match for Receipt, Main otherwise, the reverse of GetDrKmkCodeCellName.
        /// </summary>
        private string GetCrKmkCodeCellName()
        {
            return this.ActivityType == AccountActivityType.Receipt
                ? CellName.MatchColumn.KmkCode
                : CellName.MainColumn.KmkCode;
        }

        /// <summary>
        /// The Cr-side counterpart of GetDrHojoCodeCellName: the half is swapped, and HojoCount
        /// decides Hojo cell versus Cyu cell in the same way.
        /// </summary>
        private string GetCrHojoCodeCellName(PCABEKmk kmk)
        {
            if (kmk == null)
            {
                return string.Empty;
            }

            string hojoCellName = string.Empty;
            string cyuCellName = string.Empty;

            if (this.ActivityType == AccountActivityType.Receipt)
            {
                hojoCellName = CellName.MatchColumn.HojoCode;
                cyuCellName = CellName.MatchColumn.CyuCode;
            }
            else
            {
                hojoCellName = CellName.MainColumn.HojoCode;
                cyuCellName = CellName.MainColumn.CyuCode;
            }

            return kmk.HojoCount > 0 ? hojoCellName : cyuCellName;
        }

        /// <summary>
        /// Cr Sho cell, following the same swapped half as the other Cr helpers.
        /// </summary>
        private string GetCrShoCodeCellName()
        {
            return this.ActivityType == AccountActivityType.Receipt
                ? CellName.MatchColumn.ShoCode
                : CellName.MainColumn.ShoCode;
        }

        /// <summary>
        /// Classifies a cell by membership in the Main or Match name sets. Every other name,
        /// including the Mgr cells, the Rem code, the summary and the number cells, falls through
        /// to Summary.
        /// </summary>
        private BEJournalElements.JournalElementType GetElementType(string cellName)
        {
            if (CellName.MainColumn.Containts(cellName))
            {
                return BEJournalElements.JournalElementType.Main;
            }

            if (CellName.MatchColumn.Containts(cellName))
            {
                return BEJournalElements.JournalElementType.Match;
            }

            return BEJournalElements.JournalElementType.Summary;
        }

        private void KmkHojoRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            // 科目参照ダイアログを閉じた時(選択した場合のみ)
            if (!(e.SelectedItem is BERefEntityEx refEntityEx))
            {
                return;
            }

            // selectedCyu receives the chosen Hojo-level entry whether its type is Hojo or Cyu,
            // because both are applied through the same Input…Hojo call below.
            PCABEKmk selectedKmk = null;
            PCABEHojo selectedCyu = null;
            PCABEHojo selectedSho = null;

            // Walks upward from the chosen entry to its parents. Example: picking a Sho reads its
            // CyuId to get the Cyu, then that Cyu's KmkId to get the Kmk. A missing parent turns
            // into a lookup by Id 0. Any other entity type throws.
            switch (refEntityEx.EntityType)
            {
                case EntityType.Kmk:
                    selectedKmk = this.m_RelationalMaster.GetKmk(refEntityEx.Id);
                    break;

                case EntityType.Hojo:
                case EntityType.Cyu:
                    selectedCyu = this.m_RelationalMaster.GetHojo(refEntityEx.Id);
                    selectedKmk = this.m_RelationalMaster.GetKmk(selectedCyu?.KmkId ?? 0);
                    break;

                case EntityType.Sho:
                    selectedSho = this.m_RelationalMaster.GetHojo(refEntityEx.Id);
                    selectedCyu = this.m_RelationalMaster.GetHojo(selectedSho?.CyuId ?? 0);
                    selectedKmk = this.m_RelationalMaster.GetKmk(selectedCyu?.KmkId ?? 0);
                    break;

                default:
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }

            // The dialog only opens from Main or Match Kmk/Hojo/Cyu/Sho cells, so the focused cell
            // decides which half receives the pick.
            if (this.GetElementType(this.MainTable.InputName) == BEJournalElements.JournalElementType.Main)
            {
                // The current Bu is read before InputMainKmk and written back afterwards, so a Bu
                // already chosen stays after the Kmk changes, the same as when a Kmk code is
                // typed.
                PCABEBu selectedBu = this.m_RelationalMaster.GetBu(this.m_Target.MainElements.BuId);
                var masterContainer = this.m_RelationalMaster.CreateMasterContainer();

                // Kmk is applied first, then Hojo, then Sho, so each level is set after the level
                // above it. Levels that were not part of the pick stay null and are skipped.
                this.m_Target.InputMainKmk(selectedKmk, masterContainer);
                if (selectedCyu != null)
                {
                    this.m_Target.InputMainHojo(selectedCyu, masterContainer);
                }

                if (selectedSho != null)
                {
                    this.m_Target.InputMainSho(selectedSho, masterContainer);
                }

                if (selectedBu != null)
                {
                    this.m_Target.MainElements.BuId = selectedBu.Id;
                }
            }
            else if (this.GetElementType(this.MainTable.InputName) == BEJournalElements.JournalElementType.Match)
            {
                PCABEBu selectedBu = this.m_RelationalMaster.GetBu(this.m_Target.MatchElements.BuId);
                var masterContainer = this.m_RelationalMaster.CreateMasterContainer();

                this.m_Target.InputMatchKmk(selectedKmk, masterContainer);
                if (selectedCyu != null)
                {
                    this.m_Target.InputMatchHojo(selectedCyu, masterContainer);
                }

                if (selectedSho != null)
                {
                    this.m_Target.InputMatchSho(selectedSho, masterContainer);
                }

                if (selectedBu != null)
                {
                    this.m_Target.MatchElements.BuId = selectedBu.Id;
                }
            }

            // Redraws all cells from the target, notifies listeners, then caches the cell after
            // the lowest filled Kmk level as the next focus target.
            this.RefreshTableValues();
            this.OnDataChanged();
            this.CacheNextFocusForKmk();
        }

        /// <summary>
        /// The selected item is cast with as, so anything other than a BETaxClass arrives as null.
        /// Unlike the Kmk and Bu handlers, this one has no early return before writing.
        /// </summary>
        private void TaxClassRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            // 税区分参照ダイアログを閉じた時
            if (this.GetElementType(this.MainTable.InputName) == BEJournalElements.JournalElementType.Main)
            {
                this.m_Target.InputMainTaxClass(e.SelectedItem as BETaxClass, this.m_RelationalMaster.CreateMasterContainer());
            }
            else if (this.GetElementType(this.MainTable.InputName) == BEJournalElements.JournalElementType.Match)
            {
                this.m_Target.InputMatchTaxClass(e.SelectedItem as BETaxClass, this.m_RelationalMaster.CreateMasterContainer());
            }

            this.RefreshTableValues();
            this.OnDataChanged();
            this.CacheNextFocus(this.MainTable.InputName);// 次の入力欄へ移動
        }

        /// <summary>
        /// Mgr is shared by both halves, so the pick goes straight into the target without checking
        /// which half has focus.
        /// </summary>
        private void MgrRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            // 会計区分参照ダイアログを閉じた時
            this.m_Target.InputMgr(e.SelectedItem as BEMgr);

            this.RefreshTableValues();
            this.OnDataChanged();
            this.CacheNextFocus(this.MainTable.InputName);// 次の入力欄へ移動
        }

        /// <summary>
        /// The Bu dialog returns a BEBuEx wrapper, and its Target is applied to the half that holds
        /// focus. Any other selected item leaves the target untouched.
        /// </summary>
        private void BuRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            // 事業参照ダイアログを閉じた時(選択した場合のみ)
            if (!(e.SelectedItem is BEBuEx buEx))
            {
                return;
            }

            if (this.GetElementType(this.MainTable.InputName) == BEJournalElements.JournalElementType.Main)
            {
                this.m_Target.InputMainBu(buEx.Target as BEBu, this.m_RelationalMaster.CreateMasterContainer());
            }
            else if (this.GetElementType(this.MainTable.InputName) == BEJournalElements.JournalElementType.Match)
            {
                this.m_Target.InputMatchBu(buEx.Target as BEBu, this.m_RelationalMaster.CreateMasterContainer());
            }

            this.RefreshTableValues();
            this.OnDataChanged();
            this.CacheNextFocus(this.MainTable.InputName);// 次の入力欄へ移動
        }

        /// <summary>
        /// A pick made from the Rem code cell is appended to the summary and moves focus on. A pick
        /// made from the summary cell overwrites the summary with text that ClTool.AdjastRemText
        /// builds from the cell's current input state and the chosen name.
        /// </summary>
        private void RemRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            // 摘要参照ダイアログを閉じた時(摘要選択時のみ)
            var selectedRem = e.SelectedItem as BERem;

            if (this.MainTable.InputName == CellName.SummaryColumn.Code)// 摘要コードからの入力
            {
                this.m_Target.AppendSummary(selectedRem.Name);
                this.CacheNextFocus(this.MainTable.InputName);// 次の入力欄へ移動
            }
            else// 仕訳摘要欄からの入力
            {
                InputControlState state = this.MainTable.GetInputCellState();
                this.m_Target.OverwriteSummary(ClTool.AdjastRemText(state, selectedRem.Name));
            }

            this.RefreshTableValues();
            this.OnDataChanged();
        }

        /// <summary>
        /// Chooses the deepest level that has a non-zero Id as the start for CacheNextFocus.
        /// Example: Kmk and a Hojo-type entry set with ShoId 0 start from HojoCodeMain. A Cyu-type
        /// entry starts from CyuCodeMain. With nothing set, the start is an empty name. Any
        /// non-Main input cell is treated as Match.
        /// </summary>
        private void CacheNextFocusForKmk()
        {
            // 入力された最も下位の科目セルの次のセルにフォーカスする
            string cellName = string.Empty;

            if (this.GetElementType(this.MainTable.InputName) == BEJournalElements.JournalElementType.Main)
            {
                if (this.m_Target.MainElements.ShoId != 0)
                {
                    cellName = CellName.MainColumn.ShoCode;
                }
                else if (this.m_Target.MainElements.HojoId != 0)
                {
                    // HojoId holds either a Hojo-type or a Cyu-type entry, so its HojoType decides
                    // which of the two overlapping code cells to start from.
                    cellName = this.m_RelationalMaster.GetHojo(this.m_Target.MainElements.HojoId).HojoType == HojoType.Hojo
                        ? CellName.MainColumn.HojoCode
                        : CellName.MainColumn.CyuCode;
                }
                else if (this.m_Target.MainElements.KmkId != 0)
                {
                    cellName = CellName.MainColumn.KmkCode;
                }
            }
            else
            {
                if (this.m_Target.MatchElements.ShoId != 0)
                {
                    cellName = CellName.MatchColumn.ShoCode;
                }
                else if (this.m_Target.MatchElements.HojoId != 0)
                {
                    cellName = this.m_RelationalMaster.GetHojo(this.m_Target.MatchElements.HojoId).HojoType == HojoType.Hojo
                        ? CellName.MatchColumn.HojoCode
                        : CellName.MatchColumn.CyuCode;
                }
                else if (this.m_Target.MatchElements.KmkId != 0)
                {
                    cellName = CellName.MatchColumn.KmkCode;
                }
            }

            this.CacheNextFocus(cellName);
        }

        /// <summary>
        /// フォーカスを移動させるセルをキャッシュします。
        /// </summary>
        /// <param name="curCellName">現在のフォーカスがあるセル名</param>
        private void CacheNextFocus(string curCellName)
        {
            // Walks every body column in layout order. Once curCellName has been seen, it picks
            // the first later cell that is both a tab stop and enabled. Disabled cells, such as an
            // unused Hojo or Cyu slot, are skipped. When no later cell qualifies, m_NextFocusCell
            // keeps its previous value.
            bool isStayAccess = false;
            foreach (TormetoColumn column in this.MainTable.BodyColumns)
            {
                foreach (TormetoCell cell in column.Cells)
                {
                    if (!isStayAccess || !cell.TabStop || !cell.Enabled)
                    {
                        isStayAccess |= cell.Name == curCellName;
                        continue;
                    }

                    this.m_NextFocusCell = cell.Name;
                    return;
                }
            }
        }

        #endregion 参照ダイアログ

        #region 描画

        /// <inheritdoc/>
        public event EventHandler<InputDataChangedEventArgs> InputDataChanged;

        /// <summary>
        /// <see cref="InputDataChanged"/> イベントを実行します。
        /// </summary>
        private void OnDataChanged()
        {
            // Sends the bound target itself, not a copy, so listeners see the same object this
            // panel keeps editing.
            this.InputDataChanged?.Invoke(this, new InputDataChangedEventArgs(this.m_Target));
        }

        /// <summary>
        /// Reads through m_Target, so every caller, including the Dr/Cr helpers and the colour
        /// setters, needs SetTargetValues to have run first.
        /// </summary>
        private AccountActivityType ActivityType => this.m_Target.TransactionDetailKey.AccountActivityType;

        /// <inheritdoc/>
        public void SetTargetValues(BEReceivedJournal target)
        {
            // Rejects null, keeps the given object as m_Target, redraws every cell from it and
            // then enables the fee button according to its activity type.
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(target));
            }

            this.m_Target = target;

            this.RefreshTableValues();
            this.AdjustControlEnabled();
        }

        /// <summary>
        /// 表示エリアのデータを更新します。
        /// </summary>
        private void RefreshTableValues()
        {
            // 会計区分
            PCABEMgr mgr = this.m_RelationalMaster.GetMgr(this.m_Target.MgrId);
            // The Mgr cells are drawn first. The Bu lookups during validation use m_Target.MgrId
            // rather than these cells.
            this.ReflectMgr(mgr, CellName.ItemsColumn.MgrCode, CellName.ItemsColumn.MgrText);

            // 口座科目
            PCABEKmk mainKmk = this.m_RelationalMaster.GetKmk(this.m_Target.MainElements.KmkId);
            this.ReflectKmk(mainKmk, CellName.MainColumn.KmkCode, CellName.MainColumn.KmkText);

            // When the stored Kmk Id does not resolve, the Hojo, Sho, tax class and tax calc mode
            // cells are cleared whatever Ids the target still holds.
            if (mainKmk != null)
            {
                this.ReflectHojo(this.m_RelationalMaster.GetHojo(this.m_Target.MainElements.HojoId), CellName.MainColumn.HojoCode, CellName.MainColumn.CyuCode, CellName.MainColumn.HojoText);
                this.ReflectSho(this.m_RelationalMaster.GetHojo(this.m_Target.MainElements.ShoId), CellName.MainColumn.ShoCode, CellName.MainColumn.ShoText);
                this.ReflectTaxClass(this.m_RelationalMaster.GetTaxClass(this.m_Target.MainElements.TaxClassId), CellName.MainColumn.TaxClassCode, CellName.MainColumn.TaxClassText);
                this.ReflectTaxCalcMode(this.m_Target.MainElements.TaxCalcMode, CellName.MainColumn.TaxCalcMode);
            }
            else
            {
                this.ReflectHojo(null, CellName.MainColumn.HojoCode, CellName.MainColumn.CyuCode, CellName.MainColumn.HojoText);
                this.ReflectSho(null, CellName.MainColumn.ShoCode, CellName.MainColumn.ShoText);
                this.ReflectTaxClass(null, CellName.MainColumn.TaxClassCode, CellName.MainColumn.TaxClassText);
                this.ReflectTaxCalcMode(TaxCalcMode.NULL, CellName.MainColumn.TaxCalcMode);
            }

            // Bu is drawn outside the Kmk check because RequiredInputBu also handles a null Kmk.
            // Under PLKmk a missing Kmk still shows the stored Bu.
            this.ReflectBu(this.m_RelationalMaster.GetBu(this.m_Target.MainElements.BuId), mainKmk, CellName.MainColumn.BuCode, CellName.MainColumn.BuText);

            // 相手科目
            PCABEKmk matchKmk = this.m_RelationalMaster.GetKmk(this.m_Target.MatchElements.KmkId);
            this.ReflectKmk(matchKmk, CellName.MatchColumn.KmkCode, CellName.MatchColumn.KmkText);

            if (matchKmk != null)
            {
                this.ReflectHojo(this.m_RelationalMaster.GetHojo(this.m_Target.MatchElements.HojoId), CellName.MatchColumn.HojoCode, CellName.MatchColumn.CyuCode, CellName.MatchColumn.HojoText);
                this.ReflectSho(this.m_RelationalMaster.GetHojo(this.m_Target.MatchElements.ShoId), CellName.MatchColumn.ShoCode, CellName.MatchColumn.ShoText);
                this.ReflectTaxClass(this.m_RelationalMaster.GetTaxClass(this.m_Target.MatchElements.TaxClassId), CellName.MatchColumn.TaxClassCode, CellName.MatchColumn.TaxClassText);
                this.ReflectTaxCalcMode(this.m_Target.MatchElements.TaxCalcMode, CellName.MatchColumn.TaxCalcMode);
            }
            else
            {
                this.ReflectHojo(null, CellName.MatchColumn.HojoCode, CellName.MatchColumn.CyuCode, CellName.MatchColumn.HojoText);
                this.ReflectSho(null, CellName.MatchColumn.ShoCode, CellName.MatchColumn.ShoText);
                this.ReflectTaxClass(null, CellName.MatchColumn.TaxClassCode, CellName.MatchColumn.TaxClassText);
                this.ReflectTaxCalcMode(TaxCalcMode.NULL, CellName.MatchColumn.TaxCalcMode);
            }

            this.ReflectBu(this.m_RelationalMaster.GetBu(this.m_Target.MatchElements.BuId), matchKmk, CellName.MatchColumn.BuCode, CellName.MatchColumn.BuText);

            // 仕訳摘要
            this.ReflectSummary(this.m_Target.JournalSummary.SummaryText);
            this.ReflectNumber1(this.m_Target.JournalSummary.Number1);
            this.ReflectNumber2(this.m_Target.JournalSummary.Number2);

            // セルの有効/無効を調整
            this.AdjustCellEnabled();

            // セルの色を調整
            this.SetTaxClassCellColor();
        }

        /// <summary>
        /// セルの有効/無効を調整します。
        /// </summary>
        private void AdjustCellEnabled()
        {
            // A single master container feeds every Needs…/CanChange… query below, so all enabled
            // states are judged against the same snapshot.
            var masterContainer = this.m_RelationalMaster.CreateMasterContainer();

            // 口座
            this.MainTable.BodyColumns.GetCell(CellName.MainColumn.HojoCode).Enabled = this.m_Target.NeedsMainHojo(masterContainer);
            this.MainTable.BodyColumns.GetCell(CellName.MainColumn.CyuCode).Enabled = this.m_Target.NeedsMainCyu(masterContainer);
            this.MainTable.BodyColumns.GetCell(CellName.MainColumn.ShoCode).Enabled = this.m_Target.NeedsMainSho(masterContainer);
            this.MainTable.BodyColumns.GetCell(CellName.MainColumn.TaxClassCode).Enabled = this.m_Target.CanChangeMainTaxClass(masterContainer);
            // The tax calc mode list is editable only while the target's Kmk Id resolves in the
            // container.
            this.MainTable.BodyColumns.GetCell(CellName.MainColumn.TaxCalcMode).Enabled = masterContainer.GetKmk(this.m_Target.MainElements.KmkId) != null;

            // 相手
            this.MainTable.BodyColumns.GetCell(CellName.MatchColumn.HojoCode).Enabled = this.m_Target.NeedsMatchHojo(masterContainer);
            this.MainTable.BodyColumns.GetCell(CellName.MatchColumn.CyuCode).Enabled = this.m_Target.NeedsMatchCyu(masterContainer);
            this.MainTable.BodyColumns.GetCell(CellName.MatchColumn.ShoCode).Enabled = this.m_Target.NeedsMatchSho(masterContainer);
            this.MainTable.BodyColumns.GetCell(CellName.MatchColumn.TaxClassCode).Enabled = this.m_Target.CanChangeMatchTaxClass(masterContainer);
            this.MainTable.BodyColumns.GetCell(CellName.MatchColumn.TaxCalcMode).Enabled = masterContainer.GetKmk(this.m_Target.MatchElements.KmkId) != null;

            // Without a Bu row the Bu cells do not exist in the table, so this returns before
            // GetCell would be asked for them.
            if (!DisplaysBuRow(this.Comp))
            {
                return;
            }

            this.MainTable.BodyColumns.GetCell(CellName.MainColumn.BuCode).Enabled = this.m_Target.NeedsMainBu(masterContainer);
            this.MainTable.BodyColumns.GetCell(CellName.MatchColumn.BuCode).Enabled = this.m_Target.NeedsMatchBu(masterContainer);
        }

        /// <summary>
        /// 入力可能な領域の有効/無効を調整します。
        /// </summary>
        private void AdjustControlEnabled()
        {
            // 入金の場合のみ「手数料仕訳の設定」は利用可能
            this.ButtonInputFeeJournal.Enabled = this.ActivityType == AccountActivityType.Receipt;
        }

        #region Reflect

        /// <summary>
        /// Missing Mgr clears both cells to empty text.
        /// </summary>
        private void ReflectMgr(PCABEMgr mgr, string mgrCodeCellName, string mgrTextCellName)
        {
            this.MainTable.SetCellValue(0, mgrCodeCellName, mgr?.Code ?? string.Empty);
            this.MainTable.SetCellValue(0, mgrTextCellName, mgr?.Name ?? string.Empty);
        }

        /// <summary>
        /// Unlike the other Reflect helpers, this one passes null rather than an empty string when
        /// the Kmk is missing.
        /// </summary>
        private void ReflectKmk(PCABEKmk kmk, string kmkCodeCellName, string kmkTextCellName)
        {
            this.MainTable.SetCellValue(0, kmkCodeCellName, kmk?.Code);
            this.MainTable.SetCellValue(0, kmkTextCellName, kmk?.Name);
        }

        /// <summary>
        /// A Hojo-type entry shows in the Hojo code cell with the Cyu code cell emptied; a Cyu-type
        /// entry does the reverse. Both types share one text cell, so the name is written in either
        /// case.
        /// </summary>
        private void ReflectHojo(PCABEHojo hojo, string hojoCodeCellName, string cyuCodeCellName, string hojoTextCellName)
        {
            if (hojo == null)
            {
                this.MainTable.SetCellValue(0, hojoCodeCellName, string.Empty);
                this.MainTable.SetCellValue(0, cyuCodeCellName, string.Empty);
                this.MainTable.SetCellValue(0, hojoTextCellName, string.Empty);
            }
            else
            {
                if (hojo.HojoType == HojoType.Hojo)
                {
                    this.MainTable.SetCellValue(0, hojoCodeCellName, hojo.Code);
                    this.MainTable.SetCellValue(0, cyuCodeCellName, string.Empty);
                }
                else
                {
                    this.MainTable.SetCellValue(0, hojoCodeCellName, string.Empty);
                    this.MainTable.SetCellValue(0, cyuCodeCellName, hojo.Code);
                }

                this.MainTable.SetCellValue(0, hojoTextCellName, hojo.Name);
            }
        }

        /// <summary>
        /// A missing Sho clears both cells to empty text.
        /// </summary>
        private void ReflectSho(PCABEHojo sho, string shoCodeCellName, string shoTextCellName)
        {
            this.MainTable.SetCellValue(0, shoCodeCellName, sho?.Code ?? string.Empty);
            this.MainTable.SetCellValue(0, shoTextCellName, sho?.Name ?? string.Empty);
        }

        /// <summary>
        /// Same pattern for the tax class: code and name, or empty text when missing.
        /// </summary>
        private void ReflectTaxClass(PCABETaxClass taxClass, string taxClassCodeCellName, string taxClassTextCellName)
        {
            this.MainTable.SetCellValue(0, taxClassCodeCellName, taxClass?.Code ?? string.Empty);
            this.MainTable.SetCellValue(0, taxClassTextCellName, taxClass?.Name ?? string.Empty);
        }

        /// <summary>
        /// NULL puts null into the list cell, leaving it unselected. Any other mode is wrapped in a
        /// new TaxCalcModeSelectItem, which compares equal to the matching list entry by Target.
        /// </summary>
        private void ReflectTaxCalcMode(TaxCalcMode taxCalcMode, string taxCalcModeCellName)
        {
            if (taxCalcMode == TaxCalcMode.NULL)
            {
                this.MainTable.SetCellValue(0, taxCalcModeCellName, null);
                return;
            }

            this.MainTable.SetCellValue(0, taxCalcModeCellName, new TaxCalcModeSelectItem(taxCalcMode));
        }

        /// <summary>
        /// Does nothing when the Bu row is not shown. Otherwise it shows the stored Bu only where
        /// RequiredInputBu says this Kmk needs one, and blanks both cells elsewhere.
        /// </summary>
        private void ReflectBu(PCABEBu bu, PCABEKmk kmk, string buCodeCellName, string buTextCellName)
        {
            if (!DisplaysBuRow(this.Comp))
            {
                return;
            }

            if (this.RequiredInputBu(kmk))
            {
                this.MainTable.SetCellValue(0, buCodeCellName, bu?.Code ?? string.Empty);
                this.MainTable.SetCellValue(0, buTextCellName, bu?.Name ?? string.Empty);
            }
            else
            {
                this.MainTable.SetCellValue(0, buCodeCellName, string.Empty);
                this.MainTable.SetCellValue(0, buTextCellName, string.Empty);
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||. AllKmk always needs a Bu, PLKmk needs one when the Kmk
        /// is missing or is not a BS Kmk for the company's product type, and NotManage never does.
        /// Example: PLKmk with a BS Kmk returns false.
        /// </summary>
        private bool RequiredInputBu(PCABEKmk kmk)
        {
            // 口座・相手ともに管理する場合は常に入力、口座のみの場合は貸借科目以外で入力
            return this.Comp.BuManageMode == BuManageMode.AllKmk 
                   || this.Comp.BuManageMode == BuManageMode.PLKmk
                   && (kmk == null || !kmk.IsBS(this.Comp.ProductType));
        }

        /// <summary>
        /// Each of the three summary cells takes its target value, with null drawn as empty text.
        /// </summary>
        private void ReflectSummary(string summary)
        {
            this.MainTable.SetCellValue(0, CellName.SummaryColumn.Summary, summary ?? string.Empty);
        }

        private void ReflectNumber1(string number1)
        {
            this.MainTable.SetCellValue(0, CellName.SummaryColumn.Number1, number1 ?? string.Empty);
        }

        private void ReflectNumber2(string number2)
        {
            this.MainTable.SetCellValue(0, CellName.SummaryColumn.Number2, number2 ?? string.Empty);
        }

        /// <summary>
        /// Recolours the Main and Match tax class cells after every refresh, since the colour
        /// depends on the elements, the trading date and the Dr/Cr side.
        /// </summary>
        private void SetTaxClassCellColor()
        {
            this.SetMainTaxClassCellColor();
            this.SetMatchTaxClassCellColor();
        }

        /// <summary>
        /// For Receipt the Main half is Dr; otherwise it is Cr. Both the tax class code and text
        /// cells get the same fore colour.
        /// </summary>
        private void SetMainTaxClassCellColor()
        {
            var columnNames = new[] { ColumnName.Items };
            var taxClassCellNames = new[] { CellName.MainColumn.TaxClassCode, CellName.MainColumn.TaxClassText };

            var drCrMode = ActivityType == AccountActivityType.Receipt
                ? DrCrMode.Dr
                : DrCrMode.Cr;

            Color foreColor = this.GetForeColor(drCrMode, this.m_Target.MainElements, this.m_Target.TradingDate);

            MainTable.SetTaxClassCellColor(0, columnNames, taxClassCellNames, foreColor);
        }

        /// <summary>
        /// Mirror of the Main case: for Receipt the Match half is Cr; otherwise it is Dr.
        /// </summary>
        private void SetMatchTaxClassCellColor()
        {
            var columnNames = new[] { ColumnName.Items };
            var taxClassCellNames = new[] { CellName.MatchColumn.TaxClassCode, CellName.MatchColumn.TaxClassText };

            var drCrMode = ActivityType == AccountActivityType.Receipt
                ? DrCrMode.Cr
                : DrCrMode.Dr;

            Color foreColor = this.GetForeColor(drCrMode, this.m_Target.MatchElements, this.m_Target.TradingDate);

            MainTable.SetTaxClassCellColor(0, columnNames, taxClassCellNames, foreColor);
        }

        /// <summary>
        /// Builds a fresh master container and asks AccColors for the Dr or Cr colour of these
        /// elements on the trading date.
        /// </summary>
        private Color GetForeColor(DrCrMode drCrMode, BEJournalElements journalElements, IntDate tradingDate)
        {
            var masterContainer = this.m_RelationalMaster.CreateMasterContainer();

            Color foreColor = drCrMode == DrCrMode.Dr
                ? AccColors.TaxClassColors.GetDrForeColor(journalElements, tradingDate, masterContainer)
                : AccColors.TaxClassColors.GetCrForeColor(journalElements, tradingDate, masterContainer);

            return foreColor;
        }

        #endregion Reflect

        /// <summary>
        /// セルが入力された、またはセルからフォーカスが離れた時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="args">イベント情報</param>
        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Splits the key data into modifier bits and key-code bits so that Shift+Tab and
            // Shift+Return can be recognised separately.
            var modifierKeyData = args.KeyData & Keys.Modifiers;
            var keyCodeData = args.KeyData & Keys.KeyCode;

            // Any cause other than a key counts as backward. For keys, Shift with Tab or Return
            // counts, and so does Left on its own, because && binds before ||, so Left needs no
            // modifier.
            bool IsBackward()
            {
                if (args.Cause != ValidatingCause.Key)
                {
                    return true;
                }

                return modifierKeyData == Keys.Shift && (keyCodeData == Keys.Tab || keyCodeData == Keys.Return) || keyCodeData == Keys.Left;
            }

            bool isBackward = IsBackward();

            switch (args.CellName)
            {
                // Each code cell follows one pattern: resolve the typed code against the master
                // and write it into the target on success. Otherwise cancel the entry and pass the
                // backward flag through MoveForCancel.
                case CellName.ItemsColumn.MgrCode:
                    PCABEMgr mgr = this.m_RelationalMaster.GetMgr(args.NewValue.ToString());
                    if (mgr != null)
                    {
                        this.m_Target.InputMgr(mgr);
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MainColumn.KmkCode:
                    // The typed Kmk code replaces the Main Kmk, and the Bu read just before is
                    // restored afterwards, the same way as in the Kmk reference dialog handler.
                    PCABEKmk mainKmk = this.m_RelationalMaster.GetKmk(args.NewValue.ToString());
                    if (mainKmk != null)
                    {
                        PCABEBu currentMainBu = this.m_RelationalMaster.GetBu(this.m_Target.MainElements.BuId);
                        this.m_Target.InputMainKmk(mainKmk, this.m_RelationalMaster.CreateMasterContainer());
                        if (currentMainBu != null)
                        {
                            this.m_Target.MainElements.BuId = currentMainBu.Id;
                        }
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MatchColumn.KmkCode:
                    PCABEKmk matchKmk = this.m_RelationalMaster.GetKmk(args.NewValue.ToString());
                    if (matchKmk != null)
                    {
                        PCABEBu currentMatchBu = this.m_RelationalMaster.GetBu(this.m_Target.MatchElements.BuId);
                        this.m_Target.InputMatchKmk(matchKmk, this.m_RelationalMaster.CreateMasterContainer());
                        if (currentMatchBu != null)
                        {
                            this.m_Target.MatchElements.BuId = currentMatchBu.Id;
                        }
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MainColumn.HojoCode:
                    // The Hojo lookup is scoped by the Kmk Id already stored in the target, so a
                    // Hojo code only resolves once the Kmk cell has been accepted. The Hojo type
                    // keeps a Cyu code typed here from matching.
                    PCABEHojo hojo = this.m_RelationalMaster.GetHojo(this.m_Target.MainElements.KmkId, args.NewValue.ToString(), HojoType.Hojo);
                    if (hojo != null)
                    {
                        this.m_Target.InputMainHojo(hojo, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MainColumn.CyuCode:
                    // Cyu codes resolve under the same stored Kmk but with HojoType.Cyu, and both
                    // kinds go through InputMainHojo.
                    PCABEHojo cyu = this.m_RelationalMaster.GetHojo(this.m_Target.MainElements.KmkId, args.NewValue.ToString(), HojoType.Cyu);
                    if (cyu != null)
                    {
                        this.m_Target.InputMainHojo(cyu, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MatchColumn.HojoCode:
                    PCABEHojo hojoMactch = this.m_RelationalMaster.GetHojo(this.m_Target.MatchElements.KmkId, args.NewValue.ToString(), HojoType.Hojo);
                    if (hojoMactch != null)
                    {
                        this.m_Target.InputMatchHojo(hojoMactch, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MatchColumn.CyuCode:
                    PCABEHojo cyuMatch = this.m_RelationalMaster.GetHojo(this.m_Target.MatchElements.KmkId, args.NewValue.ToString(), HojoType.Cyu);
                    if (cyuMatch != null)
                    {
                        this.m_Target.InputMatchHojo(cyuMatch, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MainColumn.ShoCode:
                    // The Sho lookup is scoped by the stored HojoId, so the Hojo or Cyu level must
                    // already be accepted in the target.
                    PCABEHojo sho = this.m_RelationalMaster.GetSho(this.m_Target.MainElements.HojoId, args.NewValue.ToString());
                    if (sho != null)
                    {
                        this.m_Target.InputMainSho(sho, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MatchColumn.ShoCode:
                    PCABEHojo shoMatch = this.m_RelationalMaster.GetSho(this.m_Target.MatchElements.HojoId, args.NewValue.ToString());
                    if (shoMatch != null)
                    {
                        this.m_Target.InputMatchSho(shoMatch, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MainColumn.BuCode:
                    // Bu codes are resolved within the target's Mgr, so the Mgr Id stored in
                    // m_Target decides which Bu codes are valid here.
                    PCABEBu buMain = this.m_RelationalMaster.GetBu(this.m_Target.MgrId, args.NewValue.ToString());
                    if (buMain != null)
                    {
                        this.m_Target.InputMainBu(buMain, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MatchColumn.BuCode:
                    PCABEBu buMatch = this.m_RelationalMaster.GetBu(this.m_Target.MgrId, args.NewValue.ToString());
                    if (buMatch != null)
                    {
                        this.m_Target.InputMatchBu(buMatch, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MainColumn.TaxClassCode:
                    // Tax class codes resolve without any Kmk scope, and the entry is rejected
                    // only when the code is unknown.
                    PCABETaxClass mainTaxClass = this.m_RelationalMaster.GetTaxClass(args.NewValue.ToString());
                    if (mainTaxClass != null)
                    {
                        this.m_Target.InputMainTaxClass(mainTaxClass, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MatchColumn.TaxClassCode:
                    PCABETaxClass matchTaxClass = this.m_RelationalMaster.GetTaxClass(args.NewValue.ToString());
                    if (matchTaxClass != null)
                    {
                        this.m_Target.InputMatchTaxClass(matchTaxClass, this.m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = isBackward;
                        args.Cancel = true;
                    }

                    break;

                case CellName.MainColumn.TaxCalcMode:
                    // Tax calc mode edits are never cancelled. An emptied list is written to the
                    // target as TaxCalcMode.NULL.
                    TaxCalcMode inputValueInMainTaxCalcMode = args.NewValue == null ? TaxCalcMode.NULL : ((TaxCalcModeSelectItem)args.NewValue).Target;
                    this.m_Target.InputMainTaxCalcMode(inputValueInMainTaxCalcMode, this.m_RelationalMaster.CreateMasterContainer());
                    break;

                case CellName.MatchColumn.TaxCalcMode:
                    TaxCalcMode inputValueInMatchTaxCalcMode = args.NewValue == null ? TaxCalcMode.NULL : ((TaxCalcModeSelectItem)args.NewValue).Target;
                    this.m_Target.InputMatchTaxCalcMode(inputValueInMatchTaxCalcMode, this.m_RelationalMaster.CreateMasterContainer());
                    break;

                #region 摘要

                case CellName.SummaryColumn.Code:
                    // The Rem code cell is only a shortcut. A known code appends its name to the
                    // summary, the cell is always emptied, and the entry is always cancelled.
                    // Example: a valid code followed by Tab gives MoveForCancel false; any other
                    // key, or an empty code, gives true.
                    string remCode = args.NewValue.ToString();
                    BERem remItem = this.m_RelationalMaster.GetRem(remCode);
                    if (remItem != null)
                    {
                        this.m_Target.AppendSummary(remItem.Name);
                    }

                    this.MainTable.SetCellValue(0, CellName.SummaryColumn.Code, string.Empty);
                    args.MoveForCancel = ((args.KeyData != Keys.Tab) || string.IsNullOrEmpty(remCode));
                    args.Cancel = true;
                    break;

                case CellName.SummaryColumn.Summary:
                    // Free text overwrites the summary. Number1 and Number2 are stored as the
                    // typed strings.
                    this.m_Target.OverwriteSummary(args.NewValue.ToString());
                    break;

                case CellName.SummaryColumn.Number1:
                    this.m_Target.InputNumber1(args.NewValue.ToString());
                    break;

                case CellName.SummaryColumn.Number2:
                    this.m_Target.InputNumber2(args.NewValue.ToString());
                    break;

                #endregion 摘要
            }

            // After a summary edit the table is not redrawn, so the summary cell keeps its text as
            // typed instead of being rewritten from the target.
            if (args.CellName != CellName.SummaryColumn.Summary)
            {
                this.RefreshTableValues();
            }

            // Listeners are notified on every validation, including cancelled ones.
            this.OnDataChanged();
        }

        /// <summary>
        /// 「手数料仕訳の設定」が押されたときの処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント情報</param>
        private void ButtonSettingFeeJournal_Click(object sender, System.EventArgs e)
        {
            // A resolvable Mgr is required before the fee dialog can open. Otherwise a warning
            // titled with the parent form's caption is shown and focus goes to the Mgr code cell.
            RequiresItemValidateResult<BEMgr> validateResultMgr = this.ValidateMgr(CellName.ItemsColumn.MgrCode);
            if (!validateResultMgr.Success)
            {
                TormetoMessageBox.ShowExclamation(this, validateResultMgr.ErrorMessage, this.ParentForm.Text);

                this.MainTable.SetCellFocus(0, CellName.ItemsColumn.MgrCode);
                return;
            }

            // The dialog is built with the bound target. The using block disposes it whether or
            // not OK was pressed.
            using (var dialog = new FeeJournalInputDialog(this.m_ClientInfo, this.m_RelationalMaster, this.m_Target))
            {
                dialog.Font = this.Font;
                if (dialog.ShowDialog(this.ParentForm) != DialogResult.OK)
                {
                    return;
                }

                // On OK the dialog copies its values into m_Target, and listeners are notified.
                // The table itself is not redrawn here.
                dialog.GetTargetValues(this.m_Target);
                this.OnDataChanged();
            }
        }

        #endregion 描画

        #region 入力チェック

        /// <inheritdoc/>
        public string ErrorMessage
        {
            // Returns the stored message while it is non-blank. Otherwise it runs the full
            // validation and keeps the result, which also updates m_ErrorCellName.
            get
            {
                if (!string.IsNullOrWhiteSpace(this.m_ErrorMessage))
                {
                    return this.m_ErrorMessage;
                }

                return this.m_ErrorMessage = this.ValidateInputValues();
            }
        }

        /// <inheritdoc/>
        public bool HasError => !string.IsNullOrWhiteSpace(this.m_ErrorMessage = this.ValidateInputValues());

        /// <inheritdoc/>
        public void FocusError()
        {
            // Uses the cell recorded by the most recent validation. After a clean validation that
            // name is empty and nothing is focused.
            if (string.IsNullOrEmpty(this.m_ErrorCellName))
            {
                return;
            }

            this.Focus();
            this.Select();
            this.MainTable.SetCellFocus(0, this.m_ErrorCellName);
        }

        /// <summary>
        /// 入力されたデータをチェックします。
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字</returns>
        private string ValidateInputValues()
        {
            // 口座：会計区分
            RequiresItemValidateResult<PCABEMgr> validateResultMainMgr = this.ValidateMgr(CellName.ItemsColumn.MgrCode);
            // Checks run in a fixed order (Mgr, then the Main levels, then the Match levels) and
            // stop at the first failure, recording that cell for FocusError. Reordering them
            // changes which error the user sees first.
            if (!validateResultMainMgr.Success)
            {
                this.m_ErrorCellName = CellName.ItemsColumn.MgrCode;
                return validateResultMainMgr.ErrorMessage;
            }

            // 口座：口座科目
            RequiresItemValidateResult<PCABEKmk> validateResultMainKmk = this.ValidateKmk(CellName.MainColumn.KmkCode);
            if (!validateResultMainKmk.Success)
            {
                this.m_ErrorCellName = CellName.MainColumn.KmkCode;
                return validateResultMainKmk.ErrorMessage;
            }

            // 口座：口座補助科目
            RequiresItemValidateResult<PCABEHojoSimple> validateResultMainHojo = this.ValidateHojo(validateResultMainKmk.SelectItem, CellName.MainColumn.HojoCode);
            // validateResultMainKmk.SelectItem is non-null here, because a failed Kmk check has
            // already returned, so ValidateHojo and ValidateCyu can read its counts.
            if (!validateResultMainHojo.Success)
            {
                this.m_ErrorCellName = CellName.MainColumn.HojoCode;
                return validateResultMainHojo.ErrorMessage;
            }

            // 口座：口座中科目
            RequiresItemValidateResult<PCABEHojoSimple> validateResultMainCyu = this.ValidateCyu(validateResultMainKmk.SelectItem, CellName.MainColumn.CyuCode);
            if (!validateResultMainCyu.Success)
            {
                this.m_ErrorCellName = CellName.MainColumn.CyuCode;
                return validateResultMainCyu.ErrorMessage;
            }

            // 口座：口座小科目
            RequiresItemValidateResult<PCABEHojoSimple> validateResultMainSho = this.ValidateSho(validateResultMainCyu.SelectItem, CellName.MainColumn.ShoCode);
            // The Sho check uses the Cyu result. When the Kmk has no Cyu level that result carries
            // no item and the Sho check passes.
            if (!validateResultMainSho.Success)
            {
                this.m_ErrorCellName = CellName.MainColumn.ShoCode;
                return validateResultMainSho.ErrorMessage;
            }

            // 口座：口座税区分
            RequiresItemValidateResult<PCABETaxClass> validateResultMainTaxClass = this.ValidateTaxClass(CellName.MainColumn.TaxClassCode);
            if (!validateResultMainTaxClass.Success)
            {
                this.m_ErrorCellName = CellName.MainColumn.TaxClassCode;
                return validateResultMainTaxClass.ErrorMessage;
            }

            // 口座：口座税計算
            RequiresItemValidateResult<TaxCalcMode> validateResultMainTaxCalcMode = this.ValidateTaxCalcMode(CellName.MainColumn.TaxCalcMode);
            if (!validateResultMainTaxCalcMode.Success)
            {
                this.m_ErrorCellName = CellName.MainColumn.TaxCalcMode;
                return validateResultMainTaxCalcMode.ErrorMessage;
            }

            // 口座：口座事業
            RequiresItemValidateResult<PCABEBu> validateResultMainBu = this.ValidateBu(CellName.MainColumn.BuCode);
            if (!validateResultMainBu.Success)
            {
                this.m_ErrorCellName = CellName.MainColumn.BuCode;
                return validateResultMainBu.ErrorMessage;
            }

            // 相手科目
            RequiresItemValidateResult<PCABEKmk> validateResultMatchKmk = this.ValidateKmk(CellName.MatchColumn.KmkCode);
            // The Match half repeats the Main checks on the Match cells, with the same order and
            // the same early return.
            if (!validateResultMatchKmk.Success)
            {
                this.m_ErrorCellName = CellName.MatchColumn.KmkCode;
                return validateResultMatchKmk.ErrorMessage;
            }

            // 相手補助科目
            RequiresItemValidateResult<PCABEHojoSimple> validateResultMatchHojo = this.ValidateHojo(validateResultMatchKmk.SelectItem, CellName.MatchColumn.HojoCode);
            if (!validateResultMatchHojo.Success)
            {
                this.m_ErrorCellName = CellName.MatchColumn.HojoCode;
                return validateResultMatchHojo.ErrorMessage;
            }

            // 相手中科目
            RequiresItemValidateResult<PCABEHojoSimple> validateResultMatchCyu = this.ValidateCyu(validateResultMatchKmk.SelectItem, CellName.MatchColumn.CyuCode);
            if (!validateResultMatchCyu.Success)
            {
                this.m_ErrorCellName = CellName.MatchColumn.CyuCode;
                return validateResultMatchCyu.ErrorMessage;
            }

            // 相手小科目
            RequiresItemValidateResult<PCABEHojoSimple> validateResultMatchSho = this.ValidateSho(validateResultMatchCyu.SelectItem, CellName.MatchColumn.ShoCode);
            if (!validateResultMatchSho.Success)
            {
                this.m_ErrorCellName = CellName.MatchColumn.ShoCode;
                return validateResultMatchSho.ErrorMessage;
            }

            // 相手税区分
            RequiresItemValidateResult<PCABETaxClass> validateResultMatchTaxClass = this.ValidateTaxClass(CellName.MatchColumn.TaxClassCode);
            if (!validateResultMatchTaxClass.Success)
            {
                this.m_ErrorCellName = CellName.MatchColumn.TaxClassCode;
                return validateResultMatchTaxClass.ErrorMessage;
            }

            // 相手税計算
            RequiresItemValidateResult<TaxCalcMode> validateResultMatchTaxCalcMode = this.ValidateTaxCalcMode(CellName.MatchColumn.TaxCalcMode);
            if (!validateResultMatchTaxCalcMode.Success)
            {
                this.m_ErrorCellName = CellName.MatchColumn.TaxCalcMode;
                return validateResultMatchTaxCalcMode.ErrorMessage;
            }

            // 相手事業
            RequiresItemValidateResult<PCABEBu> validateResultMatchBu = this.ValidateBu(CellName.MatchColumn.BuCode);
            if (!validateResultMatchBu.Success)
            {
                this.m_ErrorCellName = CellName.MatchColumn.BuCode;
                return validateResultMatchBu.ErrorMessage;
            }

            // A clean pass clears the error cell, so FocusError does nothing afterwards.
            this.m_ErrorCellName = string.Empty;
            return string.Empty;
        }

        /// <summary>
        /// Resolves the Kmk from the cell text and reports the cell's item name when
        /// BEKmk.IsNullOrEmpty rejects the result.
        /// </summary>
        private RequiresItemValidateResult<BEKmk> ValidateKmk(string cellName)
        {
            PCABEKmk data = this.m_RelationalMaster.GetKmk(this.GetCellValue(cellName));

            if (BEKmk.IsNullOrEmpty(data))
            {
                return new RequiresItemValidateResult<BEKmk>(CellName.ConvertToItemName(cellName));
            }

            return new RequiresItemValidateResult<BEKmk>(data);
        }

        /// <summary>
        /// A Kmk with HojoCount 0 needs no Hojo, so this returns success with no item. Otherwise
        /// the code must resolve as a Hojo-type entry under that Kmk.
        /// </summary>
        private RequiresItemValidateResult<PCABEHojoSimple> ValidateHojo(PCABEKmk kmk, string cellName)
        {
            if (kmk.HojoCount == 0)
            {
                // 空でも正常終了させる
                return new RequiresItemValidateResult<PCABEHojoSimple>();
            }

            PCABEHojoSimple data = this.m_RelationalMaster.GetHojo(kmk.Id, this.GetCellValue(cellName), HojoType.Hojo);

            return BEHojoSimple.IsNullOrEmpty(data)
                ? new RequiresItemValidateResult<PCABEHojoSimple>(CellName.ConvertToItemName(cellName))
                : new RequiresItemValidateResult<PCABEHojoSimple>(data);
        }

        /// <summary>
        /// Same rule for the Cyu level: CyuCount 0 returns success without an item, otherwise the
        /// code must resolve as a Cyu-type entry under the Kmk.
        /// </summary>
        private RequiresItemValidateResult<PCABEHojoSimple> ValidateCyu(PCABEKmk kmk, string cellName)
        {
            if (kmk.CyuCount == 0)
            {
                // 空でも正常終了させる
                return new RequiresItemValidateResult<PCABEHojoSimple>();
            }

            PCABEHojoSimple data = this.m_RelationalMaster.GetHojo(kmk.Id, this.GetCellValue(cellName), HojoType.Cyu);

            return BEHojoSimple.IsNullOrEmpty(data)
                ? new RequiresItemValidateResult<PCABEHojoSimple>(CellName.ConvertToItemName(cellName))
                : new RequiresItemValidateResult<PCABEHojoSimple>(data);
        }

        /// <summary>
        /// Sho is required only when a Cyu was resolved and its ShoCount is above zero. Example: a
        /// Kmk with Hojo entries and no Cyu leaves cyu null, so Sho passes whatever the cell holds.
        /// </summary>
        private RequiresItemValidateResult<PCABEHojoSimple> ValidateSho(PCABEHojoSimple cyu, string cellName)
        {
            if (cyu == null || cyu != null && cyu.ShoCount == 0)
            {
                // 空でも正常終了させる
                return new RequiresItemValidateResult<PCABEHojoSimple>();
            }

            PCABEHojoSimple data = this.m_RelationalMaster.GetSho(cyu.Id, this.GetCellValue(cellName));

            return BEHojoSimple.IsNullOrEmpty(data)
                ? new RequiresItemValidateResult<PCABEHojoSimple>(CellName.ConvertToItemName(cellName))
                : new RequiresItemValidateResult<PCABEHojoSimple>(data);
        }

        /// <summary>
        /// A tax class is always required on both halves. The cell text must resolve to an entry
        /// that BETaxClass.IsNullOrEmpty accepts.
        /// </summary>
        private RequiresItemValidateResult<PCABETaxClass> ValidateTaxClass(string cellName)
        {
            PCABETaxClass data = this.m_RelationalMaster.GetTaxClass(this.GetCellValue(cellName));

            return BETaxClass.IsNullOrEmpty(data)
                ? new RequiresItemValidateResult<PCABETaxClass>(CellName.ConvertToItemName(cellName))
                : new RequiresItemValidateResult<PCABETaxClass>(data);
        }

        /// <summary>
        /// The tax calc mode is always required: an unselected list reads as NULL and fails.
        /// </summary>
        private RequiresItemValidateResult<TaxCalcMode> ValidateTaxCalcMode(string cellName)
        {
            TaxCalcMode data = this.GetTaxCalcModeCellValue(cellName);

            return data == TaxCalcMode.NULL
                ? new RequiresItemValidateResult<TaxCalcMode>(CellName.ConvertToItemName(cellName))
                : new RequiresItemValidateResult<TaxCalcMode>(data);
        }

        /// <summary>
        /// The Mgr fails only when the lookup returns null. The fee button uses this check too.
        /// </summary>
        private RequiresItemValidateResult<PCABEMgr> ValidateMgr(string cellName)
        {
            PCABEMgr data = this.m_RelationalMaster.GetMgr(this.GetCellValue(cellName));

            return data == null
                ? new RequiresItemValidateResult<PCABEMgr>(CellName.ConvertToItemName(cellName))
                : new RequiresItemValidateResult<PCABEMgr>(data);
        }

        /// <summary>
        /// Bu is checked only when the Bu row exists and the cell is enabled. Disabled cells pass
        /// even if empty. The code is resolved within the target's Mgr.
        /// </summary>
        private RequiresItemValidateResult<PCABEBu> ValidateBu(string cellName)
        {
            if (!DisplaysBuRow(this.m_RelationalMaster.Comp))
            {
                // テーブルに存在しない場合は空でも正常終了させる
                return new RequiresItemValidateResult<PCABEBu>();
            }

            // セルが入力できない場合は空でも正常終了させる
            if (!this.MainTable.BodyColumns.GetCell(cellName).Enabled)
            {
                return new RequiresItemValidateResult<PCABEBu>();
            }

            PCABEBu data = this.m_RelationalMaster.GetBu(this.m_Target.MgrId, this.GetCellValue(cellName));

            return BEBu.IsNullOrEmpty(data)
                ? new RequiresItemValidateResult<PCABEBu>(CellName.ConvertToItemName(cellName))
                : new RequiresItemValidateResult<PCABEBu>(data);
        }

        /// <summary>
        /// 必須項目の検証結果を表すクラスです。
        /// </summary>
        /// <typeparam name="T">選択されたアイテム</typeparam>
        private class RequiresItemValidateResult<T>
        {
            /// <summary>
            /// Success result with no selected item, used when a level is not required.
            /// </summary>
            public RequiresItemValidateResult()
            {
            }

            /// <summary>
            /// Success result carrying the resolved entity, which later checks read through
            /// SelectItem.
            /// </summary>
            public RequiresItemValidateResult(T selectedItem)
            {
                this.SelectItem = selectedItem;
            }

            /// <summary>
            /// Failure result whose message is the item name followed by a fixed prompt suffix.
            /// Success is judged purely by this message being non-empty.
            /// </summary>
            public RequiresItemValidateResult(string errorItemName)
            {
                this.ErrorMessage = errorItemName + "を入力してください。";
            }

            /// <summary>
            /// 選択されたアイテム
            /// </summary>
            public T SelectItem { get; }

            /// <summary>
            /// エラーメッセージ
            /// </summary>
            public string ErrorMessage { get; }

            /// <summary>
            /// 正常終了であるか
            /// </summary>
            public bool Success => string.IsNullOrEmpty(this.ErrorMessage);
        }

        #endregion 入力チェック

        #region Target変換

        /// <inheritdoc/>
        public BEReceivedJournal GetTargetValues(BEReceivedJournal target)
        {
            // Reads the cells, not m_Target, into the given object. Codes that do not resolve
            // store 0. When a half's Kmk does not resolve, that half's Kmk, Hojo, Sho, tax fields
            // are left untouched in target.
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(target));
            }

            // 口座
            PCABEKmk mainKmk = this.m_RelationalMaster.GetKmk(this.GetCellValue(CellName.MainColumn.KmkCode));
            if (mainKmk != null)
            {
                target.MainElements.KmkId = mainKmk.Id;
                string hojoCellName;
                HojoType hojoType;
                // The Kmk's CombineType decides whether the Hojo-level Id comes from the Hojo code
                // cell or the Cyu code cell.
                if (mainKmk.CombineType == KmkCombineMode.Hojo)
                {
                    hojoCellName = CellName.MainColumn.HojoCode;
                    hojoType = HojoType.Hojo;
                }
                else
                {
                    hojoCellName = CellName.MainColumn.CyuCode;
                    hojoType = HojoType.Cyu;
                }

                // A Hojo-level Id of 0 is then used as the scope for the Sho lookup, which is
                // expected to find nothing.
                target.MainElements.HojoId = this.m_RelationalMaster.GetHojo(mainKmk.Id, this.GetCellValue(hojoCellName), hojoType)?.Id ?? 0;
                target.MainElements.ShoId = this.m_RelationalMaster.GetSho(target.MainElements.HojoId, this.GetCellValue(CellName.MainColumn.ShoCode))?.Id ?? 0;
                // An unresolved tax class code stores 0; ValidateInputValues reports it on OK.
                target.MainElements.TaxClassId = this.m_RelationalMaster.GetTaxClass(this.GetCellValue(CellName.MainColumn.TaxClassCode))?.Id ?? 0;
                target.MainElements.TaxCalcMode = this.GetTaxCalcModeCellValue(CellName.MainColumn.TaxCalcMode);
            }

            // Where a Bu is required, its Id comes from the Bu cell resolved within m_Target's
            // Mgr. Elsewhere the Id already held by m_Target is copied over unchanged.
            if (this.RequiredInputBu(mainKmk))
            {
                target.MainElements.BuId = this.m_RelationalMaster.GetBu(this.m_Target.MgrId, this.GetCellValue(CellName.MainColumn.BuCode))?.Id ?? 0;
            }
            else
            {
                target.MainElements.BuId = this.m_Target.MainElements.BuId;
            }

            // 相手
            PCABEKmk matchKmk = this.m_RelationalMaster.GetKmk(this.GetCellValue(CellName.MatchColumn.KmkCode));
            if (matchKmk != null)
            {
                target.MatchElements.KmkId = matchKmk.Id;
                string hojoCellName;
                HojoType hojoType;
                if (matchKmk.CombineType == KmkCombineMode.Hojo)
                {
                    hojoCellName = CellName.MatchColumn.HojoCode;
                    hojoType = HojoType.Hojo;
                }
                else
                {
                    hojoCellName = CellName.MatchColumn.CyuCode;
                    hojoType = HojoType.Cyu;
                }

                target.MatchElements.HojoId = this.m_RelationalMaster.GetHojo(matchKmk.Id, this.GetCellValue(hojoCellName), hojoType)?.Id ?? 0;
                target.MatchElements.ShoId = this.m_RelationalMaster.GetSho(target.MatchElements.HojoId, this.GetCellValue(CellName.MatchColumn.ShoCode))?.Id ?? 0;
                target.MatchElements.TaxClassId = this.m_RelationalMaster.GetTaxClass(this.GetCellValue(CellName.MatchColumn.TaxClassCode))?.Id ?? 0;
                target.MatchElements.TaxCalcMode = this.GetTaxCalcModeCellValue(CellName.MatchColumn.TaxCalcMode);
            }

            if (this.RequiredInputBu(matchKmk))
            {
                target.MatchElements.BuId = this.m_RelationalMaster.GetBu(this.m_Target.MgrId, this.GetCellValue(CellName.MatchColumn.BuCode))?.Id ?? 0;
            }
            else
            {
                target.MatchElements.BuId = this.m_Target.MatchElements.BuId;
            }

            // 仕訳摘要
            target.JournalSummary.SummaryText = this.GetCellValue(CellName.SummaryColumn.Summary);
            target.JournalSummary.Number1 = this.GetCellValue(CellName.SummaryColumn.Number1);
            target.JournalSummary.Number2 = this.GetCellValue(CellName.SummaryColumn.Number2);

            return target;
        }

        /// <summary>
        /// ターゲットのセル値を取得します。
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <returns>セル値</returns>
        private string GetCellValue(string cellName)
        {
            // Single reader for text cells: the cell value's ToString, or an empty string when the
            // cell is null.
            return this.MainTable.GetCellValue(0, cellName)?.ToString() ?? string.Empty;
        }

        private TaxCalcMode GetTaxCalcModeCellValue(string cellName)
        {
            // Only the two tax calc mode list cells hold TaxCalcModeSelectItem values, so any
            // other name is rejected before the cast.
            if (!Equals(cellName, CellName.MainColumn.TaxCalcMode) && !Equals(cellName, CellName.MatchColumn.TaxCalcMode))
            {
                throw AccExceptionFactory.CreateInvalidOperationException(nameof(cellName));
            }

            object value = this.MainTable.GetCellValue(0, cellName);

            return value == null ? TaxCalcMode.NULL : ((TaxCalcModeSelectItem)value).Target;
        }

        #endregion Target変換

        /// <summary>
        /// プリエントリ発生時に自らを持つフォームに通知します。
        /// </summary>
        [Browsable(false)]
        public event EventHandler PreEnter;

        /// <summary>
        /// ステータスバーのメッセージをテーブルのカーソル応じたものに変更します。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void MainTable_PreEnter(object sender, EventArgs e)
        {
            // Takes the table's standard message for the cell being entered and raises PreEnter so
            // that the host re-reads GetStandardMessage.
            this.m_StatusMessage = this.MainTable.GetStandardMessage();
            this.PreEnter?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// テーブルからフォーカスが外れたとき、ステータスバーのメッセージを消去します。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void MainTable_Leave(object sender, EventArgs e)
        {
            // Leaving the table resets the message to a single space and raises the same PreEnter
            // event so that the host picks up the cleared text.
            this.m_StatusMessage = " ";
            this.PreEnter?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        public string GetStandardMessage()
        {
            return this.m_StatusMessage;
        }

        /// <summary>
        /// テーブルに、事業行を表示するか否かを調べる処理です。
        /// </summary>
        /// <returns>事業行を表示するならば true</returns>
        private static bool DisplaysBuRow(BEComp comp)
        {
            // NotManage hides the Bu row, PLKmk and AllKmk show it, and any other value throws.
            // Layout, width, reflection and validation code all ask this same question.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, comp);

            switch (comp.BuManageMode)
            {
                case BuManageMode.NotManage:
                    return false;

                case BuManageMode.PLKmk:
                case BuManageMode.AllKmk:
                    return true;
            }

            throw AccExceptionFactory.CreateInvalidEnumException(nameof(BuManageMode));
        }

        /// <summary>
        /// フォーカスを入力ターゲットの先頭セルに移します。
        /// </summary>
        public void FocusFirstCell()
        {
            // Focuses this control and then the Main Kmk code cell, the first input of the entry
            // sequence.
            this.Focus();
            this.Select();
            this.MainTable.SetCellFocus(0, CellName.MainColumn.KmkCode);
        }

        /// <summary>
        /// テーブルやパネルのサイズが変更されたとき、テーブルやパネルのサイズを調節します。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void MainTable_SizeChanged(object sender, EventArgs e)
        {
            // Keeps this control as wide as the table plus the fee panel and as tall as the table,
            // so that it follows AdjustSize results.
            this.Width = this.MainTable.Width + this.FeePanel.Width;
            this.Height = this.MainTable.Height;
        }

        #region コンポーネント

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the reference dialogs that Initialize added to
            // it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the table, the layout panel and the fee panel with its guide label and button.
        /// It also wires the table events: reference-button clicks and F8 share one handler,
        /// alongside cell validation and size changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainTable = new TormetoTable();
            this.TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.FeePanel = new TormetoPanel();
            this.GuideLabel = new TormetoGuideLabel();
            this.ButtonInputFeeJournal = new TormetoButton();
            this.TableLayoutPanel.SuspendLayout();
            this.FeePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTable
            // 
            this.MainTable.BodyRowCount = 1;
            this.MainTable.BodyTextHeight = 5F;
            this.MainTable.ContextMenu = null;
            this.MainTable.HeadContextMenu = null;
            this.MainTable.ImeMode = ImeMode.Disable;
            this.MainTable.Location = new Point(0, 0);
            this.MainTable.Margin = new Padding(0);
            this.MainTable.Name = "MainTable";
            this.MainTable.SelectedMultiArea = new Rectangle[0];
            this.MainTable.Size = new Size(558, 122);
            this.MainTable.TabIndex = 0;
            this.MainTable.ClickRefButton += new CellEventHandler(this.MainTable_ClickRefButton);
            this.MainTable.ValidatingCell += new CancelCellEventHandler(this.MainTable_ValidatingCell);
            this.MainTable.ClickF8Key += new CellEventHandler(this.MainTable_ClickRefButton);
            this.MainTable.SizeChanged += new EventHandler(this.MainTable_SizeChanged);
            // 
            // TableLayoutPanel
            // 
            this.TableLayoutPanel.AutoSize = true;
            this.TableLayoutPanel.ColumnCount = 2;
            this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel.Controls.Add(this.MainTable, 0, 0);
            this.TableLayoutPanel.Controls.Add(this.FeePanel, 1, 0);
            this.TableLayoutPanel.Dock = DockStyle.Fill;
            this.TableLayoutPanel.Location = new Point(0, 0);
            this.TableLayoutPanel.Margin = new Padding(0);
            this.TableLayoutPanel.Name = "TableLayoutPanel";
            this.TableLayoutPanel.RowCount = 1;
            this.TableLayoutPanel.RowStyles.Add(new RowStyle());
            this.TableLayoutPanel.Size = new Size(892, 125);
            this.TableLayoutPanel.TabIndex = 1;
            // 
            // FeePanel
            // 
            this.FeePanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.FeePanel.AutoSize = true;
            this.FeePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.FeePanel.Controls.Add(this.GuideLabel);
            this.FeePanel.Controls.Add(this.ButtonInputFeeJournal);
            this.FeePanel.Location = new Point(558, 0);
            this.FeePanel.Margin = new Padding(0);
            this.FeePanel.Name = "FeePanel";
            this.FeePanel.Padding = new Padding(0);
            this.FeePanel.Size = new Size(334, 48);
            this.FeePanel.TabIndex = 3;
            // 
            // GuideLabel
            // 
            this.GuideLabel.BackColor = Color.FromArgb(243, 247, 251);
            this.GuideLabel.ForeColor = Color.Black;
            this.GuideLabel.Location = new Point(9, 25);
            this.GuideLabel.MaxTextLength = 50;
            this.GuideLabel.Name = "GuideLabel";
            this.GuideLabel.Size = new Size(325, 20);
            this.GuideLabel.TabIndex = 2;
            this.GuideLabel.Text = "入金手数料が当方負担の場合の手数料を入力します。";
            // 
            // ButtonInputFeeJournal
            // 
            this.ButtonInputFeeJournal.Location = new Point(9, 0);
            this.ButtonInputFeeJournal.MaxTextLength = 23;
            this.ButtonInputFeeJournal.Name = "ButtonInputFeeJournal";
            this.ButtonInputFeeJournal.Size = new Size(138, 22);
            this.ButtonInputFeeJournal.TabIndex = 1;
            this.ButtonInputFeeJournal.Text = "手数料仕訳の設定(&F)...";
            this.ButtonInputFeeJournal.UseVisualStyleBackColor = true;
            this.ButtonInputFeeJournal.Click += new EventHandler(this.ButtonSettingFeeJournal_Click);
            // 
            // InputJournalElementsPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TableLayoutPanel);
            this.Name = "InputJournalElementsPanel";
            this.Size = new Size(892, 125);
            this.TableLayoutPanel.ResumeLayout(false);
            this.TableLayoutPanel.PerformLayout();
            this.FeePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion コンポーネント

        /// <summary>
        /// 仕訳入力で使用される税計算区分のListセルアイテムのクラスです。
        /// </summary>
        private class TaxCalcModeSelectItem
        {
            /// <summary>
            /// 現在、セルが持つ値
            /// </summary>
            public TaxCalcMode Target { get; }

            /// <summary>
            /// Wraps one TaxCalcMode so that the list cell can show it and later hand it back
            /// through Target.
            /// </summary>
            public TaxCalcModeSelectItem(TaxCalcMode taxCalcMode)
            {
                this.Target = taxCalcMode;
            }

            /// <summary>
            /// Display text is the numeric enum value, a colon, and the enum's field text from
            /// TermTool. Modes other than the three offered in the list throw.
            /// </summary>
            public override string ToString()
            {
                switch (this.Target)
                {
                    case TaxCalcMode.taxable:
                        return (int)this.Target + ":" + TermTool.GetEnumFieldText(this.Target);

                    case TaxCalcMode.nonTaxable:
                        return (int)this.Target + ":" + TermTool.GetEnumFieldText(this.Target);

                    case TaxCalcMode.exempt:
                        return (int)this.Target + ":" + TermTool.GetEnumFieldText(this.Target);

                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException(nameof(this.Target));
                }
            }

            /// <summary>
            /// Equality by Target means a new item built by ReflectTaxCalcMode compares equal to
            /// the matching entry in SelectItems.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is TaxCalcModeSelectItem item))
                {
                    return false;
                }

                return this.Target == item.Target;
            }

            /// <summary>
            /// Hashes by Target to stay consistent with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return this.Target.GetHashCode();
            }
        }

        /// <summary>
        /// テーブルの固定文字列を表す定数クラス
        /// </summary>
        private static class ColumnText
        {
            /// <summary>
            /// Empty header text used over the caption column.
            /// </summary>
            public const string Blank = "";
            public const string Main = "口\u3000座";
            public const string Match = "相\u3000手";
            public const string Summary = "仕訳摘要";
            public const string Kmk = "主科目";
            public const string Hojo = "補助・中科目";
            public const string Sho = "小科目";
            public const string TaxClass = "税区分";
            public const string TaxClacMode = "税計算";
            /// <summary>
            /// These two come from TermTool at run time. A const needs a compile-time value, so
            /// they are static readonly.
            /// </summary>
            public static readonly string Mgr = TermTool.会計区分;
            public static readonly string Bu = TermTool.事業;
        }

        /// <summary>
        /// 入力ボディの高さを表す定数クラス
        /// </summary>
        private static class CellHeight
        {
            /// <summary>
            /// （入力ボディの高さ）
            /// 事業が使用されない会社に使用
            /// </summary>
            public const float SixRow = 6;

            /// <summary>
            /// （入力ボディの高さ）
            /// 事業が使用される会社に使用
            /// </summary>
            public const float SevenRows = 7;
        }

        /// <summary>
        /// テーブルのカラムの名前の一部を表す定数クラス
        /// </summary>
        private static class ColumnName
        {
            /// <summary>
            /// 装飾カラムのみのボディカラムに使用
            /// </summary>
            public const string Caption = nameof(Caption);

            /// <summary>
            /// 口座と相手のカラムを含むボディカラムに使用
            /// </summary>
            public const string Items = nameof(Items);

            /// <summary>
            /// 摘要カラムを含むボディカラムに使用
            /// </summary>
            public const string Summary = nameof(Summary);
        }

        /// <summary>
        /// テーブルのセルの名前の一部を表す定数クラス
        /// </summary>
        private static class CellName
        {
            /// <summary>
            /// Maps a Hojo or Cyu code cell to the Kmk code cell of the same half. Any other name
            /// throws.
            /// </summary>
            public static string GetPairKmkCodeCellName(string hojoCodeCellName)
            {
                switch (hojoCodeCellName)
                {
                    case CellName.MainColumn.HojoCode:
                    case CellName.MainColumn.CyuCode:
                        return CellName.MainColumn.KmkCode;

                    case CellName.MatchColumn.HojoCode:
                    case CellName.MatchColumn.CyuCode:
                        return CellName.MatchColumn.KmkCode;

                    default:
                        throw AccExceptionFactory.CreateInvalidOperationException(nameof(hojoCodeCellName));
                }
            }

            /// <summary>
            /// Maps a Sho code cell to the Cyu code cell of the same half.
            /// CreateKmkHojoRefDialogCondition then maps that cell to its Kmk cell.
            /// </summary>
            public static string GetPairCyuCodeCellName(string shoCodeCellName)
            {
                switch (shoCodeCellName)
                {
                    case CellName.MainColumn.ShoCode:
                        return CellName.MainColumn.CyuCode;

                    case CellName.MatchColumn.ShoCode:
                        return CellName.MatchColumn.CyuCode;

                    default:
                        throw AccExceptionFactory.CreateInvalidOperationException(nameof(shoCodeCellName));
                }
            }

            /// <summary>
            /// Gives the item name used in validation messages. Code and text cells of the same
            /// item share one name, and a cell outside the mapping throws.
            /// </summary>
            public static string ConvertToItemName(string cellName)
            {
                switch (cellName)
                {
                    case CellName.ItemsColumn.MgrCode:
                    case CellName.ItemsColumn.MgrText:
                        return TermTool.会計区分;

                    case CellName.MainColumn.KmkCode:
                    case CellName.MainColumn.KmkText:
                        return "口座主科目";

                    case CellName.MainColumn.HojoCode:
                    case CellName.MainColumn.HojoText:
                    case CellName.MainColumn.CyuCode:
                        return "口座補助・中科目";

                    case CellName.MainColumn.ShoCode:
                    case CellName.MainColumn.ShoText:
                        return "口座小科目";

                    case CellName.MainColumn.TaxClassCode:
                    case CellName.MainColumn.TaxClassText:
                        return "口座税区分";

                    case CellName.MainColumn.TaxCalcMode:
                        return "口座税計算";

                    case CellName.MainColumn.BuCode:
                    case CellName.MainColumn.BuText:
                        return "口座" + TermTool.事業;

                    case CellName.MatchColumn.KmkCode:
                    case CellName.MatchColumn.KmkText:
                        return "相手主科目";

                    case CellName.MatchColumn.HojoCode:
                    case CellName.MatchColumn.HojoText:
                    case CellName.MatchColumn.CyuCode:
                        return "相手補助・中科目";

                    case CellName.MatchColumn.ShoCode:
                    case CellName.MatchColumn.ShoText:
                        return "相手小科目";

                    case CellName.MatchColumn.TaxClassCode:
                    case CellName.MatchColumn.TaxClassText:
                        return "相手税区分";

                    case CellName.MatchColumn.TaxCalcMode:
                        return "相手税計算";

                    case CellName.MatchColumn.BuCode:
                    case CellName.MatchColumn.BuText:
                        return "相手" + TermTool.事業;

                    case CellName.SummaryColumn.Summary:
                    case CellName.SummaryColumn.Code:
                        return "仕訳摘要";

                    default:
                        throw AccExceptionFactory.CreateInvalidOperationException(nameof(cellName));
                }
            }

            /// <summary>
            /// 口座列のカラムの名前の一部を表す定数クラス
            /// </summary>
            public static class MainColumn
            {
                /// <summary>
                /// 科目のコードセルに使用
                /// </summary>
                public const string KmkCode = "KmkCodeMain";

                /// <summary>
                /// 科目のテキストセルに使用
                /// </summary>
                public const string KmkText = "KmkTextMain";

                /// <summary>
                /// 補助科目のコードセルに使用
                /// </summary>
                public const string HojoCode = "HojoCodeMain";

                /// <summary>
                /// 補助科目のテキストセルに使用
                /// </summary>
                public const string HojoText = "HojoTextMain";

                /// <summary>
                /// 中科目のコードセルに使用
                /// </summary>
                public const string CyuCode = "CyuCodeMain";

                /// <summary>
                /// 小科目のコードセルに使用
                /// </summary>
                public const string ShoCode = "ShoCodeMain";

                /// <summary>
                /// 小科目のテキストセルに使用
                /// </summary>
                public const string ShoText = "ShoTextMain";

                /// <summary>
                /// 税区分のコードセルに使用
                /// </summary>
                public const string TaxClassCode = "TaxClassCodeMain";

                /// <summary>
                /// 税区分のテキストセルに使用
                /// </summary>
                public const string TaxClassText = "TaxClassTextMain";

                /// <summary>
                /// 税計算区分に使用
                /// </summary>
                public const string TaxCalcMode = "TaxCalcModeMain";

                /// <summary>
                /// 事業のコードセルに使用
                /// </summary>
                public const string BuCode = "BuCodeMain";

                /// <summary>
                /// 事業のテキストセルに使用
                /// </summary>
                public const string BuText = "BuTextMain";

                /// <summary>
                /// Checks membership in the 12 Main cell names. GetElementType relies on this to
                /// route input to the Main half.
                /// </summary>
                public static bool Containts(string cellName)
                {
                    return new[]
                    {
                        KmkCode,
                        KmkText,
                        HojoCode,
                        HojoText,
                        CyuCode,
                        ShoCode,
                        ShoText,
                        TaxClassCode,
                        TaxClassText,
                        TaxCalcMode,
                        BuCode,
                        BuText
                    }.Contains(cellName);
                }
            }

            /// <summary>
            /// 相手列のカラムの名前の一部を表す定数クラス
            /// </summary>
            public static class MatchColumn
            {
                /// <summary>
                /// 科目のコードセルに使用
                /// </summary>
                public const string KmkCode = "KmkCodeMatch";

                /// <summary>
                /// 科目のテキストセルに使用
                /// </summary>
                public const string KmkText = "KmkTextMatch";

                /// <summary>
                /// 補助科目のコードセルに使用
                /// </summary>
                public const string HojoCode = "HojoCodeMatch";

                /// <summary>
                /// 補助科目のテキストセルに使用
                /// </summary>
                public const string HojoText = "HojoTextMatch";

                /// <summary>
                /// 中科目のコードセルに使用
                /// </summary>
                public const string CyuCode = "CyuCodeMatch";

                /// <summary>
                /// 小科目のコードセルに使用
                /// </summary>
                public const string ShoCode = "ShoCodeMatch";

                /// <summary>
                /// 小科目のテキストセルに使用
                /// </summary>
                public const string ShoText = "ShoTextMatch";

                /// <summary>
                /// 税区分のコードセルに使用
                /// </summary>
                public const string TaxClassCode = "TaxClassCodeMatch";

                /// <summary>
                /// 税区分のテキストセルに使用
                /// </summary>
                public const string TaxClassText = "TaxClassTextMatch";

                /// <summary>
                /// 税計算区分に使用
                /// </summary>
                public const string TaxCalcMode = "TaxCalcModeMatch";

                /// <summary>
                /// 事業のコードセルに使用
                /// </summary>
                public const string BuCode = "BuCodeMatch";

                /// <summary>
                /// 事業のテキストセルに使用
                /// </summary>
                public const string BuText = "BuTextMatch";

                /// <summary>
                /// The same 12-name check for the Match half. Mgr and summary cells are in neither
                /// set.
                /// </summary>
                public static bool Containts(string cellName)
                {
                    return new[]
                    {
                        KmkCode,
                        KmkText,
                        HojoCode,
                        HojoText,
                        CyuCode,
                        ShoCode,
                        ShoText,
                        TaxClassCode,
                        TaxClassText,
                        TaxCalcMode,
                        BuCode,
                        BuText
                    }.Contains(cellName);
                }
            }

            /// <summary>
            /// 装飾カラムのみのボディカラム（項目名）に含まれるカラムの名前の一部を表す定数クラス
            /// </summary>
            public static class CaptionColumn
            {
                /// <summary>
                /// 「主科目」に使用
                /// </summary>
                public const string Kmk = "KmkCaption";

                /// <summary>
                /// 「中科目・補助科目」に使用
                /// </summary>
                public const string Hojo = "HojoCaption";

                /// <summary>
                /// 「小科目」に使用
                /// </summary>
                public const string Sho = "ShoCaption";

                /// <summary>
                /// 「税区分」に使用
                /// </summary>
                public const string TaxClass = "TaxClassCaption";

                /// <summary>
                /// 「税計算」に使用
                /// </summary>
                public const string TaxCalcMode = "TaxCalcModeCaption";

                /// <summary>
                /// 「会計区分」に使用
                /// </summary>
                public const string Mgr = "MgrCaption";

                /// <summary>
                /// 「事業」に使用
                /// </summary>
                public const string Bu = "BuCaption";
            }

            /// <summary>
            /// 口座と相手のカラムを含むボディカラム（項目名）に含まれるカラムの名前の一部を表す定数クラス
            /// </summary>
            public static class ItemsColumn
            {
                /// <summary>
                /// 会計区分のコードセルに使用
                /// </summary>
                public const string MgrCode = "MgrCode";

                /// <summary>
                /// 会計区分のテキストセルに使用
                /// </summary>
                public const string MgrText = "MgrText";
            }

            /// <summary>
            /// 摘要カラム（項目名）に含まれるカラムの名前の一部を表す定数クラス
            /// </summary>
            public static class SummaryColumn
            {
                /// <summary>
                /// 仕訳摘要に使用
                /// </summary>
                public const string Summary = "Summary";

                /// <summary>
                /// 摘要のコードセルに使用
                /// </summary>
                public const string Code = "RemCode";

                /// <summary>
                /// 金額1のセルに使用
                /// </summary>
                public const string Number1 = "Number1";

                /// <summary>
                /// 金額2のセルに使用
                /// </summary>
                public const string Number2 = "Number2";

                /// <summary>
                /// 摘要内のブランク用のセルに使用
                /// </summary>
                public const string Blank = "Blank";
            }
        }

        /// <summary>
        /// テーブルのセル幅を調節するためのクラスです。
        /// </summary>
        private class CellWidth
        {
            /// <summary>
            /// テキストセルの余白
            /// </summary>
            private const int Margin = 4;

            /// <summary>
            /// コードセルの余白
            /// </summary>
            private const int CodeCellMargin = 2;

            /// <summary>
            /// キャプション列のセル幅
            /// </summary>
            public const int Caption = 15;

            /// <summary>
            /// Widths derive from the company's code lengths. Example: Kmk 8, Hojo 4, Cyu 6, Sho 4,
            /// no Bu row gives CodeCellWidth 8+2 = 10, TextCellWidth 14+4 = 18 and
            /// CodeAndTextCellWidth 28. With a Bu row the text width becomes 40+4 = 44.
            /// </summary>
            public CellWidth(BEComp comp)
            {
                this.Comp = comp;
            }

            /// <summary>
            /// Every width property reads the company settings anew on each access, so they follow
            /// the BEComp instance given here.
            /// </summary>
            private BEComp Comp { get; }

            /// <summary>
            /// コード・テキスト列のコードセルのセル幅
            /// </summary>
            public int CodeCellWidth =>
                new int[]
                {
                    this.Comp.KmkCodeLength,
                    this.Comp.HojoCodeLength,
                    this.Comp.CyuCodeLength,
                    this.Comp.ShoCodeLength,
                    DisplaysBuRow(this.Comp) ? this.Comp.BuCodeLength : 0
                }.Max()
                + CodeCellMargin;

            /// <summary>
            /// コード・テキスト列のテキストセルのセル幅
            /// </summary>
            public int TextCellWidth =>
                new[]
                {
                    14,
                    14,
                    14,
                    DisplaysBuRow(this.Comp) ? 40 : 0
                }.Max()
                + Margin;

            /// <summary>
            /// コード・テキスト列のセル幅
            /// </summary>
            public int CodeAndTextCellWidth => this.CodeCellWidth + this.TextCellWidth;

            /// <summary>
            /// 会計区分のセル幅（コード・テキスト列２列分）
            /// </summary>
            public int MgrTextWidth => this.CodeAndTextCellWidth * 2 - this.CodeCellWidth;

            /// <summary>
            /// 摘要列の摘要コードセルのセル幅
            /// </summary>
            public int RemCodeWidth => 6;

            /// <summary>
            /// 摘要列の仕訳摘要セルのセル幅
            /// </summary>
            public float GetSummaryWidth() => this.RemCodeWidth + 8f + 25f;

            /// <summary>
            /// 摘要列の摘要コード以外のセルのセル幅
            /// </summary>
            public float GetSummaryBlankWidth() => this.GetSummaryWidth() - this.RemCodeWidth;
        }
    }
}
