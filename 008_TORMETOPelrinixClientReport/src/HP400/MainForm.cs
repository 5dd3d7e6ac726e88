/*
 * A Windows Forms report screen shows ABC rank rows (rank, count, sales, average, maximum and
 * minimum, running totals and their share percentages) in a two-level inquiry table, with a radio
 * choice for the aggregation type and a combo box for the target period. InitializeView builds
 * header and body columns whose cell names are the shared key that ViewMain_DemandCellData,
 * SetColWidths and the row-copy methods all look up. InitializeFormItemValues loads the stored
 * condition from ReportController into the controls, RetrieveFormItemValues writes it back, and
 * ValidateFormItemValues checks the period first. When a fetch finishes, ViewCompleted checks the
 * document and calls UpdateViewData, which points DisplayEntity at ReportResult and sets the row
 * count. The table then pulls each cell's text through ViewMain_DemandCellData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.HP400
{
    public class MainForm : PelrinixReportViewFormBase
    {
        #region Properties
        /// <summary>
        /// Casts the base document to this report's ViewDocument type; a non-null base document of
        /// any other type makes this getter throw InvalidCastException.
        /// </summary>
        internal ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } }
        /// <summary>
        /// Getter casts the base controller and setter stores into the base, so this form and its
        /// base class share one controller instance.
        /// </summary>
        internal ReportController ReportController
        {
            get
            {
                return (ReportController)base.ReportController;
            }
            set
            {
                base.ReportController = value;
            }
        }
        #endregion

        #region Constractors
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();

            // InitializeComponent never assigns components, so the container is created here
            // before the controller needs it; Dispose later releases this same container.
            if (components == null)
            {
                components = new Container();
            }
            // The controller is built after InitializeComponent so that the controls it may touch
            // already exist, and it receives the container that Dispose releases.
            this.ReportController = new ReportController(this, this.components);

            //チェック変更時の表示更新
            this.MultiRadioButtonType.SelectedValueChanged += new EventHandler(this.ReCalcValue_Changed);
            // Changing either the aggregation type or the target period goes through the same
            // ReCalcValue_Changed handler.
            this.LabeledComboBoxTarget.SelectedIndexChanged += new EventHandler(this.ReCalcValue_Changed);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// 画面の初期化を行います。
        /// </summary>
        protected override void InitializeView()
        {
            // Base setup runs first, then every column below is appended in display order A
            // through H.
            base.InitializeView();

            // 照会テーブル（ヘッダー）
            this.PelrinixInquiryTable.ViewMain.HeadTextHeight = 2f;

            // A
            TormetoColumn col = new TormetoColumn("ColRank");
            // Header cell and column names repeat in the body (for example ColRank and RankCell),
            // because SetColWidths indexes HeadColumns and BodyColumns by the same column name.
            TormetoCell cell = this.CreateCellFixText("RankCell", "ランク");
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // A´
            col = new TormetoColumn("ColRankJoken");
            cell = this.CreateCellFixText("RankJokenCell", "ランク条件(%)");
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // B
            col = new TormetoColumn("ColKensu");
            // Example of the stacked layout: "A.件数" sits at (0,0) with height 1 and "(構成%)" at
            // (0,1) below it; removing the borders makes the pair read as one header cell.
            cell = this.CreateCellFixText("KensuCell", "A.件数");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 0f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            cell = this.CreateCellFixText("KoseiRitsuKensuCell", "(構成%)");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 1f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // C
            col = new TormetoColumn("ColUriage");
            cell = this.CreateCellFixText("UriageCell", "B.期間売上");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 0f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            cell = this.CreateCellFixText("KoseiRitsuUriageCell", "(構成%)");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 1f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // D
            col = new TormetoColumn("ColHeikinUriage");
            cell = this.CreateCellFixText("HeikinUriageCell", "平均売上");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 0f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            // HeikinUriageBottomCell exists only in the header; GetRowCopyHeaderList looks it up
            // by this name and joins its text onto HeikinUriageCell.
            cell = this.CreateCellFixText("HeikinUriageBottomCell", "(B÷A)");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 1f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // E
            col = new TormetoColumn("ColMaxUriage");
            cell = this.CreateCellFixText("MaxUriageCell", "最高売上");
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // F
            col = new TormetoColumn("ColMinUriage");
            cell = this.CreateCellFixText("MinUriageCell", "最低売上");
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // G
            col = new TormetoColumn("ColKensuRuikei");
            cell = this.CreateCellFixText("KensuRuikeiCell", "件数累計");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 0f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            cell = this.CreateCellFixText("KoseiRitsuKensuRuikeiCell", "(構成%)");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 1f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // H
            col = new TormetoColumn("ColUriageRuikei");
            cell = this.CreateCellFixText("UriageRuikeiCell", "売上累計");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 0f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            cell = this.CreateCellFixText("KoseiRitsuUriageRuikeiCell", "(構成%)");
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 1f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // 照会テーブル（本体）
            this.PelrinixInquiryTable.ViewMain.BodyTextHeight = 2f;

            // A
            col = new TormetoColumn("ColRank");
            // Only the rank is centred; every other body cell uses StringAlignment.Far.
            cell = this.CreateCellText("RankCell", StringAlignment.Center);
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // A´
            col = new TormetoColumn("ColRankJoken");
            cell = this.CreateCellText("RankJokenCell", StringAlignment.Far);
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // B
            col = new TormetoColumn("ColKensu");
            // KensuCell and KensuRuikeiCell are number cells fed raw values from the entity, while
            // the other value cells are text cells fed preformatted strings.
            cell = this.CreateCellNumber("KensuCell", StringAlignment.Far);
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 0f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            cell = this.CreateCellText("KoseiRitsuKensuCell", StringAlignment.Far);
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 1f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // C
            col = new TormetoColumn("ColUriage");
            cell = this.CreateCellText("UriageCell", StringAlignment.Far);
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 0f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            cell = this.CreateCellText("KoseiRitsuUriageCell", StringAlignment.Far);
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 1f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // D
            col = new TormetoColumn("ColHeikinUriage");
            // Unlike its header, body column D has a single cell, so no body cell carries the
            // "(B÷A)" line.
            cell = this.CreateCellText("HeikinUriageCell", StringAlignment.Far);
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // E
            col = new TormetoColumn("ColMaxUriage");
            cell = this.CreateCellText("MaxUriageCell", StringAlignment.Far);
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // F
            col = new TormetoColumn("ColMinUriage");
            cell = this.CreateCellText("MinUriageCell", StringAlignment.Far);
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // G
            col = new TormetoColumn("ColKensuRuikei");
            cell = this.CreateCellNumber("KensuRuikeiCell", StringAlignment.Far);
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 0f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            cell = this.CreateCellText("KoseiRitsuKensuRuikeiCell", StringAlignment.Far);
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 1f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // H
            col = new TormetoColumn("ColUriageRuikei");
            cell = this.CreateCellText("UriageRuikeiCell", StringAlignment.Far);
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 0f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            cell = this.CreateCellText("KoseiRitsuUriageRuikeiCell", StringAlignment.Far);
            cell.TextHeight = 1f;
            cell.TextLocation = new PointF(0f, 1f);
            cell.CellStyle.Border = BorderStyle.None;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // Resizing is set on both collections so head and body columns can be dragged;
            // PutColWidths later reads the header widths back.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>
        /// ビューデータを更新します。
        /// </summary>
        private new void UpdateViewData()
        {
            // Rows and count are reset first, so a null document leaves an empty table; declared
            // with new, this version is reached from calls made inside this class such as
            // ViewCompleted.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (this.ViewDocument == null)
            {
                return;
            }

            //計算結果を取得する
            this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult;

            //計算結果を表示する
            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                // The row count is set only when there are results; for example 12 entries give
                // DataRowCount 12 and a "12件" label, while with none the count stays 0 and the
                // RecordCount label keeps its earlier text.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                this.RecordCount.Text = string.Format("{0}件", this.PelrinixInquiryTable.ViewMain.DataRowCount);
                this.StatusBar.Update();
            }

            base.PelrinixInquiryTable.ViewMain.TabStop = true;

            // Scrolling to the top before UpdateView makes a new result start at its first row;
            // UpdateView then requests cell values through ViewMain_DemandCellData.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Top);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            this.PelrinixInquiryTable.ViewMain.Focus();
        }
        /// <summary>
        /// 画面の入力フォームに記憶値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            // Clearing before AddRange keeps repeated initialisation from duplicating the period
            // items.
            this.LabeledComboBoxTarget.Items.Clear();
            this.LabeledComboBoxTarget.Items.AddRange(this.ReportController.KikanItems.ToArray());

            // Shows tax-included only when RankKingakuHyoji equals TaxType.Anbun; any other value
            // shows tax-excluded, which is also the designer's default text.
            this.LabelTani.Text = "【金額："
                + (this.ReportController.SysInfo.RankKingakuHyoji == TaxType.Anbun ? "税込" : "税抜")
                + "】";


            // The enum value is cast straight to a radio index and RetrieveFormItemValues casts
            // the index back, so ABCType values must match the item order (得意先 first, 商品 second).
            this.MultiRadioButtonType.SelectedIndex = (int)this.ReportController.CurrentCondition.ABCType;

            // GetSelectABCKikan resolves the stored period against the available items; the result
            // is then matched to an item by its ABCKikan value.
            ABCKikan targetKikan = ClTools.ABCTool.GetSelectABCKikan(
                this.ReportController.KikanItems,
                this.ReportController.CurrentCondition.ABCKikanTaisyo);

            // List.Find returns null when no item has the target period, and that null is what
            // gets assigned as the selection.
            this.LabeledComboBoxTarget.SelectedItem = this.ReportController.KikanItems.Find(delegate(ABCKikanItem item) { return item.ABCKikan == targetKikan; });
        }
        /// <summary>
        /// 画面の入力フォームから値を取得し記憶します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Base values are stored first, then the aggregation type taken from the radio index.
            base.RetrieveFormItemValues();
            this.ReportController.CurrentCondition.ABCType = (ABCType)this.MultiRadioButtonType.SelectedIndex;

            // The as-cast yields null when nothing is selected, in which case the previously
            // stored period is kept unchanged.
            ABCKikanItem kikan = this.LabeledComboBoxTarget.SelectedItem as ABCKikanItem;
            if (kikan != null)
            {
                this.ReportController.CurrentCondition.ABCKikanTaisyo = kikan.ABCKikan;
            }
        }
        /// <summary>
        /// 表にデータを表示します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // With no document or no display list there is nothing to show, so the cell keeps no
            // new value.
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null)
            {
                return;
            }

            // Row indexes at or beyond the display list get no value instead of raising an index
            // error.
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count)
            {
                return;
            }

            // Every branch below reads from this one entity; the cell name chooses the field.
            BEHP400 be = this.ViewDocument.DisplayEntity[args.RowIndex];

            //条件セル
            if (args.Name == "RankCell")
            {
                // Rank, rank condition and count go in unformatted; the count cell is a number
                // cell and formats itself.
                args.NewValue = be.Rank;
            }
            else if (args.Name == "RankJokenCell")
            {
                args.NewValue = be.RankJyoken;
            }
            else if (args.Name == "KensuCell")
            {
                args.NewValue = be.Kensu;
            }
            else if (args.Name == "KoseiRitsuKensuCell")
            {
                // Percent values are formatted with the Percent digit setting and
                // NonMinusPercentD2, then wrapped in parentheses to match the "(構成%)" header; a
                // formatted "12.50" displays as "(12.50)".
                args.NewValue = "(" + ClTool.GetDisplayString(be.KoseiRitsuKensu, Digit.Percent, NumericEditType.NonMinusPercentD2) + ")";
            }
            else if (args.Name == "UriageCell")
            {
                // Amounts use the Num digit setting with NonMinusNumber; the same pattern repeats
                // for average, maximum, minimum and cumulative sales.
                args.NewValue = ClTool.GetDisplayString(be.KikanUriage, Digit.Num, NumericEditType.NonMinusNumber);
            }
            else if (args.Name == "KoseiRitsuUriageCell")
            {
                args.NewValue = "(" + ClTool.GetDisplayString(be.KoseiRitsuKikanUriage, Digit.Percent, NumericEditType.NonMinusPercentD2) + ")";
            }
            else if (args.Name == "HeikinUriageCell")
            {
                args.NewValue = ClTool.GetDisplayString(be.HeikinUriage, Digit.Num, NumericEditType.NonMinusNumber);
            }
            else if (args.Name == "MaxUriageCell")
            {
                args.NewValue = ClTool.GetDisplayString(be.SaikoUriage, Digit.Num, NumericEditType.NonMinusNumber);
            }
            else if (args.Name == "MinUriageCell")
            {
                args.NewValue = ClTool.GetDisplayString(be.SaiteUriage, Digit.Num, NumericEditType.NonMinusNumber);
            }
            else if (args.Name == "KensuRuikeiCell")
            {
                // The cumulative count, like KensuCell, is passed raw to its number cell.
                args.NewValue = be.KensuRuikei;
            }
            else if (args.Name == "KoseiRitsuKensuRuikeiCell")
            {
                args.NewValue = "(" + ClTool.GetDisplayString(be.KoseiRitsuKensuRuikei, Digit.Percent, NumericEditType.NonMinusPercentD2) + ")";
            }
            else if (args.Name == "UriageRuikeiCell")
            {
                args.NewValue = ClTool.GetDisplayString(be.UriageRuikei, Digit.Num, NumericEditType.NonMinusNumber);
            }
            else if (args.Name == "KoseiRitsuUriageRuikeiCell")
            {
                args.NewValue = "(" + ClTool.GetDisplayString(be.KoseiRitsuUriageRuikei, Digit.Percent, NumericEditType.NonMinusPercentD2) + ")";
            }
        }
        /// <summary>
        /// 列の長さをセーブしたデータにセットします。
        /// </summary>
        protected override void SetColWidths()
        {
            // Saved widths are applied only to columns whose name exists in the header; the
            // matching body column is assumed to exist because InitializeView creates both under
            // one name.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
            }
        }
        /// <summary>
        /// 列の長さを記憶します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Header widths are copied back into the stored list, but a width of 0 is skipped; for
            // example a stored 80 stays 80 while that column reads 0.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null
                    && this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                }
            }
        }

        /// <summary>
        /// ビューの取得が完了したときのことです。
        /// </summary>
        /// <param name="cancel"></param>
        /// <param name="viewDocument"></param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for any document object other than the current one is ignored.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument vd = viewDocument as ViewDocument;

            // The progress bar is hidden before the cancel check, so it is hidden for canceled,
            // empty and filled results alike.
            this.ProgressBarVisible = false;

            // Both branches give an empty string, so the status message is cleared whether or not
            // the fetch was canceled.
            this.StatusMessage.Text = vd.Canceled ? "" : "";

            if (vd.Canceled)
            {
                return;
            }

            // On an empty result the user is told there is no data and focus returns to the type
            // selector; UpdateViewData is not called, so rows already in the table stay.
            if (vd.ReportResult.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.MultiRadioButtonType.Focus();
                return;
            }

            this.UpdateViewData();// 表示
        }
        /// <summary>
        /// 業務例外が発生した際にレポートのエラー内容を表示します。
        /// </summary>
        /// <param name="obj">取得したデータ</param>
        protected override void DisplayConstraintError(object obj)
        {
            // Base handling always runs; the business error display is added only when the object
            // is a result wrapping a BEHP400 list, and any other object gets base handling alone.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BEHP400>> result = obj as BusinessEntityResult<List<BEHP400>>;
            if (result == null)
            {
                return;
            }
            base.ShowBusinessError(result);
        }
        /// <summary>
        /// 画面のフォームに入力された値をチェックします。
        /// </summary>
        /// <returns></returns>
        public override bool ValidateFormItemValues()
        {
            // A missing selection gives null here, and that null is still passed to
            // CheckKikanEnabled.
            ABCKikanItem kikan = this.LabeledComboBoxTarget.SelectedItem as ABCKikanItem;

            // A failed period check shows the message, focuses the combo and returns false without
            // running base validation.
            if (!ABCTool.CheckKikanEnabled(ReportController.SysInfo, kikan))
            {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}期間の指定が正しくありません。", "対象"), this.ReportController.Caption);
                this.LabeledComboBoxTarget.Focus();
                return false;
            }

            return base.ValidateFormItemValues();
        }
        /// <summary>
        /// ヘッダーのリストを返します。
        /// リストの順番が、コピーの列順になります。
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetRowCopyHeaderList()
        {
            // Builds copy headers only from visible columns (nonzero width), stripping spaces from
            // each fixed text through SpaceRegex.
            List<string> returnList = new List<string>();
            foreach (TormetoColumn col in this.PelrinixInquiryTable.ViewMain.HeadColumns)
            {
                if (col.TextWidth != 0)
                {
                    foreach (TormetoCell cell in col.Cells)
                    {
                        // ダブルセルは（ヘッダー＋ボトム）で文字列連結
                        if (cell.Name == "HeikinUriageCell")
                        {
                            returnList.Add(base.SpaceRegex.Replace(cell.CellStyle.FixText, string.Empty)
                                + base.SpaceRegex.Replace(col.Cells["HeikinUriageBottomCell"].CellStyle.FixText, string.Empty));
                            continue;
                        }
                        else if (cell.Name == "HeikinUriageBottomCell")
                        {
                            continue;
                        }

                        // Cells without fixed text add no entry.
                        if (cell.CellStyle.FixText != null)
                        {
                            returnList.Add(base.SpaceRegex.Replace(cell.CellStyle.FixText, string.Empty));
                        }
                    }
                }
            }
            return returnList;
        }
        /// <summary>
        /// 指定行のデータリストを返します。
        /// リストの順番は、GetRowCopyHeaderのリストと同一にしてください。
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base list lines up with targetCellNames by position; entries below are replaced
            // in place with copy-oriented values taken from the entity.
            List<string> returnList = base.GetRowCopyData(rowIndex, targetCellNames);
            BEHP400 be = new BEHP400();
            be = this.ViewDocument.DisplayEntity[rowIndex];

            int i = 0;
            foreach (string name in targetCellNames)
            {
                // Only non-empty base entries are replaced; rank, rank condition and both count
                // cells have no branch and keep the base's value.
                if (!PelrinixStringTool.IsNullOrEmpty(returnList[i]))
                {
                    // GetCopyValueString is used here instead of the display formatter, but
                    // percentages keep their parentheses, as on screen.
                    if (name == "KoseiRitsuKensuCell") { returnList[i] = "(" + ClTool.GetCopyValueString(be.KoseiRitsuKensu, Digit.Percent) + ")"; }
                    else if (name == "UriageCell") { returnList[i] = ClTool.GetCopyValueString(be.KikanUriage, Digit.Num); }
                    else if (name == "KoseiRitsuUriageCell") { returnList[i] = "(" + ClTool.GetCopyValueString(be.KoseiRitsuKikanUriage, Digit.Percent) + ")"; }
                    else if (name == "HeikinUriageCell") { returnList[i] = ClTool.GetCopyValueString(be.HeikinUriage, Digit.Num); }
                    else if (name == "MaxUriageCell") { returnList[i] = ClTool.GetCopyValueString(be.SaikoUriage, Digit.Num); }
                    else if (name == "MinUriageCell") { returnList[i] = ClTool.GetCopyValueString(be.SaiteUriage, Digit.Num); }
                    else if (name == "KoseiRitsuKensuRuikeiCell") { returnList[i] = "(" + ClTool.GetCopyValueString(be.KoseiRitsuKensuRuikei, Digit.Percent) + ")"; }
                    else if (name == "UriageRuikeiCell") { returnList[i] = ClTool.GetCopyValueString(be.UriageRuikei, Digit.Num); }
                    else if (name == "KoseiRitsuUriageRuikeiCell") { returnList[i] = "(" + ClTool.GetCopyValueString(be.KoseiRitsuUriageRuikei, Digit.Percent) + ")"; }
                }
                // The index moves once per name, so the base list must have at least as many
                // entries as targetCellNames.
                i++;
            }

            return returnList;
        }
        #endregion

        #region Events
        /// <summary>
        ///  Enterイベント用のハンドラです。
        /// </summary>
        protected virtual void SetStatusMessage(object sender, EventArgs e)
        {
        }
        #endregion
        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        /// <summary>
        /// Its selected index doubles as the ABCType value, both when loading and when storing the
        /// condition.
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonType;
        /// <summary>
        /// Holds ABCKikanItem entries taken from ReportController.KikanItems, refilled on each
        /// InitializeFormItemValues.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxTarget;
        private TORMETO.Controls.TormetoLabel LabelTani;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container created in the constructor, including whatever the controller
            // placed in it, before base disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledComboBoxTarget = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabelTani = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(560, 128);
            this.PelrinixInquiryTable.TreeViewVisible = false;
            this.tormetoPanel1.Size = new System.Drawing.Size(584, 235);
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Controls.Add(this.LabelTani);
            this.panel2.Size = new System.Drawing.Size(560, 83);
            this.panel2.TabIndex = 0;
            this.panel2.Controls.SetChildIndex(this.LabelTani, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.ButtonCalc.Location = new System.Drawing.Point(476, 0);
            this.ButtonCalc.TabIndex = 0;
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 95);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0);
            this.panelInquiryTable.Size = new System.Drawing.Size(560, 128);
            this.FunctionBar.Location = new System.Drawing.Point(0, 306);
            this.FunctionBar.Size = new System.Drawing.Size(584, 24);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonType);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxTarget);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(276, 45);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;


            // 
            // MultiRadioButtonType
            // 
            this.MultiRadioButtonType.AutoTopMargin = false;
            this.MultiRadioButtonType.BindingEntity = null;
            this.MultiRadioButtonType.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButtonType, true);
            this.MultiRadioButtonType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "得意先", 10, ""));
            this.MultiRadioButtonType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "商品", 8, ""));
            this.MultiRadioButtonType.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonType.Name = "MultiRadioButtonType";
            this.MultiRadioButtonType.Size = new System.Drawing.Size(242, 20);
            this.MultiRadioButtonType.TabIndex = 0;
            this.MultiRadioButtonType.TargetProperty = null;
            this.MultiRadioButtonType.Text = "集計対象(&A)";
            this.MultiRadioButtonType.Enter += new System.EventHandler(this.SetStatusMessage);

            // 
            // LabeledComboBoxTarget
            // 
            this.LabeledComboBoxTarget.ClientProcess = null;
            this.LabeledComboBoxTarget.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxTarget, true);
            this.LabeledComboBoxTarget.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTarget.LabelText = "対象期間(&B)";
            this.LabeledComboBoxTarget.Location = new System.Drawing.Point(0, 25);
            this.LabeledComboBoxTarget.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledComboBoxTarget.MaxTextLength = 26;
            this.LabeledComboBoxTarget.Name = "LabeledComboBoxTarget";
            this.LabeledComboBoxTarget.SelectedIndex = -1;
            this.LabeledComboBoxTarget.SelectedItem = null;
            this.LabeledComboBoxTarget.SelectedText = "";
            this.LabeledComboBoxTarget.SelectedValue = null;
            this.LabeledComboBoxTarget.Size = new System.Drawing.Size(276, 20);
            this.LabeledComboBoxTarget.TabIndex = 1;
            this.LabeledComboBoxTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabelTani
            // 
            this.LabelTani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelTani.ForeColor = System.Drawing.Color.Blue;
            this.LabelTani.Location = new System.Drawing.Point(467, 63);
            this.LabelTani.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.LabelTani.MaxTextLength = 16;
            this.LabelTani.Name = "LabelTani";
            this.LabelTani.Size = new System.Drawing.Size(96, 20);
            this.LabelTani.TabIndex = 1;
            this.LabelTani.Text = "【金額：税抜】";
            this.LabelTani.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 352);
            this.MinimumSize = new System.Drawing.Size(600, 384);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.Text = "ABCランク分布表";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
