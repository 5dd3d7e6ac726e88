using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ファンクションバー。F1～F12 の枠に、いま押されている修飾キーのコマンドを表示し、
    /// 枠のクリックまたはフォーム上でのキー押下でコマンドを実行する。
    /// </summary>
    public class TormetoFunctionBar : Control
    {
        private const int KeyCount = 12;
        private Form m_Form;
        private FunctionModifierKeys m_ShownModifiers;

        public TormetoFunctionBar()
        {
            Commands = new FunctionCommandCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        /// <summary>コマンドの一覧</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FunctionCommandCollection Commands { get; private set; }

        protected override Size DefaultSize
        {
            get { return new Size(800, 24); }
        }

        /// <summary>キーと修飾キーに当たるコマンド</summary>
        public TormetoFunctionCommand FindCommand(FunctionKey key, FunctionModifierKeys modifiers)
        {
            TormetoFunctionCommand found = null;
            foreach (TormetoFunctionCommand command in Commands)
            {
                if (command.FunctionKey == key && command.ModifierKeys == modifiers && command.Visible
                    && (found == null || (command.Enabled && !found.Enabled) || (command.Enabled == found.Enabled && command.ZOrder < found.ZOrder)))
                {
                    found = command;
                }
            }
            return found;
        }

        /// <summary>キー押下を処理する（処理したら true）</summary>
        public bool ProcessFunctionKey(Keys keyData)
        {
            Keys code = keyData & Keys.KeyCode;
            if (code < Keys.F1 || code > Keys.F12 || !Enabled)
            {
                return false;
            }
            TormetoFunctionCommand command = FindCommand((FunctionKey)code, (FunctionModifierKeys)(keyData & Keys.Modifiers));
            if (command == null)
            {
                return false;
            }
            command.PerformClick();
            return true;
        }

        private Rectangle SlotBounds(int index)
        {
            int width = ClientSize.Width / KeyCount;
            return new Rectangle(index * width + 1, 1, width - 2, ClientSize.Height - 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            m_ShownModifiers = (FunctionModifierKeys)(Control.ModifierKeys & Keys.Modifiers);
            for (int i = 0; i < KeyCount; i++)
            {
                Rectangle r = SlotBounds(i);
                TormetoFunctionCommand command = FindCommand((FunctionKey)(Keys.F1 + i), m_ShownModifiers);
                bool enabled = Enabled && command != null && command.Enabled;
                Color back = command != null && command.EmphasisVisible ? Color.LightYellow : SystemColors.Control;
                using (Brush b = new SolidBrush(back))
                {
                    e.Graphics.FillRectangle(b, r);
                }
                ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.RaisedInner);
                string caption = "F" + (i + 1) + (command != null ? " " + command.Text : string.Empty);
                TextRenderer.DrawText(e.Graphics, caption, Font, r, enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            for (int i = 0; i < KeyCount; i++)
            {
                if (SlotBounds(i).Contains(e.Location))
                {
                    TormetoFunctionCommand command = FindCommand((FunctionKey)(Keys.F1 + i), (FunctionModifierKeys)(Control.ModifierKeys & Keys.Modifiers));
                    if (command != null && Enabled)
                    {
                        command.PerformClick();
                    }
                    return;
                }
            }
        }

        private readonly ToolTip m_ToolTip = new ToolTip();
        private TormetoFunctionCommand m_TipCommand;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TormetoFunctionCommand command = null;
            for (int i = 0; i < KeyCount; i++)
            {
                if (SlotBounds(i).Contains(e.Location))
                {
                    command = FindCommand((FunctionKey)(Keys.F1 + i), (FunctionModifierKeys)(Control.ModifierKeys & Keys.Modifiers));
                }
            }
            if (command != m_TipCommand)
            {
                m_TipCommand = command;
                m_ToolTip.SetToolTip(this, command == null ? null : command.ToolTipText);
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            HookForm();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        private void HookForm()
        {
            Form form = FindForm();
            if (form == m_Form)
            {
                return;
            }
            if (m_Form != null)
            {
                m_Form.KeyDown -= Form_KeyDown;
                m_Form.KeyUp -= Form_KeyUp;
            }
            m_Form = form;
            if (m_Form != null)
            {
                m_Form.KeyPreview = true;
                m_Form.KeyDown += Form_KeyDown;
                m_Form.KeyUp += Form_KeyUp;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Handled && ProcessFunctionKey(e.KeyData))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            RefreshModifiers();
        }

        private void Form_KeyUp(object sender, KeyEventArgs e)
        {
            RefreshModifiers();
        }

        private void RefreshModifiers()
        {
            if ((FunctionModifierKeys)(Control.ModifierKeys & Keys.Modifiers) != m_ShownModifiers)
            {
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Form != null)
            {
                m_Form.KeyDown -= Form_KeyDown;
                m_Form.KeyUp -= Form_KeyUp;
                m_Form = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ファンクションコマンドの一覧
        /// </summary>
        public class FunctionCommandCollection : Collection<TormetoFunctionCommand>
        {
            private readonly TormetoFunctionBar m_Owner;

            internal FunctionCommandCollection(TormetoFunctionBar owner)
            {
                m_Owner = owner;
            }

            public TormetoFunctionCommand Find(Predicate<TormetoFunctionCommand> match)
            {
                foreach (TormetoFunctionCommand command in this)
                {
                    if (match(command)) return command;
                }
                return null;
            }

            public void AddRange(TormetoFunctionCommand[] commands)
            {
                foreach (TormetoFunctionCommand command in commands)
                {
                    Add(command);
                }
            }

            protected override void InsertItem(int index, TormetoFunctionCommand item)
            {
                base.InsertItem(index, item);
                item.Changed += Item_Changed;
                m_Owner.Invalidate();
            }

            protected override void RemoveItem(int index)
            {
                this[index].Changed -= Item_Changed;
                base.RemoveItem(index);
                m_Owner.Invalidate();
            }

            private void Item_Changed(object sender, EventArgs e)
            {
                m_Owner.Invalidate();
            }
        }
    }
}
