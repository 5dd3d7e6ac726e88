/*
 * Drives a report screen that shows totals per key over a date range, backed by a
 * `ReportController` (condition, system info, column widths) and a `ViewDocument` (the `BEH2600`
 * result list and the rows on display). `InitializeView` builds the head, body and foot columns
 * once, and the base class pulls each body cell back through `ViewMain_DemandCellData` by cell
 * name. The foot cells are filled directly by `SetFooterRow`. When a run finishes,
 * `UpdateRowCount` and `ViewCompleted` build the tree of Key1 codes, choose the visible rows and
 * fill the footer; picking a tree node swaps in that code's rows. `ShowCondition`, `SetColWidths`
 * and `OnOutputSettings` reapply captions, widths and hidden columns from the current condition,
 * and the copy override swaps formatted cell text for plain values.
 */
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H2600
{
    /// <summary>
    /// 得意先別・見積集計表
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region プロパティ
        /// <summary>
        /// アプリケーション固有の ViewDocument を取得します。
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            // Hides the base property with a cast to this report's own document type; if the base
            // held any other document type the cast would throw `InvalidCastException`.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// アプリケーション固有の ReportController を取得,設定します。
        /// </summary>
        internal new ReportController ReportController
        {
            // Same hiding pattern as `ViewDocument`: reads cast the base value to this report's
            // controller, and the setter stores straight into the base so the base class and this
            // form share one controller instance.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 得意先別・見積集計表クラスの新しいインスタンスを生成します。
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // The designer only creates `components` when the form has components that need it, so
            // it may still be null here; the controller below is handed this container, so it must
            // exist first.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            //コントローラの生成
            ReportController = new ReportController(this, this.components);
            // Both ends of the date range raise the same handler, so changing either the start or
            // the end date goes through `ReCalcValue_Changed`.
            RangeDateOrder.DateChangedFrom += ReCalcValue_Changed;
            RangeDateOrder.DateChangedTo += ReCalcValue_Changed;
        }
        #endregion

        /// <summary>
        /// 抽出条件パネルの各コントロールを初期化します。
        /// </summary>
        protected override void InitializeControls()
        {
            // The base setup runs first, then the date range takes its calendar style and first
            // focus item from the controller's system info and input-date settings, which the
            // constructor has already created.
            base.InitializeControls();

            RangeDateOrder.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDateOrder.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary>
        /// 画面入力データのチェックを行います。
        /// </summary>
        /// <returns>true=チェック結果OK,false=チェック結果NG</returns>
        public override bool ValidateFormItemValues()
        {
            // Any half-typed date is committed and `Exchange` is called on the range before the
            // base checks run, so base validation sees the range as finally entered rather than
            // the text in the box.
            RangeDateOrder.CompleteCurrent();
            RangeDateOrder.Exchange();

            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// 画面入力データの初期化を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Refreshes the amount label first so it matches the condition's tax setting, then
            // loads the stored `CalcDateFrom`/`CalcDateTo` integer dates into the range control.
            SetKomiFlgText();

            RangeDateOrder.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDateOrder.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            // ツリー表示
            if (ReportController.CurrentCondition.Key1 == KomokuID.Omit)
            {
                // 「なし」の時はツリー表示しない
                PelrinixInquiryTable.TreeViewTitle = string.Empty;
                // With no Key1 there is no tree, so the foot band is one line high and only the
                // first foot line (the Key1 cells) shows; that line then carries the grand total,
                // as `SetFooterRow` passes the total with `gyoType` 2.
                PelrinixInquiryTable.ViewMain.FootTextHeight = 1.0F;
                // The `Key1Caption` cell sits on the first foot line, so with one line showing it
                // gets the period-total caption in place of a Key1 subtotal label.
                PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["Key1Caption"].CellStyle.FixText = "期 間  合 計";
            }
            else
            {
                // With a Key1, the tree title is the Key1 item name and the foot band is two
                // lines: line one holds the subtotal for the selected tree node, line two holds
                // the period total.
                PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1, false);
                PelrinixInquiryTable.ViewMain.FootTextHeight = 2.0F;
                // The first-line caption becomes the Key1 classification name with "計" appended,
                // labelling the subtotal row for the chosen node.
                PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["Key1Caption"].CellStyle.FixText = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";
            }
        }

        /// <summary>
        /// 画面入力データをエンティティへ反映を行います。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The pending entry is committed before the dates are read, so the condition gets what
            // the user actually typed; this is the reverse of the copy in
            // `InitializeFormItemValues`.
            RangeDateOrder.CompleteCurrent();
            ReportController.CurrentCondition.CalcDateFrom = RangeDateOrder.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDateOrder.ToIntDate;
        }

        /// <summary>
        /// ビューのコントロールを作成します。
        /// 集計対象；見出しセル、明細セル、集計セル
        /// </summary>
        protected override void InitializeView()
        {
            // Builds three bands with the same 13 column names: `Colkey3` plus twelve value
            // columns. `SetColWidths` and `PutColWidths` look up all three bands by one name, so a
            // column added to one band must be added to the others under the same name. Body cell
            // names must match the cases in `ViewMain_DemandCellData`.
            base.InitializeView();

            #region 見出し行
            // The head `Colkey3` is built directly and gets its cell before it is added; it is
            // added first, so it is `HeadColumns[0]`, which `ShowCondition` relies on when it sets
            // the Key3 item name as the header text.
            TormetoColumn orgColumn = new TormetoColumn("Colkey3");
            orgColumn.Cells.Add(CreateCellFixText("Key3", "名称"));    //集計テーブル名：名称
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(orgColumn);

            //成約数量
            orgColumn = CreateHeaderColumn("ColSeiyakuKensu");
            // `CreateHeaderColumn` adds the column to the head band as it creates it, so the order
            // of these calls is the left-to-right column order. Cells added afterwards still land
            // in the column already registered.
            TormetoCell demandCell = CreateCellFixText("Seiyakusu", "成約数");
            orgColumn.Cells.Add(demandCell);

            //成約金額
            orgColumn = CreateHeaderColumn("ColSeiyakudaka");
            demandCell = CreateCellFixText("Seiyakudaka", "成約高");
            orgColumn.Cells.Add(demandCell);

            //ｷｬﾝｾﾙ数量
            orgColumn = CreateHeaderColumn("ColCancelKensu");
            demandCell = CreateCellFixText("Cancelsu", "ｷｬﾝｾﾙ数");
            orgColumn.Cells.Add(demandCell);

            //ｷｬﾝｾﾙ金額
            orgColumn = CreateHeaderColumn("ColCanceldaka");
            demandCell = CreateCellFixText("Canceldaka", "ｷｬﾝｾﾙ高");
            orgColumn.Cells.Add(demandCell);

            //見積残数
            orgColumn = CreateHeaderColumn("ColMitsumoriZanKensu");
            demandCell = CreateCellFixText("MitsumoriZansu", "見積残数");
            orgColumn.Cells.Add(demandCell);

            //見積残高
            orgColumn = CreateHeaderColumn("ColMitsumoriZandaka");
            demandCell = CreateCellFixText("MitsumoriZandaka", "見積残高");
            orgColumn.Cells.Add(demandCell);

            //商品項目１
            orgColumn = CreateHeaderColumn("ColSyohinKomoku1");
            // The six item columns take their header text from the system info's configured names,
            // not from fixed strings, so their captions follow the system settings.
            demandCell = CreateCellFixText("SKomoku1", ReportController.SysInfo.SyohinKomoku1Mei);
            orgColumn.Cells.Add(demandCell);

            //商品項目２
            orgColumn = CreateHeaderColumn("ColSyohinKomoku2");
            demandCell = CreateCellFixText("SKomoku2", ReportController.SysInfo.SyohinKomoku2Mei);
            orgColumn.Cells.Add(demandCell);

            //商品項目３
            orgColumn = CreateHeaderColumn("ColSyohinKomoku3");
            demandCell = CreateCellFixText("SKomoku3", ReportController.SysInfo.SyohinKomoku3Mei);
            orgColumn.Cells.Add(demandCell);

            //売上項目１
            orgColumn = CreateHeaderColumn("ColUriageKomoku1");
            demandCell = CreateCellFixText("UKomoku1", ReportController.SysInfo.UriageKomoku1Mei);
            orgColumn.Cells.Add(demandCell);

            //売上項目２
            orgColumn = CreateHeaderColumn("ColUriageKomoku2");
            demandCell = CreateCellFixText("UKomoku2", ReportController.SysInfo.UriageKomoku2Mei);
            orgColumn.Cells.Add(demandCell);

            //売上項目３
            orgColumn = CreateHeaderColumn("ColUriageKomoku3");
            demandCell = CreateCellFixText("UKomoku3", ReportController.SysInfo.UriageKomoku3Mei);
            orgColumn.Cells.Add(demandCell);

            // Each band is made user-resizable after all its columns are in place.
            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);
            #endregion

            #region 明細行
            // The body key column is a plain left-aligned text cell at position (0,0); its text is
            // built per row in the `Key3` case of `ViewMain_DemandCellData`, which can also change
            // its alignment row by row.
            orgColumn = CreateBodyColumn("Colkey3");
            demandCell = new TormetoCell("Key3", CellType.Text, new PointF(0, 0));
            demandCell.CellStyle.Alignment = StringAlignment.Near;
            demandCell.CellStyle.LineAlignment = StringAlignment.Center;
            orgColumn.Cells.Add(demandCell);

            // Quantity columns use numeric cells, while amount and item columns use text cells set
            // to far (right) alignment, because `ViewMain_DemandCellData` hands them
            // already-formatted strings from `ClTool.GetDisplayString`.
            orgColumn = CreateBodyColumn("ColSeiyakuKensu");
            demandCell = CreateCellNumber("Seiyakusu");
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColSeiyakudaka");
            // The amount arrives as text, so the cell itself is right-aligned to line up with the
            // numeric quantity columns.
            demandCell = CreateCellText("Seiyakudaka");
            demandCell.CellStyle.Alignment = StringAlignment.Far;
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColCancelKensu");
            demandCell = CreateCellNumber("Cancelsu");
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColCanceldaka");
            demandCell = CreateCellText("Canceldaka");
            demandCell.CellStyle.Alignment = StringAlignment.Far;
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColMitsumoriZanKensu");
            demandCell = CreateCellNumber("MitsumoriZansu");
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColMitsumoriZandaka");
            demandCell = CreateCellText("MitsumoriZandaka");
            demandCell.CellStyle.Alignment = StringAlignment.Far;
            orgColumn.Cells.Add(demandCell);

            // Item columns follow the same pattern as the amounts: text cells right-aligned,
            // filled with values formatted to each item's decimal digits from system info.
            orgColumn = CreateBodyColumn("ColSyohinKomoku1");
            demandCell = CreateCellText("SKomoku1");
            demandCell.CellStyle.Alignment = StringAlignment.Far;
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColSyohinKomoku2");
            demandCell = CreateCellText("SKomoku2");
            demandCell.CellStyle.Alignment = StringAlignment.Far;
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColSyohinKomoku3");
            demandCell = CreateCellText("SKomoku3");
            demandCell.CellStyle.Alignment = StringAlignment.Far;
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColUriageKomoku1");
            demandCell = CreateCellText("UKomoku1");
            demandCell.CellStyle.Alignment = StringAlignment.Far;
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColUriageKomoku2");
            demandCell = CreateCellText("UKomoku2");
            demandCell.CellStyle.Alignment = StringAlignment.Far;
            orgColumn.Cells.Add(demandCell);

            orgColumn = CreateBodyColumn("ColUriageKomoku3");
            demandCell = CreateCellText("UKomoku3");
            demandCell.CellStyle.Alignment = StringAlignment.Far;
            orgColumn.Cells.Add(demandCell);

            // Resizing is enabled on the body band the same way as on the head band.
            SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);
            #endregion

            #region 合計行
            // The foot key column is styled with the report title colors and holds two fixed-text
            // cells, one per foot line.
            orgColumn = new TormetoColumn("Colkey3");
            orgColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            //Key1Caption は 1行目に表示します。
            var footCell = CreateCellFixText("Key1Caption", string.Empty);
            // `Key1Caption` starts with empty text; `InitializeFormItemValues` sets it later, once
            // the condition's Key1 is known.
            footCell.TextHeight = 1F;
            orgColumn.Cells.Add(footCell);

            //"期間合計" は2行目に表示します。
            footCell = CreateCellFixText("期 間  合 計", "期 間  合 計");
            // A `TextLocation` of (0,1) with a height of 1 puts this cell on the second foot line;
            // it is hidden whenever the foot band is one line high.
            footCell.TextLocation = new PointF(0F, 1F);
            footCell.TextHeight = 1F;
            orgColumn.Cells.Add(footCell);

            //合計セル：期間合計
            PelrinixInquiryTable.ViewMain.FootColumns.Add(orgColumn);

            //Key1合計 / 期間合計 : 成約数量
            orgColumn = CreateFooterColumn("ColSeiyakuKensu");
            // Each foot value column pairs a first-line cell named `Key1…` (the Key1 subtotal)
            // with a second-line cell (the period total). `SetFooterCellValue` picks between these
            // two name sets.
            footCell = CreateCellNumberFooter1("Key1Seiyakusu");
            orgColumn.Cells.Add(footCell);

            // The second-line quantity and amount cells reuse the body cell names.
            // `SetFooterCellValue` with `gyoType` 1 writes to exactly these names.
            footCell = CreateCellNumberFooter2("Seiyakusu");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : 成約金額
            orgColumn = CreateFooterColumn("ColSeiyakudaka");
            footCell = CreateCellTextFooter1("Key1Seiyakudaka");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellTextFooter2("Seiyakudaka");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : ｷｬﾝｾﾙ数量
            orgColumn = CreateFooterColumn("ColCancelKensu");
            footCell = CreateCellNumberFooter1("Key1Cancelsu");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellNumberFooter2("Cancelsu");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : ｷｬﾝｾﾙ金額
            orgColumn = CreateFooterColumn("ColCanceldaka");
            footCell = CreateCellTextFooter1("Key1Canceldaka");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellTextFooter2("Canceldaka");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : 見積残数
            orgColumn = CreateFooterColumn("ColMitsumoriZanKensu");
            footCell = CreateCellNumberFooter1("Key1MitsumoriZansu");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellNumberFooter2("MitsumoriZansu");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : 見積残高
            orgColumn = CreateFooterColumn("ColMitsumoriZandaka");
            footCell = CreateCellTextFooter1("Key1MitsumoriZandaka");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellTextFooter2("MitsumoriZandaka");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : 商品項目１
            orgColumn = CreateFooterColumn("ColSyohinKomoku1");
            footCell = CreateCellTextFooter1("Key1SKomoku1");
            orgColumn.Cells.Add(footCell);

            // The second-line item cells are named `Kikan…` rather than reusing the body names;
            // `SetFooterCellValue` uses the same `Kikan…` names, so renaming one side breaks the
            // footer.
            footCell = CreateCellTextFooter2("KikanSKomoku1");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : 商品項目２
            orgColumn = CreateFooterColumn("ColSyohinKomoku2");
            footCell = CreateCellTextFooter1("Key1SKomoku2");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellTextFooter2("KikanSKomoku2");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : 商品項目３
            orgColumn = CreateFooterColumn("ColSyohinKomoku3");
            footCell = CreateCellTextFooter1("Key1SKomoku3");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellTextFooter2("KikanSKomoku3");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : 売上項目１
            orgColumn = CreateFooterColumn("ColUriageKomoku1");
            footCell = CreateCellTextFooter1("Key1UKomoku1");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellTextFooter2("KikanUKomoku1");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : 売上項目２
            orgColumn = CreateFooterColumn("ColUriageKomoku2");
            footCell = CreateCellTextFooter1("Key1UKomoku2");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellTextFooter2("KikanUKomoku2");
            orgColumn.Cells.Add(footCell);

            //Key1合計 / 期間合計 : 売上項目３
            orgColumn = CreateFooterColumn("ColUriageKomoku3");
            footCell = CreateCellTextFooter1("Key1UKomoku3");
            orgColumn.Cells.Add(footCell);

            footCell = CreateCellTextFooter2("KikanUKomoku3");
            orgColumn.Cells.Add(footCell);

            // Resizing is enabled on the foot band as well, so the foot columns can be resized
            // like the other two bands.
            SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
            #endregion
        }

        /// <summary>
        /// 合計列を生成します。
        /// </summary>
        /// <param name="name">列名</param>
        /// <returns>TormetoColumn</returns>
        private TormetoColumn CreateFooterColumn(string name)
        {
            // Like the head and body helpers, the column is registered in its band before any
            // cells are added, so the call order fixes the column order.
            var column = new TormetoColumn(name);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            return column;
        }
        /// <summary>
        /// 見出し列を生成します。
        /// </summary>
        /// <param name="name">見出し列名</param>
        /// <returns>見出し列</returns>
        private TormetoColumn CreateHeaderColumn(string name)
        {
            // Returns the column already added to the head band, so callers only need to fill in
            // its cells.
            var column = new TormetoColumn(name);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            return column;
        }

        /// <summary>
        /// 明細列を生成します。
        /// </summary>
        /// <param name="name">明細列名</param>
        /// <returns>明細列</returns>
        private TormetoColumn CreateBodyColumn(string name)
        {
            // Same register-then-return pattern, for the body band.
            var column = new TormetoColumn(name);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            return column;
        }

        /// <summary>
        /// 数値のセルを作成
        /// </summary>
        /// <param name="name">数値の名前を格納しているフィールド名</param>
        /// <returns>数値を設定するセル</returns>
        private static TormetoCell CreateCellNumberFooter1(string name)
        {
            // A right-aligned numeric cell one line high with no `TextLocation`, so it sits on the
            // first foot line (the Key1 subtotal). It matches `CreateCellNumberFooter2` except for
            // position.
            return new TormetoCell(name, CellType.Numeric)
                {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Far,
                        LineAlignment = StringAlignment.Center,
                        BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Middle |
                                     CellBorderSide.Right,
                        BorderColor = SystemColors.Window,
                        Border = BorderStyle.Fixed3D
                    },
                    TextHeight = 1
                };
        }

        /// <summary>
        /// 数値のセルを作成
        /// </summary>
        /// <param name="name">数値の名前を格納しているフィールド名</param>
        /// <returns>数値を設定するセル</returns>
        private static TormetoCell CreateCellNumberFooter2(string name)
        {
            // Identical to the first-line cell except for the (0,1) `TextLocation`, which places
            // it on the second foot line (the period total).
            return new TormetoCell(name, CellType.Numeric)
                {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Far,
                        LineAlignment = StringAlignment.Center,
                        BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Middle |
                                     CellBorderSide.Right,
                        BorderColor = SystemColors.Window,
                        Border = BorderStyle.Fixed3D
                    },
                    TextHeight = 1,
                    TextLocation = new PointF(0F, 1F)
                };
        }

        /// <summary>
        /// テキスト用のセルを作成
        /// </summary>
        /// <param name="name">テキストの名前を格納しているフィールド名</param>
        /// <returns>テキストを設定するセル</returns>
        private static TormetoCell CreateCellTextFooter1(string name)
        {
            // Text version of the first-line foot cell; amounts and item values reach it as
            // already-formatted strings.
            return new TormetoCell(name, CellType.Text)
                {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Far,
                        LineAlignment = StringAlignment.Center,
                        BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Middle |
                                     CellBorderSide.Right,
                        BorderColor = SystemColors.Window,
                        Border = BorderStyle.Fixed3D
                    },
                    TextHeight = 1F
                };
        }

        /// <summary>
        /// テキスト用のセルを作成
        /// </summary>
        /// <param name="name">テキストの名前を格納しているフィールド名</param>
        /// <returns>テキストを設定するセル</returns>
        private static TormetoCell CreateCellTextFooter2(string name)
        {
            // Text version of the second-line foot cell, placed on line two by its (0,1)
            // `TextLocation`.
            return new TormetoCell(name, CellType.Text)
                {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Far,
                        LineAlignment = StringAlignment.Center,
                        BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Middle |
                                     CellBorderSide.Right,
                        BorderColor = SystemColors.Window,
                        Border = BorderStyle.Fixed3D
                    },
                    TextHeight = 1F,
                    TextLocation = new PointF(0F, 1F)
                };
        }

        /// <summary>
        /// 合計行の表示
        /// </summary>
        private void SetFooterRow(List<BEH2600> beH260List)
        {
            //ビジネスルール I-4.1.1.X.6-① 「合計行」参照
            var gokeData = beH260List.Find(be => be.DataKubun == BEH2600.DataKubunType.Goke);
            // `List.Find` returns null when no entry matches; `SetFooterCellValue` handles null by
            // clearing the first-line cells, so a missing total shows blanks instead of stale
            // numbers.
            if (ReportController.CurrentCondition.Key1 == KomokuID.Omit)
            {
                // Without a Key1 only the first foot line is visible, so the grand total (`Goke`)
                // is sent with `gyoType` 2, which maps to the `Key1…` cell names on that line.
                SetFooterCellValue(gokeData, 2);
            }
            else
            {
                //合計期間項目１に合計行を格納
                var kikanFooterData = beH260List.Find(be => be.DataKubun == BEH2600.DataKubunType.KikanGoke &&
                    be.Key1Code == (string)TreeViewSelectedNode.Tag);

                //Key1合計に計算結果を表示します
                SetFooterCellValue(kikanFooterData, 0);
                // With a Key1, the `KikanGoke` entry whose `Key1Code` equals the selected node's
                // tag fills line one (`gyoType` 0), and the `Goke` total fills line two (`gyoType`
                // 1).
                SetFooterCellValue(gokeData, 1);
            }
        }

        /// <summary>
        /// 帳票の合計文字列をフォームに設定します
        /// </summary>
        private void SetFooterCellValue(BEH2600 entity, short gyoType)
        {
            // A null entity clears all twelve `Key1…` cells and returns at once; the second-line
            // cells are left as they were.
            if (entity == null)
            {
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1Seiyakusu", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1Seiyakudaka", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1Cancelsu", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1Canceldaka", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1MitsumoriZansu", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1MitsumoriZandaka", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1SKomoku1", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1SKomoku2", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1SKomoku3", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1UKomoku1", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1UKomoku2", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1UKomoku3", null);
                return;
            }
            //金額
            string seiyakudaka;
            string canceldaka;
            string mitsumoriZandaka;
            // The tax setting picks which amount fields are shown: the `Zeikomi` fields for
            // `InKomiFlg.ZeiKomi`, otherwise the `Zeinuki` fields. The same choice is made in the
            // body cells and in the copy data, so the three stay consistent.
            if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi)
            {
                mitsumoriZandaka = ClTool.GetDisplayString(entity.MitsumoriZandakaZeikomi, Digit.Omit, NumericEditType.SMD, false, false);
                seiyakudaka = ClTool.GetDisplayString(entity.SeiyakudakaZeikomi, Digit.Omit, NumericEditType.SMD, false, false);
                canceldaka = ClTool.GetDisplayString(entity.CanceldakaZeikomi, Digit.Omit, NumericEditType.SMD, false, false);
            }
            else
            {
                mitsumoriZandaka = ClTool.GetDisplayString(entity.MitsumoriZandakaZeinuki, Digit.Omit, NumericEditType.SMD, false, false);
                seiyakudaka = ClTool.GetDisplayString(entity.SeiyakudakaZeinuki, Digit.Omit, NumericEditType.SMD, false, false);
                canceldaka = ClTool.GetDisplayString(entity.CanceldakaZeinuki, Digit.Omit, NumericEditType.SMD, false, false);
            }
            //数量
            int keta = ReportController.CurrentCondition.InjiTypeSyohin ? entity.MaxSuryoKeta : Digit.Omit;
            // When `InjiTypeSyohin` is set, quantities are formatted to the entity's
            // `MaxSuryoKeta` decimal digits; otherwise `Digit.Omit` is passed. For example, with
            // `InjiTypeSyohin` true and `MaxSuryoKeta` 2, all three quantities use two digits.
            var seiyakusu = ClTool.GetDisplayString(entity.Seiyakusu, keta, NumericEditType.SM, false, false);
            var cancelsu = ClTool.GetDisplayString(entity.Cancelsu, keta, NumericEditType.SM, false, false);
            var mitsumoriZansu = ClTool.GetDisplayString(entity.MitsumoriZansu, keta, NumericEditType.SM, false, false);
            //項目
            var syohinKomoku1 = ClTool.GetDisplayString(entity.SyohinKomoku1, ReportController.SysInfo.SyohinKomoku1SyosuKeta);
            var syohinKomoku2 = ClTool.GetDisplayString(entity.SyohinKomoku2, ReportController.SysInfo.SyohinKomoku2SyosuKeta);
            var syohinKomoku3 = ClTool.GetDisplayString(entity.SyohinKomoku3, ReportController.SysInfo.SyohinKomoku3SyosuKeta);
            // Item values use each item's decimal digit count from system info, so the footer
            // matches the body cells, which format with the same settings.
            var uriageKomoku1 = ClTool.GetDisplayString(entity.UriageKomoku1, ReportController.SysInfo.UriageKomoku1SyosuKeta);
            var uriageKomoku2 = ClTool.GetDisplayString(entity.UriageKomoku2, ReportController.SysInfo.UriageKomoku2SyosuKeta);
            var uriageKomoku3 = ClTool.GetDisplayString(entity.UriageKomoku3, ReportController.SysInfo.UriageKomoku3SyosuKeta);
            //セル名
            string keySeiyakusu;
            string keySeiyakudaka;
            string keyCancelsu;
            string keyCanceldaka;
            string keyMitsumoriZansu;
            string keyMitsumoriZandaka;
            string keySKomoku1;
            string keySKomoku2;
            string keySKomoku3;
            string keyUKomoku1;
            string keyUKomoku2;
            string keyUKomoku3;

            // Only `gyoType` 1 targets the second-line names (body names, plus `Kikan…` for
            // items). Every other value, including the 0 and 2 passed by `SetFooterRow`, targets
            // the first-line `Key1…` names.
            if (gyoType == 1)
            {
                keySeiyakusu = "Seiyakusu";
                keySeiyakudaka = "Seiyakudaka";
                keyCancelsu = "Cancelsu";
                keyCanceldaka = "Canceldaka";
                keyMitsumoriZansu = "MitsumoriZansu";
                keyMitsumoriZandaka = "MitsumoriZandaka";
                keySKomoku1 = "KikanSKomoku1";
                keySKomoku2 = "KikanSKomoku2";
                keySKomoku3 = "KikanSKomoku3";
                keyUKomoku1 = "KikanUKomoku1";
                keyUKomoku2 = "KikanUKomoku2";
                keyUKomoku3 = "KikanUKomoku3";
            }
            else
            {
                keySeiyakusu = "Key1Seiyakusu";
                keySeiyakudaka = "Key1Seiyakudaka";
                keyCancelsu = "Key1Cancelsu";
                keyCanceldaka = "Key1Canceldaka";
                keyMitsumoriZansu = "Key1MitsumoriZansu";
                keyMitsumoriZandaka = "Key1MitsumoriZandaka";
                keySKomoku1 = "Key1SKomoku1";
                keySKomoku2 = "Key1SKomoku2";
                keySKomoku3 = "Key1SKomoku3";
                keyUKomoku1 = "Key1UKomoku1";
                keyUKomoku2 = "Key1UKomoku2";
                keyUKomoku3 = "Key1UKomoku3";
            }

            //コントローラーによるビューフォームへの出力
            //数値
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keySeiyakusu, seiyakusu);
            // All twelve formatted strings go to the cells chosen above; the quantities and
            // amounts come first, then the six items.
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keySeiyakudaka, seiyakudaka);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keyCancelsu, cancelsu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keyCanceldaka, canceldaka);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keyMitsumoriZansu, mitsumoriZansu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keyMitsumoriZandaka, mitsumoriZandaka);
            //項目
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keySKomoku1, syohinKomoku1);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keySKomoku2, syohinKomoku2);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keySKomoku3, syohinKomoku3);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keyUKomoku1, uriageKomoku1);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keyUKomoku2, uriageKomoku2);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(keyUKomoku3, uriageKomoku3);
        }
        /// <summary>
        /// 条件を設定します。
        /// </summary>
        public override void ShowCondition()
        {
            // Refreshes the title and form values from the current condition, then rewrites the
            // header captions that depend on it, and ends with `SetColWidths` so widths and hidden
            // columns match the condition.
            TitleString = ReportController.CurrentCondition.Title;

            InitializeFormItemValues();

            // 見出し行
            string key3Mei = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key3, false);
            // `HeadColumns[0]` is the `Colkey3` column, because `InitializeView` adds it first;
            // its single cell shows the name of the current Key3 item.
            PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[0].CellStyle.FixText = key3Mei;

            // 成約数、キャンセル数、見積残数
            if (ReportController.CurrentCondition.InjiTypeSyohin)
            {
                // With `InjiTypeSyohin` the three count columns show quantity captions; otherwise
                // they show the "件数" captions. The body cells do not change; only the head text is
                // switched.
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSeiyakuKensu"].Cells[0].CellStyle.FixText = "成約数";
                PelrinixInquiryTable.ViewMain.HeadColumns["ColCancelKensu"].Cells[0].CellStyle.FixText = "ｷｬﾝｾﾙ数";
                PelrinixInquiryTable.ViewMain.HeadColumns["ColMitsumoriZanKensu"].Cells[0].CellStyle.FixText = "見積残数";
            }
            else
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSeiyakuKensu"].Cells[0].CellStyle.FixText = "成約件数";
                PelrinixInquiryTable.ViewMain.HeadColumns["ColCancelKensu"].Cells[0].CellStyle.FixText = "ｷｬﾝｾﾙ件数";
                PelrinixInquiryTable.ViewMain.HeadColumns["ColMitsumoriZanKensu"].Cells[0].CellStyle.FixText = "見積残件数";
            }

            // Widths are applied last, after the captions, so columns hidden by the condition end
            // up at width 0.
            SetColWidths();
        }

        /// <summary>
        /// リスト帳票の列幅を画面に設定します。
        /// </summary>
        protected override void SetColWidths()
        {
            // Each saved entry is routed in order: a value column whose name is in the head band
            // gets the same width in all three bands; the entry for the current Key3 item sizes
            // `Colkey3`; the "TreeView" entry sets the splitter position.
            foreach (var item in ReportController.KomokuColumnList)
            {
                // The indexer returns null for an unknown name, and that null check is what sends
                // the key and tree entries to the `else` branches.
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    //列幅がPcaColumnのTextWidthプロパティ、TreeViewColumnがResizableUnitのTextWidthプロパティに割り当てられます。
                    PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == KomokuEdit.GetKeyName(ReportController.CurrentCondition.Key3))
                {
                    // The key column's width is stored under the Key3 item's key name, not under
                    // `Colkey3`, so the width follows whichever item is chosen as Key3.
                    PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns["Colkey3"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The stored width is cast to `int` for `SplitterDistance`, so a fractional
                    // width loses its fraction.
                    PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // ツリー表示
            if (ReportController.CurrentCondition.Key1 == KomokuID.Omit)
            {
                // 「なし」の時はツリー表示しない
                PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                PelrinixInquiryTable.TreeViewVisible = true;
            }

            #region 列非表示
            //成約数量
            if (!ReportController.CurrentCondition.IsSeiyakusu)
            {
                // Columns are hidden by setting their width to 0 in all three bands. This runs
                // after the width restore above, so the 0 wins over any saved width.
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSeiyakuKensu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSeiyakuKensu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSeiyakuKensu"].TextWidth = 0;
            }
            //成約金額
            if (!ReportController.CurrentCondition.IsSeiyakudaka)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSeiyakudaka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSeiyakudaka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSeiyakudaka"].TextWidth = 0;
            }

            //ｷｬﾝｾﾙ数量
            if (!ReportController.CurrentCondition.IsCancelsu)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColCancelKensu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColCancelKensu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColCancelKensu"].TextWidth = 0;
            }

            //ｷｬﾝｾﾙ金額
            if (!ReportController.CurrentCondition.IsCanceldaka)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColCanceldaka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColCanceldaka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColCanceldaka"].TextWidth = 0;
            }

            //見積残数
            if (!ReportController.CurrentCondition.IsMitsumoriZansu)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColMitsumoriZanKensu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColMitsumoriZanKensu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColMitsumoriZanKensu"].TextWidth = 0;
            }

            //見積残高
            if (!ReportController.CurrentCondition.IsMitsumoriZandaka)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColMitsumoriZandaka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColMitsumoriZandaka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColMitsumoriZandaka"].TextWidth = 0;
            }

            //商品項目１
            if (ReportController.SysInfo.SyohinKomoku1Gokei == BusinessEntity.OnOffType.Off ||
                !ReportController.CurrentCondition.IsSyohinKomoku1)
            {
                // An item column is hidden when the system info turns off totals for that item
                // (`OnOffType.Off`) or the condition does not select it; it shows only when both
                // allow it.
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku1"].TextWidth = 0;
            }
            //商品項目２
            if (ReportController.SysInfo.SyohinKomoku2Gokei == BusinessEntity.OnOffType.Off ||
                !ReportController.CurrentCondition.IsSyohinKomoku2)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku2"].TextWidth = 0;
            }
            //商品項目３
            if (ReportController.SysInfo.SyohinKomoku3Gokei == BusinessEntity.OnOffType.Off ||
                !ReportController.CurrentCondition.IsSyohinKomoku3)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku3"].TextWidth = 0;
            }
            //売上項目１
            if (ReportController.SysInfo.UriageKomoku1Gokei == BusinessEntity.OnOffType.Off ||
                !ReportController.CurrentCondition.IsUriageKomoku1)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku1"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku1"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku1"].TextWidth = 0;
            }
            //売上項目２
            if (ReportController.SysInfo.UriageKomoku2Gokei == BusinessEntity.OnOffType.Off ||
                !ReportController.CurrentCondition.IsUriageKomoku2)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku2"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku2"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku2"].TextWidth = 0;
            }
            //売上項目３
            if (ReportController.SysInfo.UriageKomoku3Gokei == BusinessEntity.OnOffType.Off ||
                !ReportController.CurrentCondition.IsUriageKomoku3)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku3"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku3"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku3"].TextWidth = 0;
            }
            #endregion
        }

        /// <summary>
        /// 画面の列幅をリスト帳票へ設定します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Copies the on-screen widths back into the controller's column list, using the same
            // routing as `SetColWidths`, so the controller can keep them.
            foreach (var item in ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A width of 0 means the column is hidden by the condition, so it is skipped;
                    // the width the column had before it was hidden stays stored.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if (item.Name == KomokuEdit.GetKeyName(ReportController.CurrentCondition.Key3))
                {
                    // The key column's width is always copied into the current Key3 item's entry,
                    // with no zero check.
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The splitter position is stored as the tree entry's width, which
                    // `SetColWidths` casts back to `int`.
                    item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// 帳票の制約エラーを表示します。
        /// </summary>
        /// <param name="obj">ビジネスエンティティ</param>
        protected override void DisplayConstraintError(object obj)
        {
            // Base error handling always runs; this report adds only the business-error display
            // for results typed as `BusinessEntityResult<List<BEH2600>>`.
            base.DisplayConstraintError(obj);

            // Any other object type fails the `as` cast, gives null and returns, so only the base
            // display runs for it.
            BusinessEntityResult<List<BEH2600>> erroeEntity = obj as BusinessEntityResult<List<BEH2600>>;
            if (erroeEntity == null)
            {
                return;
            }

            ShowBusinessError(erroeEntity);
        }

        #region IViewDocumentイベントハンドラの定義

        /// <summary>
        /// ViewDocumentオブジェクトメソッドのViewCompletedの処理終了の通知に対して処理します。
        /// </summary>
        /// <param name="cancel">True:処理続行中止/False:処理終了成功</param>
        /// <param name="viewDocument">IViewDocumentオブジェクト</param>
        /// <remarks>
        /// 呼び元：
        /// ViewDocumentオブジェクト<see cref="TORMETO.Pelrinix.Common.IViewDocument.ViewCompleted"/>メソッド
        /// 呼び先：
        /// ユーザー定義
        /// </remarks>
        protected override void ViewCompleted(bool cancel, TORMETO.Pelrinix.Common.IViewDocument viewDocument)
        {
            //IViewDocumentのViewCompletedイベントによるコールバックでなければ何もしない
            if (viewDocument != ViewDocument)
            {
                // Completion callbacks from any document other than this form's own are ignored.
                return;
            }

            ViewDocument document = viewDocument as ViewDocument;
            // The progress bar is hidden before any of the exits below, so cancel, empty and
            // success all leave it off.
            this.ProgressBarVisible = false;

            // On cancel only the status text is cleared; the rows and footer already on screen are
            // left unchanged.
            if (document.Canceled)
            {
                //キャンセル
                StatusMessage.Text = "";
                return;
            }

            StatusMessage.Text = "";

            // An empty result clears the record count, shows the "対象データがありません。" notice and returns
            // focus to the date range so a new range can be entered.
            if (document.H2600Result.Count == 0)
            {
                //明細行件数が0件の場合
                RecordCount.Text = string.Empty;
                TORMETO.UITools.TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                RangeDateOrder.Focus();
                return;
            }

            // Only a non-empty result reaches the view update.
            UpdateViewHelper(cancel, document);
        }

        /// <summary>
        /// ビューの情報を更新を行います。
        /// </summary>
        /// <param name="cancel">true:キャンセル,false:成功</param>
        /// <param name="view">ビューオブジェクト</param>
        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            // A non-empty row list enables tab stop, scrolls, redraws, refills the footer from the
            // full result list and updates the count. It returns early so the "no data" notice
            // below is skipped.
            if (view.DisplayEntity.Count > 0)
            {
                PelrinixInquiryTable.ViewMain.TabStop = true;
                // The view is scrolled before `UpdateView` redraws, and the footer and count are
                // set after the redraw.
                PelrinixInquiryTable.ViewMain.ScrollVertical(false, TORMETO.Controls.ScrollChangeType.Bottom);
                PelrinixInquiryTable.ViewMain.UpdateView();
                SetFooterRow(view.H2600Result);
                UpdateKensu(view.DisplayEntity);
                return;
            }

            //中止のときはメッセージを表示しない
            if (cancel) { return; }

            // Only reached when the row list is empty and `cancel` is false; tree-node selection
            // passes `true`, so an empty node shows no notice.
            TORMETO.UITools.TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
            RangeDateOrder.Focus();
            return;
        }

        private void UpdateKensu(List<BEH2600> displayEntity)
        {
            // A null list leaves the record count and status bar unchanged.
            if (displayEntity != null)
            {
                // Only `Hyoji` and `SizeKikakuCoKe` rows are counted, so header, option-total and
                // color/spec rows are excluded. For example, 5 `Hyoji` + 1 `SizeKikakuCoKe` + 2
                // `OptionKe` rows show "6件".
                RecordCount.Text = string.Format("{0}件", displayEntity.Count(entity =>
                        (entity.DataKubun == BEH2600.DataKubunType.Hyoji ||
                        entity.DataKubun == BEH2600.DataKubunType.SizeKikakuCoKe)));
                StatusBar.Update();
            }
        }

        /// <summary>
        /// 明細行の件数表示を更新を行います。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The count shown here is the document's `AddedRecordCount`; `UpdateKensu` later
            // replaces it with the filtered count when the view is refreshed.
            RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);
            StatusBar.Update();
            // Each update also rebuilds the tree. It adds only codes not yet present, so repeated
            // calls while rows arrive do not duplicate nodes.
            CreateTreeViewNodes();
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// ツリービューのAfterSelectイベントが発生したときに実行するイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="args">イベント引数</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Without a Key1 the existing row list is kept and only the row count is set; with a
            // Key1 the list is replaced by the rows of the selected node's code.
            if (ReportController.CurrentCondition.Key1 == KomokuID.Omit)
            {
                PelrinixInquiryTable.ViewMain.DataRowCount = ViewDocument.DisplayEntity.Count;
            }
            else
            {
                // The node's `Tag` holds the Key1 code string set in `CreateTreeViewNodes`; it is
                // the lookup key for `FindDisplayEntity`.
                ViewDocument.DisplayEntity = ReportController.FindDisplayEntity((string)TreeViewSelectedNode.Tag);
                PelrinixInquiryTable.ViewMain.DataRowCount = ViewDocument.DisplayEntity.Count();
            }

            //ビューの再作成
            UpdateViewHelper(true, ViewDocument);
        }

        /// <summary>
        /// ツリービューにノードを作成します。
        /// </summary>
        private void CreateTreeViewNodes()
        {
            // The tree is built only when a Key1 is set; otherwise the whole result is shown as
            // one flat list.
            if (ReportController.CurrentCondition.Key1 != KomokuID.Omit)
            {
                string formattedCode = string.Empty; ;

                //集計 - ツリー作成
                foreach (var group in ViewDocument.H2600Result.Where(be => (be.DataKubun != BEH2600.DataKubunType.Goke))
                                                            .GroupBy(be => be.Key1Code))
                {
                    // Rows are grouped by `Key1Code`, leaving out the `Goke` total; a node keyed
                    // by the group's code is added only when none exists yet.
                    if (!PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key))
                    {
                        // The node's label is built from the first row of the group, which
                        // supplies the Key1 names.
                        var row = group.First();

                        //入力に基づいて商品コード、他の自動コードのパディングを行う
                        if (ReportController.CurrentCondition.Key1 == KomokuID.Bumon)
                        {
                            // `Bumon` codes are formatted with the department digit count, while
                            // every other Key1 type uses the general code formatter with both name
                            // fields.
                            formattedCode = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, group.Key, row.Key1Mei1);
                        }
                        else
                        {
                            formattedCode = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1,
                                   ReportController.SysInfo, group.Key, row.Key1Mei1, row.Key1Mei2);
                        }
                        // The code is stored as the node's key and also as its `Tag`;
                        // `TreeViewAfterSelect`, `SetFooterRow` and `OnOutputSettings` read the
                        // `Tag` back.
                        PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, formattedCode).Tag = group.Key;
                    }
                }

                // The first node is selected only when no node is selected yet, so a node the user
                // has already picked survives later rebuilds.
                if (PelrinixInquiryTable.TreeView.Nodes.Count > 0 && PelrinixInquiryTable.TreeView.SelectedNode == null)
                {
                    TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
            else
            {
                //ツリー非表示
                this.ViewDocument.DisplayEntity = ReportController.FindDisplayEntity(null);

                // In the flat case the row count is set to one less than the entry count; for
                // example, 11 entries give 10 grid rows. An empty list leaves the row count
                // unchanged.
                if (this.ViewDocument.DisplayEntity.Count > 0)
                {
                    PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
                }
            }

            // Focus moves into the table after either branch.
            PelrinixInquiryTable.FocusFirst();
        }

        /// <summary>
        /// 帳票のデータ設定イベントメソッド
        /// </summary>
        /// <param name="sender">Described by SenderType parameter</param>
        /// <param name="args">Described by EventArgType parameter</param>
        protected override void ViewMain_DemandCellData(object sender,
            DemandCellEventArgs args)
        {
            //画面に出力させるデータ行
            BEH2600 displayData = ViewDocument.DisplayEntity[args.RowIndex];

            // The grid asks for each body cell by name and row; `args.RowIndex` indexes the
            // current row list, and the value is placed in `args.NewValue`. Returning without
            // setting it leaves the cell blank.
            switch (args.Name)
            {
                case "Key3": //セル名：集計テーブル名:末尾がCでコードが入ってくる
                    // The `Key3` case creates a row cell so its alignment can be set per row. The
                    // indent `margin` is `SyohinKeta` + 2 spaces when `IsScd` is set, otherwise 4
                    // spaces; for example, `SyohinKeta` 13 gives 15 spaces.
                    args.RowCell = new TormetoRowCell(args.Name);
                    //コード印字条件の設定
                    string margin = ReportController.CurrentCondition.IsScd
                                        ? "".PadLeft(ReportController.CurrentCondition.SysInfo.SyohinKeta + 2)
                                        : "".PadLeft(4);
                    switch (displayData.DataKubun)
                    {
                        // Classification rows get no text in the key column.
                        case BEH2600.DataKubunType.SyohinBunrui:
                        case BEH2600.DataKubunType.KikanSyouhinBunrui:
                            break;

                        case BEH2600.DataKubunType.Mime:       //商品単位
                            // A `Mime` row shows "■" followed by its formatted Key2 code and name,
                            // left-aligned; `Bumon` uses the department digit count.
                            if (ReportController.CurrentCondition.Key2 == KomokuID.Bumon)
                            {
                                args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, displayData.Key2Code, displayData.Key2Mei1);
                            }
                            else
                            {
                                args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2,
                                                                        ReportController.SysInfo,
                                                                        displayData.Key2Code, displayData.Key2Mei1, displayData.Key2Mei2);
                            }
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        case BEH2600.DataKubunType.Hyoji:       //個別

                            // For a `Syohin` Key3 the code is printed only when both
                            // `InjiTypeSyohin` and `IsScd` are set; otherwise only the first name
                            // is shown.
                            if (ReportController.CurrentCondition.Key3 == KomokuID.Syohin)
                            {
                                if (ReportController.CurrentCondition.InjiTypeSyohin && ReportController.CurrentCondition.IsScd)
                                {
                                    args.NewValue = KomokuEdit.EditCode(ReportController.CurrentCondition.Key3,
                                                    ReportController.SysInfo,
                                                    displayData.Key3Code, displayData.Key3Mei1);
                                }
                                else
                                {
                                    //要件定義;I-4.1.1.X.6 ①必須設定 商品の品名を出力
                                    args.NewValue = displayData.Key3Mei1;
                                }
                            }
                            else if (ReportController.CurrentCondition.Key3 == KomokuID.Bumon)
                            {
                                // `Bumon` rows use the department formatter; any other Key3 type
                                // uses the general formatter with both name fields.
                                args.NewValue = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, displayData.Key3Code, displayData.Key3Mei1);
                            }
                            else
                            {
                                args.NewValue = KomokuEdit.EditCode(ReportController.CurrentCondition.Key3,
                                                                    ReportController.SysInfo, displayData.Key3Code,
                                                                    displayData.Key3Mei1, displayData.Key3Mei2);
                            }
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        case BEH2600.DataKubunType.KikakuKatabanCo:
                            // Color/spec sub-rows are indented by the `margin` computed above, so
                            // their text lines up under the item text.
                            args.NewValue = margin + displayData.SyohinMei2;
                            break;

                        case BEH2600.DataKubunType.KikakuCo:
                            // The spec, color and size text is built from the row and the current
                            // condition, then indented by the same `margin`.
                            args.NewValue = margin + KomokuEdit.GetDisplayStringKikakuColorSize(
                                                   displayData.KikakuKataban, displayData.Color, displayData.Size, ReportController.CurrentCondition);
                            break;

                        case BEH2600.DataKubunType.SizeKikakuCoKe:
                            // `SizeKikakuCoKe` rows get the `EditKanrigai` text sized to the
                            // product or customer digit count, or the fixed "管  理  外" for `Syohin`
                            // without `IsScd`. For a `Bumon` Key3 they show the formatted
                            // department; any other Key3 leaves the text unset.
                            if (ReportController.CurrentCondition.Key3 == KomokuID.Syohin)
                            {
                                if (ReportController.CurrentCondition.IsScd)
                                {
                                    args.NewValue = KomokuEdit.EditKanrigai(ReportController.SysInfo.SyohinKeta);
                                }
                                else
                                {
                                    //要件定義;I-4.1.1.X.6
                                    //商品・得意先以外の場合に"管理外"文言を設定
                                    args.NewValue = "管  理  外";
                                }
                            }
                            else if (ReportController.CurrentCondition.Key3 == KomokuID.Tokuisaki)
                            {
                                args.NewValue = KomokuEdit.EditKanrigai(ReportController.SysInfo.TokuisakiKeta);
                            }
                            else if (ReportController.CurrentCondition.Key3 == KomokuID.Bumon)
                            {
                                args.NewValue = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta,
                                                    displayData.Key3Code, displayData.Key3Mei1);
                            }
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        case BEH2600.DataKubunType.OptionKe:
                            // `OptionKe` rows show the Key2 classification name wrapped in "【" and
                            // "計】", centered.
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key2, ReportController.SysInfo, true)
                                                    + "計】";
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;

                            break;
                    }
                    break;

                // Quantity cells stay blank for `Mime`, `KikakuKatabanCo` and `KikakuCo` rows, and
                // for any row whose `SuryoKeta` equals `Digit.Invalid`.
                case "Seiyakusu": //セル名：成約数量
                    //商品分類・数量桁数が−1の場合
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo ||
                        displayData.SuryoKeta == Digit.Invalid)
                    {
                        return;
                    }
                    // Quantities are formatted with the row's `MaxSuryoKeta` decimal digits, not
                    // with the `InjiTypeSyohin` choice used in the footer.
                    args.NewValue = ClTool.GetDisplayString(displayData.Seiyakusu, displayData.MaxSuryoKeta, NumericEditType.SM, false, false);
                    break;

                case "Seiyakudaka": //セル名：成約高
                    // Amount cells are blank for the same three row kinds, but the `Digit.Invalid`
                    // check does not apply to them.
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo)
                    {
                        return;
                    }

                    decimal seiyakudaka;
                    // The tax setting picks the included or excluded field, and `Digit.Omit` with
                    // `SMD` formats it; the footer uses the same call.
                    if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi)
                    {
                        seiyakudaka = displayData.SeiyakudakaZeikomi;
                    }
                    else
                    {
                        seiyakudaka = displayData.SeiyakudakaZeinuki;
                    }
                    args.NewValue = ClTool.GetDisplayString(seiyakudaka, Digit.Omit, NumericEditType.SMD, false, false);
                    break;

                case "Cancelsu": //セル名：ｷｬﾝｾﾙ数量
                    //商品分類・数量桁数が−1の場合
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo ||
                        displayData.SuryoKeta == Digit.Invalid)
                    {
                        return;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayData.Cancelsu, displayData.MaxSuryoKeta, NumericEditType.SM, false, false);
                    break;

                case "Canceldaka": //セル名：ｷｬﾝｾﾙ高
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo)
                    {
                        return;
                    }
                    decimal canceldaka;
                    if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi)
                    {
                        canceldaka = displayData.CanceldakaZeikomi;
                    }
                    else
                    {
                        canceldaka = displayData.CanceldakaZeinuki;
                    }
                    args.NewValue = ClTool.GetDisplayString(canceldaka, Digit.Omit, NumericEditType.SMD, false, false);
                    break;

                case "MitsumoriZansu": //セル名：見積残数
                    //商品分類・数量桁数が−1の場合
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo ||
                        displayData.SuryoKeta == Digit.Invalid)
                    {
                        return;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayData.MitsumoriZansu, displayData.MaxSuryoKeta, NumericEditType.SM, false, false);
                    break;

                case "MitsumoriZandaka": //セル名：見積残高
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo)
                    {
                        return;
                    }
                    decimal mitsumoriZandaka;
                    if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi)
                    {
                        mitsumoriZandaka = displayData.MitsumoriZandakaZeikomi;
                    }
                    else
                    {
                        mitsumoriZandaka = displayData.MitsumoriZandakaZeinuki;
                    }
                    args.NewValue = ClTool.GetDisplayString(mitsumoriZandaka, Digit.Omit, NumericEditType.SMD, false, false);
                    break;

                // Each item cell is blank for the three non-total row kinds and otherwise shows
                // the value formatted to that item's decimal digits from system info.
                case "SKomoku1": //セル名：商品項目１
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo)
                    {
                        return;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayData.SyohinKomoku1,
                                    ReportController.SysInfo.SyohinKomoku1SyosuKeta);
                    break;

                case "SKomoku2": //セル名：商品項目２
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo)
                    {
                        return;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayData.SyohinKomoku2,
                                    ReportController.SysInfo.SyohinKomoku2SyosuKeta);
                    break;

                case "SKomoku3": //セル名：商品項目３
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo)
                    {
                        return;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayData.SyohinKomoku3,
                                    ReportController.SysInfo.SyohinKomoku3SyosuKeta);
                    break;

                case "UKomoku1": //セル名：売上項目１
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo)
                    {
                        return;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayData.UriageKomoku1,
                                    ReportController.SysInfo.UriageKomoku1SyosuKeta);
                    break;

                case "UKomoku2": //セル名：売上項目２
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo)
                    {
                        return;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayData.UriageKomoku2,
                                    ReportController.SysInfo.UriageKomoku2SyosuKeta);
                    break;

                case "UKomoku3": //セル名：売上項目３
                    if (displayData.DataKubun == BEH2600.DataKubunType.Mime ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuKatabanCo ||
                        displayData.DataKubun == BEH2600.DataKubunType.KikakuCo)
                    {
                        return;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayData.UriageKomoku3,
                                    ReportController.SysInfo.UriageKomoku3SyosuKeta);
                    break;

                // Any body cell name without a case here throws `TormetoException`, so a new body
                // column needs a matching case.
                default:
                    throw new TORMETO.BaseFramework.TormetoException();
            }
        }
        #endregion


        #region 抽出条件帳票以外印刷設定

        /// <summary>
        /// 「印刷設定」メニューが実行されたときの処理を行います。
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The condition is cloned before the dialog so the settings can be compared
            // afterwards; the column widths are saved first so the dialog works with the widths
            // currently on screen.
            var beforePrintCondition = ReportController.CurrentCondition.Clone();
            PutColWidths();
            //印刷設定ダイアログを表示
            if (ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                // A canceled dialog changes nothing on screen.
                return;
            }

            //設定項目の変更を反映
            var afterPrintCondition = ReportController.CurrentCondition;
            // Widths, hidden columns and the amount label are reapplied even when no result is
            // loaded yet, so they already match the new settings.
            SetColWidths();
            // 金額印字条件の反映
            SetKomiFlgText();

            //印刷帳票未確定のままパレオを経由して直接印刷した時
            if (ViewDocument == null || ViewDocument.H2600Result.Count == 0)
            {
                // Without a loaded result there is nothing to redisplay, so the method stops after
                // the layout updates above.
                return;
            }

            #region 帳票再出力可否チェック
            // A change to any of the six quantity/amount column switches triggers a full
            // recalculation and moves focus to the calculate button; the redisplay branch below is
            // then skipped.
            if (beforePrintCondition.IsSeiyakusu != afterPrintCondition.IsSeiyakusu ||   //成約数
                beforePrintCondition.IsSeiyakudaka != afterPrintCondition.IsSeiyakudaka ||   //成約高
                beforePrintCondition.IsCancelsu != afterPrintCondition.IsCancelsu   ||   //ｷｬﾝｾﾙ数
                beforePrintCondition.IsCanceldaka != afterPrintCondition.IsCanceldaka ||     //ｷｬﾝｾﾙ高
                beforePrintCondition.IsMitsumoriZansu != afterPrintCondition.IsMitsumoriZansu ||     //見積残数
                beforePrintCondition.IsMitsumoriZandaka != afterPrintCondition.IsMitsumoriZandaka)   //見積残高
            {
                // 再計算を行う
                OnReCalcValueChanged();
                ButtonCalc.Focus();
                return;
            }
            else
            {
                // Changes that only alter how rows are written (code printing, tax setting, item
                // columns, names, spec/color/size) rebuild the row list in place from the stored
                // result, with no recalculation.
                if (beforePrintCondition.IsScd != afterPrintCondition.IsScd ||     // コード印刷条件
                afterPrintCondition.InKomiFlg != beforePrintCondition.InKomiFlg   ||   // 金額印刷条件
                beforePrintCondition.IsSyohinKomoku1 != afterPrintCondition.IsSyohinKomoku1 ||    // 商品項目１
                beforePrintCondition.IsSyohinKomoku2 != afterPrintCondition.IsSyohinKomoku2 ||    // 商品項目2
                beforePrintCondition.IsSyohinKomoku3 != afterPrintCondition.IsSyohinKomoku3 ||    // 商品項目3
                beforePrintCondition.IsUriageKomoku1 != afterPrintCondition.IsUriageKomoku1 ||    // 売上項目１
                beforePrintCondition.IsUriageKomoku2 != afterPrintCondition.IsUriageKomoku2 ||    // 売上項目2
                beforePrintCondition.IsUriageKomoku3 != afterPrintCondition.IsUriageKomoku3 ||    // 売上項目3
                beforePrintCondition.IsSyohinMei2 != afterPrintCondition.IsSyohinMei2 ||     // 品名2
                beforePrintCondition.IsKikaku != afterPrintCondition.IsKikaku ||     // 規格
                beforePrintCondition.IsColor != afterPrintCondition.IsColor   ||     // カラー
                beforePrintCondition.IsSize != afterPrintCondition.IsSize)       // サイズ
                {
                    PelrinixInquiryTable.ViewMain.ScrollVertical(false, TORMETO.Controls.ScrollChangeType.Bottom);
                    // The existing row list is cleared and refilled, rather than replaced, either
                    // with all rows or with the selected node's rows.
                    this.ViewDocument.DisplayEntity.Clear();

                    // ツリー表示
                    if (ReportController.CurrentCondition.Key1 == KomokuID.Omit)
                    {
                        // 「なし」の時はツリー表示しない
                        this.ViewDocument.DisplayEntity.AddRange(ReportController.FindDisplayEntity(null));
                        PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
                    }
                    else
                    {
                        this.ViewDocument.DisplayEntity.AddRange(ReportController.FindDisplayEntity((string)TreeViewSelectedNode.Tag));
                        PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                    }

                    // The final row count is `Count - 1` without a Key1 and `Count` with one,
                    // matching the values set in the branches above; for example, 11 flat entries
                    // give 10 rows.
                    PelrinixInquiryTable.ViewMain.DataRowCount = ReportController.CurrentCondition.Key1 == KomokuID.Omit ?
                        ViewDocument.DisplayEntity.Count - 1 : ViewDocument.DisplayEntity.Count;

                    // After the redraw, the footer is refilled, so totals follow the new tax and
                    // item settings.
                    PelrinixInquiryTable.ViewMain.UpdateView();
                    PelrinixInquiryTable.ViewMain.Focus();
                    SetFooterRow(ViewDocument.H2600Result);
                    return;
                }
            }
            #endregion
        }

        /// <summary>
        /// 金額印字条件のテキストを設定
        /// </summary>
        private void SetKomiFlgText()
        {
            // The label shows "【金額：税込】" for `ZeiKomi` and "【金額：税抜】" for any other setting,
            // matching the amount fields chosen for display.
            if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi)
            {
                LabelKingaku.Text = "【金額：税込】";
            }
            else
            {
                LabelKingaku.Text = "【金額：税抜】";
            }
        }

        #endregion

        #region コピー関連メソッド

        /// <summary>
        /// 複数行クリップボードコピー用データを行単位で取得します
        /// </summary>
        /// <param name="rowIndex">コピー対象行番号</param>
        /// <param name="targetCellNames">コピー対象セル名リスト</param>
        /// <returns>クリップボードコピー用データのセル分のコピー文字列</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base supplies one string per target cell, in the same order as
            // `targetCellNames`. This override replaces the formatted display text with plain
            // values taken from the row's entity.
            var copyData = base.GetRowCopyData(rowIndex, targetCellNames);

            //ビジネスエンティティを取得
            BEH2600 beh2600 = new BEH2600();
            // The row entity is read from the current row list by the same index the grid uses, so
            // copied values match what is displayed.
            beh2600 = ViewDocument.DisplayEntity[rowIndex];

            // `index` walks `copyData` in step with `targetCellNames`, and it is advanced on every
            // path, including skipped cells, to keep the two aligned.
            int index = 0;
            foreach (var colName in targetCellNames)
            {
                //コピーデータが存在しない場合はスキップします。
                if (String.IsNullOrEmpty(copyData[index].Trim())) { index++; continue; }

                // Blank cells are skipped by the check above, so cells left blank for non-total
                // rows stay blank; names without a case here, such as `Key3`, keep the base text.
                switch (colName)
                {
                    case "Seiyakusu":   //成約数量
                        // Quantities are copied with the row's `MaxSuryoKeta` digits, the same as
                        // the body cells.
                        copyData[index] = ClTool.GetCopyValueString(beh2600.Seiyakusu, beh2600.MaxSuryoKeta);
                        break;

                    case "Seiyakudaka": //成約金額
                        if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi)
                        {
                            // Amounts follow the current tax setting, the same choice as the body
                            // cells and the footer.
                            copyData[index] = ClTool.GetCopyValueString(beh2600.SeiyakudakaZeikomi);
                        }
                        else
                        {
                            copyData[index] = ClTool.GetCopyValueString(beh2600.SeiyakudakaZeinuki);
                        }
                        break;

                    case "Cancelsu": //ｷｬﾝｾﾙ数量
                        copyData[index] = ClTool.GetCopyValueString(beh2600.Cancelsu, beh2600.MaxSuryoKeta);
                        break;

                    case "Canceldaka": //ｷｬﾝｾﾙ金額
                        if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi)
                        {
                            copyData[index] = ClTool.GetCopyValueString(beh2600.CanceldakaZeikomi);
                        }
                        else
                        {
                            copyData[index] = ClTool.GetCopyValueString(beh2600.CanceldakaZeinuki);
                        }
                        break;

                    case "MitsumoriZansu":  //見積残数
                        copyData[index] = ClTool.GetCopyValueString(beh2600.MitsumoriZansu, beh2600.MaxSuryoKeta);
                        break;

                    case "MitsumoriZandaka": //見積残高
                        if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi)
                        {
                            copyData[index] = ClTool.GetCopyValueString(beh2600.MitsumoriZandakaZeikomi);
                        }
                        else
                        {
                            copyData[index] = ClTool.GetCopyValueString(beh2600.MitsumoriZandakaZeinuki);
                        }
                        break;

                    case "SKomoku1":    //商品項目１
                        // Item values are copied with each item's decimal digits from system info.
                        copyData[index] = ClTool.GetCopyValueString(
                                            beh2600.SyohinKomoku1, ReportController.SysInfo.SyohinKomoku1SyosuKeta);
                        break;
                    case "SKomoku2":    //商品項目２
                        copyData[index] = ClTool.GetCopyValueString(
                                            beh2600.SyohinKomoku2, ReportController.SysInfo.SyohinKomoku2SyosuKeta);
                        break;
                    case "SKomoku3":    //商品項目３
                        copyData[index] = ClTool.GetCopyValueString(
                                            beh2600.SyohinKomoku3, ReportController.SysInfo.SyohinKomoku3SyosuKeta);
                        break;
                    case "UKomoku1":    //売上項目１
                        copyData[index] = ClTool.GetCopyValueString(
                                            beh2600.UriageKomoku1, ReportController.SysInfo.UriageKomoku1SyosuKeta);
                        break;
                    case "UKomoku2":    //売上項目２
                        copyData[index] = ClTool.GetCopyValueString(
                                            beh2600.UriageKomoku2, ReportController.SysInfo.UriageKomoku2SyosuKeta);
                        break;
                    case "UKomoku3":    //売上項目３
                        copyData[index] = ClTool.GetCopyValueString(
                                            beh2600.UriageKomoku3, ReportController.SysInfo.UriageKomoku3SyosuKeta);
                        break;
                }
                index++;
            }
            // The list is updated in place, one entry per target cell.
            return copyData;
        }
        #endregion
    }
}
