/*
 * Shows a sales report as a table: a fixed key column (ColKey2) and numbered data columns, with an
 * optional tree of groups on the left. The constructor creates the ReportController, and the
 * condition values are copied between the controller and the controls by InitializeFormItemValues
 * and RetrieveFormItemValues. When a view finishes, ViewCompleted rebuilds the columns from
 * ColumnInfoList, enables only the 出力対象 buttons that have detail rows, and fills the table. The
 * data flows in three steps: ReportResult is filtered by the selected button into
 * ReportDenkuResult (SetViewResult, run by UpdateRowCount), then narrowed into DisplayEntity
 * (UpdateViewData), and finally read one cell at a time by ViewMain_DemandCellData. The field
 * m_SelectedGyo holds the chosen 表示項目 and decides which value each data cell, footer cell and the
 * unit label show.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    /// <summary>
    /// 帳票クラスです。
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region パブリックプロパティ
        /// <summary>
        /// 売上行列表ビュードキュメント
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            // The explicit cast throws InvalidCastException if the base property holds a document
            // of another type, so this form needs its own ViewDocument to be installed.
            get { return (ViewDocument)base.ViewDocument; }
        }
        #endregion

        #region インターナルフィールド
        /// <summary>
        /// 選択中の行区分
        /// </summary>
        internal BEH4D00.GyoKubunType m_SelectedGyo;
        #endregion

        #region パブリックプロパティ
        /// <summary>
        /// 売上行列表レポートコントローラー
        /// </summary>
        internal new ReportController ReportController
        {
            get
            {
                // Same cast rule as ViewDocument: the base must hold this report's
                // ReportController.
                return (ReportController)base.ReportController;
            }
            set
            {
                // The setter stores into the base property, so the base form and this class always
                // share the same controller instance.
                base.ReportController = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 売上行列表レポート クラスのインスタンスを作成します。
        /// </summary>
        public MainForm()
        {
            // Must run first, because RangeDate and the other controls that are used below are
            // created inside InitializeComponent.
            this.InitializeComponent();

            // コンポーネントの初期化処理
            if (this.components == null)
            {
                // The designer code assigns no component here, so a container is created to give
                // the controller an owner; Dispose in the designer part disposes it together with
                // the form.
                this.components = new System.ComponentModel.Container();
            }
            // The controller is created only after the controls exist, because it receives the
            // form itself.
            this.ReportController = new ReportController(this, this.components);

            // イベントハンドラ追加
            this.RangeDate.DateChangedFrom += new EventHandler(ReCalcValue_Changed);
            // Both ends of the date range raise the same handler, so changing either the start or
            // the end date is handled the same way.
            this.RangeDate.DateChangedTo += new EventHandler(ReCalcValue_Changed);
        }
        #endregion

        #region パブリック仮想メソッド
        /// <summary>
        /// メインビューを初期化します。
        /// </summary>
        protected override void InitializeMainView()
        {
            // 表示列設定
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();
            // The three column sets are emptied together, so head, body and foot stay the same
            // length. InitializeView only adds columns, so without this clear, calling it again
            // would add a second copy of every column.
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();
            // The foot also holds the 期間合計 label column, which InitializeView adds again each
            // time.
            this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();

            // The base call runs after the clear, so any view setup it does starts from empty
            // column sets.
            base.InitializeMainView();
        }

        /// <summary>
        /// ビューを初期化します。
        /// </summary>
        protected override void InitializeView()
        {
            // The base setup runs first, then this report appends its own columns.
            base.InitializeView();

            // ビュー行の高さ設定
            this.PelrinixInquiryTable.ViewMain.HeadTextHeight = 2;

            // 必ず表示するセル
            TormetoColumn col = new TormetoColumn("ColKey2");

            // The header of the key column shows the display name of the Key2 item; the false flag
            // is passed through to SysInfo.GetName as it stands.
            TormetoCell cell = this.CreateCellFixText("Cell1Key2", this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key2, false));
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);
            col = new TormetoColumn("ColKey2");
            // The body cell is named Cell1Key2 and aligned Near (left). ViewMain_DemandCellData
            // checks for this exact name to supply the code and name text.
            cell=CreateCellText("Cell1Key2", StringAlignment.Near);
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // bottomText stays empty in total mode, so the second footer cell is built but shows
            // no label.
            string fixText = string.Empty;
            string bottomText = string.Empty;
            float textHeight = 0;

            // 集計レベルが合計
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.GoukeiH)
            {
                // In total mode the footer has one line: the grand total of the period, which
                // UpdateFooter writes on row 0.
                fixText = "期 間  合 計";
                textHeight = 1;
            }
            // 集計レベルが分類項目
            else
            {
                // In grouped mode the footer has two lines: the subtotal of the selected Key1
                // group, labelled with the classification name plus 計, and then the period total.
                // These match rows 0 and 1 in UpdateFooter.
                fixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                bottomText = "期 間  合 計";
                textHeight = 2;
            }

            // This height must equal the number of footer rows that UpdateFooter fills: 1 for
            // total mode, 2 otherwise.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = textHeight;
            col = new TormetoColumn("ColKey2");
            col.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor); // フッター固定テキストスタイル設定

            // This is the label cell for footer row 0.
            cell = new TormetoCell("Cell1Key2", CellType.FixedText);
            cell.CellStyle.FixText = fixText;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom; // 内枠をブランクにする
            cell.CellStyle.BorderColor = SystemColors.Window; // 内枠の色を背景色と同じにする
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;   // 枠表示
            cell.TextHeight = 1; // １行だけ表示する
            col.Cells.Add(cell);

            // This is the label cell for footer row 1. In total mode it is still added, but with
            // empty text and a footer height of 1.
            cell = new TormetoCell("Cell2Key2", CellType.FixedText);
            cell.CellStyle.FixText = bottomText;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom; // 内枠をブランクにする
            cell.CellStyle.BorderColor = SystemColors.Window; // 内枠の色を背景色と同じにする
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;   // 枠表示
            // A TextLocation of (0, 1) places this cell on the second text line of the footer.
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1; // １行だけ表示する
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            // All data columns share one default width. OnRestoreWidth uses the same value to
            // reset widths later.
            float width = new KomokuDefWidth(this.ReportController.SysInfo).GetDefaultWidth("Data");

            // isNoDefine is true when there are no column definitions at all, whether the list is
            // null or empty. In that case placeholder columns with blank headers are built.
            bool isNoDefine = this.ReportController.ColumnInfoList == null || this.ReportController.ColumnInfoList.Count == 0;
            // The loop limit is the highest RestuNo, not the number of definitions. For example,
            // definitions numbered 1, 2 and 5 give a loop from 1 to 5, where numbers 3 and 4 find
            // no entry and get no column. With no definitions, 10 columns are built.
            int columnsCnt = isNoDefine ? 10 : this.ReportController.ColumnInfoList.Max(info => info.RestuNo);

            for (int retsuNo = 1; retsuNo <= columnsCnt; retsuNo++)
            {
                // 行定義を取得
                ColumnInfo info = this.ReportController.ColumnInfoList.Find(item => item.RestuNo == retsuNo);
                // Hidden or missing numbers produce no column in any of the three sets.
                // UpdateFootCellValue and GetRowCopyHeaderList rely on this, since they look up
                // only visible numbers.
                if (isNoDefine || (info != null && info.Visible))
                {
                    // Column and cell names are built from the column number.
                    // DataHelper.GetRetsuNo is applied to these names elsewhere to get the number
                    // back, so the naming scheme must stay consistent between the two.
                    string colName = ColumnNames.GetDataName(retsuNo);
                    string cell1Name = Cell1Names.GetDataName(retsuNo);
                    string cell2Name = Cell2Names.GetDataName(retsuNo);
                    string displayName1 = isNoDefine ? string.Empty : info.DisplayName1;
                    string displayName2 = isNoDefine ? string.Empty : info.DisplayName2;

                    // ヘッダーのみ帯にする。
                    col = new TormetoColumn(colName, width);

                    cell = this.CreateCellFixText(cell1Name, displayName1);
                    cell.CellStyle.BorderSide = CellBorderSide.None;
                    cell.TextHeight = 1; // １行だけ表示する
                    col.Cells.Add(cell);

                    cell = this.CreateCellFixText(cell2Name, displayName2);
                    cell.CellStyle.BorderSide = CellBorderSide.None;
                    cell.TextLocation = new PointF(0, 1);
                    cell.TextHeight = 1; // １行だけ表示する
                    col.Cells.Add(cell);

                    this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

                    // 明細行
                    col = new TormetoColumn(colName, width);

                    // The body has a single right-aligned cell per column. Its text is supplied on
                    // demand from the column number found in its name.
                    cell = this.CreateCellText(cell1Name, StringAlignment.Far);
                    col.Cells.Add(cell);

                    this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

                    // 集計行
                    col = new TormetoColumn(colName, width);

                    // The foot repeats the two-line layout: cell1Name for row 0 and cell2Name for
                    // row 1. This matches the Cell1Names and Cell2Names choice in
                    // UpdateFootCellValue.
                    cell = this.CreateCellText(cell1Name, StringAlignment.Far);
                    cell.TextHeight = 1; // １行だけ表示する
                    col.Cells.Add(cell);

                    cell = this.CreateCellText(cell2Name, StringAlignment.Far);
                    cell.TextLocation = new PointF(0, 1);
                    cell.TextHeight = 1; // １行だけ表示する
                    col.Cells.Add(cell);
                    this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);
                }
            }

            // 列幅ユーザードラッグ設定
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
            // Resizing is enabled on all three sets. SetColWidths writes one width to all three,
            // and PutColWidths reads the width back from the head.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// 条件設定の画面表示を行います。
        /// </summary>
        public override void ShowCondition()
        {
            // 画面項目の値を設定
            this.InitializeFormItemValues();

            // 明細行の列幅設定
            this.SetColWidths();
        }

        /// <summary>
        /// データ取得エラーを表示する。
        /// </summary>
        /// <param name="obj">アクション呼出の戻り値</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base class handles the general error display first. Only a BusinessEntityResult
            // of BEH4D00CL also gets business warnings.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<BEH4D00CL> conditionCL = obj as BusinessEntityResult<BEH4D00CL>;
            // The as cast yields null both for a null argument and for any other result type, and
            // then no business warning is shown.
            if (conditionCL == null)
            {
                return;
            }

            // ビジネスロジック警告
            this.ShowBusinessError(conditionCL);
        }

        /// <summary>
        /// ビュー処理完了イベントハンドラ
        /// </summary>
        /// <param name="cancel">キャンセルか</param>
        /// <param name="viewDocument">ビュードキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completions that belong to a different document are ignored, so a stale view cannot
            // repaint this form.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            this.ProgressBarVisible = false;
            this.StatusMessage.Text = cancel ? "" : "";

            // On cancel the progress bar is already hidden and the table is left as it was.
            if (cancel)
            {
                return;
            }

            // There is no data if the result is empty, if there are no column definitions, or if
            // none of them is visible. In each of these cases the table is not rebuilt.
            if (this.ViewDocument.ReportResult.Count == 0 || this.ReportController.ColumnInfoList == null
                || this.ReportController.ColumnInfoList.Count(info => info.Visible) == 0)
            {
                // The message is followed by disabling every 出力対象 button, so no filter can be
                // picked over empty data.
                TORMETO.UITools.TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);

                // 出力対象ボタンを使用不可にして、先頭ボタンを選択する。
                this.MultiRadioButtonDenku.RadioButtons.ForEach(button => { button.Enabled = false; });
                // The selection is moved back to the first button, so the next load starts from
                // index 0.
                this.MultiRadioButtonDenku.SelectedIndex = 0;
                // Focus returns to the date range, where the user can change the period and
                // calculate again.
                this.RangeDate.Focus();
                return;
            }

            // メインビュー
            this.InitializeMainView();

            // 明細行の列幅設定
            this.SetColWidths();

            // 出力対象ボタンのEnabled制御をする。
            this.SetMultiRadioButtonDenkuState();

            // This turns tab stop back on, which InitializeFormItemValues and OnReCalcValueChanged
            // switch off while the buttons are unusable.
            this.MultiRadioButtonDenku.TabStop = true;

            // ビューしたデータを表示
            this.UpdateViewData();

            // The table becomes a tab stop only once it holds rows.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
        }

        /// <summary>
        /// 出力対象ボタンのEnabled制御をするメソッド
        /// </summary>
        private void SetMultiRadioButtonDenkuState()
        {
            // 明細データに含まれる伝区のボタンのみ使用可能にする。
            List<BEH4D00> dataKubun0List = this.ViewDocument.ReportResult.Where(be => be.DataKubun == BEH4D00.DataKubunType.Detail).ToList();

            // 掛売上・現収・カード・その他・クレジット
            this.MultiRadioButtonDenku.RadioButtons[0].Enabled = dataKubun0List.Exists(be => be.Key0Denku == Denku.Kake);
            // The button index to Denku mapping must match both the designer's item order and
            // GetSelectedDenku. A button is enabled only if at least one detail row has that
            // denku.
            this.MultiRadioButtonDenku.RadioButtons[1].Enabled = dataKubun0List.Exists(be => be.Key0Denku == Denku.Gensyu);
            this.MultiRadioButtonDenku.RadioButtons[2].Enabled = dataKubun0List.Exists(be => be.Key0Denku == Denku.Card);
            this.MultiRadioButtonDenku.RadioButtons[3].Enabled = dataKubun0List.Exists(be => be.Key0Denku == Denku.Electron);
            this.MultiRadioButtonDenku.RadioButtons[4].Enabled = dataKubun0List.Exists(be => be.Key0Denku == Denku.Credit);
            // 仮納品
            this.MultiRadioButtonDenku.RadioButtons[5].Enabled = dataKubun0List.Exists(be => be.Key0Denku == Denku.Karinoh);
            // 契約
            this.MultiRadioButtonDenku.RadioButtons[6].Enabled = dataKubun0List.Exists(be => be.Key0Denku == Denku.Keiyaku);
            
            // 初期化値の調整
            if (this.MultiRadioButtonDenku.SelectedIndex == -1 ||
                false == dataKubun0List.Exists(be => be.Key0Denku == this.GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex)))
            {
                // Because of the short-circuit in the condition, GetSelectedDenku is never called
                // with -1. If the current choice has no detail rows, the first enabled button is
                // chosen instead. FindIndex returns -1 when no button is enabled.
                this.MultiRadioButtonDenku.SelectedIndex = this.MultiRadioButtonDenku.RadioButtons.FindIndex(button => button.Enabled);
            }
        }

        /// <summary>
        /// 現在、選択中の電区を取得します。
        /// </summary>
        /// <param name="index">電区index</param>
        /// <returns>電区</returns>
        private Denku GetSelectedDenku(int index)
        {
            // Indexes 0 to 6 match the seven designer items in order. Any other value, including
            // -1, throws, so the callers in this class check for -1 first.
            switch (index)
            {
                case 0: return Denku.Kake;
                case 1: return Denku.Gensyu;
                case 2: return Denku.Card;
                case 3: return Denku.Electron;
                case 4: return Denku.Credit;
                case 5: return Denku.Karinoh;
                case 6: return Denku.Keiyaku;
                default: throw new TormetoArgumentException();
            }
        }

        /// <summary>
        /// 画面にデータを表示する際の値を初期化します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // 画面印刷名表示
            this.TitleString = this.ReportController.CurrentCondition.Title;

            // 【金額：円and消費税表示の更新】
            this.UpdateTaniLabel();

            // 日付
            RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            // The dates flow from the condition to the control here. RetrieveFormItemValues copies
            // them back the other way.
            RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // 出力対象
            this.MultiRadioButtonDenku.Visible = this.ReportController.CurrentCondition.IsDenkuGoto;
            // The buttons stay unreachable until ViewCompleted enables the ones that have data.
            this.MultiRadioButtonDenku.TabStop = false;
            // 全ボタンを使用不可にする
            this.MultiRadioButtonDenku.RadioButtons.ForEach(button => { button.Enabled = false; });

            // 行区分
            m_SelectedGyo = BEH4D00.GyoKubunType.None;

            // m_SelectedGyo has just been reset to None, so UpdateViewKomoku takes its default
            // branch and selects the first item in the list.
            this.UpdateViewKomoku();

            // The total mode has no grouping, so the tree title is left empty.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.GoukeiH)
            {
                // In total mode SetColWidths also hides the tree.
                this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
            }
            else
            {
                // ツリービューのタイトル
                this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            }
        }

        /// <summary>
        /// 条件画面から値を取得し、レポートコントローラの条件にセットします。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            this.RangeDate.CompleteCurrent(); //現在フォーカスされているコントロールのみ検証する
            // The range control's From and To values are read only after these two calls have run
            // on it.
            this.RangeDate.Exchange();

            // 日付
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            // These dates are the period used for the next calculation.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }
        #endregion

        #region 帳票プライベートメソッド
        /// <summary>
        /// 列幅を設定します。
        /// </summary>
        protected override void SetColWidths()
        {
            // 条件設定値が存在しない場合、抜ける
            if (this.ReportController.KomokuColumnList == null)
            {
                // Without a saved column list there are no widths to apply, and the defaults from
                // InitializeView remain.
                return;
            }

            // The result is an empty string for a Key2 without a case. Then only the TreeView
            // entry is applied, unless a list item has an empty name.
            string key2ItemName = this.GetKey2KomokuItemName();

            // 条件画面のプロパティに割り当てられている列を設定する
            this.ReportController.KomokuColumnList.ForEach(item =>
            {
                // 【対象】列
                if (item.Name == key2ItemName)
                {
                    // One saved width is applied to the head, body and foot ColKey2 columns, so
                    // the three stay aligned.
                    PelrinixInquiryTable.ViewMain.HeadColumns["ColKey2"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns["ColKey2"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns["ColKey2"].TextWidth = item.ColumnWidth;
                }
                // 【ツリービュー】列
                else if (item.Name == "TreeView")
                {
                    // For the tree entry, the saved width is the splitter position. The cast to
                    // int drops the fraction, so for example 150.7 becomes 150.
                    PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                    // The tree is shown only when there is a Key1 grouping to list.
                    PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.Key1 != KomokuID.GoukeiH;
                }
            });
        }

        /// <summary>
        /// 列幅設定Keyとなる明細項目名を取得します。
        /// </summary>
        /// <returns>明細項目名</returns>
        private string GetKey2KomokuItemName()
        {
            // This stays empty when Key2 has no case below.
            string retStr = string.Empty;
            switch (this.ReportController.CurrentCondition.Key2)
            {
                // Each item id maps to the saved column name formed from the id plus Key. This
                // must match the Name values in KomokuColumnList.
                case KomokuID.Uriagebi: retStr = "UriagebiKey"; break;
                case KomokuID.Tokuisaki: retStr = "TokuisakiKey"; break;
                case KomokuID.Syohin: retStr = "SyohinKey"; break;
                case KomokuID.BumonGroup: retStr = "BumonGroupKey"; break;
                case KomokuID.Bumon: retStr = "BumonKey"; break;
                case KomokuID.Tantousya: retStr = "TantousyaKey"; break;
                case KomokuID.SyuBumon: retStr = "SyuBumonKey"; break;
                case KomokuID.SyuTantousya: retStr = "SyuTantousyaKey"; break;
                case KomokuID.TokuisakiKubun1: retStr = "TokuisakiKubun1Key"; break;
                case KomokuID.TokuisakiKubun2: retStr = "TokuisakiKubun2Key"; break;
                case KomokuID.TokuisakiKubun3: retStr = "TokuisakiKubun3Key"; break;
                case KomokuID.TokuisakiKubun4: retStr = "TokuisakiKubun4Key"; break;
                case KomokuID.TokuisakiKubun5: retStr = "TokuisakiKubun5Key"; break;
                case KomokuID.SyohinKubun1: retStr = "SyohinKubun1Key"; break;
                
                case KomokuID.SyohinKubun2: retStr = "SyohinKubun2Key"; break;
                case KomokuID.SyohinKubun3: retStr = "SyohinKubun3Key"; break;
                case KomokuID.SyohinKubun4: retStr = "SyohinKubun4Key"; break;
                case KomokuID.SyohinKubun5: retStr = "SyohinKubun5Key"; break;

                case KomokuID.Tekiyocode: retStr = "TekiyocodeKey"; break;

                case KomokuID.Biko: retStr = "BikoKey"; break;
            }
            // The same name is used by both SetColWidths and PutColWidths, so saving and restoring
            // hit the same entry.
            return retStr;
        }

        /// <summary>
        /// 列幅を取得します。
        /// </summary>
        protected override void PutColWidths()
        {
            // With no column list there is nowhere to store the widths.
            if (this.ReportController.KomokuColumnList == null)
            {
                return;
            }

            // The name is computed from the current Key2, so widths are saved under the key that
            // is active now.
            string key2ItemName = this.GetKey2KomokuItemName();

            // 画面のプロパティに割り当てる列を取得する。
            this.ReportController.KomokuColumnList.ForEach(item =>
            {
                if (item.Name == key2ItemName)
                {
                    // Only the head width is stored. SetColWidths later copies it to all three
                    // column sets.
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["ColKey2"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // This stores the splitter position, the reverse of the cast in SetColWidths.
                    item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }
            });
        }
        /// <summary>	
        /// 【金額：円and消費税】表示を更新する
        /// </summary>
        private void UpdateTaniLabel()
        {
            // 金額単位
            string strUnit = (this.ReportController.CurrentCondition.OutputTani == KingakuOutputTani.Yen) ? "一" : "千";
            // 消費税込み
            string strInclude = (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi) ? " 税込" : " 税抜";
            // Quantity and profit-rate rows are not currency amounts, so the label is blanked.
            if (m_SelectedGyo == BEH4D00.GyoKubunType.Suryou || m_SelectedGyo == BEH4D00.GyoKubunType.Riritsu)
            {
                this.LabelTani.Text = string.Empty;
            }
            else
            {
                // Only sales amounts carry the tax mode. For example, Yen, Komi and Uriagedaka
                // give 【金額：一円 税込】, while Arari with the thousands unit gives 【金額：千円】. None also
                // drops the tax part.
                if (m_SelectedGyo != BEH4D00.GyoKubunType.Uriagedaka)
                {
                    strInclude = string.Empty;
                }
                // This builds the unit label text from the unit and the tax part.
                this.LabelTani.Text = string.Format("【金額：{0}円{1}】", strUnit, strInclude);
            }
        }

        /// <summary>
        /// 2.1.表示項目を更新します
        /// </summary>
        private void UpdateViewKomoku()
        {
            // The item list is rebuilt from the current condition on every call.
            this.LabeledComboBoxKomoku.Items.Clear();

            // 数量を表示ON ／ 行数は、2行管理コード以外か、数量を表示する
            bool hasSyohin = this.ReportController.CurrentCondition.CheckSyohin(this.ReportController.CurrentCondition.Key2) || this.ReportController.CurrentCondition.CheckSyohin(this.ReportController.CurrentCondition.Key3);
            // Quantity is offered only when a product item is Key2 or Key3 and quantity display is
            // switched on.
            if (hasSyohin && this.ReportController.CurrentCondition.IsSuryo)
            {
                // The items are added in a fixed order: 数量, 売上高, 粗利益, 利益率. Index 0 is the first
                // one offered.
                this.LabeledComboBoxKomoku.Items.Add("数量");
            }

            // 売上高を表示ON ／ 売上高を表示する
            if (this.ReportController.CurrentCondition.IsUriage)
            {
                // 売上高 is offered only when sales display is switched on.
                this.LabeledComboBoxKomoku.Items.Add("売上高");
            }

            // Profit and rate items require a user with IsArariekiUser and their own display
            // flags.
            bool isArarieki = this.ReportController.SysInfo.IsArariekiUser;
            if (isArarieki)
            {
                // 粗利益を表示ON ／ 粗利益を表示する
                if (this.ReportController.CurrentCondition.IsArarieki)
                {
                    this.LabeledComboBoxKomoku.Items.Add("粗利益");
                }

                // 利益率を表示ON ／ 利益率を表示する
                if (this.ReportController.CurrentCondition.IsRiekiRitsu)
                {
                    this.LabeledComboBoxKomoku.Items.Add("利益率");
                }
            }

            // The previous choice is kept only if that item is still offered. For example, if 粗利益
            // was chosen and IsArarieki is now off, selectItem stays empty and index 0 is chosen.
            string selectItem = string.Empty;
            // Each case checks the same conditions that added the item above, so SelectedItem is
            // set only to text that exists in the list.
            switch (m_SelectedGyo)
            {
                case BEH4D00.GyoKubunType.Suryou:
                    if (hasSyohin && this.ReportController.CurrentCondition.IsSuryo)
                    {
                        selectItem = "数量";
                    }
                    break;
                case BEH4D00.GyoKubunType.Uriagedaka:
                    if (this.ReportController.CurrentCondition.IsUriage)
                    {
                        selectItem = "売上高";
                    }
                    break;
                case BEH4D00.GyoKubunType.Arari:
                    if (isArarieki && this.ReportController.CurrentCondition.IsArarieki)
                    {
                        selectItem = "粗利益";
                    }
                    break;
                case BEH4D00.GyoKubunType.Riritsu:
                    if (isArarieki && this.ReportController.CurrentCondition.IsRiekiRitsu)
                    {
                        selectItem = "利益率";
                    }
                    break;
                // For None, such as right after InitializeFormItemValues, the first item is
                // chosen.
                default: this.LabeledComboBoxKomoku.SelectedIndex = 0; break;
            }

            // The choice is made by item text, so it must match the strings added above and the
            // switch in LabeledComboBoxKomoku_SelectedIndexChanged.
            if (!string.IsNullOrEmpty(selectItem))
            {
                this.LabeledComboBoxKomoku.SelectedItem = selectItem;
            }
            else
            {
                // This is the fallback when the previous item is no longer available.
                this.LabeledComboBoxKomoku.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 対象件数を更新します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The base call runs first; then ReportDenkuResult is rebuilt for the current 出力対象
            // before the tree is built from it.
            base.UpdateRowCount();

            // 画面データ取得
            this.SetViewResult();

            // 合計以外
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.GoukeiH)
            {
                // The tree is rebuilt from scratch on each call.
                this.PelrinixInquiryTable.TreeView.Nodes.Clear();

                // 集計レベルの区分IDにより、表示を変更する
                string displayCode = string.Empty;
                // 集計レベルの区分ごとに表示
                foreach (var group in this.ViewDocument.ReportDenkuResult.Where(be => be.DataKubun == BEH4D00.DataKubunType.Group).GroupBy(be => be.Key1Code))
                {
                    // Only Group rows are grouped by Key1Code. A code that already has a node is
                    // not added again.
                    if (false == this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key))
                    {
                        // 日付項目の場合、年号設定に合わせて編集する。
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.Hinbetsu)
                        {
                            // Date keys are formatted according to the user's era setting.
                            displayCode = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 0, group.Key);
                        }
                        else if (this.ReportController.CurrentCondition.Key1 == KomokuID.BumonGroup)
                        {
                            string displayTIndex = group.First().Key1Mei1;
                            // Department group codes use the department digit count and the name
                            // of the first row in the group.
                            displayCode = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, group.Key,displayTIndex);
                        }
                        else
                        {
                            string displayName = group.First().Key1Mei1;
                            // Other keys are formatted by item type, code and the first row's
                            // name.
                            displayCode = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, group.Key, displayName);
                        }
                        // The node key and its Tag are both the Key1Code. UpdateViewData filters
                        // rows by this Tag.
                        this.PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, displayCode).Tag = group.Key;
                    }
                }
                if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    // Selecting the first node gives UpdateViewData a group to show right away.
                    base.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// 画面に表示するデータを取得します。
        /// </summary>
        private void SetViewResult()
        {
           // The handler is detached while ReportDenkuResult is rebuilt and reattached at the end.
           // This way a selection change raised in the meantime does not re-enter UpdateRowCount,
           // which itself calls this method.
           this.MultiRadioButtonDenku.SelectedValueChanged -= this.MultiRadioButtonDenku_SelectedValueChanged;

            // The list is cleared each time, so results from an earlier filter never remain.
            this.ViewDocument.ReportDenkuResult.Clear();
            if (this.ViewDocument.ReportResult.Count != 0)
            {
                // With IsDenkuGoto, only the rows of one 出力対象 are kept; otherwise all rows are
                // kept.
                if (this.ReportController.CurrentCondition.IsDenkuGoto)
                {
                    Denku selectedDenku;
                    if (this.MultiRadioButtonDenku.SelectedIndex == -1)
                    {
                        // When no button is selected, the denku of the first result row is used.
                        selectedDenku = this.ViewDocument.ReportResult[0].Key0Denku;
                    }
                    else
                    {
                        // Index -1 was handled above, so GetSelectedDenku receives 0 to 6 here.
                        selectedDenku = this.GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex);
                    }

                    var selectedData = this.ViewDocument.ReportResult.Where(be => be.Key0Denku == selectedDenku);
                    // CreateSyohinMei2Kikaku runs on the filtered rows, and its output is what
                    // gets displayed.
                    this.ViewDocument.ReportDenkuResult.AddRange(this.ReportController.CreateSyohinMei2Kikaku(selectedData.ToList()));
                }
                else
                {
                    // Without IsDenkuGoto, every result row is passed through
                    // CreateSyohinMei2Kikaku.
                    this.ViewDocument.ReportDenkuResult.AddRange(this.ReportController.CreateSyohinMei2Kikaku(this.ViewDocument.ReportResult));
                }
            }

            // The handler is reattached once the rebuild is complete.
            this.MultiRadioButtonDenku.SelectedValueChanged += this.MultiRadioButtonDenku_SelectedValueChanged;
        }

        /// <summary>
        /// フッター情報を更新します。
        /// </summary>
        private void UpdateFooter()
        {
            // The Root row holds the grand total of the filtered data.
            BEH4D00 BEroot = this.ViewDocument.ReportDenkuResult.Find(entity => entity.DataKubun == BEH4D00.DataKubunType.Root);

            // In grouped mode, row 0 shows the first Group row in DisplayEntity, which is the
            // subtotal of the selected node, and row 1 shows the grand total.
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.GoukeiH)
            {
                // ルートデータの表示を行う
                BEH4D00 cntBE = this.ViewDocument.DisplayEntity.Find(entity => entity.DataKubun == BEH4D00.DataKubunType.Group);
                this.UpdateFootCellValue(cntBE, 0);
                this.UpdateFootCellValue(BEroot, 1);
            }
            else
            {
                // In total mode only row 0 is used, matching the footer height of 1.
                this.UpdateFootCellValue(BEroot, 0);
            }
        }

        /// <summary>
        /// フッター情報を更新します。
        /// </summary>
        /// <param name="target">明細</param>
        /// <param name="row">行｜列</param>
        private void UpdateFootCellValue(BEH4D00 target, int row)
        {
            // A missing row leaves that footer line as it was, without raising an error.
            if (target == null)
            {
                return;
            }

            // Row 0 writes to the Cell1 names and any other row writes to the Cell2 names,
            // matching the layout of the foot cells.
            Func<int, string> GetDataName;
            if (row == 0)
            {
                GetDataName = Cell1Names.GetDataName;
            }
            else
            {
                GetDataName = Cell2Names.GetDataName;
            }

            // Only visible definitions are written, because foot cells exist only for visible
            // columns.
            for (int i = 0; i < this.ReportController.ColumnInfoList.Count; i++)
            {
                ColumnInfo info = this.ReportController.ColumnInfoList[i];
                if (info.Visible)
                {
                    string name = GetDataName(info.RestuNo);
                    // The value is formatted by the controller according to the chosen 表示項目.
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(name, this.ReportController.GetViewText(target, DataHelper.GetData(target, info.RestuNo), m_SelectedGyo));
                }
            }
        }

        /// <summary>
        /// ビューのデータを更新します。
        /// </summary>
        private void UpdateViewData()
        {
            // 明細行を空にする
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            // The rows are emptied before the checks, so an early return leaves an empty table.
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            // Every one of these cases means there is nothing to show.
            if (this.ViewDocument == null
               || this.ViewDocument.ReportResult.Count == 0
               || this.ReportController.ColumnInfoList.Count(info => info.Visible) == 0)
            {
                return;
            }

            // 合計
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.GoukeiH)
            {
                // Total mode shows every filtered row, including the Root row.
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportDenkuResult; //all
                // This count is replaced below whenever the list is not empty.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
            }
            // 品目別
            else
            {
                // In grouped mode no rows are shown until a tree node is selected.
                if (this.TreeViewSelectedNode == null)
                {
                    return;
                }

                // The rows kept are those of the selected group, minus the Root row, which only
                // feeds the footer.
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportDenkuResult.Where(be => be.Key1Code == (string)this.TreeViewSelectedNode.Tag &&
                        !(be.DataKubun == BEH4D00.DataKubunType.Root)).ToList();
            }

            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                // The row count is one less than the entity count, so the last entity is never
                // requested as a body row. For example, 25 entities give 24 rows with indexes 0 to
                // 23.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;

                // Only Detail and KanrigaiH rows are counted, not group, name-2 or spec lines.
                this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.DisplayEntity.Count(entity => entity.DataKubun == BEH4D00.DataKubunType.Detail || entity.DataKubun == BEH4D00.DataKubunType.KanrigaiH));
                // The status bar is repainted so the count shows at once.
                this.StatusBar.Update();
            }

            // 表示データの一番上を表示する
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, TORMETO.Controls.ScrollChangeType.ByUser);

            // 画面更新
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            // フッター更新
            this.UpdateFooter();

            // In total mode focus goes to the table; in grouped mode it goes to the tree, so the
            // user can move between groups.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.GoukeiH)
            {
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                this.PelrinixInquiryTable.TreeView.Select();
            }
        }

        /// <summary>
        /// ツリービューの項目が選択された時に発生するイベント
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each node change filters DisplayEntity to the newly selected group.
            UpdateViewData();
        }

        /// <summary>
        /// ビューが行単位で描画時に発生する
        /// </summary>
        /// <param name="sender">イベント送呼び出し元</param>
        /// <param name="args">イベント データ</param>
        protected override void ViewMain_DemandCellData(object sender, TORMETO.Controls.DemandCellEventArgs args)
        {
            // Cells may be requested before any data exists; in that case they stay blank.
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null)
            {
                return;
            }

            // Requests beyond the list are ignored instead of indexing out of range.
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count)
            {
                return;
            }

            // The table row index is used directly as the index into DisplayEntity.
            BEH4D00 outputBE = this.ViewDocument.DisplayEntity[args.RowIndex];

            // The key column text depends on the row type. Other row types get no key text.
            if (args.Name == "Cell1Key2")
            {
                // Product keys show code and names under the IsScd setting, and only the first
                // name otherwise.
                if (outputBE.DataKubun == BEH4D00.DataKubunType.Detail)
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.Syohin)
                    {
                        if (this.ReportController.CurrentCondition.IsScd)
                        {
                            args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, outputBE.Key2Code, outputBE.Key2Mei1, outputBE.Key2Mei2);
                        }
                        else
                        {
                            args.NewValue = outputBE.Key2Mei1;
                        }
                    }
                    else if (this.ReportController.CurrentCondition.Key2 == KomokuID.BumonGroup)
                    {
                        // Department groups are formatted the same way as their tree nodes.
                        args.NewValue = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, outputBE.Key2Code, outputBE.Key2Mei1);
                    }
                    else
                    {
                        // Other keys get the code and both names, formatted by item type.
                        args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, outputBE.Key2Code, outputBE.Key2Mei1, outputBE.Key2Mei2);
                    }
                }
                else if (outputBE.DataKubun == BEH4D00.DataKubunType.SyohinMei2)
                {
                    // ４桁と商品名称2を付加する
                    // (SCD仕様の商品コードはC6、非SCD仕様の商品コードはC4付加する。)
                    string str = string.Empty;
                    // PadLeft on an empty string yields only spaces. For example, a SyohinKeta of
                    // 6 gives 8 spaces under SCD, and 4 spaces otherwise, indenting the extra line
                    // under the product.
                    if (this.ReportController.CurrentCondition.IsScd)
                    {
                        str = str.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2);
                    }
                    else
                    {
                        str = str.PadLeft(4);
                    }
                    // This is the indent followed by the product's second name.
                    args.NewValue = str + outputBE.SyohinMei2;
                }
                else if (outputBE.DataKubun == BEH4D00.DataKubunType.KikakuColorSize)
                {
                    // ４桁と規格・色・サイズを付加する
                    // (SCD仕様の商品コードはC6、非SCD仕様の商品コードはC4付加する。)
                    string str = string.Empty;
                    // This uses the same indent rule as the second-name line above.
                    if (this.ReportController.CurrentCondition.IsScd)
                    {
                        str = str.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2);
                    }
                    else
                    {
                        str = str.PadLeft(4);
                    }
                    // The spec, colour and size text is built according to the current condition's
                    // flags.
                    args.NewValue = str + KomokuEdit.GetDisplayStringKikakuColorSize(outputBE.KikakuKataban, outputBE.Color, outputBE.Size, this.ReportController.CurrentCondition);
                }
                else if (outputBE.DataKubun == BEH4D00.DataKubunType.KanrigaiH)
                {
                    // Product keys use the product digit count under SCD and fixed text otherwise.
                    // All other keys use the customer digit count.
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.Syohin)
                    {
                        if (this.ReportController.CurrentCondition.IsScd)
                        {
                            args.NewValue = KomokuEdit.EditKanrigai(this.ReportController.SysInfo.SyohinKeta);
                        }
                        else
                        {
                            args.NewValue = "管  理  外";
                        }
                    }
                    else
                    {
                        args.NewValue = KomokuEdit.EditKanrigai(this.ReportController.SysInfo.TokuisakiKeta);
                    }
                }
            }
            else if (DataHelper.CheckOutput(outputBE, this.m_SelectedGyo) && outputBE.DataKubun != BEH4D00.DataKubunType.SyohinMei2 && outputBE.DataKubun != BEH4D00.DataKubunType.KikakuColorSize)
            {
                // Data cells are filled only when the row has output for the chosen 表示項目. Name-2
                // and spec lines keep blank data cells.
                BEH4D00Data data = DataHelper.GetData(outputBE, DataHelper.GetRetsuNo(args.Name));

                // Every value gets a 4-space prefix.
                string str = string.Empty.PadLeft(4);
                args.NewValue = str + this.ReportController.GetViewText(outputBE, data, m_SelectedGyo);
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 表示項目が選択時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント送呼び出し元</param>
        /// <param name="e">イベント データ</param>
        private void LabeledComboBoxKomoku_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem can be null while the list is cleared and refilled; nothing is updated
            // then.
            object selectValue = this.LabeledComboBoxKomoku.SelectedItem;
            if (selectValue == null)
            {
                return;
            }

            // Text that matches no case leaves m_SelectedGyo unchanged.
            switch (selectValue.ToString())
            {
                case "数量": this.m_SelectedGyo = BEH4D00.GyoKubunType.Suryou; break;
                case "売上高": this.m_SelectedGyo = BEH4D00.GyoKubunType.Uriagedaka; break;
                case "粗利益": this.m_SelectedGyo = BEH4D00.GyoKubunType.Arari; break;
                case "利益率": this.m_SelectedGyo = BEH4D00.GyoKubunType.Riritsu; break;
            }

            // The label is updated before the data, because both depend on the m_SelectedGyo value
            // just set.
            UpdateTaniLabel();
            UpdateViewData();

            // Focus is kept on the combo box after the redraw.
            this.LabeledComboBoxKomoku.Focus();
        }
        /// <summary>
        /// レポートの出力対象ボタンのチェックが変わった時に発生するイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント送呼び出し元</param>
        /// <param name="e">イベント データ</param>
        private void MultiRadioButtonDenku_SelectedValueChanged(object sender, EventArgs e)
        {
            // UpdateRowCount refilters ReportDenkuResult for the new button and rebuilds the tree.
            // Only then can UpdateViewData draw from it.
            this.UpdateRowCount();
            this.UpdateViewData();

            // The view scrolls back to the top after the rows change.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, TORMETO.Controls.ScrollChangeType.ByUser);
        }

        /// <summary>
        /// Shown イベントを発生させます。
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnShown(EventArgs e)
        {
            // 和暦を使用しているユーザーも西暦/和暦を切り替わらないように対応
            this.RangeDate.CalendarStyle = this.ReportController.CurrentCondition.SysInfo.Nengo;

            // 初期カーソル位置
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            // The calendar style and first focus item are set before the base Shown logic runs.
            base.OnShown(e);
        }

        /// <summary>
        /// 出力設定ボタンを押下した時の処理
        /// </summary>
        protected override void OnOutputSettings()
        {
            // A copy of the condition is taken before the dialog edits it, so the old and new
            // values can be compared.
            BEH4D00Condition oldCondition = this.ReportController.CurrentCondition.Clone();

            DialogResult ret = this.ReportController.ShowItemSelectDialog(this);
            // Any result other than OK leaves everything unchanged.
            if (ret != DialogResult.OK)
            {
                return;
            }

            // After the dialog, CurrentCondition holds the edited values.
            BEH4D00Condition newCondition = this.ReportController.CurrentCondition;
            
            // 条件の画面+編集文字列が変更された場合。
            if (oldCondition.IsSyohinMei2 != newCondition.IsSyohinMei2 || oldCondition.IsKikaku != newCondition.IsKikaku || oldCondition.IsColor != newCondition.IsColor || oldCondition.IsSize != newCondition.IsSize)
            {
                // These four flags control the extra name-2 and spec lines built by
                // CreateSyohinMei2Kikaku, so ReportDenkuResult is rebuilt.
                if (this.ViewDocument != null)
                {
                    // 画面表示に必要な全件の設定する
                    this.SetViewResult();
                }
            }

            // 条件が変更された場合。
            if (oldCondition.Equals(newCondition) == false)
            {
                // For any other difference, ReportResult is rebuilt from AllResult and the whole
                // display is refreshed.
                if (this.ViewDocument != null)
                {
                    // 画面表示に必要なレコードをすべて設定する。
                    this.ViewDocument.ReportResult.Clear();
                    // The display rows are always derived from the full AllResult list, not from
                    // the earlier ReportResult.
                    this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));

                    // 対象件数を更新する。
                    this.PelrinixInquiryTable.TreeView.Nodes.Clear();
                    // UpdateRowCount refilters the rows and rebuilds the tree from the new
                    // ReportResult.
                    this.UpdateRowCount();
                }

                // The items list, widths and unit label all depend on the condition, so each is
                // refreshed before the data is redrawn.
                this.UpdateViewKomoku();
                this.SetColWidths();
                this.UpdateTaniLabel();

                // The table is redrawn only after the lines above have refreshed the items, widths
                // and label.
                this.UpdateViewData();

                // Focus moves to the table after the refresh.
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        /// 編集画面より再計算ボタンを押下した時の後処理を行う
        /// </summary>
        protected override void OnEditRecalc()
        {
            // 列幅を保存する
            this.PutColWidths();
            
            // The widths are saved first, so the base recalculation runs with the widths the user
            // currently sees.
            base.OnEditRecalc();
        }

        /// <summary>
        /// 明細コピーのヘッダーを取得します。
        /// </summary>
        /// <returns>明細コピーのヘッダー</returns>
        protected override List<string> GetRowCopyHeaderList()
        {
            // There is one entry per head column that has a nonzero width.
            List<string> headerList = new List<string>();
            foreach (TormetoColumn hColumn in this.PelrinixInquiryTable.ViewMain.HeadColumns)
            {
                // Zero-width columns are left out of the copied header.
                if (hColumn.TextWidth != 0)
                {
                    // This is the default header text, taken from the first cell's fixed text.
                    string headerString = hColumn.Cells[0].CellStyle.FixText;

                    if(hColumn.Name=="ColKey2")
                    {
                        // The key column keeps its own header text.
                        headerString = hColumn.Cells[0].CellStyle.FixText;
                    }
                    // データ
                    else
                    {
                        // 番号を取得
                        int no = DataHelper.GetRetsuNo(hColumn.Name);
                        // Only column numbers from 1 to 99 are looked up in the definitions.
                        if (0 < no && no < 100)
                        {
                            // 行定義から表示名を取得する
                            ColumnInfo info = this.ReportController.ColumnInfoList.Find(col => col.RestuNo == no);
                            if (info != null)
                            {
                                // The two header lines are joined with a slash, for example
                                // 名称1/名称2.
                                headerString = info.DisplayName1 + "/" + info.DisplayName2;
                            }
                        }
                    }
                    if (headerString != null)
                    {
                        // Matches of SpaceRegex are removed from the header text before it is
                        // added.
                        headerList.Add(this.SpaceRegex.Replace(headerString, string.Empty));
                    }
                }
            }
            return headerList;
        }
        
        /// <summary>
        /// 明細コピーのデータを取得します。
        /// </summary>
        /// <param name="rowIndex">ビューの行インデックス</param>
        /// <param name="targetCellNames">対象セルのリスト</param>
        /// <returns>明細コピーのデータ</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base call supplies the displayed text of each cell. Non-empty data cells are
            // then replaced with copy text.
            List<string> rowDataList = base.GetRowCopyData(rowIndex, targetCellNames);

            BEH4D00 entity = new BEH4D00();
            // The row index is used directly as the index into DisplayEntity, as in
            // DemandCellData.
            entity = this.ViewDocument.DisplayEntity[rowIndex];

            // The counter walks through rowDataList in step with targetCellNames, so the base list
            // must have one entry per name.
            int i = 0;
            foreach (string cellName in targetCellNames)
            {
                // 【対象】列以外
                if (!PelrinixStringTool.IsNullOrEmpty(rowDataList[i]) && cellName != "Cell1Key2")
                {
                    // 列データは、特殊なﾌﾟﾛﾊﾟﾃｨに入っているために、直接引っ張ってこれない為、Viewの文字列を引用している。
                    rowDataList[i] = this.ReportController.GetCopyText(entity, DataHelper.GetData(entity, DataHelper.GetRetsuNo(cellName)), m_SelectedGyo);
                }
                // The counter advances for every cell, including skipped ones, to keep the two
                // lists aligned.
                i++;
            }

            return rowDataList;
        }

        /// <summary>
        /// 再計算情報が変更された。
        /// </summary>
        protected override void OnReCalcValueChanged()
        {
            // The view is cleared only when data is currently displayed.
            if (this.IsDisplayData())
            {
                // ビューをクリアする
                this.ClearView(false);

                // After a change to the period, the displayed data no longer fits, so the 出力対象
                // buttons are locked until the next view completes.
                this.MultiRadioButtonDenku.TabStop = false;
                // 全ボタンを使用不可にする
                this.MultiRadioButtonDenku.RadioButtons.ForEach(button => { button.Enabled = false; });
            }
            // The base handling runs in every case, whether or not data was displayed.
            base.OnReCalcValueChanged();
        }

        /// <summary>
        /// 列幅を元に戻す。
        /// </summary>
        protected override void OnRestoreWidth()
        {
            // The base class restores its own widths first.
            base.OnRestoreWidth();

            //列の幅を基準幅とする。
            float normalWidth = new KomokuDefWidth(this.ReportController.SysInfo).GetDefaultWidth("Data");

            #region 列定義(ヘッダー)
            foreach (TORMETO.Controls.TormetoColumn column in this.PelrinixInquiryTable.ViewMain.HeadColumns)
            {
                if (column.Name != "ColKey2")
                {
                    // Every data column is reset to the shared default width in the head, body and
                    // foot. ColKey2 is not touched in this method.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[column.Name].TextWidth = normalWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[column.Name].TextWidth = normalWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[column.Name].TextWidth = normalWidth;
                }
            }
            #endregion
        }
        #endregion
    }
}
