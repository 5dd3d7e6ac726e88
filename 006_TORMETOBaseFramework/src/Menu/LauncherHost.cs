/*
 * The launcher window builds a menu list and a company-state label, starts the application through
 * ApplicationManager, and runs the message loop until it closes. A client is launched by loading
 * the menu node's assembly, creating its main form by reflection, registering it with
 * ClientManager, and removing it again when the form closes. As IClientCallReceiver it answers
 * running clients: it gives captions, invocation state and chains, launches further clients, and
 * forwards notifications and callbacks. A launch started by a client sets a flag so that callbacks
 * returned during it are queued and posted to the message loop after the outermost launch returns.
 * ClientManager must be assigned before launching or answering calls that go through it, because
 * those members use it without a null check.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// ランチャーのメイン ウィンドウです。ユーザーをデータ領域にログオンさせ、メニューの処理を起動します。
    /// </summary>
    public partial class LauncherHost : Form, IClientCallReceiver
    {
        private readonly Label m_CompanyStateLabel = new Label { AutoSize = true, Padding = new Padding(4) };
        /// <summary>
        /// The list allows a single selection and selects whole rows; activating a row launches its
        /// item.
        /// </summary>
        private readonly ListView m_MenuList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        /// <summary>
        /// The constructor links the manager back to this host first, then sizes and centres the
        /// window. It builds the two-column menu list and the logon panel, and listens for
        /// UI-thread exceptions for as long as this form lives.
        /// </summary>
        public LauncherHost(ApplicationManager manager)
        {
            this.Manager = manager;
            manager.Host = this;
            this.Size = new Size(640, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
            m_MenuList.Columns.Add("処理", 400);
            m_MenuList.Columns.Add("プログラム ID", 120);
            m_MenuList.ItemActivate += (sender, e) => this.LaunchSelectedMenuItem();
            this.Controls.Add(m_MenuList);
            // The label is added after the fill-docked list, so WinForms docks it first and it
            // takes the top strip, leaving the rest to the list; reversing the Add order would let
            // the list cover it.
            this.Controls.Add(m_CompanyStateLabel);
            m_CompanyStateLabel.Dock = DockStyle.Top;
            this.InitializeLogOnPanel();
            Application.ThreadException += this.OnFormEventException;
            // Application.ThreadException is a static, application-wide event, so the handler is
            // removed on Disposed; otherwise a disposed host would keep receiving exceptions.
            this.Disposed += (sender, e) => Application.ThreadException -= this.OnFormEventException;
        }

        /// <summary>起動しているアプリケーション</summary>
        public ApplicationManager Manager { get; }

        /// <summary>起動したクライアントの管理</summary>
        public ClientManager ClientManager { get; internal set; }

        /// <summary>クライアントが終了したときに発生します。</summary>
        public event EventHandler<ClientExecutionEventArgs> ClientEnded;

        /// <summary>
        /// ランチャーを作成し、アプリケーションを開始して、ウィンドウを閉じるまで実行します。
        /// </summary>
        public static void Run(ApplicationManager manager)
        {
            using (var host = new LauncherHost(manager))
            {
                string errorMessage;
                // Startup runs after the constructor has set manager.Host. On failure the message
                // is captioned with the app name, or the app ID when the name is null, and the
                // host is disposed without ever being shown.
                if (!manager.Startup(out errorMessage))
                {
                    MessageBox.Show(errorMessage, manager.AppName ?? ApplicationInfo.AppId, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                host.Text = manager.AppName;
                // Application.Run blocks until the host closes; the using block then disposes it,
                // which also detaches the exception handler.
                Application.Run(host);
            }
        }

        /// <summary>メニューに表示している項目</summary>
        public IMenuNode[] MenuNodes { get; private set; } = new IMenuNode[0];

        /// <summary>会社の状態の表示</summary>
        public CompanyStateItem CompanyState { get; private set; }

        /// <summary>メニューで選んだ処理を起動します（LauncherHost.LogOn.cs）。</summary>
        partial void LaunchSelectedMenuItem();

        /// <summary>
        /// クライアントを起動します。起動前に製品の確認を通し、メニュー項目のメインフォームを作成して表示します。
        /// </summary>
        public ClientLaunchResult LaunchClient(ClientLaunchInfo launchInfo)
        {
            IMenuNode node = launchInfo.MenuNode;
            var startingArgs = new ClientStartingEventArgs(node);
            // Handlers on the manager can refuse the launch by setting LaunchResult to anything
            // other than Success, and that value is returned unchanged.
            this.Manager.RaiseClientStartChecking(startingArgs);
            if (startingArgs.LaunchResult != ClientLaunchResult.Success)
            {
                return startingArgs.LaunchResult;
            }

            // GetType returns null for an unknown type name, so both a missing type and a type
            // that does not derive from Form are reported and end in Failed.
            Type mainFormType = Assembly.Load(node.AssemblyName).GetType(node.MainFormType);
            if (mainFormType == null || !typeof(Form).IsAssignableFrom(mainFormType))
            {
                this.ShowExclamationMessage(string.Format("「{0}」のメイン フォーム {1} が {2} にありません。", this.Manager.GetProgramName(node), node.MainFormType, node.AssemblyName), this.Manager.AppName);
                return ClientLaunchResult.Failed;
            }

            // A fresh GUID identifies this client instance in ClientManager and in the FormClosed
            // handler below.
            var info = new ClientProcessInfo { ClientGuid = Guid.NewGuid(), ProgramId = node.ProgramId, CallerId = launchInfo.CallerId, CallReceiver = this };
            Form mainForm;
            try
            {
                // A form that takes the client's information gets it at once, launcher (AppId) included: its controller may start loading in the constructor.
                mainForm = mainFormType.GetConstructor(new[] { typeof(ClientProcessInfo) }) != null
                    ? (Form)Activator.CreateInstance(mainFormType, info)
                    : (Form)Activator.CreateInstance(mainFormType);
            }
            catch (TargetInvocationException ex)
            {
                // An exception thrown inside the form's constructor arrives wrapped in
                // TargetInvocationException, so the inner exception's message is the one shown.
                this.ShowExclamationMessage(string.Format("「{0}」を起動できませんでした。{1}{2}", this.Manager.GetProgramName(node), Environment.NewLine, ex.InnerException.Message), this.Manager.AppName);
                return ClientLaunchResult.Failed;
            }
            // Forms that implement IClientProcess also receive the same identity through
            // properties, which covers forms built with the parameterless constructor.
            var clientProcess = mainForm as IClientProcess;
            if (clientProcess != null)
            {
                clientProcess.ClientGuid = info.ClientGuid;
                clientProcess.ProgramId = info.ProgramId;
                clientProcess.CallerId = info.CallerId;
                clientProcess.CallReceiver = this;
            }
            // A title that is empty or was left as the form's type name is replaced by the program
            // name from the menu node.
            if (string.IsNullOrEmpty(mainForm.Text) || mainForm.Text == mainFormType.Name)
            {
                mainForm.Text = this.Manager.GetProgramName(node);
            }

            // The client is registered before Show, which raises the form's Load event, so it is
            // already in ClientManager when its load code runs. On close, the entry is removed by
            // GUID before ClientEnded is raised.
            this.ClientManager.Add(info, node, mainForm, launchInfo);
            info.CallReceiver = this;
            mainForm.FormClosed += (sender, e) =>
            {
                this.ClientManager.Remove(info.ClientGuid);
                this.ClientEnded?.Invoke(this, new ClientExecutionEventArgs(info));
            };
            mainForm.Show();
            return ClientLaunchResult.Success;
        }

        /// <summary>ログオン欄を作成します（LauncherHost.Session.cs）。</summary>
        partial void InitializeLogOnPanel();

        /// <summary>ランチャーを終了します。</summary>
        public void Exit()
        {
            this.Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // ForceAppClosing is true only for a Windows shutdown or a Task Manager close.
            // Handlers of the manager's Closing can cancel, and their Cancel is copied onto e
            // before the base raises FormClosing.
            this.Manager.ForceAppClosing = e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason == CloseReason.TaskManagerClosing;
            var args = new CancelEventArgs();
            this.Manager.RaiseClosing(args);
            e.Cancel = args.Cancel;
            base.OnFormClosing(e);
        }

        #region メッセージ
        /// <summary>
        /// The outer message is joined with the message of each nested InnerResult, one per line,
        /// and then the outer error code is added in parentheses. For example, outer "A", inner "B"
        /// and code 12 produce "A", "B" and "(12)" on three lines.
        /// </summary>
        public void ShowBusinessError(BusinessResult result)
        {
            string message = result.ErrorMessage;
            for (BusinessResult inner = result.InnerResult; inner != null; inner = inner.InnerResult)
            {
                message += Environment.NewLine + inner.ErrorMessage;
            }
            MessageBox.Show(this, message + Environment.NewLine + "(" + result.ErrorCode + ")", this.Manager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowExclamationMessage(string text, string caption)
        {
            MessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void ShowInformationMessage(string text, string caption)
        {
            MessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 処理中ダイアログを表示し、タスクを順に別スレッドで実行して、終わると閉じます。
        /// </summary>
        public void ShowLongProcessingDialog(BELongProcessingDialogSetup setup)
        {
            // ControlBox is off, so the user cannot close the dialog; only the worker closes it.
            using (var dialog = new Form { Text = this.Manager.AppName, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, StartPosition = FormStartPosition.CenterParent, Size = new Size(360, 120) })
            {
                dialog.Controls.Add(new Label { Text = setup.Message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                Exception failure = null;
                // Work starts on Shown, so the dialog is already visible. Tasks run in list order
                // on a thread-pool thread, and the first exception skips the remaining tasks.
                dialog.Shown += (sender, e) => ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        foreach (BELongProcessingTask task in setup.ProcessingTasks)
                        {
                            task.ProcessingAction(task);
                        }
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    // Close is marshalled to the UI thread with BeginInvoke, and this happens
                    // whether the tasks succeeded or failed, so ShowDialog always returns.
                    dialog.BeginInvoke(new Action(dialog.Close));
                });
                dialog.ShowDialog(this);
                // failure is read only after ShowDialog returns, which happens after the worker
                // has stored it and posted the close.
                if (failure != null)
                {
                    // The worker's exception is rethrown on the calling thread, wrapped in
                    // TargetInvocationException.
                    throw new TargetInvocationException(failure);
                }
            }
        }
        #endregion

        #region IClientCallReceiver
        public int HostProcessId
        {
            // The ID is read from the current process on each call.
            get { return Process.GetCurrentProcess().Id; }
        }

        MenuConfig IClientCallReceiver.MenuConfig
        {
            get { return this.ClientManager.MenuConfig; }
        }

        public string GetCaption(Guid clientGuid)
        {
            IMenuNode node = this.ClientManager.FindNode(clientGuid);
            // The result is null when the GUID is not registered in ClientManager.
            return node == null ? null : this.Manager.GetProgramName(node);
        }

        public void PostRequest(Guid clientGuid, ClientRequestType requestType, object requestState)
        {
            var args = new ClientRequestEventArgs(clientGuid, requestType, requestState);
            this.Manager.SafeUI(() => this.Manager.RaiseClientRequestPosted(args));
        }

        public void ActivateLauncherMenu()
        {
            this.Activate();
            // Focus goes to the menu list so that an item can be chosen with the keyboard straight
            // away.
            m_MenuList.Focus();
        }

        public string AppId
        {
            get { return ApplicationInfo.AppId; }
        }

        public string AppAlias
        {
            get { return ApplicationInfo.AppAlias; }
        }

        public void AttachClient(ClientProcessInfo clientInfo)
        {
            this.ClientManager.Attach(clientInfo);
        }

        public object GetInvocationState(Guid clientGuid)
        {
            return this.ClientManager.GetInvocationState(clientGuid);
        }

        public ClientProcessInfo GetInvocationChain(Guid clientGuid)
        {
            return this.ClientManager.GetInvocationChain(clientGuid);
        }

        public string GetSourceProgramId(Guid clientGuid)
        {
            return this.ClientManager.GetSourceProgramId(clientGuid);
        }

        /// <summary>メニュー設定にある処理を、起動元のクライアントの呼び出し元 ID のプログラム ID を替えて起動します。</summary>
        public ClientLaunchResult LaunchClient(ClientProcessInfo source, string programId, object invocationState, bool chained)
        {
            // The first menu item in file order with the requested program ID is used; when none
            // matches, the result is NotFound and nothing is launched.
            IMenuNode node = this.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
            if (node == null)
            {
                return ClientLaunchResult.NotFound;
            }
            // The caller ID is parsed from the source client and only its ProgramId entry is
            // replaced, so its other settings carry over to the new client.
            var callerId = CallerIdSettings.Parse(source.CallerId);
            callerId["ProgramId"] = programId;
            // outer is true only for the first of nested launches. A launch started while a
            // client's form is being created finds the flag already set and leaves the queued
            // callbacks to the outer call.
            bool outer = !m_LaunchingFromClient;
            m_LaunchingFromClient = true;
            try
            {
                return this.LaunchClient(new ClientLaunchInfo
                {
                    MenuNode = node,
                    CallerId = callerId.ToString(),
                    InvocationState = invocationState,
                    Source = source,
                    Chained = chained,
                });
            }
            finally
            {
                if (outer)
                {
                    // 起動中のクライアントが返した結果は、起動元のハンドラーが戻ってから（別プロセスからのように）メッセージ ループで届ける（A1D1 の はい は先に答えを記録する）
                    Action callbacks = m_LaunchCallbacks;
                    // The flag and queue are cleared before posting, so Callback calls made
                    // afterwards notify directly again.
                    m_LaunchingFromClient = false;
                    m_LaunchCallbacks = null;
                    if (callbacks != null)
                    {
                        // The queued results are posted to the source client's main form; if that
                        // form is no longer registered, they are dropped.
                        this.ClientManager.FindMainForm(source.ClientGuid)?.BeginInvoke(callbacks);
                    }
                }
            }
        }

        /// <summary>別のクライアントから起動中のとき true と、その間に起動元へ返された結果</summary>
        private bool m_LaunchingFromClient;
        /// <summary>
        /// Delegates are combined with +=, so queued results run in the order they were returned.
        /// </summary>
        private Action m_LaunchCallbacks;

        public void NotifyUpdate(ClientProcessInfo source, string[] programIds, object state)
        {
            var args = new ClientNotifyEventArgs(source.ProgramId, state);
            // Every running client whose program ID is in programIds receives the same args, which
            // carry the sender's program ID and state.
            this.ClientManager.FindByProgramIds(programIds).ForEach(clientGuid => this.ClientManager.Notify(clientGuid, args));
        }

        public void Callback(ClientProcessInfo source, object result)
        {
            // The result goes to the client recorded as this client's invocation chain; a client
            // without a chain has its result discarded.
            ClientProcessInfo chain = this.ClientManager.GetInvocationChain(source.ClientGuid);
            if (chain != null)
            {
                Action callback = () => this.ClientManager.Notify(chain.ClientGuid, new ClientNotifyEventArgs(source.ProgramId, result));
                // During a launch started from a client, the notification is queued rather than
                // run inside the caller's handler, and that launch's finally block posts it later.
                if (m_LaunchingFromClient)
                {
                    m_LaunchCallbacks += callback;
                }
                else
                {
                    callback();
                }
            }
        }
        #endregion
    }
}
