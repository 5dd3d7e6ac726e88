/*
 * Shows one customer's invoice in a dialog: header labels for customer code, name, closing day and
 * billing period, seven amount labels, and a virtual grid that asks for each cell's text on
 * demand. The constructor builds the controller from the given BEH5200 and keeps a clone of the
 * condition. InitializeFormItemValues fills the header, and OnShown starts a recalculation through
 * the base when the calc button is enabled. ViewCompleted receives the finished
 * InvoiceViewDocument, fills the name and amount labels, and copies every non-Primary BEH5100 row
 * into m_DisplayEntity. ViewMain_DemandCellData, GetRowCopyData and the zoom methods all index
 * that list by grid row, so the list and DataRowCount must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using BEH5100SeikyusakiInfo = TORMETO.Pelrinix.BusinessEntity.BEH5100TokuisakiInfo;


namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>請求書表示</summary> 
    /// <remarks>請求書印刷画面。</remarks>
    public class H5200InvoiceDialog : PelrinixReportViewFormBase
    {
        #region Field

        /// <summary>請求一覧表条件</summary>
        private BEH5200Condition m_BEH5200Condition = null;
        /// <summary>コンポーネント</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>表示用データ</summary>
        private List<BEH5100> m_DisplayEntity = new List<BEH5100>();

        #endregion

        #region Property

        /// <summary>表示ドキュメント。</summary>
        internal new InvoiceViewDocument ViewDocument { get => (InvoiceViewDocument)base.ViewDocument; }
        /// <summary>レポートコントローラ。</summary>
        internal new H5200InvoiceController ReportController
        {
            // The getter casts whatever the base holds; the constructor stores an
            // H5200InvoiceController here, and every later ReportController access in this class
            // depends on that.
            get { return (H5200InvoiceController)base.ReportController; }
            set { base.ReportController = value; }
        }

        #endregion

        #region Constructor

        /// <summary>コンストラクタ。</summary>
        public H5200InvoiceDialog(BEH5200 beH5200, 
                                 BEH5200Condition condition) : base()
        {
            // Kon一覧表フォーム必須コール
            this.InitializeComponent();

            // 一覧表ﾚﾎﾟｰﾄｺﾝﾄﾛｰﾗｵﾌﾞｼﾞｪｸﾄの生成
            // 印刷ダイアログで使うコントローラを作成する
            if (this.components == null)
            {
                // The container is created only when InitializeComponent left it null, so the
                // controller is always handed a non-null container, which Dispose releases with
                // the form.
                this.components = new System.ComponentModel.Container();
            }
            // InitializeComponent has already run, so the labels and grid exist when the
            // controller is built; the controller must exist before InitializeFormItemValues or
            // OnLoad, which read ReferenceTarget, CurrentCondition and settings from it.
            this.ReportController = new H5200InvoiceController(this,
                                                               this.components,
                                                               beH5200);
            // The dialog keeps the result of Clone() rather than the caller's reference; it is
            // read only by InitializeInvoiceInfo, to decide where the closing day and billing
            // period come from.
            this.m_BEH5200Condition = condition.Clone();
        }

        #endregion

        #region Initialize Form Methods

        /// <summary>フォーム項目を初期化する。</summary>
        protected override void InitializeFormItemValues()
        {
            // The base runs first, then the title and all header and amount labels are
            // overwritten, replacing the designer's placeholder texts.
            base.InitializeFormItemValues();

            // The same title is also set in InitializeComponent; setting it here keeps it after
            // any change the base initialization makes.
            this.Text = "請求一覧表（請求書）";
            // The header is filled now, but the amount labels are only cleared; they get values in
            // SetSeikyuKingaku once the view document has completed.
            InitializeInvoiceInfo();
            InitializeSeikyuKingaku();
        }
        /// <summary>請求書情報を初期化する。</summary>
        private void InitializeInvoiceInfo()
        {
            // 得意先
            this.LabeledLabelTcd.Text = ReportController.ReferenceTarget.ZoomKeyCode;       
            // The name starts empty; SetTmsLabel fills it from the controller's SeikyusakiHeader
            // after the view completes.
            this.LabelTmsMei.Text = string.Empty;

            // 今回分の場合は条件から、それ以外の場合はデータから取得
            if (this.m_BEH5200Condition.OutputTarget == OutputTargetTMSJ.ThisAccount)
            {
                // For OutputTarget ThisAccount the closing day and period come from the cloned
                // condition; for any other target they come from the controller's ReferenceTarget,
                // so the header matches the stored data rather than what was typed.
                InitializeShimebiLabel(this.m_BEH5200Condition.SeikyuShimebi);
                InitializeSeikyuKikan(this.m_BEH5200Condition.SeikyuKikanFrom,
                                      this.m_BEH5200Condition.SeikyuKikanTo);
            }
            else
            {
                //条件値ではなく、ビジネスエンティティを元に表示する
                InitializeShimebiLabel(this.ReportController.ReferenceTarget.SeikyuShimebi);
                InitializeSeikyuKikan(this.ReportController.ReferenceTarget.SeikyuKikanKaishi,
                    this.ReportController.ReferenceTarget.SeikyuKikanSyuryo);
            }
        }
        /// <summary>締日ラベルを初期化する。</summary>
        /// <param name="shimebi">設定する締日</param>
        private void InitializeShimebiLabel(int shimebi)
        {
            // Zero means no closing day and leaves the label blank; any other value is shown with
            // two digits, e.g. 5 becomes "05" and 25 stays "25".
            if (shimebi != 0)
            {
                this.LabelShimebi.Text = shimebi.ToString("00");
            }
            else
            {
                this.LabelShimebi.Text = string.Empty;
            }
        }
        /// <summary>請求期間ラベルを初期化する。</summary>
        /// <param name="seikyukikanFrom">請求期間開始</param>
        /// <param name="seikyukikanTo">請求期間終了</param>
        private void InitializeSeikyuKikan(IntDate seikyukikanFrom,IntDate seikyukikanTo)
        {
            // KomokuEdit.EditDateFromTo formats the from/to pair using the era setting Nengo from
            // the current condition's SysInfo, with 1 as its short argument; the result is trimmed
            // before display.
            this.LabelSeikyuKiakn.Text = KomokuEdit.EditDateFromTo(this.ReportController.CurrentCondition.SysInfo.Nengo, (short)1,  seikyukikanFrom, seikyukikanTo).Trim();
        }
        /// <summary>請求書金額ラベルを初期化する。</summary>
        private void InitializeSeikyuKingaku()
        {
            // Clears all seven amount labels; called during initialization, when the recalc state
            // changes and when the customer is not found, so stale totals never stay beside a
            // cleared grid.
            this.LabelSeikyuKingaku.Text = string.Empty;
            this.LabelNyukingaku.Text = string.Empty;
            this.LabelKurikoshiKingaku.Text = string.Empty;
            this.LabelUriagedaka.Text = string.Empty;
            this.LabelSyohizeiTo.Text = string.Empty;
            this.LabelZeikomiUriage.Text = string.Empty;
            this.LabelSashihikiZandaka.Text = string.Empty;
        }

        #endregion

        #region Form Event Method

        /// <summary>フォームロード時の処理。</summary>
        /// <param name="e">イベント引数をあらわす EventArgs。</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, then the font and the saved settings are applied.
            base.OnLoad(e);

            //  親が見つかった場合は、親のフォントで描画。 【24/04/01修正】
            if (this.Owner != null)
            {
                // A new Font is built from every property of the owner's font so the dialog draws
                // with the same face and size; without an owner the designer font stays.
                Font f = this.Owner.Font;
                this.Font = new Font(f.FontFamily, f.Size, f.Style, f.Unit, f.GdiCharSet, f.GdiVerticalFont);
            }

            // Settings are loaded on every load and written back by SaveSettings in OnClosing, so
            // column widths survive between openings.
            this.ReportController.LoadSettings();
        }
        /// <summary>フォームを閉じる時の処理。</summary>
        /// <param name="e">イベント引数をあらわす CancelEventArgs。</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // 列幅の保存
            this.ReportController.SaveSettings();

            // SaveSettings runs before the base closing logic, so the settings are written before
            // any closing handler gets to act.
            base.OnClosing(e);
        }
        /// <summary>フォーム表示時の処理。</summary>
        /// <param name="e">イベント引数をあらわす EventArgs。</param>
        protected override void OnShown(EventArgs e)
        {
            // Triggers the first calculation right after the dialog appears, so the user sees data
            // without pressing the calc button; OnEditRecalc below does nothing while that button
            // is disabled.
            base.OnShown(e);
            this.OnEditRecalc();
        }
        /// <summary>再計算が有効か無効かが変わったときの処理</summary>
        protected override void OnReCalcValueChanged()
        {
            //再計算実行前に画面上のデータを清掃する
            if (IsDisplayData())
            {
                // The grid is cleared only when it shows data, but the amount labels are cleared
                // in every case, so totals from a previous run never remain.
                this.ClearView(false);
            }

            InitializeSeikyuKingaku();
        }


        /// <summary>
        /// Recalculation is allowed only while ButtonCalc is enabled; when it is disabled the call
        /// returns at once, including the automatic call from OnShown.
        /// </summary>
        protected override void OnEditRecalc()
        {
            if (!this.ButtonCalc.Enabled)
            {
                return;
            }

            base.OnEditRecalc();
        }

        #endregion

        #region を実装する
        /// <summary>行数を更新する。</summary>
        protected override void UpdateRowCount()
        {
            // Here a row-count update only repaints the status bar; no count is computed.
            StatusBar.Update();
        }
        /// <summary>キャンセル以外のエラー発生時のエントリ</summary>
        /// <param name="obj">キャンセル以外のエラー情報</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base handling always runs; a business error dialog is added only when obj is a
            // BusinessEntityResult<List<BEH5100>>, and any other type, including null, gets only
            // the base handling.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BEH5100>> result = obj as BusinessEntityResult<List<BEH5100>>;

            if (result == null)
            {
                return;
            }

            base.ShowBusinessError(result);
        }
        /// <summary>印刷ドキュメントの初期化が終了した時の処理。</summary>
        /// <param name="cancel">キャンセルされたかどうか。</param>
        /// <param name="viewDocument">印刷ドキュメント。</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completion notices for any document other than this dialog's own ViewDocument are
            // ignored.
            if (viewDocument != this.ViewDocument) return;
            InvoiceViewDocument invoiceViewDocument = viewDocument as InvoiceViewDocument;

            // The progress bar is hidden first; the status message is then set from a conditional
            // whose branches both give an empty string, so it is cleared whether or not the run
            // was cancelled.
            this.ProgressBarVisible = false;
            //ステータスメッセージを初期化
            this.StatusMessage.Text = (this.ViewDocument.Canceled ? "" : "");

            // A cancelled run stops here, leaving the labels and grid as they were before the run.
            if (invoiceViewDocument.Canceled) return;

            // The name is set before the null check; with no header, SetTmsLabel's
            // null-conditional reads leave the label empty.
            SetTmsLabel();

            // A missing header or missing customer info means the customer could not be found:
            // amounts and grid are cleared, a message says the code was changed by another user,
            // and focus goes to the code label.
            if (ReportController.SeikyusakiHeader?.H5100SeikyusakiInfo == null)
            {
                //検索対象となった得意先が存在しなかった場合
                InitializeSeikyuKingaku();
                ClearView(false);
                // string.Format puts "得意先" into the message template; the caption comes from the
                // controller.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}コードが他のユーザーによって変更されています。", "得意先"), this.ReportController.Caption);
                LabeledLabelTcd.Focus();
                return;
            }

            //請求書金額の設定
            SetSeikyuKingaku();

            // The amount labels are set even when the result has no rows; in that case the method
            // returns before UpdateViewData, so the grid is not rebuilt and focus goes to the code
            // label.
            if (invoiceViewDocument.H5100Result.Count == 0)
            {
                //データ無しの場合
                this.LabeledLabelTcd.Focus();
                return;
            }

            // The grid joins the tab order only once there are rows to show.
            PelrinixInquiryTable.ViewMain.TabStop = true;

            //ビューリストの更新
            UpdateViewData();
            // Focus moves to the grid after the rows are loaded so the keyboard works on the list
            // at once.
            PelrinixInquiryTable.ViewMain.Focus();
        }

        /// <summary>得意先ラベルを設定する。</summary>
        private void SetTmsLabel()
        {
            // Both the header and its customer info may be null, so every read below uses the
            // null-conditional operator.
            BEH5100SeikyusakiInfo seikyusakiInfo = this.ReportController.SeikyusakiHeader?.H5100SeikyusakiInfo;

            // With an empty second name only the first name is shown; otherwise the two names are
            // joined by a newline, which the designer's two-line limit (MaxLine 2) allows for.
            if (String.IsNullOrEmpty(seikyusakiInfo?.TokuisakiMei2))
            {
                this.LabelTmsMei.Text = seikyusakiInfo?.TokuisakiMei1;
                return;
            }

            this.LabelTmsMei.Text = seikyusakiInfo?.TokuisakiMei1 +
                                    System.Environment.NewLine +
                                    seikyusakiInfo?.TokuisakiMei2;
        }

        /// <summary>金額ラベルをセットする。</summary>
        private void SetSeikyuKingaku()
        {
            // The three values computed below are derived from the controller's SeikyusakiHeader;
            // the other labels are shown straight from its fields.
            decimal kurikosiKingaku;
            decimal uriageDaka;
            decimal syohiTo;

            // The carried amount is the previous bill minus all payments in the period, e.g.
            // ZenkaiSeikyugaku 100000 and KikanNyukinAll 60000 give 40000.
            kurikosiKingaku = ReportController.SeikyusakiHeader.ZenkaiSeikyugaku - ReportController.SeikyusakiHeader.H5100NKNInfo.KikanNyukinAll;
            // Sales are the tax-included total minus KikanUriageSotozei and KikanUriageHasu, e.g.
            // 110000 − (9000 + 1000) = 100000.
            uriageDaka = ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageZeikomi - (ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageSotozei + ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu);
            // The tax label uses the same two fields, so with the numbers above it shows 10000,
            // and sales plus tax always equal the tax-included total.
            syohiTo = this.ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageSotozei + this.ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu;

            // The previous-bill, payment and carried-amount labels are filled only when
            // IsSeikyuKurikoshiKingaku is set; otherwise they are blank, while the other four
            // labels are always filled.
            if (this.ReportController.CurrentCondition.IsSeikyuKurikoshiKingaku)
            {
                // Every amount goes through ClTool.GetDisplayString with Digit.Zero and
                // NumericEditType.NegativeValue, so all labels share one number format.
                this.LabelSeikyuKingaku.Text = ClTool.GetDisplayString(ReportController.SeikyusakiHeader.ZenkaiSeikyugaku, Digit.Zero, NumericEditType.NegativeValue, false, false);
                this.LabelNyukingaku.Text = ClTool.GetDisplayString(ReportController.SeikyusakiHeader.H5100NKNInfo.KikanNyukinAll, Digit.Zero, NumericEditType.NegativeValue, false, false); ;
                this.LabelKurikoshiKingaku.Text = ClTool.GetDisplayString(kurikosiKingaku, Digit.Zero, NumericEditType.NegativeValue, false, false);
            }
            else
            {
                this.LabelSeikyuKingaku.Text = string.Empty;
                this.LabelNyukingaku.Text = string.Empty;
                this.LabelKurikoshiKingaku.Text = string.Empty;
            }
            this.LabelUriagedaka.Text = ClTool.GetDisplayString(uriageDaka, Digit.Zero, NumericEditType.NegativeValue, false, false);
            this.LabelSyohizeiTo.Text = ClTool.GetDisplayString(syohiTo, Digit.Zero, NumericEditType.NegativeValue, false, false);
            // The tax-included total is shown as stored, not rebuilt from the sales and tax
            // labels.
            this.LabelZeikomiUriage.Text = ClTool.GetDisplayString(ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageZeikomi, Digit.Zero, NumericEditType.NegativeValue, false, false);
            // The remaining balance is taken directly from SashihikiZandaka; it is not computed
            // from the other labels here.
            this.LabelSashihikiZandaka.Text = ClTool.GetDisplayString(ReportController.SeikyusakiHeader.SashihikiZandaka, Digit.Zero, NumericEditType.NegativeValue, false, false);
        }

        /// <summary>ビューリストの更新</summary>
        private void UpdateViewData()
        {
            // The list, the rows and DataRowCount are all reset before refilling, so no cell
            // request can index past the new list while it is being built.
            m_DisplayEntity.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            //Primary専用データはビューリスト表示対象外とする
            m_DisplayEntity.AddRange(ViewDocument.H5100Result.Where(be => be.DataKubun != BEH5100.DataKubunType.Primary).ToList());
            // DataRowCount equals the filtered list's size, so grid row N always maps to
            // m_DisplayEntity[N], and Primary rows never appear in the grid, in copies or in zoom.
            PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;

            //RowIndexをゼロにスクロールさせる
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ByRow);
            // After the grid scrolls back to row zero, UpdateView makes it request cell data for
            // the new rows.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>ツリーの選択変更時のイベント処理を実行する</summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="args">イベントデータ格納済みのイベント引数オブジェクト</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // A tree selection only rebuilds the list from the current document; the tree itself
            // is hidden in InitializeView.
            UpdateViewData();
        }

        /// <summary>
        /// クリップボード　貼り付けの為の行データを取得する
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="targetCellNames">印字したいセルビューNAMEが格納されているリスト</param>
        /// <returns></returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base supplies one string per name in targetCellNames; the loop below replaces
            // some of them with copy-specific text.
            List<string> ret = base.GetRowCopyData(rowIndex, targetCellNames);

            //データ取得
            BEH5100 entity = new BEH5100();
            entity = m_DisplayEntity[rowIndex];

            //レイアウトに配置する分が出てくるまでループ;
            int colIndex = 0;
            // colIndex advances in step with targetCellNames, so ret must have at least as many
            // entries; cells the base left blank are skipped unchanged, so only cells that show
            // something are reformatted.
            foreach (string cellNameClass in targetCellNames)
            {
                //値が格納されていない箇所はスキップする
                if (String.IsNullOrEmpty(ret[colIndex].Trim()))
                {
                    colIndex++;
                    continue;
                }

                // Names with no case here, such as DenpyoNoCell and TekiyoHinmeiCell, keep the
                // base text.
                switch (cellNameClass)
                {
                    case "HizukeCell":
                        // The copy uses a fixed yyyy/MM/dd pattern, while the grid formats the
                        // same date through KomokuEdit.EditDate with the era setting.
                        ret[colIndex] = entity.Hizuke.ToString("yyyy/MM/dd");
                        break;
                    case "UriageKingakuCell":
                        // This column holds the quantity; for a sales detail row it uses SuryoKeta
                        // decimal places when TaniKubun is Kihonnn and zero places otherwise.
                        if (entity.DataKubun == BEH5100.DataKubunType.Meisai)
                        {
                            if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage)
                                ret[colIndex] = ClTool.GetCopyValueString(entity.Suryo,
                                                                      entity.TaniKubun == PkbnType.Kihonnn ? entity.SuryoKeta : Digit.Zero);
                        }
                        else if (entity.DataKubun == BEH5100.DataKubunType.ChookeiTsuchi)
                        {
                            // A sales slip-total row gets the plain "伝票計" caption only when
                            // IsUriageDenpyoGokeiKingaku is set, without the padding the grid
                            // adds.
                            if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage &&
                                this.ReportController.CurrentCondition.IsUriageDenpyoGokeiKingaku)
                                ret[colIndex] = "伝票計";
                        }
                        else if (entity.DataKubun == BEH5100.DataKubunType.NonyusakikeiSumi)
                        {
                            // A NonyusakikeiSumi row copies its Gokei total with no decimal places
                            // into this column.
                            ret[colIndex] = ClTool.GetCopyValueString(entity.Gokei, Digit.Zero);
                        }
                        else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiKingaku)
                        {
                            // KikanKeiKingaku rows always copy blank in the quantity column.
                            ret[colIndex] = string.Empty;
                        }
                        break;
                    // This column holds the unit price; a sales detail row copies Tanka with
                    // TankaKeta decimal places, and KikanKeiKingaku rows copy blank.
                    case "SyohizeiCell":
                        if (entity.DataKubun == BEH5100.DataKubunType.Meisai)
                        {
                            if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage)
                                ret[colIndex] = ClTool.GetCopyValueString(entity.Tanka, entity.TankaKeta);
                        }
                        else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiKingaku)
                        {
                            ret[colIndex] = string.Empty;
                        }
                        break;
                    // The amount column depends on the row kind; payments are wrapped in brackets
                    // and padded to 15 characters, e.g. a payment of 5000 becomes "[" + 11 spaces
                    // + "5000]".
                    case "KingakuCell":
                        if (entity.DataKubun == BEH5100.DataKubunType.Meisai)
                        {
                            //入金額
                            if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin)
                                ret[colIndex] = "[" + ClTool.GetCopyValueString(ReportController.GetNyukinKingaku(entity), Digit.Zero).PadLeft(15, ' ') + "]";
                            else if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage)
                            {
                                // The mark from the controller's GetShikibetsuMark is appended
                                // after the cash amount, as in the grid.
                                string tokenMark = ReportController.GetShikibetsuMark(entity);
                                ret[colIndex] = ClTool.GetCopyValueString(entity.Genkin, Digit.Zero) + tokenMark;
                            }
                        }
                        else if (entity.DataKubun == BEH5100.DataKubunType.ZeiRow)
                        {
                            // A tax row copies SotoZeiGokei plus Hoseigaku, followed by one space
                            // like the grid text.
                            ret[colIndex] = ClTool.GetCopyValueString((entity.SotoZeiGokei + entity.Hoseigaku), Digit.Zero) + " ";
                        }
                        else if (entity.DataKubun == BEH5100.DataKubunType.ChookeiTsuchi)
                        {
                            //伝票計Caption（簡易伝票かつ、親項目印字無し、且つ、親項目金額印字有りの時にcaption写す）
                            if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage &&
                                this.ReportController.CurrentCondition.IsUriageDenpyoGokeiKingaku)
                            {
                                // Rows are loaded by UpdateViewData only after ViewCompleted has
                                // checked H5100SeikyusakiInfo, so it is read here without a null
                                // check; UchiZei and UchiComi add tax to the total, e.g. Gokei
                                // 10000, SotoZeiGokei 800, Hoseigaku 0 give 10800 padded inside
                                // parentheses.
                                if (this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.UchiZei ||
                                    this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.UchiComi)
                                {
                                    ret[colIndex] = "(" + ClTool.GetCopyValueString((entity.Gokei + entity.SotoZeiGokei + entity.Hoseigaku), Digit.Zero).PadLeft(15, ' ') + ")";
                                }
                                else
                                {
                                    ret[colIndex] = "(" + ClTool.GetCopyValueString(entity.Gokei, Digit.Zero).PadLeft(15, ' ') + ")";
                                }
                            }
                        }
                        else if (entity.DataKubun == BEH5100.DataKubunType.NonyusakikeiSumi)
                        {
                            // A NonyusakikeiSumi row copies Gokei plus SotoZeiGokei; the two
                            // KikanKei kinds that follow are formatted by the controller with true
                            // as the flag, while the grid passes false.
                            ret[colIndex] = ClTool.GetCopyValueString((entity.Gokei + entity.SotoZeiGokei), Digit.Zero);
                        }
                        else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiKingaku)
                        {
                            //期間計金額の印字　2012/12/04　財開対応
                            ret[colIndex] = ReportController.EditDispKikankeiKingakuKomoku(entity, true);
                        }
                        else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiZei)
                        {
                            //期間計金額の消費税項目出力
                            ret[colIndex] = ReportController.EditDispKikankeiKingakuKomokuZeiRow(entity, true);
                        }
                        break;
                    // The tax-rate cell is rebuilt from the flags for every non-blank cell,
                    // whatever the row kind.
                    case "ZeiRitsu_KeigenZeiRitsuMarkCell":

                        // The rate is copied with Digit.One when IsZeiRitsu is set; the
                        // reduced-rate mark is added only when IsKeigenZeiritsuMark is set and the
                        // rate is non-zero.
                        string zeiText = string.Empty;

                        //税率の制御は列設定情報で行われているので裏を取らない

                        //税率印字確認
                        if (this.ReportController.CurrentCondition.IsZeiRitsu)
                        {
                            //数値は全て右寄せで出力
                            zeiText = ClTool.GetCopyValueString(entity.ZeiRitsu, Digit.One);
                        }

                        //軽減税率印字確認（対象行に税率が設定されている場合のみ印字する）
                        if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark &&
                           entity.ZeiRitsu != decimal.Zero)
                        {
                            // Only rows whose ZeiSyubetsu is KeigenZeiritsu get SysInfo's mark;
                            // other rows get nothing, unlike the grid, which pads with a
                            // full-width space.
                            zeiText = zeiText + (entity.ZeiSyubetsu == TaxKind.KeigenZeiritsu ? this.ReportController.SysInfo.KeigenZeiritsuMark :
                                                                      string.Empty);
                        }

                        // When neither flag is set, zeiText stays empty and the copied cell
                        // becomes blank.
                        ret[colIndex] = zeiText;
                        break;
                }
                // The index moves on for every name, including ones with no matching case, so ret
                // stays aligned with targetCellNames.
                colIndex++;
            }
            // The list returned is the same one the base built, updated in place.
            return ret;
        }

        #endregion

        #region Initialize Main View

        /// <summary>一覧部の初期化</summary>
        protected override void InitializeMainView()
        {
            // The row count is zeroed first so the grid has no rows while its columns are rebuilt.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.InitializeView();
            this.PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 0;
            this.PelrinixInquiryTable.ViewMain.SelectRowMode = true;             //行選択モード
            this.PelrinixInquiryTable.ViewMain.SelectColumnsMode = true;         //列選択モード
            this.PelrinixInquiryTable.ViewMain.MultiSelectMode = false;          //複数行・列選択不可とする(設定しておかないと判定が動かない)
            // The header gets the form's header context menu.
            this.PelrinixInquiryTable.ViewMain.HeadContextMenuStrip = this.ContextMenuStripHeader;
            // UpdateView applies the rebuilt columns and selection modes at once.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>ビューを初期化する処理を実装する。</summary>
        protected override void InitializeView()
        {
            // The base view setup runs before the tree is hidden and this dialog's own columns are
            // added.
            base.InitializeView();

            // The tree pane is not used by this dialog; the designer also hides it.
            this.PelrinixInquiryTable.TreeViewVisible = false;

            // The header and body get columns with the same names in the same order; SetColWidths
            // and PutColWidths look both collections up by these names.
            CreateTableHeader();
            CreateTableBody();
        }

        /// <summary>ヘッダを作成する。</summary>
        private void CreateTableHeader()
        {
            

            // 年月日
            TormetoColumn columnHizuke = new TormetoColumn("ColHizuke");
            // Each header column holds one fixed-text cell whose name matches a body cell; the
            // cell names are the keys used by the demand and copy code.
            TormetoCell cellHizuke = this.CreateCellFixText("HizukeCell", "年月日");
            columnHizuke.Cells.Add(cellHizuke);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHizuke);

            // 伝票No
            TormetoColumn columnDenpyoNo = new TormetoColumn("ColDenpyoNo");
            TormetoCell cellDenpyoNo = this.CreateCellFixText("DenpyoNoCell", "伝票No");
            columnDenpyoNo.Cells.Add(cellDenpyoNo);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnDenpyoNo);

            // 適用内容
            TormetoColumn columnKomoku = new TormetoColumn("ColTekiyoHinmei");
            TormetoCell cellKomoku = this.CreateCellFixText("TekiyoHinmeiCell", "品名");
            columnKomoku.Cells.Add(cellKomoku);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnKomoku);

            // 売上額：数量へ変更
            TormetoColumn columnUriageKingaku = new TormetoColumn("ColUriageKingaku");
            TormetoCell cellUriageKingaku = this.CreateCellFixText("UriageKingakuCell", "数量");
            columnUriageKingaku.Cells.Add(cellUriageKingaku);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnUriageKingaku);

            // 消費税：売上単価へ変更
            TormetoColumn columnSyohizei = new TormetoColumn("ColSyohizei");
            TormetoCell cellSyohizei = this.CreateCellFixText("SyohizeiCell", "単価");
            columnSyohizei.Cells.Add(cellSyohizei);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnSyohizei);

            // 金額
            TormetoColumn columnKingaku = new TormetoColumn("ColKingaku");
            TormetoCell cellKingaku = this.CreateCellFixText("KingakuCell", "金額");
            columnKingaku.Cells.Add(cellKingaku);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnKingaku);

            // 軽減税率マークと税率
            TormetoColumn columnKeigenZeiRitsu = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell cellKeigenZeiRitsu = this.CreateCellFixText("ZeiRitsu_KeigenZeiRitsuMarkCell", "税率");
            columnKeigenZeiRitsu.Cells.Add(cellKeigenZeiRitsu);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnKeigenZeiRitsu);

            // User resizing is turned on only after all seven header columns exist.
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
        }

        /// <summary>ボディを作成する。</summary>
        private void CreateTableBody()
        {
            // Body cells reuse the header's column and cell names; the date and tax-rate cells are
            // number cells, and numeric text cells are right-aligned with StringAlignment.Far.
            TormetoColumn columnHizuke = new TormetoColumn("ColHizuke");
            TormetoCell cellHizuke = this.CreateCellNumber("HizukeCell");
            columnHizuke.Cells.Add(cellHizuke);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnHizuke);

            TormetoColumn columnDenpyoNo = new TormetoColumn("ColDenpyoNo");
            TormetoCell cellDenpyoNo = this.CreateCellText("DenpyoNoCell", StringAlignment.Far);
            columnDenpyoNo.Cells.Add(cellDenpyoNo);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnDenpyoNo);

            TormetoColumn columnKomoku = new TormetoColumn("ColTekiyoHinmei");
            TormetoCell cellKomoku = this.CreateCellText("TekiyoHinmeiCell");
            columnKomoku.Cells.Add(cellKomoku);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnKomoku);

            TormetoColumn columnUriageKingaku = new TormetoColumn("ColUriageKingaku");
            TormetoCell cellUriageKingaku = this.CreateCellText("UriageKingakuCell", StringAlignment.Far);
            columnUriageKingaku.Cells.Add(cellUriageKingaku);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnUriageKingaku);

            TormetoColumn columnSyohizei = new TormetoColumn("ColSyohizei");
            TormetoCell cellSyohizei = this.CreateCellText("SyohizeiCell", StringAlignment.Far);
            columnSyohizei.Cells.Add(cellSyohizei);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnSyohizei);

            TormetoColumn columnKingaku = new TormetoColumn("ColKingaku");
            TormetoCell cellKingaku = this.CreateCellText("KingakuCell", StringAlignment.Far);
            columnKingaku.Cells.Add(cellKingaku);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnKingaku);

            // 軽減税率マークと税率
            TormetoColumn columnKeigenZeiRitsu = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            // The tax-rate body cell is a number cell; the demand handler can swap in a
            // left-aligned row cell when only the mark is shown.
            TormetoCell cellKeigenZeiRitsu = this.CreateCellNumber("ZeiRitsu_KeigenZeiRitsuMarkCell");
            columnKeigenZeiRitsu.Cells.Add(cellKeigenZeiRitsu);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnKeigenZeiRitsu);

            // Resizing is enabled on the body columns too, so header and body widths can both be
            // changed.
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>列幅の設定を行う。</summary>
        protected override void SetColWidths()
        {
            // Widths come from the controller's KomokuColumnList; names not found in the header
            // are skipped, and the body is assumed to have a column of the same name.
            foreach (var komoku in ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                }
            }

            //税率欄は無条件時不可視
            if (!(this.ReportController.CurrentCondition.IsZeiRitsu | this.ReportController.CurrentCondition.IsKeigenZeiritsuMark))
            {
                // A width of 0 hides the tax-rate column when neither IsZeiRitsu nor
                // IsKeigenZeiritsuMark is set; the non-short-circuit | gives the same result as ||
                // for these two booleans.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
            }
        }
        /// <summary>列幅を退避する。</summary>
        protected override void PutColWidths()
        {
            // Widths are copied back only for columns that exist and are not 0, so a column hidden
            // at width 0 keeps its saved width instead of being stored as 0.
            foreach (var komoku in ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null &&
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth != 0)
                {
                    komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth;
                }
            }
        }

        /// <summary>ビューでのデマンド要求に対してデータを提供する為のイベント処理を実装する。</summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {

            // データ取得
            BEH5100 entity = m_DisplayEntity[args.RowIndex];

            // args.RowIndex maps straight into m_DisplayEntity; each cell name sets NewValue only
            // for the row kinds listed, and every other combination is left as the grid supplied
            // it.
            if (args.Name == "HizukeCell")
            {
                // A date is shown only on detail rows with IsHizukeInji set and a non-zero date,
                // formatted with the era setting.
                if (entity.DataKubun == BEH5100.DataKubunType.Meisai)
                {
                    if (entity.IsHizukeInji)
                    {
                        if (entity.Hizuke != 0)
                            args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo,( short)1, (int)entity.Hizuke);
                    }
                }

            }
            // The slip number is shown only on detail rows with IsDenpyoNoInji set.
            if (args.Name == "DenpyoNoCell")
            {
                if (entity.DataKubun == BEH5100.DataKubunType.Meisai)
                {
                    if (entity.IsDenpyoNoInji)
                    {
                        args.NewValue = entity.DenpyoNo;
                    }
                }
            }
            if (args.Name == "TekiyoHinmeiCell")
            {
                // NehikiSyokei rows show the delivery name after " ■"; with NameAndKana, Mei1 "X"
                // and empty Mei2 give " ■X" because the joined pair is trimmed.
                if (entity.DataKubun == BEH5100.DataKubunType.NehikiSyokei)
                {
                    // 納入先名を表示する
                    string mark = " ■";
                    // Any OutputNonyusakiMeiType other than the three listed leaves the cell
                    // unset.
                    switch (this.ReportController.CurrentCondition.OutputNonyusakiMeiType)
                    {
                        case OutputTorihikisakiMeiType.NameAndKana:
                            args.NewValue = mark + (entity.NonyusakiMei1 + " " + entity.NonyusakiMei2).Trim();
                            break;
                        case OutputTorihikisakiMeiType.OnlyName:
                            args.NewValue = mark + entity.NonyusakiMei1;
                            break;
                        case OutputTorihikisakiMeiType.OnlyKana:
                            args.NewValue = mark + entity.NonyusakiMei2;
                            break;
                    }
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.Meisai)
                {
                    //明細行
                    if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin)
                    {
                        //項目
                        string komoku = this.ReportController.EditNyukinSyubetsu(entity.NyukinSyubetu);

                        //期日設定（入金種別の編集を行う）
                        if (entity.NyukinSyubetu == PaymentType.Tegata && entity.TegataKijitsu != 0)
                            komoku = komoku + "期日：" + KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, entity.TegataKijitsu);
                        else if (entity.NyukinSyubetu == PaymentType.FurikomiTesuryo && entity.ShiharaiKijitsu != 0)
                            komoku = komoku + "期日：" + KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, entity.ShiharaiKijitsu);

                        // A due date is appended only for Tegata with a non-zero TegataKijitsu or
                        // FurikomiTesuryo with a non-zero ShiharaiKijitsu; the text then gets one
                        // leading space.
                        args.NewValue = " " + komoku;
                    }
                    else if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage)
                    {
                        // A sales detail row shows the product name with one leading space.
                        args.NewValue = " " + entity.SyohinMei;
                    }
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.ZeiRow)
                {
                    // The caption source depends on the header's SyohizeiTsuchi: UchiZei and
                    // UchiComi use the slip-level title, anything else the period-level title; in
                    // Komoku mode the title goes through ReplaceZeiritsuCaption with the row's
                    // rate.
                    string komoku;

                    //以下条件に該当するのであれば、設定消費税に紐付く単語を置く
                    if (this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.UchiZei ||
                        this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.UchiComi)
                    {
                        //内税の文言置き換え
                        if (this.ReportController.CurrentCondition.HyojijyokenDenpyoSotozeiSyohizeikei == SyohizeiHyojiHoho.Komoku)
                            //印字条件で文言置き換えを行うを選択している場合
                            komoku = ClTool.ReplaceZeiritsuCaption(this.ReportController.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei, entity.ZeiRitsu);
                        else
                            komoku = this.ReportController.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei;
                    }
                    else
                    {
                        //外税の文言置き換え
                        if (this.ReportController.CurrentCondition.HyojijyokenSotozeiSyohizeikei == SyohizeiHyojiHoho.Komoku)
                            //印字条件で文言置き換えを行うを選択している場合
                            komoku = ClTool.ReplaceZeiritsuCaption(this.ReportController.CurrentCondition.TitleMeiSotozeiSyohizeikei, entity.ZeiRitsu);
                        else
                            komoku = this.ReportController.CurrentCondition.TitleMeiSotozeiSyohizeikei;
                    }

                    // Trailing spaces are removed from the chosen title before one leading space
                    // is added.
                    args.NewValue = " " + komoku.TrimEnd();
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.ChookeiTsuchi)
                {
                    //入金、または摘要のある売上伝票の場合に伝票計の摘要を印字する
                    if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin ||
                       (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage && !string.IsNullOrEmpty(entity.Tekiyo.Trim())))
                        args.NewValue = "   ■" + entity.Tekiyo;
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.Chokusoki)
                {
                    // A direct-delivery row is shown only when its code is not blank; names and
                    // honorific are trimmed, e.g. Mei1 "X", empty Mei2 and Keisyo "Z" give "直送先：X
                    // Z", while two blank names give just "直送先：".
                    if (entity.ChokusosakiCode.Trim() != string.Empty)
                    {
                        //直送先
                        string ChokusousakiData = "直送先：";

                        string ChokusousakiMei1 = entity.ChokusosakiMei1.Trim();
                        string ChokusousakiMei2 = entity.ChokusosakiMei2.Trim();
                        string ChokusousakiKeisyo = entity.ChokusosakiKeisyo.Trim();

                        if (!(string.IsNullOrEmpty(ChokusousakiMei1) && string.IsNullOrEmpty(ChokusousakiMei2)))
                        {
                            string ChokusousakiMeisyo = (ChokusousakiMei1 + " " + ChokusousakiMei2).Trim();

                            ChokusousakiData += (ChokusousakiMeisyo + " " + ChokusousakiKeisyo).Trim();
                        }

                        args.NewValue = ChokusousakiData;
                    }
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.NonyusakikeiSumi)
                {
                    // NonyusakikeiSumi rows show the configured title with trailing spaces
                    // removed.
                    args.NewValue = " " + this.ReportController.CurrentCondition.TitleMeiNonyusakikei.TrimEnd();
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiKingaku)
                {
                    //期間計金額の注記タイトル制御　2012/12/04　財開対応
                    string komokuName = this.ReportController.EditKiaknkeiMei(entity.KikankeiHensyuType, entity.DataKubun, entity.ZeiRitsu);
                    // The controller's EditKiaknkeiMei builds the title from the row's
                    // KikankeiHensyuType, kind and rate.
                    args.NewValue = komokuName;
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiZei)
                {
                    //期間計金額の注記タイトル制御　2012/12/04　財開対応
                    args.NewValue = this.ReportController.EditKiaknkeiMei(entity.KikankeiHensyuType, entity.DataKubun, entity.ZeiRitsu);
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.UchiZeiSyohizeikei)
                {
                    // The caption is shown only when IsZeiUchiwake is set; ItirituWariate selects
                    // ZeiUchiwakeCaption, any other setting ZeiUchiwakeKomiCaption.
                    if (this.ReportController.CurrentCondition.IsZeiUchiwake)
                    {
                        //内掲の記載に合わせる
                        string caption = this.ReportController.CurrentCondition.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.ItirituWariate ?
                                         KomokuEdit.ZeiUchiwakeCaption : KomokuEdit.ZeiUchiwakeKomiCaption;
                        args.NewValue = " " + caption;
                    }
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.UchiZeiKin)
                {
                    //2015/11/02 内税消費E対応印字対応

                    if (this.ReportController.CurrentCondition.IsZeiUchiwake)
                    {
                        // The base amount is Gokei plus UchiZeiGokei plus UchiZeiHoseigaku, e.g.
                        // 10000 + 800 + 0 = 10800, and the same ItirituWariate setting picks which
                        // KomokuEdit text builder gets it.
                        decimal uchizeibetu = entity.Gokei + entity.UchiZeiGokei + entity.UchiZeiHoseigaku;
                        //内掲の記載に合わせる
                        String zeiKin = this.ReportController.CurrentCondition.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.ItirituWariate ?
                                        KomokuEdit.EditZeiUchiwakeText(entity.ZeiRitsu, uchizeibetu,
                                                                       entity.SotoZeiGokei, entity.UchiZeiGokei, decimal.Zero, decimal.Zero,
                                                                       entity.ZeiSyubetsu,
                                                                       this.ReportController.SysInfo.KeigenZeiritsuMark) :
                                        KomokuEdit.EditZeiUchiwakeKomiText(entity.ZeiRitsu, uchizeibetu,
                                                                           entity.SotoZeiGokei, entity.UchiZeiGokei, decimal.Zero, decimal.Zero,
                                                                           entity.ZeiSyubetsu,
                                                                           this.ReportController.SysInfo.KeigenZeiritsuMark);
                        // The built text gets one leading space like the other captions.
                        args.NewValue = " " + zeiKin;
                    }
                }
            }


            // From here the numeric cells form one else-if chain on the cell name.
            if (args.Name == "UriageKingakuCell")
            {
                if (entity.DataKubun == BEH5100.DataKubunType.Meisai)
                {
                    if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage)
                    {
                        // The quantity is shown for Tokuisaki master rows, or for Syohizei master
                        // rows with a non-zero quantity; other master kinds leave the cell empty.
                        if (entity.MasterKubun == MasterType.Tokuisaki || (entity.MasterKubun == MasterType.Syohizei && entity.Suryo != 0))
                        {
                            //数量
                            args.NewValue = ClTool.GetDisplayString(entity.Suryo, entity.TaniKubun == PkbnType.Kihonnn ? entity.SuryoKeta : Digit.Zero, NumericEditType.KingakuSuryoKei, false, false) + " ";
                        }
                    }
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.ChookeiTsuchi)
                {
                    // Sales slip-total rows show "伝票計" padded with spaces only when
                    // IsUriageDenpyoGokeiKingaku is set.
                    if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage)
                    {
                        //伝票計
                        if (this.ReportController.CurrentCondition.IsUriageDenpyoGokeiKingaku)
                            args.NewValue = "伝票計         ";
                    }
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiKingaku)
                {
                    //期間計金額の印字　2012/12/04　財開対応
                    args.NewValue = string.Empty;
                }
            }
            else if (args.Name == "SyohizeiCell")
            {
                // KikanKeiKingaku rows are set blank in the unit-price column.
                if (entity.DataKubun == BEH5100.DataKubunType.Meisai)
                {
                    if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage)
                    {
                        // The unit price is shown only for Tokuisaki master rows with a non-zero
                        // Tanka, with TankaKeta decimal places and a trailing space.
                        if (entity.MasterKubun == MasterType.Tokuisaki &&
                            entity.Tanka != 0)
                        {
                            //単価
                            args.NewValue = ClTool.GetDisplayString(entity.Tanka, entity.TankaKeta, NumericEditType.Tanka, false, false) + " ";
                        }
                    }
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiKingaku)
                {
                    //期間計金額の印字　2012/12/04　財開対応
                    args.NewValue = string.Empty;
                }
            }
            else if (args.Name == "KingakuCell")
            {
                // Payment rows show the controller's amount in brackets; sales rows show the cash
                // amount plus mark.
                if (entity.DataKubun == BEH5100.DataKubunType.Meisai)
                {
                    if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin)
                    {
                        // GetNyukinKingaku on the controller decides which payment amount a row
                        // shows.
                        args.NewValue = "[" + ClTool.GetDisplayString(this.ReportController.GetNyukinKingaku(entity), Digit.Zero, NumericEditType.NegativeValue, false, false) + "]";
                    }
                    else if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage)
                    {
                        // Sales rows on the Syohizei master show no amount in this column.
                        if (entity.MasterKubun != MasterType.Syohizei)
                        {
                            string tokenMark = ReportController.GetShikibetsuMark(entity);
                            args.NewValue = ClTool.GetDisplayString(entity.Genkin, Digit.Zero, NumericEditType.NegativeValue, false, false) + tokenMark;
                        }
                    }
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.ZeiRow)
                {
                    // Tax rows show SotoZeiGokei plus Hoseigaku with a trailing space.
                    args.NewValue = ClTool.GetDisplayString((entity.SotoZeiGokei + entity.Hoseigaku), Digit.Zero, NumericEditType.NegativeValue, false, false) + " ";
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.ChookeiTsuchi)
                {
                    //伝票計Caption（簡易伝票かつ、親項目印字無し、且つ、親項目金額印字有りの時にcaption写す）
                    if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage &&
                        this.ReportController.CurrentCondition.IsUriageDenpyoGokeiKingaku)
                    {
                        //2013/04/20 小計を含めた金額を印字するように変更
                        if (this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.UchiZei ||
                            this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.UchiComi)
                        {
                            // Under UchiZei or UchiComi the slip total includes tax and Hoseigaku;
                            // for other settings only Gokei is shown, always inside parentheses.
                            args.NewValue = "(" + ClTool.GetDisplayString((entity.Gokei + entity.SotoZeiGokei + entity.Hoseigaku), Digit.Zero, NumericEditType.NegativeValue, false, false) + ")";
                        }
                        else
                        {
                            args.NewValue = "(" + ClTool.GetDisplayString(entity.Gokei, Digit.Zero, NumericEditType.NegativeValue, false, false) + ")";
                        }
                    }
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiKingaku)
                {
                    //期間計金額の印字　2012/12/04　財開対応
                    args.NewValue = this.ReportController.EditDispKikankeiKingakuKomoku(entity, false);
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.KikanKeiZei)
                {
                    //期間計金額の消費税項目出力
                    args.NewValue = this.ReportController.EditDispKikankeiKingakuKomokuZeiRow(entity, false);
                }
                else if (entity.DataKubun == BEH5100.DataKubunType.NonyusakikeiSumi)
                {
                    // NonyusakikeiSumi rows show Gokei plus SotoZeiGokei with a trailing space.
                    args.NewValue = ClTool.GetDisplayString((entity.Gokei + entity.SotoZeiGokei), Digit.Zero, NumericEditType.NegativeValue, false, false) + " ";
                }
            }
            else if (args.Name == "ZeiRitsu_KeigenZeiRitsuMarkCell")
            {
                // 税率が設定されている売上明細行のみ処理する
                if (entity.DataKubun == BEH5100.DataKubunType.Meisai &&
                    entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage &&
                    entity.ZeiRitsu != 0 &&
                    entity.MasterKubun != MasterType.Syohizei)
                {
                    // With IsZeiRitsu set, the rate is shown and, if IsKeigenZeiritsuMark is also
                    // set, followed by the mark or a full-width space on non-reduced rows.
                    if (this.ReportController.CurrentCondition.IsZeiRitsu)
                    {
                        //数値は全て右寄せで出力
                        args.NewValue = ClTool.GetDisplayString(entity.ZeiRitsu, Digit.Zero, NumericEditType.Zeiritu, false, false);

                        if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                        {
                            string keigenMark = (entity.ZeiSyubetsu == TaxKind.KeigenZeiritsu ? this.ReportController.SysInfo.KeigenZeiritsuMark :
                                                        //空白は全角空白
                                                        "　");
                            args.NewValue = args.NewValue?.ToString() + keigenMark;
                        }
                    }
                    else if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                    {
                        // With only the mark shown, a row cell is created when none exists, so
                        // left alignment can be set for this row alone.
                        if (args.RowCell == null)
                        {
                            //カスタマイズセルを使用する
                            args.RowCell = new TormetoRowCell(args.Name);
                            args.RowCell.Style = TormetoColumnStyle.NewRowStyle();
                        }

                        //左寄せ設定
                        args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                        // The cell then holds the mark for KeigenZeiritsu rows and an empty string
                        // for all others.
                        args.NewValue = entity.ZeiSyubetsu == TaxKind.KeigenZeiritsu ? this.ReportController.SysInfo.KeigenZeiritsuMark :
                                                    string.Empty;
                    }
                }
            }
        }

        /// <summary>ズーム画面呼出処理を実装する。</summary>
        protected override void ExecuteZoom(int row)
        {
            // The base zoom runs first, then the row's own screen is opened from m_DisplayEntity.
            base.ExecuteZoom(row);

            //対象明細行のデータを取得する
            BEH5100 entity = this.m_DisplayEntity[row];
            // ZoomRowData chooses the screen by slip type.
            ZoomRowData(entity);

        }

        /// <summary>ズーム画面の表示が可能か判定する。</summary>
        protected override bool GetZoomEnabled()
        {
            // The base check must pass before the selected row's kind is looked at.
            if (!base.GetZoomEnabled())
            {
                return false;
            }

            // SelectedArea.Y is used as the row index; InitializeMainView sets row selection with
            // single select, so the area covers one row.
            Rectangle rect = this.PelrinixInquiryTable.ViewMain.SelectedArea;
            int i = rect.Y;
            BEH5100.DataKubunType kubun = m_DisplayEntity[i].DataKubun;

            // Only detail, tax, slip-total and direct-delivery rows can zoom; totals and captions
            // cannot.
            if (kubun == BEH5100.DataKubunType.Meisai ||
                kubun == BEH5100.DataKubunType.ZeiRow ||
                kubun == BEH5100.DataKubunType.ChookeiTsuchi ||
                kubun == BEH5100.DataKubunType.Chokusoki)
            {
                return true;
            }
            return false;
        }

        /// <summary>選択行のズーム画面を表示する</summary>
        private void ZoomRowData(BEH5100 entity)
        {
            // Payment rows open "H6100" and sales rows open "H4100", each passing the row's Id and
            // true; any other slip type opens nothing.
            if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin)
            {
                this.ReportController.CallLaunchClient("H6100", entity.Id, true);
            }
            else if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.SyohinUriage)
            {
                this.ReportController.CallLaunchClient("H4100", entity.Id, true);

            }

        }
        #endregion

        /// <summary>使用中のリソースをすべてクリーンアップする。</summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container handed to the controller is disposed only on an explicit dispose,
            // before the base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The first panel holds the customer code, name, closing day and billing period labels.
        /// </summary>
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabeledLabelTcd;
        private TORMETO.Controls.TormetoLabel LabelTmsMei;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelShimebi;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelSeikyuKiakn;
        /// <summary>
        /// The second panel holds the seven amount labels filled by SetSeikyuKingaku.
        /// </summary>
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelSeikyuKingaku;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelNyukingaku;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelKurikoshiKingaku;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelUriagedaka;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelSyohizeiTo;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelZeikomiUriage;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel LabelSashihikiZandaka;

        /// <summary>
        /// Builds the two label panels and places them in panel2 above the inquiry table; the
        /// panels, table, calc button and function bar inherited from the base are only resized or
        /// moved here, and the X and digit placeholder texts are replaced by
        /// InitializeFormItemValues.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.LabeledLabelTcd = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelTmsMei = new TORMETO.Controls.TormetoLabel();
            this.LabelShimebi = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelSeikyuKiakn = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();

            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.LabelSeikyuKingaku = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelNyukingaku = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelKurikoshiKingaku = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelUriagedaka = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelSyohizeiTo = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelZeikomiUriage = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabelSashihikiZandaka = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();


            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();

            // PelrinixInquiryTable
            this.PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(5, 22, 5, 5);
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(783, 290);
            this.PelrinixInquiryTable.SplitterDistance = 160;   // ツリーを非表示にしたときの分割線を保存する。
            this.PelrinixInquiryTable.TreeViewVisible = false;

            // tormetoPanel1
            this.tormetoPanel1.Size = new System.Drawing.Size(804, 418);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 19, 0, 0); //19に設定（請求書Pinポイント）
            this.panel2.Size = new System.Drawing.Size(783, 105);
            this.panel2.TabIndex = 26;
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(699, 0);   //【24/04/01修正】415, 0 → 699, 0

            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 116);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0, 28, 0, 0);
            this.panelInquiryTable.Size = new System.Drawing.Size(783, 290);
            this.panelInquiryTable.TabIndex = 25;

            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 484);  //【24/04/01修正】 452 → 484
            this.FunctionBar.Size = new System.Drawing.Size(804, 24);

            // FunctionZoom
            this.FunctionZoom.Visible = true;

            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledLabelTcd);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelTmsMei);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelShimebi);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelSeikyuKiakn);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(573, 40);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;

            // 
            // LabeledLabelTcd
            // 
            this.LabeledLabelTcd.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelTcd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelTcd.LabelText = "得意先コード";
            this.LabeledLabelTcd.LabelTextTextBoxBorder = true;
            this.LabeledLabelTcd.LabelTopAlign = true;
            this.LabeledLabelTcd.Location = new System.Drawing.Point(0, 0);
            this.LabeledLabelTcd.MaxLabelLength = 15;
            this.LabeledLabelTcd.MaxTextLength = 15;
            this.LabeledLabelTcd.Name = "LabeledLabelTcd";
            this.LabeledLabelTcd.Size = new System.Drawing.Size(90, 40);
            this.LabeledLabelTcd.TabIndex = 0;
            this.LabeledLabelTcd.TabStop = false;
            this.LabeledLabelTcd.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabeledLabelTcd.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // 
            // LabelTmsMei
            // 
            this.LabelTmsMei.BasedCharacter = false;
            this.LabelTmsMei.Location = new System.Drawing.Point(95, 0);
            this.LabelTmsMei.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelTmsMei.MaxLine = 2;
            this.LabelTmsMei.MaxTextLength = 42;
            this.LabelTmsMei.Name = "LabelTmsMei";
            this.LabelTmsMei.Size = new System.Drawing.Size(252, 40);
            this.LabelTmsMei.TabIndex = 13;
            this.LabelTmsMei.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX\r\nXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this.LabelTmsMei.TextBoxBorder = true;
            this.LabelTmsMei.UseMnemonic = false;
            // 
            // LabelShimebi
            // 
            this.LabelShimebi.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelShimebi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelShimebi.LabelText = "締日";
            this.LabelShimebi.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShimebi.LabelTextTextBoxBorder = true;
            this.LabelShimebi.LabelTopAlign = true;
            this.LabelShimebi.Location = new System.Drawing.Point(358, 0);
            this.LabelShimebi.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.LabelShimebi.MaxLabelLength = 6;
            this.LabelShimebi.MaxTextLength = 6;
            this.LabelShimebi.Name = "LabelShimebi";
            this.LabelShimebi.Size = new System.Drawing.Size(36, 40);
            this.LabelShimebi.TabIndex = 14;
            this.LabelShimebi.TabStop = false;
            this.LabelShimebi.Text = "XX";
            this.LabelShimebi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShimebi.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelShimebi.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelSeikyuKiakn
            // 
            this.LabelSeikyuKiakn.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeikyuKiakn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeikyuKiakn.LabelText = "請求期間";
            this.LabelSeikyuKiakn.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSeikyuKiakn.LabelTextTextBoxBorder = true;
            this.LabelSeikyuKiakn.LabelTopAlign = true;
            this.LabelSeikyuKiakn.Location = new System.Drawing.Point(393, 0);
            this.LabelSeikyuKiakn.MaxLabelLength = 30;
            this.LabelSeikyuKiakn.MaxTextLength = 30;
            this.LabelSeikyuKiakn.Name = "LabelSeikyuKiakn";
            this.LabelSeikyuKiakn.Size = new System.Drawing.Size(180, 40);
            this.LabelSeikyuKiakn.TabIndex = 15;
            this.LabelSeikyuKiakn.TabStop = false;
            this.LabelSeikyuKiakn.Text = "XXXXXX/XX/XX～XXXXXX/XX/XX";
            this.LabelSeikyuKiakn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSeikyuKiakn.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelSeikyuKiakn.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelSeikyuKingaku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelNyukingaku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelKurikoshiKingaku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelUriagedaka);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelSyohizeiTo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelZeikomiUriage);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelSashihikiZandaka);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 40);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(708, 52);
            this.tormetoFlowLayoutPanel2.TabIndex = 20;
            // 
            // LabelSeikyuKingaku
            // 
            this.LabelSeikyuKingaku.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeikyuKingaku.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeikyuKingaku.LabelText = "前回請求額";
            this.LabelSeikyuKingaku.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSeikyuKingaku.LabelTextTextBoxBorder = true;
            this.LabelSeikyuKingaku.LabelTopAlign = true;
            this.LabelSeikyuKingaku.Location = new System.Drawing.Point(0, 12);
            this.LabelSeikyuKingaku.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelSeikyuKingaku.MaxLabelLength = 17;
            this.LabelSeikyuKingaku.MaxTextLength = 17;
            this.LabelSeikyuKingaku.Name = "LabelSeikyuKingaku";
            this.LabelSeikyuKingaku.Size = new System.Drawing.Size(102, 40);
            this.LabelSeikyuKingaku.TabIndex = 12;
            this.LabelSeikyuKingaku.TabStop = false;
            this.LabelSeikyuKingaku.Text = "123456789012345";
            this.LabelSeikyuKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelSeikyuKingaku.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelSeikyuKingaku.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabelNyukingaku
            // 
            this.LabelNyukingaku.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelNyukingaku.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelNyukingaku.LabelText = "入金額";
            this.LabelNyukingaku.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelNyukingaku.LabelTextTextBoxBorder = true;
            this.LabelNyukingaku.LabelTopAlign = true;
            this.LabelNyukingaku.Location = new System.Drawing.Point(101, 12);
            this.LabelNyukingaku.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelNyukingaku.MaxLabelLength = 17;
            this.LabelNyukingaku.MaxTextLength = 17;
            this.LabelNyukingaku.Name = "LabelNyukingaku";
            this.LabelNyukingaku.Size = new System.Drawing.Size(102, 40);
            this.LabelNyukingaku.TabIndex = 13;
            this.LabelNyukingaku.TabStop = false;
            this.LabelNyukingaku.Text = "123456789012345";
            this.LabelNyukingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelNyukingaku.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelNyukingaku.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            // LabelUriagedaka
            // 
            this.LabelUriagedaka.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelUriagedaka.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelUriagedaka.LabelText = "売上高";
            this.LabelUriagedaka.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelUriagedaka.LabelTextTextBoxBorder = true;
            this.LabelUriagedaka.LabelTopAlign = true;
            this.LabelUriagedaka.Location = new System.Drawing.Point(303, 12);
            this.LabelUriagedaka.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelUriagedaka.MaxLabelLength = 17;
            this.LabelUriagedaka.MaxTextLength = 17;
            this.LabelUriagedaka.Name = "LabelUriagedaka";
            this.LabelUriagedaka.Size = new System.Drawing.Size(102, 40);
            this.LabelUriagedaka.TabIndex = 15;
            this.LabelUriagedaka.TabStop = false;
            this.LabelUriagedaka.Text = "123456789012345";
            this.LabelUriagedaka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelUriagedaka.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelUriagedaka.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            // LabelZeikomiUriage
            // 
            this.LabelZeikomiUriage.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelZeikomiUriage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelZeikomiUriage.LabelText = "税込売上";
            this.LabelZeikomiUriage.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelZeikomiUriage.LabelTextTextBoxBorder = true;
            this.LabelZeikomiUriage.LabelTopAlign = true;
            this.LabelZeikomiUriage.Location = new System.Drawing.Point(505, 12);
            this.LabelZeikomiUriage.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelZeikomiUriage.MaxLabelLength = 17;
            this.LabelZeikomiUriage.MaxTextLength = 17;
            this.LabelZeikomiUriage.Name = "LabelZeikomiUriage";
            this.LabelZeikomiUriage.Size = new System.Drawing.Size(102, 40);
            this.LabelZeikomiUriage.TabIndex = 17;
            this.LabelZeikomiUriage.TabStop = false;
            this.LabelZeikomiUriage.Text = "123456789012345";
            this.LabelZeikomiUriage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelZeikomiUriage.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelZeikomiUriage.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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

            // H5200InvoiceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 530); //【24/04/01修正】 498 → 530
            this.EditCopyPasteVisible = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(785, 488);   //【24/04/01修正】 452 → 488
            this.Name = "H5200InvoiceDialog";
            this.PrintSupport = false;
            this.ProgressBarVisible = true;
            this.ShowCoditionVisible = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SplitterDistance = 160;
            this.Text = "請求一覧表（請求書）";
            this.ZoomVisible = true;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
