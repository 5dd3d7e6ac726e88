/*
 * Serves as the base Windows Forms window for master-record input. The constructor builds the
 * menu, toolbar, function bar, status bar and a header that holds the state label and the display
 * text. It also registers each command with a TormetoCommandManager, which can link one command
 * item to a menu entry, a toolbar button and a function key. The manager's Command event feeds
 * OnCommand, which forwards the command to the controller, and its UpdateCommandUI event feeds
 * OnUpdateCommandUI, which enables items from the label state and the controller's properties.
 * Derived forms override the input-item hooks that initialize, retrieve, validate and clear
 * values. On closing, the form asks the controller's ConfirmDiscard; when it is hidden, the form
 * runs the controller's Closed cleanup and resets the state label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>
    /// マスター登録の入力フォームの基底。メニュー・ツールバー・見出し（状態ラベルと表示中のデータ）・ファンクションバー・ステータスバーと、
    /// 保存・新規・前へ・次へ・元に戻す・削除・コード変更・最新の情報に更新・一覧の表示のコマンドを持ちます。
    /// コマンドはコントローラ（EntityInputController）へ渡し、入力項目の初期化・取り出し・検証は派生クラスが上書きします。
    /// </summary>
    public class EntityInputForm : Form
    {
        /// <summary>
        /// Fills the header beside the state label and backs DisplayText.
        /// </summary>
        private readonly Label m_LabelDisplay = new Label();
        /// <summary>
        /// Backs CodeEnabled; the base class only stores the value, so any effect on a code control
        /// comes from overrides.
        /// </summary>
        private bool m_CodeEnabled = true;

        /// <summary>
        /// BeginInvoke で入れた呼び出しの終了を待ちます。UI スレッドでまだ終わっていない呼び出しを待つときは、
        /// Windows フォームと同じく、キューの呼び出しを実行させてから戻ります（実行中の呼び出しをその中から待つときなど、
        /// それでも終わらない呼び出しは待たずに null を返します。Mono の Control.EndInvoke は待ち続けます）。
        /// </summary>
        public new object EndInvoke(IAsyncResult asyncResult)
        {
            // The wait applies only on the UI thread with an unfinished result: one DoEvents pass
            // lets the queued BeginInvoke call run. If the call is still unfinished afterwards,
            // null is returned instead of blocking, so callers must cope with null as well as a
            // real return value. Off the UI thread, or once the call has completed, base.EndInvoke
            // is used.
            if (!asyncResult.IsCompleted && !this.InvokeRequired)
            {
                Application.DoEvents();
                if (!asyncResult.IsCompleted)
                {
                    return null;
                }
            }
            return base.EndInvoke(asyncResult);
        }

        public EntityInputForm()
        {
            this.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 9F);
            // KeyPreview lets the form's key events see keystrokes before the focused control
            // does.
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;

            this.CommandManager = new TormetoCommandManager();
            this.MainMenu = new MenuStrip();
            this.ToolBar = new ToolStrip();
            this.StatusBar = new StatusStrip();
            this.FunctionBar = new TormetoFunctionBar();
            this.PanelHeader = new Panel();
            this.StateLabel = new TormetoStateLabel();

            this.MainMenu.Name = "MainMenu";
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.StatusBar.Name = "StatusBar";
            // This spring label must stay at index 0, because StatusMessage reads and writes
            // StatusBar.Items[0]; derived forms should append any further status items after it.
            this.StatusBar.Items.Add(new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft });
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Dock = DockStyle.Bottom;

            this.PanelHeader.Name = "PanelHeader";
            this.PanelHeader.Dock = DockStyle.Top;
            this.PanelHeader.Height = 22;
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.Dock = DockStyle.Left;
            m_LabelDisplay.Dock = DockStyle.Fill;
            m_LabelDisplay.TextAlign = ContentAlignment.MiddleLeft;
            m_LabelDisplay.AutoEllipsis = true;
            // StateLabel is added after the display label, so it docks first at the left and the
            // display label fills the remaining width.
            this.PanelHeader.Controls.Add(m_LabelDisplay);
            this.PanelHeader.Controls.Add(this.StateLabel);

            // BuildCommands uses the menu, toolbar, function bar and command manager created
            // above, so it must run after them.
            this.BuildCommands();

            // 後に追加したものほど先にドッキングされる（メニュー、ツールバー、ステータスバー、ファンクションバー、見出しの順）
            this.Controls.Add(this.PanelHeader);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainMenu);
            // Setting MainMenuStrip makes the form treat MainMenu as its main menu strip.
            this.MainMenuStrip = this.MainMenu;

            // Both handlers go through virtual methods, so derived forms can add commands or
            // change the enable rules by overriding OnCommand and OnUpdateCommandUI.
            this.CommandManager.Parent = this;
            this.CommandManager.Command += (s, e) => this.OnCommand(e.CommandItem);
            this.CommandManager.UpdateCommandUI += (s, e) => this.OnUpdateCommandUI(e.CommandItem);
        }

        #region 部品

        /// <summary>コントローラ</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EntityInputControllerCore Controller { get; internal set; }

        /// <summary>コマンドマネージャ</summary>
        [Browsable(false)]
        protected TormetoCommandManager CommandManager { get; private set; }

        /// <summary>メニュー</summary>
        [Browsable(false)]
        protected MenuStrip MainMenu { get; private set; }

        /// <summary>ツールバー</summary>
        [Browsable(false)]
        protected ToolStrip ToolBar { get; private set; }

        /// <summary>ステータスバー</summary>
        [Browsable(false)]
        protected StatusStrip StatusBar { get; private set; }

        /// <summary>ファンクションバー</summary>
        [Browsable(false)]
        protected TormetoFunctionBar FunctionBar { get; private set; }

        /// <summary>見出しのパネル（状態ラベルと表示中のデータ）</summary>
        [Browsable(false)]
        protected Panel PanelHeader { get; private set; }

        /// <summary>状態ラベル</summary>
        [Browsable(false)]
        protected TormetoStateLabel StateLabel { get; private set; }

        /// <summary>
        /// These menu entries and buttons are exposed so that derived forms can add to, hide or
        /// relabel the built-in commands.
        /// </summary>
        protected ToolStripMenuItem FileMenu { get; private set; }
        protected ToolStripMenuItem FileItemSave { get; private set; }
        protected ToolStripMenuItem FileItemClose { get; private set; }
        protected ToolStripMenuItem EditMenu { get; private set; }
        protected ToolStripMenuItem EditItemNew { get; private set; }
        protected ToolStripMenuItem EditItemPrevious { get; private set; }
        protected ToolStripMenuItem EditItemNext { get; private set; }
        protected ToolStripMenuItem EditItemUndo { get; private set; }
        protected ToolStripMenuItem EditItemCut { get; private set; }
        protected ToolStripMenuItem EditItemCopy { get; private set; }
        protected ToolStripMenuItem EditItemPaste { get; private set; }
        protected ToolStripMenuItem EditItemDelete { get; private set; }
        protected ToolStripMenuItem EditItemChangeCode { get; private set; }
        protected ToolStripMenuItem EditItemRefresh { get; private set; }
        protected ToolStripMenuItem ViewMenu { get; private set; }
        protected ToolStripMenuItem ViewItemActivateList { get; private set; }
        protected ToolStripMenuItem SettingsMenu { get; private set; }
        /// <summary>
        /// Protected internal so that EntityInputControllerCore can read and write its Checked
        /// state when loading and saving settings.
        /// </summary>
        protected internal ToolStripMenuItem SettingsItemConfirmSave { get; private set; }
        protected ToolStripButton ToolItemSave { get; private set; }
        protected ToolStripButton ToolItemNew { get; private set; }
        protected ToolStripButton ToolItemPrevious { get; private set; }
        protected ToolStripButton ToolItemNext { get; private set; }
        protected ToolStripButton ToolItemDelete { get; private set; }

        /// <summary>
        /// OnCommand and OnUpdateCommandUI compare incoming items to these by reference to tell
        /// which command was raised.
        /// </summary>
        private TormetoCommandItem CommandItemSave { get; set; }
        private TormetoCommandItem CommandItemClose { get; set; }
        private TormetoCommandItem CommandItemNew { get; set; }
        private TormetoCommandItem CommandItemPrevious { get; set; }
        private TormetoCommandItem CommandItemNext { get; set; }
        private TormetoCommandItem CommandItemUndo { get; set; }
        private TormetoCommandItem CommandItemDelete { get; set; }
        private TormetoCommandItem CommandItemChangeCode { get; set; }
        private TormetoCommandItem CommandItemRefresh { get; set; }
        private TormetoCommandItem CommandItemActivateList { get; set; }

        #endregion

        #region 表示

        /// <summary>見出しに表示するテキスト（表示中のデータ）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayText
        {
            get { return m_LabelDisplay.Text; }
            set { m_LabelDisplay.Text = value; }
        }

        /// <summary>いまの状態</summary>
        [Browsable(false)]
        public LabelStateType LabelState
        {
            get { return this.StateLabel.State; }
        }

        /// <summary>
        /// Only code in this assembly, such as the controller, changes the state; LabelState reads
        /// it back for OnUpdateCommandUI.
        /// </summary>
        internal void SetLabelState(LabelStateType state)
        {
            this.StateLabel.State = state;
        }

        /// <summary>入力項目をプログラムが書き換えている間 true（変更として扱わない）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InputUndoState { get; set; }

        /// <summary>ステータスバーのメッセージ</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string StatusMessage
        {
            // This accessor depends on the first status item being the spring label added in the
            // constructor.
            get { return this.StatusBar.Items[0].Text; }
            set { this.StatusBar.Items[0].Text = value; }
        }

        /// <summary>メッセージボックスの見出し</summary>
        [Browsable(false)]
        public string MessageCaption
        {
            get
            {
                // The client caption is used when the controller and its ClientInfo are set;
                // otherwise the window title becomes the message box caption.
                if (this.Controller != null && this.Controller.ClientInfo != null)
                {
                    return this.Controller.ClientInfo.Caption;
                }
                return this.Text;
            }
        }

        /// <summary>コードを入力できるか（新規のときだけ入力できる）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CodeEnabled
        {
            get { return m_CodeEnabled; }
            set { m_CodeEnabled = value; }
        }

        protected void ShowExclamation(string text)
        {
            // Each of these helpers parents the box to this form and uses MessageCaption as its
            // title.
            TormetoMessageBox.ShowExclamation(this, text, this.MessageCaption);
        }

        protected void ShowInformation(string text)
        {
            TormetoMessageBox.ShowInformation(this, text, this.MessageCaption);
        }

        protected bool ShowQuestion(string text, bool isDefaultButtonOK)
        {
            return TormetoMessageBox.ShowQuestion(this, text, this.MessageCaption, isDefaultButtonOK);
        }

        #endregion

        #region 入力項目（派生クラスが上書きする）

        /// <summary>エンティティの内容を入力項目に表示します。</summary>
        public virtual void InitializeFormItemValues<T>(T initEntity)
        {
            // The base implementation only clears the status message, so an override that skips
            // the base call keeps any earlier message.
            this.StatusMessage = string.Empty;
        }

        /// <summary>入力項目の内容をエンティティに取り出します。</summary>
        public virtual void RetrieveFormItemValues<T>(T inputEntity)
        {
        }

        /// <summary>入力項目の内容を検証します。正しければ true。</summary>
        public virtual bool ValidateFormItemValues()
        {
            // ValidateChildren validates the child controls and returns false when any of their
            // validation is cancelled.
            return this.ValidateChildren();
        }

        /// <summary>入力中の項目を確定します。</summary>
        public virtual void FixFormItemValues()
        {
            // Validate validates the control that currently has focus, so a value still being
            // typed is committed before it is read.
            this.Validate();
        }

        /// <summary>入力項目を空にします。</summary>
        public virtual void ClearFormItemValues()
        {
            this.StatusMessage = string.Empty;
        }

        /// <summary>関連するマスターを取得し直した後、入力項目に反映します。</summary>
        public virtual void RefreshRelationalFormItems()
        {
        }

        #endregion

        #region フォーカス

        /// <summary>最初の入力項目にフォーカスを移します。</summary>
        public virtual void FocusFirst()
        {
            // The arguments mean forward, tab stops only, nested controls included and no wrap,
            // starting from no control, so the first tab stop on the form receives focus.
            this.SelectNextControl(null, true, true, true, false);
        }

        /// <summary>前に覚えたフォーカスを戻します（既定は最初の入力項目）。</summary>
        public virtual void SetCurrentFocus()
        {
            this.FocusFirst();
        }

        /// <summary>いまのフォーカスを覚えます。</summary>
        public virtual void GetCurrentFocus()
        {
        }

        /// <summary>入力中の項目を確定し、フォーカスを外します。</summary>
        public void FocusOut()
        {
            // When nothing has focus, there is nothing to validate, so the method does nothing.
            if (this.ActiveControl != null)
            {
                this.Validate();
                // Clearing ActiveControl after Validate means the field is not validated again
                // when focus later leaves it.
                this.ActiveControl = null;
            }
        }

        #endregion

        #region コマンド

        private void BuildCommands()
        {
            // The casts below fetch each menu item by its position, so they rely on the insertion
            // order. For example, the Edit menu fills as 0 New, 1 Previous, 2 Next, 3 separator, 4
            // Undo, 5 separator, 6 to 8 clipboard, 9 separator, 10 Delete, 11 ChangeCode, 12
            // separator and 13 Refresh. Inserting an item earlier shifts every later index.
            this.FileMenu = new ToolStripMenuItem("ファイル(&F)");
            this.EditMenu = new ToolStripMenuItem("編集(&E)");
            this.ViewMenu = new ToolStripMenuItem("表示(&V)");
            this.SettingsMenu = new ToolStripMenuItem("設定(&S)");
            this.MainMenu.Items.AddRange(new ToolStripItem[] { this.FileMenu, this.EditMenu, this.ViewMenu, this.SettingsMenu });

            this.CommandItemSave = this.AddCommand("Save", this.FileMenu, "保存(&S)", Keys.Control | Keys.S, FunctionKey.F12, "保存");
            this.FileItemSave = (ToolStripMenuItem)this.FileMenu.DropDownItems[0];
            this.FileMenu.DropDownItems.Add(new ToolStripSeparator());
            // Close is given Keys.None and FunctionKey.None, so it gets no shortcut and no
            // function-bar entry.
            this.CommandItemClose = this.AddCommand("Close", this.FileMenu, "閉じる(&C)", Keys.None, FunctionKey.None, null);
            this.FileItemClose = (ToolStripMenuItem)this.FileMenu.DropDownItems[2];

            this.CommandItemNew = this.AddCommand("New", this.EditMenu, "新規(&N)", Keys.Control | Keys.N, FunctionKey.F3, "新規");
            this.EditItemNew = (ToolStripMenuItem)this.EditMenu.DropDownItems[0];
            this.CommandItemPrevious = this.AddCommand("Previous", this.EditMenu, "前へ(&B)", Keys.None, FunctionKey.F7, "前へ");
            this.EditItemPrevious = (ToolStripMenuItem)this.EditMenu.DropDownItems[1];
            this.CommandItemNext = this.AddCommand("Next", this.EditMenu, "次へ(&X)", Keys.None, FunctionKey.F8, "次へ");
            this.EditItemNext = (ToolStripMenuItem)this.EditMenu.DropDownItems[2];
            this.EditMenu.DropDownItems.Add(new ToolStripSeparator());
            // The command name is "InputUndo", while the field and menu item say Undo; OnCommand
            // matches the item by reference, not by name.
            this.CommandItemUndo = this.AddCommand("InputUndo", this.EditMenu, "元に戻す(&U)", Keys.Control | Keys.Z, FunctionKey.F9, "元に戻す");
            this.EditItemUndo = (ToolStripMenuItem)this.EditMenu.DropDownItems[4];
            this.EditMenu.DropDownItems.Add(new ToolStripSeparator());
            // The clipboard items carry a CommandItemType, get no function key, and have no branch
            // in OnCommand or OnUpdateCommandUI.
            this.EditItemCut = this.AddClipboardCommand(CommandItemType.Cut, "切り取り(&T)", Keys.Control | Keys.X);
            this.EditItemCopy = this.AddClipboardCommand(CommandItemType.Copy, "コピー(&C)", Keys.Control | Keys.C);
            this.EditItemPaste = this.AddClipboardCommand(CommandItemType.Paste, "貼り付け(&P)", Keys.Control | Keys.V);
            this.EditMenu.DropDownItems.Add(new ToolStripSeparator());
            this.CommandItemDelete = this.AddCommand("Delete", this.EditMenu, "削除(&D)", Keys.None, FunctionKey.F4, "削除");
            this.EditItemDelete = (ToolStripMenuItem)this.EditMenu.DropDownItems[10];
            this.CommandItemChangeCode = this.AddCommand("ChangeCode", this.EditMenu, "コードの変更(&O)...", Keys.None, FunctionKey.F6, "ｺｰﾄﾞ変更");
            this.EditItemChangeCode = (ToolStripMenuItem)this.EditMenu.DropDownItems[11];
            this.EditMenu.DropDownItems.Add(new ToolStripSeparator());
            this.CommandItemRefresh = this.AddCommand("Refresh", this.EditMenu, "最新の情報に更新(&R)", Keys.None, FunctionKey.F5, "最新");
            this.EditItemRefresh = (ToolStripMenuItem)this.EditMenu.DropDownItems[13];

            this.CommandItemActivateList = this.AddCommand("ActivateList", this.ViewMenu, "一覧の表示(&L)", Keys.None, FunctionKey.F10, "一覧");
            this.ViewItemActivateList = (ToolStripMenuItem)this.ViewMenu.DropDownItems[0];

            // The item starts checked and toggles on click, matching the controller's ConfirmSave
            // default of true.
            this.SettingsItemConfirmSave = new ToolStripMenuItem("保存の確認(&C)");
            this.SettingsItemConfirmSave.CheckOnClick = true;
            this.SettingsItemConfirmSave.Checked = true;
            this.SettingsItemConfirmSave.CheckedChanged += (s, e) =>
            {
                // Before a controller is attached there is nowhere to store the setting, so the
                // change stays only on the menu item.
                if (this.Controller != null)
                {
                    this.Controller.SaveSettingsFromForm();
                }
            };
            this.SettingsMenu.DropDownItems.Add(this.SettingsItemConfirmSave);

            // Each button shares the command item of the matching menu entry, so a click on either
            // one raises the same command.
            this.ToolItemSave = this.AddToolItem(this.CommandItemSave, "保存");
            this.ToolBar.Items.Add(new ToolStripSeparator());
            this.ToolItemNew = this.AddToolItem(this.CommandItemNew, "新規");
            this.ToolItemPrevious = this.AddToolItem(this.CommandItemPrevious, "前へ");
            this.ToolItemNext = this.AddToolItem(this.CommandItemNext, "次へ");
            this.ToolItemDelete = this.AddToolItem(this.CommandItemDelete, "削除");
        }

        /// <summary>
        /// Registers the command item and a menu entry, setting ShortcutKeys only when a shortcut
        /// is given. A function-bar entry is added only when key is not FunctionKey.None. The
        /// caller finds the new menu entry as the last item of the menu.
        /// </summary>
        private TormetoCommandItem AddCommand(string name, ToolStripMenuItem menu, string text, Keys shortcut, FunctionKey key, string functionText)
        {
            TormetoCommandItem item = new TormetoCommandItem { CommandName = name };
            this.CommandManager.CommandItems.Add(item);
            ToolStripMenuItem menuItem = new ToolStripMenuItem(text);
            if (shortcut != Keys.None)
            {
                menuItem.ShortcutKeys = shortcut;
            }
            menu.DropDownItems.Add(menuItem);
            this.CommandManager.SetCommandItem(menuItem, item);
            if (key != FunctionKey.None)
            {
                TormetoFunctionCommand function = new TormetoFunctionCommand { FunctionKey = key, Text = functionText };
                this.FunctionBar.Commands.Add(function);
                this.CommandManager.SetCommandItem(function, item);
            }
            return item;
        }

        /// <summary>
        /// Always adds to the Edit menu, so EditMenu must already exist, and ShowShortcutKeys is
        /// set explicitly on these items.
        /// </summary>
        private ToolStripMenuItem AddClipboardCommand(CommandItemType type, string text, Keys shortcut)
        {
            TormetoCommandItem item = new TormetoCommandItem { CommandName = type.ToString(), CommandItemType = type };
            this.CommandManager.CommandItems.Add(item);
            ToolStripMenuItem menuItem = new ToolStripMenuItem(text) { ShortcutKeys = shortcut, ShowShortcutKeys = true };
            this.EditMenu.DropDownItems.Add(menuItem);
            this.CommandManager.SetCommandItem(menuItem, item);
            return menuItem;
        }

        private ToolStripButton AddToolItem(TormetoCommandItem item, string text)
        {
            ToolStripButton button = new ToolStripButton(text) { DisplayStyle = ToolStripItemDisplayStyle.Text };
            this.ToolBar.Items.Add(button);
            this.CommandManager.SetCommandItem(button, item);
            return button;
        }

        /// <summary>コマンドを実行します。</summary>
        protected virtual void OnCommand(TormetoCommandItem commandItem)
        {
            // Without a controller every command is ignored, including Close.
            if (this.Controller == null)
            {
                return;
            }
            // Previous passes -1 and Next passes 1 to MoveNeighbor; whether the move happened is
            // not used here.
            if (commandItem == this.CommandItemSave) this.Controller.Save();
            else if (commandItem == this.CommandItemClose) this.Close();
            else if (commandItem == this.CommandItemNew) this.Controller.New();
            else if (commandItem == this.CommandItemPrevious) this.Controller.MoveNeighbor(-1);
            else if (commandItem == this.CommandItemNext) this.Controller.MoveNeighbor(1);
            else if (commandItem == this.CommandItemUndo) this.Controller.Undo();
            else if (commandItem == this.CommandItemDelete) this.Controller.Erase();
            else if (commandItem == this.CommandItemChangeCode) this.Controller.ChangeCode();
            else if (commandItem == this.CommandItemRefresh) this.OnEditRefresh();
            else if (commandItem == this.CommandItemActivateList) this.Controller.ActivateList();
        }

        /// <summary>コマンドの使用可否を更新します。</summary>
        protected virtual void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            if (this.Controller == null)
            {
                return;
            }
            // Editing is true only in the New or Changed state, so in any other state Save and
            // Undo are disabled. Commands with no branch below, such as New, Close and Refresh,
            // keep whatever Enabled value they already have.
            LabelStateType state = this.LabelState;
            bool editing = state == LabelStateType.New || state == LabelStateType.Changed;
            if (commandItem == this.CommandItemSave || commandItem == this.CommandItemUndo) commandItem.Enabled = editing;
            else if (commandItem == this.CommandItemPrevious || commandItem == this.CommandItemNext) commandItem.Enabled = this.Controller.NeighborRequested != null;
            else if (commandItem == this.CommandItemActivateList) commandItem.Enabled = this.Controller.Owner != null;
            else if (commandItem == this.CommandItemDelete || commandItem == this.CommandItemChangeCode) commandItem.Enabled = this.Controller.HasSelectedEntity;
        }

        /// <summary>最新の情報に更新します。</summary>
        protected virtual void OnEditRefresh()
        {
            // Kept virtual so derived forms can reload their own items around the controller's
            // Refresh.
            if (this.Controller != null)
            {
                this.Controller.Refresh();
            }
        }

        #endregion

        #region 閉じる

        protected override void OnClosing(CancelEventArgs e)
        {
            // The base call runs first so that any Closing handler can cancel. ConfirmDiscard is
            // asked only when the form is visible and the close is not already cancelled, and the
            // close is stopped when it returns false.
            base.OnClosing(e);
            if (!e.Cancel && this.Controller != null && this.Visible && !this.Controller.ConfirmDiscard())
            {
                e.Cancel = true;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close of a modeless form that has an owner is turned into a hide; closes
            // from code, or of a modal form, proceed normally. The hide triggers OnVisibleChanged,
            // so the controller's Closed cleanup still runs.
            base.OnFormClosing(e);
            // 一覧から開いた入力フォームは使い回すため、利用者が閉じたときは隠すだけにする
            if (!e.Cancel && !this.Modal && this.Owner != null && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                this.Owner.Activate();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The cleanup runs each time the form becomes hidden while a controller is set. The
            // state label is then set to None, so a reused form disables Save and Undo until a new
            // state is set.
            if (!this.Visible && this.Controller != null)
            {
                this.Controller.Closed();
                this.SetLabelState(LabelStateType.None);
            }
        }

        #endregion
    }
}
