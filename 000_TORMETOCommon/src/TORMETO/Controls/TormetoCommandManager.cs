using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// コマンドマネージャ。メニュー項目・ツールバー項目・ボタン・ファンクションコマンドを TormetoCommandItem に結び付け、
    /// クリックで Command を、アイドル時に UpdateCommandUI を発生させ、コマンドの状態を結び付いた項目へ反映する。
    /// </summary>
    [ProvideProperty("CommandItem", typeof(Component))]
    public class TormetoCommandManager : Component, IExtenderProvider
    {
        private readonly Dictionary<object, TormetoCommandItem> m_Targets = new Dictionary<object, TormetoCommandItem>();
        private ContainerControl m_Parent;
        private bool m_IdleHooked;
        private bool m_Enabled = true;
        private bool m_InUpdate;

        public TormetoCommandManager()
        {
            CommandItems = new CommandItemCollection(this);
            ClipboardViewer = new ClipboardViewer();
        }

        public TormetoCommandManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>コマンドの一覧</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CommandItemCollection CommandItems { get; private set; }

        /// <summary>クリップボード</summary>
        [Browsable(false)]
        public ClipboardViewer ClipboardViewer { get; private set; }

        /// <summary>コマンドを受けるフォーム</summary>
        public ContainerControl Parent
        {
            get { return m_Parent; }
            set
            {
                m_Parent = value;
                if (m_Parent != null && !m_IdleHooked && !DesignMode)
                {
                    Application.Idle += Application_Idle;
                    m_IdleHooked = true;
                }
            }
        }

        /// <summary>false の間、すべてのコマンドを受け付けない</summary>
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; ApplyAll(); }
        }

        /// <summary>コマンドの実行</summary>
        public event EventHandler<CommandItemEventArgs> Command;

        /// <summary>コマンドの状態更新</summary>
        public event EventHandler<CommandItemEventArgs> UpdateCommandUI;

        bool IExtenderProvider.CanExtend(object extendee)
        {
            return extendee is ToolStripItem || extendee is Control || extendee is TormetoFunctionCommand;
        }

        /// <summary>項目に結び付いたコマンド</summary>
        public TormetoCommandItem GetCommandItem(object target)
        {
            TormetoCommandItem item;
            return target != null && m_Targets.TryGetValue(target, out item) ? item : null;
        }

        /// <summary>項目をコマンドに結び付ける（null で外す）</summary>
        public void SetCommandItem(object target, TormetoCommandItem item)
        {
            if (target == null)
            {
                return;
            }
            bool known = m_Targets.ContainsKey(target);
            if (item == null)
            {
                m_Targets.Remove(target);
            }
            else
            {
                m_Targets[target] = item;
                if (!CommandItems.Contains(item))
                {
                    CommandItems.Add(item);
                }
            }
            if (!known && item != null)
            {
                if (target is ToolStripMenuItem menu)
                {
                    menu.Click += Target_Click;
                    menu.DropDownOpening += Menu_DropDownOpening;
                }
                else if (target is ToolStripItem toolItem)
                {
                    toolItem.Click += Target_Click;
                }
                else if (target is TormetoFunctionCommand function)
                {
                    function.Click += Target_Click;
                }
                else if (target is Control control)
                {
                    control.Click += Target_Click;
                }
            }
            if (item != null)
            {
                Apply(target, item);
            }
        }

        /// <summary>コマンドを実行する</summary>
        public void Execute(TormetoCommandItem item)
        {
            if (item == null)
            {
                return;
            }
            UpdateItem(item);
            if (!m_Enabled || !item.Enabled || !item.Visible)
            {
                return;
            }
            CommandItemEventArgs e = new CommandItemEventArgs(item);
            item.OnCommand(e);
            if (!e.Handled)
            {
                Command?.Invoke(this, e);
            }
            if (!e.Handled)
            {
                DoDefaultCommand(item);
            }
        }

        /// <summary>すべてのコマンドの状態を更新する</summary>
        public void UpdateCommands()
        {
            if (m_InUpdate)
            {
                return;
            }
            m_InUpdate = true;
            try
            {
                foreach (TormetoCommandItem item in CommandItems)
                {
                    UpdateItem(item);
                }
                ApplyAll();
            }
            finally
            {
                m_InUpdate = false;
            }
        }

        private void UpdateItem(TormetoCommandItem item)
        {
            TextBoxBase text = ActiveTextBox();
            switch (item.CommandItemType)
            {
                case CommandItemType.Cut:
                    item.Enabled = text != null && !text.ReadOnly && text.SelectionLength > 0;
                    break;
                case CommandItemType.Copy:
                    item.Enabled = text != null && text.SelectionLength > 0;
                    break;
                case CommandItemType.Paste:
                    item.Enabled = text != null && !text.ReadOnly && ClipboardViewer.HasText;
                    break;
            }
            CommandItemEventArgs e = new CommandItemEventArgs(item);
            item.OnUpdateCommandUI(e);
            UpdateCommandUI?.Invoke(this, e);
        }

        private void DoDefaultCommand(TormetoCommandItem item)
        {
            TextBoxBase text = ActiveTextBox();
            if (text == null)
            {
                return;
            }
            switch (item.CommandItemType)
            {
                case CommandItemType.Cut: text.Cut(); break;
                case CommandItemType.Copy: text.Copy(); break;
                case CommandItemType.Paste: text.Paste(); break;
            }
        }

        private TextBoxBase ActiveTextBox()
        {
            Control c = m_Parent;
            while (c is ContainerControl cc && cc.ActiveControl != null)
            {
                c = cc.ActiveControl;
            }
            return c as TextBoxBase;
        }

        private void ApplyAll()
        {
            foreach (KeyValuePair<object, TormetoCommandItem> pair in new List<KeyValuePair<object, TormetoCommandItem>>(m_Targets))
            {
                Apply(pair.Key, pair.Value);
            }
        }

        private void Apply(object target, TormetoCommandItem item)
        {
            bool enabled = m_Enabled && item.Enabled;
            if (target is ToolStripItem toolItem)
            {
                if (toolItem.Enabled != enabled) toolItem.Enabled = enabled;
                if (toolItem.Available != item.Visible) toolItem.Available = item.Visible;
                if (toolItem is ToolStripMenuItem menu && menu.Checked != item.Checked) menu.Checked = item.Checked;
                if (toolItem is ToolStripButton button && button.Checked != item.Checked) button.Checked = item.Checked;
            }
            else if (target is TormetoFunctionCommand function)
            {
                if (function.Enabled != enabled) function.Enabled = enabled;
                if (function.Visible != item.Visible) function.Visible = item.Visible;
            }
            else if (target is Control control)
            {
                if (control.Enabled != enabled) control.Enabled = enabled;
                if (control.Visible != item.Visible && control.Parent != null && control.Parent.Visible) control.Visible = item.Visible;
                if (control is CheckBox check && check.Checked != item.Checked) check.Checked = item.Checked;
            }
        }

        /// <summary>コマンドの状態が変わったら結び付いた項目へ反映する（UpdateCommands の中では、すべての更新のあとに ApplyAll で反映する）</summary>
        private void Item_StateChanged(object sender, EventArgs e)
        {
            if (m_InUpdate)
            {
                return;
            }
            foreach (KeyValuePair<object, TormetoCommandItem> pair in new List<KeyValuePair<object, TormetoCommandItem>>(m_Targets))
            {
                if (pair.Value == sender)
                {
                    Apply(pair.Key, pair.Value);
                }
            }
        }

        private void Target_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem menu && menu.HasDropDownItems)
            {
                return;
            }
            Execute(GetCommandItem(sender));
        }

        private void Menu_DropDownOpening(object sender, EventArgs e)
        {
            UpdateCommands();
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            if (m_Parent == null || m_Parent.IsDisposed)
            {
                return;
            }
            Form form = m_Parent as Form ?? m_Parent.FindForm();
            if (form != null && !form.Visible)
            {
                return;
            }
            UpdateCommands();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_IdleHooked)
            {
                Application.Idle -= Application_Idle;
                m_IdleHooked = false;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コマンドの一覧
        /// </summary>
        public class CommandItemCollection : Collection<TormetoCommandItem>
        {
            private readonly TormetoCommandManager m_Owner;

            internal CommandItemCollection(TormetoCommandManager owner)
            {
                m_Owner = owner;
            }

            /// <summary>条件に合う最初のコマンド（ないときは null）</summary>
            public TormetoCommandItem Find(Predicate<TormetoCommandItem> match)
            {
                foreach (TormetoCommandItem item in this)
                {
                    if (match(item))
                    {
                        return item;
                    }
                }
                return null;
            }

            public void ForEach(Action<TormetoCommandItem> action)
            {
                foreach (TormetoCommandItem item in this)
                {
                    action(item);
                }
            }

            public void AddRange(TormetoCommandItem[] items)
            {
                foreach (TormetoCommandItem item in items)
                {
                    Add(item);
                }
            }

            protected override void InsertItem(int index, TormetoCommandItem item)
            {
                item.Manager = m_Owner;
                item.StateChanged -= m_Owner.Item_StateChanged;
                item.StateChanged += m_Owner.Item_StateChanged;
                base.InsertItem(index, item);
            }
        }
    }
}
