/*
 * Shows a debt detail report for notes and electronic claims as a grid with optional tree
 * navigation. Search conditions are read from two date-range controls and pushed into the report
 * controller's current condition. When the aggregation finishes, ViewCompleted hands the result to
 * UpdateViewData. UpdateViewData filters rows by the selected tree node and then fills the footer
 * totals. The grid pulls each cell's text through ViewMain_DemandCellData. The first column is a
 * composite "kotei" column whose sub-cells are rebuilt and laid out by InitializeKoteiColumn
 * whenever form values are initialised. SetColWidths and PutColWidths copy widths between that
 * layout and the controller's item list.
 */
namespace TORMETO.Pelrinix.Client.Report.S6500 {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using TORMETO.BaseFramework;
  using TORMETO.Controls;
  using TORMETO.Pelrinix.BusinessEntity;
  using TORMETO.Pelrinix.ClTools;
  using TORMETO.Pelrinix.Common;
  using TORMETO.Pelrinix.Tools;
  using TORMETO.UITools;

  /// <summary>
  /// 債務明細表（手形・電債）のメインフォーム。
  /// </summary>
  public class MainForm : PelrinixReportViewFormBase {
    /// <summary>工程列の名前</summary>
    private const string ColIndex_Kotei = "ColKotei";

    /// <summary>フッタ工程列の1行目のセル名</summary>
    private const string StringCell_Kotei_0 = "KoteiCell1";

    /// <summary>フッタ工程列の2行目のセル名</summary>
    private const string StringCell_Kotei_1 = "KoteiCell2";

    /// <summary>フッタ支払額列の1行目のセル名</summary>
    private const string NumericCell_ShiharaiGaku_0 = "ShiharaiGakuCell1";

    /// <summary>フッタ支払額列の2行目のセル名</summary>
    private const string NumericCell_ShiharaiGaku_1 = "ShiharaiGakuCell2";

    /// <summary>
    /// Container for the form's components; it is created in the constructor if the designer left
    /// it null, it is handed to the ReportController, and it is disposed in Dispose.
    /// </summary>
    private IContainer components;
    private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
    /// <summary>
    /// Range for the payment date (支払日) condition; its ends map to CalcDateFrom and CalcDateTo.
    /// </summary>
    private TormetoRangeDate RangeDate;
    /// <summary>
    /// Range for the due date (期日) condition; its ends map to KijitsuFrom and KijitsuTo.
    /// </summary>
    private TormetoRangeDate RangeDateKijitsu;

    /// <summary>
    /// ViewDocumentを取得します。
    /// </summary>
    internal new ViewDocument ViewDocument {
      get {
        // Casts the base document to this report's ViewDocument type; `new` hides the base member,
        // so callers through a base reference still get the untyped one.
        return (ViewDocument)base.ViewDocument;
      }
    }

    /// <summary>
    /// ReportControllerを取得・設定します。
    /// </summary>
    internal new ReportController ReportController {
      get {
        // The setter stores into the base property, so the base form and this form share one
        // controller instance.
        return (ReportController)base.ReportController;
      }
      set {
        base.ReportController = value;
      }
    }

    #region コンストラクタ

    /// <summary>
    /// フォームを初期化します。
    /// </summary>
    public MainForm() {
      // The designer code runs first, so the RangeDate controls exist before the event wiring
      // below.
      this.InitializeComponent();

      if (this.components == null) {
        // The controller receives this container, so it must be non-null before the controller is
        // constructed.
        this.components = new Container();
      }
      this.ReportController = new ReportController(this, this.components);

      // Edits to either end of either date range raise the same base handler, ReCalcValue_Changed.
      RangeDate.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
      RangeDate.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
      RangeDateKijitsu.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
      RangeDateKijitsu.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
    }

    #endregion // コンストラクタ

    #region ビュー表示関連

    /// <summary>
    /// ビューの列構成を初期化します。
    /// </summary>
    protected override void InitializeView() {
      // The base columns are set up first, and then this form appends its own columns to ViewMain
      // in head, body and foot order.
      base.InitializeView();
      TormetoView view = this.PelrinixInquiryTable.ViewMain;

      // ヘッダ
      view.HeadColumns.Add(new TormetoColumn(ColIndex_Kotei));
      // Each section adds the same four column names in the same order, so index 0 in every
      // section is the kotei column that SetColWidths reaches through HeadColumns[0] and
      // BodyColumns[0].
      view.HeadColumns.Add(this.CreateColumn("ColShiharaiGaku", this.CreateCellFixText("ShiharaiGakuCell", "支払額")));
      view.HeadColumns.Add(this.CreateColumn("ColNumber", this.CreateCellFixText("NumberCell", "番号")));
      view.HeadColumns.Add(this.CreateColumn("ColTekiyomei", this.CreateCellFixText("TekiyomeiCell", "摘要")));
      this.SetUserResize(view.HeadColumns);

      // ボディ
      view.BodyColumns.Add(new TormetoColumn(ColIndex_Kotei));
      // Body cells carry no fixed text; ViewMain_DemandCellData supplies their values per row by
      // cell name.
      view.BodyColumns.Add(this.CreateColumn("ColShiharaiGaku", this.CreateCellNumber("ShiharaiGakuCell")));
      view.BodyColumns.Add(this.CreateColumn("ColNumber", this.CreateCellText("NumberCell")));
      view.BodyColumns.Add(this.CreateColumn("ColTekiyomei", this.CreateCellText("TekiyomeiCell")));
      this.SetUserResize(view.BodyColumns);

      // フッタ
      TormetoColumn footKotei = new TormetoColumn(ColIndex_Kotei);
      // The foot kotei column uses the report title colours, so the total captions look like a
      // title band.
      footKotei.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
      // Both caption cells start empty; InitializeFormItemValues fills them once the Key1 grouping
      // is known.
      TormetoCell koteiCell = this.CreateCellFixText(StringCell_Kotei_0, string.Empty);
      koteiCell.TextHeight = 1f;
      footKotei.Cells.Add(koteiCell);
      koteiCell = this.CreateCellFixText(StringCell_Kotei_1, string.Empty);
      // The second caption cell is moved down one text row, which gives a two-line footer: row 0
      // at y=0 and row 1 at y=1.
      koteiCell.TextLocation = new PointF(0f, 1f);
      koteiCell.TextHeight = 1f;
      footKotei.Cells.Add(koteiCell);
      view.FootColumns.Add(footKotei);

      // Only the amount footer cells get values later (in UpdateFootCellValue); the other two
      // footer columns mirror the layout.
      view.FootColumns.Add(this.CreateFootNumberColumn("ColShiharaiGaku", NumericCell_ShiharaiGaku_0, NumericCell_ShiharaiGaku_1));
      view.FootColumns.Add(this.CreateFootNumberColumn("ColNumber", "NumberCell1", "NumberCell2"));
      view.FootColumns.Add(this.CreateFootNumberColumn("ColTekiyomei", "TekiyomeiCell1", "TekiyomeiCell2"));
      this.SetUserResize(view.FootColumns);
    }

    /// <summary>
    /// セルを1つ持つ列を作成します。
    /// </summary>
    /// <param name="columnName">列名</param>
    /// <param name="cell">列に追加するセル</param>
    /// <returns>作成した列</returns>
    private TormetoColumn CreateColumn(string columnName, TormetoCell cell) {
      // Builds a column with exactly one cell, used for both the fixed-text header cells and the
      // data-bound body cells.
      TormetoColumn column = new TormetoColumn(columnName);
      column.Cells.Add(cell);
      return column;
    }

    /// <summary>
    /// 2行の数値セルを持つフッタ列を作成します。
    /// </summary>
    /// <param name="columnName">列名</param>
    /// <param name="firstCellName">1行目のセル名</param>
    /// <param name="secondCellName">2行目のセル名</param>
    /// <returns>作成した列</returns>
    private TormetoColumn CreateFootNumberColumn(string columnName, string firstCellName, string secondCellName) {
      TormetoColumn column = new TormetoColumn(columnName);
      string[] cellNames = new string[] { firstCellName, secondCellName };
      // Each row index becomes the y offset. For example, the first name lands at (0,0) and the
      // second at (0,1), each one text row high.
      for (int row = 0; row < cellNames.Length; row++) {
        TormetoCell cell = this.CreateCellNumber(cellNames[row]);
        cell.TextLocation = new PointF(0f, row);
        cell.TextHeight = 1f;
        column.Cells.Add(cell);
      }
      return column;
    }

    /// <summary>
    /// ビューの行カウントを更新します。
    /// </summary>
    protected override void UpdateRowCount() {
      // The base count update runs first; this override then fills the tree only when a Key1
      // grouping is chosen.
      base.UpdateRowCount();

      if (this.ReportController.CurrentCondition.Key1 != KomokuID.None) {
        string text = string.Empty;
        // One node is built per distinct Key1Code among the Key1SubTotal rows, so each group
        // appears once even if several subtotal rows share the code.
        foreach (IGrouping<string, BES6500> group in
          ViewDocument.ReportResult.Where<BES6500>(be => be.DataKubun == BES6500.DataKubunType.Key1SubTotal).GroupBy<BES6500, string>(be => be.Key1Code)) {
          // Codes already present in the tree are skipped, so repeated calls do not add duplicate
          // nodes.
          if (!base.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key)) {
            // The name is taken from the first subtotal row of the group, since all rows of a
            // group share the code.
            string key1Mei1 = group.First<BES6500>().Key1Mei1;
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Date) {
              // The label format depends on the grouping kind: a date key is shown as a
              // year-precision date, a department group uses the department digit count, and any
              // other key uses the generic code editor.
              text = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, TORMETO.Pelrinix.DateDigit.Year, group.Key);
            } else if (this.ReportController.CurrentCondition.Key1 == KomokuID.BumonGroup) {
              text = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, group.Key, key1Mei1);
            } else {
              text = KomokuEdit.EditCode(
                this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, group.Key, key1Mei1);
            }
            // The tag stores the raw Key1 code, and UpdateViewData compares rows against it, so
            // the tag and the node key must stay the same value.
            base.PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, text).Tag = group.Key;
          }
        }
        if (0 < base.PelrinixInquiryTable.TreeView.Nodes.Count) {
          // Selecting the first node triggers the tree's after-select handler, which fills the
          // grid for that group.
          base.TreeViewSelectedNode = base.PelrinixInquiryTable.TreeView.Nodes[0];
        }
      }
    }

    /// <summary>
    /// フッタエリアの内容を更新します。
    /// </summary>
    private void UpdateFooter() {
      // Runs before any search result exists, in which case there is nothing to total.
      if (this.ViewDocument == null) {
        return;
      }

      // 合計
      BES6500 footerData = this.ViewDocument.ReportResult.Find(
        delegate(BES6500 entity) {
          // The grand total row is searched in the full result, because UpdateViewData removes
          // Total rows from the display list when grouping.
          return entity.DataKubun == BES6500.DataKubunType.Total;
        });

      // 階層小計があれば表示する
      int footCol = 0;
      // With grouping, the selected group's subtotal goes to footer row 0 and pushes the grand
      // total to row 1. Without grouping, the total alone sits in row 0, which matches the footer
      // height of 1 or 2 set in InitializeFormItemValues.
      if (this.ReportController.CurrentCondition.Key1 != KomokuID.None) {
        // The subtotal is searched in DisplayEntity, so it belongs to the currently selected tree
        // node.
        BES6500 footerData2 = this.ViewDocument.DisplayEntity.Find(
          delegate(BES6500 entity) {
            return entity.DataKubun == BES6500.DataKubunType.Key1SubTotal;
          });
        UpdateFootCellValue(footerData2, footCol++);
      }

      UpdateFootCellValue(footerData, footCol);
    }

    /// <summary>
    /// フッタエリアのセルに値を設定します。
    /// </summary>
    /// <param name="target">対象の集計データ</param>
    /// <param name="row">フッタ行の番号</param>
    private void UpdateFootCellValue(BES6500 target, int row) {
      // A missing subtotal or total row leaves the footer cell unchanged.
      if (target == null) {
        return;
      }

      // The amount is formatted with the shared payment-digit setting, the same way the body
      // ShiharaiGakuCell is formatted.
      string shiharaiGaku = ClTool.GetDisplayString(
        target.Shiharaigaku, Digit.Shiharai, NumericEditType.Formal, false, false);

      // Only rows 0 and 1 have footer cells; any other row number sets nothing.
      switch (row) {
        case 0:
          base.PelrinixInquiryTable.ViewMain.SetFootCellValue(NumericCell_ShiharaiGaku_0, shiharaiGaku);
          break;
        case 1:
          base.PelrinixInquiryTable.ViewMain.SetFootCellValue(NumericCell_ShiharaiGaku_1, shiharaiGaku);
          break;
      }
    }

    /// <summary>
    /// ビュー領域の表示データを更新します。
    /// </summary>
    private void UpdateViewData() {
      // 表示件数の更新・内容を初期化
      base.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
      // The grid is cleared before the null check, so a form with no document still shows an empty
      // grid.
      base.PelrinixInquiryTable.ViewMain.Rows.Clear();

      if (this.ViewDocument == null) {
        return;
      }

      if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
        // Without grouping, the whole result list is shown as is, including its Total row.
        this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult;

      } else {
        // With grouping, only the rows whose Key1Code equals the selected node's tag are shown.
        // The grand Total row is excluded here because UpdateFooter shows it separately.
        this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where<BES6500>(be =>
          (be.Key1Code == (string)base.TreeViewSelectedNode.Tag) && (be.DataKubun != BES6500.DataKubunType.Total)).ToList<BES6500>();
      }

      if (this.ViewDocument.DisplayEntity.Count > 0) {
        // This branch runs only for a non-empty list, so the computed count cannot go below zero.
        base.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
        // The status count includes only Detail rows; headers and subtotals are not counted. For
        // example, 3 details plus 1 subtotal gives "3件".
        this.RecordCount.Text = string.Format(
          "{0}件",
            this.ViewDocument.DisplayEntity.Count( entity => entity.DataKubun == BES6500.DataKubunType.Detail ));
        this.StatusBar.Update();
      }

      base.PelrinixInquiryTable.ViewMain.TabStop = true;
      // Scrolls back to the top so a newly selected group starts at its first row.
      base.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Home);
      base.PelrinixInquiryTable.ViewMain.UpdateView();

      // フッタエリアの設定
      UpdateFooter();

      // Focus goes to the grid when there is no tree and to the tree when groups exist, so
      // keyboard navigation starts where the user chooses rows.
      if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
        base.PelrinixInquiryTable.ViewMain.Focus();

      } else {
        base.PelrinixInquiryTable.TreeView.Select();
      }
    }

    /// <summary>
    /// フォーム項目の値を初期化します。
    /// </summary>
    protected override void InitializeFormItemValues() {
      // Both date ranges take the calendar style and first-focus setting from the controller, and
      // their start values from the current condition.
      this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
      this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
      this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
      this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
      this.RangeDateKijitsu.CalendarStyle = this.ReportController.SysInfo.Nengo;
      this.RangeDateKijitsu.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
      this.RangeDateKijitsu.FromIntDate = this.ReportController.CurrentCondition.KijitsuFrom;
      this.RangeDateKijitsu.ToIntDate = this.ReportController.CurrentCondition.KijitsuTo;

      // The kotei sub-cells are rebuilt from the current condition before the footer text is set,
      // because that condition decides their order and whether the type cell is shown.
      this.InitializeKoteiColumn();

      string footKotei = string.Empty;
      string footKikan = string.Empty;
      float footKoteiKikanHeight = 0f;
      // Without grouping, the footer has one line reading "期 間  合 計" and the tree title is blank.
      if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
        this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
        footKotei = "期 間  合 計";
        footKoteiKikanHeight = 1f;

      } else {
        // With grouping, the footer has two lines: the Key1 item name plus "計" on top and the
        // period total below, matching the two amounts UpdateFooter writes.
        this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
        footKotei = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
        footKikan = "期 間  合 計";
        footKoteiKikanHeight = 2f;
      }
      this.PelrinixInquiryTable.ViewMain.FootTextHeight = footKoteiKikanHeight;
      this.PelrinixInquiryTable.ViewMain.FootColumns[ColIndex_Kotei].Cells[StringCell_Kotei_0].CellStyle.FixText = footKotei;
      this.PelrinixInquiryTable.ViewMain.FootColumns[ColIndex_Kotei].Cells[StringCell_Kotei_1].CellStyle.FixText = footKikan;
    }

    /// <summary>
    /// フォーム項目の値を取得します。
    /// </summary>
    protected override void RetrieveFormItemValues() {
      // Each range first finishes any pending edit, then runs Exchange, and only then are its ends
      // read into the condition; reading earlier would miss those steps.
      this.RangeDate.CompleteCurrent();
      this.RangeDateKijitsu.CompleteCurrent();
      this.RangeDate.Exchange();
      this.RangeDateKijitsu.Exchange();
      this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
      this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
      this.ReportController.CurrentCondition.KijitsuFrom = this.RangeDateKijitsu.FromIntDate;
      this.ReportController.CurrentCondition.KijitsuTo = this.RangeDateKijitsu.ToIntDate;
    }

    /// <summary>対象切替処理</summary>
    protected override void MainForm_TreeViewAfterSelect(object sender, System.EventArgs args) {
      // Every tree selection change re-filters the grid to the newly selected Key1 group.
      this.UpdateViewData();
    }

    /// <summary>セル表示処理</summary>
    protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args) {
      // The grid may request cells before any search or after an empty result; those requests are
      // ignored.
      if ((this.ViewDocument == null) || (this.ViewDocument.DisplayEntity == null)) {
        return;
      }
      // Row indexes past the end of the display list leave the cell empty.
      if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count) {
        return;
      }

      BES6500 detailData = this.ViewDocument.DisplayEntity[args.RowIndex];
      // A fresh row cell is created per request, so style changes such as border or alignment
      // apply only to this row's cell.
      TormetoRowCell rowCell = new TormetoRowCell(args.Name);

      if (args.Name == "SyubetsuCell") {
        args.RowCell = rowCell;
        // Key2Header rows are section headings. Their kotei sub-cells get no border and no value,
        // so the full-width Key2MeiCell_KOTEI text shows through across the column.
        if (detailData.DataKubun == BES6500.DataKubunType.Key2Header) {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
        } else {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.Full;
          // The type label comes from system settings: one name for 手形 and another for 電子記録債権; any
          // other type leaves the cell blank.
          if (detailData.Syubetsu == PaymentType.手形) {
            args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuTegataMei;
          } else if (detailData.Syubetsu == PaymentType.電子記録債権) {
            args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuDensaiMei;
          }
        }
      } else if (args.Name == "KijitsuCell") {
        args.RowCell = rowCell;
        if (detailData.DataKubun == BES6500.DataKubunType.Key2Header) {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
        } else {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.Full;
          // The due date is repeated on every row when rows are keyed by payee. When rows are
          // keyed by due date, it shows only on the first row of each Key3 group.
          if ((this.ReportController.CurrentCondition.Key3 == KomokuID.Shiharaisaki) ||
              (this.ReportController.CurrentCondition.Key3 == KomokuID.Kijitsu && detailData.IsKey3TopRow)) {
            // A zero date means no date, and the cell stays blank instead of showing a formatted
            // zero.
            if (detailData.Kijitsu != 0) {
              args.NewValue = KomokuEdit.EditDate(
                this.ReportController.SysInfo.Nengo, DateDigit.Day, detailData.Kijitsu);
            }
          }
        }
      } else if (args.Name == "ShiharaibiCell") {
        args.RowCell = rowCell;
        if (detailData.DataKubun == BES6500.DataKubunType.Key2Header) {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
        } else {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.Full;
          // Zero payment dates and zero slip numbers are likewise left blank.
          if (detailData.Shiharaibi != 0) {
            args.NewValue = KomokuEdit.EditDate(
              this.ReportController.SysInfo.Nengo, DateDigit.Day, detailData.Shiharaibi);
          }
        }
      } else if (args.Name == "DenpyoNoCell") {
        args.RowCell = rowCell;
        if (detailData.DataKubun == BES6500.DataKubunType.Key2Header) {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
        } else {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.Full;
          if (detailData.DenpyoNo != 0) {
            args.NewValue = detailData.DenpyoNo;
          }
        }
      } else if (args.Name == "ShiharaisakiKeyCell") {
        args.RowCell = rowCell;
        if (detailData.DataKubun == BES6500.DataKubunType.Key2Header) {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
        } else {
          args.RowCell.CellStyle.BorderSide = CellBorderSide.Full;
          // This cell also carries the row's label: payee code and names for details, and a
          // centred bracketed caption for subtotals.
          switch (detailData.DataKubun) {
            case BES6500.DataKubunType.Detail:
              // This is the mirror of the due-date rule: the payee repeats on every row when keyed
              // by due date, and shows only on a group's first row when keyed by payee.
              if ((this.ReportController.CurrentCondition.Key3 == KomokuID.Kijitsu) ||
                  (this.ReportController.CurrentCondition.Key3 == KomokuID.Shiharaisaki && detailData.IsKey3TopRow)) {
                args.NewValue = KomokuEdit.EditCode(KomokuID.ShiharaisakiKubun, this.ReportController.SysInfo,
                  detailData.ShiharaisakiCode, detailData.ShiharaisakiMei1, detailData.ShiharaisakiMei2);
              }
              break;
            case BES6500.DataKubunType.SubTotal:
              args.RowCell.CellStyle.Alignment = StringAlignment.Center;
              // The Key3 subtotal caption names the payee item when Key3 is the payee; otherwise
              // it reads "期日計".
              if (this.ReportController.CurrentCondition.Key3 == KomokuID.Shiharaisaki) {
                args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, true) + "計】";
              } else {
                args.NewValue = "【期   日   計】";
              }
              break;
            case BES6500.DataKubunType.SubSubTotal:
              args.RowCell.CellStyle.Alignment = StringAlignment.Center;
              // SubSubTotal rows close a Key2 group, so their caption uses the Key2 item name.
              args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
              break;
          }
        }
      } else if (args.Name == "Key2MeiCell_KOTEI") {
        // Only heading rows fill the spanning Key2 name cell. For other rows it stays empty, so
        // the sub-cells beneath it show their own values.
        if (detailData.DataKubun == BES6500.DataKubunType.Key2Header) {
          // A department-group key is formatted with the department digit count; other Key2 kinds
          // use the generic code editor, both prefixed with "■".
          if (this.ReportController.CurrentCondition.Key2 == KomokuID.BumonGroup) {
            args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta,
              detailData.Key2Code, detailData.Key2Mei1);
          } else {
            args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo,
              detailData.Key2Code, detailData.Key2Mei1);
          }
        }
      } else {
        // 見出し行の場合は以下の項目は値を設定しない
        if (detailData.DataKubun == BES6500.DataKubunType.Key2Header) {
          // Amount, number and summary stay blank on heading rows; every other row kind fills
          // them.
          return;
        }

        if (args.Name == "ShiharaiGakuCell") {
          args.NewValue = ClTool.GetDisplayString(
            detailData.Shiharaigaku, Digit.Shiharai, NumericEditType.Formal, false, false);
        } else if (args.Name == "NumberCell") {
          args.NewValue = detailData.Number;
        } else if (args.Name == "TekiyomeiCell") {
          args.NewValue = detailData.Tekiyo;
        }
      }
    }

    /// <summary>
    /// ユーザによる列幅の変更時、工程列内のセル幅を調整します。
    /// </summary>
    /// <param name="sender">変更通知元</param>
    /// <param name="e">カラム情報</param>
    protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e) {

      // The base handler runs first, and this override then keeps the kotei sub-cells in step with
      // the resized outer column.
      base.ViewMain_ColumnUserResized(sender, e);
      TormetoView view = base.PelrinixInquiryTable.ViewMain;

      // Resizing the kotei header changes only its last sub-cell. The body's last sub-cell and the
      // spanning Key2 name cell get the same change, so header, body and heading text stay
      // aligned.
      if (e.ResizedTarget == ResizedTarget.Header && e.TargetName == ColIndex_Kotei) {
        TormetoColumn column = view.HeadColumns[e.TargetName];
        // If the change would shrink the last header cell below MinColumnWidth, it is clamped so
        // the cell ends at width 5. For example, width 40 with a change of -50 becomes a change of
        // -35.
        if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < base.MinColumnWidth) {
          e.IncreasedWidth = -1f * (column.Cells[column.Cells.Count - 1].TextWidth - 5);
        }
        column.Cells[column.Cells.Count - 1].TextWidth += e.IncreasedWidth;

        column = view.BodyColumns[e.TargetName];
        column.Cells[column.Cells.Count - 1].TextWidth += e.IncreasedWidth;
        // The spanning cell covers the whole kotei width, so it grows and shrinks by the same
        // amount as the column.
        column.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;

      } else if (e.ResizedTarget == ResizedTarget.All) {
        // For a resize of all columns, head, body and foot kotei columns are scaled through the
        // base helpers, and the spanning body cell gets the same increase.
        this.AdjustColumnResize(view.HeadColumns[ColIndex_Kotei], e);

        TormetoColumn column = view.BodyColumns[ColIndex_Kotei];
        column.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;
        this.AdjustColumnResize(column, e);

        this.AdjustColumnResizeForFoot(view.FootColumns[ColIndex_Kotei], e);
      }
    }

    /// <summary>
    /// 現在の条件情報から列幅を設定します。
    /// </summary>
    protected override void SetColWidths() {
      // Starts the kotei total at zero and adds each visible sub-item width, so the outer column
      // equals the sum of its parts.
      float koteiColWidth = 0f;
      foreach (KomokuItem komoku in this.ReportController.KomokuColumnList) {
        // Items that have their own column get their width copied to the head, body and foot
        // column of that name.
        if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null) {
          this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.FootColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;

        } else if (komoku.Name == "Syubetsu") {
          // The type width counts only when the output type is Shousaikoku, because
          // InitializeKoteiColumn adds the type cell only in that case.
          if (this.ReportController.CurrentCondition.Syubetsu == OutputSaikenSaimuType.Shousaikoku) {
            koteiColWidth += komoku.ColumnWidth;
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyubetsuCell"].TextWidth = komoku.ColumnWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["SyubetsuCell"].TextWidth = komoku.ColumnWidth;
          }
        } else if (komoku.Name == "Kijitsu") {
          koteiColWidth += komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KijitsuCell"].TextWidth = komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KijitsuCell"].TextWidth = komoku.ColumnWidth;
        } else if (komoku.Name == "Shiharaibi") {
          koteiColWidth += komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaibiCell"].TextWidth = komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShiharaibiCell"].TextWidth = komoku.ColumnWidth;
        } else if (komoku.Name == "DenpyoNo") {
          koteiColWidth += komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth = komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["DenpyoNoCell"].TextWidth = komoku.ColumnWidth;
        } else if (komoku.Name == "ShiharaisakiKey") {
          koteiColWidth += komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaisakiKeyCell"].TextWidth = komoku.ColumnWidth;
          this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShiharaisakiKeyCell"].TextWidth = komoku.ColumnWidth;

        } else if (komoku.Name == "TreeView") {
          // The TreeView item stores the tree pane width, which becomes the splitter position
          // after truncation to an integer.
          this.PelrinixInquiryTable.SplitterDistance = (int)komoku.ColumnWidth;
        }
      }
      this.PelrinixInquiryTable.ViewMain.HeadColumns[ColIndex_Kotei].TextWidth = koteiColWidth;
      this.PelrinixInquiryTable.ViewMain.BodyColumns[ColIndex_Kotei].TextWidth = koteiColWidth;
      this.PelrinixInquiryTable.ViewMain.FootColumns[ColIndex_Kotei].TextWidth = koteiColWidth;
      // The spanning heading cell is set to the full kotei width, the same sum used for the outer
      // columns.
      this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = koteiColWidth;

      // The tree pane is shown only when a Key1 grouping is chosen, matching when UpdateRowCount
      // fills it.
      if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
        this.PelrinixInquiryTable.TreeViewVisible = false;
      } else {
        this.PelrinixInquiryTable.TreeViewVisible = true;
      }
    }

    /// <summary>
    /// 表示情報から項目リストの情報へ列幅を設定に戻します。
    /// </summary>
    protected override void PutColWidths() {
      // Reverses SetColWidths: current widths are read back into the item list, so they persist
      // with the controller's settings.
      foreach (KomokuItem komoku in this.ReportController.KomokuColumnList) {
        if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null) {
          // A zero width is not written back, so an own-column item keeps its previous stored
          // width in that case.
          if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth != 0f) {
            komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth;
          }

        } else if (komoku.Name == "Syubetsu") {
          // The type width is read back only when the type cell is in the layout, which matches
          // the condition used to add it.
          if (this.ReportController.CurrentCondition.Syubetsu == OutputSaikenSaimuType.Shousaikoku) {
            komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyubetsuCell"].TextWidth;
          }
        } else if (komoku.Name == "Kijitsu") {
          komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KijitsuCell"].TextWidth;
        } else if (komoku.Name == "Shiharaibi") {
          komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaibiCell"].TextWidth;
        } else if (komoku.Name == "DenpyoNo") {
          komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth;
        } else if (komoku.Name == "ShiharaisakiKey") {
          komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaisakiKeyCell"].TextWidth;
        } else if (komoku.Name == "TreeView") {
          // The splitter position is saved as the TreeView item's width.
          komoku.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
        }
      }
    }

    #endregion // ビュー表示関連

    #region ビュー表示高さ調整処理

    /// <summary>
    /// 工程の印字設定に合わせてグリッドの列の配置を調整します。
    /// </summary>
    private void InitializeKoteiColumn() {
      // All widths default to 0, so any item missing from the list gives a zero-width cell and
      // adds nothing to the total.
      float columnWidthSyubetsu = 0f;
      float columnWidthKijitsu = 0f;
      float columnWidthShiharaibi = 0f;
      float columnWidthDenpyoNo = 0f;
      float columnWidthShiharaisaki = 0f;
      float columnWidthKoteiMei = 0f;

      foreach (KomokuItem komoku in this.ReportController.KomokuColumnList) {
        if (komoku.Name == "Syubetsu") {
          columnWidthSyubetsu = komoku.ColumnWidth;
        } else if (komoku.Name == "Kijitsu") {
          columnWidthKijitsu = komoku.ColumnWidth;
        } else if (komoku.Name == "Shiharaibi") {
          columnWidthShiharaibi = komoku.ColumnWidth;
        } else if (komoku.Name == "DenpyoNo") {
          columnWidthDenpyoNo = komoku.ColumnWidth;
        } else if (komoku.Name == "ShiharaisakiKey") {
          columnWidthShiharaisaki = komoku.ColumnWidth;
        }
      }
      if (this.ReportController.CurrentCondition.Syubetsu != OutputSaikenSaimuType.Shousaikoku) {
        // When the type cell is not shown, its width is forced to 0. Offsets below start at 0 even
        // though the type cell is still part of each sum.
        columnWidthSyubetsu = 0;
      }
      columnWidthKoteiMei = columnWidthSyubetsu + columnWidthShiharaibi + columnWidthKijitsu
              + columnWidthDenpyoNo + columnWidthShiharaisaki;

      // The outer kotei column width equals the sum of the sub-cell widths. For example,
      // 0+60+60+50+120 gives 290.
      float columnWidthKotei = columnWidthKoteiMei;

      TormetoColumn koteiHeadColumn = this.PelrinixInquiryTable.ViewMain.HeadColumns[ColIndex_Kotei];
      TormetoColumn koteiBodyColumn = this.PelrinixInquiryTable.ViewMain.BodyColumns[ColIndex_Kotei];
      // Old sub-cells and rows are removed so a second call with different conditions does not
      // stack duplicate cells.
      koteiHeadColumn.Cells.Clear();
      koteiBodyColumn.Cells.Clear();
      this.PelrinixInquiryTable.ViewMain.Rows.Clear();

      Dictionary<string, TormetoCell> headerCells = new Dictionary<string, TormetoCell>();
      Dictionary<string, TormetoCell> bodyCells = new Dictionary<string, TormetoCell>();
      TormetoCell obj;
      // ヘッダの初期化
      obj = this.CreateCellFixText("SyubetsuCell", "種別");
      obj.TextWidth = columnWidthSyubetsu;
      headerCells["SyubetsuCell"] = obj;
      obj = this.CreateCellFixText("KijitsuCell", "期日");
      obj.TextWidth = columnWidthKijitsu;
      headerCells["KijitsuCell"] = obj;
      obj = this.CreateCellFixText("ShiharaibiCell", "支払日");
      obj.TextWidth = columnWidthShiharaibi;
      headerCells["ShiharaibiCell"] = obj;
      obj = this.CreateCellFixText("DenpyoNoCell", "伝票No");
      obj.TextWidth = columnWidthDenpyoNo;
      headerCells["DenpyoNoCell"] = obj;
      obj = this.CreateCellFixText("ShiharaisakiKeyCell", "支払先");
      obj.TextWidth = columnWidthShiharaisaki;
      headerCells["ShiharaisakiKeyCell"] = obj;

      // ボディの初期化
      obj = this.CreateCellText("Key2MeiCell_KOTEI");
      obj.TextWidth = columnWidthKoteiMei;
      bodyCells["Key2MeiCell_KOTEI"] = obj;

      obj = this.CreateCellText("SyubetsuCell");
      obj.TextWidth = columnWidthSyubetsu;
      bodyCells["SyubetsuCell"] = obj;
      // Date and slip-number body cells are right-aligned; type and payee cells use the default
      // alignment.
      obj = this.CreateCellText("KijitsuCell", StringAlignment.Far);
      obj.TextWidth = columnWidthKijitsu;
      bodyCells["KijitsuCell"] = obj;
      obj = this.CreateCellText("ShiharaibiCell", StringAlignment.Far);
      obj.TextWidth = columnWidthShiharaibi;
      bodyCells["ShiharaibiCell"] = obj;
      obj = this.CreateCellText("DenpyoNoCell", StringAlignment.Far);
      obj.TextWidth = columnWidthDenpyoNo;
      bodyCells["DenpyoNoCell"] = obj;
      obj = this.CreateCellText("ShiharaisakiKeyCell");
      obj.TextWidth = columnWidthShiharaisaki;
      bodyCells["ShiharaisakiKeyCell"] = obj;

      // 先頭行
      bodyCells["Key2MeiCell_KOTEI"].TextLocation = new PointF(0f, 0f);
      // The spanning cell is added first at (0,0), so it sits under the sub-cells on the same row.
      // The resize handler relies on this, because it reaches the real last sub-cell with Count -
      // 1.
      koteiBodyColumn.Cells.Add(bodyCells["Key2MeiCell_KOTEI"]);

      // The type cell is added only for Shousaikoku output; when present it is always the leftmost
      // cell.
      if (this.ReportController.CurrentCondition.Syubetsu == OutputSaikenSaimuType.Shousaikoku) {
        headerCells["SyubetsuCell"].TextLocation = new PointF(0, 0);
        koteiHeadColumn.Cells.Add(headerCells["SyubetsuCell"]);

        bodyCells["SyubetsuCell"].TextLocation = new PointF(0, 0);
        koteiBodyColumn.Cells.Add(bodyCells["SyubetsuCell"]);
      }

      // When rows are keyed by payee, the order is type, payee, due date, payment date, slip
      // number. Each x offset is the sum of the widths to its left; for example, with widths 0,
      // 120, 60 and 60 the slip number starts at 240.
      if (this.ReportController.CurrentCondition.Key3 == KomokuID.Shiharaisaki) {
        headerCells["ShiharaisakiKeyCell"].TextLocation = new PointF(headerCells["SyubetsuCell"].TextWidth, 0);
        headerCells["KijitsuCell"].TextLocation = new PointF(
          headerCells["SyubetsuCell"].TextWidth + headerCells["ShiharaisakiKeyCell"].TextWidth, 0);
        headerCells["ShiharaibiCell"].TextLocation = new PointF(
          headerCells["SyubetsuCell"].TextWidth
          + headerCells["ShiharaisakiKeyCell"].TextWidth + headerCells["KijitsuCell"].TextWidth, 0);
        headerCells["DenpyoNoCell"].TextLocation = new PointF(
          headerCells["SyubetsuCell"].TextWidth
          + headerCells["ShiharaisakiKeyCell"].TextWidth
          + headerCells["KijitsuCell"].TextWidth
          + headerCells["ShiharaibiCell"].TextWidth, 0);
        koteiHeadColumn.Cells.Add(headerCells["ShiharaisakiKeyCell"]);
        koteiHeadColumn.Cells.Add(headerCells["KijitsuCell"]);
        koteiHeadColumn.Cells.Add(headerCells["ShiharaibiCell"]);
        koteiHeadColumn.Cells.Add(headerCells["DenpyoNoCell"]);

        bodyCells["ShiharaisakiKeyCell"].TextLocation = new PointF(bodyCells["SyubetsuCell"].TextWidth, 0);
        bodyCells["KijitsuCell"].TextLocation = new PointF(
          bodyCells["SyubetsuCell"].TextWidth + bodyCells["ShiharaisakiKeyCell"].TextWidth, 0);
        bodyCells["ShiharaibiCell"].TextLocation = new PointF(
          bodyCells["SyubetsuCell"].TextWidth
          + bodyCells["ShiharaisakiKeyCell"].TextWidth + bodyCells["KijitsuCell"].TextWidth, 0);
        bodyCells["DenpyoNoCell"].TextLocation = new PointF(
          bodyCells["SyubetsuCell"].TextWidth
          + bodyCells["ShiharaisakiKeyCell"].TextWidth
          + bodyCells["KijitsuCell"].TextWidth
          + bodyCells["ShiharaibiCell"].TextWidth, 0);
        koteiBodyColumn.Cells.Add(bodyCells["ShiharaisakiKeyCell"]);
        koteiBodyColumn.Cells.Add(bodyCells["KijitsuCell"]);
        koteiBodyColumn.Cells.Add(bodyCells["ShiharaibiCell"]);
        koteiBodyColumn.Cells.Add(bodyCells["DenpyoNoCell"]);
      } else {
        // Otherwise the order is type, due date, payment date, slip number, payee, so the payee
        // cell ends up last and is the one that header resizing adjusts.
        headerCells["KijitsuCell"].TextLocation = new PointF(headerCells["SyubetsuCell"].TextWidth, 0);
        headerCells["ShiharaibiCell"].TextLocation = new PointF(
          headerCells["SyubetsuCell"].TextWidth + headerCells["KijitsuCell"].TextWidth, 0);
        headerCells["DenpyoNoCell"].TextLocation = new PointF(
          headerCells["SyubetsuCell"].TextWidth
          + headerCells["KijitsuCell"].TextWidth
          + headerCells["ShiharaibiCell"].TextWidth, 0);
        headerCells["ShiharaisakiKeyCell"].TextLocation = new PointF(
          headerCells["SyubetsuCell"].TextWidth
          + headerCells["KijitsuCell"].TextWidth
          + headerCells["ShiharaibiCell"].TextWidth
          + headerCells["DenpyoNoCell"].TextWidth, 0);
        koteiHeadColumn.Cells.Add(headerCells["KijitsuCell"]);
        koteiHeadColumn.Cells.Add(headerCells["ShiharaibiCell"]);
        koteiHeadColumn.Cells.Add(headerCells["DenpyoNoCell"]);
        koteiHeadColumn.Cells.Add(headerCells["ShiharaisakiKeyCell"]);

        bodyCells["KijitsuCell"].TextLocation = new PointF(bodyCells["SyubetsuCell"].TextWidth, 0);
        bodyCells["ShiharaibiCell"].TextLocation = new PointF(
          bodyCells["SyubetsuCell"].TextWidth + bodyCells["KijitsuCell"].TextWidth, 0);
        bodyCells["DenpyoNoCell"].TextLocation = new PointF(
          bodyCells["SyubetsuCell"].TextWidth
          + bodyCells["KijitsuCell"].TextWidth
          + bodyCells["ShiharaibiCell"].TextWidth, 0);
        bodyCells["ShiharaisakiKeyCell"].TextLocation = new PointF(
          bodyCells["SyubetsuCell"].TextWidth
          + bodyCells["KijitsuCell"].TextWidth
          + bodyCells["ShiharaibiCell"].TextWidth
          + bodyCells["DenpyoNoCell"].TextWidth, 0);
        koteiBodyColumn.Cells.Add(bodyCells["KijitsuCell"]);
        koteiBodyColumn.Cells.Add(bodyCells["ShiharaibiCell"]);
        koteiBodyColumn.Cells.Add(bodyCells["DenpyoNoCell"]);
        koteiBodyColumn.Cells.Add(bodyCells["ShiharaisakiKeyCell"]);
      }

      this.PelrinixInquiryTable.ViewMain.HeadColumns[ColIndex_Kotei].TextWidth = columnWidthKotei;
      this.PelrinixInquiryTable.ViewMain.BodyColumns[ColIndex_Kotei].TextWidth = columnWidthKotei;
      this.PelrinixInquiryTable.ViewMain.FootColumns[ColIndex_Kotei].TextWidth = columnWidthKotei;
      // Resize handling is set up again because the column cell collections were replaced above.
      this.SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);
      this.SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

      // Recomputes the grid layout so the new cell positions and widths take effect.
      this.PelrinixInquiryTable.ViewMain.UpdateLayout();
    }

    #endregion // ビュー表示高さ調整処理

    /// <summary>
    /// ビューの集計が完了した時に表示を更新します。
    /// </summary>
    /// <param name="cancel"></param>
    /// <param name="viewDocument"></param>
    protected override void ViewCompleted(bool cancel, IViewDocument viewDocument) {
      // 表示要求中のビューと異なるビューが完了した場合はそれ以降の処理は行わない
      if (viewDocument != this.ViewDocument) {
        // A finished document that is no longer the form's current one is ignored, so a stale
        // result cannot overwrite the display.
        return;
      }
      ViewDocument viewData = viewDocument as ViewDocument;

      // The progress bar is hidden and the status text set for both outcomes before the cancel
      // check.
      base.ProgressBarVisible = false;
      this.StatusMessage.Text = viewData.Canceled ? Messages.OperationCanceled : Messages.InquiryCompleted;

      if (viewData.Canceled) {
        return;
      }

      // An empty result shows an information box and sends focus back to the payment date range so
      // the user can change the condition; the grid is left as it was.
      if (viewData.ReportResult.Count == 0) {
        TormetoMessageBox.ShowInformation(this, "対象データがありません。", base.ReportController.Caption);
        RangeDate.Focus();
      } else {
        this.UpdateViewData();
      }
    }

    /// <summary>
    /// ビジネスロジックの制約エラー発生時に利用者に通知する処理
    /// </summary>
    /// <param name="obj">ビジネスロジックの実行結果</param>
    protected override void DisplayConstraintError(object obj) {
      // The base notification runs first; the business-error display follows only when the result
      // has this report's list type.
      base.DisplayConstraintError(obj);

      var result = obj as BusinessEntityResult<List<BES6500>>;
      if (result == null) {
        return;
      }
      this.ShowBusinessError(result);
    }

    /// <summary>指定された行をコピーしたデータを返します。</summary>
    /// <returns>指定された行をコピーしたデータを含んだリスト。</returns>
    /// <param name="rowIndex">対象行index。</param>
    /// <param name="targetCellNames">対象列名。</param>
    protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames) {
      // Starts from the base copy text and replaces date and amount cells with plain copy formats.
      // The result list and targetCellNames are walked in parallel through index i.
      List<string> result = base.GetRowCopyData(rowIndex, targetCellNames);
      BES6500 detailData = new BES6500();
      detailData = this.ViewDocument.DisplayEntity[rowIndex];
      int i = 0;
      foreach (string cellName in targetCellNames) {
        // Cells whose base text is empty are kept empty, so blank dates and heading rows are not
        // filled in.
        if (!PelrinixStringTool.IsNullOrEmpty(result[i])) {
          switch (cellName) {
            case "KijitsuCell":
              // The due date is reformatted only on Detail rows; other row kinds keep the base
              // text.
              if (detailData.DataKubun != BES6500.DataKubunType.Detail)
                break;
              result[i] = detailData.Kijitsu.ToString("yyyy/MM/dd");
              break;
            case "ShiharaibiCell":
              result[i] = detailData.Shiharaibi.ToString("yyyy/MM/dd");
              break;
            case "ShiharaiGakuCell":
              // The amount is copied in the copy-value format instead of the formatted display
              // string.
              result[i] = ClTool.GetCopyValueString(detailData.Shiharaigaku, Digit.Shiharai);
              break;
          }
        }
        i++;
      }
      return result;
    }

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定</param>
    protected override void Dispose(bool disposing) {
      // The components container is disposed only on explicit disposal, and the base form is
      // always disposed afterwards.
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Windowsフォーム デザイナで生成されたコードです。
    /// </summary>
    private void InitializeComponent() {
      this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
      this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
      this.RangeDateKijitsu = new TORMETO.Controls.TormetoRangeDate();
      this.tormetoPanel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panelInquiryTable.SuspendLayout();
      this.tormetoFlowLayoutPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // PelrinixInquiryTable
      // 
      this.PelrinixInquiryTable.Size = new System.Drawing.Size(568, 146);
      // 
      // tormetoPanel1
      // 
      this.tormetoPanel1.Size = new System.Drawing.Size(592, 233);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
      this.panel2.Size = new System.Drawing.Size(568, 49);
      this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
      this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
      // 
      // ButtonCalc
      // 
      this.ButtonCalc.Location = new System.Drawing.Point(484, 0);
      this.ButtonCalc.TabIndex = 2;
      // 
      // panelInquiryTable
      // 
      this.panelInquiryTable.Size = new System.Drawing.Size(568, 146);
      // 
      // FunctionBar
      // 
      this.FunctionBar.Location = new System.Drawing.Point(0, 300);
      this.FunctionBar.Size = new System.Drawing.Size(592, 24);
      // 
      // tormetoFlowLayoutPanel2
      // 
      this.tormetoFlowLayoutPanel2.AutoSize = true;
      this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
      this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateKijitsu);
      this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
      this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
      this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(384, 45);
      this.tormetoFlowLayoutPanel2.TabIndex = 0;
      // 
      // RangeDate
      // 
      this.RangeDate.AllowEmpty = true;
      this.RangeDate.AutoTopMargin = false;
      this.RangeDate.ClientProcess = null;
      this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
      this.RangeDate.Holidays = null;
      this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.RangeDate.Location = new System.Drawing.Point(0, 0);
      this.RangeDate.MaxLabelLength = 13;
      this.RangeDate.Name = "RangeDate";
      this.RangeDate.RangeGroupBoxText = "支払日(&A)";
      this.RangeDate.RangeGroupBoxVisible = false;
      this.RangeDate.Size = new System.Drawing.Size(384, 20);
      this.RangeDate.TabIndex = 0;
      // 
      // RangeDateKijitsu
      // 
      this.RangeDateKijitsu.AllowEmpty = true;
      this.RangeDateKijitsu.AutoTopMargin = false;
      this.RangeDateKijitsu.ClientProcess = null;
      this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateKijitsu, true);
      this.RangeDateKijitsu.Holidays = null;
      this.RangeDateKijitsu.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.RangeDateKijitsu.Location = new System.Drawing.Point(0, 25);
      this.RangeDateKijitsu.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
      this.RangeDateKijitsu.MaxLabelLength = 13;
      this.RangeDateKijitsu.Name = "RangeDateKijitsu";
      this.RangeDateKijitsu.RangeGroupBoxText = "期日(&B)";
      this.RangeDateKijitsu.RangeGroupBoxVisible = false;
      this.RangeDateKijitsu.Size = new System.Drawing.Size(384, 20);
      this.RangeDateKijitsu.TabIndex = 1;
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(592, 346);
      this.MinimumSize = new System.Drawing.Size(608, 384);
      this.Name = "MainForm";
      this.ProgressBarVisible = true;
      this.ReferVisible = true;
      this.Text = "債務明細表（手形・電債）";
      this.tormetoPanel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panelInquiryTable.ResumeLayout(false);
      this.tormetoFlowLayoutPanel2.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
