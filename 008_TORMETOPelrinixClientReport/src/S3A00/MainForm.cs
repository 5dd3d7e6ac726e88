/*
 * Runs an inquiry screen that takes a warehouse code and a product code, asks
 * ReportController.CalculateView for a list of BES3A00 rows, and shows them in a grid with two
 * lines per record. Rows marked with an asterisk can be opened to show the next level down, and
 * the user can step back up again. The navigation state is m_Kaiso, an index into a 999-entry
 * KaisoStructureList. Entry 0 holds the top product and its Seisakusu; each deeper entry holds the
 * code, Fusokusu and cursor row of the row that was opened. Calculate drives each step in order:
 * RetrieveFormItemValues fills CurrentCondition, GetViewData fetches the rows, then
 * UpdateKaisoStructure, UpdateHeaderData and UpdateViewData move the level and refresh the header
 * and grid. The m_IsValidate flag, set by forward-moving dialog keys, decides whether validation
 * handlers show message boxes and cancel focus changes.
 */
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
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.Label;

namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// 製品別資材の在庫照会メインフォームクラス
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        #region フィールド

        /// <summary>現在の階層</summary>
        private Int32 m_Kaiso;

        /// <summary>データ検証判別フラグ</summary>
        private Boolean m_IsValidate;

        /// <summary>コンポーネントコンテナ</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>コード設定クラス[倉庫</summary>
        private TormetoCodeSet CodeSetSoko;

        /// <summary>現在のコード[倉庫</summary>
        private String m_SokoCode = String.Empty;

        /// <summary>現在の名称[倉庫</summary>
        private String m_SokoMei = String.Empty;

        /// <summary>コード設定クラス[製品</summary>
        private TormetoCodeSet CodeSetProduct;

        /// <summary>現在のコード[製品</summary>
        private String m_SeihinCode = String.Empty;

        /// <summary>現在の名称[製品</summary>
        private String m_SeihinMei = String.Empty;

        /// <summary>ラベル[単位</summary>
        private TormetoLabel LabelHeaderTani;

        /// <summary>ラベル付ラベル[現在の階層</summary>
        private PelrinixLabeledLabel LabeledLabelKaiso;

        /// <summary>フローレイアウトパネル</summary>
        private TormetoFlowLayoutPanel FlowLayoutPanel;

        /// <summary>ラベル付数値ボックス[製作数</summary>
        private PelrinixLabeledNumberBox LabeledNumberBoxSeisakusu;

        /// <summary>ラベル付テキストボックス[製作数</summary>
        private TormetoLabeledTextBox LabeledTextBoxSeisakusu;

        /// <summary>現在の製作数</summary>
        private String m_Seisakusu = String.Empty;

        #endregion

        #region プロパティ

        /// <summary>
        /// ビュー用ドキュメントオブジェクトを取得します。
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// レポートコントローラーを取得または設定します。
        /// </summary>
        internal new ReportController ReportController
        {
            // The setter writes through to the base property, so the base form and this typed
            // property always refer to the same controller object. The constructor assigns it
            // once.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 出力対象データを取得します。
        /// </summary>
        internal List<BES3A00> S3A00Result { get; private set; }

        /// <summary>
        /// 展開構造情報リストです。
        /// </summary>
        private List<KaisoStructure> KaisoStructureList { get; set; }

        /// <summary>
        /// 現在の展開構造情報
        /// </summary>
        internal KaisoStructure ShownKaisoStructure
        {
            // Indexes KaisoStructureList by m_Kaiso, so it works only after OnLoad has filled the
            // list. At level 0 it returns entry 0, whose Seisakusu is whatever the number box last
            // accepted, or 0 after a new product was chosen.
            get { return KaisoStructureList[m_Kaiso]; }
        }

        /// <summary>
        /// 表示している倉庫コード
        /// </summary>
        internal String ShownSokoCode
        {
            // Reads the code box itself rather than m_SokoCode, so while a validating handler runs
            // it can show text that has not yet been committed to m_SokoCode.
            get { return CodeSetSoko.CodeText; }
        }

        /// <summary>
        /// 表示している倉庫名
        /// </summary>
        internal String ShownSokoMei
        {
            get { return CodeSetSoko.NameText; }
        }

        /// <summary>
        /// ビューの列数
        /// </summary>
        private Int32 ViewColumnCount
        {
            // Returns 0 while BodyColumns is null. The value is the width of the one-row selection
            // rectangles built in ViewMainDoubleClickCell, NestDown and NestUp.
            get { return (PelrinixInquiryTable.ViewMain.BodyColumns != null) ? PelrinixInquiryTable.ViewMain.BodyColumns.Count : 0; }
        }

        #endregion

        #region 初期化処理

        /// <summary>
        /// 初期化
        /// </summary>
        public MainForm()
        {
            // Designer setup must run first because every line below touches controls it creates.
            InitializeComponent();
            
            // ラベルの自動リサイズ機能をOFFにする
            LabeledNumberBoxSeisakusu.AutoScaleMode = AutoScaleMode.None;
            LabeledTextBoxSeisakusu.AutoScaleMode = AutoScaleMode.None;

            //コントローラー作成
            if (this.components == null)
            {
                // InitializeComponent creates no container here, so one is made in order to hand
                // the controller a non-null container. Dispose later disposes it.
                this.components = new System.ComponentModel.Container();
            }
            // Every later step that reads SysInfo or CurrentCondition, or calls CalculateView,
            // goes through this controller instance.
            this.ReportController = new ReportController(this, this.components);

            //ステータスメッセージ設定
            this.InitializeStatusMessage(PelrinixInquiryTable.ViewMain, () => this.ViewMainStatusBarUpdate());
        }

        /// <summary>
        /// コマンドの状態を更新します。
        /// </summary>
        /// <param name="commandItem">通知イベントを受け取った項目のオブジェクト</param>
        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            // The base handling runs first, so the settings below take precedence for the
            // previous/next items and the Refer command.
            base.OnUpdateCommandUI(commandItem);

            if (this.MovePreviousNextEnabled == true)
            {
                // Previous is allowed at every level except 0. For example, after one drill-down
                // m_Kaiso is 1, and the tool bar, function key, edit menu and context menu
                // Previous items all become usable.
                Boolean movePreviousEnabled = m_Kaiso != 0;
                this.ToolItemPrevious.Enabled = movePreviousEnabled;
                this.FunctionPrevious.Enabled = movePreviousEnabled;
                this.EditItemPrevious.Enabled = movePreviousEnabled;
                this.ContextPrevious.Enabled = movePreviousEnabled;

                Boolean moveNextEnabled;
                // Next needs a selected row (Top 0 or more) and a selection no more than one row
                // high. This is the same test ViewMainKeyDown makes before calling NestDown;
                // NestDown still rejects rows that cannot be opened.
                if (this.PelrinixInquiryTable.ViewMain.SelectedArea.Top >= 0 &&
                    this.PelrinixInquiryTable.ViewMain.SelectedArea.Height <= 1)
                {
                    moveNextEnabled = true;
                }
                else
                {
                    moveNextEnabled = false;
                }
                this.ToolItemNext.Enabled = moveNextEnabled;
                this.FunctionNext.Enabled = moveNextEnabled;
                this.EditItemNext.Enabled = moveNextEnabled;
                this.ContextNext.Enabled = moveNextEnabled;
            }

            // Below level 0 the Refer command is disabled and F8 on both code boxes is turned off,
            // matching the header lock applied by InputControlDisable. Back at level 0, F8 is
            // turned on again, and the Refer command keeps the state the base gave it.
            if (commandItem.CommandName == "Refer")
            {
                if (m_Kaiso > 0)
                {
                    commandItem.Enabled = false;
                    this.CodeSetSoko.F8EventSupport = false;
                    this.CodeSetProduct.F8EventSupport = false;
                }
                else
                {
                    this.CodeSetSoko.F8EventSupport = true;
                    this.CodeSetProduct.F8EventSupport = true;
                }
            }
        }

        /// <summary>
        /// フォーム ロードイベント
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // PrintEnabled is forced off after the base load. Only Calculate, or the number box
            // handler, turns it back on, and only once a Seisakusu above 0 is in effect.
            base.OnLoad(e);

            // プリントは常時使用不可
            this.PrintEnabled = false;

            // Pre-fills 999 empty levels so NestDown can write to KaisoStructureList[m_Kaiso + 1]
            // without adding entries. NestDown stops at m_Kaiso 998, which keeps that index at or
            // below 998, the last valid one. InitializeForm rebuilds the same 999 entries.
            KaisoStructureList = new List<KaisoStructure>();
            for (Int32 i = 0; i < 999; i++)
            {
                KaisoStructureList.Add(new KaisoStructure());
            }
        }

        /// <summary>
        /// 各コントロールの初期化を行います。
        /// </summary>
        protected override void InitializeControls()
        {
            // 進捗バー使用不可
            this.ProgressBarVisible = false;

            // The grid columns are built before the command labels and the code box settings below
            // are applied.
            this.InitializeMainView();

            // The inherited previous/next commands are relabeled as moves between levels. The (&B)
            // and (&F) parts give the menu items their access keys.
            this.EditItemPrevious.Text = "前階層(&B)";
            this.ToolItemPrevious.Text = "前階層";
			this.FunctionPrevious.Text = "前階層";
			this.ContextPrevious.Text = "前階層(&B)";

			this.EditItemNext.Text = "次階層(&F)";
            this.ToolItemNext.Text = "次階層";
			this.FunctionNext.Text = "次階層";
			this.ContextNext.Text = "次階層(&F)";


			// The code box length and IME mode come from system settings, replacing the designer
			// values.
			CodeSetSoko.LimitLength = this.ReportController.SysInfo.SokoKeta;
            CodeSetSoko.ImeMode = this.ReportController.KomokuItemImeMode.SokoCode;
            // With ZaikoKanri Off, the warehouse code stays editable and is preloaded from
            // CurrentCondition.SokoCode, but only when GetSokoEntity finds it; otherwise code,
            // name and the m_ fields start empty. m_SokoCode must follow the box, because the
            // validating handler compares against it to detect a change.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                BEEMS sokoEntity = this.ReportController.GetSokoEntity(this.ReportController.CurrentCondition.SokoCode);
                CodeSetSoko.CodeText = sokoEntity == null ? String.Empty : this.ReportController.CurrentCondition.SokoCode;
                CodeSetSoko.NameText = sokoEntity == null ? String.Empty : sokoEntity.ems_str;
                m_SokoCode = sokoEntity == null ? String.Empty : this.ReportController.CurrentCondition.SokoCode;
                m_SokoMei = sokoEntity == null ? String.Empty : sokoEntity.ems_str;
            }
            else
            {
                // With ZaikoKanri not Off, the code is fixed to SokoKeta zeros (SokoKeta 3 gives
                // "000") and its name is looked up. The box becomes read-only, without a lookup
                // button or a tab stop, so the user can never change it.
                CodeSetSoko.CodeText = new string('0', this.ReportController.SysInfo.SokoKeta);
                BEEMS sokoEntity = this.ReportController.GetSokoEntity(this.CodeSetSoko.CodeText);
                CodeSetSoko.NameText = sokoEntity == null ? String.Empty : sokoEntity.ems_str;
                CodeSetSoko.ReadOnly = true;
                CodeSetSoko.ReferButtonVisible = false;
                CodeSetSoko.MaxCodeLength = 18;
                CodeSetSoko.TabStop = false;
            }
                

            // The product box takes its length and IME mode from settings and starts empty, so no
            // Calculate happens until a product code is validated.
            CodeSetProduct.LimitLength = this.ReportController.SysInfo.SyohinKeta;
            CodeSetProduct.ImeMode = this.ReportController.KomokuItemImeMode.SyohinCode;
            CodeSetProduct.CodeText = String.Empty;

            // The read-only text box stands in for the number box below level 0. At start only the
            // editable number box is visible.
            LabeledTextBoxSeisakusu.Visible = false;

            // The minimum width is the header panel width plus six times the unit width from
            // ControlSizeUnit.CalculateSize, so the header row keeps its width when the form is
            // shrunk.
            var headerFooterLocMargin = TORMETO.BaseFramework.ControlSizeUnit.CalculateSize(this).Width * 6;
            this.MinimumSize = new Size(FlowLayoutPanel.Width + headerFooterLocMargin, this.MinimumSize.Height);
        }

        /// <summary>
        /// メイン画面の初期化を行います。
        /// </summary>
        protected override void InitializeMainView()
        {
            // 表示行数
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // InitializeView builds the head and body columns. The fixed-column count, selection
            // modes and header menu set below rely on those columns, and UpdateView applies the
            // settings at the end.
            this.InitializeView();
            this.CancelFootGradient();

            // 作表の固定列数
            this.PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 1;
            // 行選択モードON
            this.PelrinixInquiryTable.ViewMain.SelectRowMode = true;
            // 列選択モードON
            this.PelrinixInquiryTable.ViewMain.SelectColumnsMode = true;
            // 複数選択OFF
            this.PelrinixInquiryTable.ViewMain.MultiSelectMode = false;
            // 見出し行にConextMenuStripを設定する
            this.PelrinixInquiryTable.ViewMain.HeadContextMenuStrip = this.ContextMenuStripHeader;
            // ビューの更新
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>
        /// 画面表示項目を抽出条件の値で更新します。
        /// </summary>
        public override void ShowCondition()
        {
            // Each call clears the title and reapplies the column widths from KomokuColumnList.
            base.TitleString = String.Empty;

            SetColWidths();
        }

        #endregion

        #region 画面表示処理

        /// <summary>
        /// キー処理を行います。
        /// </summary>
        /// <param name="keyData">キー</param>
        /// <returns></returns>
        protected override Boolean ProcessDialogKey(Keys keyData)
        {
            // The key and the modifiers are split so the two tests below can check each
            // separately.
            Keys key = (keyData & Keys.KeyCode);

            //Shiftキーを判定
            Keys modifier = (keyData & Keys.Modifiers);
            //モファイアキーが何も押されていない かつ　フォーカスが進む方向へのキー
            if (modifier != Keys.Shift &&
                (key == Keys.Tab || key == Keys.Enter || key == Keys.Right || key == Keys.Down))
            {
                // Only the flag changes here; the key always goes on to the base. Forward keys
                // without Shift set m_IsValidate, Shift with a backward key clears it, and any
                // other key leaves it alone. For example, Ctrl+Tab counts as forward because the
                // modifier is Ctrl, not Shift.
                m_IsValidate = true;
            }
            //モファイアキーが Shift（左手） かつ　フォーカスが戻る方向へのキー
            else if (modifier == Keys.Shift &&
                (key == Keys.Tab || key == Keys.Enter || key == Keys.Left || key == Keys.Up))
            {
                m_IsValidate = false;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 画面のフォーム値を抽出条件クラスに設定します。
        /// </summary>
        /// <param name="nest">処理区分（四則）</param>
        private void RetrieveFormItemValues(NestType nest)
        {
            // Decides which level's values go into CurrentCondition before the fetch. First reads
            // the code boxes and entry 0's Seisakusu. NestDown reads the entry one below m_Kaiso,
            // which NestDown has just filled. NestUp reads the entry one above. m_Kaiso itself
            // moves only later, in UpdateKaisoStructure, which is why the plus and minus one
            // offsets are needed here.
            switch (nest)
            {
                case NestType.First:
                    this.ReportController.CurrentCondition.SokoCode = CodeSetSoko.CodeText;
                    this.ReportController.CurrentCondition.SeihinCode = CodeSetProduct.CodeText;
                    this.ReportController.CurrentCondition.Seisakusu = KaisoStructureList[0].Seisakusu;
                    break;
                case NestType.NestDown:
                    this.ReportController.CurrentCondition.SokoCode = CodeSetSoko.CodeText;
                    this.ReportController.CurrentCondition.SeihinCode = KaisoStructureList[m_Kaiso + 1].SeihinCode;
                    this.ReportController.CurrentCondition.Seisakusu = KaisoStructureList[m_Kaiso + 1].Seisakusu;
                    break;
                case NestType.NestUp:
                    this.ReportController.CurrentCondition.SokoCode = CodeSetSoko.CodeText;
                    this.ReportController.CurrentCondition.SeihinCode = KaisoStructureList[m_Kaiso - 1].SeihinCode;
                    this.ReportController.CurrentCondition.Seisakusu = KaisoStructureList[m_Kaiso - 1].Seisakusu;
                    break;
            }
        }

        /// <summary>
        /// フォームの入力項目の検証を行言います。
        /// </summary>
        /// <remarks>
        /// 「入力項目 × 入力文字制限」の判定、入力項目間の関係性の判定、ディレクトリの存在チェック、
        /// ファイルの存在チェック等を行います。
        /// 印刷、ＣＳＶ、Excel、PDF、E-Mail等の出力の前処理として、前処理での検証処理と前処理後のダイアログ
        /// 表示後の検証処理でこのメソッドをコールします。
        /// </remarks>
        /// <returns>点検ＯＫなら true 、問題のある項目があれば false.</returns>
        public override Boolean ValidateFormItemValues()
        {
            // 未入力
            if (String.IsNullOrEmpty(CodeSetSoko.CodeText))
            {
                // An empty warehouse code fails first, with no message; the callers simply stop.
                return false;
            }

            // 情報なし
            if (S3A00Result == null || S3A00Result.Count == 0)
            {
                // Without fetched rows there is nothing to open.
                return false;
            }

            // 製作数が0
            if (this.ShownKaisoStructure.Seisakusu == 0)
            {
                // Fails when the current level's Seisakusu is 0. At level 0 this holds until the
                // number box accepts a non-zero value, so drill-down needs a quantity first.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 点検エラーの処理を行います。
        /// </summary>
        /// <param name="obj">点検結果</param>
        protected override void DisplayConstraintError(Object obj)
        {
            // The base handling always runs. Only a BusinessEntityResult of a BES3A00 list is then
            // passed to ShowBusinessError; any other object ends here.
            base.DisplayConstraintError(obj);

            var result = obj as BusinessEntityResult<List<BES3A00>>;
            if (result == null)
            {
                return;
            }

            base.ShowBusinessError(result);
        }

        /// <summary>
        /// 帳票ビューの初期化を行います。
        /// </summary>
        protected override void InitializeView()
        {
            //------------- 共通の情報 -------------
            base.InitializeView();
            //------------- 見出し行の情報  -------------
            // デフォルト幅
            var defHitsuyoShizai = this.ReportController.DefWidth.GetDefaultWidth("HitsuyoShizaiCode");
            // Each default width is read once and used for both head and body cell offsets, so the
            // head and body cells of the first column line up.
            var defIrisu = this.ReportController.DefWidth.GetDefaultWidth("IrisuKotei");
            var defTani = this.ReportController.DefWidth.GetDefaultWidth("Tani");

            // 見出し行の高さ
            this.PelrinixInquiryTable.ViewMain.HeadTextHeight = 2f;
            //見出し行列情報
            TormetoColumn column = new TormetoColumn("KoteiColumn");
            TormetoCell cell;

            // 必要資材・入数・単位
            cell = this.CreateCellFixText("HitsuyoShizaiCode", "必要資材");
            // The first head column holds three cells side by side: HitsuyoShizaiCode at x 0,
            // Irisu at its width, and Tani after both. For example, widths 10, 4 and 3 put Irisu
            // at 10 and Tani at 14.
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = defHitsuyoShizai;
            column.Cells.Add(cell);
            cell = this.CreateCellFixText("Irisu", this.ReportController.SysInfo.IrisuMei);
            cell.TextLocation = new PointF(defHitsuyoShizai, 0);
            cell.TextWidth = defIrisu;
            column.Cells.Add(cell);
            cell = this.CreateCellFixText("Tani", this.ReportController.SysInfo.TaniMei);
            cell.TextLocation = new PointF(defHitsuyoShizai + defIrisu, 0);
            cell.TextWidth = defTani;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //------------

            // 必要数
            column = new TormetoColumn("ColHitsuyosu");
            // Columns with a single head cell fill the two-line header height. The paired columns
            // below instead stack two cells, each 1 high, at y 0 and y 1.
            cell = new TormetoCell("必要数", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //------------

            // 現在庫・引当数
            column = new TormetoColumn("ColGenzaiKosu");
            // Two stacked header cells with borders on all four sides: the count label on top and
            // the bracketed label beneath, together filling the 2-high header.
            cell = new TormetoCell("現在庫数", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);
            cell = new TormetoCell("( 内引当数 )", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1f);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //------------

            // 発注残・引当数
            column = new TormetoColumn("ColHachuZansu");
            cell = new TormetoCell("発注残数", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);
            cell = new TormetoCell("( 内引当数 )", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1f);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //------------

            // 受注残
            column = new TormetoColumn("ColJuchuZansu");
            // A single centred label, like the one for the required count.
            cell = new TormetoCell("受注残数", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            //------------

            // 有効在庫・不足数
            column = new TormetoColumn("ColYukoZaikosu");
            // Same two-cell layout as the stock column, with the shortage label on the lower line.
            cell = new TormetoCell("有効在庫数", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);
            cell = new TormetoCell("不足数", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1f);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 抽出条件に入っている列幅を表示するように編集
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            //------------- 明細行の情報 -------------
            this.PelrinixInquiryTable.ViewMain.BodyTextHeight = 2f;
            // 階層
            column = new TormetoColumn("KoteiColumn");

            // 資材・単位
            cell = this.CreateCellText("HitsuyoShizaiCode", StringAlignment.Near);
            // Body rows are also 2 high. The code cell sits top left with no bottom border and
            // ShizaiMei sits bottom left with no top border, so the two read as one block. Irisu
            // and Tani sit to the right on the top line, at the same offsets as the header. Cell
            // names here must match the names ViewMain_DemandCellData fills.
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 入数/単位
            cell = this.CreateCellText("Irisu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(defHitsuyoShizai, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);
            cell = this.CreateCellText("Tani", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(defHitsuyoShizai + defIrisu, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 品目名
            cell = this.CreateCellText("ShizaiMei", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 1f);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //------------

            // 必要数
            column = new TormetoColumn("ColHitsuyosu");
            // ViewMain_DemandCellData has no branch for BlankHitsuyosu, so the top line stays
            // blank and the required count appears on the bottom line through Hitsuyosu.
            cell = this.CreateCellNumber("BlankHitsuyosu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);
            // ↓の場所に｢*｣付き
            cell = this.CreateCellText("Hitsuyosu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 1f);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //------------

            // 現在庫・引当数
            column = new TormetoColumn("ColGenzaiKosu");
            // The top line shows the stock count; the bottom line shows the bracketed count that
            // ViewMain_DemandCellData builds.
            cell = this.CreateCellNumber("GenZaikosu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);
            cell = this.CreateCellText("GenZaikoHikiatesu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 1f);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //------------

            // 発注残・引当数
            column = new TormetoColumn("ColHachuZansu");
            cell = this.CreateCellNumber("HachuZansu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);
            cell = this.CreateCellText("HachuZanUchiHikiatesu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 1f);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //------------

            // 受注残数
            column = new TormetoColumn("ColJuchuZansu");
            cell = this.CreateCellNumber("JuchuZansu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);
            // BlankJuchuZansu gets no value from ViewMain_DemandCellData, so this column shows
            // text only on its top line.
            cell = this.CreateCellText("BlankJuchuZansu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 1f);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //------------

            // 有効在庫・不足数
            column = new TormetoColumn("ColYukoZaikosu");
            cell = this.CreateCellNumber("YukoZaikosu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);
            cell = this.CreateCellText("Fusokusu", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
            cell.TextLocation = new PointF(0, 1f);
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 見出し行列に田植え
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 抽出条件に入っている列幅を表示するように編集
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            // Resizing is switched off for the first head column and its three cells. These lines
            // run after SetUserResize, so they are the last setting applied; the fixed block keeps
            // the widths that SetColWidths gives it.
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].AllowUserResize = false;
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[0].AllowUserResize = false;
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[1].AllowUserResize = false;
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[2].AllowUserResize = false;

            // 再描画
            this.PelrinixInquiryTable.ViewMain.Update();
        }

        /// <summary>
        /// テーブルの列幅プロパティにデフォルト幅をセットします。
        /// </summary>
        protected override void SetColWidths()
        {
            var table = this.PelrinixInquiryTable.ViewMain;

            // totalWidth adds up only the three fixed-column parts, and at the end it becomes the
            // KoteiColumn width in both head and body.
            var totalWidth = 0f;
            var width = 0f;
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                // An item whose ColumnName matches a head column copies its stored ColumnWidth to
                // the head and body columns. It is not added to totalWidth and skips the switch
                // below.
                if (table.HeadColumns[item.ColumnName] != null)
                {
                    table.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    table.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    continue;
                }

                // Other items are matched by Name. Each of the three known names sets the matching
                // cell of column 0 to its default width, not a stored one, and adds it to the
                // total. For example, defaults of 10, 4 and 3 give KoteiColumn a width of 17.
                // Unknown names are skipped.
                switch (item.Name)
                {
                    // 必要資材
                    case "HitsuyoShizaiCode":
                        {
                            width = this.ReportController.DefWidth.GetDefaultWidth("HitsuyoShizaiCode");
                            totalWidth = totalWidth + width;

                            table.HeadColumns[0].Cells["HitsuyoShizaiCode"].TextWidth = width;
                            table.BodyColumns[0].Cells["HitsuyoShizaiCode"].TextWidth = width;
                        }
                        break;
                    // 入数
                    case "IrisuKotei":
                        {
                            width = this.ReportController.DefWidth.GetDefaultWidth("IrisuKotei");
                            totalWidth = totalWidth + width;

                            table.HeadColumns[0].Cells["Irisu"].TextWidth = width;
                            table.BodyColumns[0].Cells["Irisu"].TextWidth = width;
                        }
                        break;
                    // 単位
                    case "Tani":
                        {
                            width = this.ReportController.DefWidth.GetDefaultWidth("Tani");
                            totalWidth = totalWidth + width;

                            table.HeadColumns[0].Cells["Tani"].TextWidth = width;
                            table.BodyColumns[0].Cells["Tani"].TextWidth = width;
                        }
                        break;
                }
            }

            // 固定列幅を見出し行と明細行に設定する
            table.HeadColumns["KoteiColumn"].TextWidth = totalWidth;
            table.BodyColumns["KoteiColumn"].TextWidth = totalWidth;
            table.FootTextHeight = 0;
        }

        /// <summary>
        /// 列幅プロパティから列幅配列に幅を転記します。
        /// </summary>
        protected override void PutColWidths()
        {
            // The reverse of SetColWidths: saves each named head column's current width into
            // KomokuColumnList. Columns that do not exist, or whose width is 0, are skipped, so a
            // zero never overwrites a stored width.
            foreach (var komoku in this.ReportController.KomokuColumnList)
            {
                if (
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null &&
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth != 0
                )
                {
                    komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth;
                }
            }
        }

        /// <summary>
        /// デマンドセルのイベント処理を行います。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="args">イベント発生時のパラメータ</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The grid calls this for each cell it needs. args.RowIndex indexes S3A00Result
            // directly, so DataRowCount must match S3A00Result.Count, which UpdateViewData keeps
            // true.
            var record = this.S3A00Result[args.RowIndex];

            if (args.Name == "HitsuyoShizaiCode")
            {
                // The code is formatted by KomokuEdit and gets a trailing "*" when IsNest is true.
                // That asterisk marks the rows NestDown can open, and the status bar hint refers
                // to it.
                var dispShizaiCode = KomokuEdit.EditCode(KomokuID.ShizaiCode, this.ReportController.SysInfo, record.SizaiCode);
                var dispNester = record.IsNest ? "*" : String.Empty;
                args.NewValue = dispShizaiCode + dispNester;
            }
            else if (args.Name == "Irisu")
            {
                // Irisu uses its own digit count, ShizaiIrisuKeta, and the HyojyunKojyo edit type.
                // Every quantity below uses SizaiSuryoKeta with ExsitAminasOfSubtraction.
                args.NewValue = ClTool.GetDisplayString(record.SizaiIrisu, record.ShizaiIrisuKeta, NumericEditType.HyojyunKojyo, true,
                    false);
            }
            else if (args.Name == "Tani")
            {
                args.NewValue = record.SizaiTani;
            }
            else if (args.Name == "ShizaiMei")
            {
                args.NewValue = record.SizaiMei;
            }
            else if (args.Name == "Hitsuyosu")
            {
                args.NewValue = ClTool.GetDisplayString(record.Hitsuyosu, record.SizaiSuryoKeta, NumericEditType.ExsitAminasOfSubtraction, true, false);
            }
            else if (args.Name == "GenZaikosu")
            {
                // Top-line values get a trailing space and bottom-line values are wrapped in
                // parentheses. For example, formatted values 12 and 5 show as "12 " over "(5)".
                args.NewValue = ClTool.GetDisplayString(record.GenZaikosu, record.SizaiSuryoKeta, NumericEditType.ExsitAminasOfSubtraction, true, false) + " ";
            }
            else if (args.Name == "GenZaikoHikiatesu")
            {
                args.NewValue = "(" + ClTool.GetDisplayString(record.GenZaikoUchiHikiatesu, record.SizaiSuryoKeta, NumericEditType.ExsitAminasOfSubtraction, true, false) + ")";
            }
            else if (args.Name == "HachuZansu")
            {
                args.NewValue = ClTool.GetDisplayString(record.HachuZansu, record.SizaiSuryoKeta, NumericEditType.ExsitAminasOfSubtraction, true, false) + " ";
            }
            else if (args.Name == "HachuZanUchiHikiatesu")
            {
                args.NewValue = "(" + ClTool.GetDisplayString(record.HachuZanUchiHikiatesu, record.SizaiSuryoKeta, NumericEditType.ExsitAminasOfSubtraction, true, false) + ")";
            }
            else if (args.Name == "JuchuZansu")
            {
                args.NewValue = ClTool.GetDisplayString(record.JuchuZansu, record.SizaiSuryoKeta, NumericEditType.ExsitAminasOfSubtraction, true, false);
            }
            else if (args.Name == "YukoZaikosu")
            {
                args.NewValue = ClTool.GetDisplayString(record.YukoZaikosu, record.SizaiSuryoKeta, NumericEditType.ExsitAminasOfSubtraction, true, false);
            }
            else if (args.Name == "Fusokusu")
            {
                args.NewValue = ClTool.GetDisplayString(record.Fusokusu, record.SizaiSuryoKeta, NumericEditType.ExsitAminasOfSubtraction, true, false);
            }
        }

        /// <summary>
        /// ビューの明細部のダブルクリックイベントを処理します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="args">イベント発生時のパラメータ</param>
        protected override void ViewMainDoubleClickCell(object sender, CellEventArgs args)
        {
            // Double-clicks are ignored when there are no rows, and when the hit is outside the
            // body, such as on the header.
            if (S3A00Result == null || S3A00Result.Count == 0 || this.PelrinixInquiryTable.ViewMain.DataRowCount <= 0)
            {
                return;
            }

            if (args.ElementType != ViewElementType.Body)
            {
                return;
            }

            // 全選択するわけではない
            PelrinixInquiryTable.ViewMain.SelectedArea = new Rectangle(0, args.Point.Y, ViewColumnCount, 1);
            // The clicked row is selected across all columns and repainted before validation, so
            // it stays highlighted even if validation or NestDown stops. args.Point.Y is the row
            // index that is passed to NestDown.
            this.PelrinixInquiryTable.Refresh();

            // Drill-down needs a warehouse code, fetched rows and a non-zero Seisakusu at the
            // current level; otherwise the handler returns with no message.
            if (!this.ValidateFormItemValues())
            {
                return;
            }

            NestDown(args.Point.Y);
        }

        /// <summary>
        /// ビューのキーダウンイベントを処理します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント発生時のパラメータ</param>
        protected override void ViewMainKeyDown(object sender, EventArgs e)
        {
            // Only Return acts. It needs a single selected row, the same test OnUpdateCommandUI
            // uses for Next, and then passes SelectedArea.Top as the row index after the same
            // validation as a double-click.
            if ((e as KeyEventArgs).KeyCode == Keys.Return)
            {
                if (PelrinixInquiryTable.ViewMain.SelectedArea.Top < 0)
                {
                    return;
                }
                else if (PelrinixInquiryTable.ViewMain.SelectedArea.Height > 1)
                {
                    return;
                }

                if (!this.ValidateFormItemValues())
                {
                    return;
                }

                NestDown(PelrinixInquiryTable.ViewMain.SelectedArea.Top);
            }
        }

        /// <summary>
        /// ビューのクリックイベント処理を行います。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="args">イベント発生時のパラメータ</param>
        protected override void ViewMainClickCell(object sender, CellEventArgs args)
        {
        }

        /// <summary>
        /// ステータスバーの更新処理を行います
        /// </summary>
        /// <returns>更新メッセージ</returns>
        private String ViewMainStatusBarUpdate()
        {
            // The hint appears only when rows exist. It describes the asterisk and the
            // double-click or Enter way to open the next level.
            if (PelrinixInquiryTable.ViewMain.DataRowCount < 1)
            {
                return String.Empty;
            }

            return "＊印のある資材は、行をﾀﾞﾌﾞﾙｸﾘｯｸか、↑↓で行を移動してEnterで次の階層が照会可能です。";
        }

        /// <summary>
        /// コピー対象の見出し行を取得します。
        /// </summary>
        /// <returns>取得した見出し行</returns>
        protected override List<string> GetRowCopyHeaderList()
        {
            // The header order must match GetRowCopyData: the first entry pairs with code plus
            // name, the second with the asterisk column, then the quantities in display order, 12
            // entries in all.
            return new List<string>
            {
                "必要資材",

                "階層",
                this.ReportController.SysInfo.IrisuMei,
                this.ReportController.SysInfo.TaniMei,
                "必要数",
                "現在庫数",
                "( 内引当数 )",
                "発注残数",
                "( 内引当数 )",
                "受注残数",
                "有効在庫数",
                "不足数",
            };
        }

        /// <summary>
        /// コピー対象の1行分のデータを取得します。
        /// </summary>
        /// <param name="rowIndex">行番</param>
        /// <param name="targetCellNames">対象のセル名リスト</param>
        /// <returns>取得した1行分のデータ</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Builds one copy row of 12 values from S3A00Result[rowIndex], in the same order as
            // GetRowCopyHeaderList.
            var dataList = new List<string>();

            var record = S3A00Result[rowIndex];

            // Code and name are joined with no separator, and the asterisk goes into its own
            // column.
            dataList.Add(KomokuEdit.EditCode(KomokuID.ShizaiCode, this.ReportController.SysInfo, record.SizaiCode) + record.SizaiMei);
            if (record.IsNest)
            {
                dataList.Add("*");
            }
            else
            {
                dataList.Add(String.Empty);
            }

            // An Irisu of 0 is copied as empty text rather than a formatted zero.
            if (record.SizaiIrisu != 0)
            {
                dataList.Add(ClTool.GetCopyValueString(record.SizaiIrisu, record.ShizaiIrisuKeta));
            }
            else
            {
                dataList.Add(String.Empty);
            }

            dataList.Add(record.SizaiTani);
            dataList.Add(ClTool.GetCopyValueString(record.Hitsuyosu, record.SizaiSuryoKeta));
            dataList.Add(ClTool.GetCopyValueString(record.GenZaikosu, record.SizaiSuryoKeta));
            dataList.Add("(" + ClTool.GetCopyValueString(record.GenZaikoUchiHikiatesu, record.SizaiSuryoKeta) + ")");
            dataList.Add(ClTool.GetCopyValueString(record.HachuZansu, record.SizaiSuryoKeta));
            dataList.Add("(" + ClTool.GetCopyValueString(record.HachuZanUchiHikiatesu, record.SizaiSuryoKeta) + ")");
            dataList.Add(ClTool.GetCopyValueString(record.JuchuZansu, record.SizaiSuryoKeta));
            dataList.Add(ClTool.GetCopyValueString(record.YukoZaikosu, record.SizaiSuryoKeta));
            dataList.Add(ClTool.GetCopyValueString(record.Fusokusu, record.SizaiSuryoKeta));

            return dataList;
        }

        #endregion

        #region 計算

        /// <summary>
        /// 計算処理を行います。
        /// </summary>
        /// <param name="nest">処理区分（四則）</param>
        private Boolean Calculate(NestType nest)
        {
            // result stays false unless GetViewData succeeds, and the level, header and grid are
            // changed only in that case.
            var result = false;

            // This must run before GetViewData, because the fetch reads CurrentCondition.
            this.RetrieveFormItemValues(nest);
            // The cursor is saved and then restored in finally, so an exception during the fetch
            // or the updates still brings back the normal cursor.
            var cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                result = this.GetViewData();
                if (result)
                {
                    // Order matters. UpdateKaisoStructure moves m_Kaiso first, so UpdateHeaderData
                    // shows the new level number and ShownKaisoStructure points at the new level.
                    // UpdateViewData then sizes the grid to the new S3A00Result.
                    this.UpdateKaisoStructure(nest);
                    this.UpdateHeaderData(nest);
                    this.UpdateViewData();
                    // Print and previous/next are allowed only when the condition's Seisakusu is
                    // above 0. For example, a new product is calculated with 0, so its rows show
                    // but printing stays off until a quantity is entered.
                    if (this.ReportController.CurrentCondition.Seisakusu > 0)
                    {
                        this.PrintEnabled = true;
                        this.MovePreviousNextEnabled = true;
                    }
                    else
                    {
                        this.PrintEnabled = false;
                        this.MovePreviousNextEnabled = false;
                    }
                }
            }
            finally
            {
                this.Cursor = cursor;
            }
            return result;
        }

        /// <summary>
        /// 表示用データの計算を行います。
        /// </summary>
        /// <returns>成功なら true 、失敗なら false.</returns>
        private Boolean GetViewData()
        {
            String errorMessage = String.Empty;
            // A null or empty list fails with no message, and S3A00Result keeps its previous rows.
            List<BES3A00> s3A00ResultTemp = this.ReportController.CalculateView(this.ReportController.CurrentCondition);
            if (s3A00ResultTemp == null || s3A00ResultTemp.Count == 0)
            {
                return false;
            }

            // The first row's ErrorId decides the outcome. Only ExistData replaces S3A00Result and
            // succeeds; each other known kind picks a message and keeps the old rows.
            switch (s3A00ResultTemp.First().ErrorId)
            {
                case BES3A00.ErrorKubun.ExistData:
                    this.S3A00Result = s3A00ResultTemp;
                    return true;
                case BES3A00.ErrorKubun.NotRegistedBom:
                    errorMessage = "部品展開マスターに未登録です。";
                    break;
                case BES3A00.ErrorKubun.NotRegistedProduct:
                    errorMessage = "商品が未登録です。";
                    break;
                case BES3A00.ErrorKubun.ZeroRecord:
                    errorMessage = "展開する資材がありません。";
                    break;
            }

            // The message box appears only while m_IsValidate is set. NestDown and NestUp set it
            // before calling Calculate, so failures there are always reported.
            if (m_IsValidate)
            {
                this.ShowExclamationMessageBox(errorMessage);
            }

            return false;
        }

        /// <summary>
        /// 展開構造情報を更新します。
        /// </summary>
        /// <param name="nest">処理区分（四則）</param>
        private void UpdateKaisoStructure(NestType nest)
        {
            switch (nest)
            {
                case NestType.First:

                    // For First, entry 0 takes the product code and its digit count from the first
                    // row; its Seisakusu is left to the callers. For NestDown and NestUp only
                    // m_Kaiso moves, because NestDown filled the next entry before the fetch and
                    // entries above are left as they were.
                    KaisoStructureList[0].SeihinCode = S3A00Result[0].SeihinCode;
                    KaisoStructureList[0].SyosuKeta = S3A00Result[0].SeihinSuryoKeta;
                    break;
                case NestType.NestDown:
                    m_Kaiso++;
                    break;
                case NestType.NestUp:
                    m_Kaiso--;
                    break;
            }
        }

        /// <summary>
        /// ヘッダー情報を更新します。
        /// </summary>
        /// <param name="nest">処理区分（四則）</param>
        private void UpdateHeaderData(NestType nest)
        {
            // Without rows the header is left unchanged.
            if (S3A00Result == null || S3A00Result.Count == 0)
            {
                return;
            }

            // Layout is suspended while several header controls change, then resumed at the end,
            // so the panel arranges itself once.
            this.FlowLayoutPanel.SuspendLayout();
            CodeSetProduct.CodeText = S3A00Result.First().SeihinCode;
            CodeSetProduct.NameText = S3A00Result.First().SeihinMei;
            m_SeihinCode = S3A00Result.First().SeihinCode;
            m_SeihinMei = S3A00Result.First().SeihinMei;
            LabelHeaderTani.Text = S3A00Result.First().SeihinTani;
            // The displayed level is one-based: m_Kaiso 0 shows "1" and m_Kaiso 2 shows "3".
            LabeledLabelKaiso.Text = (m_Kaiso + 1).ToString();

            switch (nest)
            {
                case NestType.First:
                    // First sets the number box digit limits from the product's digit count and
                    // leaves the number box visible.
                    SetSeisakusuDigit(S3A00Result.First().SeihinSuryoKeta);
                    break;
                case NestType.NestDown:
                    // Below level 0 the quantity is read-only. The number box is hidden, and the
                    // text box shows the level's Seisakusu, which NestDown took from Fusokusu,
                    // formatted with the level's digit count and with leading blanks trimmed.
                    LabeledNumberBoxSeisakusu.Visible = false;
                    LabeledTextBoxSeisakusu.Visible = true;
                    LabeledTextBoxSeisakusu.Text = ClTool.GetDisplayString(this.ShownKaisoStructure.Seisakusu, this.ShownKaisoStructure.SyosuKeta, NumericEditType.ExsitAminasOfSubtraction, false, false).TrimStart();
                    break;
                case NestType.NestUp:
                    // Back at level 0, the editable number box returns with its limits and value
                    // restored from entry 0. m_Seisakusu is set to match, so the next validation
                    // sees no change. At deeper levels only the text box is refreshed.
                    if (m_Kaiso == 0)
                    {
                        this.LabeledTextBoxSeisakusu.Visible = false;
                        this.LabeledNumberBoxSeisakusu.Visible = true;
                        this.SetSeisakusuDigit(this.ShownKaisoStructure.SyosuKeta);
                        this.LabeledNumberBoxSeisakusu.NumberText = this.ShownKaisoStructure.Seisakusu.ToString();
                        m_Seisakusu = LabeledNumberBoxSeisakusu.NumberText;
                    }
                    else
                    {
                        this.LabeledTextBoxSeisakusu.Text = ClTool.GetDisplayString(this.ShownKaisoStructure.Seisakusu, this.ShownKaisoStructure.SyosuKeta, NumericEditType.ExsitAminasOfSubtraction, false, false).TrimStart();
                    }
                    break;

            }
            this.FlowLayoutPanel.ResumeLayout();
        }
        #endregion

        #region ナビゲーション

        /// <summary>
        /// ナビボタン[次階層]押下時の処理を行います。
        /// </summary>
        protected override void OnEditNext()
        {
            // The top of the current selection is used as the row. OnUpdateCommandUI enables Next
            // only when that row is 0 or more.
            NestDown(PelrinixInquiryTable.ViewMain.SelectedArea.Top);
        }

        /// <summary>
        /// 次階層へナビゲートします。
        /// </summary>
        /// <param name="index">行位置</param>
        private void NestDown(Int32 index)
        {
            // Does nothing before the first successful fetch.
            if (S3A00Result == null)
            {
                return;
            }

            var record = S3A00Result[index];

            // Rows whose IsValidness is false are ignored without a message.
            if (!record.IsValidness)
            {
                return;
            }

            // At m_Kaiso 998 the next entry would be index 999, past the 999-entry list (0 to
            // 998), so a message is shown and nothing changes.
            if (m_Kaiso >= 998)
            {
                this.ShowExclamationMessageBox("階層が大きすぎます。");
                return;
            }

            // Only rows marked IsNest with a Fusokusu above 0 can be opened. For example, a
            // Fusokusu of 0 or below shows a message and stays on this level.
            if (!record.IsNest)
            {
                this.ShowExclamationMessageBox("資材がありません。");
                return;
            }

            if (record.Fusokusu <= 0)
            {
                this.ShowExclamationMessageBox("不足数がありません。");
                return;
            }

            // The next entry must be filled before Calculate, because
            // RetrieveFormItemValues(NestDown) reads it. The row's code becomes the next product,
            // its Fusokusu becomes that level's Seisakusu, and the row index is kept in Cursor so
            // NestUp can select it again.
            var kaisoStructure = KaisoStructureList[m_Kaiso + 1];
            kaisoStructure.SeihinCode = record.SizaiCode;
            kaisoStructure.SyosuKeta = record.SizaiSuryoKeta;
            kaisoStructure.Seisakusu = record.Fusokusu;
            kaisoStructure.Cursor = index;
            m_IsValidate = true;
            if (this.Calculate(NestType.NestDown))
            {
                // On success the first row of the new level is selected and the grid takes focus.
                this.PelrinixInquiryTable.ViewMain.SelectedArea = new Rectangle(0, 0, ViewColumnCount, 1);
                this.PelrinixInquiryTable.ViewMain.Focus();
            }

            // Runs whether or not Calculate succeeded, locking the header inputs whenever m_Kaiso
            // is above 0.
            SetInputControlEnable();
        }

        /// <summary>
        /// ナビボタン[前階層]押下時の処理を行います。
        /// </summary>
        protected override void OnEditPrevious()
        {
            NestUp();
        }

        /// <summary>
        /// 前階層へナビゲートします。
        /// </summary>
        private void NestUp()
        {
            // Messages are forced on, and the level above is fetched through the entry at m_Kaiso
            // - 1.
            m_IsValidate = true;
            if (this.Calculate(NestType.NestUp))
            {
                // Calculate has already lowered m_Kaiso, so m_Kaiso + 1 is the level just left,
                // and its Cursor is the row that was opened from here.
                KaisoStructure kaiso = KaisoStructureList[m_Kaiso + 1];
                Int32 row = kaiso.Cursor;
                // If that row no longer holds the same code under the receiver's collation, every
                // row is scanned and the index of the last match is used. If nothing matches, the
                // old Cursor value stays.
                if (!StringTool.Equals(kaiso.SeihinCode, S3A00Result[row].SizaiCode, this.CallReceiver.Collation))
                {
                    Int32 count = 0;
                    S3A00Result.ForEach((be) =>
                    {
                        if (StringTool.Equals(kaiso.SeihinCode, be.SizaiCode, this.CallReceiver.Collation))
                        {
                            row = count;
                        }
                        count++;
                    });
                }

                // When the row lies beyond ViewRowCount, ScrollVertical is called once per row up
                // to it, before the selection is set.
                if (this.PelrinixInquiryTable.ViewMain.ViewRowCount < row)
                {
                    for (Int32 i = 0; i < row; i++)
                    {
                        this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Value);
                    }
                }
                this.PelrinixInquiryTable.ViewMain.SelectedArea = new Rectangle(0, row, ViewColumnCount, 1);
                this.PelrinixInquiryTable.ViewMain.Focus();
                this.SetInputControlEnable();
            }
            else
            {
                // If the fetch fails, the whole screen is reset to level 0 with empty results.
                // Focus goes to the first editable code box: warehouse when ZaikoKanri is Off,
                // otherwise product.
                this.InitializeForm();
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
                {
                    this.CodeSetSoko.Focus();
                }
                else
                {
                    this.CodeSetProduct.Focus();
                }
            }
        }

        /// <summary>
        /// 入力欄のロック機能を行います。
        /// </summary>
        private void SetInputControlEnable()
        {
            // The header inputs can be edited only at level 0.
            if (m_Kaiso == 0)
            {
                this.InputControlEnable();
            }
            else
            {
                this.InputControlDisable();
            }
        }

		/// <summary>
		/// 小数桁を取得し、製作数の整数桁数とともに設定する機能を行います。
		/// </summary>
		/// <param name="keta">小数桁</param>

		private void SetSeisakusuDigit(int keta)
		{
			// These zero defaults remain for -1 and for any value outside 0 to 4.
			Int16 integer = 0;
			Int16 decimals = 0;
			Int32 length = 0;
			decimal limit = 0;
			// Each case trades integer digits for decimals. For example, keta 2 gives 5 integer
			// and 2 decimal digits, MaxLength 9 and MaxLimit 99999.99, while keta 4 gives 3 and 4,
			// MaxLength 8 and MaxLimit 999.9999.
			switch ((Int32)keta)
			{
				case -1:
					break;
				case 0:
					integer = 7;
					decimals = 0;
					length = 9;
					limit = 9999999;
					break;
				case 1:
					integer = 6;
					decimals = 1;
					length = 9;
					limit = 999999.9m;
					break;
				case 2:
					integer = 5;
					decimals = 2;
					length = 9;
					limit = 99999.99m;
					break;
				case 3:
					integer = 4;
					decimals = 3;
					length = 9;
					limit = 9999.999m;
					break;
				case 4:
					integer = 3;
					decimals = 4;
					length = 8;
					limit = 999.9999m;
					break;
			}

			// All four limits are written in every case, so an unmatched value sets them all to 0.
			LabeledNumberBoxSeisakusu.IntegerDigit = integer;
			LabeledNumberBoxSeisakusu.DecimalDigit = decimals;
			LabeledNumberBoxSeisakusu.MaxLength = length;
			LabeledNumberBoxSeisakusu.MaxLimit = limit;
		}

		#endregion

		#region 画面制御

		/// <summary>
		/// フォームを初期化します
		/// </summary>
		private void InitializeForm()
        {
            // Returns to level 0, empties the results and rebuilds 999 empty entries, so every
            // earlier Seisakusu and Cursor value is dropped.
            m_Kaiso = 0;
            S3A00Result.Clear();
            KaisoStructureList.Clear();
            for (Int32 i = 0; i < 999; i++)
            {
                KaisoStructureList.Add(new KaisoStructure());
            }
            // ClearForm runs after the rebuild; its UpdateViewData takes S3A00Result.Count, now 0,
            // and empties the grid.
            this.ClearForm();
            this.SetInputControlEnable();
            this.PrintEnabled = false;
            this.MovePreviousNextEnabled = false;
        }

        /// <summary>
        /// フォームをクリアします
        /// </summary>
        private void ClearForm()
        {
			// 倉庫・製品・製作数・単位・階層クリア
			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
			{
				// The warehouse is cleared only with ZaikoKanri Off; otherwise the fixed code set
				// in InitializeControls stays.
				CodeSetSoko.CodeText = String.Empty;
				m_SokoCode = CodeSetSoko.CodeText;
				CodeSetSoko.NameText = String.Empty;
				m_SokoMei = String.Empty;
			}

			CodeSetProduct.CodeText = String.Empty;
            CodeSetProduct.NameText = String.Empty;
            m_SeihinCode = String.Empty;
            m_SeihinMei = String.Empty;
            // The number box and m_Seisakusu are emptied together, so the next validation compares
            // against empty text.
            LabeledNumberBoxSeisakusu.NumberText = String.Empty;
            m_Seisakusu = String.Empty;
            LabelHeaderTani.Text = String.Empty;
            // The level label goes back to "1" to match m_Kaiso 0.
            LabeledLabelKaiso.Text = "1";
            this.UpdateViewData();
        }

        /// <summary>
        /// フォームを入力可能にします
        /// </summary>
        private void InputControlEnable()
        {
            // The warehouse box is unlocked only with ZaikoKanri Off, so a fixed warehouse stays
            // read-only. The product box is always unlocked.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                CodeSetSoko.ReadOnly = false;
                CodeSetSoko.ReferButton.Enabled = true;
                CodeSetSoko.TabStop = true;
            }
            CodeSetProduct.ReadOnly = false;
            CodeSetProduct.ReferButton.Enabled = true;
            CodeSetProduct.TabStop = true;
        }

        /// <summary>
        /// フォームを入力不可にします
        /// </summary>
        private void InputControlDisable()
        {
			// Mirrors InputControlEnable. The fixed warehouse box is left as InitializeControls
			// set it.
			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
			{
				CodeSetSoko.ReadOnly = true;
				CodeSetSoko.ReferButton.Enabled = false;
				CodeSetSoko.TabStop = false;
			}
			CodeSetProduct.ReadOnly = true;
            CodeSetProduct.ReferButton.Enabled = false;
            CodeSetProduct.TabStop = false;
        }

        /// <summary>
        /// ビューを更新します
        /// </summary>
        private void UpdateViewData()
        {
            // Rows and cell values are cleared and the count is set to 0 before the new count, so
            // the grid asks ViewMain_DemandCellData again for every cell. The view then scrolls to
            // its edge and redraws.
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = S3A00Result.Count;
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Edge);
            this.PelrinixInquiryTable.ViewMain.UpdateView();

        }

        #endregion

        #region コントロールイベント

        /// <summary>
        /// 倉庫 ボタン押下時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">キャンセルイベントクラス</param>
        private void CodeSetSoko_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the warehouse lookup, starting from the current code and placed at the lookup
            // button.
            var result = new PelrinixRefController(
                this.ReportController.SysInfo,
                this.ReportController.ClientInfo
                ).ShowEms(
                    this,
                    CodeSetSoko.ReferButton,
                    EmsId.Soko,
                    CodeSetSoko.CodeText);

            // A picked entry's ems_kbn replaces the code, after all text is selected. Cancelling,
            // or closing without a target, sets e.Cancel.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                CodeSetSoko.SelectAllCodeText();
                CodeSetSoko.CodeText = result.Target.ems_kbn;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 倉庫 コードテキストボックス検証時イベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">Validatingイベント引数</param>
        private void CodeSetSoko_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // 未入力
            if (String.IsNullOrEmpty(CodeSetSoko.CodeText))
            {
                // For empty input with m_IsValidate set, a message is shown and the focus change
                // is cancelled. In every case the last accepted code and name are put back and the
                // flag is cleared.
                if (m_IsValidate)
                {
                    this.ShowExclamationMessageBox("倉庫が未入力です。");
                    e.Cancel = true;
                    CodeSetSoko.NameTextWithEmptyCode = m_SokoMei;
                }
                CodeSetSoko.CodeText = m_SokoCode;
                CodeSetSoko.NameText = m_SokoMei;
                m_IsValidate = false;
                return;
            }

            // チェック
            var entity = this.ReportController.GetSokoEntity(CodeSetSoko.CodeText);
            // An unknown code falls back to the last accepted code and name. A known code is
            // replaced by the entity's ems_kbn and ems_str.
            if (entity == null)
            {
                CodeSetSoko.CodeText = m_SokoCode;
                CodeSetSoko.NameText = m_SokoMei;
            }
            else
            {
                CodeSetSoko.CodeText = entity.ems_kbn;
                CodeSetSoko.NameText = entity.ems_str;
            }

            // 変更した場合
            if (CodeSetSoko.CodeText != m_SokoCode)
            {
                // 登録済の計算
                if (!String.IsNullOrEmpty(CodeSetProduct.CodeText) &&
                    Calculate(NestType.First) == false)
                {
                    // Reached only when the warehouse changed, a product code is present and
                    // Calculate(First) failed; focus is sent to the product box.
                    CodeSetProduct.Focus();
                }
            }

            // The shown code and name become the new last accepted values, whether they changed or
            // were reverted.
            m_SokoCode = CodeSetSoko.CodeText;
            m_SokoMei = CodeSetSoko.NameText;
            m_IsValidate = false;
        }

        /// <summary>
        /// 倉庫コードボックス [Enter] イベントの処理を行います
        /// </summary>
        /// <param name="sender">送信側オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CodeSetSoko_Enter(object sender, System.EventArgs e)
        {
            // Entering the box clears m_IsValidate; only a later forward dialog key sets it again.
            m_IsValidate = false;
        }


        /// <summary>
        /// 製品 ボタン押下時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">キャンセルイベントクラス</param>
        private void CodeSetProduct_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // ShowPar gets OnOffType.OFF, empty text and the current product code. On cancel, or
            // with no target, e.Cancel is set and the code is left alone.
            var result = new PelrinixRefController(
                this.ReportController.SysInfo,
                this.ReportController.ClientInfo
                ).ShowPar(
                    this,
                    CodeSetProduct.ReferButton,
                    OnOffType.OFF,
                    String.Empty,
                    CodeSetProduct.CodeText);

            if (result.DialogStatus == DialogResult.Cancel || result.Target == null)
            {
                e.Cancel = true;
                return;
            }

            CodeSetProduct.SelectAllCodeText();
            CodeSetProduct.CodeText = result.Target.SeihinCode;
        }

        /// <summary>
        /// 製品 コードテキストボックス検証時イベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">Validatingイベント引数</param>
        private void CodeSetProduct_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // 未入力
            if (String.IsNullOrEmpty(CodeSetProduct.CodeText))
            {
                // For empty input this works like the warehouse handler, but the name is not put
                // back, and when the change is cancelled CompleteValue is called on the number
                // box.
                if (m_IsValidate)
                {
                    this.ShowExclamationMessageBox("製品コードが未入力です。");
                    e.Cancel = true;
                    CodeSetProduct.NameTextWithEmptyCode = m_SeihinMei;
                    // バリデイトでかつキャンセルになってしまった場合
                    // 製作数のバリデイトが実行されないので。
                    LabeledNumberBoxSeisakusu.CompleteValue();
                }
                CodeSetProduct.CodeText = m_SeihinCode;
                m_IsValidate = false;
                return;
            }

            // チェック

            if (CodeSetProduct.CodeText != m_SeihinCode)
            {
                // 0以外が入数されているときは計算が２回行われるのを止める。
                var seisakusuTemp = KaisoStructureList[0].Seisakusu;
                // Entry 0's Seisakusu is set to 0 before Calculate(First), so the condition
                // carries 0 and Calculate leaves printing and previous/next off. The old value is
                // kept for the failure path.
                KaisoStructureList[0].Seisakusu = 0;

                if (Calculate(NestType.First) == false)
                {
                    // On failure the code and name revert and the saved quantity is restored. The
                    // focus change is cancelled only while m_IsValidate is set.
                    CodeSetProduct.CodeText = m_SeihinCode;
                    CodeSetProduct.NameTextWithEmptyCode = m_SeihinMei;
                    KaisoStructureList[0].Seisakusu = seisakusuTemp;
                    if (m_IsValidate)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // On success the quantity is emptied, so a new product starts without a
                    // Seisakusu, and ValidateFormItemValues blocks drill-down until one is
                    // entered.
                    LabeledNumberBoxSeisakusu.NumberText = String.Empty;
                    m_Seisakusu = String.Empty;
                    KaisoStructureList[0].Seisakusu = 0;
                }
                // バリデイトでかつ計算が正常に行ったのであればここで元に戻る
                LabeledNumberBoxSeisakusu.CompleteValue();
            }
            m_IsValidate = false;
        }

        /// <summary>
        /// 製品コードボックス [Enter] イベントの処理を行います
        /// </summary>
        /// <param name="sender">送信側オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CodeSetProduct_Enter(object sender, System.EventArgs e)
        {
            // If the warehouse is still empty, a message is shown and focus is sent back to the
            // warehouse box.
            m_IsValidate = false;

            // 倉庫が入力されていなかったらフォーカスを倉庫に戻す
            if (String.IsNullOrEmpty(CodeSetSoko.CodeText))
            {
                this.ShowExclamationMessageBox("倉庫が未入力です。");
                CodeSetSoko.Focus();
            }
        }

        /// <summary>
        /// 製作数 検証時イベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void LabeledNumberBoxSeisakusu_Validating2(object sender, ValidatingEventArgs e)
        {
            // 未入力なら前回値に戻す
            decimal temp;
            // A failed parse leaves temp at 0, so empty, zero and unparsable text all take one
            // path. The message and cancel happen only while m_IsValidate is set, and the text
            // always reverts to m_Seisakusu.
            decimal.TryParse(LabeledNumberBoxSeisakusu.NumberText, out temp);
            if (temp == 0)
            {
                if (m_IsValidate)
                {
                    this.ShowExclamationMessageBox("製作数が未入力です。");
                    e.Cancel = true;
                }
                LabeledNumberBoxSeisakusu.NumberText = m_Seisakusu;
                m_IsValidate = false;
                return;
            }

            // Runs only when the text differs from the last accepted text. Entry 0 takes the new
            // value, and if rows exist, CalcS3A00 is given the value and the rows. The grid is
            // then rebuilt from S3A00Result without a new fetch, and printing and previous/next
            // become available.
            if (LabeledNumberBoxSeisakusu.NumberText != m_Seisakusu)
            {
                KaisoStructureList[0].Seisakusu = temp;
                m_Seisakusu = LabeledNumberBoxSeisakusu.NumberText;
                if (S3A00Result != null && S3A00Result.Count > 0)
                {
                    PelrinixCalcTool.CalcS3A00(temp, S3A00Result);
                    UpdateViewData();
                    this.PrintEnabled = true;
                    this.MovePreviousNextEnabled = true;
                }
            }
            m_IsValidate = false;
        }

        /// <summary>
        /// 製作数 入力開始時
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void LabeledNumberBoxSeisakusu_Enter(object sender, EventArgs e)
        {
            // Like the product box Enter handler: the flag is cleared, and an empty warehouse
            // sends focus back with a message.
            m_IsValidate = false;

            // 製品に倉庫が入力されていなかったらフォーカスを倉庫に戻す
            if (String.IsNullOrEmpty(CodeSetSoko.CodeText))
            {
                this.ShowExclamationMessageBox("倉庫が未入力です。");
                this.CodeSetSoko.Focus();
            }
        }

        #endregion

        #region メッセージ表示

        /// <summary>
        /// 警告ダイアログ(MessageBox)を表示します
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        private void ShowExclamationMessageBox(String message)
        {
            // Every warning uses the controller's Title as its caption and is owned by this form.
            MessageBox.Show(this, message, ReportController.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースを解放します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in the constructor, before the base cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォーム設計サポート。このセクション内容をエディタで修正しないで下さい。
        /// </summary>
        private void InitializeComponent()
        {
			this.CodeSetSoko = new TORMETO.Controls.TormetoCodeSet();
			this.CodeSetProduct = new TORMETO.Controls.TormetoCodeSet();
			this.LabelHeaderTani = new TORMETO.Controls.TormetoLabel();
			this.LabeledLabelKaiso = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.LabeledNumberBoxSeisakusu = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
			this.LabeledTextBoxSeisakusu = new TORMETO.Controls.TormetoLabeledTextBox();
			this.tormetoPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelInquiryTable.SuspendLayout();
			this.FlowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// PelrinixInquiryTable
			// 
			this.PelrinixInquiryTable.Size = new System.Drawing.Size(669, 374);
			this.PelrinixInquiryTable.SplitterDistance = 300;
			this.PelrinixInquiryTable.TreeViewVisible = false;
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Size = new System.Drawing.Size(692, 461);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.FlowLayoutPanel);
			this.panel2.Size = new System.Drawing.Size(671, 45);
			this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
			this.panel2.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
			// 
			// ButtonCalc
			// 
			this.ButtonCalc.Location = new System.Drawing.Point(587, 0);
			this.ButtonCalc.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.ButtonCalc.TabIndex = 2;
			// 
			// panelInquiryTable
			// 
			this.panelInquiryTable.Location = new System.Drawing.Point(11, 75);
			this.panelInquiryTable.Size = new System.Drawing.Size(669, 374);
			// 
			// FunctionBar
			// 
			this.FunctionBar.Location = new System.Drawing.Point(0, 532);
			this.FunctionBar.Size = new System.Drawing.Size(692, 24);
			// 
			// FunctionPrevious
			// 
			this.FunctionPrevious.Visible = true;
			// 
			// FunctionNext
			// 
			this.FunctionNext.Visible = true;
			// 
			// FunctionCondition
			// 
			this.FunctionCondition.Enabled = false;
			this.FunctionCondition.Visible = false;
			// 
			// CodeSetSoko
			// 
			this.CodeSetSoko.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Hantei;
			this.CodeSetSoko.AutoTopMargin = false;
			this.CodeSetSoko.ClientProcess = null;
			this.CodeSetSoko.FillZeroFlag = true;
			this.CodeSetSoko.GroupBoxVisible = false;
			this.CodeSetSoko.LimitLength = 6;
			this.CodeSetSoko.Location = new System.Drawing.Point(0, 0);
			this.CodeSetSoko.MaxCodeLength = 15;
			this.CodeSetSoko.MaxLabelLength = 15;
			this.CodeSetSoko.MaxNameLength = 40;
			this.CodeSetSoko.Name = "CodeSetSoko";
			this.CodeSetSoko.Size = new System.Drawing.Size(438, 20);
			this.CodeSetSoko.TabIndex = 0;
			this.CodeSetSoko.Text = "倉庫(&A)";
			this.CodeSetSoko.TrimEndMode = true;
			this.CodeSetSoko.TrimStartMode = true;
			this.CodeSetSoko.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSoko_ClickReferButton2);
			this.CodeSetSoko.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetSoko_CodeTextValidating2);
			this.CodeSetSoko.Enter += new System.EventHandler(this.CodeSetSoko_Enter);
			// 
			// CodeSetProduct
			// 
			this.CodeSetProduct.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Hantei;
			this.CodeSetProduct.AutoTopMargin = false;
			this.CodeSetProduct.ClientProcess = null;
			this.CodeSetProduct.FillZeroFlag = true;
			this.CodeSetProduct.GroupBoxVisible = false;
			this.CodeSetProduct.LimitLength = 13;
			this.CodeSetProduct.Location = new System.Drawing.Point(0, 25);
			this.CodeSetProduct.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.CodeSetProduct.MaxCodeLength = 15;
			this.CodeSetProduct.MaxLabelLength = 15;
			this.CodeSetProduct.MaxNameLength = 40;
			this.CodeSetProduct.Name = "CodeSetProduct";
			this.CodeSetProduct.Size = new System.Drawing.Size(438, 20);
			this.CodeSetProduct.TabIndex = 1;
			this.CodeSetProduct.Text = "製品(&B)";
			this.CodeSetProduct.TrimEndMode = true;
			this.CodeSetProduct.TrimStartMode = true;
			this.CodeSetProduct.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetProduct_ClickReferButton2);
			this.CodeSetProduct.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetProduct_CodeTextValidating2);
			this.CodeSetProduct.Enter += new System.EventHandler(this.CodeSetProduct_Enter);
			// 
			// LabelHeaderTani
			// 
			this.LabelHeaderTani.Location = new System.Drawing.Point(795, 25);
			this.LabelHeaderTani.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.LabelHeaderTani.MaxTextLength = 6;
			this.LabelHeaderTani.Name = "LabelHeaderTani";
			this.LabelHeaderTani.Size = new System.Drawing.Size(36, 20);
			this.LabelHeaderTani.TabIndex = 4;
			this.LabelHeaderTani.TextBoxBorder = true;
			this.LabelHeaderTani.UseMnemonic = false;
			// 
			// LabeledLabelKaiso
			// 
			this.LabeledLabelKaiso.BorderColor = System.Drawing.SystemColors.ControlText;
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledLabelKaiso, true);
			this.LabeledLabelKaiso.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabeledLabelKaiso.LabelText = "現在の階層";
			this.LabeledLabelKaiso.LabelTextTextBoxBorder = true;
			this.LabeledLabelKaiso.Location = new System.Drawing.Point(437, 0);
			this.LabeledLabelKaiso.MaxLabelLength = 15;
			this.LabeledLabelKaiso.MaxTextLength = 15;
			this.LabeledLabelKaiso.Name = "LabeledLabelKaiso";
			this.LabeledLabelKaiso.Size = new System.Drawing.Size(179, 20);
			this.LabeledLabelKaiso.TabIndex = 5;
			this.LabeledLabelKaiso.TabStop = false;
			this.LabeledLabelKaiso.Text = "1";
			this.LabeledLabelKaiso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.LabeledLabelKaiso.TextBackColor = System.Drawing.SystemColors.Control;
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.Controls.Add(this.CodeSetSoko);
			this.FlowLayoutPanel.Controls.Add(this.LabeledLabelKaiso);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetProduct);
			this.FlowLayoutPanel.Controls.Add(this.LabeledNumberBoxSeisakusu);
			this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxSeisakusu);
			this.FlowLayoutPanel.Controls.Add(this.LabelHeaderTani);
			this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(657, 45);
			this.FlowLayoutPanel.TabIndex = 1;
			// 
			// LabeledNumberBoxSeisakusu
			// 
			this.LabeledNumberBoxSeisakusu.FormatComma = true;
			this.LabeledNumberBoxSeisakusu.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledNumberBoxSeisakusu.LabelText = "製作数(&C)";
			this.LabeledNumberBoxSeisakusu.Location = new System.Drawing.Point(437, 25);
			this.LabeledNumberBoxSeisakusu.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.LabeledNumberBoxSeisakusu.MaxLabelLength = 15;
			this.LabeledNumberBoxSeisakusu.MaxLength = 9;
			this.LabeledNumberBoxSeisakusu.MaxLimit = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.LabeledNumberBoxSeisakusu.MaxTextLength = 15;
			this.LabeledNumberBoxSeisakusu.Name = "LabeledNumberBoxSeisakusu";
			this.LabeledNumberBoxSeisakusu.NumberText = "";
			this.LabeledNumberBoxSeisakusu.ProgramName = null;
			this.LabeledNumberBoxSeisakusu.Size = new System.Drawing.Size(180, 20);
			this.LabeledNumberBoxSeisakusu.StatusMsg = null;
			this.LabeledNumberBoxSeisakusu.TabIndex = 2;
			this.LabeledNumberBoxSeisakusu.Validating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.LabeledNumberBoxSeisakusu_Validating2);
			this.LabeledNumberBoxSeisakusu.Enter += new System.EventHandler(this.LabeledNumberBoxSeisakusu_Enter);
			// 
			// LabeledTextBoxSeisakusu
			// 
			this.LabeledTextBoxSeisakusu.ClientProcess = null;
			this.LabeledTextBoxSeisakusu.LabelText = "製作数(&C)";
			this.LabeledTextBoxSeisakusu.Location = new System.Drawing.Point(616, 25);
			this.LabeledTextBoxSeisakusu.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.LabeledTextBoxSeisakusu.MaxLabelLength = 15;
			this.LabeledTextBoxSeisakusu.MaxTextLength = 15;
			this.LabeledTextBoxSeisakusu.Name = "LabeledTextBoxSeisakusu";
			this.LabeledTextBoxSeisakusu.ReadOnly = true;
			this.LabeledTextBoxSeisakusu.Size = new System.Drawing.Size(180, 20);
			this.LabeledTextBoxSeisakusu.TabIndex = 3;
			this.LabeledTextBoxSeisakusu.TabStop = false;
			this.LabeledTextBoxSeisakusu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.LabeledTextBoxSeisakusu.TextBackColor = System.Drawing.SystemColors.Control;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ButtonCalcVisible = false;
			this.ClientSize = new System.Drawing.Size(692, 578);
			this.MinimumSize = new System.Drawing.Size(700, 380);
			this.MovePreviousNextSupport = true;
			this.Name = "MainForm";
			this.ProgressBarVisible = true;
			this.RecalcVisible = false;
			this.ReferVisible = true;
			this.ShowCoditionVisible = false;
			this.SplitterDistance = 300;
			this.Text = "製品別資材の在庫照会";
			this.TitleString = "製品別資材の在庫照会";
			this.Controls.SetChildIndex(this.FunctionBar, 0);
			this.Controls.SetChildIndex(this.tormetoPanel1, 0);
			this.tormetoPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelInquiryTable.ResumeLayout(false);
			this.FlowLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion


    }
}
