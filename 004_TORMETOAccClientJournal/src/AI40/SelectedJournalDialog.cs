/*
 * Shows a dialog that lists received deal records on the left and shows the journal lines of the
 * selected one in a grid on the right. The list columns and the cell texts both follow
 * m_BEDealItemSettings in the same order, with one row per entry of m_BEDealDatas. A selection
 * change starts SelectedViewWorker, whose DoWork passes the chosen record and ViewDocument to
 * Controller.GetInputSlip. The completion handler then rebuilds the grid, which pulls each cell
 * through ViewDenp_DemandCellData from ViewDocument's SelectedJournalDialog list and lookup
 * dictionaries. If the selection changes while a load is running, m_IsMultiplyGettingData makes
 * the completion handler restart the load for the latest selectedIndex instead of drawing the old
 * result.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Report.OutputControllers.OperatingIncomeAndExpense;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ResourceManager = TORMETO.Acc.ClCommon.ResourceManager;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// 検索仕訳選択ダイアログ
    /// </summary>
    public partial class SelectedJournalDialog : TormetoDialog
    {
        /// <summary>
        /// Entry names under the program's profile section for the saved window position and size;
        /// LoadSettings and SaveSettings read and write the same two keys, so renaming one loses
        /// the stored value.
        /// </summary>
        private static class ProfileKey
        {
            public const string Location = "SelectJournalWindowLocation";
            public const string WindowSize = "SelectJournalWindowSize";
        }

        /// <summary>
        /// 入力を表示するビューコンテナを管理するマネージャ。
        /// </summary>
        private ViewDenpManager m_ViewDenpManager;

        /// <summary>
        /// 伝票表示形式。
        /// </summary>
        private DisplaySlipStyle m_DisplaySlipStyle;

        /// <summary>
        /// 管理者仕訳受信で取得した仕訳データ。
        /// </summary>
        private List<BEDealData> m_BEDealDatas;

        /// <summary>
        /// 管理者仕訳受信設定一覧
        /// </summary>
        private List<BEDealItemSetting> m_BEDealItemSettings;

        /// <summary>
        /// 連続取得中フラグ
        /// </summary>
        private bool m_IsMultiplyGettingData;

        /// <summary>
        /// レポートコントローラ
        /// </summary>
        private ReportController Controller { get; set; }

        /// <summary>
        /// ViewDocument
        /// </summary>
        private ViewDocument ViewDocument { get; set; }

        /// <summary>
        /// 部門管理モードかどうか。
        /// </summary>
        private Boolean IsDisplayManageMode { get { return Controller.GetBuManageMode != BuManageMode.NotManage; } }

        #region 内部取引の画像

        /// <summary>
        /// ビューコンテナに内部取引の画像を表示するためのリスト。
        /// </summary>
        private ImageList InTranImageList { get; set; }

        /// <summary>
        /// 内部取引の画像の開始インデックス。
        /// </summary>
        private int InTranIconStartIndex { get; set; }

        /// <summary>
        /// ビューコンテナ内で選択している行の位置
        /// </summary>
        private int selectedIndex = 0;
        #endregion

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="reportController">レポートコントローラ</param>
        /// <param name="viewDocument">ViewDocument</param>
        /// <param name="displaySlipStyle">伝票表示スタイル。</param>
        /// <param name="bEDealDatas">仕訳データ一覧</param>
        /// <param name="beDealItemSettings">仕訳データ表示設定一覧</param> 
        /// <param name="referenceMaster">参照マスタ</param> 
        internal SelectedJournalDialog(ReportController reportController, ViewDocument viewDocument, DisplaySlipStyle displaySlipStyle, List<BEDealData> bEDealDatas, List<BEDealItemSetting> beDealItemSettings, IReferenceMaster referenceMaster)
        {
            // Must run first so the designer-created controls exist before the initializers below
            // touch them.
            InitializeComponent();

            // Controller and ViewDocument are set before InitializeViewDenp, which reads
            // Controller.XComp and ViewDocument.SelectedJournalDialogInputSlipDataList.
            this.Controller = reportController;
            this.ViewDocument = viewDocument;

            this.m_DisplaySlipStyle = displaySlipStyle;

            // Both lists must be in place before InitializeListViewSelectedJournal, which builds
            // columns from the settings and one row per deal.
            this.m_BEDealDatas = bEDealDatas;
            this.m_BEDealItemSettings = beDealItemSettings;

            this.m_IsMultiplyGettingData = false; // 連続取得せず

            // Created before InitializeInTranImage, which clears and refills it; its indexes are
            // what GetInTranImageIndex hands to the grid's InTran cells.
            this.InTranImageList = new ImageList(new Container());
            // Overrides the designer value of 40 for the manager-name label, because this line
            // runs after InitializeComponent.
            this.MgrNameLabel.MaxTextLength = 41;
            this.InitializeListViewSelectedJournal();
            this.InitializeViewDenp();
            this.InitializeInTranImage();

            // CancelAsync in the selection handler throws InvalidOperationException unless this is
            // true.
            this.SelectedViewWorker.WorkerSupportsCancellation = true; //非同期処理を中止可能
        }

        /// <summary>
        /// ダイアログ表示イベント。
        /// </summary>
        /// <param name="e">イベントパラメータ。</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Position and size are restored before the splitter, so the stored splitter distance
            // is applied to the restored window size.
            this.LoadSettings();

            // Controller keeps the splitter distance between openings of the dialog; zero means
            // nothing is stored yet, which leaves the designer value of 280.
            if (Controller.SelectJournalSplitterDistance != 0)
            {
                this.SplitContainer.SplitterDistance = this.Controller.SelectJournalSplitterDistance;
            }
        }

        /// <summary>
        /// ダイアログを閉じる直前に発生するイベント。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Position and size go to the profile before base.OnClosing runs, while the splitter
            // distance is kept in Controller rather than the profile.
            this.SaveSettings();

            this.Controller.SelectJournalSplitterDistance = this.SplitContainer.SplitterDistance;

            base.OnClosing(e);
        }

        /// <summary>
        /// 保存されている設定を読み込みます
        /// </summary>
        private void LoadSettings()
        {
            // The profile is opened for each call and disposed by the using block; both entries
            // live in a section named by the program id.
            using (var settings = ProfileSettings.CreateRoamingUserProfile(Controller.ClientInfo))
            {
                //ウィンドウの位置・サイズ情報を取得
                var Section = settings.Sections[Controller.ClientInfo.ProgramId];
                // The current Location is the fallback when no position is stored.
                this.Location = Section.Entries[ProfileKey.Location].GetDpiPoint(this.Location);
                // The fallback size of 1242 by 314 is scaled for DPI and matches the designer
                // MinimumSize.
                this.Size = Section.Entries[ProfileKey.WindowSize].GetDpiSize(ControlTool.GetSizeByDpi(new Size(1242, 314)));
            }
        }

        /// <summary>
        /// 仕訳選択ダイアログの位置、サイズを保存する
        /// </summary>
        private void SaveSettings()
        {
            using (var settings = ProfileSettings.CreateRoamingUserProfile(Controller.ClientInfo))
            {
                //ウィンドウの位置・サイズ情報を保存
                var Section = settings.Sections[Controller.ClientInfo.ProgramId];
                Section.Entries[ProfileKey.Location].SetDpiPoint(this.Location);
                // Bounds.Size is the outer window size, the same measure that LoadSettings assigns
                // back to Size.
                Section.Entries[ProfileKey.WindowSize].SetDpiSize(this.Bounds.Size);
                // Save is called inside the using block, before the profile object is disposed.
                settings.Save();
            }
        }

        /// <summary>
        /// ListViewのColumnWidthを取得する
        /// </summary>
        /// <returns>ListViewのColumnWidth</returns>
        private Dictionary<string, int> ListViewColumnWidth()
        {
            // Default pixel widths keyed by DealDataColName; a new dictionary is built on each
            // call, and names not listed here end up with width 0 in
            // InitializeListViewSelectedJournal.
            return new Dictionary<string, int>
            {
                {"Date", 160},
                {"ImportDateTime", 160},
                {"Customer", 230},
                {"Money", 180},
                {"IncomeExpenditureType", 100},
                {"Bu", 150},
                {"Item", 120},
                {"Number", 120},
                {"Summary" ,260},
                {"URL"    ,180},
                {"Text1"  ,180},
                {"Text2"  ,180},
                {"Text3"  ,180},
                {"Text4"  ,180},
                {"Text5"  ,180},
                {"Number1",180},
                {"Number2",180},
                {"Number3",180},
                {"Number4",180},
                {"Number5",180},
                {"RegistrationNumber",180},
                {"Source" ,180},
            };
        }

        /// <summary>
        /// 選択仕訳一覧のビューを初期化します。
        /// </summary>
        private void InitializeListViewSelectedJournal()
        {
            // One column per setting, keyed by DealDataColName and titled by Name, in list order;
            // CreateListViewItem walks the same list in the same order so its strings line up with
            // these columns.
            m_BEDealItemSettings.ForEach(dealItem =>
            {
                int width = 0;
                // TryGetValue sets width to 0 on a miss, so "Summary" gets 260 while a name absent
                // from ListViewColumnWidth gets a zero-width column.
                ListViewColumnWidth().TryGetValue(dealItem.DealDataColName, out width);
                this.ListViewSelectedJournal.Columns.Add(dealItem.DealDataColName, dealItem.Name, width);
            });

            // Deferred query; ToArray below runs CreateListViewItem once per deal in m_BEDealDatas
            // order, so a row's Index equals the index that GetDealData uses into m_BEDealDatas.
            IEnumerable<ListViewItem> items = m_BEDealDatas.Select(entry =>
            {
                return CreateListViewItem(entry);
            });

            this.ListViewSelectedJournal.Items.AddRange(items.ToArray());

            // Preselects the first row; the designer wires selection changes to
            // ListViewSelectedJournal_SelectedIndexChanged, which loads that deal's journal lines.
            if (this.ListViewSelectedJournal.Items.Count > 0)// データは必ず一つ以上存在
            {
                this.ListViewSelectedJournal.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Formats a date by the company's calendar mode: every mode other than Seireki uses the
        /// wareki pattern, and Seireki uses the four-digit-year pattern.
        /// </summary>
        private string DateStyleChange(IntDate intDate)
        {
            if (Controller.XComp.Comp.KoyomiMode != KoyomiMode.Seireki)
            {
                return intDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
            }
            return intDate.ToSeirekiString("{0,4:yyyy}年{0,2:%M}月{0,2:%d}日");
        }

        /// <summary>
        /// Maps Income and Expenditure to their labels; None and any value not listed give an empty
        /// string.
        /// </summary>
        public string GetIncomeExpenditureType(IncomeExpenditureType value)
        {
            var text = string.Empty;

            switch (value)
            {
                case IncomeExpenditureType.None:
                    text = string.Empty;

                    break;

                case IncomeExpenditureType.Income:
                    text = "収入";
                    break;

                case IncomeExpenditureType.Expenditure:
                    text = "支出";
                    break;
            }

            return text;
        }

        /// <summary>
        /// ListViewに表示する文字列の配列からListViewItemを生成します。
        /// </summary>
        private ListViewItem CreateListViewItem(BEDealData dealData)
        {
            // One string per setting; the first becomes the item text and the rest its subitems,
            // matching the column order built earlier.
            var items = new List<string>();

            foreach (var dealItem in m_BEDealItemSettings)
            {
                // Names are matched by exact ordinal comparison, so case must match. A setting
                // name with no branch here adds no string, so each later value in that row lands
                // one column to the left of its header.
                if (dealItem.DealDataColName.Equals("Date", StringComparison.Ordinal))
                {
                    items.Add(this.DateStyleChange(dealData.Date));
                }
                else if (dealItem.DealDataColName.Equals("ImportDateTime", StringComparison.Ordinal))
                {
                    // ImportDateTime is cast to IntDate so it goes through the same calendar
                    // formatting as Date.
                    items.Add(this.DateStyleChange((IntDate)dealData.ImportDateTime));
                }
                else if (dealItem.DealDataColName.Equals("Customer", StringComparison.Ordinal))
                {
                    items.Add(dealData.Customer);
                }
                else if (dealItem.DealDataColName.Equals("Money", StringComparison.Ordinal))
                {
                    items.Add(StringTool.FromMoney(dealData.Money));
                }
                else if (dealItem.DealDataColName.Equals("IncomeExpenditureType", StringComparison.Ordinal))
                {
                    // Passed through GetIncomeExpenditureType, so a None value shows an empty
                    // cell.
                    items.Add(this.GetIncomeExpenditureType(dealData.IncomeExpenditureType));
                }
                else if (dealItem.DealDataColName.Equals("Bu", StringComparison.Ordinal))
                {
                    items.Add(dealData.Bu);
                }
                else if (dealItem.DealDataColName.Equals("Item", StringComparison.Ordinal))
                {
                    items.Add(dealData.Item);
                }
                else if (dealItem.DealDataColName.Equals("Number", StringComparison.Ordinal))
                {
                    items.Add(dealData.Number);
                }
                else if (dealItem.DealDataColName.Equals("Summary", StringComparison.Ordinal))
                {
                    items.Add(dealData.Summary);
                }
                else if (dealItem.DealDataColName.Equals("URL", StringComparison.Ordinal))
                {
                    items.Add(dealData.URL);
                }
                else if (dealItem.DealDataColName.Equals("Text1", StringComparison.Ordinal))
                {
                    items.Add(dealData.Text1);
                }
                else if (dealItem.DealDataColName.Equals("Text2", StringComparison.Ordinal))
                {
                    items.Add(dealData.Text2);
                }
                else if (dealItem.DealDataColName.Equals("Text3", StringComparison.Ordinal))
                {
                    items.Add(dealData.Text3);
                }
                else if (dealItem.DealDataColName.Equals("Text4", StringComparison.Ordinal))
                {
                    items.Add(dealData.Text4);
                }
                else if (dealItem.DealDataColName.Equals("Text5", StringComparison.Ordinal))
                {
                    items.Add(dealData.Text5);
                }
                else if (dealItem.DealDataColName.Equals("Number1", StringComparison.Ordinal))
                {
                    // The "0.####" format drops trailing zeros and keeps at most four decimals,
                    // e.g. 12.50 shows as "12.5", 3 as "3" and 1.23456 as "1.2346"; the same rule
                    // applies to Number2 to Number5.
                    items.Add(dealData.Number1.ToString("0.####"));
                }
                else if (dealItem.DealDataColName.Equals("Number2", StringComparison.Ordinal))
                {
                    items.Add(dealData.Number2.ToString("0.####"));
                }
                else if (dealItem.DealDataColName.Equals("Number3", StringComparison.Ordinal))
                {
                    items.Add(dealData.Number3.ToString("0.####"));
                }
                else if (dealItem.DealDataColName.Equals("Number4", StringComparison.Ordinal))
                {
                    items.Add(dealData.Number4.ToString("0.####"));
                }
                else if (dealItem.DealDataColName.Equals("Number5", StringComparison.Ordinal))
                {
                    items.Add(dealData.Number5.ToString("0.####"));
                }
                else if (dealItem.DealDataColName.Equals("RegistrationNumber", StringComparison.Ordinal))
                {
                    items.Add(dealData.RegistrationNumber);
                }
                else if (dealItem.DealDataColName.Equals("Source", StringComparison.Ordinal))
                {
                    items.Add(dealData.Source.GetDisplayText());
                }
            }

            return new ListViewItem(items.ToArray());
        }

        /// <summary>
        /// アイテムを選択したイベント。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewSelectedJournal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With MultiSelect off, a selection change also raises this event for the deselection,
            // with nothing selected; that call is ignored.
            if (this.ListViewSelectedJournal.SelectedItems.Count <= 0)
            {
                return;
            }

            if (this.ListViewSelectedJournal.SelectedItems.Count > 0)
            {
                // Stored for the worker thread, which reads it in SelectedAreaChangedViewList when
                // a load starts.
                this.selectedIndex = this.ListViewSelectedJournal.SelectedItems[0].Index;
            }

            // A load is already running, so no second load starts. Instead this flags a restart,
            // blanks the grid so the old journal does not sit beside the new selection, and
            // requests cancellation. For example, picking row 2 while row 0 loads makes the
            // completion handler drop row 0's result and start again for row 2.
            if (this.SelectedViewWorker.IsBusy)
            {
                this.m_IsMultiplyGettingData = true;
                if (this.ViewDenp.DataRowCount > 0)
                {
                    ClearViewDenpContainer();
                    // Update repaints the right panel at once, so the blank grid is visible before
                    // this handler returns.
                    this.SplitContainer.Panel2.Update();
                }

                this.SelectedViewWorker.CancelAsync();
            }
            else
            {
                // The setting button and the wait cursor stay in this loading state until a
                // completion with no pending restart.
                this.ButtonSetting.Enabled = false;
                Cursor = Cursors.WaitCursor;
                this.m_IsMultiplyGettingData = false;

                this.SelectedViewWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// ビューコンテナを初期化する。
        /// </summary>
        private void InitializeViewDenp()
        {
            // The manager is created only once; later calls from FinishViewDenp reuse it and only
            // run Initialize again with the stored slip style.
            InitializeViewManager();

            this.m_ViewDenpManager.Initialize(m_DisplaySlipStyle);

            this.ViewDenp.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportTitleBackColor;
            this.ViewDenp.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportTitleBackColor;

            // 入力行数が1行以上ある場合のみ設定
            if (ViewDocument.SelectedJournalDialogInputSlipDataList != null && ViewDocument.SelectedJournalDialogInputSlipDataList.Count > 0)
            {
                // FinishViewDenp sets DataRowCount again after calling this method, and that
                // second assignment also covers an empty list.
                this.ViewDenp.DataRowCount = ViewDocument.SelectedJournalDialogInputSlipDataList.Count;
            }
        }

        /// <summary>
        /// ビューコンテナを管理するマネージャを初期化する。
        /// </summary>
        private void InitializeViewManager()
        {
            if (m_ViewDenpManager != null)
            {
                return;
            }

            // Bound to ViewDenp and to the company from Controller.XComp, so Controller must be
            // set before the first call.
            m_ViewDenpManager = new ViewDenpManager(this.ViewDenp, Controller.XComp.Comp);
        }

        /// <summary>
        /// 各マスターの使用状態を参照し、取引先用 | 一般用 | 使用不可 を判断
        /// </summary>
        /// <returns></returns>
        private MasterLockType CheckLockMaster()
        {
            // The header's lock type is used only when an input slip exists; otherwise the result
            // is None, so the AllDegital blanking in ViewDenp_DemandCellData does not apply.
            return ViewDocument.InputSlip != null ? this.ViewDocument.InputSlipHeader.LockType : MasterLockType.None;
        }

        /// <summary>
        /// ビューコンテナに表示する仕訳の管理者名を表示する。
        /// </summary>
        private void ShowViewDenpMgrName()
        {
            // The text is cleared first, so a previous journal's manager name does not remain when
            // the new list is empty or its MgrId is not in MgrDict.
            this.MgrNameLabel.Visible = true;
            this.MgrNameLabel.Text = string.Empty;

            // Called only from FinishViewDenp after that method has checked the list for null; the
            // name comes from the first row's MgrId looked up in ViewDocument.MgrDict.
            if (ViewDocument.SelectedJournalDialogInputSlipDataList.Count > 0)
            {
                BEDealReceivedJournal dealReceivedJournal = ViewDocument.SelectedJournalDialogInputSlipDataList[0];
                BEMgr dealReceivedMgr;
                if (ViewDocument.MgrDict.TryGetValue(dealReceivedJournal.MgrId, out dealReceivedMgr))
                {
                    this.MgrNameLabel.Text = dealReceivedMgr.Name;
                }
            }
        }

        /// <summary>
        /// 内部取引画像を初期化します。
        /// </summary>
        private void InitializeInTranImage()
        {
            // The list is cleared before Count is read, so InTranIconStartIndex is always 0 here
            // and the bitmaps from ResourceManager take indexes 0, 1, 2 and so on in list order.
            this.InTranImageList.Images.Clear();

            // 文字が汚くなる問題を解消
            this.InTranImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.InTranIconStartIndex = this.InTranImageList.Images.Count;

            ResourceManager.GetInTranBitmapList().ForEach(bitmap =>
            {
                InTranImageList.Images.Add(bitmap);
            });
        }

        /// <summary>
        /// 引数の内部取引画像のインデックス番号を返却する。
        /// </summary>
        /// <param name="type">内部取引区分。</param>
        private int GetInTranImageIndex(InTranType type)
        {
            // Maps a type to its offset from InTranIconStartIndex: with a start of 0, Bu gives 0,
            // BuGroup 1 and Mgr 2. None gives -1, and any value not listed throws
            // TormetoArgumentException.
            int index;

            switch (type)
            {
                case InTranType.None:
                    return -1;

                case InTranType.Bu:
                    index = this.InTranIconStartIndex;
                    break;

                case InTranType.BuGroup:
                    index = this.InTranIconStartIndex + 1;
                    break;

                case InTranType.Mgr:
                    index = this.InTranIconStartIndex + 2;
                    break;

                default:
                    throw new TormetoArgumentException("想定していない内部取引区分が渡されました。");
            }

            return index;
        }

        /// <summary>
        /// ビューコンテナがデータを要求した時に発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args">イベントパラメータ。</param>
        private void ViewDenp_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Skips the request while the grid is empty or when RowIndex is past the loaded rows,
            // e.g. row 5 when 5 rows are loaded. The early return also skips the AllDegital
            // blanking and the footer totals.
            if (this.ViewDenp.DataRowCount <= 0 || ViewDocument.SelectedJournalDialogInputSlipDataList.Count <= 0 || ViewDocument.SelectedJournalDialogInputSlipDataList.Count <= args.RowIndex)
            {
                return;
            }
            var data = ViewDocument.SelectedJournalDialogInputSlipDataList[args.RowIndex];

            BEKmk drKmk, crKmk;
            BEHojoSimple drHojo, crHojo, drSho, crSho;
            BEBu drBu, crBu;

            // Main elements feed the Dr columns and match elements feed the Cr columns;
            // TryGetValue leaves the variable null when an id is missing, and each case below
            // treats null as nothing to show.
            ViewDocument.SelectedTermKmkDict.TryGetValue(data.MainElements.KmkId, out drKmk);
            ViewDocument.SelectedTermKmkDict.TryGetValue(data.MatchElements.KmkId, out crKmk);
            ViewDocument.SelectedTermHojoDict.TryGetValue(data.MainElements.HojoId, out drHojo);
            ViewDocument.SelectedTermHojoDict.TryGetValue(data.MatchElements.HojoId, out crHojo);
            ViewDocument.SelectedTermShoDict.TryGetValue(data.MainElements.ShoId, out drSho);
            ViewDocument.SelectedTermShoDict.TryGetValue(data.MatchElements.ShoId, out crSho);
            ViewDocument.SelectedTermBuDict.TryGetValue(data.MainElements.BuId, out drBu);
            ViewDocument.SelectedTermBuDict.TryGetValue(data.MatchElements.BuId, out crBu);

            // Computed on every cell request from the program id and the row: whether the whole
            // row is an auto-tax row, and whether its debit or credit side outputs an
            // auto-calculated tax amount.
            bool isAutoTaxRow = ReportController.IsAutoTaxRow(Controller?.ClientInfo.ProgramId, data);
            bool drAutoTax = ReportController.OutputsDrAutoTaxMoney(Controller?.ClientInfo.ProgramId, data);
            bool crAutoTax = ReportController.OutputsCrAutoTaxMoney(Controller?.ClientInfo.ProgramId, data);

            switch (args.Name)
            {
                // 借方勘定科目コード
                case "DrKmkCode":
                    // A found account shows its code; with no account, an auto-tax debit side
                    // shows the "◆" marker and any other case leaves the cell unset.
                    if (drKmk != null)
                    {
                        args.NewValue = drKmk.Code;
                    }
                    else if (drAutoTax)
                    {
                        args.NewValue = "◆";
                    }
                    break;

                // 借方勘定科目名称
                case "DrKmkName":
                    // Same pattern as the code column, with "自動計算税額" as the auto-tax label.
                    if (drKmk != null)
                    {
                        args.NewValue = drKmk.Name;
                    }
                    else if (drAutoTax)
                    {
                        args.NewValue = "自動計算税額";
                    }
                    break;

                // 借方補助コード
                case "DrHojoCode":
                    if (drHojo == null)
                    {
                        break;
                    }
                    args.NewValue = drHojo.Code;
                    break;

                // 借方補助名称
                case "DrHojoName":
                    if (drHojo == null)
                    {
                        break;
                    }
                    args.NewValue = drHojo.Name;
                    break;

                // 借方集計単位コード
                case "DrShoCode":
                    if (drSho == null)
                    {
                        break;
                    }
                    args.NewValue = drSho.Code;
                    break;

                // 借方集計単位名称
                case "DrShoName":
                    if (drSho == null)
                    {
                        break;
                    }
                    args.NewValue = drSho.Name;
                    break;

                // 借方課税区分コード
                case "DrTaxClassCode":
                    // Looked up by a linear Find over Controller.ConditionData.TaxClassList on
                    // each request; an id with no match leaves the cell unset.
                    BETaxClass drTaxClassCode = Controller.ConditionData.TaxClassList.Find(target => target.Id == data.MainElements.TaxClassId);
                    if (drTaxClassCode == null)
                    {
                        break;
                    }
                    args.NewValue = drTaxClassCode.Code;
                    break;

                // 借方課税区分名称
                case "DrTaxClassName":
                    BETaxClass drTaxClassName = Controller.ConditionData.TaxClassList.Find(target => target.Id == data.MainElements.TaxClassId);
                    if (drTaxClassName == null)
                    {
                        break;
                    }
                    args.NewValue = drTaxClassName.Name;
                    break;

                // 借方部門コード
                case "DrBuCode":
                    // Hidden when the department or the account is missing, or when the mode is
                    // PLKmk and the debit account is non-empty and IsBS for the company's product
                    // type.
                    if (drBu == null || drKmk == null || Controller.GetBuManageMode == BuManageMode.PLKmk && !BEKmk.IsNullOrEmpty(drKmk) && drKmk.IsBS(Controller.XComp.Comp.ProductType))
                    {
                        break;
                    }

                    args.NewValue = drBu.Code;
                    break;

                // 借方部門名称
                case "DrBuName":
                    // Same rule as DrBuCode, with one more condition: the name is also hidden when
                    // IsDisplayManageMode is false, that is, when the mode is NotManage.
                    if (this.IsDisplayManageMode == false || drBu == null || drKmk == null || Controller.GetBuManageMode == BuManageMode.PLKmk && !BEKmk.IsNullOrEmpty(drKmk) && drKmk.IsBS(Controller.XComp.Comp.ProductType))
                    {
                        break;
                    }
                    args.NewValue = drBu.Name;
                    break;

                // 借方金額
                case "DrMoney":
                    // Zero amounts stay blank unless this side outputs auto-calculated tax, so an
                    // auto-tax debit side shows 0 instead of an empty cell.
                    if (data.MainElements.Money == 0 && !drAutoTax)
                    {
                        break;
                    }
                    args.NewValue = data.MainElements.Money;
                    break;

                // 借方消費税計算区分記号
                case "DrTaxCalcModeMark":
                    // The tax mark and tax amount are hidden on auto-tax rows and when the tax
                    // amount is zero. For example, TaxMoney 0 with TaxIncluded shows no "(" mark.
                    if (isAutoTaxRow || data.MainElements.TaxMoney == 0)
                    {
                        break;
                    }
                    args.NewValue = GetTaxMark(data.MainElements.TaxCalcMode);
                    break;

                // 借方消費税金額
                case "DrTaxMoney":
                    // Uses the same hiding rule as the tax mark, so the mark and the amount appear
                    // together or not at all.
                    if (isAutoTaxRow || data.MainElements.TaxMoney == 0)
                    {
                        break;
                    }
                    args.NewValue = data.MainElements.TaxMoney;
                    break;

                // 貸方勘定科目コード
                case "CrKmkCode":
                    // Credit-side version of DrKmkCode, using crKmk and crAutoTax.
                    if (crKmk != null)
                    {
                        args.NewValue = crKmk.Code;
                    }
                    else if (crAutoTax)
                    {
                        args.NewValue = "◆";
                    }
                    break;

                // 貸方勘定科目名称
                case "CrKmkName":
                    if (crKmk != null)
                    {
                        args.NewValue = crKmk.Name;
                    }
                    else if (crAutoTax)
                    {
                        args.NewValue = "自動計算税額";
                    }
                    break;

                // 貸方補助コード
                case "CrHojoCode":
                    if (crHojo == null)
                    {
                        break;
                    }
                    args.NewValue = crHojo.Code;
                    break;

                // 貸方補助名称
                case "CrHojoName":
                    if (crHojo == null)
                    {
                        break;
                    }
                    args.NewValue = crHojo.Name;
                    break;

                // 貸方集計単位コード
                case "CrShoCode":
                    if (crSho == null)
                    {
                        break;
                    }
                    args.NewValue = crSho.Code;
                    break;

                // 貸方集計単位名称
                case "CrShoName":
                    if (crSho == null)
                    {
                        break;
                    }
                    args.NewValue = crSho.Name;
                    break;

                // 貸方課税区分コード
                case "CrTaxClassCode":
                    // Credit-side version of DrTaxClassCode, looked up by
                    // MatchElements.TaxClassId.
                    BETaxClass crTaxClassCode = Controller.ConditionData.TaxClassList.Find(target => target.Id == data.MatchElements.TaxClassId);
                    if (crTaxClassCode == null)
                    {
                        break;
                    }
                    args.NewValue = crTaxClassCode.Code;
                    break;

                // 貸方課税区分名称
                case "CrTaxClassName":
                    BETaxClass crTaxClassName = Controller.ConditionData.TaxClassList.Find(target => target.Id == data.MatchElements.TaxClassId);
                    if (crTaxClassName == null)
                    {
                        break;
                    }
                    args.NewValue = crTaxClassName.Name;
                    break;

                // 貸方部門コード
                case "CrBuCode":

                    // Credit-side version of DrBuCode; the parentheses group the PLKmk condition
                    // the same way that && binding tighter than || groups it on the debit side.
                    if (crBu == null || crKmk == null || (Controller.GetBuManageMode == BuManageMode.PLKmk && !BEKmk.IsNullOrEmpty(crKmk) && crKmk.IsBS(Controller.XComp.Comp.ProductType)))
                    {
                        break;
                    }
                    args.NewValue = crBu.Code;
                    break;

                // 貸方部門名称
                case "CrBuName":
                    if (!IsDisplayManageMode || crBu == null || crKmk == null || (Controller.GetBuManageMode == BuManageMode.PLKmk && !BEKmk.IsNullOrEmpty(crKmk) && crKmk.IsBS(Controller.XComp.Comp.ProductType)))
                    {
                        break;
                    }
                    args.NewValue = crBu.Name;
                    break;

                // 貸方金額
                case "CrMoney":
                    // Like DrMoney, a zero credit amount shows only when the credit side outputs
                    // auto-calculated tax.
                    if (data.MatchElements.Money == 0 && !crAutoTax)
                    {
                        break;
                    }
                    args.NewValue = data.MatchElements.Money;
                    break;

                // 貸方消費税計算区分記号
                case "CrTaxCalcModeMark":
                    // Same rule as the debit mark: hidden on auto-tax rows and when the credit tax
                    // amount is 0.
                    if (isAutoTaxRow || data.MatchElements.TaxMoney == 0)
                    {
                        break;
                    }
                    args.NewValue = GetTaxMark(data.MatchElements.TaxCalcMode);
                    break;

                // 貸方消費税金額
                case "CrTaxMoney":
                    if (isAutoTaxRow || data.MatchElements.TaxMoney == 0)
                    {
                        break;
                    }
                    args.NewValue = data.MatchElements.TaxMoney;
                    break;

                // 内部取引区分
                case "InTran":
                    // A type of None sets null so that no icon is drawn; other types get their
                    // ImageList index.
                    if (data.InTranType != InTranType.None)
                    {
                        args.NewValue = GetInTranImageIndex(data.InTranType);
                    }
                    else
                    {
                        args.NewValue = null;
                    }
                    break;

                // 摘要
                case "Rem":
                    // The summary text and both numbers are copied from JournalSummary as they
                    // are.
                    args.NewValue = data.JournalSummary.SummaryText;
                    break;

                case "Number1":
                    args.NewValue = data.JournalSummary.Number1;
                    break;

                case "Number2":
                    args.NewValue = data.JournalSummary.Number2;
                    break;
            }

            // Runs after every case, including names that no case handles: when the slip header's
            // lock type is AllDegital, a cell still null is given an empty string.
            if (args.NewValue == null && this.CheckLockMaster() == MasterLockType.AllDegital)
            {
                args.NewValue = string.Empty;
            }

            // The footer totals are rewritten on every cell request that passes the row check, not
            // once per load.
            this.DisplayTotalMoney();
        }

        /// <summary>
        /// 消費税額計算区分ごとの記号を変換する。
        /// </summary>
        /// <param name="mode">消費税額計算区分。</param>
        private string GetTaxMark(TaxCalcMode mode)
        {
            // TaxIncluded maps to "(", TaxOut maps to ">", and every other mode maps to an empty
            // string.
            switch (mode)
            {
                case TaxCalcMode.TaxIncluded:
                    return "(";

                case TaxCalcMode.TaxOut:
                    return ">";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 合計金額の表示設定処理
        /// </summary>
        public void DisplayTotalMoney()
        {
            // The totals are copied from ViewDocument as they are, with no summing here; nothing
            // is written while no journal list has been loaded.
            if (ViewDocument.SelectedJournalDialogInputSlipDataList != null)
            {
                ViewDenp.SetFootCellValue("DrTotal", ViewDocument.SelectedJournalDialogDrTotalMoney);// 借方
                ViewDenp.SetFootCellValue("CrTotal", ViewDocument.SelectedJournalDialogCrTotalMoney);// 貸方
                ViewDenp.SetFootCellValue("Diff", ViewDocument.SelectedJournalDialogTotalDifferenceMoney);// 差額
            }
        }

        /// <summary>
        /// ビューコンテナの内部取引アイコンを更新する。
        /// </summary>
        private void UpdateInTranIcon()
        {
            // rowIndex follows the list position, which matches the grid row because
            // FinishViewDenp sets DataRowCount from the same list.
            int rowIndex = 0;
            foreach (var data in ViewDocument.SelectedJournalDialogInputSlipDataList)
            {
                // Rows whose ids are all zero are skipped; rows with data but an InTranType of
                // None receive -1 from GetInTranImageIndex.
                if (IsExistData(data))
                {
                    this.ViewDenp.SetCellValue(rowIndex, "InTran", this.GetInTranImageIndex(data.InTranType));
                }

                rowIndex++;
            }

            // 内部取引アイコンを再描画する。
            this.ViewDenp.UpdateView();
        }

        /// <summary>
        /// 科目情報が存在するか
        /// </summary>
        private bool IsExistData(BEDealReceivedJournal data)
        {
            // True if any of the ten ids on either side is non-zero; a row whose ten ids are all 0
            // counts as having no data.
            return (data.MainElements.KmkId != 0 ||
                data.MatchElements.KmkId != 0 ||
                data.MainElements.HojoId != 0 ||
                data.MatchElements.HojoId != 0 ||
                data.MainElements.ShoId != 0 ||
                data.MatchElements.ShoId != 0 ||
                data.MainElements.BuId != 0 ||
                data.MatchElements.BuId != 0 ||
                data.MainElements.TaxClassId != 0 ||
                data.MatchElements.TaxClassId != 0);
        }

        /// <summary>
        /// 選択された仕訳データをバックグラウンドで取得する。
        /// </summary>
        private void SelectedViewWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a background thread; from here down only Controller, ViewDocument and the
            // stored list and index are used, not the controls.
            this.SelectedAreaChangedViewList(e.Cancel);
        }

        /// <summary>
        /// 選択された仕訳データを取得する。
        /// </summary>
        private void SelectedAreaChangedViewList(bool isCancel)
        {
            // Returns without loading anything when isCancel is true.
            if (isCancel)
            {
                return;
            }

            // Loads the deal at the index that the selection handler stored last.
            GetDealData(m_BEDealDatas, selectedIndex);
        }

        /// <summary>
        /// 連続取得終了イベント。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedViewWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ViewDocument == null)
            {
                return;
            }

            // A selection change arrived during this load, so its result is not drawn and the
            // worker restarts at once to pick up the newest selectedIndex; the button and the
            // cursor keep their loading state.
            if (this.m_IsMultiplyGettingData)
            {
                this.m_IsMultiplyGettingData = false;
                this.SelectedViewWorker.RunWorkerAsync();
                return;
            }

            // On failure the cursor is reset and the exception message is shown; FinishViewDenp
            // does not run, so the grid keeps its current contents.
            if (e.Error != null)
            {
                Cursor = Cursors.Default;
                TormetoMessageBox.ShowInformation(this, "データの取得に失敗しました。" + Environment.NewLine + e.Error.Message, Controller.ClientInfo.Caption);
                return;
            }

            this.FinishViewDenp();

            Cursor = Cursors.Default;
            // Re-enabled only after a successful load that has no pending restart.
            this.ButtonSetting.Enabled = true;
        }

        /// <summary>
        /// 指定位置の仕訳データから入力データを取得する。
        /// </summary>
        /// <param name="headerList">仕訳データ一覧</param>
        /// <param name="index">取得対象の位置</param>
        private void GetDealData(List<BEDealData> headerList, int index)
        {
            // Runs on the worker thread; the completion handler then reads the outcome from
            // ViewDocument's SelectedJournalDialog members. index stays in range because it comes
            // from a row of the list built from this same list.
            Controller.GetInputSlip(headerList[index], this.ViewDocument, "AI40SelectedJournalDialogGetInputSlip", -1);
        }

        /// <summary>
        /// 仕訳データ取得後の処理
        /// </summary>
        private void FinishViewDenp()
        {
            // 初期化処理認識
            if (this.ListViewSelectedJournal.SelectedItems.Count != 1)
            {
                // Without exactly one selected row, the loaded data has no row to belong to, so
                // the grid is left as it is.
                return;
            }

            if (ViewDocument.SelectedJournalDialogInputSlipDataList != null)
            {
                // The grid is cleared and initialized again before the new row count is set, so
                // rows from the previous journal do not remain.
                ClearViewDenpContainer();
                InitializeViewDenp();

                // Turned back on now that the grid holds a loaded journal; ClearViewDenpContainer
                // turned it off.
                ViewDenp.TabStop = true;
                // Set from the loaded list even when the list is empty.
                this.ViewDenp.DataRowCount = ViewDocument.SelectedJournalDialogInputSlipDataList.Count;
                this.ShowViewDenpMgrName();
                this.UpdateInTranIcon();
            }
            else
            {
                // A list that is still null after loading is reported as no data, and the grid
                // keeps its current contents.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", Controller.ClientInfo.Caption);
            }
        }

        /// <summary>
        /// ビューコンテナに表示している内容をクリアする。
        /// </summary>
        private void ClearViewDenpContainer()
        {
            // Turned off so the empty grid is left out of the tab order until FinishViewDenp turns
            // it back on.
            this.ViewDenp.TabStop = false;
            this.ViewDenp.DataRowCount = 0;
            this.ViewDenp.ClearCellValues();
            this.ViewDenp.Rows.Clear();
        }

        /// <summary>
        /// ショートカットの検出
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // F5 acts as the setting button, as its caption shows. Focus moves to the button
            // before the click, and because the button's DialogResult is OK the click closes the
            // dialog with OK; returning true marks the key as handled.
            if (keyData == Keys.F5)
            {
                this.ButtonSetting.Focus();
                this.ButtonSetting.PerformClick();
                return true;
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
        }
    }
}
