/*
 * The list screen for received digital invoices. Each constructor builds the designer controls and
 * then creates a MainController, which does the business work. OnLoad runs a series of startup
 * checks and closes the form on the first failure; only when all pass does it set up the commands
 * and the bars. When CommandManager raises Command or UpdateCommandUI, the handler looks up the
 * command item in m_Commands or m_UpdateUICommands, so an item with no entry does nothing. Most
 * Execute methods follow one pattern: check permission, call the controller, stop on RequestsStop,
 * report errors, then update TableMain and the count label. Controller.ProcessState (Received,
 * NewReception or Deleted) decides the layout, whether the guide label shows and which commands
 * are enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// メイン画面です。
    /// </summary>
    public partial class MainForm : ClientBase, IClientProcess
    {
        #region Public プロパティ

        /// <summary>
        /// クライアントプロセスの管理用GUIDを取得します。
        /// </summary>
        public Guid ClientGuid
        {
            // Returns Guid.Empty while there is no controller. The setter drops the value in that
            // case. Both constructors assign Controller straight after InitializeComponent, so
            // this only matters before that point.
            get => this.Controller?.ClientInfo.ClientGuid ?? Guid.Empty;
            set
            {
                if (this.Controller == null) return;
                this.Controller.ClientInfo.ClientGuid = value;
            }
        }

        /// <summary>
        /// プロセス確定時に起動されたプログラムIDを取得および設定します。
        /// </summary>
        public string ProgramId
        {
            // Same null-controller rule as ClientGuid, with string.Empty as the fallback. CallerId
            // below works the same way.
            get => this.Controller?.ClientInfo.ProgramId ?? string.Empty;
            set
            {
                if (this.Controller == null) return;
                this.Controller.ClientInfo.ProgramId = value;
            }
        }

        /// <summary>
        /// 呼び出し元のプログラムIDを取得および設定します。
        /// </summary>
        public string CallerId
        {
            get => this.Controller?.ClientInfo.CallerId ?? string.Empty;
            set
            {
                if (this.Controller == null) return;
                this.Controller.ClientInfo.CallerId = value;
            }
        }

        /// <summary>
        /// 呼び出し元に通知するオブジェクトを取得および設定します。
        /// </summary>
        public IClientCallReceiver CallReceiver
        {
            // Returns null when there is no controller, so callers must handle a missing receiver.
            get => this.Controller?.ClientInfo.CallReceiver;
            set
            {
                if (this.Controller == null) return;
                this.Controller.ClientInfo.CallReceiver = value;
            }
        }

        /// <summary>
        /// Both constructors set this, and nearly every method below uses it without a null check.
        /// </summary>
        protected MainController Controller { get; set; }

        /// <summary>
        /// Each read creates a new manager around the shared CommandManager. Derived forms can
        /// override the four manager properties to supply other item layouts.
        /// </summary>
        protected virtual MenuItemManagerBase MenuBarManager
        {
            get => new MenuItemManagerBase(this.CommandManager);
        }

        protected virtual ToolItemManagerBase ToolBarManager
        {
            get => new ToolItemManagerBase(this.CommandManager);
        }

        protected virtual FunctionItemManagerBase FunctionBarManager
        {
            get => new FunctionItemManagerBase(this.CommandManager);
        }

        protected virtual ContextItemManagerBase ContextManager
        {
            get => new ContextItemManagerBase(this.CommandManager);
        }

        /// <summary>
        /// These pass-through properties read the current selection and contents straight from
        /// TableMain, so they always reflect the table's live state.
        /// </summary>
        public BEReceivedEInvoiceView SelectedReceived
        {
            get => this.TableMain.SelectedReceived;
        }

        protected List<BEReceivedEInvoiceView> SelectedReceivedList
        {
            get => this.TableMain.SelectedReceivedList;
        }

        protected bool IsSelectedLine
        {
            get => this.TableMain.IsSelectedLine;
        }

        protected bool IsSelectedMultiArea
        {
            get => this.TableMain.IsSelectedMultiArea;
        }

        protected int DisplayDataCount
        {
            get => this.TableMain.DisplayDataCount;
        }

        public List<BEReceivedEInvoiceView> DisplayReceivedList
        {
            get => this.TableMain.DisplayReceivedList;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // InitializeComponent runs first, so CommandManager, TableMain and the other controls
            // exist before the controller is created and given this form. This overload starts
            // from an empty ClientProcessInfo.
            this.InitializeComponent();
            this.Controller = new MainController(new ClientProcessInfo());
            this.Controller.SetMainForm(this);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm(ClientProcessInfo clientInfo)
        {
            // Same order as the parameterless constructor, but it uses the caller's
            // ClientProcessInfo, which carries the launch options, caption and invocation chain
            // read later.
            this.InitializeComponent();
            this.Controller = new MainController(clientInfo);
            this.Controller.SetMainForm(this);
        }

        #endregion

        #region Protected メソッド

        /// <summary>
        /// イベント OnLoad のやり方を変更します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // In the designer the method returns before base.OnLoad, so no controller checks or
            // command setup run at design time.
            if (this.DesignMode) return;

            // The visitor-use option is checked before anything else. Every failure path returns
            // before base.OnLoad, so Load event subscribers are not notified when the form closes
            // early.
            if (Controller.ClientInfo.ContainsAppOption("VisitorUse"))
            {
                TormetoMessageBox.ShowExclamation(this, "この処理は体験利用では実行できません。", Controller.ClientInfo.Caption);
                this.ExecuteClose();
                return;
            }

            // Checks run in a fixed order: the preparation result, PreLoadAsyncTask,
            // PreLoadAsyncTaskForProduct, then Initialize. The first one reporting Error shows its
            // error box and closes the form, and the later checks are skipped.
            var result = Controller.PreparationResult;
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, result, Controller.ClientInfo.Caption);
                this.ExecuteClose();
                return;
            }
            // The product-side preload result is only examined once the first preload has
            // succeeded.
            var asyncResult = Controller.PreLoadAsyncTask.Result;
            if (asyncResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, asyncResult, Controller.ClientInfo.Caption);
                this.ExecuteClose();
                return;
            }
            var asyncTaskForProductResult = Controller.PreLoadAsyncTaskForProduct.Result;
            if (asyncTaskForProductResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, asyncTaskForProductResult, Controller.ClientInfo.Caption);
                this.ExecuteClose();
                return;
            }

            // Controller.Initialize runs only after both preload results are free of errors.
            var initializeResult = Controller.Initialize();
            if (initializeResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, initializeResult, Controller.ClientInfo.Caption);
                this.ExecuteClose();
                return;
            }

            // InitializeCommand runs before InitializeControlls. This means any items from
            // CreateCommandItems are already in CommandManager, and the action dictionaries are
            // filled, before the bar managers build their items.
            base.OnLoad(e);
            this.InitializeCommand();
            this.InitializeControlls();
        }

        /// <summary>
        /// イベント OnShown のやり方を変更します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnShown(EventArgs e)
        {
            // Unlike OnLoad, base.OnShown is called before the DesignMode check.
            base.OnShown(e);
            if (this.DesignMode) return;
            this.ResizeForm();
            // The startup condition dialog opens when the form was not launched by a client, or
            // when it was but InvocationChain is null. Otherwise the table stays empty until a
            // command loads data.
            if (!this.Controller.ClientInfo.IsLaunchedByClient || this.Controller.ClientInfo.InvocationChain == null)
            {
                this.ExecuteStartupCondition();
            }
        }

        /// <summary>
        /// Lays TableMain inside PanelMain according to ProcessState; any other state leaves it
        /// untouched. With the designer's 12-pixel margins, a 20-pixel guide label, a 1114-wide
        /// client area and a 598-high panel: Received/NewReception gives Y = 12 and size 1090 x
        /// 574. Deleted gives Y = 12 + 20 + 12 = 44 and height 598 - 12 - 12 - 20 - 12 = 542.
        /// </summary>
        private void ResizeForm()
        {
            if (this.Controller.ProcessState == ProcessState.Received || this.Controller.ProcessState == ProcessState.NewReception)
            {
                this.TableMain.Location = new Point(this.TableMain.Location.X, this.TableMain.Margin.Top);
                this.TableMain.Size = new Size(this.ClientSize.Width - this.TableMain.Margin.Right - this.TableMain.Margin.Left, this.PanelMain.Height - this.TableMain.Margin.Top - this.TableMain.Margin.Bottom);
            }
            else if (this.Controller.ProcessState == ProcessState.Deleted)
            {
                this.TableMain.Location = new Point(this.TableMain.Location.X, this.TableMain.Margin.Top + this.GuideLabel.Height + this.TableMain.Margin.Top);
                this.TableMain.Size = new Size(this.ClientSize.Width - this.TableMain.Margin.Right - this.TableMain.Margin.Left, this.PanelMain.Height - this.TableMain.Margin.Top - this.TableMain.Margin.Bottom - this.GuideLabel.Height - this.GuideLabel.Margin.Top);
            }
        }

        /// <summary>
        /// Startup version of ExecuteCondition: it passes true to ShowCondition, while the menu
        /// command passes false. It also differs in the find step: only an Error status clears the
        /// table, and any other status loads findResult.Target.
        /// </summary>
        private void ExecuteStartupCondition()
        {
            // The state is captured before the dialog, so the layout is recomputed only when the
            // dialog switched between the received and deleted views.
            var before = Controller.ProcessState;
            var result = this.Controller.ShowCondition(true);

            // RequestsStop leaves the form as it was, with no message.
            if (result.RequestsStop) return;

            if (result.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, Controller.ClientInfo.Caption);
                if (result.ErrorAction != null) result.ErrorAction();

                return;
            }

            // Data is fetched only for Received or Deleted. A NewReception state after the dialog
            // leaves the table unchanged. The condition object comes from the matching state.
            if (Controller.ProcessState == ProcessState.Received || Controller.ProcessState == ProcessState.Deleted)
            {
                var condition = Controller.ProcessState == ProcessState.Received ? Controller.ReceivedConditon : Controller.DeletedConditon;
                var findResult = this.Controller.Find(condition);

                if (findResult.RequestsStop) return;

                // The label and the table are re-initialized before the values are set, because
                // the dialog may have changed ProcessState.
                this.InitializeLabel();
                this.InitializeTable();
                if (Controller.ProcessState != before) this.ResizeForm();

                if (findResult.Status == BusinessStatus.Error)
                {
                    // On error the table is emptied first, then the message is shown and the
                    // result's ErrorAction, if any, runs.
                    this.InitializeDisplayValue(new List<BEReceivedEInvoiceView>());
                    this.ShowMessageBox(findResult);
                    if (findResult.ErrorAction != null) findResult.ErrorAction();
                }
                else
                {
                    this.InitializeDisplayValue(findResult.Target);
                }
                // Runs on both the success and the error path, so the status bar shows 0件 after a
                // failed search.
                this.UpdateCountLabel();
            }
        }

        /// <summary>
        /// Called once from OnLoad. The designer-built menus, toolbar and context menu are replaced
        /// here by items from the manager properties, and the count label starts from the table's
        /// initial count.
        /// </summary>
        private void InitializeControlls()
        {
            this.InitializeLabel();
            this.InitializeTable();
            this.InitializeMenuBarDropDownItem();
            this.InitializeToolBarDropDownItem();
            this.InitializeFunctionBarItem();
            this.InitializeContextItem();
            this.UpdateCountLabel();
        }

        private void InitializeLabel()
        {
            // The guide label shows only in the deleted view, which matches the extra space
            // ResizeForm leaves above the table in that state.
            this.GuideLabel.Visible = Controller.ProcessState == ProcessState.Deleted;
        }

        private void InitializeTable()
        {
            // Hands both the form and the controller to the table. The condition paths call this
            // again whenever data is reloaded.
            this.TableMain.Initialize(this, this.Controller);
        }

        /// <summary>
        /// The designer's drop-down items are cleared from all five top menus and refilled from the
        /// dictionary returned by MenuBarManager.Create, keyed by MainMenuType.
        /// </summary>
        private void InitializeMenuBarDropDownItem()
        {
            this.MenuStripFile.DropDownItems.Clear();
            this.MenuStripEdit.DropDownItems.Clear();
            this.MenuStripSetting.DropDownItems.Clear();
            this.MenuStripView.DropDownItems.Clear();
            this.MenuStripHelp.DropDownItems.Clear();

            var items = this.MenuBarManager.Create();

            this.MenuStripFile.DropDownItems.AddRange(items[MenuItemManagerBase.MainMenuType.File].ToArray());
            this.MenuStripEdit.DropDownItems.AddRange(items[MenuItemManagerBase.MainMenuType.Edit].ToArray());
            this.MenuStripSetting.DropDownItems.AddRange(items[MenuItemManagerBase.MainMenuType.Setting].ToArray());
            this.MenuStripView.DropDownItems.AddRange(items[MenuItemManagerBase.MainMenuType.View].ToArray());
            this.MenuStripHelp.DropDownItems.AddRange(items[MenuItemManagerBase.MainMenuType.Help].ToArray());

            // Seeds the AutoEDoc check mark from the controller; ExecuteAutoEDoc keeps the two in
            // step afterwards.
            this.CommandAutoEDoc.Checked = this.Controller.AutoEDoc;
        }

        private void InitializeToolBarDropDownItem()
        {
            // Scaling drops from the designer's 24x24 to 20x20 before the toolbar items are
            // replaced.
            this.ToolStrip.ImageScalingSize = new Size(20, 20);
            this.ToolStrip.Items.Clear();
            this.ToolStrip.Items.AddRange(this.ToolBarManager.Create().ToArray());
        }

        private void InitializeFunctionBarItem()
        {
            var functions = this.FunctionBarManager.Create();
            // If the manager returns null or nothing, the function bar's existing commands are
            // kept, because Clear is skipped.
            if (functions == null || functions.Count() == 0) return;
            this.FunctionBar.Commands.Clear();
            foreach (var func in functions)
            {
                this.FunctionBar.Commands.Add(func);
            }
        }

        private void InitializeContextItem()
        {
            this.ContextStrip.Items.Clear();
            this.ContextStrip.Items.AddRange(this.ContextManager.Create().ToArray());
        }

        /// <summary>
        /// Until this runs, both dictionaries are null and the two CommandManager handlers return
        /// early, so commands raised before OnLoad finishes do nothing.
        /// </summary>
        private void InitializeCommand()
        {
            var items = this.CreateCommandItems();
            if (items != null && items.Count() > 0)
            {
                foreach (var item in items)
                    this.CommandManager.CommandItems.Add(item);
            }

            this.m_Commands = this.CreateExecuteCommands();
            this.m_UpdateUICommands = this.CreateUpdateUICommands();
        }

        /// <summary>
        /// Hook for extra command items. The base form adds none.
        /// </summary>
        protected virtual IEnumerable<TormetoCommandItem> CreateCommandItems()
        {
            return new List<TormetoCommandItem>();
        }

        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // The lookup is by command item reference. Items with no entry, such as CommandCut,
            // CommandCopy, CommandPaste, the help items and CommandUsage, are ignored by this
            // handler.
            if (this.m_Commands == null || !this.m_Commands.ContainsKey(e.CommandItem)) return;
            this.m_Commands[e.CommandItem]();
        }

        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            // Same lookup for enable/check refresh; an item with no update action keeps its
            // current Enabled state.
            if (this.m_UpdateUICommands == null || !this.m_UpdateUICommands.ContainsKey(e.CommandItem)) return;
            this.m_UpdateUICommands[e.CommandItem]();
        }

        #region [Command] 実行
        /// <summary>
        /// A collection initializer calls Add, so listing the same command item twice would throw
        /// an ArgumentException when the dictionary is built. CommandMenu is wired inline to
        /// ActivateLauncherMenu, not to an Execute method.
        /// </summary>
        protected virtual Dictionary<TormetoCommandItem, Action> CreateExecuteCommands()
        {
            return new Dictionary<TormetoCommandItem, Action>
            {
                { this.CommandReceive, this.ExecuteReceive },
                { this.CommandDelete, this.ExecuteDelete },

                { this.CommandClose, this.ExecuteClose },
                { this.CommandMenu, () => this.Controller.ClientInfo.ActivateLauncherMenu() },

                { this.CommandRecount, this.ExecuteRecount },
                { this.CommandCondition, this.ExecuteCondition },
                { this.CommandLineCopy, this.ExecuteLineCopy },
                { this.CommandSelectAll, this.ExecuteSelectAll },

                { this.CommandEIDetail, this.ExecuteEIDetail },
                { this.CommandeDoc, this.ExecuteEDoc },

                { this.CommandImport, this.ExecuteImport },
                { this.CommandExport, this.ExecuteExport },
                { this.CommandMemo, this.ExecuteMemo },

                { this.CommandUsageUnconfirmed, this.ExecuteUsageUnconfirmed },
                { this.CommandUsageConfirmed, this.ExecuteUsageConfirmed },
                { this.CommandUsageUnavailable, this.ExecuteUsageUnavailable },

                { this.CommandAutoEDoc, this.ExecuteAutoEDoc },
            };
        }

        /// <summary>
        /// Receiving needs HasExecutePermission and always uses NewReceptionConditon. On a
        /// non-Normal status the message and ErrorAction come first, then any partly received
        /// records in Target are still added as new rows. On Normal, Target is added without a null
        /// check.
        /// </summary>
        public virtual void ExecuteReceive()
        {
            if (!Controller.HasExecutePermission)
            {
                this.ShowUnauthorizedMessage();
                return;
            }

            var result = this.Controller.ShowReceiveDialog(this.Controller.NewReceptionConditon);
            if (result.RequestsStop) return;

            if (result.Status != BusinessStatus.Normal)
            {
                TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, Controller.ClientInfo.Caption);
                if (result.ErrorAction != null) result.ErrorAction();
                //エラーがあっても受信処理が途中まで実行されていたらデータを追加する
                if (result.Target != null)
                {
                    if (result.Target.Count != 0)
                    {
                        this.AddNewDisplayValue(result.Target);
                        this.UpdateCountLabel();
                    }
                }
            }
            else
            {
                this.AddNewDisplayValue(result.Target);
                this.UpdateCountLabel();
            }
        }

        /// <summary>
        /// Needs HasExecutePermission and a non-empty multi-row selection. Exactly one confirmation
        /// is shown. The usage warning is used if any selected row is Unconfirmed or Confirmed;
        /// otherwise a count question is used, e.g. "3件のデータが選択されています。" for three rows that are all
        /// Unavailable or Used.
        /// </summary>
        protected virtual void ExecuteDelete()
        {
            if (!Controller.HasExecutePermission)
            {
                this.ShowUnauthorizedMessage();
                return;
            }

            var selected = this.TableMain.SelectedReceivedList;
            if (selected == null || selected.Count == 0) return;

            // Set when the usage warning was shown, so the count question below is skipped.
            bool usedTargetFlag = false;
            //利活用前（未確認・確認済）のデータが選択されているかチェックする
            if (selected.Any(item => item.UsageStatus == BEReceivedEInvoice.Usage.Unconfirmed || item.UsageStatus == BEReceivedEInvoice.Usage.Confirmed))
            {
                usedTargetFlag = true;
                var message = "製品で利活用前のデジタルインボイスデータが選択されています。" + Environment.NewLine +
                    "利活用前のデジタルインボイスデータを削除すると製品内で再利用することができません。" + Environment.NewLine +
                    "削除してもよろしいですか？";

                // Passing false as the last argument keeps declining as an option; declining
                // either question returns without deleting anything.
                if (!TormetoMessageBox.ShowQuestion(this, message, Controller.ClientInfo.Caption, false)) return;
            }
            //利活用前のデータが選択されていない場合
            if (!usedTargetFlag)
            {
                var message = $"{selected.Count}件のデータが選択されています。{Environment.NewLine}選択したデジタルインボイスデータ削除をしてもよろしいですか？";

                if (!TormetoMessageBox.ShowQuestion(this, message, Controller.ClientInfo.Caption, false)) return;
            }
            //選択したデータを削除
            var result = Controller.BatchDelete(selected);

            if (result.RequestsStop) return;
            if (result.Status != BusinessStatus.Normal)
            {
                this.Controller.ShowEInvoiceActionErrorListDialog(result.Target, EInvoiceActionErrorListDialog.DialogState.Delete);
            }
            if (result.Target != null && result.Target.Target != null && result.Target.Target.Count != 0)
            {
                this.TableMain.RemoveValue(result.Target.Target.Where(item => item.Status == BusinessStatus.Normal).Select(item => item.Target));
                this.UpdateCountLabel();
            }
        }

        /// <summary>
        /// Also used by OnLoad's failure paths. Closing itself is left to Controller.Close.
        /// </summary>
        protected virtual void ExecuteClose()
        {
            Controller.Close();
        }

        /// <summary>
        /// The deleted view uses DeletedConditon. Received and NewReception both use
        /// ReceivedConditon. Any non-Normal result empties the table before the message.
        /// </summary>
        protected virtual void ExecuteRecount()
        {
            var condition = this.Controller.ProcessState == ProcessState.Deleted ? this.Controller.DeletedConditon : this.Controller.ReceivedConditon;
            var result = this.Controller.Find(condition);

            if (result.RequestsStop) return;

            if (result.Status != BusinessStatus.Normal)
            {
                this.InitializeDisplayValue(new List<BEReceivedEInvoiceView>());
                this.ShowMessageBox(result);
                if (result.ErrorAction != null) result.ErrorAction();
            }
            else
            {
                this.InitializeDisplayValue(result.Target);
            }

            this.UpdateCountLabel();

            // After a recount, the new-reception view becomes the received view; it switches after
            // the count label update. No ResizeForm is needed because both states share one
            // layout.
            if (this.Controller.ProcessState == ProcessState.NewReception)
            {
                this.Controller.ProcessState = ProcessState.Received;
            }

        }

        /// <summary>
        /// Same flow as ExecuteStartupCondition, with ShowCondition(false). Here any non-Normal
        /// find status, not just Error, clears the table before showing the message.
        /// </summary>
        protected virtual void ExecuteCondition()
        {
            var before = Controller.ProcessState;
            var result = this.Controller.ShowCondition(false);

            if (result.RequestsStop) return;

            if (result.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, Controller.ClientInfo.Caption);
                if (result.ErrorAction != null) result.ErrorAction();

                return;
            }

            if (Controller.ProcessState == ProcessState.Received || Controller.ProcessState == ProcessState.Deleted)
            {
                var condition = Controller.ProcessState == ProcessState.Received ? Controller.ReceivedConditon : Controller.DeletedConditon;
                var findResult = this.Controller.Find(condition);
                if (findResult.RequestsStop) return;

                this.InitializeLabel();
                this.InitializeTable();
                if (Controller.ProcessState != before) this.ResizeForm();

                if (findResult.Status != BusinessStatus.Normal)
                {
                    this.InitializeDisplayValue(new List<BEReceivedEInvoiceView>());
                    this.ShowMessageBox(findResult);
                    if (findResult.ErrorAction != null) findResult.ErrorAction();
                }
                else
                {
                    this.InitializeDisplayValue(findResult.Target);
                }
                this.UpdateCountLabel();
            }
        }

        /// <summary>
        /// The table builds the copy data for the selected area, and ClipboardHelper places it on
        /// the clipboard using the form and client info.
        /// </summary>
        protected virtual void ExecuteLineCopy()
        {
            var data = this.TableMain.CreateCopyData();
            ClipboardHelper.SetDataObject(data, this, this.Controller.ClientInfo);
        }

        protected virtual void ExecuteSelectAll()
        {
            this.TableMain.SelectAll();
        }

        /// <summary>
        /// Works on the single selected row, so no selection returns at once. Rows whose
        /// IsConvertible is false get a warning and no dialog. Double-clicking a row routes here as
        /// well.
        /// </summary>
        protected virtual void ExecuteEIDetail()
        {
            var selected = this.TableMain.SelectedReceived;
            if (selected == null) return;

            if (!selected.IsConvertible)
            {
                TormetoMessageBox.ShowExclamation(this, "デジタルインボイスのデータが不適切です。詳細画面を開けません。", Controller.ClientInfo.Caption);
                return;
            }

            var result = this.Controller.ShowDetailDialog(selected);
            if (result.RequestsStop) return;

            if (result.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, Controller.ClientInfo.Caption);
                if (result.ErrorAction != null) result.ErrorAction();

                return;
            }
        }

        /// <summary>
        /// Calls UploadXml for each selected row in turn, ignoring its return value. The table is
        /// then redrawn once after all uploads.
        /// </summary>
        protected virtual void ExecuteEDoc()
        {
            List<BEReceivedEInvoiceView> selected = this.TableMain.SelectedReceivedList;

            if (selected == null || selected.Count == 0) return;

            selected.ForEach(
                target =>
                {
                    this.Controller.UploadXml(target);
                });

            this.RefreshTable();
        }

        /// <summary>
        /// Needs HasExecutePermission. Imported records are appended through the BEReceivedEInvoice
        /// overload of AddDisplayValue, not AddNewDisplayValue, which receiving uses.
        /// </summary>
        protected virtual void ExecuteImport()
        {
            if (!Controller.HasExecutePermission)
            {
                this.ShowUnauthorizedMessage();
                return;
            }

            var result = this.Controller.Import();

            if (result.RequestsStop) return;

            if (result.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, Controller.ClientInfo.Caption);
                if (result.ErrorAction != null) result.ErrorAction();

                return;
            }

            //インポートしたデータを追加する
            this.AddDisplayValue(result.Target);
            this.UpdateCountLabel();
        }

        protected virtual void ExecuteExport()
        {
            if (!Controller.HasExecutePermission)
            {
                this.ShowUnauthorizedMessage();
                return;
            }
            // Exports the values TableMain returns from RetrieveValues. Null or empty shows an
            // information message and skips the controller.
            var values = this.TableMain.RetrieveValues();
            if (values == null || values.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", Controller.ClientInfo.Caption);
                return;
            }

            var result = Controller.Export(values);

            if (result.RequestsStop) return;
            if (result.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, Controller.ClientInfo.Caption);
                if (result.ErrorAction != null) result.ErrorAction();

                return;
            }
        }

        protected virtual void ExecuteMemo()
        {
            // The table asks for the memo edit and returns the edited record. That record is then
            // saved through Controller.Modify, and only the single saved record is written back to
            // the table.
            var selectedResult = this.TableMain.EditMemo();
            if (selectedResult.RequestsStop) return;

            if (selectedResult.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this, selectedResult.ErrorMessage, Controller.ClientInfo.Caption);
                if (selectedResult.ErrorAction != null) selectedResult.ErrorAction();

                return;
            }

            var modifyResult = Controller.Modify(selectedResult.Target);
            if (modifyResult.RequestsStop) return;

            if (modifyResult.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(this, modifyResult.ErrorMessage, Controller.ClientInfo.Caption);
                if (modifyResult.ErrorAction != null) modifyResult.ErrorAction();

                return;
            }

            TableMain.UpdateValue(new List<BEReceivedEInvoice>() { modifyResult.Target });
        }

        /// <summary>
        /// Needs HasExecuteUsagePermission, which is separate from HasExecutePermission. The new
        /// status is written onto every selected item before BatchModify. Only per-row results with
        /// Normal status are pushed back through UpdateValue, and failures open the error list
        /// dialog in Modify mode.
        /// </summary>
        protected virtual void ExecuteUsageUnconfirmed()
        {
            if (!Controller.HasExecuteUsagePermission)
            {
                this.ShowUnauthorizedMessage();
                return;
            }

            var selected = this.TableMain.SelectedReceivedList;
            if (selected == null || selected.Count == 0) return;
            
            selected.ForEach(item => item.UsageStatus = BEReceivedEInvoice.Usage.Unconfirmed);

            var result = Controller.BatchModify(selected);
            if (result.RequestsStop) return;

            if (result.Status != BusinessStatus.Normal)
            {
                this.Controller.ShowEInvoiceActionErrorListDialog(result.Target, EInvoiceActionErrorListDialog.DialogState.Modify);
            }
            if (result.Target != null && result.Target.Target != null && result.Target.Target.Count != 0)
            {
                this.TableMain.UpdateValue(result.Target.Target.Where(item => item.Status == BusinessStatus.Normal).Select(item => item.Target));
            }
        }

        /// <summary>
        /// Same flow as ExecuteUsageUnconfirmed, with Usage.Confirmed as the new status.
        /// </summary>
        protected virtual void ExecuteUsageConfirmed()
        {
            if (!Controller.HasExecuteUsagePermission)
            {
                this.ShowUnauthorizedMessage();
                return;
            }

            var selected = this.TableMain.SelectedReceivedList;
            if (selected == null || selected.Count == 0) return;

            selected.ForEach(item => item.UsageStatus = BEReceivedEInvoice.Usage.Confirmed);

            var result = Controller.BatchModify(selected);
            if (result.RequestsStop) return;

            if (result.Status != BusinessStatus.Normal)
            {
                this.Controller.ShowEInvoiceActionErrorListDialog(result.Target, EInvoiceActionErrorListDialog.DialogState.Modify);
            }
            if (result.Target != null && result.Target.Target != null && result.Target.Target.Count != 0)
            {
                this.TableMain.UpdateValue(result.Target.Target.Where(item => item.Status == BusinessStatus.Normal).Select(item => item.Target));
            }
        }

        /// <summary>
        /// Same flow as ExecuteUsageUnconfirmed, with Usage.Unavailable as the new status.
        /// </summary>
        protected virtual void ExecuteUsageUnavailable()
        {
            if (!Controller.HasExecuteUsagePermission)
            {
                this.ShowUnauthorizedMessage();
                return;
            }

            var selected = this.TableMain.SelectedReceivedList;
            if (selected == null || selected.Count == 0) return;

            selected.ForEach(item => item.UsageStatus = BEReceivedEInvoice.Usage.Unavailable);

            var result = Controller.BatchModify(selected);
            if (result.RequestsStop) return;

            if (result.Status != BusinessStatus.Normal)
            {
                this.Controller.ShowEInvoiceActionErrorListDialog(result.Target, EInvoiceActionErrorListDialog.DialogState.Modify);
            }
            if (result.Target != null && result.Target.Target != null && result.Target.Target.Count != 0)
            {
                this.TableMain.UpdateValue(result.Target.Target.Where(item => item.Status == BusinessStatus.Normal).Select(item => item.Target));
            }
        }

        /// <summary>
        /// Toggles the check mark and copies the result to the controller, so the menu check and
        /// Controller.AutoEDoc stay equal.
        /// </summary>
        protected virtual void ExecuteAutoEDoc()
        {
            this.CommandAutoEDoc.Checked = !this.CommandAutoEDoc.Checked;
            this.Controller.AutoEDoc = this.CommandAutoEDoc.Checked;
        }
        #endregion

        #region [Command] 更新
        /// <summary>
        /// Keys match CreateExecuteCommands, with one UI update action per executable command.
        /// </summary>
        protected virtual Dictionary<TormetoCommandItem, Action> CreateUpdateUICommands()
        {
            return new Dictionary<TormetoCommandItem, Action>
            {
                { this.CommandReceive, this.UpdateUIReceive },
                { this.CommandDelete, this.UpdateUIDelete },

                { this.CommandClose, this.UpdateUIClose },
                { this.CommandMenu, this.UpdateUIMenu },

                { this.CommandRecount, this.UpdateUIRecount },
                { this.CommandCondition, this.UpdateUICondition },
                { this.CommandLineCopy, this.UpdateUILineCopy },
                { this.CommandSelectAll, this.UpdateUISelectAll },

                { this.CommandEIDetail, this.UpdateUIEIDetail },
                { this.CommandeDoc, this.UpdateUIEDoc },

                { this.CommandImport, this.UpdateUIImport },
                { this.CommandExport, this.UpdateUIExport },
                { this.CommandMemo, this.UpdateUIMemo },

                { this.CommandUsageUnconfirmed, this.UpdateUIUsageUnconfirmed },
                { this.CommandUsageConfirmed, this.UpdateUIUsageConfirmed },
                { this.CommandUsageUnavailable, this.UpdateUIUsageUnavailable },

                { this.CommandAutoEDoc, this.UpdateUIAutoEDoc },
            };
        }

        protected virtual void UpdateUIReceive()
        {
            // Receiving is disabled only in the deleted view.
            this.CommandReceive.Enabled = !(Controller.ProcessState == ProcessState.Deleted);
        }

        protected virtual void UpdateUIDelete()
        {
            // Delete needs a multi-row area selection and is never enabled in the deleted view.
            this.CommandDelete.Enabled = this.TableMain.IsSelectedMultiArea && !(Controller.ProcessState == ProcessState.Deleted);
        }

        /// <summary>
        /// Close, Menu, Recount, Condition and Export have empty update actions, so nothing here
        /// ever changes their Enabled state.
        /// </summary>
        protected virtual void UpdateUIClose()
        {
            return;
        }

        protected virtual void UpdateUIMenu()
        {
            return;
        }

        protected virtual void UpdateUIRecount()
        {
            return;
        }

        protected virtual void UpdateUICondition()
        {
            return;
        }

        protected virtual void UpdateUILineCopy()
        {
            this.CommandLineCopy.Enabled = this.TableMain.IsSelectedMultiArea;
        }

        protected virtual void UpdateUISelectAll()
        {
            // Enabled as soon as at least one row is displayed.
            this.CommandSelectAll.Enabled = (0 != this.TableMain.DisplayDataCount);
        }

        protected virtual void UpdateUIEIDetail()
        {
            this.CommandEIDetail.Enabled = this.TableMain.IsSelectedLine;
        }

        protected virtual void UpdateUIEDoc()
        {
            // Enabled only when all three hold: the eDoc data area is enabled, the view is not
            // Deleted, and a single line or a multi-row area is selected. Every other combination
            // disables the command.
            if (Controller.EDocDataAreaEnabled && Controller.ProcessState != ProcessState.Deleted)
            {
                if (this.TableMain.IsSelectedLine || this.TableMain.IsSelectedMultiArea)
                {
                    this.CommandeDoc.Enabled = true;
                    return;
                }
                this.CommandeDoc.Enabled = false;
                return;
            }
            this.CommandeDoc.Enabled = false;
        }

        protected virtual void UpdateUIImport()
        {
            // Like receiving, importing is disabled only in the deleted view.
            this.CommandImport.Enabled = !(Controller.ProcessState == ProcessState.Deleted);
        }

        protected virtual void UpdateUIExport()
        {
            return;
        }

        protected virtual void UpdateUIMemo()
        {
            this.CommandMemo.Enabled = this.TableMain.IsSelectedLine;
        }

        protected virtual void UpdateUIUsageUnconfirmed()
        {
            // In the deleted view this is always disabled. With a single line selected, it is
            // enabled unless that row is Used. A multi-row area enables it whatever the rows'
            // statuses, and no selection disables it.
            if (Controller.ProcessState == ProcessState.Deleted)
            {
                //削除済み画面（「未確認」にできるわけない）
                this.CommandUsageUnconfirmed.Enabled = false;
                return;
            }
            if (this.TableMain.IsSelectedLine)
            {
                var model = this.TableMain.SelectedReceived;
                this.CommandUsageUnconfirmed.Enabled = !(model.UsageStatus == BEReceivedEInvoice.Usage.Used);
            }
            else if (this.TableMain.IsSelectedMultiArea)
            {
                this.CommandUsageUnconfirmed.Enabled = true;
            }
            else
            {
                this.CommandUsageUnconfirmed.Enabled = false;
            }
        }

        protected virtual void UpdateUIUsageConfirmed()
        {
            // Same rules as UpdateUIUsageUnconfirmed, applied to CommandUsageConfirmed.
            if ((Controller.ProcessState == ProcessState.Deleted))
            {
                //削除済み画面（「確認済み」にできるわけない）
                this.CommandUsageConfirmed.Enabled = false;
                return;
            }
            if (this.TableMain.IsSelectedLine)
            {
                var model = this.TableMain.SelectedReceived;
                this.CommandUsageConfirmed.Enabled = !(model.UsageStatus == BEReceivedEInvoice.Usage.Used);
            }
            else if (this.TableMain.IsSelectedMultiArea)
            {
                this.CommandUsageConfirmed.Enabled = true;
            }
            else
            {
                this.CommandUsageConfirmed.Enabled = false;
            }
        }

        protected virtual void UpdateUIUsageUnavailable()
        {
            // Same rules as UpdateUIUsageUnconfirmed, applied to CommandUsageUnavailable.
            if ((Controller.ProcessState == ProcessState.Deleted))
            {
                //削除済み画面（「利活用不可」にできるわけない）
                this.CommandUsageUnavailable.Enabled = false;
                return;
            }
            if (this.TableMain.IsSelectedLine)
            {
                var model = this.TableMain.SelectedReceived;
                this.CommandUsageUnavailable.Enabled = !(model.UsageStatus == BEReceivedEInvoice.Usage.Used);
            }
            else if (this.TableMain.IsSelectedMultiArea)
            {
                this.CommandUsageUnavailable.Enabled = true;
            }
            else
            {
                this.CommandUsageUnavailable.Enabled = false;
            }
        }

        protected virtual void UpdateUIAutoEDoc()
        {
            // Depends only on EDocDataAreaEnabled, not on ProcessState or the selection.
            this.CommandAutoEDoc.Enabled = this.Controller.EDocDataAreaEnabled;
        }
        #endregion

        #endregion

        #region Public メソッド

        /// <summary>
        /// 処理結果が正常でない場合にメッセージを表示します。
        /// </summary>
        public void ShowMessageBox(EInvoiceBusinessActionResult result)
        {
            // A Normal result shows nothing. Otherwise IsInformation chooses an information box
            // over an exclamation box for the same ErrorMessage.
            if (result.Status != BusinessStatus.Normal)
            {
                if (result.IsInformation)
                    TormetoMessageBox.ShowInformation(this, result.ErrorMessage, Controller.ClientInfo.Caption);
                else
                    TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, Controller.ClientInfo.Caption);
            }
        }

        /// <summary>
        /// 権限がない項目を実行したときの処理
        /// </summary>
        public void ShowUnauthorizedMessage()
        {
            // Shared by every permission check in the Execute methods.
            TormetoMessageBox.ShowExclamation(this, "権限がないため実行できません。", Controller.ClientInfo.Caption);
        }

        /// <summary>
        /// 表示しているデータをリセットして新しくデータを補充する
        /// </summary>
        /// <param name="targets"></param>
        public void InitializeDisplayValue(List<BEReceivedEInvoiceView> targets)
        {
            // Replaces all rows. The error paths pass an empty list here to clear the table.
            this.TableMain.SetValue(targets);
        }

        /// <summary>
        /// 表示しているデータに対してデータを追加する
        /// </summary>
        /// <param name="targets"></param>
        public void AddDisplayValue(List<BEReceivedEInvoice> targets)
        {
            // Appends without replacing; Import uses this overload.
            this.TableMain.AddValue(targets);
        }

        /// <summary>
        /// 表示しているデータに対してデータを追加する
        /// </summary>
        /// <param name="targets"></param>
        public void AddDisplayValue(List<BEReceivedEInvoiceView> targets)
        {
            this.TableMain.AddValue(targets);
        }

        /// <summary>
        /// 受信したデータを追加する
        /// </summary>
        /// <param name="targets"></param>
        public void AddNewDisplayValue(List<BEReceivedEInvoice> targets)
        {
            // Receiving uses this; it goes through the table's separate AddNewValue, not AddValue.
            this.TableMain.AddNewValue(targets);
        }

        /// <summary>
        /// 表示しているデータを削除する
        /// </summary>
        public void ClearDisplayValue()
        {
            this.TableMain.ClearValue();
        }

        /// <summary>
        /// 一覧を再描画する
        /// </summary>
        public void RefreshTable()
        {
            // Redraws the existing rows without a new search; used after uploads.
            this.TableMain.RefreshValues();
        }

        #endregion

        #region 一覧のイベント

        private void TableMain_DoubleClickRow(object sender, EventArgs e)
        {
            // A double-click applies the same selection and IsConvertible checks as the detail
            // command.
            this.ExecuteEIDetail();
        }

        #endregion

        #region その他
        /// <summary>
        /// 表示件数を更新する
        /// </summary>
        public void UpdateCountLabel()
        {
            // Shows the displayed row count; e.g. 25 rows gives "25件".
            this.ToolStripStatusLabel.Text = string.Format("{0}件", this.TableMain.DisplayDataCount);
        }

        protected override void OnClosed(EventArgs e)
        {
            // PrepareClose runs before base.OnClosed, so the controller's close work finishes
            // before Closed event subscribers are notified.
            this.Controller.PrepareClose();

            base.OnClosed(e);
        }
        #endregion
    }
}
