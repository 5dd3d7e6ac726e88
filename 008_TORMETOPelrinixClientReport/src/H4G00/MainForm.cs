/*
 * Drives a report inquiry screen made of a date condition, an optional tree of Key1 codes and a
 * virtual grid whose rows come from ViewDocument.DisplayEntity and whose cells are filled on
 * request in ViewMain_DemandCellData. InitializeView builds header and body columns in pairs under
 * the same column names. SetColWidths then sizes them from ReportController.KomokuColumnList and
 * hides unused ones by setting their width to zero, according to Key3 and the item-select flags of
 * CurrentCondition. When a search finishes, ViewCompleted checks the result and UpdateViewHelper
 * refreshes the grid and the record count, while UpdateRowCount builds the tree nodes or, with no
 * Key1, loads the whole list. Selecting a node filters DisplayEntity by the node's key. The
 * report-settings dialog can rebuild the rows from ViewDocument.ResultAddBefore when a flag
 * relevant to the current Key3 changes, and PutColWidths keeps user-resized widths across that
 * cycle.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

// クリップボードコピー対応済

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    public partial class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// Hides the base property with the concrete document type so this form can reach Result,
        /// DisplayEntity and ResultAddBefore; the cast throws InvalidCastException if the base
        /// holds any other document type.
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get { return (ViewDocument)(base.ViewDocument); }
        }

        /// <summary>
        /// Typed view of the base controller; the setter stores into the base, so the base form and
        /// this form share one controller instance.
        /// </summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }


        public MainForm()
        {
            InitializeComponent();
            // InitializeComponent in this class never creates the container, so one is made here
            // before the controller is built; the controller receives both this form and the
            // container, and Dispose later disposes that container.
            if (components == null)
            {
                components = new Container();
            }
            ReportController = new ReportController(this, components);
        }

        protected override void InitializeControls()
        {
            base.InitializeControls();

            // 売上日
            // 和暦
            LabeledDate.CalendarStyle = ReportController.SysInfo.Nengo;
            LabeledDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            // Any change of the date raises the base form's ReCalcValue_Changed handler.
            LabeledDate.DateChanged += new EventHandler(ReCalcValue_Changed);
        }

        protected override void InitializeFormItemValues()
        {
            //階層キー
            if (ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // With no Key1 the tree pane is hidden by SetColWidths, so its title is simply
                // cleared.
                this.PelrinixInquiryTable.TreeViewTitle = string.Empty;

            }
            else
            {
                // The tree title is the name SysInfo gives for the Key1 item.
                this.PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1, false);
            }

            // 売上日
            IntDate calcDate = (ReportController.CurrentCondition.CalcDate == IntDate.Empty) ? IntDate.Today : ReportController.CurrentCondition.CalcDate;
            // An empty stored CalcDate falls back to today, so the date box is never shown empty
            // on first display.
            this.LabeledDate.IntDate = calcDate;
        }

        protected override void RetrieveFormItemValues()
        {
            // Complete runs before IntDate is read, and the result is copied into
            // CurrentCondition.CalcDate, the same field InitializeFormItemValues reads back when
            // the screen is shown again.
            this.LabeledDate.Complete();
            ReportController.CurrentCondition.CalcDate = this.LabeledDate.IntDate;
        }

        protected override void InitializeView()
        {
            base.InitializeView();

            // Header and body columns are added in the same order and under the same names;
            // SetColWidths, HideColumn and PutColWidths look a column up by that name in
            // HeadColumns and BodyColumns, so a new column must be added in both regions. Captions
            // for the Kubun and Irisu columns come from CaptionNames with SysInfo, so they follow
            // the system settings rather than fixed text.
            BESysInfo sysInfo = this.ReportController.SysInfo;

            #region ヘッダー

            //得意先キー
            AddHeaderCellColumn("ColTokuisakiKey", "得意先");
            //得意先区分１
            AddHeaderCellColumn("ColTokuisakiKubun1Code", CaptionNames.GetNameTokuisakiKubun1(sysInfo));
            //得意先区分２
            AddHeaderCellColumn("ColTokuisakiKubun2Code", CaptionNames.GetNameTokuisakiKubun2(sysInfo));
            //得意先区分３
            AddHeaderCellColumn("ColTokuisakiKubun3Code", CaptionNames.GetNameTokuisakiKubun3(sysInfo));
            //得意先区分４
            AddHeaderCellColumn("ColTokuisakiKubun4Code", CaptionNames.GetNameTokuisakiKubun4(sysInfo));
            //得意先区分５
            AddHeaderCellColumn("ColTokuisakiKubun5Code", CaptionNames.GetNameTokuisakiKubun5(sysInfo));
            //郵便番号
            AddHeaderCellColumn("ColYubinBango", "郵便番号");
            //住所１
            AddHeaderCellColumn("ColJyusyo1", "住所１");
            //住所２
            AddHeaderCellColumn("ColJyusyo2", "住所２");
            // 電話番号
            AddHeaderCellColumn("ColKaisyaTel", "電話番号");
            // FAX番号
            AddHeaderCellColumn("ColKaisyaFax", "FAX番号");
            // 請求先コード
            AddHeaderCellColumn("ColSeikyusakiCode", "請求先コード");

            //商品キー
            AddHeaderCellColumn("ColSyohinKey", "商品");
            //マスター区分
            AddHeaderCellColumn("ColMasterKubun", "マスター区分");
            //入数
            AddHeaderCellColumn("ColIrisu", CaptionNames.GetNameIrisu(sysInfo));
            //商品区分１
            AddHeaderCellColumn("ColSyohinKubun1Code", CaptionNames.GetNameSyohinKubun1(sysInfo));
            //商品区分２
            AddHeaderCellColumn("ColSyohinKubun2Code", CaptionNames.GetNameSyohinKubun2(sysInfo));
            //商品区分３
            AddHeaderCellColumn("ColSyohinKubun3Code", CaptionNames.GetNameSyohinKubun3(sysInfo));
            //商品区分４
            AddHeaderCellColumn("ColSyohinKubun4Code", CaptionNames.GetNameSyohinKubun4(sysInfo));
            //商品区分５
            AddHeaderCellColumn("ColSyohinKubun5Code", CaptionNames.GetNameSyohinKubun5(sysInfo));
            //※仕入先コード
            AddHeaderCellColumn("ColSyuShiresakiCode", "主仕入先コード");

            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);
            #endregion

            #region ボディー

            //得意先キー
            AddBodyCellColumn("ColTokuisakiKey", "TokuisakiKey");
            //得意先区分１
            AddBodyCellColumn("ColTokuisakiKubun1Code", "TokuisakiKubun1Code");
            //得意先区分２
            AddBodyCellColumn("ColTokuisakiKubun2Code", "TokuisakiKubun2Code");
            //得意先区分３
            AddBodyCellColumn("ColTokuisakiKubun3Code", "TokuisakiKubun3Code");
            //得意先区分４
            AddBodyCellColumn("ColTokuisakiKubun4Code", "TokuisakiKubun4Code");
            //得意先区分５
            AddBodyCellColumn("ColTokuisakiKubun5Code", "TokuisakiKubun5Code");
            //郵便番号
            AddBodyCellColumn("ColYubinBango", "YubinBango");
            //住所１
            AddBodyCellColumn("ColJyusyo1", "Jyusyo1");
            //住所２
            AddBodyCellColumn("ColJyusyo2", "Jyusyo2");
            // 電話番号
            AddBodyCellColumn("ColKaisyaTel", "KaisyaTel");
            // FAX番号
            AddBodyCellColumn("ColKaisyaFax", "KaisyaFax");
            // 請求先コード
            AddBodyCellColumn("ColSeikyusakiCode", "SeikyusakiCode");

            //商品キー
            AddBodyCellColumn("ColSyohinKey", "SyohinKey");
            //マスター区分
            AddBodyCellColumn("ColMasterKubun", "MasterKubun");
            //入数
            AddBodyCellColumn("ColIrisu", "Irisu",StringAlignment.Far);
            //商品区分１
            AddBodyCellColumn("ColSyohinKubun1Code", "SyohinKubun1Code");
            //商品区分２
            AddBodyCellColumn("ColSyohinKubun2Code", "SyohinKubun2Code");
            //商品区分３
            AddBodyCellColumn("ColSyohinKubun3Code", "SyohinKubun3Code");
            //商品区分４
            AddBodyCellColumn("ColSyohinKubun4Code", "SyohinKubun4Code");
            //商品区分５
            AddBodyCellColumn("ColSyohinKubun5Code", "SyohinKubun5Code");
            //※仕入先コード
            AddBodyCellColumn("ColSyuShiresakiCode", "SyuShiresakiCode");


            // The body list mirrors the header list one for one, so the 13th body column is
            // ColSyohinKey, which HideColumnsKey3 relies on when it fixes 13 leading columns.
            SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

            #endregion
        }

        /// <summary>
        /// ヘッダーセルのカラム列作成
        /// </summary>
        /// <param name="pColName">カラム列名</param>
        /// <param name="pCaption">キャプション文字列</param>
        private void AddHeaderCellColumn(string pColName, string pCaption)
        {
            // Each header column holds a single fixed-text cell carrying the caption; the column
            // name is the key later used to find it in HeadColumns.
            TormetoColumn column = new TormetoColumn(pColName);
            TormetoCell cell = CreateCellFixText(pColName, pCaption);

            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

        }

        /// <summary>
        /// ボディーセルカラム列作成
        /// </summary>
        /// <param name="pColName">カラム列名</param>
        /// <param name="pCellName">セル名</param>
        private void AddBodyCellColumn(string pColName, string pCellName)
        {
            TormetoColumn column = new TormetoColumn(pColName);
            // The cell name given here is the args.Name that ViewMain_DemandCellData switches on,
            // so each body cell name needs a matching case there, otherwise its default branch
            // throws TormetoException when that cell is requested.
            TormetoCell cell = CreateCellText(pCellName);

            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
        }
        /// <summary>
        /// Same as the two-argument overload but also sets the text alignment on the cell style;
        /// InitializeView uses it only for Irisu, with StringAlignment.Far.
        /// </summary>
        private void AddBodyCellColumn(string pColName, string pCellName ,StringAlignment cellAlignment)
        {
            TormetoColumn column = new TormetoColumn(pColName);
            TormetoCell cell = CreateCellText(pCellName);
            cell.CellStyle.Alignment = cellAlignment;
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
        }

        /// <summary>
        /// ツリービューのノードを作成する
        /// </summary>
        private void CreateTreeViewNodes()
        {
            // Tree mode creates one node per distinct Key1Code in the full Result, and the grid
            // rows are loaded later per selected node; without Key1 the whole list goes straight
            // into the grid.
            if (ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                // ノードを作成する
                string komokuText = string.Empty;
                // GroupBy keeps the order in which each Key1Code first appears, and the node label
                // takes Key1Mei1 from the first entity of each group.
                var entitys = ViewDocument.Result.GroupBy(be => be.Key1Code);
                foreach (var entity in entitys)
                {
                    // Keys already present as nodes are skipped, so a repeated call does not add
                    // duplicates; existing nodes are not removed by this method.
                    if (!PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(entity.Key))
                    {
                        BEH4G00 be = entity.First();

                        // BumonGroup is formatted with the group formatter and SysInfo.BumonKeta;
                        // every other Key1 item goes through KomokuEdit.EditCode with the item id.
                        if (ReportController.CurrentCondition.Key1 == KomokuID.BumonGroup)
                        {
                            // 部門（ｸﾞﾙｰﾌﾟ編集区分を有効とした場合）
                            komokuText = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, entity.Key, be.Key1Mei1);
                        }
                        else
                        {
                            // 部門（ｸﾞﾙｰﾌﾟ機能は使用不可）
                            // ほか項目   
                            komokuText = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1, ReportController.SysInfo, entity.Key, be.Key1Mei1);
                        }


                        // The key serves both as the node key that ContainsKeyOnBinary searches
                        // and as Tag, which MainForm_TreeViewAfterSelect and UpdateViewData read
                        // back as a string to filter rows.
                        TreeNode node = PelrinixInquiryTable.TreeView.Nodes.Add(entity.Key, komokuText);
                        node.Tag = entity.Key;
                    }
                }

                // The first node is selected only when nothing is selected yet, so an existing
                // selection is kept across refreshes.
                if (0 < PelrinixInquiryTable.TreeView.Nodes.Count && PelrinixInquiryTable.TreeView.SelectedNode == null)
                {
                    // 検索結果のノードを選択する
                    TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
            else
            {
                // FindDisplayEntity(null) supplies the full display list; the row count is set
                // only when that list is non-empty, so a null or empty list leaves the grid's
                // current count as it was.
                ViewDocument.DisplayEntity = ReportController.FindDisplayEntity(null);
                if (ViewDocument.DisplayEntity != null && ViewDocument.DisplayEntity.Count > 0)
                {
                    PelrinixInquiryTable.ViewMain.DataRowCount = ViewDocument.DisplayEntity.Count;
                }
            }

            PelrinixInquiryTable.FocusFirst();
        }

        /// <summary>
        /// 画面を表示する時に呼ばれます
        /// </summary>
        public override void ShowCondition()
        {
            // Title, form items and column widths are all refreshed from CurrentCondition, so
            // showing the screen again reflects the stored condition.
            this.TitleString = ReportController.CurrentCondition.Title;
            //画面項目の初期化
            InitializeFormItemValues();
            SetColWidths();
        }
        /// <summary>
        /// カラム幅設定
        /// </summary>
        protected override void SetColWidths()
        {
            // The tree pane is visible only when Key1 is set, matching the branch taken in
            // CreateTreeViewNodes.
            PelrinixInquiryTable.TreeViewVisible = ReportController.CurrentCondition.Key1 != KomokuID.None;

            // 列幅
            foreach (KomokuItem column in ReportController.KomokuColumnList)
            {
                // An entry whose ColumnName matches a header column sets both header and body
                // width; the body column is expected under the same name because InitializeView
                // adds them in pairs.
                if ((PelrinixInquiryTable.ViewMain.HeadColumns[column.ColumnName] != null))
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[column.ColumnName].TextWidth = column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[column.ColumnName].TextWidth = column.ColumnWidth;
                }
                else
                {
                    // Entries that are not grid columns are matched by Name instead; the
                    // "TreeView" entry holds the splitter position, cast to int for
                    // SplitterDistance.
                    switch (column.Name)
                    {
                        case "TreeView":
                            PelrinixInquiryTable.SplitterDistance = (int)column.ColumnWidth;
                            break;
                    }
                }
            }

            // Hiding runs after the stored widths are applied, so a hidden column ends at width 0
            // even if the list holds a width for it, and a column no longer hidden regains its
            // stored width on the next call.
            HideColumnsKey3(ReportController.CurrentCondition.Key3);
            HideColumnsItemSelect(ReportController.CurrentCondition);
        }

        /// <summary>
        /// Key3 decides which half of the columns is shown: TokuisakiKey hides the 9 Syohin columns
        /// and SyohinKey hides the 12 Tokuisaki columns.
        /// </summary>
        private void HideColumnsKey3(KomokuID key3)
        {
            switch (key3)
            {
                case KomokuID.TokuisakiKey:
                    HideColumn("ColSyohinKey");
                    HideColumn("ColMasterKubun");
                    HideColumn("ColIrisu");
                    HideColumn("ColSyohinKubun1Code");
                    HideColumn("ColSyohinKubun2Code");
                    HideColumn("ColSyohinKubun3Code");
                    HideColumn("ColSyohinKubun4Code");
                    HideColumn("ColSyohinKubun5Code");
                    HideColumn("ColSyuShiresakiCode");
                    // Only one leading column, ColTokuisakiKey, is fixed.
                    PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 1;
                    break;
                case KomokuID.SyohinKey:
                    HideColumn("ColTokuisakiKey");
                    HideColumn("ColTokuisakiKubun1Code");
                    HideColumn("ColTokuisakiKubun2Code");
                    HideColumn("ColTokuisakiKubun3Code");
                    HideColumn("ColTokuisakiKubun4Code");
                    HideColumn("ColTokuisakiKubun5Code");
                    HideColumn("ColYubinBango");
                    HideColumn("ColJyusyo1");
                    HideColumn("ColJyusyo2");
                    HideColumn("ColKaisyaTel");
                    HideColumn("ColKaisyaFax");
                    HideColumn("ColSeikyusakiCode");
                    // The 12 Tokuisaki columns come first and are now zero-width, so 13 fixed
                    // columns reach through ColSyohinKey; changing the column order in
                    // InitializeView would require changing this count.
                    PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 13;
                    break;
                // Any other Key3 hides nothing and leaves FixBeginColumnCount unchanged.
                default:
                    break;
            }
        }
        /// <summary>
        /// These flags apply on top of HideColumnsKey3 whatever Key3 is; hiding a column that is
        /// already hidden just sets 0 again.
        /// </summary>
        private void HideColumnsItemSelect(BEH4G00Condition pBECondition)
        {

            if (!pBECondition.IsJusyo)
            {
                HideColumn("ColYubinBango");
                HideColumn("ColJyusyo1");
                HideColumn("ColJyusyo2");
            }

            if (!pBECondition.IsTel)
            {
                HideColumn("ColKaisyaTel");
                HideColumn("ColKaisyaFax");
            }

            if (!pBECondition.IsSeikyusakiCode)
            {
                HideColumn("ColSeikyusakiCode");
            }

            if (!pBECondition.IsSyuShiresakiCode)
            {
                HideColumn("ColSyuShiresakiCode");
            }
        }
        /// <summary>
        /// Columns are hidden by zero width rather than removed, so names and positions stay
        /// stable; a name missing from HeadColumns would give null here, as the check in
        /// SetColWidths shows, so only names added in InitializeView may be passed.
        /// </summary>
        private void HideColumn(string pColumnName)
        {
            TormetoView view = PelrinixInquiryTable.ViewMain;
            view.HeadColumns[pColumnName].TextWidth = 0;
            view.BodyColumns[pColumnName].TextWidth = 0;
        }

        /// <summary>
        /// カラム幅設定
        /// </summary>
        protected override void PutColWidths()
        {
            // カラム設定リストに設定
            this.ReportController.KomokuColumnList.ForEach(item =>
            {
                // Mirrors SetColWidths in reverse: grid columns are read from the header width and
                // the TreeView entry from the splitter position.
                if ((PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null))
                {
                    // Width 0 means HideColumn hid the column, so its stored width is kept; saving
                    // 0 would leave the column invisible after SetColWidths when it is shown
                    // again.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else
                {
                    switch (item.Name)
                    {
                        case "TreeView":
                            item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                            break;

                    }
                }
            });
        }
        /// <summary>
        /// バリデート時のエラーを表示する処理 
        /// </summary>
        /// <param name="obj"></param>     
        protected override void DisplayConstraintError(object obj)
        {
            // The base handles the general case first; only a BusinessEntityResult of BEH4G00
            // lists also gets ShowBusinessError, and any other object returns after the base call.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BEH4G00>> entityResult = obj as BusinessEntityResult<List<BEH4G00>>;
            if (entityResult == null)
            {
                return;
            }

            ShowBusinessError(entityResult);

        }

        /// <summary>
        /// 検索完了
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for a document that is no longer this form's ViewDocument is ignored,
            // so it cannot overwrite the current display.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument view = viewDocument as ViewDocument;
            //進捗バーを消す
            ProgressBarVisible = false;

            // A cancelled search only clears the status text and leaves the grid as it was.
            if (view.Canceled)
            {
                StatusMessage.Text = "";
                return;
            }
            StatusMessage.Text = "";

            // An empty Result stops here with a message and focus on the date box, before
            // UpdateViewHelper, so the grid is not refreshed.
            if (view.Result.Count == 0)
            {
                //対象データなしの場合メッセージを表示して終了
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                //親コントロール内でフォーカスを逃がす
                this.LabeledDate.Focus();
                return;
            }

            // The caller's cancel flag is passed on; it only decides whether UpdateViewHelper
            // shows a message when DisplayEntity turns out empty.
            UpdateViewHelper(cancel, view);
        }
        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            // With rows present the grid becomes reachable by Tab, scrolls to the top, redraws and
            // updates the count label.
            if (view.DisplayEntity.Count > 0)
            {
                this.PelrinixInquiryTable.ViewMain.TabStop = true;

                PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Top);    // 一番上までスクロール
                this.PelrinixInquiryTable.ViewMain.UpdateView();
                // 明細件数ラベルの表示       
                this.UpdateKensu(view.DisplayEntity);
            }
            else
            {
                //バッチ再計算時は表示しない
                if (cancel)
                {
                    // cancel true suppresses the no-data message; MainForm_TreeViewAfterSelect
                    // always passes true, so a node without rows shows an empty grid without a
                    // dialog.
                    return;
                }
                //対象データなしの場合メッセージを表示して終了
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);

            }
        }

        /// <summary>
        /// 件数表示
        /// </summary>
        private void UpdateKensu(List<BEH4G00> displayEntity)
        {
            if (displayEntity != null)
            {
                // 明細件数ラベルの表示       
                this.RecordCount.Text = string.Format("{0}件", displayEntity.Count(entity => entity.DataKubun == BEH4G00.DataKubunType.ShohinRecord));
                // Update makes the status bar repaint at once, so the new count appears without
                // waiting for the message loop.
                this.StatusBar.Update();
            }
        }

        /// <summary>
        /// Row-count refresh is left to CreateTreeViewNodes, which either builds the tree or,
        /// without Key1, sets DataRowCount for the whole list.
        /// </summary>
        protected override void UpdateRowCount()
        {
            //ツリーノードの作成
            CreateTreeViewNodes();
        }

        private void UpdateViewData(List<BEH4G00> result)
        {
            //本体をクリア
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            //セルクリア
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            //row行消去
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            // The display list is rebuilt from the given result by CreateSyohinMei2Kikaku;
            // OnOutputSettings passes ResultAddBefore so the rows follow the item flags just
            // chosen.
            ViewDocument.DisplayEntity = ReportController.CreateSyohinMei2Kikaku(result);

            if (ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                // In tree mode the rebuilt list becomes Result and is then filtered by the
                // selected node's Tag; TreeViewSelectedNode must be non-null here or the Tag read
                // throws.
                string key = (string)TreeViewSelectedNode.Tag;
                //前回条件を保持する   
                this.ViewDocument.Result = this.ViewDocument.DisplayEntity;
                this.ViewDocument.DisplayEntity = ReportController.FindDisplayEntity(key);
            }

            // The row count is set last, after DisplayEntity holds the final list, so cell
            // requests index the new rows.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count();
        }

        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {

            //本体をクリア
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            //セルクリア
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            //row行消去
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            // The Tag set in CreateTreeViewNodes is the Key1 code used as the filter key.
            string key = (string)TreeViewSelectedNode.Tag;
            ViewDocument.DisplayEntity = ReportController.FindDisplayEntity(key);
            this.PelrinixInquiryTable.ViewMain.DataRowCount = ViewDocument.DisplayEntity.Count();
            // Passing true means an empty node gives an empty grid without the no-data message.
            UpdateViewHelper(true, this.ViewDocument);
        }

        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {

            //必要な列を取得
            BEH4G00 entity = this.ViewDocument.DisplayEntity[args.RowIndex];

            // Cells are chosen by Key3 first and then by cell name; a Key3 other than TokuisakiKey
            // or SyohinKey leaves every cell unset.
            switch (ReportController.CurrentCondition.Key3)
            {
                case KomokuID.TokuisakiKey: // 得意先
                    switch (args.Name)
                    {
                        case "TokuisakiKey":
                            // ShohinRecord rows show the formatted Tokuisaki code with both names;
                            // KomokuFormRecord rows are Key2 headings prefixed with ■, and
                            // BumonGroup uses the group formatter with BumonKeta as the tree does
                            // for Key1.
                            switch (entity.DataKubun)
                            {
                                case BEH4G00.DataKubunType.ShohinRecord:
                                    args.NewValue = KomokuEdit.EditCode(KomokuID.Tokuisaki, ReportController.SysInfo, entity.TokuisakiCode, entity.TokuisakiMei1, entity.TokuisakiMei2);
                                    break;
                                case BEH4G00.DataKubunType.KomokuFormRecord:
                                    if (ReportController.CurrentCondition.Key2 == KomokuID.BumonGroup)
                                    {
                                        args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
                                    }
                                    else
                                    {
                                        args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2, ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;

                        case "TokuisakiKubun1Code":
                            // Heading rows leave every other Tokuisaki column blank; all other row
                            // kinds show the entity value.
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.TokuisakiKubun1;
                            }
                            break;

                        case "TokuisakiKubun2Code":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.TokuisakiKubun2;
                            }
                            break;

                        case "TokuisakiKubun3Code":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.TokuisakiKubun3;
                            }
                            break;

                        case "TokuisakiKubun4Code":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.TokuisakiKubun4;
                            }
                            break;

                        case "TokuisakiKubun5Code":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.TokuisakiKubun5;
                            }
                            break;

                        case "YubinBango":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.YubinBango;
                            }
                            break;

                        case "Jyusyo1":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.Jyusyo1;
                            }
                            break;

                        case "Jyusyo2":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.Jyusyo2;
                            }
                            break;

                        case "KaisyaTel":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                // The KaisyaTel and KaisyaFax cells read TelNo and FAXNo, so the
                                // cell name and the entity property differ here.
                                args.NewValue = entity.TelNo;
                            }
                            break;

                        case "KaisyaFax":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.FAXNo;
                            }
                            break;

                        case "SeikyusakiCode":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord))
                            {
                                args.NewValue = entity.SeikyusakiCode;
                            }
                            break;
                        default:
                            // A cell name without a case throws, which includes the Syohin cell
                            // names if they are requested while Key3 is TokuisakiKey.
                            throw new TormetoException();
                    }
                    break;

                case KomokuID.SyohinKey:　　//商品
                    switch (args.Name)
                    {
                        case "SyohinKey":
                            // CD制御対応済
                            string indent = string.Empty;
                            switch (entity.DataKubun)
                            {
                                case BEH4G00.DataKubunType.KomokuFormRecord:
                                    if (ReportController.CurrentCondition.Key2 == KomokuID.BumonGroup)
                                    {
                                        args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
                                    }
                                    else
                                    {
                                        args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2, ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
                                    }
                                    break;
                                case BEH4G00.DataKubunType.ShohinRecord:
                                    // IsScd chooses between EditCode with SyohinCode and
                                    // SyohinMei, or SyohinMei alone.
                                    args.NewValue = ReportController.CurrentCondition.IsScd ? KomokuEdit.EditCode(KomokuID.Syohin, this.ReportController.SysInfo, entity.SyohinCode, entity.SyohinMei) : entity.SyohinMei;
                                    break;
                                case BEH4G00.DataKubunType.Mei2Records:
                                    // Sub-lines are indented by SyohinKeta + 2 spaces when IsScd
                                    // is set and by 4 spaces otherwise; with SyohinKeta 6 that is
                                    // 8 spaces before SyohinMei2.
                                    indent = (ReportController.CurrentCondition.IsScd) ? string.Empty.PadLeft(ReportController.SysInfo.SyohinKeta + 2) : string.Empty.PadLeft(4);
                                    args.NewValue = indent + entity.SyohinMei2;
                                    break;
                                case BEH4G00.DataKubunType.KikakuColorSizeRecords:
                                    indent = (ReportController.CurrentCondition.IsScd) ? string.Empty.PadLeft(ReportController.SysInfo.SyohinKeta + 2) : string.Empty.PadLeft(4);
                                    // The KikakuKataban, Color and Size text is built by the
                                    // formatter with CurrentCondition passed in, under the same
                                    // indent as the Mei2 lines.
                                    args.NewValue = indent + KomokuEdit.GetDisplayStringKikakuColorSize(entity.KikakuKataban, entity.Color, entity.Size, ReportController.CurrentCondition);
                                    break;
                            }
                            break;
                        case "MasterKubun":
                            // Product-level columns stay blank for headings and both sub-line
                            // kinds; ShohinRecord rows show the value.
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord
                                && entity.DataKubun != BEH4G00.DataKubunType.Mei2Records
                                && entity.DataKubun != BEH4G00.DataKubunType.KikakuColorSizeRecords))
                            {
                                // The MasterKubun enum is shown as its numeric value.
                                args.NewValue = (int)entity.MasterKubun;
                            }
                            break;
                        case "Irisu":
                            // A zero Irisu is left blank too; non-zero values are formatted with
                            // IrisuKeta through ClTool.GetDisplayString.
                            if (entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord
                                && entity.DataKubun != BEH4G00.DataKubunType.Mei2Records
                                && entity.DataKubun != BEH4G00.DataKubunType.KikakuColorSizeRecords
                                && (entity.Irisu != decimal.Zero))
                            {
                                args.NewValue = ClTool.GetDisplayString(entity.Irisu,
                                                                        entity.IrisuKeta,
                                                                        NumericEditType.Number,
                                                                        true
                                                                        );
                            }
                            break;
                        case "SyohinKubun1Code":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord
                                && entity.DataKubun != BEH4G00.DataKubunType.Mei2Records
                                && entity.DataKubun != BEH4G00.DataKubunType.KikakuColorSizeRecords))
                            {
                                args.NewValue = entity.SyohinKubun1;
                            }
                            break;
                        case "SyohinKubun2Code":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord
                                && entity.DataKubun != BEH4G00.DataKubunType.Mei2Records
                                && entity.DataKubun != BEH4G00.DataKubunType.KikakuColorSizeRecords))
                            {
                                args.NewValue = entity.SyohinKubun2;
                            }
                            break;
                        case "SyohinKubun3Code":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord
                                && entity.DataKubun != BEH4G00.DataKubunType.Mei2Records
                                && entity.DataKubun != BEH4G00.DataKubunType.KikakuColorSizeRecords))
                            {
                                args.NewValue = entity.SyohinKubun3;
                            }
                            break;
                        case "SyohinKubun4Code":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord
                                && entity.DataKubun != BEH4G00.DataKubunType.Mei2Records
                                && entity.DataKubun != BEH4G00.DataKubunType.KikakuColorSizeRecords))
                            {
                                args.NewValue = entity.SyohinKubun4;
                            }
                            break;
                        case "SyohinKubun5Code":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord
                                && entity.DataKubun != BEH4G00.DataKubunType.Mei2Records
                                && entity.DataKubun != BEH4G00.DataKubunType.KikakuColorSizeRecords))
                            {
                                args.NewValue = entity.SyohinKubun5;
                            }
                            break;
                        case "SyuShiresakiCode":
                            if ((entity.DataKubun != BEH4G00.DataKubunType.KomokuFormRecord
                                && entity.DataKubun != BEH4G00.DataKubunType.Mei2Records
                                && entity.DataKubun != BEH4G00.DataKubunType.KikakuColorSizeRecords))
                            {
                                args.NewValue = entity.SyuShiresaki;
                            }
                            break;
                        default:
                            // As in the other mode, any cell name without a case throws
                            // TormetoException.
                            throw new TormetoException();
                    }
                    break;
            }
        }




        /// <summary>
        /// ﾚﾎﾟｰﾄ設定ﾎﾞﾀﾝClick
        /// </summary>
        protected override void OnOutputSettings()
        {
            //変更前の条件をコピー
            BEH4G00Condition oldCondition = ReportController.CurrentCondition.Clone();

            // カラム幅設定
            // ユーザー設定
            PutColWidths();

            // The condition was cloned and current widths saved by PutColWidths before the dialog,
            // so the comparison below sees the earlier flags and user resizing survives
            // SetColWidths; a cancelled dialog ends here with nothing reapplied.
            if (ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                return;
            }


            //前回表示界面を表示
            SetColWidths();



            //前回検索無し
            if (this.ViewDocument == null || this.ViewDocument.Result.Count == 0)
            {
                // Without an earlier search there is nothing to rebuild; the new column visibility
                // has already been applied.
                return;
            }

            // Only a change in a flag that CheckChanged compares for the current Key3 rebuilds the
            // rows from ResultAddBefore; otherwise the existing rows stay and only widths and
            // visibility were reapplied.
            if (this.CheckChanged(oldCondition, this.ReportController.CurrentCondition))
            {
                PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Top);    // 一番上までスクロール
                this.PelrinixInquiryTable.ViewMain.Focus();

                ////画面表示
                this.UpdateViewData(this.ViewDocument.ResultAddBefore);
            }
        }
        ///<summary>
        /// オーナーフォームのコントロールが変更されているかどうかチェック
        ///</summary>
        private bool CheckChanged(BEH4G00Condition pOldCondition, BEH4G00Condition pNewCondition)
        {
            // The mode is read from CurrentCondition, which is the new condition; TokuisakiKey
            // compares IsJusyo, IsTel and IsSeikyusakiCode, SyohinKey compares IsScd,
            // IsSyohinMei2, IsKikaku, IsColor, IsSize and IsSyuShiresakiCode, and any other Key3
            // returns false.
            bool ret = false;
            switch (ReportController.CurrentCondition.Key3)
            {
                case KomokuID.TokuisakiKey:
                    bool item5Changed = false;
                    bool item6Changed = false;

                    bool item4Changed = !(pOldCondition.IsJusyo == pNewCondition.IsJusyo);
                    item5Changed = !(pOldCondition.IsTel == pNewCondition.IsTel);
                    item6Changed = !(pOldCondition.IsSeikyusakiCode == pNewCondition.IsSeikyusakiCode);

                    ret = item4Changed || item5Changed || item6Changed;
                    break;

                case KomokuID.SyohinKey:
                    bool item2Changed = false;
                    bool item3Changed = false;
                    bool item4Changed2 = false;
                    bool item5Changed2 = false;
                    bool item6Changed2 = false;

                    bool item1Changed = !(pOldCondition.IsScd == pNewCondition.IsScd);
                    item2Changed = !(pOldCondition.IsSyohinMei2 == pNewCondition.IsSyohinMei2);
                    item3Changed = !(pOldCondition.IsKikaku == pNewCondition.IsKikaku);
                    item4Changed2 = !(pOldCondition.IsColor == pNewCondition.IsColor);
                    item5Changed2 = !(pOldCondition.IsSize == pNewCondition.IsSize);
                    item6Changed2 = !(pOldCondition.IsSyuShiresakiCode == pNewCondition.IsSyuShiresakiCode);

                    ret = item1Changed || item2Changed || item3Changed || item4Changed2 || item5Changed2 || item6Changed2;
                    break;
            }
            return ret;
        }
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Starts from the base copy text for the row and replaces only the Irisu cell with
            // ClTool.GetCopyValueString, so the copied value comes from entity.Irisu and IrisuKeta
            // instead of the displayed text.
            List<string> returnStr = base.GetRowCopyData(rowIndex, targetCellNames);
            BEH4G00 entity = this.ViewDocument.DisplayEntity[rowIndex];

            int colIndex = 0;
            foreach (var targetName in targetCellNames)
            {
                // returnStr is indexed in step with targetCellNames; a blank Irisu cell, as
                // DemandCellData leaves it for zero values and non-product rows, stays blank.
                if (!string.IsNullOrEmpty(returnStr[colIndex].Trim()) && targetName == "Irisu")
                {
                    returnStr[colIndex] = ClTool.GetCopyValueString(entity.Irisu, entity.IrisuKeta);
                }
                colIndex++;
            }
            return returnStr;
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Places the date control and its trailing label in a flow panel inside panel2, and sets
        /// sizes, captions and visibility flags of controls inherited from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            LabeledDate = new TORMETO.Controls.TormetoLabeledDate();
            LabelUriagebi = new TORMETO.Controls.TormetoLabel();
            tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            tormetoPanel1.SuspendLayout();
            panel2.SuspendLayout();
            panelInquiryTable.SuspendLayout();
            tormetoFlowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            //
            // tormetoPanel1
            //
            tormetoPanel1.Margin = new Padding(4, 2, 4, 2);
            tormetoPanel1.Padding = new Padding(21, 19, 21, 19);
            tormetoPanel1.Size = new System.Drawing.Size(636, 308);
            //
            // panel2
            //
            panel2.Controls.Add(tormetoFlowLayoutPanel1);
            panel2.Margin = new Padding(0, 24, 0, 0);
            panel2.Size = new System.Drawing.Size(604, 28);
            panel2.Controls.SetChildIndex(ButtonCalc, 0);
            panel2.Controls.SetChildIndex(tormetoFlowLayoutPanel1, 0);
            //
            // ButtonCalc
            //
            ButtonCalc.Location = new System.Drawing.Point(492, 0);
            ButtonCalc.Size = new System.Drawing.Size(112, 25);
            ButtonCalc.TabIndex = 1;
            //
            // panelInquiryTable
            //
            panelInquiryTable.Location = new System.Drawing.Point(16, 64);
            panelInquiryTable.Margin = new Padding(0, 35, 0, 0);
            panelInquiryTable.Size = new System.Drawing.Size(604, 229);
            //
            // FunctionBar
            //
            FunctionBar.Location = new System.Drawing.Point(0, 374);
            FunctionBar.Margin = new Padding(4, 5, 4, 5);
            FunctionBar.Size = new System.Drawing.Size(636, 30);
            //
            // PelrinixInquiryTable
            //
            PelrinixInquiryTable.Margin = new Padding(7, 28, 7, 6);
            PelrinixInquiryTable.Size = new System.Drawing.Size(604, 229);
            //
            // LabeledDate
            //
            LabeledDate.ClientProcess = null;
            LabeledDate.Holidays = null;
            LabeledDate.LabelText = "売上日(&A)";
            LabeledDate.Location = new System.Drawing.Point(0, 1);
            LabeledDate.Margin = new Padding(0, 1, 0, 0);
            LabeledDate.MaxLabelLength = 12;
            LabeledDate.Name = "LabeledDate";
            LabeledDate.Size = new System.Drawing.Size(246, 23);
            LabeledDate.TabIndex = 0;
            //
            // LabelUriagebi
            //
            LabelUriagebi.Location = new System.Drawing.Point(253, 0);
            LabelUriagebi.Margin = new Padding(8, 0, 0, 0);
            LabelUriagebi.MaxTextLength = 16;
            LabelUriagebi.Name = "LabelUriagebi";
            LabelUriagebi.Size = new System.Drawing.Size(128, 23);
            LabelUriagebi.TabIndex = 1;
            LabelUriagebi.Text = "以降売上無し";
            //
            // tormetoFlowLayoutPanel1
            //
            tormetoFlowLayoutPanel1.AutoSize = true;
            tormetoFlowLayoutPanel1.Controls.Add(LabeledDate);
            tormetoFlowLayoutPanel1.Controls.Add(LabelUriagebi);
            tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 1);
            tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(381, 24);
            tormetoFlowLayoutPanel1.TabIndex = 0;
            //
            // MainForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(636, 430);
            Margin = new Padding(5, 6, 5, 6);
            MinimumSize = new System.Drawing.Size(644, 462);
            Name = "MainForm";
            OutputSettingsVisible = true;
            ProgressBarVisible = true;
            ReferVisible = true;
            Text = "無実績一覧表";
            TitleString = "無実績得意先一覧表";
            Controls.SetChildIndex(FunctionBar, 0);
            Controls.SetChildIndex(tormetoPanel1, 0);
            tormetoPanel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panelInquiryTable.ResumeLayout(false);
            tormetoFlowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion


        #region Windows フォーム デザイナ用変数

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        //注) 以下のプロシージャは Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使って修正できます。
        //コード エディタでは修正しないでください。
        //ここに置かなければならないので、このようにしている
        private TORMETO.Controls.TormetoLabeledDate LabeledDate;
        private TORMETO.Controls.TormetoLabel LabelUriagebi;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is the container created in the constructor and handed to
            // ReportController; it is disposed only when disposing is true, before the base
            // cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
