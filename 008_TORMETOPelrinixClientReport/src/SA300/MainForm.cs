/*
 * Implements an inquiry screen that lists the receipt and issue slips of one product in a date
 * range, with a carry-over row and a period total row, in a virtual grid. The form copies its
 * inputs into ReportController.CurrentCondition, and the inherited recalculation runs the query.
 * ViewCompleted, the tree view's selection handler and the previous/next commands all refill
 * m_DisplayEntity through UpdateViewData. ViewMain_DemandCellData, row copy, zoom and the trace
 * command index that list by grid row. CommandSelectMode switches between the Syohin and
 * SyohinZaiko modes, and CreateGamen rebuilds the layout for each mode. When another program
 * starts the form, OnLoad and OnShown take a BESA300Condition from InvocationState, fix the
 * product and run the query at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Pelrinix.Client.Report.Properties;


namespace TORMETO.Pelrinix.Client.Report.SA300
{
    /// <summary>
    /// 在庫受払の照会 メインフォーム
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {

        #region プライベートメンバー

        /// <summary>
        /// 前商品ボタン、メニュー文字列
        /// </summary>
        private const string m_PrevSyohinText = "前商品";
        
        /// <summary>
        /// 次商品ボタン、メニュー文字列
        /// </summary>
        private const string m_NextSyohinText = "次商品";

        /// <summary>
        /// 前ロットボタン、メニュー文字列
        /// </summary>
        private const string m_PrevLotText = "前ロット";

        /// <summary>
        /// 次ロットボタン、メニュー文字列
        /// </summary>
        private const string m_NextLotText = "次ロット";

        /// <summary>
        /// These trace items are created once with the form and are inserted into the edit menu,
        /// toolbar, grid context menu and function bar by InitializeCommand, and only when
        /// SysInfo.LotOption is On. Each of them is bound to CommandTrace, so a single enabled
        /// state from OnUpdateCommandUI drives all four.
        /// </summary>
        ToolStripMenuItem editItemTrace = new ToolStripMenuItem();
        ToolStripButton toolItemTrace = new ToolStripButton();
        ToolStripMenuItem contextItemTrace = new ToolStripMenuItem();
        TormetoFunctionCommand functionTrace = new TormetoFunctionCommand();

        /// <summary>
        /// Parent item of the zoom-destination submenu. InitializeCommand adds it to SettingMenu
        /// and binds it to a null command, so it only opens its two children, editItemZoomUri and
        /// editItemZoomKan.
        /// </summary>
        ToolStripMenuItem editItemZoomSlip = new ToolStripMenuItem();
        /// <summary>
        /// These public constants are the Name values given to the created menu and toolbar items.
        /// They are the keys by which the items can be found in their collections.
        /// </summary>
        public const string EditItemZoomSlip = "EditItemZoomSlip";

        /// <summary>
        /// CommandZoomUri and CommandZoomKan work as a radio pair that mirrors
        /// CurrentCondition.ZoomSlip. InitializeFormItemValues, OnZoomUri and OnZoomKan always
        /// check one of them and uncheck the other, and ZoomRowData reads ZoomSlip when it zooms a
        /// 払出 detail row.
        /// </summary>
        TormetoCommandItem CommandZoomUri = new TormetoCommandItem();
        ToolStripMenuItem editItemZoomUri = new ToolStripMenuItem();
        public const string EditItemZoomUri = "EditItemZoomUri";

        TormetoCommandItem CommandZoomKan = new TormetoCommandItem();
        ToolStripMenuItem editItemZoomKan = new ToolStripMenuItem();
        public const string EditItemZoomKan = "EditItemZoomKan";

        /// <summary>
        /// Registered with CommandManager only when LotOption is On. OnUpdateCommandUI enables it
        /// only for a single selected 払出 row (DenpyoSyurui Syu, DenpyoShikibetu 1) while lot
        /// aggregation is active.
        /// </summary>
        TormetoCommandItem CommandTrace = new TormetoCommandItem();

        public const string EditItemTrace = "EditItemTrace";
        public const string ToolItemTrace = "ToolItemTrace";
        public const string ContextItemTrace = "ContextItemTrace";

        /// <summary>
        /// Holds the rows the grid currently shows. Only UpdateViewData replaces it.
        /// DemandCellData, GetRowCopyData, ExecuteZoom, GetZoomEnabled and OnUpdateCommandUI index
        /// it with a grid row number, so its Count must match ViewMain.DataRowCount, which
        /// UpdateViewData sets right after it fills the list.
        /// </summary>
        List<BESA300> m_DisplayEntity = new List<BESA300>();

        /// <summary>
        /// m_DispSyohinCode and m_DispLotId record the product and lot shown in the grid.
        /// OnEditNext and OnEditPrevious start their search from them, and UpdateSyohinLabel reads
        /// m_DispSyohinCode to build the SyohinLabel1 text.
        /// </summary>
        string m_DispSyohinCode = string.Empty;
        int m_DispLotId;
        /// <summary>
        /// Name of the last warehouse that ValidateSouko accepted. The warehouse validating handler
        /// puts it back into CodeSetSoko.NameText when the code has not changed, and
        /// ValidateFormItemValues copies it into the condition.
        /// </summary>
        string m_SokoMei = string.Empty;

        // 商品関係値退避領域
        string m_SyohinMei = string.Empty;
        /// <summary>
        /// Together with m_SyohinMei above, these fields cache the product master values from the
        /// last successful ValidateSyohin. They restore the labels when the same code is validated
        /// again or when a lookup fails in backward navigation, and ValidateFormItemValues copies
        /// them into CurrentCondition in Syohin mode. CreateGamen resets most of them.
        /// </summary>
        string m_SyohinMei2 = string.Empty;
        string m_Kikaku = string.Empty;
        string m_Color = string.Empty;
        string m_Size = string.Empty;
        decimal m_Irisu = 0;
        /// <summary>
        /// Number of digits used when m_Irisu is formatted for LabeledLabelIrisu. m_SuryoKeta is
        /// passed on as CurrentCondition.SuryoKeta.
        /// </summary>
        int m_IrisuKeta = 0;
        int m_SuryoKeta;
        string m_LotNo = string.Empty;
        /// <summary>
        /// Lot-control flag of the validated product. In a normal launch, Off makes ValidateSyohin
        /// disable the lot checkbox and the lot range.
        /// </summary>
        RevOnOffType m_SyohinLotKanri = RevOnOffType.Off;

        // 条件指示経由か否か
        bool m_IsJyokensiji = false;

        /// <summary>
        /// Set by OnTrace just before it calls base.OnEditZoom, so that the ExecuteZoom →
        /// ZoomRowData path takes the trace branch. ZoomRowData resets it to false after one use,
        /// whatever the outcome.
        /// </summary>
        bool m_Trace = false;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Must run first, because every control that the following lines wire or recolor is
            // created there.
            InitializeComponent();

            // コンポーネント初期化
            if (components == null)
            {
                // Makes sure a container exists, because the ReportController created next
                // receives it.
                components = new System.ComponentModel.Container();
            }
            // コントローラ初期化
            this.ReportController = new ReportController(this, components);

            // 条件変更イベント追加
            CodeSetSoko.CodeTextChanged += new EventHandler(ReCalcValue_Changed);
            // With these four subscriptions, editing the warehouse code, the product code or
            // either end of the date range goes through the inherited ReCalcValue_Changed handler.
            // The designer-wired handlers handle the lot controls in the same way.
            CodeSetProduct.CodeTextChanged += new EventHandler(ReCalcValue_Changed);
            RangeDate.DateChangedFrom += new EventHandler(ReCalcValue_Changed);
            RangeDate.DateChangedTo += new EventHandler(ReCalcValue_Changed);

            // ラベルの枠線の色を取得(テーマがオフの場合はControlDark)
            Color borderColor;
            // TextBoxRenderer.IsSupported is true when visual styles are active. The theme's text
            // box border color is then used, and otherwise SystemColors.ControlDark.
            // LabelSyohinMei2_Paint applies the same rule, so every read-only label gets the same
            // border as a real text box.
            if (TextBoxRenderer.IsSupported)
            {
                borderColor = VisualStyleInformation.TextControlBorder;
            }
            else
            {
                borderColor = SystemColors.ControlDark;
            }
            // Replaces the ControlText border color set in InitializeComponent on the three
            // bordered labels.
            this.KikakukatabanLabel.BorderColor = borderColor;
            this.SyohinLabel1.BorderColor = borderColor;
            this.LabelLotNo.BorderColor = borderColor;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// ビュードキュメント
        /// </summary>
        internal ViewDocument ViewDocument
        {
            // Casts the base class's document to this screen's ViewDocument type. ViewCompleted
            // and UpdateRowCount read ReportResult and AddedRecordCount through it.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// コントローラ
        /// </summary>
        internal new ReportController ReportController
        {
            // Hides the base property with a typed one. The setter stores into the base property,
            // so the base form and this form share one controller object.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 入力チェックを行うかどうか
        /// </summary>
        public bool IsValidate { get; set; }

        #endregion

        #region オーバーライド

        /// <summary>
        /// Builds the grid's header and body columns in a matching order and with matching names.
        /// The first column, "KoteiColumn", holds two cells side by side, the date at x=0 and the
        /// slip kind at x=w1. Their widths come from the KomokuColumnList entries named
        /// "NyuSyukabii" and "DenpyoSyurui". Example: with w1=80 and w2=40 the date spans 0–80 and
        /// the slip kind spans 80–120. If an entry is missing, its width stays 0.
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();

            TormetoColumn column;
            TormetoCell cell;
            float w1 = 0f;
            float w2 = 0f;

            // Only the two fixed-column items are read here. SetColWidths later applies the widths
            // of the other columns by ColumnName.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
	        {
                if (item.Name == "NyuSyukabii")
                {
                    w1 = item.ColumnWidth;
                }
                else if (item.Name == "DenpyoSyurui")
                {
                    w2 = item.ColumnWidth;
                }
	        }
            #region ヘッダー

            // The "KomokuItemNames.*" cell names are the keys that ViewMain_DemandCellData,
            // GetRowCopyData and SetColWidths match on, so a name changed here must change in
            // those places too.
            column = new TormetoColumn("KoteiColumn");

            cell = CreateCellFixText("KomokuItemNames.NyuSyukabiCell", "入出荷日");
	        cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = w1;
            column.Cells.Add(cell);

            cell = CreateCellFixText("KomokuItemNames.DenpyoSyuruiCell", "伝票");
            cell.TextLocation = new PointF(w1, 0);
            cell.TextWidth = w2;
            column.Cells.Add(cell);

            // Header and body columns are added in the same order under the same names.
            // ViewMain_ColumnUserResized and SetColWidths look a column up by name in both
            // collections and expect to find both.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 伝票Ｎｏ
            column = new TormetoColumn("ColDenpyoNo");

            cell = CreateCellFixText("KomokuItemNames.DenpyoNoCell", "伝票No");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 仕入単価
            column = new TormetoColumn("ColShireTanka");

            cell = CreateCellFixText("KomokuItemNames.ShireTankaCell", "仕入単価");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 入荷
            column = new TormetoColumn("ColNyukasu");

            cell = CreateCellFixText("KomokuItemNames.NyukasuCell", "入荷数");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 出荷
            column = new TormetoColumn("ColSyukasu");

            cell = CreateCellFixText("KomokuItemNames.SyukasuCell", "出荷数");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 在庫数
            column = new TormetoColumn("ColZaikosu");

            cell = CreateCellFixText("KomokuItemNames.ZaikosuCell", "在庫数");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 入出荷先
            column = new TormetoColumn("ColNyuSyukasakiMei");

            cell = CreateCellFixText("KomokuItemNames.NyuSyukasakiMeiCell", "入出荷先名");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // Enables user resizing for the header columns built above. ViewMain_ColumnUserResized
            // handles the resize events this form receives.
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            #endregion

            #region BODY

            // The body "KoteiColumn" repeats the header's cell positions and widths, so the date
            // and slip-kind values line up under their captions.
            column = new TormetoColumn("KoteiColumn");

            // Created as a number cell, although DemandCellData supplies a formatted date string
            // for it.
            cell = CreateCellNumber("KomokuItemNames.NyuSyukabiCell");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = w1;
            column.Cells.Add(cell);

            cell = CreateCellText("KomokuItemNames.DenpyoSyuruiCell");
            cell.TextLocation = new PointF(w1, 0);
            cell.TextWidth = w2;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColDenpyoNo");

            // Slip numbers are aligned to the far (right) side, like the numeric columns.
            cell = CreateCellText("KomokuItemNames.DenpyoNoCell", StringAlignment.Far);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColShireTanka");

            cell = CreateCellNumber("KomokuItemNames.ShireTankaCell");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColNyukasu");

            cell = CreateCellNumber("KomokuItemNames.NyukasuCell");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSyukasu");

            cell = CreateCellNumber("KomokuItemNames.SyukasuCell");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColZaikosu");

            cell = CreateCellNumber("KomokuItemNames.ZaikosuCell");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColNyuSyukasakiMei");

            cell = CreateCellText("KomokuItemNames.NyuSyukasakiMeiCell");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            #endregion
        }

        /// <summary>
        /// 下部ステータスバーの明細数を更新
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Counts only Meisai rows, so carry-over (Kuriko) and period total (Goukei) rows are
            // left out. Example: 1 Kuriko + 5 Meisai + 1 Goukei rows shows "5件".
            this.RecordCount.Text = string.Format("{0}件", this.m_DisplayEntity.Count(entity =>
            {
                return (entity.DataKubun == BESA300.DataKubunType.Meisai);
            }));

            // Repaints the status bar at once instead of waiting for the next paint cycle.
            this.StatusBar.Update();
        }

        /// <summary>
        /// 照会画面ビューの更新
        /// </summary>
        /// <param name="syohin">指定商品</param>
        /// <param name="lotId">指定ロットID</param>
        private void UpdateViewData(string syohin, int lotId)
        {
            // The list, the grid rows and DataRowCount are cleared together, so the grid never
            // asks for a row index that the emptied list no longer has.
            this.m_DisplayEntity.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // C# binds && tighter than ||, so this branch runs when there is no grouping key (Key1
            // None and warehouse control Off), or in Syohin mode. In these cases rows are fetched
            // without a warehouse or Key1 filter. The else branch reads the selected tree node.
            if ((this.ReportController.CurrentCondition.Key1 == KomokuID.None && this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off) ||
                this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                // ロット別集計ならば
                if (this.ReportController.CurrentCondition.IsLotBetsuSyukei)
                {
                    // 商品コードが指定されていない場合、ツリービューを参照する
                    TreeViewItemType tag = (TreeViewItemType)this.TreeViewSelectedNode.Tag;

                    // A null or empty product means the call came from tree selection. The product
                    // and lot then come from the selected node's tag, which UpdateRowCount makes
                    // sure exists by selecting the first node.
                    if (string.IsNullOrEmpty(syohin))
                    {
                        syohin = tag.SyohinCode;
                        lotId = tag.LotId;
                    }

                    // FindDisplayEntity takes (warehouse, Key1, product, lot). Nulls here mean no
                    // warehouse or Key1 filter.
                    this.m_DisplayEntity = this.ReportController.FindDisplayEntity(null, null, syohin, lotId);

                    // 商品指定で通常起動でないならば
                    if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin && !ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
                    {
                        // When another program started the form in Syohin mode, both ends of the
                        // lot range are set to the first row's lot number. A LotId of 0 is shown
                        // as 管理外 elsewhere in this form and leaves the range untouched.
                        if (this.m_DisplayEntity[0].LotId != 0)
                        {
                            this.RangeTextBoxLotNo.FromCodeText = m_DisplayEntity[0].LotNo;
                            this.RangeTextBoxLotNo.ToCodeText = m_DisplayEntity[0].LotNo;
                        }
                    }

                    // Set after the list is replaced, so the grid asks for rows 0 to Count-1 of
                    // the new data.
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count;
                }
                else
                {
                    if (string.IsNullOrEmpty(syohin))
                    {
                        // Without lot aggregation, an empty product leaves the grid empty instead
                        // of falling back to the tree.
                        syohin = string.Empty;
                        this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    }
                    else
                    {
                        // Lot 0 is passed when rows are not split by lot.
                        this.m_DisplayEntity = this.ReportController.FindDisplayEntity(null, null, syohin, 0);

                        // 商品指定ならば
                        if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin && !ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
                        {
                            if (this.m_DisplayEntity[0].LotId != 0)
                            {
                                this.RangeTextBoxLotNo.FromCodeText = m_DisplayEntity[0].LotNo;
                                this.RangeTextBoxLotNo.ToCodeText = m_DisplayEntity[0].LotNo;
                            }
                        }

                        this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count;
                    }
                }
            }
            else
            {
                // Grouped view: the selected node's tag supplies the warehouse and Key1 filters.
                // UpdateRowCount builds these tags with CreateTreeViewNodesCore or directly.
                TreeViewItemType tag = (TreeViewItemType)this.TreeViewSelectedNode.Tag;

                if (this.ReportController.CurrentCondition.IsLotBetsuSyukei)
                {
                    if (string.IsNullOrEmpty(syohin))
                    {
                        syohin = tag.SyohinCode;
                        lotId = tag.LotId;
                    }

                    // With warehouse control On, level-0 nodes are warehouse roots, so only the
                    // warehouse filters and Key1 is passed as null. Child nodes, or root Key1
                    // nodes when warehouses are not managed (their SokoCode is null), also filter
                    // by the node's Key1Code.
                    if (this.TreeViewSelectedNode.Level == 0 && ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                    {
                        this.m_DisplayEntity = ReportController.FindDisplayEntity(tag.SokoCode, null, syohin, lotId);
                    }
                    else
                    {
                        this.m_DisplayEntity = ReportController.FindDisplayEntity(tag.SokoCode, tag.Key1Code, syohin, lotId);
                    }
                }
                else
                {
                    // Without lot aggregation only the product falls back to the node, and lot 0
                    // is used for the fetch. The lotId argument is still stored in m_DispLotId
                    // below.
                    if (string.IsNullOrEmpty(syohin))
                    {
                        syohin = tag.SyohinCode;
                    }

                    if (this.TreeViewSelectedNode.Level == 0 && ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                    {
                        this.m_DisplayEntity = ReportController.FindDisplayEntity(tag.SokoCode, null, syohin, 0);
                    }
                    else
                    {
                        this.m_DisplayEntity = ReportController.FindDisplayEntity(tag.SokoCode, tag.Key1Code, syohin, 0);
                    }
                }

                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count;
            }

            // Recorded after the fallbacks, so navigation starts from the values actually shown.
            // This must come before UpdateSyohinLabel, which reads m_DispSyohinCode for the
            // SyohinLabel1 text.
            this.m_DispSyohinCode = syohin;
            this.m_DispLotId = lotId;

            // ラベルへ代入
            this.UpdateSyohinLabel(this.m_DisplayEntity[0].SyohinMei);

            // 商品在庫照会ならば
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.SyohinZaiko)
            {
                // In SyohinZaiko mode the product details come from the first row. The tooltip
                // carries the full second name only when its length, as StringTool.GetStringLength
                // measures it, reaches the label's MaxTextLength (73 in InitializeComponent).
                // Otherwise the tooltip is cleared.
                this.LabelSyohinMei2.Text = this.m_DisplayEntity[0].SyohinMei2;
                if (StringTool.GetStringLength(this.m_DisplayEntity[0].SyohinMei2) >= LabelSyohinMei2.MaxTextLength)
                {
                    ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, this.m_DisplayEntity[0].SyohinMei2);
                }
                else
                {
                    ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, string.Empty);
                }
                // Joins spec/model, color and size into one line. CurrentCondition is passed along
                // with them, and the same condition's IsKikaku, IsColor and IsSize flags decide in
                // CreateGamen whether this label is visible.
                this.KikakukatabanLabel.Text = TORMETO.Pelrinix.ClTools.KomokuEdit.GetDisplayStringKikakuColorSize(this.m_DisplayEntity[0].KikakuKataban,
                                                                                                          this.m_DisplayEntity[0].Color,
                                                                                                          this.m_DisplayEntity[0].Size,
                                                                                                          this.ReportController.CurrentCondition);
                // The pack quantity is formatted with its own digit count, IrisuKeta, and the
                // UserSetting edit type.
                this.LabeledLabelIrisu.Text = ClTool.GetDisplayString(this.m_DisplayEntity[0].Irisu,
                                                                      this.m_DisplayEntity[0].IrisuKeta,
                                                                      NumericEditType.UserSetting, true, false);
                this.LabeledLabelLocationNumber.Text = this.m_DisplayEntity[0].LocationNo;

                // A nonzero LotId shows the edited lot number. LotId 0 shows the fixed text 管理外,
                // the same rule UpdateRowCount uses for lot tree nodes.
                if (this.m_DisplayEntity[0].LotId != 0)
                {
                    this.LabelLotNo.Text = TORMETO.Pelrinix.ClTools.KomokuEdit.EditCode(TORMETO.Pelrinix.BusinessEntity.KomokuID.LotNo,
                                                                               this.ReportController.SysInfo,
                                                                               this.m_DisplayEntity[0].LotNo);
                }
                else
                {
                    this.LabelLotNo.Text = "管理外";
                }
            }
            else
            {
                // In Syohin mode the lot range is filled from the first row whenever another
                // program started the form. This repeats the assignment made in the branches above
                // for this launch.
                if (!TORMETO.Pelrinix.ClTools.ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo) && this.m_DisplayEntity[0].LotId != 0)
                {
                    this.RangeTextBoxLotNo.FromCodeText = m_DisplayEntity[0].LotNo;
                    this.RangeTextBoxLotNo.ToCodeText = m_DisplayEntity[0].LotNo;
                }
            }

            // ステータスバーの件数更新
            this.UpdateMeisaisu();

            // Scrolls the grid to its bottom end after the reload.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Bottom);

            //方向キーによるセル移動時の画面描画が乱れる不具合を修正する為の処理
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>
        /// ツリービュー項目クラス
        /// </summary>
        private class TreeViewItemType
        {
            /// <summary>
            /// Stored as a TreeNode.Tag by UpdateRowCount and CreateTreeViewNodesCore, and cast
            /// back by UpdateViewData, OnEditNext and OnEditPrevious. A null SokoCode or Key1Code
            /// in a tag means that key does not filter.
            /// </summary>
            internal TreeViewItemType(string sokoCode, string key1Code, string syohinCode, int lotId)
            {
                SokoCode = sokoCode;
                Key1Code = key1Code;

                SyohinCode = syohinCode;
                LotId = lotId;
            }

            //倉庫コード
            public string SokoCode { get; set; }

            //キー１
            public string Key1Code { get; set; }

            //商品コード
            public string SyohinCode { get; set; }

            //ロットID
            public int LotId { get; set; }
        }
        /// <summary>
        /// ツリービューの種別
        /// </summary>
        private enum TreeViewType
        {
            /// <summary>
            /// Picks the label format and tag shape in CreateTreeViewNodesCore. None falls to the
            /// default case and adds no node.
            /// </summary>
            None, Soko, Goto, SokoAndGoto
        }

        /// <summary>
        /// ツリービューにアイテムを追加する
        /// </summary>
        /// <param name="targetNodes">対象ツリービュー</param>
        /// <param name="sources">データソース</param>
        /// <param name="type">グループビューの種別</param>
        private void CreateTreeViewNodesCore(
            TreeNodeCollection targetNodes,
            IEnumerable<IGrouping<string, BESA300>> sources,
            TreeViewType type)
        {
            // Adds one node per group, keyed by the group key. The first entity of each group
            // supplies the display names and the tag, and LINQ GroupBy never yields an empty
            // group. Soko nodes show the warehouse code and name and tag only the warehouse. Goto
            // nodes show the Key1 code and names and tag only Key1. SokoAndGoto nodes tag both.
            string tmp = string.Empty;

            foreach (IGrouping<string, BESA300> group in sources)
            {
                // A key that already exists among the target nodes is skipped, so calling this
                // again on a filled collection adds no duplicate nodes.
                if (targetNodes.ContainsKeyOnBinary(group.Key))
                    continue;

                BESA300 entity = group.First();

                switch (type)
                {
                    case TreeViewType.Soko:
                        tmp = ClTools.KomokuEdit.EditCode(KomokuID.SokoCode, this.ReportController.SysInfo, group.Key, entity.SokoMei);
                        targetNodes.Add(group.Key, tmp).Tag = new TreeViewItemType(entity.SokoCode, null, entity.SyohinCode, entity.LotId);
                        break;

                    case TreeViewType.Goto:
                        tmp = ClTools.KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, group.Key, entity.Key1Mei1, entity.Key1Mei2);
                        targetNodes.Add(group.Key, tmp).Tag = new TreeViewItemType(null, entity.Key1Code, entity.SyohinCode, entity.LotId);
                        break;

                    case TreeViewType.SokoAndGoto:
                        tmp = ClTools.KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, group.Key, entity.Key1Mei1, entity.Key1Mei2);
                        targetNodes.Add(group.Key, tmp).Tag = new TreeViewItemType(entity.SokoCode, entity.Key1Code, entity.SyohinCode, entity.LotId);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 各コントロールを出し分ける
        /// </summary>
        public void CreateGamen()
        {
            // Resets the product inputs and cached values, shows or hides controls for the current
            // SelectMode, and finally places the grid panel below the condition area. Suspending
            // the flow panel's layout avoids a relayout after every single visibility change.
            this.tormetoFlowLayoutPanel1.SuspendLayout();

            // Printing stays off until ViewCompleted receives at least one row.
            this.PrintEnabled = false;

            // 商品名文言をクリア
            this.CodeSetProduct.CodeText = string.Empty;
            this.CodeSetProduct.NameText = string.Empty;
            this.SyohinLabel1.Text = string.Empty;
            this.LabelSyohinMei2.Text = string.Empty;
            ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, string.Empty);
            this.KikakukatabanLabel.Text = string.Empty;
            this.LabeledLabelIrisu.Text = string.Empty;
            this.LabeledLabelLocationNumber.Text = string.Empty;
            this.LabelLotNo.Text = string.Empty;

            // 画面条件保持変数のクリア
            this.ReportController.CurrentCondition.SyohinCode = string.Empty;
            this.m_SyohinMei = string.Empty;
            this.m_SyohinMei2 = string.Empty;
            this.m_Irisu = 0;
            this.m_IrisuKeta = 0;
            this.m_Kikaku = string.Empty;
            this.m_Color = string.Empty;
            this.m_Size = string.Empty;
            this.m_LotNo = string.Empty;
            this.ReportController.LocNo = string.Empty;

            // 照会モードによって可否設定
            if (ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                // 倉庫があるかどうか
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    //倉庫コードを表示
                    this.CodeSetSoko.Visible = true;
                }
                else
                {
                    // 倉庫なし
                    this.CodeSetSoko.Visible = false;
                }

                // コードセット系
                this.CodeSetProduct.Visible = true;
                // In Syohin mode the product name is shown in CodeSetProduct.NameText by
                // UpdateSyohinLabel, so the separate name label is hidden.
                this.SyohinLabel1.Visible = false;

                {
                    // Both modes show the second name and the spec/color/size line only when the
                    // condition asks for at least one of those fields.
                    this.LabelSyohinMei2.Visible = ReportController.CurrentCondition.IsSyohinMei2;
                    KikakukatabanLabel.Visible = ReportController.CurrentCondition.IsKikaku || ReportController.CurrentCondition.IsColor || ReportController.CurrentCondition.IsSize;
                }

                // ロット管理をしているか
                if (ReportController.SysInfo.LotOption == OnOffType.On)
                {
                    // ロットNo
                    this.CheckBoxLotCondition.Visible = true;
                    this.RangeTextBoxLotNo.Visible = true;
                }
                else
                {
                    // ロット管理をしていない
                    this.CheckBoxLotCondition.Visible = false;
                    this.RangeTextBoxLotNo.Visible = false;
                }
                this.CheckBoxLotCondition.Enabled = false;
                this.RangeTextBoxLotNo.Enabled = false;
                // The lot number label belongs to SyohinZaiko mode only.
                this.LabelLotNo.Visible = false;

                // ツリーView
                PelrinixInquiryTable.TreeViewVisible = false;

                // 前商品・次商品ボタン
                this.MovePreviousNextSupport = false;

                // Syohin mode starts at product entry, because a product is required before the
                // query can run.
                this.CodeSetProduct.Focus();
            }
            else
            {
                // 商品指定で使用しないコントロールはFalse
                this.CodeSetSoko.Visible = false;
                // In SyohinZaiko mode the warehouse and product come from the tree and navigation,
                // not from entry.
                this.CodeSetProduct.Visible = false;

                // 商品名称ラベル
                this.SyohinLabel1.Visible = true;

                {
                    this.LabelSyohinMei2.Visible = ReportController.CurrentCondition.IsSyohinMei2;
                    KikakukatabanLabel.Visible = ReportController.CurrentCondition.IsKikaku || ReportController.CurrentCondition.IsColor || ReportController.CurrentCondition.IsSize;
                }

                // 集計ロット
                CheckBoxLotCondition.Visible = false;
                CheckBoxLotCondition.Enabled = false;
                RangeTextBoxLotNo.Visible = false;
                RangeTextBoxLotNo.Enabled = false;

                // ロット番号
                if (ReportController.SysInfo.LotOption == OnOffType.On && ReportController.CurrentCondition.Key1 == KomokuID.SyohinCode && (int)ReportController.CurrentCondition.Key2 == (int)KomokuID.LotNo)
                {
                    // LotNo is compared through an int cast on both sides. The label shows only
                    // when lots are on and the grouping is product (Key1) then lot number (Key2).
                    this.LabelLotNo.Visible = true;
                }
                else
                {
                    this.LabelLotNo.Visible = false;
                }

                // ツリーViewの表示制御
                if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off && ReportController.CurrentCondition.Key1 == KomokuID.None)
                {
                    // With no warehouse control and no Key1 there is nothing to group, so the tree
                    // pane is hidden and ViewCompleted fills the grid directly.
                    PelrinixInquiryTable.TreeViewVisible = false;
                }
                else
                {
                    PelrinixInquiryTable.TreeViewVisible = true;
                }

                // 前商品・次商品ボタン
                MovePreviousNextSupport = true;
                // Previous/next is offered but disabled until ViewCompleted gets a non-empty
                // result in this mode.
                MovePreviousNextEnabled = false;
                if (ReportController.SysInfo.LotOption == OnOffType.On && ReportController.CurrentCondition.Key1 == KomokuID.SyohinCode && (int)ReportController.CurrentCondition.Key2 == (int)KomokuID.LotNo)
                {
                    // With product/lot grouping the navigation steps through lots, otherwise
                    // through products. The menu and context menu texts get the (&B)/(&F) access
                    // keys, and the toolbar and function bar texts do not.
                    this.EditItemPrevious.Text = m_PrevLotText + "(&B)";
                    this.ToolItemPrevious.Text = m_PrevLotText;
                    this.FunctionPrevious.Text = m_PrevLotText;
                    this.ContextPrevious.Text = m_PrevLotText + "(&B)";

                    this.EditItemNext.Text = m_NextLotText + "(&F)";
                    this.ToolItemNext.Text = m_NextLotText;
                    this.FunctionNext.Text = m_NextLotText;
                    this.ContextNext.Text = m_NextLotText + "(&F)";
                }
                else
                {
                    this.EditItemPrevious.Text = m_PrevSyohinText + "(&B)";
                    this.ToolItemPrevious.Text = m_PrevSyohinText;
                    this.FunctionPrevious.Text = m_PrevSyohinText;
                    this.ContextPrevious.Text = m_PrevSyohinText + "(&B)";

                    this.EditItemNext.Text = m_NextSyohinText + "(&F)";
                    this.ToolItemNext.Text = m_NextSyohinText;
                    this.FunctionNext.Text = m_NextSyohinText;
                    this.ContextNext.Text = m_NextSyohinText + "(&F)";
                }

                // フォーカスを移す
                this.RangeDate.Focus();
            }

            // ビューの位置と高さ
            this.panelInquiryTable.Top = this.tormetoFlowLayoutPanel1.Height + this.panel2.Top + this.panelInquiryTable.Margin.Top;
            // The Top assigned above is the flow panel's height + panel2.Top + the panel's top
            // margin, and the height fills the rest of tormetoPanel1 less its bottom margin.
            // Example: 227 + 12 + 12 gives Top 251, and with a panel height of 649 and a bottom
            // margin of 0 the height is 398.
            this.panelInquiryTable.Height = this.tormetoPanel1.Height - (this.tormetoFlowLayoutPanel1.Height + this.panel2.Top + this.panelInquiryTable.Margin.Top + this.tormetoPanel1.Margin.Bottom);

            // Ends the layout suspension started at the top of CreateGamen.
            this.tormetoFlowLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// 商品名のラベル表示を更新
        /// </summary>
        /// <param name="mei">表示名称</param>
        private void UpdateSyohinLabel(string mei)
        {
            // In Syohin mode the name goes into the code set's own name box. Otherwise
            // SyohinLabel1 shows the edited code plus name, built from m_DispSyohinCode, so that
            // field must already hold the product being described.
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                this.CodeSetProduct.NameText = mei;
            }
            else
            {
                this.SyohinLabel1.Text = KomokuEdit.EditCode(KomokuID.SyohinCode, this.ReportController.SysInfo, this.m_DispSyohinCode, mei);
            }
        }

        /// <summary>
        /// 条件が変わると表示されているデータを削除
        /// </summary>
        protected override void OnReCalcValueChanged()
        {
            // Runs only while data is displayed. In SyohinZaiko mode the product labels describe
            // the rows being cleared, so they are emptied too. Print is disabled until the next
            // successful query.
            if (this.IsDisplayData())
            {
                if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.SyohinZaiko)
                {
                    this.SyohinLabel1.Text = string.Empty;

                    this.LabelSyohinMei2.Text = string.Empty;
                    ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, string.Empty);
                    this.KikakukatabanLabel.Text = string.Empty;
                    this.LabeledLabelIrisu.Text = string.Empty;
                    this.LabeledLabelLocationNumber.Text = string.Empty;
                    this.LabelLotNo.Text = string.Empty;
                }

                this.ClearView(false);
                this.PrintEnabled = false;
            }
        }

        /// <summary>
        /// フッターの列幅調整を行わない
        /// </summary>
        protected override void AdjustColumnResizeForFoot(TormetoColumn column, ColumnUserResizedEventArgs e)
        {
            //無処理
        }

        /// <summary>
        /// フォームでのON/OFFに対して入力チェックを行う様にするメソッドのオーバーライド
        /// TABキー、SHIFT＋TABキーにて入力チェックするかどうかのフラグ設定。
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Splits keyData into the key and its modifiers, so Tab and Enter can be told apart
            // with and without Shift.
            Keys key = keyData & Keys.KeyCode;
            Keys modifier = keyData & Keys.Modifiers;

            // Forward moves (Tab or Enter without Shift, Right, Down) turn IsValidate on, and
            // backward moves (Shift+Tab, Shift+Enter, Left, Up) turn it off. Other keys leave it
            // unchanged. The validating handlers cancel a focus change for an invalid code only
            // when it is on, and then reset it. Example: Shift+Right still counts as forward,
            // because the arrow test ignores modifiers.
            if ((modifier != Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) ||
                (key == Keys.Right || key == Keys.Down))
            {
                this.IsValidate = true;
            }
            else if ((modifier == Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) ||
                     (key == Keys.Left || key == Keys.Up))
            {
                this.IsValidate = false;
            }

            // The key is still processed normally after the flag is set.
            return base.ProcessDialogKey(keyData);
        }
        /// <summary>
        /// 画面終了時にIsValidateの初期化を行います
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Clears the flag before the base close handling runs.
            this.IsValidate = false;
            base.OnClosed(e);
        }

        /// <summary>
        /// 条件指示経由時に初期条件を表示
        /// </summary>
        public override void ShowCondition()
        {
            // ビューへの設定
            this.InitializeFormItemValues();

            // 倉庫コードを名称とともに表示する
            this.ValidateSouko(this.CodeSetSoko.CodeText.TrimEnd(null));

            // 条件指示経由でも列幅設定可能に
            this.SetColWidths();
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        protected override void InitializeControls()
        {
            // Base controls come first, so EditMenu, ToolBar and CommandManager exist before items
            // are inserted into them.
            base.InitializeControls();

            // 照会切替コマンド
            this.CommandManager.CommandItems.Add(this.CommandSelectMode);

            // Adds a menu entry with F6 as its shortcut for switching the inquiry mode at position
            // 2 of the edit menu. It shares CommandSelectMode with the F6 function bar button
            // bound in InitializeComponent.
            ToolStripMenuItem editItemSelectMode = new ToolStripMenuItem()
            {
                Name = "EditItemSelectMode",
                ShortcutKeys = Keys.F6,
                Text = "照会切替(&D)"
            };
            this.CommandManager.SetCommandItem(editItemSelectMode, this.CommandSelectMode);
            this.EditMenu.DropDownItems.Insert(2, editItemSelectMode);

            // The toolbar button's image is read from the project resources by name. The button is
            // inserted at position 7 and bound to the same command.
            ToolStripButton toolItemSelectMode = new ToolStripButton()
            {
                Image = (Image)new ComponentResourceManager(typeof(TORMETO.Pelrinix.Client.Report.Properties.Resources)).GetObject("ToolItemSyokaiKirikae"),
                ImageTransparentColor = System.Drawing.Color.Magenta,
                ImageScaling = ToolStripItemImageScaling.None,
                Name = "ToolItemSelectMode",
                Text = "照会切替",
                TextImageRelation = TextImageRelation.ImageAboveText
            };
            this.CommandManager.SetCommandItem(toolItemSelectMode, this.CommandSelectMode);
            this.ToolBar.Items.Insert(7, toolItemSelectMode);

            // 入出荷日
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // The calendar style, the first focus and the code lengths come from system settings,
            // so the inputs match the configured digit counts.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // 倉庫
            this.CodeSetSoko.LimitLength = this.ReportController.SysInfo.SokoKeta;
            this.CodeSetSoko.ImeMode = this.ReportController.KomokuItemImeMode.SokoCode;

            // 商品
            this.CodeSetProduct.LimitLength = this.ReportController.SysInfo.SyohinKeta;
            this.CodeSetProduct.ImeMode = this.ReportController.KomokuItemImeMode.SyohinCode;
            // The condition's product code starts empty, so the first product entry is always
            // looked up.
            this.ReportController.CurrentCondition.SyohinCode = string.Empty;

            // 入数
            this.LabeledLabelIrisu.LabelText = this.ReportController.SysInfo.IrisuMei.TrimEnd();

            // Navigation support is switched on here, and CreateGamen then decides its state for
            // each mode.
            this.MovePreviousNextSupport = true;

            // 日付の初期値
            if (this.ReportController.CurrentCondition.CalcDateFrom == (IntDate)0)
            {
                // A zero date means no value was set, and it defaults to today. The same applies
                // to CalcDateTo below.
                this.ReportController.CurrentCondition.CalcDateFrom = IntDate.Today;
            }
            if (this.ReportController.CurrentCondition.CalcDateTo == (IntDate)0)
            {
                this.ReportController.CurrentCondition.CalcDateTo = IntDate.Today;
            }
            // If either end falls on or before the data deletion date DelYMD, both ends are reset
            // to today. CheckCondition rejects such dates, so this keeps the initial condition
            // valid.
            if (this.ReportController.CurrentCondition.CalcDateFrom <= this.ReportController.SysInfo.DelYMD ||
                this.ReportController.CurrentCondition.CalcDateTo <= this.ReportController.SysInfo.DelYMD)
            {
                this.ReportController.CurrentCondition.CalcDateFrom = IntDate.Today;
                this.ReportController.CurrentCondition.CalcDateTo = IntDate.Today;
            }

            // The warehouse starts blank, and ShowCondition or OnShown fill it in later through
            // ValidateSouko.
            this.CodeSetSoko.CodeText = string.Empty;
            this.CodeSetSoko.NameText = string.Empty;

            // ロット
            this.CheckBoxLotCondition.Enabled = false;
            // The lot inputs start disabled, and their length and IME mode come from system
            // settings.
            this.RangeTextBoxLotNo.Enabled = false;
            this.RangeTextBoxLotNo.LimitLength = this.ReportController.SysInfo.LotNoKeta;
            this.RangeTextBoxLotNo.ImeMode = this.ReportController.KomokuItemImeMode.LotNo;
        }

        /// <summary>
        /// 条件をフォームに設定する
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // ツリービュータイトル
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                // The tree title follows the grouping that UpdateRowCount builds: lots in Syohin
                // mode, then warehouse, warehouse－Key1, or Key1 alone. OnEditRecalc repeats the
                // same rule.
                PelrinixInquiryTable.TreeViewTitle = "ロットNo";
            }
            else if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
                {
                    PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(KomokuID.SokoCode, false);
                }
                else
                {
                    PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(KomokuID.SokoCode, false) + "－" + this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                }
            }
            else
            {
                PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            }

            // Copies the condition's dates and warehouse code back into the inputs. This is the
            // reverse direction of RetrieveFormItemValues.
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            this.CodeSetSoko.CodeText = this.ReportController.CurrentCondition.SokoCode;

            // 払出伝票のズーム先
            if (this.ReportController.CurrentCondition.ZoomSlip == BESA300.ZoomDenpyoType.Takuhai)
            {
                // Takuhai checks the 出荷伝票 destination. Any other value checks 完成伝票, so exactly one
                // of the two is always checked.
                this.CommandZoomUri.Checked = true;
                this.CommandZoomKan.Checked = false;
            }
            else
            {
                this.CommandZoomUri.Checked = false;
                this.CommandZoomKan.Checked = true;
            }
        }

        /// <summary>
        /// フォームの値を条件に取り込む
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Copies the inputs into CurrentCondition. The lot range is reset to empty every time,
            // and only a normal launch with lot aggregation fills it again.
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            this.ReportController.CurrentCondition.SokoCode = this.CodeSetSoko.CodeText;
            this.ReportController.CurrentCondition.LotNoFrom = "";
            this.ReportController.CurrentCondition.LotNoTo = "";

            // In Syohin mode, lot aggregation needs LotOption On and checkbox item 0 checked, plus
            // either an enabled checkbox in a normal launch, or SeihinLotKanri On when another
            // program started the form. Example: an external launch with SeihinLotKanri On (OnLoad
            // checks item 0 and disables the box) still aggregates by lot.
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                // 集計方法
                if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.CheckBoxLotCondition.GetSelected(0) &&
                    ((this.CheckBoxLotCondition.Enabled && ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo)) ||
                     (this.ReportController.CurrentCondition.SeihinLotKanri == RevOnOffType.On && !ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))))
                {
                    this.ReportController.CurrentCondition.IsLotBetsuSyukei = true;

                    if (ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
                    {
                        this.ReportController.CurrentCondition.LotNoFrom = this.RangeTextBoxLotNo.FromCodeText;
                        this.ReportController.CurrentCondition.LotNoTo = this.RangeTextBoxLotNo.ToCodeText;
                    }
                }
                else
                {
                    this.ReportController.CurrentCondition.IsLotBetsuSyukei = false;
                }
            }
            else if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.ReportController.CurrentCondition.Key1 == KomokuID.SyohinCode && (int)this.ReportController.CurrentCondition.Key2 == (int)KomokuID.LotNo)
            {
                // In SyohinZaiko mode, lot aggregation follows only the product-then-lot-number
                // grouping.
                this.ReportController.CurrentCondition.IsLotBetsuSyukei = true;
            }
            else
            {
                this.ReportController.CurrentCondition.IsLotBetsuSyukei = false;
            }

            // 他画面から起動された場合はトレースモード
            if (!ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
            {
                // Trace mode is set exactly when another program started the form.
                this.ReportController.CurrentCondition.IsTraceMode = true;
            }
            else
            {
                this.ReportController.CurrentCondition.IsTraceMode = false;
            }
        }

        /// <summary>
        /// フォームの入力値を検査する
        /// </summary>
        /// <returns></returns>
        public override bool ValidateFormItemValues()
        {
            // Lets the date range and code controls complete any pending input before the checks
            // read them.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.CodeSetSoko.CompleteCodeText();
            this.CodeSetProduct.CompleteCodeText();

            // CheckCondition shows its own message and moves focus, so the result is only passed
            // on here.
            if (!this.CheckCondition())
            {
                return false;
            }

            this.RangeDate.Select();

            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                // In Syohin mode the validated product code and the values cached by
                // ValidateSyohin go into the condition, together with the warehouse name and the
                // controller's LocNo.
                this.ReportController.CurrentCondition.SyohinCode = this.CodeSetProduct.CodeText;
                this.ReportController.CurrentCondition.SyohinMei = this.m_SyohinMei;
                this.ReportController.CurrentCondition.SyohinMei2 = this.m_SyohinMei2;
                this.ReportController.CurrentCondition.SokoMei = this.m_SokoMei;
                this.ReportController.CurrentCondition.KikakuKataban = this.m_Kikaku;
                this.ReportController.CurrentCondition.Color = this.m_Color;
                this.ReportController.CurrentCondition.Size = this.m_Size;
                this.ReportController.CurrentCondition.Irisu = this.m_Irisu;
                this.ReportController.CurrentCondition.IrisuKeta = this.m_IrisuKeta;
                this.ReportController.CurrentCondition.SuryoKeta = this.m_SuryoKeta;
                this.ReportController.CurrentCondition.LocationNo = this.ReportController.LocNo;
            }

            // The base validation runs last, after the screen-specific checks and copies.
            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// 件数表示とツリービューの更新
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Shows the document's added record count first. When UpdateViewData runs later,
            // UpdateMeisaisu replaces it with the count of detail rows.
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
            this.StatusBar.Update();

            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                string text = string.Empty;
                string lotNo = string.Empty;

                // In Syohin mode the tree is rebuilt from scratch. The other modes do not clear it
                // and rely on the duplicate-key checks instead.
                this.PelrinixInquiryTable.TreeView.Nodes.Clear();

                // ロット単位のツリー
                IEnumerable<IGrouping<int, BESA300>> lotGroups = this.ViewDocument.ReportResult
                    .Where(be => be.DataKubun == BESA300.DataKubunType.Kuriko)
                    .GroupBy(be => be.LotId);

                // One node per LotId among the carry-over (Kuriko) rows, keyed by the LotId
                // string. LotId 0 is labelled 管理外, and any other lot shows its edited number.
                foreach (IGrouping<int, BESA300> group in lotGroups)
                {
                    if (this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key.ToString()))
                        continue;

                    lotNo = group.First().LotNo;
                    if (group.First().LotId == 0)
                    {
                        text = "管理外";
                    }
                    else
                    {
                        text = KomokuEdit.EditCode(KomokuID.LotNo, this.ReportController.SysInfo, lotNo);
                    }

                    TreeNode node = this.PelrinixInquiryTable.TreeView.Nodes.Add(group.Key.ToString(), text);
                    BESA300 entity = group.First();
                    // The tag's first argument, the SokoCode slot, receives the lot key string
                    // here. In Syohin mode UpdateViewData and lot navigation read only SyohinCode
                    // and LotId from the tag.
                    node.Tag = new TreeViewItemType(group.Key.ToString(), entity.Key1Code, entity.SyohinCode, entity.LotId);
                }
            }
            else
            {
                string text = string.Empty;

                // Warehouse control On with a Key1 builds a two-level tree: one root per warehouse
                // among the Kuriko rows, with children per Key1 added by CreateTreeViewNodesCore
                // and expanded.
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On && this.ReportController.CurrentCondition.Key1 != KomokuID.None)
                {
                    // 倉庫－キー１のツリー
                    IEnumerable<IGrouping<string, BESA300>> sokoGroups = this.ViewDocument.ReportResult
                        .Where(be => be.DataKubun == BESA300.DataKubunType.Kuriko)
                        .GroupBy(be => be.SokoCode);

                    foreach (IGrouping<string, BESA300> group in sokoGroups)
                    {
                        if (this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key))
                            continue;

                        BESA300 entity = group.First();
                        text = KomokuEdit.EditCode(KomokuID.SokoCode, this.ReportController.SysInfo, group.Key, entity.SokoMei);
                        this.PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, text).Tag = new TreeViewItemType(group.Key, entity.Key1Code, entity.SyohinCode, entity.LotId);

                        // The group already contains only Kuriko rows, so this filter keeps the
                        // same rows before they are grouped by Key1Code.
                        IEnumerable<IGrouping<string, BESA300>> key1Groups = group.ToList()
                            .Where(be => be.DataKubun == BESA300.DataKubunType.Kuriko)
                            .GroupBy(be => be.Key1Code);

                        // FindOnBinary locates the root just added under the same key, so its
                        // children can be created and then expanded on the next line.
                        this.CreateTreeViewNodesCore(this.PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(group.Key, false).Nodes, key1Groups, TreeViewType.SokoAndGoto);
                        this.PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(group.Key, false).Expand();
                    }
                }
                else if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    // 倉庫のツリー
                    IEnumerable<IGrouping<string, BESA300>> sokoGroups = this.ViewDocument.ReportResult
                        .Where(be => be.DataKubun == BESA300.DataKubunType.Kuriko)
                        .GroupBy(be => be.SokoCode);

                    // Warehouse control without a Key1 gives a flat list of warehouse nodes.
                    this.CreateTreeViewNodesCore(this.PelrinixInquiryTable.TreeView.Nodes, sokoGroups, TreeViewType.Soko);
                }
                else
                {
                    // キー１のツリー
                    IEnumerable<IGrouping<string, BESA300>> key1Groups = this.ViewDocument.ReportResult
                        .Where(be => be.DataKubun == BESA300.DataKubunType.Kuriko)
                        .GroupBy(be => be.Key1Code);

                    // Without warehouse control the roots are Key1 nodes whose tags carry a null
                    // SokoCode.
                    this.CreateTreeViewNodesCore(this.PelrinixInquiryTable.TreeView.Nodes, key1Groups, TreeViewType.Goto);
                }
            }

            // 先頭ノードを選択
            if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0 && this.PelrinixInquiryTable.TreeView.SelectedNode == null)
            {
                // Selects the first node only when nothing is selected yet. UpdateViewData and
                // navigation cast TreeViewSelectedNode.Tag, so a grouped view needs a selected
                // node.
                this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
            }
        }
        #endregion

        #region コントロールのイベント

        /// <summary>
        /// 倉庫コードがバリデートされるとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetSoko_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // 倉庫
            string code = this.CodeSetSoko.CodeText.TrimEnd(null);

            // 直前と同じ値ならば名称を戻す
            if (this.ReportController.CurrentCondition.SokoCode == code)
            {
                // An unchanged code is not looked up again, and only the cached name is shown once
                // more.
                this.CodeSetSoko.NameText = this.m_SokoMei;

                //IsValidateを初期化
                IsValidate = false;
                // IsValidate is reset on every exit path, so one key press affects only one
                // validation.
                return;
            }

            // 前回から変更された場合
            if (!ValidateSouko(code))
            {
                //検索ボタンから遷移した場合はIsValidate=falseなので問答無用でFocusがずれていく；
                if (IsValidate) 
                {
                    // A failed lookup blocks focus only after a forward key move. ValidateSouko
                    // has already put the previous valid code back into the box.
                    e.Cancel = true;
                }
            }
            
            //IsValidateを初期化
            IsValidate = false;

        }

        /// <summary>
        /// 倉庫拡張検索クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetSoko_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // 倉庫の参照ダイアログ
            PelrinixRefResult<BEEMS> result =
                new PelrinixRefController(this.ReportController.SysInfo,
                          this.ReportController.ClientInfo).ShowEms(this,
                                                         this.CodeSetSoko.ReferButton,
                                                         EmsId.SokoCode,
                                                         this.CodeSetSoko.CodeText);

            // Cancelling the dialog, or closing it with nothing selected, cancels the refer click.
            // Picking the current warehouse returns without a lookup. Any other pick is validated,
            // and a failure cancels.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // 前回と同じ値ならば何もしない
                if (this.ReportController.CurrentCondition.SokoCode == result.Target.ems_kbn)
                    return;

                // 倉庫の妥当性検査
                if (!this.ValidateSouko(result.Target.ems_kbn))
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
        /// 商品拡張検索クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetProduct_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // 商品を検索するので商品の参照ボタンとする
            PelrinixRefResult<BESakuinSms> result =
                new PelrinixRefController(this.ReportController.SysInfo,
                          this.ReportController.ClientInfo).ShowSms(this,
                                                         this.CodeSetProduct.ReferButton,
                                                         SakuinSystemType.Zaiko,
                                                         SakuinMasterTypeSms.Zaiko,
                                                         OnOffType.Off,
                                                         string.Empty,
                                                         this.CodeSetProduct.CodeText);

            // Same flow as the warehouse dialog, but for products. IsValidate is forced on before
            // ValidateSyohin, so a failed lookup clears the product labels as in forward entry.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // 前回と同じ値ならば何もしない
                if (this.ReportController.CurrentCondition.SyohinCode == result.Target.SyohinCode)
                    return;

                // ValidateSyohinのなかでこのプロパティを使うので
                // ここで一度設定しておかないと、値がおかしくなる
                // （ダイアログから戻ってきたときにはFormのevent引数に与えてくれる値がない）
                this.IsValidate = true;

                // 商品の妥当性検査
                if (!this.ValidateSyohin(result.Target.SyohinCode))
                {
                    // The flag is turned off again when the picked product is rejected.
                    this.IsValidate = false;
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 商品コードがバリデートされるとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetProduct_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // 商品在庫照会モード時はなにもしない
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.SyohinZaiko)
            {
                //IsValidateを初期化
                IsValidate = false;
                // In SyohinZaiko mode the product entry is hidden and the product comes from the
                // data, so validation is skipped.
                return;
            }

            // 商品マスターチェック
            string code = this.CodeSetProduct.CodeText.TrimEnd(null);

            // 直前と同じ値ならば表示を戻す
            if (this.ReportController.CurrentCondition.SyohinCode == code)
            {
                // An unchanged code restores the name, second name, spec line, pack quantity and
                // location from the cached fields and the controller's LocNo, without a master
                // lookup.
                this.UpdateSyohinLabel(this.m_SyohinMei);

                this.LabelSyohinMei2.Text = this.m_SyohinMei2;
                if (StringTool.GetStringLength(this.m_SyohinMei2) >= LabelSyohinMei2.MaxTextLength)
                {
                    ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, this.m_SyohinMei2);
                }
                else
                {
                    ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, string.Empty);
                }
                this.KikakukatabanLabel.Text = TORMETO.Pelrinix.ClTools.KomokuEdit.GetDisplayStringKikakuColorSize(this.m_Kikaku,
                                                                                                          this.m_Color,
                                                                                                          this.m_Size,
                                                                                                          this.ReportController.CurrentCondition);
                this.LabeledLabelIrisu.Text = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(this.m_Irisu,
                                                                                          this.m_IrisuKeta,
                                                                                          NumericEditType.UserSetting, true, false);
                this.LabeledLabelLocationNumber.Text = this.ReportController.LocNo;
                //IsValidateを初期化
                IsValidate = false;
                return;
            }

            // 前回から変更された場合
            if (!ValidateSyohin(code))
            {
                //検索ボタンから遷移した場合はIsValidate=falseなので問答無用でFocusがずれていく；
                if (IsValidate)
                {
                    // As with the warehouse, a failed lookup blocks focus only after a forward
                    // move.
                    e.Cancel = true;
                }
            }

            //IsValidateを初期化
            IsValidate = false;
        }

        #endregion

        #region ビューのイベント

        /// <summary>
        /// セルの表示データを要求された時のオーバーライド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // 表示データ
            BESA300 entity = new BESA300();

            // セルデータ要求に応じて適切なフォーマット処理をした値を設定
            entity = this.m_DisplayEntity[args.RowIndex];

            // The grid asks for each visible cell by row index and cell name. A cell left without
            // a NewValue stays blank. The date appears only on detail rows flagged IsFirstMeisai,
            // formatted in the system's era style.
            if (args.Name == "KomokuItemNames.NyuSyukabiCell")
            {
                // 明細レコードかつ、先頭明細の場合
                if (entity.DataKubun == BESA300.DataKubunType.Meisai && entity.IsFirstMeisai)
                {
                    args.NewValue = KomokuEdit.EditDate(
                        this.ReportController.SysInfo.Nengo,
                        1,
                        (int)entity.NyuSyukabi);
                }
                return;
            }

            if (args.Name == "KomokuItemNames.DenpyoSyuruiCell")
            {
                // 明細レコードの場合
                if (entity.DataKubun == BESA300.DataKubunType.Meisai)
                {
                    // The slip kind text comes from DenpyoSyurui and DenpyoShikibetu: Sir gives 仕入
                    // for 0 and 完成 otherwise, Syu gives 出荷 or 払出, Ken gives 仮出 or 戻り, Uri gives 仮納
                    // for 5 and 売上 otherwise, and Huri gives 振替. Example: Syu with 1 shows 払出, the
                    // row kind that trace and ZoomSlip act on.
                    if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Sir)
                    {
                        if (entity.DenpyoShikibetu == 0)
                        {
                            args.NewValue = @"仕入";
                        }
                        else
                        {
                            args.NewValue = @"完成";
                        }
                    }
                    else if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Syu)
                    {
                        if (entity.DenpyoShikibetu == 0)
                        {
                            args.NewValue = @"出荷";
                        }
                        else
                        {
                            args.NewValue = @"払出";
                        }
                    }
                    else if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Ken)
                    {
                        if (entity.DenpyoShikibetu == 0)
                        {
                            args.NewValue = @"仮出";
                        }
                        else
                        {
                            args.NewValue = @"戻り";
                        }
                    }
                    else if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Uri)
                    {
                        if (entity.DenpyoShikibetu == 5)
                        {
                            args.NewValue = @"仮納";
                        }
                        else
                        {
                            args.NewValue = @"売上";
                        }
                    }
                    else if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Huri)
                    {
                        args.NewValue = @"振替";
                    }
                }
                return;
            }

            if (args.Name == "KomokuItemNames.DenpyoNoCell")
            {
                // 明細レコードの場合
                if (entity.DataKubun == BESA300.DataKubunType.Meisai)
                {
                    // Slip numbers appear on detail rows only.
                    args.NewValue = entity.DenpyoNo;
                }
                return;
            }

            if (args.Name == "KomokuItemNames.ShireTankaCell")
            {
                // 明細レコードかつ仕入の場合
                if (entity.DataKubun == BESA300.DataKubunType.Meisai && entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Sir)
                {
                    // The unit price appears on Sir detail rows, so on 完成 rows too, formatted with
                    // TankaKeta as a price.
                    args.NewValue = ClTool.GetDisplayString(entity.ShireTanka, entity.TankaKeta, NumericEditType.Tanka, false, false);
                }
                return;
            }

            if (args.Name == "KomokuItemNames.NyukasuCell")
            {
                // 明細レコードかつ有桁数ならば
                if (entity.DataKubun == BESA300.DataKubunType.Meisai && (int)entity.NyukasuKeta != -1)
                {
                    // On detail rows a digit count of -1 leaves the cell blank. Period total rows
                    // use the SuryoHusyo edit type, and carry-over rows stay blank.
                    args.NewValue = ClTool.GetDisplayString(entity.Nyukasu, entity.NyukasuKeta, NumericEditType.Suryo, false, false);
                }
                else
                // 期間合計レコードならば
                if (entity.DataKubun == BESA300.DataKubunType.Goukei)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Nyukasu, entity.NyukasuKeta, NumericEditType.SuryoHusyo, false, false);
                }
                return;
            }

            if (args.Name == "KomokuItemNames.SyukasuCell")
            {
                // 明細レコードかつ有桁数ならば
                if (entity.DataKubun == BESA300.DataKubunType.Meisai && (int)entity.SyukasuKeta != -1)
                {
                    // The issued quantity follows the same rules as the received quantity.
                    args.NewValue = ClTool.GetDisplayString(entity.Syukasu, entity.SyukasuKeta, NumericEditType.Suryo, false, false);
                }
                else
                // 期間合計レコードならば
                if (entity.DataKubun == BESA300.DataKubunType.Goukei)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Syukasu, entity.SyukasuKeta, NumericEditType.SuryoHusyo, false, false);
                }

                return;
            }

            if (args.Name == "KomokuItemNames.ZaikosuCell")
            {
                // 明細レコードならば
                if (entity.DataKubun == BESA300.DataKubunType.Meisai)
                {
                    // The stock quantity shows on detail rows only when IsDispZaikosu is set.
                    // Carry-over rows always show it, and period total rows leave it blank.
                    if (entity.IsDispZaikosu)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.Zaikosu, entity.SuryoKeta, NumericEditType.SuryoHusyo, false, false);
                    }
                }
                else
                // 繰越レコードならば
                if (entity.DataKubun == BESA300.DataKubunType.Kuriko)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Zaikosu, entity.SuryoKeta, NumericEditType.SuryoHusyo, false, false);
                }
                return;
            }

            if (args.Name == "KomokuItemNames.NyuSyukasakiMeiCell")
            {
                // A new row cell is made for each request, so the alignment can differ per row
                // kind. Carry-over and total rows get centered fixed captions, and detail rows get
                // the near-aligned name from EditMei.
                args.RowCell = new TormetoRowCell(args.Name);
                // 繰越レコードならば
                if (entity.DataKubun == BESA300.DataKubunType.Kuriko)
                {
                    args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                    args.NewValue = "【繰 越 在 庫】";
                    return;
                }

                if (entity.DataKubun == BESA300.DataKubunType.Meisai)
                {
                    args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Near;
                    args.NewValue = this.ReportController.EditMei(entity,
                                  this.ReportController.SysInfo,
                                  ReportController.OutputDataType.Gamen);
                    return;
                }

                // 期間合計レコードならば
                if (entity.DataKubun == BESA300.DataKubunType.Goukei)
                {
                    args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                    args.NewValue = "【期 間 合 計】";
                    return;
                }
            }
        }

        /// <summary>
        /// ビューのカラム幅変更通知オーバーライド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base handling runs first. The fixed "KoteiColumn" then needs its own treatment,
            // because it holds two cells and the slip-kind cell is the last one.
            base.ViewMain_ColumnUserResized(sender, e);

            // 行情報取得
            TormetoView view = this.PelrinixInquiryTable.ViewMain;

            // 対象カラムが固定カラム内のセルの場合
            if (e.ResizedTarget == ResizedTarget.Other && e.TargetName == "KoteiColumn")
            {
                // サイズ変更後のカラムサイズが最小値より小さければ、カラムサイズを再設定
                TormetoColumn column = view.HeadColumns[e.TargetName];
                // A resize that would bring the last cell below MinColumnWidth is clamped, so the
                // cell ends at width 5. Example: a width of 40 shrunk by 38 would give 2. If that
                // is below the minimum, IncreasedWidth becomes -35, and the final width is 40 - 35
                // = 5.
                if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (column.Cells[column.Cells.Count - 1].TextWidth - 5f);
                }

                // 伝票種類のサイズ再設定
                TormetoCell cell = column.Cells[column.Cells.Count - 1];
                // The same increase is applied to the header cell and then the body cell, so both
                // stay aligned.
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                // 同様の処理を、ビューボディに対して行う
                column = view.BodyColumns[e.TargetName];

                cell = column.Cells[column.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
            }
            // 対象カラムが固定長カラムの場合
            else if (e.ResizedTarget == ResizedTarget.FixColumns)
            {
                // A resize of the whole fixed area is applied to the head and body columns. The
                // foot call goes to the no-op override AdjustColumnResizeForFoot.
                this.AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);
                TormetoColumn column = view.BodyColumns["KoteiColumn"];
                this.AdjustColumnResize(column, e);
                this.AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
            }
        }

        /// <summary>
        /// 拘束エラーが発生した場合の処理オーバーライド
        /// </summary>
        /// <param name="obj"></param>
        protected override void DisplayConstraintError(object obj)
        {
            // 基本処理
            base.DisplayConstraintError(obj);

            // Only a list result of BESA300 carries business errors to show. Any other object gets
            // only the base handling.
            BusinessEntityResult<List<BESA300>> result = obj as BusinessEntityResult<List<BESA300>>;
            if (result == null)
            {
                return;
            }

            // 業務エラーを表示
            base.ShowBusinessError(result);
        }

        #endregion

        #region コマンドイベント

        /// <summary>
        /// ズーム時処理のオーバーライド
        /// </summary>
        protected override void OnEditZoom()
        {
            // Zoom works on exactly one row, and a taller selection shows a warning instead.
            if(this.PelrinixInquiryTable.ViewMain.SelectedArea.Height > 1)
            { 
                System.Windows.Forms.MessageBox.Show("ズームは１行で",string.Empty,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            base.OnEditZoom();
        }

        /// <summary>
        /// 次ボタンを押下
        /// </summary>
        protected override void OnEditNext()
        {
            // Nothing happens in Syohin mode or with an empty grid. Without grouping the next
            // product is searched across all data. With a tree, a warehouse root limits the search
            // to its warehouse, and other nodes add their Key1. Lot aggregation looks for the next
            // lot of the same product instead.
            string itemCode = string.Empty;
            int lotId = 0;

            // 商品指定時だったらなにもしない
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                return;
            }

            // ビューが1行も無ければなにもしない
            if (this.PelrinixInquiryTable.ViewMain.DataRowCount <= 0)
            {
                return;
            }

            // キー１なし ＆ 倉庫管理しないならば
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None &&
                this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // Nulls mean the search ignores warehouse and Key1.
                itemCode = this.ReportController.FindNextSyohin(null, null, this.m_DispSyohinCode);
            }
            else
            {
                if (this.TreeViewSelectedNode.Level == 0 && this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    TreeViewItemType tag = (TreeViewItemType)this.TreeViewSelectedNode.Tag;
                    if (ReportController.CurrentCondition.IsLotBetsuSyukei)
                    {
                        lotId = ReportController.FindNextLot(tag.SokoCode, this.m_DispSyohinCode, this.m_DispLotId);
                    }
                    else
                    {
                        itemCode = ReportController.FindNextSyohin(tag.SokoCode, null, this.m_DispSyohinCode);
                    }

                }
                else        // ツリービューの場合
                {
                    TreeViewItemType tag = (TreeViewItemType)this.TreeViewSelectedNode.Tag;

                    if (ReportController.CurrentCondition.IsLotBetsuSyukei)
                    {
                        lotId = ReportController.FindNextLot(tag.SokoCode, this.m_DispSyohinCode, this.m_DispLotId);
                    }
                    else
                    {
                        itemCode = ReportController.FindNextSyohin(tag.SokoCode, tag.Key1Code, this.m_DispSyohinCode);
                    }
                }
            }

            // FindNextLot reports "none" as -1, and FindNextSyohin as an empty code. The user gets
            // a message and the view stays as it was.
            if (ReportController.CurrentCondition.IsLotBetsuSyukei)
            {
                if (lotId == -1)
                {
                    TormetoMessageBox.ShowInformation(this, string.Format("次{0}がありません。", "ロット"), this.Text);
                    return;
                }
            }
            else if (string.IsNullOrEmpty(itemCode))
            {
                TormetoMessageBox.ShowInformation(this, string.Format("次{0}がありません。", "商品"), this.Text);
                return;
            }

            if (ReportController.CurrentCondition.IsLotBetsuSyukei)
            {
                // A lot step keeps the displayed product, and a product step resets the lot to 0.
                this.UpdateViewData(m_DispSyohinCode, lotId);
            }
            else
            {
                this.UpdateViewData(itemCode, 0);
            }
        }

        /// <summary>
        /// 前ボタンを押下
        /// </summary>
        protected override void OnEditPrevious()
        {     
            // Mirrors OnEditNext, with FindPrevSyohin and FindPrevLot as the search calls.
            string itemCode = string.Empty;
            int lotId = 0;

            // 商品指定時だったらなにもしない
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                return;
            }

            // ビューが1行も無ければなにもしない
            if (this.PelrinixInquiryTable.ViewMain.DataRowCount <= 0)
            {
                return;
            }

            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None &&
                this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                itemCode = this.ReportController.FindPrevSyohin(null, null, this.m_DispSyohinCode);
            }
            else
            {
                if (this.TreeViewSelectedNode.Level == 0 && this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    TreeViewItemType tag = (TreeViewItemType)this.TreeViewSelectedNode.Tag;

                    if (ReportController.CurrentCondition.IsLotBetsuSyukei)
                    {
                        lotId = ReportController.FindPrevLot(tag.SokoCode, this.m_DispSyohinCode, this.m_DispLotId);
                    }
                    else
                    {
                        itemCode = ReportController.FindPrevSyohin(tag.SokoCode, null, this.m_DispSyohinCode);
                    }
                }
                else        // ツリービューの場合
                {
                    TreeViewItemType tag = (TreeViewItemType)this.TreeViewSelectedNode.Tag;

                    if (ReportController.CurrentCondition.IsLotBetsuSyukei)
                    {
                        lotId = ReportController.FindPrevLot(tag.SokoCode, this.m_DispSyohinCode, this.m_DispLotId);
                    }
                    else
                    {
                        itemCode = ReportController.FindPrevSyohin(tag.SokoCode, tag.Key1Code, this.m_DispSyohinCode);
                    }
                }
            }

            // -1 from FindPrevLot and an empty code from FindPrevSyohin mean there is no previous
            // entry.
            if (ReportController.CurrentCondition.IsLotBetsuSyukei)
            {
                if (lotId == -1)
                {
                    TormetoMessageBox.ShowInformation(this, string.Format("前{0}がありません。", "ロット"), this.Text);
                    return;
                }
            }
            else if (string.IsNullOrEmpty(itemCode))
            {
                TormetoMessageBox.ShowInformation(this, string.Format("前{0}がありません。", "商品"), this.Text);
                return;
            }

            if (ReportController.CurrentCondition.IsLotBetsuSyukei)
            {
                this.UpdateViewData(m_DispSyohinCode, lotId);
            }
            else
            {
                this.UpdateViewData(itemCode, 0);
            }
        }

        /// <summary>
        /// 計算ボタンを押下時
        /// </summary>
        protected override void OnEditRecalc()
        {
            // In SyohinZaiko mode the product entry and the product labels are cleared before the
            // new query, because they describe the previous result.
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.SyohinZaiko)
            {
                this.CodeSetProduct.CodeText = string.Empty;
                this.CodeSetProduct.NameText = string.Empty;
                this.SyohinLabel1.Text = string.Empty;
                this.LabelSyohinMei2.Text = string.Empty;
                ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, string.Empty);
                this.KikakukatabanLabel.Text = string.Empty;
                this.LabeledLabelIrisu.Text = string.Empty;
                this.LabeledLabelLocationNumber.Text = string.Empty; 
            }
            else
            {
                // 集計方法
                if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.CheckBoxLotCondition.GetSelected(0))
                {
                    // The tree pane is shown only under the same lot-aggregation rule that
                    // RetrieveFormItemValues uses, since lot nodes are its only content in this
                    // mode.
                    if ((this.CheckBoxLotCondition.Enabled && ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo)) ||
                        (this.ReportController.CurrentCondition.SeihinLotKanri == RevOnOffType.On && !ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo)))
                    {
                        // ツリービュー表示
                        PelrinixInquiryTable.TreeViewVisible = true;
                    }
                    else
                    {
                        // ツリービュー非表示
                        PelrinixInquiryTable.TreeViewVisible = false;
                    }
                }
                else
                {
                    // ツリービュー非表示
                    PelrinixInquiryTable.TreeViewVisible = false;
                }
            }

            // Refreshes the tree title with the same rule as InitializeFormItemValues. In Syohin
            // mode the title changes only when lot aggregation applies.
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                // 集計方法
                if (this.ReportController.SysInfo.LotOption == OnOffType.On && this.CheckBoxLotCondition.GetSelected(0))
                {
                    if ((this.CheckBoxLotCondition.Enabled && ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo)) ||
                        (this.ReportController.CurrentCondition.SeihinLotKanri == RevOnOffType.On && !ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo)))
                    {
                        // ツリービュータイトル
                        PelrinixInquiryTable.TreeViewTitle = "ロットNo";
                    }
                }
            }
            else
            {
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
                    {
                        PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(KomokuID.SokoCode, false);
                    }
                    else
                    {
                        PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(KomokuID.SokoCode, false) + "－" + this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                    }
                }
                else
                {
                    PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                }
            }

            // The base recalculation runs last, after the tree pane and title are set for the new
            // query.
            base.OnEditRecalc();
        }

        /// <summary>
        /// 条件指示ボタンを押下
        /// </summary>
        protected override void OnEditCondition()
        {
            // 条件指示を起動したことを記憶する
            this.m_IsJyokensiji = true;
            // The flag lets the next CheckCondition skip the warehouse, product and stock master
            // checks once, and CheckCondition then resets it.
            base.OnEditCondition();
        }

        /// <summary>
        /// 画面起動時のオーバーライド
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // When another program started the form, InvocationState must be exactly a
            // BESA300Condition, because GetType equality rejects subclasses. Otherwise the source
            // program is notified and the form closes.
            base.OnLoad(e);

            // 他画面からの起動
            if (!ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
            {
                // InvocationStateが無いならば
                object target = this.ReportController.ClientInfo.InvocationState;
                if (target == null || target.GetType() != typeof(BESA300Condition))
                {
                    // A null SourceProgramId is replaced by an empty string in the array.
                    this.ReportController.ClientInfo.UpdateMultipleClients(new string[] { this.ReportController.ClientInfo.SourceProgramId ?? string.Empty }, null);
                    // フォームを閉じる
                    this.Close();
                    return;
                }

                BESA300Condition state = target as BESA300Condition;

                // An external launch always uses Syohin mode, whatever mode was stored before.
                this.ReportController.CurrentCondition.SelectMode = BESA300.SelectModeType.Syohin;

                // Column widths are applied here, because this path skips the condition dialog
                // that would otherwise lead to ShowCondition.
                this.SetColWidths();

                #region 条件指示しない

                // Item 0 is checked so that RetrieveFormItemValues and OnEditRecalc, which both
                // require GetSelected(0), can apply lot aggregation for the product passed in.
                this.CheckBoxLotCondition.SetSelected(0, true);

                this.RangeDate.FromIntDate = state.CalcDateFrom;
                this.RangeDate.ToIntDate = state.CalcDateTo;

                // Lot aggregation follows the lot control of the product passed in.
                if (state.SeihinLotKanri == RevOnOffType.On)
                {
                    this.ReportController.CurrentCondition.IsLotBetsuSyukei = true;
                }
                else
                {
                    this.ReportController.CurrentCondition.IsLotBetsuSyukei = false;
                }

                // The trace target's lot id, lot control and label flags come from the caller's
                // condition.
                this.ReportController.CurrentCondition.SeihinLotId = state.SeihinLotId;
                this.ReportController.CurrentCondition.SeihinLotKanri = state.SeihinLotKanri;
                this.ReportController.CurrentCondition.IsKikaku = state.IsKikaku;
                this.ReportController.CurrentCondition.IsColor = state.IsColor;
                this.ReportController.CurrentCondition.IsSize = state.IsSize;
                this.ReportController.CurrentCondition.IsSyohinMei2 = state.IsSyohinMei2;

                // 商品指定不可
                this.CodeSetProduct.Enabled = false;
                this.CheckBoxLotCondition.Enabled = false;
                this.RangeTextBoxLotNo.Enabled = false;
								
                // 条件指示不可
                this.ConditionEnabled = false;

                #endregion
            }

            // The initial focus goes to the first field the mode needs.
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                // 商品
                this.ActiveControl = this.CodeSetProduct;
            }
            else
            {
                // 入出荷日
                this.ActiveControl = this.RangeDate;
            }

            // 倉庫管理しないならば倉庫の範囲指定を解除する
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // When warehouses are not managed, the first range slot set to SokoCode is
                // cleared. The else-if chain means only one slot is cleared. Example: Hani1 Other
                // and Hani2 SokoCode leaves Hani1 unchanged and sets Hani2 to None.
                if (this.ReportController.CurrentCondition.Hani1 == KomokuID.SokoCode)
                {
                    this.ReportController.CurrentCondition.Hani1 = KomokuID.None;
                }
                else if (this.ReportController.CurrentCondition.Hani2 == KomokuID.SokoCode)
                {
                    this.ReportController.CurrentCondition.Hani2 = KomokuID.None;
                }
                else if (this.ReportController.CurrentCondition.Hani3 == KomokuID.SokoCode)
                {
                    this.ReportController.CurrentCondition.Hani3 = KomokuID.None;
                }
            }
        }

        /// <summary>
        /// フォーム起動完了時のオーバーライド
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            // コマンドアイテムの初期化
            InitializeCommand();

            // The commands are registered before CreateGamen and before base.OnShown, so the menus
            // and the layout exist before the base startup runs.
            this.CreateGamen();

            base.OnShown(e);

            // 他画面からの起動
            if (!ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
            {
                // InvocationStateが無いならば
                object target = this.ReportController.ClientInfo.InvocationState;
                // Same guard as in OnLoad, but the program notified here is
                // InvocationChain.ProgramId.
                if (target == null || target.GetType() != typeof(BESA300Condition))
                {
                    this.ReportController.ClientInfo.UpdateMultipleClients(new string[] { this.ReportController.ClientInfo.InvocationChain.ProgramId }, null);
                    // フォームを閉じる
                    this.Close();
                    return;
                }

                BESA300Condition state = target as BESA300Condition;

                // Both lookups run with IsValidate off. They fill CurrentCondition and the labels
                // from the caller's codes, and OnEditRecalc then runs the query without user
                // input.
                this.ValidateSouko(state.SokoCode);

                this.ValidateSyohin(state.SyohinCode);

                this.OnEditRecalc();
            }
        }

        /// <summary>
        /// メニュー・ツールバー・機能ボタン押下で起動されたコマンドを処理します。
        /// </summary>
        /// <param name="commandItem">起動されたコマンドアイテム</param>
        protected override void OnCommand(TormetoCommandItem commandItem)
        {
            // 照会切替時
            if (commandItem == this.CommandSelectMode)
            {
                // Toggles between the two modes. CreateGamen clears the product inputs and
                // rebuilds the layout, and RetrieveFormItemValues recomputes lot aggregation for
                // the new mode. ClearView removes rows that belong to the old mode.
                if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
                {
                    this.ReportController.CurrentCondition.SelectMode = BESA300.SelectModeType.SyohinZaiko;
                }
                else
                {
                    this.ReportController.CurrentCondition.SelectMode = BESA300.SelectModeType.Syohin;
                }

                // 一時レイアウトを無効化します
                this.SuspendLayout();

                // 照会切り替え時にレイアウトを再構成します
                this.CreateGamen();

                // 画面上の値を取りこみなおす
                this.RetrieveFormItemValues();

                // 画面上のデータを削除
                this.ClearView(false);

                // 一時レイアウトを解除します
                this.ResumeLayout();
                // Returns so that the base command handling does not also act on the mode switch.
                return;
            }
            // トレース時
            if (commandItem == this.CommandTrace)
            {
                // Trace goes through OnTrace, which sets m_Trace and starts a zoom.
                this.OnTrace();
                return;
            }
            // 払出伝票を出荷伝票からズームを選択
            if (commandItem == this.CommandZoomUri)
            {
                // The zoom destination commands only switch the radio state and ZoomSlip.
                this.OnZoomUri();
                return;
            }
            // 払出伝票を完成伝票からズームを選択
            if (commandItem == this.CommandZoomKan)
            {
                this.OnZoomKan();
                return;
            }

            // Any other command uses the base handling.
            base.OnCommand(commandItem);
        }

        /// <summary>
        /// コマンドの状態を更新します。
        /// </summary>
        /// <param name="commandItem"></param>
        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            // The mode switch is disabled when another program started the form, because that
            // launch is fixed to Syohin mode. Processing continues to the base method afterwards.
            if (commandItem == this.CommandSelectMode)
            {
                if (!ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
                {
                    commandItem.Enabled = false;
                }
            }
            // Trace is enabled for exactly one selected row that is a 払出 detail (Syu with
            // DenpyoShikibetu 1) while lot aggregation is active. It is disabled for empty data,
            // multi-row selections and negative rows or rows past DataRowCount.
            if (commandItem == this.CommandTrace)
            {
                // Viewに値がなければFalse
                if (this.m_DisplayEntity == null || this.m_DisplayEntity.Count == 0)
                {
                    commandItem.Enabled = false;
                    return;
                }

                Rectangle range = this.PelrinixInquiryTable.ViewMain.SelectedArea;

                // １行のときだけ
                if (range.Height == 1)
                {
                    range = this.PelrinixInquiryTable.ViewMain.SelectedArea;
                    int selectedRow = range.Y;

                    // 行数を越えているならFalse;
                    if (selectedRow < 0 || selectedRow > this.PelrinixInquiryTable.ViewMain.DataRowCount)
                    {
                        commandItem.Enabled = false;
                        return;
                    }

                    // ロット別集計の払出伝票ならば
                    if (this.ReportController.CurrentCondition.IsLotBetsuSyukei && this.m_DisplayEntity[selectedRow].DenpyoSyurui == BESA300.DenpyoSyuruiType.Syu && this.m_DisplayEntity[selectedRow].DenpyoShikibetu == 1)
                    {
                        commandItem.Enabled = true;
                    }
                    else
                    {
                        commandItem.Enabled = false;
                    }
                }
                else
                {
                    commandItem.Enabled = false;
                }
                return;
            }

            // The cursor-move setting commands keep the settings menu enabled and visible and skip
            // the base update.
            if (commandItem == this.CommandCursorMoveStateV
                || commandItem == this.CommandCursorMoveStateH)
            {
                this.SettingMenu.Enabled = true;
                this.SettingMenu.Visible = true;
                return;
            }

            base.OnUpdateCommandUI(commandItem);
        }

        /// <summary>
        /// トレースの起動を行う
        /// </summary>
        private void OnTrace()
        {
            // トレースフラグ
            this.m_Trace = true;

            // ズーム処理へ
            base.OnEditZoom();
        }

        /// <summary>
        /// 払出伝票を出荷伝票からズームにする
        /// </summary>
        private void OnZoomUri()
        {
            // チェック
            if (!this.CommandZoomUri.Checked)
            {
                // Acts only when the item is not already checked. It sets ZoomSlip to Takuhai and
                // keeps the two checks exclusive.
                this.ReportController.CurrentCondition.ZoomSlip = BESA300.ZoomDenpyoType.Takuhai;
                this.CommandZoomUri.Checked = true;
                this.CommandZoomKan.Checked = false;
            }
        }

        /// <summary>
        /// 払出伝票を完成伝票からズームにする
        /// </summary>
        private void OnZoomKan()
        {
            // チェック
            if (!this.CommandZoomKan.Checked)
            {
                // Mirror of OnZoomUri. It sets ZoomSlip to Seihin.
                this.ReportController.CurrentCondition.ZoomSlip = BESA300.ZoomDenpyoType.Seihin;
                this.CommandZoomUri.Checked = false;
                this.CommandZoomKan.Checked = true;
            }
        }
        /// <summary>
        /// コマンドアイテムの初期化を行う
        /// </summary>
        private void InitializeCommand()
        {
            // Registers the two zoom destination commands always and the trace command only when
            // the lot option is On. It then places the UI items, each bound to its command through
            // CommandManager.
            int index = 0;

            // コマンドアイテムを追加
            this.CommandManager.CommandItems.Add(this.CommandZoomUri);
            this.CommandManager.CommandItems.Add(this.CommandZoomKan);

            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
            {
                this.CommandManager.CommandItems.Add(this.CommandTrace);
            }

            #region 編集メニュー
            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
            {
                // The trace item goes right after "EditItemZoom" because of the pre-increment.
                // Example: zoom at index 4 puts trace at 5. If the key is missing, IndexOfKey
                // returns -1 and trace lands at index 0.
                index = EditMenu.DropDownItems.IndexOfKey("EditItemZoom");

                //トレース
                this.editItemTrace.Name = EditItemTrace;
                this.editItemTrace.Size = new System.Drawing.Size(195, 22);
                this.editItemTrace.Text = "トレース(&L)";
                this.editItemTrace.ShortcutKeys = Keys.F11 | Keys.Shift;
                EditMenu.DropDown.Items.Insert(++index, this.editItemTrace);

                //コマンドと関連付ける
                this.CommandManager.SetCommandItem(this.editItemTrace, this.CommandTrace);
            }
            #endregion

            #region 設定メニュー
            // The zoom destination submenu sits under the settings menu. The parent is bound to a
            // null command (twice) and only its two children carry commands.
            this.editItemZoomSlip.Name = EditItemZoomSlip;
            this.editItemZoomSlip.Size = new System.Drawing.Size(195, 22);
            this.editItemZoomSlip.Text = "払出伝票のズーム先(&Z)";
            SettingMenu.DropDown.Items.Add(this.editItemZoomSlip);
            // 階層メニュー
            this.CommandManager.SetCommandItem(this.editItemZoomSlip, null);

            // ズーム伝票先
            this.CommandManager.SetCommandItem(this.editItemZoomSlip, null);
            // Both children are added before their names and texts are set. They are the same
            // instances that OnZoomUri and OnZoomKan check and uncheck through their commands.
            this.editItemZoomSlip.DropDownItems.AddRange(new ToolStripItem[] {
                this.editItemZoomUri,
                this.editItemZoomKan});
            //出荷伝票
            this.editItemZoomUri.Name = EditItemZoomUri;
            this.editItemZoomUri.Size = new System.Drawing.Size(159, 22);
            this.editItemZoomUri.Text = "出荷伝票(&U)";
            this.CommandManager.SetCommandItem(this.editItemZoomUri, this.CommandZoomUri);

            //完成伝票
            this.editItemZoomKan.Name = EditItemZoomKan;
            this.editItemZoomKan.Size = new System.Drawing.Size(159, 22);
            this.editItemZoomKan.Text = "完成伝票(&K)";
            this.CommandManager.SetCommandItem(this.editItemZoomKan, this.CommandZoomKan);
            #endregion

            #region 照会画面ツールバー
            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
            {
                // The toolbar trace button is inserted after "ToolItemZoom" with the same index
                // rule as the edit menu.
                index = ToolBar.Items.IndexOfKey("ToolItemZoom");

                //トレース
                this.toolItemTrace.Name = ToolItemTrace;
                this.toolItemTrace.Image = TORMETO.Pelrinix.Client.Report.Properties.Resources.View_確認;
                this.toolItemTrace.ImageScaling = ToolStripItemImageScaling.None;
                this.toolItemTrace.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.toolItemTrace.TextImageRelation = TextImageRelation.ImageAboveText;
                this.toolItemTrace.Text = "トレース";
                ToolBar.Items.Insert(++index, this.toolItemTrace);
                this.CommandManager.SetCommandItem(this.toolItemTrace, this.CommandTrace);
            }
            #endregion

            #region 照会画面グリッドメニュー
            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
            {
                // The grid's context menu gets trace after its "ContextZoom" entry in the same
                // way.
                index = ContextMenuStripTable.Items.IndexOfKey("ContextZoom");

                //トレース
                this.contextItemTrace.Name = ContextItemTrace;
                this.contextItemTrace.Size = new System.Drawing.Size(152, 22);
                this.contextItemTrace.Text = "トレース(&L)";
                ContextMenuStripTable.Items.Insert(++index, this.contextItemTrace);
                this.CommandManager.SetCommandItem(this.contextItemTrace, this.CommandTrace);
            }
            #endregion

            #region ファンクションバー設定

            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
            {
                //トレース
                this.functionTrace.FunctionKey = FunctionKey.F11;
                this.functionTrace.ModifierKeys = FunctionModifierKeys.Shift;
                this.functionTrace.Tag = null;
                this.functionTrace.Text = "ﾄﾚｰｽ";
                this.CommandManager.SetCommandItem(this.functionTrace, this.CommandTrace);
                FunctionBar.Commands.Add(functionTrace);
            }
            #endregion
        }


        #endregion

        #region 独自メソッド

        /// <summary>
        /// 行コピー時のコピーデータを作成するメソッドのオーバーライド
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="targetCellNames"></param>
        /// <returns></returns>
        protected override System.Collections.Generic.List<string> GetRowCopyData(int rowIndex, System.Collections.Generic.List<string> targetCellNames)
        {
            // Starts from the base copy text of the row. Non-blank date and numeric cells are then
            // replaced by copy-friendly values from the row's entity, while blank cells stay
            // blank. The index i runs in step with targetCellNames, so rowdata must have one entry
            // per target cell.
            var rowdata = base.GetRowCopyData(rowIndex, targetCellNames);

            // 表示データ
            BESA300 entity = new BESA300();

            // 行データを取得
            entity = this.m_DisplayEntity[rowIndex];
            var i = 0;
            foreach (string cell in targetCellNames)
            {
                // Blank cells, such as the empty columns of carry-over and total rows, keep their
                // empty text.
                if (string.IsNullOrEmpty(rowdata[i].Trim()))
                {
                    i++;
                    continue;
                }
                switch (cell)
                {
                    case "KomokuItemNames.NyuSyukabiCell":
                        // Dates are copied with the pattern yyyy/MM/dd instead of the era format
                        // used on screen.
                        rowdata[i] = entity.NyuSyukabi.ToString("yyyy/MM/dd");
                        break;
                    case "KomokuItemNames.ShireTankaCell":
                        // Numbers are copied through GetCopyValueString with the same digit count
                        // fields the display uses.
                        rowdata[i] = ClTool.GetCopyValueString(entity.ShireTanka, entity.TankaKeta);
                        break;
                    case "KomokuItemNames.NyukasuCell":
                        rowdata[i] = ClTool.GetCopyValueString(entity.Nyukasu, entity.NyukasuKeta);
                        break;
                    case "KomokuItemNames.SyukasuCell":
                        rowdata[i] = ClTool.GetCopyValueString(entity.Syukasu, entity.SyukasuKeta);
                        break;
                    case "KomokuItemNames.ZaikosuCell":
                        rowdata[i] = ClTool.GetCopyValueString(entity.Zaikosu, entity.SuryoKeta);
                        break;
                    default:
                        break;
                }
                i++;
            }
            return rowdata;

        }

        /// <summary>
        /// 倉庫コードの妥当性を検査する
        /// </summary>
        private bool ValidateSouko(string newValue)
        {
            // IsValidate is passed to the lookup. On failure the box gets the condition's current
            // warehouse code back, if there is one, and the name is left as it was. On success the
            // code, the cached name and the condition are all updated.
            BEEMS be = this.ReportController.GetSouko(newValue, this.IsValidate);

            if (be == null)
            {
                if (this.ReportController.CurrentCondition.SokoCode != null)
                {
                    this.CodeSetSoko.CodeText = this.ReportController.CurrentCondition.SokoCode;
                }
                return false;
            }

            this.ReportController.CurrentCondition.SokoCode = be.ems_kbn;
            this.CodeSetSoko.CodeText = be.ems_kbn;
            this.m_SokoMei = be.ems_str;
            this.CodeSetSoko.NameText = be.ems_str;

            return true;
        }

        /// <summary>
        /// 商品の妥当性を検査する
        /// </summary>
        private bool ValidateSyohin(string code)
        {
            // On failure the previous code is restored. A forward move blanks the product labels,
            // and a backward move or external launch shows the cached values again. On success the
            // condition, the cache and the labels take the master values.
            BESMS besms = this.ReportController.GetSyohin(code, this.IsValidate);

            if (besms == null)
            {
                if (this.ReportController.CurrentCondition.SyohinCode != null)
                {
                    this.CodeSetProduct.CodeText = this.ReportController.CurrentCondition.SyohinCode;
                    if (this.IsValidate)
                    {
                        this.CodeSetProduct.NameText = string.Empty;
                        this.LabelSyohinMei2.Text = string.Empty;
                        ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, string.Empty);
                        this.KikakukatabanLabel.Text = string.Empty;
                        this.LabeledLabelIrisu.Text = string.Empty;
                        this.LabeledLabelLocationNumber.Text = string.Empty;
                    }
                    else
                    {
                        // PelrinixLabeledLabelへの表示
                        this.UpdateSyohinLabel(this.m_SyohinMei);

                        this.LabelSyohinMei2.Text = this.m_SyohinMei2;
                        if (StringTool.GetStringLength(this.m_SyohinMei2) >= LabelSyohinMei2.MaxTextLength)
                        {
                            ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, this.m_SyohinMei2);
                        }
                        else
                        {
                            ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, string.Empty);
                        }
                        this.KikakukatabanLabel.Text = TORMETO.Pelrinix.ClTools.KomokuEdit.GetDisplayStringKikakuColorSize(this.m_Kikaku,
                                                                                                                  this.m_Color,
                                                                                                                  this.m_Size,
                                                                                                                  this.ReportController.CurrentCondition);
                        this.LabeledLabelIrisu.Text = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(this.m_Irisu,
                                                                                                  this.m_IrisuKeta,
                                                                                                  NumericEditType.UserSetting, true, false);
                        this.LabeledLabelLocationNumber.Text = this.ReportController.LocNo;
                    }
                }
                return false;
            }

            // The master's code replaces the typed code in the condition and in the box.
            this.ReportController.CurrentCondition.SyohinCode = besms.sms_scd;

            // コード設定
            this.CodeSetProduct.CodeText = besms.sms_scd;

            // 後続の処理のため商品名他を保持
            this.m_SyohinMei = besms.sms_mei;
            this.m_SyohinMei2 = besms.sms_hinmei2;
            this.m_Irisu = besms.sms_iri;
            this.m_IrisuKeta = besms.sms_iketa;
            this.m_SuryoKeta = besms.sms_sketa;
            this.m_Kikaku = besms.sms_kikaku;
            this.m_Color = besms.sms_color;
            this.m_Size = besms.sms_size;
            this.m_SyohinLotKanri = besms.sms_lkbn;

            // 通常起動の場合
            if (TORMETO.Pelrinix.ClTools.ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
            {
                // In a normal launch, a product without lot control disables the lot inputs and
                // sends focus to the calc button. A lot-controlled product enables the checkbox,
                // enables the range only when item 0 is checked, and focuses the checkbox.
                if (this.m_SyohinLotKanri == RevOnOffType.Off)
                {
                    // 商品がロット管理されていなければ
                    this.CheckBoxLotCondition.Enabled = false;
                    this.RangeTextBoxLotNo.Enabled = false;
                    this.ButtonCalc.Focus();
                }
                else
                {
                    // そうでないならば
                    this.CheckBoxLotCondition.Enabled = true;
                    if (this.CheckBoxLotCondition.GetSelected(0))
                    {
                        this.RangeTextBoxLotNo.Enabled = true;
                    }
                    else
                    {
                        this.RangeTextBoxLotNo.Enabled = false;
                    }
                    this.CheckBoxLotCondition.Focus();
                }
            }

            // PelrinixLabeledLabelへの表示
            this.UpdateSyohinLabel(besms.sms_mei);

            // 商品ラベル
            this.LabelSyohinMei2.Text = besms.sms_hinmei2;
            if (StringTool.GetStringLength(besms.sms_hinmei2) >= LabelSyohinMei2.MaxTextLength)
            {
                ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, besms.sms_hinmei2);
            }
            else
            {
                ToolTipSyohinInfo.SetToolTip(LabelSyohinMei2, string.Empty);
            }
            this.KikakukatabanLabel.Text = TORMETO.Pelrinix.ClTools.KomokuEdit.GetDisplayStringKikakuColorSize(besms.sms_kikaku,
                                                                                                      besms.sms_color,
                                                                                                      besms.sms_size,
                                                                                                      this.ReportController.CurrentCondition);
            this.LabeledLabelIrisu.Text = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(besms.sms_iri,
                                                                                      besms.sms_iketa,
                                                                                      NumericEditType.UserSetting, true, false);
            // The location comes from the controller's LocNo, not from the master entity.
            this.LabeledLabelLocationNumber.Text = this.ReportController.LocNo;

            return true;
        }

        /// <summary>
        /// フォーム上の検査条件の入力チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckCondition()
        {
            // 日付が削除日以前ならばチェックに引っかかる
            if (this.RangeDate.FromIntDate <= ReportController.SysInfo.DelYMD)
            {
                // The dates are checked first. A date on or before the deletion date is rejected
                // for either end.
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.Text);
                this.RangeDate.Focus();
                return false;
            }
            if (this.RangeDate.ToIntDate <= ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.Text);
                this.RangeDate.Focus();
                return false;
            }

            // 商品在庫照会時 または 条件指示経由
            if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.SyohinZaiko || this.m_IsJyokensiji == true)
            {
                // フラグ初期化
                this.m_IsJyokensiji = false;
                return true;
            }

            // 倉庫コードの入力チェック
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On && this.CodeSetSoko.CodeText == string.Empty)
            {
                // A warehouse code is required only when warehouses are managed.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "倉庫コード"), this.Text);
                this.CodeSetSoko.Focus();
                return false;
            }

            // 商品コードの入力チェック
            if (this.CodeSetProduct.CodeText == string.Empty)
            {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "商品コード"), this.Text);
                this.CodeSetProduct.Focus();
                return false;
            }

            // 在庫マスターチェック
            if (this.ReportController.GetZaiko(this.CodeSetSoko.CodeText, this.CodeSetProduct.CodeText) == null)
            {
                // The warehouse and product must have a stock master entry. Otherwise the product
                // box goes back to the last accepted code.
                TormetoMessageBox.ShowExclamation(this, "倉庫に対する在庫マスターが未登録です。", this.Text);
                this.CodeSetProduct.CodeText = this.ReportController.CurrentCondition.SyohinCode;
                this.CodeSetProduct.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定行のズームを実行する
        /// </summary>
        /// <param name="row">行番号</param>
        protected override void ExecuteZoom(int row)
        {
            // The base zoom runs first. ZoomRowData then opens the slip for the selected row's
            // entity, or traces it.
            base.ExecuteZoom(row);
            this.ZoomRowData(this.m_DisplayEntity[row]);
        }

        /// <summary>
        /// ズーム可能かを判定
        /// </summary>
        /// <returns></returns>
        protected override bool GetZoomEnabled()
        {
            // 基本機能が不可ならば不可
            if (!base.GetZoomEnabled())
            {
                // The base rule must allow zoom, and the top row of the selection must also be a
                // detail row, since carry-over and total rows have no slip.
                return false;
            }
            // 明細行以外ならば不可
            Rectangle range = this.PelrinixInquiryTable.ViewMain.SelectedArea;

            int i = range.Y;
            if (m_DisplayEntity[i].DataKubun == BESA300.DataKubunType.Meisai)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 明細の伝票へズーム、またはトレースを行う
        /// </summary>
        /// <param name="entity">対象明細</param>
        private void ZoomRowData(BESA300 entity)
        {
            // トレース時
            if (this.m_Trace)
            {
                // 払出明細ならば
                if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Syu && entity.DenpyoShikibetu == 1)
                {
                    // Trace works only on 払出 detail rows. A row without a lot (LotId 0) gets a
                    // message. Otherwise the product master is looked up from NyuSyukasakiCode and
                    // SeihinSokoCode. If found, this form's condition is rewritten and passed to
                    // CallLaunchClient with "SA300". The condition is of the same type OnLoad
                    // accepts.
                    if (entity.LotId == 0)
                    {
                        TormetoMessageBox.ShowExclamation(this, "ロット未指定の払出明細からのトレースはできません。", this.ReportController.Caption);
                    }
                    else
                    {
                        BESMS seihin = this.ReportController.GetSeihin(entity.NyuSyukasakiCode, entity.SeihinSokoCode, true);
                        if (seihin != null)
                        {
                            this.ReportController.CurrentCondition.SeihinLotKanri = seihin.sms_lkbn;
                            this.ReportController.CurrentCondition.SyohinCode = entity.NyuSyukasakiCode;
                            this.ReportController.CurrentCondition.SeihinLotId = entity.SeihinLotId;
                            this.ReportController.CurrentCondition.SokoCode = entity.SeihinSokoCode;
                            this.ReportController.CallLaunchClient("SA300", this.ReportController.CurrentCondition, true);
                        }
                    }
                }
                // m_Trace is reset on every trace path, so the next zoom opens a slip again.
                this.m_Trace = false;
                return;
            }

            // Without trace, the slip kind picks the program id: Sir with 0 goes to "S4100" and
            // otherwise to "S4400". Syu goes to "S2100", except 払出 with ZoomSlip Seihin, which
            // goes to "S4400" with SeihinHeaderId. Ken goes to "SE100", Uri to "H4100" and Huri to
            // "SF100", each with HeaderId.
            if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Sir)
            {
                if (entity.DenpyoShikibetu == 0)
                {
                    // 仕入伝票
                    this.ReportController.CallLaunchClient("S4100", entity.HeaderId, true);
                    return;
                }
                // 完成伝票
                this.ReportController.CallLaunchClient("S4400", entity.HeaderId, true);
                return;
            }

            if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Syu)
            {
                if (entity.DenpyoShikibetu == 1 && this.ReportController.CurrentCondition.ZoomSlip == BESA300.ZoomDenpyoType.Seihin)
                {
                    // 払出伝票を完成伝票から
                    this.ReportController.CallLaunchClient("S4400", entity.SeihinHeaderId, true);
                    return;
                }
                // 出荷伝票
                this.ReportController.CallLaunchClient("S2100", entity.HeaderId, true);
                return;
            }

            if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Ken)
            {
                this.ReportController.CallLaunchClient("SE100", entity.HeaderId, true);
                return;
            }

            if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Uri)
            {
                this.ReportController.CallLaunchClient("H4100", entity.HeaderId, true);
                return;
            }

            if (entity.DenpyoSyurui == BESA300.DenpyoSyuruiType.Huri)
            {
                this.ReportController.CallLaunchClient("SF100", entity.HeaderId, true);
            }
        }

        #region コントロールイベント

        /// <summary>
        /// 集計方法「ロット別集計する」で状態が変わると発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxLotCondition_SelectedValueChanged(object sender, EventArgs e)
        {
            // ロット別集計する
            if (this.CheckBoxLotCondition.GetSelected(0))
            {
                // チェックが入っていたらテキストボックス可
                this.RangeTextBoxLotNo.Enabled = true;
            }
            else
            {
                // チェック無かったら不可
                this.RangeTextBoxLotNo.Enabled = false;
            }

            // 表示データがあった場合クリア
            if (this.IsDisplayData())
            {
                // The lot range is enabled only while "ロット別集計する" is checked. Any change drops rows
                // computed under the old setting.
                this.ClearView(false);
            }
        }

        /// <summary>
        /// ロットの始点が変わると発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeTextBoxLotNo_FromCodeTextChanged(object sender, EventArgs e)
        {
            // 表示データがあった場合クリア
            if (this.IsDisplayData())
            {
                // Editing either end of the lot range drops rows computed with the old range.
                this.ClearView(false);
            }
        }

        /// <summary>
        /// ロットの終点が変わると発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeTextBoxLotNo_ToCodeTextChanged(object sender, EventArgs e)
        {
            // 表示データがあった場合クリア
            if (this.IsDisplayData())
            {
                // Same as the From side.
                this.ClearView(false);
            }
        }

        /// <summary>
        /// 商品名称（入力できない項目に１行で表示するラベル）のペイント処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelSyohinMei2_Paint(object sender, PaintEventArgs e)
        {
            // Draws LabelSyohinMei2 itself, so it looks like a read-only text box. A sender of any
            // other type is ignored.
            TormetoLabel target = sender as TormetoLabel;

            if (target == null)
            {
                return;
            }

            Graphics g = e.Graphics;

            // 背景をかきなおす
            using (SolidBrush bgbrush = new SolidBrush(BackColor))
            {
                // The form color is painted first, then the label's own back color over it.
                g.FillRectangle(bgbrush, target.ClientRectangle);
            }
            using (SolidBrush backbrush = new SolidBrush(target.BackColor))
            {
                g.FillRectangle(backbrush, target.ClientRectangle);
            }

            // 枠をかきなおす（テキストボックスにあわせる）
            Color borderColor;
            if (TextBoxRenderer.IsSupported)
            {
                // The same theme-or-ControlDark border rule as in the constructor.
                borderColor = VisualStyleInformation.TextControlBorder;
            }
            else
            {
                borderColor = SystemColors.ControlDark;
            }
            ControlPaint.DrawBorder(
                g, target.ClientRectangle,
                borderColor,
                ButtonBorderStyle.Solid);

            // テーマに沿った枠を描画する
            if (TextBoxRenderer.IsSupported)
            {
                Region region = e.Graphics.Clip;
                Rectangle inflatedRect = target.ClientRectangle;

                // The rectangle shrinks by one pixel on each side, so XOR with the clip leaves a
                // one-pixel ring. Example: a 438×20 client area gives an inner rectangle at (1,1)
                // of 436×18.
                inflatedRect.Inflate(-1, -1);

                // 枠以外を描画しないようにしている
                region.Xor(inflatedRect);
                e.Graphics.Clip = region;

                // With the clip limited to the ring, the themed text box drawing only touches the
                // border pixels.
                TextBoxRenderer.DrawTextBox(g, target.ClientRectangle, TextBoxState.Normal);

                // 元のサイズに戻す
                region.Union(inflatedRect);
                // The union adds the inner rectangle back into the clip region, which is then
                // disposed.
                e.Graphics.Clip = region;
                region.Dispose();
            }
            else
            {
                // Without visual styles a plain ControlDark border is drawn again.
                ControlPaint.DrawBorder(
                    g, target.ClientRectangle,
                    SystemColors.ControlDark,
                    ButtonBorderStyle.Solid);
            }

            // テキストは書き換える
            using (SolidBrush brush = new SolidBrush(this.Enabled ? target.ForeColor : SystemColors.GrayText))
            {
                Rectangle textRect = target.ClientRectangle;
                textRect.Inflate(-1, -1);
                System.Windows.Forms.TextFormatFlags flags
                    = System.Windows.Forms.TextFormatFlags.NoPrefix
                      | System.Windows.Forms.TextFormatFlags.VerticalCenter;
                // The text uses the form's font, is inset one pixel, and is vertically centered.
                // NoPrefix keeps & literal. It is drawn gray when the form is disabled.
                TextRenderer.DrawText(g, target.Text, this.Font, textRect, brush.Color, flags);
            }
        }

        #endregion

        #region User Col Size Toukei

        /// <summary>
        /// Applies saved widths from KomokuColumnList. Items whose ColumnName matches a header
        /// column set that column in both head and body. "NyuSyukabii" and "DenpyoSyurui" set the
        /// two inner cells of column 0 and are summed into the "KoteiColumn" width. "TreeView"
        /// holds the splitter position. Example: 80 + 40 gives KoteiColumn 120.
        /// </summary>
        protected override void SetColWidths()
        {
            // BODYのデータ幅は固定長カラムの幅を足した物
            float KoteiWidth = 0f;

            // アイテムをすべて走査する
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "NyuSyukabii")
                {
                    KoteiWidth += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KomokuItemNames.NyuSyukabiCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KomokuItemNames.NyuSyukabiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "DenpyoSyurui")
                {
                    KoteiWidth += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KomokuItemNames.DenpyoSyuruiCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KomokuItemNames.DenpyoSyuruiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // グループビュー分割位置
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // 求めた幅を固定長カラムに再設定
            this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = KoteiWidth;
            // The body fixed column gets the same total as the header, so the two stay aligned.
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = KoteiWidth;
        }

        /// <summary>
        /// Writes the current widths back into KomokuColumnList, mirroring SetColWidths. A regular
        /// column whose width is 0 keeps its stored value.
        /// </summary>
        protected override void PutColWidths()
        {
            // アイテムをすべて走査する
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if (item.Name == "NyuSyukabii")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KomokuItemNames.NyuSyukabiCell"].TextWidth;
                }
                else if (item.Name == "DenpyoSyurui")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KomokuItemNames.DenpyoSyuruiCell"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // グループビュー分割位置
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 照会処理完了時のオーバーライド
        /// </summary>
        /// <param name="cancel">true：キャンセルされた</param>
        /// <param name="viewDocument">完了したドキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Only the form's current document is handled, and results from any other document are
            // ignored.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }
            ViewDocument viewDoc = viewDocument as ViewDocument;

            // ステータスバーの表示を消す
            this.ProgressBarVisible = false;
            // The status message is emptied whether or not the run was cancelled. A cancelled run
            // then stops here.
            this.StatusMessage.Text = this.ViewDocument.Canceled ? string.Empty : string.Empty;
            if (viewDoc.Canceled)
            {
                return;
            }

            // An empty result disables navigation in SyohinZaiko mode, clears the count, informs
            // the user and returns focus to the date range.
            if (viewDoc.ReportResult.Count == 0)
            {
                if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.SyohinZaiko)
                {
                    // 前へ,次へボタン
                    this.MovePreviousNextEnabled = false;
                }

                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }
            else
            {
                this.PrintEnabled = true;

                if (this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.SyohinZaiko)
                {
                    // 前へ,次へボタン
                    this.MovePreviousNextEnabled = true;
                }

                // With rows, printing is enabled, and navigation too in SyohinZaiko mode.
                // Ungrouped or Syohin-mode results show the first result's product and lot at
                // once. Grouped results only update the count and focus the tree, and the grid
                // fills when a node is selected.
                this.PelrinixInquiryTable.ViewMain.TabStop = true;
                // キー１なしかつ倉庫管理なしの場合
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.None &&
                    this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off ||
                    this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
                {
                    // 1行目を初期表示
                    this.UpdateViewData(viewDoc.ReportResult[0].SyohinCode, viewDoc.ReportResult[0].LotId);

                    // ビューヘフォーカスを当てる
                    this.PelrinixInquiryTable.ViewMain.Focus();
                }
                else
                {
                    // 行数更新
                    this.UpdateMeisaisu();

                    // ツリービューにフォーカスを当てる
                    this.PelrinixInquiryTable.TreeView.Focus();
                }
            }

        }

        /// <summary>
        /// ツリービュー選択変更時のオーバーライド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // キー１なしかつ倉庫管理なし
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None &&
                this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off ||
                this.ReportController.CurrentCondition.SelectMode == BESA300.SelectModeType.Syohin)
            {
                // Same precedence as in ViewCompleted: ungrouped or Syohin mode reloads only when
                // rows are split by lot, because the tree then lists lots. Grouped views always
                // reload. The null product makes UpdateViewData read the selected node.
                if (this.ReportController.CurrentCondition.IsLotBetsuSyukei)
                {
                    // ビューの更新を行う
                    this.UpdateViewData(null, 0);
                }
            }
            else
            {
                // ビューの更新を行う
                this.UpdateViewData(null, 0);
            }

            // The selection change needs no further handling.
            return;
        }

        #endregion

        #endregion
    }
}
