/*
 * Base for controllers of output screens. A derived class supplies its condition dialogs and its
 * text-file writing. This class runs the output-condition dialog, holds the start-up information
 * behind CallerId and Caption, and reports how a WaitDialog ended. The constructor stores an empty
 * ClientProcessInfo, so CallerId and Caption have an object to read until the screen replaces it.
 * Load and Closing are hooks that return true unless overridden. AddOutputTask relies on a Windows
 * Forms timer, so it must be called on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.ClientTemplates.OutputClients
{
    /// <summary>
    /// 出力（印刷・プレビュー・ファイル作成）をする画面のコントローラの基本クラスです。
    /// 起動情報（ClientInfo）は画面が OnLoad で入れます。
    /// </summary>
    public abstract class OutputController : Component
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="mainForm">メイン画面</param>
        protected OutputController(Form mainForm)
        {
            this.MainForm = mainForm;
            this.ClientInfo = new ClientProcessInfo();
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="mainForm">メイン画面</param>
        /// <param name="container">コンポーネント定義（メイン画面と一緒に破棄されます。null なら使いません）</param>
        protected OutputController(Form mainForm, IContainer container)
            : this(mainForm)
        {
            if (container != null)
            {
                // Adding the controller to the container disposes it along with the container.
                // With a null container, the controller stays unattached and its disposal is left
                // to the caller.
                container.Add(this);
            }
        }

        /// <summary>メイン画面</summary>
        public Form MainForm { get; private set; }

        /// <summary>起動情報</summary>
        public ClientProcessInfo ClientInfo { get; set; }

        /// <summary>呼出元ID</summary>
        public string CallerId
        {
            // Both CallerId and Caption read through ClientInfo, so they throw if ClientInfo has
            // been set to null.
            get { return this.ClientInfo.CallerId; }
        }

        /// <summary>メッセージの見出し</summary>
        public string Caption
        {
            get { return this.ClientInfo.Caption; }
        }

        /// <summary>条件指定画面（なければ null）</summary>
        protected abstract TormetoConditionDialog ConditionDialog { get; }

        /// <summary>出力条件画面（なければ null）</summary>
        protected abstract TormetoOutputConditionDialog OutputConditionDialog { get; }

        /// <summary>起動時の読み込みです。続けてよければ true。</summary>
        public virtual bool Load()
        {
            return true;
        }

        /// <summary>終了してよければ true を返します。</summary>
        public virtual bool Closing()
        {
            return true;
        }

        /// <summary>
        /// テキスト ファイルを作ります。出力条件画面で出力先を選ばせ、作成は派生クラスの CreateTextFile(Form, OutputDocumentHeader) がします。
        /// </summary>
        public virtual void CreateTextFile(Form parent)
        {
            TormetoOutputConditionDialog dialog = this.OutputConditionDialog;
            // A derived class returning null from OutputConditionDialog makes this a no-op, as
            // does any result other than OK. Only an OK result reaches the writing overload.
            if (dialog == null || dialog.ShowDialog(parent) != DialogResult.OK)
            {
                return;
            }
            this.CreateTextFile(parent, dialog.DocumentHeader);
        }

        /// <summary>出力条件画面で選んだ出力先にテキスト ファイルを作ります。</summary>
        protected virtual void CreateTextFile(Form parent, TORMETO.OutputTools.OutputDocumentHeader documentHeader)
        {
        }

        /// <summary>
        /// 終わった出力の処理（進捗画面）の結果を知らせます。処理の例外を表示します（処理が SetErrorOnFinish で残したエラーは、閉じるときに進捗画面が出します）。
        /// 出す前に渡された進捗画面（続けて Show で出すもの）は、処理が終わったら閉じて知らせます。
        /// </summary>
        protected void AddOutputTask(WaitDialog waitDialog)
        {
            // A DialogResult of None is taken to mean the wait dialog has not finished yet. Any
            // other value means it already ended, so the exception can be reported at once.
            if (waitDialog.DialogResult == DialogResult.None)
            {
                // Polls every 100 ms instead of blocking, so the UI thread stays free. For
                // example, a task that ends at 350 ms is noticed on the fourth tick, at about 400
                // ms.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    // Keeps waiting only while the result is unset and the dialog is alive. A
                    // dialog disposed without a result also ends the wait.
                    if (waitDialog.DialogResult == DialogResult.None && !waitDialog.IsDisposed)
                    {
                        return;
                    }
                    // The timer is disposed before anything else, so no later tick repeats the
                    // close or the message. Close is then called only on a dialog that is not yet
                    // disposed.
                    timer.Dispose();
                    if (!waitDialog.IsDisposed)
                    {
                        waitDialog.Close();
                    }
                    // Only the exception's Message is shown, with the main form as owner and the
                    // controller's Caption.
                    if (waitDialog.Exception != null)
                    {
                        TormetoMessageBox.ShowExclamation(this.MainForm, waitDialog.Exception.Message, this.Caption);
                    }
                };
                timer.Start();
                return;
            }
            // This is the same report as in the timer path, for a dialog that had already finished
            // when it was passed in.
            if (waitDialog.Exception != null)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, waitDialog.Exception.Message, this.Caption);
            }
        }
    }
}
