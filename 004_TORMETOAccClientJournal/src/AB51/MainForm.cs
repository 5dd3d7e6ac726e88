/*
 * Shows a Yes/No dialog as a client process and reports the user's answer back to its caller. The
 * IClientProcess properties pass straight through to the controller's ClientProcessInfo, so the
 * controller must exist before any of them is read. Yes starts "AB50" and records Yes but leaves
 * the form open. The form then closes when the controller sees "AB50" notify, when No is pressed,
 * or when the service terminates. Each close posts NOTIFY_SUBMIT with the recorded result to the
 * call receiver.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClTools;
using TORMETO.UITools;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AB51
{
    public partial class MainForm : ClientBase, IClientProcess
    {
        /// <summary>
        /// コントローラ
        /// </summary>
        private Controller m_Controller;

        /// <summary>
        /// Ok/Noボタンのダイアログ戻り値
        /// </summary>
        private DialogResult m_DialogResult;

        #region Property

        public Guid ClientGuid
        {
            get { return m_Controller.ClientInfo.ClientGuid; }
            set { m_Controller.ClientInfo.ClientGuid = value; }
        }

        public string ProgramId
        {
            get { return m_Controller.ClientInfo.ProgramId; }
            set { m_Controller.ClientInfo.ProgramId = value; }
        }

        public IClientCallReceiver CallReceiver
        {
            get { return m_Controller.ClientInfo.CallReceiver; }
            set { m_Controller.ClientInfo.CallReceiver = value; }
        }

        public string CallerId
        {
            get { return m_Controller.ClientInfo.CallerId; }
            set { m_Controller.ClientInfo.CallerId = value; }
        }

        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                var param = base.CreateParams;
                // 閉じるボタンを無効化 (CS_NOCLOSE)
                param.ClassStyle |= 0x200;
                return param;
            }
        }

        #region Constructor

        public MainForm()
        {
            this.InitializeComponent();
            this.PictureBox.Image = SystemIcons.Question.ToBitmap();
            // Created after InitializeComponent. From here on the pass-through properties work,
            // and the controller's notification handler can close this form.
            this.m_Controller = new Controller(this);
        }

        #endregion

        #region Event Handler

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // 位置
            var top = this.Top;
            var left = this.Left;
            // Moves the dialog by ref to the position computed from the host process. CallReceiver
            // must therefore be assigned before the form loads.
            NativeMethods.SetLauncherCenterLocation(this.CallReceiver.HostProcessId, ref left, ref top, Width, Height);
            this.Left = left;
            this.Top = top;

            // 「チン」 という音とともにダイアログを表示
            System.Media.SystemSounds.Question.Play();
            // The subscription is to a static event, and its handler closes this form.
            TORMETO.Services.ServiceHelper.ServiceTerminated += new EventHandler(ServiceHelper_ServiceTerminated);
        }

        private void ServiceHelper_ServiceTerminated(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void WndProc(ref Message m)
        {
            // 終了信号
            if (m.Msg == NativeMethods.MESSAGE_TERMINATE_SIGNAL)
            {
                // Raising the service-terminated event closes this form through the handler
                // subscribed in OnLoad. The return keeps the terminate message from reaching
                // base.WndProc.
                TORMETO.Services.ServiceHelper.InvokeServiceTerminated();
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnClosed(EventArgs e)
        {
            // If the form closes without a button press, for example on termination, the posted
            // result is still the field's default, DialogResult.None.
            this.m_Controller.ClientInfo.CallReceiver.PostRequest(this.m_Controller.ClientInfo.ClientGuid, ClientRequestType.NOTIFY_SUBMIT, this.m_DialogResult);
            base.OnClosed(e);
        }

        private void ButtonYes_Click(object sender, EventArgs e)
        {
            this.m_Controller.LanunchAB50();
            // Yes is recorded even when the launch fails and a message box was shown. The form
            // stays open until "AB50" notifies.
            this.m_DialogResult = DialogResult.Yes;
        }

        private void ButtonNo_Click(object sender, EventArgs e)
        {
            this.m_DialogResult = DialogResult.No;
            this.Close();
        }

        #endregion
    }
}
