/*
 * Drives the payment statement inquiry screen. The transfer date and company account range entered
 * at the top are checked, copied into the report controller's current condition, and used for
 * preview, print and PDF output. A finished search result becomes a tree of company accounts plus
 * a grid of rows for the selected account. UpdateRowCount builds one tree node per account from
 * the account-header rows. Selecting a node runs UpdateViewData, which fills the shared
 * m_DisplayEntity list that DemandCellData, GetRowCopyData and the footer read by row index.
 * IsValidate is set by key handling and by the code-validating events, and ValidateKozaCode reads
 * it to decide whether a missing account shows a warning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.UITools;


namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// 支払明細書照会画面
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// 表示データリスト
        /// </summary>
        private List<BES6700> m_DisplayEntity = new List<BES6700>();

        /// <summary>Validationの状態</summary>
        public bool IsValidate
        {
            // Set true by forward navigation keys and by Validating2 events raised while editing.
            // Set false by backward keys and at the end of each Validating2 handler.
            // ValidateKozaCode shows its not-registered warning only while this is true, and the
            // Validating2 handlers cancel only while it is true.
            get;
            set;
        }

        /// <summary>
        /// Casts the document held by the base class to this report's ViewDocument. Its S6700Result
        /// rows feed the tree, the grid and the footer. The cast throws if the base holds a
        /// document of another type.
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// 帳票コントローラの取得/設定を行います。
        /// </summary>
        internal ReportController ReportController
        {
            // The base class stores the controller. This cast exposes the report-specific members
            // used throughout the form, such as KomokuColumnList, CurrentCondition, SysInfo and
            // the LocalKoza code and name cache. It throws if the base holds another controller
            // type.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        public MainForm()
        {
            InitializeComponent();

            // InitializeComponent does not create the container, so it is created here when still
            // null. The controller built next receives it in its constructor.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            // Creating the controller here means every member of this form that goes through the
            // ReportController getter finds this instance.
            this.ReportController = new ReportController(this, this.components);

            // The date and both ends of the account range share one change handler, so editing any
            // of the three search inputs is handled the same way.
            LabeledDateFurikomibi.DateChanged += new EventHandler(ReCalcValue_Changed);
            RangeCodeSetKoza.FromCodeTextChanged += new EventHandler(ReCalcValue_Changed);
            RangeCodeSetKoza.ToCodeTextChanged += new EventHandler(ReCalcValue_Changed);
        }

        /// <summary>
        /// ファイルタブの画面を初期化します。（見出し部、フッタ部も含む）
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();

            TormetoColumn column;
            TormetoCell cell;

            // 表示順項目設定されれている値を取得
            float checkWidth = 0;
            float kinyuKikanCodeWidth = 0;
            float kinyuKikanMeiWidth = 0;
            float yokinSyumokuWidth = 0;
            float shiharaisakiMeiWidth = 0;

            // Reads the stored width of each fixed-column item, matched by Name. An item missing
            // from the list keeps width 0, so the cells after it start at the same x offset as if
            // that item were absent.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "Check")
                {
                    checkWidth = item.ColumnWidth;
                }
                else if (item.Name == "KinyuKikanCode")
                {
                    kinyuKikanCodeWidth = item.ColumnWidth;
                }
                else if (item.Name == "KinyuKikanMei")
                {
                    kinyuKikanMeiWidth = item.ColumnWidth;
                }
                else if (item.Name == "YokinSyumoku")
                {
                    yokinSyumokuWidth = item.ColumnWidth;
                }
                else if (item.Name == "ShiharaisakiMei")
                {
                    shiharaisakiMeiWidth = item.ColumnWidth;
                }
            }


            //　見出し：固定列
            column = new TormetoColumn("KoteiColumn");

            // The header's fixed column stacks cells on a two-line grid. Index 0 is check, 1 bank
            // code, 2 a blank bank-name backing cell, 3 and 4 bank name over branch name, 5 a
            // blank deposit backing cell, 6 and 7 deposit type over account number, and 8 payee.
            // AdjustColumnResizeHeader and OnRestoreWidth rely on these index positions.
            cell = this.CreateCellFixText("CheckCell", "");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = checkWidth;
            // A height of 2 spans both header lines; it matches the HeadTextHeight of 2 set in
            // InitializeFormItemValues.
            cell.TextHeight = 2;
            column.Cells.Add(cell);

            cell = this.CreateCellFixText("KinyuKikanCodeCell", "金融機関コード");
            // Each cell's x offset is the sum of the widths before it. For example, with check 30
            // and bank code 60, the bank-name cells start at x = 90, and the deposit cells start
            // at 90 plus the bank-name width.
            cell.TextLocation = new PointF(checkWidth, 0); 
            cell.TextWidth = kinyuKikanCodeWidth;
            column.Cells.Add(cell);

            //金融機関名
            cell = this.CreateCellFixText("KinyuKikanMeiCell", "");
            // This blank cell covers the whole bank-name block on both lines. The two labelled
            // cells that follow sit on top of it with the same x and width, one line each.
            cell.TextLocation = new PointF(checkWidth + kinyuKikanCodeWidth, 0);  
            cell.TextWidth = kinyuKikanMeiWidth;
            column.Cells.Add(cell);

            // All three bank-name cells share the name KinyuKikanMeiCell. Lookups by name in
            // SetColWidths and PutColWidths, and the merged copy header, therefore treat them as
            // one column.
            cell = this.CreateCellFixText("KinyuKikanMeiCell", "金融機関名");
            cell.TextLocation = new PointF(checkWidth + kinyuKikanCodeWidth, 0);
            cell.TextHeight = 1;
            cell.TextWidth = kinyuKikanMeiWidth;
            column.Cells.Add(cell);

            cell = this.CreateCellFixText("KinyuKikanMeiCell", "支店名");
            // A y of 1 puts the branch name on the second header line, under the bank name.
            cell.TextLocation = new PointF(checkWidth + kinyuKikanCodeWidth, 1); 
            cell.TextHeight = 1;
            cell.TextWidth = kinyuKikanMeiWidth;
            column.Cells.Add(cell);

            //預金種目
            cell = this.CreateCellFixText("YokinSyumokuCell", "");
            cell.TextLocation = new PointF(checkWidth + kinyuKikanCodeWidth + kinyuKikanMeiWidth, 0);
            cell.TextWidth = yokinSyumokuWidth;
            column.Cells.Add(cell);

            cell = this.CreateCellFixText("YokinSyumokuCell", "預金種目");
            cell.TextLocation = new PointF(checkWidth + kinyuKikanCodeWidth + kinyuKikanMeiWidth, 0);
            cell.TextHeight = 1;
            cell.TextWidth = yokinSyumokuWidth;
            column.Cells.Add(cell);

            cell = this.CreateCellFixText("YokinSyumokuCell", "口座番号");
            cell.TextLocation = new PointF(checkWidth + kinyuKikanCodeWidth + kinyuKikanMeiWidth, 1);
            cell.TextWidth = yokinSyumokuWidth;
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            //振込先／法人番号
            cell = this.CreateCellFixText("ShiharaisakiMeiCell", "振込先／法人番号");
            // The payee cell starts after all four preceding widths, so its x is the right edge of
            // the deposit block.
            cell.TextLocation = new PointF(checkWidth + kinyuKikanCodeWidth + kinyuKikanMeiWidth + yokinSyumokuWidth, 0);
            cell.TextWidth = shiharaisakiMeiWidth;
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //　見出し：振込金額
            column = new TormetoColumn("ColFurikomiKingaku");

            cell = this.CreateCellFixText("FurikomiKingakuCell", "振込金額");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //　見出し：先方手数料
            column = new TormetoColumn("ColTesuryo");

            // Sender and receiver fee labels are stacked as two one-line cells in one column. They
            // head the single body cell TesuryoCell, which shows one fee or the other depending on
            // the row kind.
            cell = this.CreateCellFixText("TesuryoCell", "先方手数料");
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = this.CreateCellFixText("TesuryoCell", "当方手数料");
            cell.TextHeight = 1;
            cell.TextLocation = new PointF(0, 1);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //　見出し：合計金額
            column = new TormetoColumn("ColGokei");

            cell = this.CreateCellFixText("GokeiCell", "合計金額");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //　見出し：当方振込
            column = new TormetoColumn("ColFurikomi");

            // The header texts of this column and the next come from system settings rather than
            // fixed strings.
            cell = this.CreateCellFixText("FurikomiCell", this.ReportController.SysInfo.ShiharaiSyubetsuFurikomiMei);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //　見出し：その他
            column = new TormetoColumn("ColSonota");

            cell = this.CreateCellFixText("SonotaCell", this.ReportController.SysInfo.ShiharaiSyubetsuSonotaMei);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //列幅合わせ用　見出しの各列の幅設定
            this.SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            #region 明細用
            //　明細：固定列
            column = new TormetoColumn("KoteiColumn");

            // The body fixed column has one single-line cell per item. It uses the same x offsets
            // as the header, so body cells line up under their header blocks. Its last cell is the
            // payee cell, which the Body branch of the resize handler widens.
            cell = this.CreateCellText("CheckCell");
            cell.TextLocation = new PointF(0, 0); 
            cell.TextWidth = checkWidth;
            column.Cells.Add(cell);

            cell = this.CreateCellText("KinyuKikanCodeCell");
            cell.TextLocation = new PointF( checkWidth, 0); 
            cell.TextWidth = kinyuKikanCodeWidth;
            column.Cells.Add(cell);

            cell = this.CreateCellText("KinyuKikanMeiCell");
            cell.TextLocation = new PointF( checkWidth + kinyuKikanCodeWidth, 0);
            cell.TextWidth = kinyuKikanMeiWidth;
            column.Cells.Add(cell);

            // Deposit type and account number are centred; the other text cells use
            // CreateCellText's default alignment.
            cell = this.CreateCellText("YokinSyumokuCell", StringAlignment.Center);
            cell.TextLocation = new PointF(checkWidth + kinyuKikanCodeWidth + kinyuKikanMeiWidth, 0);
            cell.TextWidth = yokinSyumokuWidth;
            column.Cells.Add(cell);

            cell = this.CreateCellText("ShiharaisakiMeiCell");
            cell.TextLocation = new PointF(checkWidth + kinyuKikanCodeWidth + kinyuKikanMeiWidth + yokinSyumokuWidth, 0);
            cell.TextWidth = shiharaisakiMeiWidth;
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //　明細：振込金額
            column = new TormetoColumn("ColFurikomiKingaku");

            // Amount columns use number cells, but DemandCellData supplies preformatted yen
            // strings for them.
            cell = this.CreateCellNumber("FurikomiKingakuCell");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //　明細：手数料
            column = new TormetoColumn("ColTesuryo");

            cell = this.CreateCellNumber("TesuryoCell");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //　明細：合計
            column = new TormetoColumn("ColGokei");

            // Created as a right-aligned text cell; the value DemandCellData supplies for it can
            // end in an asterisk.
            cell = this.CreateCellText("GokeiCell", StringAlignment.Far);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //　明細：当方振込
            column = new TormetoColumn("ColFurikomi");

            cell = this.CreateCellNumber("FurikomiCell");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //　明細：その他
            column = new TormetoColumn("ColSonota");

            cell = this.CreateCellNumber("SonotaCell");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            #endregion

            #region フッタ部
            // The footer's fixed column holds one bordered label cell, whose text is set in
            // InitializeFormItemValues. SetColWidths sets only this column's overall width,
            // because the footer has no per-item cells.
            column = new TormetoColumn("KoteiColumn");
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            cell = new TormetoCell("KoteiFootCell", CellType.FixText);
            cell.CellStyle.FixText = "";
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.BorderColor = SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColFurikomiKingaku");
            // Each amount column in the footer gets two stacked number cells, named here and
            // written by name in UpdateFootCellValue.
            AddNumTypeFootCell(column, "FurikomiKingakuFootCell", "FurikomiKingakuFootCell2");
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColTesuryo");
            AddNumTypeFootCell(column, "TesuryoFootCell","TesuryoFootCell2");
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColGokei");
            AddNumTypeFootCell(column, "GokeiFootCell", "GokeiFootCell2");
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColFurikomi");
            AddNumTypeFootCell(column, "FurikomiFootCell", "FurikomiFootCell2");
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColSonota");
            AddNumTypeFootCell(column, "SonotaFootCell", "SonotaFootCell2");
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //列幅合わせ用　フッタ部の各列の幅設定
            this.SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
            #endregion
        }
        private void AddTxtTypeFootCell(TormetoColumn column, string cell1Name, string cell2Name)
        {
            TormetoCell cell;

            //テキスト金額を登録
            cell = this.CreateCellText(cell1Name);
            cell.TextHeight = 1;

            column.Cells.Add(cell);

            cell = this.CreateCellText(cell2Name);
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;

            column.Cells.Add(cell);
        }
        /// <summary>
        /// Adds the footer pair for one amount column: cell1Name on the first line and cell2Name on
        /// the second, both one line high. That is why FootTextHeight is set to 2.
        /// </summary>
        private void AddNumTypeFootCell(TormetoColumn column, string cell1Name, string cell2Name)
        {
            TormetoCell cell;

            //数値金額を登録
            cell = this.CreateCellNumber(cell1Name);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = this.CreateCellNumber(cell2Name);
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
        }
        /// <summary>
        /// フッター部のタイトルを表示を設定します。
        /// </summary>
        private void SetFooterTitle()
        {
            // Find returns the first Kei row, or null if the account has none; a null blanks the
            // footer cells.
            BES6700 entity = m_DisplayEntity.Find(entity2 => entity2.DataKubun == BES6700.DataKubunType.Kei);

            // Called at the end of every UpdateViewData, so the footer always matches the list
            // just built for the selected account.
            UpdateFootCellValue(entity);
        }

        /// <summary>
        /// フッター部のデータを更新します。
        /// </summary>
        private void UpdateFootCellValue(BES6700 target)
        {
            // With no total row, the footer is blanked rather than keeping the values from the
            // previous account.
            if (target == null)
            {
                PelrinixInquiryTable.ViewMain.SetFootCellValue("FurikomiKingakuFootCell2", string.Empty);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("TesuryoFootCell", string.Empty);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("TesuryoFootCell2", string.Empty);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("GokeiFootCell2", string.Empty);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("FurikomiFootCell2", string.Empty);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("SonotaFootCell2", string.Empty);
                return;
            }

            // Totals use the same yen formatting with suffix editing as the body cells, so footer
            // and rows read alike.
            string tmpKingaku1 = ClTool.GetDisplayString(target.FurikomiKingaku, Digit.Yen, NumericEditType.Suffix, false, false);
            string tmpSenpofutan = ClTool.GetDisplayString(target.SenpoFutan, Digit.Yen, NumericEditType.Suffix, false, false);
            string tmpTohofutan = ClTool.GetDisplayString(target.TohoFutan, Digit.Yen, NumericEditType.Suffix, false, false);
            string tmpkingaku2 = ClTool.GetDisplayString(target.Gokei, Digit.Yen, NumericEditType.Suffix, false, false);
            string tmpfurikomigaku = ClTool.GetDisplayString(target.Furikomi, Digit.Yen, NumericEditType.Suffix, false, false);
            string tmpsonotagaku = ClTool.GetDisplayString(target.Sonota, Digit.Yen, NumericEditType.Suffix, false, false);
            
            // Of the top footer cells only TesuryoFootCell is written. The fee column therefore
            // uses both footer lines (sender fee on top, receiver fee below), while the other
            // columns show their total on the second line.
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FurikomiKingakuFootCell2", tmpKingaku1);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("TesuryoFootCell", tmpSenpofutan);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("TesuryoFootCell2", tmpTohofutan);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("GokeiFootCell2", tmpkingaku2);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FurikomiFootCell2", tmpfurikomigaku);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("SonotaFootCell2", tmpsonotagaku);
        }

        /// <summary>
        /// 明細数を更新します
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Counts only Shitei rows, so each designation and transfer pair counts once and the
            // total row is not counted. Example: 3 Shitei, 3 Furikomiten and 1 Kei row show "3件".
            RecordCount.Text = string.Format("{0}件", m_DisplayEntity.Count(entity => entity.DataKubun == BES6700.DataKubunType.Shitei));
            StatusBar.Update();
        }

        /// <summary>
        /// 表示用のリストを更新します
        /// </summary>
        private void UpdateViewData()
        {
            // Clearing the list and the grid first means an account with no matching rows shows an
            // empty grid, not the rows of the previously selected account.
            m_DisplayEntity.Clear();

            PelrinixInquiryTable.ViewMain.Rows.Clear();
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // Matches rows by comparing the account id, as a string, with the selected node's Tag,
            // which UpdateRowCount set to the same string. Rokkei and Kozaheader rows are dropped,
            // so designation, transfer and total rows remain in result order. A node must be
            // selected before this runs.
            m_DisplayEntity.AddRange(this.ViewDocument.S6700Result
                .Where(be => be.KaisyaKozaId.ToString() == TreeViewSelectedNode.Tag.ToString() &&
                             be.DataKubun != BES6700.DataKubunType.Rokkei && be.DataKubun != BES6700.DataKubunType.Kozaheader).ToList());

            if (m_DisplayEntity.Count > 0)
            {
                //先頭行がフッタなのでカウントから1減算する。
                int count = m_DisplayEntity.Count;
                // Example: 7 rows kept for the account give a DataRowCount of 6.
                PelrinixInquiryTable.ViewMain.DataRowCount = count - 1;
            }

            UpdateMeisaisu();

            // Scrolls to the top before redrawing, so the new account starts at its first row even
            // if the previous list was scrolled down.
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Home);
            PelrinixInquiryTable.ViewMain.UpdateView();

            // Runs after the list is filled, because SetFooterTitle searches m_DisplayEntity for
            // the total row.
            this.SetFooterTitle();
        }

        /// <summary>
        /// フォーム内の各コントロールを初期化します。（ビュー以外）
        /// </summary>
        protected override void InitializeControls()
        {
            // Base initialization runs first; the date settings and code lengths below come after
            // it.
            base.InitializeControls();
            LabeledDateFurikomibi.CalendarStyle = this.ReportController.SysInfo.Nengo;
            LabeledDateFurikomibi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            //振込日が未設定の場合は、本日日付をセットします。
            if (ReportController.CurrentCondition.Furikomibi == (IntDate)0)
            {
                // A zero IntDate means no date is set. Replacing it here means
                // InitializeFormItemValues, which copies the condition into the date box, shows
                // today.
                ReportController.CurrentCondition.Furikomibi = IntDate.Today;
            }

            // These overwrite the designer values (2 and 5) at runtime, so the designer settings
            // for these two properties do not take effect.
            RangeCodeSetKoza.LimitLength = 3;   //NET上では大分類部：3桁
            RangeCodeSetKoza.MaxCodeLength = 4; //NET上では検索コード部：4桁
        }

        /// <summary>
        /// フォーム内の各コントロールを初期化します。（ビュー以外）
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The tree lists company accounts, so its title says so; the nodes themselves are
            // added later by UpdateRowCount.
            PelrinixInquiryTable.TreeViewTitle = "会社口座";

            //振込日初期化 ReportControllerのCurrentConditionの値を使って初期化
            LabeledDateFurikomibi.IntDate = ReportController.CurrentCondition.Furikomibi;

            //会社口座From/Toの初期化 ReportControllerのCurrentConditionの値を使って初期化
            if (!string.IsNullOrEmpty(ReportController.CurrentCondition.KaisyaKozaCodeFrom))
            {
                // A saved code goes through the same lookup as a typed one, so the name box and
                // the LocalKoza cache are filled from the lookup. If the code is not found, the
                // box falls back to the cached code, and a warning appears only if IsValidate is
                // true at that moment.
                ValidateKozaCode(ReportController.CurrentCondition.KaisyaKozaCodeFrom, false, true);
            }
            else
            {
                // An empty saved code clears both boxes and the cache. A later Validating2 on this
                // side then has no stale cached code to match.
                this.RangeCodeSetKoza.FromCodeText = "";
                this.RangeCodeSetKoza.FromNameText = "";
                ReportController.LocalKozaCodeFrom = "";
                ReportController.LocalKozaMeiFrom = "";
            }
            if (!string.IsNullOrEmpty(ReportController.CurrentCondition.KaisyaKozaCodeTo))
            {
                // The To side follows the same rules as the From side, passing false for isFrom so
                // the To box and the LocalKozaCodeTo and LocalKozaMeiTo cache are written.
                ValidateKozaCode(ReportController.CurrentCondition.KaisyaKozaCodeTo, false, false);
            }
            else
            {
                this.RangeCodeSetKoza.ToCodeText = "";
                this.RangeCodeSetKoza.ToNameText = "";
                ReportController.LocalKozaCodeTo = "";
                ReportController.LocalKozaMeiTo = "";
            }

            //検索ビューの初期化
            PelrinixInquiryTable.ViewMain.HeadTextHeight = 2;
            // Two text lines in the head and foot match the stacked two-line cells built in
            // InitializeView.
            PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
            // The footer label is set only here; InitializeView created KoteiFootCell with empty
            // text.
            PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiFootCell"].CellStyle.FixText = "【会社口座  計】";
        }

        /// <summary>
        /// コントローラにドキュメントを渡して帳票プロパティを設定します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Copies the box texts as they stand. This method does not look up the account codes
            // itself; ValidateKozaCode does that from the Validating2 and refer-button handlers.
            ReportController.CurrentCondition.Furikomibi = LabeledDateFurikomibi.IntDate;
            ReportController.CurrentCondition.KaisyaKozaCodeFrom = RangeCodeSetKoza.FromCodeText;
            ReportController.CurrentCondition.KaisyaKozaCodeTo = RangeCodeSetKoza.ToCodeText;
        }

        /// <summary>
        /// 集計対象期間の検証を行います。
        /// </summary>
        public override bool ValidateFormItemValues()
        {
            // The date box runs Complete and takes focus before the base check. The file-output
            // methods call this before RetrieveFormItemValues, so they read the date as it stands
            // after Complete.
            LabeledDateFurikomibi.Complete();
            LabeledDateFurikomibi.Select();

            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// 件数表示を　格納データ件数で更新します
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Shows the number of records added to the document. UpdateMeisaisu later replaces
            // this with the selected account's Shitei count.
            RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
            StatusBar.Update();

            string kinyukikanmei = string.Empty;

            // Only account-header rows build the tree. They are grouped by the account id string,
            // so several header rows for one account give one node, whose text comes from the
            // group's first row.
            foreach (var group in this.ViewDocument.S6700Result.Where(be => be.DataKubun == BES6700.DataKubunType.Kozaheader)
                                                                   .GroupBy(be => be.KaisyaKozaId.ToString()))
            {
                // The string indexer of a TreeNodeCollection returns null when no node has that
                // key. Nodes added by earlier calls are therefore kept and not added twice.
                if (PelrinixInquiryTable.TreeView.Nodes[group.Key] == null)
                {
                    string str1 = group.First().KinyukikanMei;
                    string str2 = group.First().ShitenMei;
                    // Bank name and branch name are joined by a space. When both are empty, the
                    // trimmed text is empty and is replaced by a fixed run of spaces instead of an
                    // empty label.
                    kinyukikanmei = str1 + " " + str2;

                    if (string.IsNullOrEmpty(kinyukikanmei.Trim()))
                    {
                        kinyukikanmei = "          ";
                    }

                    // Key and Tag are both the account id string; UpdateViewData compares Tag with
                    // each row's KaisyaKozaId.
                    PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, kinyukikanmei).Tag = group.Key;
                }
            }

            //ツリーが取得できたら安全に先頭行にフォーカスさせられる。
            if (0 < PelrinixInquiryTable.TreeView.Nodes.Count)
            {
                // Makes the first account the base's selected node; UpdateViewData reads its Tag
                // when building the grid.
                TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
            }
        }

        /// <summary>
        /// 列(Column)の幅を設定するテンプレートメソッド(オーバーライド用)
        /// </summary>
        protected override void SetColWidths()
        {
            // Adds up the fixed column's total width from the items that map to its cells. The
            // TreeView item is not added, because it sets the splitter instead.
            float width = 0;
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // Items whose ColumnName names a whole grid column get the same width on head,
                // body and foot. Only the head lookup is null-checked; the body and foot are
                // expected to have a column of the same name.
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else
                {
                    // All other items map by Name to cells of the fixed column at index 0. Only
                    // the head and body cells are set, because the footer's fixed column has a
                    // single cell that takes the total below.
                    if (item.Name == "Check")
                    {
                        width += item.ColumnWidth;

                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CheckCell"].TextWidth = item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CheckCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "KinyuKikanCode")
                    {
                        width += item.ColumnWidth;

                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KinyuKikanCodeCell"].TextWidth = item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KinyuKikanCodeCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "KinyuKikanMei")
                    {
                        width += item.ColumnWidth;

                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KinyuKikanMeiCell"].TextWidth = item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KinyuKikanMeiCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "YokinSyumoku")
                    {
                        width += item.ColumnWidth;

                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["YokinSyumokuCell"].TextWidth = item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["YokinSyumokuCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "ShiharaisakiMei")
                    {
                        width += item.ColumnWidth;

                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaisakiMeiCell"].TextWidth = item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShiharaisakiMeiCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "TreeView")
                    {
                        // The tree's splitter distance is stored as one of the items and cast to
                        // int here.
                        PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                    }
                }
            }

            //固定列部分は、幅を再設定する。IndexOutOfRangeエラー防止
            PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = width;
            // Example: item widths 30, 60, 120, 80 and 150 give a fixed column 440 wide in head,
            // body and foot.
            PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = width;
            PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = width;

        }

        /// <summary>
        /// 列(Column)の幅を設定値に反映するテンプレートメソッド(オーバーライド用)
        /// </summary>
        protected override void PutColWidths()
        {
            // Reverse of SetColWidths: it writes the current widths back into KomokuColumnList. A
            // whole column whose width is 0 keeps its stored value instead of storing 0.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else
                {
                    if (item.Name == "Check")
                    {
                        // Fixed-column items read only the header cell widths; SetColWidths gave
                        // the body cells the same values.
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CheckCell"].TextWidth;
                    }
                    else if (item.Name == "KinyuKikanCode")
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KinyuKikanCodeCell"].TextWidth;
                    }
                    else if (item.Name == "KinyuKikanMei")
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KinyuKikanMeiCell"].TextWidth;
                    }
                    else if (item.Name == "YokinSyumoku")
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["YokinSyumokuCell"].TextWidth;
                    }
                    else if (item.Name == "ShiharaisakiMei")
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaisakiMeiCell"].TextWidth;
                    }
                    if (item.Name == "TreeView")
                    {
                        // Reading the splitter distance back lets the tree width round-trip with
                        // SetColWidths.
                        item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                    }
                }
            }
        }

        /// <summary>
        /// ビューのドキュメントの一覧表示が完了した時のイベントです。
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completions for any other document object are ignored, so only the document this
            // form currently holds updates the screen.
            if (viewDocument != this.ViewDocument)
                return;

            ViewDocument view = viewDocument as ViewDocument;

            this.ProgressBarVisible = false;
            // Both branches give an empty string, so the status message is cleared whether or not
            // the search was cancelled.
            StatusMessage.Text = ViewDocument.Canceled ? "" : "";
            if (view.Canceled) return;

            // An empty result clears the count, shows a message and returns focus to the date box.
            // It returns before TabStop is set, so the grid becomes a tab stop only once there is
            // data.
            if (view.S6700Result.Count == 0)
            {
                RecordCount.Text = string.Empty; //項目の追加により、既存レコード削除の可能性がある為救済処置
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                LabeledDateFurikomibi.Focus();
                return;
            }
            PelrinixInquiryTable.ViewMain.TabStop = true;
            UpdateMeisaisu(); //この処置は「対象データ件数が0件じゃないのに、明細数表示が消える画像処理問題」の一時処置です

            // Focus moves to the tree of accounts once data is loaded.
            PelrinixInquiryTable.TreeView.Focus();
        }

        /// <summary>
        /// ツリーのノードが選択された時に呼ばれます
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each node selection rebuilds m_DisplayEntity, the grid and the footer for that
            // account.
            UpdateViewData();
        }

        /// <summary>
        /// セルにデータをバインドします
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            BES6700 tmpBe = new BES6700();
            TormetoRowCell tmpCell = new TormetoRowCell(args.Name);
            // The grid asks for each cell by name and row index, and the index goes straight into
            // m_DisplayEntity. A Shitei row supplies check, bank code and name, deposit type,
            // payee code with corporate number, and sender fee. A Furikomiten row supplies branch
            // name, account number, transfer name and amounts. Each payment therefore shows on two
            // grid lines.
            tmpBe = this.m_DisplayEntity[args.RowIndex];

            // Any other kind of row, such as the Kei total row, leaves every cell blank; the total
            // appears in the footer instead.
            if (tmpBe.DataKubun != BES6700.DataKubunType.Shitei && tmpBe.DataKubun != BES6700.DataKubunType.Furikomiten)
            {
                return;
            }

            if (args.Name == "CheckCell" && tmpBe.DataKubun == BES6700.DataKubunType.Shitei)
            {
                args.NewValue = tmpBe.CheckMark;
            }

            if (args.Name == "KinyuKikanCodeCell" && tmpBe.DataKubun == BES6700.DataKubunType.Shitei)
            {
                if (String.IsNullOrEmpty(tmpBe.KinyukikanCode))
                {
                    // With no bank code, the dash still comes after four spaces. Example: code
                    // 0001 and store 123 give "0001-123", and no code gives "    -123".
                    args.NewValue = "    -" + tmpBe.MiseBango;
                }
                else
                {
                    args.NewValue = tmpBe.KinyukikanCode + "-" + tmpBe.MiseBango;
                }
            }

            if (args.Name == "KinyuKikanMeiCell")
            {
                if (tmpBe.DataKubun == BES6700.DataKubunType.Shitei)
                {
                    args.NewValue = tmpBe.KinyukikanMei;
                }
                else if (tmpBe.DataKubun == BES6700.DataKubunType.Furikomiten)
                {
                    args.NewValue = tmpBe.ShitenMei;
                }
            }

            if (args.Name == "YokinSyumokuCell")
            {
                if (tmpBe.DataKubun == BES6700.DataKubunType.Shitei)
                {
                    args.NewValue = tmpBe.YokinSyumokuMei;
                }
                else if (tmpBe.DataKubun == BES6700.DataKubunType.Furikomiten)
                {
                    args.NewValue = tmpBe.KozaBango;
                }
            }

            if(args.Name == "ShiharaisakiMeiCell")
            {
                if (tmpBe.DataKubun == BES6700.DataKubunType.Shitei)
                {
                    // The payee code is formatted by KomokuEdit and its trailing spaces are
                    // removed. The corporate number is then appended with no separator.
                    string inTmpCode = KomokuEdit.EditCode(KomokuID.ShiharaisakiCoed, this.ReportController.SysInfo, tmpBe.ShiharaisakiCode).TrimEnd();
                    args.NewValue = inTmpCode + tmpBe.ShiharaisakiHojinBango;
                }
                else if (tmpBe.DataKubun == BES6700.DataKubunType.Furikomiten)
                {
                    args.NewValue = tmpBe.FurikomisakiMei;
                }
            }

            if (args.Name == "FurikomiKingakuCell" && tmpBe.DataKubun == BES6700.DataKubunType.Furikomiten)
            {
                args.NewValue = ClTool.GetDisplayString(tmpBe.FurikomiKingaku, Digit.Yen, NumericEditType.Suffix, false, false);
            }

            //先方・当方手数料
            if(args.Name == "TesuryoCell")
            {
                // Only one fee shows per payment. A Shitei row shows the sender fee when
                // IsTohoFutan is false, and a Furikomiten row shows the receiver fee when it is
                // true, so the fee lands on the line that matches who bears it.
                if (tmpBe.DataKubun == BES6700.DataKubunType.Shitei)
                {
                    //先方手数料
                    if (tmpBe.IsTohoFutan == false)
                    {
                        args.NewValue = ClTool.GetDisplayString(tmpBe.SenpoFutan, Digit.Yen, NumericEditType.Suffix, false, false);
                    }

                }
                else if (tmpBe.DataKubun == BES6700.DataKubunType.Furikomiten)
                {
                    //当方手数料
                    if (tmpBe.IsTohoFutan == true)
                    {
                        args.NewValue = ClTool.GetDisplayString(tmpBe.TohoFutan, Digit.Yen, NumericEditType.Suffix, false, false);
                    }
                }
            }

            if (args.Name == "GokeiCell" && tmpBe.DataKubun == BES6700.DataKubunType.Furikomiten)
            {
                // A trailing asterisk marks a total whose IsTesuryoSagaku flag is set;
                // GetRowCopyData adds the same mark to copied text.
                if (tmpBe.IsTesuryoSagaku == true)
                {
                    args.NewValue = ClTool.GetDisplayString(tmpBe.Gokei, Digit.Yen, NumericEditType.Suffix, false, false) + "*";
                }
                else
                {
                    args.NewValue = ClTool.GetDisplayString(tmpBe.Gokei, Digit.Yen, NumericEditType.Suffix, false, false);
                }

            }

            if (args.Name == "FurikomiCell" && tmpBe.DataKubun == BES6700.DataKubunType.Furikomiten)
            {
                args.NewValue = ClTool.GetDisplayString(tmpBe.Furikomi, Digit.Yen, NumericEditType.Suffix, false, false);
            }

            if (args.Name == "SonotaCell" && tmpBe.DataKubun == BES6700.DataKubunType.Furikomiten)
            {
                args.NewValue = ClTool.GetDisplayString(tmpBe.Sonota, Digit.Yen, NumericEditType.Suffix, false, false);
            }
        }

        /// <summary>
        /// ユーザーがビューの列幅を変更した時
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // Base handling runs first; the extra handling below covers the fixed column's stacked
            // cells.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView view = PelrinixInquiryTable.ViewMain;
            // Dragging the fixed column's edge in the body changes only its last cell, the payee
            // cell, in both head and body. The cells before it keep their widths.
            if (e.ResizedTarget == ResizedTarget.Body && e.TargetName == "KoteiColumn")
            {
                //大分類続き列
                TormetoColumn column = view.HeadColumns[e.TargetName];
                // If the new width would fall below MinColumnWidth, the increase is reset so the
                // cell ends up 5 wide. Example: a width of 40 shrunk by 50 gives an IncreasedWidth
                // of -35 and a width of 5.
                if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (column.Cells[column.Cells.Count - 1].TextWidth - 5);
                }

                TormetoCell cell;
                cell = column.Cells[column.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;


                // The same, possibly clamped, increase is applied to the body's last cell, so head
                // and body stay aligned.
                column = view.BodyColumns[e.TargetName];
                cell = column.Cells[column.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
                return;
            }
            // For a header drag, the head adjustment runs first because it may clamp
            // e.IncreasedWidth. The body and footer adjustments then receive the clamped value
            // through the same e.
            if (e.ResizedTarget == ResizedTarget.Header)
            {
                //見出し部
                AdjustColumnResizeHeader(view.HeadColumns["KoteiColumn"], e);

                //明細部
                TormetoColumn body = view.BodyColumns["KoteiColumn"];
                AdjustColumnResize(body, e);

                //フッタ部
                AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
            }
        }

        /// <summary>
        /// 条件表示
        /// </summary>
        public override void ShowCondition()
        {
            // Reloads the saved condition into the inputs, then reapplies the stored widths to the
            // grid and the splitter.
            this.InitializeFormItemValues();
            this.SetColWidths();
        }


        /// <summary>
        /// ビジネスエラー時のハンドルメソッド
        /// </summary>
        protected override void DisplayConstraintError(object obj)
        {
            // Base handling runs for every error object. The business-error display is added only
            // when the object is this report's result type; any other object returns after the
            // base call.
            base.DisplayConstraintError(obj);
            BusinessEntityResult<List<BES6700>> entityResult = obj as BusinessEntityResult<List<BES6700>>;

            if (entityResult == null)
                return;

            base.ShowBusinessError(entityResult);
        }

        /// <summary>
        /// 行コピー時の見出しデータ取得メソッド
        /// </summary>
        protected override List<string> GetRowCopyHeaderList()
        {
            // Builds one header label per copied body cell. Header cells sharing a name collapse
            // into one combined label, added the first time that name is met. When every column
            // has a width, the list runs: check, bank code, bank/branch, deposit/account, payee,
            // transfer amount, fees, total, and the two configurable columns.
            List<string> headerList = new List<string>();

            bool hasKinyuKikanMeiWrited = false;
            bool hasYokinSyumokuWrited = false;
            bool hasTesuryoWrited = false;

            foreach (TormetoColumn column in PelrinixInquiryTable.ViewMain.HeadColumns)
            {
                // Columns with zero width are left out of the copy header altogether.
                if (column.TextWidth != 0)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        if (cell.CellStyle.FixText != null)
                        {
                            // The check header text is blank. Adding it after SpaceRegex removal
                            // still reserves a place in the list for the check data.
                            if (cell.Name == "CheckCell")
                            {
                                headerList.Add(this.SpaceRegex.Replace(cell.CellStyle.FixText, string.Empty));
                            }
                            else if (cell.Name == "KinyuKikanMeiCell")
                            {
                                //金融機関名と支店名を連結させる
                                if (hasKinyuKikanMeiWrited == false)
                                {
                                    headerList.Add("金融機関名／支店名");
                                    hasKinyuKikanMeiWrited = true;
                                }
                            }
                            else if (cell.Name == "YokinSyumokuCell")
                            {
                                //預金種目と口座番号を連結させる
                                if (hasYokinSyumokuWrited == false)
                                {
                                    headerList.Add("預金種目／口座番号");
                                    hasYokinSyumokuWrited = true;
                                }

                            }
                            else if (cell.Name == "TesuryoCell")
                            {
                                //先方手数料と当方手数料を連結させる
                                if (hasTesuryoWrited == false)
                                {
                                    headerList.Add("先方／当方手数料");
                                    hasTesuryoWrited = true;
                                }

                            }
                            else
                            {
                                // Headers not paired above, such as the bank code, payee and
                                // amount columns, are copied as their text with spaces removed by
                                // SpaceRegex.
                                headerList.Add(this.SpaceRegex.Replace(cell.CellStyle.FixText, string.Empty));
                            }

                        }
                    }
                }
            }
            return headerList;
        }

        /// <summary>
        /// 行コピー時の明細データ取得メソッド
        /// </summary>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Starts from the base values and replaces entries by position: i walks
            // targetCellNames and rowCopyDataList together. Only entries the base filled with
            // non-blank text are replaced, so cells the grid shows empty stay empty.
            List<string> rowCopyDataList = base.GetRowCopyData(rowIndex, targetCellNames);
            BES6700 be = new BES6700();
            // rowIndex is used directly into m_DisplayEntity, the same list DemandCellData reads.
            be = this.m_DisplayEntity[rowIndex];
            int i = 0;

            foreach (string cellName in targetCellNames)
            {
                if (!string.IsNullOrEmpty(rowCopyDataList[i].Trim()))
                {
                    switch (cellName)
                    {
                        case "CheckCell":
                            if (be.DataKubun != BES6700.DataKubunType.Shitei)
                            {
                                break;
                            }
                            rowCopyDataList[i] = be.CheckMark;
                            break;
                        case "KinyuKikanCodeCell":
                            if (be.DataKubun != BES6700.DataKubunType.Shitei)
                            {
                                break;
                            }
                            string strKinyukikanCode;
                            if (string.IsNullOrEmpty(be.KinyukikanCode))
                            {
                                // Blank parts become runs of spaces so the dash stays in place.
                                // Example: code 0005 with no store number gives "0005-" followed
                                // by three spaces.
                                strKinyukikanCode = "    ";
                            }
                            else
                            {
                                strKinyukikanCode = be.KinyukikanCode;
                            }
                            string strMiseBango;
                            if (string.IsNullOrEmpty(be.MiseBango))
                            {
                                strMiseBango = "   ";
                            }
                            else
                            {
                                strMiseBango = be.MiseBango;
                            }
                            rowCopyDataList[i] = strKinyukikanCode + "-" + strMiseBango;
                            break;
                        case "KinyuKikanMeiCell":
                            if (be.DataKubun == BES6700.DataKubunType.Shitei)
                            {
                                rowCopyDataList[i] = be.KinyukikanMei;
                            }
                            else if (be.DataKubun == BES6700.DataKubunType.Furikomiten)
                            {
                                rowCopyDataList[i] = be.ShitenMei;
                            }
                            break;
                        case "YokinSyumokuCell":
                            if (be.DataKubun == BES6700.DataKubunType.Shitei)
                            {
                                rowCopyDataList[i] = be.YokinSyumokuMei;
                            }
                            else if (be.DataKubun == BES6700.DataKubunType.Furikomiten)
                            {
                                rowCopyDataList[i] = be.KozaBango;
                            }
                            break;
                        case "ShiharaisakiMeiCell":
                            if (be.DataKubun == BES6700.DataKubunType.Shitei)
                            {
                                string inTmpCode = KomokuEdit.EditCode(KomokuID.ShiharaisakiCoed, this.ReportController.SysInfo, be.ShiharaisakiCode).TrimEnd();
                                rowCopyDataList[i] = inTmpCode + be.ShiharaisakiHojinBango;
                            }
                            else if (be.DataKubun == BES6700.DataKubunType.Furikomiten)
                            {
                                rowCopyDataList[i] = be.FurikomisakiMei;
                            }
                            break;
                        case "FurikomiKingakuCell":
                            if (be.DataKubun == BES6700.DataKubunType.Furikomiten)
                            {
                                // Copied amounts use GetCopyValueString rather than the display
                                // formatting used in the grid.
                                rowCopyDataList[i] = ClTool.GetCopyValueString(be.FurikomiKingaku, Digit.Yen);
                            }
                            break;
                        case "TesuryoCell":
                            // Same fee rule as DemandCellData: the sender fee on a Shitei row when
                            // IsTohoFutan is false, and the receiver fee on a Furikomiten row when
                            // it is true.
                            if (be.DataKubun == BES6700.DataKubunType.Shitei)
                            {
                                //先方手数料
                                if (be.IsTohoFutan == false)
                                {
                                    rowCopyDataList[i] = ClTool.GetCopyValueString(be.SenpoFutan, Digit.Yen);
                                }
                            }
                            else if(be.DataKubun == BES6700.DataKubunType.Furikomiten)
                            {
                                //当方手数料
                                if (be.IsTohoFutan == true)
                                {
                                    rowCopyDataList[i] = ClTool.GetCopyValueString(be.TohoFutan, Digit.Yen);
                                }

                            }
                            break;
                        case "GokeiCell":
                            if (be.DataKubun == BES6700.DataKubunType.Furikomiten)
                            {
                                if (be.IsTesuryoSagaku == true)
                                {
                                    // The asterisk for IsTesuryoSagaku is kept in copied text, as
                                    // in the grid.
                                    rowCopyDataList[i] = ClTool.GetCopyValueString(be.Gokei, Digit.Yen) + "*";
                                }
                                else
                                {
                                    rowCopyDataList[i] = ClTool.GetCopyValueString(be.Gokei, Digit.Yen);
                                }
                            }
                            break;
                        case "FurikomiCell":
                            if (be.DataKubun == BES6700.DataKubunType.Furikomiten)
                            {
                                rowCopyDataList[i] = ClTool.GetCopyValueString(be.Furikomi, Digit.Yen);
                            }
                            break;
                        case "SonotaCell":
                            if (be.DataKubun == BES6700.DataKubunType.Furikomiten)
                            {
                                rowCopyDataList[i] = ClTool.GetCopyValueString(be.Sonota, Digit.Yen);
                            }
                            break;
                    }
                }
                i++;
            }

            return rowCopyDataList;
        }

        /// <summary>
        /// ダイヤログキーの押下キーを取得
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Splits the key into its key code and its modifiers, so Shift can be tested apart
            // from the key itself.
            Keys keyCode = (keyData & Keys.KeyCode);
            Keys keyValue = (keyData & Keys.Modifiers);
            if ( // Tab
                 (keyValue != Keys.Shift && keyCode == Keys.Tab) ||
                 // Enter
                 (keyValue != Keys.Shift && keyCode == Keys.Return) ||
                 // →
                 keyCode == Keys.Right || keyCode == Keys.Down)
            {
                // Forward moves turn on warnings for the next ValidateKozaCode. The Validating2
                // handlers overwrite the flag from their own trigger.
                IsValidate = true;
            }
            else if (
                // Shift + Tab
                 (keyValue == Keys.Shift && keyCode == Keys.Tab) ||
                // Shift + Enter
                 (keyValue == Keys.Shift && keyCode == Keys.Return) ||
                // ←
                 (keyCode == Keys.Left || keyCode == Keys.Up))
            {

                // Backward moves turn warnings off, so leaving a box backwards does not show the
                // not-registered message.
                IsValidate = false;
            }

            // Keys matching neither condition leave IsValidate unchanged; base handling always
            // runs afterwards.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// リストプレビュー
        /// </summary>
        protected override void OnFilePreview()
        {
            // Each step returns early on failure: permission, input check, copying the inputs into
            // CurrentCondition, setting the output properties, then preview. The properties are
            // set only after CurrentCondition holds the screen values.
            if ( ! this.ReportController.HasPermission(PelrinixPermTypes.Output) )
                return;

            // 集計対象期間入力検証
            if ( ! ValidateFormItemValues() )
                return;

            // 画面内容の取得
            RetrieveFormItemValues();

            // プロパティ情報の値出力
            this.ReportController.SetOutputConditionProp();

            // プレビューする
            this.ReportController.ShowPreviewDialog(this);
        }

        /// <summary>
        /// リスト印刷
        /// </summary>
        protected override void OnFilePrint()
        {
            // Same sequence as preview, ending in the output condition dialog with paper as the
            // output method.
            if ( ! this.ReportController.HasPermission(PelrinixPermTypes.Output) )
                return;

            // 集計対象期間入力検証
            if ( ! ValidateFormItemValues() )
                return;

            // 画面内容の取得
            RetrieveFormItemValues();

            // プロパティ情報の値出力
            this.ReportController.SetOutputConditionProp();

            this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.Paper);
        }

        /// <summary>
        /// リストのPDF出力（印刷と同じ検証と出力条件の用意の後、出力先をPDFにして出力条件画面を開く）
        /// </summary>
        protected override void OnFilePdf()
        {
            // Same checks and preparation as print, with base.OnFilePdf opening the output step.
            if ( ! this.ReportController.HasPermission(PelrinixPermTypes.Output) )
                return;

            if ( ! ValidateFormItemValues() )
                return;

            RetrieveFormItemValues();

            this.ReportController.SetOutputConditionProp();

            base.OnFilePdf();
        }

        /// <summary>
        /// 帳票の印刷設定
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            // プロパティ情報の値出力
            this.ReportController.SetOutputConditionProp();

            // 基本動作
            base.OnFilePrintSetting();
        }


        /// <summary>
        /// Widens one named header cell and moves the cells after it. In the fixed column, the
        /// stacked label cells keep the position and width of the blank cell beneath them.
        /// </summary>
        private void AdjustColumnResizeHeader(TormetoColumn column, ColumnUserResizedEventArgs e)
        {
            TormetoCell cell = column.Cells[e.TargetName];
            int index = column.Cells.IndexOf(cell);

            //最小幅を下回らないように調整
            if (cell.TextWidth + e.IncreasedWidth < MinColumnWidth)
            {
                // The clamped increase is written back into e, so callers that pass the same e on
                // afterwards use it.
                e.IncreasedWidth = -1 * (cell.TextWidth - MinColumnWidth);
            }

            // The column grows by the same amount as the cell, so the column width stays the sum
            // of its cells.
            column.TextWidth += e.IncreasedWidth;

            cell.TextWidth += e.IncreasedWidth;
            // x is the new right edge of the resized cell; the following cells are placed from
            // there.
            float x = cell.TextLocation.X + cell.TextWidth;

            //固定列かどうかで処理が異なる。
            if (column.Name == "KoteiColumn")
            {
                for (int i = index + 1; i < column.Cells.Count; i++)
                {
                    // Cells 3 and 6 are the upper labels and copy x and width from the blank cell
                    // just before them. Cells 4 and 7 are the lower labels and copy from two cells
                    // back, at y = 1. Neither advances x. Example: check widened from 30 to 40
                    // with a code width of 60 puts cell 1 at 40 and cell 2 at 100.
                    if (i == 3 || i == 6)//1列目
                    {
                        column.Cells[i].TextLocation = new PointF(column.Cells[i - 1].TextLocation.X, 0);
                        column.Cells[i].TextWidth = column.Cells[i - 1].TextWidth;
                    }
                    else if (i == 4 || i == 7)//2列目
                    {
                        column.Cells[i].TextLocation = new PointF(column.Cells[i - 2].TextLocation.X, 1);
                        column.Cells[i].TextWidth = column.Cells[i - 2].TextWidth;
                    }
                    else
                    {
                        column.Cells[i].TextLocation = new PointF(x, 0);
                        x = x + column.Cells[i].TextWidth;
                    }
                }
            }
            else
            {
                for (int i = index + 1; i < column.Cells.Count; i++)
                {
                    column.Cells[i].TextLocation = new PointF(x, 0);
                    x = x + column.Cells[i].TextWidth;
                }
            }
        }

        /// <summary>
        /// Looks up the account code through the controller. On success it writes code and name
        /// into the From or To side and caches them in LocalKozaCode and LocalKozaMei, which the
        /// Validating2 and refer handlers compare against to skip repeat lookups.
        /// </summary>
        private bool ValidateKozaCode(string newValue, bool isSakuin, bool isFrom)
        {
            //会社口座コード取得
            BEBankAccount be = this.ReportController.GetKaisyaKoza(0, newValue, this.Text, isFrom);

            if (be == null)
            {
                // On failure, the code box goes back to the last code that passed, and the name
                // box keeps its text.
                if (isFrom == true)
                {
                    this.RangeCodeSetKoza.FromCodeText = this.ReportController.LocalKozaCodeFrom;
                }
                else
                {
                    this.RangeCodeSetKoza.ToCodeText = this.ReportController.LocalKozaCodeTo;
                }

                if (IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}が未登録です。", "会社口座コード"), this.ReportController.Caption);
                }
                return false;
            }
            else
            {
                if (isFrom == true)
                {
                    this.RangeCodeSetKoza.FromCodeText = be.Code;
                    // The name is cut with GetSubString using MaxNameLength - 1 (32 with the
                    // designer's 33). The cache stores the cut text, so a cached name equals what
                    // the box shows.
                    this.RangeCodeSetKoza.FromNameText = TORMETO.BaseFramework.StringTool.GetSubString(be.Name, 0, this.RangeCodeSetKoza.MaxNameLength - 1);

                    this.ReportController.LocalKozaCodeFrom = be.Code;
                    this.ReportController.LocalKozaMeiFrom = this.RangeCodeSetKoza.FromNameText;
                }
                else
                {
                    this.RangeCodeSetKoza.ToCodeText = be.Code;
                    this.RangeCodeSetKoza.ToNameText = TORMETO.BaseFramework.StringTool.GetSubString(be.Name, 0, this.RangeCodeSetKoza.MaxNameLength - 1);

                    this.ReportController.LocalKozaCodeTo = be.Code;
                    this.ReportController.LocalKozaMeiTo = this.RangeCodeSetKoza.ToNameText;
                }
            }
            return true;
        }

        #region 会社口座
        //会社口座
        private void RangeCodeSetKoza_ClickFromReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the bank lookup for the From refer button; the chosen entry's KozaCode is used
            // as the account code.
            PelrinixRefResult<BESakuinBank> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBank(this, RangeCodeSetKoza.FromReferButton);

            // Cancelling the dialog or getting no target sets e.Cancel.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Picking the code already cached returns without a lookup and without cancelling.
                if (this.ReportController.LocalKozaCodeFrom == result.Target.KozaCode) return;

                //入力検証を行う
                if (ValidateKozaCode(result.Target.KozaCode, true, true) == false)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void RangeCodeSetKoza_FromCodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing spaces are trimmed before comparing with the cache, so a padded code
            // matches its cached form.
            string inValue = RangeCodeSetKoza.FromCodeText.TrimEnd();

            // Only a Validating2 raised while editing can warn and cancel; other triggers validate
            // silently.
            if (e.Trigger == ValidatingTrigger.Editing)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            if (inValue == "")
            {
                // An empty box clears the name and the cached code and name for the From side.
                this.ReportController.LocalKozaCodeFrom = "";
                this.RangeCodeSetKoza.FromNameText = "";
                this.ReportController.LocalKozaMeiFrom = "";
                IsValidate = false;
                return;
            }

            // A code equal to the cache only restores the cached name and skips the lookup.
            if (this.ReportController.LocalKozaCodeFrom == inValue)
            {
                RangeCodeSetKoza.FromNameText = this.ReportController.LocalKozaMeiFrom;
                IsValidate = false;
                return;
            }

            if (ValidateKozaCode(inValue, false, true) == false)
            {
                if (IsValidate)
                {
                    e.Cancel = true;
                }
            }
            // IsValidate is reset, so the next lookup runs without warnings unless a key press or
            // an edit sets it again.
            IsValidate = false;
            return;
        }

        //会社口座
        private void RangeCodeSetKoza_ClickToReferButton2(object sender, CancelEventArgs e)
        {
            // Mirrors the From refer handler, using the To button and the LocalKozaCodeTo cache.
            PelrinixRefResult<BESakuinBank> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBank(this, RangeCodeSetKoza.ToReferButton);

            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                if (this.ReportController.LocalKozaCodeTo == result.Target.KozaCode) return;

                //入力検証を行う
                if (ValidateKozaCode(result.Target.KozaCode, true, false) == false)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Mirrors FromCodeTextValidating2 for the To box and its LocalKozaCodeTo and
        /// LocalKozaMeiTo cache.
        /// </summary>
        private void RangeCodeSetKoza_ToCodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            string inValue = RangeCodeSetKoza.ToCodeText.TrimEnd();

            if (e.Trigger == ValidatingTrigger.Editing)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            if (inValue == "")
            {
                this.ReportController.LocalKozaCodeTo = "";
                this.RangeCodeSetKoza.ToNameText = "";
                this.ReportController.LocalKozaMeiTo = "";
                IsValidate = false;
                return;
            }

            if (this.ReportController.LocalKozaCodeTo == inValue)
            {
                RangeCodeSetKoza.ToNameText = this.ReportController.LocalKozaMeiTo;
                IsValidate = false;
                return;
            }

            if (ValidateKozaCode(inValue, false, false) == false)
            {
                if (IsValidate)
                {
                    e.Cancel = true;
                }
            }
            IsValidate = false;
            return;
        }
        #endregion

        /// <summary>
        /// 列の幅を所定の値に戻します
        /// </summary>
        protected override void OnRestoreWidth()
        {
            // The base restores the stored widths first. The fixed header column's positions are
            // then recomputed, because its stacked cells do not simply sit left to right.
            base.OnRestoreWidth();
            TormetoColumn column = PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"];
            // x starts at the first cell's current left edge and advances only past the cells that
            // are not stacked labels.
            float x = column.Cells[0].TextLocation.X;

            for (int i = 0; i < column.Cells.Count; i++)
            {
                //1列目
                if (i == 3 || i == 6)
                {
                    // Example: check 30, code 60 and a blank bank cell of 120 put cells 0 to 2 at
                    // x 0, 30 and 90. Cells 3 and 4 both sit at 90 with width 120, and cell 5
                    // starts at 210.
                    column.Cells[i].TextWidth = column.Cells[i - 1].TextWidth;
                    column.Cells[i].TextLocation = new PointF(column.Cells[i - 1].TextLocation.X, 0);
                }
                //2列目
                else if (i == 4 || i == 7)
                {
                    column.Cells[i].TextWidth = column.Cells[i - 2].TextWidth;
                    column.Cells[i].TextLocation = new PointF(column.Cells[i - 2].TextLocation.X, 1);
                }
                else
                {
                    column.Cells[i].TextLocation = new PointF(x, 0);
                    x = x + column.Cells[i].TextWidth;
                }
            }
        }
    }
}
