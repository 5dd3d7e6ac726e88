using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    /// <summary>
    /// Most members here override members of the report view form base, so when they run is decided
    /// by that base class and not by this one; the form adds the customer code entry, the summary
    /// labels and the per-cell formatting of the result grid.
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// 得意先情報
        /// </summary>
        private BEH5100TokuisakiInfo m_BETokuisakiInfo;

        #region  フィールド

        /// <summary>
        /// 表示用一覧データ
        /// </summary>
        private System.Collections.Generic.List<BEH5100> m_DisplayEntity;

        /// <summary>
        /// 個々照会データ件数
        /// </summary>
        private Int32 m_Kensu;

        /// <summary>
        /// 金額と内訳の個々照会データリスト
        /// </summary>
        private System.Collections.Generic.List<BEH5100Header> TanpyoSeikyusakiList { get; set; }

        #endregion

        #region  コンポーネント デザイナで生成されたコード
        #region  プロパティ
        /// <summary>
        /// 入力値検証 
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// ビジネスロジック処理への参照を取得します。
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get
            {
                // The base class holds the document under its own type; this cast assumes it is
                // this namespace's ViewDocument, and any other type would throw
                // InvalidCastException on first access.
                return (ViewDocument)(base.ViewDocument);
            }
        }

        /// <summary>
        /// コントローラへの参照を取得／設定します。
        /// </summary>
        internal new ReportController ReportController
        {
            get
            {
                // Same cast pattern as ViewDocument: every call site in this form relies on the
                // controller being this namespace's ReportController, which the constructor
                // installs.
                return (ReportController)(base.ReportController);
            }
            set
            {
                // Storing through the base property means base-class code and this form share one
                // controller instance.
                base.ReportController = value;
            }
        }
        #endregion

        #region  コード
        /// <summary>
        /// MainFormクラスのコンストラクタです。
        /// </summary>
        public MainForm()
        {
            //初期化
            this.m_DisplayEntity = new System.Collections.Generic.List<BEH5100>();

            //この呼び出しはデザイナで必要です。
            this.InitializeComponent();

            //InitializeComponent() 呼び出しの後で初期化を追加します。
            if (this.components == null)
            {
                // The designer creates no container when the form has no components, but the
                // controller below is given this container, so one is made here; Dispose later
                // disposes it.
                this.components = new System.ComponentModel.Container();
            }

            //コントローラの作成
            this.ReportController = new ReportController(this, this.components);
            // Every change to the customer code text now runs the base ReCalcValue_Changed
            // handler; this subscription has to come after InitializeComponent, because CodeSetTms
            // does not exist before then.
            CodeSetTms.CodeTextChanged += ReCalcValue_Changed;
        }

        /// <summary>
        /// 表示項目の初期化処理
        /// </summary>
        protected override void InitializeView()
        {
            // The base initialization runs first, and then the seven columns are added in a fixed
            // order.
            base.InitializeView();

            //ツリービューを非表示にする
            PelrinixInquiryTable.TreeViewVisible = false;

            #region 列ヘッダ
            // Header columns are added in position order 0 to 6, and SetKeyHeadName relabels
            // positions 2 to 6 by index, so inserting or reordering a column here shifts which
            // heading each label lands on.
            TormetoColumn hColHizuke = new TormetoColumn("ColHizuke");
            // The heading texts set here are only initial values; SetKeyHeadName below overwrites
            // positions 2 to 6 to match the current style.
            TormetoCell hHizukeCell = this.CreateCellFixText("HizukeCell", "年月日");
            hColHizuke.Cells.Add(hHizukeCell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColHizuke);

            TormetoColumn hColDenpyoNo = new TormetoColumn("ColDenpyoNo");
            TormetoCell hDenpyoNoCell = this.CreateCellFixText("DenpyoNoCell", "伝票No");
            hColDenpyoNo.Cells.Add(hDenpyoNoCell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColDenpyoNo);

            TormetoColumn hColTekiyo = new TormetoColumn("ColTekiyoHinmei");
            TormetoCell hTekiyoCell = this.CreateCellFixText("TekiyoHinmeiCell", "摘要");
            hColTekiyo.Cells.Add(hTekiyoCell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColTekiyo);

            TormetoColumn hColUriageKingaku = new TormetoColumn("ColUriageKingaku");
            TormetoCell hUriageKingakuCell = this.CreateCellFixText("UriageKingakuCell", "売上");
            hColUriageKingaku.Cells.Add(hUriageKingakuCell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColUriageKingaku);

            TormetoColumn hColSyohizei = new TormetoColumn("ColSyohizei");
            TormetoCell hSyohizeiCell = this.CreateCellFixText("SyohizeiCell", "消費税等");
            hColSyohizei.Cells.Add(hSyohizeiCell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColSyohizei);

            TormetoColumn hColKingaku = new TormetoColumn("ColKingaku");
            TormetoCell hKingakuCell = this.CreateCellFixText("KingakuCell", "税込金額");
            hColKingaku.Cells.Add(hKingakuCell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColKingaku);

            // This is the tax rate and reduced-rate mark column; SetColWidths sets its width to 0
            // unless the condition asks for the rate or the mark and the style is Detail or
            // TokuisakiDetail.
            TormetoColumn hColZeiRitsu_KeigenZeiRitsuMark = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell hZeiRitsu_KeigenZeiRitsuMarkCell = this.CreateCellFixText("ZeiRitsu_KeigenZeiRitsuMarkCell", "税率");
            hColZeiRitsu_KeigenZeiRitsuMark.Cells.Add(hZeiRitsu_KeigenZeiRitsuMarkCell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColZeiRitsu_KeigenZeiRitsuMark);

            // This call must come after all seven header columns exist, because it indexes
            // HeadColumns[2] through HeadColumns[6] directly.
            SetKeyHeadName(this.ReportController.CurrentCondition.SeikyuYoshikiType);

            // Head and body columns are marked resizable separately, so both calls are needed.
            this.SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);
            #endregion

            #region 行ヘッダ

            // Body columns reuse the head column names, because SetColWidths and PutColWidths look
            // up HeadColumns and BodyColumns by the same name.
            TormetoColumn bColHizuke = new TormetoColumn("ColHizuke");
            // The date column gets a number-style cell, although ViewMain_DemandCellData supplies
            // the date as text built by KomokuEdit.EditDate.
            TormetoCell bHizukeCell = this.CreateCellNumber("HizukeCell");
            bColHizuke.Cells.Add(bHizukeCell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bColHizuke);

            TormetoColumn bColDenpyoNo = new TormetoColumn("ColDenpyoNo");
            // StringAlignment.Far right-aligns slip numbers and, in the following columns, the
            // amounts; the trailing spaces that ViewMain_DemandCellData appends keep the values
            // off the right edge.
            TormetoCell bDenpyoNoCell = this.CreateCellText("DenpyoNoCell", StringAlignment.Far);
            bColDenpyoNo.Cells.Add(bDenpyoNoCell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bColDenpyoNo);

            TormetoColumn bColTekiyo = new TormetoColumn("ColTekiyoHinmei");
            TormetoCell bTekiyoCell = this.CreateCellText("TekiyoHinmeiCell");
            bColTekiyo.Cells.Add(bTekiyoCell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bColTekiyo);

            TormetoColumn bColUriageKingaku = new TormetoColumn("ColUriageKingaku");
            TormetoCell bUriageKingakuCell = this.CreateCellText("UriageKingakuCell", StringAlignment.Far);
            bColUriageKingaku.Cells.Add(bUriageKingakuCell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bColUriageKingaku);

            TormetoColumn bColSyohizei = new TormetoColumn("ColSyohizei");
            TormetoCell bSyohizeiCell = this.CreateCellText("SyohizeiCell", StringAlignment.Far);
            bColSyohizei.Cells.Add(bSyohizeiCell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bColSyohizei);

            TormetoColumn bColKingaku = new TormetoColumn("ColKingaku");
            TormetoCell bKingakuCell = this.CreateCellText("KingakuCell", StringAlignment.Far);
            bColKingaku.Cells.Add(bKingakuCell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bColKingaku);

            TormetoColumn bColZeiRitsu_KeigenZeiRitsuMark = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            // The default alignment set here can be overridden per row: when only the reduced-rate
            // mark is shown, ViewMain_DemandCellData switches that row's cell to Near.
            TormetoCell bZeiRitsu_KeigenZeiRitsuMarkCell = this.CreateCellNumber("ZeiRitsu_KeigenZeiRitsuMarkCell");
            bColZeiRitsu_KeigenZeiRitsuMark.Cells.Add(bZeiRitsu_KeigenZeiRitsuMarkCell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bColZeiRitsu_KeigenZeiRitsuMark);

            // Body columns get the same user-resize setting as the head columns so that both rows
            // of the grid behave alike.
            this.SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);
            #endregion
        }

        /// <summary>
        /// データの表示更新
        /// </summary>
        private void UpdateViewData()
        {
            //表示用のリストを初期化
            m_DisplayEntity.Clear();

            //既存の行を削除（必ずDataRowCount = 0を最初に行う）
            PelrinixInquiryTable.ViewMain.Rows.Clear();
            // Clearing m_DisplayEntity and the rows before refilling means that running this twice
            // on the same result gives the same display rather than doubled rows.
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            //表示用リストへ追加
            m_DisplayEntity.AddRange(ViewDocument.H5100Result.Where(be => be.DataKubun != BEH5100.DataKubunType.SeikyusakiHeading).ToList());
            //件数・表示フィルタ
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count;
            // DataRowCount was just set to the list's count, and the grid asks
            // ViewMain_DemandCellData for every cell by row index into m_DisplayEntity. For
            // example, ten result rows with one SeikyusakiHeading row give nine display rows and
            // DataRowCount 9, and the headings row never reaches the grid.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ScrollBarEndMove);
            // The redraw comes last, so the grid pulls cell data only after the list and the row
            // count agree.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>
        /// プレビューメニューと関連ツールバー項目の有効/無効を設定します。
        /// </summary>
        /// <param name="enable">                 
        /// 有効にする場合はtrue
        /// 無効にする場合はfalse
        /// </param>
        private void SetEnablePreview(Boolean enable)
        {
            // The search includes child menus (true), and only the first match is changed; if no
            // item has this name, the menu is left alone.
            ToolStripItem[] items = this.MainMenu.Items.Find("FileItemPrintPreview", true);
            if (0 < items.Length)
            {
                items[0].Enabled = enable;
            }

            // The tool bar is searched by a different item name than the menu, so both lookups are
            // needed to keep the two controls in step.
            ToolStripItem[] tools = this.ToolBar.Items.Find("ToolItemPreview", true);
            if (0 < tools.Length)
            {
                tools[0].Enabled = enable;
            }

            // The view form base has no preview key (the table form's is named "プレビュー"); like the menu and tool items
            // above, it is set only when the form has one.
            TormetoFunctionCommand preview = (TormetoFunctionCommand)this.FunctionBar.Commands.Find(command => command.Text == "プレビュー");
            if (preview != null)
            {
                preview.Enabled = enable;
            }
        }

        /// <summary>
        /// 印刷メニューと関連ツールバー項目の有効/無効を設定します。
        /// </summary>
        /// <param name="enable">                 
        /// 有効にする場合はtrue
        /// 無効にする場合はfalse
        /// </param>
        private void SetEnablePrint(Boolean enable)
        {
            // The print menu, tool bar and function key are switched together, so all three entry
            // points to OnFilePrint agree.
            ToolStripItem[] items = this.MainMenu.Items.Find("FileItemPrint", true);
            if (0 < items.Length)
            {
                items[0].Enabled = enable;
            }

            // The tool item is found by name; a form without it only skips this step.
            ToolStripItem[] tools = this.ToolBar.Items.Find("ToolItemPrint", true);
            if (0 < tools.Length)
            {
                tools[0].Enabled = enable;
            }

            ((TormetoFunctionCommand)this.FunctionBar.Commands.Find(command => command.Text == "印刷")).Enabled = enable;
        }

        /// <summary>
        /// 印刷プロパティ設定メニューと関連ツールバー項目の有効/無効を設定します。
        /// </summary>
        /// <param name="enable">                 
        /// 有効にする場合はtrue
        /// 無効にする場合はfalse
        /// </param>
        private void SetEnablePrintSetting(Boolean enable)
        {
            // Print settings have a menu and a tool item but no function key, so only two controls
            // are changed here.
            ToolStripItem[] items = this.MainMenu.Items.Find("FileItemPrintSet", true);
            if (0 < items.Length)
            {
                items[0].Enabled = enable;
            }

            ToolStripItem[] tools = this.ToolBar.Items.Find("ToolItemPrintSetting", true);
            if (0 < tools.Length)
            {
                tools[0].Enabled = enable;
            }
        }
            /// <summary>
        /// 再計算対象の値が変更された時に呼び出されます。
        /// </summary>
        protected override void OnReCalcValueChanged()
        {

            // The grid is cleared only when it currently shows data; the labels and output
            // commands below are reset either way.
            if (this.IsDisplayData())
            {
                //明細表を消去します。
                this.ClearView(false);
            }

            // All three output commands stay disabled until ViewCompleted enables them again for a
            // finished, uncancelled result.
            this.SetEnablePrint(false);
            this.SetEnablePrintSetting(false);
            this.SetEnablePreview(false);

            // These are the seven labels that SetSeikyuKingaku fills, so none of them shows
            // figures from a previous customer after a change.
            LabelSeikyuKingaku.Text = "";
            LabelNyukingaku.Text = "";
            LabelKurikoshiKingaku.Text = "";
            LabelUriagedaka.Text = "";
            LabelSyohizeiTo.Text = "";
            LabelZeikomiUriage.Text = "";
            LabelSashihikiZandaka.Text = "";
        }
        /// <summary>
        /// Preview runs in a fixed order: permission check, form validation, reading form values,
        /// then SetOutputConditionProp, so that the output properties are set only after the form
        /// values have been read.
        /// </summary>
        protected override void OnFilePreview()
        {
            //帳票権限があるかチェック
            if (!this.ReportController.HasPermission(PelrinixPermTypes.Ripor))
            {
                // Without the report permission the preview simply does nothing; whatever message
                // the user sees comes from HasPermission itself.
                return;
            }
            // A failed validation stops the preview before any form values are copied into the
            // condition.
            if (!this.ValidateFormItemValues())
            {
                return;
            }
            // Form values are read before SetOutputConditionProp, which runs next.
            this.RetrieveFormItemValues();
            this.ReportController.SetOutputConditionProp();
            //プレビューを表示
            this.ReportController.ShowPreviewDialog(this);
        }

        /// <summary>
        /// 終了クリック時にイベントで呼び出されます。
        /// </summary>
        /// <param name="e">
        /// イベント引数 System.ComponentModel.CancelEventArgs が渡されます。
        /// </param>
        protected override void OnClosing(CancelEventArgs e)
        {
            //個別照会した得意先の出力が完了していない場合は、印刷出力を確認する
            if (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Gokei ||
                (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiGokei))
            {
                // The && chain short-circuits, so the question is asked only when the style number
                // is 4 to 9 and at least one header has been queued (m_Kensu not 0); answering No
                // lets the close go ahead with the queue untouched.
                if (this.ReportController.CurrentCondition.SeikyuYoshiki >= 4 &&
                    this.ReportController.CurrentCondition.SeikyuYoshiki <= 9 &&
                    this.m_Kensu != 0 &&
                    TormetoMessageBox.ShowQuestion(this, "今まで個別照会した得意先の出力が完了しておりません。\r\n印刷出力しますか。", this.ReportController.Title, true))
                {
                    // The controller prints from the queued headers, not just from the header on
                    // screen.
                    this.ReportController.SeikyusakiList = this.TanpyoSeikyusakiList;
                    // IsGamenPrintTanpyo is true only while the output dialog is open and is reset
                    // right after it, whatever the dialog's outcome.
                    this.ReportController.IsGamenPrintTanpyo = true;
                    this.ReportController.SetOutputConditionProp();
                    this.ReportController.ShowOutputConditionDialog(this);
                    this.ReportController.IsGamenPrintTanpyo = false;

                    // IsOutputPrintTanpyo is read after the dialog returns; true means the queued
                    // output ran, so the counter and the flag are both reset.
                    if (this.ReportController.IsOutputPrintTanpyo)
                    {
                        this.m_Kensu = 0;
                        this.ReportController.IsOutputPrintTanpyo = false;
                    }
                    else
                    {
                        // If the user agreed to print but no output took place, the close is
                        // cancelled so that the queued headers are kept.
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // The base close is reached when the style does not qualify, when nothing is queued,
            // when the user answers No, or after a completed output.
            base.OnClosing(e);
        }

        /// <summary>
        /// 条件メニュー押下時に呼び出されます。
        /// </summary>
        protected override void OnEditCondition()
        {
            //個別照会した得意先の出力が完了していない場合は、印刷出力を確認する
            if (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Gokei ||
                (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiGokei))
            {
                // Same test as in OnClosing, except that here the question is asked inside the
                // block, so a No answer can be handled as well.
                if (this.ReportController.CurrentCondition.SeikyuYoshiki >= 4 &&
                    this.ReportController.CurrentCondition.SeikyuYoshiki <= 9 &&
                    this.m_Kensu != 0)
                {
                    // Yes opens the output dialog for the queued headers, in the same steps as
                    // OnClosing.
                    if (TormetoMessageBox.ShowQuestion(this, "今まで個別照会した得意先の出力が完了しておりません。\r\n印刷出力しますか。", this.ReportController.Title, true))
                    {
                        this.ReportController.SeikyusakiList = this.TanpyoSeikyusakiList;
                        this.ReportController.IsGamenPrintTanpyo = true;
                        this.ReportController.SetOutputConditionProp();
                        this.ReportController.ShowOutputConditionDialog(this);
                        this.ReportController.IsGamenPrintTanpyo = false;

                        if (this.ReportController.IsOutputPrintTanpyo)
                        {
                            this.m_Kensu = 0;
                            this.ReportController.IsOutputPrintTanpyo = false;
                        }
                        else
                        {
                            // Returning here skips base.OnEditCondition, so the condition screen
                            // does not open while the queued output is still pending.
                            return;
                        }
                    }
                    else
                    {
                        // Answering No throws the queue away: the counter goes back to 0, so the
                        // next queued print in OnFilePrint starts a fresh TanpyoSeikyusakiList.
                        this.ReportController.IsGamenPrintTanpyo = false;
                        this.m_Kensu = 0;
                        this.ReportController.IsOutputPrintTanpyo = false;
                    }
                }
            }

            // Reached after a completed output, after a No answer, or when nothing is queued.
            base.OnEditCondition();
        }

        /// <summary>
        /// 一覧表作成メニュー押下時に呼び出されます。
        /// </summary>
        protected override void OnFilePrint()
        {
            //帳票権限があるかチェック
            if (!this.ReportController.HasPermission(PelrinixPermTypes.Ripor))
            {
                // Printing needs the same report permission as preview; without it nothing
                // happens.
                return;
            }
            // Validation failure stops printing before any condition values change.
            if (!this.ValidateFormItemValues())
            {
                return;
            }
            // Form values are read before anything else in printing uses the condition.
            this.RetrieveFormItemValues();
            // IsGamenToPrint is set for every print from this screen, both on the queued path and
            // on the ordinary path.
            this.ReportController.BeH5100PrintProp.IsGamenToPrint = true;
            //合計・得意先合計の場合
            if (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Gokei ||
                (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiGokei))
            {
                // Styles 4 to 9 under Gokei or TokuisakiGokei do not open the output dialog
                // straight away; they go through the individual output dialog and the queue.
                if (this.ReportController.CurrentCondition.SeikyuYoshiki >= 4 && this.ReportController.CurrentCondition.SeikyuYoshiki <= 9)
                {
                    // videoKensu is the extra count added per queued header: 0 normally, 1 when a
                    // copy is printed together with it.
                    Int32 videoKensu = 0;

                    //控えを同時印刷する場合の加算枚数
                    if (this.ReportController.CurrentCondition.IsDojiInsatsuHikae)
                    {
                        // With IsDojiInsatsuHikae each queued header counts twice toward m_Kensu.
                        videoKensu = 1;
                    }

                    // The using block disposes the dialog on every path out, including the early
                    // return when it is cancelled.
                    using (H5100TanpyoGokeiKobetsuOutputDialog dialog = new H5100TanpyoGokeiKobetsuOutputDialog())
                    {
                        // Cancelling the dialog leaves both the queue and m_Kensu as they were.
                        if (dialog.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                        // A zero counter means any earlier queue was printed or thrown away, so a
                        // new list is started instead of adding to the old one.
                        if (this.m_Kensu == 0)
                        {
                            this.TanpyoSeikyusakiList = new System.Collections.Generic.List<BEH5100Header>();
                        }
                        // The header of the customer now on screen is queued; queuing the same
                        // customer twice adds it twice.
                        this.TanpyoSeikyusakiList.Add(this.ReportController.SeikyusakiHeader);
                        // m_Kensu counts queued entries plus copies, not list entries. Starting
                        // from 0 with copies on, one print gives 0+1+1 = 2 and a second gives 4,
                        // while TanpyoSeikyusakiList holds 2 headers.
                        this.m_Kensu = this.m_Kensu + 1 + videoKensu;

                        // The operation log is written when a header is queued, before it is known
                        // whether output follows now.
                        this.ReportController.WriteOperationLog(base.CallerId, this.ReportController.CurrentCondition, this.ReportController.BeH5100PrintProp);
                        // Index 0 only queues the header; any other choice opens the output dialog
                        // at once for the whole queue, in the same steps as OnClosing.
                        if (dialog.RadioButtonSelectIndex != 0)
                        {
                            this.ReportController.SeikyusakiList = this.TanpyoSeikyusakiList;
                            this.ReportController.IsGamenPrintTanpyo = true;
                            this.ReportController.SetOutputConditionProp();
                            this.ReportController.ShowOutputConditionDialog(this);
                            this.ReportController.IsGamenPrintTanpyo = false;

                            // Only a completed output resets the counter; if it did not complete,
                            // the header stays queued for the next prompt.
                            if (this.ReportController.IsOutputPrintTanpyo)
                            {
                                this.m_Kensu = 0;
                                this.ReportController.IsOutputPrintTanpyo = false;
                            }
                        }
                    }

                    // This return keeps the queued path from also falling through to the ordinary
                    // output dialog below.
                    return;
                }
            }

            //印刷条件画面を起動
            this.ReportController.SetOutputConditionProp();
            // All other styles go straight to the output condition dialog with the current
            // condition.
            this.ReportController.ShowOutputConditionDialog(this);
        }

        /// <summary>
        /// SetKeyHeadName
        /// </summary>
        /// <param name="yoshiki"></param>
        public void SetKeyHeadName(YoshikiType yoshiki)
        {
            // Only positions 2 to 6 are relabelled; positions 0 and 1 (date and slip number) keep
            // the labels from InitializeView.
            switch (yoshiki)
            {
                // Both detail styles show product, quantity, unit price and amount, matching the
                // Detail branches of ViewMain_DemandCellData that put Suryo, Tanka and Genkin in
                // these columns.
                case YoshikiType.Detail:            //個別照会
                case YoshikiType.TokuisakiDetail:   //得意先個別照会
                    //品名、数量、単価、金額
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[2].Cells[0].CellStyle.FixText = "品名";
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[3].Cells[0].CellStyle.FixText = "数量";
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[4].Cells[0].CellStyle.FixText = "単価";
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[5].Cells[0].CellStyle.FixText = "金額";
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[6].Cells[0].CellStyle.FixText = "税率";
                    break;
                // The four sales and total styles relabel positions 2 to 5 only; position 6 keeps
                // its current text, and SetColWidths gives that column width 0 for these styles.
                case YoshikiType.Uriage:            //売上高
                case YoshikiType.Gokei:             //合計
                case YoshikiType.TokuisakiUriage:   //得意先売上高
                case YoshikiType.TokuisakiGokei:    //得意先合計
                    //摘要、売上、消費税等、税込金額
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[2].Cells[0].CellStyle.FixText = "摘要";
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[3].Cells[0].CellStyle.FixText = "売上";
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[4].Cells[0].CellStyle.FixText = "消費税等";
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[5].Cells[0].CellStyle.FixText = "税込金額";
                    break;
                // Any other style leaves all headings as they are.
                default:
                    break;
            }
        }

        /// <summary>
        /// 実行ボタン押下時に呼び出されます(得意先指定による絞込み)
        /// </summary>
        public override void ShowCondition()
        {
            // Code entry and the recalc button are enabled here; OnShown disables them, so they
            // stay unusable until the condition is shown.
            this.CodeSetTms.Enabled = true;
            this.ButtonCalc.Enabled = true;

            // A new customer info object discards the previously looked-up customer, so later
            // comparisons against its TokuisakiCode start from the new object's value.
            m_BETokuisakiInfo = new BEH5100TokuisakiInfo();
            this.ReportController.CurrentCondition.SeikyusakiCode = "";
            CodeSetTms.CodeText = "";
            // The code box's length limit comes from the system's customer code digit setting,
            // replacing the designer's MaxCodeLength value of 15 as the effective limit.
            CodeSetTms.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetTms.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            LabelTmsMei.Text = "";

            // Output stays disabled until a recalculation finishes in ViewCompleted.
            this.SetEnablePrint(false);
            this.SetEnablePrintSetting(false);
            this.SetEnablePreview(false);

            // The three Hon* forms all show the same label; a form with no case here leaves
            // LabelSeikyuKeitai with whatever text it already had.
            switch (this.ReportController.CurrentCondition.SeikyuKeitai)
            {
                case SeikyuSeisanKeitaiType.HonSeisan:
                case SeikyuSeisanKeitaiType.HonSeisanZaiko:
                case SeikyuSeisanKeitaiType.HonSeikyu:
                    LabelSeikyuKeitai.Text = "本発行";
                    break;
                case SeikyuSeisanKeitaiType.Saihakko:
                    LabelSeikyuKeitai.Text = "再発行";
                    break;
                case SeikyuSeisanKeitaiType.Karihakko:
                    LabelSeikyuKeitai.Text = "仮発行";
                    break;
                default:
                    break;
            }

            // A closing day of 0 shows as blank; any other value is padded to two digits, so 5
            // shows as "05".
            if (this.ReportController.CurrentCondition.SeikyuShimebi != 0)
            {
                LabelShimebi.Text = String.Format("{0:00}", this.ReportController.CurrentCondition.SeikyuShimebi);
            }
            else
            {
                LabelShimebi.Text = "";
            }
            // The period label is built by KomokuEdit.EditDateFromTo from the condition's from and
            // to dates, using the system's Nengo setting, and trimmed.
            LabelSeikyuKiakn.Text = KomokuEdit.EditDateFromTo(this.ReportController.CurrentCondition.SysInfo.Nengo, 1, this.ReportController.CurrentCondition.SeikyuKikanFrom, this.ReportController.CurrentCondition.SeikyuKikanTo).Trim();
            //請求金額
            LabelSeikyuKingaku.Text = "";
            LabelNyukingaku.Text = "";
            LabelKurikoshiKingaku.Text = "";
            //売上高等
            LabelUriagedaka.Text = "";
            LabelSyohizeiTo.Text = "";
            LabelZeikomiUriage.Text = "";
            LabelSashihikiZandaka.Text = "";

            // Headings are set before widths, because SetColWidths hides the tax column depending
            // on the same style value.
            this.SetKeyHeadName(this.ReportController.CurrentCondition.SeikyuYoshikiType);
            this.SetColWidths();

            // Focus goes to the code box, the first input the user needs.
            CodeSetTms.Focus();
        }

        /// <summary>
        /// SetColWidths
        /// </summary>
        protected override void SetColWidths()
        {

            // Each stored column item that has a matching head column sets both the head and the
            // body width; items whose name has no head column are skipped.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if ((PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null))
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
            }

            // 税率と軽減税率マーク
            if (!(this.ReportController.CurrentCondition.IsZeiRitsu || this.ReportController.CurrentCondition.IsKeigenZeiritsuMark) ||
                (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail || this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
            {
                // The tax column is hidden unless the rate or the mark is requested and the style
                // is Detail or TokuisakiDetail. For example, Gokei with IsZeiRitsu true is still
                // hidden, because the style test fails.
                PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0f;
            }
        }

        /// <summary>
        /// PutColWidths
        /// </summary>
        protected override void PutColWidths()
        {
            // Widths flow back from the grid into the stored column items, the reverse of
            // SetColWidths.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if ((PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null))
                {
                    // A width of 0, such as the hidden tax column's, is not written back, so that
                    // column's stored width is kept while it is hidden.
                    if ((PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != default(float)))
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
            }
        }

        /// <summary>
        /// ステータスバーのグリッド行数表示を更新
        /// </summary>
        protected override void UpdateRowCount()
        {
            //コントロールの出力プロパティを更新する
            this.StatusBar.Update();
        }

        /// <summary>
        /// 訂正・削除データチェックによるエラー情報を画面表示
        /// </summary>
        /// <param name="obj">
        /// 訂正・削除データチェックによるエラー情報が設定されたオブジェクト
        /// </param>
        protected override void DisplayConstraintError(Object obj)
        {
            // The base handling runs first; this form only adds the business error display for its
            // own result type.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<System.Collections.Generic.List<BEH5100>> result = obj as BusinessEntityResult<System.Collections.Generic.List<BEH5100>>;
            // Objects of any other type get only the base handling.
            if (result == null)
            {
                return;
            }
            // ShowBusinessError receives the typed BEH5100 result list.
            this.ShowBusinessError(result);
        }

        /// <summary>
        /// ビジネスロジック処理の完了通知
        /// </summary>
        /// <param name="cancel">
        /// ビジネスロジック処理がキャンセルされた場合はtrueが設定されます。
        /// </param>
        protected override void ViewCompleted(Boolean cancel, IViewDocument viewDocument)
        {
            // Completions from any other document are ignored, so a stale or foreign document
            // cannot change this screen.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            // viewDoc is the same object as this.ViewDocument here, because of the check above.
            ViewDocument viewDoc = viewDocument as ViewDocument;

            //プログレスバーを非表示にする
            this.ProgressBarVisible = false;
            // The status text is set before the cancel check, so a cancelled run still reports
            // that it was cancelled.
            this.StatusMessage.Text = (this.ViewDocument.Canceled) ? ClMessages.CanceledView : ClMessages.CompletedView;
            //キャンセルされた場合は、表示を行わない
            if (viewDoc.Canceled)
            {
                // On cancel, the output commands stay in the disabled state that ShowCondition or
                // OnReCalcValueChanged left them in.
                return;
            }

            //出力メニューと印刷プロパティ設定関連のコントロールの有効/無効を設定する
            this.SetEnablePrint(true);
            // Print and print settings are enabled for every completed result, even an empty one.
            this.SetEnablePrintSetting(true);

            //プレビューメニューと関連コントロールの有効/無効を設定する
            if (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Gokei ||
                (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiGokei))
            {
                // Styles 4 to 9 under the two total styles print through the queue in OnFilePrint,
                // so preview stays off for them; every other style gets preview.
                if (this.ReportController.CurrentCondition.SeikyuYoshiki >= 4 &&
                    this.ReportController.CurrentCondition.SeikyuYoshiki <= 9)
                {
                    this.SetEnablePreview(false);
                }
                else
                {
                    this.SetEnablePreview(true);
                }
            }
            else
            {
                this.SetEnablePreview(true);
            }

            // The summary labels are filled before the empty-result check, so they show even when
            // there are no rows.
            SetSeikyuKingaku();

            // With no rows the grid is not refreshed and focus returns to the code box.
            if (viewDoc.H5100Result.Count == 0)
            {
                CodeSetTms.Focus();
                return;
            }

            //グループビューにフォーカスを当てる
            this.PelrinixInquiryTable.ViewMain.TabStop = true;

            // The grid is refilled only after the output commands and labels are set.
            this.UpdateViewData();
            // Focus moves to the grid once its rows are in place.
            this.PelrinixInquiryTable.ViewMain.Focus();
        }

        /// <summary>
        /// ツリービュー行選択時のイベント処理
        /// </summary>
        /// <param name="sender">
        /// イベントソースオブジェクトが渡されます。
        /// </param>
        /// <param name="args">
        /// イベント引数 EventArgs が渡されます。
        /// </param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // The tree view is hidden in InitializeView, but selecting in it still rebuilds the
            // grid from the same result.
            this.UpdateViewData();
        }

        #region メインビューのイベント処理

        /// <summary>
        /// 指定セルに対応するデータを取得する。
        /// </summary>
        /// <param name="sender">
        /// イベントソースオブジェクトが渡されます。
        /// </param>
        /// <param name="args">
        /// イベント引数 DemandCellEventArgs が渡されます。
        /// </param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            //返却用のエンティティ作成
            BEH5100 be = new BEH5100();
            // args.RowIndex indexes m_DisplayEntity, the same list whose count UpdateViewData gave
            // to DataRowCount; each cell below sets NewValue only in the cases it handles and
            // otherwise leaves it unset.
            be = this.m_DisplayEntity[args.RowIndex];
            //表示内容の文字列
            String setZeiritsu = "";

            //印刷内容
            if (args.Name == "HizukeCell")
            {
                // The date is shown only for slip rows that have the print flag set and a non-zero
                // date, formatted by KomokuEdit.EditDate with the system's Nengo setting.
                if (be.DataKubun == BEH5100.DataKubunType.DenpyoData && be.IsHizukeInji && (be.Hizuke != (IntDate)0))
                {
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (Int32)be.Hizuke);
                }
            }

            //印刷内容
            if (args.Name == "DenpyoNoCell")
            {
                // The slip number has the same kind of per-row print flag as the date.
                if (be.DataKubun == BEH5100.DataKubunType.DenpyoData && be.IsDenpyoNoInji)
                {
                    args.NewValue = be.DenpyoNo;
                }
            }
            //摘要部
            if (args.Name == "TekiyoHinmeiCell")
            {
                // Tokui rows show a " ■" marker followed by the delivery name chosen by
                // OutputNonyusakiMeiType.
                if (be.DataKubun == BEH5100.DataKubunType.Tokui)
                {
                    String setTokuStr = " ■";
                    switch (this.ReportController.CurrentCondition.OutputNonyusakiMeiType)
                    {
                        case OutputTorihikisakiMeiType.None:
                            // Both names are joined with a space and trimmed, so names "A" and ""
                            // give " ■A" and not " ■A ".
                            args.NewValue = setTokuStr + ((be.NonyusakiMei1 + " " + be.NonyusakiMei2).Trim());  //納入先名1と納入先名2
                            break;
                        case OutputTorihikisakiMeiType.Meisho1:
                            args.NewValue = setTokuStr + be.NonyusakiMei1; //納入先名1
                            break;
                        case OutputTorihikisakiMeiType.Meisho2:
                            args.NewValue = setTokuStr + be.NonyusakiMei2; //納入先名2
                            break;
                        // For any other name type the cell gets no value.
                        default:
                            break;
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.DenpyoData)
                {
                    // Payment slips show the payment kind text from EditNyukinSyubetsu, and for
                    // two kinds also a due date.
                    if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.NyukinDenpyo)
                    {
                        //入金伝票摘要
                        String setNyukin = this.ReportController.EditNyukinSyubetsu(be.NyukinSyubetu, false);

                        //手形は手形期日、振込は支払期日を出力
                        if (be.NyukinSyubetu == PaymentType.Tegata && be.TegataKijitsu != 0)
                        {
                            // A Tegata payment adds TegataKijitsu only when it is non-zero;
                            // FurikomiInkan below uses ShiharaiKijitsu in the same way.
                            setNyukin += "期日：" + KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, be.TegataKijitsu);
                        }
                        else if (be.NyukinSyubetu == PaymentType.FurikomiInkan && be.ShiharaiKijitsu != 0)
                        {
                            setNyukin += "期日：" + KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, be.ShiharaiKijitsu);
                        }
                        // The leading space indents slip text below the " ■" heading rows.
                        args.NewValue = " " + setNyukin;
                    }
                    else if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                    {
                        // Sales slips show the product name in the two detail styles and the
                        // Tekiyo text in the others, matching the headings that SetKeyHeadName
                        // sets.
                        if (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                            (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail))
                        {
                            args.NewValue = " " + be.SyohinMei;
                        }
                        else
                        {
                            args.NewValue = " " + be.Tekiyo;
                        }
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.Syohizei)
                {
                    // Which caption is used depends on the customer's SyohizeiTsuchi:
                    // Midashisakusei and Invoicesakusei use the slip-level external tax caption
                    // and setting, and every other value uses the general one.
                    if (this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.Midashisakusei
                        || this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.Invoicesakusei)
                    {
                        // With Zeiritsuwake the caption goes through ClTool.ReplaceZeiritsuCaption
                        // with the row's ZeiRitsu; otherwise the caption is used unchanged.
                        if (this.ReportController.CurrentCondition.HyojijyokenDenpyoSotozeiSyohizeikei == SyohizeiHyojiHoho.Zeiritsuwake)
                        {
                            setZeiritsu = ClTool.ReplaceZeiritsuCaption(this.ReportController.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei, be.ZeiRitsu);
                        }
                        else
                        {
                            setZeiritsu = this.ReportController.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei;
                        }
                    }
                    else
                    {
                        if (this.ReportController.CurrentCondition.HyojijyokenSotozeiSyohizeikei == SyohizeiHyojiHoho.Zeiritsuwake)
                        {
                            setZeiritsu = ClTool.ReplaceZeiritsuCaption(this.ReportController.CurrentCondition.TitleMeiSotozeiSyohizeikei, be.ZeiRitsu);
                        }
                        else
                        {
                            setZeiritsu = this.ReportController.CurrentCondition.TitleMeiSotozeiSyohizeikei;
                        }
                    }
                    // Only trailing blanks are trimmed, and the single leading space keeps the
                    // indent used by slip rows.
                    args.NewValue = " " + setZeiritsu.TrimEnd();
                }
                else if (be.DataKubun == BEH5100.DataKubunType.GokeiKingaku)
                {
                    // && binds tighter than ||, so payment rows are always shown here, and sales
                    // rows only when Tekiyo is not blank.
                    if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.NyukinDenpyo ||
                        be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo &&
                        be.Tekiyo.Trim() != "")
                    {
                        // The three leading spaces put total rows one step deeper than the " ■"
                        // customer heading.
                        args.NewValue = "   ■" + be.Tekiyo;
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.Chokuso)
                {
                    // A blank ChokusosakiCode leaves the cell empty, even if names are present.
                    if (be.ChokusosakiCode.Trim() != "")
                    {
                        String ChokusosakiRowOut = "直送先：";
                        String Chokusosaki1 = be.ChokusosakiMei1.Trim(); //直送先名1
                        String Chokusosaki2 = be.ChokusosakiMei2.Trim();  //直送先名2
                        String ChokusosakiKeisyo = be.ChokusosakiKeisyo.Trim();  //直送先敬称

                        // When both names are empty, only the "直送先：" prefix is shown, with no
                        // honorific.
                        if (!(string.IsNullOrEmpty(Chokusosaki1)) || (!(string.IsNullOrEmpty(Chokusosaki2))))
                        {
                            // For names "A" and "" and honorific "B": ("A" + " " + "").Trim()
                            // gives "A", then ("A" + " " + "B").Trim() gives "A B", so the cell
                            // reads "直送先：A B".
                            String ChokusosakiNameZenHanKaku = ((Chokusosaki1 + " " + Chokusosaki2).Trim());
                            ChokusosakiRowOut += ((ChokusosakiNameZenHanKaku + " " + ChokusosakiKeisyo).Trim());
                        }
                        args.NewValue = ChokusosakiRowOut;
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.BreakKingaku)
                {
                    // Break rows show the condition's TitleMeiNonyusakikei caption with trailing
                    // blanks trimmed.
                    args.NewValue = " " + this.ReportController.CurrentCondition.TitleMeiNonyusakikei.TrimEnd();
                }
                else if (be.DataKubun == BEH5100.DataKubunType.Kiaknkei)
                {
                    // Kiaknkei and Keigenzei rows both use EditKiaknkeiMei, and DataKubun is
                    // passed so the controller can tell them apart; false here and true in
                    // GetRowCopyData select the screen or copy form.
                    String str = this.ReportController.EditKiaknkeiMei(be.KikankeiHensyuType, be.DataKubun, false, be.ZeiRitsu);
                    args.NewValue = str;
                }
                else if (be.DataKubun == BEH5100.DataKubunType.Keigenzei)
                {
                    args.NewValue = this.ReportController.EditKiaknkeiMei(be.KikankeiHensyuType, be.DataKubun, false, be.ZeiRitsu);
                }
                else if (be.DataKubun == BEH5100.DataKubunType.Zeiymk)
                {
                    // For the two total styles the breakdown caption needs both IsUchizeiTo and
                    // IsZeiUchiwake; every other style needs only IsZeiUchiwake. ZeiymkData rows
                    // below use the same test.
                    if (((this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Gokei ||
                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiGokei)) &&
                        this.ReportController.CurrentCondition.IsUchizeiTo &&
                        this.ReportController.CurrentCondition.IsZeiUchiwake) ||
                        (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Gokei ||
                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiGokei)) &&
                        this.ReportController.CurrentCondition.IsZeiUchiwake))
                    {
                        // The caption follows ZeiritsuUchiwakeHyoki: Sotozei uses the external tax
                        // caption, and every other value uses the tax-included one.
                        String setZeiwake = (this.ReportController.CurrentCondition.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Sotozei) ? (KomokuEdit.ZeiUchiwakeCaption) : (KomokuEdit.ZeiUchiwakeKomiCaption);
                        args.NewValue = " " + setZeiwake;
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.ZeiymkData)
                {
                    if (((this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Gokei ||
                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiGokei)) &&
                        this.ReportController.CurrentCondition.IsUchizeiTo &&
                        this.ReportController.CurrentCondition.IsZeiUchiwake) ||
                        (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Gokei ||
                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiGokei)) &&
                        this.ReportController.CurrentCondition.IsZeiUchiwake))
                    {
                        // The base amount passed on is Gokei + UchiZeiGokei + UchiZeiHoseigaku, so
                        // 1000, 80 and 1 give 1081.
                        Decimal setHasuZa = be.Gokei + be.UchiZeiGokei + be.UchiZeiHoseigaku;
                        // Both editors get the same arguments, including two fixed zeros;
                        // ZeiritsuUchiwakeHyoki decides which text format is used.
                        String setZeiwakeData = (this.ReportController.CurrentCondition.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Sotozei) ?
                            KomokuEdit.EditZeiUchiwakeText(be.ZeiRitsu, setHasuZa, be.SotoZeiGokei, be.UchiZeiGokei, 0, 0, be.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark) :
                            KomokuEdit.EditZeiUchiwakeKomiText(be.ZeiRitsu, setHasuZa, be.SotoZeiGokei, be.UchiZeiGokei, 0, 0, be.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark);
                        args.NewValue = " " + setZeiwakeData;
                    }
                }
                // The text cell returns here; no other cell name could match anyway, so the later
                // checks are skipped.
                return;
            }

            //売上数量部
            if (args.Name == "UriageKingakuCell")
            {
                // Sales slip rows show the amount in the summary styles and the quantity in the
                // two detail styles, matching the heading set by SetKeyHeadName.
                if (be.DataKubun == BEH5100.DataKubunType.DenpyoData)
                {
                    if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                    {
                        if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                        {
                            //売上額の表示
                            args.NewValue = ClTool.GetDisplayString(be.Gokei, Digit.Zero, NumericEditType.SingleCurrency) + " ";
                        }
                        else
                        {
                            //数量の表示
                            if (be.MasterKubun == MasterType.Kihon || (be.MasterKubun == MasterType.Comment && be.Suryo != decimal.Zero))
                            {
                                // Quantity is shown for Kihon rows and for Comment rows with a
                                // non-zero quantity; decimals use SuryoKeta only when TaniKubun is
                                // TaniUse and are zero otherwise.
                                args.NewValue = ClTool.GetDisplayString(be.Suryo, (be.TaniKubun == PkbnType.TaniUse) ? be.SuryoKeta : Digit.Zero, NumericEditType.NotConvertQuantityCommand) + " ";
                            }
                        }
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.GokeiKingaku)
                {
                    if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                    {
                        if (this.ReportController.CurrentCondition.IsUriageDenpyoGokeiKingaku)
                        {
                            // Sales slip total rows put a fixed label, padded with spaces, in this
                            // column when IsUriageDenpyoGokeiKingaku is on; the amount goes in
                            // KingakuCell.
                            args.NewValue = "伝票計         ";
                        }
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.BreakKingaku)
                {
                    // In detail styles break rows leave this column blank, because it holds
                    // quantities there.
                    if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                    {
                        //売上額の表示
                        args.NewValue = ClTool.GetDisplayString(be.Gokei, Digit.Zero, NumericEditType.SingleCurrency) + " ";
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.Kiaknkei)
                {
                    // Kiaknkei rows get their text from EditKiaknkeiUriSuKomoku in its screen form
                    // (false).
                    args.NewValue = this.ReportController.EditKiaknkeiUriSuKomoku(be, false);
                }
            }

            //消費税等部
            if (args.Name == "SyohizeiCell")
            {
                // In summary styles this column holds external tax, and in detail styles the unit
                // price.
                if (be.DataKubun == BEH5100.DataKubunType.DenpyoData)
                {
                    if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                    {
                        if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                            (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                        {
                            // A zero external tax leaves the cell blank instead of showing 0.
                            if (be.SotoZeiGokei != decimal.Zero)
                            {
                                args.NewValue = ClTool.GetDisplayString(be.SotoZeiGokei, Digit.Zero, NumericEditType.SingleCurrency) + " ";
                            }
                        }
                        else
                        {
                            // Unit price is shown only for Kihon rows with a non-zero price, using
                            // TankaKeta decimals.
                            if (be.MasterKubun == MasterType.Kihon && be.Tanka != decimal.Zero)
                            {
                                args.NewValue = ClTool.GetDisplayString(be.Tanka, be.TankaKeta, NumericEditType.SingleUnitPrice) + " ";
                            }
                        }
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.BreakKingaku)
                {
                    // Break rows show tax only in summary styles, and only when it is not zero.
                    if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                    {
                        if (be.SotoZeiGokei != decimal.Zero)
                        {
                            args.NewValue = ClTool.GetDisplayString(be.SotoZeiGokei, Digit.Zero, NumericEditType.SingleCurrency) + " ";
                        }
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.Kiaknkei)
                {
                    // Kiaknkei rows get this column from EditKiaknkeiZeiTankaKomoku, which matches
                    // the Tanka heading in detail styles.
                    args.NewValue = this.ReportController.EditKiaknkeiZeiTankaKomoku(be, false);
                }
            }

            //金額部
            if (args.Name == "KingakuCell")
            {
                if (be.DataKubun == BEH5100.DataKubunType.DenpyoData)
                {
                    // Payment amounts from GetNyukinKingaku are wrapped in square brackets.
                    if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.NyukinDenpyo)
                    {
                        //入金額を金額列に表示
                        args.NewValue = "[" + ClTool.GetDisplayString(this.ReportController.GetNyukinKingaku(be), Digit.Zero, NumericEditType.SingleCurrency) + "]";
                    }
                    else if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                    {
                        // In summary styles the tax-included amount is shown only when there is
                        // external tax, so a slip with SotoZeiGokei 0 shows its amount only under
                        // UriageKingakuCell; 1000 with 100 tax shows 1100 here.
                        if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                            (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                        {
                            if (be.SotoZeiGokei != decimal.Zero)
                            {
                                args.NewValue = ClTool.GetDisplayString(be.Gokei + be.SotoZeiGokei, Digit.Zero, NumericEditType.SingleCurrency) + " ";
                            }
                        }
                        else
                        {
                            // In detail styles every row except Comment rows shows Genkin with the
                            // GetShikibetsuMark text appended.
                            if (be.MasterKubun != MasterType.Comment)
                            {
                                string shikibetsu = this.ReportController.GetShikibetsuMark(be);
                                args.NewValue = ClTool.GetDisplayString(be.Genkin, Digit.Zero, NumericEditType.SingleCurrency) + shikibetsu;
                            }
                        }
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.Syohizei)
                {
                    // Tax rows add the correction amount, so 80 tax with a correction of -1 shows
                    // 79.
                    args.NewValue = ClTool.GetDisplayString(be.SotoZeiGokei + be.Hoseigaku, Digit.Zero, NumericEditType.SingleCurrency) + " ";

                }
                else if (be.DataKubun == BEH5100.DataKubunType.GokeiKingaku)
                {
                    if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                    {
                        if (this.ReportController.CurrentCondition.IsUriageDenpyoGokeiKingaku)
                        {
                            // Sales slip totals appear in parentheses; for Midashisakusei and
                            // Invoicesakusei customers they include tax and correction, and for
                            // every other setting they are Gokei alone.
                            if (this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.Midashisakusei
                                || this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.Invoicesakusei)
                            {
                                args.NewValue = "(" + ClTool.GetDisplayString((be.Gokei + be.SotoZeiGokei + be.Hoseigaku), Digit.Zero, NumericEditType.SingleCurrency) + ")";
                            }
                            else
                            {
                                args.NewValue = "(" + ClTool.GetDisplayString(be.Gokei, Digit.Zero, NumericEditType.SingleCurrency) + ")";
                            }
                        }
                    }
                }
                else if (be.DataKubun == BEH5100.DataKubunType.BreakKingaku)
                {
                    // In summary styles break totals are shown only when there is external tax; in
                    // detail styles Gokei + SotoZeiGokei is always shown.
                    if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                            (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                    {
                        if (be.SotoZeiGokei != decimal.Zero)
                        {
                            args.NewValue = ClTool.GetDisplayString(be.Gokei + be.SotoZeiGokei, Digit.Zero, NumericEditType.SingleCurrency) + " ";
                        }
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(be.Gokei + be.SotoZeiGokei, Digit.Zero, NumericEditType.SingleCurrency) + " ";
                    }
                }
                    else if (be.DataKubun == BEH5100.DataKubunType.Kiaknkei)
                {
                    // Kiaknkei and Keigenzei rows use separate controller editors for this column,
                    // both in screen form (false).
                    args.NewValue = this.ReportController.EditDispKiaknkeiKingakuKomoku(be, false);
                }
                else if (be.DataKubun == BEH5100.DataKubunType.Keigenzei)
                {
                    args.NewValue = this.ReportController.EditDispKiaknkeiKingakuKomokuZeiRow(be, false);
                }
            }

            //税率部
            if (args.Name == "ZeiRitsu_KeigenZeiRitsuMarkCell")
            {
                // Only non-comment sales slip rows with a non-zero rate get a rate or mark; every
                // other row leaves the cell empty.
                if (be.DataKubun == BEH5100.DataKubunType.DenpyoData)
                {
                    if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                    {
                        //0を除く
                        if (be.ZeiRitsu != 0 && (be.MasterKubun != MasterType.Comment))
                        {

                            // With the rate on, the percentage comes first, and the mark, if
                            // requested, follows it.
                            if (this.ReportController.CurrentCondition.IsZeiRitsu)
                            {
                                args.NewValue = ClTool.GetDisplayString(be.ZeiRitsu, Digit.Zero, NumericEditType.ByBasePercentage);

                                //軽減税率を付加するかチェック
                                if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                                {
                                    // Rows that are not Keigen get a full-width space where the
                                    // mark would go.
                                    args.NewValue += (be.ZeiSyubetsu == TaxKind.Keigen) ? (this.ReportController.SysInfo.KeigenZeiritsuMark) : ("　");
                                }
                            }
                            else
                            {
                                // With only the mark requested, no percentage is shown.
                                if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                                {
                                    //マークのみの場合は左寄せ
                                    if (args.RowCell == null)
                                    {
                                        args.RowCell = new TormetoRowCell(args.Name);
                                        args.RowCell.Style = TormetoColumnStyle.NewRowStyle();
                                    }
                                    // Near alignment applies to this row only, through its own row
                                    // cell.
                                    args.RowCell.CellStyle.Alignment = StringAlignment.Near;

                                    // Rows that are not Keigen get an empty string here, not the
                                    // full-width space used when the rate is shown.
                                    args.NewValue = (be.ZeiSyubetsu == TaxKind.Keigen) ? (this.ReportController.SysInfo.KeigenZeiritsuMark) : (String.Empty);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// フォーム表示時に呼び出されます。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Code entry and recalc stay disabled until ShowCondition enables them, and
            // OnEditRecalc returns at once while the button is disabled.
            CodeSetTms.Enabled = false;
            ButtonCalc.Enabled = false;
            // The base OnShown runs after the controls are disabled.
            base.OnShown(e);
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        protected override void InitializeControls()
        {
            //ベース。 項目非活性化。
            base.InitializeControls();
            // The three condition labels start blank, replacing the designer's placeholder text,
            // until ShowCondition fills them.
            LabelSeikyuKeitai.Text = "";
            LabelShimebi.Text = "";
            LabelSeikyuKiakn.Text = "";
        }

        /// <summary>
        /// メインのビューの初期化
        /// </summary>
        protected override void InitializeMainView()
        {
            //データ行数を初期化
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            //列の初期化
            this.InitializeView();

            //固定方式　無
            this.PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 0;
            //行・列選択モード
            this.PelrinixInquiryTable.ViewMain.SelectRowMode = true;
            // Row and column selection are both on, with single selection; GetZoomEnabled reads
            // SelectedArea.Y as the chosen row.
            this.PelrinixInquiryTable.ViewMain.SelectColumnsMode = true;
            // With MultiSelectMode off, the selected area refers to a single row when
            // GetZoomEnabled reads it.
            this.PelrinixInquiryTable.ViewMain.MultiSelectMode = false;

            //ヘッダのコンテキストメニュー
            this.PelrinixInquiryTable.ViewMain.HeadContextMenuStrip = this.ContextMenuStripHeader;

            //再描画
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }
        /// <summary>
        /// Tab、Enter キーを含む検証処理を行います。
        /// </summary>
        /// <param name="keyData">
        /// キーコードを含む処理キー
        /// </param>
        /// <returns>
        /// 処理が正常に行われた場合はtrue
        /// それ以外はfalse
        /// </returns>
        protected override Boolean ProcessDialogKey(Keys keyData)
        {
            //キー押下でクリック、フォーカス移動された場合、入力チェック処理されない（VisibleChangedとの兼ね合い）
            Keys keyCode = (keyData & Keys.KeyCode);
            // The key code and the modifier bits are split so that Shift can be tested separately
            // from the key itself.
            Keys keyModifiers = (keyData & Keys.Modifiers);

            // Any modifier state other than Shift alone, including none, counts as forward
            // movement for Tab and Enter.
            if (keyModifiers != Keys.Shift)
            {
                switch (keyCode)
                {
                    case Keys.Tab:
                    case Keys.Enter:
                        IsValidate = true;
                        break;
                }
            }

            // Right and Down set IsValidate whatever the modifiers are; the else branch covers
            // Shift+Tab, Shift+Enter, Left and Up, and every other key leaves IsValidate
            // unchanged.
            if (keyCode == Keys.Right || keyCode == Keys.Down)
            {
                IsValidate = true;
            }
            else
            {
                if (keyModifiers == Keys.Shift)
                {
                    switch (keyCode)
                    {
                        case Keys.Tab:
                        case Keys.Enter:
                            IsValidate = false;
                            break;
                    }
                }

                if (keyCode == Keys.Left || keyCode == Keys.Up)
                {
                    IsValidate = false;
                }
            }
            // The key is always passed on to the base, which does the actual focus movement.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 再計算時に得意先を検証し、印刷条件へ設定します。
        /// </summary>
        protected override void OnEditRecalc()
        {
            // While ShowCondition has not enabled the button, recalculation does nothing at all.
            if (!this.ButtonCalc.Enabled)
            {
                return;
            }

            // The code text is completed before it is read, so the value compared and looked up
            // below is the completed one.
            this.CodeSetTms.CompleteCodeText();
            // Only trailing blanks are removed before the empty check.
            String s = CodeSetTms.CodeText.TrimEnd();

            //得意先を指定されていない場合は、エラー
            if (String.IsNullOrEmpty(s))
            {
                // An empty code shows a message, restores the last accepted code and its name
                // stays blank, and stops before base.OnEditRecalc.
                TormetoMessageBox.ShowExclamation(this, "得意先が未入力です。", this.ReportController.Title);
                // Restoring from m_BETokuisakiInfo puts back the last accepted code instead of
                // leaving the box empty.
                CodeSetTms.CodeText = this.m_BETokuisakiInfo.TokuisakiCode;
                LabelTmsMei.Text = "";
                CodeSetTms.Focus();
                return;
            }

            //得意先情報が変更されていれば、変更を反映
            if (m_BETokuisakiInfo.TokuisakiCode != s)
            {
                // The lookup receives m_BETokuisakiInfo, and its code and names are read right
                // afterwards, so the customer data used below comes from this call.
                if (this.ReportController.GetTokuisaki(s, m_BETokuisakiInfo, true) == false)
                {
                    // A failed lookup restores the text from m_BETokuisakiInfo and stops before
                    // the condition or the base recalculation is touched.
                    CodeSetTms.CodeText = m_BETokuisakiInfo.TokuisakiCode;
                    LabelTmsMei.Text = "";
                    CodeSetTms.Focus();
                    return;
                }
                else
                {
                    CodeSetTms.CodeText = m_BETokuisakiInfo.TokuisakiCode;
                    // The name label shows one line when TokuisakiMei2 is empty and two lines
                    // otherwise, within the label's MaxLine of 2.
                    if (String.IsNullOrEmpty(m_BETokuisakiInfo.TokuisakiMei2))
                    {
                        LabelTmsMei.Text = m_BETokuisakiInfo.TokuisakiMei1;
                    }
                    else
                    {
                        LabelTmsMei.Text = m_BETokuisakiInfo.TokuisakiMei1 + "\r\n" + m_BETokuisakiInfo.TokuisakiMei2;
                    }
                }
            }

            //印刷条件へ値を設定
            this.ReportController.CurrentCondition.SeikyusakiCode = m_BETokuisakiInfo.TokuisakiCode;

            //コントローラー 再計算
            base.OnEditRecalc();
        }

        /// <summary>
        /// 指定した行の値を文字列のリストにして返す
        /// Ctrl + C, Ctrl + Inserコピー用
        /// </summary>
        /// <param name="rowIndex">
        /// 対象とする行のインデックス
        /// </param>
        /// <param name="targetCellNames">
        /// コピー対象のセル名
        /// </param>
        /// <returns>
        /// 指定した行の値を文字列のリスト
        /// </returns>
        protected override System.Collections.Generic.List<String> GetRowCopyData(Int32 rowIndex, System.Collections.Generic.List<String> targetCellNames)
        {
            // The base supplies the displayed text for each target cell; this override only
            // rewrites some cells into plainer copy values.
            System.Collections.Generic.List<String> returnList = base.GetRowCopyData(rowIndex, targetCellNames);

            BEH5100 be = new BEH5100();
            // The row index reads m_DisplayEntity just as ViewMain_DemandCellData does, so copied
            // rows match displayed rows.
            be = this.m_DisplayEntity[rowIndex];

            // i follows the position in targetCellNames and is used as the index into returnList,
            // so the base list is expected to hold one entry per target name in the same order.
            int i = 0;
            foreach (String cellName in targetCellNames)
            {
                // Only cells with non-blank displayed text are rewritten, so a cell that is blank
                // on screen stays blank in the copy.
                if (returnList[i].Trim() != "")
                {
                    switch (cellName)
                    {
                        // 日付
                        case "HizukeCell":
                            // The copy uses a plain yyyy/MM/dd date instead of the Nengo-based
                            // format shown on screen.
                            returnList[i] = be.Hizuke.ToString("yyyy/MM/dd");
                            break;
                        // 売上額
                        case "UriageKingakuCell":
                            // The amount or quantity follows the same style rule as on screen, but
                            // goes through GetCopyValueString and has no trailing space.
                            if (be.DataKubun == BEH5100.DataKubunType.DenpyoData)
                            {
                                if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                                {
                                    if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                                    {
                                        // Summary styles copy Gokei with zero decimals.
                                        returnList[i] = ClTool.GetCopyValueString(be.Gokei, Digit.Zero);
                                    }
                                    else
                                    {
                                        // Detail styles copy the quantity with SuryoKeta decimals
                                        // when TaniKubun is TaniUse, otherwise with zero decimals.
                                        returnList[i] = ClTool.GetCopyValueString(be.Suryo, (be.TaniKubun == PkbnType.TaniUse) ? be.SuryoKeta : Digit.Zero);
                                    }
                                }
                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.GokeiKingaku)
                            {
                                if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                                {
                                    if (this.ReportController.CurrentCondition.IsUriageDenpyoGokeiKingaku)
                                    {
                                        // The copied label has no padding spaces, unlike the
                                        // screen text.
                                        returnList[i] = "伝票計";
                                    }
                                }
                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.BreakKingaku)
                            {
                                // Break rows copy Gokei here without checking the style; this runs
                                // only when the displayed cell was non-blank.
                                returnList[i] = ClTool.GetCopyValueString(be.Gokei, Digit.Zero);
                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.Kiaknkei)
                            {
                                // Kiaknkei rows use the copy form (true) of the same controller
                                // editor that the screen uses.
                                returnList[i] = this.ReportController.EditKiaknkeiUriSuKomoku(be, true);
                            }
                            break;
                        // 消費税等
                        case "SyohizeiCell":
                            // Copy values mirror the screen rule: external tax in summary styles
                            // and unit price in detail styles.
                            if (be.DataKubun == BEH5100.DataKubunType.DenpyoData)
                            {
                                if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                                {
                                    if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                                    {
                                        if (be.SotoZeiGokei != decimal.Zero)
                                        {
                                            returnList[i] = ClTool.GetCopyValueString(be.SotoZeiGokei, Digit.Zero);
                                        }
                                    }
                                    else
                                    {
                                        // The unit price is copied with TankaKeta decimals.
                                        returnList[i] = ClTool.GetCopyValueString(be.Tanka, be.TankaKeta);
                                    }
                                }
                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.BreakKingaku)
                            {
                                if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                                    (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                                {
                                    if (be.SotoZeiGokei != decimal.Zero)
                                    {
                                        returnList[i] = ClTool.GetCopyValueString(be.SotoZeiGokei, Digit.Zero);
                                    }
                                }
                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.Kiaknkei)
                            {
                                // Kiaknkei rows use EditKiaknkeiZeiTankaKomoku in its copy form
                                // (true).
                                returnList[i] = this.ReportController.EditKiaknkeiZeiTankaKomoku(be, true);
                            }
                            break;
                        // 金額
                        case "KingakuCell":
                            if (be.DataKubun == BEH5100.DataKubunType.DenpyoData)
                            {
                                if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.NyukinDenpyo)
                                {
                                    //入金額を金額列に表示
                                    returnList[i] = "[" + ClTool.GetCopyValueString(this.ReportController.GetNyukinKingaku(be), Digit.Zero).PadLeft(15,' ') + "]";
                                }
                                else if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                                {
                                    if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                                    {
                                        // Summary styles copy Gokei + SotoZeiGokei.
                                        returnList[i] = ClTool.GetCopyValueString(be.Gokei + be.SotoZeiGokei, Digit.Zero);
                                    }
                                    else
                                    {
                                        // Detail styles copy Genkin with the GetShikibetsuMark
                                        // text appended, as on screen.
                                        string shikibetsu= this.ReportController.GetShikibetsuMark(be);
                                        returnList[i] = ClTool.GetCopyValueString(be.Genkin, Digit.Zero) + shikibetsu;
                                    }
                                }
                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.Syohizei)
                            {
                                // Tax rows copy tax plus correction with one trailing space, the
                                // same sum the screen shows.
                                returnList[i] = ClTool.GetCopyValueString(be.SotoZeiGokei + be.Hoseigaku, Digit.Zero) + " ";

                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.GokeiKingaku)
                            {
                                if (be.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
                                {
                                    if (this.ReportController.CurrentCondition.IsUriageDenpyoGokeiKingaku)
                                    {
                                        if (this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.Midashisakusei
                                            || this.ReportController.SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.Invoicesakusei)
                                        {
                                            // This copy includes the correction amount, as the
                                            // screen total does.
                                            returnList[i] = "(" + ClTool.GetCopyValueString((be.Gokei + be.SotoZeiGokei + be.Hoseigaku), Digit.Zero).PadLeft(15,' ') + ")";
                                        }
                                        else
                                        {
                                            // Other SyohizeiTsuchi settings copy only Gokei,
                                            // padded to 15 characters inside the parentheses.
                                            returnList[i] = "(" + ClTool.GetCopyValueString(be.Gokei, Digit.Zero).PadLeft(15,' ')  + ")";
                                        }
                                    }
                                }
                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.BreakKingaku)
                            {
                                // Both branches copy Gokei + SotoZeiGokei, so the style does not
                                // change the copied value of break rows.
                                if (!(this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.Detail ||
                                        (this.ReportController.CurrentCondition.SeikyuYoshikiType == YoshikiType.TokuisakiDetail)))
                                {
                                    returnList[i] = ClTool.GetCopyValueString(be.Gokei + be.SotoZeiGokei, Digit.Zero);
                                }
                                else
                                {
                                    returnList[i] = ClTool.GetCopyValueString(be.Gokei + be.SotoZeiGokei, Digit.Zero);
                                }
                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.Kiaknkei)
                            {
                                // Kiaknkei and Keigenzei rows use the copy form (true) of the same
                                // editors as the screen.
                                returnList[i] = this.ReportController.EditDispKiaknkeiKingakuKomoku(be, true);
                            }
                            else if (be.DataKubun == BEH5100.DataKubunType.Keigenzei)
                            {
                                returnList[i] = this.ReportController.EditDispKiaknkeiKingakuKomokuZeiRow(be, true);
                            }
                            break;
                        // 税率
                        case "ZeiRitsu_KeigenZeiRitsuMarkCell":
                            // The copy text is built from empty: the rate first, if requested,
                            // then the mark.
                            String setTaxAndMark = string.Empty;

                            if (this.ReportController.CurrentCondition.IsZeiRitsu)
                            {
                                // The rate is copied with one decimal digit (Digit.One) as a plain
                                // value, not in the percentage format used on screen.
                                setTaxAndMark = ClTool.GetCopyValueString(be.ZeiRitsu, Digit.One);
                            }

                            //軽減税率を付加するかチェック
                            if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark && be.ZeiRitsu != 0)
                            {
                                // The mark is added only for a non-zero rate, and rows that are
                                // not Keigen add nothing, with no full-width space.
                                setTaxAndMark += (be.ZeiSyubetsu == TaxKind.Keigen) ? (this.ReportController.SysInfo.KeigenZeiritsuMark) : (String.Empty);
                            }

                            // This replaces the displayed text even when the rate is off and the
                            // row is not Keigen, which leaves an empty string.
                            returnList[i] = setTaxAndMark;
                            break;
                        default:
                            break;
                    }
                }

                // i advances for every target name, including cells that were skipped, so it stays
                // aligned with returnList.
                i += 1;
            }
            // The list holds one entry per target name, with the rewritten values in place of the
            // displayed ones.
            return returnList;
        }

        /// <summary>
        /// 印刷設定
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            //印刷条件へ値を設定
            this.ReportController.SetOutputConditionProp();
            // Output properties are set from the current condition before the base opens print
            // settings.
            base.OnFilePrintSetting();
        }
        #region  CodeSetTms CodeSetTmsCodeTextValidating2
        /// <summary>
        /// CodeSetTms CodeSetTmsCodeTextValidating2
        /// </summary>
        private void CodeSetTms_CodeTextValidating2(Object sender, ValidatingEventArgs e)
        {
            // Only trailing blanks are removed, as in OnEditRecalc.
            String s = CodeSetTms.CodeText.TrimEnd();

            //検証のきっかけに応じて、検証の要否を設定
            if (e.Trigger == ValidatingTrigger.ClickCancel)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            //入力値が条件に変更がなく、入力があった場合は、値新規設定なしで終了
            if (this.m_BETokuisakiInfo.TokuisakiCode == s && !String.IsNullOrEmpty(s))
            {
                IsValidate = false;
                if (String.IsNullOrEmpty(m_BETokuisakiInfo.TokuisakiMei2))
                {
                    LabelTmsMei.Text = m_BETokuisakiInfo.TokuisakiMei1;
                }
                else
                {
                    LabelTmsMei.Text = m_BETokuisakiInfo.TokuisakiMei1 + "\r\n" + m_BETokuisakiInfo.TokuisakiMei2;
                }
                return;
            }

            //検証でオンの場合に相手先を未入力の場合、エラー
            if (this.IsValidate)
            {
                // An empty code is refused with a message, and e.Cancel keeps the validation from
                // completing.
                if (string.IsNullOrEmpty(s))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "得意先"), this.ReportController.Title);
                    e.Cancel = true;
                    CodeSetTms.CodeText = this.m_BETokuisakiInfo.TokuisakiCode;
                    LabelTmsMei.Text = "";
                    this.IsValidate = false;
                    return;
                }

                // The lookup is called with true in strict mode and with false otherwise; in
                // strict mode a failure cancels the validation.
                if (this.ReportController.GetTokuisaki(s, m_BETokuisakiInfo, true) == false)
                {
                    e.Cancel = true;
                    CodeSetTms.CodeText = m_BETokuisakiInfo.TokuisakiCode;
                    LabelTmsMei.Text = "";
                    this.IsValidate = false;
                    return;
                }
            }
            else
            {
                // In the non-strict mode a failed lookup restores the text but does not cancel, so
                // the user can move on.
                if (this.ReportController.GetTokuisaki(s, m_BETokuisakiInfo, false) == false)
                {
                    CodeSetTms.CodeText = m_BETokuisakiInfo.TokuisakiCode;
                }
            }
            // Whatever path led here, the box ends up showing m_BETokuisakiInfo.TokuisakiCode and
            // the label that customer's names.
            CodeSetTms.CodeText = m_BETokuisakiInfo.TokuisakiCode;
            if (String.IsNullOrEmpty(m_BETokuisakiInfo.TokuisakiMei2))
            {
                LabelTmsMei.Text = m_BETokuisakiInfo.TokuisakiMei1;
            }
            else
            {
                LabelTmsMei.Text = m_BETokuisakiInfo.TokuisakiMei1 + "\r\n" + m_BETokuisakiInfo.TokuisakiMei2;
            }

            // IsValidate is reset at the end of each path through this handler.
            IsValidate = false;
        }

        #region CodeSetTms CodeSetTmsClickReferButton2
        /// <summary>
        /// CodeSetTms CodeSetTmsClickReferButton2
        /// </summary>
        private void CodeSetTms_ClickReferButton2(Object sender, CancelEventArgs e)
        {

            // The search dialog is opened with the condition's closing day and the code currently
            // in the box.
            PelrinixRefResult<BESakuinTms> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowTms(this, CodeSetTms.ReferButton, SakuinMasterTypeTms.JuchuchoTokuisakiCode, this.ReportController.CurrentCondition.SeikyuShimebi, OnOffType.On, CodeSetTms.CodeText, BumonOutputType.No);
            // A cancelled dialog or a null target falls to the else branch, which cancels the
            // event.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Choosing the customer that is already accepted returns without a new lookup and
                // without cancelling.
                if (m_BETokuisakiInfo.TokuisakiCode == result.Target.TokuisakiCode)
                {
                    return;
                }
                // The chosen code goes through the same lookup as typed codes; on failure the last
                // accepted code is restored and the event is cancelled.
                if (this.ReportController.GetTokuisaki(result.Target.TokuisakiCode, m_BETokuisakiInfo, true) == false)
                {
                    e.Cancel = true;
                    CodeSetTms.CodeText = m_BETokuisakiInfo.TokuisakiCode;
                    return;
                }
                else
                {
                    // On success the box shows the chosen code, and the label shows one or two
                    // name lines as in the other handlers.
                    CodeSetTms.CodeText = result.Target.TokuisakiCode;
                    if (String.IsNullOrEmpty(m_BETokuisakiInfo.TokuisakiMei2))
                    {
                        LabelTmsMei.Text = m_BETokuisakiInfo.TokuisakiMei1;
                    }
                    else
                    {
                        LabelTmsMei.Text = m_BETokuisakiInfo.TokuisakiMei1 + "\r\n" + m_BETokuisakiInfo.TokuisakiMei2;
                    }
                }
            }
            else
            {
                // Closing the search without a selection cancels the event.
                e.Cancel = true;
            }
        }
        #endregion

        #region  CodeSetTms CodeSetTmsEnter
        /// <summary>
        /// CodeSetTms CodeSetTmsEnter
        /// </summary>
        private void CodeSetTms_CodeTextEnter(Object sender, EventArgs e)
        {
        }
        #endregion
        #endregion

        /// <summary>
        /// 請求金額表示
        /// </summary>
        private void SetSeikyuKingaku()
        {
            // The three amounts below are computed inside this check because they read
            // SeikyusakiHeader members directly.
            if (this.ReportController.SeikyusakiHeader != null)
            {
                //請求額
                Decimal setSeikyuKingaku = this.ReportController.SeikyusakiHeader.ZenkaiSeikyugaku - this.ReportController.SeikyusakiHeader.H5100NKNInfo.KikanNyukinAll;
                //売上高
                Decimal setUriageKingaku = this.ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageZeikomi - (this.ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageSotozei + this.ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu);
                //消費税
                Decimal setShouhizei = this.ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageSotozei + this.ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu;
                // When SeikyusakiHeader is null none of the seven labels changes. With the
                // carry-over flag on, previous invoice 50000 and payments 30000 show a carry-over
                // of 20000; sales with tax of 11000, external tax 1000 and rounding difference 0
                // give sales 10000 and tax 1000.
                if (this.ReportController.CurrentCondition.IsSeikyuKurikoshiKingaku)
                {
                    //請求金額
                    LabelSeikyuKingaku.Text = ClTool.GetDisplayString(this.ReportController.SeikyusakiHeader.ZenkaiSeikyugaku, Digit.Zero, NumericEditType.SingleCurrency);
                    //入金額
                    LabelNyukingaku.Text = ClTool.GetDisplayString(this.ReportController.SeikyusakiHeader.H5100NKNInfo.KikanNyukinAll, Digit.Zero, NumericEditType.SingleCurrency);
                    //繰越金額
                    LabelKurikoshiKingaku.Text = ClTool.GetDisplayString(setSeikyuKingaku, Digit.Zero, NumericEditType.SingleCurrency);
                }
                else
                {
                    // With the flag off, only the three carry-over labels are blanked; the four
                    // sales labels are still filled below.
                    LabelSeikyuKingaku.Text = "";
                    LabelNyukingaku.Text = "";
                    LabelKurikoshiKingaku.Text = "";
                }
                //売上高
                LabelUriagedaka.Text = ClTool.GetDisplayString(setUriageKingaku, Digit.Zero, NumericEditType.SingleCurrency);
                //消費税
                LabelSyohizeiTo.Text = ClTool.GetDisplayString(setShouhizei, Digit.Zero, NumericEditType.SingleCurrency);
                //税込売上
                LabelZeikomiUriage.Text = ClTool.GetDisplayString(this.ReportController.SeikyusakiHeader.H5100SYKInfo.KikanUriageZeikomi, Digit.Zero, NumericEditType.SingleCurrency);
                //差引残高
                LabelSashihikiZandaka.Text = ClTool.GetDisplayString(this.ReportController.SeikyusakiHeader.SashihikiZandaka, Digit.Zero, NumericEditType.SingleCurrency);
            }
        }

        /// <summary>
        /// ExecuteZoom has no doc comment: the base runs first, then the row's entity decides which
        /// client is opened.
        /// </summary>
        protected override void ExecuteZoom(int row)
        {
            base.ExecuteZoom(row);
            // row indexes m_DisplayEntity, the same list the grid rows come from.
            this.ZoomRowData(this.m_DisplayEntity[row]);
        }

        /// <summary>
        /// GetZoomEnabled has no doc comment: zoom needs both the base check and a selected row of
        /// a supported DataKubun.
        /// </summary>
        protected override Boolean GetZoomEnabled()
        {
            //基底クラスのビジネスチェック
            if (!base.GetZoomEnabled()) { return false; }

            // With MultiSelectMode off, SelectedArea.Y is the selected row's index.
            Rectangle selectedArea = this.PelrinixInquiryTable.ViewMain.SelectedArea;

            //選択行のデータ区分で判定
            Int32 row = selectedArea.Y;
            // The decision is made from the DataKubun of the row at that index in m_DisplayEntity.
            switch (this.m_DisplayEntity[row].DataKubun)
            {
                case BEH5100.DataKubunType.DenpyoData:
                case BEH5100.DataKubunType.Syohizei:
                case BEH5100.DataKubunType.GokeiKingaku:
                case BEH5100.DataKubunType.Chokuso:
                    // Four data kinds enable zoom, but ZoomRowData opens a client only for payment
                    // and sales slips; any other slip kind does nothing.
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// ZoomRowData has no doc comment: it chooses the client to open from the entity's slip
        /// kind.
        /// </summary>
        private void ZoomRowData(BEH5100 entity)
        {
            if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.NyukinDenpyo)
            {
                // Payment slips open H6100 with the entity's Id, and sales slips open H4100 in the
                // same way.
                this.ReportController.CallLaunchClient("H6100", entity.Id, true);
            }
            else if (entity.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.UriageDenpyo)
            {
                // Sales slips pass the same Id and flag arguments as payment slips.
                this.ReportController.CallLaunchClient("H4100", entity.Id, true);
            }
            return;
        }

        /// <summary>
        /// EditControl has no doc comment: it does everything OnReCalcValueChanged does, and also
        /// disables code entry, clears the code and name, and blanks the three condition labels.
        /// </summary>
        public void EditControl()
        {
            CodeSetTms.Enabled = false;
            ButtonCalc.Enabled = false;
            CodeSetTms.CodeText = "";
            LabelTmsMei.Text = "";
            // As elsewhere, the grid is cleared only when it shows data, and the labels are
            // blanked either way.
            if (this.IsDisplayData())
            {
                //明細表を消去します。
                this.ClearView(false);
            }

            // Output stays disabled until a later completed result enables it again in
            // ViewCompleted.
            this.SetEnablePrint(false);
            this.SetEnablePrintSetting(false);
            this.SetEnablePreview(false);

            LabelSeikyuKingaku.Text = "";
            LabelNyukingaku.Text = "";
            LabelKurikoshiKingaku.Text = "";
            LabelUriagedaka.Text = "";
            LabelSyohizeiTo.Text = "";
            LabelZeikomiUriage.Text = "";
            LabelSashihikiZandaka.Text = "";

            // These three labels are the ones ShowCondition fills, so they are blank until it runs
            // again.
            LabelSeikyuKeitai.Text = "";
            LabelShimebi.Text = "";
            LabelSeikyuKiakn.Text = "";
        }
        #endregion

        /// <summary>
        /// clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // The container, which holds at least what the constructor gave to ReportController,
            // is disposed only on explicit disposal and only if one exists.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component added to it.
                components.Dispose();
            }
            // The base is disposed in both the disposing and the finalizing case.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The constructor creates this container when the designer made none.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// LabelTmsMei shows the accepted customer's names on one or two lines.
        /// </summary>
        private TormetoLabel LabelTmsMei;
        private PelrinixLabeledLabel LabelSeikyuKiakn;
        private PelrinixLabeledLabel LabelShimebi;
        private PelrinixLabeledLabel LabelSeikyuKeitai;
        /// <summary>
        /// CodeSetTms is the customer code box; its validating and search events are wired in
        /// InitializeComponent and its text-changed event in the constructor.
        /// </summary>
        private TormetoCodeSet CodeSetTms;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private PelrinixLabeledLabel LabelSeikyuKingaku;
        private PelrinixLabeledLabel LabelNyukingaku;
        private PelrinixLabeledLabel LabelKurikoshiKingaku;
        private PelrinixLabeledLabel LabelUriagedaka;
        private PelrinixLabeledLabel LabelSyohizeiTo;
        private PelrinixLabeledLabel LabelZeikomiUriage;
        private PelrinixLabeledLabel LabelSashihikiZandaka;

        /// <summary>
        /// InitializeComponent sets up the designer layout and wires the three CodeSetTms handlers;
        /// the placeholder texts set here are replaced by InitializeControls and ShowCondition.
        /// </summary>
        private void InitializeComponent()
        {
            this.CodeSetTms = new TormetoCodeSet();
            this.LabelTmsMei = new TormetoLabel();
            this.LabelSeikyuKeitai = new PelrinixLabeledLabel();
            this.LabelShimebi = new PelrinixLabeledLabel();
            this.LabelSeikyuKiakn = new PelrinixLabeledLabel();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.LabelSeikyuKingaku = new PelrinixLabeledLabel();
            this.LabelNyukingaku = new PelrinixLabeledLabel();
            this.LabelKurikoshiKingaku = new PelrinixLabeledLabel();
            this.LabelUriagedaka = new PelrinixLabeledLabel();
            this.LabelSyohizeiTo = new PelrinixLabeledLabel();
            this.LabelZeikomiUriage = new PelrinixLabeledLabel();
            this.LabelSashihikiZandaka = new PelrinixLabeledLabel();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Margin = new Padding(5, 22, 5, 5);
            this.PelrinixInquiryTable.Size = new Size(780, 293);
            this.PelrinixInquiryTable.SplitterDistance = 160;
            this.PelrinixInquiryTable.TabIndex = 1;
            this.PelrinixInquiryTable.TreeViewVisible = false;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.tormetoPanel1.Margin = new Padding(3, 2, 3, 2);
            this.tormetoPanel1.Padding = new Padding(16, 15, 16, 15);
            this.tormetoPanel1.Size = new Size(804, 421);
            this.tormetoPanel1.Controls.SetChildIndex(this.panel2, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.panelInquiryTable, 0);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Margin = new Padding(0, 19, 0, 0);
            this.panel2.Size = new Size(780, 105);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new Point(696, 0);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new Point(12, 116);
            this.panelInquiryTable.Margin = new Padding(0, 28, 0, 0);
            this.panelInquiryTable.Size = new Size(780, 293);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new Point(0, 484);
            this.FunctionBar.Margin = new Padding(3, 4, 3, 4);
            this.FunctionBar.Size = new Size(804, 24);
            this.FunctionZoom.Visible = true;
            // 
            // CodeSetTms
            // 
            this.CodeSetTms.AllowCodeTextFlags = AllowTextFlags.NotSpaceCharOnly;
            this.CodeSetTms.AutoTopMargin = false;
            this.CodeSetTms.ClientProcess = null;
            this.CodeSetTms.FillZeroFlag = true;
            this.CodeSetTms.GroupBoxVisible = false;
            this.CodeSetTms.ImeMode = ImeMode.Disable;
            this.CodeSetTms.LabelTopAlign = true;
            this.CodeSetTms.Location = new Point(0, 0);
            this.CodeSetTms.MaxCodeLength = 15;
            this.CodeSetTms.MaxNameLength = 0;
            this.CodeSetTms.Name = "CodeSetTms";
            this.CodeSetTms.Size = new Size(108, 40);
            this.CodeSetTms.TabIndex = 0;
            this.CodeSetTms.Text = "得意先コード(&B)";
            this.CodeSetTms.TrimEndMode = true;
            this.CodeSetTms.TrimStartMode = true;
            this.CodeSetTms.ClickReferButton2 += CodeSetTms_ClickReferButton2;
            this.CodeSetTms.CodeTextEnter += CodeSetTms_CodeTextEnter;
            this.CodeSetTms.CodeTextValidating2 += CodeSetTms_CodeTextValidating2;
            // 
            // LabelTmsMei
            // 
            this.LabelTmsMei.BasedCharacter = false;
            this.LabelTmsMei.Location = new Point(113, 0);
            this.LabelTmsMei.Margin = new Padding(6, 0, 0, 0);
            this.LabelTmsMei.MaxLine = 2;
            this.LabelTmsMei.MaxTextLength = 42;
            this.LabelTmsMei.Name = "LabelTmsMei";
            this.LabelTmsMei.Size = new Size(252, 40);
            this.LabelTmsMei.TabIndex = 1;
            this.LabelTmsMei.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX\r\nXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this.LabelTmsMei.TextBoxBorder = true;
            this.LabelTmsMei.UseMnemonic = false;
            // 
            // LabelSeikyuKeitai
            // 
            this.LabelSeikyuKeitai.BorderColor = SystemColors.ControlText;
            this.LabelSeikyuKeitai.ForeColor = SystemColors.ControlText;
            this.LabelSeikyuKeitai.LabelText = "請求形態";
            this.LabelSeikyuKeitai.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelSeikyuKeitai.LabelTextTextBoxBorder = true;
            this.LabelSeikyuKeitai.LabelTopAlign = true;
            this.LabelSeikyuKeitai.Location = new Point(376, 0);
            this.LabelSeikyuKeitai.Margin = new Padding(12, 0, 0, 0);
            this.LabelSeikyuKeitai.MaxLabelLength = 10;
            this.LabelSeikyuKeitai.MaxTextLength = 10;
            this.LabelSeikyuKeitai.Name = "LabelSeikyuKeitai";
            this.LabelSeikyuKeitai.Size = new Size(60, 40);
            this.LabelSeikyuKeitai.TabIndex = 11;
            this.LabelSeikyuKeitai.TabStop = false;
            this.LabelSeikyuKeitai.Text = "ＸＸＸ";
            this.LabelSeikyuKeitai.TextAlign = ContentAlignment.MiddleCenter;
            this.LabelSeikyuKeitai.TextBackColor = SystemColors.Control;
            this.LabelSeikyuKeitai.TextBorderStyle = BorderStyle.FixedSingle;
            // 
            // LabelShimebi
            // 
            this.LabelShimebi.BorderColor = SystemColors.ControlText;
            this.LabelShimebi.ForeColor = SystemColors.ControlText;
            this.LabelShimebi.LabelText = "締日";
            this.LabelShimebi.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelShimebi.LabelTextTextBoxBorder = true;
            this.LabelShimebi.LabelTopAlign = true;
            this.LabelShimebi.Location = new Point(435, 0);
            this.LabelShimebi.MaxLabelLength = 6;
            this.LabelShimebi.MaxTextLength = 6;
            this.LabelShimebi.Name = "LabelShimebi";
            this.LabelShimebi.Size = new Size(36, 40);
            this.LabelShimebi.TabIndex = 12;
            this.LabelShimebi.TabStop = false;
            this.LabelShimebi.Text = "XX";
            this.LabelShimebi.TextAlign = ContentAlignment.MiddleCenter;
            this.LabelShimebi.TextBackColor = SystemColors.Control;
            this.LabelShimebi.TextBorderStyle = BorderStyle.FixedSingle;
            // 
            // LabelSeikyuKiakn
            // 
            this.LabelSeikyuKiakn.BorderColor = SystemColors.ControlText;
            this.LabelSeikyuKiakn.ForeColor = SystemColors.ControlText;
            this.LabelSeikyuKiakn.LabelText = "請求期間";
            this.LabelSeikyuKiakn.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelSeikyuKiakn.LabelTextTextBoxBorder = true;
            this.LabelSeikyuKiakn.LabelTopAlign = true;
            this.LabelSeikyuKiakn.Location = new Point(470, 0);
            this.LabelSeikyuKiakn.MaxLabelLength = 30;
            this.LabelSeikyuKiakn.MaxTextLength = 30;
            this.LabelSeikyuKiakn.Name = "LabelSeikyuKiakn";
            this.LabelSeikyuKiakn.Size = new Size(180, 40);
            this.LabelSeikyuKiakn.TabIndex = 13;
            this.LabelSeikyuKiakn.TabStop = false;
            this.LabelSeikyuKiakn.Text = "XXXXXX/XX/XX～XXXXXX/XX/XX";
            this.LabelSeikyuKiakn.TextAlign = ContentAlignment.MiddleCenter;
            this.LabelSeikyuKiakn.TextBackColor = SystemColors.Control;
            this.LabelSeikyuKiakn.TextBorderStyle = BorderStyle.FixedSingle;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetTms);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelTmsMei);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelSeikyuKeitai);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelShimebi);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelSeikyuKiakn);
            this.tormetoFlowLayoutPanel1.Location = new Point(12, 12);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new Size(650, 40);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // LabelSeikyuKingaku
            // 
            this.LabelSeikyuKingaku.BorderColor = SystemColors.ControlText;
            this.LabelSeikyuKingaku.ForeColor = SystemColors.ControlText;
            this.LabelSeikyuKingaku.LabelText = "前回請求額";
            this.LabelSeikyuKingaku.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelSeikyuKingaku.LabelTextTextBoxBorder = true;
            this.LabelSeikyuKingaku.LabelTopAlign = true;
            this.LabelSeikyuKingaku.Location = new Point(0, 12);
            this.LabelSeikyuKingaku.Margin = new Padding(0, 12, 0, 12);
            this.LabelSeikyuKingaku.MaxLabelLength = 17;
            this.LabelSeikyuKingaku.MaxTextLength = 17;
            this.LabelSeikyuKingaku.Name = "LabelSeikyuKingaku";
            this.LabelSeikyuKingaku.Size = new Size(102, 40);
            this.LabelSeikyuKingaku.TabIndex = 12;
            this.LabelSeikyuKingaku.TabStop = false;
            this.LabelSeikyuKingaku.Text = "123456789012345";
            this.LabelSeikyuKingaku.TextAlign = ContentAlignment.MiddleRight;
            this.LabelSeikyuKingaku.TextBackColor = SystemColors.Control;
            this.LabelSeikyuKingaku.TextBorderStyle = BorderStyle.FixedSingle;
            // 
            // LabelNyukingaku
            // 
            this.LabelNyukingaku.BorderColor = SystemColors.ControlText;
            this.LabelNyukingaku.ForeColor = SystemColors.ControlText;
            this.LabelNyukingaku.LabelText = "入金額";
            this.LabelNyukingaku.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelNyukingaku.LabelTextTextBoxBorder = true;
            this.LabelNyukingaku.LabelTopAlign = true;
            this.LabelNyukingaku.Location = new Point(101, 12);
            this.LabelNyukingaku.Margin = new Padding(0, 12, 0, 12);
            this.LabelNyukingaku.MaxLabelLength = 17;
            this.LabelNyukingaku.MaxTextLength = 17;
            this.LabelNyukingaku.Name = "LabelNyukingaku";
            this.LabelNyukingaku.Size = new Size(102, 40);
            this.LabelNyukingaku.TabIndex = 13;
            this.LabelNyukingaku.TabStop = false;
            this.LabelNyukingaku.Text = "123456789012345";
            this.LabelNyukingaku.TextAlign = ContentAlignment.MiddleRight;
            this.LabelNyukingaku.TextBackColor = SystemColors.Control;
            this.LabelNyukingaku.TextBorderStyle = BorderStyle.FixedSingle;
            // 
            // LabelKurikoshiKingaku
            // 
            this.LabelKurikoshiKingaku.BorderColor = SystemColors.ControlText;
            this.LabelKurikoshiKingaku.ForeColor = SystemColors.ControlText;
            this.LabelKurikoshiKingaku.LabelText = "繰越金額";
            this.LabelKurikoshiKingaku.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelKurikoshiKingaku.LabelTextTextBoxBorder = true;
            this.LabelKurikoshiKingaku.LabelTopAlign = true;
            this.LabelKurikoshiKingaku.Location = new Point(202, 12);
            this.LabelKurikoshiKingaku.Margin = new Padding(0, 12, 0, 12);
            this.LabelKurikoshiKingaku.MaxLabelLength = 17;
            this.LabelKurikoshiKingaku.MaxTextLength = 17;
            this.LabelKurikoshiKingaku.Name = "LabelKurikoshiKingaku";
            this.LabelKurikoshiKingaku.Size = new Size(102, 40);
            this.LabelKurikoshiKingaku.TabIndex = 14;
            this.LabelKurikoshiKingaku.TabStop = false;
            this.LabelKurikoshiKingaku.Text = "123456789012345";
            this.LabelKurikoshiKingaku.TextAlign = ContentAlignment.MiddleRight;
            this.LabelKurikoshiKingaku.TextBackColor = SystemColors.Control;
            this.LabelKurikoshiKingaku.TextBorderStyle = BorderStyle.FixedSingle;
            // 
            // LabelUriagedaka
            // 
            this.LabelUriagedaka.BorderColor = SystemColors.ControlText;
            this.LabelUriagedaka.ForeColor = SystemColors.ControlText;
            this.LabelUriagedaka.LabelText = "売上高";
            this.LabelUriagedaka.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelUriagedaka.LabelTextTextBoxBorder = true;
            this.LabelUriagedaka.LabelTopAlign = true;
            this.LabelUriagedaka.Location = new Point(303, 12);
            this.LabelUriagedaka.Margin = new Padding(0, 12, 0, 0);
            this.LabelUriagedaka.MaxLabelLength = 17;
            this.LabelUriagedaka.MaxTextLength = 17;
            this.LabelUriagedaka.Name = "LabelUriagedaka";
            this.LabelUriagedaka.Size = new Size(102, 40);
            this.LabelUriagedaka.TabIndex = 15;
            this.LabelUriagedaka.TabStop = false;
            this.LabelUriagedaka.Text = "123456789012345";
            this.LabelUriagedaka.TextAlign = ContentAlignment.MiddleRight;
            this.LabelUriagedaka.TextBackColor = SystemColors.Control;
            this.LabelUriagedaka.TextBorderStyle = BorderStyle.FixedSingle;
            // 
            // LabelSyohizeiTo
            // 
            this.LabelSyohizeiTo.BorderColor = SystemColors.ControlText;
            this.LabelSyohizeiTo.ForeColor = SystemColors.ControlText;
            this.LabelSyohizeiTo.LabelText = "消費税等";
            this.LabelSyohizeiTo.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelSyohizeiTo.LabelTextTextBoxBorder = true;
            this.LabelSyohizeiTo.LabelTopAlign = true;
            this.LabelSyohizeiTo.Location = new Point(404, 12);
            this.LabelSyohizeiTo.Margin = new Padding(0, 12, 0, 0);
            this.LabelSyohizeiTo.MaxLabelLength = 17;
            this.LabelSyohizeiTo.MaxTextLength = 17;
            this.LabelSyohizeiTo.Name = "LabelSyohizeiTo";
            this.LabelSyohizeiTo.Size = new Size(102, 40);
            this.LabelSyohizeiTo.TabIndex = 16;
            this.LabelSyohizeiTo.TabStop = false;
            this.LabelSyohizeiTo.Text = "123456789012345";
            this.LabelSyohizeiTo.TextAlign = ContentAlignment.MiddleRight;
            this.LabelSyohizeiTo.TextBackColor = SystemColors.Control;
            this.LabelSyohizeiTo.TextBorderStyle = BorderStyle.FixedSingle;
            // 
            // LabelZeikomiUriage
            // 
            this.LabelZeikomiUriage.BorderColor = SystemColors.ControlText;
            this.LabelZeikomiUriage.ForeColor = SystemColors.ControlText;
            this.LabelZeikomiUriage.LabelText = "税込売上";
            this.LabelZeikomiUriage.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelZeikomiUriage.LabelTextTextBoxBorder = true;
            this.LabelZeikomiUriage.LabelTopAlign = true;
            this.LabelZeikomiUriage.Location = new Point(505, 12);
            this.LabelZeikomiUriage.Margin = new Padding(0, 12, 0, 0);
            this.LabelZeikomiUriage.MaxLabelLength = 17;
            this.LabelZeikomiUriage.MaxTextLength = 17;
            this.LabelZeikomiUriage.Name = "LabelZeikomiUriage";
            this.LabelZeikomiUriage.Size = new Size(102, 40);
            this.LabelZeikomiUriage.TabIndex = 17;
            this.LabelZeikomiUriage.TabStop = false;
            this.LabelZeikomiUriage.Text = "123456789012345";
            this.LabelZeikomiUriage.TextAlign = ContentAlignment.MiddleRight;
            this.LabelZeikomiUriage.TextBackColor = SystemColors.Control;
            this.LabelZeikomiUriage.TextBorderStyle = BorderStyle.FixedSingle;
            // 
            // LabelSashihikiZandaka
            // 
            this.LabelSashihikiZandaka.BorderColor = SystemColors.ControlText;
            this.LabelSashihikiZandaka.ForeColor = SystemColors.ControlText;
            this.LabelSashihikiZandaka.LabelText = "差引残高";
            this.LabelSashihikiZandaka.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.LabelSashihikiZandaka.LabelTextTextBoxBorder = true;
            this.LabelSashihikiZandaka.LabelTopAlign = true;
            this.LabelSashihikiZandaka.Location = new Point(606, 12);
            this.LabelSashihikiZandaka.Margin = new Padding(0, 12, 0, 0);
            this.LabelSashihikiZandaka.MaxLabelLength = 17;
            this.LabelSashihikiZandaka.MaxTextLength = 17;
            this.LabelSashihikiZandaka.Name = "LabelSashihikiZandaka";
            this.LabelSashihikiZandaka.Size = new Size(102, 40);
            this.LabelSashihikiZandaka.TabIndex = 18;
            this.LabelSashihikiZandaka.TabStop = false;
            this.LabelSashihikiZandaka.Text = "123456789012345";
            this.LabelSashihikiZandaka.TextAlign = ContentAlignment.MiddleRight;
            this.LabelSashihikiZandaka.TextBackColor = SystemColors.Control;
            this.LabelSashihikiZandaka.TextBorderStyle = BorderStyle.FixedSingle;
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
            this.tormetoFlowLayoutPanel2.Location = new Point(0, 40);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new Size(708, 64);
            this.tormetoFlowLayoutPanel2.TabIndex = 19;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(804, 530);
            this.Margin = new Padding(4, 5, 4, 5);
            this.MinimumSize = new Size(785, 488);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.SplitterDistance = 160;
            this.Text = "請求書照会";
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
