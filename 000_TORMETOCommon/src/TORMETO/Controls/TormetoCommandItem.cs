/*
 * Represents one command with enabled, visible and checked state. Each state change raises
 * StateChanged, and running the command raises Command. When the item belongs to a
 * TormetoCommandManager, PerformCommand hands it to the manager's Execute instead of raising
 * Command itself.
 */
using System;
using System.ComponentModel;

namespace TORMETO.Controls
{
    /// <summary>
    /// コマンド。メニュー・ツールバー・ファンクションキーは TormetoCommandManager.SetCommandItem でこれに結び付く。
    /// </summary>
    [ToolboxItem(false)]
    public class TormetoCommandItem : Component
    {
        private bool m_Enabled = true;
        private bool m_Visible = true;
        private bool m_Checked;

        public TormetoCommandItem()
        {
            // Starts empty, so ToString does not return null for a new item.
            CommandName = string.Empty;
        }

        /// <summary>コマンド名</summary>
        public string CommandName { get; set; }

        /// <summary>コマンド ID</summary>
        public int CommandId { get; set; }

        /// <summary>コマンドの種類</summary>
        [DefaultValue(CommandItemType.FormCommand)]
        public CommandItemType CommandItemType { get; set; }

        /// <summary>属するコマンドマネージャ</summary>
        [Browsable(false)]
        public TormetoCommandManager Manager { get; internal set; }

        [DefaultValue(true)]
        public bool Enabled
        {
            get { return m_Enabled; }
            // Raises StateChanged only when the value really changes; setting the same value
            // raises nothing.
            set { if (m_Enabled != value) { m_Enabled = value; OnStateChanged(); } }
        }

        [DefaultValue(true)]
        public bool Visible
        {
            get { return m_Visible; }
            // Same change-only rule as Enabled.
            set { if (m_Visible != value) { m_Visible = value; OnStateChanged(); } }
        }

        [DefaultValue(false)]
        public bool Checked
        {
            get { return m_Checked; }
            // Same change-only rule as Enabled.
            set { if (m_Checked != value) { m_Checked = value; OnStateChanged(); } }
        }

        /// <summary>コマンドの実行</summary>
        public event EventHandler<CommandItemEventArgs> Command;

        /// <summary>コマンドの状態更新</summary>
        public event EventHandler<CommandItemEventArgs> UpdateCommandUI;

        /// <summary>状態が変わった</summary>
        public event EventHandler StateChanged;

        /// <summary>コマンドを実行する（無効なら何もしない）</summary>
        public void PerformCommand()
        {
            // With a manager, the manager decides what happens. Without one, Command is raised
            // only while Enabled, with event args built from this item.
            if (Manager != null)
            {
                Manager.Execute(this);
            }
            else if (Enabled)
            {
                OnCommand(new CommandItemEventArgs(this));
            }
        }

        /// <summary>コマンドを実行する（PerformCommand と同じ）</summary>
        public void Execute()
        {
            // Only delegates to PerformCommand.
            PerformCommand();
        }

        protected internal virtual void OnCommand(CommandItemEventArgs e)
        {
            Command?.Invoke(this, e);
        }

        protected internal virtual void OnUpdateCommandUI(CommandItemEventArgs e)
        {
            UpdateCommandUI?.Invoke(this, e);
        }

        protected virtual void OnStateChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString()
        {
            return CommandName;
        }
    }
}
