/*
 * Shows one product's detail data in a read-only dialog, with two tables whose rows can be copied
 * or selected. The two-argument constructor rejects null input and stores the target and client
 * info, and OnLoad fills the text boxes and both tables from the target. OnLoad then builds two
 * dictionaries that map each command item to an action, one to execute it and one to refresh its
 * enabled state. The command manager's events look up those dictionaries, and selection or mouse
 * movement in either table re-runs the refresh. OnShown then sets the window height to fit the
 * main panel.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace TORMETO.EITool
{
    /// <summary>
    /// 商品詳細情報表示ダイアログです。
    /// </summary>
    public class ProductDetailInfoViewer : TormetoDialog
    {
        /// <summary>
        /// Maps each command item to the action run when the command manager raises Command. It
        /// stays null until InitializeCommand runs in OnLoad, so commands raised earlier do
        /// nothing.
        /// </summary>
        private Dictionary<TormetoCommandItem, Action> m_Commands;
        /// <summary>
        /// Maps each command item to the action that recomputes its Enabled flag. It follows the
        /// same null-until-OnLoad rule as m_Commands.
        /// </summary>
        private Dictionary<TormetoCommandItem, Action> m_UpdateUICommands;

        /// <summary>
        /// Set only by the two-argument constructor, which rejects null.
        /// </summary>
        private IProductDetailInfo Target { get; }
        /// <summary>
        /// Passed to ClipboardHelper when a row is copied.
        /// </summary>
        private ClientProcessInfo ClientInfo { get; }

        /// <summary>
        /// 商品詳細情報表示モードの新しいインスタンスを初期化します。
        /// </summary>
        public ProductDetailInfoViewer()
            : base()
        {
            // The two-argument constructor chains here first, so all controls exist before the
            // arguments are checked.
            InitializeComponent();
        }

        /// <summary>
        /// 商品詳細情報表示モードの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="target">商品詳細情報</param>
        /// <param name="clientInfo">クライアント情報</param>
        internal ProductDetailInfoViewer(IProductDetailInfo target, ClientProcessInfo clientInfo)
            : this()
        {
            // If either argument is null, this throws before any state is stored.
            if (target == null || clientInfo == null)　throw new TormetoArgumentException("想定外の引数が指定されています。");

            Target = target;
            ClientInfo = clientInfo;
        }

        private void InitializeControls()
        {
            // The viewer has no action to confirm, so only the relabelled cancel button closes it.
            ButtonOK.Visible = false;
            ButtonCancel.Text = "閉じる(&X)";
        }

        /// <summary>
        /// フォームのLoadイベントが発生した場合に実行される処理を行います。
        /// </summary>
        /// <param name="e">
        /// 実行時に発生するイベントのデータを格納しているEventArgs。
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            InitializeControls();

            // Both tables share the same handlers, so a change in either one refreshes every
            // command's enabled state.
            AttributesTable.Initialize(Table_SelectedAreaChanged, Table_MouseMove);
            AllowanceChargeTable.Initialize(Table_SelectedAreaChanged, Table_MouseMove);

            // The controls and tables are filled before base.OnLoad runs.
            SetValues();
            AttributesTable.SetValues(Target.Attributes);
            AllowanceChargeTable.SetValues(Target.AllowanceCharges);

            base.OnLoad(e);

            // Commands are built after base.OnLoad, so command events raised before this point
            // find null maps and return.
            InitializeCommand();
            // The refresh is skipped in the designer, where the tables hold no data.
            if (!DesignMode)
            {
                UpdateCommandUIs();
            }

            ButtonCancel.Select();
        }

        /// <summary>
        /// Shownイベントが発生した場合に実行される処理を行います。
        /// </summary>
        /// <param name="e">
        /// 実行時に発生するイベントのデータを格納しているEventArgs。
        /// </param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // With the designer layout, MainPanel adds 9 + 480 = 489. MainPanel is AutoSize, so
            // its real height at show time is what counts.
            var clientSizeHeight =
                MainPanel.Location.Y +
                MainPanel.Size.Height +
                ButtonOK.Margin.Top +
                ButtonOK.Height +
                ButtonOK.Margin.Bottom +
                StatusBar.Height;

            // Width is kept and only the height changes. The current client width is reused so
            // the client area keeps its width.
            ClientSize = new System.Drawing.Size(ClientSize.Width, clientSizeHeight);
        }


        /// <summary>
        /// 各コントロールに値をセットする
        /// </summary>
        private void SetValues()
        {
            // Text fields use SetText and the amount and quantity fields use SetDisplayValue. Both
            // tax rates go through SetText.
            ProductNameLabeledTextBox.SetText(Target.ProductName);
            QuantityLabeledTextBox.SetDisplayValue(Target.Quantity);
            NetPriceLabeledTextBox.SetDisplayValue(Target.NetPrice);
            BeforeAdjustmentMoneyLabeledTextBox.SetDisplayValue(Target.BeforeAdjustmentMoney);
            AdjustMoneyLabeledTextBox.SetDisplayValue(Target.AdjustmentMoney);
            AfterAdjustmentMoneyLabeledTextBox.SetDisplayValue(Target.NetAmount);
            TaxRateLabeledTextBox.SetText(Target.TaxRate);
            DescriptionLabeledTextBox.SetText(Target.Description);
            IdBySellerLabeledTextBox.SetText(Target.IdBySeller);
            IdByBuyerLabeledTextBox.SetText(Target.IdByBuyer);

            // This group fills DetailPanel, the price and quantity breakdown.
            GrossPriceLabeledTextBox.SetDisplayValue(Target.GrossPrice);
            PriceDiscountLabeledTextBox.SetDisplayValue(Target.PriceDiscount);
            DetailPriceLabeledTextBox.SetDisplayValue(Target.DetailNetPrice);
            PriceBaseQuantityLabeledTextBox.SetDisplayValue(Target.PriceBaseQuantity);
            DetailQuantityLabeledTextBox.SetDisplayValue(Target.DetailQuantity);
            DetailBeforeAdjustmentLabeledTextBox.SetDisplayValue(Target.DetailBeforeAdjustmentMoney);
            DetailAdjustLabeledTextBox.SetDisplayValue(Target.DetailAdjustMoney);
            DetailAfterAdjustmentLabeledTextBox.SetDisplayValue(Target.DetailNetAmount);
            DetailTaxRateLabeledTextBox.SetText(Target.DetailTaxRate);
        }

        #region Command

        private void InitializeCommand()
        {
            // Both maps must hold the same keys so every executable command also gets its enabled
            // state refreshed.
            m_Commands = CreateExecuteCommands();
            m_UpdateUICommands = CreateUpdateUICommands();
        }

        private Dictionary<TormetoCommandItem, Action> CreateExecuteCommands()
        {
            return new Dictionary<TormetoCommandItem, Action>
            {
                { CommandRowCopy, ExecuteRowCopy },
                { CommandSelectAll, ExecuteSelectAll },
            };
        }

        private Dictionary<TormetoCommandItem, Action> CreateUpdateUICommands()
        {
            return new Dictionary<TormetoCommandItem, Action>
            {
                { CommandRowCopy, UpdateUIRowCopy },
                { CommandSelectAll, UpdateUISelectAll },
            };
        }

        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Commands that are not in the map, or that arrive before initialisation, are ignored.
            if (m_Commands == null || !m_Commands.ContainsKey(e.CommandItem))
                return;

            m_Commands[e.CommandItem].Invoke();
        }

        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            if (m_UpdateUICommands == null || !m_UpdateUICommands.ContainsKey(e.CommandItem))
                return;

            m_UpdateUICommands[e.CommandItem].Invoke();
        }

        private void UpdateCommandUIs()
        {
            // Walks every item registered with the command manager. Items without a refresh action
            // are skipped.
            CommandManager.CommandItems.ForEach(target =>
            {
                if (m_UpdateUICommands == null || !m_UpdateUICommands.ContainsKey(target))
                    return;

                m_UpdateUICommands[target].Invoke();
            });
        }

        /// <summary>
        /// The command is enabled when at least one of the two tables allows it.
        /// </summary>
        private bool RowCopyEnabled => AttributesTable.RowCopyEnabled || AllowanceChargeTable.RowCopyEnabled;

        private void UpdateUIRowCopy()
        {
            CommandRowCopy.Enabled = RowCopyEnabled;
        }

        private bool SelectAllEnabled => AttributesTable.SelectAllEnabled || AllowanceChargeTable.SelectAllEnabled;

        private void UpdateUISelectAll()
        {
            CommandSelectAll.Enabled = SelectAllEnabled;
        }

        private void ExecuteRowCopy()
        {
            // Returns without touching the clipboard when neither table allows copying.
            if (!RowCopyEnabled) return;

            // A null result from a table becomes an empty string before it reaches the clipboard.
            var data = GetRowCopyData() ?? string.Empty;

            ClipboardHelper.SetDataObject(data, this, ClientInfo);
        }

        private string GetRowCopyData()
        {
            // The attributes table takes precedence. If both tables report RowCopyEnabled, only
            // the attributes rows are copied.
            if (AttributesTable.RowCopyEnabled)
            {
                return AttributesTable.GetRowCopyData();
            }
            if (AllowanceChargeTable.RowCopyEnabled)
            {
                return AllowanceChargeTable.GetRowCopyData();
            }

            // Reached only when neither table allows copying, which ExecuteRowCopy already rules
            // out.
            return string.Empty;
        }

        private void ExecuteSelectAll()
        {
            if (!SelectAllEnabled) return;

            // The attributes table takes the same precedence here: the allowance/charge table is
            // selected only when the attributes table reports SelectAllEnabled false.
            if (AttributesTable.SelectAllEnabled)
            {
                AttributesTable.SelectAll();
                return;
            }
            if (AllowanceChargeTable.SelectAllEnabled)
            {
                AllowanceChargeTable.SelectAll();
                return;
            }
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Runs on every mouse move over a table, so the refresh stays cheap: two property reads
        /// per command.
        /// </summary>
        private void Table_MouseMove(object sender, MouseEventArgs e)
        {
            UpdateCommandUIs();
        }

        private void Table_SelectedAreaChanged(object sender, EventArgs e)
        {
            UpdateCommandUIs();
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private TormetoFlowLayoutPanel MainPanel;
        private TormetoLabeledLine ProductSummaryLabeledLine;
        private ViewerLabeledTextBox ProductNameLabeledTextBox;
        private ViewerLabeledTextBox QuantityLabeledTextBox;
        private ViewerLabeledTextBox NetPriceLabeledTextBox;
        private ViewerLabeledTextBox BeforeAdjustmentMoneyLabeledTextBox;
        private ViewerLabeledTextBox AdjustMoneyLabeledTextBox;
        private ViewerLabeledTextBox AfterAdjustmentMoneyLabeledTextBox;
        private ViewerLabeledTextBox TaxRateLabeledTextBox;
        private TormetoFlowLayoutPanel DescriptionPanel;
        private ViewerLabeledTextBox DescriptionLabeledTextBox;
        private ViewerLabeledTextBox IdBySellerLabeledTextBox;
        private ViewerLabeledTextBox IdByBuyerLabeledTextBox;
        private AttributesTable AttributesTable;
        private TormetoFlowLayoutPanel DetailPanel;
        private TormetoLabeledLine PriceLabeledLine;
        private ViewerLabeledTextBox GrossPriceLabeledTextBox;
        private ViewerLabeledTextBox PriceDiscountLabeledTextBox;
        private ViewerLabeledTextBox DetailPriceLabeledTextBox;
        private ViewerLabeledTextBox PriceBaseQuantityLabeledTextBox;
        private ViewerLabeledTextBox DetailQuantityLabeledTextBox;
        private ViewerLabeledTextBox DetailBeforeAdjustmentLabeledTextBox;
        private ViewerLabeledTextBox DetailAdjustLabeledTextBox;
        private ViewerLabeledTextBox DetailAfterAdjustmentLabeledTextBox;
        private ViewerLabeledTextBox DetailTaxRateLabeledTextBox;
        private AllowanceChargeTable AllowanceChargeTable;
        private TormetoGuideLabel NetAmountRuleGuideLabel;
        /// <summary>
        /// Links the context menu items to CommandRowCopy and CommandSelectAll. Its Command and
        /// UpdateCommandUI events are wired in InitializeComponent.
        /// </summary>
        private TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandRowCopy;
        private ContextMenuStrip ContextMenuStripTable;
        private ToolStripMenuItem ContextRowCopy;
        private TormetoCommandItem CommandSelectAll;
        private ToolStripMenuItem ContextSelectAll;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and the command manager, which were created with
            // this container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout values here are starting values. InitializeControls hides ButtonOK at load, and
        /// OnShown replaces the 557 client height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ProductSummaryLabeledLine = new TORMETO.Controls.TormetoLabeledLine();
            this.ProductNameLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.QuantityLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.NetPriceLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.BeforeAdjustmentMoneyLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.AdjustMoneyLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.AfterAdjustmentMoneyLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.TaxRateLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.DescriptionPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.DescriptionLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.IdBySellerLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.IdByBuyerLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.AttributesTable = new TORMETO.EITool.AttributesTable();
            this.ContextMenuStripTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextRowCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.DetailPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.PriceLabeledLine = new TORMETO.Controls.TormetoLabeledLine();
            this.GrossPriceLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.PriceDiscountLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.DetailPriceLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.PriceBaseQuantityLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.DetailQuantityLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.DetailBeforeAdjustmentLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.DetailAdjustLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.DetailAfterAdjustmentLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.DetailTaxRateLabeledTextBox = new TORMETO.EITool.ViewerLabeledTextBox();
            this.AllowanceChargeTable = new TORMETO.EITool.AllowanceChargeTable();
            this.NetAmountRuleGuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandRowCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandSelectAll = new TORMETO.Controls.TormetoCommandItem();
            this.MainPanel.SuspendLayout();
            this.DescriptionPanel.SuspendLayout();
            this.ContextMenuStripTable.SuspendLayout();
            this.DetailPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.CommandManager.SetCommandItem(this.ButtonOK, null);
            this.ButtonOK.Location = new System.Drawing.Point(573, 501);
            this.ButtonOK.Text = "閉じる(F5)";
            // 
            // ButtonCancel
            // 
            this.CommandManager.SetCommandItem(this.ButtonCancel, null);
            this.ButtonCancel.Location = new System.Drawing.Point(651, 501);
            // 
            // ButtonHelp
            // 
            this.CommandManager.SetCommandItem(this.ButtonHelp, null);
            this.ButtonHelp.Location = new System.Drawing.Point(651, 501);
            // 
            // MainPanel
            // 
            this.MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainPanel.AutoSize = true;
            this.MainPanel.Controls.Add(this.ProductSummaryLabeledLine);
            this.MainPanel.Controls.Add(this.ProductNameLabeledTextBox);
            this.MainPanel.Controls.Add(this.QuantityLabeledTextBox);
            this.MainPanel.Controls.Add(this.NetPriceLabeledTextBox);
            this.MainPanel.Controls.Add(this.BeforeAdjustmentMoneyLabeledTextBox);
            this.MainPanel.Controls.Add(this.AdjustMoneyLabeledTextBox);
            this.MainPanel.Controls.Add(this.AfterAdjustmentMoneyLabeledTextBox);
            this.MainPanel.Controls.Add(this.TaxRateLabeledTextBox);
            this.MainPanel.Controls.Add(this.DescriptionPanel);
            this.MainPanel.Controls.Add(this.AttributesTable);
            this.MainPanel.Controls.Add(this.DetailPanel);
            this.MainPanel.Controls.Add(this.AllowanceChargeTable);
            this.MainPanel.Controls.Add(this.NetAmountRuleGuideLabel);
            this.MainPanel.Location = new System.Drawing.Point(9, 9);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(717, 480);
            this.MainPanel.TabIndex = 103;
            // 
            // ProductSummaryLabeledLine
            // 
            this.MainPanel.SetFlowBreak(this.ProductSummaryLabeledLine, true);
            this.ProductSummaryLabeledLine.ForeColor = System.Drawing.Color.Blue;
            this.ProductSummaryLabeledLine.Location = new System.Drawing.Point(0, 0);
            this.ProductSummaryLabeledLine.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ProductSummaryLabeledLine.Name = "ProductSummaryLabeledLine";
            this.ProductSummaryLabeledLine.Size = new System.Drawing.Size(714, 20);
            this.ProductSummaryLabeledLine.TabIndex = 0;
            this.ProductSummaryLabeledLine.Text = "商品概要";
            this.ProductSummaryLabeledLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ProductNameLabeledTextBox
            // 
            this.ProductNameLabeledTextBox.AutoSize = true;
            this.ProductNameLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ProductNameLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ProductNameLabeledTextBox.Location = new System.Drawing.Point(0, 20);
            this.ProductNameLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.ProductNameLabeledTextBox.MaxLabelLength = 35;
            this.ProductNameLabeledTextBox.MaxTextLength = 35;
            this.ProductNameLabeledTextBox.Name = "ProductNameLabeledTextBox";
            this.ProductNameLabeledTextBox.Size = new System.Drawing.Size(210, 40);
            this.ProductNameLabeledTextBox.TabIndex = 1;
            this.ProductNameLabeledTextBox.TabStop = false;
            this.ProductNameLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ProductNameLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ProductNameLabeledTextBox.TitleText = "商品名";
            this.ProductNameLabeledTextBox.TitleTopAlign = true;
            this.ProductNameLabeledTextBox.TitleUseMnemonic = true;
            // 
            // QuantityLabeledTextBox
            // 
            this.QuantityLabeledTextBox.AutoSize = true;
            this.QuantityLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.QuantityLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.QuantityLabeledTextBox.Location = new System.Drawing.Point(209, 20);
            this.QuantityLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.QuantityLabeledTextBox.MaxLabelLength = 15;
            this.QuantityLabeledTextBox.MaxTextLength = 15;
            this.QuantityLabeledTextBox.Name = "QuantityLabeledTextBox";
            this.QuantityLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.QuantityLabeledTextBox.TabIndex = 2;
            this.QuantityLabeledTextBox.TabStop = false;
            this.QuantityLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.QuantityLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.QuantityLabeledTextBox.TitleText = "数量";
            this.QuantityLabeledTextBox.TitleTopAlign = true;
            this.QuantityLabeledTextBox.TitleUseMnemonic = true;
            // 
            // NetPriceLabeledTextBox
            // 
            this.NetPriceLabeledTextBox.AutoSize = true;
            this.NetPriceLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NetPriceLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NetPriceLabeledTextBox.Location = new System.Drawing.Point(298, 20);
            this.NetPriceLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.NetPriceLabeledTextBox.MaxLabelLength = 15;
            this.NetPriceLabeledTextBox.MaxTextLength = 15;
            this.NetPriceLabeledTextBox.Name = "NetPriceLabeledTextBox";
            this.NetPriceLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.NetPriceLabeledTextBox.TabIndex = 3;
            this.NetPriceLabeledTextBox.TabStop = false;
            this.NetPriceLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NetPriceLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.NetPriceLabeledTextBox.TitleText = "単価";
            this.NetPriceLabeledTextBox.TitleTopAlign = true;
            this.NetPriceLabeledTextBox.TitleUseMnemonic = true;
            // 
            // BeforeAdjustmentMoneyLabeledTextBox
            // 
            this.BeforeAdjustmentMoneyLabeledTextBox.AutoSize = true;
            this.BeforeAdjustmentMoneyLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BeforeAdjustmentMoneyLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.BeforeAdjustmentMoneyLabeledTextBox.Location = new System.Drawing.Point(387, 20);
            this.BeforeAdjustmentMoneyLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.BeforeAdjustmentMoneyLabeledTextBox.MaxLabelLength = 15;
            this.BeforeAdjustmentMoneyLabeledTextBox.MaxTextLength = 15;
            this.BeforeAdjustmentMoneyLabeledTextBox.Name = "BeforeAdjustmentMoneyLabeledTextBox";
            this.BeforeAdjustmentMoneyLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.BeforeAdjustmentMoneyLabeledTextBox.TabIndex = 4;
            this.BeforeAdjustmentMoneyLabeledTextBox.TabStop = false;
            this.BeforeAdjustmentMoneyLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.BeforeAdjustmentMoneyLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BeforeAdjustmentMoneyLabeledTextBox.TitleText = "調整前金額";
            this.BeforeAdjustmentMoneyLabeledTextBox.TitleTopAlign = true;
            this.BeforeAdjustmentMoneyLabeledTextBox.TitleUseMnemonic = true;
            // 
            // AdjustMoneyLabeledTextBox
            // 
            this.AdjustMoneyLabeledTextBox.AutoSize = true;
            this.AdjustMoneyLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AdjustMoneyLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AdjustMoneyLabeledTextBox.Location = new System.Drawing.Point(476, 20);
            this.AdjustMoneyLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.AdjustMoneyLabeledTextBox.MaxLabelLength = 15;
            this.AdjustMoneyLabeledTextBox.MaxTextLength = 15;
            this.AdjustMoneyLabeledTextBox.Name = "AdjustMoneyLabeledTextBox";
            this.AdjustMoneyLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.AdjustMoneyLabeledTextBox.TabIndex = 5;
            this.AdjustMoneyLabeledTextBox.TabStop = false;
            this.AdjustMoneyLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AdjustMoneyLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AdjustMoneyLabeledTextBox.TitleText = "調整額";
            this.AdjustMoneyLabeledTextBox.TitleTopAlign = true;
            this.AdjustMoneyLabeledTextBox.TitleUseMnemonic = true;
            // 
            // AfterAdjustmentMoneyLabeledTextBox
            // 
            this.AfterAdjustmentMoneyLabeledTextBox.AutoSize = true;
            this.AfterAdjustmentMoneyLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AfterAdjustmentMoneyLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AfterAdjustmentMoneyLabeledTextBox.Location = new System.Drawing.Point(565, 20);
            this.AfterAdjustmentMoneyLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.AfterAdjustmentMoneyLabeledTextBox.MaxLabelLength = 15;
            this.AfterAdjustmentMoneyLabeledTextBox.MaxTextLength = 15;
            this.AfterAdjustmentMoneyLabeledTextBox.Name = "AfterAdjustmentMoneyLabeledTextBox";
            this.AfterAdjustmentMoneyLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.AfterAdjustmentMoneyLabeledTextBox.TabIndex = 6;
            this.AfterAdjustmentMoneyLabeledTextBox.TabStop = false;
            this.AfterAdjustmentMoneyLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AfterAdjustmentMoneyLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AfterAdjustmentMoneyLabeledTextBox.TitleText = "明細金額";
            this.AfterAdjustmentMoneyLabeledTextBox.TitleTopAlign = true;
            this.AfterAdjustmentMoneyLabeledTextBox.TitleUseMnemonic = true;
            // 
            // TaxRateLabeledTextBox
            // 
            this.TaxRateLabeledTextBox.AutoSize = true;
            this.TaxRateLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPanel.SetFlowBreak(this.TaxRateLabeledTextBox, true);
            this.TaxRateLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TaxRateLabeledTextBox.Location = new System.Drawing.Point(654, 20);
            this.TaxRateLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.TaxRateLabeledTextBox.MaxLabelLength = 10;
            this.TaxRateLabeledTextBox.MaxTextLength = 10;
            this.TaxRateLabeledTextBox.Name = "TaxRateLabeledTextBox";
            this.TaxRateLabeledTextBox.Size = new System.Drawing.Size(60, 40);
            this.TaxRateLabeledTextBox.TabIndex = 7;
            this.TaxRateLabeledTextBox.TabStop = false;
            this.TaxRateLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TaxRateLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TaxRateLabeledTextBox.TitleText = "税率";
            this.TaxRateLabeledTextBox.TitleTopAlign = true;
            this.TaxRateLabeledTextBox.TitleUseMnemonic = true;
            // 
            // DescriptionPanel
            // 
            this.DescriptionPanel.AutoSize = true;
            this.DescriptionPanel.Controls.Add(this.DescriptionLabeledTextBox);
            this.DescriptionPanel.Controls.Add(this.IdBySellerLabeledTextBox);
            this.DescriptionPanel.Controls.Add(this.IdByBuyerLabeledTextBox);
            this.DescriptionPanel.Location = new System.Drawing.Point(0, 78);
            this.DescriptionPanel.Name = "DescriptionPanel";
            this.DescriptionPanel.Size = new System.Drawing.Size(270, 97);
            this.DescriptionPanel.TabIndex = 8;
            this.MainPanel.SetTopBlank(this.DescriptionPanel, 1);
            // 
            // DescriptionLabeledTextBox
            // 
            this.DescriptionLabeledTextBox.AutoSize = true;
            this.DescriptionLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DescriptionPanel.SetFlowBreak(this.DescriptionLabeledTextBox, true);
            this.DescriptionLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.DescriptionLabeledTextBox.Location = new System.Drawing.Point(0, 0);
            this.DescriptionLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.DescriptionLabeledTextBox.MaxLabelLength = 45;
            this.DescriptionLabeledTextBox.MaxTextLength = 45;
            this.DescriptionLabeledTextBox.Name = "DescriptionLabeledTextBox";
            this.DescriptionLabeledTextBox.Size = new System.Drawing.Size(270, 40);
            this.DescriptionLabeledTextBox.TabIndex = 0;
            this.DescriptionLabeledTextBox.TabStop = false;
            this.DescriptionLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.DescriptionLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DescriptionLabeledTextBox.TitleText = "商品備考";
            this.DescriptionLabeledTextBox.TitleTopAlign = true;
            this.DescriptionLabeledTextBox.TitleUseMnemonic = true;
            // 
            // IdBySellerLabeledTextBox
            // 
            this.IdBySellerLabeledTextBox.AutoSize = true;
            this.IdBySellerLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DescriptionPanel.SetFlowBreak(this.IdBySellerLabeledTextBox, true);
            this.IdBySellerLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.IdBySellerLabeledTextBox.Location = new System.Drawing.Point(0, 58);
            this.IdBySellerLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.IdBySellerLabeledTextBox.MaxLabelLength = 15;
            this.IdBySellerLabeledTextBox.Name = "IdBySellerLabeledTextBox";
            this.IdBySellerLabeledTextBox.Size = new System.Drawing.Size(210, 20);
            this.IdBySellerLabeledTextBox.TabIndex = 1;
            this.IdBySellerLabeledTextBox.TabStop = false;
            this.IdBySellerLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.IdBySellerLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.IdBySellerLabeledTextBox.TitleText = "売り手品目ID";
            this.IdBySellerLabeledTextBox.TitleUseMnemonic = true;
            this.DescriptionPanel.SetTopBlank(this.IdBySellerLabeledTextBox, 1);
            // 
            // IdByBuyerLabeledTextBox
            // 
            this.IdByBuyerLabeledTextBox.AutoSize = true;
            this.IdByBuyerLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.IdByBuyerLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.IdByBuyerLabeledTextBox.Location = new System.Drawing.Point(0, 77);
            this.IdByBuyerLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.IdByBuyerLabeledTextBox.MaxLabelLength = 15;
            this.IdByBuyerLabeledTextBox.Name = "IdByBuyerLabeledTextBox";
            this.IdByBuyerLabeledTextBox.Size = new System.Drawing.Size(210, 20);
            this.IdByBuyerLabeledTextBox.TabIndex = 2;
            this.IdByBuyerLabeledTextBox.TabStop = false;
            this.IdByBuyerLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.IdByBuyerLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.IdByBuyerLabeledTextBox.TitleText = "買い手品目ID";
            this.IdByBuyerLabeledTextBox.TitleUseMnemonic = true;
            // 
            // AttributesTable
            // 
            this.AttributesTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AttributesTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AttributesTable.BackColor = System.Drawing.SystemColors.Control;
            this.AttributesTable.ContextMenuStrip = this.ContextMenuStripTable;
            this.MainPanel.SetFlowBreak(this.AttributesTable, true);
            this.AttributesTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AttributesTable.Location = new System.Drawing.Point(281, 81);
            this.AttributesTable.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.AttributesTable.Name = "AttributesTable";
            this.AttributesTable.Size = new System.Drawing.Size(433, 145);
            this.AttributesTable.TabIndex = 9;
            // 
            // ContextMenuStripTable
            // 
            this.ContextMenuStripTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextRowCopy,
            this.ContextSelectAll});
            this.ContextMenuStripTable.Name = "ContextMenuStrip";
            this.ContextMenuStripTable.Size = new System.Drawing.Size(144, 48);
            // 
            // ContextRowCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextRowCopy, this.CommandRowCopy);
            this.ContextRowCopy.Name = "ContextRowCopy";
            this.ContextRowCopy.Size = new System.Drawing.Size(143, 22);
            this.ContextRowCopy.Text = "行コピー(&G)";
            // 
            // ContextSelectAll
            // 
            this.CommandManager.SetCommandItem(this.ContextSelectAll, this.CommandSelectAll);
            this.ContextSelectAll.Name = "ContextSelectAll";
            this.ContextSelectAll.Size = new System.Drawing.Size(143, 22);
            this.ContextSelectAll.Text = "すべて選択(&A)";
            // 
            // DetailPanel
            // 
            this.DetailPanel.AutoSize = true;
            this.DetailPanel.Controls.Add(this.PriceLabeledLine);
            this.DetailPanel.Controls.Add(this.GrossPriceLabeledTextBox);
            this.DetailPanel.Controls.Add(this.PriceDiscountLabeledTextBox);
            this.DetailPanel.Controls.Add(this.DetailPriceLabeledTextBox);
            this.DetailPanel.Controls.Add(this.PriceBaseQuantityLabeledTextBox);
            this.DetailPanel.Controls.Add(this.DetailQuantityLabeledTextBox);
            this.DetailPanel.Controls.Add(this.DetailBeforeAdjustmentLabeledTextBox);
            this.DetailPanel.Controls.Add(this.DetailAdjustLabeledTextBox);
            this.DetailPanel.Controls.Add(this.DetailAfterAdjustmentLabeledTextBox);
            this.DetailPanel.Controls.Add(this.DetailTaxRateLabeledTextBox);
            this.DetailPanel.Location = new System.Drawing.Point(0, 250);
            this.DetailPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.DetailPanel.Name = "DetailPanel";
            this.DetailPanel.Size = new System.Drawing.Size(268, 138);
            this.DetailPanel.TabIndex = 10;
            this.MainPanel.SetTopBlank(this.DetailPanel, 1);
            // 
            // PriceLabeledLine
            // 
            this.DetailPanel.SetFlowBreak(this.PriceLabeledLine, true);
            this.PriceLabeledLine.ForeColor = System.Drawing.Color.Blue;
            this.PriceLabeledLine.Location = new System.Drawing.Point(0, 0);
            this.PriceLabeledLine.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.PriceLabeledLine.Name = "PriceLabeledLine";
            this.PriceLabeledLine.Size = new System.Drawing.Size(268, 20);
            this.PriceLabeledLine.TabIndex = 0;
            this.PriceLabeledLine.Text = "数量・品目単価詳細";
            this.PriceLabeledLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GrossPriceLabeledTextBox
            // 
            this.GrossPriceLabeledTextBox.AutoSize = true;
            this.GrossPriceLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GrossPriceLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.GrossPriceLabeledTextBox.Location = new System.Drawing.Point(0, 20);
            this.GrossPriceLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.GrossPriceLabeledTextBox.MaxLabelLength = 15;
            this.GrossPriceLabeledTextBox.MaxTextLength = 15;
            this.GrossPriceLabeledTextBox.Name = "GrossPriceLabeledTextBox";
            this.GrossPriceLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.GrossPriceLabeledTextBox.TabIndex = 1;
            this.GrossPriceLabeledTextBox.TabStop = false;
            this.GrossPriceLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.GrossPriceLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GrossPriceLabeledTextBox.TitleText = "値引前単価";
            this.GrossPriceLabeledTextBox.TitleTopAlign = true;
            this.GrossPriceLabeledTextBox.TitleUseMnemonic = true;
            // 
            // PriceDiscountLabeledTextBox
            // 
            this.PriceDiscountLabeledTextBox.AutoSize = true;
            this.PriceDiscountLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PriceDiscountLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PriceDiscountLabeledTextBox.Location = new System.Drawing.Point(89, 20);
            this.PriceDiscountLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.PriceDiscountLabeledTextBox.MaxLabelLength = 15;
            this.PriceDiscountLabeledTextBox.MaxTextLength = 15;
            this.PriceDiscountLabeledTextBox.Name = "PriceDiscountLabeledTextBox";
            this.PriceDiscountLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.PriceDiscountLabeledTextBox.TabIndex = 2;
            this.PriceDiscountLabeledTextBox.TabStop = false;
            this.PriceDiscountLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PriceDiscountLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PriceDiscountLabeledTextBox.TitleText = "単価値引額";
            this.PriceDiscountLabeledTextBox.TitleTopAlign = true;
            this.PriceDiscountLabeledTextBox.TitleUseMnemonic = true;
            // 
            // DetailPriceLabeledTextBox
            // 
            this.DetailPriceLabeledTextBox.AutoSize = true;
            this.DetailPriceLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DetailPanel.SetFlowBreak(this.DetailPriceLabeledTextBox, true);
            this.DetailPriceLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.DetailPriceLabeledTextBox.Location = new System.Drawing.Point(178, 20);
            this.DetailPriceLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.DetailPriceLabeledTextBox.MaxLabelLength = 15;
            this.DetailPriceLabeledTextBox.MaxTextLength = 15;
            this.DetailPriceLabeledTextBox.Name = "DetailPriceLabeledTextBox";
            this.DetailPriceLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.DetailPriceLabeledTextBox.TabIndex = 3;
            this.DetailPriceLabeledTextBox.TabStop = false;
            this.DetailPriceLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DetailPriceLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DetailPriceLabeledTextBox.TitleText = "値引後単価";
            this.DetailPriceLabeledTextBox.TitleTopAlign = true;
            this.DetailPriceLabeledTextBox.TitleUseMnemonic = true;
            // 
            // PriceBaseQuantityLabeledTextBox
            // 
            this.PriceBaseQuantityLabeledTextBox.AutoSize = true;
            this.PriceBaseQuantityLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PriceBaseQuantityLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PriceBaseQuantityLabeledTextBox.Location = new System.Drawing.Point(0, 59);
            this.PriceBaseQuantityLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.PriceBaseQuantityLabeledTextBox.MaxLabelLength = 15;
            this.PriceBaseQuantityLabeledTextBox.MaxTextLength = 15;
            this.PriceBaseQuantityLabeledTextBox.Name = "PriceBaseQuantityLabeledTextBox";
            this.PriceBaseQuantityLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.PriceBaseQuantityLabeledTextBox.TabIndex = 4;
            this.PriceBaseQuantityLabeledTextBox.TabStop = false;
            this.PriceBaseQuantityLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PriceBaseQuantityLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PriceBaseQuantityLabeledTextBox.TitleText = "単価基準数量";
            this.PriceBaseQuantityLabeledTextBox.TitleTopAlign = true;
            this.PriceBaseQuantityLabeledTextBox.TitleUseMnemonic = true;
            // 
            // DetailQuantityLabeledTextBox
            // 
            this.DetailQuantityLabeledTextBox.AutoSize = true;
            this.DetailQuantityLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DetailQuantityLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.DetailQuantityLabeledTextBox.Location = new System.Drawing.Point(89, 59);
            this.DetailQuantityLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.DetailQuantityLabeledTextBox.MaxLabelLength = 15;
            this.DetailQuantityLabeledTextBox.MaxTextLength = 15;
            this.DetailQuantityLabeledTextBox.Name = "DetailQuantityLabeledTextBox";
            this.DetailQuantityLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.DetailQuantityLabeledTextBox.TabIndex = 5;
            this.DetailQuantityLabeledTextBox.TabStop = false;
            this.DetailQuantityLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DetailQuantityLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DetailQuantityLabeledTextBox.TitleText = "数量";
            this.DetailQuantityLabeledTextBox.TitleTopAlign = true;
            this.DetailQuantityLabeledTextBox.TitleUseMnemonic = true;
            // 
            // DetailBeforeAdjustmentLabeledTextBox
            // 
            this.DetailBeforeAdjustmentLabeledTextBox.AutoSize = true;
            this.DetailBeforeAdjustmentLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DetailPanel.SetFlowBreak(this.DetailBeforeAdjustmentLabeledTextBox, true);
            this.DetailBeforeAdjustmentLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.DetailBeforeAdjustmentLabeledTextBox.Location = new System.Drawing.Point(178, 59);
            this.DetailBeforeAdjustmentLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.DetailBeforeAdjustmentLabeledTextBox.MaxLabelLength = 15;
            this.DetailBeforeAdjustmentLabeledTextBox.MaxTextLength = 15;
            this.DetailBeforeAdjustmentLabeledTextBox.Name = "DetailBeforeAdjustmentLabeledTextBox";
            this.DetailBeforeAdjustmentLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.DetailBeforeAdjustmentLabeledTextBox.TabIndex = 6;
            this.DetailBeforeAdjustmentLabeledTextBox.TabStop = false;
            this.DetailBeforeAdjustmentLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DetailBeforeAdjustmentLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DetailBeforeAdjustmentLabeledTextBox.TitleText = "調整前金額";
            this.DetailBeforeAdjustmentLabeledTextBox.TitleTopAlign = true;
            this.DetailBeforeAdjustmentLabeledTextBox.TitleUseMnemonic = true;
            // 
            // DetailAdjustLabeledTextBox
            // 
            this.DetailAdjustLabeledTextBox.AutoSize = true;
            this.DetailAdjustLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DetailAdjustLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.DetailAdjustLabeledTextBox.Location = new System.Drawing.Point(0, 98);
            this.DetailAdjustLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.DetailAdjustLabeledTextBox.MaxLabelLength = 15;
            this.DetailAdjustLabeledTextBox.MaxTextLength = 15;
            this.DetailAdjustLabeledTextBox.Name = "DetailAdjustLabeledTextBox";
            this.DetailAdjustLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.DetailAdjustLabeledTextBox.TabIndex = 7;
            this.DetailAdjustLabeledTextBox.TabStop = false;
            this.DetailAdjustLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DetailAdjustLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DetailAdjustLabeledTextBox.TitleText = "調整額";
            this.DetailAdjustLabeledTextBox.TitleTopAlign = true;
            this.DetailAdjustLabeledTextBox.TitleUseMnemonic = true;
            // 
            // DetailAfterAdjustmentLabeledTextBox
            // 
            this.DetailAfterAdjustmentLabeledTextBox.AutoSize = true;
            this.DetailAfterAdjustmentLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DetailAfterAdjustmentLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.DetailAfterAdjustmentLabeledTextBox.Location = new System.Drawing.Point(89, 98);
            this.DetailAfterAdjustmentLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.DetailAfterAdjustmentLabeledTextBox.MaxLabelLength = 15;
            this.DetailAfterAdjustmentLabeledTextBox.MaxTextLength = 15;
            this.DetailAfterAdjustmentLabeledTextBox.Name = "DetailAfterAdjustmentLabeledTextBox";
            this.DetailAfterAdjustmentLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.DetailAfterAdjustmentLabeledTextBox.TabIndex = 8;
            this.DetailAfterAdjustmentLabeledTextBox.TabStop = false;
            this.DetailAfterAdjustmentLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DetailAfterAdjustmentLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DetailAfterAdjustmentLabeledTextBox.TitleText = "明細金額";
            this.DetailAfterAdjustmentLabeledTextBox.TitleTopAlign = true;
            this.DetailAfterAdjustmentLabeledTextBox.TitleUseMnemonic = true;
            // 
            // DetailTaxRateLabeledTextBox
            // 
            this.DetailTaxRateLabeledTextBox.AutoSize = true;
            this.DetailTaxRateLabeledTextBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DetailTaxRateLabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.DetailTaxRateLabeledTextBox.Location = new System.Drawing.Point(178, 98);
            this.DetailTaxRateLabeledTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.DetailTaxRateLabeledTextBox.MaxLabelLength = 15;
            this.DetailTaxRateLabeledTextBox.MaxTextLength = 15;
            this.DetailTaxRateLabeledTextBox.Name = "DetailTaxRateLabeledTextBox";
            this.DetailTaxRateLabeledTextBox.Size = new System.Drawing.Size(90, 40);
            this.DetailTaxRateLabeledTextBox.TabIndex = 9;
            this.DetailTaxRateLabeledTextBox.TabStop = false;
            this.DetailTaxRateLabeledTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DetailTaxRateLabeledTextBox.TitleAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DetailTaxRateLabeledTextBox.TitleText = "税率";
            this.DetailTaxRateLabeledTextBox.TitleTopAlign = true;
            this.DetailTaxRateLabeledTextBox.TitleUseMnemonic = true;
            // 
            // AllowanceChargeTable
            // 
            this.AllowanceChargeTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AllowanceChargeTable.BackColor = System.Drawing.SystemColors.Control;
            this.AllowanceChargeTable.ContextMenuStrip = this.ContextMenuStripTable;
            this.MainPanel.SetFlowBreak(this.AllowanceChargeTable, true);
            this.AllowanceChargeTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AllowanceChargeTable.Location = new System.Drawing.Point(279, 250);
            this.AllowanceChargeTable.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.AllowanceChargeTable.Name = "AllowanceChargeTable";
            this.AllowanceChargeTable.Size = new System.Drawing.Size(376, 125);
            this.AllowanceChargeTable.TabIndex = 11;
            // 
            // NetAmountRuleGuideLabel
            // 
            this.NetAmountRuleGuideLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.NetAmountRuleGuideLabel.ForeColor = System.Drawing.Color.Black;
            this.NetAmountRuleGuideLabel.Location = new System.Drawing.Point(0, 409);
            this.NetAmountRuleGuideLabel.MaxLine = 5;
            this.NetAmountRuleGuideLabel.MaxTextLength = 65;
            this.NetAmountRuleGuideLabel.Name = "NetAmountRuleGuideLabel";
            this.NetAmountRuleGuideLabel.Size = new System.Drawing.Size(415, 68);
            this.NetAmountRuleGuideLabel.TabIndex = 12;
            this.NetAmountRuleGuideLabel.Text = "明細金額の計算方法は以下となります。\r\n小数点以下の端数処理は任意です。\r\n\r\n値引後単価 ＝ 値引前単価 － 単価値引額\r\n明細金額 ＝ （値引後単価 ÷ 単価基準数量） × 数量 ＋ 調整額";
            this.MainPanel.SetTopBlank(this.NetAmountRuleGuideLabel, 1);
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandRowCopy,
            this.CommandSelectAll});
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // ProductDetailInfoViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 557);
            this.Controls.Add(this.MainPanel);
            this.HelpVisible = false;
            this.Name = "ProductDetailInfoViewer";
            this.OkText = "閉じる";
            this.ShowIcon = false;
            this.Text = "商品詳細情報";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MainPanel, 0);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.DescriptionPanel.ResumeLayout(false);
            this.DescriptionPanel.PerformLayout();
            this.ContextMenuStripTable.ResumeLayout(false);
            this.DetailPanel.ResumeLayout(false);
            this.DetailPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
