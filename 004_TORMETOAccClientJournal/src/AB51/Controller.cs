/*
 * Wraps a ClientProcessInfo for the dialog form: it launches the "AB50" client on request and
 * reports any launch result other than Success in a message box. It also closes the form once a
 * notification arrives from "AB50". The constructor subscribes to NotifyUpdate, so the form closes
 * on that notification, not when the launch call returns.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AB51
{
    /// <summary>
    /// コントローラ
    /// </summary>
    public class Controller
    {
        /// <summary>
        /// メインフォーム
        /// </summary>
        private MainForm m_MainForm = null;

        /// <summary>
        /// クライアント情報
        /// </summary>
        public ClientProcessInfo ClientInfo { get; private set; }

        public Controller(MainForm mainForm)
        {
            this.m_MainForm = mainForm;

            this.ClientInfo = new ClientProcessInfo();
            this.ClientInfo.NotifyUpdate += this.OnNotifyUpdate;
        }

        /// <summary>
        /// 入出金データ受入を起動する
        /// </summary>
        public void LanunchAB50()
        {
            var result = this.ClientInfo.LaunchClient("AB50", null, true);
            if (result != ClientLaunchResult.Success)
            {
                // The message box is owned by the main form and names the client by
                // ClientInfo.Caption.
                TormetoMessageBox.ShowLaunchResult(m_MainForm, result, this.ClientInfo.Caption);
            }
        }

        /// <summary>
        /// Notifyされたときの処理
        /// </summary>
        private void OnNotifyUpdate(object sender, TORMETO.BaseFramework.ClientNotifyEventArgs e)
        {
            // 通知先が「入出金データ受入」以外の場合、処理を抜ける
            if (e.SourceProgramId != "AB50")
            {
                return;
            }

            // The notification may arrive off the form's UI thread. BeginInvoke queues Close onto
            // that thread without blocking, because calling Close directly from another thread
            // would break WinForms thread affinity.
            if (m_MainForm.InvokeRequired)
            {
                m_MainForm.BeginInvoke(new Action(m_MainForm.Close));
                return;
            }

            m_MainForm.Close();
        }
    }
}
