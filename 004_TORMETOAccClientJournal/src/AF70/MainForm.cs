/*
 * Runs a Windows Forms screen for editing a fixed grid of 100 BEJournalPay rows, each holding a Dr
 * and a Cr Kmk with its Hojo or Cyu, Sho and tax class ids. On load the form fills Controller from
 * the values the caller set, clones Controller.JournalPayList into a private cache and builds the
 * table. The table pulls every displayed code and name from that cache through DemandCellData and
 * Controller.Masters. Cell edits pass through ValidatingCell into the Validate* and SetMaster*
 * methods, which write ids to the cache and values to the table, while GetNextFocusCellName plans
 * the next cell that LostCellFocus then moves to. Save, close and file creation first compact and
 * check the cache in CheckSaveEntity, then hand it to Controller.Modify or Controller.AdjustData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Acc.Client.Journal.AF70
{
    /// <summary>
    /// The form owns the working rows in m_BEJournalPayList; Controller.JournalPayList is read only
    /// by InitializeEntity, and edited rows leave the form through Controller.Modify or
    /// Controller.AdjustData. State that spans table events lives in fields: m_IsInput marks
    /// unsaved edits, m_NextCellName and m_NextRowIndex carry a planned focus move from
    /// ValidatingCell to LostCellFocus, and m_FocusInfo carries a focus snapshot across table
    /// refreshes.
    /// </summary>
    public class MainForm : ClientBase, IOutputMainForm, IClientProcess
    {
        #region フィールド

        /// <summary> クライアント起動時に引き渡される値 </summary>
        private IClientCallReceiver m_CallReceiver;
        /// <summary>
        /// Caller id, GUID and program id are only stored by their setters; OnLoad copies them,
        /// with CallReceiver, into Controller.ClientInfo, so they have to be set before OnLoad
        /// runs.
        /// </summary>
        private string m_CallerId = string.Empty;
        private Guid m_Guid = Guid.Empty;
        private string m_ProgramId = string.Empty;

        /// <summary>
        /// Dirty flag: set by any cell value change and by row insertion or deletion, cleared after
        /// a successful Save or Undo. It drives the closing prompt and the Save and Undo command
        /// states.
        /// </summary>
        private bool m_IsInput = false;
        /// <summary>
        /// Snapshot written by BackupLastFocus and read by RestoreLastFocus; while it is null,
        /// RestoreLastFocus does nothing.
        /// </summary>
        private FocusInfo m_FocusInfo = null;

        /// <summary> 給与仕訳リストのキャッシュ </summary>
        private List<BEJournalPay> m_BEJournalPayList = new List<BEJournalPay>();

        /// <summary> [↑]ボタンの押下によりレコードのフォーカス変更か </summary>
        private bool m_IsUpKeyByFocusChanged = false;
        /// <summary> [↓]ボタンの押下によりレコードのフォーカス変更か </summary>
        private bool m_IsDownKeyByFocusChanged = false;
        /// <summary> 次のレコード番号</summary>
        private int m_NextRowIndex = 0;
        /// <summary> テーブル行数 </summary>
        private int m_TableRowCount = 100;
        /// <summary> 次表示のセル名 </summary>
        private string m_NextCellName = string.Empty;
        /// <summary> 科目または補助または中・小科目が既に入力されていたか </summary>
        private bool m_InputedObject = false;
        /// <summary> 起動処理でプロファイルを読み込んだか </summary>
        private bool m_ProfileLoaded = false;

        /// <summary> 科目と補助科目と中科目と小科目の汎用参照ダイアログ(一般科目参照・小科目参照ボタン押下時) </summary>
        private AccRefDialog<BERefEntityEx> m_RefDialogEx = null;
        /// <summary> 税区分の汎用参照ダイアログ(税区分参照ボタン押下時) </summary>
        private AccRefDialog<BETaxClass> m_RefDialogTax = null;

        #endregion

        #region プロパティ

        /// <summary>クライアント起動時に引き渡される値をセット・取得します。</summary> 
        public IClientCallReceiver CallReceiver
        {
            set
            {
                m_CallReceiver = value;
            }
            get
            {
                return m_CallReceiver;
            }
        }

        /// <summary>クライアント起動エントリCALLIDをセット・取得します。</summary>
        public string CallerId
        {
            set
            {
                m_CallerId = value;
            }
            get
            {
                return m_CallerId;
            }
        }

        /// <summary>クライアントGUIDをセット・取得します。</summary>
        public Guid ClientGuid
        {
            set
            {
                m_Guid = value;
            }
            get
            {
                return m_Guid;
            }
        }

        /// <summary>プログラムIDをセット・取得します。</summary>
        public string ProgramId
        {
            set
            {
                m_ProgramId = value;
            }
            get
            {
                return m_ProgramId;
            }
        }

        /// <summary>登録確認の有無をセット・取得します。</summary>
        public bool ConfirmSave
        {
            // Backed directly by the CommandConfirmSave item, which Save reads to decide whether
            // to ask before saving.
            get
            {
                return CommandConfirmSave.Checked;
            }
            set
            {
                CommandConfirmSave.Checked = value;
            }
        }

        /// <summary>出力先フォルダ指定ダイアログのパス設定文字列をセット・取得します。</summary>
        public string DialogPathSetText { get; set; }

        #endregion

        #region メソッド

        /// <summary>
        /// ファイル毎の抽出条件を指定するメソッドです。
        /// </summary>
        public void ShowCondition()
        {
            // 条件入力の UI はないためなにもしない
        }

        #endregion

        #region コントローラ
        /// <summary> コントローラ </summary>
        private Controller Controller { get; set; }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Controller is created with a reference to the form and is its only route to Comp
            // settings, Masters and persistence; its ClientInfo is filled later, in OnLoad.
            this.Controller = new Controller(this);
        }

        #endregion

        #region 明細のイベント

        /// <summary>
        /// OnLoadのイベントです。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // These values must reach ClientInfo before JournalMasters is built from it and before
            // Controller.Load runs.
            this.Controller.ClientInfo.CallReceiver = this.CallReceiver;
            this.Controller.ClientInfo.CallerId = this.CallerId;
            this.Controller.ClientInfo.ClientGuid = this.ClientGuid;
            this.Controller.ClientInfo.ProgramId = this.ProgramId;
            this.Controller.Masters = new JournalMasters(this.Controller.ClientInfo);
       
            // When Controller.Load fails the form closes at once and base.OnLoad is skipped;
            // m_ProfileLoaded stays false, so OnClosed unlocks without saving a profile.
            if (!this.Controller.Load()) { 
                this.Close();
                return;
            }
            m_ProfileLoaded = true;

            base.OnLoad(e);

            // InitializeEntity runs before InitializeTable because DemandCellData and
            // ControlCellsEnabled index m_BEJournalPayList by table row, so the cache needs an
            // entry for each of the m_TableRowCount rows before the table asks for values.
            InitializeEntity();
            InitializeTable();
            // Uses the table's own SetCellFocus rather than the form's wrapper, so the Hojo, Sho
            // and tax cells keep the disabled state from InitializeTable until ControlCellsEnabled
            // next runs.
            this.Table.SetCellFocus(0, "DrKmkCode");
        }

        /// <summary>
        /// クローズイベントです。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The prompt appears only when m_IsInput marks unsaved edits; otherwise e is passed on
            // unchanged and the close goes ahead.
            if (m_IsInput)
            {
                DialogResult result = TormetoMessageBox.Show(
                    this
                    , "編集中の内容は未登録です。登録してもよろしいですか？"
                    , this.Controller.ClientInfo.Caption
                    , MessageBoxButtons.YesNoCancel
                    , MessageBoxIcon.Question
                    , MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    // Yes saves before closing: a failed CheckSaveEntity, which has already shown
                    // its message and moved focus, or a failed or declined Save cancels the close
                    // so the edits stay on screen.
                    if (!CheckSaveEntity())
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        if (!Save())
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else if (result == DialogResult.No)
                {
                    // No discards the edits and lets the form close.
                    e.Cancel = false;
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            
            // base.OnClosing sees the e.Cancel value chosen above.
            base.OnClosing(e);
        }

        /// <summary>
        /// OnClosedのイベントです。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Unlock runs on every close, including when Load failed and the form closed from
            // OnLoad; the profile is saved only once it was loaded.
            if (m_ProfileLoaded)
            {
                this.Controller.SaveProfile();
            }
            this.Controller.Unlock();
            base.OnClosed(e);
        }

        #endregion

        #region テーブルメソッド

        /// <summary>
        /// テーブル項目を初期化します。
        /// </summary>
        internal void InitializeTable()
        {
            // Both column sets are cleared so the layout can be rebuilt from the current Comp code
            // lengths without duplicate columns.
            this.Table.HeadColumns.Clear();
            this.Table.BodyColumns.Clear();

            // The grid has exactly m_TableRowCount (100) rows; InsertRow and DeleteRow keep both
            // the table and the cache at this count.
            this.Table.DataRowCount = m_TableRowCount;
            InitializeHeader();
            InitializeBody();

            // UpdateTable applies the column definitions; the Enabled flags below are set on the
            // built body cells afterwards.
            this.Table.UpdateTable();

            // 選択項目で必要なセルを初期化
            this.Table.BodyColumns.GetCell("DrHojoCode").Enabled = false;
            // The Hojo, Sho and tax cells of both sides start disabled until ControlCellsEnabled
            // evaluates the row's Kmk.
            this.Table.BodyColumns.GetCell("CrHojoCode").Enabled = false;
            this.Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
            this.Table.BodyColumns.GetCell("CrShoCode").Enabled = false;
            this.Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;
            this.Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;
        }

        /// <summary>
        /// ヘッダを初期化します。
        /// </summary>
        private void InitializeHeader()
        {
            TormetoColumn column;
            TormetoCell cell;

            int codeLength = 0;
            int kmkNameLength = 0;

            float kmkCodeWidth = 0;
            float taxClassCodeWidth = 0;

            // The Kmk column is sized for the longest of the four code kinds because all of them
            // share one column. Example: Kmk 5, Hojo 3, Cyu 4 and Sho 3 digits give codeLength 5
            // and a width of 5 + 14 + 5 = 24.
            codeLength = Math.Max(
                    this.Controller.Comp.KmkCodeLength,
                    this.Controller.Comp.HojoCodeLength);
            codeLength = Math.Max(this.Controller.Comp.CyuCodeLength, codeLength);
            codeLength = Math.Max(this.Controller.Comp.ShoCodeLength, codeLength);
            kmkNameLength = 14;

            kmkCodeWidth = codeLength + kmkNameLength + 5.0f;
            // InitializeBody computes the same two widths, so head and body columns line up; a
            // change to one calculation has to be made in both.
            taxClassCodeWidth = 7f;

            this.Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            this.Table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            #region 借方

            // 借方科目
            column = new TormetoColumn("DrKmk", kmkCodeWidth);
            // Only the Kmk columns can be resized; the tax columns stay at width 7.
            column.CanResize = true;
            cell = new TormetoCell("借方科目", CellType.Label);
            cell.CanResize = true;
            cell.TextHeight = 1f;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.LineAlignment = System.Drawing.StringAlignment.Center;
            cell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
            column.Cells.Add(cell);
            // The head column names DrKmk, DrTax, CrKmk and CrTax match the body columns created
            // in InitializeBody, in the same order.
            this.Table.HeadColumns.Add(column);

            // 借方税区分
            column = new TormetoColumn("DrTax", taxClassCodeWidth);
            cell = new TormetoCell("税", CellType.Label);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            this.Table.HeadColumns.Add(column);

            #endregion

            #region 貸方

            // 貸方科目
            column = new TormetoColumn("CrKmk", kmkCodeWidth);
            column.CanResize = true;
            cell = new TormetoCell("貸方科目", CellType.Label);
            cell.CanResize = true;
            cell.TextHeight = 1f;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.LineAlignment = System.Drawing.StringAlignment.Center;
            cell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
            column.Cells.Add(cell);
            this.Table.HeadColumns.Add(column);

            // 貸方税区分
            column = new TormetoColumn("CrTax", taxClassCodeWidth);
            cell = new TormetoCell("税", CellType.Label);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            this.Table.HeadColumns.Add(column);

            #endregion
        }

        /// <summary>
        /// ボディを初期化します。
        /// </summary>
        private void InitializeBody()
        {
            TormetoColumn column;
            TormetoCell cell;

            int codeLength = 0;
            int kmkNameLength = 0;
            float kmkCodeWidth = 0;
            float kmkNameWidth = 0;
            float taxClassCodeWidth = 0;

            // Each body row is three text lines high (the designer sets BodyTextHeight to 3): the
            // Kmk line, the line shared by Hojo and Cyu, and the Sho line, and the last argument
            // of each cell factory call is 0, 1 or 2 to match.
            codeLength = Math.Max(
                    this.Controller.Comp.KmkCodeLength, 
                    this.Controller.Comp.HojoCodeLength);
            codeLength = Math.Max(
                    this.Controller.Comp.CyuCodeLength, codeLength);
            codeLength = Math.Max(
                    this.Controller.Comp.ShoCodeLength, codeLength);
            kmkNameLength = 14;

            // kmkNameWidth is the longest code length plus 2 and is passed to the text cells,
            // while code cells get 0. Example: Kmk 5, Hojo 3, Cyu 4 and Sho 3 give max(7, 5, 6, 5)
            // = 7.
            kmkNameWidth = Math.Max(this.Controller.Comp.KmkCodeLength + 2, this.Controller.Comp.HojoCodeLength + 2);
            kmkNameWidth = Math.Max(kmkNameWidth, this.Controller.Comp.CyuCodeLength + 2);
            kmkNameWidth = Math.Max(kmkNameWidth, this.Controller.Comp.ShoCodeLength + 2);
            
            kmkCodeWidth = codeLength + kmkNameLength + 5.0f;
            taxClassCodeWidth = 7f;

            // The alternate style gives every other row different colours.
            this.Table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.Table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            this.Table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            this.Table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            #region 借方科目

            // フォーカス枠用部品名を合わせるために採番する
            int blankCnt = 0;

            column = new TormetoColumn("DrKmk", kmkCodeWidth);
            column.CanResize = true;

            // 「科目」用空白
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + blankCnt, 0f, 0f);
            // blankCnt runs across all four columns, so the eight blank cells are named Blank0 to
            // Blank7 and no two share a name.
            ++blankCnt;
            // Each blank's Partner names the input cell on the same line: Kmk, Hojo and Sho here.
            cell.Partner = "DrKmkCode";
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 「補助」用空白
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + blankCnt, 0f, 1f);
            ++blankCnt;
            cell.Partner = "DrHojoCode";
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 「小科目」用空白
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + blankCnt, 0f, 2f);
            ++blankCnt;
            cell.Partner = "DrShoCode";
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 科目入力用部品
            cell = JournalCommonTools.CreateBodyCell_KmkCode("DrKmkCode", 0f, 0f, 
                    this.Controller.Comp.KmkCodeLength, this.Controller.Comp.KmkCodeFillZero);
            // Code cells take their digit count and zero-fill flag from Comp, so the accepted code
            // format follows the Comp settings loaded by Controller.
            column.Cells.Add(cell);

            // 科目表示用部品
            cell = JournalCommonTools.CreateBodyCell_KmkText("DrKmkText", kmkNameWidth, 0f);
            cell.CanResize = true;
            cell.Partner = "DrKmkCode";
            column.Cells.Add(cell);

            // 補助入力用部品
            cell = JournalCommonTools.CreateBodyCell_HojoCode("DrHojoCode", 0f, 1f,
                    this.Controller.Comp.HojoCodeLength, this.Controller.Comp.HojoCodeFillZero);
            cell.Partner = "DrCyuCode";
            column.Cells.Add(cell);

            // 中科目入力用部品
            cell = JournalCommonTools.CreateBodyCell_CyuCode("DrCyuCode", 0f, 1f, 
                    this.Controller.Comp.CyuCodeLength, this.Controller.Comp.CyuCodeFillZero);
            cell.Partner = "DrKmkCode";
            column.Cells.Add(cell);

            // 補助表示用部品
            cell = JournalCommonTools.CreateBodyCell_HojoText("DrHojoText", kmkNameWidth, 1f);
            cell.CanResize = true;
            cell.Partner = "DrHojoCode";
            column.Cells.Add(cell);

            // 小科目入力用部品
            cell = JournalCommonTools.CreateBodyCell_ShoCode("DrShoCode", 0f, 2f,
                    this.Controller.Comp.ShoCodeLength, this.Controller.Comp.ShoCodeFillZero);
            // The Sho cell's Partner is DrHojoCode, the cell on the line above.
            cell.Partner = "DrHojoCode";
            column.Cells.Add(cell);

            // 小科目表示用部品
            cell = JournalCommonTools.CreateBodyCell_ShoText("DrShoText", kmkNameWidth, 2f);
            cell.CanResize = true;
            cell.Partner = "DrShoCode";
            column.Cells.Add(cell);

            // The Dr Kmk column now holds three blanks, four code cells and three text cells.
            this.Table.BodyColumns.Add(column);

            #endregion

            #region 借方税区分

            column = new TormetoColumn("DrTax", taxClassCodeWidth);

            // 「科目」用空白
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + blankCnt, 0f, 0f);
            ++blankCnt;
            cell.Partner = "DrTaxClassCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);

            // 借方税区分入力用部品
            cell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", 0f, 1f);
            cell.Partner = "DrHojoText";
            // The tax code cell carries its reference button inside the cell; ClickRefButton opens
            // the tax dialog for it.
            cell.InsideRefButton = true;
            cell.TextWidth = 0;
            column.Cells.Add(cell);
            this.Table.BodyColumns.Add(column);

            #endregion

            #region 貸方科目

            // The Cr column repeats the Dr layout with Cr cell names; cells are matched by name
            // string throughout the form, so renaming a cell means renaming it in every switch and
            // comparison.
            column = new TormetoColumn("CrKmk", kmkCodeWidth);
            column.CanResize = true;

            // 「科目」用空白
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + blankCnt, 0f, 0f);
            ++blankCnt;
            cell.Partner = "CrKmkCode";
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 「補助」用空白
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + blankCnt, 0f, 1f);
            ++blankCnt;
            cell.Partner = "CrHojoCode";
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 「小科目」用空白
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + blankCnt, 0f, 2f);
            ++blankCnt;
            cell.Partner = "CrShoCode";
            cell.TextHeight = 1f;
            column.Cells.Add(cell);

            // 科目入力用部品
            cell = JournalCommonTools.CreateBodyCell_KmkCode("CrKmkCode", 0f, 0f,
                    this.Controller.Comp.KmkCodeLength, this.Controller.Comp.KmkCodeFillZero);
            column.Cells.Add(cell);

            // 科目表示用部品
            cell = JournalCommonTools.CreateBodyCell_KmkText("CrKmkText", kmkNameWidth, 0f);
            cell.CanResize = true;
            cell.Partner = "CrKmkCode";
            column.Cells.Add(cell);

            // 補助入力用部品
            cell = JournalCommonTools.CreateBodyCell_HojoCode("CrHojoCode", 0f, 1f,
                    this.Controller.Comp.HojoCodeLength, this.Controller.Comp.HojoCodeFillZero);
            cell.Partner = "CrCyuCode";
            column.Cells.Add(cell);

            // 中科目入力用部品
            cell = JournalCommonTools.CreateBodyCell_CyuCode("CrCyuCode", 0f, 1f,
                    this.Controller.Comp.CyuCodeLength, this.Controller.Comp.CyuCodeFillZero);
            cell.Partner = "CrKmkCode";
            column.Cells.Add(cell);

            // 補助表示用部品
            cell = JournalCommonTools.CreateBodyCell_HojoText("CrHojoText", kmkNameWidth, 1f);
            cell.CanResize = true;
            cell.Partner = "CrHojoCode";
            column.Cells.Add(cell);

            // 小科目入力用部品
            cell = JournalCommonTools.CreateBodyCell_ShoCode("CrShoCode", 0f, 2f,
                    this.Controller.Comp.ShoCodeLength, this.Controller.Comp.ShoCodeFillZero);
            cell.Partner = "CrHojoCode";
            column.Cells.Add(cell);

            // 小科目表示用部品
            cell = JournalCommonTools.CreateBodyCell_ShoText("CrShoText", kmkNameWidth, 2f);
            cell.CanResize = true;
            cell.Partner = "CrShoCode";
            column.Cells.Add(cell);

            this.Table.BodyColumns.Add(column);

            #endregion

            #region 貸方税区分

            column = new TormetoColumn("CrTax", taxClassCodeWidth);

            // 「科目」用空白
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + blankCnt, 0f, 0f);
            ++blankCnt;
            cell.Partner = "CrTaxClassCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);

            // 貸方税区分入力用部品
            cell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", 0f, 1f);
            cell.Partner = "CrHojoText";
            cell.InsideRefButton = true;
            cell.TextWidth = 0;
            column.Cells.Add(cell);
            // Column order in the body is DrKmk, DrTax, CrKmk, CrTax, the same as the head.
            this.Table.BodyColumns.Add(column);

            #endregion

        }

        /// <summary>
        /// 汎用参照ダイアログを初期化します。
        /// </summary>
        internal void InitializeDialog()
        {
            #region 科目と科目と補助科目と中科目と小科目

            // Both dialogs are disposed and rebuilt on each call, so their item lists reflect the
            // Masters and Comp state at the time of the call.
            if (m_RefDialogEx != null) m_RefDialogEx.Dispose();
            m_RefDialogEx = new AccRefDialog<BERefEntityEx>(this.Controller.ClientInfo);
            // EnableExtension turns on the Kmk, Hojo, Cyu and Sho settings used through
            // ExtensionSetting below and in ShowRefDialogEx.
            m_RefDialogEx.EnableExtension = true;
            m_RefDialogEx.SortColumnType = RefColumnType.Code;

            // コードリスト表示位置を柔軟に変更させる為、Formのプロパティを変更する
            m_RefDialogEx.StartPosition = FormStartPosition.Manual;
            // With automatic positioning off, the Location that ShowRefDialogEx sets from the
            // reference button is used.
            m_RefDialogEx.AutoStartPosition = false;

            // 科目・補助・中科目・小科目のコード桁数を設定
            m_RefDialogEx.ExtensionSetting.KmkCodeLength = this.Controller.Comp.KmkCodeLength;
            m_RefDialogEx.ExtensionSetting.HojoCodeLength = this.Controller.Comp.HojoCodeLength;
            m_RefDialogEx.ExtensionSetting.CyuCodeLength = this.Controller.Comp.CyuCodeLength;
            m_RefDialogEx.ExtensionSetting.ShoCodeLength = this.Controller.Comp.ShoCodeLength;

            // Only Kmk entries from Masters.GetFilteredKmkList are offered; their ids go into a
            // HashSet so the Hojo filter below can test each parent with one lookup.
            List<BEKmk> filteredList = this.Controller.Masters.GetFilteredKmkList();
            HashSet<int> filteredKmkSet = new HashSet<int>(filteredList.Select(beKmk => beKmk.Id));

            // A Hojo is offered only when its KmkLockType is None and its parent Kmk passed the
            // Kmk filter. Example: an unlocked Hojo whose Kmk is not in the filtered list is left
            // out.
            List<BEHojo> filteredHojoList =
                    this.Controller.HojoList.FindAll(hojo => hojo.KmkLockType == MasterLockType.None
                                                        && filteredKmkSet.Contains(hojo.KmkId));

            List<BERefEntityEx> displayItems = new List<BERefEntityEx>();

            // Items hold the Kmk entries followed by the Hojo entries; ShowRefDialogEx later
            // narrows them per call with ExtensionSetting.ListViewFilter.
            displayItems.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(filteredList));
            displayItems.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(filteredHojoList));

            m_RefDialogEx.Items.Clear();
            m_RefDialogEx.Items.AddRange(displayItems);
            m_RefDialogEx.UpdateKmk(filteredList);
            // The Kmk attribute groups from Controller feed the dialog's own Kmk filter.
            m_RefDialogEx.UpdateKmkFilter(this.Controller.KmkAttributeGroupList);
            #endregion

            #region 税区分

            // Same rebuild pattern as above for the tax dialog.
            if (m_RefDialogTax != null) m_RefDialogTax.Dispose();
            m_RefDialogTax = new AccRefDialog<BETaxClass>(this.Controller.ClientInfo);
            // The handler is attached to each new instance after the old one is disposed, so only
            // the current dialog raises it.
            m_RefDialogTax.ShowAllEntityCheckedChanged += m_RefDialogTaxClass_ShowAllEntityCheckedChanged;
            m_RefDialogTax.SortColumnType = RefColumnType.Code;

            // コードリスト表示位置を柔軟に変更させる為、Formのプロパティを変更する
            m_RefDialogTax.StartPosition = FormStartPosition.Manual;
            m_RefDialogTax.AutoStartPosition = false;

            // The show-all box starts unchecked, so the list opens narrowed by the row's current
            // tax code in ShowTaxClassRefDialog; checking it swaps in the full list through the
            // handler.
            m_RefDialogTax.ShowAllEntityCheckBoxEnabled = true;
            m_RefDialogTax.ShowAllEntityCheckBoxVisible = true;
            m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;
            #endregion
        }

        /// <summary>
        /// 仕訳リストをキャッシュします。
        /// </summary>
        internal void InitializeEntity()
        {
            // Empties the cache and refills it with Clone() of each Controller.JournalPayList
            // entry; Undo calls this to return to the loaded rows, and cache edits reach the
            // controller only through Save or file creation.
            m_BEJournalPayList.Clear();
            this.Controller.JournalPayList.ForEach(target => m_BEJournalPayList.Add(target.Clone()));
        }

        /// <summary>
        /// TableのDemandCellDataイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Defaults to empty so blank cells, text cells of unset levels and names not listed
            // below display nothing.
            args.NewValue = string.Empty;

            // データ部
            // 借方
            if (args.Name == "DrKmkCode")
            {
                // Each cell resolves the row's stored id through Masters at draw time; an id of 0,
                // or one no longer in Masters, gives null and an empty cell.
                BEKmk tmpBeKmk = this.Controller.Masters.GetKmk(m_BEJournalPayList[args.RowIndex].DrKmkId, false);
                args.NewValue = (tmpBeKmk != null) ? tmpBeKmk.Code : string.Empty;
            }
            else if (args.Name == "DrKmkText")
            {
                BEKmk tmpBeKmk = this.Controller.Masters.GetKmk(m_BEJournalPayList[args.RowIndex].DrKmkId, false);
                args.NewValue = (tmpBeKmk != null) ? tmpBeKmk.Name : string.Empty;
            }
            else if (args.Name == "DrHojoCode")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].DrHojoId);
                // DrHojoId holds either a Hojo or a Cyu, so the Hojo code cell shows it only for
                // HojoType.Hojo and the Cyu code cell only for HojoType.Cyu, while DrHojoText
                // shows the name for either.
                args.NewValue = (tmpBeHojo != null && tmpBeHojo.HojoType == HojoType.Hojo) ? tmpBeHojo.Code : string.Empty;
            }
            else if (args.Name == "DrHojoText")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].DrHojoId);
                args.NewValue = (tmpBeHojo != null) ? tmpBeHojo.Name : string.Empty;
            }
            else if (args.Name == "DrCyuCode")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].DrHojoId);
                args.NewValue = (tmpBeHojo != null && tmpBeHojo.HojoType == HojoType.Cyu) ? tmpBeHojo.Code : string.Empty;
            }
            else if (args.Name == "DrShoCode")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].DrShoId);
                // The Sho cells show their entity only when its HojoType is Sho.
                args.NewValue = (tmpBeHojo != null && tmpBeHojo.HojoType == HojoType.Sho) ? tmpBeHojo.Code : string.Empty;
            }
            else if (args.Name == "DrShoText")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].DrShoId);
                args.NewValue = (tmpBeHojo != null && tmpBeHojo.HojoType == HojoType.Sho) ? tmpBeHojo.Name : string.Empty;
            }
            else if (args.Name == "DrTaxClassCode")
            {
                BEKmk tmpBeKmk = this.Controller.Masters.GetKmk(m_BEJournalPayList[args.RowIndex].DrKmkId, false);
                // The tax code is shown only when the Dr Kmk also resolves, so a tax id left
                // behind without a Kmk displays as blank.
                BETaxClass tmpBeTaxClass = this.Controller.Masters.GetTaxClass(m_BEJournalPayList[args.RowIndex].DrTaxClassId);
                if (tmpBeKmk != null && tmpBeTaxClass != null)
                {
                    args.NewValue = tmpBeTaxClass.Code;
                }
                else
                {
                    args.NewValue = string.Empty;
                }
            }

            // 貸方
            if (args.Name == "CrKmkCode")
            {
                BEKmk tmpBeKmk = this.Controller.Masters.GetKmk(m_BEJournalPayList[args.RowIndex].CrKmkId, false);
                args.NewValue = (tmpBeKmk != null) ? tmpBeKmk.Code : string.Empty;
            }
            else if (args.Name == "CrKmkText")
            {
                BEKmk tmpBeKmk = this.Controller.Masters.GetKmk(m_BEJournalPayList[args.RowIndex].CrKmkId, false);
                args.NewValue = (tmpBeKmk != null) ? tmpBeKmk.Name : string.Empty;
            }
            else if (args.Name == "CrHojoCode")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].CrHojoId);
                args.NewValue = (tmpBeHojo != null && tmpBeHojo.HojoType == HojoType.Hojo) ? tmpBeHojo.Code : string.Empty;
            }
            else if (args.Name == "CrHojoText")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].CrHojoId);
                args.NewValue = (tmpBeHojo != null) ? tmpBeHojo.Name : string.Empty;
            }
            else if (args.Name == "CrCyuCode")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].CrHojoId);
                args.NewValue = (tmpBeHojo != null && tmpBeHojo.HojoType == HojoType.Cyu) ? tmpBeHojo.Code : string.Empty;
            }
            else if (args.Name == "CrShoCode")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].CrShoId);
                args.NewValue = (tmpBeHojo != null && tmpBeHojo.HojoType == HojoType.Sho) ? tmpBeHojo.Code : string.Empty;
            }
            else if (args.Name == "CrShoText")
            {
                BEHojo tmpBeHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[args.RowIndex].CrShoId);
                args.NewValue = (tmpBeHojo != null && tmpBeHojo.HojoType == HojoType.Sho) ? tmpBeHojo.Name : string.Empty;
            }
            else if (args.Name == "CrTaxClassCode")
            {
                BEKmk tmpBeKmk = this.Controller.Masters.GetKmk(m_BEJournalPayList[args.RowIndex].CrKmkId, false);
                BETaxClass tmpBeTaxClass = this.Controller.Masters.GetTaxClass(m_BEJournalPayList[args.RowIndex].CrTaxClassId);
                if (tmpBeKmk != null && tmpBeTaxClass != null)
                {
                    args.NewValue = tmpBeTaxClass.Code;
                }
                else
                {
                    args.NewValue = string.Empty;
                }
            }

        }

        /// <summary>
        /// Table_CellValueChangedイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // Any cell value change, including those written by SetMaster* through
            // Table.SetCellValue if the table raises this event for them, marks the form dirty.
            if (!m_IsInput)
            {
                m_IsInput = true;
            }
        }

        /// <summary>
        /// 入力行が変更されました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_InputRowChanged(object sender, EventArgs e)
        {
            // Shows the input row 1-based against the fixed row count. Example: InputRow 0 gives
            // "1 / 100".
            int rowIndex = Table.InputRow + 1;
            this.StatusLabelSelectRow.Text = string.Format("{0} / {1}", rowIndex.ToString(), m_TableRowCount.ToString());
        }

        /// <summary>
        /// 選択範囲が変更されました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_SelectedAreaChanged(object sender, EventArgs e)
        {
            // Only a single-row selection updates the label; a multi-row selection leaves the
            // previous text.
            if (Table.SelectedArea.Height == 1)
            {
                int rowIndex = Table.SelectedArea.Y + 1;

                this.StatusLabelSelectRow.Text = string.Format("{0} / {1}", rowIndex.ToString(), m_TableRowCount.ToString());
            }
        }

        /// <summary>
        /// ClickRefButtonイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            // Starts at Cancel so that a click on a cell not listed below is handled like a
            // cancelled dialog and just refocuses the cell.
            DialogResult result = DialogResult.Cancel;

            switch (args.CellName)
            {
                case "DrKmkCode":
                case "CrKmkCode":
                    // args.Point.Y is the table row; the entity type tells the shared dialog which
                    // kind of entries to list.
                    result = ShowRefDialogEx(args.Point.Y, args.CellName, EntityType.Kmk);
                    break;

                case "DrHojoCode":
                case "CrHojoCode":
                    result = ShowRefDialogEx(args.Point.Y, args.CellName, EntityType.Hojo);
                    break;

                case "DrCyuCode":
                case "CrCyuCode":
                    result = ShowRefDialogEx(args.Point.Y, args.CellName, EntityType.Cyu);
                    break;

                case "DrShoCode":
                case "CrShoCode":
                    result = ShowRefDialogEx(args.Point.Y, args.CellName, EntityType.Sho);
                    break;

                case "DrTaxClassCode":
                case "CrTaxClassCode":
                    result = ShowTaxClassRefDialog(args.Point.Y, args.CellName);
                    break;
            }

            // On Cancel, or when Validate_RefDialogEx rejected the choice, focus returns to the
            // clicked cell; SetCellFocus moves to the previous input cell if that one is now
            // disabled.
            if (result != DialogResult.OK)
            {
                SetCellFocus(args.Point.Y, args.CellName);
                return;
            }

            // 参照画面確定後、入力もれを無くすため次入力先を判定する
            string nextCellName = string.Empty;
            bool isMoveNextRow = false;

            // GetDrCrMode returns Dr only for the four Dr code cells; every other cell, both tax
            // cells included, takes the Cr branch, which can also ask for a move to the next row.
            if (GetDrCrMode(args.CellName) == DrCrMode.Dr)
            {
                nextCellName = GetNextFocusCellName_RefDialogEx_Dr(args.Point.Y);
            }
            else
            {
                nextCellName = GetNextFocusCellName_RefDialogEx_Cr(args.Point.Y, ref isMoveNextRow);
            }

            // An empty name falls back to the table's own next-cell move after the row's enabled
            // cells are refreshed.
            if (string.IsNullOrEmpty(nextCellName))
            {
                ControlCellsEnabled(args.Point.Y);
                this.Table.NextInputCell(args.CellName);
                return;
            }

            if (isMoveNextRow)
            {
                // A completed Cr side moves to the next row's DrKmkCode, except on the last row
                // (index 99), where no move is made.
                if (args.Point.Y != m_TableRowCount - 1)
                {
                    SetCellFocus(args.Point.Y + 1, nextCellName);
                }
            }
            else
            {
                SetCellFocus(args.Point.Y, nextCellName);
            }
        }

        /// <summary>
        /// EnterInputRowイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // Enabled is set on body column cells that GetCell finds by name alone, so the flags
            // describe one row at a time and are recomputed whenever a row becomes the input row.
            ControlCellsEnabled(args.RowIndex);
        }

        /// <summary>
        /// ValidatingCellイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Planned navigation is reset on every validation, so a mouse-driven change or one
            // without a planned move leaves LostCellFocus nothing stale to replay.
            m_NextCellName = string.Empty;
            m_IsUpKeyByFocusChanged = false;
            m_IsDownKeyByFocusChanged = false;

            var key = args.KeyData & Keys.KeyCode;
            var mod = args.KeyData & Keys.Modifiers;
            // Null values are compared as empty strings, so clearing an already empty cell counts
            // as no change.
            var newValue = args.NewValue == null ? string.Empty : args.NewValue.ToString();
            var curValue = args.CurValue == null ? string.Empty : args.CurValue.ToString();

            // 入力方向の判定
            bool isDirection_NextCell = true;

            // Unshifted Tab or Enter and Right mean forward, shifted Tab or Enter and Left mean
            // backward; any other key keeps the forward default. Up and Down are handled
            // separately below.
            if ((mod != Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) || key == Keys.Right)
            {
                isDirection_NextCell = true;
            }
            else if ((mod == Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) || key == Keys.Left)
            {
                isDirection_NextCell = false;
            }

            bool isValidValue = true;

            // An unchanged value skips validation, so leaving a cell without editing costs no
            // master lookups and cannot raise a duplicate message.
            if (newValue != curValue)
            {
                switch (args.CellName)
                {
                    case "DrKmkCode":
                    case "CrKmkCode":
                        isValidValue = ValidateKmk(args.Point.Y, args.CellName, newValue);    
                        break;

                    case "DrHojoCode":
                    case "CrHojoCode":
                        isValidValue = ValidateHojo(args.Point.Y, args.CellName, newValue);
                        break;

                    case "DrCyuCode":
                    case "CrCyuCode":
                        isValidValue = ValidateCyu(args.Point.Y, args.CellName, newValue);
                        break;

                    case "DrShoCode":
                    case "CrShoCode":
                        isValidValue = ValidateSho(args.Point.Y, args.CellName, newValue);
                        break;

                    case "DrTaxClassCode":
                    case "CrTaxClassCode":
                        // Tax cells use their own validator, which has no duplicate rule.
                        isValidValue = ValidateTaxClass(args.Point.Y, args.CellName, newValue);
                        break;
                }
            }

            if (!isValidValue)
            {
                args.Cancel = true;

                // 入力による確定で次方向へ移動する場合のみ、エラー時に移動しない
                args.MoveForCancel = (args.Cause == ValidatingCause.Typing && isDirection_NextCell) ? false : true;
            }
            
            // 連動セルの有効無効を更新
            ControlCellsEnabled(args.Point.Y);

            // Navigation is planned only for keyboard confirmation. Up and Down set flags instead
            // of a cell name, which sends LostCellFocus into its early branch where only the Cyu
            // check runs.
            if (args.Cause == ValidatingCause.Typing)
            {
                if (key == Keys.Up || key == Keys.Down)
                {
                    m_NextCellName = string.Empty;
                    m_IsUpKeyByFocusChanged = key == Keys.Up;
                    m_IsDownKeyByFocusChanged = key == Keys.Down;
                    return;
                }

                // m_NextCellName here, together with m_NextRowIndex set inside
                // GetNextFocusCellName, is consumed by LostCellFocus when the cell loses focus.
                m_NextCellName = GetNextFocusCellName(args.Point.Y, args.CellName, isDirection_NextCell);
            }
        }

        /// <summary>
        /// LostCellFocusイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Table_LostCellFocus(object sender, CellEventArgs args)
        {
            // The early branch covers focus leaving to something other than a cell, or a loss with
            // no planned cell, which includes Up and Down moves.
            if (args.ElementType != ViewElementType.Cells || String.IsNullOrEmpty(m_NextCellName))
            {
                // 中科目チェック
                if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
                {
                    int targetRow = -1;

                    // [↑]キーでフォーカスが行移動した
                    if (m_IsUpKeyByFocusChanged && !m_IsDownKeyByFocusChanged)
                    {
                        // Up from row 0 and Down from the last row have no target row, so nothing
                        // is redirected.
                        if (args.Point.Y != 0)
                        {
                            targetRow = args.Point.Y - 1;
                        }
                    }
                    // [↓]キーでフォーカスが行移動した
                    else if (!m_IsUpKeyByFocusChanged && m_IsDownKeyByFocusChanged)
                    {
                        if (args.Point.Y != m_TableRowCount - 1)
                        {
                            targetRow = args.Point.Y + 1;
                        }
                    }

                    if (targetRow != -1)
                    {
                        bool isDrCyu = args.CellName == "DrCyuCode";

                        int kmkId = isDrCyu ? m_BEJournalPayList[targetRow].DrKmkId : m_BEJournalPayList[targetRow].CrKmkId;
                        BEKmk beKmk = this.Controller.Masters.GetKmk(kmkId, false, false);

                        if (beKmk != null && beKmk.HojoCount > 0)
                        {
                            // When the target row's Kmk on that side has Hojo, focus goes to its
                            // Hojo cell instead of wherever the table's own move went. Example:
                            // leaving DrCyuCode on row 5 with Down, when row 6's Dr Kmk has
                            // HojoCount 2, focus lands on DrHojoCode of row 6.
                            SetCellFocus(targetRow, isDrCyu ? ("DrHojoCode") : ("CrHojoCode"));
                        }
                    }
                }
                return;
            }

            // 貸方から借方にフォーカスを移動する時は、ValidatingCellイベントで設定された
            // 次の行のフォーカスに移動する
            if ((args.CellName == "CrKmkCode" || args.CellName == "CrHojoCode" || args.CellName == "CrCyuCode" ||
                 args.CellName == "CrShoCode" || args.CellName == "CrTaxClassCode")
                && m_NextCellName == "DrKmkCode")
            {
                // m_NextRowIndex equals m_TableRowCount after the last row's Cr side is completed;
                // no move is made then, and LeaveInputRow also cancels leaving that row forward.
                if (m_NextRowIndex != m_TableRowCount)
                {
                    SetCellFocus(m_NextRowIndex, m_NextCellName);
                }
            }
            // 借方科目から前の行の貸方へ戻る場合は、ValidatingCellイベントで設定された行に移動する
            else if (args.CellName == "DrKmkCode"
                && (m_NextCellName == "CrTaxClassCode" || m_NextCellName == "CrHojoCode" 
                    || m_NextCellName == "CrCyuCode" || m_NextCellName == "CrShoCode" || m_NextCellName == "CrKmkCode"))
            {
                // Skips the move when the planned row would be below 0.
                if (m_NextRowIndex > -1)
                {
                    SetCellFocus(m_NextRowIndex, m_NextCellName);
                }
            }
            else
            {
                // Every other planned move stays on the current row.
                SetCellFocus(args.Point.Y, m_NextCellName);
            }

            // Cleared so a later focus loss cannot replay the same move.
            m_NextCellName = string.Empty;
        }

        /// <summary>
        /// LeaveInputRowイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void Table_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            // Unlike ValidatingCell, Down counts as forward and Up as backward here; a row change
            // not caused by one of these keys returns without any check.
            var key = args.KeyData & Keys.KeyCode;
            var mod = args.KeyData & Keys.Modifiers;
            bool isDirection_NextCell = true;

            if ((mod != Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) || key == Keys.Right || key == Keys.Down)
            {
                isDirection_NextCell = true;
            }
            else if ((mod == Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) || key == Keys.Left || key == Keys.Up)
            {
                isDirection_NextCell = false;
            }
            else
            {
                return;
            }

            if (isDirection_NextCell)
            {
                if (Table.InputName == "CrTaxClassCode" || Table.InputName == "CrKmkCode" || 
                    Table.InputName == "CrHojoCode" || Table.InputName == "CrCyuCode" || Table.InputName == "CrShoCode")
                {
                    // Forward out of any Cr cell on the last row is cancelled so input stays
                    // within the fixed rows.
                    if (args.RowIndex == m_TableRowCount - 1)
                    {
                        args.Cancel = true;
                    }
                }
            }
            else
            {
                if (Table.InputName == "DrKmkCode"
                    && args.RowIndex == 0)
                {
                    // Backward out of DrKmkCode on row 0 is cancelled for the same reason.
                    args.Cancel = true;
                }
            }

        }

        /// <summary>
        /// 必要な編集前準備を行い、指定されたセルに編集モードで入る
        /// </summary>
        /// <param name="row">対象のセルを編集するための行を指定します</param>
        /// <param name="cellName">入力モードを開始するセル名を指定します</param>
        private void SetCellFocus(int row, string cellName)
        {
            // Enabled flags are recomputed for the target row first, because they are shared by
            // all rows and may still reflect another row.
            ControlCellsEnabled(row);

            var cell = Table.BodyColumns.GetCell(cellName);
            if (cell == null || cell.Enabled == false)
            {
                // A missing or disabled target is not entered; the table is asked to move to the
                // input cell before it instead.
                Table.PreviousInputCell(cellName);
                return;
            }

            Table.SetCellFocus(row, cellName);
        }

        /// <summary>
        /// 入力内容に応じて連動セルの有効無効を制御します。
        /// </summary>
        /// <param name="row"></param>
        private void ControlCellsEnabled(int row)
        {
            // 借方科目・貸方科目は常に入力可能
            this.Table.BodyColumns.GetCell("DrKmkCode").Enabled = true;
            this.Table.BodyColumns.GetCell("CrKmkCode").Enabled = true;

            // A Kmk id of 0 disables the Hojo, Cyu and tax cells of that side; otherwise
            // JournalCommonTools decides each one from the Kmk, and a Kmk not found in Masters
            // disables them too.
            if (m_BEJournalPayList[row].DrKmkId > 0)
            {
                BEKmk beDrKmk = this.Controller.Masters.GetKmk(m_BEJournalPayList[row].DrKmkId, true);
                this.Table.BodyColumns.GetCell("DrHojoCode").Enabled = beDrKmk != null && JournalCommonTools.GetHojoEnabled(beDrKmk);
                this.Table.BodyColumns.GetCell("DrCyuCode").Enabled = beDrKmk != null && JournalCommonTools.GetCyuEnabled(beDrKmk);
                this.Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = beDrKmk != null && JournalCommonTools.GetTaxClassEnabled(beDrKmk);
            }
            else
            {
                this.Table.BodyColumns.GetCell("DrHojoCode").Enabled = false;
                this.Table.BodyColumns.GetCell("DrCyuCode").Enabled = false;
                this.Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;
            }

            if (m_BEJournalPayList[row].CrKmkId > 0)
            {
                BEKmk beCrKmk = this.Controller.Masters.GetKmk(m_BEJournalPayList[row].CrKmkId, true);
                this.Table.BodyColumns.GetCell("CrHojoCode").Enabled = beCrKmk != null && JournalCommonTools.GetHojoEnabled(beCrKmk);
                this.Table.BodyColumns.GetCell("CrCyuCode").Enabled = beCrKmk != null && JournalCommonTools.GetCyuEnabled(beCrKmk);
                this.Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = beCrKmk != null && JournalCommonTools.GetTaxClassEnabled(beCrKmk);
            }
            else
            {
                this.Table.BodyColumns.GetCell("CrHojoCode").Enabled = false;
                this.Table.BodyColumns.GetCell("CrCyuCode").Enabled = false;
                this.Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;
            }
          
            // The Sho cell depends on the Hojo slot, which may hold a Hojo or a Cyu;
            // JournalCommonTools.GetShoEnabled decides from that entity, and an empty slot
            // disables it.
            if (m_BEJournalPayList[row].DrHojoId > 0)
            {
                BEHojo beDrHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[row].DrHojoId);
                this.Table.BodyColumns.GetCell("DrShoCode").Enabled = beDrHojo != null && JournalCommonTools.GetShoEnabled(beDrHojo);
            }
            else
            {
                this.Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
            }

            if (m_BEJournalPayList[row].CrHojoId > 0)
            {
                BEHojo beCrHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[row].CrHojoId);
                this.Table.BodyColumns.GetCell("CrShoCode").Enabled = beCrHojo != null && JournalCommonTools.GetShoEnabled(beCrHojo);
            }
            else
            {
                this.Table.BodyColumns.GetCell("CrShoCode").Enabled = false;
            }
        }

        /// <summary>
        /// ValidatingCellイベント発生時に次フォーカス先セルを判定するメソッドです。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="focusedCellName"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        private string GetNextFocusCellName(int row, string focusedCellName, bool direction)
        {

            // Decides the cell to enter after keyboard confirmation of focusedCellName on row, and
            // records in m_NextRowIndex which row that cell is on.
            string nextFocusCellName = string.Empty;

            // m_NextRowIndex starts at the current row; it is raised by one when the Cr side is
            // finished and the move goes to the next row's DrKmkCode, and lowered by one when
            // stepping back from DrKmkCode to the previous row.
            m_NextRowIndex = row;

            BEKmk beKmkDr = this.Controller.Masters.GetKmk(m_BEJournalPayList[row].DrKmkId, true);
            BEKmk beKmkCr = this.Controller.Masters.GetKmk(m_BEJournalPayList[row].CrKmkId, true);
            if (direction)
            {
                if (focusedCellName == "DrKmkCode")
                {
                    nextFocusCellName = GetNextFocusCellName_DrKmk(row, beKmkDr);
                }
                else if (focusedCellName == "DrHojoCode")
                {
                    // A Hojo has no Sho stop in this path, so the Dr side ends and focus moves to
                    // the Cr Kmk.
                    nextFocusCellName = "CrKmkCode";
                }
                else if (focusedCellName == "DrCyuCode")
                {
                    BEHojo beHojoCyuDr = this.Controller.Masters.GetHojo(m_BEJournalPayList[row].DrHojoId);
                    if (beHojoCyuDr != null)
                    {
                        // 小科目を設定する必要がある場合
                        if (beHojoCyuDr.ShoCount > 1 || (beHojoCyuDr.ShoCount == 1 && m_BEJournalPayList[row].DrShoId == 0))
                        {
                            nextFocusCellName = "DrShoCode";
                            return nextFocusCellName;
                        }
                    }
                    nextFocusCellName = "CrKmkCode";
                }
                else if (focusedCellName == "DrShoCode")
                {
                    nextFocusCellName = "CrKmkCode";
                }
                else if (focusedCellName == "DrTaxClassCode")
                {
                    nextFocusCellName = "CrKmkCode";
                }
                else if (focusedCellName == "CrKmkCode")
                {
                    nextFocusCellName = GetNextFocusCellName_CrKmk(row, beKmkCr);
                }
                else if (focusedCellName == "CrHojoCode")
                {
                    nextFocusCellName = "DrKmkCode";
                    // Finishing the Cr side moves to the next row's DrKmkCode.
                    m_NextRowIndex++;
                }
                else if (focusedCellName == "CrCyuCode")
                {
                    BEHojo beHojoCyuCr = this.Controller.Masters.GetHojo(m_BEJournalPayList[row].CrHojoId);
                    if (beHojoCyuCr != null)
                    {
                        // 小科目を設定する必要がある場合
                        if (beHojoCyuCr.ShoCount > 1 || (beHojoCyuCr.ShoCount == 1 && m_BEJournalPayList[row].CrShoId == 0))
                        {
                            nextFocusCellName = "CrShoCode";
                            return nextFocusCellName;
                        }
                    }
                    nextFocusCellName = "DrKmkCode";
                    m_NextRowIndex++;
                }
                else if (focusedCellName == "CrShoCode")
                {
                    nextFocusCellName = "DrKmkCode";
                    m_NextRowIndex++;
                }
                else if (focusedCellName == "CrTaxClassCode") {
                    nextFocusCellName = "DrKmkCode";
                    m_NextRowIndex++;
                }
            }
            else //(_direction == false)
            {
                if (focusedCellName == "DrKmkCode")
                {
                    // Backward from the first row's DrKmkCode gives an empty name, which leaves
                    // focus to the table.
                    if (row == 0)
                    {
                        return nextFocusCellName;
                    }

                    // Stepping back lands on the deepest level of the previous row's Cr side: Sho
                    // if its Hojo slot has Sho, else Cyu if the Kmk has Cyu, else Hojo, else Kmk.
                    // Example: a previous Cr Kmk with CyuCount 2 and a Cyu without Sho goes to
                    // CrCyuCode.
                    BEKmk beKmkPrevCr = this.Controller.Masters.GetKmk(m_BEJournalPayList[row - 1].CrKmkId, true);
                    BEHojo beHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[row - 1].CrHojoId);
                    m_NextRowIndex--;

                    if (beKmkPrevCr == null)
                    {
                        nextFocusCellName = "CrKmkCode";
                    }
                    else
                    {
                        if (beHojo != null && beHojo.ShoCount > 0)
                        {

                            nextFocusCellName = "CrShoCode";
                        }
                        else if (beKmkPrevCr.CyuCount > 0)
                        {
                            nextFocusCellName = "CrCyuCode";
                        }
                        else if (beKmkPrevCr.HojoCount > 0)
                        {
                            nextFocusCellName = "CrHojoCode";
                        }
                        else
                        {
                            nextFocusCellName = "CrKmkCode";
                        }
                    }

                }
                else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
                {
                    // From either cell of the Hojo line, backward returns to the Kmk on the same
                    // side.
                    nextFocusCellName = "DrKmkCode";
                }
                else if (focusedCellName == "DrShoCode")
                {
                    nextFocusCellName = "DrCyuCode";
                }
                else if (focusedCellName == "DrTaxClassCode" || focusedCellName == "CrKmkCode")
                {

                    // Going back from DrTaxClassCode or CrKmkCode targets the deepest Dr level in
                    // the same order as above; with no Dr Kmk it returns DrKmkCode.
                    if (beKmkDr == null)
                    {
                        return "DrKmkCode";
                    }

                    BEHojo beHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[row].DrHojoId);
                    if (beHojo != null && beHojo.ShoCount > 0)
                    {
                        nextFocusCellName = "DrShoCode";
                    }
                    else if (beKmkDr.CyuCount > 0)
                    {
                        nextFocusCellName = "DrCyuCode";
                    }
                    else if (beKmkDr.HojoCount > 0)
                    {
                        nextFocusCellName = "DrHojoCode";
                    }
                    else
                    {
                        nextFocusCellName = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
                {
                    nextFocusCellName = "CrKmkCode";
                }
                else if (focusedCellName == "CrShoCode")
                {
                    nextFocusCellName = "CrCyuCode";
                }
                else if (focusedCellName == "CrTaxClassCode")
                {
                    // Backward from the Cr tax cell picks the deepest Cr level of the same row, or
                    // CrKmkCode when there is no Cr Kmk.
                    if (beKmkCr == null)
                    {
                        return "CrKmkCode";
                    }

                    BEHojo beHojo = this.Controller.Masters.GetHojo(m_BEJournalPayList[row].CrHojoId);
                    if (beHojo != null && beHojo.ShoCount > 0)
                    {
                        nextFocusCellName = "CrShoCode";
                    }
                    else if (beKmkCr.CyuCount > 0)
                    {
                        nextFocusCellName = "CrCyuCode";
                    }
                    else if (beKmkCr.HojoCount > 0)
                    {
                        nextFocusCellName = "CrHojoCode";
                    }
                    else
                    {
                        nextFocusCellName = "CrKmkCode";
                    }
                }
            }

            // None of the names returned here is a tax cell, so keyboard moves planned by this
            // method never step into DrTaxClassCode or CrTaxClassCode.
            return nextFocusCellName;
        }

        /// <summary>
        /// GetNextFocusCellName 借方科目専用
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drKmk"></param>
        /// <returns></returns>
        private string GetNextFocusCellName_DrKmk(int row, BEKmk drKmk)
        {
            // With no Dr Kmk, focus passes to CrKmkCode.
            if (drKmk == null)
            {
                return "CrKmkCode";
            }

            if (drKmk.HojoCount > 0)
            {
                // Only several Hojo, or a single one not yet set, stop at DrHojoCode. Example:
                // HojoCount 1 with DrHojoId already filled by SetMasterKmk's auto-fill returns
                // CrKmkCode.
                if (drKmk.HojoCount > 1 || (drKmk.HojoCount == 1 && m_BEJournalPayList[row].DrHojoId == 0))
                {
                    return "DrHojoCode";
                }

                return "CrKmkCode";
            }
            else if (drKmk.CyuCount > 0)
            {
                // A single Cyu that SetMasterKmk already filled skips DrCyuCode and goes on to the
                // Sho check; several Cyu, or a single one not yet set, stop at DrCyuCode.
                if (drKmk.CyuCount == 1 && m_BEJournalPayList[row].DrHojoId != 0) 
                { 
                    BEHojo tmpCyuForShoCheck = this.Controller.Masters.GetHojo(m_BEJournalPayList[row].DrHojoId);
                    if (tmpCyuForShoCheck != null)
                    {
                        if (tmpCyuForShoCheck.ShoCount > 1 || (tmpCyuForShoCheck.ShoCount == 1 && m_BEJournalPayList[row].DrShoId == 0))
                        {
                            return "DrShoCode";
                        }
                    }
                    return "CrKmkCode";
                }

                return "DrCyuCode";
            }
            
            // A Kmk with neither Hojo nor Cyu finishes the Dr side.
            return "CrKmkCode";
        }

        /// <summary>
        /// GetNextFocusCellName 貸方科目専用
        /// </summary>
        /// <param name="row"></param>
        /// <param name="crKmk"></param>
        /// <returns></returns>
        private string GetNextFocusCellName_CrKmk(int row, BEKmk crKmk)
        {
            if (crKmk == null)
            {
                // Every return of DrKmkCode in this helper means the next row, so m_NextRowIndex
                // is raised just before each one.
                ++m_NextRowIndex;
                return "DrKmkCode";
            }

            if (crKmk.HojoCount > 0)
            {
                if (crKmk.HojoCount > 1 || (crKmk.HojoCount == 1 && m_BEJournalPayList[row].CrHojoId == 0))
                {
                    return "CrHojoCode";
                }

                ++m_NextRowIndex;
                return "DrKmkCode";
            }
            else if (crKmk.CyuCount > 0)
            {
                if (crKmk.CyuCount == 1 && m_BEJournalPayList[row].CrHojoId != 0)
                {
                    BEHojo tmpCyuForShoCheck = this.Controller.Masters.GetHojo(m_BEJournalPayList[row].CrHojoId);
                    if (tmpCyuForShoCheck != null)
                    {
                        if (tmpCyuForShoCheck.ShoCount > 1 || (tmpCyuForShoCheck.ShoCount == 1 && m_BEJournalPayList[row].CrShoId == 0))
                        {
                            return "CrShoCode";
                        }
                    }
                    ++m_NextRowIndex;
                    return "DrKmkCode";
                }

                return "CrCyuCode";
            }

            ++m_NextRowIndex;
            return "DrKmkCode";
        }

        /// <summary>
        /// 参照ダイアログ確定後のフォーカス移動先判定メソッド（借方のみ）
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetNextFocusCellName_RefDialogEx_Dr(int row)
        {
            // 科目が未入力の場合は科目へ
            if (Controller.Masters.GetKmk(m_BEJournalPayList[row].DrKmkId, false) == null) return "DrKmkCode";

            // 補助・中科目が未入力の場合
            if (Controller.Masters.GetHojo(m_BEJournalPayList[row].DrHojoId) == null) {

                // The first unset level whose cell is enabled is chosen, Hojo before Cyu; the
                // Enabled flags were refreshed by ShowRefDialogEx right after the choice was
                // applied, so they describe this row.
                if (Table.BodyColumns.GetCell("DrHojoCode").Enabled) return "DrHojoCode";

                if (Table.BodyColumns.GetCell("DrCyuCode").Enabled) return "DrCyuCode";

            }

            // 小科目が未入力の場合
            if (Controller.Masters.GetHojo(m_BEJournalPayList[row].DrShoId) == null) {
                // A Sho stop is chosen only when the Sho is unset and the Sho cell is enabled for
                // this row.
                if (Table.BodyColumns.GetCell("DrShoCode").Enabled) return "DrShoCode";
            }
            
            // A complete Dr side sends focus to the Cr Kmk on the same row.
            return "CrKmkCode";
        }

        /// <summary>
        /// 参照ダイアログ確定後のフォーカス移動先判定メソッド（貸方のみ）
        /// </summary>
        /// <param name="row"></param>
        /// <param name="isMoveNextRow"></param>
        /// <returns></returns>
        private string GetNextFocusCellName_RefDialogEx_Cr(int row, ref bool isMoveNextRow)
        {
            // 科目が未入力の場合は科目へ
            if (Controller.Masters.GetKmk(m_BEJournalPayList[row].CrKmkId, false) == null) return "CrKmkCode";

            // 補助・中科目が未入力の場合
            if (Controller.Masters.GetHojo(m_BEJournalPayList[row].CrHojoId) == null) {

                // Same order as the Dr helper: unset Hojo or Cyu first, then unset Sho, each only
                // if its cell is enabled.
                if (Table.BodyColumns.GetCell("CrHojoCode").Enabled) return "CrHojoCode";

                if (Table.BodyColumns.GetCell("CrCyuCode").Enabled) return "CrCyuCode";
            }

            // 小科目が未入力の場合
            if (Controller.Masters.GetHojo(m_BEJournalPayList[row].CrShoId) == null) {

                if (Table.BodyColumns.GetCell("CrShoCode").Enabled) return "CrShoCode";
            }

            // Only a complete Cr side sets isMoveNextRow, telling ClickRefButton to target the
            // next row.
            isMoveNextRow = true;

            // 次行の借方科目へ
            return "DrKmkCode";
        }

        /// <summary>
        /// セル名から借方/貸方を判定し返します。
        /// </summary>
        /// <param name="cellName"></param>
        /// <returns></returns>
        private DrCrMode GetDrCrMode(string cellName)
        {
            // Tax cells, text cells and blanks map to None.
            switch (cellName)
            {
                case "DrKmkCode":
                case "DrHojoCode":
                case "DrCyuCode":
                case "DrShoCode":
                    return DrCrMode.Dr;

                case "CrKmkCode":
                case "CrHojoCode":
                case "CrCyuCode":
                case "CrShoCode":
                    return DrCrMode.Cr;

                default:
                    return DrCrMode.None;
            }
        }

        /// <summary>
        /// 引数のコードからエンティティの科目・科目名を更新
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cellName"></param>
        /// <param name="code"></param>
        private bool ValidateKmk(int row, string cellName, string code)
        {
            BEKmk targetKmk = null;
            DrCrMode drCrMode = GetDrCrMode(cellName);
            
            // An empty code leaves targetKmk null, and SetMasterKmk then clears the Kmk with
            // everything under it on that side.
            if (!string.IsNullOrEmpty(code))
            {
                targetKmk = Controller.Masters.GetKmk(code, true);
                if (targetKmk == null)
                {
                    // An unknown code returns false, which cancels the cell edit in
                    // ValidatingCell.
                    return false;
                }

                if (IsSameKmk(drCrMode, targetKmk))
                {
                    TormetoMessageBox.ShowInformation(
                        this
                        , string.Format("指定した主科目は{0}内で既に入力されています。", TermTool.GetEnumFieldText(typeof(DrCrMode), drCrMode))
                        , Controller.ClientInfo.Caption);

                    // m_InputedObject lets CheckSaveEntity see, after forcing validation of the
                    // current cell, that a duplicate was refused and the save has to stop.
                    m_InputedObject = true;
                    return false;
                }
            }

            // setAutoHojo true lets SetMasterKmk fill a Kmk's only Hojo or only Cyu at once.
            SetMasterKmk(row, drCrMode, targetKmk, true);

            return true;
        }

        private bool IsSameKmk(DrCrMode drCrMode, BEKmk kmk)
        {
            // A repeated Kmk on the same side is refused only when it has neither Hojo nor Cyu; a
            // Kmk with either may repeat with different children, which the combination checks
            // govern. The whole cache on that side is searched.
            return drCrMode == DrCrMode.Dr 
                    ? (kmk.HojoCount == 0 && kmk.CyuCount == 0 && m_BEJournalPayList.Exists(target => target.DrKmkId == kmk.Id))
                    : (kmk.HojoCount == 0 && kmk.CyuCount == 0 && m_BEJournalPayList.Exists(target => target.CrKmkId == kmk.Id));
        }

        /// <summary>
        /// 引数のコードからTableに表示する様に各エンティティにセット
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="newValue"></param>
        private bool ValidateHojo(int row, string cellName, string code)
        {
            BEHojo targetHojo = null;
            DrCrMode drCrMode = GetDrCrMode(cellName);
            
            if (!string.IsNullOrEmpty(code))
            {
                var kmkId = 0;
                // A Hojo code is looked up under the row's Kmk on the same side; with no Kmk set,
                // kmkId stays 0 and the code is refused.
                if (drCrMode == DrCrMode.Dr)
                {
                    kmkId = m_BEJournalPayList[row].DrKmkId;
                }
                else if (drCrMode == DrCrMode.Cr)
                {
                    kmkId = m_BEJournalPayList[row].CrKmkId;
                }

                // コードから親科目を取得
                if (kmkId == 0)
                {
                    return false;
                }

                BEKmk targetKmk = Controller.Masters.GetKmk(kmkId, true);
                if (targetKmk == null)
                {
                    return false;
                }

                targetHojo = Controller.Masters.GetHojo(code, targetKmk.Id);
                // The lookup by code and Kmk id is followed by a type check, so only a
                // HojoType.Hojo entry is accepted in the Hojo cell.
                if (targetHojo == null || targetHojo.HojoType != HojoType.Hojo)
                {
                    return false;
                }

                // A Kmk and Hojo pair already used anywhere on the same side is refused with a
                // message.
                if (IsSameCombinationKmkHojo(drCrMode, targetHojo))
                {
                    TormetoMessageBox.ShowInformation(
                        this
                        , string.Format("指定した補助・中科目は{0}内で既に入力されています。", TermTool.GetEnumFieldText(typeof(DrCrMode), drCrMode))
                        , Controller.ClientInfo.Caption);

                    m_InputedObject = true;
                    return false;
                }
            }

            // setAutoSho is false; SetMasterHojo fills a Sho only for a Cyu, so the flag has no
            // effect for a Hojo.
            SetMasterHojo(row, drCrMode, targetHojo, false);

            return true;
        }
        
        private bool IsSameCombinationKmkHojo(DrCrMode drCrMode, BEHojo hojo)
        {
            // Matches on both the parent Kmk and the Hojo id within one side.
            return drCrMode == DrCrMode.Dr 
                    ? m_BEJournalPayList.Exists(target => target.DrKmkId == hojo.KmkId && target.DrHojoId == hojo.Id)
                    : m_BEJournalPayList.Exists(target => target.CrKmkId == hojo.KmkId && target.CrHojoId == hojo.Id);
        }

        /// <summary>
        /// 引数のコードからTableに表示する様に各エンティティにセット
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="newValue"></param>
        private bool ValidateCyu(int row, string cellName, string code)
        {
            BEHojo targetCyu = null;
            DrCrMode drCrMode = GetDrCrMode(cellName);

            if (!string.IsNullOrEmpty(code))
            {
                // コードから親科目を取得
                var hojoId = GetParentId(row, cellName);
                // For a Cyu cell GetParentId returns the row's Kmk id on that side; 0 means no Kmk
                // and the code is refused.
                if (hojoId == 0)
                {
                    return false;
                }

                targetCyu = Controller.Masters.GetHojo(code, hojoId);
                // Only a HojoType.Cyu entry is accepted in the Cyu cell.
                if (targetCyu == null || targetCyu.HojoType != HojoType.Cyu)
                {
                    return false;
                }

                if (IsSameCombinationKmkCyu(drCrMode, targetCyu))
                {
                    TormetoMessageBox.ShowInformation(
                        this
                        , string.Format("指定した補助・中科目は{0}内で既に入力されています。", TermTool.GetEnumFieldText(typeof(DrCrMode), drCrMode))
                        , Controller.ClientInfo.Caption);

                    m_InputedObject = true;
                    return false;
                }
            }

            // setAutoSho true makes a Cyu with exactly one Sho fill that Sho at once.
            SetMasterHojo(row, drCrMode, targetCyu, true);

            return true;
        }

        private bool IsSameCombinationKmkCyu(DrCrMode drCrMode, BEHojo cyu)
        {
            // A Cyu with Sho may repeat, since the Sho combination then decides; a Cyu without Sho
            // is refused if its Kmk and Cyu pair is already used on that side.
            return drCrMode == DrCrMode.Dr 
                    ? (cyu.ShoCount == 0 && m_BEJournalPayList.Exists(target => target.DrKmkId == cyu.KmkId && target.DrHojoId == cyu.Id))
                    : (cyu.ShoCount == 0 && m_BEJournalPayList.Exists(target => target.CrKmkId == cyu.KmkId && target.CrHojoId == cyu.Id));
        }

        /// <summary>
        /// 引数のコードからTableに表示する様に各エンティティにセット
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="newValue"></param>
        private bool ValidateSho(int row, string cellName, string code)
        {
            BEHojo targetSho = null;
            DrCrMode drCrMode = GetDrCrMode(cellName);
            
            if (!string.IsNullOrEmpty(code))
            {
                // コードから親科目を取得
                var hojoId = GetParentId(row, cellName);
                // For a Sho cell GetParentId returns the row's Hojo slot, which must hold a Cyu; a
                // Sho code under a Hojo-type entry is refused.
                if (hojoId == 0)
                {
                    return false;
                }

                BEHojo tempCyu = Controller.Masters.GetHojo(hojoId);
                if (tempCyu == null || tempCyu.HojoType != HojoType.Cyu)
                {
                    return false;
                }

                // The Sho is looked up by code within that Cyu, then checked for HojoType.Sho.
                targetSho = Controller.Masters.GetSho(code, tempCyu.Id);
                if (targetSho == null || targetSho.HojoType != HojoType.Sho)
                {
                    return false;
                }

                // A Sho is refused only when the full Kmk, Cyu and Sho triple already exists on
                // that side.
                if (IsSameCombinationKmkCyuSho(drCrMode, targetSho))
                {
                    TormetoMessageBox.ShowInformation(
                        this
                        , string.Format("指定した小科目は{0}内で既に入力されています。", TermTool.GetEnumFieldText(typeof(DrCrMode), drCrMode))
                        , Controller.ClientInfo.Caption);

                    m_InputedObject = true;
                    return false;
                }
            }

            // An empty code reaches this call with null and clears the Sho cells and id.
            SetMasterSho(row, drCrMode, targetSho);

            return true;
        }

        private bool IsSameCombinationKmkCyuSho(DrCrMode drCrMode, BEHojo sho)
        {
            // Matches the Sho's KmkId and CyuId against the row's Kmk and Hojo slot ids, plus the
            // Sho id.
            return drCrMode == DrCrMode.Dr 
                ? m_BEJournalPayList.Exists(target => (target.DrKmkId == sho.KmkId && target.DrHojoId == sho.CyuId && target.DrShoId == sho.Id))
                : m_BEJournalPayList.Exists(target => (target.CrKmkId == sho.KmkId && target.CrHojoId == sho.CyuId && target.CrShoId == sho.Id));
        }

        /// <summary>
        /// 引数のコードからTableに表示する様に各エンティティにセット
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cellName"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        private bool ValidateTaxClass(int row, string cellName, string code)
        {
            // The tax code is checked only against Masters; any cell name other than
            // DrTaxClassCode writes the Cr side.
            BETaxClass targetTaxClass = Controller.Masters.GetTaxClass(code);
            if (targetTaxClass == null)
            {
                return false;
            }

            if (cellName == "DrTaxClassCode")
            {
                SetMasterTaxClass(row, DrCrMode.Dr, targetTaxClass);
            }
            else
            {
                SetMasterTaxClass(row, DrCrMode.Cr, targetTaxClass);
            }

            return true;
        }

        /// <summary>
        /// 科目に依存する各エンティティを初期化、及びTableに表示。
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="newValue"></param>
        private void SetMasterKmk(int row, DrCrMode drcr, BEKmk kmk, bool setAutoHojo)
        {
            BETaxClass taxClass = null;

            if (drcr == DrCrMode.Dr)
            {
                // 科目、科目に依存する各エンティティを初期化、及びTableに表示
                SetMasterHojo(row, drcr, null, false);
                // Children and tax are cleared before the new Kmk is written, so an empty or
                // changed Kmk leaves no Hojo, Cyu, Sho or tax from the previous one on that side.
                SetMasterTaxClass(row, drcr, null);

                if (kmk == null)
                {
                    Table.SetCellValue(row, "DrKmkCode", string.Empty);
                    Table.SetCellValue(row, "DrKmkText", string.Empty);

                    // Id 0 marks the side as empty for ControlCellsEnabled, FilledEntity and the
                    // save checks.
                    m_BEJournalPayList[row].DrKmkId = 0;
                    return;
                }

                Table.SetCellValue(row, "DrKmkCode", kmk.Code);
                Table.SetCellValue(row, "DrKmkText", kmk.Name);
                m_BEJournalPayList[row].DrKmkId = kmk.Id;

                // 税区分
                taxClass = Controller.Masters.GetTaxClass(kmk.DrTaxClassId);
                // The Kmk's own Dr tax class becomes the default; a Hojo, Cyu or Sho set later
                // replaces it with its own, so the deepest level set wins. Example: Kmk tax A,
                // auto-filled Cyu tax B, auto-filled Sho tax C leaves C.
                SetMasterTaxClass(row, DrCrMode.Dr, taxClass);

                // 補助科目、中科目の自動セット
                if (kmk.HojoCount == 1 & setAutoHojo)
                {
                    // FindAll(...)[0] takes the first Hojo-type child of the Kmk. If ValidateHojo
                    // refuses it as a duplicate, its message is shown and the Hojo slot stays
                    // empty.
                    BEHojo hojo = Controller.Masters.GetHojoListByKmkId(kmk.Id).FindAll(target => target.HojoType == HojoType.Hojo)[0];
                    ValidateHojo(row, "DrHojoCode", hojo.Code);
                }
                else if (kmk.CyuCount == 1 & setAutoHojo)
                {
                    // With a single Cyu, ValidateCyu fills it and may go on to auto-fill that
                    // Cyu's only Sho.
                    BEHojo cyu = Controller.Masters.GetHojoListByKmkId(kmk.Id).FindAll(target => target.HojoType == HojoType.Cyu)[0];
                    ValidateCyu(row, "DrCyuCode", cyu.Code);
                }
            }
            else if (drcr == DrCrMode.Cr)
            {
                // 科目、科目に依存する各エンティティを初期化、及びTableに表示
                SetMasterHojo(row, drcr, null, false);
                // The Cr branch repeats the Dr steps with Cr cells, ids and the Kmk's Cr tax
                // class.
                SetMasterTaxClass(row, drcr, null);

                if (kmk == null)
                {
                    Table.SetCellValue(row, "CrKmkCode", string.Empty);
                    Table.SetCellValue(row, "CrKmkText", string.Empty);

                    m_BEJournalPayList[row].CrKmkId = 0;

                    return;
                }

                Table.SetCellValue(row, "CrKmkCode", kmk.Code);
                Table.SetCellValue(row, "CrKmkText", kmk.Name);
                m_BEJournalPayList[row].CrKmkId = kmk.Id;

                // 税区分
                taxClass = Controller.Masters.GetTaxClass(kmk.CrTaxClassId);
                SetMasterTaxClass(row, DrCrMode.Cr, taxClass);

                // 補助科目、中科目の自動セット
                if (kmk.HojoCount == 1 & setAutoHojo)
                {
                    BEHojo hojo = Controller.Masters.GetHojoListByKmkId(kmk.Id).FindAll(target => target.HojoType == HojoType.Hojo)[0];
                    ValidateHojo(row, "CrHojoCode", hojo.Code);
                }
                else if (kmk.CyuCount == 1 & setAutoHojo)
                {
                    BEHojo cyu = Controller.Masters.GetHojoListByKmkId(kmk.Id).FindAll(target => target.HojoType == HojoType.Cyu)[0];
                    ValidateCyu(row, "CrCyuCode", cyu.Code);
                }
            }

        }

        /// <summary>
        /// 補助科目に依存する各エンティティを初期化、及びTableに表示。
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="BEHojo"></param>
        private void SetMasterHojo(int row, DrCrMode drcr, BEHojo hojo, bool setAutoSho)
        {
            // 小科目を初期化
            SetMasterSho(row, drcr, null);

            // The Sho was just cleared, so a changed Hojo slot never keeps a Sho from its previous
            // Cyu.
            BETaxClass taxClass = null;

            if (drcr == DrCrMode.Dr)
            {
                if (hojo == null)
                {
                    // The Hojo and Cyu cells share DrHojoId, so an empty slot blanks both code
                    // cells and the shared text; the tax class is left as it is.
                    Table.SetCellValue(row, "DrHojoCode", string.Empty);
                    Table.SetCellValue(row, "DrCyuCode", string.Empty);
                    Table.SetCellValue(row, "DrHojoText", string.Empty);

                    m_BEJournalPayList[row].DrHojoId = 0;
                    return;
                }

                if (hojo.HojoType == HojoType.Hojo)
                {
                    // Only the code cell matching the entity's HojoType is written, the other
                    // keeps its value.
                    Table.SetCellValue(row, "DrHojoCode", hojo.Code);
                }
                else if (hojo.HojoType == HojoType.Cyu)
                {
                    Table.SetCellValue(row, "DrCyuCode", hojo.Code);
                }

                Table.SetCellValue(row, "DrHojoText", hojo.Name);
                m_BEJournalPayList[row].DrHojoId = hojo.Id;

                // 税区分
                taxClass = Controller.Masters.GetTaxClass(hojo.DrTaxClassId);
                // The Hojo or Cyu's Dr tax class replaces the one set from the Kmk.
                SetMasterTaxClass(row, DrCrMode.Dr, taxClass);


                // 補助科目が中科目かつ小科目が1件だけの場合は、自動的にコードをセットする
                if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1)
                {
                    // Auto-fill of a Cyu's only Sho runs only when the caller passed setAutoSho
                    // true, and goes through ValidateSho with its duplicate check.
                    if (setAutoSho)
                    {
                        List<BEHojo> beShoList = Controller.Masters.GetShoListByCyuId(hojo.Id);

                        ValidateSho(row, "DrShoCode", beShoList[0].Code);
                    }
                }
            }
            else if (drcr == DrCrMode.Cr)
            {
                // The Cr branch repeats the Dr steps with Cr cells, ids and the entity's Cr tax
                // class.
                if (hojo == null)
                {
                    Table.SetCellValue(row, "CrHojoCode", string.Empty);
                    Table.SetCellValue(row, "CrCyuCode", string.Empty);
                    Table.SetCellValue(row, "CrHojoText", string.Empty);

                    m_BEJournalPayList[row].CrHojoId = 0;

                    return;
                }

                if (hojo.HojoType == HojoType.Hojo)
                {
                    Table.SetCellValue(row, "CrHojoCode", hojo.Code);
                }
                else if (hojo.HojoType == HojoType.Cyu)
                {
                    Table.SetCellValue(row, "CrCyuCode", hojo.Code);
                }

                Table.SetCellValue(row, "CrHojoText", hojo.Name);
                m_BEJournalPayList[row].CrHojoId = hojo.Id;

                // 税区分
                taxClass = Controller.Masters.GetTaxClass(hojo.CrTaxClassId);
                SetMasterTaxClass(row, DrCrMode.Cr, taxClass);

                // 補助科目が中科目かつ小科目が1件だけの場合は、自動的にコードをセットする
                if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1)
                {
                    if (setAutoSho)
                    {
                        List<BEHojo> beShoList = Controller.Masters.GetShoListByCyuId(hojo.Id);

                        ValidateSho(row, "CrShoCode", beShoList[0].Code);
                    }
                }
            }
        }

        private void SetMasterSho(int row, DrCrMode drcr, BEHojo sho)
        {
            BETaxClass taxClass = null;

            if (drcr == DrCrMode.Dr)
            {
                // Clearing leaves the tax class alone; setting a Sho replaces the tax class with
                // the Sho's own, the deepest level of the cascade.
                if (sho == null)
                {
                    Table.SetCellValue(row, "DrShoCode", string.Empty);
                    Table.SetCellValue(row, "DrShoText", string.Empty);
                    m_BEJournalPayList[row].DrShoId = 0;
                    return;
                }

                Table.SetCellValue(row, "DrShoCode", sho.Code);
                Table.SetCellValue(row, "DrShoText", sho.Name);
                m_BEJournalPayList[row].DrShoId = sho.Id;

                // 税区分
                taxClass = Controller.Masters.GetTaxClass(sho.DrTaxClassId);
                SetMasterTaxClass(row, drcr, taxClass);
            }
            else if (drcr == DrCrMode.Cr)
            {
                if (sho == null)
                {
                    Table.SetCellValue(row, "CrShoCode", string.Empty);
                    Table.SetCellValue(row, "CrShoText", string.Empty);

                    m_BEJournalPayList[row].CrShoId = 0;
                    return;
                }

                Table.SetCellValue(row, "CrShoCode", sho.Code);
                Table.SetCellValue(row, "CrShoText", sho.Name);

                m_BEJournalPayList[row].CrShoId = sho.Id;

                // 税区分
                taxClass = Controller.Masters.GetTaxClass(sho.CrTaxClassId);
                SetMasterTaxClass(row, drcr, taxClass);
            }
        }

        /// <summary>
        /// 税区分に依存する各エンティティを初期化、及びTableに表示。
        /// </summary>
        /// <param name="cellName"></param>
        /// <param name="BETaxClass"></param>
        private void SetMasterTaxClass(int row, DrCrMode drcr, BETaxClass taxClass)
        {
            if (drcr == DrCrMode.Dr)
            {
                // Table cell and cache id are written together so the display and the saved row
                // agree; null clears both.
                if (taxClass == null)
                {
                    Table.SetCellValue(row, "DrTaxClassCode", string.Empty);
                    m_BEJournalPayList[row].DrTaxClassId = 0;
                    return;
                }

                Table.SetCellValue(row, "DrTaxClassCode", taxClass.Code);
                m_BEJournalPayList[row].DrTaxClassId = taxClass.Id;
            }
            else if (drcr == DrCrMode.Cr)
            {
                if (taxClass == null)
                {
                    Table.SetCellValue(row, "CrTaxClassCode", string.Empty);
                    m_BEJournalPayList[row].CrTaxClassId = 0;
                    return;
                }

                Table.SetCellValue(row, "CrTaxClassCode", taxClass.Code);
                m_BEJournalPayList[row].CrTaxClassId = taxClass.Id;
            }
        }

        /// <summary>
        /// 科目/補助科目/中科目/小科目汎用参照ダイアログを表示する。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cellName"></param>
        /// <param name="entityType"></param>
        /// <returns></returns>
        private DialogResult ShowRefDialogEx(int row, string cellName, EntityType entityType)
        {
            DialogResult result = DialogResult.Cancel;
            // Until InitializeDialog has run the dialog field is null, and a no-data message is
            // shown instead of a dialog.
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(
                    this
                    , "表示できるデータがありません。"
                    , Controller.ClientInfo.Caption);

                return result;
            }

            // リストビューで初期カーソル位置合わせのために指定
            m_RefDialogEx.SelectedItem = GetSelectedItem_RefDialogEx(row, cellName);

            // 参照ダイアログの座標を参照ボタンの位置から相対位置で取得
            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);
            // Type and ListViewFilter are set on every call because one dialog instance serves all
            // four code kinds on both sides.
            m_RefDialogEx.ExtensionSetting.Type = entityType;

            // リストビューの表示対象を絞り込む
            if (entityType == EntityType.Kmk)
            {
                // Kmk lookups list every Kmk entry in the items.
                m_RefDialogEx.ExtensionSetting.ListViewFilter = entity => entity.EntityType == entityType;
            }
            else
            {
                // Other kinds list only children of the row's parent on that side. Example:
                // DrHojoCode on a row with DrKmkId 12 lists Hojo entries whose ParentId is 12;
                // with no Kmk the parent id is 0.
                m_RefDialogEx.ExtensionSetting.ListViewFilter = entity => entity.ParentId == GetParentId(row, cellName) && entity.EntityType == entityType;
            }

            // When the dialog reports no display items, a message is shown and Cancel returned
            // without opening it.
            if (!m_RefDialogEx.HasDisplayItems)
            {
                 TormetoMessageBox.ShowInformation(
                     this
                     , "表示できるデータがありません。"
                     , Controller.ClientInfo.Caption);

                return result;
            }

            // The dialog is modal over the form.
            result = m_RefDialogEx.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // A confirmed choice is applied to the row by Validate_RefDialogEx; a refusal is
                // reported to ClickRefButton as Cancel.
                if (!Validate_RefDialogEx(row, cellName))
                {
                    // 参照ダイアログ確定後のチェックでエラーとなった場合はキャンセル扱い
                    return DialogResult.Cancel;
                }

                // Flags are refreshed so the follow-up focus helpers in ClickRefButton see the new
                // row state.
                ControlCellsEnabled(row);
            }

            return result;
        }

        private BERefEntityEx GetSelectedItem_RefDialogEx(int row, string cellName)
        {
            // Preselects the deepest level the row already has on that side, Sho before Hojo or
            // Cyu before Kmk; tax and other cells, or a row with nothing set, give null.
            BEKmk tmpKmk = null;
            BEHojo tmpHojo = null;
            BEHojo tmpSho = null;

            switch (cellName)
            {
                case "DrKmkCode":
                case "DrHojoCode":
                case "DrCyuCode":
                case "DrShoCode":
                    tmpKmk = Controller.Masters.GetKmk(m_BEJournalPayList[row].DrKmkId, true);
                    tmpHojo = Controller.Masters.GetHojo(m_BEJournalPayList[row].DrHojoId);
                    tmpSho = Controller.Masters.GetHojo(m_BEJournalPayList[row].DrShoId);
                    break;
                case "CrKmkCode":
                case "CrHojoCode":
                case "CrCyuCode":
                case "CrShoCode":
                    tmpKmk = Controller.Masters.GetKmk(m_BEJournalPayList[row].CrKmkId, true);
                    tmpHojo = Controller.Masters.GetHojo(m_BEJournalPayList[row].CrHojoId);
                    tmpSho = Controller.Masters.GetHojo(m_BEJournalPayList[row].CrShoId);
                    break;

                default:
                    return null;
            }

            if (tmpSho != null)
            {
                BERefEntityEx selectedItem = new BERefEntityEx();
                selectedItem.Id = tmpSho.Id;
                selectedItem.EntityType = EntityType.Sho;
                selectedItem.ParentEntityType = EntityType.Cyu;
                selectedItem.ParentId = tmpSho.CyuId;
                selectedItem.Target = tmpSho;

                return selectedItem;
            }
            else if (tmpHojo != null)
            {
                // The Hojo slot entry is reported as Hojo or Cyu from its HojoType, with its Kmk
                // as parent.
                EntityType entityType = (tmpHojo.HojoType == HojoType.Hojo ? EntityType.Hojo : EntityType.Cyu);

                BERefEntityEx selectedItem = new BERefEntityEx();
                selectedItem.Id = tmpHojo.Id;
                selectedItem.EntityType = entityType;
                selectedItem.ParentEntityType = EntityType.Kmk;
                selectedItem.ParentId = tmpHojo.KmkId;
                selectedItem.Target = tmpHojo;

                return selectedItem;
            }
            else if (tmpKmk != null)
            {
                BERefEntityEx selectedItem = new BERefEntityEx();
                selectedItem.Id = tmpKmk.Id;
                selectedItem.EntityType = EntityType.Kmk;
                selectedItem.ParentEntityType = EntityType.Kmk;
                // A Kmk item has no parent, so ParentId is 0.
                selectedItem.ParentId = 0;
                selectedItem.Target = tmpKmk;

                return selectedItem;
            }
            else
            {
                return null;
            }
        }

        private int GetParentId(int row, string cellName)
        {
            // Hojo and Cyu cells return the Kmk id on that side and Sho cells the Hojo slot id;
            // Kmk, tax and other cells return 0, which ValidateCyu and ValidateSho read as no
            // parent.
            switch (cellName)
            {
                case "DrHojoCode":
                case "DrCyuCode":
                    return m_BEJournalPayList[row].DrKmkId;
                case "DrShoCode":
                    return m_BEJournalPayList[row].DrHojoId;

                case "CrHojoCode":
                case "CrCyuCode":
                    return m_BEJournalPayList[row].CrKmkId;
                case "CrShoCode":
                    return m_BEJournalPayList[row].CrHojoId;

                default:
                    return 0;
            }
        }

        private BEKmk GetKmk(int row, string cellName)
        {
            switch (cellName)
            {
                case "DrKmkCode":
                case "DrHojoCode":
                case "DrCyuCode":
                case "DrShoCode":
                    return Controller.Masters.GetKmk(m_BEJournalPayList[row].DrKmkId, true);

                case "CrKmkCode":
                case "CrHojoCode":
                case "CrCyuCode":
                case "CrShoCode":
                    return Controller.Masters.GetKmk(m_BEJournalPayList[row].CrKmkId, true);

                default:
                    return null;
            }
        }

        private BEHojo GetHojo(int row, string cellName)
        {
            switch (cellName)
            {
                case "DrHojoCode":
                case "DrCyuCode":
                    return Controller.Masters.GetHojo(m_BEJournalPayList[row].DrHojoId);
                case "DrShoCode":
                    return Controller.Masters.GetHojo(m_BEJournalPayList[row].DrShoId);

                case "CrHojoCode":
                case "CrCyuCode":
                    return Controller.Masters.GetHojo(m_BEJournalPayList[row].CrHojoId);
                case "CrShoCode":
                    return Controller.Masters.GetHojo(m_BEJournalPayList[row].CrShoId);

                default:
                    return null;
            }
        }

        /// <summary>
        /// 参照ダイアログで実施するチェック
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cellName"></param>
        private bool Validate_RefDialogEx(int row, string cellName)
        {
            // Applies the dialog's selection to the row, filling parents from the selected entity.
            // A null selection returns false, which ShowRefDialogEx turns into Cancel.
            BERefEntityEx target = m_RefDialogEx.SelectedItem;
            if (target == null)
            {
                return false;
            }

            DrCrMode drCrMode = GetDrCrMode(cellName);

            // Picking exactly what the row already holds, with nothing deeper still needed, is
            // accepted without rewriting the row.
            if (IsSameSelectDialogExEntity(target, row, drCrMode))
            {
                return true;
            }

            BEKmk selectedKmk = null;
            BEHojo selectedHojo = null;
            BEHojo selectedSho = null;

            switch (target.EntityType)
            {
                case EntityType.Kmk:
                    // A Kmk selection is checked with the same uniqueness rule as typed Kmk codes.
                    selectedKmk = Controller.Masters.GetKmk(target.Id, false);
                    if (IsSameKmk(drCrMode, selectedKmk))
                    {
                        TormetoMessageBox.ShowInformation(
                            this
                            , string.Format("指定した主科目は{0}内で既に入力されています。", TermTool.GetEnumFieldText(typeof(DrCrMode), drCrMode))
                            , Controller.ClientInfo.Caption);

                        return false;
                    }
                    
                    break;

                case EntityType.Hojo:
                case EntityType.Cyu:
                    // For a Hojo or Cyu the check follows its HojoType, then its parent Kmk is
                    // looked up so the row can be switched to it.
                    selectedHojo = Controller.Masters.GetHojo(target.Id);
                    if ((selectedHojo.HojoType == HojoType.Hojo && IsSameCombinationKmkHojo(drCrMode, selectedHojo))
                        || (selectedHojo.HojoType == HojoType.Cyu && IsSameCombinationKmkCyu(drCrMode, selectedHojo)))
                    {
                        TormetoMessageBox.ShowInformation(
                            this
                            , string.Format("指定した補助・中科目は{0}内で既に入力されています。", TermTool.GetEnumFieldText(typeof(DrCrMode), drCrMode))
                            , Controller.ClientInfo.Caption);

                        return false;
                    }

                    selectedKmk = Controller.Masters.GetKmk(selectedHojo.KmkId, false);
                    break;

                case EntityType.Sho:
                    // For a Sho both its Kmk and its Cyu are looked up, so choosing a Sho fills
                    // all three levels.
                    selectedSho = Controller.Masters.GetHojo(target.Id);
                    if (IsSameCombinationKmkCyuSho(drCrMode, selectedSho))
                    {
                        TormetoMessageBox.ShowInformation(
                            this
                            , string.Format("指定した小科目は{0}内で既に入力されています。", TermTool.GetEnumFieldText(typeof(DrCrMode), drCrMode))
                            , Controller.ClientInfo.Caption);

                        return false;
                    }

                    selectedKmk = Controller.Masters.GetKmk(selectedSho.KmkId, false);
                    selectedHojo = Controller.Masters.GetHojo(selectedSho.CyuId);
                    break;

                default:
                    // Only the four entity types are expected here; any other value throws.
                    throw new TormetoException("想定していない EntityType が設定されています。");
            }

            BEJournalPay journalPay = m_BEJournalPayList[row];
            // The row's ids are read before any change, since the comparisons below need the old
            // values.
            int kmkId = ((drCrMode == DrCrMode.Dr) ? journalPay.DrKmkId : journalPay.CrKmkId);
            int hojoId = ((drCrMode == DrCrMode.Dr) ? journalPay.DrHojoId : journalPay.CrHojoId);
            int shoId = ((drCrMode == DrCrMode.Dr) ? journalPay.DrShoId : journalPay.CrShoId);

            if (selectedKmk == null || selectedKmk.Id != kmkId)
            {
                // A different Kmk, or none, is written first; SetMasterKmk clears the side and may
                // auto-fill the Kmk's only Hojo or Cyu.
                SetMasterKmk(row, drCrMode, selectedKmk, true);
            }

            if (selectedKmk != null && selectedHojo != null)
            {
                // The chosen Hojo or Cyu is written when the Kmk has several Hojo or several Cyu,
                // or when the Kmk was unchanged. Example: a new Kmk with exactly one Hojo already
                // got it from the auto-fill, so it is not written again.
                if (selectedKmk.HojoCount > 1 || selectedKmk.CyuCount > 1 || selectedKmk.Id == kmkId)
                {
                    if (selectedHojo.Id != hojoId)
                    {
                        SetMasterHojo(row, drCrMode, selectedHojo, true);
                    }
                }

                if (selectedHojo.HojoType == HojoType.Cyu && selectedSho != null)
                {
                    // The same rule for the Sho: written when the Cyu has several Sho or was
                    // unchanged; a newly set Cyu with one Sho got it from the auto-fill in
                    // SetMasterHojo.
                    if (selectedHojo.ShoCount > 1 || selectedHojo.Id == hojoId)
                    {
                        if (selectedSho.Id != shoId)
                        {
                            SetMasterSho(row, drCrMode, selectedSho);
                        }
                    }
                }
            }

            return true;
        }

        private bool IsSameSelectDialogExEntity(BERefEntityEx refEntity, int row, DrCrMode drCrMode)
        {
            // The selection counts as already present only when the row holds it and nothing
            // deeper is still needed: a Kmk only without Hojo and Cyu, a Cyu only without Sho.
            BEJournalPay journalPay = m_BEJournalPayList[row];
            int kmkId = ((drCrMode == DrCrMode.Dr) ? journalPay.DrKmkId : journalPay.CrKmkId);
            int hojoId = ((drCrMode == DrCrMode.Dr) ? journalPay.DrHojoId : journalPay.CrHojoId);
            int shoId = ((drCrMode == DrCrMode.Dr) ? journalPay.DrShoId : journalPay.CrShoId);

            switch (refEntity.EntityType)
            {
                case EntityType.Kmk:
                    BEKmk targetKmk = refEntity.Target as BEKmk;
                    return kmkId == targetKmk.Id && targetKmk.HojoCount == 0 && targetKmk.CyuCount == 0;
                case EntityType.Hojo:
                    BEHojo targetHojo = refEntity.Target as BEHojo;
                    return kmkId == targetHojo.KmkId && hojoId == targetHojo.Id;
                case EntityType.Cyu:
                    BEHojo targetCyu = refEntity.Target as BEHojo;
                    return kmkId == targetCyu.KmkId && hojoId == targetCyu.Id && targetCyu.ShoCount == 0;
                case EntityType.Sho:
                    BEHojo targetSho = refEntity.Target as BEHojo;
                    return kmkId == targetSho.KmkId && hojoId == targetSho.CyuId && shoId == targetSho.Id;
                default:
                    throw new TormetoException("想定していない EntityType が設定されています。");
            }
        }

        private DialogResult ShowTaxClassRefDialog(int row, string cellName)
        {
            DialogResult result = DialogResult.Cancel;
            // Without a tax dialog the click ends as Cancel with no message.
            if (m_RefDialogTax == null)
            {
                return result;
            }

            // 参照ダイアログの座標を参照ボタンの位置から相対位置で取得
            m_RefDialogTax.Location = ClTool.GetPopupLocation(Table.RefButton);

            BETaxClass tempTaxClassTarget = null;
            if (cellName == "DrTaxClassCode")
            {
                tempTaxClassTarget = Controller.Masters.GetTaxClass(m_BEJournalPayList[row].DrTaxClassId);
            }
            else
            {
                tempTaxClassTarget = Controller.Masters.GetTaxClass(m_BEJournalPayList[row].CrTaxClassId);
            }

            List<BETaxClass> tempFilteredTaxClasses = null;
            if (tempTaxClassTarget != null)
            {
                // With a current tax class the list is narrowed by ClTool.GetFilteredTaxClassList
                // using its code; if that returns nothing, or the row has no tax class, the
                // unnarrowed list for Comp is used.
                tempFilteredTaxClasses = ClTool.GetFilteredTaxClassList(Controller.TaxList, tempTaxClassTarget.Code, Controller.Comp);
            }

            m_RefDialogTax.Items.Clear();
            // 税区分が見つかっていればフィルター結果を設定
            if (tempFilteredTaxClasses != null && tempFilteredTaxClasses.Count > 0)
            {
                m_RefDialogTax.Items.AddRange(tempFilteredTaxClasses);
            }
            // 見つからなかったらすべてを設定
            else
            {
                m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxList, Controller.Comp));
            }

            // An empty list shows a message and ends as Cancel.
            if (m_RefDialogTax.HasDisplayItems == false)
            {
                TormetoMessageBox.ShowInformation(
                    this
                    , "表示できるデータがありません。"
                    , Controller.ClientInfo.Caption);

                return result;
            }

            // The row's current tax class is preselected; it is null when the row has none.
            m_RefDialogTax.SelectedItem = tempTaxClassTarget;
            result = m_RefDialogTax.ShowDialog(this);
            if (m_RefDialogTax.DialogResult == DialogResult.OK)
            {
                BETaxClass target = m_RefDialogTax.SelectedItem;
                if (target == null)
                {
                    // OK without a selection is treated as Cancel.
                    return DialogResult.Cancel;
                }

                // The row is written only when a different tax class was picked; an OK result
                // still makes ClickRefButton plan the next cell.
                if (cellName == "DrTaxClassCode" && target.Id != this.m_BEJournalPayList[row].DrTaxClassId)
                {
                    SetMasterTaxClass(row, DrCrMode.Dr, target);
                }
                else if (cellName == "CrTaxClassCode" && target.Id != this.m_BEJournalPayList[row].CrTaxClassId)
                {
                    SetMasterTaxClass(row, DrCrMode.Cr, target);
                }
            }

            return result;
        }

        private void m_RefDialogTaxClass_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs args)
        {
            // Rebuilds the list while the tax dialog is open. Unchecked narrows by the tax class
            // in the table's input row, and any input cell other than DrTaxClassCode is read as
            // the Cr side.
            m_RefDialogTax.Items.Clear();

            if (args.Checked)
            {
                m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxList, Controller.Comp));
            }
            else
            {
                BETaxClass tempTaxClassTarget = null;
                if (Table.InputName == "DrTaxClassCode")
                {
                    tempTaxClassTarget = Controller.Masters.GetTaxClass(m_BEJournalPayList[this.Table.InputRow].DrTaxClassId);
                }
                else
                {
                    tempTaxClassTarget = Controller.Masters.GetTaxClass(m_BEJournalPayList[this.Table.InputRow].CrTaxClassId);
                }
                if (tempTaxClassTarget != null)
                {
                    m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxList, tempTaxClassTarget.Code, Controller.Comp));
                }
                else
                {
                    m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxList, Controller.Comp));
                }
            }
            // The dialog redraws its list from the rebuilt items.
            m_RefDialogTax.UpdateListEntities();
        }

        /// <summary>
        /// 登録前チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckSaveEntity()
        {
            // Cleared first so only a duplicate found during this check stops the save.
            m_InputedObject = false;

            // 入力値がある場合、入力規則チェックを実行
            if (Table.ContainsFocus)
            {
                // Forces the cell being edited through ValidatingCell, so a pending typed value
                // reaches the cache before the checks.
                Table.ValidateInputCellValue();
            }

            // A duplicate refusal has already shown its message, so the save stops without a
            // second one.
            if (m_InputedObject)
            {
                m_InputedObject = false;
                return false;
            }

            // FilledEntity compacts the rows before ValidateEntity, so line numbers in messages
            // and the focus target refer to the compacted layout.
            FilledEntity();
            ValidateResult valideteResult = ValidateEntity(m_BEJournalPayList);

            if (valideteResult.Status == BusinessStatus.FatalError)
            {
                // The message is shown before focus moves to the reported row and cell.
                TormetoMessageBox.ShowExclamation(this, valideteResult.ErrorMessage, this.Controller.ClientInfo.Caption);
                // ValidateEntity reports LineNumber; ValidateResult holds it as a zero-based row
                // index (LineNumber - 1). Rows are renumbered by SetLineNumber.
                SetCellFocus(valideteResult.RowIndex, valideteResult.CellName);

                return false;
            }

            return true;
        }

        /// <summary>
        /// 借方・貸方それぞれ入力済みの行を上詰めして、行を再構成する
        /// </summary>
        private void FilledEntity()
        {
            // Focus is saved and moved off the table before the cache is replaced, and restored
            // after the refresh.
            BackupLastFocus();
            FocusOut();

            var filledDr = new List<BEJournalPay>();
            var filledCr = new List<BEJournalPay>();

            // Each side is collected on its own; an entry counts only when its Kmk id is nonzero
            // and still in Masters, so an unknown Kmk is dropped with its Hojo, Sho and tax ids.
            m_BEJournalPayList.ForEach(target =>
            {
                if (target.DrKmkId != 0 && Controller.Masters.GetKmk(target.DrKmkId, false) != null)
                {
                    filledDr.Add(target);
                }
                if (target.CrKmkId != 0 && Controller.Masters.GetKmk(target.CrKmkId, false) != null)
                {
                    filledCr.Add(target);
                }
            });

            var filledBody = new List<BEJournalPay>();
            // Row i gets the i-th filled Dr and the i-th filled Cr. Example: Dr filled on rows 0
            // and 3, Cr on rows 1 and 2 give row 0 = Dr(0) + Cr(1), row 1 = Dr(3) + Cr(2), and
            // blank rows 2 to 99.
            for (var row = 0; row < m_TableRowCount; row++)
            {
                // Each compacted row is a new BEJournalPay carrying only the eight copied ids.
                var template = new BEJournalPay();	//レイアウトテンプレートデータ
                if (filledDr.Count > row)
                {
                    //テンプレートを拡張
                    template.DrKmkId = filledDr[row].DrKmkId;
                    template.DrHojoId = filledDr[row].DrHojoId;
                    template.DrShoId = filledDr[row].DrShoId;
                    template.DrTaxClassId = filledDr[row].DrTaxClassId;
                }
                if (filledCr.Count > row)
                {
                    //テンプレートを拡張
                    template.CrKmkId = filledCr[row].CrKmkId;
                    template.CrHojoId = filledCr[row].CrHojoId;
                    template.CrShoId = filledCr[row].CrShoId;
                    template.CrTaxClassId = filledCr[row].CrTaxClassId;
                }

                filledBody.Add(template);
            }
            
            // 行番号を再採番する
            BEJournalPayExtension.SetLineNumber(filledBody);

            // The same list instance is refilled rather than replaced.
            m_BEJournalPayList.Clear();
            m_BEJournalPayList.AddRange(filledBody);
            
            // The table re-reads every value through DemandCellData from the compacted cache.
            Table.RefreshCellValues();
            RestoreLastFocus();
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        private ValidateResult ValidateEntity(List<BEJournalPay> targetList)
        {
            // Lines are checked in order, Dr before Cr, and the first error is returned.
            string errorMessage = string.Empty;
            string cellName = string.Empty;

            foreach (BEJournalPay journalPay in targetList)
            {
                if (journalPay.LineNumber == 1)
                {
                    if (!ValidatesInputDrCr(journalPay, out errorMessage, out cellName))
                    {
                        return new ValidateResult(errorMessage, journalPay.LineNumber, cellName);
                    }
                }

                if (!ValidatesDr(journalPay, out errorMessage, out cellName))
                {
                    // エラーがあれば、その時点で結果を返却する
                    return new ValidateResult(errorMessage, journalPay.LineNumber, cellName);
                }

                if (!ValidatesCr(journalPay, out errorMessage, out cellName))
                {
                    return new ValidateResult(errorMessage, journalPay.LineNumber, cellName);
                }
            }
            // The parameterless result is returned when every line passes.
            return new ValidateResult();
        }

        /// <summary>
        /// 借方、貸方の必須チェックを行う。
        /// </summary>
        /// <param name="journalPay"></param>
        /// <param name="errorMessage"></param>
        /// <param name="cellName"></param>
        /// <returns></returns>
        private bool ValidatesInputDrCr(BEJournalPay journalPay, out string errorMessage, out string cellName)
        {
            // No Kmk on either side reports both sides and points at DrKmkCode; only Cr reports
            // the Dr side; only Dr reports the Cr side and points at CrKmkCode.
            if (!InputsDrOrCr(journalPay))
            {
                errorMessage = string.Format("{0}に項目が入力されていません。", 
                        TermTool.GetEnumFieldText(typeof(DrCrType), DrCrType.DrAndCr));
                cellName = "DrKmkCode";
                return false;
            }

            if (InputsOnlyCr(journalPay))
            {
                errorMessage = string.Format("{0}に項目が入力されていません。", 
                        TermTool.GetEnumFieldText(typeof(DrCrType), DrCrType.Dr));
                cellName = "DrKmkCode";
                return false;
            }

            if (InputsOnlyDr(journalPay))
            {
                errorMessage = string.Format("{0}に項目が入力されていません。", 
                        TermTool.GetEnumFieldText(typeof(DrCrType), DrCrType.Cr));
                cellName = "CrKmkCode";
                return false;
            }

            errorMessage = string.Empty;
            cellName = string.Empty;
            return true;
        }

        private bool InputsDrOrCr(BEJournalPay journalPay)
        {
            // These checks look only at the Kmk ids; child ids are checked in ValidatesDr and
            // ValidatesCr.
            return journalPay.DrKmkId != 0 || journalPay.CrKmkId != 0;
        }

        private bool InputsOnlyCr(BEJournalPay journalPay)
        {
            return journalPay.DrKmkId == 0 && journalPay.CrKmkId != 0;
        }

        private bool InputsOnlyDr(BEJournalPay journalPay)
        {
            return journalPay.CrKmkId == 0 && journalPay.DrKmkId != 0;
        }

        /// <summary>
        /// 借方（科目、補助科目、中科目、小科目の必須チェック）を行う。
        /// </summary>
        /// <param name="journalPay"></param>
        /// <param name="errorMessage"></param>
        /// <param name="cellName"></param>
        /// <returns></returns>
        private bool ValidatesDr(BEJournalPay journalPay, out string errorMessage, out string cellName)
        {
            // A Dr Kmk that is 0 or not in Masters makes the Dr side count as empty, and the line
            // passes.
            errorMessage = string.Empty;
            cellName = string.Empty;

            // 借方科目
            BEKmk kmk = Controller.Masters.GetKmk(journalPay.DrKmkId, false);
            if (kmk == null)
            {
                return true;
            }

            // 借方補助科目
            if (!InputsHojoOrCyu(kmk, journalPay.DrHojoId))
            {
                errorMessage = string.Format("{0}行目に補助・中科目が入力されていません。", journalPay.LineNumber);
                // Focus goes to the Hojo cell when the Kmk has Hojo, otherwise to the Cyu cell.
                cellName = kmk.HojoCount > 0 ? "DrHojoCode" : "DrCyuCode";
                return false;
            }

            // 借方中科目
            BEHojo hojo = Controller.Masters.GetHojo(journalPay.DrHojoId);
            // A Sho is required when the entity in the Hojo slot has any Sho.
            if (hojo != null && !InputsSho(hojo, journalPay.DrShoId))
            {
                errorMessage = string.Format("{0}行目に小科目が入力されていません。", journalPay.LineNumber);
                cellName = "DrShoCode";
                return false;
            }

            // 借方科目：補助科目も中科目も無い場合で同一の科目は設定できない
            if (InputsSameDrKmkWhenNotHojoOrCyu(kmk, journalPay))
            {
                errorMessage = string.Format("指定した主科目は{0}内で既に入力されています。",
                        TermTool.GetEnumFieldText(typeof(DrCrType), DrCrType.Dr));
                cellName = "DrKmkCode";
                return false;
            }

            return true;
        }

        private bool InputsHojoOrCyu(BEKmk kmk, int hojoId)
        {
            // A Kmk needing neither level passes; otherwise any nonzero Hojo slot id satisfies the
            // check.
            if (kmk.HojoCount == 0 && kmk.CyuCount == 0)
            {
                return true;
            }

            return hojoId != 0;
        }

        private bool InputsSho(BEHojo beHojo, int shoId)
        {
            // A Hojo slot entity without Sho passes; otherwise a nonzero Sho id is required.
            if (beHojo.ShoCount == 0)
            {
                return true;
            }

            return shoId != 0;
        }

        private bool InputsSameDrKmkWhenNotHojoOrCyu(BEKmk kmk, BEJournalPay journalPay)
        {
            // Only a Kmk without Hojo and Cyu must be unique per side; the search covers lines
            // numbered before this one, so the earliest occurrence passes and each later one
            // fails.
            if (kmk.HojoCount != 0 || kmk.CyuCount != 0)
            {
                return false;
            }

            return m_BEJournalPayList.Exists(checkTarget => checkTarget.LineNumber < journalPay.LineNumber && checkTarget.DrKmkId == journalPay.DrKmkId);
        }

        /// <summary>
        /// 貸方（科目、補助科目、中科目、小科目の必須チェック）を行う。
        /// </summary>
        /// <param name="journalPay"></param>
        /// <param name="errorMessage"></param>
        /// <param name="cellName"></param>
        /// <returns></returns>
        private bool ValidatesCr(BEJournalPay journalPay, out string errorMessage, out string cellName)
        {
            // Mirrors ValidatesDr on the Cr ids and Cr cells.
            errorMessage = string.Empty;
            cellName = string.Empty;

            // 貸方科目
            BEKmk kmk = Controller.Masters.GetKmk(journalPay.CrKmkId, false);
            if (kmk == null)
            {
                return true;
            }

            // 貸方補助科目
            if (!InputsHojoOrCyu(kmk, journalPay.CrHojoId))
            {
                errorMessage = string.Format("{0}行目に補助・中科目が入力されていません。", journalPay.LineNumber);
                cellName = kmk.HojoCount > 0 ? "CrHojoCode" : "CrCyuCode";
                return false;
            }

            // 貸方中科目
            BEHojo hojo = Controller.Masters.GetHojo(journalPay.CrHojoId);
            if (hojo != null && !InputsSho(hojo, journalPay.CrShoId))
            {
                errorMessage = string.Format("{0}行目に小科目が入力されていません。", journalPay.LineNumber);
                cellName = "CrShoCode";
                return false;
            }

            // 貸方科目：補助科目も中科目も無い場合で同一の科目は設定できない
            if (InputsSameCrKmkWhenNotHojoOrCyu(kmk, journalPay))
            {
                errorMessage = string.Format("指定した主科目は{0}内で既に入力されています。",
                        TermTool.GetEnumFieldText(typeof(DrCrType), DrCrType.Cr));
                cellName = "CrKmkCode";
                return false;
            }

            return true;
        }

        private bool InputsSameCrKmkWhenNotHojoOrCyu(BEKmk kmk, BEJournalPay journalPay)
        {
            if (kmk.HojoCount != 0 || kmk.CyuCount != 0)
            {
                return false;
            }

            // Same earlier-line search as the Dr version, on CrKmkId.
            return this.m_BEJournalPayList.Exists(checkTarget => checkTarget.LineNumber < journalPay.LineNumber && checkTarget.CrKmkId == journalPay.CrKmkId);
        }

        #endregion

        #region ツールバーのイベント
        /// <summary>
        /// コマンドマネージャのイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // メニューに戻る
            if (e.CommandItem == this.CommandActiveMenu)
            {
                // Hands control back to the launcher menu through the caller's receiver without
                // closing the form.
                this.CallReceiver.ActivateLauncherMenu();
                return;
            }
            // 閉じる
            else if (e.CommandItem == this.CommandClose)
            {
                // Close goes through OnClosing, which offers to save unsaved edits.
                this.Close();
                return;
            }
            // 行削除
            else if (e.CommandItem == this.CommandDeleteRow)
            {
                // Row deletion and insertion change the cache directly, so they mark the form
                // dirty themselves.
                DeleteRow();
                m_IsInput = true;
                return;
            }
            // 行挿入
            else if (e.CommandItem == this.CommandInsertRow)
            {
                InsertRow();
                m_IsInput = true;
                return;
            }
            // 登録
            else if (e.CommandItem == this.CommandSave)
            {
                // m_IsInput is cleared only when both the checks and Save succeed; otherwise the
                // form stays dirty.
                if (CheckSaveEntity())
                {
                    if (Save())
                    {
                        m_IsInput = false;
                        return;
                    }
                }
            }
            // 最新
            else if (e.CommandItem == this.CommandRefresh)
            {
                // Reload keeps the edited rows, only dropping ids that vanished from Masters.
                Reload();
                return;
            }
            // 入力前
            else if (e.CommandItem == this.CommandUndo)
            {
                // Undo asks first, since it discards every edit since load or the last Undo.
                if (TormetoMessageBox.ShowQuestion(
                        this
                        , "入力前の状態に戻ります。編集中の給与仕訳を破棄してよろしいですか？"
                        , Controller.ClientInfo.Caption
                        , true))
                {
                    // 選択行
                    int currentRow = Table.InputFrame.Y;

                    // 編集前の状態に戻す
                    InitializeEntity();
                    // The table is cleared and refreshed so DemandCellData reads the restored
                    // cache.
                    Table.ClearCellValues(false);
                    Table.RefreshCellValues();

                    // 選択行
                    Table.InputFrame = new Point(0, currentRow);

                    // The restored cache matches Controller.JournalPayList, so the form is no
                    // longer dirty.
                    m_IsInput = false;
                    return;
                }
            }
            else if (e.CommandItem == this.CommandCreateFile)
            {
                // File creation runs the same compaction and checks as Save even when nothing was
                // edited.
                if (!CheckSaveEntity())
                {
                    return;
                }

                // 編集中の給与仕訳がある場合は登録処理を実行する
                if (m_IsInput)
                {
                    // Unsaved edits are saved first; a failed or declined Save stops the file
                    // creation.
                    if (!Save())
                    {
                        return;
                    }
        
                    m_IsInput = false;
                }

                // The folder dialog is disposed by the using block; DialogPathSetText carries its
                // path setting from one file creation to the next.
                using (var dialog = new FolderSpecifyDialog())
                {
                    dialog.PathSetText = this.DialogPathSetText;
                    dialog.CompCode = this.Controller.Comp.Code;
                    dialog.ShowDialog(this);

                    // Anything other than OK ends the command without output.
                    if (dialog.DialogResult != DialogResult.OK)
                    {
                        return;
                    }
                    Controller.OutputFolderPath = dialog.TargetPath;
                    this.DialogPathSetText = dialog.PathSetText;
                }

                // ここで出力できるデータに整形
                this.Controller.OutputEntity.Clear();
                // The output list is rebuilt from the checked, compacted cache through
                // Controller.AdjustData before CreateTextFile runs.
                this.Controller.OutputEntity.AddRange(Controller.AdjustData(m_BEJournalPayList));

                this.Controller.CreateTextFile(this);
            }
        }

        /// <summary>
        /// 登録時に呼び出し、更新処理を実行。
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            // 「登録確認」メニューアイテムが有効の場合、登録確認メッセージを表示する
            if (this.CommandConfirmSave.Checked)
            {
                // With save confirmation on, declining returns false, which keeps the form dirty
                // and cancels a close in OnClosing.
                if (!TormetoMessageBox.ShowQuestion(this, "編集中の内容を登録してよろしいですか？", this.Controller.ClientInfo.Caption, true))
                {
                    return false;
                }
            }

            // The controller's result becomes the save result.
            return Controller.Modify(m_BEJournalPayList);
        }

        /// <summary>
        /// 最新の情報に更新します。
        /// </summary>
        /// <returns></returns>
        private void Reload()
        {
            // The cursor is restored in the finally block even if the reload throws.
            var currentCursor = this.Cursor;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                BackupLastFocus();

                // SyncCacheMasters runs first and LoadMaster only if it succeeds; a failure of
                // either closes the form, which still goes through OnClosing with the current
                // edits.
                if (!Controller.SyncCacheMasters(false) || !Controller.LoadMaster(false))
                {
                    this.Close();
                    return;
                }

                // The reference dialogs are rebuilt so their lists match the reloaded masters.
                InitializeDialog();

                // Ids missing from the reloaded masters are cleared level by level: a missing Kmk
                // clears the whole side, a missing Hojo slot clears it with the Sho and tax, a
                // missing Sho clears the Sho and tax.
                m_BEJournalPayList.ForEach(entity =>
                {
                    // マスタから削除された科目・補助科目・中科目・小科目をクリアする
                    if (entity.DrKmkId != 0)
                    {
                        if (Controller.Masters.GetKmk(entity.DrKmkId, false) == null)
                        {
                            entity.DrKmkId = 0;
                            entity.DrHojoId = 0;
                            entity.DrShoId = 0;
                            entity.DrTaxClassId = 0;
                        }
                        else if (entity.DrHojoId != 0)
                        {
                            if (Controller.Masters.GetHojo(entity.DrHojoId) == null)
                            {
                                entity.DrHojoId = 0;
                                entity.DrShoId = 0;
                                entity.DrTaxClassId = 0;
                            }
                        }
                        if (entity.DrShoId != 0 && Controller.Masters.GetHojo(entity.DrShoId) == null)
                        {
                            entity.DrShoId = 0;
                            entity.DrTaxClassId = 0;
                        }
                    }

                    if (entity.CrKmkId != 0)
                    {
                        if (Controller.Masters.GetKmk(entity.CrKmkId, false) == null)
                        {
                            entity.CrKmkId = 0;
                            entity.CrHojoId = 0;
                            entity.CrShoId = 0;
                            entity.CrTaxClassId = 0;
                        }
                        else if (entity.CrHojoId != 0)
                        {
                            if (Controller.Masters.GetHojo(entity.CrHojoId) == null)
                            {
                                entity.CrHojoId = 0;
                                entity.CrShoId = 0;
                                entity.CrTaxClassId = 0;
                            }
                        }
                        if (entity.CrShoId != 0 && Controller.Masters.GetHojo(entity.CrShoId) == null)
                        {
                            entity.CrShoId = 0;
                            entity.CrTaxClassId = 0;
                        }
                    }
                });

                // Clear and refresh make the table re-read the cleaned cache before focus is
                // restored.
                Table.ClearCellValues(false);
                Table.RefreshCellValues();
                RestoreLastFocus();
            }
            finally
            {
                this.Cursor = currentCursor;
            }
        }

        /// <summary>
        /// 行挿入時に呼び出します。
        /// </summary>
        private void InsertRow()
        {
            // The input frame is saved because inserting shifts the table's rows.
            Point p = Table.InputFrame;

            Table.BeginInsertRow(Table.SelectedArea.Top);
            // UpdateCommandUI enables insertion only when the last row has no Kmk on either side,
            // so dropping the last cache entry to keep 100 rows loses no Kmk input.
            m_BEJournalPayList.RemoveAt(m_TableRowCount - 1);
            // The blank entry goes in at the top of the selection, matching the table's
            // BeginInsertRow.
            m_BEJournalPayList.Insert(Table.SelectedArea.Top, new BEJournalPay());
            // Line numbers are renumbered so they follow the new row order.
            BEJournalPayExtension.SetLineNumber(m_BEJournalPayList);
            Table.CommitInsertRow();
            // After the commit the table has one row too many, so row index m_TableRowCount, the
            // 101st, is removed.
            Table.RemoveRow(m_TableRowCount);

            Table.InputFrame = p;
            // Focus returns to the Dr Kmk of the saved row, now the inserted blank row.
            SetCellFocus(Table.InputFrame.Y, "DrKmkCode");
        }

        /// <summary>
        /// 行削除時に呼び出します。
        /// </summary>
        private void DeleteRow()
        {
            // Removes the selected rows from both table and cache. Example: Top 4, Height 3
            // removes table rows 6, 5, 4, while three RemoveAt(4) calls drop cache entries 4, 5, 6
            // and three blank entries are appended, so the cache stays at 100.
            int top = Table.SelectedArea.Top;
            for (int i = top + Table.SelectedArea.Height - 1; i >= top; i--)
            {
                Table.RemoveRow(i);
                // Each removed table row is matched by ++DataRowCount, as each removed cache entry
                // is matched by a blank BEJournalPay at the end.
                ++Table.DataRowCount;
                m_BEJournalPayList.RemoveAt(top);
                m_BEJournalPayList.Add(new BEJournalPay());
            }
            // Line numbers are renumbered after the shift.
            BEJournalPayExtension.SetLineNumber(m_BEJournalPayList);
        }

        #endregion

        #region フォーカス制御
        /// <summary>
        /// コマンドマネージャのUpdateCommandUIイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            // Save and Undo are enabled only while there are unsaved edits.
            if (e.CommandItem == this.CommandSave)
            {
                // 未入力の場合には、登録を有効にしない。
                e.CommandItem.Enabled = m_IsInput;
                return;
            }
            else if (e.CommandItem == this.CommandUndo)
            {
                e.CommandItem.Enabled = m_IsInput;
                return;
            }
            if (e.CommandItem == this.CommandInsertRow)
            {
                // An empty or missing cache disables insertion.
                if (this.m_BEJournalPayList == null || this.m_BEJournalPayList.Count == 0)
                {
                    e.CommandItem.Enabled = false;
                    return;
                }

                // The last row decides whether inserting would push a filled row off the grid.
                int drKmkId = this.m_BEJournalPayList[m_TableRowCount - 1].DrKmkId;
                int crKmkId = this.m_BEJournalPayList[m_TableRowCount - 1].CrKmkId;

                // Insertion needs exactly one selected row.
                if (this.Table.SelectedArea.Height > 1 || this.Table.SelectedArea.Height == 0)
                {
                    e.CommandItem.Enabled = false;
                    return;
                }

                // 最終行は未入力でないと、行挿入できない
                if (drKmkId != 0 || crKmkId != 0)
                {
                    e.CommandItem.Enabled = false;
                    return;
                }

                e.CommandItem.Enabled = true;
                return;
            }
            else if (e.CommandItem == this.CommandDeleteRow)
            {
                // Deletion is enabled for any nonempty selection.
                if (this.Table.SelectedArea.Height > 0)
                {
                    e.CommandItem.Enabled = true;
                }
                else
                {
                    e.CommandItem.Enabled = false;
                }
                return;
            }
        }

        /// <summary>
        /// 登録確認メニューのイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingItemConfirmSave_Click(object sender, EventArgs e)
        {
            // Toggles the flag that Save reads to decide whether to ask for confirmation.
            CommandConfirmSave.Checked = !CommandConfirmSave.Checked;
        }

        /// <summary>
        /// フォーカスを外します。
        /// </summary>
        public void FocusOut()
        {
            // Focuses the first ToolStrip-derived control in the form's Controls collection, which
            // takes focus away from the table.
            foreach (Control control in Controls)
            {
                ToolStrip toolStrip = control as ToolStrip;
                if (toolStrip != null)
                {
                    toolStrip.Select();
                    toolStrip.Focus();
                    break;
                }
            }
        }
        /// <summary>
        /// 現在フォーカスを持っているコントロールをバックアップします。
        /// </summary>
        internal void BackupLastFocus()
        {
            // Records where focus is so RestoreLastFocus can return it after a table refresh.
            var focusedControl = this.FindFocusedControl(this.Controls);
            if (focusedControl is TormetoTable)
            {
                // 行選択されている場合
                if (this.Table.InputRow < 0)
                {
                    // In row-selection mode the selected row is recorded; if InputName is empty,
                    // RestoreLastFocus reselects that row instead of a cell.
                    m_FocusInfo = new FocusInfo
                    {
                        FocusedControl = focusedControl,
                        IsTable = true,
                        TableRow = this.Table.SelectedArea.Y,
                        FocusCellName = this.Table.InputName
                    };
                }
                // 編集モードの場合
                else
                {
                    // In edit mode the input row and cell are recorded.
                    m_FocusInfo = new FocusInfo
                    {
                        FocusedControl = focusedControl,
                        IsTable = true,
                        TableRow = this.Table.InputRow,
                        FocusCellName = this.Table.InputName
                    };
                }
            }
            else
            {
                // Focus outside the table is restored to the control alone.
                m_FocusInfo = new FocusInfo
                {
                    FocusedControl = focusedControl,
                    IsTable = false
                };
            }
        }

        private Control FindFocusedControl(Control.ControlCollection controls)
        {
            // Descends into panels and tab controls that contain the focus and returns the
            // innermost such control, or null when none has focus.
            Control result = null;
            foreach (Control c in controls)
            {
                if (c.ContainsFocus)
                {
                    if (c is TormetoFlowLayoutPanel || c is TormetoPanel || c is TabControl || c is TabPage)
                    {
                        result = this.FindFocusedControl(c.Controls);
                        break;
                    }

                    result = c;
                    break;
                }
            }

            return result;
        }
        /// <summary>
        /// バックアップしたフォーカスを元に戻します。
        /// </summary>
        internal void RestoreLastFocus()
        {
            // Nothing is restored before any backup or when no control had focus.
            if (m_FocusInfo == null || m_FocusInfo.FocusedControl == null)
            {
                return;
            }

            // The control is focused only when it can currently take focus.
            if (m_FocusInfo.FocusedControl.CanFocus && m_FocusInfo.FocusedControl.CanSelect)
            {
                m_FocusInfo.FocusedControl.Focus();
            }

            if (m_FocusInfo.IsTable)
            {
                if (!string.IsNullOrEmpty(m_FocusInfo.FocusCellName))
                {
                    // Restoring a cell goes through SetCellFocus, so a cell that is now disabled
                    // is replaced by the input cell before it.
                    SetCellFocus(m_FocusInfo.TableRow, m_FocusInfo.FocusCellName);
                }
                else
                {
                    // Without a cell name the row is selected through the input frame.
                    this.Table.InputFrame = new Point(0, m_FocusInfo.TableRow);
                }
            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds CommandManager and the table's context menu, which were created
            // with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The reference dialogs are not in components, so the form disposes them here.
                if (m_RefDialogEx != null) m_RefDialogEx.Dispose();
                if (m_RefDialogTax != null) m_RefDialogTax.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuBar = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.FileItemSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FileItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditItemSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.EditItemRefer = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItemConfirmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.CreateDataMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.CreateDataItemCreateFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewItemMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemContents = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItemKeyword = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolItemClose = new System.Windows.Forms.ToolStripButton();
            this.ToolItemSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemSave = new System.Windows.Forms.ToolStripButton();
            this.ToolItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemRefresh = new System.Windows.Forms.ToolStripButton();
            this.ToolItemSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemUndo = new System.Windows.Forms.ToolStripButton();
            this.ToolItemSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemInsertRow = new System.Windows.Forms.ToolStripButton();
            this.ToolItemDeleteRow = new System.Windows.Forms.ToolStripButton();
            this.ToolItemSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemCreateFile = new System.Windows.Forms.ToolStripButton();
            this.ToolItemSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemHelp = new System.Windows.Forms.ToolStripButton();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabelSelectRow = new System.Windows.Forms.ToolStripStatusLabel();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandMenu = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandRefer = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandSave = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandUndo = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandRefresh = new TORMETO.Controls.TormetoFunctionCommand();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandSave = new TORMETO.Controls.TormetoCommandItem();
            this.CommandClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRefresh = new TORMETO.Controls.TormetoCommandItem();
            this.CommandUndo = new TORMETO.Controls.TormetoCommandItem();
            this.CommandInsertRow = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDeleteRow = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRefer = new TORMETO.Controls.TormetoCommandItem();
            this.CommandConfirmSave = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCreateFile = new TORMETO.Controls.TormetoCommandItem();
            this.CommandActiveMenu = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpKeyword = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRead = new TORMETO.Controls.TormetoCommandItem();
            this.CommandJournalGuid = new TORMETO.Controls.TormetoCommandItem();
            this.ContextItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItemSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextItemCreateFile = new System.Windows.Forms.ToolStripMenuItem();
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.Table = new TORMETO.Controls.TormetoTable();
            this.ContextMenuTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuBar.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.Panel.SuspendLayout();
            this.ContextMenuTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuBar
            // 
            this.MenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.SettingMenu,
            this.CreateDataMenu,
            this.ViewMenu,
            this.HelpMenu});
            this.MenuBar.Location = new System.Drawing.Point(0, 0);
            this.MenuBar.Name = "MenuBar";
            this.MenuBar.Size = new System.Drawing.Size(504, 26);
            this.MenuBar.TabIndex = 0;
            this.MenuBar.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileItemSave,
            this.FileItemSeparator1,
            this.FileItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(85, 22);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileItemSave
            // 
            this.CommandManager.SetCommandItem(this.FileItemSave, this.CommandSave);
            this.FileItemSave.Name = "FileItemSave";
            this.FileItemSave.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileItemSave.Size = new System.Drawing.Size(147, 22);
            this.FileItemSave.Text = "登録(&S)";
            // 
            // FileItemSeparator1
            // 
            this.CommandManager.SetCommandItem(this.FileItemSeparator1, null);
            this.FileItemSeparator1.Name = "FileItemSeparator1";
            this.FileItemSeparator1.Size = new System.Drawing.Size(144, 6);
            // 
            // FileItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileItemClose, this.CommandClose);
            this.FileItemClose.Name = "FileItemClose";
            this.FileItemClose.Size = new System.Drawing.Size(147, 22);
            this.FileItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditItemRefresh,
            this.EditItemSeparator1,
            this.EditItemUndo,
            this.EditItemSeparator2,
            this.EditItemInsertRow,
            this.EditItemDeleteRow,
            this.EditItemSeparator3,
            this.EditItemCut,
            this.EditItemCopy,
            this.EditItemPaste,
            this.EditItemSeparator4,
            this.EditItemRefer});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(61, 22);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditItemRefresh
            // 
            this.CommandManager.SetCommandItem(this.EditItemRefresh, this.CommandRefresh);
            this.EditItemRefresh.Name = "EditItemRefresh";
            this.EditItemRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditItemRefresh.Size = new System.Drawing.Size(226, 22);
            this.EditItemRefresh.Text = "最新の情報に更新(&R)";
            // 
            // EditItemSeparator1
            // 
            this.CommandManager.SetCommandItem(this.EditItemSeparator1, null);
            this.EditItemSeparator1.Name = "EditItemSeparator1";
            this.EditItemSeparator1.Size = new System.Drawing.Size(223, 6);
            // 
            // EditItemUndo
            // 
            this.CommandManager.SetCommandItem(this.EditItemUndo, this.CommandUndo);
            this.EditItemUndo.Name = "EditItemUndo";
            this.EditItemUndo.ShortcutKeys = System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift;
            this.EditItemUndo.Size = new System.Drawing.Size(226, 22);
            this.EditItemUndo.Text = "入力前に戻る(&O)";
            // 
            // EditItemSeparator2
            // 
            this.CommandManager.SetCommandItem(this.EditItemSeparator2, null);
            this.EditItemSeparator2.Name = "EditItemSeparator2";
            this.EditItemSeparator2.Size = new System.Drawing.Size(223, 6);
            // 
            // EditItemInsertRow
            // 
            this.CommandManager.SetCommandItem(this.EditItemInsertRow, this.CommandInsertRow);
            this.EditItemInsertRow.Name = "EditItemInsertRow";
            this.EditItemInsertRow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.EditItemInsertRow.Size = new System.Drawing.Size(226, 22);
            this.EditItemInsertRow.Text = "行挿入(&I)";
            // 
            // EditItemDeleteRow
            // 
            this.CommandManager.SetCommandItem(this.EditItemDeleteRow, this.CommandDeleteRow);
            this.EditItemDeleteRow.Name = "EditItemDeleteRow";
            this.EditItemDeleteRow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.EditItemDeleteRow.Size = new System.Drawing.Size(226, 22);
            this.EditItemDeleteRow.Text = "行削除(&D)";
            // 
            // EditItemSeparator3
            // 
            this.CommandManager.SetCommandItem(this.EditItemSeparator3, null);
            this.EditItemSeparator3.Name = "EditItemSeparator3";
            this.EditItemSeparator3.Size = new System.Drawing.Size(223, 6);
            // 
            // EditItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditItemCut, this.CommandCut);
            this.EditItemCut.Enabled = false;
            this.EditItemCut.Name = "EditItemCut";
            this.EditItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.EditItemCut.Size = new System.Drawing.Size(226, 22);
            this.EditItemCut.Text = "切り取り(&T)";
            // 
            // EditItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemCopy, this.CommandCopy);
            this.EditItemCopy.Enabled = false;
            this.EditItemCopy.Name = "EditItemCopy";
            this.EditItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.EditItemCopy.Size = new System.Drawing.Size(226, 22);
            this.EditItemCopy.Text = "コピー(&C)";
            // 
            // EditItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditItemPaste, this.CommandPaste);
            this.EditItemPaste.Enabled = false;
            this.EditItemPaste.Name = "EditItemPaste";
            this.EditItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.EditItemPaste.Size = new System.Drawing.Size(226, 22);
            this.EditItemPaste.Text = "貼り付け(&P)";
            // 
            // EditItemSeparator4
            // 
            this.CommandManager.SetCommandItem(this.EditItemSeparator4, null);
            this.EditItemSeparator4.Name = "EditItemSeparator4";
            this.EditItemSeparator4.Size = new System.Drawing.Size(223, 6);
            // 
            // EditItemRefer
            // 
            this.CommandManager.SetCommandItem(this.EditItemRefer, this.CommandRefer);
            this.EditItemRefer.Enabled = false;
            this.EditItemRefer.Name = "EditItemRefer";
            this.EditItemRefer.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditItemRefer.Size = new System.Drawing.Size(226, 22);
            this.EditItemRefer.Text = "参照(&U)...";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingItemConfirmSave});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(62, 22);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingItemConfirmSave
            // 
            this.CommandManager.SetCommandItem(this.SettingItemConfirmSave, this.CommandConfirmSave);
            this.SettingItemConfirmSave.Name = "SettingItemConfirmSave";
            this.SettingItemConfirmSave.Size = new System.Drawing.Size(142, 22);
            this.SettingItemConfirmSave.Text = "登録確認(&S)";
            this.SettingItemConfirmSave.Click += new System.EventHandler(this.SettingItemConfirmSave_Click);
            // 
            // CreateDataMenu
            // 
            this.CommandManager.SetCommandItem(this.CreateDataMenu, null);
            this.CreateDataMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CreateDataItemCreateFile});
            this.CreateDataMenu.Name = "CreateDataMenu";
            this.CreateDataMenu.Size = new System.Drawing.Size(97, 22);
            this.CreateDataMenu.Text = "データ作成(&P)";
            // 
            // CreateDataItemCreateFile
            // 
            this.CommandManager.SetCommandItem(this.CreateDataItemCreateFile, this.CommandCreateFile);
            this.CreateDataItemCreateFile.Name = "CreateDataItemCreateFile";
            this.CreateDataItemCreateFile.Size = new System.Drawing.Size(237, 22);
            this.CreateDataItemCreateFile.Text = "給与仕訳ファイルの作成(&P)...";
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewItemMenu});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(62, 22);
            this.ViewMenu.Text = "表示(&V)";
            // 
            // ViewItemMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewItemMenu, this.CommandActiveMenu);
            this.ViewItemMenu.Name = "ViewItemMenu";
            this.ViewItemMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F4)));
            this.ViewItemMenu.Size = new System.Drawing.Size(203, 22);
            this.ViewItemMenu.Text = "メニュー(&M)";
            // 
            // HelpMenu
            // 
            this.CommandManager.SetCommandItem(this.HelpMenu, null);
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpItemContents,
            this.HelpItemSearch,
            this.HelpItemKeyword});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(75, 22);
            this.HelpMenu.Text = "ヘルプ(&H)";
            // 
            // HelpItemContents
            // 
            this.CommandManager.SetCommandItem(this.HelpItemContents, this.CommandHelpContents);
            this.HelpItemContents.Name = "HelpItemContents";
            this.HelpItemContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpItemContents.Size = new System.Drawing.Size(163, 22);
            this.HelpItemContents.Text = "目次(&C)...";
            // 
            // HelpItemSearch
            // 
            this.CommandManager.SetCommandItem(this.HelpItemSearch, this.CommandHelpSearch);
            this.HelpItemSearch.Name = "HelpItemSearch";
            this.HelpItemSearch.Size = new System.Drawing.Size(163, 22);
            this.HelpItemSearch.Text = "検索(&S)...";
            // 
            // HelpItemKeyword
            // 
            this.CommandManager.SetCommandItem(this.HelpItemKeyword, this.CommandHelpKeyword);
            this.HelpItemKeyword.Name = "HelpItemKeyword";
            this.HelpItemKeyword.Size = new System.Drawing.Size(163, 22);
            this.HelpItemKeyword.Text = "キーワード(&I)...";
            // 
            // ToolBar
            // 
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemClose,
            this.ToolItemSeparator1,
            this.ToolItemSave,
            this.ToolItemSeparator2,
            this.ToolItemRefresh,
            this.ToolItemSeparator3,
            this.ToolItemUndo,
            this.ToolItemSeparator4,
            this.ToolItemInsertRow,
            this.ToolItemDeleteRow,
            this.ToolItemSeparator5,
            this.ToolItemCreateFile,
            this.ToolItemSeparator6,
            this.ToolItemHelp});
            this.ToolBar.Location = new System.Drawing.Point(0, 26);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(504, 45);
            this.ToolBar.TabIndex = 1;
            this.ToolBar.Text = "toolStrip1";
            // 
            // ToolItemClose
            // 
            this.CommandManager.SetCommandItem(this.ToolItemClose, this.CommandClose);
            this.ToolItemClose.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_閉じる;
            this.ToolItemClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemClose.Name = "ToolItemClose";
            this.ToolItemClose.Size = new System.Drawing.Size(48, 42);
            this.ToolItemClose.Text = "閉じる";
            this.ToolItemClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemSeparator1
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSeparator1, null);
            this.ToolItemSeparator1.Name = "ToolItemSeparator1";
            this.ToolItemSeparator1.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolItemSave
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSave, this.CommandSave);
            this.ToolItemSave.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_登録;
            this.ToolItemSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemSave.Name = "ToolItemSave";
            this.ToolItemSave.Size = new System.Drawing.Size(36, 42);
            this.ToolItemSave.Text = "登録";
            this.ToolItemSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemSeparator2
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSeparator2, null);
            this.ToolItemSeparator2.Name = "ToolItemSeparator2";
            this.ToolItemSeparator2.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolItemRefresh
            // 
            this.CommandManager.SetCommandItem(this.ToolItemRefresh, this.CommandRefresh);
            this.ToolItemRefresh.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_最新;
            this.ToolItemRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemRefresh.Name = "ToolItemRefresh";
            this.ToolItemRefresh.Size = new System.Drawing.Size(36, 42);
            this.ToolItemRefresh.Text = "最新";
            this.ToolItemRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemSeparator3
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSeparator3, null);
            this.ToolItemSeparator3.Name = "ToolItemSeparator3";
            this.ToolItemSeparator3.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolItemUndo
            // 
            this.CommandManager.SetCommandItem(this.ToolItemUndo, this.CommandUndo);
            this.ToolItemUndo.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_入力前;
            this.ToolItemUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemUndo.Name = "ToolItemUndo";
            this.ToolItemUndo.Size = new System.Drawing.Size(48, 42);
            this.ToolItemUndo.Text = "入力前";
            this.ToolItemUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemSeparator4
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSeparator4, null);
            this.ToolItemSeparator4.Name = "ToolItemSeparator4";
            this.ToolItemSeparator4.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolItemInsertRow
            // 
            this.CommandManager.SetCommandItem(this.ToolItemInsertRow, this.CommandInsertRow);
            this.ToolItemInsertRow.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行挿入;
            this.ToolItemInsertRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemInsertRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemInsertRow.Name = "ToolItemInsertRow";
            this.ToolItemInsertRow.Size = new System.Drawing.Size(48, 42);
            this.ToolItemInsertRow.Text = "行挿入";
            this.ToolItemInsertRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemDeleteRow
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDeleteRow, this.CommandDeleteRow);
            this.ToolItemDeleteRow.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行削除;
            this.ToolItemDeleteRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemDeleteRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemDeleteRow.Name = "ToolItemDeleteRow";
            this.ToolItemDeleteRow.Size = new System.Drawing.Size(48, 42);
            this.ToolItemDeleteRow.Text = "行削除";
            this.ToolItemDeleteRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemSeparator5
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSeparator5, null);
            this.ToolItemSeparator5.Name = "ToolItemSeparator5";
            this.ToolItemSeparator5.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolItemCreateFile
            // 
            this.CommandManager.SetCommandItem(this.ToolItemCreateFile, this.CommandCreateFile);
            this.ToolItemCreateFile.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Calc_転送;
            this.ToolItemCreateFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemCreateFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemCreateFile.Name = "ToolItemCreateFile";
            this.ToolItemCreateFile.Size = new System.Drawing.Size(60, 42);
            this.ToolItemCreateFile.Text = "ﾌｧｲﾙ作成";
            this.ToolItemCreateFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemSeparator6
            // 
            this.CommandManager.SetCommandItem(this.ToolItemSeparator6, null);
            this.ToolItemSeparator6.Name = "ToolItemSeparator6";
            this.ToolItemSeparator6.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolItemHelp
            // 
            this.CommandManager.SetCommandItem(this.ToolItemHelp, this.CommandHelpContents);
            this.ToolItemHelp.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Help_ヘルプ;
            this.ToolItemHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemHelp.Name = "ToolItemHelp";
            this.ToolItemHelp.Size = new System.Drawing.Size(48, 42);
            this.ToolItemHelp.Text = "ヘルプ";
            this.ToolItemHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabelInformation,
            this.StatusLabelSelectRow});
            this.StatusBar.Location = new System.Drawing.Point(0, 340);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(504, 23);
            this.StatusBar.TabIndex = 2;
            this.StatusBar.Text = "statusStrip1";
            // 
            // StatusLabelInformation
            // 
            this.CommandManager.SetCommandItem(this.StatusLabelInformation, null);
            this.StatusLabelInformation.Name = "StatusLabelInformation";
            this.StatusLabelInformation.Size = new System.Drawing.Size(440, 18);
            this.StatusLabelInformation.Spring = true;
            this.StatusLabelInformation.Text = "ステータスメッセージ";
            this.StatusLabelInformation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // StatusLabelSelectRow
            // 
            this.CommandManager.SetCommandItem(this.StatusLabelSelectRow, null);
            this.StatusLabelSelectRow.Name = "StatusLabelSelectRow";
            this.StatusLabelSelectRow.Size = new System.Drawing.Size(49, 18);
            this.StatusLabelSelectRow.Text = "1 / 100";
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandClose,
            this.FunctionCommandMenu,
            this.FunctionCommandRefer,
            this.FunctionCommandSave,
            this.FunctionCommandUndo,
            this.FunctionCommandRefresh});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 316);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(504, 24);
            this.FunctionBar.TabIndex = 3;
            this.FunctionBar.TabStop = false;
            // 
            // FunctionCommandHelp
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandHelp, this.CommandHelpContents);
            this.FunctionCommandHelp.Tag = null;
            this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandClose);
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            this.FunctionCommandClose.ZOrder = ((short)(1));
            // 
            // FunctionCommandMenu
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandMenu, this.CommandActiveMenu);
            this.FunctionCommandMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionCommandMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandMenu.Tag = null;
            this.FunctionCommandMenu.Text = "ﾒﾆｭｰ";
            // 
            // FunctionCommandRefer
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandRefer, this.CommandRefer);
            this.FunctionCommandRefer.Enabled = false;
            this.FunctionCommandRefer.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionCommandRefer.Tag = null;
            this.FunctionCommandRefer.Text = "参照";
            // 
            // FunctionCommandSave
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandSave, this.CommandSave);
            this.FunctionCommandSave.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandSave.Tag = null;
            this.FunctionCommandSave.Text = "登録";
            // 
            // FunctionCommandUndo
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandUndo, this.CommandUndo);
            this.FunctionCommandUndo.FunctionKey = TORMETO.Controls.FunctionKey.F7;
            this.FunctionCommandUndo.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandUndo.Tag = null;
            this.FunctionCommandUndo.Text = "入力前";
            // 
            // FunctionCommandRefresh
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandRefresh, this.CommandRefresh);
            this.FunctionCommandRefresh.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionCommandRefresh.Tag = null;
            this.FunctionCommandRefresh.Text = "最新";
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandClose,
            this.CommandActiveMenu,
            this.CommandHelpContents,
            this.CommandHelpSearch,
            this.CommandHelpKeyword,
            this.CommandSave,
            this.CommandRead,
            this.CommandInsertRow,
            this.CommandDeleteRow,
            this.CommandRefer,
            this.CommandJournalGuid,
            this.CommandCut,
            this.CommandCopy,
            this.CommandPaste,
            this.CommandUndo,
            this.CommandConfirmSave,
            this.CommandRefresh,
            this.CommandCreateFile});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // CommandCut
            // 
            this.CommandCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
            this.CommandCut.Enabled = false;
            // 
            // CommandCopy
            // 
            this.CommandCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            this.CommandCopy.Enabled = false;
            // 
            // CommandPaste
            // 
            this.CommandPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
            this.CommandPaste.Enabled = false;
            // 
            // CommandRefer
            // 
            this.CommandRefer.CommandItemType = TORMETO.Controls.CommandItemType.Refer;
            this.CommandRefer.Enabled = false;
            // 
            // CommandHelpContents
            // 
            this.CommandHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
            // 
            // CommandHelpSearch
            // 
            this.CommandHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            // 
            // CommandHelpKeyword
            // 
            this.CommandHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;
            // 
            // ContextItemSave
            // 
            this.CommandManager.SetCommandItem(this.ContextItemSave, this.CommandSave);
            this.ContextItemSave.Name = "ContextItemSave";
            this.ContextItemSave.Size = new System.Drawing.Size(237, 22);
            this.ContextItemSave.Text = "登録(&S)";
            // 
            // ContextItemSeparator1
            // 
            this.CommandManager.SetCommandItem(this.ContextItemSeparator1, null);
            this.ContextItemSeparator1.Name = "ContextItemSeparator1";
            this.ContextItemSeparator1.Size = new System.Drawing.Size(234, 6);
            // 
            // ContextItemUndo
            // 
            this.CommandManager.SetCommandItem(this.ContextItemUndo, this.CommandUndo);
            this.ContextItemUndo.Name = "ContextItemUndo";
            this.ContextItemUndo.Size = new System.Drawing.Size(237, 22);
            this.ContextItemUndo.Text = "入力前に戻る(&O)";
            // 
            // ContextItemSeparator2
            // 
            this.CommandManager.SetCommandItem(this.ContextItemSeparator2, null);
            this.ContextItemSeparator2.Name = "ContextItemSeparator2";
            this.ContextItemSeparator2.Size = new System.Drawing.Size(234, 6);
            // 
            // ContextItemInsertRow
            // 
            this.CommandManager.SetCommandItem(this.ContextItemInsertRow, this.CommandInsertRow);
            this.ContextItemInsertRow.Name = "ContextItemInsertRow";
            this.ContextItemInsertRow.Size = new System.Drawing.Size(237, 22);
            this.ContextItemInsertRow.Text = "行挿入(&I)";
            // 
            // ContextItemDeleteRow
            // 
            this.CommandManager.SetCommandItem(this.ContextItemDeleteRow, this.CommandDeleteRow);
            this.ContextItemDeleteRow.Name = "ContextItemDeleteRow";
            this.ContextItemDeleteRow.Size = new System.Drawing.Size(237, 22);
            this.ContextItemDeleteRow.Text = "行削除(&D)";
            // 
            // ContextItemSeparator3
            // 
            this.CommandManager.SetCommandItem(this.ContextItemSeparator3, null);
            this.ContextItemSeparator3.Name = "ContextItemSeparator3";
            this.ContextItemSeparator3.Size = new System.Drawing.Size(234, 6);
            // 
            // ContextItemCreateFile
            // 
            this.CommandManager.SetCommandItem(this.ContextItemCreateFile, this.CommandCreateFile);
            this.ContextItemCreateFile.Name = "ContextItemCreateFile";
            this.ContextItemCreateFile.Size = new System.Drawing.Size(237, 22);
            this.ContextItemCreateFile.Text = "給与仕訳ファイルの作成(&P)...";
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.Table);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 71);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(504, 245);
            this.Panel.TabIndex = 5;
            // 
            // Table
            // 
            this.Table.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.Table.AutoInputMode = true;
            this.Table.BodyTextHeight = 3F;
            this.Table.ContextMenu = null;
            this.Table.ContextMenuStrip = this.ContextMenuTable;
            this.Table.DataRowCount = 100;
            this.Table.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Hide;
            this.Table.HeadContextMenu = null;
            this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Table.InputFrameMode = true;
            this.Table.Location = new System.Drawing.Point(12, 12);
            this.Table.Margin = new System.Windows.Forms.Padding(0);
            this.Table.Name = "Table";
            this.Table.SelectColumnsMode = true;
            this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.Table.Size = new System.Drawing.Size(480, 221);
            this.Table.TabIndex = 0;
            this.Table.VScrollAlwaysVisible = true;
            this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
            this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
            this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
            this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
            this.Table.InputRowChanged += new System.EventHandler(this.Table_InputRowChanged);
            this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_LeaveInputRow);
            this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
            this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
            this.Table.SelectedAreaChanged += new System.EventHandler(this.Table_SelectedAreaChanged);
            // 
            // ContextMenuTable
            // 
            this.ContextMenuTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextItemSave,
            this.ContextItemSeparator1,
            this.ContextItemUndo,
            this.ContextItemSeparator2,
            this.ContextItemInsertRow,
            this.ContextItemDeleteRow,
            this.ContextItemSeparator3,
            this.ContextItemCreateFile});
            this.ContextMenuTable.Name = "ContextMenu";
            this.ContextMenuTable.Size = new System.Drawing.Size(238, 132);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 363);
            this.Controls.Add(this.Panel);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MenuBar);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusBar);
            this.MainMenuStrip = this.MenuBar;
            this.MinimumSize = new System.Drawing.Size(480, 400);
            this.Name = "MainForm";
            this.Text = "給与仕訳の作成";
            this.MenuBar.ResumeLayout(false);
            this.MenuBar.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.Panel.ResumeLayout(false);
            this.ContextMenuTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Container passed to CommandManager and ContextMenuTable at creation and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip MenuBar;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.StatusStrip StatusBar;
        private TORMETO.Controls.TormetoFunctionBar FunctionBar;
        /// <summary>
        /// Maps menu, toolbar, function-key and context items to shared command items and raises
        /// Command and UpdateCommandUI for them.
        /// </summary>
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileItemSave;
        private System.Windows.Forms.ToolStripSeparator FileItemSeparator1;
        private System.Windows.Forms.ToolStripMenuItem FileItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditItemInsertRow;
        private System.Windows.Forms.ToolStripMenuItem EditItemDeleteRow;
        private System.Windows.Forms.ToolStripSeparator EditItemSeparator1;
        private System.Windows.Forms.ToolStripMenuItem EditItemRefer;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewItemMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpItemContents;
        private System.Windows.Forms.ToolStripMenuItem HelpItemSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpItemKeyword;
        private System.Windows.Forms.ToolStripButton ToolItemClose;
        private System.Windows.Forms.ToolStripSeparator ToolItemSeparator1;
        private System.Windows.Forms.ToolStripButton ToolItemInsertRow;
        private System.Windows.Forms.ToolStripButton ToolItemDeleteRow;
        private System.Windows.Forms.ToolStripSeparator ToolItemSeparator2;
        private System.Windows.Forms.ToolStripButton ToolItemHelp;
        private TORMETO.Controls.TormetoCommandItem CommandClose;
        private TORMETO.Controls.TormetoCommandItem CommandActiveMenu;
        private TORMETO.Controls.TormetoCommandItem CommandHelpContents;
        private TORMETO.Controls.TormetoCommandItem CommandHelpSearch;
        private TORMETO.Controls.TormetoCommandItem CommandHelpKeyword;
        private TORMETO.Controls.TormetoCommandItem CommandSave;
        private TORMETO.Controls.TormetoCommandItem CommandRead;
        private TORMETO.Controls.TormetoCommandItem CommandInsertRow;
        private TORMETO.Controls.TormetoCommandItem CommandDeleteRow;
        private TORMETO.Controls.TormetoCommandItem CommandRefer;
        private TORMETO.Controls.TormetoCommandItem CommandJournalGuid;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandHelp;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandClose;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandMenu;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandRefer;
        private TORMETO.Controls.TormetoPanel Panel;
        /// <summary>
        /// Virtual table whose cells are filled through DemandCellData from m_BEJournalPayList.
        /// </summary>
        private TORMETO.Controls.TormetoTable Table;
        private System.Windows.Forms.ToolStripButton ToolItemSave;
        private System.Windows.Forms.ToolStripSeparator ToolItemSeparator3;
        private System.Windows.Forms.ToolStripMenuItem EditItemUndo;
        private System.Windows.Forms.ToolStripSeparator EditItemSeparator2;
        private System.Windows.Forms.ToolStripMenuItem EditItemCut;
        private System.Windows.Forms.ToolStripMenuItem EditItemCopy;
        private System.Windows.Forms.ToolStripMenuItem EditItemPaste;
        private System.Windows.Forms.ToolStripSeparator EditItemSeparator3;
        private System.Windows.Forms.ToolStripMenuItem SettingItemConfirmSave;
        private TORMETO.Controls.TormetoCommandItem CommandCut;
        private TORMETO.Controls.TormetoCommandItem CommandCopy;
        private TORMETO.Controls.TormetoCommandItem CommandPaste;
        private TORMETO.Controls.TormetoCommandItem CommandUndo;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandSave;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandUndo;
        private System.Windows.Forms.ContextMenuStrip ContextMenuTable;
        private System.Windows.Forms.ToolStripMenuItem ContextItemSave;
        private System.Windows.Forms.ToolStripSeparator ContextItemSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ContextItemUndo;
        private System.Windows.Forms.ToolStripSeparator ContextItemSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ContextItemInsertRow;
        private System.Windows.Forms.ToolStripMenuItem ContextItemDeleteRow;
        /// <summary>
        /// Checked state holds the save-confirmation setting exposed by ConfirmSave.
        /// </summary>
        private TORMETO.Controls.TormetoCommandItem CommandConfirmSave;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelInformation;
        /// <summary>
        /// Shows the "row / total" text written by the row and selection change handlers.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelSelectRow;
        private System.Windows.Forms.ToolStripButton ToolItemRefresh;
        private System.Windows.Forms.ToolStripMenuItem EditItemRefresh;
        private System.Windows.Forms.ToolStripSeparator EditItemSeparator4;
        private TORMETO.Controls.TormetoCommandItem CommandRefresh;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandRefresh;
        private System.Windows.Forms.ToolStripSeparator ToolItemSeparator4;
        private System.Windows.Forms.ToolStripMenuItem CreateDataMenu;
        private System.Windows.Forms.ToolStripMenuItem CreateDataItemCreateFile;
        private System.Windows.Forms.ToolStripButton ToolItemCreateFile;
        private System.Windows.Forms.ToolStripSeparator ToolItemSeparator5;
        private TORMETO.Controls.TormetoCommandItem CommandCreateFile;
        private System.Windows.Forms.ToolStripSeparator ContextItemSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ContextItemCreateFile;
        private System.Windows.Forms.ToolStripButton ToolItemUndo;
        private System.Windows.Forms.ToolStripSeparator ToolItemSeparator6;

        /// <summary>
        /// Interface close delegates to Form.Close, so a close requested through IOutputMainForm
        /// still passes through OnClosing and OnClosed.
        /// </summary>
        void IOutputMainForm.Close()
        {
            this.Close();
        }
    }
}
