/*
 * Builds the toolbar, the table's context menu, the Edit and Settings menus and their zoom and
 * condition items on first access, and keeps print and PDF visibility in step across the function
 * keys and the toolbar. Each getter creates its item once, adds it through a helper that itself
 * brings the owning bar or menu into existence, and caches it. Zoom items are bound through
 * CommandManager to m_CommandZoom, and condition items call OnEditCondition when clicked.
 * Containers assign their field before adding their standard items, so the nested getters reuse
 * the container instead of building it again.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 照会画面のツールバー・編集メニュー・表の右クリックメニューの「拡大（個別照会）」と「条件」、印刷の有無、ツリーの幅です。
    /// </summary>
    public partial class PelrinixReportViewFormBase
    {
        private ToolStrip m_ToolBar;
        private ContextMenuStrip m_ContextMenu;
        private MenuStrip m_MenuBar;
        private ToolStripMenuItem m_EditMenu;
        private ToolStripMenuItem m_SettingMenu;
        private ToolStripButton m_ToolItemZoom;
        private ToolStripButton m_ToolItemCondition;
        private ToolStripMenuItem m_ContextZoom;
        private ToolStripMenuItem m_ContextCondition;
        private ToolStripMenuItem m_EditItemZoom;
        private ToolStripMenuItem m_EditItemCondition;

        /// <summary>ツールバーの「拡大」</summary>
        protected ToolStripButton ToolItemZoom
        {
            // AddToolItem creates the toolbar if needed, then BindZoom attaches the zoom command
            // before the button is cached.
            get { return this.m_ToolItemZoom ?? (this.m_ToolItemZoom = this.BindZoom((ToolStripButton)this.AddToolItem(new ToolStripButton("拡大") { Name = "ToolItemZoom" }))); }
        }

        /// <summary>ツールバーの「条件」</summary>
        protected ToolStripButton ToolItemCondition
        {
            // OnClickCondition returns ToolStripItem, so the result is cast back to the button
            // type.
            get { return this.m_ToolItemCondition ?? (this.m_ToolItemCondition = (ToolStripButton)this.OnClickCondition(this.AddToolItem(new ToolStripButton("条件") { Name = "ToolItemCondition" }))); }
        }

        /// <summary>表の右クリックメニューの「拡大」</summary>
        protected ToolStripMenuItem ContextZoom
        {
            get { return this.m_ContextZoom ?? (this.m_ContextZoom = this.BindZoom(this.AddContextItem("拡大", "ContextZoom"))); }
        }

        /// <summary>表の右クリックメニューの「条件」</summary>
        protected ToolStripMenuItem ContextCondition
        {
            get { return this.m_ContextCondition ?? (this.m_ContextCondition = (ToolStripMenuItem)this.OnClickCondition(this.AddContextItem("条件", "ContextCondition"))); }
        }

        /// <summary>編集メニューの「拡大」</summary>
        protected ToolStripMenuItem EditItemZoom
        {
            get { return this.m_EditItemZoom ?? (this.m_EditItemZoom = this.BindZoom(this.AddEditItem("拡大", "EditItemZoom"))); }
        }

        /// <summary>編集メニューの「条件」</summary>
        protected ToolStripMenuItem EditItemCondition
        {
            get { return this.m_EditItemCondition ?? (this.m_EditItemCondition = (ToolStripMenuItem)this.OnClickCondition(this.AddEditItem("条件", "EditItemCondition"))); }
        }

        /// <summary>「条件」のファンクションキー（F2）</summary>
        protected TormetoFunctionCommand FunctionCondition
        {
            // Finds the F2 command added in the constructor.
            get { return this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F2); }
        }

        /// <summary>印刷・PDF（F9・F10 とツールバーの同じ項目）を使う画面なら true</summary>
        [DefaultValue(true)]
        public bool PrintSupport
        {
            // The F9 command's visibility is the single source for this value.
            get { return this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F9).Visible; }
            set
            {
                this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F9).Visible = value;
                this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F10).Visible = value;
                // Toolbar items are updated only if the toolbar exists; when it is built later,
                // its Print and PDF buttons read this property, so they start in step.
                if (this.m_ToolBar != null)
                {
                    // Items are found by the Name they were given when the toolbar was built.
                    this.m_ToolBar.Items["ToolItemPrint"].Visible = value;
                    this.m_ToolBar.Items["ToolItemPdf"].Visible = value;
                }
            }
        }

        /// <summary>ツリーと表の境の位置</summary>
        public int SplitterDistance
        {
            get { return this.PelrinixInquiryTable.SplitterDistance; }
            set { this.PelrinixInquiryTable.SplitterDistance = value; }
        }

        /// <summary>ツールバー</summary>
        protected ToolStrip ToolBar
        {
            get
            {
                if (this.m_ToolBar == null)
                {
                    // The field is set before any item is added, so the AddToolItem calls below,
                    // which read ToolBar, get this same instance.
                    this.m_ToolBar = new ToolStrip() { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
                    this.Controls.Add(this.m_ToolBar);
                    // 標準の項目（ファンクションキーと同じ処理）。画面はこの後ろに自分の項目を差し込みます。
                    this.AddToolItem(new ToolStripButton("印刷") { Name = "ToolItemPrint", Visible = this.PrintSupport }).Click += (sender, e) => this.OnFilePrint();
                    this.AddToolItem(new ToolStripButton("PDF") { Name = "ToolItemPdf", Visible = this.PrintSupport }).Click += (sender, e) => this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.PdfFile);
                    this.AddToolItem(new ToolStripButton("再計算") { Name = "ToolItemRecalc" }).Click += (sender, e) => this.OnEditRecalc();
                    // Output-settings visibility is read only here; the OutputSettingsVisible
                    // setter changes only the F6 key.
                    this.AddToolItem(new ToolStripButton("出力設定") { Name = "ToolItemOutputSettings", Visible = this.OutputSettingsVisible }).Click += (sender, e) => this.OnOutputSettings();
                    // GetType is called only to run each lazy getter, so condition, zoom, previous
                    // and next are appended in this order after the standard buttons.
                    this.ToolItemCondition.GetType();
                    this.ToolItemZoom.GetType();
                    this.ToolItemPrevious.GetType();
                    this.ToolItemNext.GetType();
                }
                return this.m_ToolBar;
            }
        }

        /// <summary>表の右クリックメニュー</summary>
        protected ContextMenuStrip ContextMenuStripTable
        {
            get
            {
                if (this.m_ContextMenu == null)
                {
                    this.m_ContextMenu = new ContextMenuStrip();
                    // Attaching it to ViewMain makes a right-click on the table show these items.
                    this.PelrinixInquiryTable.ViewMain.ContextMenuStrip = this.m_ContextMenu;
                }
                return this.m_ContextMenu;
            }
        }

        /// <summary>編集メニュー</summary>
        protected ToolStripMenuItem EditMenu
        {
            get
            {
                if (this.m_EditMenu == null)
                {
                    // AddMenu creates the main menu bar if needed; the field is set before the
                    // standard items are added so AddEditItem reuses it.
                    this.m_EditMenu = this.AddMenu("編集(&E)");
                    // 標準の項目。画面はこの間や後ろに自分の項目を差し込みます。
                    this.EditItemCondition.GetType();
                    this.EditItemZoom.GetType();
                    this.EditItemPrevious.GetType();
                    this.EditItemNext.GetType();
                }
                return this.m_EditMenu;
            }
        }

        /// <summary>設定メニュー</summary>
        protected ToolStripMenuItem SettingMenu
        {
            get
            {
                if (this.m_SettingMenu == null)
                {
                    this.m_SettingMenu = this.AddMenu("設定(&S)");
                    ToolStripMenuItem vertical = new ToolStripMenuItem("カーソル移動（縦）(&V)") { Name = "SettingItemCursorMoveStateV" };
                    ToolStripMenuItem horizontal = new ToolStripMenuItem("カーソル移動（横）(&H)") { Name = "SettingItemCursorMoveStateH" };
                    this.m_SettingMenu.DropDownItems.Add(vertical);
                    this.m_SettingMenu.DropDownItems.Add(horizontal);
                    // CommandManager binds each item to its cursor-move command.
                    this.CommandManager.SetCommandItem(vertical, this.CommandCursorMoveStateV);
                    this.CommandManager.SetCommandItem(horizontal, this.CommandCursorMoveStateH);
                }
                return this.m_SettingMenu;
            }
        }

        /// <summary>
        /// Appends a top-level menu to the menu bar, which is created on first use.
        /// </summary>
        private ToolStripMenuItem AddMenu(string text)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(text);
            this.MainMenu.Items.Add(menu);
            return menu;
        }

        /// <summary>
        /// Appends to the toolbar, building it first if needed, and returns the same item for
        /// chaining.
        /// </summary>
        private ToolStripItem AddToolItem(ToolStripItem item)
        {
            this.ToolBar.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Creates a named item on the table's context menu, building that menu and attaching it to
        /// the table if needed.
        /// </summary>
        private ToolStripMenuItem AddContextItem(string text, string name)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text) { Name = name };
            this.ContextMenuStripTable.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Creates a named item under Edit, building the Edit menu and its standard items first if
        /// needed.
        /// </summary>
        private ToolStripMenuItem AddEditItem(string text, string name)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text) { Name = name };
            this.EditMenu.DropDownItems.Add(item);
            return item;
        }

        /// <summary>
        /// Attaches OnEditCondition to the click and returns the item for chaining.
        /// </summary>
        private ToolStripItem OnClickCondition(ToolStripItem item)
        {
            item.Click += (sender, e) => this.OnEditCondition();
            return item;
        }

        /// <summary>
        /// Generic so the caller gets its own item type back without a cast; binds the item to
        /// m_CommandZoom through CommandManager.
        /// </summary>
        private T BindZoom<T>(T item) where T : ToolStripItem
        {
            this.CommandManager.SetCommandItem(item, this.m_CommandZoom);
            return item;
        }
    }
}
