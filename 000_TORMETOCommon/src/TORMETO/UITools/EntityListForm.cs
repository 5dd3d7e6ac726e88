/*
 * Builds a list window entirely in code: a menu, a toolbar with a code search box, a notice panel,
 * a split area holding the entity ListView, a function-key bar and a status bar. Each command is
 * registered once in a TormetoCommandManager and tied to a menu item, plus an optional function
 * key and toolbar button. OnCommand then dispatches it to Controller, which EntityListController's
 * constructor assigns. List rows carry their entity in Tag, which GetListEntity reads back, and
 * loading and closing ask the controller through PreLoad and CanClose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>
    /// マスター登録の一覧のフォームの基底。メニュー・ツールバー（コード検索）・お知らせのパネル・エンティティの一覧・
    /// ファンクションバー・ステータスバーと、新規・詳細・削除・検索・全件表示・最新の情報に更新・印刷のコマンドを持ちます。
    /// コマンドはコントローラ（EntityListController）へ渡します。
    /// </summary>
    public class EntityListForm : Form
    {
        /// <summary>
        /// Held as object because the form is not generic; GetSelectedViewFilter casts it back to
        /// the caller's entity type.
        /// </summary>
        private object m_SelectedViewFilter;
        private bool m_ListItemSettingsSupport;

        public EntityListForm()
        {
            // The message box font family is used at 9 points.
            this.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 9F);
            // KeyPreview lets the form see key presses before the focused control does.
            this.KeyPreview = true;

            this.CommandManager = new TormetoCommandManager();
            this.MainMenu = new MenuStrip { Name = "MainMenu" };
            this.ToolBar = new ToolStrip { Name = "ToolBar", GripStyle = ToolStripGripStyle.Hidden };
            this.StatusBar = new StatusStrip { Name = "StatusBar" };
            // This spring label is Items[0], which StatusMessage reads and writes. It stretches
            // across the bar's free width.
            this.StatusBar.Items.Add(new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft });
            this.FunctionBar = new TormetoFunctionBar { Name = "FunctionBar", Dock = DockStyle.Bottom };
            // The notice panel starts hidden until DisplayPanelSupport is set.
            this.PanelDisplay = new Panel { Name = "PanelDisplay", Dock = DockStyle.Top, Visible = false };
            this.LabelDisplay = new Label { Name = "LabelDisplay", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.DarkRed };
            this.PanelDisplay.Controls.Add(this.LabelDisplay);
            // Panel1Collapsed hides the left view-pattern side until ViewPatternsSupport is turned
            // on.
            this.SplitContainer = new SplitContainer { Name = "SplitContainer", Dock = DockStyle.Fill, Panel1Collapsed = true };
            // HideSelection false keeps selected rows highlighted while focus is elsewhere, such
            // as on the input form. MultiSelect lets Delete act on several rows.
            this.ListEntities = new TormetoListView
            {
                Name = "ListEntities",
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = true,
            };
            this.SplitContainer.Panel2.Controls.Add(this.ListEntities);
            this.ToolItemCodeSearch = new CodeSearchToolItem { Name = "ToolItemCodeSearch", Visible = false };

            // BuildCommands fills the menu, function bar and toolbar created above, so it must
            // come after them.
            this.BuildCommands();

            // WinForms docks controls from the last added to the first. The menu, added last,
            // takes the top edge first, and the SplitContainer, added first, fills what is left.
            this.Controls.Add(this.SplitContainer);
            this.Controls.Add(this.PanelDisplay);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;

            // A double click and the Enter key both run Detail through the command manager instead
            // of calling the controller directly.
            this.ListEntities.DoubleClick += (s, e) => this.ExecuteCommand(this.CommandItemDetail);
            this.ListEntities.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Handled stops any further handling of the Enter key.
                    e.Handled = true;
                    this.ExecuteCommand(this.CommandItemDetail);
                }
            };
            this.ListEntities.ColumnClick += (s, e) =>
            {
                if (this.Controller != null)
                {
                    // e.Column is the header position; SortByColumn reads that header's Tag to
                    // find the ListItem.
                    this.Controller.SortByColumn(e.Column);
                }
            };
            this.ToolItemCodeSearch.SearchRequested += (s, e) =>
            {
                if (this.Controller != null)
                {
                    // SearchRequested asks the controller to open the input form for the code,
                    // while MoveRequested below only moves the selection in the list.
                    this.Controller.SearchCodeRequest(this.SearchCode);
                }
            };
            this.ToolItemCodeSearch.MoveRequested += (s, e) => this.MoveToCode(this.SearchCode);

            // The manager's events are routed to the virtual OnCommand and OnUpdateCommandUI, so
            // derived forms override those instead of subscribing.
            this.CommandManager.Parent = this;
            this.CommandManager.Command += (s, e) => this.OnCommand(e.CommandItem);
            this.CommandManager.UpdateCommandUI += (s, e) => this.OnUpdateCommandUI(e.CommandItem);
        }

        #region 部品

        /// <summary>コントローラ</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EntityListControllerCore Controller { get; set; }

        [Browsable(false)]
        protected TormetoCommandManager CommandManager { get; private set; }

        [Browsable(false)]
        protected MenuStrip MainMenu { get; private set; }

        [Browsable(false)]
        protected ToolStrip ToolBar { get; private set; }

        [Browsable(false)]
        protected StatusStrip StatusBar { get; private set; }

        [Browsable(false)]
        protected TormetoFunctionBar FunctionBar { get; private set; }

        /// <summary>お知らせのパネル</summary>
        [Browsable(false)]
        protected Panel PanelDisplay { get; private set; }

        /// <summary>お知らせのラベル</summary>
        [Browsable(false)]
        protected Label LabelDisplay { get; private set; }

        /// <summary>左に表示パターン、右に一覧</summary>
        [Browsable(false)]
        protected SplitContainer SplitContainer { get; private set; }

        /// <summary>エンティティの一覧</summary>
        [Browsable(false)]
        public TormetoListView ListEntities { get; private set; }

        /// <summary>ツールバーのコード検索</summary>
        [Browsable(false)]
        protected CodeSearchToolItem ToolItemCodeSearch { get; private set; }

        /// <summary>
        /// Menu items are exposed as protected properties so derived forms can adjust or extend
        /// them.
        /// </summary>
        protected ToolStripMenuItem FileMenu { get; private set; }
        protected ToolStripMenuItem FileItemPrint { get; private set; }
        protected ToolStripMenuItem FileItemClose { get; private set; }
        protected ToolStripMenuItem EditMenu { get; private set; }
        protected ToolStripMenuItem EditItemNew { get; private set; }
        protected ToolStripMenuItem EditItemDetail { get; private set; }
        protected ToolStripMenuItem EditItemDelete { get; private set; }
        protected ToolStripMenuItem EditItemSearch { get; private set; }
        protected ToolStripMenuItem EditItemShowAll { get; private set; }
        protected ToolStripMenuItem EditItemRefresh { get; private set; }

        /// <summary>
        /// The command items stay private; OnCommand and OnUpdateCommandUI identify them by
        /// reference.
        /// </summary>
        private TormetoCommandItem CommandItemPrint { get; set; }
        private TormetoCommandItem CommandItemClose { get; set; }
        private TormetoCommandItem CommandItemNew { get; set; }
        private TormetoCommandItem CommandItemDetail { get; set; }
        private TormetoCommandItem CommandItemDelete { get; set; }
        private TormetoCommandItem CommandItemSearch { get; set; }
        private TormetoCommandItem CommandItemShowAll { get; set; }
        private TormetoCommandItem CommandItemRefresh { get; set; }

        #endregion

        #region 設定

        /// <summary>ツールバーのコード検索を使うか</summary>
        [DefaultValue(false)]
        public bool CodeSearchSupport
        {
            // Code search support is nothing more than the tool item's visibility.
            get { return this.ToolItemCodeSearch.Visible; }
            set { this.ToolItemCodeSearch.Visible = value; }
        }

        /// <summary>一覧の列の設定を使うか</summary>
        [DefaultValue(false)]
        public bool ListItemSettingsSupport
        {
            get { return m_ListItemSettingsSupport; }
            set { m_ListItemSettingsSupport = value; }
        }

        /// <summary>表示パターン（左の一覧）を使うか</summary>
        [DefaultValue(false)]
        public bool ViewPatternsSupport
        {
            // Support is the inverse of the left panel being collapsed.
            get { return !this.SplitContainer.Panel1Collapsed; }
            set { this.SplitContainer.Panel1Collapsed = !value; }
        }

        /// <summary>コード検索に入力されたコード</summary>
        public string SearchCode
        {
            // The search box text is read by both the SearchRequested and MoveRequested handlers.
            get { return this.ToolItemCodeSearch.SearchBox.Text; }
            set { this.ToolItemCodeSearch.SearchBox.Text = value; }
        }

        /// <summary>お知らせのパネルを表示するか</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DisplayPanelSupport
        {
            get { return this.PanelDisplay.Visible; }
            set { this.PanelDisplay.Visible = value; }
        }

        /// <summary>お知らせのテキスト</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayText
        {
            get { return this.LabelDisplay.Text; }
            set
            {
                this.LabelDisplay.Text = value;
                // The height follows the line count. Example: "a\nb" is 2 lines, so with a
                // 12-pixel font the panel becomes 2 × 12 + 8 = 32; null or empty counts as one
                // line.
                int lines = string.IsNullOrEmpty(value) ? 1 : value.Split('\n').Length;
                this.PanelDisplay.Height = lines * this.LabelDisplay.Font.Height + 8;
            }
        }

        /// <summary>ステータスバーのメッセージ</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string StatusMessage
        {
            // Items[0] is the spring label added in the constructor.
            get { return this.StatusBar.Items[0].Text; }
            set { this.StatusBar.Items[0].Text = value; }
        }

        #endregion

        #region 一覧

        /// <summary>一覧の件数</summary>
        [Browsable(false)]
        public int ListEntitiesCount
        {
            get { return this.ListEntities.Items.Count; }
        }

        /// <summary>一覧で選んでいる件数</summary>
        [Browsable(false)]
        public int SelectedListEntitiesCount
        {
            get { return this.ListEntities.SelectedIndices.Count; }
        }

        /// <summary>一覧の index 番目のエンティティ</summary>
        public T GetListEntity<T>(int index) where T : class
        {
            // Any index out of range, including -1, gives null, and a Tag of another type also
            // gives null through the as cast.
            if (index < 0 || index >= this.ListEntities.Items.Count)
            {
                return null;
            }
            return this.ListEntities.Items[index].Tag as T;
        }

        /// <summary>一覧の index 番目だけを選び、フォーカスを置きます。</summary>
        public void UpdateListEntityFocused(int index)
        {
            if (index < 0 || index >= this.ListEntities.Items.Count)
            {
                return;
            }
            // The selection is cleared first so only this row stays selected; EnsureVisible then
            // scrolls it into view.
            this.ListEntities.SelectedIndices.Clear();
            ListViewItem item = this.ListEntities.Items[index];
            item.Selected = true;
            item.Focused = true;
            item.EnsureVisible();
        }

        /// <summary>選んでいる表示パターン（表示パターンを使わなければすべてを表示する条件）</summary>
        public ViewFilter<T> GetSelectedViewFilter<T>()
        {
            // A missing filter, or one made for another entity type, falls back to a new filter
            // with an empty name and a null condition.
            return m_SelectedViewFilter as ViewFilter<T> ?? new ViewFilter<T>(string.Empty, null);
        }

        internal void SetSelectedViewFilter(object viewFilter)
        {
            // The controller's SetupDefaultViewPattern stores its default filter through here.
            m_SelectedViewFilter = viewFilter;
        }

        /// <summary>一覧の最初の列（コード）が code に一致する行へ移動します。</summary>
        private void MoveToCode(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return;
            }
            foreach (ListViewItem item in this.ListEntities.Items)
            {
                // The row's main text is its first visible column, compared ordinally without
                // case. The first match is selected and given keyboard focus, and no match does
                // nothing.
                if (string.Equals(item.Text, code, StringComparison.OrdinalIgnoreCase))
                {
                    this.UpdateListEntityFocused(item.Index);
                    this.ListEntities.Focus();
                    return;
                }
            }
        }

        #endregion

        #region コマンド

        private void BuildCommands()
        {
            this.FileMenu = new ToolStripMenuItem("ファイル(&F)");
            this.EditMenu = new ToolStripMenuItem("編集(&E)");
            this.MainMenu.Items.AddRange(new ToolStripItem[] { this.FileMenu, this.EditMenu });

            // The menu out variable is reused for every command, so each result is copied to its
            // property at once.
            this.CommandItemPrint = this.AddCommand("Print", this.FileMenu, "印刷(&P)...", Keys.Control | Keys.P, FunctionKey.F9, "印刷", true, out ToolStripMenuItem menu);
            this.FileItemPrint = menu;
            this.FileMenu.DropDownItems.Add(new ToolStripSeparator());
            // Close has no shortcut, no function key and no toolbar button, so it is reachable
            // only from the menu.
            this.CommandItemClose = this.AddCommand("Close", this.FileMenu, "閉じる(&C)", Keys.None, FunctionKey.None, null, false, out menu);
            this.FileItemClose = menu;

            this.CommandItemNew = this.AddCommand("New", this.EditMenu, "新規(&N)...", Keys.Control | Keys.N, FunctionKey.F3, "新規", true, out menu);
            this.EditItemNew = menu;
            this.CommandItemDetail = this.AddCommand("Detail", this.EditMenu, "詳細(&O)...", Keys.None, FunctionKey.F2, "詳細", true, out menu);
            this.EditItemDetail = menu;
            this.CommandItemDelete = this.AddCommand("Delete", this.EditMenu, "削除(&D)", Keys.Delete, FunctionKey.F4, "削除", true, out menu);
            this.EditItemDelete = menu;
            this.EditMenu.DropDownItems.Add(new ToolStripSeparator());
            this.CommandItemSearch = this.AddCommand("Search", this.EditMenu, "検索(&S)...", Keys.Control | Keys.F, FunctionKey.F6, "検索", true, out menu);
            this.EditItemSearch = menu;
            // ShowAll and Refresh get function keys but no toolbar buttons.
            this.CommandItemShowAll = this.AddCommand("ShowAll", this.EditMenu, "全件表示(&A)", Keys.None, FunctionKey.F7, "全件", false, out menu);
            this.EditItemShowAll = menu;
            this.EditMenu.DropDownItems.Add(new ToolStripSeparator());
            this.CommandItemRefresh = this.AddCommand("Refresh", this.EditMenu, "最新の情報に更新(&R)", Keys.None, FunctionKey.F5, "最新", false, out menu);
            this.EditItemRefresh = menu;

            // The separator and code search box are appended after the command buttons, so they
            // sit at the toolbar's right end.
            this.ToolBar.Items.Add(new ToolStripSeparator());
            this.ToolBar.Items.Add(this.ToolItemCodeSearch);
        }

        private TormetoCommandItem AddCommand(string name, ToolStripMenuItem parent, string text, Keys shortcut, FunctionKey key,
            string functionText, bool toolButton, out ToolStripMenuItem menuItem)
        {
            TormetoCommandItem item = new TormetoCommandItem { CommandName = name };
            // Each command item is registered in the manager, then bound to a menu item, an
            // optional function key and an optional toolbar button, all of which invoke the same
            // item.
            this.CommandManager.CommandItems.Add(item);
            menuItem = new ToolStripMenuItem(text);
            // Keys.None means the menu item gets no shortcut.
            if (shortcut != Keys.None)
            {
                menuItem.ShortcutKeys = shortcut;
            }
            parent.DropDownItems.Add(menuItem);
            this.CommandManager.SetCommandItem(menuItem, item);
            // FunctionKey.None means no function key entry; functionText labels both the function
            // key and the toolbar button.
            if (key != FunctionKey.None)
            {
                TormetoFunctionCommand function = new TormetoFunctionCommand { FunctionKey = key, Text = functionText };
                this.FunctionBar.Commands.Add(function);
                this.CommandManager.SetCommandItem(function, item);
            }
            if (toolButton)
            {
                ToolStripButton button = new ToolStripButton(functionText) { DisplayStyle = ToolStripItemDisplayStyle.Text };
                this.ToolBar.Items.Add(button);
                this.CommandManager.SetCommandItem(button, item);
            }
            return item;
        }

        private void ExecuteCommand(TormetoCommandItem item)
        {
            this.CommandManager.Execute(item);
        }

        /// <summary>コマンドを実行します。</summary>
        protected virtual void OnCommand(TormetoCommandItem commandItem)
        {
            // Without a controller every command does nothing, Close included.
            if (this.Controller == null)
            {
                return;
            }
            // Close closes the form, which goes through OnFormClosing and CanClose. Delete goes
            // through the virtual OnEditDelete so derived forms can step in.
            if (commandItem == this.CommandItemPrint) this.Controller.Print();
            else if (commandItem == this.CommandItemClose) this.Close();
            else if (commandItem == this.CommandItemNew) this.Controller.New();
            else if (commandItem == this.CommandItemDetail) this.Controller.ShowDetail();
            else if (commandItem == this.CommandItemDelete) this.OnEditDelete();
            else if (commandItem == this.CommandItemSearch) this.Controller.Search();
            else if (commandItem == this.CommandItemShowAll) this.Controller.ShowAll();
            else if (commandItem == this.CommandItemRefresh) this.Controller.Refresh();
        }

        /// <summary>コマンドの使用可否を更新します。</summary>
        protected virtual void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            // Only Detail and Delete are updated here; every other command keeps its current
            // state.
            if (commandItem == this.CommandItemDetail) commandItem.Enabled = this.DetailState;
            else if (commandItem == this.CommandItemDelete) commandItem.Enabled = this.SelectedListEntitiesCount > 0;
        }

        /// <summary>詳細（入力フォームで開く）を使えるか</summary>
        protected virtual bool DetailState
        {
            // By default Detail needs at least one selected row; derived forms can override this
            // rule.
            get { return this.SelectedListEntitiesCount > 0; }
        }

        /// <summary>選んでいるエンティティを削除します。</summary>
        protected virtual void OnEditDelete()
        {
            if (this.Controller != null)
            {
                this.Controller.Delete();
            }
        }

        #endregion

        #region 開く・閉じる

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // At design time, or with no controller, loading skips PreLoad.
            if (this.DesignMode || this.Controller == null)
            {
                return;
            }
            if (!this.Controller.PreLoad())
            {
                // BeginInvoke posts Close so it runs after OnLoad returns instead of during
                // loading.
                this.BeginInvoke(new Action(this.Close));
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The base handler runs first, and the controller is asked only if nothing has
            // cancelled yet; a false answer keeps the form open.
            if (!e.Cancel && this.Controller != null && !this.Controller.CanClose())
            {
                e.Cancel = true;
            }
        }

        #endregion
    }
}
