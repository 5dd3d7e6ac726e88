/*
 * Runs a callback on a background thread while a modal dialog shows a message, an optional
 * progress bar and a cancel button. OnShown creates a fresh WaitContext and starts the thread. The
 * work reports through the context, whose setters call UpdateProgress, and it reads Cancel, which
 * the cancel button and user close attempts set. A UI timer polls the thread, and once it ends,
 * Finish sets DialogResult, which closes the dialog. OnFormClosed then shows any error left on the
 * context, and a callback exception is kept in Exception for the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// 待機ダイアログ。表示すると Callback を別スレッドで実行し、終わると閉じる。
    /// キャンセルで WaitContext.Cancel を立てる。処理の例外は閉じた後に Exception で受け取れる。
    /// </summary>
    public class WaitDialog : Form
    {
        private readonly Label m_MessageLabel = new Label();
        private readonly ProgressBar m_ProgressBar = new ProgressBar();
        private readonly Button m_CancelButton = new Button();
        private WaitContext m_Context;
        private Thread m_Thread;

        public WaitDialog()
        {
            Text = "処理中";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            m_MessageLabel.SetBounds(12, 12, 336, 24);
            m_MessageLabel.Text = "しばらくお待ちください...";
            m_ProgressBar.SetBounds(12, 40, 336, 18);
            m_ProgressBar.Visible = false;
            m_CancelButton.SetBounds(260, 72, 88, 26);
            m_CancelButton.Text = "キャンセル";
            // Pressing the button sets Cancel and disables the button, so only one cancel request
            // can be made. The work still has to notice the flag.
            m_CancelButton.Click += (s, e) =>
            {
                if (m_Context != null)
                {
                    m_Context.Cancel = true;
                }
                m_CancelButton.Enabled = false;
            };
            Controls.AddRange(new Control[] { m_MessageLabel, m_ProgressBar, m_CancelButton });
        }

        public WaitDialog(object methodType, object executeState, ExecuteCallback callback)
            : this()
        {
            Tag = methodType;
            ExecuteState = executeState;
            Callback = callback;
        }

        public WaitDialog(IWin32Window parent, object methodType, object executeState, ExecuteCallback callback)
            : this(methodType, executeState, callback)
        {
            Parent2 = parent;
        }

        private IWin32Window Parent2 { get; set; }

        /// <summary>実行する処理</summary>
        [Browsable(false)]
        public ExecuteCallback Callback { get; set; }

        /// <summary>処理に渡す状態</summary>
        [Browsable(false)]
        public object ExecuteState { get; set; }

        /// <summary>進捗バーを表示する</summary>
        [DefaultValue(false)]
        public bool ProgressBarVisible
        {
            get { return m_ProgressBar.Visible; }
            set { m_ProgressBar.Visible = value; }
        }

        [DefaultValue(ProgressBarStyle.Blocks)]
        public ProgressBarStyle ProgressBarStyle
        {
            get { return m_ProgressBar.Style; }
            set { m_ProgressBar.Style = value; }
        }

        /// <summary>キャンセルできる</summary>
        [DefaultValue(true)]
        public bool CancelEnabled
        {
            get { return m_CancelButton.Enabled; }
            // False also hides the button, so the dialog offers no way to cancel.
            set { m_CancelButton.Enabled = value; m_CancelButton.Visible = value; }
        }

        /// <summary>表示するメッセージ</summary>
        public string StatusMessage
        {
            get { return m_MessageLabel.Text; }
            set { m_MessageLabel.Text = value; }
        }

        /// <summary>メッセージの見出し</summary>
        public string MessageCaption { get; set; } = string.Empty;

        /// <summary>キャンセルされたか</summary>
        public bool Canceled
        {
            // Returns false before the first showing, because no context exists yet.
            get { return m_Context != null && m_Context.Cancel; }
        }

        /// <summary>処理で起きた例外（なければ null）</summary>
        public Exception Exception { get; private set; }

        /// <summary>最後の処理の状態</summary>
        public WaitContext Context
        {
            get { return m_Context; }
        }

        /// <summary>親を指定して表示する（生成時に親を渡したときはその親）</summary>
        public DialogResult ShowDialogWithParent()
        {
            return Parent2 == null ? ShowDialog() : ShowDialog(Parent2);
        }

        internal void UpdateProgress(WaitContext context)
        {
            // This is called from the worker thread. BeginInvoke would throw without a window
            // handle, so updates that arrive too early or too late are dropped.
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }
            // The delegate reads the context when it runs on the UI thread, so several quick
            // updates show the latest values.
            BeginInvoke((MethodInvoker)delegate
            {
                // Progress is applied only with a positive maximum and is clamped into range. A
                // value of 120 with a maximum of 100 shows 100, and -5 shows 0.
                if (context.MaximumProgressValue > 0)
                {
                    m_ProgressBar.Maximum = context.MaximumProgressValue;
                    m_ProgressBar.Value = Math.Max(0, Math.Min(context.ProgressValue, context.MaximumProgressValue));
                }
                // A null message leaves the current label text unchanged.
                if (context.Message != null)
                {
                    m_MessageLabel.Text = context.Message;
                }
            });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Each showing gets a new context and clears the previous exception.
            m_Context = new WaitContext(this);
            Exception = null;
            if (Callback == null)
            {
                // With no callback, the dialog closes at once with OK.
                DialogResult = DialogResult.OK;
                return;
            }
            m_Thread = new Thread(Run);
            // The thread is a background thread, so a running callback does not keep the process
            // alive. The cultures are copied so that formatting in the callback matches the UI
            // thread.
            m_Thread.IsBackground = true;
            m_Thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            m_Thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            m_Thread.Start();
            // 終わりは画面のスレッドで見ます（別スレッドからの BeginInvoke は、ハンドルを作り直している間だと届きません）
            var finishTimer = new System.Windows.Forms.Timer { Interval = 50 };
            finishTimer.Tick += (s, args) =>
            {
                // Polling every 50 ms runs Finish on the UI thread shortly after the callback
                // returns, whether it ends normally or by exception.
                if (!m_Thread.IsAlive)
                {
                    finishTimer.Stop();
                    finishTimer.Dispose();
                    Finish();
                }
            };
            finishTimer.Start();
        }

        private void Run()
        {
            try
            {
                Callback(m_Context, ExecuteState);
            }
            catch (Exception ex)
            {
                // The exception is caught so a failing callback does not end the process. The
                // dialog still closes through Finish, with OK unless Cancel was set.
                Exception = ex;
            }
        }

        private void Finish()
        {
            // Setting DialogResult on a modal form closes it. Cancel is returned only if the work
            // or the user set the flag.
            DialogResult = m_Context.Cancel ? DialogResult.Cancel : DialogResult.OK;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 処理が終わるまでは閉じない
            if (m_Thread != null && m_Thread.IsAlive && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                if (m_Context != null)
                {
                    m_Context.Cancel = true;
                }
                return;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The message is shown after the dialog is gone, owned by the Owner form, with the
            // icon the work chose.
            if (m_Context != null && !string.IsNullOrEmpty(m_Context.ErrorMessage))
            {
                TormetoMessageBox.Show(Owner, m_Context.ErrorMessage, m_Context.ErrorCaption, MessageBoxButtons.OK, m_Context.ErrorIcon);
            }
        }
    }
}
