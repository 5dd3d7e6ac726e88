/*
 * Drives a ranked purchase report screen. ReportController holds the search condition, and
 * ViewDocument.S4C00Result holds the rows it returns. SetViewData filters those rows by the
 * account and document-type radio buttons into S4C00ViewResult, and UpdateViewData copies the rows
 * for the selected tree node into m_DisplayEntity. The table is virtual: InitializeView builds the
 * head, body and two-row footer columns once, ViewMain_DemandCellData formats each body cell on
 * request from m_DisplayEntity, and SetFooterTitle writes the classification and period totals
 * into the footer. When Key1 is not 無, UpdateRowCount fills a tree with one node per
 * classification code, and the node's Tag chooses the rows shown. Column widths move between
 * KomokuColumnList and the view through SetColWidths and PutColWidths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    /// <summary>
    /// 仕入順位表レポート画面のクラスです。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        #region　フィールド
            /// <summary>
            /// Fixed text shown in the composition-ratio cells of total rows in place of a computed
            /// ratio. UpdateFootCellValue and ViewMain_DemandCellData use it, while GetRowCopyData
            /// copies the number 100 with one decimal in its place.
            /// </summary>
            private const string KOSEIRITSUTOTAL = " 100.0";
            /// <summary>
            /// Rows currently bound to the body of the view. ViewMain_DemandCellData and
            /// GetRowCopyData index it by view row, so the view's DataRowCount has to stay within
            /// its Count. UpdateViewData is the method that refills it, and SetFooterTitle reads
            /// the 分類計 row from it.
            /// </summary>
            private List<BES4C00> m_DisplayEntity;
            /// <summary>
            /// Container passed to ReportController in the constructor and disposed in Dispose.
            /// </summary>
            private System.ComponentModel.IContainer components;
            private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel2;
            private TORMETO.Controls.TormetoRangeDate RangeDate;
            /// <summary>
            /// Account radio buttons with two items. SetViewData treats index 0 or -1 as the
            /// FlId._0可視 rows and any other index as the FlId._1可視 rows; ViewCompleted reads index
            /// 0 versus any other index the same way.
            /// </summary>
            private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButton;
            /// <summary>
            /// Label that states whether amounts include tax; SetKomiFlgText rewrites it from the
            /// condition.
            /// </summary>
            private TORMETO.Controls.TormetoLabel tormetoLabelKingaku;
            /// <summary>
            /// Document-type radio buttons with six items. GetSelectedDenku and
            /// SetMultiRadioButtonDenkuState assume this index order, 0 to 5.
            /// </summary>
            private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonDenku;
        #endregion

        #region プロパティ
            /// <inheritdoc cref="ReportController"/>
            internal new ViewDocument ViewDocument => (ViewDocument)base.ViewDocument;

            /// <inheritdoc cref="ReportController"/>
            internal new ReportController ReportController
            {
                // The base stores the controller under a general type and this getter casts it
                // back, so a controller of any other type stored through the base makes the getter
                // throw an InvalidCastException.
                get { return (ReportController)base.ReportController; }
                set { base.ReportController = value; }
            }
        #endregion

        #region メソッド

            #region "コンストラクタ・デストラクタ"
                /// <summary>
                /// コンストラクタ
                /// </summary>
                public MainForm()
                {
                    #region 初期設定
                        // Created before InitializeComponent so that the list is never null when
                        // UpdateViewData, UpdateMeisaisu or ViewMain_DemandCellData read it.
                        m_DisplayEntity = new List<BES4C00>();

                        //フォームの初期化
                        InitializeComponent();

                        // InitializeComponent never assigns components, so it is still null here;
                        // a container is created so that ReportController always receives one.
                        if ((components == null))
                        {
                            components = new System.ComponentModel.Container();
                        }
                        //コントローラー作成
                        this.ReportController = new ReportController(this, components);

                        //DateChangedFrom,  DateChangedToイベントで再検索
                        RangeDate.DateChangedFrom += ReCalcValue_Changed;
                        // Changing either end of the date range runs the base form's
                        // ReCalcValue_Changed handler.
                        RangeDate.DateChangedTo += ReCalcValue_Changed;
                    #endregion
                } // public MainForm() - end
            #endregion

            #region "内部メソッド"
            /// <summary>
            /// 下部合計行の見出しオブジェクトを更新
            /// </summary>
            /// <remarks>下部合計行の表示に必要な見出しオブジェクトを更新しています。</remarks>
            private void SetFooterTitle()
                {
                    // Counts the footer rows written so far. It ends as the footer's row count: 1
                    // without a classification key and 2 with one.
                    short footTextHeight = 0;

                    // With a classification key, the first footer row shows the 分類計 row of the
                    // node currently shown. That row is taken from m_DisplayEntity rather than
                    // from the full result, so it follows the tree selection.
                    if (this.ReportController.CurrentCondition.Key1 != KomokuID.無)
                    {
                        // 分類計
                        BES4C00 targetGoukei;
                        // Find returns null when the displayed rows contain no 分類計 row, and
                        // UpdateFootCellValue then leaves row 0 as it was. The counter still
                        // advances, which keeps the period total in row 1.
                        targetGoukei = m_DisplayEntity.Find(
                            delegate(BES4C00 entity)
                            {
                                return (entity.DataKubun == BES4C00.DataKubunType.分類計);
                            });

                        UpdateFootCellValue(targetGoukei, 0);
                        footTextHeight ++;
                    }

                    // 期間合計
                    BES4C00 kikanGoukei = ViewDocument.S4C00ViewResult.Find(
                        delegate(BES4C00 entity)
                        {
                            return (entity.DataKubun == BES4C00.DataKubunType.期間合計);
                        });
                    // Example: when Key1 is 無, footTextHeight is still 0 and the period total goes
                    // to row 0. With a classification key it is 1, so the period total goes to row
                    // 1.
                    if (footTextHeight == 0)
                    {
                        UpdateFootCellValue(kikanGoukei, 0);
                    }
                    else if (footTextHeight == 1)
                    {
                        UpdateFootCellValue(kikanGoukei, 1);
                    }
                footTextHeight ++;

                    // The final value is 1 or 2. This matches the two caption rows built in
                    // InitializeView and the heights set in InitializeFormItemValues and
                    // SetColWidths.
                    PelrinixInquiryTable.ViewMain.FootTextHeight = footTextHeight;
                } // SetFooterTitle - end

            /// <summary>
            ///表示項目を元にビュー項目セット
            /// </summary>
            /// <remarks>ビューに表示するための設定を行っています。</remarks>
            protected override void InitializeView()
                {
                    // Header text shared by both composition-ratio columns.
                    const string HEAD_TEXT_KOSEIRITSU = "構成%";
                    // The base setup runs first; the columns below are then appended to the head,
                    // body and foot collections of ViewMain.
                    base.InitializeView();

                    TormetoColumn column;
                    TormetoCell cell;

                    // 順位
                    float juniWidth = 0;

                    // 検索条件の名称の行幅設定値を取得
                    float key3Width = 0;
                    // Saved widths come from KomokuColumnList. The entry whose Name equals the key
                    // name of Key3 gives the 名称 width, and the entry named "Juni" gives the rank
                    // width. Either width stays 0 when no entry matches.
                    foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
                    {
                        if (komoku.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                        {
                            // Width更新
                            key3Width = komoku.ColumnWidth;
                        }
                        else if (komoku.Name == "Juni")
                        {
                            juniWidth = komoku.ColumnWidth;
                        }
                    }

                    // 固定ビュー
                    #region ヘッダ
                        #region 固定列
                            column = new TormetoColumn("KoteiColumn");

                            // The fixed head column holds two cells side by side: 順位 at x 0 and 名称
                            // starting at x juniWidth. For example, juniWidth 40 and key3Width 200
                            // make the name cell span 40 to 240.
                            cell = this.CreateCellFixText("Juni", "順位");
                            cell.TextLocation = new PointF(0, 0);
                            cell.TextWidth = juniWidth;
                            column.Cells.Add(cell);

                            // This is the second cell of the first head column. SetKeyHeadName
                            // addresses it as HeadColumns[0].Cells[1], so the order of these two
                            // cells has to stay as it is.
                            cell = this.CreateCellFixText("Meisho", "名称");
                            cell.TextLocation = new PointF(juniWidth, 0);
                            cell.TextWidth = key3Width;
                            column.Cells.Add(cell);

                            //固定ビュー列セット
                            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
                        #endregion

                        #region 変動列
                            // 見出し名の設定
                            this.SetKeyHeadName(this.ReportController.CurrentCondition.Key3);

                            //列編集
                            column = new TormetoColumn("ColSuryo");
                            // Each variable column uses the same column name in head, body and
                            // foot, such as "ColSuryo". SetColWidths sets widths in all three
                            // parts by that name, and PutColWidths reads them back by it.
                            cell = this.CreateCellFixText("Suryo", "数量");
                            column.Cells.Add(cell);

                            //列追加
                            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

                            //列編集
                            column = new TormetoColumn("ColShire");
                            cell = this.CreateCellFixText("Shire", "仕入");
                            column.Cells.Add(cell);

                            //列追加
                            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

                            //列編集
                            column = new TormetoColumn("ColKoseiRitsuShire");
                            cell = this.CreateCellFixText(
                                "KoseiRitsuShire"
                                , HEAD_TEXT_KOSEIRITSU);
                            column.Cells.Add(cell);

                            //列追加
                            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

                            //列編集
                            column = new TormetoColumn("ColShireRuikei");
                            cell = this.CreateCellFixText("ShireRuikei", "仕入累計");
                            column.Cells.Add(cell);

                            //列追加
                            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

                            //列編集
                            column = new TormetoColumn("ColKoseiRitsuShireRuikei");
                            cell = this.CreateCellFixText(
                                "KoseiRitsuShireRuikei", HEAD_TEXT_KOSEIRITSU);
                            column.Cells.Add(cell);

                            //列追加
                            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
                        #endregion

                        //カラム幅変更設定
                        base.SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);
                        #endregion

                    #region ボディ
                        #region 固定列
                            // The body uses the same name "KoteiColumn" as the head and foot. This
                            // lets the name lookups in SetColWidths and ViewMain_ColumnUserResized
                            // find the fixed column in every part.
                            column = new TormetoColumn("KoteiColumn");

                            // キーコード＋［キー名称１＋キー名称２］
                            cell = this.CreateCellText("Key2MeiCell_KOTEI");
                            // Key2MeiCell_KOTEI starts at x 0 with width juniWidth + key3Width,
                            // spanning both the rank and name cells. ViewMain_DemandCellData fills
                            // it only for 見出し rows and gives those rows borderless rank and name
                            // cells, so the heading runs across the full fixed width.
                            cell.TextLocation = new PointF(0, 0);
                            cell.TextWidth = juniWidth + key3Width;
                            column.Cells.Add(cell);

                            // 順位
                            cell = this.CreateCellText("Juni", StringAlignment.Far);
                            // Right-aligned with StringAlignment.Far, so rank numbers line up at
                            // the right edge.
                            cell.TextLocation = new PointF(0, 0);
                            cell.TextWidth = juniWidth;
                            column.Cells.Add(cell);

                            // 名称
                            cell = this.CreateCellText("Meisho");
                            cell.TextLocation = new PointF(juniWidth, 0);
                            cell.TextWidth = key3Width;
                            column.Cells.Add(cell);

                            //固定ビュー列セット
                            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
                        #endregion

                        #region 変動列
                            //列編集
                            column = new TormetoColumn("ColSuryo");
                            // Body value cells carry no fixed text. ViewMain_DemandCellData
                            // supplies their contents row by row under these cell names.
                            cell = this.CreateCellNumber("Suryo");
                            column.Cells.Add(cell);

                            //列追加
                            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

                            //列編集
                            column = new TormetoColumn("ColShire");
                            cell = this.CreateCellNumber("Shire");
                            column.Cells.Add(cell);

                            //列追加
                            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

                            //列編集
                            column = new TormetoColumn("ColKoseiRitsuShire");
                            //セル編集
                            cell = this.CreateCellNumber("KoseiRitsuShire");
                            column.Cells.Add(cell);
                            //列追加
                            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

                            //列編集
                            column = new TormetoColumn("ColShireRuikei");
                            cell = this.CreateCellNumber("ShireRuikei");
                            column.Cells.Add(cell);

                            //列追加
                            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

                            //列編集
                            column = new TormetoColumn("ColKoseiRitsuShireRuikei");
                            cell = this.CreateCellNumber("KoseiRitsuShireRuikei");
                            column.Cells.Add(cell);

                            //列追加
                            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
                        #endregion
                    #endregion

                    #region フッタ
                        #region 固定列
                            // 列生成
                            column = new TormetoColumn("KoteiColumn");
                            // The footer's fixed column takes the report title fore and back
                            // colours. Its two caption cells get their text as FixText from
                            // InitializeFormItemValues and as values from UpdateFootCellValue.
                            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor,
                                                              DefaultLabelStyle.ReportTitleBackColor);

                            // First caption row, at y 0 and one line high.
                            cell = new TormetoCell("KeiRow1Caption", CellType.Text);
                            cell.DefaultValue = "";
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            cell.CellStyle.BorderSide = CellBorderSide.All;
                            cell.CellStyle.BorderColor = SystemColors.Window;
                            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
                            cell.TextHeight = 1F;
                            column.Cells.Add(cell);

                            // Second caption row, at y 1 directly under the first. It is used when
                            // FootTextHeight is 2, which is when Key1 is not 無.
                            cell = new TormetoCell("KeiRow2Caption", CellType.Text);
                            cell.DefaultValue = "";
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            cell.CellStyle.BorderSide = CellBorderSide.All;
                            cell.CellStyle.BorderColor = SystemColors.Window;
                            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
                            cell.TextLocation = new PointF(0, 1);
                            cell.TextHeight = 1F;
                            column.Cells.Add(cell);

                            // 列追加
                            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
                        #endregion

                        #region 固定列

                            //数量列生成
                            column = new TormetoColumn("ColSuryo");
                            //セル編集

                            cell = this.CreateCellNumber("KeiRow1Suryo");

                            // Each foot column repeats one pattern: a KeiRow1 cell at y 0 and a
                            // KeiRow2 cell at y 1, each one line high. UpdateFootCellValue writes
                            // footer row 0 into the KeiRow1 names and row 1 into the KeiRow2
                            // names.
                            cell.TextHeight = 1;
                            column.Cells.Add(cell);

                            cell = this.CreateCellNumber("KeiRow2Suryo");

                            cell.TextLocation = new PointF(0, 1);
                            cell.TextHeight = 1;
                            column.Cells.Add(cell);
                            //列追加
                            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

                            //仕入列生成
                            column = new TormetoColumn("ColShire");
                            //セル編集

                            cell = this.CreateCellNumber("KeiRow1Shire");

                            cell.TextHeight = 1;
                            column.Cells.Add(cell);

                            cell = this.CreateCellNumber("KeiRow2Shire");

                            cell.TextLocation = new PointF(0, 1);
                            cell.TextHeight = 1;
                            column.Cells.Add(cell);
                            //列追加
                            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

                            //構成比%仕入列生成
                            column = new TormetoColumn("ColKoseiRitsuShire");
                            //セル編集

                            cell = this.CreateCellNumber("KeiRow1KoseiRitsuShire");

                            cell.TextHeight = 1;
                            column.Cells.Add(cell);

                            cell = this.CreateCellNumber("KeiRow2KoseiRitsuShire");

                            cell.TextLocation = new PointF(0, 1);
                            cell.TextHeight = 1;
                            column.Cells.Add(cell);
                            //列追加
                            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

                            //仕入累計列生成
                            column = new TormetoColumn("ColShireRuikei");
                            //セル編集

                            cell = this.CreateCellNumber("KeiRow1ShireRuikei");

                            cell.TextHeight = 1;
                            column.Cells.Add(cell);

                            cell = this.CreateCellNumber("KeiRow2ShireRuikei");

                            cell.TextLocation = new PointF(0, 1);
                            cell.TextHeight = 1;
                            column.Cells.Add(cell);
                            //列追加
                            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

                            //構成比%仕入累計列生成
                            column = new TormetoColumn("ColKoseiRitsuShireRuikei");
                            //セル編集

                            cell = this.CreateCellNumber("KeiRow1KoseiRitsuShireRuikei");

                            cell.TextHeight = 1;
                            column.Cells.Add(cell);

                            cell = this.CreateCellNumber("KeiRow2KoseiRitsuShireRuikei");

                            cell.TextLocation = new PointF(0, 1);
                            cell.TextHeight = 1;
                            column.Cells.Add(cell);
                            //列追加
                            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

                            //カラム幅変更設定
                            base.SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
                        #endregion
                    #endregion
                } // InitializeView - end

            /// <summary>
            ///金額章を税込か税抜き化判定し表示
            /// </summary>
            /// <remarks>金額が税込か税抜きかを判定して、ラベルに表示しています。</remarks>
            private void SetKomiFlgText()
            {
                // Any value other than InKomiFlg.税込 is labelled as tax-excluded.
                if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.税込)
                {
                    tormetoLabelKingaku.Text = "【金額：税込】";
                }
                else
                {
                    tormetoLabelKingaku.Text = "【金額：税抜】";
                }
            } // SetKomiFlgText - end

            /// <summary>
            ///バインドエンティティのデータ代入
            /// </summary>
            /// <param name="target">[IN]該当するバインドエンティティ</param>
            /// <param name="row">[IN]下部合計行の行位置</param>
            /// <remarks>下部合計行に表示する内容の代入を行っています。</remarks>
            private void UpdateFootCellValue(
                BES4C00 target,
                short row)
                {
                    // Read before the null check. When InjiTypeSyohin is false, the quantity foot
                    // cells are not written at all.
                    bool injiKubunSyohin = this.ReportController.CurrentCondition.InjiTypeSyohin;

                    // A missing total row leaves the requested footer row untouched, so whatever
                    // it held before stays in place.
                    if (target == null)
                    {
                        return;
                    }

                    string tableName = string.Empty;

                    // Caption rules: a 分類計 row gets the Key1 classification name from EditBunruiId
                    // followed by 計, and a 期間合計 row gets a fixed spaced-out label. Any other
                    // DataKubun leaves the caption empty.
                    if (target.DataKubun == BES4C00.DataKubunType.分類計)
                    {
                        tableName = KomokuEdit.EditBunruiId(
                            this.ReportController.CurrentCondition.Key1,
                            this.ReportController.SysInfo,
                            true)
                            + "計";
                    }
                    else if (target.DataKubun == BES4C00.DataKubunType.期間合計)
                    {
                        tableName = "期 間  合 計";
                    }

                    // The amount is formatted as 金額 with no decimals, and the quantity as 数量 with
                    // the row's own SuryoKeta.
                    decimal shire = target.Shire;

                    string wkSuryo =
                        ClTool.GetDisplayString(
                            target.Suryo,
                            target.SuryoKeta,
                            NumericEditType.数量);
                    string wkShire =
                        ClTool.GetDisplayString(
                            shire,
                            Digit._0,
                            NumericEditType.金額);
                    string wkKoseiShire = string.Empty;

                    // The ratio shows " 100.0" in two cases: a 分類計 row when Key1 is set and Key2
                    // is 無, or any row when both Key1 and Key2 are 無. With Key1 set and Key2 無,
                    // only the 分類計 row shows it and the period row stays empty. With Key2 set,
                    // both footer rows get an empty ratio.
                    if ((target.DataKubun == BES4C00.DataKubunType.分類計
                         && this.ReportController.CurrentCondition.Key2 == KomokuID.無
                         && this.ReportController.CurrentCondition.Key1 != KomokuID.無)
                        || (this.ReportController.CurrentCondition.Key2 == KomokuID.無
                         && this.ReportController.CurrentCondition.Key1 == KomokuID.無))
                    {
                        wkKoseiShire = KOSEIRITSUTOTAL;
                    }

                    // Row 0 writes the KeiRow1 cells and row 1 the KeiRow2 cells; any other row
                    // value writes nothing. The cumulative foot cells are not written here, so
                    // they keep their empty default.
                    switch ((int)row)
                    {
                        case 0:
                            PelrinixInquiryTable.ViewMain.SetFootCellValue(
                                "KeiRow1Caption", tableName);

                            if (injiKubunSyohin)
                            {
                                PelrinixInquiryTable.ViewMain.SetFootCellValue(
                                    "KeiRow1Suryo", wkSuryo);
                            }

                            PelrinixInquiryTable.ViewMain.SetFootCellValue(
                                "KeiRow1Shire", wkShire);
                            PelrinixInquiryTable.ViewMain.SetFootCellValue(
                                "KeiRow1KoseiRitsuShire", wkKoseiShire);

                            break;

                        case 1:
                            if (injiKubunSyohin)
                            {
                                PelrinixInquiryTable.ViewMain.SetFootCellValue(
                                    "KeiRow2Suryo", wkSuryo);
                            }

                            PelrinixInquiryTable.ViewMain.SetFootCellValue(
                                "KeiRow2Caption", tableName);
                            PelrinixInquiryTable.ViewMain.SetFootCellValue(
                                "KeiRow2Shire", wkShire);
                            PelrinixInquiryTable.ViewMain.SetFootCellValue(
                                "KeiRow2KoseiRitsuShire", wkKoseiShire);
                            break;
                    }
                } // UpdateFootCellValue - end

            /// <summary>
            /// 明細数を更新します。
            /// </summary>
            private void UpdateMeisaisu()
                {
                    // Only 一般 and 順位外 rows count as records; headings, subtotals, totals and
                    // variation rows are left out. Example: 10 一般 rows, 1 順位外 row and 2 小計 rows
                    // give "11件".
                    this.RecordCount.Text =
                        $"{m_DisplayEntity.Count(entity => entity.DataKubun == BES4C00.DataKubunType.一般
                                                        || entity.DataKubun == BES4C00.DataKubunType.順位外)}件";
                    // StatusBar.Update makes the status bar paint the new count now instead of
                    // waiting for a later repaint.
                    this.StatusBar.Update();
                } // UpdateMeisaisu - end

            /// <summary>
            ///  ヘッダの見出し名の作成
            /// </summary>
            /// <param name="komokuID">[IN]KOMOKUID名</param>
            private void SetKeyHeadName(KomokuID komokuID)
                {
                    string keyName = "";
                    // Takes the name for the given key from SysInfo.GetName. It is written as
                    // FixText into Cells[1] of HeadColumns[0], the 名称 heading cell that
                    // InitializeView adds second.
                    keyName = this.ReportController.SysInfo.GetName(komokuID, false);

                    //見出し名の設定
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[1].CellStyle.FixText = keyName;
                } // SetKeyHeadName - end

            /// <summary>
            /// ビュー情報更新
            /// </summary>
            /// <remarks>表示近の仕入先をビューに表示しています。</remarks>
            private void UpdateViewData()
                {
                    // 取得データの初期化
                    this.m_DisplayEntity.Clear();

                    // 下部行のクリア
                    PelrinixInquiryTable.ViewMain.Rows.Clear();

                    // 行数を０にする
                    PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    // 選択ノードの取得
                    this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;

                    // Without a classification key, every S4C00ViewResult row except 期間合計 is kept
                    // and all of them are given to the view. The period total is shown in the
                    // footer instead.
                    if (this.ReportController.CurrentCondition.Key1 == KomokuID.無)
                    {
                        // 科目で分類していないときは、条件も何も考えず、ただ表示する
                        m_DisplayEntity.AddRange(
                            ViewDocument.S4C00ViewResult
                                .Where(be => be.DataKubun != BES4C00.DataKubunType.期間合計)
                                .ToList());

                        // DataRowCount bounds the args.RowIndex values that
                        // ViewMain_DemandCellData receives.
                        PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
                    }
                    else
                    {
                        // 科目で分類しているときは、選択しているノードのキーでビューに表示する
                        this.m_DisplayEntity.AddRange(ViewDocument.S4C00ViewResult
                            .Where(be => be.Key1Code == (string)TreeViewSelectedNode.Tag && be.DataKubun != BES4C00.DataKubunType.期間合計)
                            .ToList());

                        // With a classification key, only rows whose Key1Code equals the selected
                        // node's Tag (the code set in UpdateRowCount) are kept. The view is then
                        // given one row fewer than were kept. With no matching row, DataRowCount
                        // stays at the 0 set above.
                        if (this.m_DisplayEntity.Count > 0)
                        {
                            PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count - 1;
                        }
                    }

                    // The count, the scroll to the top and the repaint all depend on the refilled
                    // list, so they come after m_DisplayEntity is rebuilt.
                    UpdateMeisaisu();
                    PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Absolute);
                    PelrinixInquiryTable.ViewMain.UpdateView();

                    // The footer is written last because it reads the 分類計 row from the new
                    // m_DisplayEntity.
                    SetFooterTitle();
                } // UpdateViewData - end

            /// <summary>
            /// 取得したデータをビューに表示するためのデータに加工して保持します。
            /// </summary>
            private void SetViewData()
                {
                    // ラジオボタンのイベント無効化
                    MultiRadioButton.SelectedValueChanged -= this.MultiRadioButton_SelectedValueChanged;
                    // Both handlers are detached while the radio buttons are adjusted below, so a
                    // SelectedIndex change made here does not re-enter UpdateRowCount and
                    // UpdateViewData. Removing before re-adding also leaves one subscription each
                    // when they are reattached at the end.
                    MultiRadioButtonDenku.SelectedValueChanged -= this.MultiRadioButtonDenku_SelectedValueChanged;

                    // ビューに表示するデータが入っているクラスフィールドの初期化
                    this.ViewDocument.S4C00ViewResult.Clear();

                    // An empty result leaves S4C00ViewResult empty and only resets the account
                    // selection to match KmkFlg.
                    if (this.ViewDocument.S4C00Result.Count > 0)
                    {
                        List<BES4C00> filteredResult = new List<BES4C00>();

                        // With 勘定科目別, rows are split by ShireKamoku. If either side is empty,
                        // every row is kept whatever the selection. Otherwise SelectedIndex 0 or
                        // -1 keeps the FlId._0可視 side and any other index keeps the FlId._1可視
                        // side. Example: 30 rows on _0 and 5 on _1 with index 1 selected keep the
                        // 5 rows.
                        if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.勘定科目別)
                        {
                            var shire = this.ViewDocument.S4C00Result.Where(be => be.ShireKamoku == FlId._0可視).ToList();
                            var shireIgai = this.ViewDocument.S4C00Result.Where(be => be.ShireKamoku == FlId._1可視).ToList();

                            if (shire.Count == 0 || shireIgai.Count == 0)
                            {
                                filteredResult.AddRange(this.ViewDocument.S4C00Result);
                                // Button states come from the full result, so each account button
                                // is enabled only when its side has 一般 or 順位外 rows.
                                SetMultiRadioButtonState(this.ViewDocument.S4C00Result);
                            }
                            else
                            {
                                if (MultiRadioButton.SelectedIndex == 0 || MultiRadioButton.SelectedIndex == -1)
                                {
                                    filteredResult.AddRange(shire);
                                }
                                else
                                {
                                    filteredResult.AddRange(shireIgai);
                                }

                                SetMultiRadioButtonState(this.ViewDocument.S4C00Result);
                                // In this branch the document-type buttons are set from the
                                // filtered rows, so they reflect only the chosen account side.
                                SetMultiRadioButtonDenkuState(filteredResult);
                            }
                        }
                        else
                        {
                            filteredResult.AddRange(this.ViewDocument.S4C00Result);
                            // Without the account split, the account buttons are still set from
                            // all rows, but the document-type buttons are not touched here.
                            SetMultiRadioButtonState(filteredResult);
                            // The form has no active control until it is activated (under a display without a window manager it may never be).
                            this.ActiveControl?.Focus();
                        }

                        // When IsDenkuGoto is set, the rows are first narrowed to one document
                        // type. In both branches the rows pass through
                        // ReportController.CreateSyohinMei2Kikaku before they are added to
                        // S4C00ViewResult.
                        if (this.ReportController.CurrentCondition.IsDenkuGoto)
                        {
                            this.ViewDocument.S4C00ViewResult.AddRange(
                                this.ReportController.CreateSyohinMei2Kikaku(this.GetNarrowedResultByDenku(filteredResult)));
                        }
                        else
                        {
                            this.ViewDocument.S4C00ViewResult.AddRange(
                                this.ReportController.CreateSyohinMei2Kikaku(filteredResult));
                        }
                    }
                    else
                    {
                        // 検索結果無し
                        if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.仕入以外)
                        {
                            // With no rows, the account selection follows KmkFlg: 仕入以外 selects
                            // index 1 and any other value selects index 0. The handlers are still
                            // detached, so this change does not reload the view.
                            this.MultiRadioButton.SelectedIndex = 1;
                        }
                        else
                        {
                            this.MultiRadioButton.SelectedIndex = 0;
                        }
                    }

                    // ラジオボタンのイベント
                    this.MultiRadioButton.SelectedValueChanged += MultiRadioButton_SelectedValueChanged;
                    // The handlers are reattached only after every SelectedIndex change above has
                    // been made.
                    this.MultiRadioButtonDenku.SelectedValueChanged += MultiRadioButtonDenku_SelectedValueChanged;
                } // SetViewData - end

            /// <summary>
            /// 伝区ボタン選択時の絞込み処理
            /// </summary>
            /// <param name="result">全検索結果</param>
            /// <returns>絞込み済み検索結果</returns>
            private List<BES4C00> GetNarrowedResultByDenku(List<BES4C00> result)
            {
                Denku selectedDenku;
                // With no document-type button selected, the type of the first row is used;
                // otherwise GetSelectedDenku maps the button index. Only rows of that single type
                // are returned.
                if (this.MultiRadioButtonDenku.SelectedIndex == -1)
                {
                    selectedDenku = result[0].Key0Denku;
                }
                else
                {
                    selectedDenku = this.GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex);
                }
                return result.Where(be => be.Key0Denku == selectedDenku).ToList();
            } // GetNarrowedResultByDenku - end

            /// <summary>
            /// ラジオボタンの有効、無効化およびチェック状態の設定
            /// </summary>
            /// <param name="result">ビュー表示用に加工した全検索結果</param>
            private void SetMultiRadioButtonState(List<BES4C00> result)
            {
                // Only 一般 and 順位外 rows decide the state, so a side that has only headings or
                // totals leaves its button disabled.
                List<BES4C00> datakbunList = result.Where(
                    be => be.DataKubun == BES4C00.DataKubunType.一般
                       || be.DataKubun == BES4C00.DataKubunType.順位外).ToList();

                this.MultiRadioButton.RadioButtons[0].Enabled = datakbunList.Exists(be => be.ShireKamoku == FlId._0可視);
                this.MultiRadioButton.RadioButtons[1].Enabled = datakbunList.Exists(be => be.ShireKamoku == FlId._1可視);

                // The selection moves when nothing is selected or when the selected index, cast to
                // FlId, matches no counted row. FindIndex picks the first enabled button and gives
                // -1 when both are disabled.
                if (this.MultiRadioButton.SelectedIndex == -1
                    || !datakbunList.Exists(be => be.ShireKamoku == (FlId)this.MultiRadioButton.SelectedIndex))
                {
                    this.MultiRadioButton.SelectedIndex = this.MultiRadioButton.RadioButtons.FindIndex(
                        button => button.Enabled);
                }
            } // SetMultiRadioButtonState - end

            /// <summary>
            /// 「掛」「現金」「カード」「その他」「内製」「契約」ボタンの
            /// ラジオボタンの有効、無効化およびチェック状態の設定
            /// </summary>
            /// <param name="result">ビュー表示用に加工した全検索結果</param>
            private void SetMultiRadioButtonDenkuState(List<BES4C00> result)
            {
                List<BES4C00> datakbunList = result.Where(
                    be => be.DataKubun == BES4C00.DataKubunType.一般
                       || be.DataKubun == BES4C00.DataKubunType.順位外).ToList();

                // Button i is enabled when a 一般 or 順位外 row has the Denku that GetSelectedDenku
                // returns for i; the six values here follow the same order.
                this.MultiRadioButtonDenku.RadioButtons[0].Enabled = datakbunList.Exists(be => be.Key0Denku == Denku._0掛);
                this.MultiRadioButtonDenku.RadioButtons[1].Enabled = datakbunList.Exists(be => be.Key0Denku == Denku._1現金);
                this.MultiRadioButtonDenku.RadioButtons[2].Enabled = datakbunList.Exists(be => be.Key0Denku == Denku._2カード);
                this.MultiRadioButtonDenku.RadioButtons[3].Enabled = datakbunList.Exists(be => be.Key0Denku == Denku._3その他);
                this.MultiRadioButtonDenku.RadioButtons[4].Enabled = datakbunList.Exists(be => be.Key0Denku == Denku._5内製);
                this.MultiRadioButtonDenku.RadioButtons[5].Enabled = datakbunList.Exists(be => be.Key0Denku == Denku._6契約);

                // As with the account buttons, an empty selection or a selection with no rows
                // jumps to the first enabled button. Example: 現金 is selected but only 掛 and 契約
                // rows exist, so index 0 is chosen.
                if (this.MultiRadioButtonDenku.SelectedIndex == -1
                    || !datakbunList.Exists(be => be.Key0Denku == GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex)))
                {
                    this.MultiRadioButtonDenku.SelectedIndex = this.MultiRadioButtonDenku.RadioButtons.FindIndex(
                        button => button.Enabled);
                }
            } // SetMultiRadioButtonDenkuState - end

            /// <summary>
            /// 伝区ボタンのインデックスから代入されるべき伝区を取得
            /// </summary>
            /// <param name="index">MultiRadioButtonDenkuのインデックス</param>
            /// <returns>代入されるべき伝区</returns>
            /// <exception cref="TormetoArgumentException">インデックスの値が対応する値でない場合</exception>
            private Denku GetSelectedDenku(int index)
            {
                // Index to Denku: 0 is _0掛, 1 is _1現金, 2 is _2カード, 3 is _3その他, 4 is _5内製 and 5 is
                // _6契約. Any other index, including -1, throws TormetoArgumentException, so callers
                // handle -1 before calling.
                switch (index)
                {
                    case 0:
                        return Denku._0掛;
                    case 1:
                        return Denku._1現金;
                    case 2:
                        return Denku._2カード;
                    case 3:
                        return Denku._3その他;
                    case 4:
                        return Denku._5内製;
                    case 5:
                        return Denku._6契約;
                    default:
                        throw new TormetoArgumentException();
                }
            } // GetSelectedDenku - end

            /// <summary>
            /// フォーム初期化
            /// </summary>
            protected override void InitializeControls()
                {
                    // 基礎クラスの動作を継承
                    base.InitializeControls();

                    // 初期フォーカスを検索条件に
                    RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
                } // InitializeControls - end

            /// <summary>
            ///　初期表示項目の設定
            /// </summary>
            /// <remarks>起動時に初期表示する項目を設定しています。</remarks>
            protected override void InitializeFormItemValues()
                {
                    #region 単一コントロールセット
                        //ツリービュータイトルの設定
                        PelrinixInquiryTable.TreeViewTitle =
                            this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);

                        //検索条件件グループのタイトル設定
                        RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
                        // The date range and its calendar style come from the condition and
                        // SysInfo; RetrieveFormItemValues copies the range back the other way.
                        RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
                        RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;

                        // Tab stops and buttons start off. ViewCompleted turns the tab stops on
                        // once a search returns rows, and the radio buttons are enabled only where
                        // matching rows exist.
                        PelrinixInquiryTable.ViewMain.TabStop = false;

                        MultiRadioButton.TabStop = false;
                        MultiRadioButton.RadioButtons[0].Enabled = false;
                        MultiRadioButton.RadioButtons[1].Enabled = false;

                        // The document-type group is visible only when IsDenkuGoto is set, the
                        // same flag that makes SetViewData narrow rows by document type.
                        MultiRadioButtonDenku.Visible = this.ReportController.CurrentCondition.IsDenkuGoto;
                        MultiRadioButtonDenku.TabStop = false;
                        MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);

                        // Refreshes the tax label from the current condition.
                        SetKomiFlgText();
                        #endregion

                    // Sets the footer captions as FixText. Without a classification key there is
                    // one row with the period-total label. With one, the Key1 classification name
                    // plus 計 goes above the period-total label. UpdateFootCellValue later writes
                    // the same captions as cell values.
                    if (this.ReportController.CurrentCondition.Key1 == KomokuID.無)
                    {
                        PelrinixInquiryTable.ViewMain.FootTextHeight = 1f;
                        // 科目集計なし
                        this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].
                            Cells["KeiRow1Caption"].CellStyle.FixText
                            = "期 間  合 計";
                    }
                    else
                    {
                        PelrinixInquiryTable.ViewMain.FootTextHeight = 2f;
                        string bunrui = 
                            KomokuEdit.EditBunruiId(
                                this.ReportController.CurrentCondition.Key1,
                                this.ReportController.SysInfo, true)
                            + "計";

                        this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].
                            Cells["KeiRow1Caption"].CellStyle.FixText
                            = bunrui;

                        this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].
                            Cells["KeiRow2Caption"].CellStyle.FixText
                            = "期 間  合 計";
                    }
                } // InitializeFormItemValues - end

            /// <summary>
            ///　検索項目取得　メインフォーム
            /// </summary>
            /// <remarks>起動時に検索項目を取得しています。</remarks>
            protected override void RetrieveFormItemValues()
                {
                    // Copies the entered range into the condition, the reverse of
                    // InitializeFormItemValues.
                    this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
                    this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
                } // RetrieveFormItemValues - end

            /// <summary>
            /// フォームの値検証を行う。
            /// </summary>
            /// <returns>入力画面の入力値チェック結果を返す</returns>
            /// <remarks>入力画面の入力値が規定値を満たしているかを判定しています。</remarks>
            public override bool ValidateFormItemValues()
                {
                    // RangeDate's CompleteCurrent and Exchange run before the base validation, so
                    // the base checks the range as those two calls leave it.
                    this.RangeDate.CompleteCurrent();
                    this.RangeDate.Exchange();
                    return base.ValidateFormItemValues();
                } // ValidateFormItemValues - end
            #endregion

            #region "デリゲート・イベント"

            /// <summary>
            ///　条件データ作成
            /// </summary>
            /// <remarks>条件データ作成しています。</remarks>
            protected override void UpdateRowCount()
                {
                    #region View描画呼出し
                        // Viewの描画
                        SetViewData();
                        // SetViewData rebuilds S4C00ViewResult first. The count shown here is
                        // ViewDocument.AddedRecordCount, which UpdateMeisaisu replaces with the
                        // count of shown rows whenever UpdateViewData runs afterwards.
                        this.RecordCount.Text = $"{this.ViewDocument.AddedRecordCount}件";
                        this.StatusBar.Update();

                        // With a classification key, the tree is rebuilt with one node per
                        // distinct Key1Code among the 分類計 rows. Each node is keyed and tagged with
                        // that code and labelled with EditFormBumonGroupCode for UQJBumonGroup or
                        // with EditCode for any other key.
                        if (this.ReportController.CurrentCondition.Key1 != KomokuID.無)
                        {
                            //分類項目のツリービューの作成
                            this.PelrinixInquiryTable.TreeView.Nodes.Clear();

                            string bunruiCode = string.Empty;
                            foreach (var wkGroup in this.ViewDocument.S4C00ViewResult.Where(be => be.DataKubun == BES4C00.DataKubunType.分類計).GroupBy(p => p.Key1Code))
                            {
                                // Codes already present as node keys are not added again.
                                if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(wkGroup.Key))
                                {
                                    string key1Mei1 = wkGroup.First().Key1Mei1;
                                    string key1Mei2 = wkGroup.First().Key1Mei2;

                                    if (this.ReportController.CurrentCondition.Key1 == KomokuID.UQJBumonGroup) { 
										bunruiCode =
											KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, wkGroup.Key, key1Mei1);                              
									} else {
										bunruiCode =
											KomokuEdit.EditCode(
											this.ReportController.CurrentCondition.Key1,
											this.ReportController.SysInfo,
											wkGroup.Key,
											key1Mei1,
											key1Mei2);
									}

                                    // The Tag holds the raw code, which UpdateViewData compares
                                    // with each row's Key1Code to choose the rows.
                                    this.PelrinixInquiryTable.TreeView.Nodes.Add(wkGroup.Key, bunruiCode).Tag = wkGroup.Key;
                                }
                            }

                            // When any node exists, the first one becomes TreeViewSelectedNode;
                            // with no nodes the property keeps its previous value.
                            if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                            {
                                TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                            }
                        }
                    #endregion
                } // UpdateRowCount - end

            /// <summary>
            ///　エラー表示
            /// </summary>
            /// <param name="obj">[IN]Object型オブジェクト</param>
            /// <remarks>エラー情報のダイアログボックスを表示しています。</remarks>
            protected override void DisplayConstraintError(object obj)
                {
                    // エラー項目
                    this.RecordCount.Text = string.Empty;
                    // Status and progress are reset before the type check, so they are cleared
                    // even when obj is not a BusinessEntityResult<List<BES4C00>>.
                    this.StatusMessage.Text = string.Empty;
                    this.ProgressBarVisible = false;

                    BusinessEntityResult<List<BES4C00>> entityResult = obj as BusinessEntityResult<List<BES4C00>>;

                    // The as cast gives null for both a null obj and any other type, and either
                    // way the method ends here without a message.
                    if (entityResult == null)
                    {
                        return;
                    }

                    this.ShowBusinessError(entityResult);
                } // DisplayConstraintError - end

            /// <summary>
            /// 現在設定されているカラム幅をコントローラに適応
            /// </summary>
            protected override void SetColWidths()
                {
                    // Sum of the rank and name widths; it becomes the fixed column's width in
                    // head, body and foot. Example: Juni 40 plus a Key3 name width of 200 gives
                    // 240.
                    float tempKoteiWidth = 0;
                    foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
                    {
                        // An entry whose ColumnName matches a head column sets that column's width
                        // in all three parts. Entries with no matching column give null here and
                        // fall through to the name checks below.
                        if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                        {
                            // 列全体の幅を調整する場合
                            PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                            PelrinixInquiryTable.ViewMain.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                            PelrinixInquiryTable.ViewMain.FootColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                        }
                        else if (komoku.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                        {
                            // 名称列は固定ビュー下にあるので、セル幅を調整する場合
                            tempKoteiWidth += komoku.ColumnWidth;
                            // 固定の部分が狭まるので、合わせて拡張する
                            PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Meisho"].TextWidth =
                                komoku.ColumnWidth;
                            // The name width is set in head and body only. The foot fixed column
                            // has no name cell, just the two captions.
                            PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Meisho"].TextWidth =
                                komoku.ColumnWidth;
                        }
                        else if (komoku.Name == "TreeView")
                        {
                            // ツリービューの幅を調整する場合
                            PelrinixInquiryTable.SplitterDistance = (int)komoku.ColumnWidth;
                        }
                        else if (komoku.Name == "Juni")
                        {
                            // 順位列は固定ビュー下にあるので、セル幅を調整する場合
                            tempKoteiWidth += komoku.ColumnWidth;
                            // 固定の部分が狭まるので、合わせて拡張する
                            PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Juni"].TextWidth =
                                komoku.ColumnWidth;
                            // The rank width goes into the head and body rank cells, just as the
                            // name width does above.
                            PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Juni"].TextWidth =
                                komoku.ColumnWidth;
                        }
                    }

                    // 固定ビュー下のカラム幅を更新
                    PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"]
                        .TextWidth = tempKoteiWidth;
                    // The body's spanning heading cell gets the same total, so it keeps covering
                    // both the rank and name cells.
                    PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].
                        TextWidth = tempKoteiWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].
                        TextWidth = tempKoteiWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].
                        Cells["Key2MeiCell_KOTEI"].TextWidth = tempKoteiWidth;

                    // ツリービューの表示設定
                    if (this.ReportController.CurrentCondition.Key1 == KomokuID.無)
                    {
                        // Without a classification key the tree is hidden and the footer has one
                        // row; otherwise the tree is shown and the footer has two rows.
                        PelrinixInquiryTable.TreeViewVisible = false;
                        this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1f;
                    }
                    else
                    {
                        PelrinixInquiryTable.TreeViewVisible = true;
                        this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2f;
                    }

                    // ビューの数量列幅の設定
                    if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        // The quantity columns get width 0 in head, body and foot when
                        // InjiTypeSyohin is false, or when it is true and IsSuryo is false.
                        // PutColWidths skips zero widths, so a hidden column keeps its saved
                        // width.
                        if (this.ReportController.CurrentCondition.IsSuryo == false)
                        {
                            PelrinixInquiryTable.ViewMain.HeadColumns["ColSuryo"]
                                .TextWidth = 0;
                            PelrinixInquiryTable.ViewMain.BodyColumns["ColSuryo"]
                                .TextWidth = 0;
                            PelrinixInquiryTable.ViewMain.FootColumns["ColSuryo"]
                                .TextWidth = 0;
                        }
                    }
                    else
                    {
                        PelrinixInquiryTable.ViewMain.HeadColumns["ColSuryo"]
                            .TextWidth = 0;
                        PelrinixInquiryTable.ViewMain.BodyColumns["ColSuryo"]
                            .TextWidth = 0;
                        PelrinixInquiryTable.ViewMain.FootColumns["ColSuryo"]
                            .TextWidth = 0;
                    }

                    // ビューの仕入累計,構成比%仕入累計の設定
                    if (this.ReportController.CurrentCondition.IsShireRuikei == false)
                    {
                        // With IsShireRuikei false, both cumulative columns are hidden the same
                        // way, by width 0 in every part.
                        PelrinixInquiryTable.ViewMain.HeadColumns["ColShireRuikei"]
                            .TextWidth = 0;
                        PelrinixInquiryTable.ViewMain.BodyColumns["ColShireRuikei"]
                            .TextWidth = 0;
                        PelrinixInquiryTable.ViewMain.FootColumns["ColShireRuikei"]
                            .TextWidth = 0;
                        PelrinixInquiryTable.ViewMain.HeadColumns[
                            "ColKoseiRitsuShireRuikei"].TextWidth = 0;
                        PelrinixInquiryTable.ViewMain.BodyColumns[
                            "ColKoseiRitsuShireRuikei"].TextWidth = 0;
                        PelrinixInquiryTable.ViewMain.FootColumns[
                            "ColKoseiRitsuShireRuikei"].TextWidth = 0;
                    }
                } // SetColWidths - end

            /// <summary>
            /// ビューコントローラに設定されているカラム幅をバインドエンティティに適応
            /// </summary>
            protected override void PutColWidths()
                {
                    // The reverse of SetColWidths: widths are read back from the view into the
                    // KomokuColumnList entries.
                    foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
                    {
                        if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                        {
                            // A width of 0 is how SetColWidths hides a column, so skipping it
                            // keeps the stored width for when the column is shown again.
                            if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth != 0)
                            {
                                komoku.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName]
                                    .TextWidth;
                            }
                        }
                        else if (komoku.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                        {
                            // 名称列は固定ビュー下にあるので、それに基づいて更新
                            komoku.ColumnWidth =
                                PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Meisho"].TextWidth;
                        }
                        else if (komoku.Name == "Juni")
                        {
                            // 順位列は固定ビュー下にあるので、それに基づいて設定
                            komoku.ColumnWidth =
                                PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Juni"].TextWidth;
                        }
                        else if (komoku.Name == "TreeView")
                        {
                            // The tree width is stored as the splitter distance, which
                            // SetColWidths restores.
                            komoku.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                        }
                    }
                } // PutColWidths - end

            /// <summary>
            /// 画面のカラム幅をユーザーが変更した後呼ばれる
            /// </summary>
            /// <param name="sender">[IN]TormetoView</param>
            /// <param name="e">[IN]ColumnUserResizedEventArgs</param>
            /// <remarks>ビューのカラム幅ユーザー変更時のイベントです。</remarks>
            protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
                {
                    // The base handling runs first; this method then adjusts the cells inside the
                    // fixed column.
                    base.ViewMain_ColumnUserResized(sender, e);

                    TormetoView view = PelrinixInquiryTable.ViewMain;

                    // Dragging the right edge of the fixed column resizes its last cell, which is
                    // the name cell in both head and body.
                    if (e.ResizedTarget == ResizedTarget.FixedColumnRight
                        && e.TargetName == "KoteiColumn")
                    {
                        ////リサイズされたカラム幅を取得
                        TormetoColumn column = view.HeadColumns[e.TargetName];

                        // 固定列の右端にフォーカスされた
                        if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth
                            )
                        {
                            // The increase is cut back so the last cell ends up 5 wide. Example: a
                            // 40-wide cell dragged by -50 would reach -10. If that is below
                            // MinColumnWidth, IncreasedWidth becomes -35 and the cell is left 5
                            // wide.
                            e.IncreasedWidth = -1 * (column.Cells[column.Cells.Count - 1].TextWidth - 5);
                        }
                    
                        column.Cells[column.Cells.Count - 1].TextWidth =
                            column.Cells[column.Cells.Count - 1].TextWidth
                            + e.IncreasedWidth;
                        // The same increase goes to the body's last cell and to its spanning
                        // heading cell, so that cell stays equal to rank plus name.
                        column = view.BodyColumns[e.TargetName];
                        column.Cells[column.Cells.Count - 1].TextWidth =
                            column.Cells[column.Cells.Count - 1].TextWidth
                            + e.IncreasedWidth;
                        column.Cells["Key2MeiCell_KOTEI"].TextWidth =
                            column.Cells["Key2MeiCell_KOTEI"].TextWidth
                            + e.IncreasedWidth;
                    }
                    else if (e.ResizedTarget == ResizedTarget.Table)
                    {
                        // For a whole-table resize, the head and body fixed columns go through
                        // AdjustColumnResize and the foot goes through AdjustColumnResizeForFoot.
                        // The body's spanning cell is widened by the same amount beforehand.
                        AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);

                        var body = view.BodyColumns["KoteiColumn"];
                        body.Cells["Key2MeiCell_KOTEI"].TextWidth =
                            body.Cells["Key2MeiCell_KOTEI"].TextWidth
                            + e.IncreasedWidth;
                        AdjustColumnResize(body, e);
                        AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
                    }
                } // ViewMain_ColumnUserResized - end

            /// <summary>
            /// 出力設定を行うイベントを発生させる
            /// </summary>
            /// <remarks>出力の設定を行うイベントを発生させています。</remarks>
            protected override void OnOutputSettings()
                {
                    // A clone is taken before the base handling, which may change
                    // CurrentCondition, so the old and new conditions can be compared afterwards.
                    BES4C00Condition wkCondition = (BES4C00Condition)this.ReportController.CurrentCondition.Clone();

                    base.OnOutputSettings();

                    BES4C00Condition condition = this.ReportController.CurrentCondition;

                    // A change of tax flag relabels the amounts and scrolls to the top. When rows
                    // are shown, it also runs OnEditRecalc.
                    if (wkCondition.InKomiFlg != condition.InKomiFlg)
                    {
                        this.SetKomiFlgText();
                        this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Absolute);

                        if (this.PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                        {
                            this.OnEditRecalc();
                        }
                    }

                    if (!wkCondition.Equals(condition))
                    {
                        // A change to IsSyohinMei2, IsKikaku, IsColor or IsSize rebuilds
                        // S4C00ViewResult through SetViewData, including its
                        // CreateSyohinMei2Kikaku step.
                        if (wkCondition.IsSyohinMei2 != condition.IsSyohinMei2
                         || wkCondition.IsKikaku != condition.IsKikaku
                         || wkCondition.IsColor != condition.IsColor
                         || wkCondition.IsSize != condition.IsSize
                        )
                        {
                            if (this.ViewDocument != null)
                            {
                                this.SetViewData();
                            }
                        }
                        // Any condition change while rows are shown reloads the view rows and
                        // returns focus to the table.
                        if (this.PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                        {
                            // ビューの更新
                            this.UpdateViewData();
                            this.PelrinixInquiryTable.ViewMain.Focus();
                        }
                    }
                } // OnOutputSettings - end

            /// <summary>
            ///  画面Titleと集計科目等のデータを条件クラスからセット
            /// </summary>
            /// <remarks>ダウンロードやCSV読み込みした条件で画面表示しています。</remarks>
            public override void ShowCondition()
                {
                    // Title, form items, name heading and widths are reapplied from the loaded
                    // condition in this order. SetColWidths comes last because it reads Key1, Key3
                    // and the display flags and overrides the footer height.
                    this.TitleString = this.ReportController.CurrentCondition.Title;

                    InitializeFormItemValues();
                    SetKeyHeadName(this.ReportController.CurrentCondition.Key3);
                    SetColWidths();
                } // ShowCondition - end

            /// <summary>
            /// 画面終了時のイベント
            /// </summary>
            /// <param name="cancel">[IN] 終了処理を行わない場合は、False</param>
            /// <param name="viewDocument">[IN] 完了したドキュメント</param>
            /// <remarks>画面終了時の動作を記述しています。</remarks>
            protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
                {
                    // Completion of any document other than the current one is ignored, so an
                    // older search cannot overwrite the screen.
                    if (viewDocument != this.ViewDocument)
                    {
                        return;
                    }
                    ViewDocument view = viewDocument as ViewDocument;

                    this.ProgressBarVisible = false;
                    this.StatusMessage.Text = CompletedMessage;

                    // A cancelled search stops here, after the progress bar and status text have
                    // been reset.
                    if (view.Canceled)
                    {
                        return;
                    }

                    // 明細０件メッセージ
                    if (view.S4C00Result.Count == 0)
                    {
                        // With no rows, a message is shown and both radio groups are disabled with
                        // index 0 selected.
                        this.RecordCount.Text = string.Empty;
                        TormetoMessageBox.ShowInformation(this, "対象データがありません。",
                                                      this.ReportController.Caption);
                        this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
                        this.MultiRadioButtonDenku.SelectedIndex = 0;
                        this.MultiRadioButton.RadioButtons.ForEach(button => button.Enabled = false);
                        this.MultiRadioButton.SelectedIndex = 0;
                        this.RecordCount.Text = string.Empty;
                        return;
                    }
                    else
                    {
                        // With rows present, the table and both radio groups become reachable by
                        // Tab.
                        this.PelrinixInquiryTable.ViewMain.TabStop = true;
                        this.MultiRadioButton.TabStop = true;
                        this.MultiRadioButtonDenku.TabStop = true;
                        // The document-type buttons are enabled from the rows of the selected
                        // account side: index 0 means FlId._0可視 and any other index FlId._1可視.
                        FlId kamoku = this.MultiRadioButton.SelectedIndex == 0 ? FlId._0可視 : FlId._1可視;
                        List<BES4C00> selectedList = this.ViewDocument.S4C00Result.Where(s4C00 => s4C00.ShireKamoku == kamoku).ToList();
                        SetMultiRadioButtonDenkuState(selectedList);
                    }

                    // Without a classification key the rows are loaded now. With one, only the
                    // count is refreshed, and the rows follow when MainForm_TreeViewAfterSelect
                    // runs UpdateViewData for a selected node.
                    if (this.ReportController.CurrentCondition.Key1 == KomokuID.無)
                    {
                        UpdateViewData();
                    }
                    else
                    {
                        // ビュー明細数更新
                        this.UpdateMeisaisu();
                    }
                } // ViewCompleted - end

            /// <summary>
            /// TreeView更新時のイベント
            /// </summary>
            /// <param name="sender">[IN] イベント発生元のオブジェクト</param>
            /// <param name="args">[IN] イベント引数</param>
            protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
                {
                    // Each selection reloads m_DisplayEntity for the new node and rebuilds the
                    // footer.
                    UpdateViewData();
                } // MainForm_TreeViewAfterSelect - end

            /// <summary>
            /// ビューへの表示を行うイベントを発生させる
            /// </summary>
            /// <param name="sender">[IN]Tormeto View</param>
            /// <param name="args">[IN]DemandCellEventArgs</param>
            protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
                {
                    BES4C00 entity = new BES4C00();

                    // The view requests one cell at a time, and the row is
                    // m_DisplayEntity[args.RowIndex]. RowIndex therefore has to stay below its
                    // Count, which the DataRowCount set in UpdateViewData bounds.
                    entity = this.m_DisplayEntity[args.RowIndex];

                    // 分類計 and 期間合計 rows get no cell values; their totals appear in the footer.
                    if (entity.DataKubun == BES4C00.DataKubunType.分類計
                        || entity.DataKubun == BES4C00.DataKubunType.期間合計)
                    {
                        return;
                    }

                    switch (args.Name)
                    {
                        #region 循環参照除外処理
                        // Rank: 見出し rows get a new borderless cell, 一般 rows get their Juni value,
                        // and every other row kind gets nothing.
                        case "Juni":
                            if (entity.DataKubun == BES4C00.DataKubunType.見出し)
                            {
                                args.RowCell = new TormetoRowCell(args.Name);
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            }
                            else if (entity.DataKubun == BES4C00.DataKubunType.一般)
                            {
                                args.NewValue = entity.Juni;
                            }
                            break;

                        // 出力対象左部
                        case "Meisho":
                            // Each name request starts from a fresh row cell. 一般_仕入消費 and 一般_賃貸リース
                            // rows leave it empty.
                            args.RowCell = new TormetoRowCell(args.Name);
                            switch (entity.DataKubun)
                            {
                                case BES4C00.DataKubunType.一般_仕入消費:
                                case BES4C00.DataKubunType.一般_賃貸リース:
                                    break;

                                case BES4C00.DataKubunType.見出し:
                                    args.RowCell = new TormetoRowCell(args.Name);
                                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                                    break;

                                case BES4C00.DataKubunType.一般:
                                    // For products, the name is prefixed with "*" when JisekiKanri
                                    // is RevOnOffType._1 and with one space otherwise. The code is
                                    // included only when InjiTypeSyohin and IsScd are both set.
                                    if (this.ReportController.CurrentCondition.Key3 == KomokuID.商品)
                                    {
                                        string scd = string.Empty.PadLeft(1);
                                        if (entity.JisekiKanri == RevOnOffType._1)
                                        {
                                            scd = "*";
                                        }

                                        if (this.ReportController.CurrentCondition.InjiTypeSyohin
                                            && this.ReportController.CurrentCondition.Key3 == KomokuID.商品
                                            && this.ReportController.CurrentCondition.IsScd)
                                        {
                                            args.NewValue = scd + KomokuEdit.EditCode(
                                                                this.ReportController.CurrentCondition.Key3
                                                                , ReportController.SysInfo
                                                                , entity.Key3Code
                                                                , entity.Key3Mei1);
                                        }
                                        else
                                        {
                                            args.NewValue = scd + entity.Key3Mei1;
                                        }
                                        break;
                                    }
                                    else if (this.ReportController.CurrentCondition.Key3 == KomokuID.日付)
                                    {
                                        // For date keys, Key3Code has to parse as an int, which is
                                        // cast to IntDate and formatted with the SysInfo era
                                        // setting. A code that does not parse gives an empty name.
                                        int dateInt;
                                        if (!int.TryParse(entity.Key3Code, out dateInt))
                                        {
                                            args.NewValue = string.Empty;
                                            break;
                                        }

                                        string dayStr = string.Empty.PadLeft(1);

                                        args.NewValue = dayStr + TORMETO.OutputTools.StringConverter.ToDateString("yy年MM月dd日|yy年MM月dd日", this.ReportController.CurrentCondition.SysInfo.Nengo, (IntDate)dateInt);

                                        break;
                                    }
                                    else
                                    {
                                        // For other keys, "*" marks a 仕入先 row whose JisekiKanri is
                                        // _1. UQJBumonGroup codes use EditFormBumonGroupCode; all
                                        // other keys use EditCode with both names.
                                        string reverse = string.Empty.PadLeft(1);
                                        if (this.ReportController.CurrentCondition.Key3 == KomokuID.仕入先
                                            && entity.JisekiKanri == RevOnOffType._1
                                        )
                                        {
                                            reverse = "*";
                                        }

                                        if (this.ReportController.CurrentCondition.Key3 == KomokuID.UQJBumonGroup)
                                        {
                                            args.NewValue = reverse + KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta
                                                                                                        , entity.Key3Code
                                                                                                        , entity.Key3Mei1);
                                        }
                                        else
                                        {
                                            args.NewValue = reverse + KomokuEdit.EditCode(
                                                                  this.ReportController.CurrentCondition.Key3
                                                                , ReportController.SysInfo
                                                                , entity.Key3Code
                                                                , entity.Key3Mei1 
                                                                , entity.Key3Mei2);
                                        }
                                    }
                                    break;

                                // Variation rows are indented by SyohinKeta + 3 spaces when codes
                                // are shown and by 5 otherwise. Example: SyohinKeta 6 gives 9
                                // spaces before SyohinMei2.
                                case BES4C00.DataKubunType.一般_数量変動:
                                    string itemImpl = string.Empty;
                                    if (this.ReportController.CurrentCondition.IsScd)
                                    {
                                        itemImpl = itemImpl.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2 + 1);
                                    }
                                    else
                                    {
                                        itemImpl = itemImpl.PadLeft(5);
                                    }

                                    args.NewValue = itemImpl + entity.SyohinMei2;

                                    break;

                                // Same indent rule, followed by the text from
                                // GetDisplayStringKikakuColorSize for KikakuKataban, Color and
                                // Size.
                                case BES4C00.DataKubunType.一般_数量変動_企画:
                                    string kikakuKataban = string.Empty;
                                    if (this.ReportController.CurrentCondition.IsScd)
                                    {
                                        kikakuKataban = kikakuKataban.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2 + 1);
                                    }
                                    else
                                    {
                                        kikakuKataban = kikakuKataban.PadLeft(5);
                                    }

                                    args.NewValue = kikakuKataban + KomokuEdit.GetDisplayStringKikakuColorSize(entity.KikakuKataban,
                                                                                                               entity.Color, entity.Size,
                                                                                                               this.ReportController.CurrentCondition);

                                    break;

                                // The 順位外 label is shifted right by a code width chosen by Key3
                                // kind plus 2, or plus 3 for UQJBumonGroup, and one more leading
                                // space is added at the end. Example: 仕入先 with ShireKeta 5 gives 8
                                // spaces before the label. Unlisted kinds, and products without
                                // codes, get only the single space.
                                case BES4C00.DataKubunType.順位外:
                                    string jyoni = string.Empty;
                                    if (this.ReportController.CurrentCondition.Key3 == KomokuID.商品)
                                    {
                                        if (this.ReportController.CurrentCondition.IsScd)
                                        {
                                            jyoni = jyoni.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2) + "順  位  外";
                                        }
                                        else
                                        {
                                            jyoni = "順  位  外";
                                        }
                                    }
                                    else if (this.ReportController.CurrentCondition.Key3 == KomokuID.仕入先)
                                    {
                                        jyoni = jyoni.PadLeft(this.ReportController.SysInfo.ShireKeta + 2) + "順  位  外";
                                    }
                                    else if (this.ReportController.CurrentCondition.Key3 == KomokuID.UQJBumonGroup)
                                    {
                                        jyoni = jyoni.PadLeft(this.ReportController.SysInfo.BumonKeta + 2 + 1) + "順  位  外";
                                    }
                                    else if (this.ReportController.CurrentCondition.Key3 == KomokuID.資材客先 || this.ReportController.CurrentCondition.Key3 == KomokuID.得意先)
                                    {
                                        jyoni = jyoni.PadLeft(this.ReportController.SysInfo.BumonKeta + 2) + "順  位  外";
                                    }
                                    else if (this.ReportController.CurrentCondition.Key3 == KomokuID.自社担当者 || this.ReportController.CurrentCondition.Key3 == KomokuID.得意先担当者)
                                    {
                                        jyoni = jyoni.PadLeft(this.ReportController.SysInfo.TantosyaKeta + 2) + "順  位  外";
                                    }
                                    else if (this.ReportController.CurrentCondition.Key3 == KomokuID.出荷１ || this.ReportController.CurrentCondition.Key3 == KomokuID.受領１ || this.ReportController.CurrentCondition.Key3 == KomokuID.出荷２ || this.ReportController.CurrentCondition.Key3 == KomokuID.受領２ || this.ReportController.CurrentCondition.Key3 == KomokuID.出荷３)
                                    {
                                        jyoni = jyoni.PadLeft(this.ReportController.SysInfo.ShireKubunKeta + 2) + "順  位  外";
                                    }
                                    else if (this.ReportController.CurrentCondition.Key3 == KomokuID.商品区分_１ || this.ReportController.CurrentCondition.Key3 == KomokuID.商品区分_２ || this.ReportController.CurrentCondition.Key3 == KomokuID.商品区分_３ || this.ReportController.CurrentCondition.Key3 == KomokuID.商品区分_４ || this.ReportController.CurrentCondition.Key3 == KomokuID.商品区分_５)
                                    {
                                        jyoni = jyoni.PadLeft(this.ReportController.SysInfo.SyohinKubunKeta + 2) + "順  位  外";
                                    }
                                    else if (this.ReportController.CurrentCondition.Key3 == KomokuID.摘要)
                                    {
                                        jyoni = jyoni.PadLeft(this.ReportController.SysInfo.TekiyoKeta + 2) + "順  位  外";
                                    }
                                    else if (this.ReportController.CurrentCondition.Key3 == KomokuID.納品書番号)
                                    {
                                        jyoni = jyoni.PadLeft(18) + "順  位  外";
                                    }
                                    else
                                    {
                                        jyoni = "順  位  外";
                                    }

                                    args.NewValue = string.Empty.PadLeft(1) + jyoni;
                                    break;

                                // 小計 rows centre the name and show the Key2 classification name
                                // between 【 and 計】.
                                case BES4C00.DataKubunType.小計:
                                    args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                                    args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                                    break;
                            }
                            break;

                        // The spanning heading cell is filled only for 見出し rows, with ■ followed
                        // by the Key2 code and name.
                        case "Key2MeiCell_KOTEI":
                            args.RowCell = new TormetoRowCell(args.Name);

                            if (entity.DataKubun == BES4C00.DataKubunType.見出し)
                            {
                                if (this.ReportController.CurrentCondition.Key2 == KomokuID.UQJBumonGroup)
                                {
                                    args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
                                }
                                else
                                {
                                    args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2
                                                                            , this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1, entity.Key2Mei2);
                                }
                            }
                            break;
                        #endregion

                        // 出力対象右部
                        case "Suryo":
                            // Heading and variation rows show no numbers in any value column.
                            if (entity.DataKubun == BES4C00.DataKubunType.見出し
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動_企画
                            )
                            {
                                return;
                            }
                            // The quantity is shown only when MaxSuryoKeta is not -1 and
                            // MasterKubun is _0 or -1 or the quantity is non-zero. A zero quantity
                            // on any other master kind is left blank.
                            if ((int)entity.MaxSuryoKeta != -1
                                && (entity.MasterKubun == MasterType._0 || (int)entity.MasterKubun == -1 || entity.Suryo != 0))
                            {
                                args.NewValue = ClTool.GetDisplayString(entity.Suryo
                                                                      , entity.MaxSuryoKeta
                                                                      , NumericEditType.数量);
                            }
                            break;

                        case "Shire":
                            if (entity.DataKubun == BES4C00.DataKubunType.見出し
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動_企画
                            )
                            {
                                return;
                            }
                            // The amount has no decimals.
                            args.NewValue = ClTool.GetDisplayString(entity.Shire
                                                                  , Digit._0
                                                                  , NumericEditType.金額);
                            break;

                        case "KoseiRitsuShire":
                            if (entity.DataKubun == BES4C00.DataKubunType.見出し
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動_企画
                            )
                            {
                                return;
                            }
                            // 一般 and 順位外 rows show their own ratio with one decimal. Other
                            // remaining kinds, such as 小計, show " 100.0" when Key2 is set and
                            // nothing otherwise.
                            if (entity.DataKubun == BES4C00.DataKubunType.一般
                                || entity.DataKubun == BES4C00.DataKubunType.順位外
                            )
                            {
                            args.NewValue = ClTool.GetDisplayString(entity.KoseiRitsuShire
                                                                  , Digit._1
                                                                  , NumericEditType.構成比);
                            }
                            else if (this.ReportController.CurrentCondition.Key2 != KomokuID.無)
                            {
                                args.NewValue = KOSEIRITSUTOTAL;
                            }
                            else
                            {
                                args.NewValue = string.Empty;
                            }
                            break;

                        case "ShireRuikei":
                            // The cumulative amount applies only to ranked rows; subtotals and
                            // totals are blank as well.
                            if (entity.DataKubun == BES4C00.DataKubunType.見出し
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動_企画
                                || entity.DataKubun == BES4C00.DataKubunType.小計
                                || entity.DataKubun == BES4C00.DataKubunType.分類計
                                || entity.DataKubun == BES4C00.DataKubunType.期間合計
                            )
                            {
                                return;
                            }
                            args.NewValue = ClTool.GetDisplayString(entity.ShireRuikei
                                                                  , Digit._0
                                                                  , NumericEditType.金額);
                            break;

                        case "KoseiRitsuShireRuikei":
                            if (entity.DataKubun == BES4C00.DataKubunType.見出し
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動
                                || entity.DataKubun == BES4C00.DataKubunType.一般_数量変動_企画
                                || entity.DataKubun == BES4C00.DataKubunType.小計
                                || entity.DataKubun == BES4C00.DataKubunType.分類計
                                || entity.DataKubun == BES4C00.DataKubunType.期間合計
                            )
                            {
                                return;
                            }
                            // The cumulative ratio is shown with one decimal, like the row ratio.
                            args.NewValue = ClTool.GetDisplayString(entity.KoseiRitsuShireRuikei
                                                                  , Digit._1
                                                                  , NumericEditType.構成比);
                            break;
                    }
                } // ViewMain_DemandCellData - end

            /// <summary>
            /// 検索項目の値が変更された時に呼び出されるイベント
            /// </summary>
            /// <remarks>検索項目の値が変更された時の内容を記述しています。</remarks>
            protected override void OnReCalcValueChanged()
                {
                    // When data is shown, a change to the search values clears the view and
                    // disables both radio groups before the base handling, so no result from the
                    // old range stays on screen.
                    if (base.IsDisplayData())
                    {
                        // ビュー、ビューバインドテーブルのクリア
                        ClearView(false);
                        MultiRadioButton.RadioButtons[0].Enabled = false;
                        MultiRadioButton.RadioButtons[1].Enabled = false;
                        MultiRadioButton.TabStop = false;
                        MultiRadioButtonDenku.TabStop = false;
                        MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
                    }
                    base.OnReCalcValueChanged();
                } // OnReCalcValueChanged - end

            /// <inheritdoc cref = "PelrinixInquiryForm.GetRowCopyData(int, List{string})"/>
            protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
                {
                    // The base supplies the displayed string for each cell. Numeric cells are then
                    // replaced with ClTool.GetCopyValueString of the raw value.
                    List<string> retList = base.GetRowCopyData(rowIndex, targetCellNames);

                    BES4C00 entity = new BES4C00();
                    entity = this.m_DisplayEntity[rowIndex];

                    int i = 0;

                    foreach (var cellName in targetCellNames)
                    {
                        // i walks retList in step with targetCellNames. Cells that are blank on
                        // screen stay blank, so a value hidden in the view, such as a suppressed
                        // quantity, is not copied.
                        if (string.IsNullOrEmpty(retList[i].Trim()))
                        {
                            i++;
                            continue;
                        }

                        switch (cellName)
                        {
                            case "Suryo":
                                retList[i] = ClTool.GetCopyValueString(entity.Suryo, entity.MaxSuryoKeta);
                                break;

                            case "Shire":
                                retList[i] = ClTool.GetCopyValueString(entity.Shire, Digit._0);
                                break;

                            case "KoseiRitsuShire":
                                // Follows ViewMain_DemandCellData: ranked rows copy their own
                                // ratio, other rows copy 100 when Key2 is set, and the cell is
                                // otherwise empty.
                                if (entity.DataKubun == BES4C00.DataKubunType.一般
                                    || entity.DataKubun == BES4C00.DataKubunType.順位外
                                )
                                {
                                    retList[i] = ClTool.GetCopyValueString(entity.KoseiRitsuShire, Digit._1);
                                    break;
                                }
                                if (this.ReportController.CurrentCondition.Key2 != KomokuID.無)
                                {
                                    retList[i] = ClTool.GetCopyValueString(100, Digit._1);
                                    break;
                                }

                                retList[i] = string.Empty;

                                break;

                            case "ShireRuikei":
                                retList[i] = ClTool.GetCopyValueString(entity.ShireRuikei, Digit._0);
                                break;

                            case "KoseiRitsuShireRuikei":
                                retList[i] = ClTool.GetCopyValueString(entity.KoseiRitsuShireRuikei, Digit._1);
                                break;
                        }

                        i++;
                    }

                    return retList;
                } // GetRowCopyData - end

            /// <summary>
            ///  科目ラジオボタンの変更によって発生するイベント
            /// </summary>
            /// <param name="sender">[IN]イベントのソース</param>
            /// <param name="e">[IN]イベントデータ</param>
            /// <remarks>科目ラジオボタンの選択で発生するイベントです。</remarks>
            private void MultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
                {
                    // UpdateRowCount runs SetViewData with the new selection and rebuilds the
                    // tree, then UpdateViewData loads the rows. The scroll, repaint and footer
                    // calls after it repeat what UpdateViewData ended with.
                    UpdateRowCount();
                    UpdateViewData();
                    
                    this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Absolute);
                    this.PelrinixInquiryTable.ViewMain.UpdateView();

                    SetFooterTitle();
                } // MultiRadioButton_SelectedValueChanged - end

            /// <summary>
            /// 出力対象ラジオボタンの変更にとて発生するイベント
            /// </summary>
            /// <param name="sender">[IN]イベントのソース</param>
            /// <param name="e">[IN]イベントデータ</param>
            /// <remarks>出力対象ラジオボタンの選択で発生するイベント</remarks>
            private void MultiRadioButtonDenku_SelectedValueChanged(object sender, EventArgs e)
                {
                    // The same rebuild runs for a document-type change, without the extra scroll
                    // and footer calls.
                    UpdateRowCount();
                    UpdateViewData();
                } // MultiRadioButtonDenku_SelectedValueChanged - end
            #endregion

        /// <summary>
        /// Disposes the container created in the constructor, together with what it holds, and then
        /// the base form.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

	/// <summary>
	/// Designer layout: places the date range, both radio groups and the tax label in panel2, and
	/// wires the two radio handlers that SetViewData detaches and reattaches. The order of the
	/// radio items here is the index order the rest of the form relies on.
	/// </summary>
	private void InitializeComponent() {
            this.FlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonDenku = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabelKingaku = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.FlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size( 660 , 344 );
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 456);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoLabelKingaku);
            this.panel2.Controls.Add(this.FlowLayoutPanel2);
            this.panel2.Size = new System.Drawing.Size(660, 91);
            this.panel2.Controls.SetChildIndex(this.FlowLayoutPanel2, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoLabelKingaku, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point( 576 , 0 );
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point( 12 , 100 );
            this.panelInquiryTable.Size = new System.Drawing.Size( 660 , 344 );
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 527);
            // 
            // FlowLayoutPanel2
            // 
            this.FlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.FlowLayoutPanel2.Controls.Add(this.MultiRadioButton);
            this.FlowLayoutPanel2.Controls.Add(this.MultiRadioButtonDenku);
            this.FlowLayoutPanel2.Location = new System.Drawing.Point( 0 , 0 );
            this.FlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.FlowLayoutPanel2.Size = new System.Drawing.Size(435, 86);
            this.FlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.DateStyle;
            this.RangeDate.ClientProcess = null;
            this.FlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDate.MaxLabelLength = 12;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "仕入日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(410, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.ClientProcess = null;
            this.FlowLayoutPanel2.SetFlowBreak(this.MultiRadioButton, true);
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(  "0" , "仕入" , 8 , ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(  "0" , "仕入以外" , 12 , ""));
            this.MultiRadioButton.Location = new System.Drawing.Point(0, 25);
            this.MultiRadioButton.MaxLabelLength = 12;
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.Size = new System.Drawing.Size(206, 20);
            this.MultiRadioButton.TabIndex = 1;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "科目(&K)";
            this.MultiRadioButton.SelectedValueChanged += new System.EventHandler(this.MultiRadioButton_SelectedValueChanged);
            // 
            // MultiRadioButtonDenku
            // 
            this.MultiRadioButtonDenku.AutoTopMargin = false;
            this.MultiRadioButtonDenku.BindingEntity = null;
            this.MultiRadioButtonDenku.ClientProcess = null;
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(  "0" , "掛買" , 8 , ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(  "0" , "現金" , 8 , ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(  "0" , "カード" , 10 , ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(  "0" , "その他" , 10 , ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(  "0" , "内製" , 8 , ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(  "0" , "契約" , 8 , ""));
            this.MultiRadioButtonDenku.Location = new System.Drawing.Point(0, 50);
            this.MultiRadioButtonDenku.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiRadioButtonDenku.MaxLabelLength = 12;
            this.MultiRadioButtonDenku.Name = "MultiRadioButtonDenku";
            this.MultiRadioButtonDenku.Size = new System.Drawing.Size(398, 20);
            this.MultiRadioButtonDenku.TabIndex = 2;
            this.MultiRadioButtonDenku.TargetProperty = null;
            this.MultiRadioButtonDenku.Text = "出力対象(&D)";
            this.MultiRadioButtonDenku.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonDenku_SelectedValueChanged);
            // 
            // tormetoLabelKingaku
            // 
            this.tormetoLabelKingaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tormetoLabelKingaku.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabelKingaku.Location = new System.Drawing.Point(564, 66);
            this.tormetoLabelKingaku.MaxTextLength = 16;
            this.tormetoLabelKingaku.Name = "tormetoLabelKingaku";
            this.tormetoLabelKingaku.Size = new System.Drawing.Size(96, 20);
            this.tormetoLabelKingaku.TabIndex = 28;
            this.tormetoLabelKingaku.Text = "【金額：税抜】";
            this.tormetoLabelKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 573);
            this.MinimumSize = new System.Drawing.Size(570, 380);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "仕入順位表-仕入先別・仕入順位表";
            this.TitleString = "仕入先別・仕入順位表";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.FlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	#endregion
    #endregion
    } // public class MainForm - end
} // namespace TORMETO.Pelrinix.Client.Report.S4C00 - end
