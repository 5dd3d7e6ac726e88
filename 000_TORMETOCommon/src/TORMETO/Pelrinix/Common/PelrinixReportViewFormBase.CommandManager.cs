/*
 * Sends the view form's commands through one TormetoCommandManager that is created on first use.
 * Its Command event goes to OnCommand, which dispatches zoom, next, previous and the two
 * cursor-direction items. Its UpdateCommandUI event goes to OnUpdateCommandUI, which sets the
 * enabled or checked state. The "前" and "次" elements (function key, toolbar button, edit menu item
 * and context menu item) are created and bound only the first time their property is read, so
 * reading a property is what adds that element to the form. The enable and visible properties set
 * values on the command items, or on the F9, F10 and F2 commands and their toolbar items.
 */
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 照会画面のコマンド（拡大、前・次）をコマンドマネージャーで扱います。ファンクションキー・ツールバー・編集メニュー・
    /// 右クリックメニューの「前」「次」は、画面が使うときに作られます。
    /// </summary>
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>
        /// Left null until the CommandManager property is first read.
        /// </summary>
        private TormetoCommandManager m_CommandManager;
        private readonly TormetoCommandItem m_CommandZoom = new TormetoCommandItem() { CommandName = "EditZoom" };
        private readonly TormetoCommandItem m_CommandNext = new TormetoCommandItem() { CommandName = "EditNext" };
        private readonly TormetoCommandItem m_CommandPrevious = new TormetoCommandItem() { CommandName = "EditPrevious" };
        private TormetoFunctionCommand m_FunctionNext;
        private TormetoFunctionCommand m_FunctionPrevious;
        private ToolStripButton m_ToolItemNext;
        private ToolStripButton m_ToolItemPrevious;
        private ToolStripMenuItem m_EditItemNext;
        private ToolStripMenuItem m_EditItemPrevious;
        private ToolStripMenuItem m_ContextNext;
        private ToolStripMenuItem m_ContextPrevious;

        /// <summary>画面のコマンド（実行は OnCommand、状態の更新は OnUpdateCommandUI へ）</summary>
        protected TormetoCommandManager CommandManager
        {
            get
            {
                if (this.m_CommandManager == null)
                {
                    // Creation happens only while the field is null, so the parent is set and both
                    // handlers are attached exactly once.
                    this.m_CommandManager = new TormetoCommandManager();
                    this.m_CommandManager.Parent = this;
                    this.m_CommandManager.Command += (sender, e) => this.OnCommand(e.CommandItem);
                    this.m_CommandManager.UpdateCommandUI += (sender, e) => this.OnUpdateCommandUI(e.CommandItem);
                }
                return this.m_CommandManager;
            }
        }

        /// <summary>「前」のファンクションキー（F3）</summary>
        protected TormetoFunctionCommand FunctionPrevious
        {
            // The first read creates the F3 command, adds it to the function bar and binds it to
            // the previous item; later reads return the same command. A form that never reads this
            // property gets no F3 "前" key.
            get { return this.m_FunctionPrevious ?? (this.m_FunctionPrevious = this.AddFunction(FunctionKey.F3, "前", this.m_CommandPrevious)); }
        }

        /// <summary>「次」のファンクションキー（F4）</summary>
        protected TormetoFunctionCommand FunctionNext
        {
            get { return this.m_FunctionNext ?? (this.m_FunctionNext = this.AddFunction(FunctionKey.F4, "次", this.m_CommandNext)); }
        }

        /// <summary>ツールバーの「前」</summary>
        protected ToolStripButton ToolItemPrevious
        {
            // The button is named so it can be found later; the value returned by AddToolItem is
            // cast back to ToolStripButton before binding.
            get { return this.m_ToolItemPrevious ?? (this.m_ToolItemPrevious = this.Bind((ToolStripButton)this.AddToolItem(new ToolStripButton("前") { Name = "ToolItemPrevious" }), this.m_CommandPrevious)); }
        }

        /// <summary>ツールバーの「次」</summary>
        protected ToolStripButton ToolItemNext
        {
            get { return this.m_ToolItemNext ?? (this.m_ToolItemNext = this.Bind((ToolStripButton)this.AddToolItem(new ToolStripButton("次") { Name = "ToolItemNext" }), this.m_CommandNext)); }
        }

        /// <summary>編集メニューの「前」</summary>
        protected ToolStripMenuItem EditItemPrevious
        {
            // The edit menu and context menu items follow the same pattern: they are created,
            // bound to the command item and stored on the first read only.
            get { return this.m_EditItemPrevious ?? (this.m_EditItemPrevious = this.Bind(this.AddEditItem("前", "EditItemPrevious"), this.m_CommandPrevious)); }
        }

        /// <summary>編集メニューの「次」</summary>
        protected ToolStripMenuItem EditItemNext
        {
            get { return this.m_EditItemNext ?? (this.m_EditItemNext = this.Bind(this.AddEditItem("次", "EditItemNext"), this.m_CommandNext)); }
        }

        /// <summary>表の右クリックメニューの「前」</summary>
        protected ToolStripMenuItem ContextPrevious
        {
            get { return this.m_ContextPrevious ?? (this.m_ContextPrevious = this.Bind(this.AddContextItem("前", "ContextPrevious"), this.m_CommandPrevious)); }
        }

        /// <summary>表の右クリックメニューの「次」</summary>
        protected ToolStripMenuItem ContextNext
        {
            get { return this.m_ContextNext ?? (this.m_ContextNext = this.Bind(this.AddContextItem("次", "ContextNext"), this.m_CommandNext)); }
        }

        /// <summary>表で Enter を押したとき縦に進む（設定メニュー）</summary>
        protected readonly TormetoCommandItem CommandCursorMoveStateV = new TormetoCommandItem() { CommandName = "CursorMoveStateV" };

        /// <summary>表で Enter を押したとき横に進む（設定メニュー）</summary>
        protected readonly TormetoCommandItem CommandCursorMoveStateH = new TormetoCommandItem() { CommandName = "CursorMoveStateH" };

        /// <summary>前・次を使う画面なら true</summary>
        public bool MovePreviousNextSupport
        {
            // The setter changes both items, and the getter reads only the next item.
            get { return this.m_CommandNext.Visible; }
            set { this.m_CommandNext.Visible = value; this.m_CommandPrevious.Visible = value; }
        }

        /// <summary>前・次を今使えるなら true</summary>
        public bool MovePreviousNextEnabled
        {
            get { return this.m_CommandNext.Enabled; }
            set { this.m_CommandNext.Enabled = value; this.m_CommandPrevious.Enabled = value; }
        }

        /// <summary>印刷・PDF（F9・F10 とツールバーの同じ項目）を今使えるなら true</summary>
        public bool PrintEnabled
        {
            // F9 and F10 are treated as print and PDF; Find returns null if either key is missing
            // from the bar, and reading or setting Enabled then throws.
            get { return this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F9).Enabled; }
            set
            {
                this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F9).Enabled = value;
                this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F10).Enabled = value;
                // The toolbar items are changed only when a toolbar exists, and the toolbar must
                // then contain items named "ToolItemPrint" and "ToolItemPdf".
                if (this.m_ToolBar != null)
                {
                    this.m_ToolBar.Items["ToolItemPrint"].Enabled = value;
                    this.m_ToolBar.Items["ToolItemPdf"].Enabled = value;
                }
            }
        }

        /// <summary>条件（F2）を今使えるなら true</summary>
        public bool ConditionEnabled
        {
            get { return this.FunctionCondition.Enabled; }
            set { this.FunctionCondition.Enabled = value; }
        }

        /// <summary>コマンドを実行します（拡大・前・次・カーソル移動。画面は自分のコマンドを扱い、ほかはここへ渡します）。</summary>
        protected virtual void OnCommand(TormetoCommandItem commandItem)
        {
            // Both cursor items are handled in one branch, which sets the direction on ViewMain
            // according to which item it is.
            if (commandItem == this.CommandCursorMoveStateV || commandItem == this.CommandCursorMoveStateH)
            {
                this.PelrinixInquiryTable.ViewMain.InputDirection = commandItem == this.CommandCursorMoveStateV ? InputDirection.Vertical : InputDirection.Horizontal;
            }
            else if (commandItem == this.m_CommandZoom)
            {
                this.OnEditZoom();
            }
            else if (commandItem == this.m_CommandNext)
            {
                this.OnEditNext();
            }
            else if (commandItem == this.m_CommandPrevious)
            {
                this.OnEditPrevious();
            }
        }

        /// <summary>コマンドの状態を更新します（拡大は行を選んでいるときだけ使えます）。</summary>
        protected virtual void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            if (commandItem == this.m_CommandZoom)
            {
                // Zoom is enabled or disabled by GetZoomEnabled each time the command state is
                // refreshed.
                commandItem.Enabled = this.GetZoomEnabled();
            }
            else if (commandItem == this.CommandCursorMoveStateV)
            {
                // Each cursor item is checked only when it matches ViewMain's current direction,
                // so at most one of the two is checked.
                commandItem.Checked = this.PelrinixInquiryTable.ViewMain.InputDirection == InputDirection.Vertical;
            }
            else if (commandItem == this.CommandCursorMoveStateH)
            {
                commandItem.Checked = this.PelrinixInquiryTable.ViewMain.InputDirection == InputDirection.Horizontal;
            }
        }

        /// <summary>拡大：選んだ行の元の伝票などを開きます。</summary>
        protected virtual void OnEditZoom()
        {
            // The check is repeated before running, so a zoom request while GetZoomEnabled is
            // false does nothing; SelectedArea.Y is passed as the row to open.
            if (this.GetZoomEnabled())
            {
                this.ExecuteZoom(this.PelrinixInquiryTable.ViewMain.SelectedArea.Y);
            }
        }

        /// <summary>次（次の得意先・商品など）を表示します。前・次を使う画面が替えます。</summary>
        protected virtual void OnEditNext()
        {
        }

        /// <summary>前（前の得意先・商品など）を表示します。前・次を使う画面が替えます。</summary>
        protected virtual void OnEditPrevious()
        {
        }

        /// <summary>表の表示を消します（条件が変わって表示が古くなったとき、コントローラーから）。</summary>
        internal void ClearDisplay()
        {
            // Passing false keeps the columns as they are and clears only the rows, totals, tree
            // and count.
            this.ClearView(false);
        }

        private TormetoFunctionCommand AddFunction(FunctionKey key, string text, TormetoCommandItem item)
        {
            TormetoFunctionCommand command = new TormetoFunctionCommand() { FunctionKey = key, Text = text };
            this.FunctionBar.Commands.Add(command);
            // Binding sends a click on the key through the manager's Command event to OnCommand,
            // where this command item is matched.
            this.CommandManager.SetCommandItem(command, item);
            return command;
        }

        /// <summary>
        /// Generic so that the caller gets back the specific ToolStripItem type and can store it
        /// without a cast.
        /// </summary>
        private T Bind<T>(T target, TormetoCommandItem item) where T : ToolStripItem
        {
            this.CommandManager.SetCommandItem(target, item);
            return target;
        }
    }
}
