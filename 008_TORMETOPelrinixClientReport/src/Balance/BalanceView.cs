/*
 * Shows a balance report as a tree of first-key groups beside a grid whose cells are filled on
 * request through ViewMain_DemandCellData. Initialize builds a fixed column plus one column per
 * setting in head, body and footer, and restores stored widths and the splitter position. SetValue
 * then wraps each BEBalance in a ViewData row, inserts second-key heading rows, rebuilds the tree
 * and sizes the grid to m_ViewData, which TreeView_AfterSelect refills whenever another first key
 * is chosen. Initialize must run before SetValue, SaveColumnWidth and the width-restore menu,
 * because they use m_Settings, m_Targets, m_FixedProfileKey and m_DefWidth, which it sets. Row
 * copy turns the selected grid rows into tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.UIParts.Table;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    /// <summary>
    /// 残高一覧表のビューです。
    /// </summary>
    public class BalanceView : System.Windows.Forms.UserControl
    {
        #region 変数

        /// <summary>取消線を描画する列名です。</summary>
        private const string FixedColumnName = "TorihikisakiColumn";
        /// <summary>取消線を描画するセル名です。</summary>
        private const string FixedCellName = "TorihikisakiCell";
        /// <summary>取消線を描画するフッタセルの名前（上）です。</summary>
        private const string FixedUpperCellName = "TorihikisakiCellUpper";
        /// <summary>取消線を描画するフッタセルの名前（下）です。</summary>
        private const string FixedLowerCellName = "TorihikisakiCellLower";

        /// <summary>
        /// Designer default for the splitter between tree and grid; Initialize also treats this
        /// exact value as meaning the splitter was never moved, and only then applies the saved
        /// width.
        /// </summary>
        private const int TreeViewDefaultWidth = 192;

        /// <summary>列設定の一覧です。</summary>
        private List<IViewColumnSetting> m_Settings;
        /// <summary>セル名ごとの列設定です。</summary>
        private Dictionary<string, IViewColumnSetting> m_Targets;
        /// <summary>初期列幅の値です</summary>
        private KomokuDefWidth m_DefWidth;

        /// <summary>選択行保持変数</summary>
        private string m_SelectedNodeKey;

        /// <summary>全データ</summary>
        private List<ViewData> m_AllData = new List<ViewData>();
        /// <summary>表示データ</summary>
        private List<ViewData> m_ViewData = new List<ViewData>();
        /// <summary>固定列のプロファイルキー</summary>
        private string m_FixedProfileKey = string.Empty;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Composite control that holds the first-key TreeView and the ViewMain grid that the
        /// methods below drive.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable PelrinixInquiryTable;
        protected System.Windows.Forms.ContextMenuStrip ContextMenuStripHeader;
        private System.Windows.Forms.ToolStripMenuItem ContextRestoreWidth;
        protected System.Windows.Forms.ContextMenuStrip ContextMenuStripTable;
        private System.Windows.Forms.ToolStripMenuItem ContextRowCopy;
        private System.Windows.Forms.ToolStripMenuItem ContextAllSelect;
        private System.Windows.Forms.ToolStripSeparator ContextConditionSeparator;
        protected System.Windows.Forms.ToolStripMenuItem ContextCondition;
        private System.Windows.Forms.ToolStripMenuItem ContextRecalc;
        private System.Windows.Forms.ToolStripSeparator ContextOutputSettingsSeparator;
        private System.Windows.Forms.ToolStripMenuItem ContextOutputSettings;

        #endregion

        #region イベント

        /// <summary>
        /// 再集計を押下した時に発生します。
        /// </summary>
        public event EventHandler Recalc;

        /// <summary>
        /// Recalcイベントを発生させます。
        /// </summary>
        private void OnRecalc()
        {
            // 無視する
            if (Recalc == null) return;

            // Raised by ViewMain_ClickCell when the grid is clicked while it has no data rows, so
            // the host can rerun the aggregation.
            this.Recalc(this, EventArgs.Empty);
        }

        /// <summary>
        /// レコード件数が変更されたとき発生します。
        /// </summary>
        public event EventHandler<ChangeRecordCountEventArgs> ChangeRecordCount;

        /// <summary>
        /// レコード件数の変更を通知する
        /// </summary>
        private void OnChangeRecordCount()
        {
            // 無視する
            if (ChangeRecordCount == null) return;

            // The args count only the Detail rows of m_ViewData, so heading and subtotal rows do
            // not add to the reported number.
            this.ChangeRecordCount(this, new ChangeRecordCountEventArgs(m_ViewData));

            //出力対象データが0件の場合は、メッシュがアクティブになってしまい
            //他画面への移動ができないため、フォーカスを移動できるようにする
            this.PelrinixInquiryTable.ViewMain.TabStop = ((m_ViewData?.Count ?? 0) > 0);
        }

        /// <summary>
        /// レコード件数の変更を通知する
        /// </summary>
        public class ChangeRecordCountEventArgs : System.EventArgs
        {
            /// <summary>
            /// 抽出データ件数
            /// </summary>
            public int RecordCount { get; }

            /// <summary>
            /// コンストラクタです
            /// </summary>
            public ChangeRecordCountEventArgs(List<ViewData> viewData)
            {
                // Counted once at construction, so later changes to the list do not change the
                // value; for example 3 Detail rows, 1 Key2Mei and 1 Key2Total row give RecordCount
                // 3.
                RecordCount = viewData.Count(data => data.RowType == BalanceView.ViewData.RowDataType.Detail);
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// クラスを初期化します。
        /// </summary>
        public BalanceView()
        {
            // The controls are created here, so the handler hookups below have to follow this
            // call.
            InitializeComponent();

            this.PelrinixInquiryTable.TreeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            this.PelrinixInquiryTable.ViewMain.DemandCellData += new DemandCellDataEventHandler(ViewMain_DemandCellData);
            this.PelrinixInquiryTable.ViewMain.ClickCell += new CellEventHandler(ViewMain_ClickCell);
            this.ContextRestoreWidth.Click += new EventHandler(ContextRestoreWidth_Click);
        }

        /// <summary>
        /// ビューを初期化します。
        /// </summary>
        /// <param name="settings">列設定の一覧</param>
        /// <param name="sysInfo">システム情報</param>
        /// <param name="condition">条件情報</param>
        /// <param name="clientInfo">プロセス情報</param>
        /// <param name="type">帳票区分</param>
        public void Initialize(IEnumerable<IViewColumnSetting> settings, BESysInfo sysInfo, BalanceConditionBase condition, ClientProcessInfo clientInfo, PelrinixKanApplicationType type)
        {
            // Kept as a list because the order of the columns, the footer cells and the saved
            // profile items all follow it.
            this.m_Settings = settings.ToList();
            // Indexes the settings by cell name so DemandCellData and row copy can map a grid cell
            // back to its setting; ToDictionary throws if two settings share a CellName.
            this.m_Targets = settings.ToDictionary(setting => setting.CellName);

            //帳票区分が得意先の場合は得意先コードを、支払先の場合は支払先コードをセットする
            this.m_FixedProfileKey = type == PelrinixKanApplicationType.Tokuisaki ? "TokuisakiKey" : "ShiharaisakiKey";

            // Profile items to read: the splitter as "TreeView", the fixed column under the
            // report-type key, then one item per setting name. SaveColumnWidth writes back a list
            // built the same way.
            List<KomokuItem> settingProfiles = new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),
                new KomokuItem(this.m_FixedProfileKey)
            };
            settingProfiles.AddRange(this.m_Settings.Select(setting => new KomokuItem(setting.Name)));
            // Reads the stored widths for those items through ConditionDataFile for this client
            // process.
            List<KomokuItem> profileKomokus = new ConditionDataFile(clientInfo).GetKomokuItemCollection(sysInfo, settingProfiles);

            // Appearance
            this.PelrinixInquiryTable.ViewMain.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            this.PelrinixInquiryTable.ViewMain.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportTitleBackColor;
            this.PelrinixInquiryTable.ViewMain.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportRowForeColor;
            this.PelrinixInquiryTable.ViewMain.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportRowBackColor;
            this.PelrinixInquiryTable.ViewMain.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.ReportRowAltForeColor;
            this.PelrinixInquiryTable.ViewMain.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.ReportRowAltBackColor;
            // Footer rows use the system control colors, unlike the report colors given to the
            // head and body rows above.
            this.PelrinixInquiryTable.ViewMain.FootColumns.DefaultStyle.ForeColor = SystemColors.ControlText;
            this.PelrinixInquiryTable.ViewMain.FootColumns.DefaultStyle.BackColor = SystemColors.ControlLightLight;
            this.PelrinixInquiryTable.ViewMain.HeadContextMenuStrip = this.ContextMenuStripHeader;

            //保持している列幅を取得する
            Dictionary<string, float> widthCollection = this.GetCurrentColumnWidht(profileKomokus, sysInfo);
            
            // ColumnHead, ColumnBody, ColumnFooter
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();
            // Columns are rebuilt from scratch; resized widths survive only because
            // GetCurrentColumnWidht read them from the old columns before this clear.
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();
            this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();

            // The fixed column goes first in head, body and footer, so column index 0 in
            // DemandCellData and the first copied cell name refer to it; all three parts get the
            // same width so they stay aligned.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(this.CreateFixedColumn(CellType.Head, StringAlignment.Center, type, widthCollection[BalanceView.FixedColumnName]));
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(this.CreateFixedColumn(CellType.Body, StringAlignment.Near, type, widthCollection[BalanceView.FixedColumnName]));
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(this.CreateFixedFooterColumn(widthCollection[BalanceView.FixedColumnName]));

            foreach (var setting in this.m_Settings)
            {
                // The lookup requires each setting's ColumnName to equal its Name plus "Column",
                // the key form GetCurrentColumnWidht builds; any other name throws
                // KeyNotFoundException.
                this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(this.CreateColumn(CellType.Head, StringAlignment.Center, setting, widthCollection[setting.ColumnName]));
                this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(this.CreateColumn(CellType.Body, setting.CellValueAlignment, setting, widthCollection[setting.ColumnName]));
                this.PelrinixInquiryTable.ViewMain.FootColumns.Add(this.CreateFooterColumn(setting, widthCollection[setting.ColumnName]));
            }

            // Grid Property
            this.PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 1;
            this.PelrinixInquiryTable.ViewMain.SelectColumnsMode = true;

            //スプリッターの位置を設定する
            if (this.PelrinixInquiryTable.SplitterDistance == TreeViewDefaultWidth)
            {
                // Only a splitter still at the designer default takes the saved "TreeView" width,
                // so a position moved during this session survives a repeated Initialize.
                this.PelrinixInquiryTable.SplitterDistance = (int)profileKomokus.Find(item => item.Name == "TreeView").ColumnWidth;
            }

            // TreeView Add Node
            PelrinixInquiryTable.TreeViewVisible = (Key1Komoku)condition.Key1 != Key1Komoku.NON;
            // The tree title is the name of the first key, or empty when no first key is chosen.
            PelrinixInquiryTable.TreeViewTitle = condition.Key1 != KomokuID.NON ? sysInfo.GetName(condition.Key1, false) : string.Empty;

            // Footer caption and footer height depend on whether a first key exists; see
            // SetFooterCaption.
            this.SetFooterCaption(sysInfo, condition);

            // データグリッド描画
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>
        /// 列幅の情報を返します
        /// </summary>
        /// <param name="profileKomokus"></param>
        /// <param name="sysInfo"></param>
        /// <returns></returns>
        private Dictionary<string, float> GetCurrentColumnWidht(List<KomokuItem> profileKomokus, BESysInfo sysInfo)
        {
            // Widths are keyed by column name. On the first call no head columns exist yet, so
            // widths come from the profile; on later calls they come from the live columns, which
            // keeps widths the user changed.
            Dictionary<string, float> widthCollection = new Dictionary<string, float>();
            // For the fixed column, a width of 0 from either source falls back to the default
            // width of the report-type key.
            float fixedColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns.Count == 0
                ? profileKomokus.Find(item => item.Name == this.m_FixedProfileKey).ColumnWidth
                : this.PelrinixInquiryTable.ViewMain.HeadColumns[FixedColumnName].TextWidth;

            // Stored in a field because ContextRestoreWidth_Click needs it later, so that handler
            // depends on Initialize having run.
            this.m_DefWidth = new KomokuDefWidth(sysInfo);
            float defaultWidth = this.m_DefWidth.GetDefaultWidth(this.m_FixedProfileKey);

            // 固定列(得意先コード)
            widthCollection.Add(FixedColumnName, fixedColumnWidth != 0 ? fixedColumnWidth : defaultWidth);
            // 固定列以外
            profileKomokus.ForEach(item =>
            {
                //項目名
                string objectName = item.Name + "Column";

                //作成されている列から項目名と同じ列名の列を検索し、項目名と列名が同じであれば、その列の幅をキーと値の辞書オブジェクトへ格納する
                //例) TreeView列幅を変更する項目や、得意先名称を表示する項目は、作成されている列の幅をキーと値の辞書オブジェクトへ格納する
                //    「得意先」は、追加している項目に含まれていないので後続の処理でデフォルト値を取得して格納する
                foreach (var headColumns in this.PelrinixInquiryTable.ViewMain.HeadColumns)
                {
                    // Each profile item becomes a key of its name plus "Column", including
                    // "TreeViewColumn" and one for the report-type key, which no grid column uses.
                    // A live column wins over the profile value; when a live column matches, a
                    // repeated item name would make Add throw.
                    if (headColumns.Name == objectName)
                        widthCollection.Add(headColumns.Name, headColumns.TextWidth);
                }

                //キーが存在しない場合は、キーと値の辞書オブジェクトを追加する
                if (!widthCollection.Keys.Contains(objectName))
                    widthCollection.Add(objectName, item.ColumnWidth);
            });

            // Profile widths of 0 are returned as they are; CreateColumn and CreateFooterColumn
            // replace them with the setting's initial width.
            return widthCollection;
        }

        /// <summary>
        /// 列幅情報を保存します。
        /// </summary>
        /// <param name="clientInfo">プロセス情報</param>
        public void SaveColumnWidth(ClientProcessInfo clientInfo)
        {
            // Built the same way as the list Initialize reads, so each saved width lands under the
            // name it is later loaded from.
            List<KomokuItem> targetKomokuItems = new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),
                new KomokuItem(this.m_FixedProfileKey)
            };
            targetKomokuItems.AddRange(this.m_Settings.Select(setting => new KomokuItem(setting.Name)));

            //スプリッターの値を、項目"TreeView"の列幅へ設定する
            targetKomokuItems.Find(item => item.Name == "TreeView").ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
            //得意先列の幅を、プロファイル(例：TokuisakiKey.pro，ShiharaisakiKey.pro)の列幅へ設定する
            targetKomokuItems.Find(item => item.Name == this.m_FixedProfileKey).ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[BalanceView.FixedColumnName].TextWidth;

            //列幅のリスト内の値を項目へ格納する
            this.m_Settings.ForEach(setting =>
            {
                // Only the head column's width is read for each setting; Find matches the first
                // item with that name.
                targetKomokuItems.Find(item => item.Name == setting.Name).ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[setting.ColumnName].TextWidth;
            });

            // PR情報欄に保存
            new ConditionDataFile(clientInfo).SetKomokuItemCollection(targetKomokuItems);
        }

        #region イベントハンドラ

        /// <summary>
        /// セルがクリックされたとき発生します。
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="args">イベントデータ</param>
        void ViewMain_ClickCell(object sender, CellEventArgs args)
        {
            // ヘッダークリック, タイトルクリックは無視する
            if (this.PelrinixInquiryTable.ViewMain.DataRowCount != 0 || this.PelrinixInquiryTable.ViewMain.Cursor == System.Windows.Forms.Cursors.SizeWE)
                return;

            // データが空の場合は、再集計イベントを呼び出す
            OnRecalc();
        }

        /// <summary>
        /// ツリーでノードが選択が変更されたとき発生します。
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // データをクリアする
            this.m_ViewData.Clear();
            // The row count is set to 0 while m_ViewData is empty, so the grid does not ask for
            // rows the list no longer has.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            // 選択したツリーのキーに一致するデータを取得する
            var key1Code = (string)(this.PelrinixInquiryTable.TreeView.SelectedNode.Tag);
            // Keeps the detail, second-key heading and second-key subtotal rows of the selected
            // first key; the first-key subtotal and the grand total go to the footer instead. The
            // node Tag holds the Key1Code set by BuildTreeViewNodes.
            m_ViewData.AddRange(this.m_AllData.Where(viewData =>
                    viewData.Key1Code == key1Code
                    && viewData.RowType != BalanceView.ViewData.RowDataType.Key1Total
                    && viewData.RowType != BalanceView.ViewData.RowDataType.Total));
            // The grid row count must match m_ViewData exactly, since DemandCellData indexes the
            // list with the requested row.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_ViewData.Count;
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            //ツリーで選択しているものに対応する集計データを抽出する
            ViewData upperData = this.m_AllData.Find(rowData =>
                rowData.RowType == BalanceView.ViewData.RowDataType.Key1Total
                && rowData.Key1Code == (string)(this.PelrinixInquiryTable.TreeView.SelectedNode.Tag));

            // The upper footer line shows the subtotal of the selected first key, the lower line
            // the grand total.
            this.SetFooterCellValue(upperData, "Upper");

            //合計データを抽出する
            ViewData lowerData = this.m_AllData.Find(rowData =>
                rowData.RowType == BalanceView.ViewData.RowDataType.Total);

            this.SetFooterCellValue(lowerData, "Lower");

            // Raised after m_ViewData is refilled, so the count reflects the newly selected key.
            this.OnChangeRecordCount();
        }

        /// <summary>
        /// データ表示メッシュのセル情報が要求された時に発生します。
        /// </summary>
        /// <param name="sender">
        /// イベントのソース
        /// </param>
        /// <param name="args">
        /// イベントデータ
        /// </param>
        void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // RowIndex maps straight into m_ViewData, which is why the paths that refill the list
            // also reset DataRowCount.
            var rowData = this.m_ViewData[args.RowIndex];

            // Column 0 is the fixed column added first in Initialize; it shows a label built per
            // row type rather than a setting value.
            if (args.ColumnIndex == 0)
            {
                args.NewValue = rowData.FixedColumnValue;

                // 2nd key が集計の場合は、中央揃えにする
                //（編集した取引先計は初期値が左寄せなので、ここで中央揃えにしている）
                if (rowData.RowType == BalanceView.ViewData.RowDataType.Key2Total)
                {
                    // A fresh TormetoRowCell changes only this row's cell style; other rows keep
                    // the body column's near alignment.
                    args.RowCell = new TormetoRowCell(args.Name);
                    args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                }
                // Returning here keeps the fixed column away from the m_Targets lookup, which
                // holds only setting cells.
                return;
            }

            // 2nd key 明細は 割愛
            if (rowData.RowType == BalanceView.ViewData.RowDataType.Key2Mei) return;

            // Finds the setting by the requested cell name and asks it for this row's value,
            // formatted with the same ClTool arguments SetFooterCellValue uses, so grid and footer
            // numbers look alike.
            var columnValue = this.m_Targets[args.Name].GetValue(rowData);
            args.NewValue = ClTool.GetDisplayString(columnValue, Digit.No, NumericEditType.Number, false, false);
        }

        /// <summary>
        /// コンテキストメニューで「列幅を初期設定に戻す」を押下した時に発生します。
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void ContextRestoreWidth_Click(object sender, EventArgs e)
        {
            //固定列の初期列幅を取得する
            float defaultWidth = this.m_DefWidth.GetDefaultWidth(this.m_FixedProfileKey);
            //初期(得意先列)の列幅を設定する
            this.PelrinixInquiryTable.ViewMain.HeadColumns[FixedColumnName].TextWidth = defaultWidth;
            // Head, body and footer columns are separate objects, so each one must get the width,
            // or the three parts would no longer line up.
            this.PelrinixInquiryTable.ViewMain.BodyColumns[FixedColumnName].TextWidth = defaultWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns[FixedColumnName].TextWidth = defaultWidth;
            //列設定より初期の列幅を設定する
            this.m_Settings.ToList().ForEach(setting =>
            {
                // Setting columns go back to their own InitialColumnWidth; the new widths are
                // stored only when SaveColumnWidth runs afterwards.
                this.PelrinixInquiryTable.ViewMain.HeadColumns[setting.ColumnName].TextWidth = setting.InitialColumnWidth;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[setting.ColumnName].TextWidth = setting.InitialColumnWidth;
                this.PelrinixInquiryTable.ViewMain.FootColumns[setting.ColumnName].TextWidth = setting.InitialColumnWidth;
            });
        }

        #endregion イベントハンドラ

        #region ヘッダ作成メソッド

        /// <summary>
        /// 行ヘッダのPcaColumn 生成<br />
        /// （左上コーナー, 格子列, それぞれのセル生成）<br />
        /// </summary>
        /// <param name="cellType">セルの行, 列のタイプ</param>
        /// <param name="alignment">テキスト配置</param>
        /// <param name="type">帳票区分</param>
        /// <returns>TormetoColumn</returns>
        private TormetoColumn CreateFixedColumn(CellType cellType, StringAlignment alignment, PelrinixKanApplicationType type, float width)
        {
            // 列作成
            TormetoColumn col = new TormetoColumn(FixedColumnName)
            {
                TextWidth = width,
                AllowUserResize = true,
            };
            
            // セル作成
            // 左上
            TormetoCell headCell = new TormetoCell(FixedCellName, cellType)
            {
                AllowUserResize = true
            };

            //左上欄の初期の文言を設定する
            if (cellType == CellType.Head)
            {
                //帳票区分が得意先の場合
                if (type == PelrinixKanApplicationType.Tokuisaki)
                {
                    // Only the head cell gets a caption, since DemandCellData supplies body text;
                    // a report type other than these two leaves the caption unset.
                    headCell.CellStyle.FixText = "得意先";
                }
                //帳票区分が支払先の場合
                else if (type == PelrinixKanApplicationType.Shiharaisaki)
                {
                    headCell.CellStyle.FixText = "支払先";
                }
            }

            // Initialize passes Center for the head cell and Near for the body cell.
            headCell.CellStyle.Alignment = alignment;
            headCell.CellStyle.LineAlignment = StringAlignment.Center;
            headCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            headCell.CellStyle.BorderColor = SystemColors.Window;
            headCell.CellStyle.Border = BorderStyle.Fixed3D;
            // Each fixed column holds a single cell named FixedCellName, which GetRowCopyData
            // reads through GetFormatCellString.
            col.Cells.Add(headCell);
            return col;
        }

        /// <summary>
        /// 行ヘッダのPcaColumn 生成<br />
        /// （左上コーナー, 格子列, それぞれのセル生成）<br />
        /// </summary>
        /// <param name="width">列幅</param>
        /// <returns>TormetoColumn</returns>
        private TormetoColumn CreateFixedFooterColumn(float width)
        {
            // 列作成
            TormetoColumn col = new TormetoColumn(FixedColumnName)
            {
                Style = new TormetoColumnStyle(
                        DefaultLabelStyle.ReportTitleForeColor,
                        DefaultLabelStyle.ReportTitleBackColor),
                TextWidth = width,
                AllowUserResize = true
            };

            // セル作成
            // 左上
            TormetoCell upperCell = new TormetoCell(FixedUpperCellName, CellType.Head)
            {
                AllowUserResize = true
            };
            upperCell.CellStyle.Alignment = StringAlignment.Center;
            upperCell.CellStyle.LineAlignment = StringAlignment.Center;
            upperCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            upperCell.CellStyle.BorderColor = SystemColors.Window;
            upperCell.CellStyle.Border = BorderStyle.Fixed3D;
            upperCell.TextHeight = 1;   // 左上セルがまたがって表示されないようにする為の対応です。
            col.Cells.Add(upperCell);

            TormetoCell lowerCell = new TormetoCell(FixedLowerCellName, CellType.Head)
            {
                AllowUserResize = true
            };
            // The lower cell keeps this period-total caption; SetFooterCaption only rewrites the
            // upper cell, which has no text until then.
            lowerCell.CellStyle.FixText = "期 間  合 計";
            lowerCell.CellStyle.Alignment = StringAlignment.Center;
            lowerCell.CellStyle.LineAlignment = StringAlignment.Center;
            lowerCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            lowerCell.CellStyle.BorderColor = SystemColors.Window;
            lowerCell.CellStyle.Border = BorderStyle.Fixed3D;
            // Both cells are one row high and the lower one sits at row 1, so they appear as two
            // stacked lines when FootTextHeight is 2.
            lowerCell.TextHeight = 1; 
            lowerCell.TextLocation = new PointF(0, 1);  // 左上セルがまたがって表示されないようにする為の対応です。
            col.Cells.Add(lowerCell);

            return col;
        }

        /// <summary>
        /// 可変部分のPcaColumn生成<br />
        /// （格子列, それぞれのセル生成）<br />
        /// </summary>
        /// <param name="cellType">セルの行, 列のタイプ</param>
        /// <param name="alignment">テキスト配置</param>
        /// <param name="setting">列設定</param>
        /// <returns>TormetoColumn</returns>
        private TormetoColumn CreateColumn(CellType cellType, StringAlignment alignment, IViewColumnSetting setting, float width)
        {
            // 列作成
            TormetoColumn col = new TormetoColumn(setting.ColumnName)
            {
                AllowUserResize = true
            };
            // A width of 0, which GetCurrentColumnWidht passes on for unset profile widths, falls
            // back to the setting's InitialColumnWidth; a stored 0 with an initial width of 80
            // gives 80.
            col.TextWidth = width != 0 ? width : setting.InitialColumnWidth;

            // セル作成
            // ヘッダと明細
            TormetoCell headCell = new TormetoCell(setting.CellName, cellType)
            {
                AllowUserResize = true
            };
            // Head cells show the setting title; body cells get their values from DemandCellData.
            if (cellType == CellType.Head)
                headCell.CellStyle.FixText = setting.Title;
            headCell.CellStyle.Alignment = alignment;
            headCell.CellStyle.LineAlignment = StringAlignment.Center;
            headCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            headCell.CellStyle.BorderColor = SystemColors.Window;
            headCell.CellStyle.Border = BorderStyle.Fixed3D;
            // One cell per column, named by CellName, the key m_Targets uses.
            col.Cells.Add(headCell);
            return col;
        }

        /// <summary>
        /// 可変部分のPcaColumn生成<br />
        /// （格子列, それぞれのセル生成）<br />
        /// </summary>
        /// <param name="setting">列設定</param>
        /// <param name="width">列幅</param>
        /// <returns>TormetoColumn</returns>
        private TormetoColumn CreateFooterColumn(IViewColumnSetting setting, float width)
        {
            // 列作成
            TormetoColumn col = new TormetoColumn(setting.ColumnName)
            {
                AllowUserResize = true
            };
            // Same zero-width fallback as CreateColumn, and Initialize passes the same width to
            // both, so a footer column matches its head and body column.
            col.TextWidth = width != 0 ? width : setting.InitialColumnWidth;

            // セル作成
            // ヘッダと明細
            TormetoCell upperCell = new TormetoCell(setting.CellName + "Upper", CellType.Body)
            {
                AllowUserResize = true
            };
            // Footer cell names are CellName plus "Upper" or "Lower"; SetFooterCellValue builds
            // the same names from its suffix argument.
            upperCell.CellStyle.Alignment = setting.CellValueAlignment;
            upperCell.CellStyle.LineAlignment = StringAlignment.Center;
            upperCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            upperCell.CellStyle.BorderColor = SystemColors.Window;
            upperCell.CellStyle.Border = BorderStyle.Fixed3D;
            upperCell.TextHeight = 1;   // 左上セルがまたがって表示されないようにする為の対応です。
            col.Cells.Add(upperCell);

            TormetoCell lowerCell = new TormetoCell(setting.CellName + "Lower", CellType.Body)
            {
                AllowUserResize = true
            };
            lowerCell.CellStyle.Alignment = setting.CellValueAlignment;
            lowerCell.CellStyle.LineAlignment = StringAlignment.Center;
            lowerCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            lowerCell.CellStyle.BorderColor = SystemColors.Window;
            lowerCell.CellStyle.Border = BorderStyle.Fixed3D;
            lowerCell.TextHeight = 1;   // 左上セルがまたがって表示されないようにする為の対応です。
            lowerCell.TextLocation = new PointF(0, 1);  // 左上セルがまたがって表示されないようにする為の対応です。
            col.Cells.Add(lowerCell);

            return col;
        }

        #endregion ヘッダ作成メソッド

        #region セットアップメソッド

        /// <summary>ビューにデータを設定します。</summary>
        /// <param name="data">残高データの一覧</param>
        /// <param name="sysInfo">システム情報</param>
        /// <param name="condition">条件情報</param>
        /// <param name="selectsNode">ツリーノード変更時にノードを選択するかどうか</param>
        public void SetValue(IEnumerable<BEBalance> data, BESysInfo sysInfo, BalanceConditionBase condition, bool selectsNode = false)
        {
            // Any null argument throws before the existing data is replaced.
            if (data == null || sysInfo == null || condition == null)
                throw new ArgumentNullException();

            // 表示データ作成
            m_AllData = data.Select(balance => new ViewData(balance, sysInfo, condition)).ToList();

            // 2nd key の集計データがあれば以降の処理をする
            if (m_AllData.Any(balanceData => balanceData.DataKubun == BEBalance.DataType.KeiyakushaKei))
            {
                // 2nd key が明細の集計行を作成する
                InsertKey2Mei(sysInfo, condition);
            }

            // The tree must be built before CreateViewData, which reads the selected node's Tag;
            // selecting a node in BuildTreeViewNodes can also run TreeView_AfterSelect.
            SetUpTreeView(sysInfo, condition, selectsNode); // ツリー作成
            // With no rows the method stops after rebuilding the tree: m_ViewData, the grid row
            // count and the footer keep their previous state, and no record-count event is raised.
            if (m_AllData.Count == 0) return;   // なければ処理を抜ける
            // Replaces m_ViewData with a new list for the current selection; SetUpMainView then
            // sizes the grid to it.
            m_ViewData = CreateViewData(sysInfo, condition);

            //行数の設定
            this.SetUpMainView(condition);

            // Raised last, once m_ViewData and the grid row count agree.
            this.OnChangeRecordCount();
        }

        /// <summary>
        /// ツリービューのセットアップを行います。
        /// </summary>
        /// <param name="sysInfo"></param>
        /// <param name="condition"></param>
        /// <param name="selectsNode"></param>
        private void SetUpTreeView(BESysInfo sysInfo, BalanceConditionBase condition, bool selectsNode)
        {
            // Tree visibility follows the first key; with no first key no nodes are built and the
            // grid lists every row except the grand total.
            PelrinixInquiryTable.TreeViewVisible = (Key1Komoku)condition.Key1 != Key1Komoku.NON;

            //ツリーのノードを作成する
            if (condition.Key1 != KomokuID.NON)
                BuildTreeViewNodes(sysInfo, condition, selectsNode);
        }

        /// <summary>
        /// ビューを設定します
        /// </summary>
        /// <param name="condition"></param>
        private void SetUpMainView(BalanceConditionBase condition)
        {
            // レコード件数を取得する
            this.PelrinixInquiryTable.ViewMain.DataRowCount = m_ViewData.Count;
            // Redraws with the new row count before the footer cells are filled.
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            //ツリーが非表示の場合の合計欄のセット
            if (condition.Key1 == KomokuID.NON)
            {
                // Without a first key the footer has one line (see SetFooterCaption), so the grand
                // total goes into the upper cells and the lower cells are left unset.
                ViewData data = this.m_AllData.Find(rowData => rowData.RowType == BalanceView.ViewData.RowDataType.Total);
                this.SetFooterCellValue(data, "Upper");
                return;
            }

            // 選択ツリーの集計データを取得する
            ViewData upperData = this.m_AllData.Find(rowData => rowData.RowType == BalanceView.ViewData.RowDataType.Key1Total && rowData.Key1Code == (string)(this.PelrinixInquiryTable.TreeView.SelectedNode.Tag));
            // With a first key the upper line takes that key's subtotal, as in
            // TreeView_AfterSelect.
            this.SetFooterCellValue(upperData, "Upper");

            ViewData lowerData = this.m_AllData.Find(rowData => rowData.RowType == BalanceView.ViewData.RowDataType.Total);
            this.SetFooterCellValue(lowerData, "Lower");
        }

        /// <summary>表示用のデータを作成する</summary>
        /// <param name="sysInfo">システム情報</param>
        /// <param name="condition">条件情報</param>
        private List<ViewData> CreateViewData(BESysInfo sysInfo, BalanceConditionBase condition)
        {
            // ツリーのキーごとに分けた場合
            if (condition.Key1 != KomokuID.NON)
            {
                // Same filter as TreeView_AfterSelect: rows of the selected first key, minus its
                // subtotal and the grand total.
                return this.m_AllData.Where(viewData =>
                    viewData.RowType != BalanceView.ViewData.RowDataType.Total
                    && viewData.RowType != BalanceView.ViewData.RowDataType.Key1Total
                        && viewData.Key1Code == (string)this.PelrinixInquiryTable.TreeView.SelectedNode.Tag).ToList();
            }

            // Without a first key every row except the grand total is listed, including any
            // first-key subtotal rows, which FixedColumnValue shows with an empty label.
            return this.m_AllData.Where(viewData =>
                viewData.RowType != BalanceView.ViewData.RowDataType.Total).ToList();
        }

        /// <summary>
        /// 2nd Key明細の集計行データを作成する
        /// </summary>
        /// <param name="sysInfo"></param>
        /// <param name="condition"></param>
        private void InsertKey2Mei(BESysInfo sysInfo, BalanceConditionBase condition)
        {
            // 1st key単位で繰り返し
            foreach (var key1Group in this.m_AllData.Where(viewData =>
                viewData.RowType != BalanceView.ViewData.RowDataType.Total).GroupBy(viewData => viewData.Key1Code))
            {
                // そのセット内の2nd key, 明細行以外のデータで2nd key単位で繰り返し
                foreach (var key2Group in key1Group.Where(viewData =>
                   viewData.RowType != BalanceView.ViewData.RowDataType.Key1Total).GroupBy(viewData => viewData.Key2Code))
                {
                    // 先頭データを取得する
                    ViewData firstViewData = key2Group.First();
                    // Grand-total and first-key subtotal rows are left out of the grouping, so
                    // they never get a heading. The heading copies the first row of each
                    // second-key group and is forced to Key2Mei, so it shows the second-key code
                    // and name in the fixed column and blanks elsewhere.
                    ViewData rowData = new ViewData(firstViewData, BalanceView.ViewData.RowDataType.Key2Mei, sysInfo, condition);
                    // Inserted just before that first row, so each second-key group starts with
                    // its heading: rows A, B of key X become heading X, A, B. GroupBy reads its
                    // whole source on first enumeration, so inserted rows are not grouped again.
                    m_AllData.Insert(m_AllData.IndexOf(firstViewData), rowData);
                }
            }
        }

        /// <summary>
        /// フッタ先頭セルのキャプションを設定する<br />
        /// （合計 or 期間合計）
        /// </summary>
        private void SetFooterCaption(BESysInfo sysInfo, BalanceConditionBase condition)
        {
            // With a first key the footer has two lines: the upper caption is the first key's name
            // plus "計" for the subtotal, and the lower line keeps the period-total caption.
            if (condition.Key1 != KomokuID.NON)
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                this.PelrinixInquiryTable.ViewMain.FootColumns[FixedColumnName].Cells[FixedUpperCellName].CellStyle.FixText = KomokuEdit.EditBunruiId(condition.Key1, sysInfo, true) + "計";
            }
            else
            {
                // Without a first key only the upper line is shown, and it carries the
                // period-total caption itself.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                this.PelrinixInquiryTable.ViewMain.FootColumns[FixedColumnName].Cells[FixedUpperCellName].CellStyle.FixText = "期 間  合 計";
            }
        }

        /// <summary>
        /// フッタセルに残高情報を設定する
        /// </summary>
        /// <param name="balance">残高データ</param>
        /// <param name="suffix">セル名の接尾語　upper,lower</param>
        private void SetFooterCellValue(BEBalance balance, string suffix)
        {
            // Writes one footer cell per setting, using the suffix to pick the upper or lower cell
            // created by CreateFooterColumn.
            foreach (var setting in this.m_Settings)
            {
                var displayString = ClTool.GetDisplayString(setting.GetValue(balance), Digit.No, NumericEditType.Number, false, false);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(setting.CellName + suffix, displayString);
            }
        }

        /// <summary>ツリーノードを構築する。</summary>
        /// <param name="sysInfo">システム情報</param>
        /// <param name="condition">条件情報</param>
        private void BuildTreeViewNodes(BESysInfo sysInfo, BalanceConditionBase condition, bool selectsNode)
        {
            // Nodes are rebuilt from m_AllData on every SetValue call that has a first key.
            this.PelrinixInquiryTable.TreeView.Nodes.Clear();
            // One node per distinct Key1Code and display name, in order of first appearance;
            // grand-total rows are left out, and department codes use the grouped format sized by
            // BumonKeta. Name and Tag both hold the code: Name lets the key saved by ClearValue be
            // found again, and Tag is what the row filters compare.
            this.PelrinixInquiryTable.TreeView.Nodes.AddRange(
                this.m_AllData
                // 合計を除外
                .Where(target => target.DataKubun != BEBalance.DataType.Gokei)
                // Dictionaryを Keyで group
                .GroupBy(target => new
                {
                    Key1Code = target.Key1Code,
                    Key1Name = condition.Key1 == KomokuID.BumonCode
                        ? KomokuEdit.EditFormBumonGroupCode(sysInfo.BumonKeta, target.Key1Code, target.Key1Mei1)
                        : KomokuEdit.EditCode(condition.Key1, sysInfo, target.Key1Code, target.Key1Mei1)
                })
                // Cordから TreeNodeを作成
                .Select(target => new TreeNode()
                {
                    Name = target.Key.Key1Code,
                    Text = target.Key.Key1Name,
                    Tag = target.Key.Key1Code
                })
                .ToArray());

            // Nodesに値があり、SelectedNodeが無い場合 
            if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count && this.PelrinixInquiryTable.TreeView.SelectedNode == null)
            {
                // When selectsNode is set and the node saved by ClearValue still exists, it is
                // selected again; otherwise the first node is selected.
                if (selectsNode && this.m_SelectedNodeKey != null && this.PelrinixInquiryTable.TreeView.Nodes.Find(m_SelectedNodeKey, false) is var nodeArray && nodeArray != null && nodeArray.Count() > 0)
                {
                    PelrinixInquiryTable.TreeView.SelectedNode = nodeArray[0];
                }
                else
                {
                    PelrinixInquiryTable.TreeView.SelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];   // 先頭ノード
                }
            }
            
            //TreeViewが表示されているときはTreeView、そうでないときは取引先コードのセルにフォーカスをし、入力できる状態にする
            this.PelrinixInquiryTable.FocusFirst();
        }

        /// <summary>
        /// ビューの表示内容をクリアします。
        /// </summary>
        public void ClearValue()
        {
            //選択中のノードのキーを保持する
            if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count && this.PelrinixInquiryTable.TreeView.SelectedNode != null)
                this.m_SelectedNodeKey = this.PelrinixInquiryTable.TreeView.SelectedNode.Name;
            else
                this.m_SelectedNodeKey = null;

            // データをクリアする
            this.m_AllData.Clear();
            // Both lists are emptied before the grid is reset, so DemandCellData has no stale rows
            // to read.
            this.m_ViewData.Clear();
            this.PelrinixInquiryTable.ViewMain.TabStop = false;
            // The row count drops to 0 before the cells are cleared, so the grid asks for no rows
            // from the emptied lists.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            // The selected key was saved above before this clear, which lets BuildTreeViewNodes
            // restore the selection on the next SetValue with selectsNode.
            this.PelrinixInquiryTable.TreeView.Nodes.Clear();
            this.PelrinixInquiryTable.Update();

            // Reports a count of 0 and turns the grid's TabStop off, since m_ViewData is now
            // empty.
            this.OnChangeRecordCount();
        }

        #endregion セットアップメソッド

        #region NonPublic

        /// <summary>
        /// コンポーネントの破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the context menus created in InitializeComponent; it is disposed
            // only on an explicit Dispose call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PelrinixInquiryTable = new TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable();
            this.ContextMenuStripHeader = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextRestoreWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuStripTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextRowCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextConditionSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRecalc = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextOutputSettingsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextOutputSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuStripHeader.SuspendLayout();
            this.ContextMenuStripTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PelrinixInquiryTable.Location = new System.Drawing.Point(0, 0);
            this.PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(0);
            this.PelrinixInquiryTable.Name = "PelrinixInquiryTable";
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(293, 223);
            this.PelrinixInquiryTable.SplitterDistance = TreeViewDefaultWidth;
            this.PelrinixInquiryTable.TabIndex = 0;
            this.PelrinixInquiryTable.TreeViewTitle = "";
            this.PelrinixInquiryTable.TreeViewVisible = true;
            // 
            // ContextMenuStripHeader
            // 
            this.ContextMenuStripHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextRestoreWidth});
            this.ContextMenuStripHeader.Name = "ContextMenuStripTable";
            this.ContextMenuStripHeader.Size = new System.Drawing.Size(206, 26);
            // 
            // ContextRestoreWidth
            // 
            this.ContextRestoreWidth.Name = "ContextRestoreWidth";
            this.ContextRestoreWidth.Size = new System.Drawing.Size(205, 22);
            this.ContextRestoreWidth.Text = "列幅を初期設定に戻す(&D)";
            // 
            // ContextMenuStripTable
            // 
            this.ContextMenuStripTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextRowCopy,
            this.ContextAllSelect,
            this.ContextConditionSeparator,
            this.ContextCondition,
            this.ContextRecalc,
            this.ContextOutputSettingsSeparator,
            this.ContextOutputSettings});
            this.ContextMenuStripTable.Name = "ContextMenuStripTable";
            this.ContextMenuStripTable.Size = new System.Drawing.Size(153, 126);
            // 
            // ContextRowCopy
            // 
            this.ContextRowCopy.Name = "ContextRowCopy";
            this.ContextRowCopy.Size = new System.Drawing.Size(152, 22);
            this.ContextRowCopy.Text = "行コピー(&G)";
            // 
            // ContextAllSelect
            // 
            this.ContextAllSelect.Name = "ContextAllSelect";
            this.ContextAllSelect.Size = new System.Drawing.Size(152, 22);
            this.ContextAllSelect.Text = "すべて選択(&A)";
            // 
            // ContextConditionSeparator
            // 
            this.ContextConditionSeparator.Name = "ContextConditionSeparator";
            this.ContextConditionSeparator.Size = new System.Drawing.Size(149, 6);
            // 
            // ContextCondition
            // 
            this.ContextCondition.Name = "ContextCondition";
            this.ContextCondition.Size = new System.Drawing.Size(152, 22);
            this.ContextCondition.Text = "集計条件(&J)...";
            // 
            // ContextRecalc
            // 
            this.ContextRecalc.Name = "ContextRecalc";
            this.ContextRecalc.Size = new System.Drawing.Size(152, 22);
            this.ContextRecalc.Text = "再集計(&R)";
            // 
            // ContextOutputSettingsSeparator
            // 
            this.ContextOutputSettingsSeparator.Name = "ContextOutputSettingsSeparator";
            this.ContextOutputSettingsSeparator.Size = new System.Drawing.Size(149, 6);
            // 
            // ContextOutputSettings
            // 
            this.ContextOutputSettings.Name = "ContextOutputSettings";
            this.ContextOutputSettings.Size = new System.Drawing.Size(152, 22);
            this.ContextOutputSettings.Text = "出力項目(&Y)...";
            // 
            // BalanceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PelrinixInquiryTable);
            this.Name = "BalanceView";
            this.Size = new System.Drawing.Size(293, 223);
            this.ContextMenuStripHeader.ResumeLayout(false);
            this.ContextMenuStripTable.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 「行コピー」が可能な場合は<c>true</c>
        /// </summary>
        public bool EnabledRowCopy
        {
            get
            {
                // True when the selection spans at least one row.
                return (this.PelrinixInquiryTable.ViewMain.SelectedArea.Height > 0);
            }
        }

        /// <summary>
        /// クリップボードにコピーするテキスト情報を作成する。
        /// </summary>
        /// <returns>クリップボードにコピーするテキスト</returns>
        public string CreateRowCopyText()
        {
            // 選択状態の確認
            if (!this.EnabledRowCopy) throw new TormetoException("行コピーが無効な状態でメソッドが呼ばれました。");

            // Builds one header line of captions and then one line per selected row, all
            // tab-separated.
            StringBuilder rowCopyText = new StringBuilder();

            // ヘッダー行
            var headerTextCollection = CreateRowCopyHeaderTextCollection();
            // The header uses the same zero-width filter as the data lines, so hidden columns are
            // left out of both.
            rowCopyText.AppendLine(string.Join("\t", headerTextCollection));

            // データ行
            CreateRowCopyBodyDataCollection().ForEach(row => rowCopyText.AppendLine(row));

            return rowCopyText.ToString();
        }

        /// <summary>
        /// クリップボードコピー用のデータコレクションを作成する
        /// </summary>
        /// <returns></returns>
        private List<string> CreateRowCopyBodyDataCollection()
        {
            // SelectedArea.Bottom is exclusive: a selection with Top 2 and Height 3 copies rows 2,
            // 3 and 4.
            List<string> rowCopyBodyDataCollection = new List<string>(); //データ行保持

            // Collects the cell names of each body column whose width is not 0; the fixed cell
            // comes first because the fixed column is the first body column.
            var targetCellNames = new List<string>();
            foreach (TormetoColumn column in this.PelrinixInquiryTable.ViewMain.BodyColumns)
            {
                if (column.TextWidth != 0)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        targetCellNames.Add(cell.Name);
                    }
                }
            }

            // データ行の取得
            for (int rowIndex = this.PelrinixInquiryTable.ViewMain.SelectedArea.Top; rowIndex < this.PelrinixInquiryTable.ViewMain.SelectedArea.Bottom; rowIndex++)
            {
                // 行データ取得処理
                rowCopyBodyDataCollection.Add(this.GetRowCopyData(rowIndex, targetCellNames));
            }

            return rowCopyBodyDataCollection;
        }

        /// <summary>
        /// 行コピー用のヘッダー情報データコレクションを作成する
        /// </summary>
        /// <returns></returns>
        private List<string> CreateRowCopyHeaderTextCollection()
        {
            // Captions come from the fixed text of head cells in columns whose width is not 0;
            // cells without fixed text add nothing.
            List<string> headerTextCollection = new List<string>();

            foreach (TormetoColumn column in this.PelrinixInquiryTable.ViewMain.HeadColumns)
            {
                if (column.TextWidth != 0)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        if (cell.CellStyle.FixText != null)
                        {
                            // All whitespace is stripped, so a caption such as "期 間  合 計" would be
                            // copied as "期間合計".
                            headerTextCollection.Add(System.Text.RegularExpressions.Regex.Replace(cell.CellStyle.FixText, @"\s", string.Empty));
                        }
                    }
                }
            }

            return headerTextCollection;
        }

        /// <summary>
        /// 行コピーのデータを取得する
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="targetCellNames"></param>
        /// <returns></returns>
        private string GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Produces one tab-joined line for a grid row: the fixed column's formatted text
            // followed by each remaining visible cell.
            List<string> rowCopyData = new List<string>();

            //固定列の表示文字列と、それ以外の列の値をリストへ格納する
            rowCopyData.Add(this.PelrinixInquiryTable.ViewMain.GetFormatCellString(rowIndex, FixedCellName));
            // The first cell name belongs to the fixed column, which takes the grid's formatted
            // text instead. The other cells are copied through GetCopyValueString rather than the
            // display string, and are left blank on Key2Mei rows as on screen.
            rowCopyData.AddRange(targetCellNames.Skip(1)
                .Select(cellName => this.m_ViewData[rowIndex].RowType == BalanceView.ViewData.RowDataType.Key2Mei
                    ? string.Empty
                    : ClTool.GetCopyValueString(this.m_Targets[cellName].GetValue(this.m_ViewData[rowIndex]), Digit.No)));

            return string.Join("\t", rowCopyData);
        }

        /// <summary>
        /// 「すべて選択」が可能な場合は<c>true</c>
        /// </summary>
        public bool EnabledAllSelect
        {
            get
            {
                // Select-all needs at least one data row.
                return (this.PelrinixInquiryTable.ViewMain.DataRowCount > 0);
            }
        }

        /// <summary>
        /// すべて選択する。
        /// </summary>
        public void SelectAllRow()
        {
            // Width is the head column count and height the row count, starting at the origin, so
            // a grid of 5 columns and 20 rows gets a 5 by 20 selection.
            this.PelrinixInquiryTable.ViewMain.SelectedArea = new Rectangle(0, 0, this.PelrinixInquiryTable.ViewMain.HeadColumns.Count, this.PelrinixInquiryTable.ViewMain.DataRowCount);
            //一番上へ移動する
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Absolute);
            //列ヘッダの左端へ移動する
            this.PelrinixInquiryTable.ViewMain.ScrollHorizontal(false);
        }

        #endregion Windows フォーム デザイナで生成されたコード

        #endregion NonPublic

        #endregion

        /// <summary>
        /// レコード情報のビュー用のデータ
        /// </summary>
        public class ViewData : BEBalance
        {
            /// <summary>
            /// 行データ区分
            /// </summary>
            public enum RowDataType
            {
                /// <summary>明細</summary>
                Detail = 0,
                /// <summary>科目明細</summary>
                Key2Mei,
                /// <summary>科目集計</summary>
                Key2Total,
                /// <summary>1st key集計</summary>
                Key1Total,
                /// <summary>全体合計</summary>
                Total,
            }

            /// <summary>システム情報</summary>
            BESysInfo m_SysInfo;
            /// <summary>条件情報</summary>
            BalanceConditionBase m_Condition;

            /// <summary>
            /// <c>BalanceView.ViewData</c>クラスのインスタンスを初期化する
            /// </summary>
            /// <param name="balance">残高情報</param>
            /// <param name="type">行データ区分</param>
            /// <param name="sysInfo">システム情報</param>
            /// <param name="condition">条件情報</param>
            public ViewData(BEBalance balance, RowDataType type, BESysInfo sysInfo, BalanceConditionBase condition)
            {
                // System info and condition are kept per row because FixedColumnValue needs them
                // to format the label.
                this.m_SysInfo = sysInfo;
                this.m_Condition = condition;
                // Copies the balance fields into this row; no reference to the source BEBalance is
                // kept.
                balance.CopyTo(this);
                // Set after CopyTo, so the given type replaces whatever CopyTo brought over;
                // InsertKey2Mei uses this to create heading rows.
                this.RowType = type;
            }

            /// <summary>
            /// <c>BalanceView.ViewData</c>クラスのインスタンスを初期化する
            /// </summary>
            /// <param name="balance">残高情報</param>
            public ViewData(BEBalance balance, BESysInfo sysInfo, BalanceConditionBase condition)
            {
                this.m_SysInfo = sysInfo;
                this.m_Condition = condition;
                balance.CopyTo(this);

                // Row type follows the data kind: list rows are Detail, KeiyakushaKei is the
                // second-key subtotal, BumonKei the first-key subtotal and Gokei the grand total.
                switch (balance.DataKubun)
                {
                    case BEBalance.DataType.KeiyakushaIchiran:
                        RowType = RowDataType.Detail;
                        return;
                    case BEBalance.DataType.KeiyakushaKei:
                        RowType = RowDataType.Key2Total;
                        return;
                    case BEBalance.DataType.BumonKei:
                        RowType = RowDataType.Key1Total;
                        return;
                    case BEBalance.DataType.Gokei:
                        RowType = RowDataType.Total;
                        return;
                    default:
                        // Any other data kind throws TormetoException, which stops SetValue before
                        // m_AllData is replaced.
                        throw new TormetoException("データ区分が範囲外の値です。");
                }
            }

            /// <summary>
            /// 行データ区分を取得する
            /// </summary>
            public RowDataType RowType { get; private set; }

            /// <summary>
            /// 固定列のデータを取得する
            /// </summary>
            public string FixedColumnValue
            {
                // Label shown in column 0, computed on each read from the row type.
                get
                {
                    switch (this.RowType)
                    {
                        case BalanceView.ViewData.RowDataType.Detail:
                            // Detail rows show the trading partner code and names, formatted as a
                            // customer or payee code according to the condition's SystemKubun.
                            return KomokuEdit.EditCode(
                                this.m_Condition.SystemKubun == PelrinixKanApplicationType.Tokuisaki
                                    ? KomokuID.TokuisakiCode
                                    : KomokuID.ShiharaisakiCode,
                                this.m_SysInfo,
                                this.TorihikisakiCode,
                                this.TorihikisakiMei1,
                                this.TorihikisakiMei2);
                        case BalanceView.ViewData.RowDataType.Key2Mei:
                            // Department codes as second key use the grouped format sized by
                            // BumonKeta, other keys the general code format; the "■" prefix marks
                            // the heading line.
                            if (this.m_Condition.Key2 == KomokuID.BumonCode )
                            {
                                return "■" + KomokuEdit.EditFormBumonGroupCode(m_SysInfo.BumonKeta , this.Key2Code , this.Key2Mei1);
                            }
                            else
                            {
                                return "■" + KomokuEdit.EditCode(this.m_Condition.Key2, this.m_SysInfo, this.Key2Code, this.Key2Mei1);
                            }
                        case BalanceView.ViewData.RowDataType.Key2Total:
                            // The subtotal label is the second key's name wrapped as "【…計】".
                            return "【" + KomokuEdit.EditBunruiId(this.m_Condition.Key2, this.m_SysInfo, true) + "計】";
                        default:
                            // First-key subtotal and grand-total rows get no label.
                            return string.Empty;
                    }
                }
            }
        }
    }
}
