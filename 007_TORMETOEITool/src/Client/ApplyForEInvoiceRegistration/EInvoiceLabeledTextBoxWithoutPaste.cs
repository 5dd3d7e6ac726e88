/*
 * Extends the labeled text box so that its inner text box ignores paste. When the control's handle
 * is created, a NativeWindow is attached to the first TextBox among its children. That window
 * drops every WM_PASTE message before the box sees it, while typing is unaffected.
 */
using TORMETO.Controls;
using System;
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// 貼り付けできないテキストボックス付きラベル
    /// </summary>
    public partial class EInvoiceLabeledTextBoxWithoutPaste : TormetoLabeledTextBox
    {
        public EInvoiceLabeledTextBoxWithoutPaste()
        {
            InitializeComponent();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Runs before the base call so the hook is subscribed when base.OnHandleCreated raises
            // HandleCreated and attaches it.
            this.InitializeNativeWindow();
            base.OnHandleCreated(e);
        }

        private WMPasteHookWindow m_Window;

        private void InitializeNativeWindow()
        {
            Control textBox = null;
            // Only the first child that is a TextBox is hooked; if there is none, pasting is left
            // as it is.
            foreach (Control ctrl in base.Controls)
            {
                if (ctrl is TextBox)
                {
                    textBox = ctrl;
                    break;
                }
            }

            if (textBox != null)
            {
                // A later handle creation replaces this field with a new hook.
                m_Window = new WMPasteHookWindow(this, textBox.Handle);
            }
        }

        #region [WndProc]
        private class WMPasteHookWindow : NativeWindow
        {
            private IntPtr m_Target;
            private EInvoiceLabeledTextBoxWithoutPaste m_Parent;
            public WMPasteHookWindow(EInvoiceLabeledTextBoxWithoutPaste parent, IntPtr target)
            {
                this.m_Target = target;
                this.m_Parent = parent;

                // Attaches when the parent's handle is created and detaches, unsubscribing, when it
                // is destroyed; a recreated handle gets a new hook from OnHandleCreated.
                this.m_Parent.HandleCreated += new System.EventHandler(m_Parent_HandleCreated);
                this.m_Parent.HandleDestroyed += new System.EventHandler(m_Parent_HandleDestroyed);
            }

            void m_Parent_HandleDestroyed(object sender, System.EventArgs e)
            {
                // After releasing, both handlers are removed, so this hook is never reattached.
                this.ReleaseHandle();
                this.m_Parent.HandleCreated -= new System.EventHandler(m_Parent_HandleCreated);
                this.m_Parent.HandleDestroyed -= new System.EventHandler(m_Parent_HandleDestroyed);
            }

            void m_Parent_HandleCreated(object sender, System.EventArgs e)
            {
                this.AssignHandle(this.m_Target);
            }

            protected override void WndProc(ref Message m)
            {
                int msg = m.Msg;
                // Returning without calling base drops the paste whatever the clipboard holds.
                if (msg == 0x0302) //WM_PASTE
                {
                    return;
                }

                base.WndProc(ref m);
            }
        }
        #endregion
    }
}
