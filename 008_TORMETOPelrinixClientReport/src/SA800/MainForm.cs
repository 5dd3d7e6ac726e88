/*
 * Shows a report grid with head, body and foot bands and feeds it from the loaded report document.
 * Conditions are moved between three input controls and ReportController.CurrentCondition.
 * m_DisplayEntity is the shared row list: UpdateViewData fills it, and the cell callback, the copy
 * handler, the footer code and the row counter all read from it. When CheckGoto is true,
 * UpdateRowCount builds one tree node per SokoCode, and UpdateViewData filters rows by the
 * selected node's Tag; otherwise ViewCompleted fills the grid directly. Column widths travel
 * between the grid and KomokuColumnList, and ColLocationNo is collapsed to width 0 when ZaikoKanri
 * is Off and CalcType is AllSoko.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
    /// <summary>
    /// Report form that reads conditions from its controls and renders BESA800 rows through the
    /// base class's virtual grid callbacks.
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// Rows in grid order: grid row index N reads element N. DataRowCount is set to Count - 1,
        /// so the last element is never drawn as a body row. The footer instead reads the first
        /// GokeiLevel3 entry.
        /// </summary>
        private List<BESA800> m_DisplayEntity;

        /// <summary>
        /// Owned container that is handed to ReportController and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 帳票ドキュメント取得
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get
            {
                // Casts the base document to this report's type. A non-null base value of another
                // type throws InvalidCastException.
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>
        /// 帳票コントローラ取得および設定
        /// </summary>
        internal ReportController ReportController
        {
            get
            {
                // Same cast pattern as ViewDocument, applied to the base controller.
                return (ReportController)base.ReportController;
            }
            set
            {
                // Stores into the base property, so the getter returns this instance cast back.
                base.ReportController = value;
            }
        }

        public MainForm()
        {
            // Created before InitializeComponent, so callbacks that run during layout find an
            // empty list rather than null.
            m_DisplayEntity = new List<BESA800>();

            // Designer layout must run first, because the lines below touch the controls it
            // creates.
            InitializeComponent();

            //FlowLayoutPanelの自動リサイズに対応
            LabeledNumberBoxZaiko.AutoScaleMode = AutoScaleMode.None;

            // InitializeComponent here never assigns components, so the container is created
            // before the controller receives it.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            // 帳票コントローラ
            ReportController = new ReportController(this, components);
            // All three condition controls share one handler from the base form. Any change to
            // date, check state or number raises the same notification.
            LabeledDate.DateChanged += ReCalcValue_Changed;
            MultiCheckBoxSiire.ItemCheckedChanged += ReCalcValue_Changed;
            // Number box change notifications go through NumTextChanged, not the usual TextChanged
            // event.
            LabeledNumberBoxZaiko.NumTextChanged += ReCalcValue_Changed;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Base load runs first, so the controller and CurrentCondition already exist when they
            // are inspected.
            base.OnLoad(e);

            // With ZaikoKanri On, Sokoban must not remain a range item. Hani1, Hani2 and Hani3 are
            // checked in that order, and only the first match is reset.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                if (this.ReportController.CurrentCondition.Hani1 == KomokuID.Sokoban)
                {
                    this.ReportController.CurrentCondition.Hani1 = KomokuID.None;
                    // Returning here means one reset at most per load. Example: if Hani1 and Hani3
                    // are both Sokoban, only Hani1 becomes None.
                    return;
                }

                if (this.ReportController.CurrentCondition.Hani2 == KomokuID.Sokoban)
                {
                    this.ReportController.CurrentCondition.Hani2 = KomokuID.None;
                    return;
                }

                if (this.ReportController.CurrentCondition.Hani3 == KomokuID.Sokoban)
                {
                    this.ReportController.CurrentCondition.Hani3 = KomokuID.None;
                    return;
                }
            }
        }

        /// <summary>
        /// 帳票コントローラからフォームの項目を初期化する
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Copies CurrentCondition into the controls; RetrieveFormItemValues performs the
            // reverse copy.
            LabeledDate.IntDate = ReportController.CurrentCondition.CalcDateTo;
            LabeledDate.CalendarStyle = ReportController.SysInfo.Nengo;
            LabeledDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            // Index 0 is the only item in MultiCheckBoxSiire, so its checked state is
            // WithoutHasSiire.
            MultiCheckBoxSiire.SetSelected(0, this.ReportController.CurrentCondition.WithoutHasSiire);
            // The count is written as plain digits, and RetrieveFormItemValues parses it back.
            LabeledNumberBoxZaiko.NumberText = this.ReportController.CurrentCondition.ZaikoCount.ToString();

            // The tree's title is the display name of the Sokoban item from SysInfo.
            PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(KomokuID.Sokoban, false);

            // The footer caption depends on ZaikoKanri and CalcType, so it is refreshed whenever
            // the condition is reloaded.
            SetFooterTitle();

            // The foot band is drawn one text line high.
            PelrinixInquiryTable.ViewMain.FootTextHeight = 1.0f;
        }

        /// <summary>
        /// フォームの項目から帳票コントローラに初期化する
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // 完結後の入力情報を取得する
            LabeledDate.Complete();

            // Runs after LabeledDate.Complete(), so a partly typed date is finalised before it is
            // read.
            ReportController.CurrentCondition.CalcDateTo = LabeledDate.IntDate;
            ReportController.CurrentCondition.WithoutHasSiire = MultiCheckBoxSiire.GetSelected(0);
            
            // Text that is empty or not numeric leaves ZaikoCount at 0. Example: "" gives 0 and
            // "120" gives 120. MaxLength 8 and MaxLimit 99999999 keep valid input within int
            // range.
            int d = 0;
            if (int.TryParse(LabeledNumberBoxZaiko.NumberText, out d))
            {
                ReportController.CurrentCondition.ZaikoCount = d;
            }
            else
            {
                ReportController.CurrentCondition.ZaikoCount = 0;
            }
        }

        /// <summary>
        /// ビューの初期化
        /// </summary>
        protected override void InitializeView()
        {
            // Base setup must run before columns are added to ViewMain.
            base.InitializeView();

            #region 参照帳票ビュー
            // Head, body and foot each get the same seven column names in the same order.
            // SetColWidths and OnEditRecalc rely on this, because they index all three bands by
            // one ColumnName.
            var headColSyohinMei = new TormetoColumn("ColSyohinMei");
            var headCellSyohinMei = CreateCellFixText("SyohinMei", "商品");
            headColSyohinMei.Cells.Add(headCellSyohinMei);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColSyohinMei);

            var headColSuryo = new TormetoColumn("ColSuryo");
            var headCellSuryo = CreateCellFixText("Suryo", "数量");
            headColSuryo.Cells.Add(headCellSuryo);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColSuryo);

            var headColTani = new TormetoColumn("ColTani");
            // The unit column header comes from SysInfo.TaniMei instead of a fixed label.
            var headCellTani = CreateCellFixText("Tani", this.ReportController.SysInfo.TaniMei);
            headColTani.Cells.Add(headCellTani);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColTani);

            var headColTanka = new TormetoColumn("ColTanka");
            var headCellTanka = CreateCellFixText("Tanka", "単価");
            headColTanka.Cells.Add(headCellTanka);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColTanka);

            var headColKingaku = new TormetoColumn("ColKingaku");
            var headCellKingaku = CreateCellFixText("Kingaku", "金額");
            headColKingaku.Cells.Add(headCellKingaku);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColKingaku);

            var headColSyukabi = new TormetoColumn("ColSyukabi");
            var headCellSyukabi = CreateCellFixText("Syukabi", "最終出荷");
            headColSyukabi.Cells.Add(headCellSyukabi);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColSyukabi);

            var headColLocationNo = new TormetoColumn("ColLocationNo");
            var headCellLocationNo = CreateCellFixText("LocationNo", "ﾛｹｰｼｮﾝNo");
            headColLocationNo.Cells.Add(headCellLocationNo);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColLocationNo);

            // Lets the user drag column widths. PutColWidths later reads those widths back into
            // KomokuColumnList.
            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);
            #endregion

            #region 明細ビュー
            // Body cell names must match the args.Name cases in ViewMain_DemandCellData. A cell
            // whose name has no case stays empty.
            var bodyColSyohinMei = new TormetoColumn("ColSyohinMei");
            var bodyCellSyohinMei = CreateCellText("SyohinMei");
            bodyColSyohinMei.Cells.Add(bodyCellSyohinMei);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColSyohinMei);

            var bodyColSuryo = new TormetoColumn("ColSuryo");
            var bodyCellSuryo = CreateCellNumber("Suryo");
            bodyColSuryo.Cells.Add(bodyCellSuryo);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColSuryo);

            var bodyColTani = new TormetoColumn("ColTani");
            var bodyCellTani = CreateCellText("Tani");
            bodyColTani.Cells.Add(bodyCellTani);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColTani);

            var bodyColTanka = new TormetoColumn("ColTanka");
            var bodyCellTanka = CreateCellNumber("Tanka");
            bodyColTanka.Cells.Add(bodyCellTanka);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColTanka);

            var bodyColKingaku = new TormetoColumn("ColKingaku");
            var bodyCellKingaku = CreateCellNumber("Kingaku");
            bodyColKingaku.Cells.Add(bodyCellKingaku);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColKingaku);

            var bodyColSyukabi = new TormetoColumn("ColSyukabi");
            // Right-aligned, unlike the other body text cells.
            var bodyCellSyukabi = CreateCellText("Syukabi", StringAlignment.Far);
            bodyColSyukabi.Cells.Add(bodyCellSyukabi);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColSyukabi);

            var bodyColLocationNo = new TormetoColumn("ColLocationNo");
            var bodyCellLocationNo = CreateCellText("LocationNo");
            bodyColLocationNo.Cells.Add(bodyCellLocationNo);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColLocationNo);

            SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);
            #endregion

            #region フッタビュー
            // The first footer column uses the report title colours. Its FootCaption text starts
            // empty and is filled in by SetFooterTitle.
            var footColSyohinMei = new TormetoColumn("ColSyohinMei");
            footColSyohinMei.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, 
                                                        DefaultLabelStyle.ReportTitleBackColor);
            var footCellSyohinMei = CreateCellFixText("FootCaption", string.Empty, StringAlignment.Center);
            footColSyohinMei.Cells.Add(footCellSyohinMei);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColSyohinMei);

            var footColSuryo = new TormetoColumn("ColSuryo");
            // Only FootSuryo and FootKingaku receive values, through SetFooterValue. The remaining
            // footer cells are created but never written.
            var footCellSuryo = CreateCellNumber("FootSuryo");
            footColSuryo.Cells.Add(footCellSuryo);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColSuryo);

            var footColTani = new TormetoColumn("ColTani");
            var footCellTani = CreateCellText("FootTani");
            footColTani.Cells.Add(footCellTani);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColTani);

            var footColTanka = new TormetoColumn("ColTanka");
            var footCellTanka = CreateCellNumber("FootTanka");
            footColTanka.Cells.Add(footCellTanka);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColTanka);

            var footColKingaku = new TormetoColumn("ColKingaku");
            var footCellKingaku = CreateCellNumber("FootKingaku");
            footColKingaku.Cells.Add(footCellKingaku);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColKingaku);

            var footColSyukabi = new TormetoColumn("ColSyukabi");
            var footCellSyukabi = CreateCellText("FootSyukabi");
            footColSyukabi.Cells.Add(footCellSyukabi);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColSyukabi);

            var footColLocationNo = new TormetoColumn("ColLocationNo");
            var footCellLocationNo = CreateCellText("FootLocationNo");
            footColLocationNo.Cells.Add(footCellLocationNo);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColLocationNo);

            SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
            #endregion
        }

        /// <summary>
        /// 開始前に、ユーザの項目幅を帳票コントローラの項目に反映する
        /// </summary>
        protected override void PutColWidths()
        {
            // Saves the user's widths into KomokuColumnList before the item dialog opens. A width
            // of 0 is skipped, so a hidden ColLocationNo does not overwrite its stored width.
            foreach (var cols in ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[cols.ColumnName] != null)
                {
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[cols.ColumnName].TextWidth != 0)
                    {
                        cols.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[cols.ColumnName].TextWidth;
                    }
                }
                else if (cols.Name == "TreeView")
                {
                    // The TreeView entry has no grid column; its width is the table's splitter
                    // position.
                    cols.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// 項目選択画面から戻った直後に、帳票コントローラの項目をフォームの項目に反映する
        /// </summary>
        protected override void SetColWidths()
        {
            // Applies stored widths to the grid. Each matched name is written to all three bands,
            // so head, body and foot stay aligned.
            foreach (var cols in ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[cols.ColumnName] != null)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[cols.ColumnName].TextWidth = cols.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[cols.ColumnName].TextWidth = cols.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[cols.ColumnName].TextWidth = cols.ColumnWidth;
                }
                else if (cols.Name == "TreeView")
                {
                    // The stored width is converted to int for the splitter, which drops any
                    // fraction.
                    PelrinixInquiryTable.SplitterDistance = (int)cols.ColumnWidth;
                }
            }

            // The tree pane is shown only when CheckGoto is true.
            PelrinixInquiryTable.TreeViewVisible = CheckGoto();

            // Runs after the loop so it overrides any stored ColLocationNo width. The stored width
            // itself is kept in KomokuColumnList.
            if (ReportController.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.Off &&
                ReportController.CurrentCondition.CalcType == SokoCalcType.AllSoko)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColLocationNo"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColLocationNo"].TextWidth = 0;
            }
        }

        private void SetFooterRecord()
        {
            // The caption is set before the values so it matches the current condition even when
            // no total row exists.
            SetFooterTitle();

            // Takes the first GokeiLevel3 entry. If there is none, SetFooterValue returns and the
            // previous footer numbers remain on screen.
            BESA800 footerData = m_DisplayEntity.Find(entity => entity.DataKubun == BESA800.DataKubunType.GokeiLevel3);
            SetFooterValue(footerData);
        }

        private void SetFooterTitle()
        {
            string title = string.Empty;
            // Three captions are possible. With ZaikoKanri On, one fixed caption is used. With it
            // Off, the caption depends on whether CalcType is MySoko or not.
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                title = "合        計";
            }
            else
            {
                if (ReportController.CurrentCondition.CalcType == SokoCalcType.MySoko)
                {
                    title = "倉  庫    計";
                }
                else
                {
                    title = "全倉庫    計";
                }
            }

            PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinMei"].Cells["FootCaption"].CellStyle.FixText = title;
        }

        private void SetFooterValue(BESA800 entity)
        {
            if (entity == null)
            {
                return;
            }

            // Suryo uses the row's own SuryoKeta digits. Kingaku below always uses Digit.Zero.
            var suryo = ClTool.GetDisplayString(entity.Suryo, entity.SuryoKeta, NumericEditType.Suryo, false, false);
            var kingaku = ClTool.GetDisplayString(entity.Kingaku, Digit.Zero, NumericEditType.Kingaku, false, false);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootSuryo", suryo);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootKingaku", kingaku);
        }

        private void UpdateViewData()
        {
            // Clears both the list and the grid before refilling, so rows from a previous node or
            // run never remain.
            m_DisplayEntity.Clear();
            PelrinixInquiryTable.ViewMain.Rows.Clear();
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            if (CheckGoto())
            {
                // Tag holds the SokoCode string set in UpdateRowCount. Only rows of the selected
                // node's SokoCode are kept.
                m_DisplayEntity.AddRange(this.ViewDocument.ReportResult.Where(be => be.SokoCode == (string)TreeViewSelectedNode.Tag).ToList());
            }
            else
            {
                m_DisplayEntity.AddRange(this.ViewDocument.ReportResult);
            }

            if (m_DisplayEntity.Count > 0)
            {
                // One element is left out of the body. Example: 5 entries give 4 body rows. An
                // empty list keeps DataRowCount at 0.
                PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count - 1;
            }

            this.UpdateMeisaisu();
            // The view scrolls to the top and redraws, which pulls cells again through
            // ViewMain_DemandCellData.
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Top);
            PelrinixInquiryTable.ViewMain.UpdateView();

            SetFooterRecord();
        }

        /// <summary>
        /// Supplies each body cell on demand. The row comes from m_DisplayEntity at args.RowIndex,
        /// and args.Name selects the column.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            var footerData = new BESA800();
            var rowCell = new TormetoRowCell(args.Name);

            footerData = m_DisplayEntity[args.RowIndex];
            // GokeiLevel3 rows leave every body cell empty; their values appear in the footer
            // instead.
            if (footerData.DataKubun == BESA800.DataKubunType.GokeiLevel3)
            {
                return;
            }

            // The name column gets its own TormetoRowCell, so the alignment change for GokeiLevel2
            // affects only this cell.
            if (args.Name == "SyohinMei")
            {
                args.RowCell = rowCell;
                string padLeft = string.Empty;

                switch (footerData.DataKubun)
                {
                    case BESA800.DataKubunType.Bunrui:
                        // Group heading rows show a ■ followed by the Key2 code and names.
                        args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2, ReportController.SysInfo, footerData.Key2Code, footerData.Key2Mei1, footerData.Key2Mei2);
                        break;
                    case BESA800.DataKubunType.GokeiLevel2:
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        // Subtotal rows are centred and show the Key2 item name wrapped in 【…計】.
                        args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, ReportController.SysInfo, true) + "計】";
                        break;
                    case BESA800.DataKubunType.Syohin:
                        // With IsScd true, the product code is shown together with its name;
                        // otherwise only the name appears.
                        if (this.ReportController.CurrentCondition.IsScd == true)
                        {
                            args.NewValue = KomokuEdit.EditCode(KomokuID.Syohin, ReportController.SysInfo,
                                                                footerData.SyohinCode, footerData.SyohinMei);
                        }
                        else
                        {
                            args.NewValue = footerData.SyohinMei;
                        }
                        break;
                    case BESA800.DataKubunType.Syohin2:
                        // Indents continuation lines under the product line. With IsScd true the
                        // indent is SyohinKeta + 2 spaces (example: SyohinKeta 6 gives 8);
                        // otherwise it is 4.
                        padLeft = (ReportController.CurrentCondition.IsScd == true)
                                    ? string.Empty.PadLeft(ReportController.CurrentCondition.SysInfo.SyohinKeta + 2)
                                    : string.Empty.PadLeft(4);
                        args.NewValue = padLeft + footerData.SyohinMei2;
                        break;
                    case BESA800.DataKubunType.ColorSize:
                        padLeft = (ReportController.CurrentCondition.IsScd == true)
                                    ? string.Empty.PadLeft(ReportController.CurrentCondition.SysInfo.SyohinKeta + 2)
                                    : string.Empty.PadLeft(4);
                        args.NewValue = padLeft + KomokuEdit.GetDisplayStringKikakuColorSize(
                                                        footerData.KikakuKataban
                                                        , footerData.Color
                                                        , footerData.Size
                                                        , this.ReportController.CurrentCondition);
                        break;
                }
            }
            else if (footerData.DataKubun == BESA800.DataKubunType.Bunrui ||
                     footerData.DataKubun == BESA800.DataKubunType.ColorSize ||
                     footerData.DataKubun == BESA800.DataKubunType.Syohin2)
            {
                return;
            }
            else if (args.Name == "Suryo")
            {
                // Reached only for Syohin and GokeiLevel2 rows, so both row kinds show quantity
                // and amount.
                args.NewValue = ClTool.GetDisplayString(footerData.Suryo, footerData.SuryoKeta, NumericEditType.Suryo, false, false);
            }
            else if (args.Name == "Tani")
            {
                // Unit, price, date and location are shown only on Syohin rows. Subtotal rows
                // leave them empty.
                if (footerData.DataKubun == BESA800.DataKubunType.Syohin)
                {
                    args.NewValue = footerData.Tani;
                }
            }
            else if (args.Name == "Tanka")
            {
                if (footerData.DataKubun == BESA800.DataKubunType.Syohin)
                {
                    args.NewValue = ClTool.GetDisplayString(footerData.Tanka, footerData.TankaKeta, NumericEditType.GenkaTanka, false, false);
                }
            }
            else if (args.Name == "Kingaku")
            {
                args.NewValue = ClTool.GetDisplayString(footerData.Kingaku, Digit.Zero, NumericEditType.Kingaku, false, false);
            }
            else if (args.Name == "Syukabi")
            {
                // A SaisyuSyukabi of 0 leaves the cell empty instead of formatting a date.
                if (footerData.DataKubun == BESA800.DataKubunType.Syohin &&
                    footerData.SaisyuSyukabi != 0)
                {
                    args.NewValue = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 1, (int)footerData.SaisyuSyukabi);
                }
            }
            else if (args.Name == "LocationNo")
            {
                if (footerData.DataKubun == BESA800.DataKubunType.Syohin)
                {
                    args.NewValue = footerData.LocationNo;
                }
            }
        }

        protected override void UpdateRowCount()
        {
            // The total comes from ViewDocument.AddedRecordCount. UpdateMeisaisu later replaces it
            // with the count of shown Syohin rows.
            this.RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);
            this.StatusBar.Update();

            if (CheckGoto())
            {
                string node = string.Empty;
                string nodeText = string.Empty;
                // The tree is rebuilt from scratch on each call.
                this.PelrinixInquiryTable.TreeView.Nodes.Clear();

                // Nodes are keyed by SokoCode and taken only from GokeiLevel3 rows. Each node's
                // text is built from the group's key and the SokoMei of its first row.
                foreach (var group in this.ViewDocument.ReportResult.Where(be => be.DataKubun == BESA800.DataKubunType.GokeiLevel3).GroupBy(be => be.SokoCode))
                {
                    if (PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key) == false)
                    {
                        nodeText = group.First().SokoMei;
                        node = KomokuEdit.EditCode(KomokuID.Sokoban, ReportController.SysInfo, group.Key, nodeText);
                        // The Tag carries the SokoCode that UpdateViewData filters on.
                        this.PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, node).Tag = group.Key;
                    }
                }
                if (0 < PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    // Selects the first node when any exist. An empty tree leaves the selection
                    // untouched.
                    TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each tree selection reloads the grid for that node's SokoCode.
            UpdateViewData();
        }

        public override void ShowCondition()
        {
            // Controls are reloaded before widths, so SetColWidths reads the refreshed condition.
            InitializeFormItemValues();
            SetColWidths();
        }

        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Ignores completions from documents other than the one this form holds.
            if (viewDocument != this.ViewDocument)
            {
                // ここで始動したバッチ処理ではない場合は、処理しない
                return;
            }

            var viewDocumentEntity = viewDocument as ViewDocument;
            this.ProgressBarVisible = false;
            // The status text shows either Canceled or Ready, depending on the document's Canceled
            // flag.
            this.StatusMessage.Text = viewDocumentEntity.Canceled ? BCon.Str.C.Canceled : BCon.Str.C.Ready;

            if (viewDocumentEntity.Canceled)
            {
                return;
            }

            // An empty result clears the count, shows an information box and returns focus to the
            // date control.
            if (viewDocumentEntity.ReportResult.Count == 0)
            {
                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);

                LabeledDate.Focus();
            }
            else
            {
                PelrinixInquiryTable.ViewMain.TabStop = true;

                // In tree mode only the count is refreshed here, because the grid is filled when a
                // node is selected.
                if (CheckGoto())
                {
                    UpdateMeisaisu();
                    PelrinixInquiryTable.TreeView.Focus();
                }
                else
                {
                    UpdateViewData();
                    PelrinixInquiryTable.ViewMain.Focus();
                }
            }
        }

        protected override void OnEditRecalc()
        {
            // Base recalc runs first; this override then adjusts the tree and the LocationNo
            // column.
            base.OnEditRecalc();


            this.PelrinixInquiryTable.TreeViewVisible = CheckGoto();

            // The stored ColLocationNo entry holds its width while the grid column is hidden.
            var item = ReportController.KomokuColumnList.Find(delegate(KomokuItem komoku) { return (komoku.ColumnName == "ColLocationNo"); });

            if (item != null)
            {
                if (ReportController.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.Off &&
                    ReportController.CurrentCondition.CalcType == SokoCalcType.AllSoko)
                {
                    // Saves the visible width before hiding it. Example: width 80 is stored, then
                    // all three bands are set to 0. The else branch later restores 80.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth != 0)
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth;
                    }

                    PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth = 0;
                    PelrinixInquiryTable.ViewMain.BodyColumns["ColLocationNo"].TextWidth = 0;
                    PelrinixInquiryTable.ViewMain.FootColumns["ColLocationNo"].TextWidth = 0;
                }
                else
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns["ColLocationNo"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns["ColLocationNo"].TextWidth = item.ColumnWidth;
                }
            }
        }

        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base returns display strings in the order of targetCellNames, and setIndex walks
            // both lists together.
            var retList = base.GetRowCopyData(rowIndex, targetCellNames);
            var dataRow = new BESA800();
            dataRow = m_DisplayEntity[rowIndex];

            int setIndex = 0;
            foreach (var name in targetCellNames)
            {
                // Cells that show blank on screen are copied blank and never reformatted.
                if (string.IsNullOrEmpty(retList[setIndex].Trim()))
                {
                    setIndex++;
                    continue;
                }
                switch (name)
                {
                    case "Suryo":
                        // Numeric columns are replaced with copy-format strings that use each
                        // value's own digit setting.
                        retList[setIndex] = ClTool.GetCopyValueString(dataRow.Suryo, dataRow.SuryoKeta);
                        break;
                    case "Tanka":
                        retList[setIndex] = ClTool.GetCopyValueString(dataRow.Tanka, dataRow.TankaKeta);
                        break;
                    case "Kingaku":
                        retList[setIndex] = ClTool.GetCopyValueString(dataRow.Kingaku, Digit.Zero);
                        break;
                    case "Syukabi":
                        retList[setIndex] = dataRow.SaisyuSyukabi.ToString("yyyy/MM/dd");
                        break;
                }
                setIndex++;
            }

            return retList;
        }

        protected override void DisplayConstraintError(object obj)
        {
            // Base handling runs first. Rows-specific business errors are shown only when obj is a
            // BusinessEntityResult<List<BESA800>>; any other type stops after the base handling.
            base.DisplayConstraintError(obj);
            var businessEntityResult = obj as BusinessEntityResult<List<BESA800>>;
            if (businessEntityResult == null)
            {
                return;
            }
            this.ShowBusinessError(businessEntityResult);
        }

        protected override void OnOutputSettings()
        {
            // The clone keeps the pre-dialog condition so changes can be detected afterwards.
            BESA800Condition cond = this.ReportController.CurrentCondition.Clone();

            // Current widths are stored before the dialog so it works with what the user sees.
            PutColWidths();
            if (ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                return;
            }

            BESA800Condition current = this.ReportController.CurrentCondition;

            if (cond.Equals(current) == false)
            {
                // Only these four display flags require rebuilding the rows. The rows are rebuilt
                // from AllResult through CreateDisplayData, without running the report again.
                if (cond.IsSyohinMei2 != current.IsSyohinMei2 ||
                    cond.IsKikaku != current.IsKikaku ||
                    cond.IsColor != current.IsColor ||
                    cond.IsSize != current.IsSize)
                {
                    if (this.ViewDocument != null)
                    {
                        this.ViewDocument.ReportResult.Clear();
                        this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));

                        UpdateViewData();
                    }
                }
            }

            // Widths, redraw and footer are reapplied even when no flag changed, because the
            // dialog may have edited widths.
            SetColWidths();
            PelrinixInquiryTable.ViewMain.UpdateView();
            SetFooterRecord();
            PelrinixInquiryTable.ViewMain.Focus();
        }

        private void UpdateMeisaisu()
        {
            // Counts only Syohin rows. Example: 3 products plus a heading and a subtotal give 3件.
            this.RecordCount.Text = string.Format("{0}件", m_DisplayEntity.Count(entity => entity.DataKubun == BESA800.DataKubunType.Syohin));
            this.StatusBar.Update();
        }

        private bool CheckGoto()
        {
            // True only when ZaikoKanri is Off and CalcType is MySoko. This single test decides
            // tree visibility, row filtering and how ViewCompleted fills the grid.
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off &&
                ReportController.CurrentCondition.CalcType == SokoCalcType.MySoko)
            {
                return true;
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in the constructor, then lets the base release the
            // rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// The five condition controls sit in one auto-sized flow panel inside panel2. Flow breaks
        /// after LabelIzen, MultiCheckBoxSiire and LabelIjo place them on three lines, at Y 0, 25
        /// and 50.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledDate = new TORMETO.Controls.TormetoLabeledDate();
            this.LabelIzen = new TORMETO.Controls.TormetoLabel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiCheckBoxSiire = new TORMETO.Controls.TormetoMultiCheckBox();
            this.LabeledNumberBoxZaiko = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.LabelIjo = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(588, 174);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(612, 269);
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Size = new System.Drawing.Size(588, 71);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(503, 0);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.panelInquiryTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 83);
            this.panelInquiryTable.Size = new System.Drawing.Size(588, 174);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 340);
            this.FunctionBar.Size = new System.Drawing.Size(612, 24);
            // 
            // LabeledDate
            // 
            this.LabeledDate.ClientProcess = null;
            this.LabeledDate.Holidays = null;
            this.LabeledDate.LabelText = "最終出荷日(&A)";
            this.LabeledDate.Location = new System.Drawing.Point(0, 0);
            this.LabeledDate.Name = "LabeledDate";
            this.LabeledDate.Size = new System.Drawing.Size(238, 20);
            this.LabeledDate.TabIndex = 0;
            // 
            // LabelIzen
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabelIzen, true);
            this.LabelIzen.Location = new System.Drawing.Point(243, 0);
            this.LabelIzen.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelIzen.Name = "LabelIzen";
            this.LabelIzen.Size = new System.Drawing.Size(120, 20);
            this.LabelIzen.TabIndex = 1;
            this.LabelIzen.Text = "以前";
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledDate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelIzen);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxSiire);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledNumberBoxZaiko);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelIjo);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(363, 70);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // MultiCheckBoxSiire
            // 
            this.MultiCheckBoxSiire.AutoTopMargin = false;
            this.MultiCheckBoxSiire.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiCheckBoxSiire, true);
            this.MultiCheckBoxSiire.GroupBoxVisible = false;
            this.MultiCheckBoxSiire.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "仕入があれば除外する", 28, ""));
            this.MultiCheckBoxSiire.Location = new System.Drawing.Point(0, 25);
            this.MultiCheckBoxSiire.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiCheckBoxSiire.Name = "MultiCheckBoxSiire";
            this.MultiCheckBoxSiire.SelectedIndices = new int[0];
            this.MultiCheckBoxSiire.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxSiire.Size = new System.Drawing.Size(302, 20);
            this.MultiCheckBoxSiire.TabIndex = 2;
            this.MultiCheckBoxSiire.Text = "仕入伝票(&B)";
            this.MultiCheckBoxSiire.XMargin = 7;
            this.MultiCheckBoxSiire.YMargin = 0;
            // 
            // LabeledNumberBoxZaiko
            // 
            this.LabeledNumberBoxZaiko.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledNumberBoxZaiko.LabelText = "現在庫数(&C)";
            this.LabeledNumberBoxZaiko.Location = new System.Drawing.Point(0, 50);
            this.LabeledNumberBoxZaiko.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledNumberBoxZaiko.MaxLength = 8;
            this.LabeledNumberBoxZaiko.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.LabeledNumberBoxZaiko.Name = "LabeledNumberBoxZaiko";
            this.LabeledNumberBoxZaiko.ProgramName = null;
            this.LabeledNumberBoxZaiko.Size = new System.Drawing.Size(228, 20);
            this.LabeledNumberBoxZaiko.StatusMsg = null;
            this.LabeledNumberBoxZaiko.TabIndex = 3;
            this.LabeledNumberBoxZaiko.ZeroSuppress = false;
            // 
            // LabelIjo
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabelIjo, true);
            this.LabelIjo.Location = new System.Drawing.Point(233, 50);
            this.LabelIjo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabelIjo.Name = "LabelIjo";
            this.LabelIjo.Size = new System.Drawing.Size(120, 20);
            this.LabelIjo.TabIndex = 4;
            this.LabelIjo.Text = "以上";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 386);
            this.MinimumSize = new System.Drawing.Size(620, 400);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "不良在庫一覧表";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;

        private TormetoLabeledDate LabeledDate;
        private TormetoLabel LabelIzen;
        private TormetoMultiCheckBox MultiCheckBoxSiire;
        /// <summary>
        /// Its AutoScaleMode is set to None in the constructor, after this designer setup has run.
        /// </summary>
        private PelrinixLabeledNumberBox LabeledNumberBoxZaiko;
        private TormetoLabel LabelIjo;
    }
}
