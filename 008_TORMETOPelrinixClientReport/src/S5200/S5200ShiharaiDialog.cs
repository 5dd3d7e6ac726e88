/*
 * Shows a read-only grid of slip rows for one account, with header labels for code, name, closing
 * day and period, and seven amount labels, on top of PelrinixReportViewFormBase. The constructor
 * hands the BES5200 entity to an S5200ShiharaiController and keeps a cloned condition, which
 * decides where the closing day and period come from. When a query completes, ViewCompleted checks
 * the controller's ShiharaisakiHeader, fills the labels and calls UpdateViewData. UpdateViewData
 * copies the query result, minus Jigetsu rows, into m_DisplayEntity, the list that the virtual
 * grid's cell callback, row copy and zoom handlers all index by row. Column widths are read from
 * and written back to the controller's KomokuColumnList, and the controller loads settings on load
 * and saves them on closing.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>
    /// Dialog form whose ViewDocument and ReportController properties narrow the base members to
    /// the S5200 types by casting.
    /// </summary>
    public class S5200ShiharaiDialog : PelrinixReportViewFormBase
    {
        /// <summary>
        /// Condition captured at construction; its OutputTarget picks whether
        /// InitializeFormItemValues takes the closing day and period from here or from the
        /// controller's ReferenceTarget.
        /// </summary>
        private BES5200Condition m_BES5200Condition;

        /// <summary>
        /// The cast throws InvalidCastException if the base holds a document of another type, so
        /// the base must be given a ShiharaiViewDocument.
        /// </summary>
        internal ShiharaiViewDocument ViewDocument => (ShiharaiViewDocument)base.ViewDocument;

        /// <summary>
        /// The setter stores into the base property so base form code and this class share one
        /// controller; the getter casts it back.
        /// </summary>
        internal S5200ShiharaiController ReportController
        {
            get => (S5200ShiharaiController)base.ReportController;
            set => base.ReportController = value;
        }

        #region 表示用エンティティ
        /// <summary>
        /// 表示用エンティティ

        /// </summary>
        private List<BES5100> m_DisplayEntity = new List<BES5100>();
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ

        /// </summary>
        /// <param name="beS5200"></param>
        public S5200ShiharaiDialog(BES5200 beS5200, BES5200Condition condition)
        {
            // InitializeComponent below creates the labels and panels but never assigns
            // components, so a Container is created next to give the controller a non-null
            // container.
            this.InitializeComponent();
            if (this.components == null)
            {
                this.components = new Container();
            }

            // The controller receives this form, the container and the entity, and is stored
            // through the setter above so the base sees it too.
            this.ReportController = new S5200ShiharaiController(this, this.components, beS5200);
            // Keeps a Clone of the caller's condition rather than its reference;
            // InitializeFormItemValues reads it.
            m_BES5200Condition = condition.Clone();
        }
        #endregion

        #region 画面初期化処理
        /// <summary>
        /// 画面項目に値を初期表示します。
        /// <para>各コントロールの初期化処理は、単項目の初期化メソッド</para>
        /// <para>「Initialize&lt;項目物理名&gt;()」に実装してください。</para>
        /// <para>単項目の初期化メソッドはリフレクションを使用して、</para>
        /// <para>自動で呼び出されます。</para>
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            
            // The base runs first, so the title and labels set afterwards replace whatever it or
            // the designer put there, such as the designer Text value.
            base.InitializeFormItemValues();
            this.Text = "精算一覧表（支払明細書）";
            // The code label shows the ReferenceTarget's ZoomKeyCode; the name label is cleared
            // and only filled by SetRmsLabel after a query.
            LabeledLabelTcd.Text = this.ReportController.ReferenceTarget.ZoomKeyCode;
            LabelRmsMei.Text = String.Empty;

            // For Jigetsu output the closing day and period come from the cloned condition; for
            // any other target they come from the controller's ReferenceTarget.
            if(m_BES5200Condition.OutputTarget == OutputTargetRMSJ.Jigetsu) {
                InitializeShimebiLabel(m_BES5200Condition.SeisanShimebi);
                InitializeSeisanKikan(m_BES5200Condition.SeisanKikanFrom, m_BES5200Condition.SeisanKikanTo);
            } 
            else {
                InitializeShimebiLabel(this.ReportController.ReferenceTarget.ShiharaiShimebi);
                InitializeSeisanKikan(this.ReportController.ReferenceTarget.SeisanKikanKaishi, this.ReportController.ReferenceTarget.SeisanKikanSyuryo);
            }

            // The amount labels start blank and are only filled by SetSeikyuKingaku once a query
            // returns a header.
            InitializeShiharaiKingaku();            
        }

        /// <summary>
        /// 締日の際に表示させるラベルを初期化します。
        /// </summary>
        private void InitializeShimebiLabel(int shimebi) {

            // Zero is treated as no closing day and shown blank; other values are padded to two
            // digits, so 5 becomes "05" and 31 stays "31".
            if(shimebi != 0) {
                LabelShimebi.Text = $"{shimebi:00}";
            }
            else {
                LabelShimebi.Text = String.Empty;
            }
        }
      
        /// <summary>
        /// 支払金額の際に表示させるラベルを初期化します。
        /// </summary>
        private void InitializeShiharaiKingaku() {

            // Blanks all seven amount labels together; also called on recalculation changes and
            // when ViewCompleted finds no header info.
            LabelZengetsuZandaka.Text = String.Empty;
            LabelShiharaigaku.Text = String.Empty;
            LabelKurikoshiKingaku.Text = String.Empty;
            LabelShiredaka.Text = String.Empty;
            LabelSyohizeiTo.Text = String.Empty;
            LabelZeikomiShire.Text = String.Empty;
            LabelSashihikiZandaka.Text = String.Empty;
        }

        /// <summary>
        /// Formats both dates as one from-to text using the Nengo setting from the controller's
        /// current condition, then trims surrounding spaces before showing it.
        /// </summary>
        private void InitializeSeisanKikan(IntDate seisankikanFrom, IntDate seisankikanTo) {

            LabelSeisanKiakn.Text = KomokuEdit.EditDateFromTo(
                this.ReportController.CurrentCondition.SysInfo.Nengo,
                1,
                seisankikanFrom,
                seisankikanTo).Trim();
               
        }

        /// <summary>
        /// 表示用カラムを登録します。
        /// </summary>
        protected override void InitializeView()
        {
            // The tree view is hidden here as well as in the designer, leaving the whole area to
            // the grid.
            base.InitializeView();
            PelrinixInquiryTable.TreeViewVisible = false;

            #region ヘッダー部
            // フリーセル
            TormetoColumn column = new TormetoColumn("ColHizuke");
            // Each header column carries one fixed-text cell; the column and cell names must match
            // the body columns added below, because SetColWidths and PutColWidths look up both
            // collections by the same column name and ViewMain_DemandCellData switches on the cell
            // names.
            TormetoCell cell = CreateCellFixText("HizukeCell", "年月日");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // フリーセル
            column = new TormetoColumn("ColDenpyoNo");
            cell = CreateCellFixText("DenpyoNoCell", "伝票No");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // フリーセル
            column = new TormetoColumn("ColTekiyoHinmei");
            cell = CreateCellFixText("TekiyoHinmeiCell", "品名");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // フリーセル
            column = new TormetoColumn("ColSuryo");
            cell = CreateCellFixText("SuryoCell", "数量");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // フリーセル
            column = new TormetoColumn("ColTanka");
            cell = CreateCellFixText("TankaCell", "単価");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // フリーセル
            column = new TormetoColumn("ColKingaku");
            cell = CreateCellFixText("KingakuCell", "金額");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // フリーセル
            column = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            // The tax rate column is always added; SetColWidths hides it with zero width when
            // neither rate nor mark display is enabled.
            cell = CreateCellFixText("ZeiRitsu_KeigenZeiRitsuMarkCell", "税率");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // ヘッダーカラムにユーザ幅調整機能をセットする
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
            #endregion

            #region ボディー部

            
            // Body columns repeat the header order; date and tax rate use number cells, slip
            // number, quantity, unit price and amount are right-aligned (Far) text cells, and the
            // item name uses default alignment.
            column = new TormetoColumn("ColHizuke");
            cell = CreateCellNumber("HizukeCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
                
                
            column = new TormetoColumn("ColDenpyoNo");
            cell = CreateCellText("DenpyoNoCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
                
                
            column = new TormetoColumn("ColTekiyoHinmei");
            cell = CreateCellText("TekiyoHinmeiCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSuryo");
            cell = CreateCellText("SuryoCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
                
            column = new TormetoColumn("ColTanka");
            cell = CreateCellText("TankaCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
                
            column = new TormetoColumn("ColKingaku");
            cell = CreateCellText("KingakuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
               
            column = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            // SetZeiritsu may give this cell a row-level style with near alignment when only the
            // mark is shown.
            cell = CreateCellNumber("ZeiRitsu_KeigenZeiRitsuMarkCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // Body columns get the same user width adjustment as the header columns.
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
            #endregion

        }

        /// <summary>
        /// ビューに対してデータ(結果)をセットします。
        /// </summary>
        private void UpdateViewData()
        {
            // Rebuilds the list from scratch: the list, rows and row count are reset before
            // refilling so no rows from the previous result remain.
            m_DisplayEntity.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            // Jigetsu rows are dropped, so grid row indexes refer to m_DisplayEntity and not to
            // S5100Result; a result of 5 rows with 1 Jigetsu row gives DataRowCount 4.
            m_DisplayEntity.AddRange(ViewDocument.S5100Result.Where(be => be.DataKubun != BES5100.DataKubunType.Jigetsu).ToList());
            // The grid asks for cell values through ViewMain_DemandCellData for rows 0 to
            // DataRowCount-1, so the count must match the list length.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count;
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.RuledLine);
            PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>
        /// 消費税再計算ボタンクリック
        /// </summary>
        protected override void OnReCalcValueChanged()
        {
            // Clears the grid only when it currently shows data, then blanks the amount labels, so
            // no figures from the previous query remain after the recalculation setting changes.
            if (IsDisplayData())
            {
                this.ClearView(false);
            }

            this.InitializeShiharaiKingaku();
        }
        /// <summary>
        /// コントローラーで取得した幅をビューに表示させます。
        /// </summary>
        protected override void SetColWidths()
        {
            // For each stored column item, the width is copied to both header and body columns;
            // items whose name has no header column are skipped, and a matching body column is
            // assumed since InitializeView adds both with the same names.
            foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                }
            }

            // Runs after the loop so it overrides any stored width: when neither rate nor mark
            // display is enabled the tax column gets width 0 and is hidden.
            if (!(this.ReportController.CurrentCondition.IsZeiRitsu || this.ReportController.CurrentCondition.IsKeigenZeiritsuMark))
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
            }
        }
        #endregion

        #region 幅再調整
        /// <summary>
        /// 幅再調整実行
        /// </summary>
        protected override void PutColWidths()
        {
            // Reads widths back from the header columns into the controller's items before the
            // base saves them.
            foreach (KomokuItem komokuItem in this.ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[komokuItem.ColumnName] != null)
                {
                    // A width of 0 is not written back, so the tax column hidden by SetColWidths
                    // keeps its earlier stored width instead of being saved as 0.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[komokuItem.ColumnName].TextWidth != 0)
                    {
                        komokuItem.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[komokuItem.ColumnName].TextWidth;
                    }
                }
            }

            // 基本クラスメソッド呼び出し
            base.PutColWidths();
        }
        #endregion

        #region オーバーライド:データＯＢ実行終了処理

        /// <summary>
        /// 件数表示を更新します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Only refreshes the status bar; the base row count update is not called.
            StatusBar.Update();
        }

        /// <summary>
        /// 制約エラーを表示します。
        /// </summary>
        /// <param name="obj">処理結果</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base handles the error display first; only a BusinessEntityResult of BES5100
            // lists also gets its business errors shown, and any other object or null stops after
            // the base.
            base.DisplayConstraintError(obj);
            BusinessEntityResult<List<BES5100>> result = obj as BusinessEntityResult<List<BES5100>>;
            if (result == null)
            {
                return;
            }

            base.ShowBusinessError(result);
        }

        /// <summary>
        /// 照会ロジックの検索結果(処理件数等)を画面に表示します。
        /// <para>画面の状態(モード、明細表示等)を確定させます。</para>
        /// </summary>
        /// <param name="cancel">処理キャンセルされて終了した場合はTrue</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completions for a document other than this form's current one are ignored, compared
            // by reference.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ShiharaiViewDocument document = viewDocument as ShiharaiViewDocument;

            #region 照会画面の値設定

            // プログレスバー非表示
            ProgressBarVisible = false;

            // ステータスメージ
            StatusMessage.Text = this.ViewDocument.Canceled ? "" : "";
            #endregion

            // A cancelled query stops after hiding the progress bar, leaving labels and grid as
            // they were.
            if (document.Canceled)
            {
                // キャンセルされた場合、ここまで
                return;
            }

            // The name label is set before the header check; SetRmsLabel uses null-conditional
            // access so it tolerates a missing header.
            SetRmsLabel();
            // With no header or no S5100ShiharaisakiInfo, the amounts and grid are cleared, a
            // message says the code was changed by another user, and focus returns to the code
            // label.
            if (this.ReportController.ShiharaisakiHeader?.S5100ShiharaisakiInfo == null) {

                InitializeShiharaiKingaku();
                this.ClearView(false);

                TormetoMessageBox.ShowExclamation(this, string.Format("{0}コードが他のユーザーによって変更されています。",
                    "支払先"), this.ReportController.Caption);
                LabeledLabelTcd.Focus();
                return;
            }

            // Amount labels are filled even when the result has no rows; in that case the grid is
            // left untouched and focus goes to the code label.
            SetSeikyuKingaku();

            // 照会結果データ件数チェックします
            if (document.S5100Result.Count == 0)
            {
                // Zero result rows: stop here without calling UpdateViewData.
                LabeledLabelTcd.Focus();
                return;
            }           

            #region 照会結果を画面に表示する

            // スクロールバーを表示させる
            PelrinixInquiryTable.ViewMain.TabStop = true;

            // 照会ビューにデータをセット
            this.UpdateViewData();

            // フォーカスを照会ビューに移動する
            this.PelrinixInquiryTable.ViewMain.Focus();
            #endregion
        }

        /// <summary>
        /// ツリービュー選択後イベント処理
        /// </summary>
        /// <param name="sender">ツリービュー</param>
        /// <param name="args">イベント情報</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
         
            // A tree selection rebuilds the whole display list through UpdateViewData.
            this.UpdateViewData();
        }

        /// <summary>
        /// ビューモード時のセルの描画
        /// </summary>
        /// <param name="sender">ビュー</param>
        /// <param name="args">セルデータ取得イベント引数</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The grid requests each visible cell by row index and cell name; the index points
            // into m_DisplayEntity, and a cell whose case sets no NewValue is left without a
            // value.
            BES5100 report = this.m_DisplayEntity[args.RowIndex];
            switch (args.Name)
            {
                #region ヘッダー部

                // The date appears only on Meisai rows flagged IsHizukeInji with a non-zero date,
                // formatted with the Nengo setting.
                case "HizukeCell":
                    if (report.DataKubun == BES5100.DataKubunType.Meisai) {
                        if (report.IsHizukeInji && report.Hizuke != (IntDate)0) {
                            args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)report.Hizuke);
                        }
                    }
                    break;

                // The slip number appears only on Meisai rows flagged IsDenpyoNoInji.
                case "DenpyoNoCell":
                    if (report.DataKubun == BES5100.DataKubunType.Meisai)
                    {
                        if (report.IsDenpyoNoInji)
                        {
                            args.NewValue = report.DenpyoNo;
                        }
                    }
                    break;

                #endregion

                #region ボディー部
                // 品名
                case "TekiyoHinmeiCell":
                    args.NewValue = GetHinmeiNewValue(report);
                    break;

                // 数量
                case "SuryoCell":
                    args.NewValue = GetSuryoNewValue(report);
                    break;
                // 単価
                case "TankaCell":
                    args.NewValue = GetTankaNewValue(report);
                    break;

                // 金額
                case "KingakuCell":
                    args.NewValue = GetKingakuNewValue(report);
                    break;

                // 税率
                case "ZeiRitsu_KeigenZeiRitsuMarkCell":
                    // The tax rate case passes args itself because SetZeiritsu may also replace
                    // the cell's row style, not just its value.
                    SetZeiritsu(report, args);
                    break;
                #endregion
            }
        }

        /// <summary>
        /// 品名のセル内容を取得します。
        /// </summary>
        private string GetHinmeiNewValue(BES5100 report)
        {

            // Picks the item name text by row kind; row kinds not listed return an empty string,
            // and most results begin with a space.
            switch (report.DataKubun)
            {
                case BES5100.DataKubunType.NyukasakiKei:
                    return this.GetHinmeiNyukasakiMei(report);
                case BES5100.DataKubunType.Meisai:
                    return GetHinmeiMeisai(report);

                case BES5100.DataKubunType.SyohizeiKei:
                    return GetHinmeiSyohiZei(report);

                case BES5100.DataKubunType.DenpyoSokei:
                    return GetHinmeiDenpyoTotal(report);

                case BES5100.DataKubunType.ShiharaisakiKei:
                    // Payee total rows use the condition's TitleMeiNyukasakikei with trailing
                    // spaces removed.
                    return " " + this.ReportController.CurrentCondition.TitleMeiNyukasakikei.TrimEnd();

                case BES5100.DataKubunType.KikankeiMeisaiDenpyo:
                case BES5100.DataKubunType.KikankeiKuisailMeisai:
                    // Both period total kinds share the controller's EditKikankeiMei, which
                    // receives the edit type, the row kind and the rate.
                    return this.ReportController.EditKikankeiMei(report.KikankeiHensyuType, report.DataKubun, report.ZeiRitsu);

                case BES5100.DataKubunType.ZeiUchiwaki:
                    // The tax breakdown heading caption depends on the system's
                    // ZeiritsuUchiwakeHyoki setting: Takuuchi uses ZeiUchiwakeCaption, any other
                    // value ZeiUchiwakeKomiCaption.
                    string title = this.ReportController.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Takuuchi
                        ? KomokuEdit.ZeiUchiwakeCaption : KomokuEdit.ZeiUchiwakeKomiCaption;
                    return " " + title;

                case BES5100.DataKubunType.ZeiUchiwakeMeisai:
                    return GetHinmeiZeiUchiwake(report);


                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// ■を付けた取引先名を取得します
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns></returns>
        private string GetHinmeiNyukasakiMei(BES5100 report)
        {
            // The result is " ■" followed by the name chosen by OutputNyukasakiMeiType; when both
            // names are used they are joined by a space and trimmed, so "ABC" and "" give " ■ABC",
            // and an unmatched type gives just " ■".
            string hinmeiMesai = " ■";
            string nyukasakiMei = string.Empty;

            switch (this.ReportController.CurrentCondition.OutputNyukasakiMeiType) {
                case OutputTorihikisakiMeiType.nyukasakiMei1Nyukasakimei2:

                    nyukasakiMei = (report.NyukasakiMei1 + " " + report.NyukasakiMei2).Trim();
                    break;

                case OutputTorihikisakiMeiType.nyukasakiMei1:

                    nyukasakiMei = report.NyukasakiMei1;
                    break;

                case OutputTorihikisakiMeiType.nyukasakiMei2:

                    nyukasakiMei = report.NyukasakiMei2;
                    break;
            }
            return hinmeiMesai + nyukasakiMei;
                      
        }

        /// <summary>
        /// 明細の品名を取得します
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns>品名</returns>
        private string GetHinmeiMeisai(BES5100 report)
        {
            // Shiharai rows show the controller's payment type text; Siire rows show the product
            // name; any other slip kind shows nothing.
            if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Shiharai) {

                string  shiharaisyubetu = this.ReportController.EditShiharaiSyubetsu(report.ShiharaiSyubetu);

                // Tegata_A payments append a due date from TegataKijitsu and FB_B payments one
                // from ShiharaiKijitsu, each only when that date is non-zero.
                if (report.ShiharaiSyubetu == PaymentType.Tegata_A && report.TegataKijitsu != 0) {
                    shiharaisyubetu += "期日：" + KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, report.TegataKijitsu);
                }

                if (report.ShiharaiSyubetu == PaymentType.FB_B && report.ShiharaiKijitsu != 0) {
                    shiharaisyubetu += "期日：" + KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, report.ShiharaiKijitsu);
                }

                return " " + shiharaisyubetu;
                
            }
            else if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire) {
                return " " + report.SyohinMei;
            }

            return string.Empty;
        }
        /// <summary>
        /// 消費税計の品名を取得します。
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns>品名</returns>
        private string GetHinmeiSyohiZei(BES5100 report)
        {

            string shohiZei;

            // The header's SyohizeiTsuchi picks the title: TuuKingakuTugouchi or MeisaiTugouchi
            // use the slip-level outer tax title, other values the general one; this reads
            // ShiharaisakiHeader without null checks, and ViewCompleted fills the grid only after
            // checking that info is non-null.
            if (this.ReportController.ShiharaisakiHeader.S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.TuuKingakuTugouchi ||
                this.ReportController.ShiharaisakiHeader.S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.MeisaiTugouchi) {
                // When the display mode is Hyouji the title goes through ReplaceZeiritsuCaption
                // with the row's rate; otherwise the title is used unchanged.
                if (this.ReportController.CurrentCondition.HyojijyokenDenpyoSotozeiSyohizeikei == SyohizeiHyojiHoho.Hyouji) {
                    shohiZei = ClTool.ReplaceZeiritsuCaption(this.ReportController.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei, report.ZeiRitsu);
                }
                else {
                    shohiZei = this.ReportController.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei;
                }
            }
            else {
                if (this.ReportController.CurrentCondition.HyojijyokenSotozeiSyohizeikei == SyohizeiHyojiHoho.Hyouji) {
                    shohiZei = ClTool.ReplaceZeiritsuCaption(this.ReportController.CurrentCondition.TitleMeiSotozeiSyohizeikei, report.ZeiRitsu);
                }
                else {
                    shohiZei = this.ReportController.CurrentCondition.TitleMeiSotozeiSyohizeikei;
                }
            }

            // Trailing spaces of the title are removed before the leading space is added.
            return " " + shohiZei.TrimEnd();             
        }
        /// <summary>
        /// 伝票計の品名を取得します。
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns>品名</returns>
        private string GetHinmeiDenpyoTotal(BES5100 report)
        {
            // Shiharai slip totals always show their Tekiyo; Siire slip totals show it only when
            // it is not blank, both after three spaces and a ■ mark.
            if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Shiharai ||
                (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire && report.Tekiyo.Trim() != "")) {
                return "   ■" + report.Tekiyo;
            }
            else {
                return string.Empty;
            }
        }
               
        /// <summary>
        /// 税率内訳の品名を取得します。
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns>品名</returns>
        private string GetHinmeiZeiUchiwake(BES5100 report)
        {
            // The breakdown amount adds the inner tax and its adjustment to Gokei, so 1000 + 100 +
            // 0 passes 1100 to the formatter.
            decimal total = report.Gokei + report.UchiZeiGokei + report.UchiZeiHoseigaku;

            // The same ZeiritsuUchiwakeHyoki setting that chose the heading caption chooses the
            // matching formatter for the detail line.
            string hinmei = this.ReportController.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Takuuchi
                ? KomokuEdit.EditZeiUchiwakeText(report.ZeiRitsu, total, report.SotoZeiGokei, report.UchiZeiGokei, 0, 0, report.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark)
                : KomokuEdit.EditZeiUchiwakeKomiText(report.ZeiRitsu, total, report.SotoZeiGokei, report.UchiZeiGokei, 0, 0, report.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark);

            return " " + hinmei;
        }

        /// <summary>
        /// 数量のセル内容を取得します。
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns></returns>
        private string GetSuryoNewValue(BES5100 report)
        {
            // Quantity shows only on Meisai Siire rows whose master is TugouMaster, or Hinmei with
            // a non-zero quantity; decimals come from SuryoKeta only when TaniKubun is Shohinmei,
            // otherwise zero, and a trailing space is appended.
            switch (report.DataKubun)
            {
                case BES5100.DataKubunType.Meisai:
                    if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire)
                    {
                        if (report.MasterKubun == MasterType.TugouMaster || (report.MasterKubun == MasterType.Hinmei && report.Suryo != 0))
                        {
                            return ClTool.GetDisplayString(report.Suryo, report.TaniKubun == PkbnType.Shohinmei ? report.SuryoKeta : Digit.Zero, NumericEditType.UpDownCtrls, false) + " ";
                        }
                    }
                    return string.Empty;

                case BES5100.DataKubunType.DenpyoSokei:
                    // Siire slip totals, when IsShireDenpyoGokeiKingaku is on, show a fixed padded
                    // label in the quantity column beside the bracketed total shown in the amount
                    // column.
                    if (report.DenpyoSyubetsu != BES5100.DenpyoSyubetsuType.Siire || !this.ReportController.CurrentCondition.IsShireDenpyoGokeiKingaku)
                    {
                        return string.Empty;
                    }
                    return "伝票計         ";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A unit price appears only on Meisai Siire rows with a TugouMaster master and a non-zero
        /// price, using TankaKeta decimals; Hinmei master rows never show one.
        /// </summary>
        private string GetTankaNewValue(BES5100 report) {
            if (report.DataKubun == BES5100.DataKubunType.Meisai) {

                if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire) {
                    if (report.MasterKubun == MasterType.TugouMaster && report.Tanka != 0) {

                        return ClTool.GetDisplayString(report.Tanka, report.TankaKeta, NumericEditType.TankaCtrls, false) + " ";
                    }
                }
            }
            
            return string.Empty;
        }

        /// <summary>
        /// 金額のセル内容を取得します。 
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns></returns>
        private string GetKingakuNewValue(BES5100 report)
        {

            // Chooses the amount text by row kind; kinds not listed return an empty string.
            switch (report.DataKubun) {

                //明細
                case BES5100.DataKubunType.Meisai:

                    return GetKingakuMeisai(report);

                //消費税計
                case BES5100.DataKubunType.SyohizeiKei:

                    // Tax total rows show outer tax plus adjustment, so 800 and -1 give 799.
                    return ClTool.GetDisplayString(report.SotoZeiGokei + report.Hoseigaku, Digit.Zero, NumericEditType.NumElections, false) + " ";

                //伝票計
                case BES5100.DataKubunType.DenpyoSokei:
                    return GetKingakuDenpyoTotal(report);

                //仕入先計
                case BES5100.DataKubunType.ShiharaisakiKei:

                    // Payee total rows show Gokei plus outer tax, so 100000 and 10000 give 110000.
                    return ClTool.GetDisplayString(report.Gokei + report.SotoZeiGokei, Digit.Zero, NumericEditType.NumElections, false) + " ";

                //期間計明細
                case BES5100.DataKubunType.KikankeiMeisaiDenpyo:
                    // The period total rows delegate to the controller with false here; the copy
                    // path calls the same methods with true.
                    return this.ReportController.EditDispKikankeiKingakuKomoku(report, false);

                //期間計税行
                case BES5100.DataKubunType.KikankeiKuisailMeisai:
                    return this.ReportController.EditDispKikankeiKingakuKomokuZeiRow(report, false);

                default:
                    return string.Empty;
            }

        }

        /// <summary>
        /// 金額のセル内容を取得します。(明細)
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns></returns>
        private string GetKingakuMeisai(BES5100 report) {

            // Shiharai rows show the controller's payment amount in square brackets; Siire rows
            // show Genkin followed by the controller's identifier mark, except Hinmei master rows,
            // which stay blank.
            if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Shiharai) {

                return "[" + ClTool.GetDisplayString(this.ReportController.GetShiharaiKingaku(report),
                    Digit.Zero, NumericEditType.NumElections, false) + "]";
            }
            else if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire) {
                if (report.MasterKubun != MasterType.Hinmei) {
                    string shikibetsu = this.ReportController.GetShikibetsuMark(report);

                    return ClTool.GetDisplayString(report.Genkin, Digit.Zero, NumericEditType.NumElections, false) + shikibetsu;
                }
                else {
                    return String.Empty;
                }
            }

            return String.Empty;
        }
        /// <summary>
        /// 金額のセル内容を取得します。(伝票計)
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns></returns>
        private string GetKingakuDenpyoTotal(BES5100 report)
        {
            // Only Siire slip totals with IsShireDenpyoGokeiKingaku get a value, shown in
            // parentheses; other rows return empty.
            if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire && this.ReportController.CurrentCondition.IsShireDenpyoGokeiKingaku)
            {

                // With TuuKingakuTugouchi or MeisaiTugouchi the total includes outer tax and
                // adjustment, so 10000 + 1000 + 0 shows 11000; any other setting shows Gokei
                // alone.
                if (this.ReportController.ShiharaisakiHeader.S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.TuuKingakuTugouchi ||
                    this.ReportController.ShiharaisakiHeader.S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.MeisaiTugouchi)
                {
                    return "(" + ClTool.GetDisplayString(report.Gokei + report.SotoZeiGokei + report.Hoseigaku, Digit.Zero, NumericEditType.NumElections, false) + ")";
                }
                else
                {
                    return "(" + ClTool.GetDisplayString(report.Gokei, Digit.Zero, NumericEditType.NumElections, false) + ")";
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// 税率のセル内容を設定します。
        /// </summary>
        /// <param name="report">データ</param>
        /// <param name="args">セルデータ取得イベント引数</param>
        private void SetZeiritsu(BES5100 report, DemandCellEventArgs args)
        {
            // A rate cell is filled only for Meisai Siire rows with a non-zero rate whose master
            // is not Hinmei.
            if (report.DataKubun == BES5100.DataKubunType.Meisai && report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire &&
                report.ZeiRitsu != 0 && report.MasterKubun != MasterType.Hinmei)
            {
                // With rate display on, the rate text is shown and, when the mark is also on,
                // followed by the mark for KeigenZei rows or a full-width space for others, so
                // both kinds have the same text length.
                if (this.ReportController.CurrentCondition.IsZeiRitsu)
                {
                    args.NewValue = ClTool.GetDisplayString(report.ZeiRitsu, Digit.Zero, NumericEditType.WithoutCtrls, false);
                    
                    if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                    {
                        args.NewValue = args.NewValue + (report.ZeiSyubetsu == TaxKind.KeigenZei ? this.ReportController.SysInfo.KeigenZeiritsuMark : "　");
                    }
                }
                else if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                {
                    // With only the mark on, the cell is left-aligned; a row cell with a new row
                    // style is created first if the grid supplied none, since its CellStyle is set
                    // next.
                    if (args.RowCell == null)
                    {
                        args.RowCell = new TormetoRowCell(args.Name);
                        args.RowCell.Style = TormetoColumnStyle.NewRowStyle();
                    }
                    // 文字表示StringAlignment
                    args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                    // 軽減税率文字を表示
                    args.NewValue = report.ZeiSyubetsu == TaxKind.KeigenZei ? this.ReportController.SysInfo.KeigenZeiritsuMark : string.Empty;
                }
            }
        }

        #endregion

        #region フォームイベント

        /// <summary>
        /// フォームロードイベント
        /// </summary>
        /// <param name="e">イベントハンドラ</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first; when an owner exists its font is copied into a new Font
            // for this form, then the controller loads its settings.
            base.OnLoad(e);

            /* 親と同じフォントを適用する */
            if (this.Owner != null)
            {
                Font fontOwner = this.Owner.Font;
                this.Font = new Font(fontOwner.FontFamily, fontOwner.Size, fontOwner.Style, fontOwner.Unit, fontOwner.GdiCharSet, fontOwner.GdiVerticalFont);
            }

            this.ReportController.LoadSettings();
        }

        /// <summary>
        /// 終了時のイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Settings are saved before the base closing handler runs.
            this.ReportController.SaveSettings();
            base.OnClosing(e);
        }
        /// <summary>
        /// 画面表示時に消費税再計算を実行します。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnShown(EventArgs e)
        {
            // Once the form is visible a recalculation is attempted through OnEditRecalc, which
            // does nothing while ButtonCalc is disabled.
            base.OnShown(e);

            this.OnEditRecalc();
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// コントロールの初期化処理
        /// </summary>
        protected override void InitializeControls()
        {
            // Clears the closing day and period labels that the designer fills with placeholder
            // text.
            base.InitializeControls();

            LabelShimebi.Text = "";
            LabelSeisanKiakn.Text = "";
        }

        protected override void InitializeMainView() {
            // The row count is reset before InitializeView adds columns, and UpdateView at the end
            // applies the columns and selection modes set here.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // 照会表示
            this.InitializeView();

            // 固定ではない。全項目スクロール。
            this.PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 0;

            // 行選択モードを有効
            this.PelrinixInquiryTable.ViewMain.SelectRowMode = true;

            // 列選択モードを有効
            this.PelrinixInquiryTable.ViewMain.SelectColumnsMode = true;

            // 複数行選択モードを無効
            this.PelrinixInquiryTable.ViewMain.MultiSelectMode = false;

            // コンテキストメニュー設定判断のため
            this.PelrinixInquiryTable.ViewMain.HeadContextMenuStrip = this.ContextMenuStripHeader;

            // Redraws the grid with the new columns and modes.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>
        /// 消費税再計算を実行します。
        /// </summary>
        protected override void OnEditRecalc()
        {
            // Recalculation is skipped while ButtonCalc is disabled, which also covers the
            // automatic call from OnShown.
            if (!this.ButtonCalc.Enabled) return;

            base.OnEditRecalc();
        }
               
        #endregion

        #region コピー
        /// <summary>
        /// 行データコピー
        /// </summary>
        /// <param name="rowIndex">行インデックス</param>
        /// <param name="targetShiharaiCellNames">対象セル名</param>
        /// <returns></returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetShiharaiCellNames)
        {
            // The base returns one string per target cell in the order of targetShiharaiCellNames,
            // and i walks both lists together; cells whose base text is blank stay blank, listed
            // cells are replaced by raw copy values, and others such as slip number and item name
            // keep the base text.
            List<string> copyData = base.GetRowCopyData(rowIndex, targetShiharaiCellNames);
            BES5100 report = this.m_DisplayEntity[rowIndex];

            int i = 0;
            foreach (string cellName in targetShiharaiCellNames)
            {
                if (!string.IsNullOrEmpty(copyData[i].Trim()))
                {
                    switch (cellName)
                    {
                        // 年月日
                        case "HizukeCell":
                            // The date is copied with the yyyy/MM/dd pattern instead of the
                            // Nengo-based display text.
                            copyData[i] = report.Hizuke.ToString("yyyy/MM/dd");
                            break;
                        // 数量
                        case "SuryoCell":
                            copyData[i] = this.GetSuryoCopyData(report);
                            break;
                        // 単価
                        case "TankaCell":
                            copyData[i] = this.GetTankaCopyData(report);
                            break;

                        // 金額
                        case "KingakuCell":
                            copyData[i] = this.GetKingakuCopyData(report);
                            break;

                        // 税率
                        case "ZeiRitsu_KeigenZeiRitsuMarkCell":
                            copyData[i] = this.GetZeiritsuCopyData(report);
                            break;
                    }
                }
                i++;
            }

            return copyData;
        }

        /// <summary>
        /// 数量のコピーデータを取得します。
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns></returns>
        private string GetSuryoCopyData(BES5100 report)
        {
            // Unlike the display, a Meisai Siire row copies its quantity whatever its master kind,
            // and a payee total row copies Gokei; the copy path only reaches here when the
            // displayed cell is non-blank.
            switch (report.DataKubun)
            {
                case BES5100.DataKubunType.Meisai:
                    if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire)
                    {
              
                        return ClTool.GetCopyValueString(report.Suryo, report.TaniKubun == PkbnType.Shohinmei ? report.SuryoKeta : Digit.Zero);
                        
                    }
                    break;

                case BES5100.DataKubunType.DenpyoSokei:
                    if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire && this.ReportController.CurrentCondition.IsShireDenpyoGokeiKingaku)
                    {
                        return "伝票計";
                    }
                    break;
                case BES5100.DataKubunType.ShiharaisakiKei:
                    return ClTool.GetCopyValueString(report.Gokei, Digit.Zero);
            }

            

            return string.Empty;
        }

        /// <summary>
        /// 単価のコピーデータを取得します。
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns></returns>
        private string GetTankaCopyData(BES5100 report)
        {
            // Meisai Siire rows copy the unit price with TankaKeta decimals; payee total rows copy
            // a non-zero outer tax unless the MeisaisyoYoshikiType is Kakuryo.
            switch (report.DataKubun)
            {
                case BES5100.DataKubunType.Meisai:
                    if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire)
                    {

                        return ClTool.GetCopyValueString(report.Tanka, report.TankaKeta);
                    }
                    break;

                case BES5100.DataKubunType.ShiharaisakiKei:
                    if (this.ReportController.CurrentCondition.MeisaisyoYoshikiType != YoshikiType.Kakuryo
                        && report.SotoZeiGokei != 0)
                    {
                        return ClTool.GetCopyValueString(report.SotoZeiGokei, Digit.Zero);
                    }
                    break;
            }


            return string.Empty;
        }

        /// <summary>
        /// 金額のコピーデータを取得します。
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns></returns>
        private string GetKingakuCopyData(BES5100 report)
        {
            // Rebuilds the amount text for copying with the same row rules as the display but
            // through GetCopyValueString.
            switch (report.DataKubun)
            {
                case BES5100.DataKubunType.Meisai:
                    // 支払
                    if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Shiharai)
                    {
                        // The payment amount is left-padded to 15 characters inside the brackets,
                        // so "1234" becomes eleven spaces, then 1234, between [ and ].
                        return "[" + ClTool.GetCopyValueString(this.ReportController.GetShiharaiKingaku(report), Digit.Zero).PadLeft(15) + "]";
                    }
                    // 仕入
                    else if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire)
                    {
                        // 識別マーク取得
                        string shikibetsu = this.ReportController.GetShikibetsuMark(report);

                        return ClTool.GetCopyValueString(report.Genkin, Digit.Zero) + shikibetsu;
                    }
                    break;

                case BES5100.DataKubunType.SyohizeiKei:

                    // Tax total rows copy outer tax plus adjustment with a trailing space, as the
                    // display does.
                    return ClTool.GetCopyValueString(report.SotoZeiGokei + report.Hoseigaku, Digit.Zero) + " ";

                case BES5100.DataKubunType.DenpyoSokei:
                    if (report.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire && this.ReportController.CurrentCondition.IsShireDenpyoGokeiKingaku)
                    {

                        if (this.ReportController.ShiharaisakiHeader.S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.TuuKingakuTugouchi ||
                            this.ReportController.ShiharaisakiHeader.S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.MeisaiTugouchi)
                        {
                            // In copied data, the slip total for per-total or per-line tax adds
                            // outer tax and the adjustment, as the on-screen total does.
                            return "(" + ClTool.GetCopyValueString(report.Gokei + report.SotoZeiGokei + report.Hoseigaku, Digit.Zero).PadLeft(15) + ")";
                        }
                        else
                        {
                            // Other tax settings copy Gokei alone, padded to 15 characters inside
                            // parentheses.
                            return "(" + ClTool.GetCopyValueString(report.Gokei, Digit.Zero).PadLeft(15) + ")";
                        }
                    }
                    break;
                case BES5100.DataKubunType.ShiharaisakiKei:

                    // Payee total rows copy Gokei plus outer tax without padding.
                    return ClTool.GetCopyValueString(report.Gokei + report.SotoZeiGokei, Digit.Zero);

                case BES5100.DataKubunType.KikankeiMeisaiDenpyo:

                    // The period total copies use the same controller methods as the display, with
                    // true instead of false.
                    return this.ReportController.EditDispKikankeiKingakuKomoku(report, true);

                case BES5100.DataKubunType.KikankeiKuisailMeisai:

                    return this.ReportController.EditDispKikankeiKingakuKomokuZeiRow(report, true);
            }

            return string.Empty;
        }

        /// <summary>
        /// 税率のコピーデータを取得します。
        /// </summary>
        /// <param name="report">データ</param>
        /// <returns></returns>
        private string GetZeiritsuCopyData(BES5100 report)
        {
            // Rate text uses Digit.Sho decimals when rate display is on; the mark is appended only
            // for non-zero rates, and unlike the display no full-width space is added for
            // non-KeigenZei rows.
            string retStr = string.Empty;

            if (this.ReportController.CurrentCondition.IsZeiRitsu)
            {
                retStr = ClTool.GetCopyValueString(report.ZeiRitsu, Digit.Sho);
            }

            if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
            {
                if (report.ZeiRitsu != 0)
                {
                    retStr += (report.ZeiSyubetsu == TaxKind.KeigenZei ? this.ReportController.SysInfo.KeigenZeiritsuMark : string.Empty);
                }
            }

            return retStr;
        }
        #endregion

        #region RMSラベル制御
        /// <summary>
        /// 支払先名ラベルを表示します
        /// </summary>
        private void SetRmsLabel()
        {
            // ヘッダーを取得する
            BES5100ShiresakiInfo header = this.ReportController.ShiharaisakiHeader?.S5100ShiharaisakiInfo;            

            // Name 2 empty or null shows name 1 alone; otherwise the two names go on separate
            // lines; a missing header leaves the label text null.
            if (String.IsNullOrEmpty(header?.ShiresakiMei2))
            {
                LabelRmsMei.Text = header?.ShiresakiMei1;
            }
            else
            {
                LabelRmsMei.Text = header?.ShiresakiMei1 + Environment.NewLine + header?.ShiresakiMei2;
            }
        }
        /// <summary>
        /// 支払金額に関して、フォーマットを施して代入します。
        /// </summary>
        private void SetSeikyuKingaku() {

            // Carried-over amount is last month's balance minus period payments, so 50000 − 30000
            // = 20000.
            decimal rawZandaka = this.ReportController.ShiharaisakiHeader.ZengetsuZandaka - this.ReportController.ShiharaisakiHeader.S5100SKNInfo.KikanShiharaiAll;
            // Purchases exclude tax: KikanShireZeikomi minus outer tax and rounding amount, so
            // 110000 − (10000 + 0) = 100000, and the tax label on the next line then shows 10000.
            decimal shiredaka = this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireZeikomi - (this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireSotozei + this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireHasu);
            decimal syohizeitou = this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireSotozei + this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireHasu;
            // The three balance labels are filled only when IsZandakaKurikoshiKingaku is on and
            // are blank otherwise; the four purchase and remaining-balance labels are filled in
            // every case.
            if (this.ReportController.CurrentCondition.IsZandakaKurikoshiKingaku) {

                LabelZengetsuZandaka.Text = PelrinixStringTool.UsingData(this.ReportController.ShiharaisakiHeader.ZengetsuZandaka, Digit.Zero, NumericEditType.NumElections, false, false);
                LabelShiharaigaku.Text = PelrinixStringTool.UsingData(this.ReportController.ShiharaisakiHeader.S5100SKNInfo.KikanShiharaiAll, Digit.Zero, NumericEditType.NumElections, false, false);
                LabelKurikoshiKingaku.Text = PelrinixStringTool.UsingData(rawZandaka, Digit.Zero, NumericEditType.NumElections, false, false);
            }
            else {
                //前月残高・支払額・繰越金額ように空枠
                LabelZengetsuZandaka.Text = "";
                LabelShiharaigaku.Text = "";
                LabelKurikoshiKingaku.Text = "";

            }
            LabelShiredaka.Text = PelrinixStringTool.UsingData(shiredaka, Digit.Zero, NumericEditType.NumElections, false, false);
            LabelSyohizeiTo.Text = PelrinixStringTool.UsingData(syohizeitou, Digit.Zero, NumericEditType.NumElections, false, false);
            LabelZeikomiShire.Text = PelrinixStringTool.UsingData(this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireZeikomi, Digit.Zero, NumericEditType.NumElections, false, false);
            // The remaining balance is taken as given from the header, not derived from the other
            // labels.
            LabelSashihikiZandaka.Text = PelrinixStringTool.UsingData(this.ReportController.ShiharaisakiHeader.SashihikiZandaka, Digit.Zero, NumericEditType.NumElections, false, false);
        }
        #endregion

        #region ズームイベント

        /// <summary>
        /// ズーム処理実装
        /// </summary>
        protected override void ExecuteZoom(int row)
        {
            // After the base zoom handling, the row's slip kind chooses which client screen to
            // launch.
            base.ExecuteZoom(row);
            // ズーム状態によって、Zoom処理を行う
            ZoomRowData(this.m_DisplayEntity[row]);
            

        }
        /// <summary>
        /// ズームイネーブルプロパティの取得
        /// </summary>
        /// <returns></returns>
        protected override bool GetZoomEnabled()
        {
            // Zoom is allowed only when the base allows it and the row at the selected area's Y is
            // a Meisai, SyohizeiKei or DenpyoSokei row.
            if (!base.GetZoomEnabled()) return false;

            Rectangle sl = PelrinixInquiryTable.ViewMain.SelectedArea;

            // 行数
            int rowIndex = sl.Y;
            BES5100.DataKubunType dataKubun = this.m_DisplayEntity[rowIndex].DataKubun;
            if (dataKubun == BES5100.DataKubunType.Meisai || dataKubun == BES5100.DataKubunType.SyohizeiKei || dataKubun == BES5100.DataKubunType.DenpyoSokei)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 選択行の伝票入力画面を起動します。
        /// </summary>
        /// <param name="entity">データ</param>
        private void ZoomRowData(BES5100 entity)
        {
            // Shiharai slips launch client S6100 and Siire slips client S4100, each with the row's
            // Id; other slip kinds launch nothing.
            if (entity.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Shiharai)
            {
                this.ReportController.CallLaunchClient("S6100", entity.Id, true);
            }
            else if (entity.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.Siire)
            {
                this.ReportController.CallLaunchClient("S4100", entity.Id, true);
            }

        }
        #endregion


        #region コンポーネント デザイナーで生成されたコード 
        /// <summary>
        /// Not assigned by InitializeComponent; the constructor creates it when null, and Dispose
        /// disposes it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Focus returns to this label after a query with no rows or missing header info.
        /// </summary>
        private PelrinixLabeledLabel LabeledLabelTcd;
        private TormetoLabel LabelRmsMei;
        private PelrinixLabeledLabel LabelSeisanKiakn;
        private PelrinixLabeledLabel LabelShimebi;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container and its components are disposed only on an explicit dispose, before
            // the base releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region フィールド定義

        private TormetoFlowLayoutPanel TormetoFlowLayoutPanel1;
        private TormetoFlowLayoutPanel TormetoFlowLayoutPanel2;
        /// <summary>
        /// The seven amount labels are blanked together by InitializeShiharaiKingaku and filled by
        /// SetSeikyuKingaku.
        /// </summary>
        private PelrinixLabeledLabel LabelZengetsuZandaka;
        private PelrinixLabeledLabel LabelShiharaigaku;
        private PelrinixLabeledLabel LabelKurikoshiKingaku;
        private PelrinixLabeledLabel LabelShiredaka;
        private PelrinixLabeledLabel LabelSyohizeiTo;
        private PelrinixLabeledLabel LabelZeikomiShire;
        private PelrinixLabeledLabel LabelSashihikiZandaka;
        #endregion

        #region  InitializeComponent
        /// <summary>
        /// デザイナーのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.LabeledLabelTcd = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelRmsMei = new TORMETO.Controls.TormetoLabel();
            this.LabelShimebi = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelSeisanKiakn = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.TormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelZengetsuZandaka = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelShiharaigaku = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelKurikoshiKingaku = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelShiredaka = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelSyohizeiTo = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelZeikomiShire = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelSashihikiZandaka = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.TormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.TormetoFlowLayoutPanel1.SuspendLayout();
            this.TormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(761, 293);
            this.PelrinixInquiryTable.SplitterDistance = 160;
            this.PelrinixInquiryTable.TabIndex = 1;
            this.PelrinixInquiryTable.TreeViewVisible = false;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(785, 421);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.TormetoFlowLayoutPanel2);
            this.panel2.Controls.Add(this.TormetoFlowLayoutPanel1);
            this.panel2.Size = new System.Drawing.Size(761, 105);
            this.panel2.TabIndex = 26;
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.TormetoFlowLayoutPanel1, 0);
            this.panel2.Controls.SetChildIndex(this.TormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(677, 0);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 116);
            this.panelInquiryTable.Size = new System.Drawing.Size(761, 293);
            this.panelInquiryTable.TabIndex = 25;
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 484);
            this.FunctionBar.Size = new System.Drawing.Size(785, 24);
            // 
            // FunctionZoom
            // 
            this.FunctionZoom.Visible = true;
            // 
            // LabeledLabelTcd
            // 
            this.LabeledLabelTcd.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelTcd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelTcd.LabelText = "支払先コード";
            this.LabeledLabelTcd.LabelTextTextBoxBorder = true;
            this.LabeledLabelTcd.LabelTopAlign = true;
            this.LabeledLabelTcd.Location = new System.Drawing.Point(0, 0);
            this.LabeledLabelTcd.MaxLabelLength = 15;
            this.LabeledLabelTcd.MaxTextLength = 15;
            this.LabeledLabelTcd.Name = "LabeledLabelTcd";
            this.LabeledLabelTcd.Size = new System.Drawing.Size(108, 40);
            this.LabeledLabelTcd.TabIndex = 0;
            this.LabeledLabelTcd.TabStop = false;
            this.LabeledLabelTcd.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabeledLabelTcd.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelRmsMei
            // 
            this.LabelRmsMei.BasedCharacter = false;
            this.LabelRmsMei.Location = new System.Drawing.Point(113, 0);
            this.LabelRmsMei.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelRmsMei.MaxLine = 2;
            this.LabelRmsMei.MaxTextLength = 42;
            this.LabelRmsMei.Name = "LabelRmsMei";
            this.LabelRmsMei.Size = new System.Drawing.Size(252, 40);
            this.LabelRmsMei.TabIndex = 1;
            this.LabelRmsMei.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX\r\nXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this.LabelRmsMei.TextBoxBorder = true;
            this.LabelRmsMei.UseMnemonic = false;
            // 
            // LabelShimebi
            // 
            this.LabelShimebi.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelShimebi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelShimebi.LabelText = "締日";
            this.LabelShimebi.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShimebi.LabelTextTextBoxBorder = true;
            this.LabelShimebi.LabelTopAlign = true;
            this.LabelShimebi.Location = new System.Drawing.Point(376, 0);
            this.LabelShimebi.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.LabelShimebi.MaxLabelLength = 6;
            this.LabelShimebi.MaxTextLength = 6;
            this.LabelShimebi.Name = "LabelShimebi";
            this.LabelShimebi.Size = new System.Drawing.Size(36, 40);
            this.LabelShimebi.TabIndex = 12;
            this.LabelShimebi.TabStop = false;
            this.LabelShimebi.Text = "XX";
            this.LabelShimebi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShimebi.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelShimebi.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelSeisanKiakn
            // 
            this.LabelSeisanKiakn.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeisanKiakn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeisanKiakn.LabelText = "精算期間";
            this.LabelSeisanKiakn.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSeisanKiakn.LabelTextTextBoxBorder = true;
            this.LabelSeisanKiakn.LabelTopAlign = true;
            this.LabelSeisanKiakn.Location = new System.Drawing.Point(411, 0);
            this.LabelSeisanKiakn.MaxLabelLength = 30;
            this.LabelSeisanKiakn.MaxTextLength = 30;
            this.LabelSeisanKiakn.Name = "LabelSeisanKiakn";
            this.LabelSeisanKiakn.Size = new System.Drawing.Size(180, 40);
            this.LabelSeisanKiakn.TabIndex = 13;
            this.LabelSeisanKiakn.TabStop = false;
            this.LabelSeisanKiakn.Text = "XXXXXX/XX/XX～XXXXXX/XX/XX";
            this.LabelSeisanKiakn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSeisanKiakn.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelSeisanKiakn.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // TormetoFlowLayoutPanel1
            // 
            this.TormetoFlowLayoutPanel1.AutoSize = true;
            this.TormetoFlowLayoutPanel1.Controls.Add(this.LabeledLabelTcd);
            this.TormetoFlowLayoutPanel1.Controls.Add(this.LabelRmsMei);
            this.TormetoFlowLayoutPanel1.Controls.Add(this.LabelShimebi);
            this.TormetoFlowLayoutPanel1.Controls.Add(this.LabelSeisanKiakn);
            this.TormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.TormetoFlowLayoutPanel1.Name = "TormetoFlowLayoutPanel1";
            this.TormetoFlowLayoutPanel1.Size = new System.Drawing.Size(573, 40);
            this.TormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // LabelZengetsuZandaka
            // 
            this.LabelZengetsuZandaka.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelZengetsuZandaka.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelZengetsuZandaka.LabelText = "前月残高";
            this.LabelZengetsuZandaka.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelZengetsuZandaka.LabelTextTextBoxBorder = true;
            this.LabelZengetsuZandaka.LabelTopAlign = true;
            this.LabelZengetsuZandaka.Location = new System.Drawing.Point(0, 12);
            this.LabelZengetsuZandaka.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelZengetsuZandaka.MaxLabelLength = 17;
            this.LabelZengetsuZandaka.MaxTextLength = 17;
            this.LabelZengetsuZandaka.Name = "LabelZengetsuZandaka";
            this.LabelZengetsuZandaka.Size = new System.Drawing.Size(102, 40);
            this.LabelZengetsuZandaka.TabIndex = 12;
            this.LabelZengetsuZandaka.TabStop = false;
            this.LabelZengetsuZandaka.Text = "123456789012345";
            this.LabelZengetsuZandaka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelZengetsuZandaka.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelZengetsuZandaka.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelShiharaigaku
            // 
            this.LabelShiharaigaku.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelShiharaigaku.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelShiharaigaku.LabelText = "支払額";
            this.LabelShiharaigaku.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShiharaigaku.LabelTextTextBoxBorder = true;
            this.LabelShiharaigaku.LabelTopAlign = true;
            this.LabelShiharaigaku.Location = new System.Drawing.Point(101, 12);
            this.LabelShiharaigaku.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelShiharaigaku.MaxLabelLength = 17;
            this.LabelShiharaigaku.MaxTextLength = 17;
            this.LabelShiharaigaku.Name = "LabelShiharaigaku";
            this.LabelShiharaigaku.Size = new System.Drawing.Size(102, 40);
            this.LabelShiharaigaku.TabIndex = 13;
            this.LabelShiharaigaku.TabStop = false;
            this.LabelShiharaigaku.Text = "123456789012345";
            this.LabelShiharaigaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelShiharaigaku.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelShiharaigaku.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelKurikoshiKingaku
            // 
            this.LabelKurikoshiKingaku.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelKurikoshiKingaku.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelKurikoshiKingaku.LabelText = "繰越金額";
            this.LabelKurikoshiKingaku.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelKurikoshiKingaku.LabelTextTextBoxBorder = true;
            this.LabelKurikoshiKingaku.LabelTopAlign = true;
            this.LabelKurikoshiKingaku.Location = new System.Drawing.Point(202, 12);
            this.LabelKurikoshiKingaku.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelKurikoshiKingaku.MaxLabelLength = 17;
            this.LabelKurikoshiKingaku.MaxTextLength = 17;
            this.LabelKurikoshiKingaku.Name = "LabelKurikoshiKingaku";
            this.LabelKurikoshiKingaku.Size = new System.Drawing.Size(102, 40);
            this.LabelKurikoshiKingaku.TabIndex = 14;
            this.LabelKurikoshiKingaku.TabStop = false;
            this.LabelKurikoshiKingaku.Text = "123456789012345";
            this.LabelKurikoshiKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelKurikoshiKingaku.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelKurikoshiKingaku.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelShiredaka
            // 
            this.LabelShiredaka.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelShiredaka.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelShiredaka.LabelText = "仕入高";
            this.LabelShiredaka.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShiredaka.LabelTextTextBoxBorder = true;
            this.LabelShiredaka.LabelTopAlign = true;
            this.LabelShiredaka.Location = new System.Drawing.Point(303, 12);
            this.LabelShiredaka.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelShiredaka.MaxLabelLength = 17;
            this.LabelShiredaka.MaxTextLength = 17;
            this.LabelShiredaka.Name = "LabelShiredaka";
            this.LabelShiredaka.Size = new System.Drawing.Size(102, 40);
            this.LabelShiredaka.TabIndex = 15;
            this.LabelShiredaka.TabStop = false;
            this.LabelShiredaka.Text = "123456789012345";
            this.LabelShiredaka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelShiredaka.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelShiredaka.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelSyohizeiTo
            // 
            this.LabelSyohizeiTo.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelSyohizeiTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelSyohizeiTo.LabelText = "消費税等";
            this.LabelSyohizeiTo.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSyohizeiTo.LabelTextTextBoxBorder = true;
            this.LabelSyohizeiTo.LabelTopAlign = true;
            this.LabelSyohizeiTo.Location = new System.Drawing.Point(404, 12);
            this.LabelSyohizeiTo.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelSyohizeiTo.MaxLabelLength = 17;
            this.LabelSyohizeiTo.MaxTextLength = 17;
            this.LabelSyohizeiTo.Name = "LabelSyohizeiTo";
            this.LabelSyohizeiTo.Size = new System.Drawing.Size(102, 40);
            this.LabelSyohizeiTo.TabIndex = 16;
            this.LabelSyohizeiTo.TabStop = false;
            this.LabelSyohizeiTo.Text = "123456789012345";
            this.LabelSyohizeiTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelSyohizeiTo.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelSyohizeiTo.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelZeikomiShire
            // 
            this.LabelZeikomiShire.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelZeikomiShire.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelZeikomiShire.LabelText = "税込仕入";
            this.LabelZeikomiShire.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelZeikomiShire.LabelTextTextBoxBorder = true;
            this.LabelZeikomiShire.LabelTopAlign = true;
            this.LabelZeikomiShire.Location = new System.Drawing.Point(505, 12);
            this.LabelZeikomiShire.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelZeikomiShire.MaxLabelLength = 17;
            this.LabelZeikomiShire.MaxTextLength = 17;
            this.LabelZeikomiShire.Name = "LabelZeikomiShire";
            this.LabelZeikomiShire.Size = new System.Drawing.Size(102, 40);
            this.LabelZeikomiShire.TabIndex = 17;
            this.LabelZeikomiShire.TabStop = false;
            this.LabelZeikomiShire.Text = "123456789012345";
            this.LabelZeikomiShire.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelZeikomiShire.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelZeikomiShire.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelSashihikiZandaka
            // 
            this.LabelSashihikiZandaka.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelSashihikiZandaka.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelSashihikiZandaka.LabelText = "差引残高";
            this.LabelSashihikiZandaka.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSashihikiZandaka.LabelTextTextBoxBorder = true;
            this.LabelSashihikiZandaka.LabelTopAlign = true;
            this.LabelSashihikiZandaka.Location = new System.Drawing.Point(606, 12);
            this.LabelSashihikiZandaka.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelSashihikiZandaka.MaxLabelLength = 17;
            this.LabelSashihikiZandaka.MaxTextLength = 17;
            this.LabelSashihikiZandaka.Name = "LabelSashihikiZandaka";
            this.LabelSashihikiZandaka.Size = new System.Drawing.Size(102, 40);
            this.LabelSashihikiZandaka.TabIndex = 18;
            this.LabelSashihikiZandaka.TabStop = false;
            this.LabelSashihikiZandaka.Text = "123456789012345";
            this.LabelSashihikiZandaka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelSashihikiZandaka.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelSashihikiZandaka.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // TormetoFlowLayoutPanel2
            // 
            this.TormetoFlowLayoutPanel2.AutoSize = true;
            this.TormetoFlowLayoutPanel2.Controls.Add(this.LabelZengetsuZandaka);
            this.TormetoFlowLayoutPanel2.Controls.Add(this.LabelShiharaigaku);
            this.TormetoFlowLayoutPanel2.Controls.Add(this.LabelKurikoshiKingaku);
            this.TormetoFlowLayoutPanel2.Controls.Add(this.LabelShiredaka);
            this.TormetoFlowLayoutPanel2.Controls.Add(this.LabelSyohizeiTo);
            this.TormetoFlowLayoutPanel2.Controls.Add(this.LabelZeikomiShire);
            this.TormetoFlowLayoutPanel2.Controls.Add(this.LabelSashihikiZandaka);
            this.TormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 40);
            this.TormetoFlowLayoutPanel2.Name = "TormetoFlowLayoutPanel2";
            this.TormetoFlowLayoutPanel2.Size = new System.Drawing.Size(708, 52);
            this.TormetoFlowLayoutPanel2.TabIndex = 19;
            // 
            // S5200ShiharaiDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 530);
            this.EditCopyPasteVisible = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(785, 490);
            this.Name = "S5200ShiharaiDialog";
            this.PrintSupport = false;
            this.ProgressBarVisible = true;
            this.ShowCoditionVisible = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SplitterDistance = 160;
            this.Text = "支払明細書照会";
            this.ZoomVisible = true;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.TormetoFlowLayoutPanel1.ResumeLayout(false);
            this.TormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
        #endregion


    }

}
