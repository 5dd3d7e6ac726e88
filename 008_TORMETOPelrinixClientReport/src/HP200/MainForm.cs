/*
 * Drives the ABC rank list report screen. The user picks the aggregation type (customer or
 * product), a target period and two comparison periods. RetrieveFormItemValues copies these into
 * ReportController.CurrentCondition, and ValidateFormItemValues checks them. InitializeView builds
 * matching header and body columns. The first column, "ColKotei", holds the rank, order and key
 * cells side by side. When view building finishes, ViewCompleted calls UpdateViewData to set the
 * row count, and the grid then asks ViewMain_DemandCellData for each visible cell from
 * ViewDocument.DisplayEntity. Column widths move in both directions between KomokuColumnList and
 * the grid: SetColWidths writes them to the grid, and PutColWidths saves on-screen widths before
 * the dialog or a recalculation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Client.Report.Properties;
using TORMETO.Pelrinix.Common;

using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.HP200 {
    /// <summary>
    /// ABCランク一覧表の画面を定義します。
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="PelrinixReportViewFormBase"/> の派生クラスです。
    /// </para>
    /// </remarks>
    /// <seealso cref="PelrinixReportViewFormBase"/>
    public partial class MainForm : PelrinixReportViewFormBase {

        #region 定数・フィールド

        /// <summary>
        /// 現在表示中の明細の先頭行の行番号を保持します。
        /// </summary>
        private int m_ViewRowStart;

        #endregion

        #region プロパティ

        /// <summary>
        /// 画面上部副帳票ビューを取得します。
        /// </summary>
        /// <value>
        /// <see cref="ViewDocument"/> の参照を返します。
        /// </value>
        internal new ViewDocument ViewDocument {
            // A direct cast: if the base holds a document of another type this throws
            // InvalidCastException, while a null base value comes back as null.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// 印刷の制御を行うモジュールを取得・設定します。
        /// </summary>
        /// <value>
        /// 印刷の制御を行うモジュールの参照を返します。
        /// </value>
        internal new ReportController ReportController {
            // Same direct cast as ViewDocument; the setter stores the controller in the base so
            // base-class logic uses the same instance.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// <see cref="MainForm"/> クラスのインスタンスを初期化します。
        /// </summary>
        public MainForm() {
            // Must run first, because the event subscriptions below need the designer-created
            // controls to exist.
            this.InitializeComponent();

            // 依存性の注入（DI）
            if (this.components == null) {
                // The designer's Dispose only disposes components when it is non-null, so a
                // container is created here before it is handed to the ReportController
                // constructor.
                this.components = new System.ComponentModel.Container();
            }
            this.ReportController = new ReportController(this, this.components);

            // The radio button and all three period combo boxes share one handler, so a change to
            // any selection takes the same path.
            this.MultiRadioButtonType.SelectedValueChanged += new EventHandler(this.ReCalcValue_Changed);
            this.LabeledComboBoxTarget.SelectedIndexChanged += new EventHandler(this.ReCalcValue_Changed);
            this.LabeledComboBoxCompare1.SelectedIndexChanged += new EventHandler(this.ReCalcValue_Changed);
            this.LabeledComboBoxCompare2.SelectedIndexChanged += new EventHandler(this.ReCalcValue_Changed);
        }
        #endregion

        /// <summary>
        /// プレビュー用明細のレイアウトを定義します。
        /// </summary>
        protected override void InitializeView() {
            // Base layout runs first; the columns below are then added to the same ViewMain head
            // and body collections.
            base.InitializeView();

            TormetoColumn column;
            TormetoCell cell;
            // Widths stay 0 when KomokuColumnList has no matching item, so the cell collapses to
            // zero width instead of failing.
            float rankWidth = 0;
            float juniWidth = 0;
            float tokuisaki = 0;
            foreach (KomokuItem komoku in this.ReportController.KomokuColumnList) {
                if (komoku.Name == "Rank") {
                    rankWidth = komoku.ColumnWidth;
                } else if (komoku.Name == "Juni") {
                    juniWidth = komoku.ColumnWidth;
                } else if (komoku.Name == "TokuisakiKey") {
                    // Only one key width is used: TokuisakiKey when ABCType is Uriage, SyohinKey
                    // when ABCType is Syohin; the other item is ignored.
                    if (this.ReportController.CurrentCondition.ABCType == ABCType.Uriage) {
                        tokuisaki = komoku.ColumnWidth;
                    }
                } else if (komoku.Name == "SyohinKey" && this.ReportController.CurrentCondition.ABCType == ABCType.Syohin) {
                    tokuisaki = komoku.ColumnWidth;
                }
            }
            // 見出し行
            // (固定項目)
            column = new TormetoColumn("ColKotei");
            // ランク
            cell = this.CreateCellFixText("RankCell", "ランク");
            // Fixed cells sit side by side inside one column; for example rank 40 and order 50 put
            // the order cell at x=40 and the key cell at x=90.
            cell.TextWidth = rankWidth;
            cell.TextLocation = new PointF(0, 0);
            column.Cells.Add(cell);
            // 順位
            cell = this.CreateCellFixText("JuniCell", "順位");
            cell.TextWidth = juniWidth;
            cell.TextLocation = new PointF(rankWidth, 0);
            column.Cells.Add(cell);
            // 得意先or商品
            cell = this.CreateCellFixText("TokuisakiKeyCell", "Key");
            cell.TextWidth = tokuisaki;
            cell.TextLocation = new PointF(rankWidth + juniWidth, 0);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 売上
            column = new TormetoColumn("ColUriage");
            cell = this.CreateCellFixText("UriageCell", "期間売上");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 構成%
            column = new TormetoColumn("ColKoseiRitsuUriage");
            cell = this.CreateCellFixText("KoseiRitsuUriageCell", "構成%");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColKoseiRitsuUriageRuikei");
            cell = this.CreateCellFixText("KoseiRitsuUriageRuikeiCell", "累計%");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 期間①
            column = new TormetoColumn("ColKikanA");
            // The bracket text is only initial header text; UpdateHeader overwrites it with the
            // comparison period titles.
            cell = this.CreateCellFixText("KikanACell", "[    ～    ]");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 期間②
            column = new TormetoColumn("ColKikanB");
            cell = this.CreateCellFixText("KikanBCell", "[    ～    ]");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // Resize settings are applied after all header columns exist, and again for the body
            // below, so each set is covered in full.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            // 明細
            // (固定項目)
            column = new TormetoColumn("ColKotei");
            // ランク
            cell = this.CreateCellText("RankCell", StringAlignment.Far);
            cell.TextWidth = rankWidth;
            cell.TextLocation = new PointF(0, 0);
            column.Cells.Add(cell);
            // 順位
            cell = this.CreateCellText("JuniCell", StringAlignment.Far);
            cell.TextWidth = juniWidth;
            cell.TextLocation = new PointF(rankWidth, 0);
            column.Cells.Add(cell);
            // 得意先or商品
            cell = this.CreateCellText("TokuisakiKeyCell");
            cell.TextWidth = tokuisaki;
            cell.TextLocation = new PointF(rankWidth + juniWidth, 0);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

        // 売上
            column = new TormetoColumn("ColUriage");
            cell = this.CreateCellText("UriageCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 構成%
            column = new TormetoColumn("ColKoseiRitsuUriage");
            cell = this.CreateCellText("KoseiRitsuUriageCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColKoseiRitsuUriageRuikei");
            cell = this.CreateCellText("KoseiRitsuUriageRuikeiCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 期間①
            column = new TormetoColumn("ColKikanA");
            cell = this.CreateCellText("KikanACell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 期間②
            column = new TormetoColumn("ColKikanB");
            cell = this.CreateCellText("KikanBCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>
        /// プレビュー用のデータを更新します。
        /// </summary>
        private void UpdateViewData() {
            // Clears the grid before the null check, so a missing document leaves an empty grid
            // rather than stale rows.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (this.ViewDocument == null) {
                return;
            }
            if (this.ViewDocument.DisplayEntity.Count > 0) {
                // DataRowCount covers every display row, including extra product sub-lines,
                // because DemandCellData indexes DisplayEntity directly by row.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;

                // The record count only includes rows whose DataKubun is SyohinMei1, so sub-lines
                // are not counted; three products each followed by one SyohinMei2 line give six
                // grid rows but "3件".
                this.RecordCount.Text
                    = string.Format("{0}件", this.ViewDocument.DisplayEntity.Count(be => be.DataKubun == BEHP200.DataKubunType.SyohinMei1));
                // Forces an immediate repaint so the new count is shown before the grid redraws
                // below.
                this.StatusBar.Update();
            }

            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            // Scrolls back to the first row before UpdateView, so a new result never opens at the
            // previous scroll position.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.First);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            this.PelrinixInquiryTable.ViewMain.Focus();
        }

        /// <summary>
        /// [印刷条件] 部分フォーム部品の選択項目を初期化します。
        /// </summary>
        protected override void InitializeFormItemValues() {
            base.InitializeFormItemValues();

            // Replaces the items set in the designer with the controller's period lists; both
            // comparison boxes share CompareKikanItems.
            this.LabeledComboBoxTarget.Items.Clear();
            this.LabeledComboBoxTarget.Items.AddRange(this.ReportController.TargetKikanItems.ToArray());
            this.LabeledComboBoxCompare1.Items.Clear();
            this.LabeledComboBoxCompare1.Items.AddRange(this.ReportController.CompareKikanItems.ToArray());
            this.LabeledComboBoxCompare2.Items.Clear();
            this.LabeledComboBoxCompare2.Items.AddRange(this.ReportController.CompareKikanItems.ToArray());

            // The enum value is used directly as the radio index, so ABCType's numeric order must
            // match the order of the radio items.
            this.MultiRadioButtonType.SelectedIndex = (int)this.ReportController.CurrentCondition.ABCType;

            // The target period goes through GetSelectABCKikan, but the comparison periods are
            // matched directly; if Find matches nothing, SelectedItem becomes null.
            ABCKikan selectABC = ABCTool.GetSelectABCKikan(this.ReportController.TargetKikanItems, this.ReportController.CurrentCondition.ABCKikanTaisyo);
            this.LabeledComboBoxTarget.SelectedItem = this.ReportController.TargetKikanItems.Find(item => item.ABCKikan == selectABC);
            this.LabeledComboBoxCompare1.SelectedItem = this.ReportController.CompareKikanItems.Find(item => item.ABCKikan == this.ReportController.CurrentCondition.ABCKikanHikaku1);
            this.LabeledComboBoxCompare2.SelectedItem = this.ReportController.CompareKikanItems.Find(item => item.ABCKikan == this.ReportController.CurrentCondition.ABCKikanHikaku2);

            // Shows 税込 only when RankKingakuHyoji is ShohinZeikomi; every other tax type shows 税抜.
            LabelTani.Text = "【金額：" + (this.ReportController.SysInfo.RankKingakuHyoji == TaxType.ShohinZeikomi ? "税込" : "税抜") + "】";

            // UpdateHeader looks up "ColKotei", "ColKikanA" and "ColKikanB" by name, so
            // InitializeView must already have built those columns.
            UpdateHeader();

            PelrinixInquiryTable.ViewMain.FootTextHeight = 0;
        }
        /// <summary>
        /// ヘッダーの項目名称を更新します。
        /// </summary>
        private void UpdateHeader() {
            // Any ABCType other than Syohin uses the customer key name for the key column caption.
            KomokuID key = 0;
            if (this.ReportController.CurrentCondition.ABCType == ABCType.Syohin) {
                key = KomokuID.SyohinKey;
            } else {
                key = KomokuID.TokuisakiKey;
            }
            // Only the header text changes here; body cells read their values in DemandCellData.
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["TokuisakiKeyCell"].CellStyle.FixText
                = this.ReportController.SysInfo.GetName(key, false);
            // Both period titles come from the comparison periods, not the target period, matching
            // the KikanACell and KikanBCell body values.
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKikanA"].Cells["KikanACell"].CellStyle.FixText
                = ABCTool.EditKikanTitle(this.ReportController.SysInfo, this.ReportController.CurrentCondition.ABCKikanHikaku1);
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKikanB"].Cells["KikanBCell"].CellStyle.FixText =
                ABCTool.EditKikanTitle(this.ReportController.SysInfo, this.ReportController.CurrentCondition.ABCKikanHikaku2);
        }

        /// <summary>
        /// [印刷条件] 部分フォーム部品の選択項目を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues() {
            base.RetrieveFormItemValues();
            // The reverse of the mapping in InitializeFormItemValues: the radio index is cast back
            // to ABCType.
            this.ReportController.CurrentCondition.ABCType = (ABCType)this.MultiRadioButtonType.SelectedIndex;
            ABCKikanItem selectTargetAbcKikan = this.LabeledComboBoxTarget.SelectedItem as ABCKikanItem;
            // When a combo box has no ABCKikanItem selected, the earlier value in CurrentCondition
            // is kept rather than cleared.
            if (selectTargetAbcKikan != null) {
                this.ReportController.CurrentCondition.ABCKikanTaisyo = selectTargetAbcKikan.ABCKikan;
            }
            ABCKikanItem selectCpmpareAbcKikan1 = this.LabeledComboBoxCompare1.SelectedItem as ABCKikanItem;
            if (selectCpmpareAbcKikan1 != null) {
                this.ReportController.CurrentCondition.ABCKikanHikaku1 = selectCpmpareAbcKikan1.ABCKikan;
            }
            ABCKikanItem selectCpmpareAbcKikan2 = this.LabeledComboBoxCompare2.SelectedItem as ABCKikanItem;
            if (selectCpmpareAbcKikan2 != null) {
                this.ReportController.CurrentCondition.ABCKikanHikaku2 = selectCpmpareAbcKikan2.ABCKikan;
            }
        }

        /// <summary>
        /// プレビュー用明細のセルにデータを投入するイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクトの参照を指定します。</param>
        /// <param name="args">イベントデータを格納したオブジェクトを指定します。</param>
        protected override void ViewMain_DemandCellData(object sender, TORMETO.Controls.DemandCellEventArgs args) {
            // The grid can ask for cells before any document is built; leaving NewValue unset
            // shows blank cells.
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null) {
                return;
            }
            // Rows past the end of DisplayEntity are skipped, which guards against DataRowCount
            // being larger than the list.
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count) {
                return;
            }

            BEHP200 be = this.ViewDocument.DisplayEntity[args.RowIndex];

            // Rank and order suppression depends on which row is at the top. After a scroll,
            // cached cell values are cleared so the new top row is asked for again and shows its
            // rank.
            if (this.m_ViewRowStart != this.PelrinixInquiryTable.ViewMain.ViewRowStart) {
                this.m_ViewRowStart = this.PelrinixInquiryTable.ViewMain.ViewRowStart;
                this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            }

            // subtraction is the step back to the previous main row, assuming each product is laid
            // out as one main row plus optional sub-lines. With both sub-line kinds on it is 3, so
            // row 6 is compared with row 3.
            int subtraction = 1;
            if (this.ReportController.CurrentCondition.ABCType == ABCType.Syohin) {
                int len = 1;
                int key3CodeSpace = 2;
                int keyBlankLength = 4;
                string keyBlankString = "";
                if (this.ReportController.CurrentCondition.IsScd) {
                    // The indent is the product code width plus 2 plus 1 character for the leading
                    // marker; with SyohinKeta 8 that is 11 spaces. Without a code display it is
                    // 4+1=5.
                    keyBlankString = String.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + key3CodeSpace + len);
                } else {
                    keyBlankString = String.Empty.PadLeft(keyBlankLength + len);
                }

                // Sub-lines fill only the key cell and return at once, so their rank, order,
                // amount and period cells stay blank.
                switch (be.DataKubun) {
                    // 型式色サイズ以外は、品番Ⅱをそのまま表示
                    case BEHP200.DataKubunType.SyohinMei2:
                        if (args.Name == "TokuisakiKeyCell") {
                            args.NewValue = keyBlankString + be.SyohinMei2;
                        }
                        return;
                    // 型式色サイズの場合は、
                    // 型式/指定文字数（サイズにあわせる）/色/サイズ と整形して、Ⅱではなく品番名に表示する
                    case BEHP200.DataKubunType.SyohinKikakuIro:
                        if (args.Name == "TokuisakiKeyCell") {
                            // For spec/colour/size rows the text comes from
                            // KomokuEdit.GetDisplayStringKikakuColorSize with the current
                            // condition instead of SyohinMei2.
                            args.NewValue = keyBlankString + KomokuEdit.GetDisplayStringKikakuColorSize(be.KikakuKataban, be.Color, be.Size, this.ReportController.CurrentCondition);
                        }
                        return;
                    default:
                        break;
                }
                // Only main rows reach here, so subtraction grows only for sub-line kinds that the
                // condition turns on.
                if (this.ReportController.CurrentCondition.IsSyohinMei2) {
                    subtraction++;
                }
                if (this.ReportController.CurrentCondition.IsKikaku || this.ReportController.CurrentCondition.IsColor || this.ReportController.CurrentCondition.IsSize) {
                    subtraction++;
                }
            }

            if (args.Name == "TokuisakiKeyCell") {
                string resultStr = string.Empty;
                // JisekiKanri Off gives a "*" prefix; otherwise a space, so names line up in both
                // cases.
                if (be.JisekiKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.Off) {
                    resultStr = "*";
                } else {
                    resultStr = " ";
                }
                if (this.ReportController.CurrentCondition.ABCType == ABCType.Syohin) {
                    // Products show the edited code and name only when IsScd is set, otherwise
                    // just Key3Mei1; customers always use EditCode with both name parts.
                    args.NewValue = resultStr + (this.ReportController.CurrentCondition.IsScd ? KomokuEdit.EditCode(KomokuID.SyohinKey, this.ReportController.SysInfo, be.Key3Code, be.Key3Mei1) : be.Key3Mei1);
                } else {
                    args.NewValue = resultStr + KomokuEdit.EditCode(KomokuID.TokuisakiKey, this.ReportController.SysInfo, be.Key3Code, be.Key3Mei1, be.Key3Mei2);
                }

            } else if (args.Name == "RankCell") {
                // ランク
                BEHP200 beBefore = args.RowIndex - subtraction < 0 ? null : this.ViewDocument.DisplayEntity[args.RowIndex - subtraction];
                // 最初の行か直前の行と値が違う場合は表示する
                if (this.m_ViewRowStart == args.RowIndex || (beBefore != null && beBefore.TaisyoRank != be.TaisyoRank)) {
                    args.NewValue = be.TaisyoRank;
                }
            } else if (args.Name == "JuniCell") {
                // 順位
                BEHP200 beBefore = args.RowIndex - subtraction < 0 ? null : this.ViewDocument.DisplayEntity[args.RowIndex - subtraction];
                // 最初の行か直前の行と値が違う場合は表示する
                if (this.m_ViewRowStart == args.RowIndex || (beBefore != null && beBefore.TaisyoJuni != be.TaisyoJuni)) {
                    args.NewValue = be.TaisyoJuni;
                }
            } else if (args.Name == "UriageCell") {
                // 売上
                args.NewValue = ClTool.GetDisplayString(be.TaisyoUriage, Digit.ZeroDigit, NumericEditType.ExceptMinus, false, false);
            } else if (args.Name == "KoseiRitsuUriageCell") {
                // 構成比
                args.NewValue = ClTool.GetDisplayString(be.TaisyoKoseihi, Digit.OneDigit, NumericEditType.PercentMinus, false, false);
            } else if (args.Name == "KoseiRitsuUriageRuikeiCell") {
                // 累計
                args.NewValue = ClTool.GetDisplayString(be.TaisyoRuikei, Digit.OneDigit, NumericEditType.PercentMinus, false, false);
            } else if (args.Name == "KikanACell") {
                // 期間ａ
                if (this.ReportController.CurrentCondition.ABCKikanHikaku1 != ABCKikan.Non) {
                    if (be.Hikaku1Juni != 0) {
                        args.NewValue = be.Hikaku1Juni.ToString() + "  " + be.Hikaku1Rank + "  " + this.ReportController.GetRankUpDown(be, true);
                    }
                }
            } else if (args.Name == "KikanBCell") {
                // 期間ｂ
                if (this.ReportController.CurrentCondition.ABCKikanHikaku2 != ABCKikan.Non) {
                    if (be.Hikaku2Juni != 0) {
                        // Mirrors the period-1 cell, but passes false to GetRankUpDown to select
                        // period 2.
                        args.NewValue = be.Hikaku2Juni.ToString() + "  " + be.Hikaku2Rank + "  " + this.ReportController.GetRankUpDown(be, false);
                    }
                }
            }
        }

        /// <summary>
        /// プレビュー用明細上のイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクトの参照を指定します。</param>
        /// <param name="e">イベントデータを格納したオブジェクトを指定します。</param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e) {
            // Base handling runs first; the code below only changes cell widths inside the fixed
            // column.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView tmpTormetoView = this.PelrinixInquiryTable.ViewMain;

            // 固定列で何かサイズ変更されたとき、固定列の中で一番右端の列のみ幅を変更する
            if (e.ResizedTarget == ResizedTarget.BodyColumn && e.TargetName == "ColKotei") {
                TormetoColumn headColumn = tmpTormetoView.HeadColumns[e.TargetName];
                // If the shrink would take the key cell below MinColumnWidth, the change is
                // limited so the width ends at 5. For example, width 30 and change -40 gives a
                // change of -25.
                if (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth) {
                    e.IncreasedWidth = (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - 5) * -1;
                }
                TormetoCell headCell = headColumn.Cells[headColumn.Cells.Count - 1];
                // The same limited change goes to the header and body key cells, keeping their
                // widths equal.
                headCell.TextWidth += e.IncreasedWidth;

                TormetoColumn bodyColumn = tmpTormetoView.BodyColumns[e.TargetName];
                TormetoCell bodyCell = bodyColumn.Cells[bodyColumn.Cells.Count - 1];
                bodyCell.TextWidth += e.IncreasedWidth;

            } else if (e.ResizedTarget == ResizedTarget.All) {
                //ユーザによる拡大縮小においては
                //「再作成後の表示上の幅」を保持しつつ、
                //利用者の増減値をリサイズの基数とする
                this.AdjustColumnResize(tmpTormetoView.HeadColumns["ColKotei"], e);
                this.AdjustColumnResize(tmpTormetoView.BodyColumns["ColKotei"], e);
            }
        }

        /// <summary>
        /// 項目設定から列幅情報を更新し、表示に反映させます。
        /// </summary>
        protected override void SetColWidths() {
            // Adds up the widths of the fixed cells that are set, giving the width of the whole
            // fixed column; 40+50+200 gives 290.
            float minColWidth = 0;
            foreach (KomokuItem item in this.ReportController.KomokuColumnList) {
                // Items with a column of their own are set on header and body by ColumnName; this
                // assumes BodyColumns has every column that HeadColumns has.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null) {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                } else if (item.Name == "Rank") {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["RankCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].Cells["RankCell"].TextWidth = item.ColumnWidth;
                    minColWidth += item.ColumnWidth;
                } else if (item.Name == "Juni") {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["JuniCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].Cells["JuniCell"].TextWidth = item.ColumnWidth;
                    minColWidth += item.ColumnWidth;
                } else if (item.Name == "TokuisakiKey") {
                    // Only the key item for the current ABCType sets the shared key cell, so the
                    // two key widths never add up together.
                    if (this.ReportController.CurrentCondition.ABCType == ABCType.Uriage) {
                        this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["TokuisakiKeyCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].Cells["TokuisakiKeyCell"].TextWidth = item.ColumnWidth;
                        minColWidth += item.ColumnWidth;
                    }
                } else if (item.Name == "SyohinKey") {
                    if (this.ReportController.CurrentCondition.ABCType == ABCType.Syohin) {
                        this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["TokuisakiKeyCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].Cells["TokuisakiKeyCell"].TextWidth = item.ColumnWidth;
                        minColWidth += item.ColumnWidth;
                    }
                }
            }

            // 固定列の幅を設定
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = minColWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = minColWidth;
        }

        /// <summary>
        /// 画面の列の幅情報を項目設定に反映させます。
        /// </summary>
        protected override void PutColWidths() {
            // The reverse of SetColWidths: widths on screen are written back into KomokuColumnList
            // so they survive a rebuild.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList) {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null) {
                    // A zero-width column keeps its stored width instead of saving 0; fixed cells
                    // below are copied even at 0.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0) {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                } else if (item.Name == "Rank") {
                    // Index 0 is assumed to be "ColKotei", the first header column added in
                    // InitializeView.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["RankCell"].TextWidth;
                } else if (item.Name == "Juni") {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["JuniCell"].TextWidth;
                } else if (item.Name == "TokuisakiKey") {
                    // The key cell width is saved only into the item for the current ABCType,
                    // leaving the other key item's stored width unchanged.
                    if (this.ReportController.CurrentCondition.ABCType == ABCType.Uriage) {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TokuisakiKeyCell"].TextWidth;
                    }
                } else if (item.Name == "SyohinKey") {
                    if (this.ReportController.CurrentCondition.ABCType == ABCType.Syohin) {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TokuisakiKeyCell"].TextWidth;
                    }
                }
            }
        }

        /// <summary>
        /// 帳票ビュー構築（総合表作成）が完了したときの処理を実装します。
        /// </summary>
        /// <param name="cancel">ビュー構築がキャンセルされた場合は true を指定します。</param>
        /// <param name="viewDocument">完了したビュー構築に対応する <see cref="IViewDocument"/> オブジェクトを指定します。</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument) {
            // 指定された IViewDocument オブジェクトが、画面上部副帳票ポートのものでなければ処理を抜ける
            if (viewDocument != this.ViewDocument) {
                // Completions for any other document are ignored, so only this form's table
                // updates the grid.
                return;
            }

            ViewDocument viewDoc = viewDocument as ViewDocument;

            // The progress bar is hidden whether the build was cancelled or completed.
            this.ProgressBarVisible = false;

            // 状態メッセージ
            this.StatusMessage.Text
                = viewDoc.Canceled ? Resources.MessageTableCreateCanceled : Resources.MessageTableCreateCompleted;

            // キャンセルの場合は処理を抜ける
            if (viewDoc.Canceled) {
                return;
            }

            // 明細が0件の場合
            if (viewDoc.DisplayEntity.Count == 0) {
                // With no rows, a notice is shown, focus returns to the type selector, and
                // UpdateViewData is not called.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.MultiRadioButtonType.Focus();
                return;
            }

            // プレビュー用データを更新します
            this.UpdateViewData();
        }

        /// <summary>
        /// ビジネスルールエラーが発生した場合の処理を実装します。
        /// </summary>
        /// <param name="obj">エラーの原因となった BusinessEntityResult オブジェクトを指定します。</param>
        protected override void DisplayConstraintError(object obj) {
            // The base handler always runs; the extra business error display happens only for
            // results of type BusinessEntityResult<List<BEHP200>>.
            base.DisplayConstraintError(obj);

            var result = obj as BusinessEntityResult<List<BEHP200>>;
            if (result == null) {
                return;
            }

            // ビジネスエラーを表示します。
            base.ShowBusinessError(result);
        }

        /// <summary>
        /// [編集] - [項目編集/... 再計算] メニューの処理を実装します。
        /// </summary>
        protected override void OnEditRecalc() {
            // On-screen widths are saved before the base recalculation, then applied again
            // afterwards, so the user's column sizes are kept.
            this.PutColWidths();
            base.OnEditRecalc();

            this.SetColWidths();

            // Header captions are refreshed after recalculation because the key type and
            // comparison periods may have changed.
            this.UpdateHeader();
        }

        /// <summary>
        /// [印刷条件] 部分フォーム部品の入力チェックを実装します。
        /// </summary>
        /// <returns>
        /// 入力チェック結果が OK の場合は true を返します。
        /// </returns>
        public override bool ValidateFormItemValues() {
            // Periods are checked in order: target, comparison 1, comparison 2. The first failure
            // shows a message, focuses that box and stops.
            ABCKikanItem kikan1 = this.LabeledComboBoxTarget.SelectedItem as ABCKikanItem;
            if (!ABCTool.CheckKikanEnabled(this.ReportController.SysInfo, kikan1)) {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}期間の指定が正しくありません。", "対象"), this.ReportController.Caption);
                this.LabeledComboBoxTarget.Focus();
                return false;
            }
            ABCKikanItem kikan2 = this.LabeledComboBoxCompare1.SelectedItem as ABCKikanItem;
            if (!ABCTool.CheckKikanEnabled(this.ReportController.SysInfo, kikan2)) {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}期間の指定が正しくありません。", "比較"), this.ReportController.Caption);
                this.LabeledComboBoxCompare1.Focus();
                return false;
            }
            ABCKikanItem kikan3 = this.LabeledComboBoxCompare2.SelectedItem as ABCKikanItem;
            if (!ABCTool.CheckKikanEnabled(this.ReportController.SysInfo, kikan3)) {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}期間の指定が正しくありません。", "比較"), this.ReportController.Caption);
                this.LabeledComboBoxCompare2.Focus();
                return false;
            }
            // 期間が重複していないかチェック
            if (!ABCTool.CheckKikanOverlap(kikan1.ABCKikan, kikan2.ABCKikan)) {
                TormetoMessageBox.ShowExclamation(this, "期間が重複しています。", this.ReportController.Caption);
                this.LabeledComboBoxCompare1.Focus();
                return false;
            }
            if (!ABCTool.CheckKikanOverlap(kikan2.ABCKikan, kikan3.ABCKikan)) {
                TormetoMessageBox.ShowExclamation(this, "期間が重複しています。", this.ReportController.Caption);
                this.LabeledComboBoxCompare2.Focus();
                return false;
            }
            if (!ABCTool.CheckKikanOverlap(kikan1.ABCKikan, kikan3.ABCKikan)) {
                TormetoMessageBox.ShowExclamation(this, "期間が重複しています。", this.ReportController.Caption);
                this.LabeledComboBoxCompare2.Focus();
                return false;
            }
            // Base validation runs only after every period check has passed.
            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// クリップボードにコピーするデータのヘッダ部を取得します。
        /// </summary>
        /// <returns>表示しているデータのヘッダ部を返します。</returns>
        protected override List<string> GetRowCopyHeaderList() {
            // Hidden columns (width 0) are skipped so the copied header matches the visible cells.
            List<string> list = new List<string>();
            // 表示しているコンテンツのヘッダー部を取得する
            foreach (TormetoColumn headColumn in this.PelrinixInquiryTable.ViewMain.HeadColumns) {
                if (headColumn.TextWidth != 0) {
                    foreach (TormetoCell headCell in headColumn.Cells) {
                        switch (headCell.Name) {
                            case "KikanACell":
                                // Period columns use copy-specific titles from
                                // EditRowCopyKikanTitle rather than the on-screen header text.
                                list.Add(ABCTool.EditRowCopyKikanTitle(this.ReportController.SysInfo, this.ReportController.CurrentCondition.ABCKikanHikaku1));
                                break;
                            case "KikanBCell":
                                list.Add(ABCTool.EditRowCopyKikanTitle(this.ReportController.SysInfo, this.ReportController.CurrentCondition.ABCKikanHikaku2));
                                break;
                            default:
                                if (headCell.CellStyle.FixText != null) {
                                    // Cells with null FixText add nothing, so the list can hold
                                    // fewer entries than there are header cells.
                                    list.Add(SpaceRegex.Replace(headCell.CellStyle.FixText, String.Empty));
                                }
                                break;
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// クリップボードにコピーするデータを行単位で取得します。
        /// </summary>
        /// <param name="rowIndex">行インデックスを指定します。</param>
        /// <param name="targetCellNames">列情報を指定します。</param>
        /// <returns>クリップボードにコピーする1行のデータを返します。</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames) {
            // The base supplies display strings; numeric cells are then replaced below with values
            // from GetCopyValueString.
            List<string> data = base.GetRowCopyData(rowIndex, targetCellNames);
            BEHP200 be = new BEHP200();
            be = this.ViewDocument.DisplayEntity[rowIndex];

            // index walks data alongside targetCellNames, so both lists must line up entry for
            // entry.
            int index = 0;
            foreach (string cellname in targetCellNames) {
                // Only non-empty entries are replaced, so cells left blank on screen stay blank in
                // the copy.
                if (!PelrinixStringTool.IsNullOrEmpty(data[index])) {
                    switch (cellname) {
                        case "UriageCell":
                            data[index] = ClTool.GetCopyValueString(be.TaisyoUriage, Digit.ZeroDigit);
                            break;
                        case "KoseiRitsuUriageCell":
                            data[index] = ClTool.GetCopyValueString(be.TaisyoKoseihi, Digit.OneDigit);
                            break;
                        case "KoseiRitsuUriageRuikeiCell":
                            data[index] = ClTool.GetCopyValueString(be.TaisyoRuikei, Digit.OneDigit);
                            break;
                        default:
                            break;
                    }
                }
                index++;
            }
            return data;
        }

        /// <summary>
        /// [ファイル] - [印刷設定] メニューの処理を実装します。
        /// </summary>
        protected override void OnOutputSettings() {
            // Stores the radio selection before the dialog opens, since CurrentCondition is only
            // updated from the form in RetrieveFormItemValues.
            this.ReportController.TempABCType = (ABCType)this.MultiRadioButtonType.SelectedIndex;
            // A copy taken before the dialog lets the code compare the condition before and after;
            // PutColWidths saves the current widths first.
            BEHP200Condition bkupCondition = this.ReportController.CurrentCondition.Clone();
            this.PutColWidths();

            // Cancelling the dialog leaves the grid untouched.
            if (this.ReportController.ShowItemSelectDialog(this) != System.Windows.Forms.DialogResult.OK) {
                return;
            }

            // 行データ更新が必要であるかチェックします。
            BEHP200Condition bkupCondition2 = this.ReportController.CurrentCondition;
            if (!bkupCondition.Equals(bkupCondition2)) {
                // The sub-line flags decide which rows exist and the subtraction step, so any
                // change to them rebuilds DisplayEntity from BaseEntity with CreateDisplayData.
                if (bkupCondition.IsSyohinMei2 != bkupCondition2.IsSyohinMei2 ||
                bkupCondition.IsKikaku != bkupCondition2.IsKikaku ||
                bkupCondition.IsColor != bkupCondition2.IsColor ||
                bkupCondition.IsSize != bkupCondition2.IsSize) {

                    // プレビューの全クリアして、再プレビュー
                    if (this.ViewDocument != null) {
                        this.ViewDocument.DisplayEntity.Clear();
                        this.ViewDocument.DisplayEntity.AddRange(this.ReportController.CreateDisplayData(ViewDocument.BaseEntity));
                        this.UpdateViewData();
                    }

                }

                // Runs for any change to the condition, so width changes made in the dialog appear
                // even without a row rebuild.
                this.SetColWidths();
                this.PelrinixInquiryTable.ViewMain.UpdateView();
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        /// 入力項目にフォーカスが移ったときの状態メッセージを設定します。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクトの参照を指定します。</param>
        /// <param name="e">イベントデータを格納したオブジェクトを指定します。</param>
        protected virtual void SetStatusMessage(object sender, EventArgs e) {
        }
    }
}
